/*
 * Drives a scene where a flashlight beam is cast towards a wall through two plates, and the wall's
 * light spot fades with the angle between the plates. Start caches scene objects and clones the
 * beam object twice. Each frame, Update reads the mouse state to toggle the switch and track
 * vertical drags of two handle objects, turns those drags into slider values and, while the light
 * is on, re-casts the beam. RepeatLight places the cloned segments between the filtered hits and
 * sets their alpha, and the slider handlers turn slider values into plate rotations. Step hints
 * one to three are each shown once, in order.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_093 : MonoBehaviour
{
	private GameObject ShouDianTong;//手电筒
	private GameObject OpenOff;
	private GameObject LightObj;
	private GameObject LightSpot;//点光源
	private GameObject RightWall;//右边的墙壁
	private GameObject Spotlight;//光斑
	private bool IsOpenOff;//判断宇开关是否打开
	public GameObject PianZhenPian001;
	public GameObject PianZhenPian002;
	private Ray ray;
	private Ray rayLight;
	private RaycastHit hit;
	private RaycastHit[] HitLight;//获取光线射到的物体
	private List<RaycastHit> HitLightTrue = new List<RaycastHit>();//去除重复的物体
	private List<GameObject> LightObjList = new List<GameObject>();//解决画线的bug
	public bool BuZhouTwo = false;//判断第二部的步骤
	private bool BuZhouThree = false;//判断第三部的步骤
	/// <summary>
	/// Layers the beam ray can hit: Start sets Desk plus WuLiQi, PianZhenPianRotation narrows it to
	/// Water, and PianZhenPianMove restores the pair.
	/// </summary>
	private LayerMask Mask;
	private Slider Slider001;
	private Slider Slider002;
	private float PianZhenPian001ClickY;//单击时获取片状物的Y轴坐标
	private float PianZhenPian002ClickY;//单击时获取片状物的Y轴坐标
	/// <summary>
	/// Set on the press frame when a handle is on layer 8 and cleared on mouse-up; while it is set,
	/// Update turns the handle's vertical motion into slider changes.
	/// </summary>
	private bool PianZhenPian001Rotate;
	private bool PianZhenPian002Rotate;
	public GameObject PianZhenPian1;
	public GameObject PianZhenPian2;
	private TCControler PianZhenPianTCOne;
	private TCControler PianZhenPianTCTwo;
	/// <summary>
	/// Vertical movement of a handle since the previous frame, shared by both handle blocks in
	/// Update.
	/// </summary>
	private float Offest;
	/// <summary>
	/// Angle between the plates, folded into 0 to 90 degrees by DoAngle and used for the wall
	/// spot's alpha.
	/// </summary>
	private float Angle;
	/// <summary>
	/// Lets the mouse-up block in Update run only once after each press.
	/// </summary>
	private bool IsFirstFrameUp;
	private bool IsFirstFrameDown;
	public MeshCollider meshPianZhenPian1;
	public MeshCollider meshPianZhenPian2;
	
	
	public UnityEngine.GameObject gmeObj;
	public Text restartText;
    public Text vrrestartText;
    public Text yanShiQiTx;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic["restart3D"];
		vrrestartText.text = Lab3D.languagesDic["restart3D"];
		yanShiQiTx.text = Lab3D.languagesDic["UIText_003"];
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
	{
		//语言调整
		ChangeLanguage();

		RightWall = GameObject.Find("ShiyanduiC/DuanKouDianSheX");
		// Camera start position, look-at point and background are set on Lab3D.labScene before
		// iniTCamrea is called with the left camera.
		Lab3D.labScene.initCameraPosition1 = new Vector3(0.0623704f, 0.8566175f, -1.546023f);
		LightSpot = GameObject.Find("ShiyanduiC/DuanKouDianSheX").transform.Find("LightSpot").gameObject;
		PianZhenPian1.GetComponent<MeshCollider>().enabled = true;
		PianZhenPian2.GetComponent<MeshCollider>().enabled = true;
		gmeObj.transform.localEulerAngles = new Vector3(0, 0, 0);
		RightWall.transform.localPosition = new Vector3(1.42f, 0.2f, 0);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0.05f, 0.5f, 0);
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
		Lab3D.labScene.iniTCamrea(GameObject.Find("CameraLeft").GetComponent<Camera>(), 1);

		Lab3D.currentSceneName = "phy_zenvano_093";
		Lab3D.currentSceneTitleName = "寄存器的实验演示";
		Lab3D.currentSceneNotesName = "phy_zenvano_093_notes";
		Lab3D.titleNamePY = "JiCunQiDeShiYanYanShi";
		//显示提示
		BuZhouYi();

		ShouDianTong = GameObject.Find("ShouDianTong");
		Spotlight = ShouDianTong.transform.Find("Spotlight").gameObject;
		//发射的光的组件
		OpenOff = ShouDianTong.transform.Find("GuanSheX/OffOpen").gameObject;
		LightObj = ShouDianTong.transform.Find("GuanSheX").gameObject;
		PianZhenPianTCOne = PianZhenPian1.GetComponent<TCControler>();
		PianZhenPianTCTwo = PianZhenPian2.GetComponent<TCControler>();
		//获取左右Slider
		Slider001 = GameObject.Find("ShenYan_UI").transform.Find("Slider001").GetComponent<Slider>();
		Slider002 = GameObject.Find("ShenYan_UI").transform.Find("Slider002").GetComponent<Slider>();

		//克隆几个一样的引用物体
		for (int i = 0; i < 2; i++)
		{
			// Each clone copies the beam and is reparented under the flashlight; RepeatLight uses
			// the two copies as the segments after the first and second hit.
			GameObject gmeObjTwo = Instantiate(LightObj);
			gmeObjTwo.transform.parent = ShouDianTong.transform;
			gmeObjTwo.transform.localEulerAngles = LightObj.transform.localEulerAngles;
			LightObjList.Add(gmeObjTwo);
		}
		// The two layer bits are ORed so that RaycastAll in Update reports hits on either layer.
		Mask = 1 << LayerMask.NameToLayer("Desk") | 1 << LayerMask.NameToLayer("WuLiQi");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
	{
		if (Lab3D.mouseState == LabInput.mouseDown)
		{
			// On the press frame with the switch on layer 8, a local x of 0.12 or less turns the
			// light on and a larger x turns it off; mouse-up then snaps the switch to 0.1 or 0.14,
			// one on each side of this threshold.
			if (OpenOff.layer == 8)
			{
				Vector3 openOffPos = OpenOff.transform.localPosition;
				if (openOffPos.x <= 0.12)
				{
					IsOpenOff = true;
					Spotlight.SetActive(true);
					LightSpot.SetActive(true);
				}
				else
				{
					IsOpenOff = false;
					Spotlight.SetActive(false);
					LightSpot.SetActive(false);
				}
			}
			// A handle's starting y is recorded once per press, so later frames measure movement
			// from it.
			if (PianZhenPian1.layer == 8 && !PianZhenPian001Rotate)
			{
				PianZhenPian001ClickY = PianZhenPian1.transform.localPosition.y;
				PianZhenPian001Rotate = true;
			}
			if (PianZhenPian2.layer == 8 && !PianZhenPian002Rotate)
			{
				PianZhenPian002ClickY = PianZhenPian2.transform.localPosition.y;
				PianZhenPian002Rotate = true;
			}
			IsFirstFrameUp = true;
		}
		// When plate 001 is on the WuLiQi layer and raised to y 0.011 or more, PianZhenPian1's
		// TCControler gets min and max spanning x -0.2 to 0.2 and y -0.007 to 0.1, with z pinned
		// at 0.004; plate 002 does the same with z at -0.004.
		if (Lab3D.mouseState == LabInput.mouseDown && PianZhenPian001.layer == LayerMask.NameToLayer("WuLiQi"))
		{
			Vector3 pianPI = PianZhenPian001.transform.localPosition;
			if (pianPI.y >= 0.011)
			{
				PianZhenPianTCOne.min = new Vector3(-0.2f, -0.007f, 0.004f);
				PianZhenPianTCOne.max = new Vector3(0.2f, 0.1f, 0.004f);
				PianZhenPianTCOne.Refresh();
			}
		}
		if (Lab3D.mouseState == LabInput.mouseDown && PianZhenPian002.layer == LayerMask.NameToLayer("WuLiQi"))
		{
			Vector3 pos2 = PianZhenPian002.transform.localPosition;
			if (pos2.y >= 0.011)
			{
				PianZhenPianTCTwo.min = new Vector3(-0.2f, -0.007f, -0.004f);
				PianZhenPianTCTwo.max = new Vector3(0.2f, 0.1f, -0.004f);
				PianZhenPianTCTwo.Refresh();
			}
		}
		if (IsOpenOff)
		{
			// The ray starts at the beam and points along the flashlight-to-wall direction.
			rayLight = new Ray(LightObj.transform.position, RightWall.transform.position - ShouDianTong.transform.position);
			HitLight = Physics.RaycastAll(rayLight, 1000, Mask);
			// RaycastAll returns hits in no set order, so they are sorted nearest first;
			// RepeatLight relies on this order to draw each segment from one hit to the next.
			System.Array.Sort(HitLight, (a, b) => a.distance.CompareTo(b.distance));
			// Only hits whose collider name matches plate 001, plate 002 or the wall are kept;
			// while the light is off, this list keeps its value from the last lit frame.
			HitLightTrue = new List<RaycastHit>();
			for (int i = 0; i < HitLight.Length; i++)
			{
				if (HitLight[i].collider.name == PianZhenPian001.name)
				{
					HitLightTrue.Add(HitLight[i]);
				}else if(HitLight[i].collider.name == PianZhenPian002.name)
				{
					HitLightTrue.Add(HitLight[i]);
				}else if(HitLight[i].collider.name == RightWall.name)
				{
					HitLightTrue.Add(HitLight[i]);
				}
			}
			if (HitLight.Length > 0)
			{
				// The first beam is stretched to the nearest hit of any masked object, not only
				// the filtered ones, with 3.33 scaling the distance into its local z scale.
				LightObj.transform.localScale = new Vector3(10, 10, Vector3.Distance(LightObj.transform.position, HitLight[0].transform.position) * 3.33f);
				RepeatLight();
			}
		}
		if (PianZhenPian001Rotate)
		{
			// Example: a handle raised 0.005 since the last frame gives Offest 0.005, so the
			// slider drops by 5. The int cast truncates toward zero, so a move under 0.001 in one
			// frame changes nothing, yet ClickY still advances past it.
			Offest = PianZhenPian1.transform.localPosition.y - PianZhenPian001ClickY;
			Slider001.value -= (int)(Offest * 1000);
			PianZhenPian001ClickY = PianZhenPian1.transform.localPosition.y;
			// Step three shows once, only when the beam reaches all three filtered objects and a
			// handle has actually moved.
			if (!BuZhouThree && HitLightTrue.Count == 3 && Offest != 0)
			{
				BuZhouSan();
				BuZhouThree = true;
			}
		}
		if (PianZhenPian002Rotate)
		{
			Offest = PianZhenPian2.transform.localPosition.y - PianZhenPian002ClickY;
			Slider002.value -= (int)(Offest * 1000);
			PianZhenPian002ClickY = PianZhenPian2.transform.localPosition.y;
			if (!BuZhouThree && HitLightTrue.Count == 3 && Offest != 0)
			{
				BuZhouSan();
				BuZhouThree = true;
			}
		}
		if (Lab3D.mouseState == LabInput.mouseUp && IsFirstFrameUp)
		{
			IsFirstFrameUp = false;
			if (IsOpenOff)
			{
				OpenOff.transform.localPosition = new Vector3(0.1f, 0.001f, 0.08f);
			}
			else
			{
				OpenOff.transform.localPosition = new Vector3(0.14f, 0.001f, 0.08f);
			}
			// Clearing both flags stops slider tracking until the next press.
			PianZhenPian001ClickY = 0;
			PianZhenPian002ClickY = 0;
			PianZhenPian001Rotate = false;
			PianZhenPian002Rotate = false;
			// The handles and their TCControler positions are moved onto the plates, then each box
			// is locked to the handle's x and z with y spanning -10 to 10, leaving only vertical
			// drags for the next press.
			PianZhenPianTCOne.localPosition = PianZhenPian001.transform.localPosition;
			PianZhenPianTCTwo.localPosition = PianZhenPian002.transform.localPosition;
			PianZhenPian1.transform.localPosition = PianZhenPian001.transform.localPosition;
			PianZhenPian2.transform.localPosition = PianZhenPian002.transform.localPosition;

			Vector3 pianZhenPianOne = PianZhenPian1.transform.localPosition;
			PianZhenPianTCOne.min = new Vector3(pianZhenPianOne.x, -10, 0.004f);
			PianZhenPianTCOne.max = new Vector3(pianZhenPianOne.x, 10, 0.004f);
			PianZhenPianTCOne.Refresh();

			Vector3 pianZhenPian002 = PianZhenPian2.transform.localPosition;
			PianZhenPianTCTwo.min = new Vector3(pianZhenPian002.x, -10, -0.004f);
			PianZhenPianTCTwo.max = new Vector3(pianZhenPian002.x, 10, -0.004f);
			PianZhenPianTCTwo.Refresh();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    void RepeatLight()
	{
		// Segment i starts at hit i's x with the beam's y and z, and its length is the x gap to
		// hit i+1 times 3.33. Three hits place both clones, two hits place only the first, and one
		// hit places none.
		for (int i = 0; i < HitLightTrue.Count - 1; i++)
		{
			LightObjList[i].transform.position = new Vector3(HitLightTrue[i].transform.position.x, LightObj.transform.position.y, LightObj.transform.position.z);
			LightObjList[i].transform.localScale = new Vector3(10, 10, (HitLightTrue[i + 1].transform.position.x - HitLightTrue[i].transform.position.x) * 3.33f);
		}

		// Alpha depends on how many filtered objects the beam reaches: one hit gives the brightest
		// spot, and two hits dim the spot and first segment to the same level.
		if (HitLightTrue.Count == 1)
		{
			LightSpot.transform.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0.78431374f);
		}
		else if(HitLightTrue.Count == 2)
		{
			LightObjList[0].transform.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0.47058824f);
			LightSpot.transform.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0.47058824f);
			// Step two shows on the first frame with two or three filtered hits, and the flag
			// keeps it from repeating.
			if (!BuZhouTwo)
			{
				BuZhouEr();
				BuZhouTwo = true;
			}
		}
		else if(HitLightTrue.Count == 3)
		{
			LightObjList[0].transform.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0.47058824f);
			LightObjList[1].transform.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0.28235295f);
			DoAngle();
			// At 0 degrees the spot's alpha is 72/255, the same as the second segment's. At 45
			// degrees it is (72 - 36)/255, about 0.14, and at 90 degrees it reaches 0.
			LightSpot.transform.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, (72 - Angle * 0.8f) / 255);
			if (!BuZhouTwo)
			{
				BuZhouEr();
				BuZhouTwo = true;
			}
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Slider001ValueChange()
	{
		// The slider value is used directly as the x Euler angle in degrees, with y and z held at
		// 270 and 90.
		PianZhenPian001.transform.localEulerAngles = new Vector3(Slider001.value, 270, 90);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Slider002ValueChange()
	{
		PianZhenPian002.transform.localEulerAngles = new Vector3(Slider002.value, 270, 90);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void PianZhenPianRotation()
	{
		// The plates are untagged and moved, with the wall, to the Water layer, and the mask is
		// narrowed to Water so the beam ray still hits them; Lab3D.UpdatePlayerAndPlayerControl
		// runs after these changes.
		PianZhenPian001.tag = "Untagged";
		PianZhenPian002.tag = "Untagged";
		PianZhenPian001.layer = LayerMask.NameToLayer("Water");
		PianZhenPian002.layer = LayerMask.NameToLayer("Water");
		RightWall.layer = LayerMask.NameToLayer("Water");
		Mask = 1 << LayerMask.NameToLayer("Water");
		Lab3D.UpdatePlayerAndPlayerControl();
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void PianZhenPianMove()
	{
		// Reverses PianZhenPianRotation by restoring the WuLiQi tag, the Desk layer and the
		// Desk-plus-WuLiQi mask that Start sets.
		PianZhenPian001.tag = "WuLiQi";
		PianZhenPian002.tag = "WuLiQi";
		PianZhenPian001.layer = LayerMask.NameToLayer("Desk");
		PianZhenPian002.layer = LayerMask.NameToLayer("Desk");
		RightWall.layer = LayerMask.NameToLayer("Desk");
		Mask = 1 << LayerMask.NameToLayer("Desk") | 1 << LayerMask.NameToLayer("WuLiQi");
		Lab3D.UpdatePlayerAndPlayerControl();
	}
    //计算角度
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoAngle()
	{
		// Vector3.Angle returns 0 to 180, and values over 90 are folded (for example, 120 becomes
		// 60), so plates whose right axes point opposite ways count as parallel.
		Angle = Vector3.Angle(PianZhenPian001.transform.right, PianZhenPian002.transform.right);

		if (Angle <= 90) {
			
		} else {
			Angle = 180 - Angle;
		}
	}
	//步骤一提示

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void BuZhouYi()
	{
		// Each step hint passes a pair of localized strings from Lab3D.languagesDic to
		// TiShiCtrl.instance.BuZhouMess.
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["guss3DBZYOne"], Lab3D.languagesDic["guss3DBZYTwo"]);
	}
	//步骤二提示

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["guss3DBZEOne"], Lab3D.languagesDic["guss3DBZETwo"]);
	}
	//步骤三提示

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["guss3DBZSOne"], Lab3D.languagesDic["guss3DBZSTwo"]);
	}
}
