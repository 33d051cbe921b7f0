/*
 * Simulates two blocks, left and right, pushed apart by tanHuang and timed at two gates. While
 * isStart is false, mirrored desktop and VR sliders and clickable pieces set the masses (m1Slider,
 * m2Slider) and the starting gap. OnClickStartButton toggles a run, during which Update applies f
 * = K*x to both blocks until their gap reaches 0.198 and then moves them at constant velocity,
 * clamped at ±maxOffsetX. Gate times come from zheGuangPian divided by those velocities and go to
 * SetNumber, which lights seven-segment digits through record_Numbers. OnClickBiaoRecordButton
 * writes mass and velocity sums into the panelBody table. Start must run before any other member
 * is used, because it assigns instance, registers every listener and builds record_Numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_099 : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 tanHuangLocalPos;
	/// <summary>
	/// Rest pose of jiShiQi and yanShiQi, captured in Start. Update eases both objects back toward
	/// these and snaps them here once their "选中" tag is cleared.
	/// </summary>
	Vector3 targetPosJSQ;
	Vector3 targetPosYSQ;
	//静态变量，关卡脚本，关卡入口
	public static phy_zenvano_099 instance;
	//再来一次
	private Button againButton;
	//vr相关
	private Button vragainButton;
	/// <summary>
	/// Update shows these two blockers only while CameraMain_S.IsChange is true. When it is false,
	/// it also hides the siblings at child indices 5 to 12 of biaoVRNoClickTop's parent.
	/// </summary>
	public Transform biaoVRNoClickButtom;
	public Transform biaoVRNoClickTop;
	//Canvas物体
	private Transform canvas;
	private Transform vrcanvas;
	//相机
	private Transform cameraMain;
	//试题说明，上下画布
	private Transform canvasTB;
	//pannelBody中四个滑块
	//传入参数的滑块
	public Slider m1Slider;
	public Slider vrm1Slider;
	//传出参数的滑块
	public Slider m2Slider;
	public Slider vrm2Slider;
	//弹簧控制滑块
	public Slider tanHuangSlider;
	public Slider vrtanHuangSlider;
	//pannelBody中四个滑块上方的文字
	//传入参数文字
	public Text m1Text;
	public Text vrm1Text;
	//传出参数文字
	public Text m2Text;
	public Text vrm2Text;
	//开始按钮
	public Text startText;
	public Text vrstartText;
	//开关-鼠标控制旋转
	public Transform kaiguan;
	public Transform left;
	public Transform right;
	public Transform tanHuangMove;
	public Transform tanHuang;
	//表格
	public Transform panelBody;
	public Transform leftJiGuang;
	public Transform rightJiGuang;
	public Transform leftZhiLiang;
	public Transform rightZhiLiang;
	//左右贴片，贴上就增长用
	public Transform leftTiePian;
	public Transform rightTiePian;
	//左右贴片，贴上就增长用
	public Transform leftTiePian1;
	public Transform leftTiePian2;
	public Transform leftTiePian3;
	public Transform leftTiePian4;
	public Transform rightTiePian1;
	public Transform rightTiePian2;
	public Transform rightTiePian3;
	public Transform rightTiePian4;
	//左右贴片头文字
	public TextMesh leftText;
	public TextMesh leftMNum;
	public TextMesh rightText;
	public TextMesh rightMNum;
	//实验室中间文字
	public TextMesh t1Text;
	public TextMesh t2Text;
	//材质的颜色改变
	public Material leftMat;
	public Material rightMat;
	//动画控制器
	public Animator anim;
	//开始bool
	public bool isStart;
	//开关bool
	public bool isKaiGuan;
	/// <summary>
	/// Latches that let each gate's full-width time be written once per run. OnClickStartButton
	/// clears them when a run is stopped.
	/// </summary>
	public bool recordLeft;
	public bool recordRight;
	/// <summary>
	/// Together these define a dead band around right.position.x for tanHuangMove. Outside the
	/// band, Update sets the animator's "转速" in proportion to the distance; inside it, the value is
	/// 0.
	/// </summary>
	public float rightOffsetRight;
	public float rightOffsetLeft;
	//左右贴片的数量
	public float leftTiePianNum;
	public float rightTiePianNum;
	//左右滑块速度
	public float v1Late;
	public float v2Late;
	/// <summary>
	/// Copies of v1Late and v2Late that Update takes each frame once the blocks separate. The gate
	/// code divides by them, and OnClickStartButton zeroes them when a run begins.
	/// </summary>
	public float v1min;
	public float v2max;
	/// <summary>
	/// x is 0.2 minus the gap right.x - left.x, and f = K * x. For example, with K 100 and a gap of
	/// 0.18, x is 0.02 and f is 2.
	/// </summary>
	public float K;
	public float x;
	//左右滑块加速度
	public float a1;
	public float a2;
	public float f;
	//遮光片的宽度
	public float zheGuangPian;
	public float colorRange;
	/// <summary>
	/// Start sets this to 0.705, and a block in free motion stops at -maxOffsetX on the left or
	/// +maxOffsetX on the right.
	/// </summary>
	public float maxOffsetX;
	public int buZhouNum;
	//tanHuang移动速度
	public float tanHuangSpeed;
	//数字计时器
	[Header("GameObject_数字计时器")]
	public GameObject go_Num_JiShi;
	public Transform point1;
	public Transform point2;
	public Transform point3;
	/// <summary>
	/// Ten rows indexed by digit 0 to 9, each with seven flags indexed by segment child 0 to 6.
	/// ShowNumber turns a segment on where the flag is true.
	/// </summary>
	public bool[,] record_Numbers;
	//先让左右光电门串联起来
	public Transform guangDianMenLeftCp;
	public Transform guangDianMenRightCp;
	//让计时器左中右连接起来
	public Transform jiShiQiLeftCp;
	public Transform jiShiQiMidCp;
	public Transform jiShiQiRightCp;
	//最后让气源串联起来
	public Transform qiYuanCp;
	public Transform guangDianMenLeftFollow;
	public Transform guangDianMenRightFollow;
	public Transform jiShiQiLeftFollow;
	public Transform jiShiQiMidFollow;
	public Transform jiShiQiRightFollow;
	public Transform qiYuanFollow;
	//齐源 计时器 鼠标选中偏移
	public Transform yanShiQi;
	public Transform jiShiQi;
	public bool isSelectLookMove;
	public float moveSpeed;
	public Quaternion targetRot;
	//表格数据显示
	public RectTransform biaoGe;
	//再来一次文字
	public Text restartText;
	public Text vrrestartText;
	//固定时间瞬时速度
	public Text songJinSdTx;
	public Text songSd;
	public Text jinSd;
	public Text vrsongJinSdTx;
	public Text vrsongSd;
	public Text vrjinSd;
	//测量初读数
	public Text biaoRecordTx;
	public Text biaoClearTx;
	public Text biaoTitle;
	public Text biaoBeforeTx;
	public Text biaoLateTx;
	public TextMesh leftGuangDian;
	public TextMesh rightGuangDian;
	public TextMesh leftPeiZhong;
	public TextMesh righPeiZhong;
	public TextMesh zheGuangPianTx;
	private void Awake()
	{
	}

	//翻译
	public void ChangeLanguage()
	{
		// Each label, desktop and VR copy alike, comes from Lab3D.languagesDic by key. Start calls
		// this first, so the labels are filled in before the first frame.
		songJinSdTx.text = Lab3D.languagesDic["999-25"];
		vrsongJinSdTx.text = Lab3D.languagesDic["999-25"];
		biaoTitle.text = Lab3D.languagesDic["999-33"];
		biaoLateTx.text = Lab3D.languagesDic["999-35"];
		vrstartText.text = Lab3D.languagesDic["999-4"];
		vrrestartText.text = Lab3D.languagesDic["999-31"];
		restartText.text = Lab3D.languagesDic["999-31"];
		vrjinSd.text = Lab3D.languagesDic["999-26"];
		biaoRecordTx.text = Lab3D.languagesDic["999-32"];
		biaoBeforeTx.text = Lab3D.languagesDic["999-34"];
		biaoClearTx.text = Lab3D.languagesDic["999-32"];
		vrsongSd.text = Lab3D.languagesDic["999-24"];
		songSd.text = Lab3D.languagesDic["999-24"];
		jinSd.text = Lab3D.languagesDic["999-26"];
		startText.text = Lab3D.languagesDic["999-4"];
	}
	/// <summary>
	/// Sets up the scene. instance is assigned only here, so other scripts must not read
	/// phy_zenvano_099.instance before this Start has run.
	/// </summary>
	private void Start()
	{
		//翻译
		ChangeLanguage();
		//仪器的目标位置
		targetPosYSQ = yanShiQi.position;
		targetPosJSQ = jiShiQi.position;
		targetRot = Quaternion.identity;
		// Set after the pose capture. Any script reading instance before this point gets null.
		instance = this;
		//Canvas的获取
		canvas = GameObject.Find("Canvas2D").transform;
		vrcanvas = GameObject.Find("Canvas_ShiJieUI").transform;
		canvasTB = GameObject.Find("999UITB").transform;
		//再来一次按钮
		againButton = canvas.Find ("Button"+"_ChongXinKaiShi").GetComponent<Button> ();
		//再来一次按钮事件
		againButton.onClick.AddListener(RestartScene);
		//vr再来一次按钮
		vragainButton = vrcanvas.Find ("Button"+"_ChongXinKaiShi").GetComponent<Button> ();
		// Both buttons call RestartScene, which reloads the scene, so every field below starts
		// over from its Start value.
		vragainButton.onClick.AddListener (RestartScene);
		//初始lookAtPosition
		Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.85f, -1.3f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);
		//当前场景名
		Lab3D.currentSceneName = "phy_zenvano_099";
		Lab3D.currentSceneTitleName = "999-30";
		Lab3D.currentSceneNotesName = "999-36";
		Lab3D.titleNamePY = "999-37";
		//滑块
		m1Slider.onValueChanged.AddListener(M1SliderChange);
		vrm1Slider.onValueChanged.AddListener(VRM1SliderChange);
		m2Slider.onValueChanged.AddListener(M2SliderChange);
		vrm2Slider.onValueChanged.AddListener(VRM2SliderChange);
		tanHuangSlider.onValueChanged.AddListener(TanHuangSliderChange);
		vrtanHuangSlider.onValueChanged.AddListener(VRTanHuangSliderChange);
		//开始初始状态
		isStart = false;
		recordLeft = false;
		recordRight = false;
		// isKaiGuan starts true, so the first press of the start button is accepted without
		// touching kaiguan.
		isKaiGuan = true;
		leftMat.color = new Color(1f, 1f, 1f);
		rightMat.color = new Color(1f, 1f, 1f);
		//左右贴片数量
		leftTiePianNum = 0;
		rightTiePianNum = 0;
		maxOffsetX = 0.705f;
		// Kept so that stopping a run can re-parent tanHuang to left and put it back at this local
		// position.
		tanHuangLocalPos = tanHuang.localPosition;
		BuZhouYi();
		// The table must exist before SetNumber(0) below, because ShowNumber indexes it. Row 1,
		// for example, lights only segments 2 and 5.
		record_Numbers = new bool[10, 7]{
			{ true, true, true, false, true, true, true },
			{ false, false, true, false, false, true, false },
			{ true, false, true, true, true, false, true },
			{ true, false, true, true, false, true, true },
			{ false, true, true, true, false, true, false },
			{ true, true, false, true, false, true, true },
			{ true, true, false, true, true, true, true },
			{ true, false, true, false, false, true, false },
			{ true, true, true, true, true, true, true },
			{ true, true, true, true, false, true, true }
		};
		//光电门image控制
		SetNumber(0);
	}
	//滑块1控制
	private void M1SliderChange(float f)
	{
		// While a run is on, the change is undone by copying back the VR twin, which still holds
		// the old value, and the stop hint is shown.
		if (isStart)
		{
			m1Slider.value = vrm1Slider.value;
			TiShiStop();
			return;
		}
		m1Text.text = string.Format ("999-13", f);
		leftMNum.text = string.Format ("999-14", f);
		// Refreshes the four mass cells in panelBody child 3: columns 1 and 3 from m1Slider and
		// columns 2 and 4 from m2Slider.
		for (int i = 1; i < 5; i++)
		{
			Text cell = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
			if (i % 2 == 1)
			{
				cell.text = m1Slider.value.ToString("999-29");
			}
			else
			{
				cell.text = m2Slider.value.ToString("999-29");
			}
		}
		vrm1Slider.value = f;
	}
	private void VRM1SliderChange(float f)
	{
		if (isStart)
		{
			vrm1Slider.value = m1Slider.value;
			TiShiStop();
			return;
		}
		vrm1Text.text = string.Format ("999-13", f);
		leftMNum.text = string.Format ("999-14", f);
		// These cells read m1Slider, which is not yet updated at this point. Setting m1Slider at
		// the end runs M1SliderChange, which rewrites the cells with the new value.
		for (int i = 1; i < 5; i++)
		{
			Text cell = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
			if (i % 2 == 1)
			{
				cell.text = m1Slider.value.ToString("999-29");
			}
			else
			{
				cell.text = m2Slider.value.ToString("999-29");
			}
		}
		m1Slider.value = f;
	}
	private void M2SliderChange(float f)
	{
		if (isStart)
		{
			m2Slider.value = vrm2Slider.value;
			TiShiStop();
			return;
		}
		m2Text.text = string.Format ("999-21", f);
		rightMNum.text = string.Format ("999-14", f);
		for (int i = 1; i < 5; i++)
		{
			Text cell = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
			if (i % 2 == 1)
			{
				cell.text = m1Slider.value.ToString("999-29");
			}
			else
			{
				cell.text = m2Slider.value.ToString("999-29");
			}
		}
		vrm2Slider.value = f;
	}
	private void VRM2SliderChange(float f)
	{
		if (isStart)
		{
			vrm2Slider.value = m2Slider.value;
			TiShiStop();
			return;
		}
		vrm2Text.text = string.Format ("999-21", f);
		rightMNum.text = string.Format ("999-14", f);
		for (int i = 1; i < 5; i++)
		{
			Text cell = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
			if (i % 2 == 1)
			{
				cell.text = m1Slider.value.ToString("999-29");
			}
			else
			{
				cell.text = m2Slider.value.ToString("999-29");
			}
		}
		m2Slider.value = f;
	}
	//移动中的物体控制
	private void TanHuangSliderChange(float f)
	{
		if (isStart)
		{
			tanHuangSlider.value = vrtanHuangSlider.value;
			TiShiStop();
			return;
		}
		// Mirrors the slider value within its range, then places left at -right.x so the pair
		// stays symmetric about x = 0. For example, with range 0.05 to 0.1 and f of 0.06, right.x
		// is 0.09, left.x is -0.09 and the gap is 0.18.
		right.position = new Vector3 (tanHuangSlider.minValue + tanHuangSlider.maxValue - f, right.position.y, right.position.z);
		left.position = new Vector3 (-right.position.x, left.position.y, left.position.z);
		vrtanHuangSlider.value = f;
	}
	//控制物体行动
	private void VRTanHuangSliderChange(float f)
	{
		if (isStart)
		{
			vrtanHuangSlider.value = tanHuangSlider.value;
			TiShiStop();
			return;
		}
		right.position = new Vector3 (vrtanHuangSlider.minValue + vrtanHuangSlider.maxValue - f, right.position.y, right.position.z);
		left.position = new Vector3 (-right.position.x, left.position.y, left.position.z);
		tanHuangSlider.value = f;
	}
	//每帧检测是否达到各种状态和结果
	private void Update()
	{
		// IsChange selects which UI takes world-space rays. The VR table blockers and the
		// WorldCanvasRaycast on vrcanvas are turned on or off together.
		if (CameraMain_S.IsChange)
		{
			biaoVRNoClickButtom.gameObject.SetActive(true);
			biaoVRNoClickTop.gameObject.SetActive(true);
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
		else
		{
			biaoVRNoClickButtom.gameObject.SetActive(false);
			biaoVRNoClickTop.gameObject.SetActive(false);
			for (int i = 5; i < 13; i++)
			{
				biaoVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
			}
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
		if (CameraMain_S.IsVR)
		{
			// In VR, canvasTB is reset every frame to world space, a fixed scale and a fixed
			// position. Its camera is looked up by name each frame, and the camera assignment is
			// skipped if no object is found.
			canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			if (GameObject.Find("CameraMain") != null)
			{
				canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraMain").GetComponent<Camera>();
			}
			canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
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
		//开关旋转
		if (!isStart && kaiguan.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// kaiguan is toggled by a click, which is a layer of 8 together with mouseState 1. If
			// z is above 180, the switch turns +30°, both blocks go to y 0.2 and isKaiGuan ends
			// true. Otherwise it turns -30°, the blocks go to y 0.198 and isKaiGuan ends false.
			// Resetting the layer to 0 consumes the click.
			if (kaiguan.localEulerAngles.z > 180)
			{
				kaiguan.localEulerAngles += new Vector3(0, 0, 30);
				isKaiGuan = false;
				left.position = new Vector3(left.position.x, 0.2f, left.position.z);
				right.position = new Vector3(right.position.x, 0.2f, right.position.z);
				isKaiGuan = true;
			}
			else
			{
				kaiguan.localEulerAngles -= new Vector3(0, 0, 30);
				isKaiGuan = true;
				left.position = new Vector3(left.position.x, 0.198f, left.position.z);
				right.position = new Vector3(right.position.x, 0.198f, right.position.z);
				isKaiGuan = false;
			}
			ShowLine.UseObj = null;
			kaiguan.gameObject.layer = 0;
		}
		if (isStart)
		{
			// Spring phase. v1Late and v2Late are updated first, and each position then moves by
			// v*dt + ½a*dt². Left gets -a1, so it moves toward -x. Example: a gap of 0.18 gives x
			// 0.02; with K 100 and m1 0.1, a1 is 20.
			if (right.position.x - left.position.x < 0.198f)
			{
				//弹簧推开两个滑块
				x = 0.2f - (right.position.x - left.position.x);
				f = K * x;
				a1 = f / m1Slider.value;
				v1Late += -a1 * Time.deltaTime;
				left.position = new Vector3 (left.position.x + (v1Late * Time.deltaTime + 0.5f * a1 * Time.deltaTime * Time.deltaTime), left.position.y, left.position.z);
				a2 = f / m2Slider.value;
				v2Late += a2 * Time.deltaTime;
				right.position = new Vector3 (right.position.x + (v2Late * Time.deltaTime + 0.5f * a2 * Time.deltaTime * Time.deltaTime), right.position.y, right.position.z);
				// Uses the same dead-band test as the stopped branch, but with a fixed gain of 800
				// in place of tanHuangSpeed.
				if (tanHuangMove.position.x > right.position.x - rightOffsetRight)
				{
					anim.SetFloat("转速", -800 * (tanHuangMove.position.x - (right.position.x - rightOffsetRight)));
				}
				else if (tanHuangMove.position.x < right.position.x - rightOffsetLeft)
				{
					anim.SetFloat("转速", 800 * (right.position.x - rightOffsetRight - tanHuangMove.position.x));
				}
				else
				{
					anim.SetFloat("转速", 0);
				}
			}
			else
			{
				//弹簧脱离后匀速运动
				tanHuang.gameObject.SetActive(false);
				anim.SetFloat("转速", 0);
				tanHuang.parent = null;
				v1min = v1Late;
				v2max = v2Late;
				if (left.position.x > -maxOffsetX)
				{
					left.position = new Vector3 (left.position.x + v1min * Time.deltaTime, left.position.y, left.position.z);
				}
				else
				{
					left.position = new Vector3 (-maxOffsetX, left.position.y, left.position.z);
				}
				if (right.position.x < maxOffsetX)
				{
					right.position = new Vector3 (right.position.x + v2max * Time.deltaTime, right.position.y, right.position.z);
				}
				else
				{
					right.position = new Vector3 (maxOffsetX, right.position.y, right.position.z);
				}
			}
		}
		else
		{
			if (tanHuangMove.position.x > right.position.x - rightOffsetRight)
			{
				anim.SetFloat("转速", -tanHuangSpeed * (tanHuangMove.position.x - (right.position.x - rightOffsetRight)));
			}
			else if (tanHuangMove.position.x < right.position.x - rightOffsetLeft)
			{
				anim.SetFloat("转速", tanHuangSpeed * (right.position.x - rightOffsetRight - tanHuangMove.position.x));
			}
			else
			{
				anim.SetFloat("转速", 0);
			}
			// While stopped, x, f, a1 and a2 are kept current from the blocks' positions. Note
			// that a1 carries the minus sign here, whereas the running branch applies it to the
			// velocity instead.
			x = 0.2f - (right.position.x - left.position.x);
			f = K * x;
			a1 = -f / m1Slider.value;
			a2 = f / m2Slider.value;
		}
		//左光电门
		if (left.position.x - zheGuangPian * 0.5f < leftJiGuang.position.x)
		{
			// The left block's leading edge is left.x - zheGuangPian/2. While that edge is within
			// one width past leftJiGuang, the time shown is the distance covered divided by
			// -v1min. Example: width 0.01, covered 0.004 and v1min -0.2 give 0.02. After the full
			// width, the total time zheGuangPian / -v1min is written once.
			if (leftJiGuang.position.x - (left.position.x - zheGuangPian * 0.5f) < zheGuangPian)
			{
				float leftTime = -(leftJiGuang.position.x - (left.position.x - zheGuangPian * 0.5f)) / v1min;
				t1Text.gameObject.SetActive(true);
				leftText.text = string.Format ("999-20", leftTime);
				t1Text.text = string.Format ("999-23", leftTime);
				SetNumber(leftTime);
			}
			else if (!recordLeft)
			{
				t1Text.gameObject.SetActive(true);
				leftText.text = string.Format ("999-15", -zheGuangPian / v1min, v1min);
				t1Text.text = string.Format ("999-23", -zheGuangPian / v1min);
				SetNumber(-zheGuangPian / v1min);
				recordLeft = true;
			}
		}
		//右光电门
		if (right.position.x + zheGuangPian * 0.5f > rightJiGuang.position.x)
		{
			// Mirror of the left gate for the right block, measured from its right edge. v2max is
			// positive, so no sign change is needed.
			if (right.position.x + zheGuangPian * 0.5f - rightJiGuang.position.x < zheGuangPian)
			{
				float rightTime = (right.position.x + zheGuangPian * 0.5f - rightJiGuang.position.x) / v2max;
				t2Text.gameObject.SetActive(true);
				rightText.text = string.Format ("999-20", rightTime);
				t2Text.text = string.Format ("999-22", rightTime);
				SetNumber(rightTime);
			}
			else if (!recordRight)
			{
				t2Text.gameObject.SetActive(true);
				rightText.text = string.Format ("999-15", zheGuangPian / v2max, v2max);
				t2Text.text = string.Format ("999-22", zheGuangPian / v2max);
				SetNumber(zheGuangPian / v2max);
				recordRight = true;
			}
		}
		// Layer 8 marks the object under the click. Each handler below sets the layer back to 0
		// and clears ShowLine.UseObj, so one click is handled once.
		if (Lab3D.mouseState == 1)
		{
			if (!isStart)
			{
				//左贴片
				if (leftTiePian1.gameObject.layer == 8 && leftTiePian1.gameObject.activeSelf)
				{
					// Each active piece that is clicked raises the count by one and is hidden.
					// UpdataLeftTiePian then shows that many children on leftZhiLiang and sets the
					// mass from the new count.
					leftTiePianNum++;
					leftTiePian1.gameObject.SetActive(false);
					leftTiePian1.gameObject.layer = 0;
					UpdataLeftTiePian();
					ShowLine.UseObj = null;
				}
				if (leftTiePian2.gameObject.layer == 8 && leftTiePian2.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian2.gameObject.SetActive(false);
					leftTiePian2.gameObject.layer = 0;
					UpdataLeftTiePian();
					ShowLine.UseObj = null;
				}
				if (leftTiePian3.gameObject.layer == 8 && leftTiePian3.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian3.gameObject.SetActive(false);
					leftTiePian3.gameObject.layer = 0;
					UpdataLeftTiePian();
					ShowLine.UseObj = null;
				}
				if (leftTiePian4.gameObject.layer == 8 && leftTiePian4.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian4.gameObject.SetActive(false);
					leftTiePian4.gameObject.layer = 0;
					UpdataLeftTiePian();
					ShowLine.UseObj = null;
				}
				//右贴片
				if (rightTiePian1.gameObject.layer == 8 && rightTiePian1.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian1.gameObject.SetActive(false);
					rightTiePian1.gameObject.layer = 0;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
				}
				if (rightTiePian2.gameObject.layer == 8 && rightTiePian2.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian2.gameObject.SetActive(false);
					rightTiePian2.gameObject.layer = 0;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
				}
				if (rightTiePian3.gameObject.layer == 8 && rightTiePian3.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian3.gameObject.SetActive(false);
					rightTiePian3.gameObject.layer = 0;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
				}
				if (rightTiePian4.gameObject.layer == 8 && rightTiePian4.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian4.gameObject.SetActive(false);
					rightTiePian4.gameObject.layer = 0;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
				}
				//取下左贴片
				if (leftTiePianNum > 0 && leftZhiLiang.gameObject.layer == 8)
				{
					// Clicking leftZhiLiang removes one piece, which requires a count above 0. The
					// count drops, and the first inactive child of leftTiePian is shown again so
					// it can be clicked back on.
					leftTiePianNum--;
					UpdataLeftTiePian();
					ShowLine.UseObj = null;
					leftZhiLiang.gameObject.layer = 0;
					for (int j = 0; j < leftTiePian.childCount; j++)
					{
						if (!leftTiePian.GetChild(j).gameObject.activeSelf)
						{
							leftTiePian.GetChild(j).gameObject.SetActive(true);
							break;
						}
					}
				}
				//取下右贴片
				if (rightTiePianNum > 0 && rightZhiLiang.gameObject.layer == 8)
				{
					rightTiePianNum--;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
					rightZhiLiang.gameObject.layer = 0;
					for (int k = 0; k < rightTiePian.childCount; k++)
					{
						if (!rightTiePian.GetChild(k).gameObject.activeSelf)
						{
							rightTiePian.GetChild(k).gameObject.SetActive(true);
							break;
						}
					}
				}
			}
			else if (leftTiePian1.gameObject.layer != 0 || leftTiePian2.gameObject.layer != 0 || leftTiePian3.gameObject.layer != 0 || leftTiePian4.gameObject.layer != 0
				|| rightTiePian1.gameObject.layer != 0 || rightTiePian2.gameObject.layer != 0 || rightTiePian3.gameObject.layer != 0 || rightTiePian4.gameObject.layer != 0
				|| leftZhiLiang.gameObject.layer != 0 || rightZhiLiang.gameObject.layer != 0)
			{
				// During a run, a click on any piece or on either block gives the stop hint and
				// changes nothing. The marks stay until the mouse state returns to 0.
				TiShiStop();
			}
		}
		if (Lab3D.mouseState == 0)
		{
			// Clears every click mark when mouseState is 0, so a stale layer 8 cannot fire a
			// handler on a later click.
			leftTiePian1.gameObject.layer = 0;
			leftTiePian2.gameObject.layer = 0;
			leftTiePian3.gameObject.layer = 0;
			leftTiePian4.gameObject.layer = 0;
			rightTiePian1.gameObject.layer = 0;
			rightTiePian2.gameObject.layer = 0;
			rightTiePian3.gameObject.layer = 0;
			rightTiePian4.gameObject.layer = 0;
			leftZhiLiang.gameObject.layer = 0;
			rightZhiLiang.gameObject.layer = 0;
		}
		if (isStart && tanHuangSlider.value != tanHuangSlider.minValue)
		{
			// Calls the step-two hint every frame of a run, as long as the slider is not at its
			// minimum.
			BuZhouEr();
		}
		if (CameraMain_S.IsChange)
		{
			if (!isStart)
			{
				if (yanShiQi.tag == "solid")
				{
					// Switches the tags to "选中" once, since the check for "solid" stops it from
					// repeating, and tells Lab3D to refresh its player control.
					yanShiQi.tag = "选中";
					jiShiQi.tag = "选中";
					Lab3D.UpdatePlayerAndPlayerControl();
				}
			}
			else if (yanShiQi.tag == "选中")
			{
				yanShiQi.tag = "solid";
				jiShiQi.tag = "solid";
				Lab3D.UpdatePlayerAndPlayerControl();
				yanShiQi.position = targetPosYSQ;
				yanShiQi.rotation = targetRot;
				jiShiQi.position = targetPosJSQ;
				jiShiQi.rotation = targetRot;
			}
			if (isSelectLookMove && Lab3D.mouseState != 1)
			{
				// Closes a fraction moveSpeed*dt of the remaining distance each frame. With
				// moveSpeed 5 and dt 0.02, that is 10%. Once both objects are within 0.001 of
				// their targets, they snap to them and the easing stops.
				yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPosYSQ, moveSpeed * Time.deltaTime);
				yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
				jiShiQi.position = Vector3.Lerp(jiShiQi.position, targetPosJSQ, moveSpeed * Time.deltaTime);
				jiShiQi.rotation = Quaternion.Lerp(jiShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
				if ((yanShiQi.position - targetPosYSQ).magnitude < 0.001f && (jiShiQi.position - targetPosJSQ).magnitude < 0.001f)
				{
					yanShiQi.position = targetPosYSQ;
					yanShiQi.rotation = targetRot;
					jiShiQi.position = targetPosJSQ;
					jiShiQi.rotation = targetRot;
					isSelectLookMove = false;
				}
			}
			if ((yanShiQi.gameObject.layer == 8 || jiShiQi.gameObject.layer == 8) && Lab3D.mouseState == 1)
			{
				isSelectLookMove = true;
			}
			// Copies each Follow position onto its Cp every frame in this mode, so the Cp objects
			// follow the objects while they are moved.
			guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
			guangDianMenRightCp.position = guangDianMenRightFollow.position;
			jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
			jiShiQiRightCp.position = jiShiQiRightFollow.position;
			jiShiQiMidCp.position = jiShiQiMidFollow.position;
			qiYuanCp.position = qiYuanFollow.position;
		}
		else if (yanShiQi.tag == "选中")
		{
			yanShiQi.tag = "solid";
			jiShiQi.tag = "solid";
			Lab3D.UpdatePlayerAndPlayerControl();
			yanShiQi.position = targetPosYSQ;
			yanShiQi.rotation = targetRot;
			jiShiQi.position = targetPosJSQ;
			jiShiQi.rotation = targetRot;
			guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
			guangDianMenRightCp.position = guangDianMenRightFollow.position;
			jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
			jiShiQiRightCp.position = jiShiQiRightFollow.position;
			jiShiQiMidCp.position = jiShiQiMidFollow.position;
			qiYuanCp.position = qiYuanFollow.position;
		}
	}
	//核心数值设置当前光电门或者计时器数值
	private void SetNumber(float value)
	{
		// Shows four digits and one of three decimal points, with the branch chosen by magnitude.
		// 1234.9 shows 1,2,3,4 with no point. 123.4 formats as "123.4" and shows 1,2,3,4 with
		// point3. 12.5 formats as "12.50" and shows 1,2,5,0 with point2.
		char[] digits = new char[5];
		if (value > 999.9f)
		{
			int wholePart = (int)value;
			digits = wholePart.ToString().ToCharArray();
			ShowNumber(0, int.Parse(digits[0].ToString()));
			ShowNumber(1, int.Parse(digits[1].ToString()));
			ShowNumber(2, int.Parse(digits[2].ToString()));
			ShowNumber(3, int.Parse(digits[3].ToString()));
			point1.gameObject.SetActive(false);
			point2.gameObject.SetActive(false);
			point3.gameObject.SetActive(false);
		}
		else if (value > 99.99f)
		{
			digits = value.ToString("#.0").ToCharArray();
			ShowNumber(0, int.Parse(digits[0].ToString()));
			ShowNumber(1, int.Parse(digits[1].ToString()));
			ShowNumber(2, int.Parse(digits[2].ToString()));
			ShowNumber(3, int.Parse(digits[4].ToString()));
			point1.gameObject.SetActive(false);
			point2.gameObject.SetActive(false);
			point3.gameObject.SetActive(true);
		}
		else if (value > 9.999f)
		{
			digits = value.ToString("#.00").ToCharArray();
			ShowNumber(0, int.Parse(digits[0].ToString()));
			ShowNumber(1, int.Parse(digits[1].ToString()));
			ShowNumber(2, int.Parse(digits[3].ToString()));
			ShowNumber(3, int.Parse(digits[4].ToString()));
			point1.gameObject.SetActive(false);
			point2.gameObject.SetActive(true);
			point3.gameObject.SetActive(false);
		}
		else
		{
			// Values up to 9.999 use "0.000" and skip the dot at index 1. For example, 3.1416
			// becomes "3.142" and shows 3,1,4,2 with point1, and 0 shows 0,0,0,0.
			digits = value.ToString("0.000").ToCharArray();
			ShowNumber(0, int.Parse(digits[0].ToString()));
			ShowNumber(1, int.Parse(digits[2].ToString()));
			ShowNumber(2, int.Parse(digits[3].ToString()));
			ShowNumber(3, int.Parse(digits[4].ToString()));
			point1.gameObject.SetActive(true);
			point2.gameObject.SetActive(false);
			point3.gameObject.SetActive(false);
		}
	}
	//这一段就是数字显示文字对应跟上数字
	private void ShowNumber(int count, int number)
	{
		// The digit at position count is child count of go_Num_JiShi, and its seven segments are
		// its children 0 to 6. SetActive is called only where a segment's state differs from the
		// table.
		Transform digitSegments = go_Num_JiShi.transform.GetChild(count);
		for (int i = 0; i <= 6; i++)
		{
			GameObject segment = digitSegments.GetChild(i).gameObject;
			if (record_Numbers[number, i])
			{
				if (!segment.activeSelf)
				{
					segment.SetActive(true);
				}
				continue;
			}
			if (!segment.activeSelf)
			{
				continue;
			}
			segment.SetActive(false);
		}
	}
	//开始实验按钮
	public void OnClickStartButton()
	{
		// A run can start or stop only while isKaiGuan is true; otherwise the switch hint is
		// shown. isStart flips first, so the stop-branch slider writes below are not rejected by
		// the handlers.
		if (!isKaiGuan)
		{
			TiShiKaiGuan();
			return;
		}
		isStart = !isStart;
		if (isStart)
		{
			startText.text = Lab3D.languagesDic["999-6"];
			vrstartText.text = Lab3D.languagesDic["999-6"];
			OnClickBiaoClearButton();
			for (int i = 1; i < 5; i++)
			{
				Text cell = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
				if (i % 2 == 1)
				{
					cell.text = m1Slider.value.ToString("999-29");
				}
				else
				{
					cell.text = m2Slider.value.ToString("999-29");
				}
			}
			// Zeroed so that each run integrates from rest, and so the gate divisors start at 0
			// for the new run.
			v1Late = 0f;
			v1min = 0;
			v2Late = 0f;
			v2max = 0;
		}
		else
		{
			startText.text = Lab3D.languagesDic["999-4"];
			vrstartText.text = Lab3D.languagesDic["999-4"];
			anim.Play("转轮2", 0, 0.9f);
			tanHuang.gameObject.SetActive(true);
			left.position = new Vector3 (-0.099f, left.position.y, left.position.z);
			right.position = new Vector3 (0.099f, left.position.y, left.position.z);
			tanHuang.parent = left;
			tanHuang.localPosition = tanHuangLocalPos;
			// If a slider was not already at its minimum, setting it fires the handlers. Since
			// isStart is already false, they move right to x = maxValue and left to its mirror,
			// which overrides the ±0.099 set above.
			tanHuangSlider.value = tanHuangSlider.minValue;
			vrtanHuangSlider.value = vrtanHuangSlider.minValue;
			leftText.text = string.Format ("999-16");
			rightText.text = string.Format ("999-16");
			t1Text.text = string.Format ("999-17");
			t2Text.text = string.Format ("999-19");
			t1Text.gameObject.SetActive(false);
			t2Text.gameObject.SetActive(false);
			recordLeft = false;
			recordRight = false;
			SetNumber(0);
		}
	}
	//表格记录按钮控制
	public void OnClickBiaoRecordButton()
	{
		//两个滑块都通过光电门后才记录
		if (left.position.x >= leftJiGuang.position.x - zheGuangPian)
		{
			// Leaves the table unchanged until the left block is more than zheGuangPian left of
			// leftJiGuang and the right block is more than zheGuangPian right of rightJiGuang.
			return;
		}
		if (right.position.x <= rightJiGuang.position.x + zheGuangPian)
		{
			return;
		}
		for (int i = 1; i < 5; i++)
		{
			Text cell = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
			if (i % 2 == 1)
			{
				cell.text = m1Slider.value.ToString("999-29");
			}
			else
			{
				cell.text = m2Slider.value.ToString("999-29");
			}
		}
		// Row 5 of the table: columns 1 and 2 get fixed text, while columns 3 and 4 get v1Late and
		// v2Late to three decimals.
		for (int j = 1; j < 5; j++)
		{
			Text cell = panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>();
			if (j < 3)
			{
				cell.text = "#.000";
			}
			else if (j == 3)
			{
				cell.text = v1Late.ToString("0.000");
			}
			else
			{
				cell.text = v2Late.ToString("0.000");
			}
		}
		for (int k = 1; k < 3; k++)
		{
			Text cell = panelBody.GetChild(7).GetChild(k).GetChild(0).GetChild(1).GetComponent<Text>();
			if (k == 1)
			{
				cell.text = "验证动量守恒";
			}
			else
			{
				// Both blocks receive the same f over the same dt, so m1*v1Late and m2*v2Late come
				// out equal and opposite. Example: m1 0.1 with v1 -0.4 and m2 0.2 with v2 0.2 sum
				// to 0.
				float momentumSum = m1Slider.value * v1Late + m2Slider.value * v2Late;
				cell.text = momentumSum.ToString("0.0000");
			}
		}
		for (int l = 1; l < 3; l++)
		{
			Text cell = panelBody.GetChild(9).GetChild(l).GetChild(0).GetChild(1).GetComponent<Text>();
			if (l == 1)
			{
				cell.text = "验证动量守恒";
			}
			else
			{
				// Sum of m*v² for the two blocks, without a factor of ½.
				float mvSquaredSum = m1Slider.value * v1Late * v1Late + m2Slider.value * v2Late * v2Late;
				cell.text = mvSquaredSum.ToString("0.0000");
			}
		}
		for (int n = 1; n < 3; n++)
		{
			Text cell = panelBody.GetChild(11).GetChild(n).GetChild(0).GetChild(1).GetComponent<Text>();
			if (n == 1)
			{
				cell.text = "验证动量守恒";
			}
			else
			{
				// Sum of v/m for the two blocks. v1Late is negative, so the two terms partly
				// cancel.
				float vOverMSum = v1Late / m1Slider.value + v2Late / m2Slider.value;
				cell.text = vOverMSum.ToString("0.0000");
			}
		}
	}
	//表格记录清空内容
	public void OnClickBiaoClearButton()
	{
		// Clears rows 5, 7, 9 and 11. Row 3, which holds the masses, is left as it is.
		for (int i = 1; i < 5; i++)
		{
			panelBody.GetChild(5).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
		}
		for (int j = 1; j < 3; j++)
		{
			panelBody.GetChild(7).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
		}
		for (int k = 1; k < 3; k++)
		{
			panelBody.GetChild(9).GetChild(k).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
		}
		for (int l = 1; l < 3; l++)
		{
			panelBody.GetChild(11).GetChild(l).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
		}
	}
	//更新左右贴片
	public void UpdataLeftTiePian()
	{
		for (int i = 0; i < leftZhiLiang.childCount; i++)
		{
			if (i < leftTiePianNum)
			{
				leftZhiLiang.GetChild(i).gameObject.SetActive(true);
				continue;
			}
			leftZhiLiang.GetChild(i).gameObject.SetActive(false);
		}
		// Mass is 0.1 plus 0.05 per piece, so two pieces give 0.2. Setting the slider runs
		// M1SliderChange when the value changes, which updates the labels, the table and the VR
		// twin. Update calls this only while no run is on, so the handler accepts the change.
		m1Slider.value = 0.1f + 0.05f * leftTiePianNum;
	}
	public void UpdataRightTiePian()
	{
		for (int i = 0; i < rightZhiLiang.childCount; i++)
		{
			if (i < rightTiePianNum)
			{
				rightZhiLiang.GetChild(i).gameObject.SetActive(true);
				continue;
			}
			rightZhiLiang.GetChild(i).gameObject.SetActive(false);
		}
		m2Slider.value = 0.1f + 0.05f * rightTiePianNum;
	}
	private void RestartScene()
	{
		// Reloads this scene by name, which requires the scene to be listed in the build settings.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("phy_zenvano_099");
	}
	//tishi
	public void BuZhouYi()
	{
		// Needs TiShiCtrl.instance to already exist when Start calls this. buZhouNum records the
		// step currently shown.
		TiShiCtrl.instance.BuZhouMess (Lab3D.languagesDic["999-27"], Lab3D.languagesDic["999-28"]);
		buZhouNum = 1;
	}
	public void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess (Lab3D.languagesDic["999-39"], Lab3D.languagesDic["999-28"]);
		buZhouNum = 2;
	}
	public void TiShiStop()
	{
		// The hint shown whenever input is rejected during a run.
		TiShiCtrl.instance.TiShiMess (Lab3D.languagesDic["999-3"], 4f);
	}
	public void TiShiKaiGuan()
	{
		// Shown when the start button is pressed while isKaiGuan is false.
		TiShiCtrl.instance.TiShiMess (Lab3D.languagesDic["999-2"], 4f);
	}
	public void OnApplicationQuit()
	{
	}
}
