/*
 * Drives a 3D measuring-instrument scene. Dragging two handle cubes, clicking a lock knob or
 * moving two mirrored sliders (desktop and VR) turns the spindle MoveObj and slides it sideways.
 * Start localizes the labels, sets up the scene camera and caches child objects by hierarchy path.
 * Update then polls shared state each frame: Lab3D's mouse state, the layer of each handle, and
 * the measured metal and card held by Instance047. A handle drag feeds MoveOne, which changes the
 * VR slider; the two slider handlers turn a value change into spindle motion, keep the other
 * slider in step and place the measured object against the spindle, while the lock toggle freezes
 * both sliders and can open the result panel.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_047 : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 DownPosition;
	RaycastHit hit;
	Ray ray;

	/// <summary>
	/// True while a handle press is live and the lock is open; Update calls MoveOne while it holds
	/// and clears it every frame the mouse is up.
	/// </summary>
	public bool CanMoveOne;

	/// <summary>
	/// Toggled by clicks on SuoJinZhuangZhi; while true both sliders are non-interactable and a
	/// press on either handle only posts a prompt.
	/// </summary>
	public bool IsLock;

	/// <summary>
	/// Set on a press of CubeJingLun (ClickJingLun) or Cube (ClickGunTong) and cleared on release;
	/// ClickJingLun also mutes the slider handlers' low-value warnings and enables JingLun's
	/// end-stop rotation in MoveOne.
	/// </summary>
	public bool ClickJingLun;
	public bool ClickGunTong;
	/// <summary>
	/// Raised in Update while ClickGunTong is set and the slider sits in a warning zone; MoveOne
	/// reads it, and release clears it only if a drag was live.
	/// </summary>
	public bool WarnMess;
	/// <summary>
	/// Set once the JingLun handle is pushed against the VR slider minimum; until then the lock
	/// knob refuses to lock at the minimum.
	/// </summary>
	public bool IsMoveWTXN;//是否能缓慢改变外筒

	/// <summary>
	/// Last slider value the handlers applied; each change moves the spindle by the difference from
	/// it.
	/// </summary>
	public float DownValue;

	/// <summary>
	/// When MoveObj's local x reaches MoveMostLeft (less a 1e-7 tolerance), Update shows the
	/// parameter panel and the step-two prompt.
	/// </summary>
	public float MoveMostLeft;
	public float MoveMostRight;

	public GameObject Obj_LXCWQ;

	public GameObject HuoDongTaoGuan;
	public GameObject HuoDongZhenZuo;
	public GameObject SuoJinZhuangZhi;
	public GameObject JingLun;
	public GameObject MoveObj;

	public GameObject ObjCanvas;

	public GameObject SphereLeft;
	public GameObject SphereRight;

	Camera _Camera;

	public Slider Slider_LXCWQ;
	public Slider Slider_LXCWQVR;

	public AudioSource Audio_s;

	public GameObject Cube;
	public GameObject CubeJingLun;
	Transform CubePos;
	Transform CubeJingLunPos;

	/// <summary>
	/// Which handle is dragged: 0 none, 1 Cube, 2 CubeJingLun; MoveOne reads the vertical motion of
	/// that one.
	/// </summary>
	float ClickCube;

	TBVRMoveCtrl _TBVRMoveCtrl;

	bool IsFirstFrameUp;
	bool IsFirstFrameDown;
	/// <summary>
	/// Per-press latch: the first of the three layer checks in Update to fire clears it, so only
	/// one reacts per press, and mouse-up sets it again.
	/// </summary>
	public bool IsFitstJudgeLayer;
	/// <summary>
	/// Re-entry guards between the two slider handlers, cleared only on mouse-up.
	/// </summary>
	bool BooSliderValueChange;
	bool BooSliderVRValueChange;

	public Text textText;//初始测量提示文字

	public Text restart;//电脑版：再次实验

	public Text vrrestart;//VR版：再次实验



	public Text fenbu1Text;//电脑测量范围显示
	public Text vrfenbu1Text;//VR测量范围显示

	public Text fenbu2Text;//电脑系统精度显示
	public Text vrfenbu2Text;//VR系统精度显示
	public Text kaiGuanSliderText;//电脑螺旋测微器界面查询滑动条提示
	public Text vrkaiGuanSliderText;//VR螺旋测微器界面查询滑动条提示

	public Text biao1Title;//说明书_标题（文字）
	public Text biao1LiangChengTx;//说明书_测微螺杆的螺距
	public Text biao1JingDuTx;//说明书_测微螺杆可动刻度油
	public Text biao1BtnTx;//说明书_阅读说明按钮_文字

	public Text biao2TitleTx;//说明书2_标题
	public Text biao2L1Tx;//说明书2_说明1
	public Text biao2L2Tx;//说明书2_说明2
	public Text biao2L3Tx;//说明书2_说明3
	public Text biao2L4Tx;//说明书2_说明4
	public Text biao2L5Tx;//说明书2_说明5
	public Text biao2BtnTx;//说明书2_阅读按钮

	public Transform fenBu, vrfenBu; //分布

	/// <summary>
	/// Called first in Start so every label is set before the first frame.
	/// </summary>
	public void ChangeLanguage()
	{
		biao2L3Tx.text = Lab3D.languagesDic["螺旋测微器_说明书_2.0_说明3"];
		restart.text = Lab3D.languagesDic["0重新实验"];
		biao1Title.text = Lab3D.languagesDic["螺旋测微器_说明书_1.0_标题"];
		biao2L5Tx.text = Lab3D.languagesDic["螺旋测微器_说明书_2.0_说明5"];
		biao2L2Tx.text = Lab3D.languagesDic["螺旋测微器_说明书_2.0_说明2"];
		biao2L4Tx.text = Lab3D.languagesDic["螺旋测微器_说明书_2.0_说明4"];
		kaiGuanSliderText.text = Lab3D.languagesDic["螺旋测微器_测微螺杆界面_滑动条"];
		vrkaiGuanSliderText.text = Lab3D.languagesDic["螺旋测微器_测微螺杆界面_滑动条"];
		biao1JingDuTx.text = Lab3D.languagesDic["螺旋测微器_说明书_1.0_测微螺杆可动刻度油"];
		vrrestart.text = Lab3D.languagesDic["0重新实验"];
		biao1LiangChengTx.text = Lab3D.languagesDic["螺旋测微器_说明书_1.0_测微螺杆的螺距"];
		biao2BtnTx.text = Lab3D.languagesDic["0阅读说明"];
		biao1BtnTx.text = Lab3D.languagesDic["0阅读说明"];
		biao2L1Tx.text = Lab3D.languagesDic["螺旋测微器_说明书_2.0_说明1"];
		biao2TitleTx.text = Lab3D.languagesDic["7toDesap"];
	}
	/// <summary>
	/// Camera and labels come first, then child lookups by path, then DownValue is read once
	/// Slider_LXCWQ is found. A renamed child makes Find return null and the access right after it
	/// throws.
	/// </summary>
	void Start()
	{
		ChangeLanguage();

		Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.17f, -0.38f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.17f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);
		// The values staged on labScene above are applied to the scene camera as camera 1.
		Lab3D.labScene.iniTCamrea(GameObject.Find("SceneCamera").GetComponent<Camera>(), 1);

		Lab3D.currentSceneName = "phy_zenvano_047";
		Lab3D.currentSceneTitleName = "螺旋测微器实验";
		Lab3D.currentSceneNotesName = "螺旋测微器实验指导手册";
		Lab3D.titleNamePY = "luoxuanceweiqi";

		BuZhouYi();

		MoveObj = Obj_LXCWQ.transform.Find("MoveObj").gameObject;
		HuoDongTaoGuan = MoveObj.transform.Find("HuoDongTaoGuan").gameObject;
		HuoDongZhenZuo = MoveObj.transform.Find("HuoDongZhenZuo").gameObject;
		SphereRight = MoveObj.transform.Find("SphereRight").gameObject;
		SphereLeft = Obj_LXCWQ.transform.Find("SphereLeft").gameObject;
		JingLun = MoveObj.transform.Find("WaiTongBangDing/JingLun").gameObject;
		SuoJinZhuangZhi = Obj_LXCWQ.transform.Find("HuoDongZhenZuoObj/SuoJinZhuangZhi").gameObject;
		ObjCanvas = Obj_LXCWQ.transform.Find("ObjCanvas").gameObject;
		_Camera = Obj_LXCWQ.transform.Find("ObjCanvas/CameraObj").GetComponent<Camera>();

		Slider_LXCWQ = GameObject.Find("SCanvas/Slider_LXCWQ").GetComponent<Slider>();
		Slider_LXCWQVR = GameObject.Find("SCanvasVR/WanNengJiShiQi/Page2/Slider_LXCWQVR").GetComponent<Slider>();
		Audio_s = GameObject.Find("SceneCamera").GetComponent<AudioSource>();
		DownValue = Slider_LXCWQ.value;

		CubeJingLun = GameObject.Find("SCanvas/CubeJingLun");
		// These rest points are where each handle snaps back on release and where each drag starts
		// from.
		CubePos = HuoDongTaoGuan.transform.Find("CubeHolder/CubePos");//获取木块移动点的位置
		CubeJingLunPos = JingLun.transform.Find("JingLun/WaiTongPos");
	}
	void Update()
	{
		var ceLiang = Instance047.instance._ceLiangObjCtrl;
		var dataCtrl = Instance047.instance._dataCtrl;
		GameObject cardCL = ceLiang.CardObjCL;
		GameObject metalCL = ceLiang.MetalObjCL;

		textText.text = Cube.transform.localScale.ToString("G");
		if (CanMoveOne)
		{
			MoveOne();
		}

		Vector3 movePos = MoveObj.transform.localPosition;
		// The check on the panel's active state makes this fire once each time the spindle reaches
		// the left limit while the panel is hidden.
		if (movePos.x >= MoveMostLeft - 0.0000001f && !dataCtrl.CanShu_LXCWQ.activeSelf)
		{
			dataCtrl.CanShu_LXCWQ.SetActive(true);
			dataCtrl.CanShu_LXCWQ.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-79.5f, 192f);
			BuZhouEr();
		}

		if (ClickGunTong)
		{
			// VR slider when CameraMain_S.IsChange is set, desktop slider otherwise.
			float sliderValue = CameraMain_S.IsChange ? Slider_LXCWQVR.value : Slider_LXCWQ.value;
			// Warning zones: with nothing in place, values up to 102100; with the metal, values up
			// to MoveValue; with the card, any value.
			if (!cardCL.activeSelf && !metalCL.activeSelf && sliderValue <= 102100f)
			{
				WarnMess = true;
			}
			if (cardCL.activeSelf || (metalCL.activeSelf && sliderValue <= ceLiang.MoveValue))
			{
				WarnMess = true;
			}
		}

		// VR mode shows the instrument at scale 2, desktop at 1. The scale inequality makes each
		// branch run once per switch, which matters because metal and card are rescaled relative
		// to their current size: a metal x scale of 0.02 goes to 0.04 and back to 0.02, while its
		// y is forced to 0.1 both ways.
		if (CameraMain_S.IsChange)
		{
			if (Obj_LXCWQ.transform.localScale != new Vector3(2f, 2f, 2f))
			{
				Obj_LXCWQ.transform.localScale = new Vector3(2f, 2f, 2f);
				_Camera.orthographicSize = 0.03f;
				TCControler objTC = Obj_LXCWQ.GetComponent<TCControler>();
				objTC.min = new Vector3(-1f, 0.06f, 0f);
				objTC.max = new Vector3(1f, 1f, 0f);
				objTC.Refresh();
				Cube.transform.localScale = new Vector3(0.1f, 0.06f, 0.1f);
				CubeJingLun.transform.localScale = new Vector3(0.06f, 0.1f, 0.1f);
				// Handles are re-placed because their rest points move with the rescaled model.
				Cube.transform.position = CubePos.position;
				CubeJingLun.transform.position = CubeJingLunPos.position;
				Transform metal = ceLiang.MetalObj.transform;
				metal.localScale = new Vector3(metal.localScale.x * 2f, 0.1f, metal.localScale.z * 2f);
				ceLiang.CardObj.transform.localScale *= 2f;
			}
		}
		else if (Obj_LXCWQ.transform.localScale != new Vector3(1f, 1f, 1f))
		{
			Obj_LXCWQ.transform.localScale = new Vector3(1f, 1f, 1f);
			_Camera.orthographicSize = 0.015f;
			TCControler objTC = Obj_LXCWQ.GetComponent<TCControler>();
			objTC.min = new Vector3(-1f, 0.03f, 0f);
			objTC.max = new Vector3(1f, 1f, 0f);
			objTC.Refresh();
			Cube.transform.localScale = new Vector3(0.05f, 0.03f, 0.05f);
			CubeJingLun.transform.localScale = new Vector3(0.03f, 0.05f, 0.05f);
			Cube.transform.position = CubePos.position;
			CubeJingLun.transform.position = CubeJingLunPos.position;
			Transform metal = ceLiang.MetalObj.transform;
			metal.localScale = new Vector3(metal.localScale.x / 2f, 0.1f, metal.localScale.z / 2f);
			ceLiang.CardObj.transform.localScale /= 2f;
		}

		// Press on Cube: locked, only a prompt; unlocked, dragging starts through CanMoveOne.
		// ClickGunTong is set either way.
		if (Cube.layer == 8 && IsFitstJudgeLayer)
		{
			IsFitstJudgeLayer = false;
			if (IsLock)
			{
				TiShiZhiDongXuanNiuSuoJinZhuangTai();
			}
			else
			{
				CanMoveOne = true;
			}
			DownPosition = CubePos.position;
			ClickGunTong = true;
			ClickCube = 1;
		}

		// Same for CubeJingLun, which sets ClickJingLun instead.
		if (CubeJingLun.layer == 8 && IsFitstJudgeLayer)
		{
			IsFitstJudgeLayer = false;
			if (IsLock)
			{
				TiShiZhiDongXuanNiuSuoJinZhuangTai();
			}
			else
			{
				CanMoveOne = true;
			}
			DownPosition = CubeJingLunPos.position;
			ClickJingLun = true;
			ClickCube = 2;
		}

		// Lock knob press while the mouse is down; its layer returns to 0 at once so holding the
		// button cannot toggle again.
		if (SuoJinZhuangZhi.layer == 8 && IsFitstJudgeLayer && Lab3D.mouseState == 1)
		{
			IsFitstJudgeLayer = false;
			SuoJinZhuangZhi.layer = 0;

			bool measuring = metalCL.activeSelf || cardCL.activeSelf;
			// Two refusals come before any toggle: at the minimum before IsMoveWTXN is set, and
			// less than 51050 above the minimum with an object in place. Both return before
			// Lab3D.isMouseCtrlButton is set.
			if (!IsMoveWTXN && Slider_LXCWQ.value == Slider_LXCWQ.minValue)
			{
				if (measuring)
				{
					TiShiShiYongWeiTiaoXuanNiuJiaJin();
					print(1);
				}
				else
				{
					TiShiLuoGanYuCeZhanJieChu();
				}
				return;
			}
			if (!IsMoveWTXN && Slider_LXCWQ.value > Slider_LXCWQ.minValue && Slider_LXCWQ.value < Slider_LXCWQ.minValue + 51050f && measuring)
			{
				TiShiLuoGanMeiJiaJin();
				return;
			}

			//锁紧状态则使计量设备无法移动
			if (IsLock)
			{
				// Unlock: the knob's parent turns to 330° about z and both sliders accept input
				// again.
				SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 330f);
				Slider_LXCWQ.interactable = true;
				Slider_LXCWQVR.interactable = true;
				TiShiZhiDongXuanNiuDaKai();
				IsLock = false;
			}
			else
			{
				// Lock: the knob's parent goes to 360° about z and both sliders stop taking input.
				SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 360f);
				Slider_LXCWQ.interactable = false;
				Slider_LXCWQVR.interactable = false;
				TiShiZhiDongXuanNiuYiSuoJin();
				// Locking at a nonzero slider minimum records a reading: result panel and auto
				// button appear, the caption names the object in place (the card's text wins if
				// both are active, as it is set last), the parameter panel hides and MeasureIndex
				// rises. The Iron_Dia check stops a second lock from counting while the panel is
				// open.
				if (Slider_LXCWQ.value == Slider_LXCWQ.minValue && !dataCtrl.Iron_Dia.activeSelf && Slider_LXCWQ.minValue != 0f)
				{
					dataCtrl.Iron_Dia.SetActive(true);
					dataCtrl.AutoBtn.gameObject.SetActive(true);
					dataCtrl.Iron_Dia.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-111f, 160f);
					if (metalCL.activeSelf)
					{
						dataCtrl.GridName.text = Lab3D.languagesDic["7toDesap"];
					}
					if (cardCL.activeSelf)
					{
						dataCtrl.GridName.text = Lab3D.languagesDic["47LeiDa"];
					}
					dataCtrl.CanShu_LXCWQ.SetActive(false);
					Instance047.instance.MeasureIndex++;
				}
				IsLock = true;
			}
			Lab3D.isMouseCtrlButton = true;
		}

		// Mouse up. The IsFirstFrameUp block runs once per release. The rest runs every frame the
		// button is up: it stops dragging, re-arms the press latch, clears both slider guards and
		// snaps both handles to their rest points at 90° about x.
		if (Lab3D.mouseState == 0)
		{
			if (IsFirstFrameUp)
			{
				IsFirstFrameUp = false;
				ClickJingLun = false;
				ClickGunTong = false;
				// WarnMess and the drag sound are cleared only if a drag was live, meaning the
				// lock was open.
				if (CanMoveOne)
				{
					WarnMess = false;
					if (Audio_s.isPlaying)
					{
						Audio_s.Stop();
					}
				}
				ClickCube = 0;
			}

			CanMoveOne = false;
			IsFirstFrameDown = true;
			IsFitstJudgeLayer = true;
			BooSliderValueChange = false;
			BooSliderVRValueChange = false;
			Cube.transform.position = CubePos.position;
			Cube.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
			CubeJingLun.transform.position = CubeJingLunPos.position;
			CubeJingLun.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
			if (SuoJinZhuangZhi.layer == 8)
			{
				SuoJinZhuangZhi.layer = 0;
			}
		}
		else if (Lab3D.mouseState == 1)
		{
			// Arms the one-time release block for the next mouse-up.
			IsFirstFrameUp = true;
		}

		// While either handle is on layer 8, the card and metal are kept on layer 0.
		if (Cube.layer == 8 || CubeJingLun.layer == 8)
		{
			cardCL.layer = 0;
			metalCL.layer = 0;
		}
	}

	/// <summary>
	/// Converts the dragged handle's vertical travel into a VR slider change. Up lowers the value
	/// and down raises it, at 100000 per world unit truncated to int. A 0.0003 rise lowers it by
	/// 30; a move under 0.00001 changes nothing.
	/// </summary>
	void MoveOne()
	{
		GameObject cardCL = Instance047.instance._ceLiangObjCtrl.CardObjCL;
		GameObject metalCL = Instance047.instance._ceLiangObjCtrl.MetalObjCL;

		// The first drag starts the experiment: CheckIsStart, the instrument is untagged, its
		// TCControler goes to type 1 and player control is refreshed.
		if (!Instance047.instance.IsStart)
		{
			Instance047.instance.CheckIsStart();
			Obj_LXCWQ.tag = "Untagged";
			Obj_LXCWQ.GetComponent<TCControler>().tcType = 1;
			Obj_LXCWQ.GetComponent<TCControler>().Refresh();
			Lab3D.UpdatePlayerAndPlayerControl();
		}

		float z = 0f;
		// DownPosition follows the handle each frame, so z is a per-frame delta, not the total
		// since the press.
		if (ClickCube == 1)
		{
			Vector3 pos = Cube.transform.position;
			z = pos.y - DownPosition.y;
			DownPosition = Cube.transform.position;
		}
		if (ClickCube == 2)
		{
			Vector3 pos2 = CubeJingLun.transform.position;
			z = pos2.y - DownPosition.y;
			DownPosition = CubeJingLun.transform.position;
		}

		if (z > 0f)
		{
			Slider_LXCWQVR.value -= (int)(z * 100000f);
			// The Slider clamps at minValue, so continued pushing lands here. JingLun then turns
			// 1° per frame, the clip plays from 0.6 s if idle, and IsMoveWTXN is set.
			if (Slider_LXCWQVR.value == Slider_LXCWQVR.minValue && ClickJingLun)
			{
				JingLun.transform.localEulerAngles -= new Vector3(0, 0, 1);
				if (Audio_s.isPlaying == false)
				{
					Audio_s.time = 0.6f;
					Audio_s.Play();
				}
				IsMoveWTXN = true;
			}
			// Rising frames post the warning when an object is in place, and also when WarnMess is
			// set unless both objects are active.
			if (WarnMess && !(cardCL.activeSelf && metalCL.activeSelf))
			{
				TiShiShiYongWeiTiaoXuanNiu();
			}
			if (cardCL.activeSelf || metalCL.activeSelf)
			{
				TiShiShiYongWeiTiaoXuanNiu();
			}
		}

		if (z < 0f)
		{
			Slider_LXCWQVR.value -= (int)(z * 100000f);
			// At exactly 2552459 a downward JingLun drag turns JingLun back by 1° per frame with
			// the same sound; IsMoveWTXN is left as is.
			if (Slider_LXCWQVR.value == 2552459f && ClickJingLun)
			{
				JingLun.transform.localEulerAngles += new Vector3(0, 0, 1);
				if (Audio_s.isPlaying == false)
				{
					Audio_s.time = 0.6f;
					Audio_s.Play();
				}
			}
		}
	}

	/// <summary>
	/// Applies a desktop slider change. Each unit turns MoveObj by 0.007052023° about z and shifts
	/// MoveObj and ObjCanvas by 1e-8 in local x, against the sign of the change. A rise of 100000
	/// turns it about 705.2° and moves it 0.001 left. The result is mirrored into the VR slider.
	/// </summary>
	public void SliderValueChange()
	{
		var ceLiang = Instance047.instance._ceLiangObjCtrl;
		GameObject cardCL = ceLiang.CardObjCL;
		GameObject metalCL = ceLiang.MetalObjCL;

		// Once the VR handler has run during this press it owns the movement, and this one returns
		// until mouse-up clears both guards.
		if (BooSliderVRValueChange)
		{
			return;
		}
		if (metalCL.activeSelf)
		{
			metalCL.layer = LayerMask.NameToLayer("None");
		}
		if (cardCL.activeSelf)
		{
			cardCL.layer = LayerMask.NameToLayer("None");
		}
		// ClzOrRight skips one change. DownValue stays put, so that change is folded into the next
		// delta.
		if (Instance047.instance._dataCtrl.ClzOrRight)
		{
			Instance047.instance._dataCtrl.ClzOrRight = false;
			return;
		}

		float z = Slider_LXCWQ.value - DownValue;
		if (z > 0f)
		{
			MoveObj.transform.localEulerAngles += new Vector3(0, 0, z * 0.007052023f);
			MoveObj.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);
			ObjCanvas.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);

			// At or below MoveValue the metal rides against the spindle at x = 0.04625 −
			// value/102100000 + half its width; value 1021000 gives 0.03625 plus half the width.
			// Its TCControler x range is pinned to that x.
			if (metalCL.activeSelf && Slider_LXCWQ.value <= ceLiang.MoveValue)
			{
				metalCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + metalCL.transform.localScale.x / 2f, 0.01805f, metalCL.transform.localPosition.z);
				TCControler metalTC = metalCL.transform.GetComponent<TCControler>();
				metalTC.min = new Vector3(metalCL.transform.localPosition.x, 0.01805f, -0.0469f);
				metalTC.max = new Vector3(metalCL.transform.localPosition.x, 0.01805f, 0.0469f);
				metalTC.Refresh();
			}
			if (cardCL.activeSelf && Slider_LXCWQ.value <= ceLiang.MoveValue)
			{
				cardCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + cardCL.transform.localScale.x / 2f, cardCL.transform.localPosition.y, cardCL.transform.localPosition.z);
				TCControler cardTC = cardCL.transform.GetComponent<TCControler>();
				cardTC.min = new Vector3(cardCL.transform.localPosition.x, 0.01f, -0.0168f);
				cardTC.max = new Vector3(cardCL.transform.localPosition.x, 0.0294f, 0.017f);
				cardTC.Refresh();
			}
			DownValue = Slider_LXCWQ.value;
		}

		if (z < 0f)
		{
			// Lowering the value warns unless JingLun is held: below 102100 with nothing in place,
			// or below 102100 + MoveValue with an object in place.
			if (!ClickJingLun)
			{
				if (!metalCL.activeSelf && !cardCL.activeSelf && Slider_LXCWQ.value < 102100f)
				{
					TiShiShiYongWeiTiaoXuanNiu();
				}
				if ((metalCL.activeSelf || cardCL.activeSelf) && Slider_LXCWQ.value < 102100f + ceLiang.MoveValue)
				{
					TiShiShiYongWeiTiaoXuanNiu();
				}
			}

			MoveObj.transform.localEulerAngles += new Vector3(0, 0, z * 0.007052023f);
			MoveObj.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);
			ObjCanvas.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);

			if (metalCL.activeSelf && Slider_LXCWQ.value <= ceLiang.MoveValue)
			{
				metalCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + metalCL.transform.localScale.x / 2f, 0.01805f, metalCL.transform.localPosition.z);
				TCControler metalTC = metalCL.transform.GetComponent<TCControler>();
				metalTC.min = new Vector3(metalCL.transform.localPosition.x, 0.01805f, -0.0469f);
				metalTC.max = new Vector3(metalCL.transform.localPosition.x, 0.01805f, 0.0469f);
				metalTC.Refresh();
			}
			if (cardCL.activeSelf && Slider_LXCWQ.value <= ceLiang.MoveValue)
			{
				cardCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + cardCL.transform.localScale.x / 2f, cardCL.transform.localPosition.y, cardCL.transform.localPosition.z);
				TCControler cardTC = cardCL.transform.GetComponent<TCControler>();
				cardTC.min = new Vector3(cardCL.transform.localPosition.x, 0.0134f, -0.0068f);
				cardTC.max = new Vector3(cardCL.transform.localPosition.x, 0.022f, 0.007f);
				cardTC.Refresh();
			}
		}

		// BooSliderValueChange is set before the mirror write. If the VR slider's change event
		// reaches SliderValueChangeVR, it returns at once; Slider raises that event only when the
		// value changes.
		DownValue = Slider_LXCWQ.value;
		BooSliderValueChange = true;
		Slider_LXCWQVR.value = Slider_LXCWQ.value;
	}

	/// <summary>
	/// Mirror of SliderValueChange for the VR slider, which MoveOne drives. It uses the same motion
	/// factors and placement, is guarded by BooSliderValueChange, and copies its value back to the
	/// desktop slider.
	/// </summary>
	public void SliderValueChangeVR()
	{
		var ceLiang = Instance047.instance._ceLiangObjCtrl;
		GameObject cardCL = ceLiang.CardObjCL;
		GameObject metalCL = ceLiang.MetalObjCL;

		if (BooSliderValueChange)
		{
			return;
		}
		if (metalCL.activeSelf)
		{
			metalCL.layer = LayerMask.NameToLayer("None");
		}
		if (cardCL.activeSelf)
		{
			cardCL.layer = LayerMask.NameToLayer("None");
		}
		if (Instance047.instance._dataCtrl.ClzOrRight)
		{
			Instance047.instance._dataCtrl.ClzOrRight = false;
			return;
		}

		// Same delta rule as the desktop handler, taken from the VR slider against the shared
		// DownValue.
		float z = Slider_LXCWQVR.value - DownValue;
		if (z > 0f)
		{
			MoveObj.transform.localEulerAngles += new Vector3(0, 0, z * 0.007052023f);
			MoveObj.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);
			ObjCanvas.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);

			if (metalCL.activeSelf && Slider_LXCWQVR.value <= ceLiang.MoveValue)
			{
				metalCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + metalCL.transform.localScale.x / 2f, 0.01805f, metalCL.transform.localPosition.z);
				TCControler metalTC = metalCL.transform.GetComponent<TCControler>();
				metalTC.min = new Vector3(metalCL.transform.localPosition.x, 0.01805f, -0.0469f);
				metalTC.max = new Vector3(metalCL.transform.localPosition.x, 0.01805f, 0.0469f);
				metalTC.Refresh();
			}
			if (cardCL.activeSelf && Slider_LXCWQVR.value <= ceLiang.MoveValue)
			{
				cardCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + cardCL.transform.localScale.x / 2f, cardCL.transform.localPosition.y, cardCL.transform.localPosition.z);
				TCControler cardTC = cardCL.transform.GetComponent<TCControler>();
				cardTC.min = new Vector3(cardCL.transform.localPosition.x, 0.01f, -0.0168f);
				cardTC.max = new Vector3(cardCL.transform.localPosition.x, 0.0294f, 0.017f);
				cardTC.Refresh();
			}
			DownValue = Slider_LXCWQVR.value;
		}

		if (z < 0f)
		{
			if (!ClickJingLun)
			{
				if (!metalCL.activeSelf && !cardCL.activeSelf && Slider_LXCWQVR.value < 102100f)
				{
					TiShiShiYongWeiTiaoXuanNiu();
				}
				if ((metalCL.activeSelf || cardCL.activeSelf) && Slider_LXCWQVR.value < 102100f + ceLiang.MoveValue)
				{
					TiShiShiYongWeiTiaoXuanNiu();
				}
			}

			MoveObj.transform.localEulerAngles += new Vector3(0, 0, z * 0.007052023f);
			MoveObj.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);
			ObjCanvas.transform.localPosition -= new Vector3(z / 100000000f, 0, 0);

			if (metalCL.activeSelf && Slider_LXCWQVR.value <= ceLiang.MoveValue)
			{
				metalCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + metalCL.transform.localScale.x / 2f, 0.01805f, metalCL.transform.localPosition.z);
				TCControler metalTC = metalCL.transform.GetComponent<TCControler>();
				metalTC.min = new Vector3(metalCL.transform.localPosition.x, 0.01805f, -0.0469f);
				metalTC.max = new Vector3(metalCL.transform.localPosition.x, 0.01805f, 0.0469f);
				metalTC.Refresh();
			}
			if (cardCL.activeSelf && Slider_LXCWQVR.value <= ceLiang.MoveValue)
			{
				cardCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + cardCL.transform.localScale.x / 2f, cardCL.transform.localPosition.y, cardCL.transform.localPosition.z);
				TCControler cardTC = cardCL.transform.GetComponent<TCControler>();
				cardTC.min = new Vector3(cardCL.transform.localPosition.x, 0.0134f, -0.0068f);
				cardTC.max = new Vector3(cardCL.transform.localPosition.x, 0.022f, 0.007f);
				cardTC.Refresh();
			}
		}

		DownValue = Slider_LXCWQVR.value;
		BooSliderVRValueChange = true;
		// BooSliderVRValueChange is already set, so a change event on the desktop slider that
		// reaches SliderValueChange returns at once.
		Slider_LXCWQ.value = Slider_LXCWQVR.value;
	}

	/// <summary>
	/// Posts the step-one title and text through TiShiCtrl; Start calls it once.
	/// </summary>
	public static void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["螺旋测微器_说明书_2.标题.1"], Lab3D.languagesDic["螺旋测微器_说明书_2.0.1"]);
	}

	/// <summary>
	/// Step-two prompt, posted from Update when the spindle reaches MoveMostLeft.
	/// </summary>
	public static void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["螺旋测微器_说明书_2.标题.2"], Lab3D.languagesDic["螺旋测微器_说明书_2.0.2"]);
	}

	/// <summary>
	/// Posts the same keys as BuZhouEr.
	/// </summary>
	public static void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["螺旋测微器_说明书_2.标题.2"], Lab3D.languagesDic["螺旋测微器_说明书_2.0.2"]);
	}

	public static void BuZhouSi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["螺旋测微器_说明书_2.标题.2"], Lab3D.languagesDic["螺旋测微器_说明书_2.0.2"]);
	}

	/// <summary>
	/// This prompt goes through JingZenvanoMess with an integer 5; the others below use TiShiMess.
	/// </summary>
	static void TiShiShiYongWeiTiaoXuanNiu()
	{
		TiShiCtrl.instance.JingZenvanoMess(Lab3D.languagesDic["ErrMess1"], 5);
	}

	/// <summary>
	/// Each TiShi method posts one localized prompt, passing a number along with it, mostly 3 or 5.
	/// </summary>
	static void TiShiLuoGanYuCeZhanJieChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示1"], 4f);
	}

	static void TiShiShiYongWeiTiaoXuanNiuJiaJin()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示2"], 3f);
	}

	static void TiShiLuoGanMeiJiaJin()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示3"], 3f);
	}

	static void TiShiZhiDongXuanNiuYiSuoJin()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示4"], 3f);
	}

	static void TiShiZhiDongXuanNiuSuoJinZhuangTai()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示5"], 3f);
	}

	static void TiShiZhiDongXuanNiuDaKai()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示6"], 3f);
	}



	/// <summary>
	/// Public, so these prompts can be posted from other classes.
	/// </summary>
	public static void TiShiCannotMoveJinShuSi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示7"], 3f);
	}

	public static void TiShiCannotMoveMuKuai()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示8"], 3f);
	}

	public static void TiShiOpenLuoXuanCeWeiQi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示9"], 5f);
	}

	public static void TiShiCanShuZhengQue()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["助力神器0"], 5f);
	}

	public static void TiShiGuDingKeDuShuRuYouWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示10"], 5f);
	}

	public static void TiShiGuDingKeDuChaoChuFanWei()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示11"], 3f);
	}

	public static void TiShiQingGuDuYiWei()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示12"], 5f);
	}

	public static void TiShiShuRuYouWuChongXinShuRu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示13"], 3f);
	}

	public static void TiShiXiaoShuWeiBuZhengQue()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ErrMess7"], 5f);
	}

	public static void TiShiCeLiangZhiYouWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ErrMess9"], 3f);
	}

	public static void TiShiXianTianXieKeDongKeDu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示16"], 5f);
	}

	public static void TiShiTianXieGuDingKeDu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示17"], 3f);
	}

	public static void TiShiGuDuYouWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示18"], 3f);
	}

	public static void TiShiCeLiangZhiGongShi()
	{
		// Passed 3600, far above the 3 to 7 the other prompts use.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示19"], 3600f);
	}

	public static void TiShiCeLiangJinShuZiZhiJing()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示20"], 3f);
	}

	public static void TiShiYiDongJingShuSiQiuPingJunZhi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示21"], 5f);
	}
	public static void TiShiYiDongKaPianQiuPingJunZhi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示22"], 5f);
	}

	public static void TiShiCeLiangMuKuaiHouDu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示23"], 3f);
	}

	public static void TiShiJiaZhuBeiCeWuHouGuDingXuanNiu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示24"], 7f);
	}

	public static void TiShiJinShuSiZhiJingCeLiangWanBi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示25"], 5f);
	}

	public static void TiShiKaPianHouDuCeLiangWanBi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示26"], 5f);
	}

	public static void TiShiLiangChengYouWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["螺旋测微器_测微螺杆界面_提示27"], 5f);
	}

	public static void TiShiJingDuYouWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ErrMess8"], 5f);
	}


	/// <summary>
	/// Restarts by reloading this scene by name. Scene objects are rebuilt, but static values such
	/// as those on Lab3D survive the reload until Start sets them again. Unity also calls a method
	/// named Reset in the editor when the component is reset.
	/// </summary>
	public void Reset()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_047");
	}

	public void OnApplicationQuit()
	{

	}
}
