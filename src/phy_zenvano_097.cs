/*
 * Runs an interactive pointer-and-lever experiment scene, recomputing everything each frame in
 * Update. A switch, made of two mirrored sliders plus a clickable object, sets isOpen and the
 * light. A draggable handle turns a lever whose angle sets isChongdian or isZuni. Those flags load
 * and decay the amplitude A that swings the pointer. Start must run before Update, because it
 * finds the canvases and wires the restart buttons that Update and RestartScene rely on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_zenvano_097 : MonoBehaviour
{

	/// <summary>
	/// Set in Start, so it points at the most recently started copy of this component.
	/// </summary>
	public static phy_zenvano_097 instance;
	Button againButton;
	Button vragainButton;
	public Transform tuVRNoClickButtom;
	public Transform tuVRNoClickTop;
	Transform canvas;					//世界canvas
	Transform vrcanvas;					//世界canvas  vr
	Transform cameraMain;
	public Transform canvasTB;          //说明面板
	public Transform panelBody;         //说明面板
	public GameObject zhizhen;
	public GameObject kaiguan;
	public GameObject lagan;
	public GameObject laganPosition;
	public GameObject tuolaPosition;
	public Slider kaiguanD1;
	public GameObject kaiguanD2;
	public GameObject gme;
	public Slider vrkaiguanD;
	public Material lightMat;
	public GameObject lightG;
	bool isOpen;            //是否闭合开关
	bool isChongdian;       //是否冲电
	public bool isZuni;             //是否阻尼
	public float A;			//指针摆动振幅
	public float t;			//振荡时间
	public float rotate;       //指针旋转角
	public float timeT;     //给时间赋值
	public bool isStart;
	public bool isDestroy;
	public GameObject recordButton;
	public GameObject stopButton;
	public bool isRefush;
	/// <summary>
	/// Index of the current instruction step, from 0 to 2. Update only ever raises it.
	/// </summary>
	int buzhouNum; //每个步骤点击次数
	public RectTransform tuXiang;
	public Text restartText, vrrestartText, kaiGuanSliderText, vrkaiGuanSliderText;
	public Text tuTitle;
	public Text tuRecordBtnTx;
	public Text tuStopBtnTx;
	public Text tuDeleteBtnTx;
	public TextMesh dianRongTx;
	public TextMesh xianQuanTx;



	void Awake()
	{
	}

	/// <summary>
	/// The normal and VR restart labels share one key, and so do the two slider labels.
	/// </summary>
	public void ChangeLanguage()
	{
		tuTitle.text = Lab3D.languagesDic["tuTitle"];
		tuRecordBtnTx.text = Lab3D.languagesDic["tuRecordBtnTx"];
		tuStopBtnTx.text = Lab3D.languagesDic["tuStopBtnTx"];
		restartText.text = Lab3D.languagesDic["restartText"];
		vrrestartText.text = Lab3D.languagesDic["restartText"];
		tuDeleteBtnTx.text = Lab3D.languagesDic["tuDeleteBtnTx"];
		kaiGuanSliderText.text = Lab3D.languagesDic["kaiGuanSliderText"];
		vrkaiGuanSliderText.text = Lab3D.languagesDic["kaiGuanSliderText"];
		dianRongTx.text = Lab3D.languagesDic["dianRongTx"];
		xianQuanTx.text = Lab3D.languagesDic["xianQuanTx"];
	}

	// Use this for initialization
	void Start()
	{
		ChangeLanguage();
		isZuni = false;
		buzhouNum = 0;
		A = 0;
		Lab3D.currentSceneTitleName = "单摆定律";
		isStart = false;
		stopButton.SetActive(false);
		timeT = 0;
		Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -1);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
		vrcanvas = GameObject.Find("vrCanvas").transform;

		isDestroy = false;
		instance = this;
		Lab3D.currentSceneName = "phy_zenvano_097";
		canvas = GameObject.Find("worldCanvas").transform;
		againButton = canvas.Find("buttonPanelParent/chongzhi").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);
		vragainButton = vrcanvas.Find("buttonPanelParent/chongzhi").GetComponent<Button>();
		vragainButton.onClick.AddListener(RestartScene);
		isRefush = false;

		Lab3D.currentSceneNotesName = "单摆定律";
		Lab3D.titleNamePY = "danbaidinglv";

		isChongdian = false;
		lightG.SetActive(false);
		recordButton.SetActive(true);
		isOpen = false;
		t = 0;
	}

	void RestartScene()
	{
		// Reloading the scene by name starts a new instance whose Start resets every field.
		SceneManager.LoadScene("phy_zenvano_097");//重新开始当前场景
	}

	// Update is called once per frame
	void Update()
	{
		// While IsChange holds, the two overlays are shown and children 5 through 12 of their
		// parent are hidden. The parent therefore needs at least 13 children.
		if (CameraMain_S.IsChange)
		{
			tuVRNoClickButtom.gameObject.SetActive(true);
			tuVRNoClickTop.gameObject.SetActive(true);
			for (int i = 5; i < 13; i++)
			{
				tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
			}
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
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
		}

		// In VR the explanation canvas is moved into world space every frame, at a fixed position
		// and a scale of 0.0035.
		if (CameraMain_S.IsVR)
		{
			canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			if (GameObject.Find("vrCamera") != null)
			{
				canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("vrCamera").GetComponent<Camera>();
			}
			canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
			canvasTB.position = new Vector3(0, 0.781f, 0.584f);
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

		//点击开关
		if (kaiguanD2.layer == 8 && Lab3D.mouseState == 1)
		{
			// A click toggles the slider once. Clearing the layer and mouseState afterwards stops
			// the same click from toggling it again on the next frame.
			if (kaiguanD1.value == 0)
			{
				gme.transform.eulerAngles = new Vector3(0, -450, -10);
				kaiguanD1.value = 1;
				vrkaiguanD.value = 1;
				isOpen = true;
			}
			else
			{
				gme.transform.eulerAngles = new Vector3(0, -450, 10);
				kaiguanD1.value = 0;
				vrkaiguanD.value = 0;
				isOpen = false;
			}
			kaiguanD2.layer = 0;
			Lab3D.mouseState = 0;
		}

		// The slider values, not the click, decide the light and isOpen on every frame. If both
		// sliders sit strictly between 0 and 1, neither branch runs and the previous state stays.
		if (kaiguanD1.value == 0 || vrkaiguanD.value == 0)
		{
			gme.transform.eulerAngles = new Vector3(0, -450, 10);
			lightMat.EnableKeyword("_EMISSION");
			lightMat.SetColor("_EmColor", new Color(0, 0, 0));
			lightG.SetActive(false);
			isOpen = false;
		}
		else if (kaiguanD1.value == 1 || vrkaiguanD.value == 1)
		{
			gme.transform.eulerAngles = new Vector3(0, -450, -10);
			lightMat.EnableKeyword("_EMISSION");
			lightMat.SetColor("_EmColor", new Color(0, 1, 0));
			lightG.SetActive(true);
			isOpen = true;
		}

		// When nothing is pressed, the handle snaps back to its rest point before the angle is
		// measured.
		if (Lab3D.mouseState == 0)
		{
			kaiguan.transform.position = tuolaPosition.transform.position;
		}

		Vector3 dir = kaiguan.transform.position - lagan.transform.position;
		// Vector3.Angle is unsigned, so a ranges from 0 to 180 degrees from world left.
		float a = Vector3.Angle(dir, Vector3.left);

		// While dragging, the lever follows a. Below 10 degrees sets isChongdian, above 170 sets
		// isZuni, and anything between clears both.
		if (Lab3D.mouseState == 1 && kaiguan.layer == 8)
		{
			lagan.transform.localEulerAngles = new Vector3(0, 0, a);
			if (a < 10)
			{
				isChongdian = true;
			}
			else if (a > 170)
			{
				isZuni = true;
			}
			else
			{
				isZuni = false;
				isChongdian = false;
			}
		}
		else if (Lab3D.mouseState == 0)
		{
			// On release the lever snaps to 0, 60, 120 or 180. For example, a of 45 gives 60 and
			// clears isChongdian, a of 90 gives 120, and a of 160 gives 180 with isZuni set.
			if (a > 30 && a < 90)
			{
				lagan.transform.localEulerAngles = new Vector3(0, 0, 60);
				isChongdian = false;
			}
			else if (a <= 30)
			{
				lagan.transform.localEulerAngles = new Vector3(0, 0, 0);
				isChongdian = true;
			}
			else if (a < 150)
			{
				lagan.transform.localEulerAngles = new Vector3(0, 0, 120);
				isZuni = false;
			}
			else
			{
				lagan.transform.localEulerAngles = new Vector3(0, 0, 180);
				isZuni = true;
			}
			kaiguan.layer = 0;
		}

		// While both flags hold, A is refilled to 30 on every frame, so decay only starts once one
		// of them drops.
		if (isChongdian && isOpen)
		{
			A = 30;
		}

		if (isZuni)
		{
			t += Time.deltaTime;
			// A sine of 6πt repeats every third of a second.
			rotate = A * Mathf.Sin(6 * Mathf.PI * t);
			zhizhen.transform.localEulerAngles = new Vector3(-42.2237f, 0, rotate);
			if (A > 0)
			{
				// The decay is applied per frame, not per second. From 30, the first step takes
				// off 0.15 + 0.05, leaving 29.8.
				A -= (float)(0.005 * A + 0.05f);
			}
			else
			{
				A = 0;
			}
		}
		else
		{
			zhizhen.transform.localEulerAngles = new Vector3(-42.2237f, 0, 0);
			// Resetting t makes the next swing start at phase zero.
			t = 0;
			isRefush = false;
		}

		// These are separate ifs, not else-ifs, so one frame can move the step from 0 to 2 if both
		// conditions already hold. The current step's prompt is reissued on every frame.
		if (buzhouNum == 0)
		{
			BuZhouYi();
			if (isOpen && isChongdian)
			{
				buzhouNum = 1;
			}
		}
		if (buzhouNum == 1)
		{
			BuZhouEr();
			if (isZuni)
			{
				buzhouNum = 2;
			}
		}
		if (buzhouNum == 2)
		{
			BuZhouSan();
		}

		SetZZero();
		// isDestroy acts as a one-shot request that zeroes the timer and then clears itself.
		if (isDestroy)
		{
			timeT = 0;
			isDestroy = false;
		}

		// While recording, timeT grows by the frame time and the stop button replaces the record
		// button.
		if (isStart)
		{
			if (!isZuni)
			{
				rotate = 0;
			}
			timeT += Time.deltaTime;
			stopButton.SetActive(true);
			recordButton.SetActive(false);
		}
		else
		{
			stopButton.SetActive(false);
			recordButton.SetActive(true);
		}

	}

	/// <summary>
	/// The slider passed in copies its value to the other slider, which keeps the normal and VR
	/// switches in step.
	/// </summary>
	public void OnChangeValue(Slider slider)
	{
		if (slider == kaiguanD1)
		{
			vrkaiguanD.value = kaiguanD1.value;
		}
		else if (slider == vrkaiguanD)
		{
			kaiguanD1.value = vrkaiguanD.value;
		}
	}


	void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["kaiGuanSliderText"], Lab3D.languagesDic["zhuyicaozuo"]);
	}

	void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["zhuyigandao"], Lab3D.languagesDic["zhuyifangxiang"]);
	}

	void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["zhuyishijian"], Lab3D.languagesDic["zhuyishijianjiance"]);

	}

	public void OnApplicationQuit()
	{
	}

	//把说明面板各层的z坐标归零
	public void SetZZero()
	{
		Vector3 pos = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
		if (pos.z != 0)
		{
			for (int j = 0; j < panelBody.childCount; j++)
			{
				panelBody.GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(j).transform.localPosition.x, panelBody.GetChild(j).transform.localPosition.y, 0f);
			}
			for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
			{
				panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0f);
			}
			for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
			{
				panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0f);
			}
		}
	}
}
