/*
 * Runs a Unity magnet-and-coil demonstration scene: the vertical speed of a dragged magnet turns a
 * dial, shows current-direction hints, moves the on-screen prompts on, and times a curve recorder.
 * Start sets the singleton, wires both restart buttons, sets the localized labels, sets the tuning
 * values, shows the first prompt, and clears the table one frame later. Each frame, Update
 * switches input handling between screen and world raycasting according to CameraMain_S.IsChange.
 * It also moves the demonstrator back to its home pose, derives the magnet speed and turns the
 * dial. The button handlers share isShow, isSUp, speed and the DataSetting record state with
 * Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_049 : MonoBehaviour {	
	// Declarations the scripts use and no file held.
	Vector3 targetPos;
	public static phy_zenvano_049 instance;//单例对象
	
	Button againButton;
	Button vragainButton;

	public Transform tuVRNoClickButtom;//vr模式下整张桌子
	public Transform tuVRNoClickTop;//vr模式下仪器操作区

	Transform canvas;
    Transform vrcanvas;
	Transform cameraMain;

	public Transform canvasTB;//描记模式界面
	public Transform shou;
	public Transform jiantouB;
	public Transform jiantouI;
	public Transform textB;
	public Transform textI;

	public Transform rotation;//转盘
	public Transform ciTie;//磁体
	public Transform jiantouIn;
	public Transform jiantouOut;

	public Transform panelBody;//描记区内容

	public Transform table;//曲线面板

	public Text recordButtonText;//曲线开始、停止记录按钮
	public Text showButtonText;//曲线面板显示、隐藏按钮

    public Text vrshowButtonText;

	/// <summary>
	/// Vertical magnet speed in units per second, derived in Update from the change in posY each
	/// frame, and zero when the magnet is not being dragged.
	/// </summary>
	public float speed;
	public float maxSpeed;
	public float lerpSpeed;
	public float pianZhuanMax;

	public float posY;
	public float oldPosY;
    public float startTime;//记录时间

	public bool isSUp;//磁体是否为南极向上
	public bool isShow;//曲线面板是否显示
	public int buZhouNum;//提问次数
	/// <summary>
	/// Frames counted while speed is zero; the hint arrows hide only after more than 150 of them.
	/// </summary>
	public int setFlaseCount;//设置转盘转动等级为0的计数

	public Transform jiaZiZheng;
	public Transform jiaZiFu;
	public SplinePathMeshBuilder zhengScript;
	public SplinePathMeshBuilder fuScript;

	public Transform yanShiQi;
	/// <summary>
	/// Set while yanShiQi is being dragged or is still lerping home; Update returns early while it
	/// is true.
	/// </summary>
	public bool isSelectLookMove;
	public float moveSpeed;
	public Quaternion targetRot;
	
	public RectTransform biaoGe;
	public RectTransform tuXiang;

	public GraphicRaycaster firstGraphic;
	public List<Image> images;
	public List<Dropdown> dropdowns1;
	public List<Dropdown> dropdowns2;
	public List<Dropdown> dropdowns3;

	public Text restartText;
    public Text vrrestartText;

    public Text changeBtnTx;
	public Text vrchangeBtnTx;
	public Text showBtnTx;
    public Text vrshowBtnTx;

    public Text tuTitle;
	public Text tuRecordTx;
	public Text tuDeleteTx;

	public Text biaoTitle;
	public Text biaoL1Tx;
	public Text biaoL2Tx;
	public Text biaoL3Tx;
	public Text biaoL4Tx;
	public Text biaoL21Tx;
	public Text biaoL22Tx;

	public Text biaoT1Tx;
	public Text biaoT2Tx;
	public Text biaoT3Tx;
	public Text biaoT4Tx;
	public Text biaoT5Tx;

	public TextMesh BDirTx;
	public TextMesh IDirTx;

    void Awake()
    {
    }

	/// <summary>
	/// Called from Start. T4 and T5 pass through Lab3D.ChangeGeShi before display; the other labels
	/// take the dictionary text as it is.
	/// </summary>
	public void ChangeLanguage(){
		restartText.text = Lab3D.languagesDic ["cz_zhongzhi"];
		vrrestartText.text = Lab3D.languagesDic["cz_zhongzhi"];
		changeBtnTx.text = Lab3D.languagesDic ["ph_qiehuan"];
		vrchangeBtnTx.text = Lab3D.languagesDic ["ph_qiehuan"];
		showBtnTx.text = Lab3D.languagesDic ["c049_2_xs"];
		vrshowBtnTx.text = Lab3D.languagesDic ["c049_2_xs"];
		tuTitle.text = Lab3D.languagesDic ["c049_2_zz"];
		tuRecordTx.text = Lab3D.languagesDic ["jz_jilu"];
		tuDeleteTx.text = Lab3D.languagesDic ["c049_2_qk"];

		biaoTitle.text = Lab3D.languagesDic ["c049_2_dj"];
		biaoL1Tx.text = Lab3D.languagesDic ["c049_2_xzlx"];
		biaoL2Tx.text = Lab3D.languagesDic ["c049_2_tl"];
		biaoL3Tx.text = Lab3D.languagesDic ["c049_2_cc"];
		biaoL4Tx.text = Lab3D.languagesDic ["c049_2_cj"];
		biaoT1Tx.text = Lab3D.languagesDic ["c049_2_dcx"];
		biaoT2Tx.text = Lab3D.languagesDic ["c049_2_dlx"];
		biaoT3Tx.text = Lab3D.languagesDic ["c049_2_czx"];
		biaoT4Tx.text = Lab3D.ChangeGeShi (Lab3D.languagesDic ["c049_2_cx"]);
		biaoT5Tx.text = Lab3D.ChangeGeShi (Lab3D.languagesDic ["c049_2_jcx"]);
		biaoL21Tx.text = Lab3D.languagesDic ["c049_2_zzld"];
		biaoL22Tx.text = Lab3D.languagesDic ["c049_2_jcld"];
	}

	
	void Start () {
        // Set before anything else so that other scripts can reach this scene through the static
        // field once Start has run.
        instance = this;
        Lab3D.currentSceneName = "phy_zenvano_049";

		canvas = GameObject.Find ("UICanvas").transform;
        vrcanvas = GameObject.Find("UIWorldCanvas").transform;
		againButton = canvas.Find ("ButtonOfRestartScene").GetComponent<Button> ();
        vragainButton = vrcanvas.Find ("ButtonOfRestartScene").GetComponent<Button>();
		againButton.onClick.AddListener (RestartScene);
        vragainButton.onClick.AddListener (RestartScene);


        ChangeLanguage ();

		// Dial tuning: full deflection is pianZhuanMax degrees either side of 90, reached when
		// |speed| hits maxSpeed, and lerpSpeed sets how fast the dial eases toward its target.
		lerpSpeed = 10;
		maxSpeed = 5;
		pianZhuanMax = 150;

		posY = 0;
		oldPosY = 0;
        startTime=0;

		isSUp = false;
		isShow = true;
		buZhouNum = 0;
		setFlaseCount = 0;

        // Shows the first prompt and sets buZhouNum to 1, which lets Update raise the second
        // prompt later.
        BuZhouYi();
		// The field arrow stays hidden until the magnet is first dragged or lifted above 0.02.
		jiantouB.gameObject.SetActive (false);

		//场景特殊处理相应的参数
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.41f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
		Lab3D.currentSceneTitleName = "c049_2_nl";
		Lab3D.titleNamePY = "c049_2_nlPY";
        Lab3D.currentSceneNotesName = "c049_2_nltsh";

		// The home pose must be captured here, before any drag, because both return paths in
		// Update restore exactly these values.
		targetPos = yanShiQi.position;
		targetRot = yanShiQi.rotation;

		// The table clearing is deferred to the end of the first frame rather than done inside
		// Start.
		StartCoroutine (ClearTable ());

	}

	IEnumerator ClearTable(){
		yield return new WaitForEndOfFrame ();
		// Rows start at index 2 of the table's third child. In each row, the text under children
		// 2, 3 and 4 is emptied; earlier rows are left untouched.
		for (int j = 2; j < table.GetChild (2).childCount; j++) {
			table.GetChild (2).GetChild (j).GetChild (2).GetChild (0).GetChild (0).GetComponent <Text>().text = string.Empty;
			table.GetChild (2).GetChild (j).GetChild (3).GetChild (0).GetChild (0).GetComponent <Text>().text = string.Empty;
			table.GetChild (2).GetChild (j).GetChild (4).GetChild (0).GetChild (0).GetComponent <Text>().text = string.Empty;
		}
    }
	
	void Update () {

		// IsChange selects world-space interaction: the no-click blockers are turned on and
		// children 5 to 12 of the blockers' parent are hidden. The else branch reverses every one
		// of these steps.
		if (CameraMain_S.IsChange)
		{
			tuVRNoClickButtom.gameObject.SetActive(true);
			tuVRNoClickTop.gameObject.SetActive(true);
			for (int i = 5; i < 13; i++)
			{
				tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
			}
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;

			// Runs only while firstGraphic is enabled. Each image swaps its GraphicRaycaster for
			// its WorldCanvasRaycast, and any open dropdown list is destroyed along with the
			// canvas's DropdownBlocker. A dropdown counts as open when it has more than two
			// children.
			if (firstGraphic.enabled)
			{
				foreach (Image image in images)
				{
					image.GetComponent<GraphicRaycaster>().enabled = false;
					image.GetComponent<WorldCanvasRaycast>().enabled = true;
				}
				// The loop runs over dropdowns1.Count, so dropdowns2 and dropdowns3 must be at
				// least as long.
				for (int i = 0; i < dropdowns1.Count; i++)
				{
					if (dropdowns1[i].transform.childCount > 2)
					{
						DestroyImmediate(dropdowns1[i].transform.GetChild(2).gameObject);
						DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
					}
					if (dropdowns2[i].transform.childCount > 2)
					{
						DestroyImmediate(dropdowns2[i].transform.GetChild(2).gameObject);
						DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
					}
					if (dropdowns3[i].transform.childCount > 2)
					{
						DestroyImmediate(dropdowns3[i].transform.GetChild(2).gameObject);
						DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
					}
				}
			}

			//有下拉列表展开时禁止点击同组的下拉框
			bool isOpen1 = dropdowns1[0].transform.childCount > 2 || dropdowns1[1].transform.childCount > 2 || dropdowns1[2].transform.childCount > 2 || dropdowns1[3].transform.childCount > 2;
			for (int i = 0; i < 4; i++)
			{
				dropdowns1[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = !isOpen1;
			}
			bool isOpen2 = dropdowns2[0].transform.childCount > 2 || dropdowns2[1].transform.childCount > 2 || dropdowns2[2].transform.childCount > 2 || dropdowns2[3].transform.childCount > 2;
			for (int i = 0; i < 4; i++)
			{
				dropdowns2[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = !isOpen2;
			}
			bool isOpen3 = dropdowns3[0].transform.childCount > 2 || dropdowns3[1].transform.childCount > 2 || dropdowns3[2].transform.childCount > 2 || dropdowns3[3].transform.childCount > 2;
			for (int i = 0; i < 4; i++)
			{
				dropdowns3[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = !isOpen3;
			}
		}
		else
		{
			tuVRNoClickButtom.gameObject.SetActive(false);
			tuVRNoClickTop.gameObject.SetActive(false);
			for (int i = 5; i < 13; i++)
			{
				tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
			}
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

			// Mirror of the swap above: raycasters go back to screen mode, open lists are
			// destroyed, and every dropdown label in all three groups takes raycasts again.
			if (!firstGraphic.enabled)
			{
				foreach (Image image in images)
				{
					image.GetComponent<GraphicRaycaster>().enabled = true;
					image.GetComponent<WorldCanvasRaycast>().enabled = false;
				}
				for (int i = 0; i < dropdowns1.Count; i++)
				{
					if (dropdowns1[i].transform.childCount > 2)
					{
						DestroyImmediate(dropdowns1[i].transform.GetChild(2).gameObject);
						DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
					}
					if (dropdowns2[i].transform.childCount > 2)
					{
						DestroyImmediate(dropdowns2[i].transform.GetChild(2).gameObject);
						DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
					}
					if (dropdowns3[i].transform.childCount > 2)
					{
						DestroyImmediate(dropdowns3[i].transform.GetChild(2).gameObject);
						DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
					}
				}
				for (int i = 0; i < 4; i++)
				{
					dropdowns1[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
				}
				for (int i = 0; i < 4; i++)
				{
					dropdowns2[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
				}
				for (int i = 0; i < 4; i++)
				{
					dropdowns3[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
				}
			}
		}

		// Reapplied every frame in VR: the tracing canvas becomes world space at scale 0.0035 in a
		// fixed spot, and its images move to the WorldUI layer. IsChange then picks which of the
		// canvas's two raycasters is enabled.
		if (CameraMain_S.IsVR)
		{
			canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			if (GameObject.Find("WorldCamera") != null)
			{
				canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("WorldCamera").GetComponent<Camera>();
			}
			canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
			canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
			foreach (Image image in images)
			{
				image.gameObject.layer = LayerMask.NameToLayer("WorldUI");
			}
			if (CameraMain_S.IsChange)
			{
				canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
			}
			else
			{
				canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
			}
		}

		if (CameraMain_S.IsChange)
		{
			// The tag is switched only when it differs from the mode, so
			// UpdatePlayerAndPlayerControl runs once per mode change rather than every frame.
			if (yanShiQi.tag == "ciTieS")
			{
				yanShiQi.tag = "ciTieN";
				Lab3D.UpdatePlayerAndPlayerControl();
			}

			//演示器回到初始位置
			if (isSelectLookMove && Lab3D.mouseState != 1)
			{
				yanShiQi.gameObject.layer = 0;
				yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
				yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
				if ((yanShiQi.position - targetPos).magnitude < 0.001f)
				{
					yanShiQi.position = targetPos;
					yanShiQi.rotation = targetRot;
					jiaZiZheng.gameObject.SetActive(true);
					jiaZiFu.gameObject.SetActive(true);
					StartCoroutine(RefreshLine());
					isSelectLookMove = false;
				}
			}

			// Layer 8 with mouseState 1 is treated as the demonstrator being dragged. The clamps
			// are hidden and isSelectLookMove is set, so the return starts once mouseState leaves
			// 1.
			if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
			{
				jiaZiZheng.gameObject.SetActive(false);
				jiaZiFu.gameObject.SetActive(false);
				isSelectLookMove = true;
			}
		}
		else
		{
			// When the mode goes back, there is no lerp: the demonstrator is snapped home at once,
			// and its clamps and spline lines are restored.
			if (yanShiQi.tag == "ciTieN")
			{
				yanShiQi.tag = "ciTieS";
				Lab3D.UpdatePlayerAndPlayerControl();
				yanShiQi.position = targetPos;
				yanShiQi.rotation = targetRot;
				jiaZiZheng.gameObject.SetActive(true);
				jiaZiFu.gameObject.SetActive(true);
				StartCoroutine(RefreshLine());
			}
		}

		// While the demonstrator is returning, none of the magnet, dial or hint logic below runs,
		// so speed keeps its last value.
		if (isSelectLookMove)
		{
			return;
		}

		//拖动磁体
		if (ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// Pulled below 0.01, the magnet snaps back to height 0.3 with rotation (90,0,0). Its
			// layer is set to 0, so the drag test fails on the next frame.
			if (ciTie.position.y < 0.01f)
			{
				ciTie.eulerAngles = new Vector3(90f, 0f, 0f);
				ciTie.position = new Vector3(0f, 0.3f, 0f);
				ciTie.gameObject.layer = 0;
			}
			else
			{
				posY = ciTie.position.y;
				speed = (posY - oldPosY) / Time.deltaTime;
				oldPosY = posY;
			}
			jiantouB.gameObject.SetActive(true);
		}
		else
		{
			// posY and oldPosY follow the magnet even when it is not dragged, so the first dragged
			// frame does not produce a jump in speed.
			speed = 0f;
			posY = ciTie.position.y;
			oldPosY = ciTie.position.y;
		}

		//转盘偏转
		if (isSUp)
		{
			if (speed < 0)
			{
				if (speed < -maxSpeed)
				{
					speed = -maxSpeed;
				}
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / -maxSpeed), lerpSpeed * Time.deltaTime));
			}
			else if (speed > 0)
			{
				if (speed > maxSpeed)
				{
					speed = maxSpeed;
				}
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / maxSpeed), lerpSpeed * Time.deltaTime));
			}
			else if (speed == 0)
			{
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
			}
		}
		else
		{
			if (speed < 0)
			{
				if (speed < -maxSpeed)
				{
					speed = -maxSpeed;
				}
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / -maxSpeed), lerpSpeed * Time.deltaTime));
			}
			else if (speed > 0)
			{
				if (speed > maxSpeed)
				{
					speed = maxSpeed;
				}
				rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / maxSpeed), lerpSpeed * Time.deltaTime));
			}
			rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
		}

		//电流方向提示
		if (speed != 0f)
		{
			setFlaseCount = 0;
			if (isShow)
			{
				jiantouIn.gameObject.SetActive(true);
				jiantouOut.gameObject.SetActive(true);
				jiantouI.gameObject.SetActive(true);
				shou.gameObject.SetActive(true);
				textI.gameObject.SetActive(true);
				if (rotation.localEulerAngles.z > 90)
				{
					jiantouIn.localEulerAngles = new Vector3(0, 90, 0);
					jiantouOut.localEulerAngles = new Vector3(0, -90, 0);
					jiantouI.localEulerAngles = new Vector3(-90, 90, -90);
					shou.localEulerAngles = Vector3.zero;
				}
				else
				{
					jiantouIn.localEulerAngles = new Vector3(0, -90, 0);
					jiantouOut.localEulerAngles = new Vector3(0, 90, 0);
					jiantouI.localEulerAngles = new Vector3(90, 90, -90);
					shou.localEulerAngles = new Vector3(0, 0, 180);
				}
			}
			else
			{
				jiantouIn.gameObject.SetActive(false);
				jiantouOut.gameObject.SetActive(false);
				jiantouI.gameObject.SetActive(false);
				shou.gameObject.SetActive(false);
				textI.gameObject.SetActive(false);
			}
		}
		else if (rotation.localEulerAngles.z <= 90.01f || rotation.localEulerAngles.z >= 89.99f)
		{
			// After more than 150 idle frames, the current hints are hidden; the field arrow is
			// left as it is.
			setFlaseCount++;
			if (jiantouIn.gameObject.activeSelf && setFlaseCount > 150)
			{
				jiantouIn.gameObject.SetActive(false);
				jiantouOut.gameObject.SetActive(false);
				jiantouI.gameObject.SetActive(false);
				shou.gameObject.SetActive(false);
				textI.gameObject.SetActive(false);
			}
		}

		// isShow gates every hint. The field arrow and its label appear only while the magnet is
		// above 0.02, and they are not turned off here when it drops.
		if (isShow)
		{
			if (ciTie.position.y > 0.02f)
			{
				jiantouB.gameObject.SetActive(true);
				textB.gameObject.SetActive(true);
			}
		}
		else
		{
			jiantouIn.gameObject.SetActive(false);
			jiantouOut.gameObject.SetActive(false);
			jiantouI.gameObject.SetActive(false);
			shou.gameObject.SetActive(false);
			jiantouB.gameObject.SetActive(false);
			textB.gameObject.SetActive(false);
			textI.gameObject.SetActive(false);
		}

		// Advances to the second prompt once, the first time the magnet moves while below 0.2
		// after the first prompt. buZhouNum then becomes 2, so this does not fire again.
		if (buZhouNum == 1 && speed != 0f && ciTie.position.y < 0.2f)
		{
			BuZhouEr();
		}

		// State 1 means recording; the elapsed time grows only then and is reset by
		// ClearButtonOnClick.
		if (phy_zenvano_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
		{
			startTime += Time.deltaTime;
		}
	}


	/// <summary>
	/// The 0.05 s wait gives the re-enabled clamps a moment before both spline meshes are rebuilt.
	/// </summary>
	IEnumerator RefreshLine() {
		yield return new WaitForSeconds (0.05f);
		zhengScript.Refresh ();
		fuScript.Refresh ();
	}

	/// <summary>
	/// The record state is toggled by matching the button label against the localized strings:
	/// Record starts state 1, and Stop returns to state 2. If the label matches neither string,
	/// nothing changes.
	/// </summary>
	public void RecordButtonOnClick()
	{
		if (recordButtonText.text == Lab3D.languagesDic ["jz_jilu"]) {
			recordButtonText.text = Lab3D.languagesDic ["c049_2_tz"];
			phy_zenvano_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
		} else if (recordButtonText.text == Lab3D.languagesDic ["c049_2_tz"]) {
			recordButtonText.text = Lab3D.languagesDic ["jz_jilu"];
			phy_zenvano_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
		}
	}

	/// <summary>
	/// The order here matters: the curves are emptied and recording stopped before CreateCurves and
	/// the panel refresh rebuild the display, and SetZZero runs last to flatten the tracing
	/// content.
	/// </summary>
	public void ClearButtonOnClick()
	{
		phy_zenvano_049_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
		phy_zenvano_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
		recordButtonText.text = Lab3D.languagesDic ["jz_jilu"];
		startTime = 0;
        phy_zenvano_049_DataSetting.instance.CreateCurves();
		phy_zenvano_049_DataSetting.instance.panelSetting.OnButtonRefreshClick();
		SetZZero();
	}

	/// <summary>
	/// Waits one second, then hides the arrows and hand; textI is left as it is.
	/// </summary>
	IEnumerator SetTuShiFalse()
	{
		yield return new WaitForSeconds(1f);
		jiantouIn.gameObject.SetActive(false);
		jiantouOut.gameObject.SetActive(false);
		jiantouI.gameObject.SetActive(false);
		shou.gameObject.SetActive(false);
	}
	/// <summary>
	/// 独立出来曲线面板的显示隐藏按钮
	/// </summary>
	public void OnClickShowButton()
	{
		// Only the flag and the two labels change here; Update shows or hides the hints on its
		// next frame.
		isShow = !isShow;
		if (isShow)
		{
        showButtonText.text = Lab3D.languagesDic["c049_2_xs"];
        vrshowButtonText.text = Lab3D.languagesDic["c049_2_xs"];
    }
        else
		{
            showButtonText.text = Lab3D.languagesDic["c049_2_yc"];
            vrshowButtonText.text = Lab3D.languagesDic["c049_2_yc"];
        }
	}
	

	public void OnClickChangeBButton()
	{
		// Ignored while the magnet rests at or below 0.01; otherwise the magnet is turned 180
		// degrees about x and the field arrow is re-aimed to match the new isSUp.
		if (ciTie.position.y <= 0.01f)
		{
			return;
		}
		isSUp = !isSUp;
		ciTie.localEulerAngles = new Vector3(ciTie.localEulerAngles.x + 180, ciTie.localEulerAngles.y, ciTie.localEulerAngles.z);
		if (isSUp)
		{
			jiantouB.localEulerAngles = new Vector3(90, -90, -90);
		}
		else
		{
			jiantouB.localEulerAngles = new Vector3(-90, -90, -90);
		}
	}

	

	//第一次提问
	public void BuZhouYi()
	{
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["c049_2_ts01"], Lab3D.languagesDic["c049_2_ts02"]);
						
		// Update checks for 1 before raising the second prompt.
		buZhouNum = 1;
	}

	//第二次提问
	public void BuZhouEr()
	{
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["c049_2_ts03"], Lab3D.languagesDic["c049_2_ts04"]);
				
		buZhouNum = 2;
	}

	//开始重置
	void RestartScene()
	{
        // Reloads the whole scene, so every field goes back to the values set in Start.
        SceneManager.LoadScene("phy_zenvano_049");
	}

	public void SetZZero()
	{
        // The z of the last child under panelBody's first child is used as a marker: if it is
        // already 0, the whole pass is skipped. panelBody needs at least two children, and its
        // first child must have at least one.
        Vector3 pos = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (pos.z == 0)
        {
            return;
        }

		// z is zeroed for each direct child and for each child of the first two, while x and y
		// stay as they were; deeper levels are not touched.
		for (int i = 0; i < panelBody.childCount; i++)
		{
			panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
		}

		for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
		{
			panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
		}
		for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
		{
			panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
		}
    }

	public void OnApplicationQuit()
    {
    }
}
