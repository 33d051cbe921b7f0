/*
 * Holds the scene objects, flags, physics values and UI labels for a car-on-track experiment
 * driven by a Unity MonoBehaviour, with most fields set in the Inspector. Awake caches one scene
 * object by name. ChangeLanguage fills every PC and VR label from a shared language dictionary,
 * picking each key by its position in a key table. ChangeLanguage reads the private ShowBtnText
 * and ShowBtnTextVR fields, so both must hold Text components before it runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using zSpace.Core;
using UnityEngine.EventSystems;

public partial class phy_zenvano_021 : MonoBehaviour
{
    public GameObject GuiDao;

    #region 重要轨道
    public GameObject chaZuo;
    private GameObject Roll;
    private GameObject Left;

    private GameObject LeftDir;

    public GameObject hand;
    public GameObject Car;
    private GameObject CS;

    private GameObject RuleObj;
    #endregion

    #region 主摄像机获取
    private GameObject MainCamera;
    #endregion


    #region 轨道上面的实验器材和控件
    public GameObject CP003;
    public GameObject CP0033;
    public GameObject CurvySplineBlackLine;

    #endregion

    #region 小汽车移动速度参数
    /// <summary>
    /// Public so the car's Rigidbody can be assigned in the Inspector instead of looked up at
    /// runtime.
    /// </summary>
    public Rigidbody CarRigid;
    private float carSpeed;
    private float carMoveTime;//小车到钩码的时间
    private float carASpeed;//小车运动时的加速度
    #endregion

    #region 是否能开始产生点
    //当轨道上面钩码装置落下去之前不允许小车移动
    private bool CanShowTiShi;
    //是否平衡摩擦力
    public bool isBalance = false;
    #endregion

    //是否点击了手型按钮
    public bool isClickHand = false;

    //是否是第一次创建点
    private bool isFirst = true;

    /// <summary>
    /// Kept as fields so raycasts can reuse them rather than declaring new locals on each call.
    /// </summary>
    private Ray ray;
    private RaycastHit hit;
    //打点计时器
    private GameObject DaDianJiShiQi;

    private GameObject OnOff_Object015InTieJiaTai;
    private GameObject Light_Sphere001InTieJiaTai;

    //开关是否打开
    private bool OnOffIsOpen;

    #region VR摄像机和PC摄像机下的UI
    //PC打点摄像机的UI滑动条
    public Slider OpenSlider;
    //VR摄像机的UI滑动条
    public Slider OpenSliderVR;
    //PC摄像机下滑动条的背景
    public Image Background;
    //VR摄像机下滑动条背景
    public Image BackgroundVR;
    //滑动条划过的部分非透明
    public Image Fill;
    //VR摄像机下滑动条的Fill
    public Image FillVR;
    #endregion

    #region 磁铁块不同角度的轨道
    /// <summary>
    /// Three alternative track objects for different magnet-block angles, kept side by side as
    /// public references.
    /// </summary>
    public GameObject CS_LineUp; //上面的轨道
    public GameObject CS_LineMid; //中间的轨道
    public GameObject CS_LineDown; //下面的轨道
    #endregion

    #region 无磁铁块时使用的钩码
    public GameObject GoMa_20;
    public GameObject GoMa_20Obj;
    #endregion

    //小车是否开始移动,判断开始选点
    public bool TheCarMove;
    //小车是否撞击挡板
    private bool TheCarKnock;
    //是否允许小车撞击挡板
    private bool AllowKnockPoint;

    //定义钩码质量
    public float GoMaMass;
    //定于小车的质量
    public float TheCarMass;
    //定义小车加入的质量
    public float AddCarMass;

    #region 小车显示测量数据按钮
    //小车显示数据按钮
    public bool ShowText;
    //按钮显示的文字
    private Text ShowBtnText;
    //VR摄像机下的按钮文字
    private Text ShowBtnTextVR;
    #endregion

    #region 点跟点之间的选取相关
    //点编号零点位置
    public Transform PointZeroPos;
    //选点间隔
    public float SelectPointJianGe;
    //选点偏移量
    public float PointZeroIndex;

    //每帧时间
    private float FixedPerTime;
    //随机因子
    private float RandomIndex;
    #endregion

    #region 点的添加和相关
    //创建点
    private GameObject Point;
    //PaperTape纸带上的点
    public GameObject PaperTape;

    //点之间的距离
    private float PointIndex;

    //第一排点的数量
    public List<GameObject> PointList;
    //第二排点的数量
    public List<GameObject> ClickPointList;
    #endregion

    #region 纸带的位置设置
    private bool BuZhouThree;
    public bool BuZhouFour;
    public bool BuZhouTwoX;
    public bool BuZhouThreeX;
    public bool BuZhouFourX;
    public bool BuZhouFiveX;
    #endregion

    #region 是否选择点零相关设置
    //是否已经选取点零
    public bool IsSelectedPointZero;
    //上面点编号零点
    public GameObject LineUpCP000;
    private GameObject CP0000;
    //下面的点编号零点
    public GameObject LineDownCP001;

    //磁铁块数量
    public List<GameObject> ListCiTieKuai;

    #endregion

    #region 测量数据的相关
    //小车质量
    private Text TheCarMassText;
    /// <summary>
    /// Private Text reference; no code here assigns it, so it stays null until something sets it.
    /// </summary>
    private Text MidTextTheCarMass;
    /// <summary>
    /// 轨道上面曲线控件对象
    /// </summary>
    public phy_zenvano_021_PanelCurveObject_S _PanelCurveObject;
    /// <summary>
    /// 更换方法的时候进行
    /// </summary>
    public bool MethordIsChange; //此方法是否进行改变，用于确定是否显示改变的方法
    /// <summary>
    /// 选点过程是否结束
    /// </summary>
    public bool SelectPointEnd;
    /// <summary>
    /// 弹簧弹力
    /// </summary>
    private float SpringForce;
    /// <summary>
    /// 弹簧数量
    /// </summary>
    public int SpringNum;
    /// <summary>
    /// 弹簧总弹力
    /// </summary>
    private float TotalSpringForce;
    /// <summary>
    /// 每帧摩擦力减少
    /// </summary>
    private float DeletForcePerframe;
    //定义一个链表记录小车碰撞后的最后一段速度
    public List<float> ListTheCarLastSpeed;
    #endregion

    #region 手型弹簧旋转相关设置
    //是否赋值附加
    private bool IsAddAnchoredPosition;
    public GameObject AddAngle;
    public GameObject DeleAngle;
    #endregion

    //小车是否添加质量发生变化
    private bool isChanging;

    //小车弹出的按钮文本框
    public GameObject CarTextObj;

    #region 释放小车按钮上面的遮罩
    //释放小车按钮
    public GameObject ReleaseCarObj;
    //小车释放按钮上面的遮罩
    public bool ReleaseCarObjDown;
    //释放小车按钮上面的遮罩PC
    public GameObject ImageMaskObj;
    //释放小车按钮上面的遮罩VR
    public GameObject ImageMaskObj1;
    //判断第一帧是否在释放按钮上面
    private bool IsFirstFrameUp;
    //判断第一帧是否离开释放按钮上面
    private bool IsFirstFrameDown;
    #endregion

    #region 标准化操作
    #region VR摄像机面板
    /// <summary>
    /// Public layout handles for the VR camera panel, assigned in the Inspector, not found by name.
    /// </summary>
    public RectTransform biaoGe1;
    public RectTransform tuXiang;
    public Transform gouMa20;
    public Transform gouMa20Follow;

    /// <summary>
    /// Five separate public hook-weight object slots rather than one list.
    /// </summary>
    public GameObject gouma21;
    public GameObject gouma22;
    public GameObject gouma23;
    public GameObject gouma24;
    public GameObject gouma25;
    #endregion   

    #region 面板UI
    //轨道上的文字
    public TextMesh guiDaoText;

    /// <summary>
    /// Each panel label has a PC field and a VR twin, and ChangeLanguage writes both from the same
    /// key index.
    /// </summary>
    public Text restartText; //重做

    public Text vrrestartText; //重做

    public Text releaseBtnTx; //释放

    public Text vrreleaseBtnTx; //释放

    public Text daDianBtnTx; //打点

    public Text vrdaDianBtnTx; //打点

    public Text kaiGuanSdTx; //开关

    public Text vrkaiGuanSdTx; //开关

    public Text biao1TitleTx; //表1 标题
    public Text biao1Left1Tx; //1
    public Text biao1Left2Tx; //2
    public Text biao1Left3Tx; //3
    public Text biao1RecordBtnTx; //记录
    public Text biao1ClearBtnTx; //清除

    public Text biao2TitleTx; //表2 标题
    public Text biao2Left1Tx; //4
    public Text biao2Left2Tx; //5
    public Text biao2Left3Tx; //6
    public Text biao2BtnTx; //按钮

    public Text biao3TitleTx; //表3 标题
    public Text biao3Left1Tx; //1
    public Text biao3Left2Tx; //2
    public Text biao3Left3Tx; //3
    public Text biao3Left4Tx1; //4
    public Text biao3Left4Tx2; //MV
    public Text biao3Left5Tx; //5
    public Text biao3Left6Tx; //6
    public Text biao3RecordBtnTx; //记录
    public Text biao3ClearBtnTx; //清除
    public Text biao3AddBtnTx; //增加
    public Text biao3ShowBtnTx; //显示

    public Text tuTitleTx; //记录数据图表标题
    public Text tuFitBtnTx; //拟合

    public Text fenbu1Text;

    public Text vrfenbu1Text;

    public Text fenbu2Text;

    public Text vrfenbu2Text;
    #endregion

    #endregion

    /// <summary>
    /// Awake runs before any Start, so RuleObj is ready once Start methods run. GameObject.Find
    /// searches only active objects by exact name, so if no active object named "Rule" exists when
    /// this runs, RuleObj stays null.
    /// </summary>
    private void Awake()
    {
        RuleObj = GameObject.Find("Rule");
    }

    /// <summary>
    /// Each label resolves in two steps: GetKeys() returns the key table, the numeric index picks
    /// one key, and that key reads the translated string from Lab3D.languagesDic. The indexes are
    /// positions, not names, so inserting or reordering entries in the key table shifts every label
    /// after that point. Fields not written here, such as biao3Left4Tx1, biao3Left4Tx2, guiDaoText
    /// and the biao1/biao3 title pairs' extra labels, keep their existing text.
    /// </summary>
    public void ChangeLanguage()
    {
        //VR摄像机面板改变
        vrreleaseBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[0]];
        // VR labels reuse the PC indexes: 2 for the marking button, 11 for the switch, 33 for the
        // show-data button and 56 for restart, so each pair always shows the same string.
        vrdaDianBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[2]];
        vrkaiGuanSdTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[11]];
        // ShowBtnTextVR is private and has no assignment in this class, so this line needs it to
        // be set first or it throws a NullReferenceException.
        ShowBtnTextVR.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[33]];
        vrrestartText.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[56]];

        // Step text 1 uses index 39 and step text 2 uses index 40, each written to both the PC and
        // VR copies.
        fenbu1Text.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[39]];
        vrfenbu1Text.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[39]];
        fenbu2Text.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[40]];
        vrfenbu2Text.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[40]];

        //PC摄像机面板改变
        tuTitleTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[8]]; //记录数据图表
        // Key 32 labels the chart's fit button, and key 8 above labels the chart title.
        tuFitBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[32]]; //拟合按钮
        // Index 0 is shared with vrreleaseBtnTx, so the PC and VR release buttons always read
        // alike.
        releaseBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[0]]; //释放
        daDianBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[2]]; //打点
        biao1TitleTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[13]]; //表1
        kaiGuanSdTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[11]]; //开关速度改变
        // ShowBtnText is private like its VR twin. The same precondition applies: it must
        // reference a Text before this call.
        ShowBtnText.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[33]]; //显示测量按钮
        biao2TitleTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[12]]; //表2
        biao3TitleTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[15]]; //表3
        // Assignments do not follow table or row order. For example, table 2 row 2 takes key 31
        // while row 3 takes key 22, so each row has to be matched by its own index rather than by
        // position in this list.
        biao2Left2Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[31]]; //5
        biao2Left3Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[22]]; //6
        biao1Left2Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[18]]; //2
        biao1Left3Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[30]]; //3
        // Table 3 rows 3 and 2 take keys 9 and 38. Row 4's two Text fields are skipped entirely.
        biao3Left3Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[9]]; //3
        biao3Left2Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[38]]; //2
        // Key 23 is shared by this show button and biao2BtnTx at the end, so one translation
        // labels both buttons.
        biao3ShowBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[23]]; //显示
        biao3AddBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[36]]; //增加
        biao2Left1Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[21]]; //1
        biao1Left1Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[16]]; //1
        biao3Left5Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[19]]; //5
        biao3Left6Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[17]]; //6
        biao3Left1Tx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[1]]; //1
        // Key 14 labels the record buttons of both table 1 and table 3.
        biao3RecordBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[14]]; //记录
        biao1RecordBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[14]]; //记录
        // Key 3 labels the clear buttons of both table 1 and table 3, mirroring the shared record
        // key above.
        biao3ClearBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[3]]; //清除
        biao1ClearBtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[3]]; //清除
        // Restart uses key 56, the same index as vrrestartText, which keeps the PC and VR restart
        // buttons matched.
        restartText.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[56]]; //重做
        biao2BtnTx.text = Lab3D.languagesDic[LanguageKeyTable.GetKeys()[23]]; //测量按钮
    }
}
