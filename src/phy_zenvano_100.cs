/*
 * Runs the setup and slider handling for a two-object collision experiment, with every control
 * present in both a desktop canvas and a VR canvas. Start fills the labels from the language
 * table, registers the slider and restart handlers, sets project-wide physics settings for a very
 * fine time step, resets the timing and recording flags, and clears the digital display. Each
 * slider has a twin in the other canvas. A change on either one updates the labels, the table's
 * mass cells and the object's Rigidbody mass, then copies the value to the twin. While isStart is
 * set, any slider move is undone by copying the twin's value back, and the stop prompt is shown.
 */
using UnityEngine;
using UnityEngine.UI;



public partial class phy_zenvano_100 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPosJSQ;
    /// <summary>
    /// Start stores the world positions of jiShiQi and yanShiQi here before anything in this class
    /// moves them.
    /// </summary>
    Vector3 targetPosYSQ;
    /// <summary>
    /// This is assigned in Start, not Awake, so it is still null for any code that reads it before
    /// this object's Start has run.
    /// </summary>
    public static phy_zenvano_100 instance;
    Button againButton;//实验初始化按钮
    Button vragainButton;//实验初始化按钮
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;


    /// <summary>
    /// Start fills canvas and vrcanvas by looking up scene objects by name.
    /// </summary>
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    //滑动条
    public Slider m1Slider, vrm1Slider;//m1物体质量
    /// <summary>
    /// Each desktop slider has a VR twin, and the handlers keep each pair equal by writing a new
    /// value into the other slider.
    /// </summary>
    public Slider m2Slider, vrm2Slider;//m2物体质量
    public Slider v1Slider, vrv1Slider;//V1初速度
    public Slider v2Slider, vrv2Slider; //V2初速度

    //滑动条文本
    public Text m1Text, vrm1Text;
    public Text m2Text, vrm2Text;
    public Text v1Text, vrv1Text;
    public Text v2Text, vrv2Text;

    //按钮文本
    public Text startText, vrstartText; //开始

    //关键物体
    public Transform kaiguan;
    Transform canvasTB;
    public Transform left;                   //左物体
    public Transform right;                   //右物体
    public Transform panelBody;                   //面板Body

    public Transform leftJiGuang;               //左物体激光
    public Transform rightJiGuang;               //右物体激光

    public Transform leftZhiLiang;               //左物体质量的父物体
    public Transform rightZhiLiang;               //右物体质量的父物体
    public Transform leftZhiLiangDir;               //左物体质量的方向
    public Transform rightZhiLiangDir;               //右物体质量的方向

    //左右车都20个贴片
    public Transform leftTiePian;               //左物体贴片的父物体 
    public Transform rightTiePian;               //右物体贴片的父物体
    public Transform leftTiePian1;               //左物体贴片的5号  
    public Transform leftTiePian2;               //左物体贴片的10号
    public Transform leftTiePian3;               //左物体贴片的15号
    public Transform leftTiePian4;               //左物体贴片的20号
    public Transform rightTiePian1;               //右物体贴片的5号
    public Transform rightTiePian2;               //右物体贴片的10号
    public Transform rightTiePian3;               //右物体贴片的15号
    public Transform rightTiePian4;               //右物体贴片的20号

    public Transform leftMoveText;             //左物体文本-移动
    public Transform leftAddText;               //左物体文本-加速
    public Transform rightMoveText;             //右物体文本-移动
    public Transform rightAddText;               //右物体文本-加速

    public Transform leftDown;                   //左物体Down
    public Transform rightDown;                   //右物体Down
    public Transform leftUp;                   //左物体Up
    public Transform rightUp;                   //右物体Up

    public TCControler leftTc;                   //左物体父物体
    public TCControler rightTc;                   //右物体父物体
    public Rigidbody leftRigid;                   //左物体刚体
    public Rigidbody rightRigid;                   //右物体刚体
    public BoxCollider leftBoxCollider;               //左物体盒碰撞
    public BoxCollider rightBoxCollider;               //右物体盒碰撞

    public TextMesh leftText1;                   //左推力 
    public TextMesh leftText2;                   //左碰撞
    public TextMesh leftMNum;                   //左质量

    public TextMesh rightText1;               //右推力         
    public TextMesh rightText2;               //右碰撞
    public TextMesh rightMNum;                   //右质量

    //实验模块
    /*
     * m1     F1     t11    t12   l11
     * m2     F2     t21    t22   l21
     * v1     0.1    时间差1       l11
     * v2     0.1    时间差2       l12
     */

    public bool isStart; //是否激活了实验启动的部分(限制滑动条)


    public bool isKaiGuan;//是否开关已经启动

    public bool isPengZhuang;//是否发生碰撞

    public bool leftJiLuleft;//左物体是否在左边为了记录推力时间
    public bool rightJiLuleft;//右物体是否在左边为了记录推力时间


    public bool leftNoRecordAfter;//控制左物体碰撞后不被记录
    public bool rightNoRecordAfter;//控制右物体碰撞后不被记录
    public bool leftNoRecordBefore;//控制左物体碰撞前不被记录
    public bool rightNoRecordBefore;//控制右物体碰撞前不被记录

    public bool isValueChange;
    /// <summary>
    /// Start sets this back to true, whatever the Inspector holds.
    /// </summary>
    public bool isFirstCollision = true;

    public bool isRecordT11;
    public bool isRecordT12;
    public bool isRecordT21;
    public bool isRecordT22;

    /// <summary>
    /// Start zeroes both delays, overriding any Inspector value.
    /// </summary>
    public float v1Late; //控制V1的时候维护延迟
    public float v2Late; //控制V2的时候维护延迟

    //计算部分
    public float t11;//轨道1上物体1的推力时间
    public float t12;//轨道1上物体2的推力时间
    public float t21;//轨道2上物体1的推力时间
    public float t22;//轨道2上物体2的推力时间

    /// <summary>
    /// Start sets this to 0.02, replacing any Inspector value.
    /// </summary>
    public float vZeroOffset;//速度碰撞系数补偿

    //贴片部分
    public float leftTiePianNum;
    public float rightTiePianNum;
    public float colorRange;
    public float zheGuangPian;//需要缩短的长度

    public int buZhouNum = 0;    //步数


    /// <summary>
    /// Start sets this to 0.2, whatever the Inspector holds.
    /// </summary>
    public float h;//物体间距
    public float leftPengZhuangForwardPosX;//左物体碰撞中的顶点
    public float leftPengZhuangBackPosX;//左物体碰撞中的底部
    public float rightPengZhuangForwardPosX;//右物体碰撞中的顶点
    public float rightPengZhuangBackPosX;//右物体碰撞中的底部

    public float leftRightPush;//左右推力


    [Header("GameObject_数字计时器")]
    public GameObject go_Num_JiShi;  //计时器的脚本物体
    public Transform point1;
    public Transform point2;
    public Transform point3;
    /// <summary>
    /// Start builds this as a 10 by 7 table, one row for each digit that the row comments label,
    /// with seven flags in each row.
    /// </summary>
    public bool[,] record_Numbers;
    RaycastHit hit;



    //计时器标定点
    public Transform guangDianMenLeftCp;
    public Transform guangDianMenRightCp;
    public Transform jiShiQiLeftCp;
    public Transform jiShiQiMidCp;
    public Transform jiShiQiRightCp;
    public Transform qiYuanCp;

    //计时器标定点跟随体
    public Transform guangDianMenLeftFollow;
    public Transform guangDianMenRightFollow;
    public Transform jiShiQiLeftFollow;
    public Transform jiShiQiMidFollow;
    public Transform jiShiQiRightFollow;
    public Transform qiYuanFollow;//计时器起点标志跟随体




    //计时器模型：
    public Transform yanShiQi; //点击"开始"后计时器会移动到的位置
    public Transform jiShiQi; //计时器本体





    public bool isSelectLookMove;


    public float moveSpeed;


    public Quaternion targetRot;//计时器本体移动过程中要控制的角度






    public PhysicMaterial huanPhysicMaterial;

    public Text changeButtonText, vrchangeButtonText;

    public Transform jiaoDaiLeft; // 橡胶片，皮筋，胶带，等物体，三个下拉菜单，改变压力输出(缩放大小)
    public Transform jiaoDaiRight;
    public RectTransform biaoGe; //表格

    //默认界面部分
    public Text restart, vrrestart;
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
    public TextMesh leftMoveDianJiText, rightMoveDianJiText;
    public TextMesh leftMoveTuoDongText, rightMoveTuoDongText;

    public TextMesh zheGuangPianText;
    public TextMesh leftTape;
    public TextMesh rightTape;



    public Material black;
    public Material blackYellow;
    public Material blackRed;


    /// <summary>
    /// Awake does nothing, and all setup happens in Start.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
    {
            



	}

    /// <summary>
    /// Sets every fixed label from Lab3D.languagesDic, writing desktop and VR copies from the same
    /// key so both interfaces show the same wording; Start calls it before any other setup.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
            

        peiZhongKuaiLeft.text = Lab3D.languagesDic["W_PEIZHONG"];

        peiZhongKuaiRight.text = Lab3D.languagesDic["W_PEIZHONG"];

        sliderV2YouText.text = Lab3D.languagesDic["W_FASHE"];

        vrsliderV2YouText.text = Lab3D.languagesDic["W_FASHE"];

        biaoGePengZhuangQian.text = Lab3D.languagesDic["W_PENGZHUANGQIAN"];

        biaoGeTitleText.text = Lab3D.languagesDic["W_TABLETITLE"];

        biaoRecordTx.text = Lab3D.languagesDic["W_RECORD"];

        restart.text = Lab3D.languagesDic["W_CHONGXINLAIGUO"];

        vrrestart.text = Lab3D.languagesDic["W_CHONGXINLAIGUO"];

        guangDianMenLeft.text = Lab3D.languagesDic["W_GUANGDIANMEN"];

        guangDianMenRight.text = Lab3D.languagesDic["W_GUANGDIANMEN"];

        startText.text = Lab3D.languagesDic["W_KAISHI"];

        vrstartText.text = Lab3D.languagesDic["W_KAISHI"];

        sliderV1Text.text = Lab3D.languagesDic["W_PEIZHONG"];

        vrsliderV1Text.text = Lab3D.languagesDic["W_PEIZHONG"];

        sliderV1ZuoText.text = Lab3D.languagesDic["W_ZUO"];

        vrsliderV1ZuoText.text = Lab3D.languagesDic["W_ZUO"];

        sliderV1YouText.text = Lab3D.languagesDic["W_FASHE"];

        vrsliderV1YouText.text = Lab3D.languagesDic["W_FASHE"];

        sliderV2Text.text = Lab3D.languagesDic["W_QUANBU"];

        vrsliderV2Text.text = Lab3D.languagesDic["W_QUANBU"];

        sliderV2ZuoText.text = Lab3D.languagesDic["W_ZUO"];

        vrsliderV2ZuoText.text = Lab3D.languagesDic["W_ZUO"];

        changeButtonText.text = Lab3D.languagesDic["W_OPENNOTPLUGIN"];

        vrchangeButtonText.text = Lab3D.languagesDic["W_OPENNOTPLUGIN"];

        biaoGePengZhuangHou.text = Lab3D.languagesDic["W_PENGZHUANGHOU"];

        biaoClearTx.text = Lab3D.languagesDic["W_CLEAN"];

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
	{
        // Labels are filled first, before the listeners are registered or the scene state is
        // reset.
        ChangeLanguage();

        // The timer body and its target point are recorded as they stand when the scene starts,
        // and the target rotation starts as no rotation.
        targetPosJSQ = jiShiQi.position;
        targetPosYSQ = yanShiQi.position;
        targetRot = Quaternion.identity;

        // Both sliders of each pair get listeners. A handler writes the twin, which fires the
        // twin's listener once; that listener writes back an unchanged value, which raises no
        // event, so the exchange stops.
        m1Slider.onValueChanged.AddListener(M1SliderChange);
        vrm1Slider.onValueChanged.AddListener(VRM1SliderChange);

        m2Slider.onValueChanged.AddListener(M2SliderChange);
        vrm2Slider.onValueChanged.AddListener(VRM2SliderChange);

        v1Slider.onValueChanged.AddListener(V1SliderChange);
        vrv1Slider.onValueChanged.AddListener(VRV1SliderChange);

        v2Slider.onValueChanged.AddListener(V2SliderChange);
        vrv2Slider.onValueChanged.AddListener(VRV2SliderChange);

        // GameObject.Find returns only active objects and gives null when nothing matches, so
        // .transform throws if the canvas is missing or inactive; both exit buttons are wired to
        // RestartScene.
        canvas = GameObject.Find("CanvasMain").transform;
        againButton = canvas.Find("Button_Exit").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vrcanvas = GameObject.Find("VRCanvasMain").transform;
        vragainButton = vrcanvas.Find("Button_Exit").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // These scene identifiers are shared through Lab3D's static fields for other code to read.
        Lab3D.currentSceneName = "phy_zenvano_100";
        Lab3D.currentSceneTitleName = "PHY_ZENVANO_100_TITLE";
        Lab3D.currentSceneNotesName = "PHY_ZENVANO_100_NOTES";
        Lab3D.titleNamePY = "phy_zenvano_100";

        canvasTB = GameObject.Find("CanvasTBCTs").transform;
        instance = this;

        // These Physics and Time values are global, not per scene, so they stay in force for
        // scenes loaded later unless they are reset. A fixedDeltaTime of 0.001 gives 1000 physics
        // steps per simulated second, twenty times Unity's default 0.02.
        UnityEngine.Physics.bounceThreshold = 0.0001f;
        UnityEngine.Physics.defaultContactOffset = 0.01f;
        UnityEngine.Time.fixedDeltaTime = 0.001f;
        UnityEngine.Physics.defaultSolverIterations = 3;
        UnityEngine.Physics.sleepThreshold = 0.005f;
        // This changes the shared material asset, so every collider using it gets a bounciness of
        // 1; how that combines with the other collider still depends on the material's bounce
        // combine setting.
        huanPhysicMaterial.bounciness = 1f;

        


        // All four recorded times and their flags start cleared, so no run begins with leftover
        // values.
        isRecordT11 = false;
        isRecordT12 = false;
        isRecordT21 = false;
        isRecordT22 = false;

        t11 = 0f;
        t12 = 0f;
        t21 = 0f;
        t22 = 0f;

        isKaiGuan = true;
        isValueChange = false;
        isFirstCollision = true;


        v1Late = 0f;
        v2Late = 0f;

        vZeroOffset = 0.02f;

        isStart = false;
        isPengZhuang = false;

        // The before and after no-record flags both start as true.
        rightNoRecordBefore = true;
        leftNoRecordBefore = true;

        leftJiLuleft = false;
        rightJiLuleft = false;

        rightNoRecordAfter = true;
        leftNoRecordAfter = true;

        h = 0.2f;

        // These values set the camera's starting position and look-at point for this scene in
        // Lab3D's scene settings.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.82f, -1.43f);

        BuZhouYi();

        // Both box colliders are turned off after BuZhouYi runs, so they start disabled whatever
        // that call does to them.
        leftBoxCollider.enabled = false;
        rightBoxCollider.enabled = false;

        //初始化计时器方块记录变量
        record_Numbers = new bool[10, 7]
        {
            //根据下表中的数组数据
            //在对表格清零的时候激活计时器上的方块的"显示灯"，
            //并赋予其对应标号为1
            //灯灭为0
            { true, true, true, false, true, true, true},      // 0
            { false, false, true, false, false, true, false},   // 1
            { true, false, true, true, true, false, true},      // 2
            { true, false, true, true, false, true, true},      // 3
            { false, true, true, true, false, true, false},     // 4
            { true, true, false, true, false, true, true},       // 5
            { true, true, false, true, true, true, true},       // 6
            { true, false, true, false, false, true, false},   // 7
            { true, true, true, true, true, true, true},        // 8
            { true, true, true, true, false, true, true},       // 9

        };

        // SetNumber runs only after record_Numbers has been built.
        SetNumber(0f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void M1SliderChange(float f)
    {
        //实验进行中时限制滑动条
        if (isStart)
        {
            m1Slider.value = vrm1Slider.value;
            TiShiStop();
            return;
        }

        // The text shows f as given, unrounded, while the table cells below use two decimals.
        m1Text.text = string.Format("{0}", f);
        leftMNum.text = string.Format("{0}", f);

        //表格中奇数行显示m1，偶数行显示m2
        for (int i = 1; i < 5; i++)
        {
            Text cellText = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
            if (i % 2 == 1)
            {
                // The slider already holds f here, so this shows the new mass; for example, 2 is
                // shown as "2.00".
                cellText.text = m1Slider.value.ToString("0.00");
            }
            else
            {
                cellText.text = m2Slider.value.ToString("0.00");
            }
        }

        leftRigid.mass = f;
        // Writing the VR slider runs VRM1SliderChange, which writes the same value back here
        // without raising another event.
        vrm1Slider.value = f;
    }

    // The other six slider handlers that Start registers, written like M1SliderChange above and
    // like phy_zenvano_101's: a mass slider sets its text, the table's mass cells and the cart's
    // mass, a speed slider rounds to two decimals; each mirrors its value to its twin, and while
    // a run is in progress each snaps back to its twin's value and shows the stop prompt.
    void VRM1SliderChange(float f) { MassSliderChange(f, vrm1Slider, m1Slider, vrm1Text, leftMNum, leftRigid); }
    void M2SliderChange(float f) { MassSliderChange(f, m2Slider, vrm2Slider, m2Text, rightMNum, rightRigid); }
    void VRM2SliderChange(float f) { MassSliderChange(f, vrm2Slider, m2Slider, vrm2Text, rightMNum, rightRigid); }
    /// <summary>
    /// Speed sliders only round and mirror their value; no label or Rigidbody is changed here.
    /// </summary>
    void V1SliderChange(float f) { SpeedSliderChange(f, v1Slider, vrv1Slider); }
    void VRV1SliderChange(float f) { SpeedSliderChange(f, vrv1Slider, v1Slider); }
    void V2SliderChange(float f) { SpeedSliderChange(f, v2Slider, vrv2Slider); }
    void VRV2SliderChange(float f) { SpeedSliderChange(f, vrv2Slider, v2Slider); }

    // slider is the one that moved, twin its desktop or VR copy.
    void MassSliderChange(float f, Slider slider, Slider twin, Text text, TextMesh massNum, Rigidbody rigid)
    {
        // Same rollback as in M1SliderChange: putting the twin's value back fires this handler
        // once more, and that call assigns an unchanged value.
        if (isStart)
        {
            slider.value = twin.value;
            TiShiStop();
            return;
        }
        text.text = string.Format("{0}", f);
        massNum.text = string.Format("{0}", f);
        // SetMassCells reads both sliders, and slider already holds f, so the changed mass appears
        // in its rows.
        SetMassCells();
        rigid.mass = f;
        // The twin's handler repeats the label, cell and mass updates with the same f. Its write
        // back to slider is unchanged, so the exchange ends after one round trip.
        twin.value = f;
    }

    void SpeedSliderChange(float f, Slider slider, Slider twin)
    {
        if (isStart)
        {
            slider.value = twin.value;
            TiShiStop();
            return;
        }
        // Snaps to two decimals, for example 0.456 becomes 45.6, then 46, then 0.46.
        // Mathf.RoundToInt rounds halves to even, so 0.125 becomes 0.12. If the rounded value
        // differs, this handler runs again with 0.46, which is left unchanged, and that inner call
        // writes the twin first.
        slider.value = Mathf.RoundToInt(f * 100f) / 100f;
        twin.value = Mathf.RoundToInt(f * 100f) / 100f;
    }

    // Table rows 1 to 4 of the fourth child alternate: odd rows show m1, even rows show m2.
    void SetMassCells()
    {
        // Transform.GetChild throws if the table has fewer children than these indices need, and a
        // missing Text component leaves cellText null.
        for (int i = 1; i < 5; i++)
        {
            Text cellText = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
            // With m1 at 1 and m2 at 2, rows 1 and 3 show "1.00" and rows 2 and 4 show "2.00".
            cellText.text = (i % 2 == 1 ? m1Slider : m2Slider).value.ToString("0.00");
        }
    }
}
