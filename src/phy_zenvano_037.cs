/*
 * Runs an interactive Unity lab scene in which a hanging wire deflects when current flows through
 * it while magnets sit in slots. Start finds the scene objects by name, sets the camera and notes
 * through Lab3D, and shows the first step message. Update turns mouse clicks or ShowLine.NormalTr
 * selections into actions: toggling power, stepping DianYaValue, dragging the handle, and sending
 * the three CT magnets between a lower and an upper slot. FixedUpdate re-evaluates IsDianLuOpen
 * and moves the magnets. It turns B, the current from Return_I_Value and the slot count from
 * WorkOutCylinderL into target angles anglePH and anglePH2, and two damped spring loops ease the
 * wire and the pointer toward those targets. Step messages two to four are guarded by flags on
 * Instance037.instance, so each is shown only while its flag is still false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_037 : MonoBehaviour//应用公式求解磁极处插入点
{
	// Declarations the scripts use and no file held.
	Vector3 targetAngelLeft;
	Vector3 targetAngelMid;
	Vector3 targetAngelRight;
	/// <summary>
	/// World positions where each magnet's move ends: y 0.31 with z 0.12, 0 or -0.12 for the upper
	/// slots, or y 0.0735 with z -0.3 for the lower row.
	/// </summary>
	Vector3 vecEndPosLeft;
	Vector3 vecEndPosMid;
	Vector3 vecEndPosRight;
	private Ray ray;

	private RaycastHit hit;

	private GameObject LaGan;

	/// <summary>
	/// Handle is turned so that its up axis points away from HandleLook while HandleLook is
	/// dragged. HandleLookAwakePos is where HandleLook is put back on release.
	/// </summary>
	private GameObject Handle;

	private GameObject HandleLook;

	private GameObject HandleLookAwakePos;

	private GameObject XueShengDianYuan;

	private GameObject DianYuanAnNiu;

	private GameObject DianYuanZhiShiDeng;

	private GameObject ZhiShiDengLight;

	private GameObject DianYaXuanNiu;

	public GameObject gmeDaoXian;

	public GameObject DaoXianObj;

	private GameObject gmeDaoXianLookAt;

	private TCControler DaoXianLookObjTC;

	private GameObject DaoXianLookObjPos;

	public GameObject DaoXianUp;

	public GameObject HuaPian;

	public GameObject CT_Mid;

	public GameObject CT_Right;

	public GameObject CT_Left;

	/// <summary>
	/// Raised or lowered in steps of 2 by the two knob clicks; it is the numerator in
	/// Return_I_Value.
	/// </summary>
	public float DianYaValue;

	/// <summary>
	/// Recomputed as |RecordJXZOne - RecordJXZTwo| * 10 only when both records are nonzero;
	/// otherwise it keeps its last value.
	/// </summary>
	public float DaoXianDianZuValue;

	/// <summary>
	/// Passed as B into WorkOutDaoXianMoveAngle, where it scales the force linearly.
	/// </summary>
	public float CiChangB;

	/// <summary>
	/// Count from 0 to 3 of magnets sitting in a valid upper slot; WorkOutCylinderL resets it and
	/// recounts it on every call.
	/// </summary>
	public float CylinderL;

	/// <summary>
	/// A value of zero counts as "not recorded" in Return_I_Value and IsDianLuOpen. The sign of
	/// RecordJXZTwo - RecordJXZOne selects the current direction, the slot ordering and the sign of
	/// Angle.
	/// </summary>
	public float RecordJXZOne;

	public float RecordJXZTwo;

	private float DaoXianMass;

	/// <summary>
	/// Target deflection in degrees from the asin formula, copied into anglePH. Most open-circuit
	/// paths set it back to 0.
	/// </summary>
	public float Angle;

	private float DownPos;

	/// <summary>
	/// Set while the handle is being dragged and consumed on the release frame, which snaps the
	/// handle to one of its two end angles.
	/// </summary>
	private bool IsHandleLookDrop;

	/// <summary>
	/// True when the handle is at or below 99 degrees while dragging, or after it snaps to 90 on
	/// release; this is one of the conditions in IsDianLuOpen.
	/// </summary>
	private bool DaoZhaOnOffIsOpen;

	private bool DianYuanOnOffIsOpen;

	public bool IsAllowDianliuAdd;

	public float RecordDaoXianAngleZ;

	/// <summary>
	/// IsChangeDianYa and IsChangDianZu must both be true, with BuZhouTwo, before the step-three
	/// message is shown.
	/// </summary>
	private bool IsChangeDianYa;

	private bool IsChangDianZu;

	/// <summary>
	/// Flipped only by ChangeTheDirection. It selects the magnets' target rotations and inverts the
	/// sign of Angle and the side on which the force marker is shown.
	/// </summary>
	private bool CiChangDirectionIsChange;

	/// <summary>
	/// Cached result of IsDianLuOpen from the latest FixedUpdate, so Update and the button handlers
	/// read the state from the previous physics step.
	/// </summary>
	private bool isDianLuOpen;

	public Slider OpenSlider;

	public Slider OpenSliderVR;

	public Image Background;

	public Image BackgroundVR;

	public Image Fill;

	public Image FillVR;

	private Text TuShiBtnText;

	private Text TuShiBtnTextVR;

	/// <summary>
	/// Checked in IsDianLuOpen before F, F_f and DircetionI are shown. JianTouBtnCtrl toggles it.
	/// </summary>
	public bool IsAllowTuShiOpen;

	private GameObject F;

	private GameObject F_f;

	public GameObject DircetionI;

	private GameObject Fn3DTextLeft;

	private GameObject Fn3DTextRight;

	/// <summary>
	/// Each magnet has two flags. Move means the magnet is travelling; MoveEnd means it has reached
	/// vecMidPos and is now heading to its end position.
	/// </summary>
	private bool booCiTieMoveLeft;

	private bool booCiTieMoveEndLeft;

	private bool booCiTieMoveMid;

	private bool booCiTieMoveEndMid;

	private bool booCiTieMoveRight;

	private bool booCiTieMoveEndRight;

	/// <summary>
	/// Shared waypoint that every magnet passes through on its way between its slots.
	/// </summary>
	private GameObject vecMidPos;

	public GameObject gmeTieJiaTai;

	/// <summary>
	/// Force, velocity and position of the wire's spring loop, which is pulled toward anglePH; the
	/// fields ending in 2 hold the same for the pointer loop, which is pulled toward anglePH2.
	/// </summary>
	private float angleF;

	private float angleV;

	private float angleS;

	private float anglePH;

	private float angleF2;

	private float angleV2;

	private float angleS2;

	private float anglePH2;

	/// <summary>
	/// Edge flags. The ShowLine handling runs once per press, and the release handling runs once
	/// per release rather than on every frame.
	/// </summary>
	private bool booIsFirstFrameDown;

	private bool booIsFirstFrameUp;

	public GameObject gmeZhiZhenRot;

	public TextMesh text3D_DianLiu;

	/// <summary>
	/// Multiplier in the displayed reading, |I * num / 56 * 1.2|.
	/// </summary>
	public int num;

	public Text restartText;

	public Text vrrestartText;

	public Text kaiGuanSliderText;

	public Text vrkaiGuanSliderText;

	public Text changeBtnTx;

	public Text vrchangeBtnTx;

	public TextMesh leftTx;

	public TextMesh shouLiTx;

	/// <summary>
	/// Sets every label from Lab3D.languagesDic. It must run after Start has found TuShiBtnText and
	/// TuShiBtnTextVR, and it also resets the label text that JianTouBtnCtrl reads as its toggle
	/// state.
	/// </summary>
	public void ChangeLanguage()
	{
		vrchangeBtnTx.text = Lab3D.languagesDic["公式法求解电流"];
		shouLiTx.text = Lab3D.languagesDic["手力定则"];
		changeBtnTx.text = Lab3D.languagesDic["公式法求解电流"];
		vrrestartText.text = Lab3D.languagesDic["复位"];
		vrkaiGuanSliderText.text = Lab3D.languagesDic["开关"];
		kaiGuanSliderText.text = Lab3D.languagesDic["开关"];
		leftTx.text = Lab3D.languagesDic["接线柱"];
		TuShiBtnText.text = Lab3D.languagesDic["示数"];
		restartText.text = Lab3D.languagesDic["复位"];
		TuShiBtnTextVR.text = Lab3D.languagesDic["示数"];
	}

	/// <summary>
	/// Every lookup here needs the named object to be active in the scene, because GameObject.Find
	/// skips inactive objects and the code after it dereferences the result directly.
	/// </summary>
	private void Start()
	{
		OpenSlider = GameObject.Find("实验器材").transform.Find("画布").GetComponent<Slider>();
		OpenSliderVR = GameObject.Find("VR实验器材").transform.Find("画布").GetComponent<Slider>();
		Background = GameObject.Find("实验器材").transform.Find("滑块/背景").GetComponent<Image>();
		BackgroundVR = GameObject.Find("VR实验器材").transform.Find("滑块/背景").GetComponent<Image>();
		Fill = GameObject.Find("实验器材").transform.Find("滑块/背景/填充").GetComponent<Image>();
		FillVR = GameObject.Find("VR实验器材").transform.Find("滑块/背景/填充").GetComponent<Image>();
		TuShiBtnText = GameObject.Find("实验器材").transform.Find("示数/文本").GetComponent<Text>();
		TuShiBtnTextVR = GameObject.Find("VR实验器材").transform.Find("示数/文本").GetComponent<Text>();
		F = GameObject.Find("F_磁场");
		Fn3DTextRight = F.transform.Find("右侧标志").gameObject;
		Fn3DTextLeft = F.transform.Find("左侧标志").gameObject;
		F_f = GameObject.Find("F_磁场").transform.Find("F_粒子力").gameObject;
		DaoXianObj = GameObject.Find("DaoXianObj");
		DircetionI = DaoXianObj.transform.Find("电流_箭头").gameObject;
		gmeDaoXianLookAt = GameObject.Find("DaoXianUpLookAt");
		XueShengDianYuan = GameObject.Find("SP_示教电源");
		DianYuanAnNiu = XueShengDianYuan.transform.Find("组件/起始按钮").gameObject;
		DianYuanZhiShiDeng = XueShengDianYuan.transform.Find("组件/指示灯_AC").gameObject;
		ZhiShiDengLight = DianYuanZhiShiDeng.transform.GetChild(0).gameObject;
		DianYaXuanNiu = XueShengDianYuan.transform.Find("组件/红色按钮/电压显示旋钮2b").gameObject;
		// Turns on the emission keyword so the _EmissionColor values that OpenOffCtrl sets
		// actually light the indicator.
		DianYuanZhiShiDeng.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");
		gmeDaoXian = GameObject.Find("DaoXian");
		LaGan = GameObject.Find("LaGan");
		Handle = LaGan.transform.Find("DaoXianHandle").gameObject;
		HandleLook = GameObject.Find("DaoXianHandleLook");
		HandleLookAwakePos = LaGan.transform.Find("DaoXianLookPos").gameObject;
		DaoXianLookObjPos = GameObject.Find("DaoXian obj (3)");
		CT_Mid = GameObject.Find("Circuit Terminal (4)");
		CT_Right = GameObject.Find("Circuit Terminal (26)");
		CT_Left = GameObject.Find("Circuit Terminal (25)");
		vecMidPos = GameObject.Find("vecMidPos");
		DaoXianUp = GameObject.Find("DaoXianUp");
		HuaPian = GameObject.Find("DaoXian obj (3)").transform.Find("碳膜电位器_1").gameObject;
		Lab3D.labScene.initCameraPosition1 = new Vector3(0.1f, 1f, -1.6f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0.09f, 0.5f, 0f);
		Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
		BuZhouYi();
		Lab3D.titleNamePY = "phy_zenvano_037";
		Lab3D.labScene.iniTCamrea(GameObject.Find("SP_TC2").GetComponent<Camera>(), 1);
		Lab3D.currentSceneName = "phy_zenvano_037";
		Lab3D.currentSceneNotesName = "【实验名】 ：应用公式求解磁极处插入点\n\r【实验目的】 ：1.会使用公式求解磁极处插入点\n\r2.会将公式法求解值与理论值进行比较并得出结论\n\r3.会观察应用公式法求解值单一性的问题并思考改进措施\n\r【实验原初始化界面】 ：先将导线、螺线管、电位器连接成控制电路，依次闭合开关电流流经导线、磁场对电流的力的作用导致导线偏转、开关断开导线复位、滑动电位器滑片改变电路中电流大小\n\r【实验操作及观察记录】 ：1.学生观察通电导线在磁极处插入位置，读出指针所指物理量B、I数据，记录数据2.学生改变电压大小，重复上面的实验，读出指针所指的物理量B、I值，记录数据4.先将导线中电流方向取反，再观察通电导线在磁极处插入位置，读出指针所指的物理量B、I，记录数据5 .学生改变电压大小，重复上面的实验，读出指针所指的物理量B、I值，记录数据\n\r【实验结论】 ：略";
		Lab3D.currentSceneTitleName = "应用公式求解磁极处插入点";
		// Called last so the text fields found above are already assigned.
		ChangeLanguage();
	}

	/// <summary>
	/// Works per frame in four parts: dragging the handle, snapping on release, click and selection
	/// handling, and slider tracking. It finishes by re-arming the edge flags for the next press or
	/// release.
	/// </summary>
	private void Update()
	{
		// While the mouse is held and HandleLook is on layer "TC", the handle follows it and is
		// clamped to 90 to 150 degrees. Because local Euler z reads in [0, 360), a drag to -10
		// reads as 350 and is clamped to 150.
		if (Lab3D.mouseState == 1 && HandleLook.layer == LayerMask.NameToLayer("TC"))
		{
			Handle.transform.up = Handle.transform.position - HandleLook.transform.position;
			if (Handle.transform.localEulerAngles.z > 150f)
			{
				Handle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
			}
			if (Handle.transform.localEulerAngles.z < 90f)
			{
				Handle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
			}
			IsHandleLookDrop = true;
			// Above 99 degrees the switch counts as open. Angle is cleared only if the circuit was
			// already open at the last physics step.
			if (Handle.transform.localEulerAngles.z > 99f)
			{
				DaoZhaOnOffIsOpen = false;
				if (!isDianLuOpen)
				{
					Angle = 0f;
					anglePH = Angle;
				}
			}
			else
			{
				DaoZhaOnOffIsOpen = true;
			}
		}
		// Runs once per release. Above 120 degrees the handle snaps to 150 (open); otherwise it
		// snaps to 90 (closed). For example, 125 snaps open and 110 snaps closed.
		if (Lab3D.mouseState == 0 && booIsFirstFrameUp)
		{
			booIsFirstFrameUp = false;
			if (IsHandleLookDrop)
			{
				if (Handle.transform.localEulerAngles.z > 120f)
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
					DaoZhaOnOffIsOpen = false;
					// Targets are zeroed only when the wire is not already at rest, so the spring
					// loops in FixedUpdate swing it back.
					if (gmeDaoXian.transform.localEulerAngles.z != 0f)
					{
						Angle = 0f;
						anglePH = Angle;
						anglePH2 = Angle;
					}
				}
				else
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
					DaoZhaOnOffIsOpen = true;
				}
				IsHandleLookDrop = false;
			}
			// Puts the drag helpers back to their resting state. Setting gmeDaoXianLookAt to layer
			// 0 returns FixedUpdate to spring mode instead of follow mode.
			HandleLook.transform.position = HandleLookAwakePos.transform.position;
			HuaPian.layer = LayerMask.NameToLayer("Default");
			gmeDaoXianLookAt.layer = 0;
			gmeDaoXianLookAt.transform.position = DaoXianObj.transform.position;
		}
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// Matches are made by name, so any collider that shares one of these names
				// triggers the same action.
				if (hit.collider.name == DianYuanAnNiu.name)
				{
					OpenOffCtrl();
				}
				if (hit.collider.name == "电位器推拉头")
				{
					// Allowed while the knob reads at least 200 or at most 10. Each click
					// subtracts 25 degrees, so from 0 the readings go 335, 310 … 210, 185, and the
					// check then fails: seven clicks, raising DianYaValue by 14.
					if (DianYaXuanNiu.transform.localEulerAngles.z >= 200f || DianYaXuanNiu.transform.localEulerAngles.z <= 10f)
					{
						DianYaXuanNiu.transform.localEulerAngles -= new Vector3(0f, 0f, 25f);
						DianYaValue += 2f;
						// A voltage change counts toward step three only while the circuit is
						// closed.
						if (isDianLuOpen)
						{
							IsChangeDianYa = true;
							if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
							{
								BuZhouSan();
								Instance037.instance.BuZhouThree = true;
							}
						}
					}
				}
				if (hit.collider.name == "弯折导线")
				{
					// Each click turns the knob back by 25 degrees and lowers DianYaValue by 2,
					// for as long as the knob reads at least 10.
					if (DianYaXuanNiu.transform.localEulerAngles.z >= 10f)
					{
						DianYaXuanNiu.transform.localEulerAngles += new Vector3(0f, 0f, 25f);
						DianYaValue -= 2f;
						if (isDianLuOpen)
						{
							IsChangeDianYa = true;
							if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
							{
								BuZhouSan();
								Instance037.instance.BuZhouThree = true;
							}
						}
					}
				}
				if (hit.collider.name == "DaoZhaSelect")
				{
					// The collider is untagged before Lab3D.UpdatePlayerAndPlayerControl is
					// called.
					hit.collider.tag = "Untagged";
					Lab3D.UpdatePlayerAndPlayerControl();
				}
				if (hit.collider.name == CT_Left.name)
				{
					// A local z of -0.3 marks the lower row. From there the magnet heads for its
					// upper slot and is parented to gmeTieJiaTai; otherwise it returns to the
					// lower row and is unparented.
					if (Mathf.Approximately(CT_Left.transform.localPosition.z, -0.3f))
					{
						booCiTieMoveLeft = true;
						vecEndPosLeft = new Vector3(-0.2f, 0.31f, 0.12f);
						if (CiChangDirectionIsChange)
						{
							targetAngelLeft = new Vector3(0f, 0f, 180f);
						}
						else
						{
							targetAngelLeft = new Vector3(0f, 180f, 0f);
						}
						CT_Left.transform.SetParent(gmeTieJiaTai.transform);
					}
					else
					{
						booCiTieMoveLeft = true;
						vecEndPosLeft = new Vector3(-0.2f, 0.0735f, -0.3f);
						if (CiChangDirectionIsChange)
						{
							targetAngelLeft = new Vector3(0f, 90f, 180f);
						}
						else
						{
							targetAngelLeft = new Vector3(0f, 270f, 0f);
						}
						CT_Left.transform.SetParent(null);
					}
					// With the circuit open, the force visuals are hidden at once instead of
					// waiting for the next IsDianLuOpen call.
					if (!isDianLuOpen)
					{
						F.SetActive(false);
						Fn3DTextLeft.SetActive(false);
						Fn3DTextRight.SetActive(false);
					}
					// Step four fires on the first magnet move after step three.
					if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
					{
						BuZhouSi();
						Instance037.instance.BuZhouFour = true;
					}
				}
				if (hit.collider.name == CT_Mid.name)
				{
					// Same as the left magnet, but the upper slot is z 0 and the lower position is
					// x -0.3.
					if (Mathf.Approximately(CT_Mid.transform.localPosition.z, -0.3f))
					{
						booCiTieMoveMid = true;
						vecEndPosMid = new Vector3(-0.2f, 0.31f, 0f);
						if (CiChangDirectionIsChange)
						{
							targetAngelMid = new Vector3(0f, 0f, 180f);
						}
						else
						{
							targetAngelMid = new Vector3(0f, 180f, 0f);
						}
						CT_Mid.transform.SetParent(gmeTieJiaTai.transform);
					}
					else
					{
						booCiTieMoveMid = true;
						vecEndPosMid = new Vector3(-0.3f, 0.0735f, -0.3f);
						if (CiChangDirectionIsChange)
						{
							targetAngelMid = new Vector3(0f, 90f, 180f);
						}
						else
						{
							targetAngelMid = new Vector3(0f, 270f, 0f);
						}
						CT_Mid.transform.SetParent(null);
					}
					if (!isDianLuOpen)
					{
						F.SetActive(false);
						Fn3DTextLeft.SetActive(false);
						Fn3DTextRight.SetActive(false);
					}
					if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
					{
						BuZhouSi();
						Instance037.instance.BuZhouFour = true;
					}
				}
				if (hit.collider.name == CT_Right.name)
				{
					// Same as the left magnet, but the upper slot is z -0.12 and the lower
					// position is x -0.4.
					if (Mathf.Approximately(CT_Right.transform.localPosition.z, -0.3f))
					{
						booCiTieMoveRight = true;
						vecEndPosRight = new Vector3(-0.2f, 0.31f, -0.12f);
						if (CiChangDirectionIsChange)
						{
							targetAngelRight = new Vector3(0f, 0f, 180f);
						}
						else
						{
							targetAngelRight = new Vector3(0f, 180f, 0f);
						}
						CT_Right.transform.SetParent(gmeTieJiaTai.transform);
					}
					else
					{
						booCiTieMoveRight = true;
						vecEndPosRight = new Vector3(-0.4f, 0.0735f, -0.3f);
						if (CiChangDirectionIsChange)
						{
							targetAngelRight = new Vector3(0f, 90f, 180f);
						}
						else
						{
							targetAngelRight = new Vector3(0f, 270f, 0f);
						}
						CT_Right.transform.SetParent(null);
					}
					if (!isDianLuOpen)
					{
						F.SetActive(false);
					}
					if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
					{
						BuZhouSi();
						Instance037.instance.BuZhouFour = true;
					}
				}
			}
		}
		// Selection path for ShowLine. It runs once per press through booIsFirstFrameDown and
		// mirrors the click handling, with the additions noted below.
		if (Lab3D.mouseState == 1 && booIsFirstFrameDown && ShowLine.NormalTr != null)
		{
			booIsFirstFrameDown = false;
			if (ShowLine.NormalTr.name == DianYuanAnNiu.name)
			{
				OpenOffCtrl();
			}
			if (ShowLine.NormalTr.name == "电位器推拉头")
			{
				if (DianYaXuanNiu.transform.localEulerAngles.z >= 200f || DianYaXuanNiu.transform.localEulerAngles.z <= 10f)
				{
					DianYaXuanNiu.transform.localEulerAngles -= new Vector3(0f, 0f, 25f);
					DianYaValue += 2f;
					if (isDianLuOpen)
					{
						IsChangeDianYa = true;
						if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
						{
							BuZhouSan();
							Instance037.instance.BuZhouThree = true;
						}
					}
				}
			}
			if (ShowLine.NormalTr.name == "弯折导线")
			{
				if (DianYaXuanNiu.transform.localEulerAngles.z >= 10f)
				{
					DianYaXuanNiu.transform.localEulerAngles += new Vector3(0f, 0f, 25f);
					DianYaValue -= 2f;
					if (isDianLuOpen)
					{
						IsChangeDianYa = true;
						if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
						{
							BuZhouSan();
							Instance037.instance.BuZhouThree = true;
						}
					}
				}
			}
			if (ShowLine.NormalTr.name == "DaoZhaSelect")
			{
				ShowLine.NormalTr.tag = "Untagged";
				Lab3D.UpdatePlayerAndPlayerControl();
			}
			if (ShowLine.NormalTr.name == CT_Left.name)
			{
				// On the first interaction, CheckIsStart runs and all three magnets are
				// unparented. SetParent(null) keeps world position by default, so the local z
				// check that follows reads world z.
				if (!Instance037.instance.IsStart)
				{
					Instance037.instance.CheckIsStart();
					CT_Left.transform.SetParent(null);
					CT_Right.transform.SetParent(null);
					CT_Mid.transform.SetParent(null);
				}
				if (Mathf.Approximately(CT_Left.transform.localPosition.z, -0.3f))
				{
					booCiTieMoveLeft = true;
					vecEndPosLeft = new Vector3(-0.2f, 0.31f, 0.12f);
					if (CiChangDirectionIsChange)
					{
						targetAngelLeft = new Vector3(0f, 0f, 180f);
					}
					else
					{
						targetAngelLeft = new Vector3(0f, 180f, 0f);
					}
				}
				else
				{
					booCiTieMoveLeft = true;
					vecEndPosLeft = new Vector3(-0.2f, 0.0735f, -0.3f);
					if (CiChangDirectionIsChange)
					{
						targetAngelLeft = new Vector3(0f, 90f, 180f);
					}
					else
					{
						targetAngelLeft = new Vector3(0f, 270f, 0f);
					}
				}
				// Recomputes Angle right away when the circuit is closed; otherwise it zeroes both
				// spring targets and hides the visuals.
				if (isDianLuOpen)
				{
					WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
				}
				else
				{
					Angle = 0f;
					anglePH = Angle;
					anglePH2 = Angle;
					F.SetActive(false);
					Fn3DTextLeft.SetActive(false);
					Fn3DTextRight.SetActive(false);
				}
				if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
				{
					BuZhouSi();
					Instance037.instance.BuZhouFour = true;
				}
			}
			if (ShowLine.NormalTr.name == CT_Mid.name)
			{
				if (!Instance037.instance.IsStart)
				{
					Instance037.instance.CheckIsStart();
					CT_Left.transform.SetParent(null);
					CT_Right.transform.SetParent(null);
					CT_Mid.transform.SetParent(null);
				}
				if (Mathf.Approximately(CT_Mid.transform.localPosition.z, -0.3f))
				{
					booCiTieMoveMid = true;
					vecEndPosMid = new Vector3(-0.2f, 0.31f, 0f);
					if (CiChangDirectionIsChange)
					{
						targetAngelMid = new Vector3(0f, 0f, 180f);
					}
					else
					{
						targetAngelMid = new Vector3(0f, 180f, 0f);
					}
				}
				else
				{
					booCiTieMoveMid = true;
					vecEndPosMid = new Vector3(-0.3f, 0.0735f, -0.3f);
					if (CiChangDirectionIsChange)
					{
						targetAngelMid = new Vector3(0f, 90f, 180f);
					}
					else
					{
						targetAngelMid = new Vector3(0f, 270f, 0f);
					}
				}
				if (isDianLuOpen)
				{
					WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
				}
				else
				{
					Angle = 0f;
					anglePH = Angle;
					anglePH2 = Angle;
					F.SetActive(false);
					Fn3DTextLeft.SetActive(false);
					Fn3DTextRight.SetActive(false);
				}
				if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
				{
					BuZhouSi();
					Instance037.instance.BuZhouFour = true;
				}
			}
			if (ShowLine.NormalTr.name == CT_Right.name)
			{
				if (!Instance037.instance.IsStart)
				{
					Instance037.instance.CheckIsStart();
					CT_Left.transform.SetParent(null);
					CT_Right.transform.SetParent(null);
					CT_Mid.transform.SetParent(null);
				}
				if (Mathf.Approximately(CT_Right.transform.localPosition.z, -0.3f))
				{
					booCiTieMoveRight = true;
					vecEndPosRight = new Vector3(-0.2f, 0.31f, -0.12f);
					if (CiChangDirectionIsChange)
					{
						targetAngelRight = new Vector3(0f, 0f, 180f);
					}
					else
					{
						targetAngelRight = new Vector3(0f, 180f, 0f);
					}
				}
				else
				{
					booCiTieMoveRight = true;
					vecEndPosRight = new Vector3(-0.4f, 0.0735f, -0.3f);
					if (CiChangDirectionIsChange)
					{
						targetAngelRight = new Vector3(0f, 90f, 180f);
					}
					else
					{
						targetAngelRight = new Vector3(0f, 270f, 0f);
					}
				}
				if (isDianLuOpen)
				{
					WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
				}
				else
				{
					Angle = 0f;
					anglePH = Angle;
					F.SetActive(false);
				}
				if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
				{
					BuZhouSi();
					Instance037.instance.BuZhouFour = true;
				}
			}
		}
		// While HuaPian is on layer "TC", the angle is recomputed every frame. Holding the mouse
		// with the circuit closed marks the resistance as changed for step three.
		if (HuaPian.layer == LayerMask.NameToLayer("TC"))
		{
			if (isDianLuOpen)
			{
				WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
			}
			if (Lab3D.mouseState == 1 && isDianLuOpen)
			{
				IsChangDianZu = true;
				if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangeDianYa)
				{
					BuZhouSan();
					Instance037.instance.BuZhouThree = true;
				}
			}
		}
		// Releasing re-arms the press handling and clears the ShowLine selection; holding arms the
		// release handling.
		if (Lab3D.mouseState == 0)
		{
			booIsFirstFrameDown = true;
			ShowLine.NormalTr = null;
		}
		if (Lab3D.mouseState == 1)
		{
			booIsFirstFrameUp = true;
		}
	}

	/// <summary>
	/// Runs each physics step. It re-checks the circuit, moves any travelling magnet, and then
	/// advances the two spring loops for the wire and the pointer.
	/// </summary>
	private void FixedUpdate()
	{
		// IsDianLuOpen has side effects: it recounts CylinderL, may show step two, and shows or
		// hides the force visuals.
		isDianLuOpen = IsDianLuOpen();
		if (isDianLuOpen)
		{
			WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
			F.transform.position = DaoXianObj.transform.position;
		}
		else
		{
			Angle = 0f;
			anglePH = Angle;
		}
		if (booCiTieMoveLeft)
		{
			// Euler angles are stepped as a plain vector, with a total length of 5 per step.
			// Turning from (0,270,0) to (0,180,0) therefore takes 18 steps rather than wrapping
			// around.
			CT_Left.transform.localEulerAngles = Vector3.MoveTowards(CT_Left.transform.localEulerAngles, targetAngelLeft, 5f);
			if (booCiTieMoveEndLeft)
			{
				// MoveTowards returns the target exactly once it is within 0.03. A distance of 0.1
				// takes four steps (0.03, 0.06, 0.09, then the last 0.01), so the equality test is
				// reached.
				CT_Left.transform.position = Vector3.MoveTowards(CT_Left.transform.position, vecEndPosLeft, 0.03f);
				if (CT_Left.transform.position == vecEndPosLeft)
				{
					booCiTieMoveLeft = false;
					booCiTieMoveEndLeft = false;
					CT_Left.transform.position = vecEndPosLeft;
					// On arrival the angle is recomputed with the new slot count. The rotation is
					// snapped because the position can finish before the 5-degree rotation steps
					// do.
					WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
					if (CT_Left.transform.localEulerAngles != targetAngelLeft)
					{
						CT_Left.transform.localEulerAngles = targetAngelLeft;
					}
				}
			}
			else
			{
				CT_Left.transform.position = Vector3.MoveTowards(CT_Left.transform.position, vecMidPos.transform.position, 0.03f);
				if (CT_Left.transform.position == vecMidPos.transform.position)
				{
					booCiTieMoveEndLeft = true;
				}
			}
		}
		if (booCiTieMoveMid)
		{
			CT_Mid.transform.localEulerAngles = Vector3.MoveTowards(CT_Mid.transform.localEulerAngles, targetAngelMid, 5f);
			if (booCiTieMoveEndMid)
			{
				CT_Mid.transform.position = Vector3.MoveTowards(CT_Mid.transform.position, vecEndPosMid, 0.03f);
				if (CT_Mid.transform.position == vecEndPosMid)
				{
					booCiTieMoveMid = false;
					booCiTieMoveEndMid = false;
					CT_Mid.transform.position = vecEndPosMid;
					WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
					if (CT_Mid.transform.localEulerAngles != targetAngelMid)
					{
						CT_Mid.transform.localEulerAngles = targetAngelMid;
					}
				}
			}
			else
			{
				CT_Mid.transform.position = Vector3.MoveTowards(CT_Mid.transform.position, vecMidPos.transform.position, 0.03f);
				if (CT_Mid.transform.position == vecMidPos.transform.position)
				{
					booCiTieMoveEndMid = true;
				}
			}
		}
		if (booCiTieMoveRight)
		{
			CT_Right.transform.localEulerAngles = Vector3.MoveTowards(CT_Right.transform.localEulerAngles, targetAngelRight, 5f);
			if (booCiTieMoveEndRight)
			{
				CT_Right.transform.position = Vector3.MoveTowards(CT_Right.transform.position, vecEndPosRight, 0.03f);
				if (CT_Right.transform.position == vecEndPosRight)
				{
					booCiTieMoveRight = false;
					booCiTieMoveEndRight = false;
					CT_Right.transform.position = vecEndPosRight;
					WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
					if (CT_Right.transform.localEulerAngles != targetAngelRight)
					{
						CT_Right.transform.localEulerAngles = targetAngelRight;
					}
				}
			}
			else
			{
				CT_Right.transform.position = Vector3.MoveTowards(CT_Right.transform.position, vecMidPos.transform.position, 0.03f);
				if (CT_Right.transform.position == vecMidPos.transform.position)
				{
					booCiTieMoveEndRight = true;
				}
			}
		}
		// Spring mode. At a fixedDeltaTime of 0.02 the factor is 2. From rest with anglePH 5:
		// angleF = 0.05 + 2.5 = 2.55, angleV = 1.02 and angleS = 0.408 after one step.
		if (gmeDaoXianLookAt.layer == 0)
		{
			angleF = anglePH * 0.01f + (anglePH - angleS) / 2f - angleV / 5f;
			angleV += angleF / 5f * Time.fixedDeltaTime * 100f;
			angleS += angleV / 5f * Time.fixedDeltaTime * 100f;
			// The wire's swing is capped at 7.8 degrees, the same cap WorkOutDaoXianMoveAngle puts
			// on Angle.
			if (angleS >= 7.8f)
			{
				angleS = 7.8f;
			}
			gmeDaoXian.transform.localEulerAngles = new Vector3(gmeDaoXian.transform.localEulerAngles.x, gmeDaoXian.transform.localEulerAngles.y, -angleS);
			gmeDaoXianLookAt.transform.position = DaoXianObj.transform.position;
		}
		else
		{
			// Follow mode while the wire is dragged. Local z is clamped to 352.2 through 360 or 0
			// through 20, then converted to a signed angleS; 352.2 becomes -352.2 + 360 = 7.8, and
			// 10 becomes -10.
			gmeDaoXian.transform.up = gmeDaoXian.transform.position - gmeDaoXianLookAt.transform.position;
			if (gmeDaoXian.transform.localEulerAngles.z >= 180f && gmeDaoXian.transform.localEulerAngles.z <= 352.2f)
			{
				gmeDaoXian.transform.localEulerAngles = new Vector3(gmeDaoXian.transform.localEulerAngles.x, gmeDaoXian.transform.localEulerAngles.y, 352.2f);
			}
			if (gmeDaoXian.transform.localEulerAngles.z < 180f && gmeDaoXian.transform.localEulerAngles.z >= 20f)
			{
				gmeDaoXian.transform.localEulerAngles = new Vector3(gmeDaoXian.transform.localEulerAngles.x, gmeDaoXian.transform.localEulerAngles.y, 20f);
			}
			angleS = -gmeDaoXian.transform.localEulerAngles.z;
			if (angleS <= -180f)
			{
				angleS += 360f;
			}
		}
		// The pointer loop uses heavier damping (angleV2 / 1.2), and its value is scaled by 32
		// into the dial rotation, so angleS2 = 0.5 turns the pointer 16 degrees.
		angleF2 = anglePH2 * 0.01f + (anglePH2 - angleS2) / 2f - angleV2 / 1.2f;
		angleV2 += angleF2 / 5f * Time.fixedDeltaTime * 100f;
		angleS2 += angleV2 / 5f * Time.fixedDeltaTime * 100f;
		if (anglePH2 != 0f)
		{
			gmeZhiZhenRot.transform.localEulerAngles = new Vector3(gmeZhiZhenRot.transform.localEulerAngles.x, gmeZhiZhenRot.transform.localEulerAngles.y, Mathf.Abs(angleS2) * 32f);
		}
		else
		{
			gmeZhiZhenRot.transform.localEulerAngles = new Vector3(gmeZhiZhenRot.transform.localEulerAngles.x, gmeZhiZhenRot.transform.localEulerAngles.y, angleS2 * 32f);
		}
		// With the circuit open, the pointer target drops to zero so the pointer settles back.
		if (!isDianLuOpen)
		{
			anglePH2 = 0f;
		}
		if (Angle == 0f)
		{
			text3D_DianLiu.text = 0.ToString("f1") + "mT";
		}
	}

	/// <summary>
	/// Current is DianYaValue divided by the slider term plus the wire term. With HuaPian at x
	/// 0.003, (0.03)/0.003 = 10; with records 1 and 3 the wire term is 20; DianYaValue 6 gives 6/30
	/// = 0.2. The result is also stored in anglePH2 as the pointer target.
	/// </summary>
	public float Return_I_Value()
	{
		if (RecordJXZOne != 0f && RecordJXZTwo != 0f)
		{
			DaoXianDianZuValue = Mathf.Abs(RecordJXZOne - RecordJXZTwo) * 10f;
		}
		anglePH2 = DianYaValue / ((HuaPian.transform.localPosition.x + 0.027f) / 0.003f + DaoXianDianZuValue);
		// With num 56, 0.2 is shown as |0.2 * 56 / 56 * 1.2| = 0.24, formatted as "0.2mT".
		text3D_DianLiu.text = Mathf.Abs(anglePH2 * num / 56f * 1.2f).ToString("f1") + "mT";
		return anglePH2;
	}

	/// <summary>
	/// Refreshes CylinderL first, so L always counts the magnets in their slots at that moment. The
	/// sign of Angle comes from the order of the records and the direction flag. When the records
	/// are equal, Angle keeps its previous value but is still copied to anglePH.
	/// </summary>
	public void WorkOutDaoXianMoveAngle(float B, float I)
	{
		WorkOutCylinderL();
		// The force term is B*I*L scaled by -0.25. Angle = asin(F / (m*9.8)) in degrees, where
		// Mathf.Rad2Deg = 180/π. Mathf.Asin gives NaN when the ratio leaves [-1, 1].
		float force = B * I * CylinderL * -0.25f;
		if (RecordJXZTwo - RecordJXZOne > 0f)
		{
			if (CiChangDirectionIsChange)
			{
				// For a ratio of -0.1, asin gives about -5.74 degrees; this branch negates it to
				// 5.74, which is below the 7.8 cap.
				Angle = -Mathf.Asin(force / (DaoXianMass * 9.8f)) * Mathf.Rad2Deg;
				if (Angle >= 7.8f)
				{
					Angle = 7.8f;
				}
			}
			else
			{
				Angle = Mathf.Asin(force / (DaoXianMass * 9.8f)) * Mathf.Rad2Deg;
			}
		}
		else if (RecordJXZTwo - RecordJXZOne < 0f)
		{
			if (CiChangDirectionIsChange)
			{
				Angle = Mathf.Asin(force / (DaoXianMass * 9.8f)) * Mathf.Rad2Deg;
			}
			else
			{
				Angle = -Mathf.Asin(force / (DaoXianMass * 9.8f)) * Mathf.Rad2Deg;
				if (Angle >= 7.8f)
				{
					Angle = 7.8f;
				}
			}
		}
		anglePH = Angle;
	}

	/// <summary>
	/// Counts magnets whose world x is -0.2 and whose z is exactly 0.12, 0 or -0.12, lying strictly
	/// between the two terminal reference points. Which reference bounds which side depends on the
	/// record order. If references are at z -0.2 and 0.05, only the mid and right magnets count,
	/// giving 2.
	/// </summary>
	public void WorkOutCylinderL()
	{
		StartCoroutine("Later");
		CylinderL = 0f;
		if (RecordJXZTwo - RecordJXZOne > 0f)
		{
			if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f) && Mathf.Approximately(CT_Left.transform.position.z, 0.12f) && CT_Left.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Left.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				CylinderL += 1f;
			}
			if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f) && Mathf.Approximately(CT_Mid.transform.position.z, 0f) && CT_Mid.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Mid.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				CylinderL += 1f;
			}
			if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f) && Mathf.Approximately(CT_Right.transform.position.z, -0.12f) && CT_Right.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Right.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				CylinderL += 1f;
			}
		}
		else if (RecordJXZTwo - RecordJXZOne < 0f)
		{
			if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f) && Mathf.Approximately(CT_Left.transform.position.z, 0.12f) && CT_Left.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Left.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				CylinderL += 1f;
			}
			if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f) && Mathf.Approximately(CT_Mid.transform.position.z, 0f) && CT_Mid.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Mid.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				CylinderL += 1f;
			}
			if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f) && Mathf.Approximately(CT_Right.transform.position.z, -0.12f) && CT_Right.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Right.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				CylinderL += 1f;
			}
		}
	}

	/// <summary>
	/// The circuit is closed only when the switch and power are on, both records are nonzero, at
	/// least one magnet counts toward CylinderL, and PPP agrees. The first success shows step two,
	/// then orients the current arrow and the force marker.
	/// </summary>
	public bool IsDianLuOpen()
	{
		WorkOutCylinderL();
		if (DaoZhaOnOffIsOpen && DianYuanOnOffIsOpen && RecordJXZOne != 0f && RecordJXZTwo != 0f && CylinderL != 0f && PPP())
		{
			if (!Instance037.instance.BuZhouTwo)
			{
				Instance037.instance.BuZhouTwo = true;
				BuZhouEr();
			}
			if (IsAllowTuShiOpen)
			{
				F.SetActive(true);
				F_f.SetActive(true);
				DircetionI.SetActive(true);
			}
			// The current arrow faces one way when RecordJXZOne is below RecordJXZTwo and is
			// turned 180 degrees otherwise.
			if (RecordJXZOne - RecordJXZTwo < 0f)
			{
				DircetionI.transform.localEulerAngles = Vector3.zero;
			}
			else
			{
				DircetionI.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			// The force marker side depends on both the record order and the direction flag;
			// reversing either one moves it to the other side.
			if ((RecordJXZOne - RecordJXZTwo < 0f && !CiChangDirectionIsChange) || (RecordJXZOne - RecordJXZTwo > 0f && CiChangDirectionIsChange))
			{
				F_f.transform.localEulerAngles = Vector3.zero;
				Fn3DTextLeft.SetActive(true);
				Fn3DTextRight.SetActive(false);
			}
			if ((RecordJXZOne - RecordJXZTwo > 0f && !CiChangDirectionIsChange) || (RecordJXZOne - RecordJXZTwo < 0f && CiChangDirectionIsChange))
			{
				F_f.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				Fn3DTextLeft.SetActive(false);
				Fn3DTextRight.SetActive(true);
			}
			return true;
		}
		// Any failed condition hides all force and current visuals before returning false.
		F.SetActive(false);
		F_f.SetActive(false);
		Fn3DTextLeft.SetActive(false);
		Fn3DTextRight.SetActive(false);
		DircetionI.SetActive(false);
		return false;
	}

	/// <summary>
	/// Ignored while any magnet is moving. Otherwise it gives each magnet the rotation Update would
	/// choose for its current slot under the flipped flag, then flips the flag.
	/// </summary>
	public void ChangeTheDirection()
	{
		if (booCiTieMoveLeft || booCiTieMoveMid || booCiTieMoveRight)
		{
			return;
		}
		Vector3 magnetPosition;
		if (CiChangDirectionIsChange)
		{
			magnetPosition = CT_Left.transform.localPosition;
			if (Mathf.Approximately(magnetPosition.z, -0.3f))
			{
				CT_Left.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
			}
			else
			{
				CT_Left.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			magnetPosition = CT_Mid.transform.localPosition;
			if (Mathf.Approximately(magnetPosition.z, -0.3f))
			{
				CT_Mid.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
			}
			else
			{
				CT_Mid.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			magnetPosition = CT_Right.transform.localPosition;
			if (Mathf.Approximately(magnetPosition.z, -0.3f))
			{
				CT_Right.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
			}
			else
			{
				CT_Right.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
		}
		else
		{
			magnetPosition = CT_Left.transform.localPosition;
			if (Mathf.Approximately(magnetPosition.z, -0.3f))
			{
				CT_Left.transform.localEulerAngles = new Vector3(0f, 90f, 180f);
			}
			else
			{
				CT_Left.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			}
			magnetPosition = CT_Mid.transform.localPosition;
			if (Mathf.Approximately(magnetPosition.z, -0.3f))
			{
				CT_Mid.transform.localEulerAngles = new Vector3(0f, 90f, 180f);
			}
			else
			{
				CT_Mid.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			}
			magnetPosition = CT_Right.transform.localPosition;
			if (Mathf.Approximately(magnetPosition.z, -0.3f))
			{
				CT_Right.transform.localEulerAngles = new Vector3(0f, 90f, 180f);
			}
			else
			{
				CT_Right.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			}
		}
		CiChangDirectionIsChange = !CiChangDirectionIsChange;
	}

	/// <summary>
	/// The first use runs CheckIsStart and unparents the magnets, as in Update. The call then
	/// toggles power, the indicator emission, the button tilt and both sliders.
	/// </summary>
	public void OpenOffCtrl()
	{
		if (!Instance037.instance.IsStart)
		{
			Instance037.instance.CheckIsStart();
			CT_Left.transform.SetParent(null);
			CT_Right.transform.SetParent(null);
			CT_Mid.transform.SetParent(null);
		}
		if (DianYuanOnOffIsOpen)
		{
			DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
			ZhiShiDengLight.SetActive(false);
			DianYuanAnNiu.transform.localEulerAngles = new Vector3(0f, 90f, 20f);
			// Targets are zeroed only when the wire is not already at rest, so the springs bring
			// the wire and the pointer back.
			if (gmeDaoXian.transform.localEulerAngles.z != 0f)
			{
				Angle = 0f;
				anglePH = Angle;
				anglePH2 = Angle;
			}
			OpenSlider.value = 0f;
			OpenSliderVR.value = 0f;
			DianYuanOnOffIsOpen = false;
		}
		else
		{
			DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0f, 1f, 0f));
			ZhiShiDengLight.SetActive(true);
			DianYuanAnNiu.transform.localEulerAngles = new Vector3(0f, 90f, -20f);
			OpenSlider.value = 1f;
			OpenSliderVR.value = 1f;
			DianYuanOnOffIsOpen = true;
		}
	}

	/// <summary>
	/// The label's text is compared with its languagesDic entry and serves as the toggle state.
	/// Whenever ChangeLanguage resets the label, the next press takes the first branch again.
	/// </summary>
	public void JianTouBtnCtrl()
	{
		if (TuShiBtnText.text == Lab3D.languagesDic["示数"])
		{
			IsAllowTuShiOpen = false;
			TuShiBtnText.text = Lab3D.languagesDic["关闭"];
			TuShiBtnTextVR.text = Lab3D.languagesDic["关闭"];
			F.SetActive(false);
			F_f.SetActive(false);
			DircetionI.SetActive(false);
			Fn3DTextLeft.SetActive(false);
			Fn3DTextRight.SetActive(false);
		}
		else
		{
			IsAllowTuShiOpen = true;
			TuShiBtnText.text = Lab3D.languagesDic["示数"];
			TuShiBtnTextVR.text = Lab3D.languagesDic["示数"];
			// The visuals reappear only if the circuit was closed at the last physics step; the
			// arrow and marker are oriented either way.
			if (isDianLuOpen)
			{
				F.SetActive(true);
				F_f.SetActive(true);
				DircetionI.SetActive(true);
			}
			if (RecordJXZOne - RecordJXZTwo < 0f)
			{
				DircetionI.transform.localEulerAngles = Vector3.zero;
			}
			else
			{
				DircetionI.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			if ((RecordJXZOne - RecordJXZTwo < 0f && !CiChangDirectionIsChange) || (RecordJXZOne - RecordJXZTwo > 0f && CiChangDirectionIsChange))
			{
				F_f.transform.localEulerAngles = Vector3.zero;
				Fn3DTextLeft.SetActive(true);
				Fn3DTextRight.SetActive(false);
			}
			if ((RecordJXZOne - RecordJXZTwo > 0f && !CiChangDirectionIsChange) || (RecordJXZOne - RecordJXZTwo < 0f && CiChangDirectionIsChange))
			{
				F_f.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
				Fn3DTextLeft.SetActive(false);
				Fn3DTextRight.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Returns true when at least one magnet has world x -0.2 and a z strictly between the two
	/// terminal reference points, in the order set by the records. Unlike WorkOutCylinderL, it does
	/// not require an exact slot z. It returns false when the records are equal.
	/// </summary>
	private bool PPP()
	{
		if (RecordJXZTwo - RecordJXZOne > 0f)
		{
			if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f) && CT_Left.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Left.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				return true;
			}
			if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f) && CT_Mid.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Mid.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				return true;
			}
			if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f) && CT_Right.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Right.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				return true;
			}
		}
		if (RecordJXZTwo - RecordJXZOne < 0f)
		{
			if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f) && CT_Left.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Left.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				return true;
			}
			if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f) && CT_Mid.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Mid.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				return true;
			}
			if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f) && CT_Right.transform.position.z > Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z && CT_Right.transform.position.z < Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z)
			{
				return true;
			}
		}
		return false;
	}

	private IEnumerator Later()
	{
		yield return new WaitForSeconds(0.01f);
	}

	/// <summary>
	/// Each of these static helpers shows one step's title and details through TiShiCtrl.instance,
	/// using the keys with suffix -n and -nINFO.
	/// </summary>
	private static void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["应用公式求解磁极处插入点-1"], Lab3D.languagesDic["应用公式求解磁极处插入点-1INFO"]);
	}

	private static void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["应用公式求解磁极处插入点-2"], Lab3D.languagesDic["应用公式求解磁极处插入点-2INFO"]);
	}

	private static void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["应用公式求解磁极处插入点-3"], Lab3D.languagesDic["应用公式求解磁极处插入点-3INFO"]);
	}

	private static void BuZhouSi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["应用公式求解磁极处插入点-4"], Lab3D.languagesDic["应用公式求解磁极处插入点-4INFO"]);
	}
}
