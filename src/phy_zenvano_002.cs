/*
 * Drives one interactive lab scene as a MonoBehaviour. The scene has a switch, a sliding block on
 * a tiltable rail, two gates, a digit display, schematic and step panels, and parallel PC and VR
 * interfaces. Most inspector fields are scene references, and the rest is state that the per-frame
 * handlers read and change. Start must run first: it localizes labels, wires both restart buttons,
 * registers camera and scene identifiers, resets every click flag and timer, picks the VR or PC
 * layout, and then calls Init_1_1. After that, Update calls the VR handlers and then each click
 * handler once per frame, in a fixed order.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public partial class phy_zenvano_002 : MonoBehaviour
{
    //[静态引用]
    public static phy_zenvano_002 instance;//单例
    /// <summary>
    /// Start looks up only againButton, vragainButton, canvas and vrcanvas, by name; this method
    /// does not assign the camera transforms.
    /// </summary>
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraPC;
    Transform cameraVR;
    Transform cameraMain;

    //[== 开关 ==]
    [Header("GameObject_开关")]
    public GameObject go_KaiGuan;//开关(开关)
    public GameObject tr_KaiGuan;//开关(开关-旋转体-SliderValue)
    /// <summary>
    /// Start resets isClick_KaiGuan to false; isOn_KaiGuan keeps its initializer value of false.
    /// </summary>
    bool isOn_KaiGuan = false;
    bool isClick_KaiGuan = false;
    public Slider slider_KaiGuan;
    public Slider slider_KaiGuanVR;
    //[== 滑块 ==]
    [Header("GameObject_滑块")]
    public GameObject go_HuaKuai;//滑块
    public HuaKuaiState state_HuaKuai;
    bool isClick_HuaKuai;
    /// <summary>
    /// minSpeed_HuaKuai and maxSpeed_HuaKuai come from the Inspector, and curSpeed_HuaKuai starts
    /// at 0.
    /// </summary>
    float curSpeed_HuaKuai;
    public float minSpeed_HuaKuai;
    public float maxSpeed_HuaKuai;
    public Button button_HuaKuai;
    public Button button_HuaKuaiVR;
    public Slider slider_HuaKuai;
    public Slider slider_HuaKuaiVR;
    /// <summary>
    /// These three strings are read from Lab3D.languagesDic once, in Start, and ChangeLanguage
    /// never refreshes them.
    /// </summary>
    string s_ShiFang;
    string s_TuiDong;
    string s_FuWei;
    /// <summary>
    /// Holds the running coroutine's handle so that it can be stopped later; it is null until one
    /// is started.
    /// </summary>
    Coroutine ct_HuaKuai;
    Collider cd_HuaKuai;
    TCControler tc_HuaKuai;
    
    //[== 气垫导轨 ==]
    [Header("GameObject_气垫导轨")]
    public GameObject tr_RotateDaoGui;//导轨(转动体)   
    /// <summary>
    /// Start sets this to 0, so the rail begins level whatever the Inspector holds.
    /// </summary>
    public float curDeg_DaoGui;//气垫导轨倾斜度数
    public float maxDeg_DaoGui;
    float deltaDeg_CuTiao;
    float deltaDeg_XiTiao;
    bool doesCuTiao;
    bool doesXiTiao;
    /// <summary>
    /// Computed in Start as the world x distance from the rail pivot to the leveling assembly, so
    /// it is the horizontal span only.
    /// </summary>
    float length_DaoGui;//气垫导轨的长度
    public Transform go_PosMid;
    public Transform go_PosLeft;
    public GameObject tr_TiaoPing;//调平（整体）
    bool isClick_TiaoPing = false;//调平是否被点击
    public GameObject tr_TiaoPingUp;//调平（向上旋转）
    bool isClick_TiaoPingUp = false;//调平是否被点击
    public GameObject tr_TiaoPingDown;//调平（向下旋转）
    bool isClick_TiaoPingDown = false;//调平是否被点击
    public GameObject tr_TiaoPingAnNiu;//台底调平的按钮
    public Button button_XiTiao;
    public Button button_XiTiaoVR;
    //[== 光电门 ==]
    [Header("GameObject_光电门")]
    public Transform go_LeftGuangDian;
    public Transform go_RightGuangDian;
    public Transform pos_MenLeft;
    public Transform pos_MenRight;
    public Transform go_MenLineLeft;
    public Transform go_MenLineRight;
    //[== 数字计时器 ==]
    [Header("GameObject_数字计时器")]
    public GameObject go_Num_JiShi;
    public Transform point1, point2, point3;
    /// <summary>
    /// Null until Start fills it with ten rows of seven flags, indexed by digit.
    /// </summary>
    public bool[,] record_Numbers;
    //[== 遮光片 ==]
    [Header("GameObject_遮光片")]
    public GameObject go_ZheGuangPian;
    public GameObject go_ZheGuang, go_ZheGuang0, go_ZheGuang1, go_ZheGuang2;
    public float length_ZheGuangPian;
    bool isClick_Zhe0, isClick_Zhe1, isClick_Zhe2;
    public Transform canvas_ZheGuangPian;
    //[== 数据Data ==]
    [Header("Data")]
    public Transform go_Data;
    public Transform panel_Info, panel_InfoVR;
    /// <summary>
    /// Start zeroes all four time fields, which discards any values set in the Inspector.
    /// </summary>
    public float time_Left;
    public float time_Right;
    public float time_DeltaLR;
    public float time_RL;


    //[== 手1拖动 ==]
    [Header("GameObject_HandStay")]
    public GameObject go_HandStay;
    bool isClick_HandStay = false;
    //[== 手2推动 ==]
    [Header("GameObject_HandPush")]
    public GameObject go_HandPush;
    bool isClick_HandPush = false;
    Coroutine ct_HandPush;
    [Header("GameObject_Lines")]
    public GameObject go_Lines;
    public Transform go_LineLeft, go_LeftFollow; public Transform go_LineDown;
    //[== 状态 ==]
    public float m_HuaKuai;
    public float m_FaMa;
    public float k_FaMa;
    public SplinePathMeshBuilder[] script_Refresh;

    //[UI_示意图]
    [Header("UI_示意图")]
    public GameObject canvas_ShiYiTu;
    public Transform panel_ShiYiTu;
    public Transform panel_GongShi, panel_GongShiVR;
    public float curSpeed_Play;
    public Slider slider_Play, slider_PlayVR;
    public Transform panel_PlaySpeed;
    public RectTransform image_ZheGuangPian;
    public RectTransform image_LineL, image_LineR;
    bool isPlaying;
    int area_ZheGuangPian = 0;
    public Image image_ButtonPlay;
    public Sprite sprite_Play, sprite_Wait;
    //[UI_实验分步]
    [Header("State_实验分步")]
    public FunBuState state_FenBu;
    public Vector2 upPos_FenBu;
    public Vector2 downPos_FenBu;
    public GameObject panel_FenBuPC;
    public GameObject panel_FenBuVR;
    public GameObject content_PC;
    public GameObject content_VR;
    public GameObject image_Trangle;
    public bool doesXiaLa;
    bool isMoving_FenBu;
    public Transform upDownText;

    //[==状态==]
    [Header("State")]
    public Step step;
    public bool isVR;
    bool isChanging_UI;

    //[常量]
    float g = 9.81f;

    //[状态]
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
    public Transform yanShiQi;
    public Transform jiShiQi;

    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;

    /*[Text]*/
    //BtnText
    public Text restartText;
    public Text vrrestartText;
    //SliderText
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    //NodeText    
    public Text fenbu1Text;
    public Text vrfenbu1Text;
    public Text fenbu2Text;
    public Text vrfenbu2Text;
    public Text fenbu3Text;
    public Text vrfenbu3Text;
    public Text fenbu4Text;
    public Text vrfenbu4Text;
    public Text dongTaiButtonText;
    public Text vrdongTaiButtonText;
    public Text guangYuanText, guangMinGuanText, zheGuangPianText;
    public Text infoV1Text, infoV2Text, infoA1Text, infoA2Text;
    public Text infoGateABSText;
    public Text infoGateABTText;
    public Text infoGateABVText;

    public Text infoGongShiLengthText;
    public Text infoGongShiT1T2Text;
    public Text infoGongShiV1V2Text;
    public Text infoGongShiTText;
    public Text infoGongShiVText;
    public Text infoGongShiAText;
    public Text infoGongShiTiShiText;
    public Text v0SliderText;
    public Text vrv0SliderText;
    public Text v0SliderSmallText;
    public Text vrv0SliderSmallText;
    public Text v0SliderLargeText;
    public Text vrv0SliderLargeText;
    public TextMesh guiDaoQingJiaoText;
    public TextMesh guangDianMenAText;
    public TextMesh guangDianMenBText;
    public TextMesh changJingZheGuangText;
    /// <summary>
    /// Copies the same localized text into each PC label and its VR twin, plus the three scene
    /// TextMeshes; each key is a Chinese phrase looked up in Lab3D.languagesDic.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        //SliderText
        kaiGuanSliderText.text = Lab3D.languagesDic["开关"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["开关"];

        fenbu1Text.text = Lab3D.languagesDic["校正水平"];
        fenbu2Text.text = Lab3D.languagesDic["滑块到达起点"];
        fenbu3Text.text = Lab3D.languagesDic["滑块使之运动"];
        fenbu4Text.text = Lab3D.languagesDic["数据计算"];
        vrfenbu1Text.text = Lab3D.languagesDic["校正水平"];
        vrfenbu2Text.text = Lab3D.languagesDic["滑块到达起点"];
        vrfenbu3Text.text = Lab3D.languagesDic["滑块使之运动"];
        vrfenbu4Text.text = Lab3D.languagesDic["数据计算"];

        dongTaiButtonText.text = Lab3D.languagesDic["动态"];
        vrdongTaiButtonText.text = Lab3D.languagesDic["动态"];
        guangYuanText.text = Lab3D.languagesDic["光源"];
        guangMinGuanText.text = Lab3D.languagesDic["光敏管"];
        zheGuangPianText.text = Lab3D.languagesDic["遮光片"];

        guangDianMenAText.text = Lab3D.languagesDic["光电门A"];
        guangDianMenBText.text = Lab3D.languagesDic["光电门B"];
        changJingZheGuangText.text = Lab3D.languagesDic["遮光片"];
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()//游戏初始化
    {
        // Runs first so that the labels show localized text before anything else is set up.
        ChangeLanguage();

        s_ShiFang = Lab3D.languagesDic["释放"];
        s_TuiDong = Lab3D.languagesDic["推动"];
        s_FuWei = Lab3D.languagesDic["复位"];

        // Records the current positions of yanShiQi and jiShiQi as their target positions and
        // makes targetRot the identity, so nothing moves until those targets change.
        targetPosYSQ = yanShiQi.position;
        targetPosJSQ = jiShiQi.position;
        targetRot = Quaternion.identity;
        // The singleton is assigned in Start rather than Awake, so a script that reads instance
        // earlier in the same frame sees the previous value.
        instance = this;

        // GameObject.Find matches active objects by exact name and returns null on a miss, which
        // would make the .transform access throw.
        canvas = GameObject.Find("canvas").transform;
        vrcanvas = GameObject.Find("VRcanvas").transform;
        againButton = canvas.Find("ButtonRestart").GetComponent<Button>();
        // Both restart buttons route to the same RestartScene handler.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("ButtonRestart").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //修改摄像机视角
        Lab3D.labScene.initCameraPosition1 = initCameraPosition1;
        Lab3D.labScene.initLookAtPosition1 = initLookAtPosition1;

        Lab3D.currentSceneName = "phy_zenvano_002";
        Lab3D.currentSceneTitleName = "气垫导轨-实验指导";
        Lab3D.currentSceneNotesName = "气垫导轨-使用须知";
        Lab3D.titleNamePY = "gaojian";

        isClick_KaiGuan = false;
        isClick_HuaKuai = false;

        //初始化滑块
        cd_HuaKuai = go_HuaKuai.GetComponent<Collider>();
        tc_HuaKuai = go_HuaKuai.GetComponent<TCControler>();

        curDeg_DaoGui = 0f;
        // For example, if the leveling assembly is at x = 1.2 and the pivot at x = 0.2,
        // length_DaoGui is 1.0.
        length_DaoGui = tr_TiaoPing.transform.position.x - tr_RotateDaoGui.transform.position.x;

        // Each row is the pattern for the digit equal to its index, and row 8 has all seven flags
        // set.
        record_Numbers = new bool[10, 7]
    {
           { true,  true, true, false,  true,  true,  true}, // 0 :5
           {false, false, true, false, false,  true, false}, // 1 :1
           { true, false, true,  true,  true, false,  true}, // 2 :11
           { true, false, true,  true, false,  true,  true}, // 3 :3
           {false,  true, true,  true, false,  true, false}, // 4 :6
           { true,  true, false,  true, false,  true,  true}, // 5 :9
           { true,  true, false,  true,  true,  true,  true}, // 6 :7
           { true, false, true, false, false,  true, false}, // 7 :2
           { true, true, true, true, true, true, true}, // 8 :10
           { true, true, true, true, false, true, true} // 9 :4
    };//数字状态
        // A chained assignment that clears all three shade-piece flags and all three leveling
        // flags at once.
        isClick_Zhe0 = isClick_Zhe1 = isClick_Zhe2 = isClick_TiaoPingUp = isClick_TiaoPingDown = isClick_TiaoPing = false;

        time_Left = 0f;
        time_Right = 0f;
        time_DeltaLR = 0f;
        time_RL = 0f;

        isClick_HandStay = false;
        isClick_HandPush = false;

        // Sets playback speed to 1 and then marks playback as running.
        SetPlay(1f);
        isPlaying = true;

        // The step panel starts at its up position, with the triangle turned 180 degrees to match
        // the collapsed state.
        panel_FenBuPC.GetComponent<RectTransform>().anchoredPosition = upPos_FenBu;
        image_Trangle.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
        doesXiaLa = false;
        isMoving_FenBu = false;

        // Uses the mode flag from CameraMain_S to choose which layout to activate; isChanging_UI
        // is cleared only after the switch finishes.
        isVR = CameraMain_S.IsChange;
        if (isVR) { Switch2VR(); } else { Switch2PC(); }
        isChanging_UI = false;
        g = 9.81f;

        // Runs last, once every flag, timer and layout above is in place.
        Init_1_1();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // VR movement and VR state are updated before the click handlers, so those handlers see
        // this frame's VR changes.
        Update_VRMove();
        Update_VR();//vr версия
        Update_ClickKaiGuan();//点击开关
        Update_ClickHuaKuai();//点击滑块
        Update_ClickUpDown();//点击调平
        Update_ClickHand();//点击拖动
        Update_ClickZheGuangPian();//点击遮光片
    }

    
}
