/*
 * Runs a two-cart collision experiment scene. Start registers the scene with Lab3D, finds the
 * desktop and VR canvases and wires both restart buttons. It also hooks eight mass and speed
 * sliders, tunes global physics for a very fine time step, and resets the timing and recording
 * flags before the first step is set up. Each desktop slider has a VR twin, and their handlers
 * copy values into each other so both interfaces stay in step. The m1 pair also sets the left
 * cart's Rigidbody mass. While isStart is true, slider moves are snapped back instead of applied,
 * and ChangeLanguage refills the labels from Lab3D.languagesDic.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public partial class phy_zenvano_101 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPosJSQ;
    Vector3 targetPosYSQ;
    Vector3 resetLocalEulerAngel;
    float rightUpPosY;
    float leftRecordT22;
    float rightRecordT12;
    bool leftPengZhuangForwardCheck;
    bool leftPengZhuangBackCheck;
    bool rightPengZhuangForwardCheck;
    bool rightPengZhuangBackCheck;
    /// <summary>
    /// Assigned to the running component in Start, so other scripts can only reach it through this
    /// field after Start has run.
    /// </summary>
    public static phy_zenvano_101 instance;

    private Button againButton;
    private Button vragainButton;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;
    public Slider m1Slider, vrm1Slider;//质量
    public Slider m2Slider, vrm2Slider;
    public Slider v1Slider, vrv1Slider;//速度
    public Slider v2Slider, vrv2Slider;
    public Text m1Text, vrm1Text;
    public Text m2Text, vrm2Text;
    public Text startText, vrstartText;

    public Transform kaiguan;//开关
    public Transform left, right;
    public Transform panelBody;
    public Transform leftJiGuang, rightJiGuang;
    public Transform leftZhiLiang, rightZhiLiang;
    public Transform leftZhiLiangDir, rightZhiLiangDir;
    public Transform leftTiePian, rightTiePian;
    public Transform leftTiePian1, leftTiePian2, leftTiePian3, leftTiePian4;
    public Transform rightTiePian1, rightTiePian2, rightTiePian3, rightTiePian4;
    public Transform leftDown, rightDown;
    public Transform leftUp, rightUp;
    public GameObject leftMoveText, leftAddText;
    public GameObject rightMoveText, rightAddText;
    public BoxCollider leftBoxCollider, rightBoxCollider;
    public Material black;
    public Material blackYellow, blackRed;
    public TCControler leftTc;
    public TCControler rightTc;
    public Rigidbody leftRigid;
    public Rigidbody rightRigid;
    public TextMesh leftText1, leftText2, leftMNum;
    public TextMesh rightText1, rightText2, rightMNum;
    public bool isStart;

    public bool isKaiGuan;
    public bool isPengZhuang;
    public bool leftJiLuleft;//左边碰撞后左方的带是否是集落带,以此方式为改变结局时，已碰撞的带的颜色
    public bool rightJiLuleft;//右边碰撞后左方的带是否是集落带
    public bool leftNoRecordAfter;//左边碰撞后后方的带是否已被记录
    public bool rightNoRecordAfter;
    public bool leftNoRecordBefore;//左边碰撞前方的带是否已被记录
    public bool rightNoRecordBefore;//右边碰撞前方的带是否已被记录
    public bool isFirstCollision;//首次碰撞
    public bool isRecordT11, isRecordT12;//    左，右碰撞前
    public bool isRecordT21, isRecordT22; //    左，右碰撞后

    public float v1Late, v2Late;//左，右系统识别小车最大速度的时间延迟
    public float h;            //小车车头到磁带条的距离
    public float leftTiePianNum;
    public float rightTiePianNum;
    public float colorRange;//当一个带碰撞后的识别带范围

    public float zheGuangPian;
    public float leftPengZhuangForwardPosX;
    public float leftPengZhuangBackPosX;// 计算左车碰撞点的识别带
    public float rightPengZhuangForwardPosX;
    public float rightPengZhuangBackPosX;// 计算右车碰撞点的识别带
    public float leftRightPush;//左右车车尾到带中间的偏移

    /// <summary>
    /// Timing values that Start resets to zero; their digits follow the isRecordT flags above,
    /// where 1x is before the collision and 2x is after it.
    /// </summary>
    public float t11, t12, t21, t22;
    public float vZeroOffset;
    public int buZhouNum;
    [Header("GameObject_数字计时器")]
    public GameObject go_Num_JiShi;
    public Transform point1;
    public Transform point2;
    public Transform point3;
    /// <summary>
    /// Filled in Start with ten rows, labelled 0 to 9 by their comments, each holding seven flags,
    /// so it is indexed as [row, flag].
    /// </summary>
    public bool[,] record_Numbers;
    RaycastHit hit;
    public Transform guangDianMenLeftCp;
    public Transform guangDianMenRightCp;
    public Transform jiShiQiLeftCp;
    public Transform jiShiQiMidCp;
    public Transform jiShiQiRightCp;
    public Transform qiYuanCp;

    public Transform guangDianMenLeftFollow;
    public Transform guangDianMenRightFollow;
    public Transform jiShiQiLeftFollow;
    public Transform jiShiQiMidFollow;
    public Transform jiShiQiRightFollow;
    public Transform qiYuanFollow;

    public Transform yanShiQi;//延时器
    public Transform jiShiQi;//计时器
    public bool isSelectLookMove;   //视图永久对准指定物体
    public float moveSpeed = 15;//视图平滑移动速度
    public Quaternion targetRot;
    public RectTransform biaoGe;
    public Text restart;
    public Text vrrestart;
    public Text sliderV1Text, vrsliderV1Text;
    public Text sliderV1ZuoText, vrsliderV1ZuoText;
    public Text sliderV1YouText, vrsliderV1YouText;
    public Text sliderV2Text, vrsliderV2Text;
    public Text sliderV2ZuoText, vrsliderV2ZuoText;
    public Text sliderV2YouText, vrsliderV2YouText;
    public Text biaoGeTitleText;
    public Text biaoGePengZhuangQian;
    public Text biaoGePengZhuangHou;
    public Text biaoRecordTx;
    public Text biaoClearTx;
    public TextMesh peiZhongKuaiLeft, peiZhongKuaiRight;
    public TextMesh guangDianMenLeft, guangDianMenRight;
    public TextMesh leftMoveDianJiText;
    public TextMesh rightMoveDianJiText;
    public TextMesh leftMoveTuoDongText;
    public TextMesh rightMoveTuoDongText;
    public TextMesh zheGuangPianText;

    private void Awake()
    {
    }

    private void Start()
    {
        // Scene name, title and notes are written into Lab3D statics before any other setup in
        // Start.
        Lab3D.currentSceneName = "phy_zenvano_101";
        Lab3D.currentSceneTitleName = "大学物理实验  碰撞小车";
        Lab3D.currentSceneNotesName = "碰撞小车：测量非弹性和弹性碰撞过程中的机械能，验证动量守恒定律";
        Lab3D.titleNamePY = "Experiment of College Physics";

        instance = this;
        // GameObject.Find returns null for a missing or inactive object, and reading .transform
        // then throws, so these three canvases must exist and be active when Start runs.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        canvasTB = GameObject.Find("Canvas_TB").transform;

        // Transform.Find searches below each canvas. Both the desktop and VR buttons call the same
        // RestartScene.
        againButton = canvas.Find("againButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("againButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        
        Physics.defaultContactOffset = 0.01f;//设置是否允许碰撞后出现物体重叠现象的判断距离
        Physics.sleepThreshold = 0.005f;//启动时碰撞过程中出现物体重叠现象比较明显,调整参数后明显好转
        // These Physics settings are global, so they apply to every rigidbody in the scene, not
        // only the two carts.
        Physics.defaultSolverIterations = 3;
        Physics.bounceThreshold = 0.0001f;
        // A 0.001 s fixed step gives 1000 physics steps per simulated second, so the carts move in
        // small increments between checks.
        Time.fixedDeltaTime = 0.001f;

        record_Numbers = new bool[10, 7] { { true, true, true, false, true, true, true },       //0
                                           { false, false, true, false, false, true,false },    //1
                                           { true, false, true, true, true , false, true },     //2
                                           { true, false, true, true, false, true, true },      //3
                                           { false, true, true, true, false, true, false },     //4
                                           { true, true, false, true, false, true, true },      //5
                                           { true, true, false, true, true, true, true },       //6
                                           { true, false, true, false, false, true, false },    //7
                                           { true, true, true, true, true, true, true },        //8
                                           { true, true, true, true, false, true, true }};      //9

        // Each desktop slider and its VR twin mirror each other. Setting a Slider to the value it
        // already holds raises no onValueChanged, so the mirroring stops after one round trip.
        v1Slider.onValueChanged.AddListener(V1SliderChange);
        vrv1Slider.onValueChanged.AddListener(VRV1SliderChange);
        m1Slider.onValueChanged.AddListener(M1SliderChange);
        vrm1Slider.onValueChanged.AddListener(VRM1SliderChange);
        vrm2Slider.onValueChanged.AddListener(VRM2SliderChange);
        v2Slider.onValueChanged.AddListener(V2SliderChange);
        vrv2Slider.onValueChanged.AddListener(VRV2SliderChange);
        m2Slider.onValueChanged.AddListener(M2SliderChange);

        // All four bands start as not yet recorded, and the first collision is still pending. The
        // collision logic relies on these starting values.
        rightNoRecordBefore = true;
        leftNoRecordBefore = true;
        leftNoRecordAfter = true;
        rightNoRecordAfter = true;

        leftJiLuleft = false;
        rightJiLuleft = false;

        isFirstCollision = true;

        t11 = 0f;
        t12 = 0f;
        t21 = 0f;
        t22 = 0f;

        isRecordT11 = false;
        isRecordT12 = false;
        isRecordT21 = false;
        isRecordT22 = false;

        isStart = false;
        isKaiGuan = true;
        isPengZhuang = false;
        // These assignments override whatever the Inspector held, because Start runs after
        // serialized values are loaded.
        vZeroOffset = 0.02f;
        h = 0.2f;

        SetNumber(0);
        BuZhouYi();

        ChangeLanguage();

        targetRot = Quaternion.identity;
        // The timer and delay unit positions are captured here, before anything has moved them.
        targetPosJSQ = jiShiQi.position;
        targetPosYSQ = yanShiQi.position;
        // The initial camera look-at point and camera position are stored on Lab3D.labScene for
        // the scene camera to use.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.45f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.82f, -1.43f);
    }
    /// <summary>
    /// Each label is read by key from Lab3D.languagesDic, and the desktop and VR copies get the
    /// same entry. The method is public so the labels can be refilled at any time.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["重新实验"];
        vrrestart.text = Lab3D.languagesDic["重新实验"];
        startText.text = Lab3D.languagesDic["进行实验"];
        vrstartText.text = Lab3D.languagesDic["进行实验"];
        sliderV1Text.text = Lab3D.languagesDic["1号滑块质量(g)"];
        vrsliderV1Text.text = Lab3D.languagesDic["1号滑块质量(g)"];
        sliderV1ZuoText.text = Lab3D.languagesDic["1号滑块质量左(g)"];
        vrsliderV1ZuoText.text = Lab3D.languagesDic["1号滑块质量左(g)"];
        sliderV1YouText.text = Lab3D.languagesDic["1号滑块质量右(g)"];
        vrsliderV1YouText.text = Lab3D.languagesDic["1号滑块质量右(g)"];
        sliderV2Text.text = Lab3D.languagesDic["2号滑块质量(g)"];
        vrsliderV2Text.text = Lab3D.languagesDic["2号滑块质量(g)"];
        sliderV2ZuoText.text = Lab3D.languagesDic["1号滑块质量左(g)"];
        vrsliderV2ZuoText.text = Lab3D.languagesDic["1号滑块质量左(g)"];
        sliderV2YouText.text = Lab3D.languagesDic["1号滑块质量右(g)"];
        vrsliderV2YouText.text = Lab3D.languagesDic["1号滑块质量右(g)"];
        peiZhongKuaiLeft.text = Lab3D.languagesDic["左小车质量(g)"];
        peiZhongKuaiRight.text = Lab3D.languagesDic["左小车质量(g)"];
        guangDianMenLeft.text = Lab3D.languagesDic["光电门"];
        guangDianMenRight.text = Lab3D.languagesDic["光电门"];
        biaoGeTitleText.text = Lab3D.languagesDic["大学物理实验  碰撞小车"];
        biaoGePengZhuangQian.text = Lab3D.languagesDic["总动量(g·cm/s)"];
        biaoGePengZhuangHou.text = Lab3D.languagesDic["总动量(g·cm/s)_1"];
        biaoRecordTx.text = Lab3D.languagesDic["记录数据"];
        biaoClearTx.text = Lab3D.languagesDic["擦除数据"];
    }

    private void M1SliderChange(float f)
    {
        // During a run, a drag is undone by copying the VR slider's value back. That assignment
        // re-enters this handler once with isStart still true, and its equal-value set then raises
        // no further event.
        if (isStart)
        {
            m1Slider.value = vrm1Slider.value;
            TiShiStop();
            return;
        }
        // The UI text shows three decimals, so 150.5 becomes 150.500g, while the 3D label prints
        // the float as it is.
        m1Text.text = string.Format("{0:F3}g", f);
        leftMNum.text = string.Format("{0}g", f);
        // Children 1 to 4 under panelBody's fourth child alternate: 1 and 3 show m1, and 2 and 4
        // show m2, each to three decimals.
        for (int i = 1; i < 5; i++)
        {
            if (i % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("F3");
            }
            else
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("F3");
            }
        }
        // The slider value goes straight into Rigidbody.mass, so the slider range sets the mass
        // range the physics uses.
        leftRigid.mass = f;
        // Copying the value to the VR slider fires VRM1SliderChange once. That handler sets
        // m1Slider to the same value, which raises no event.
        vrm1Slider.value = f;
    }

    private void VRM1SliderChange(float f)
    {
        if (isStart)
        {
            // This mirrors the locked case in M1SliderChange, with the desktop slider as the
            // source that the VR slider is reset to.
            vrm1Slider.value = m1Slider.value;
            TiShiStop();
            return;
        }
        vrm1Text.text = string.Format("{0:F3}g", f);
        leftMNum.text = string.Format("{0}g", f);
        // m1Slider still holds the old value here, so the panel first shows it. Setting m1Slider
        // below runs M1SliderChange, which rewrites the panel with the new value.
        for (int i = 1; i < 5; i++)
        {
            if (i % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("F3");
            }
            else
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("F3");
            }
        }
        leftRigid.mass = f;
        m1Slider.value = f;
    }
}
