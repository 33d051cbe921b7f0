/*
 * Runs an interactive Unity lab scene: a switch that can be dragged or set through two synced
 * sliders, three parts (peiYangMing, yuanHuan, middleZhuZi) that must sit on ciTie in that order,
 * and a rotation transform that spins while the switch is on and all three are mounted. Start
 * wires the desktop and world-space canvases, captures starting offsets and opens guide step 1.
 * Update then polls the drag state each frame, snaps the switch, enforces the mounting order,
 * moves mounted parts with ciTie, shows the current arrows and integrates the spin. Button
 * handlers flip isDianDirOutToIn and isCiDirUpToDown, and the spin direction depends on whether
 * the two are equal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_043 : MonoBehaviour {
	// Declarations the scripts use and no file held.
	Vector3 leftCp002ResetPos;
	/// <summary>
	/// Local offset from leftCp002 to leftCp003, captured once in Start, so leftCp002 can trail
	/// leftCp003 whenever the left clip is repositioned.
	/// </summary>
	Vector3 leftCp004003Offset;
	Vector3 targetPosCiTie;

	/// <summary>
	/// Assigned in Start, so it stays null until this component has started, and a reloaded scene
	/// replaces it.
	/// </summary>
	public static phy_zenvano_043 instance;

	Button againButton, vragainButton;
	Transform canvas, vrcanvas;
	Transform cameraMain;

	//定义道具
	public Transform inToOut;//正常外道
	public Transform outToIn;//反道

	public Transform kaiguan;
	public Transform ciTie;
	public Transform rotation;

	public Transform peiYangMing;
	public Transform yuanHuan;
	public Transform middleZhuZi;
	public Transform rightCp002;
	public Transform rightCp003;
	public Transform leftCp002;
	public Transform leftCp003;
	public Transform jiaZiLeft, jiaZiRight;//夹子位置
	public Transform dianChi;

	public Transform jiaZiLeftLine, jiaZiRightLine, Line;//小连线
	public Transform dir;//开关把手
	public Transform showTra;//显示/隐藏
	public Transform showCiChangTra;//显示/隐藏
	public Transform showDianLiuTra;//显示/隐藏
	public Transform banHu;

	public Text showText;
	public Text vrshowText;
	public Slider startSlider, vrstartSlider;

	public Material green;
	public Material red;

	public float rotationSpeed;
	public float dragSpeed;
	public float maxSpeed;
	public float kaiguanOffset;//把手相对开关的偏移
	public bool isDianDirOutToIn;//电流方向反向时为true
	public bool isCiDirUpToDown;//磁场方向反向时为true
	public bool peiYangMingOn;//判断培养皿是否装好
	public bool yuanHuanOn;//判断圆环是否装好
	public bool middleOn;//判断中柱是否装好

	public bool isShow;//是否显示

	public TCControler middleOnTc;

	/// <summary>
	/// Advanced only by BuZhouYi through BuZhouSi, each of which sets a fixed value, and Update
	/// checks it to decide which step may come next.
	/// </summary>
	public int buZhouNum;//引导步骤，默认为0，显示下一步依次+1，最多为4
	public bool isSelectLookMove;
	public float moveSpeed;

	public Quaternion targetRotCiTie;

	public Text restartText, vrrestartText;
	public Text changeBBtnTx, vrchangeBBtnTx;
	public Text changeIBtnTx, vrchangeIBtnTx;

	public TextMesh boLiMinTx, huanTx, zhuTx;//培养皿/圆环/中柱文本

	/// <summary>
	/// 场景显示文本语言的改变
	/// </summary>
	public void ChangeLanguage()
	{
		showText.text = Lab3D.languagesDic["Show"];
		vrshowText.text = Lab3D.languagesDic["Show"];
		restartText.text = Lab3D.languagesDic["Restart"];
		vrrestartText.text= Lab3D.languagesDic["Restart"];
		changeBBtnTx.text = Lab3D.languagesDic["ChangeDirI"];
		vrchangeBBtnTx.text= Lab3D.languagesDic["ChangeDirI"];
		changeIBtnTx.text= Lab3D.languagesDic["ChangeDirC"];
		vrchangeIBtnTx.text= Lab3D.languagesDic["ChangeDirC"];
	}

	void Start()
	{
		ChangeLanguage();//变更语言

		//铁片初始位置
		targetPosCiTie = ciTie.position;
		targetRotCiTie = ciTie.rotation;

		// Set only after ChangeLanguage has run, so that call must not depend on instance.
		instance = this;

		//初始镜头注视点
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
		//初始镜头位置
		Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.56f, -1);
		//获取面板按钮
		canvas = GameObject.Find("Canvas").transform;
		vrcanvas = GameObject.Find("WorldSpaceCanvas").transform;
		//UI按钮交互绑定
		againButton = canvas.Find("again").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);
		vragainButton = vrcanvas.Find("again").GetComponent<Button>();
		vragainButton.onClick.AddListener(RestartScene);

		//Init
		Lab3D.currentSceneName = "phy_zenvano_043";
		Lab3D.currentSceneTitleName = "NAMESCENE";
		Lab3D.currentSceneNotesName = "5217030327_Seg3_PlayDown";
		Lab3D.titleNamePY = "5217030341_NameofTransformer";

		// Both sliders report to each other. Setting a slider to the value it already holds raises
		// no event, so the mirroring stops after one hop.
		startSlider.onValueChanged.AddListener(StartSliderChange);
		vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);

		//是否开启相关部件
		isDianDirOutToIn = false;
		isCiDirUpToDown = false;//磁场默认为正方向
		peiYangMingOn = false;
		yuanHuanOn = false;
		middleOn = false;
		leftCp002ResetPos = leftCp002.position;
		// Local-space difference, valid only while leftCp002 and leftCp003 share a parent, because
		// it is reapplied through localPosition.
		leftCp004003Offset = leftCp003.localPosition - leftCp002.localPosition;//缠绕线位置
		kaiguanOffset = 0.08f;//开关位置偏移
		//初始为静止状态
		rotationSpeed = 0f;
		maxSpeed = 10;
		dragSpeed = 0.05f;
		buZhouNum = 0;
		// Must run last so the guide starts at step 1 with every flag above already cleared.
		BuZhouYi();
	}

	//VR端开关滑块同步到场景
	private void VRStartSliderChange(float f)
	{
		// Any non-zero value counts as on, so the mirrored slider only ever receives 0 or 1.
		if (vrstartSlider.value != 0)
		{
			startSlider.value = 1;
		}
		else
		{
			startSlider.value = 0;
		}
	}

	//场景开关滑块同步到VR端
	private void StartSliderChange(float f)
	{
		if (startSlider.value != 0)
		{
			vrstartSlider.value = 1;
		}
		else
		{
			vrstartSlider.value = 0;
		}
	}

	//重置场景，reborn
	void RestartScene()
	{
		// Reloading the scene resets everything, because every flag and offset is set again in
		// Start.
		SceneManager.LoadScene("phy_zenvano_043");
	}

	//道具状态检测控制
	void Update()
	{
		if (CameraMain_S.IsChange)
		{
			((WorldCanvasRaycast)vrcanvas.GetComponent(typeof(WorldCanvasRaycast))).enabled = true;
		}
		else
		{
			((WorldCanvasRaycast)vrcanvas.GetComponent(typeof(WorldCanvasRaycast))).enabled = false;
		}

		//控制开关位置
		if (startSlider.value == 1)
		{
			// On means the switch is closed at an x angle of 0, so any leftover tilt is removed.
			if (kaiguan.localEulerAngles.x != 0)
			{
				kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
			}
		}
		else if (startSlider.value == 0)
		{
			Vector3 kaiguanRot = kaiguan.localEulerAngles;
			// Open switch: an angle below 330 snaps to 300. From 330 up it closes once the mouse
			// is released. For example, a handle dropped at 340 leaves the slider at 0 during the
			// drag, but on release it is closed and the slider is set to 1, while one dropped at
			// 320 stays open at 300.
			if (kaiguanRot.x < 330)
			{
				kaiguan.localEulerAngles = new Vector3(300, kaiguanRot.y, kaiguanRot.z);
			}
			else if (Lab3D.mouseState == 0)
			{
				//放手后合上开关
				kaiguan.localEulerAngles = new Vector3(0, kaiguanRot.y, kaiguanRot.z);
				startSlider.value = 1;
			}
		}

		//拖动把手，使得开关拉下
		if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// kaiguan aims at the handle's child, then the handle is pulled back onto the arc at
			// kaiguanOffset along kaiguan.forward. Only angles above 350 or below 5 count as
			// closed.
			kaiguan.LookAt(dir.GetChild(0).position,Vector3.back);
			dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
			Vector3 kaiguanDir = kaiguan.localEulerAngles;
			if (kaiguanDir.x > 350 || kaiguanDir.x < 5)
			{
				startSlider.value = 1;
			}
			else
			{
				startSlider.value = 0;
			}
		}
		else
		{
			//放手后
			dir.gameObject.layer = 0;
			// When the handle is not being dragged, its layer is reset to 0 and it is re-seated at
			// the same offset, facing kaiguan.
			dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
			dir.LookAt(kaiguan.position,Vector3.back);
		}

		if (Lab3D.mouseState == 1)
		{
			//拖动部件时，夹子跟随
			if (yuanHuan.gameObject.layer == 8)
			{
				// Keeps the clip ends attached while a part is dragged. leftCp002 follows
				// leftCp003 by the captured offset, with local z pinned at -0.07.
				rightCp003.position = jiaZiRight.position;
			}
			else if (middleZhuZi.gameObject.layer == 8)
			{
				leftCp003.position = jiaZiLeft.position;
				leftCp002.localPosition = leftCp003.localPosition - leftCp004003Offset;
				leftCp002.localPosition = new Vector3(leftCp002.localPosition.x, leftCp002.localPosition.y, -0.07f);
			}

			//拿起培养皿
			if (peiYangMing.gameObject.layer == 8)
			{
				// peiYangMing cannot be lifted while yuanHuan or middleZhuZi is on it. The drag is
				// cancelled by resetting the layer and clearing ShowLine.UseObj, and the hint
				// names middleZhuZi first because it must come off first.
				if (yuanHuanOn || middleOn)
				{
					if (middleOn)
					{
						QuChuYuanZhuTiShi();
					}
					else
					{
						QuChuYuanHuanTiShi();
					}
					peiYangMing.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				else
				{
					peiYangMingOn = false;
				}
			}

			//拿起圆环
			if (yuanHuan.gameObject.layer == 8)
			{
				// yuanHuan needs peiYangMing mounted and middleZhuZi off. Lifting it otherwise
				// shows a hint and cancels the drag.
				if (!peiYangMingOn)
				{
					AnZhuangPeiYangMingTiShi();
					yuanHuan.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				else if (middleOn)
				{
					QuChuYuanZhuTiShi();
					yuanHuan.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				else
				{
					yuanHuanOn = false;
					Vector3 yuanHuanPos = yuanHuan.position;
					// A ring dragged below y 0.11 with x under 0.06 is pushed up to y 0.15 and
					// dropped. For example, (0.03, 0.09, z) becomes (0.03, 0.15, z).
					if (yuanHuanPos.y < 0.11f && yuanHuanPos.x < 0.06f)
					{
						yuanHuan.position = new Vector3(yuanHuanPos.x, 0.15f, yuanHuanPos.z);
						yuanHuan.gameObject.layer = 0;
						ShowLine.UseObj = null;
						rightCp003.position = jiaZiRight.position;
					}
				}
			}

			//拿起中柱
			if (middleZhuZi.gameObject.layer == 8)
			{
				// middleZhuZi needs both peiYangMing and yuanHuan mounted. The checks run in that
				// order, so only the first missing part is hinted.
				if (!peiYangMingOn)
				{
					AnZhuangPeiYangMingTiShi();
					middleZhuZi.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				else if (!yuanHuanOn)
				{
					AnZhuangYuanHuanTiShi();
					middleZhuZi.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				else
				{
					middleOn = false;
					Vector3 zhuZiPos = middleZhuZi.position;
					// Same drop guard as the ring, with a floor of y 0.106 and a reset height of
					// 0.167, followed by re-seating of the left clip.
					if (zhuZiPos.y <= 0.106f && zhuZiPos.x < 0.06f)
					{
						middleZhuZi.position = new Vector3(zhuZiPos.x, 0.167f, zhuZiPos.z);
						middleZhuZi.gameObject.layer = 0;
						ShowLine.UseObj = null;
						leftCp003.position = jiaZiLeft.position;
						leftCp002.localPosition = leftCp003.localPosition - leftCp004003Offset;
						leftCp002.localPosition = new Vector3(leftCp002.localPosition.x, leftCp002.localPosition.y, -0.07f);
					}
				}
			}
		}

		//装好的部件跟随磁铁
		if (peiYangMingOn)
		{
			// Mounted parts are stacked above ciTie at 0.03, 0.0375 and 0.075, so moving or
			// flipping ciTie carries them along.
			peiYangMing.position = ciTie.position + Vector3.up * (0.03f);
			if (yuanHuanOn)
			{
				yuanHuan.position = ciTie.position + Vector3.up * (0.0375f);//位置调整
				rightCp003.position = jiaZiRight.position;
			}
			if (middleOn)
			{
				middleZhuZi.position = ciTie.position + Vector3.up * (0.075f);
				jiaZiLeft.parent.localEulerAngles = new Vector3(0, 0, 0);
				leftCp003.position = jiaZiLeft.position;
				leftCp002.localPosition = leftCp003.localPosition - leftCp004003Offset;
				leftCp002.localPosition = new Vector3(leftCp002.localPosition.x, leftCp002.localPosition.y, -0.07f);
			}
		}

		//电流显示
		if (middleOn && startSlider.value == 1)
		{
			showDianLiuTra.gameObject.SetActive(true);
			banHu.gameObject.SetActive(true);
			Vector3 dirDianLiu = showDianLiuTra.GetChild(0).GetChild(0).localEulerAngles;
			// Only the first arrow's x angle is tested, so all arrows under showDianLiuTra's first
			// child must share one orientation. Each is turned 180 when that angle is on the wrong
			// side of 180 for the current direction.
			if ((isDianDirOutToIn && dirDianLiu.x > 180f) || (!isDianDirOutToIn && dirDianLiu.x < 180f))
			{
				// Arrows are re-flipped only while middleZhuZi is on and the switch is closed.
				// Otherwise the arrows and banHu are hidden.
				for (int i = 0; i < showDianLiuTra.GetChild(0).childCount; i++)
				{
					showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles = new Vector3(showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.x + 180, showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.y, showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.z);
				}
			}
		}
		else
		{
			showDianLiuTra.gameObject.SetActive(false);
			banHu.gameObject.SetActive(false);
		}

		//开关打开且部件装好时，转速随时间增加
		if (startSlider.value == 1 && middleOn && peiYangMingOn && yuanHuanOn)
		{
			// The increment is per frame and not scaled by time. With dragSpeed 0.05, about 200
			// frames take rotationSpeed from 0 to 10, the y angle then advances rotationSpeed
			// degrees per second.
			if (rotationSpeed < 10)
			{
				rotationSpeed += dragSpeed;
			}
			// The spin is positive when both flags match. Flipping either one reverses it, while
			// flipping both leaves it unchanged. banHu is turned to match the direction.
			if (isCiDirUpToDown == isDianDirOutToIn)
			{
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y + rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
				banHu.localEulerAngles = new Vector3(90, 90, -90);
			}
			else
			{
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y - rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
				banHu.localEulerAngles = new Vector3(270, 90, -90);
			}
		}
		else if (peiYangMingOn && yuanHuanOn && ((middleOn && startSlider.value == 0) || (!middleOn && startSlider.value == 1)))//断电后减速停止
		{
			// Coasting happens only with peiYangMing and yuanHuan mounted, and either the switch
			// open or middleZhuZi removed. It keeps the last direction and loses dragSpeed per
			// frame. Any other state freezes the rotation and leaves rotationSpeed as it is.
			if (rotationSpeed > 0)
			{
				if (isCiDirUpToDown == isDianDirOutToIn)
				{
					rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y + rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
				}
				else
				{
					rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y - rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
				}
				rotationSpeed -= dragSpeed;
			}
		}

		//引导步骤
		if (buZhouNum == 1 && peiYangMingOn)
		{
			// The else-if chain lets at most one step advance per frame, and each step requires
			// buZhouNum to equal the previous one.
			BuZhouEr();
		}
		else if (buZhouNum == 2 && yuanHuanOn && middleOn)
		{
			BuZhouSan();
		}
		else if (buZhouNum == 3 && startSlider.value == 1)
		{
			BuZhouSi();
		}
	}

	public void OnClickChangeAButton()
	{
		// With the switch open, the current direction flips immediately. The battery turns 180 and
		// the wire materials swap: Line and the left lead go green and the right lead red when
		// reversed.
		if (startSlider.value==0)
		{
			isDianDirOutToIn = !isDianDirOutToIn;
			if (isDianDirOutToIn)
			{
				//反
				dianChi.localEulerAngles = new Vector3(-90, 180, 0);
				((MeshRenderer)Line.GetComponent(typeof(MeshRenderer))).material = green;
				((MeshRenderer)jiaZiLeftLine.GetComponent(typeof(MeshRenderer))).material = green;
				((MeshRenderer)jiaZiRightLine.GetComponent(typeof(MeshRenderer))).material = red;
			}
			else
			{
				//正
				dianChi.localEulerAngles = new Vector3(-90, 0, 0);
				((MeshRenderer)Line.GetComponent(typeof(MeshRenderer))).material = red;
				((MeshRenderer)jiaZiLeftLine.GetComponent(typeof(MeshRenderer))).material = red;
				((MeshRenderer)jiaZiRightLine.GetComponent(typeof(MeshRenderer))).material = green;
			}
		}
		else if (startSlider.value == 1)
		{
			// With the switch closed, the flip is handed to the coroutine, which opens the switch
			// first.
			StartCoroutine("ChangeDianLiu");
		}
	}


	//铜丝跑动效果
	IEnumerator OutToInRefresh()
	{
		// Waits 0.05 s before asking each child's SplinePathMeshBuilder to refresh.
		yield return new WaitForSeconds(0.05f);
		for (int i = 0; i < outToIn.childCount; i++)
		{
			outToIn.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
		}
	}
	//铜丝跑动效果
	IEnumerator InToOutRefresh()
	{
		yield return new WaitForSeconds(0.05f);
		for (int i = 0; i < inToOut.childCount; i++)
		{
			inToOut.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
		}
	}


	public void OnClickChangeBButton()
	{
		// Works in either switch state. ciTie and every field arrow turn 180 on x together, so the
		// display and the flag stay in step.
		isCiDirUpToDown = !isCiDirUpToDown;
		ciTie.localEulerAngles += new Vector3(180, 0, 0);
		for (int i = 0; i < showCiChangTra.GetChild(0).childCount; i++)
		{
			showCiChangTra.GetChild(0).GetChild(i).localEulerAngles += new Vector3(180, 0, 0);
		}
	}


	public void OnClickShowButton()
	{
		// The label shows the opposite action. While showTra is visible it reads NoShow.
		isShow = !isShow;
		if (isShow)//进入显示状态
		{
			showText.text = Lab3D.languagesDic["NoShow"];
			vrshowText.text = Lab3D.languagesDic["NoShow"];
			showTra.gameObject.SetActive(true);
		}
		else//进入隐藏状态
		{
			showText.text = Lab3D.languagesDic["Show"];
			vrshowText.text = Lab3D.languagesDic["Show"];
			showTra.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 开始设置步骤
	/// </summary>
	public void BuZhouYi()
	{
		// Each guide step sends two localized strings to TiShiCtrl.instance and then records its
		// number.
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["5217030327_1"], Lab3D.languagesDic["5217030327_2"]);
		buZhouNum = 1;
	}

	public void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["5217030327_3"], Lab3D.languagesDic["5217030327_4"]);
		buZhouNum = 2;
	}

	public void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["5217030327_5"], Lab3D.languagesDic["5217030327_6"]);
		buZhouNum = 3;
	}

	public void BuZhouSi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["5217030327_7"], Lab3D.languagesDic["5217030327_8"]);
		buZhouNum = 4;
	}

	public void CloseDianYuanTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["5217030327_9"], 3);
	}

	public void AnZhuangPeiYangMingTiShi()
	{
		// The hint methods differ only in the text key and the number passed to TiShiMess.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["5217030327_10"], 5);
	}
	public void AnZhuangYuanHuanTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["5217030327_11"], 5);
	}
	public void QuChuYuanHuanTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["5217030327_12"], 5);
	}
	public void QuChuYuanZhuTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["5217030327_13"], 5);
	}

	//通电时切换电流方向：先断开，换向后再接通
	IEnumerator ChangeDianLiu()
	{
		// Opening the slider first lets Update start coasting the spin before the direction
		// changes.
		startSlider.value = 0;
		yield return new WaitForSeconds(0.5f);
		// Same flip as the open-switch branch, applied half a second after opening.
		isDianDirOutToIn = !isDianDirOutToIn;
		if (isDianDirOutToIn)
		{
			dianChi.localEulerAngles = new Vector3(-90, 180, 0);
			((MeshRenderer)Line.GetComponent(typeof(MeshRenderer))).material = green;
			((MeshRenderer)jiaZiLeftLine.GetComponent(typeof(MeshRenderer))).material = green;
			((MeshRenderer)jiaZiRightLine.GetComponent(typeof(MeshRenderer))).material = red;
		}
		else
		{
			dianChi.localEulerAngles = new Vector3(-90, 0, 0);
			((MeshRenderer)Line.GetComponent(typeof(MeshRenderer))).material = red;
			((MeshRenderer)jiaZiLeftLine.GetComponent(typeof(MeshRenderer))).material = red;
			((MeshRenderer)jiaZiRightLine.GetComponent(typeof(MeshRenderer))).material = green;
		}
		// The switch closes again after another half second, so the spin rebuilds in the new
		// direction.
		yield return new WaitForSeconds(0.5f);
		startSlider.value = 1;
	}

	public void OnApplicationQuit()
	{
	}
}
