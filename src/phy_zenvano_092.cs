/*
 * Runs a drag-and-drop optics bench in Unity. Parts are dragged from images, dropped onto
 * placement markers and screwed in with a short animation. Once YiQiIsWell passes, the result is
 * shown as a coloured fringe pattern on three displays. ImageBeginDrag creates a following copy
 * and shows its marker, and Update moves that copy along desk raycasts. On release, Update accepts
 * the copy if it lies within 0.1 of its target and advances the guide through Instance092.
 * LuoSiMoveCtrl arms a two-stage screw animation that Update steps each frame, and two mirrored
 * sliders turn the knob and move MoveCeLiangTou.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_092 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 DownPosition;
    /// <summary>
    /// LuoSiMoveEndPos is where the fast first stage of a screw animation stops.
    /// LuoSiMoveLastEndPos, on the next line, is where the slow second stage ends and the screw is
    /// back at its rest spot. LuoSiMoveCtrl sets both, and a click on Obj_ZheGuangTong or a new
    /// screw jumps straight to the last one.
    /// </summary>
    Vector3 LuoSiMoveEndPos;
    Vector3 LuoSiMoveLastEndPos;
    /// <summary>
    /// Shared target for whichever small screw is active. Update records it when the main screw
    /// reaches LuoSiMoveEndPos, just before lifting that small screw by 0.003. The jump-to-end
    /// paths snap each active small screw to it.
    /// </summary>
    Vector3 XiaoLuoSiMoveEndPos;
    /// <summary>
    /// Part references are filled in Start by name lookups under the apparatus root. For parts
    /// without an X suffix, activeSelf records whether they are installed, and YiQiIsWell and the
    /// release switch in Update read that state.
    /// </summary>
    private GameObject Obj_ShuangFengGanSheShiYanQi;
    private GameObject Obj_DengPao;
    private GameObject Obj_ZheGuangTong;
    public GameObject Obj_TuTouJing;
    public GameObject Obj_JiaChangGuan;
    public GameObject Obj_DanFeng;
    public GameObject Obj_DanFengGuan;
    public GameObject Obj_ShuangFeng30mm;
    public GameObject Obj_ShuangFeng25mm;
    public GameObject Obj_ShuangFeng20mm;
    public GameObject Obj_LvSePianHong;
    public GameObject Obj_LvSePianLv;
    public GameObject Obj_LvSePianLan;
    public GameObject Obj_GuanChaTong;
    public GameObject Obj_CeLiangTou;
    private GameObject Obj_ZhiJiaOne;
    private GameObject Obj_ZhiJiaTwo;
    private GameObject Obj_DengPaoXuXian;
    /// <summary>
    /// Fields ending in X hold placement markers. ImageBeginDrag shows the matching one when a drag
    /// starts, and Update hides it on release whether or not the drop was accepted. Drops are
    /// measured against the fitted part, except the ruler, which is measured against Obj_RuleX.
    /// </summary>
    private GameObject Obj_ZheGuangTongX;
    private GameObject Obj_TuTouJingX;
    private GameObject Obj_TuTouJingNewText;
    private GameObject Obj_ShuangFengX;
    private GameObject Obj_DanFengGuanX;
    private GameObject Obj_LvSePianX;
    private GameObject Obj_CeLiangTouX;
    private GameObject Obj_GuanChaTongX;
    private GameObject Obj_DanFengX;
    private GameObject Obj_JiaChangGuanX;
    private GameObject Obj_RuleX;
    private GameObject Obj_ZheGuangTongXX;

    private Ray ray;
    /// <summary>
    /// Shared by the click raycasts and the drag-follow raycast. The follow code overwrites it only
    /// when the desk layer is hit, so a dragged object can move to whatever point was stored last,
    /// including a click hit.
    /// </summary>
    private RaycastHit hit;
    private LayerMask HitMask;
    /// <summary>
    /// True while something follows the pointer. ImageBeginDrag sets it for copies, and the press
    /// handlers set it for Obj_DanFengGuan. The release block clears it after handling the drop.
    /// </summary>
    private bool IsClickImage = false;
    private GameObject Obj_DeskTop;
    public GameObject FollowMoveObj;
    private GameObject Cylinder_DengPao;
    private GameObject LuoSiFollowObj;
    /// <summary>
    /// LuoSiIsMove means a screw animation is running. LuoSiIsMoveMid means the screw has passed
    /// LuoSiMoveEndPos and is in the slow, turning stage. Both are cleared together whenever the
    /// animation ends or is cut short.
    /// </summary>
    private bool LuoSiIsMove;
    private bool LuoSiIsMoveMid;
    private GameObject LuoSi_ShuangFeng30;
    private GameObject LuoSi_ShuangFeng25;
    private GameObject LuoSi_ShuangFeng20;
    private GameObject LuoSi_DanFengGuan;
    private GameObject LuoSi_CeLiangTou;
    private GameObject LuoSi_GuanChaTong;
    private GameObject LuoSi_JiaChangGuan;
    private GameObject XiaoLuoSi_JiaChangGuan;
    private GameObject XiaoLuoSi_GuanChaTong;
    /// <summary>
    /// Set when the fitted Obj_DanFengGuan itself is dragged rather than a copy. The follow code
    /// then moves the part directly and the release switch is skipped. The tube is snapped to its
    /// marker only if it is dropped within 0.1.
    /// </summary>
    private bool IsDragedDanFengGuan;
    public GameObject CanvasShow;
    public GameObject CanvasShowVR;
    public GameObject CanvasShowInMBL;
    private GameObject TiaoWenPerfab;
    private GameObject TiaoWenPerfabVR;
    private GameObject TiaoWenPerfabParent;
    private GameObject MainCamera;
    public List<GameObject> ListImage;
    public List<GameObject> ListImageVR;
    private GameObject Obj_KaZuo;
    private GameObject Obj_TiaoJieXuanNiu;
    private GameObject XuanNiuMoveCube;
    private GameObject MoveCeLiangTou;
    /// <summary>
    /// Last slider value already applied to the knob. Both slider handlers turn the knob by the
    /// difference from this value and then store the new value here, so each change is applied
    /// once.
    /// </summary>
    private float DownSliderValue;
    public Slider SliderXuanNiu;
    public Slider SliderXuanNiuVR;
    public Image Panel;
    public Image PanelVR;
    /// <summary>
    /// OffestPos is the drag handle's vertical travel for one frame, and OffestValue is the slider
    /// change for one handler call. Neither is read outside the method that sets it.
    /// </summary>
    private float OffestPos;
    private float OffestValue;
    /// <summary>
    /// Power state flipped by OpenOffCtrl. YiQiIsWell returns false while it is off, and
    /// CreateGanSheTiaoWen calls OpenOffCtrl to switch it on first.
    /// </summary>
    public bool DianYuanOnOffIsOpen;
    private Light LightDengPao;
    private GameObject DianYuanAnNiu;
    private GameObject DianYuanZhiShiDeng;
    private GameObject ZhiShiDengLight;
    public Slider OpenSlider;
    public Slider OpenSliderVR;
    public GameObject gangzhichi1M;
    private GameObject Obj_MaoBoLi;
    private GameObject Obj_MaoBoLiX;
    private GameObject Obj_ShuangFengCylinder;
    public TCControler RuleTC;
    /// <summary>
    /// Per-colour factors. ReturnJianJu multiplies them by slit-dependent constants and
    /// ReturnScaleX divides them by slit widths to size the fringe pattern.
    /// </summary>
    private float BoChangRed;
    private float BoChangGreen;
    private float BoChangBlue;
    /// <summary>
    /// Right controller object. It is taken from ShowLine.VRcontroller_obj on first use in VR mode
    /// and reused after that.
    /// </summary>
    private GameObject ControllerRight;
    public Scrollbar ScrollbarTable;
    public Image imageScrollbarHorizontal;
    /// <summary>
    /// Set by ScrollbarTableOnValueChange while the table scrollbar is being scrolled. This stops
    /// Update from turning off the scrollbar's raycast target for the rest of that press. It is
    /// cleared when the mouse state returns to 0.
    /// </summary>
    private bool IsScrollbarTableOnValueChange;
    /// <summary>
    /// Edge detectors built on Lab3D.mouseState. IsFirstFrameUp is armed while the state is 1 and
    /// consumed by the first frame at 0, so the release block runs once per press. IsFirstFrameDown
    /// is armed at 0 and consumed by the first VR press frame.
    /// </summary>
    private bool IsFirstFrameUp;
    private bool IsFirstFrameDown;
    /// <summary>
    /// Echo guards for the two mirrored slider handlers. Each is set by the handler that runs first
    /// and blocks the other one, and both are cleared when the mouse state is 0.
    /// </summary>
    private bool IsSliderValueChange;
    private bool IsSliderVrValueChange;

    public Text restart;


    public Text vrrestart;
    public Text xueShengDianYuanText;
    public Text vrxueShengDianYuanText;
    public Text biaoGeBiaoTiText;
    public Text biaoGeShuangFengJianJuText;
    public Text biaoGeFengDaoPingText;
    public Text biaoGeGuangYuanText;
    public Text biaoGeRedText;
    public Text biaoGeLvText;
    public Text biaoGeLanText;
    public Text biaoGeJiLuText;
    public Text biaoGeQingKongText;
    public Text fenBu1;
    public Text vrfenBu1;
    public Text fenBu2;
    public Text vrfenBu2;
    public Text topCeLiangTou;
    public Text topZheGuangTong;
    public Text topTuTouJing;
    public Text topJiaChangGuan;
    public Text topDanFengGuan;
    public Text topGuanChaTong;
    public Text topDanFeng;
    public Text topShuangFeng3;
    public Text topShuangFeng25;
    public Text topShuangFeng2;
    public Text topRed;
    public Text topGreen;
    public Text topBlue;
    public Text topRule;
    public Text kongZhiTx;
    public Text vrkongZhiTx;
    public Transform fenBu;
    public Transform vrfenBu;
    public TextMesh jiaoJuTx;
    // 切换语言
    public void ChangeLanguage()
    {
        // Each label's text is looked up in Lab3D.languagesDic by a fixed key, and the two
        // table-heading labels get a trailing newline. Start calls this before anything else, and
        // it can be called again to relabel the interface.
        biaoGeJiLuText.text = Lab3D.languagesDic["实验记录"];
        restart.text = Lab3D.languagesDic["重启"];
        vrrestart.text = Lab3D.languagesDic["重启"];
        biaoGeRedText.text = Lab3D.languagesDic["红"];
        biaoGeLvText.text = Lab3D.languagesDic["绿"];
        biaoGeQingKongText.text = Lab3D.languagesDic["警告"];
        xueShengDianYuanText.text = Lab3D.languagesDic["学生电源"];
        vrxueShengDianYuanText.text = Lab3D.languagesDic["学生电源"];
        biaoGeBiaoTiText.text = Lab3D.languagesDic["示波器认识实验"];
        biaoGeLanText.text = Lab3D.languagesDic["蓝"];
        biaoGeShuangFengJianJuText.text = Lab3D.languagesDic["左手定则"] + "\n";
        biaoGeFengDaoPingText.text = Lab3D.languagesDic["楞次定律"] + "\n";
        biaoGeGuangYuanText.text = Lab3D.languagesDic["中点寻找"];
    }
    /// <summary>
    /// Start sets up the camera and scene names in Lab3D, then caches every part, marker, screw,
    /// display and slider by name. Transform.Find returns null for an unknown name and the chained
    /// .gameObject then throws, so each string must match an object in the scene. BuZhouOne is
    /// called only after all lookups are complete.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        // The camera position, look-at point and background colour are stored as preset 1 on
        // Lab3D.labScene. iniTCamrea is then called with that same index for the main camera.
        Lab3D.labScene.initCameraPosition1 = new UnityEngine.Vector3(-0.13f, 0.29f, -0.85f);
        Lab3D.labScene.initLookAtPosition1 = new UnityEngine.Vector3(-0.13f, 0.25f, 0.0f);
        Lab3D.labScene.backGroundColor1 = new UnityEngine.Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_092";
        Lab3D.currentSceneTitleName = "双缝干涉实验";
        Lab3D.currentSceneNotesName = "双缝干涉实验.pdf";
        Lab3D.titleNamePY = "shuangfengganshe";

        // The apparatus root is found globally. The parts below are searched with Transform.Find,
        // which without a path separator looks only at direct children, so each one must sit
        // directly under this root or under the parent named in its call.
        Obj_ShuangFengGanSheShiYanQi = GameObject.Find("双缝干涉实验器");
        Obj_DengPao = Obj_ShuangFengGanSheShiYanQi.transform.Find("遮光罩灯").gameObject;
        Obj_ZheGuangTong = Obj_ShuangFengGanSheShiYanQi.transform.Find("遮光筒黑色").gameObject;
        Obj_TuTouJing = Obj_ShuangFengGanSheShiYanQi.transform.Find("凸透镜黑色").gameObject;
        Obj_JiaChangGuan = Obj_ShuangFengGanSheShiYanQi.transform.Find("加长管黑色").gameObject;
        Obj_DanFeng = Obj_ShuangFengGanSheShiYanQi.transform.Find("单缝黑色").gameObject;
        Obj_DanFengGuan = Obj_ShuangFengGanSheShiYanQi.transform.Find("单缝管黑色").gameObject;
        Obj_ShuangFeng30mm = Obj_ShuangFengGanSheShiYanQi.transform.Find("若8毫米双缝黑色").gameObject;
        Obj_ShuangFeng25mm = Obj_ShuangFengGanSheShiYanQi.transform.Find("若58毫米双缝黑色").gameObject;
        Obj_ShuangFeng20mm = Obj_ShuangFengGanSheShiYanQi.transform.Find("若5毫米双缝黑色").gameObject;
        Obj_LvSePianHong = Obj_ShuangFengGanSheShiYanQi.transform.Find("滤色片红色").gameObject;
        Obj_LvSePianLv = Obj_ShuangFengGanSheShiYanQi.transform.Find("黑滤色片绿色").gameObject;
        Obj_LvSePianLan = Obj_ShuangFengGanSheShiYanQi.transform.Find("滤色片蓝色").gameObject;
        Obj_GuanChaTong = Obj_ShuangFengGanSheShiYanQi.transform.Find("观察筒1").gameObject;
        Obj_CeLiangTou = Obj_ShuangFengGanSheShiYanQi.transform.Find("看座").gameObject;
        Obj_ZheGuangTongX = Obj_ShuangFengGanSheShiYanQi.transform.Find("遮光筒黑色X").gameObject;
        Obj_ZhiJiaOne = Obj_ShuangFengGanSheShiYanQi.transform.Find("支架一").gameObject;
        Obj_ZhiJiaTwo = Obj_ShuangFengGanSheShiYanQi.transform.Find("支架二").gameObject;
        Obj_DengPaoXuXian = Obj_DengPao.transform.Find("定位圆柱体黑色").gameObject;
        Obj_TuTouJingX = Obj_ShuangFengGanSheShiYanQi.transform.Find("凸透镜黑色X").gameObject;
        Obj_ShuangFengX = Obj_ShuangFengGanSheShiYanQi.transform.Find("双缝X").gameObject;
        Obj_DanFengGuanX = Obj_ShuangFengGanSheShiYanQi.transform.Find("单缝管X").gameObject;
        Obj_LvSePianX = Obj_ShuangFengGanSheShiYanQi.transform.Find("滤色片X").gameObject;
        Obj_CeLiangTouX = Obj_ShuangFengGanSheShiYanQi.transform.Find("测量头X").gameObject;
        Obj_GuanChaTongX = Obj_ShuangFengGanSheShiYanQi.transform.Find("观察筒X").gameObject;
        Obj_DanFengX = Obj_ShuangFengGanSheShiYanQi.transform.Find("单缝X").gameObject;
        Obj_JiaChangGuanX = Obj_ShuangFengGanSheShiYanQi.transform.Find("加长管X").gameObject;
        // Unlike its siblings, this marker is searched under Obj_ZheGuangTong, and
        // Obj_TuTouJingNewText is searched under Obj_TuTouJing, so both move with those parts.
        Obj_ZheGuangTongXX = Obj_ZheGuangTong.transform.Find("遮光筒黑色XX").gameObject;
        Obj_TuTouJingNewText = Obj_TuTouJing.transform.Find("凸透镜文字").gameObject;
        Obj_RuleX = Obj_ShuangFengGanSheShiYanQi.transform.Find("钢直尺1MX").gameObject;
        // LuoSiFollowObj starts from a global Find. Update reads it only while LuoSiIsMove is
        // true, and only LuoSiMoveCtrl sets that flag after replacing this reference with the
        // screw being animated.
        LuoSiFollowObj = GameObject.Find("XXXXXXXXXX");
        // The screws are children of their parts, so they move with them. LuoSiMoveCtrl offsets
        // each screw from its current position, so each drop starts the animation from wherever
        // that screw rests at that moment.
        LuoSi_ShuangFeng30 = Obj_ShuangFeng30mm.transform.Find("螺丝").gameObject;
        LuoSi_ShuangFeng25 = Obj_ShuangFeng25mm.transform.Find("螺丝").gameObject;
        LuoSi_ShuangFeng20 = Obj_ShuangFeng20mm.transform.Find("螺丝").gameObject;
        LuoSi_DanFengGuan = Obj_DanFengGuan.transform.Find("单缝管螺丝").gameObject;
        LuoSi_CeLiangTou = Obj_CeLiangTou.transform.Find("测量头螺母").gameObject;
        LuoSi_GuanChaTong = Obj_GuanChaTong.transform.Find("钢直尺1M").gameObject;
        LuoSi_JiaChangGuan = Obj_JiaChangGuan.transform.Find("加长管螺丝").gameObject;
        XiaoLuoSi_JiaChangGuan = Obj_JiaChangGuan.transform.Find("整图").gameObject;
        XiaoLuoSi_GuanChaTong = Obj_GuanChaTong.transform.Find("钢直尺11M").gameObject;
        // This is the same child as Obj_DengPaoXuXian, so both fields reference one object. This
        // field is used to show and hide it, and the other supplies the reference height for
        // levelling.
        Cylinder_DengPao = Obj_DengPao.transform.Find("定位圆柱体黑色").gameObject;

        // These public fields are overwritten here with objects found by name, so any values set
        // before Start are replaced.
        CanvasShow = GameObject.Find("CanvasShow").transform.Find("显示").gameObject;
        CanvasShowVR = GameObject.Find("CanvasShowVR").transform.Find("显示").gameObject;
        CanvasShowInMBL = Obj_CeLiangTou.transform.Find("毛玻璃").gameObject;
        TiaoWenPerfabParent = GameObject.Find("CanvasShow").transform.Find("条纹").gameObject;
        TiaoWenPerfab = TiaoWenPerfabParent.transform.Find("调焦白色").gameObject;
        // Unlike the desktop prefab, the VR fringe image sits directly under CanvasShowVR. Both
        // get the same scale and colour in CreateGanSheTiaoWen.
        TiaoWenPerfabVR = GameObject.Find("CanvasShowVR").transform.Find("测距头调焦图").gameObject;
        MainCamera = GameObject.Find("Main Camera");
        Obj_KaZuo = Obj_CeLiangTou.transform.Find("塑料片_2043calculateLength1new").gameObject;
        Obj_TiaoJieXuanNiu = Obj_KaZuo.transform.Find("XJG_旋纽_0.643节距").gameObject;
        XuanNiuMoveCube = GameObject.Find("屏幕_92_new").gameObject;
        // The desktop and VR sliders share one name and are told apart only by the canvas they are
        // searched under.
        SliderXuanNiu = GameObject.Find("CanvasShow").transform.Find("拖动屏幕进行测量光程差").GetComponent<Slider>();
        SliderXuanNiuVR = GameObject.Find("CanvasShowVR").transform.Find("拖动屏幕进行测量光程差").GetComponent<Slider>();
        Panel = GameObject.Find("CanvasShow").transform.Find("Panel").GetComponent<Image>();
        PanelVR = GameObject.Find("CanvasShowVR").transform.Find("Panel").GetComponent<Image>();
        MoveCeLiangTou = Obj_CeLiangTou.transform.Find("测量头").gameObject;
        // Seeding DownSliderValue with the slider's starting value makes the first value change
        // turn the knob only by the amount actually moved.
        DownSliderValue = SliderXuanNiu.value;

        DianYuanAnNiu = GameObject.Find("电源").transform.Find("电源按钮").gameObject;
        DianYuanZhiShiDeng = GameObject.Find("电源").transform.Find("电源指示灯").gameObject;
        DianYuanZhiShiDeng.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");
        // GetChild(0) needs the indicator to have at least one child. OpenOffCtrl switches that
        // child on and off with the power.
        ZhiShiDengLight = DianYuanZhiShiDeng.transform.GetChild(0).gameObject;
        LightDengPao = Obj_DengPao.GetComponent<Light>();
        // Only knob-layer and mouse-facing-layer colliders take part in click raycasts.
        HitMask = 1 << LayerMask.NameToLayer(Instance092.XuanNiu) | 1 << LayerMask.NameToLayer(Instance092.ThisFaceToMouse);
        // OpenSlider and OpenSliderVR display the power state as 0 or 1. OpenOffCtrl writes them.
        OpenSlider = GameObject.Find("CanvasShow").transform.Find("滑动条").GetComponent<Slider>();
        OpenSliderVR = GameObject.Find("CanvasShowVR").transform.Find("滑动条").GetComponent<Slider>();
        gangzhichi1M = Obj_ShuangFengGanSheShiYanQi.transform.Find("钢直尺").gameObject;
        RuleTC = gangzhichi1M.GetComponent<TCControler>();

        // These two are searched under the measuring-head marker Obj_CeLiangTouX.
        // MeasureSetObjActive always sets them to opposite states.
        Obj_MaoBoLi = Obj_CeLiangTouX.transform.Find("激光器捏子_事件2053331").gameObject;
        Obj_MaoBoLiX = Obj_CeLiangTouX.transform.Find("XXX_衍射屏-1.0节距").gameObject;
        // This cylinder belongs to Obj_ShuangFeng25mm. It is shown when MeasureSetObjActive hides
        // the parts, and SetObjActive hides it.
        Obj_ShuangFengCylinder = Obj_ShuangFeng25mm.transform.Find("定位圆柱体黑色").gameObject;
        Obj_DeskTop = GameObject.Find("桌面");
        Instance092.instance.BuZhouOne();
    }

    /// <summary>
    /// Update handles input in a fixed order each frame. It moves the dragged object, processes a
    /// press from the mouse or VR trigger, and handles a release once. It then steps the screw
    /// animation, turns the knob from the drag handle, and resets the per-press flags. The release
    /// code reads positions set by the follow step earlier in the same frame.
    /// </summary>
    void Update()
    {
        // 拖拽物跟随
        if (IsClickImage)
        {
            // In VR the drag follows the right controller ray. The controller is fetched lazily
            // because it may not exist when the scene starts.
            if (CameraMain_S.IsChange)
            {
                if (ControllerRight == null)
                {
                    ControllerRight = ShowLine.VRcontroller_obj;
                }
                ray = new Ray(ControllerRight.transform.position, ControllerRight.transform.forward);
            }
            else
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            // Dragged items follow the point where the ray hits the desk layer, which is why the
            // desk is enabled while dragging. If the ray misses, hit keeps its previous value and
            // the object stays put.
            RaycastHit newHit;
            if (Physics.Raycast(ray, out newHit, Mathf.Infinity, 1 << LayerMask.NameToLayer("桌面")))
            {
                hit = newHit;
            }
            // Only one object follows at a time. The fitted tube itself follows when
            // IsDragedDanFengGuan is set. Otherwise the copy in FollowMoveObj follows, which
            // ImageBeginDrag must have created.
            if (IsDragedDanFengGuan)
            {
                Obj_DanFengGuan.transform.position = hit.point;
            }
            else
            {
                FollowMoveObj.transform.position = hit.point;
            }
        }

        //鼠标按下
        if (Input.GetMouseButtonDown(0))
        {
            // The mouse path and the VR trigger path below make identical hit checks. Keep them in
            // step when editing either one.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Clicks use a range of 100 and HitMask, so only colliders on the two layers combined
            // in Start can be pressed. Each name test below is checked separately against the same
            // hit.
            if (Physics.Raycast(ray, out hit, 100, HitMask))
            {
                // The tube can be picked up only during step seven, and not while another drag is
                // in progress. The displays are hidden because lifting the tube breaks the exact
                // position check in YiQiIsWell. The desk is enabled so the follow raycast has
                // something to hit.
                if (hit.collider.name == "单缝管" && !IsClickImage && Instance092.instance.Bool_BuZhouSeven)
                {
                    IsClickImage = true;
                    IsDragedDanFengGuan = true;
                    Lab3D.isMouseCtrlButton = true;
                    CanvasShow.SetActive(false);
                    CanvasShowVR.SetActive(false);
                    CanvasShowInMBL.SetActive(false);
                    Obj_DeskTop.SetActive(true);
                }
                // The handle's position at press becomes the reference for the knob drag further
                // down. From then on, only vertical movement since this point is added.
                if (hit.collider.name == "屏幕_92_new")
                {
                    DownPosition = hit.collider.transform.position;
                }
                // Matched by name, so any collider in HitMask that shares the button's name
                // toggles the power.
                if (hit.collider.name == DianYuanAnNiu.name)
                {
                    OpenOffCtrl();
                }
                // Clicking Obj_ZheGuangTong during a screw animation finishes it at once. The
                // screw goes to its final point, any active small screw goes to its recorded
                // target, and both flags are cleared.
                if (hit.collider.name == Obj_ZheGuangTong.name && LuoSiIsMove)
                {
                    LuoSiFollowObj.transform.position = LuoSiMoveLastEndPos;
                    if (XiaoLuoSi_JiaChangGuan.activeSelf)
                    {
                        XiaoLuoSi_JiaChangGuan.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    if (XiaoLuoSi_GuanChaTong.activeSelf)
                    {
                        XiaoLuoSi_GuanChaTong.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    LuoSiIsMove = false;
                    LuoSiIsMoveMid = false;
                }
            }
        }

        //VR手柄按下
        if (CameraMain_S.IsChange && CameraMain_S.IsVR && Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            // Clearing IsFirstFrameDown makes the VR press run once. It cannot repeat until
            // Lab3D.mouseState has returned to 0, which re-arms it.
            IsFirstFrameDown = false;
            if (ControllerRight == null)
            {
                ControllerRight = ShowLine.VRcontroller_obj;
            }
            ray = new Ray(ControllerRight.transform.position, ControllerRight.transform.forward);
            if (Physics.Raycast(ray, out hit, 100, HitMask))
            {
                if (hit.collider.name == "单缝管" && !IsClickImage && Instance092.instance.Bool_BuZhouSeven)
                {
                    IsClickImage = true;
                    IsDragedDanFengGuan = true;
                    Lab3D.isMouseCtrlButton = true;
                    CanvasShow.SetActive(false);
                    CanvasShowVR.SetActive(false);
                    CanvasShowInMBL.SetActive(false);
                    Obj_DeskTop.SetActive(true);
                }
                if (hit.collider.name == "屏幕_92_new")
                {
                    DownPosition = hit.collider.transform.position;
                }
                if (hit.collider.name == DianYuanAnNiu.name)
                {
                    OpenOffCtrl();
                }
                if (hit.collider.name == Obj_ZheGuangTong.name && LuoSiIsMove)
                {
                    LuoSiFollowObj.transform.position = LuoSiMoveLastEndPos;
                    if (XiaoLuoSi_JiaChangGuan.activeSelf)
                    {
                        XiaoLuoSi_JiaChangGuan.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    if (XiaoLuoSi_GuanChaTong.activeSelf)
                    {
                        XiaoLuoSi_GuanChaTong.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    LuoSiIsMove = false;
                    LuoSiIsMoveMid = false;
                }
            }
        }

        //遮光罩
        if ((Obj_ZheGuangTong.layer == LayerMask.NameToLayer(Instance092.ThisFaceToMouse) ||
             Obj_TuTouJing.layer == LayerMask.NameToLayer(Instance092.ThisFaceToMouse)) && !Cylinder_DengPao.activeSelf)
        {
            // When either part is on the mouse-facing layer, Cylinder_DengPao is shown, the same
            // object whose height the levelling checks use. The release block hides it again after
            // resetting the layers.
            Cylinder_DengPao.SetActive(true);
        }

        //松开
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            // This block runs only on the first frame with mouseState 0 after a frame with state
            // 1, so a drop is processed once.
            IsFirstFrameUp = false;
            // Copies are resolved by name here, and a dragged tube skips this switch and is
            // handled further down. Names with no matching case only have their copy destroyed.
            if (IsClickImage && !IsDragedDanFengGuan)
            {
                // FollowMoveObj carries the source image's name, set in ImageBeginDrag, so these
                // case labels must match the image names.
                switch (FollowMoveObj.name)
                {
                    //遮光筒
                    case "遮光筒黑色XX":
                        // A dropped copy counts as placed only within 0.1 of its target. Either
                        // way the ghost marker is hidden, and the copy is destroyed after the
                        // switch.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ZheGuangTong.transform.position) <= 0.1)
                        {
                            // The tag marks the tube as placed but not yet level. The levelling
                            // block below runs in this same release and tests it immediately.
                            Obj_ZheGuangTong.SetActive(true);
                            Obj_ZheGuangTong.tag = "DeskTop";
                            Obj_ZheGuangTong.GetComponent<TCControler>().localPosition = Obj_ZheGuangTong.transform.localPosition;
                            Lab3D.UpdatePlayerAndPlayerControl();
                            // Reparenting the two brackets makes them move with the tube from now
                            // on. MeasureSetObjActive and SetObjActive(true) repeat this when
                            // rebuilding the bench.
                            Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform);
                            Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform);
                            // The guide step depends on order: the lens and tube together give
                            // step three, and the tube alone gives step two.
                            if (Obj_TuTouJing.activeSelf)
                            {
                                Instance092.instance.BuZhouThree();
                            }
                            else
                            {
                                Instance092.instance.BuZhouTwo();
                            }
                        }
                        Obj_ZheGuangTongX.SetActive(false);
                        break;
                    //凸透镜
                    case "凸透镜黑色":
                        // The lens drop mirrors the tube drop. Its text is restored, its tag marks
                        // it for levelling, and step three follows only if the tube is already
                        // fitted.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_TuTouJing.transform.position) <= 0.1)
                        {
                            Obj_TuTouJing.SetActive(true);
                            Obj_TuTouJingNewText.SetActive(true);
                            Obj_TuTouJing.GetComponent<TCControler>().localPosition = Obj_TuTouJing.transform.localPosition;
                            Obj_TuTouJing.tag = "DeskTop";
                            Lab3D.UpdatePlayerAndPlayerControl();
                            if (Obj_ZheGuangTong.activeSelf)
                            {
                                Instance092.instance.BuZhouThree();
                            }
                        }
                        Obj_TuTouJingX.SetActive(false);
                        break;
                    //双缝
                    case "双缝3":
                        // Each slit drop activates its part, advances to step four and starts that
                        // slit's screw with mode 0, which drives the screw downward.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ShuangFeng30mm.transform.position) <= 0.1)
                        {
                            Obj_ShuangFeng30mm.SetActive(true);
                            Instance092.instance.BuZhouFour();
                            LuoSiMoveCtrl(LuoSi_ShuangFeng30, 0);
                        }
                        Obj_ShuangFengX.SetActive(false);
                        // Changing the slit while the table is shown resizes and clears the
                        // recorded data, because the old readings belong to the other slit width.
                        if (Instance092.instance._DataCtrl092.Table.activeSelf)
                        {
                            Instance092.instance._DataCtrl092.ChangeSizeAndClearTable(true);
                        }
                        break;
                    case "双缝25":
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ShuangFeng25mm.transform.position) <= 0.1)
                        {
                            Obj_ShuangFeng25mm.SetActive(true);
                            Instance092.instance.BuZhouFour();
                            LuoSiMoveCtrl(LuoSi_ShuangFeng25, 0);
                        }
                        Obj_ShuangFengX.SetActive(false);
                        if (Instance092.instance._DataCtrl092.Table.activeSelf)
                        {
                            Instance092.instance._DataCtrl092.ChangeSizeAndClearTable(true);
                        }
                        break;
                    case "双缝2":
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ShuangFeng20mm.transform.position) <= 0.1)
                        {
                            Obj_ShuangFeng20mm.SetActive(true);
                            Instance092.instance.BuZhouFour();
                            LuoSiMoveCtrl(LuoSi_ShuangFeng20, 0);
                        }
                        Obj_ShuangFengX.SetActive(false);
                        if (Instance092.instance._DataCtrl092.Table.activeSelf)
                        {
                            Instance092.instance._DataCtrl092.ChangeSizeAndClearTable(true);
                        }
                        break;
                    //单缝管
                    case "单缝管":
                        // The tube is fitted only if some slit is active. Otherwise a prompt is
                        // shown and the part stays hidden. YiQiIsWell is checked either way, and
                        // it fails at once while the tube is still inactive.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_DanFengGuan.transform.position) <= 0.1)
                        {
                            if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng25mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                            {
                                Obj_DanFengGuan.SetActive(true);
                                // Mode 1 starts the tube's screw 0.03 below its rest and drives it
                                // up.
                                LuoSiMoveCtrl(LuoSi_DanFengGuan, 1);
                            }
                            else
                            {
                                TiShiAnZhuangShuangFeng();
                            }
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_DanFengGuanX.SetActive(false);
                        break;
                    //红
                    case "红色滤色片":
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_LvSePianHong.transform.position) <= 0.1)
                        {
                            // The red filter requires Obj_DanFeng to be active. The record indices
                            // are reset only when the filter is accepted.
                            if (Obj_DanFeng.activeSelf)
                            {
                                Obj_LvSePianHong.SetActive(true);
                                Instance092.instance.BuZhouFive();
                                // A new filter resets both record indices, so measurements start
                                // over for the new wavelength.
                                Instance092.instance._DataCtrl092.RecordIndexOne = 0;
                                Instance092.instance._DataCtrl092.RecordIndexTwo = 0;
                            }
                            else
                            {
                                TiShiAnZhuangDanFeng();
                            }
                            // The red filter is reparented to the slit tube even when it was
                            // refused, unlike green and blue. Green and blue instead leave the
                            // switch early when refused and are not reparented.
                            Obj_LvSePianHong.transform.SetParent(Obj_DanFengGuan.transform);
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_LvSePianX.SetActive(false);
                        break;
                    //绿
                    case "绿色滤色片":
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_LvSePianLv.transform.position) <= 0.1)
                        {
                            if (!Obj_DanFeng.activeSelf)
                            {
                                TiShiAnZhuangDanFeng();
                                Obj_LvSePianX.SetActive(false);
                                break;
                            }
                            Obj_LvSePianLv.SetActive(true);
                            Instance092.instance.BuZhouFive();
                            Instance092.instance._DataCtrl092.RecordIndexOne = 0;
                            Instance092.instance._DataCtrl092.RecordIndexTwo = 0;
                            Obj_LvSePianLv.transform.SetParent(Obj_DanFengGuan.transform);
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_LvSePianX.SetActive(false);
                        break;
                    //蓝
                    case "蓝色滤色片":
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_LvSePianLan.transform.position) <= 0.1)
                        {
                            if (!Obj_DanFeng.activeSelf)
                            {
                                TiShiAnZhuangDanFeng();
                                Obj_LvSePianX.SetActive(false);
                                break;
                            }
                            Obj_LvSePianLan.SetActive(true);
                            Instance092.instance.BuZhouFive();
                            Instance092.instance._DataCtrl092.RecordIndexOne = 0;
                            Instance092.instance._DataCtrl092.RecordIndexTwo = 0;
                            Obj_LvSePianLan.transform.SetParent(Obj_DanFengGuan.transform);
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_LvSePianX.SetActive(false);
                        break;
                    //测量头
                    case "测量头":
                        // Fitting the measuring head needs the extension tube first. Acceptance
                        // also shows both knob sliders and both panels, which MeasureSetObjActive
                        // also toggles.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_CeLiangTou.transform.position) <= 0.1)
                        {
                            if (Obj_JiaChangGuan.activeSelf)
                            {
                                Obj_CeLiangTou.SetActive(true);
                                LuoSiMoveCtrl(LuoSi_CeLiangTou, 1);
                                SliderXuanNiu.gameObject.SetActive(true);
                                SliderXuanNiuVR.gameObject.SetActive(true);
                                Panel.gameObject.SetActive(true);
                                PanelVR.gameObject.SetActive(true);
                            }
                            else
                            {
                                TiShiAnZhuangJiaChangGuan();
                            }
                        }
                        Obj_CeLiangTouX.SetActive(false);
                        break;
                    //观察筒
                    case "观察筒":
                        // This part needs the measuring head and advances to step six when
                        // accepted.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_GuanChaTong.transform.position) <= 0.1)
                        {
                            if (Obj_CeLiangTou.activeSelf)
                            {
                                Obj_GuanChaTong.SetActive(true);
                                LuoSiMoveCtrl(LuoSi_GuanChaTong, 1);
                                Instance092.instance.BuZhouSix();
                            }
                            else
                            {
                                TiShiAnZhuangCeLiangTou();
                            }
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_GuanChaTongX.SetActive(false);
                        break;
                    //单缝
                    case "单缝":
                        // Obj_DanFeng needs the tube first. It has no screw animation and calls no
                        // step method.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_DanFeng.transform.position) <= 0.1)
                        {
                            if (Obj_DanFengGuan.activeSelf)
                            {
                                Obj_DanFeng.SetActive(true);
                            }
                            else
                            {
                                TiShiAnZhuangDanFengTong();
                            }
                        }
                        Obj_DanFengX.SetActive(false);
                        break;
                    //加长管
                    case "加长管":
                        // The extension tube has no prerequisite and uses screw mode 2, which
                        // moves its screw along z instead of y.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_JiaChangGuan.transform.position) <= 0.1)
                        {
                            Obj_JiaChangGuan.SetActive(true);
                            LuoSiMoveCtrl(LuoSi_JiaChangGuan, 2);
                        }
                        Obj_JiaChangGuanX.SetActive(false);
                        break;
                    //直尺
                    case "尺子":
                        // The ruler is the one part tested against its marker Obj_RuleX rather
                        // than the fitted object. Accepting it only activates gangzhichi1M and
                        // calls no step method.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_RuleX.transform.position) <= 0.1)
                        {
                            gangzhichi1M.SetActive(true);
                        }
                        Obj_RuleX.SetActive(false);
                        break;
                }
            }

            //遮光筒调到水平
            if (Obj_ZheGuangTong.tag == "DeskTop")
            {
                // The shade tube counts as level when its height is within 0.006 of the lamp's
                // locating cylinder. It is then snapped to y = -0.0257, which is the value
                // YiQiIsWell requires.
                if (Mathf.Abs(Obj_DengPaoXuXian.transform.position.y - Obj_ZheGuangTong.transform.position.y) <= 0.006)
                {
                    Obj_ZheGuangTong.layer = LayerMask.NameToLayer(Instance092.XuanNiu);
                    Obj_ZheGuangTong.tag = "XuanNiu";
                    // The exact snap keeps the equality test in YiQiIsWell true.
                    Obj_ZheGuangTong.transform.localPosition = new Vector3(Obj_ZheGuangTong.transform.localPosition.x, -0.0257f, Obj_ZheGuangTong.transform.localPosition.z);
                    Lab3D.UpdatePlayerAndPlayerControl();
                    if (YiQiIsWell())
                    {
                        CreateGanSheTiaoWen();
                    }
                }
                if (!Cylinder_DengPao.activeSelf)
                {
                    Cylinder_DengPao.SetActive(true);
                }
            }
            //凸透镜调到水平
            if (Obj_TuTouJing.tag == "DeskTop")
            {
                // The lens pivot sits 0.0355 below the lamp axis. Its y plus that offset must fall
                // within 0.006 of the locating cylinder before it snaps to 0.2155.
                if (Mathf.Abs(Obj_DengPaoXuXian.transform.position.y - (Obj_TuTouJing.transform.position.y + 0.0355f)) <= 0.006)
                {
                    Obj_TuTouJing.layer = LayerMask.NameToLayer(Instance092.XuanNiu);
                    Obj_TuTouJing.tag = "XuanNiu";
                    Obj_TuTouJing.transform.localPosition = new Vector3(Obj_TuTouJing.transform.localPosition.x, 0.2155f, Obj_TuTouJing.transform.localPosition.z);
                    Lab3D.UpdatePlayerAndPlayerControl();
                    if (YiQiIsWell())
                    {
                        CreateGanSheTiaoWen();
                    }
                }
            }
            //单缝管
            if (IsDragedDanFengGuan)
            {
                // A tube dropped within 0.1 is copied exactly onto its marker, which is what
                // YiQiIsWell's exact comparison needs. A tube dropped farther away stays where it
                // was released, and YiQiIsWell fails until the tube is moved back.
                if (Vector3.Distance(Obj_DanFengGuanX.transform.position, Obj_DanFengGuan.transform.position) <= 0.1)
                {
                    Obj_DanFengGuan.transform.position = Obj_DanFengGuanX.transform.position;
                    if (YiQiIsWell())
                    {
                        CreateGanSheTiaoWen();
                    }
                    // If the slit was changed during step seven, reseating the tube goes to step
                    // nine and the pending slit size is cleared. A slit size of 0 means nothing is
                    // pending.
                    if (Instance092.instance.Bool_BuZhouSeven && !Instance092.instance.Bool_BuZhouEight &&
                        Instance092.instance.RecordShuangFengSize != 0)
                    {
                        Instance092.instance.BuZhouNine();
                        Instance092.instance.RecordShuangFengSize = 0;
                    }
                }
                // This ends the slit-tube drag. FollowMoveObj is destroyed below regardless, which
                // is harmless when it is already null.
                IsDragedDanFengGuan = false;
            }

            // Every release ends with this check, so a release that leaves the bench incomplete,
            // misplaced, unpowered or unlevel hides all three displays.
            if (!YiQiIsWell())
            {
                CanvasShow.SetActive(false);
                CanvasShowVR.SetActive(false);
                CanvasShowInMBL.SetActive(false);
            }
            IsClickImage = false;
            Obj_DeskTop.SetActive(false);
            // Destroying the copy ends the drag, and the desk object is switched off again until
            // the next drag.
            Destroy(FollowMoveObj);
            // After every release, both parts return to the knob layer. Only a fresh drag can make
            // them mouse-facing again.
            Obj_ZheGuangTong.layer = LayerMask.NameToLayer(Instance092.XuanNiu);
            Obj_TuTouJing.layer = LayerMask.NameToLayer(Instance092.XuanNiu);
            Cylinder_DengPao.SetActive(false);
            // The invisible drag handle is re-centred on the knob after each release, so the next
            // screen drag starts from the knob.
            XuanNiuMoveCube.transform.position = Obj_TiaoJieXuanNiu.transform.position;
            // A ruler within 0.015 on x of the 0.25 slit snaps onto it.
            if (Mathf.Abs(Obj_ShuangFeng25mm.transform.position.x - gangzhichi1M.transform.position.x) <= 0.015)
            {
                gangzhichi1M.transform.position = new Vector3(Obj_ShuangFeng25mm.transform.position.x,
                    gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
            }
        }

        // 螺母
        if (LuoSiIsMove)
        {
            if (LuoSiIsMoveMid)
            {
                LuoSiFollowObj.transform.position = Vector3.MoveTowards(LuoSiFollowObj.transform.position,
                    LuoSiMoveLastEndPos, 0.00005f);
                LuoSiFollowObj.transform.localEulerAngles -= new Vector3(0, 0, 2f);
                if (XiaoLuoSi_JiaChangGuan.activeSelf && LuoSiFollowObj.name == "加长管螺丝")
                {
                    // A small screw creeps 0.00003 per frame back down its 0.003 lift. It
                    // therefore lands after 100 frames, before the main screw finishes its
                    // 120-frame slow stage.
                    XiaoLuoSi_JiaChangGuan.transform.position = Vector3.MoveTowards(XiaoLuoSi_JiaChangGuan.transform.position, XiaoLuoSiMoveEndPos, 0.00003f);
                }
                if (XiaoLuoSi_GuanChaTong.activeSelf && LuoSiFollowObj.name == "钢直尺1M")
                {
                    XiaoLuoSi_GuanChaTong.transform.position = Vector3.MoveTowards(XiaoLuoSi_GuanChaTong.transform.position, XiaoLuoSiMoveEndPos, 0.00003f);
                }
            }
            else
            {
                LuoSiFollowObj.transform.position = Vector3.MoveTowards(LuoSiFollowObj.transform.position,
                    LuoSiMoveEndPos, 0.0005f);
            }
            // The screw moves in two stages. First it moves 0.0005 per frame to the point 0.024
            // along its travel. Then it spins 2 degrees per frame while creeping 0.00005 per frame
            // to the last 0.006. That second stage takes 120 frames, during which it turns 240
            // degrees.
            if (LuoSiFollowObj.transform.position == LuoSiMoveEndPos)
            {
                // MoveTowards returns the target itself once it is within one step, so these
                // comparisons do become true. This one holds for a single frame, because the next
                // slow step moves the screw off LuoSiMoveEndPos, so the small screw is lifted only
                // once.
                LuoSiIsMoveMid = true;
                // Only the two screws named here have a small screw. The others go straight into
                // the slow stage.
                if (LuoSiFollowObj.name == "加长管螺丝")
                {
                    // The small screw's current position is recorded as its target before it is
                    // lifted 0.003, so the slow stage lowers it back onto that spot.
                    XiaoLuoSiMoveEndPos = XiaoLuoSi_JiaChangGuan.transform.position;
                    XiaoLuoSi_JiaChangGuan.transform.position += new Vector3(0, 0.003f, 0);
                    XiaoLuoSi_JiaChangGuan.SetActive(true);
                }
                if (LuoSiFollowObj.name == "钢直尺1M")
                {
                    XiaoLuoSiMoveEndPos = XiaoLuoSi_GuanChaTong.transform.position;
                    XiaoLuoSi_GuanChaTong.transform.position += new Vector3(0, 0.003f, 0);
                    XiaoLuoSi_GuanChaTong.SetActive(true);
                }
            }
            // Once the final point is reached, the animation stops. Clicking the shade tube or
            // starting a new screw jumps to this same end state.
            if (LuoSiFollowObj.transform.position == LuoSiMoveLastEndPos)
            {
                LuoSiIsMove = false;
                LuoSiIsMoveMid = false;
            }
        }

        //拖动屏幕旋钮
        if (Lab3D.mouseState == 1 && XuanNiuMoveCube.layer == LayerMask.NameToLayer(Instance092.ThisFaceToMouse))
        {
            // OffestPos is the handle's vertical movement since the press or since the previous
            // frame.
            OffestPos = XuanNiuMoveCube.transform.position.y - DownPosition.y;
            // The drag offset is scaled by 10000, cast to int and then integer-divided by 10, so
            // the slider moves only in whole steps. For example, 0.00237 becomes 23, then 2.
            // Movements under 0.001 add nothing, and negative offsets truncate toward zero.
            SliderXuanNiu.value += (int)(OffestPos * 10000f) / 10;
            // Re-basing the reference position every frame makes each frame add only its own
            // delta. Without it the same offset would be added again every frame.
            DownPosition = XuanNiuMoveCube.transform.position;
        }

        if (Lab3D.mouseState == 0)
        {
            // State 0 re-arms the VR press detector and clears the per-press flags, so the next
            // press starts fresh.
            IsFirstFrameDown = true;
            IsScrollbarTableOnValueChange = false;
            IsSliderValueChange = false;
            IsSliderVrValueChange = false;
            // The table scrollbar's raycast is turned off while the mouse is held, unless the
            // scrollbar itself is being scrolled, and turned back on at release. This keeps drags
            // from being captured by it.
            if (!imageScrollbarHorizontal.raycastTarget)
            {
                imageScrollbarHorizontal.raycastTarget = true;
            }
        }

        if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
            {
                // Arming IsFirstFrameUp here lets the release block run on the next frame whose
                // state is 0.
                IsFirstFrameUp = true;
            }
            if (!IsScrollbarTableOnValueChange && imageScrollbarHorizontal.raycastTarget)
            {
                imageScrollbarHorizontal.raycastTarget = false;
            }
        }
    }
    // 导轨单位
    private float ReturnJianJu()
    {
        // The constants appear to follow 1 / slit width. For example, 2828 * 0.25 ≈ 707 and 3535 *
        // 0.2 = 707, while the 0.3 value gives 2356.6665 * 0.3 ≈ 707. The first slit found wins,
        // and 0 is returned when no slit or filter is active.
        if (Obj_ShuangFeng20mm.activeSelf)
        {
            // Within one slit, red is tested before green and blue. If more than one filter were
            // active, red would be used.
            if (Obj_LvSePianHong.activeSelf)
            {
                return 3535f * BoChangRed;
            }
            if (Obj_LvSePianLv.activeSelf)
            {
                return 3535f * BoChangGreen;
            }
            if (Obj_LvSePianLan.activeSelf)
            {
                return 3535f * BoChangBlue;
            }
        }
        if (Obj_ShuangFeng25mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return 2828f * BoChangRed;
            }
            if (Obj_LvSePianLv.activeSelf)
            {
                return 2828f * BoChangGreen;
            }
            if (Obj_LvSePianLan.activeSelf)
            {
                return 2828f * BoChangBlue;
            }
        }
        if (Obj_ShuangFeng30mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return 2356.6665f * BoChangRed;
            }
            if (Obj_LvSePianLv.activeSelf)
            {
                return 2356.6665f * BoChangGreen;
            }
            if (Obj_LvSePianLan.activeSelf)
            {
                return 2356.6665f * BoChangBlue;
            }
        }
        // Zero gives CreateGanSheTiaoWen a spacing of 0.
        return 0;
    }
    // 导轨单位XY
    private float ReturnScaleX()
    {
        // Returns the active colour factor divided by the active slit width value. For the same
        // factor f, the 0.2 slit gives 5f, 0.25 gives 4f and 0.3 gives about 3.33f, so narrower
        // slits stretch the fringe images more. The test order matches ReturnJianJu. If nothing
        // matches, 0 is returned, which gives the images zero width.
        if (Obj_ShuangFeng20mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return BoChangRed / 0.2f;
            }
            if (Obj_LvSePianLv.activeSelf)
            {
                return BoChangGreen / 0.2f;
            }
            if (Obj_LvSePianLan.activeSelf)
            {
                return BoChangBlue / 0.2f;
            }
        }
        if (Obj_ShuangFeng25mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return BoChangRed / 0.25f;
            }
            if (Obj_LvSePianLv.activeSelf)
            {
                return BoChangGreen / 0.25f;
            }
            if (Obj_LvSePianLan.activeSelf)
            {
                return BoChangBlue / 0.25f;
            }
        }
        if (Obj_ShuangFeng30mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return BoChangRed / 0.3f;
            }
            if (Obj_LvSePianLv.activeSelf)
            {
                return BoChangGreen / 0.3f;
            }
            if (Obj_LvSePianLan.activeSelf)
            {
                return BoChangBlue / 0.3f;
            }
        }
        return 0;
    }
    //滚动条值变化
    public void ScrollbarTableOnValueChange()
    {
        // Marks the table scrollbar as in use for the rest of the current press. Update reads the
        // flag before turning the scrollbar's raycast target off, and clears it at mouseState 0.
        IsScrollbarTableOnValueChange = true;
    }
    //原本的图片的鼠标按下
    public void ImagePointerDown()
    {
        // Sets Lab3D.isMouseCtrlButton, the same flag the tube press sets when its drag begins.
        Lab3D.isMouseCtrlButton = true;
    }
    //滑动条值变化
    public void XuanXiuSliderValueChange()
    {
        // The two sliders mirror each other. The value copy at the end of each handler fires the
        // other handler, and these flags stop that echo from rotating the knob a second time. The
        // flags are cleared in Update only while the mouse state is 0.
        if (IsSliderVrValueChange)
        {
            return;
        }
        IsSliderValueChange = true;
        // For example, with DownSliderValue at 65 and the slider moved to 68, OffestValue is 3.
        // The knob gains 30 degrees about y, and the head moves to 0.0154 * 68 / 100 - 0.01, about
        // 0.00047.
        OffestValue = SliderXuanNiu.value - DownSliderValue;
        // The knob turns 10 degrees per slider unit of change since the last value. It is
        // incremental, so DownSliderValue must be updated after every change or the rotation would
        // accumulate twice.
        Obj_TiaoJieXuanNiu.transform.localEulerAngles = Obj_TiaoJieXuanNiu.transform.localEulerAngles +
                                                                new Vector3(0, OffestValue * 10, 0);
        // The measuring head travels linearly with the slider: y = 0.0154 * value / 100 - 0.01. A
        // value of 0 gives -0.01, 100 gives 0.0054, and the reset value 65 gives about 0.00001.
        MoveCeLiangTou.transform.localPosition = new Vector3(0, 0.0154f * SliderXuanNiu.value / 100 - 0.01f, 0);
        DownSliderValue = SliderXuanNiu.value;
        // This copy triggers XuanXiuVRSliderValueChange, which returns early because
        // IsSliderValueChange is already set.
        SliderXuanNiuVR.value = SliderXuanNiu.value;
    }
    //VR滑动条值变化
    public void XuanXiuVRSliderValueChange()
    {
        if (IsSliderValueChange)
        {
            return;
        }
        IsSliderVrValueChange = true;
        // Mirror of XuanXiuSliderValueChange for the VR slider. Both share DownSliderValue, so
        // whichever handler runs keeps the other's next delta correct.
        OffestValue = SliderXuanNiuVR.value - DownSliderValue;
        Obj_TiaoJieXuanNiu.transform.localEulerAngles = Obj_TiaoJieXuanNiu.transform.localEulerAngles +
                                                                new Vector3(0, OffestValue * 10, 0);
        MoveCeLiangTou.transform.localPosition = new Vector3(0, 0.0154f * SliderXuanNiuVR.value / 100 - 0.01f, 0);
        DownSliderValue = SliderXuanNiuVR.value;
        // This copy triggers XuanXiuSliderValueChange, which returns early because
        // IsSliderVrValueChange is set.
        SliderXuanNiu.value = SliderXuanNiuVR.value;
    }

    /// <summary>
    /// Steps the VR slider in VR mode and the desktop slider otherwise, by one unit. The handlers
    /// turn one unit into 10 degrees of knob rotation and 0.000154 of head travel.
    /// </summary>
    public void XuanXiuSliderValueAdd()
    {
        if (CameraMain_S.IsChange)
        {
            SliderXuanNiuVR.value += 1;
        }
        else
        {
            SliderXuanNiu.value += 1;
        }
    }
    /// <summary>
    /// Same as XuanXiuSliderValueAdd, but one unit down. A Unity slider clamps its value to its
    /// range, so repeated presses stop at the minimum.
    /// </summary>
    public void XuanXiuSliderValueDele()
    {
        if (CameraMain_S.IsChange)
        {
            SliderXuanNiuVR.value -= 1;
        }
        else
        {
            SliderXuanNiu.value -= 1;
        }

    }

    // 起点图片开始拖动
    public void ImageBeginDrag(GameObject CopyObj)
    {
        // The first drag also starts the experiment session.
        if (!Instance092.instance.IsStart)
        {
            Instance092.instance.CheckIsStart();
        }
        // In VR, a second drag cannot start while a copy is already following the controller.
        if (CameraMain_S.IsChange && Lab3D.mouseState == 1 && FollowMoveObj != null)
        {
            return;
        }

        #region 钢直尺
        // The ruler branch comes before the step-seven gate below, which would otherwise refuse
        // it. Nothing happens if gangzhichi1M is already visible.
        if (CopyObj.name == gangzhichi1M.name)
        {
            if (gangzhichi1M.activeSelf)
            {
                return;
            }
            // The ruler can only be dragged in step seven before step eight. Starting it hides the
            // assembled apparatus and shows the ghost markers.
            if (!Instance092.instance.Bool_BuZhouSeven || Instance092.instance.Bool_BuZhouEight)
            {
                return;
            }
            // The copy follows the pointer and is destroyed on release. MeasureSetObjActive(false)
            // then hides the fitted parts and shows their markers, and Obj_RuleX is shown
            // separately just after.
            FollowMoveObj = Instantiate(CopyObj);
            FollowMoveObj.name = CopyObj.name;
            FollowMoveObj.SetActive(true);
            MeasureSetObjActive(false);
            FollowMoveObj.transform.localEulerAngles = new Vector3(90, 180, 0);
            Obj_RuleX.SetActive(true);
            IsClickImage = true;
            Obj_DeskTop.SetActive(true);
            return;
        }
        #endregion

        // During step seven, before step eight, only the ruler may be dragged.
        if (Instance092.instance.Bool_BuZhouSeven && !Instance092.instance.Bool_BuZhouEight)
        {
            return;
        }
        // Tube parts cannot be taken while the slit tube is seated. Filters can only be dragged
        // once it is seated.
        if (CopyObj.name.Contains("保存螺丝相拟") && Obj_DanFengGuan.activeSelf &&
            Obj_DanFengGuan.transform.position == Obj_DanFengGuanX.transform.position)
        {
            TiShiQuXiaDanFengTong();
            return;
        }
        if (CopyObj.name.StartsWith("钢直尺11M") && Obj_DanFengGuan.activeSelf &&
            Obj_DanFengGuan.transform.position != Obj_DanFengGuanX.transform.position)
        {
            TiShiAnZhuangLvSePian();
            return;
        }

        #region 显示放置位置
        // Each case returns before any copy is made when its part is already fitted, so a fitted
        // part cannot be dragged again. Otherwise the case shows the part's marker and continues
        // to the copy step.
        switch (CopyObj.name)
        {
            case "遮光筒黑色XX":
                if (Obj_ZheGuangTong.activeSelf)
                {
                    return;
                }
                Obj_ZheGuangTongX.SetActive(true);
                break;
            case "凸透镜黑色":
                if (Obj_TuTouJing.activeSelf)
                {
                    return;
                }
                Obj_TuTouJingX.SetActive(true);
                break;
            case "双缝3":
                if (Obj_ShuangFeng30mm.activeSelf)
                {
                    return;
                }
                // Picking a different slit removes the fitted one. During step seven, the new
                // width is noted so reseating the tube can advance to step nine.
                if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng25mm.activeSelf)
                {
                    Obj_ShuangFeng20mm.SetActive(false);
                    Obj_ShuangFeng25mm.SetActive(false);
                    if (Instance092.instance.Bool_BuZhouSeven)
                    {
                        Instance092.instance.RecordShuangFengSize = 0.3f;
                    }
                }
                Obj_ShuangFengX.SetActive(true);
                break;
            case "双缝25":
                if (Obj_ShuangFeng25mm.activeSelf)
                {
                    return;
                }
                if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                {
                    Obj_ShuangFeng20mm.SetActive(false);
                    Obj_ShuangFeng30mm.SetActive(false);
                    if (Instance092.instance.Bool_BuZhouSeven)
                    {
                        Instance092.instance.RecordShuangFengSize = 0.25f;
                    }
                }
                Obj_ShuangFengX.SetActive(true);
                break;
            case "双缝2":
                if (Obj_ShuangFeng20mm.activeSelf)
                {
                    return;
                }
                if (Obj_ShuangFeng25mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                {
                    Obj_ShuangFeng25mm.SetActive(false);
                    Obj_ShuangFeng30mm.SetActive(false);
                    if (Instance092.instance.Bool_BuZhouSeven)
                    {
                        Instance092.instance.RecordShuangFengSize = 0.2f;
                    }
                }
                Obj_ShuangFengX.SetActive(true);
                break;
            case "单缝管":
                if (Obj_DanFengGuan.activeSelf)
                {
                    return;
                }
                Obj_DanFengGuanX.SetActive(true);
                break;
            case "红色滤色片":
                if (Obj_LvSePianHong.activeSelf)
                {
                    return;
                }
                Obj_LvSePianX.SetActive(true);
                break;
            case "绿色滤色片":
                if (Obj_LvSePianLv.activeSelf)
                {
                    return;
                }
                Obj_LvSePianX.SetActive(true);
                break;
            case "蓝色滤色片":
                if (Obj_LvSePianLan.activeSelf)
                {
                    return;
                }
                Obj_LvSePianX.SetActive(true);
                break;
            case "测量头":
                if (Obj_CeLiangTou.activeSelf)
                {
                    return;
                }
                Obj_CeLiangTouX.SetActive(true);
                break;
            case "观察筒":
                if (Obj_GuanChaTong.activeSelf)
                {
                    return;
                }
                Obj_GuanChaTongX.SetActive(true);
                break;
            case "单缝":
                if (Obj_DanFeng.activeSelf)
                {
                    return;
                }
                Obj_DanFengX.SetActive(true);
                break;
            //加长管
            case "加长管":
                if (Obj_JiaChangGuan.activeSelf)
                {
                    return;
                }
                Obj_JiaChangGuanX.SetActive(true);
                break;
        }
        #endregion

        #region 图片的拖拽
        // Filter drags spawn a copy of the matching scene filter and record its index as 1 for
        // red, 2 for green or 3 for blue. MeasureSetObjActive uses that index. All fitted filters
        // and the fringe displays are hidden while dragging.
        if (CopyObj.name.StartsWith("钢直尺11M"))
        {
            if (CopyObj.name == "红色滤色片")
            {
                FollowMoveObj = Instantiate(Obj_LvSePianHong);
                Instance092.instance.RecordLvSePianIndex = 1;
            }
            if (CopyObj.name == "绿色滤色片")
            {
                FollowMoveObj = Instantiate(Obj_LvSePianLv);
                Instance092.instance.RecordLvSePianIndex = 2;
            }
            if (CopyObj.name == "蓝色滤色片")
            {
                FollowMoveObj = Instantiate(Obj_LvSePianLan);
                Instance092.instance.RecordLvSePianIndex = 3;
            }
            Obj_LvSePianHong.SetActive(false);
            Obj_LvSePianLan.SetActive(false);
            Obj_LvSePianLv.SetActive(false);
            CanvasShow.SetActive(false);
            CanvasShowVR.SetActive(false);
            CanvasShowInMBL.SetActive(false);
        }
        else
        {
            // Other parts are copied from the image object itself. The lens text is hidden during
            // the drag and shown again only if the lens is accepted.
            FollowMoveObj = Instantiate(CopyObj);
            if (CopyObj.name == "凸透镜黑色")
            {
                Obj_TuTouJingNewText.SetActive(false);
            }
        }
        // Instantiate appends a clone suffix to the name, so the original name is restored here
        // for the release switch to match.
        FollowMoveObj.SetActive(true);
        FollowMoveObj.name = CopyObj.name;
        // Copies are rotated to match their mounting orientation on the bench. Most parts face y =
        // 180.
        if (FollowMoveObj.name == "测量头" || FollowMoveObj.name == "加长管")
        {
            FollowMoveObj.transform.localEulerAngles = new Vector3(270, 180, 0);
        }
        else if (FollowMoveObj.name.StartsWith("钢直尺11M") || FollowMoveObj.name == "单缝" ||
                 FollowMoveObj.name.Contains("保存螺丝相拟"))
        {
            FollowMoveObj.transform.localEulerAngles = new Vector3(90, 180, 0);
        }
        else
        {
            FollowMoveObj.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        // Setting IsClickImage hands control to Update, which moves the copy from the next frame
        // on, with the desk enabled as the surface it follows.
        IsClickImage = true;
        Obj_DeskTop.SetActive(true);
        #endregion
    }

    /// <summary>
    /// For example, with MoveState 0 and the screw resting at y = 0.100, it jumps to 0.130,
    /// LuoSiMoveEndPos is 0.106 and LuoSiMoveLastEndPos is 0.100. At 0.0005 per frame the fast
    /// stage takes 48 frames, then the slow stage takes 120, and the screw ends where it started.
    /// </summary>
    public void LuoSiMoveCtrl(GameObject LuoSi, float MoveState)
    {
        // Finish any screw still in motion before starting another, so an earlier screw or small
        // screw is never left halfway.
        if (LuoSiIsMove)
        {
            LuoSiFollowObj.transform.position = LuoSiMoveLastEndPos;
            if (XiaoLuoSi_JiaChangGuan.activeSelf)
            {
                XiaoLuoSi_JiaChangGuan.transform.position = XiaoLuoSiMoveEndPos;
            }
            if (XiaoLuoSi_GuanChaTong.activeSelf)
            {
                XiaoLuoSi_GuanChaTong.transform.position = XiaoLuoSiMoveEndPos;
            }
            LuoSiIsMove = false;
            LuoSiIsMoveMid = false;
        }
        // The screw is displaced from its current position, so calling this again for the same
        // screw needs it back at rest. The early finish above ensures that.
        LuoSi.SetActive(true);
        // MoveState 0 starts the screw 0.03 above its rest and drives it down. MoveState 1 starts
        // it 0.03 below and drives it up. Any other value offsets it along z. In each case the
        // first stage covers 0.024 and the slow second stage covers the remaining 0.006.
        if (MoveState == 0)
        {
            LuoSi.transform.position += new Vector3(0, 0.03f, 0);
            LuoSiMoveEndPos = LuoSi.transform.position - new Vector3(0, 0.024f, 0);
            LuoSiMoveLastEndPos = LuoSi.transform.position - new Vector3(0, 0.03f, 0);
        }
        else if (MoveState == 1)
        {
            LuoSi.transform.position -= new Vector3(0, 0.03f, 0);
            LuoSiMoveEndPos = LuoSi.transform.position + new Vector3(0, 0.024f, 0);
            LuoSiMoveLastEndPos = LuoSi.transform.position + new Vector3(0, 0.03f, 0);
        }
        else
        {
            LuoSi.transform.position -= new Vector3(0, 0, 0.03f);
            LuoSiMoveEndPos = LuoSi.transform.position + new Vector3(0, 0, 0.024f);
            LuoSiMoveLastEndPos = LuoSi.transform.position + new Vector3(0, 0, 0.03f);
        }
        LuoSiFollowObj = LuoSi;
        LuoSiIsMove = true;
    }

    /// <summary>
    /// Toggles the power. Switching on lights the indicator, tilts the switch to z = -20, enables
    /// the lamp light and sets both power sliders to 1. Switching off reverses each of those and
    /// hides the displays. If the session has not started yet, this call starts it.
    /// </summary>
    public void OpenOffCtrl()
    {
        if (Instance092.instance.IsStart == false)
        {
            Instance092.instance.CheckIsStart();
        }

        // Power on shows the pattern only if the apparatus passes YiQiIsWell. Power off always
        // hides all three displays.
        if (DianYuanOnOffIsOpen == false)
        {
            DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor("_ColorOne",
                new Color(0, 1, 0));
            ZhiShiDengLight.SetActive(true);
            DianYuanAnNiu.transform.localEulerAngles = new Vector3(0, 90, -20);
            LightDengPao.enabled = true;
            OpenSlider.value = 1;
            OpenSliderVR.value = 1;
            DianYuanOnOffIsOpen = true;
            // The displays are set active here after CreateGanSheTiaoWen has already done so. When
            // the check fails, the displays keep whatever state they had.
            if (YiQiIsWell())
            {
                CreateGanSheTiaoWen();
                CanvasShow.SetActive(true);
                CanvasShowVR.SetActive(true);
                CanvasShowInMBL.SetActive(true);
            }
        }
        else
        {
            DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor("_ColorOne",
                new Color(0, 0, 0));
            ZhiShiDengLight.SetActive(false);
            DianYuanAnNiu.transform.localEulerAngles = new Vector3(0, 90, 20);
            LightDengPao.enabled = false;
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            DianYuanOnOffIsOpen = false;
            CanvasShow.SetActive(false);
            CanvasShowVR.SetActive(false);
            CanvasShowInMBL.SetActive(false);
        }
    }

    /// <summary>
    /// Switches between the assembled bench (true) and the marker view (false). Fitted parts follow
    /// BoolActive and their markers take the opposite state. Positions, tags and bracket parents
    /// are reset the same way for both values. ImageBeginDrag calls this with false when the ruler
    /// drag starts.
    /// </summary>
    public void MeasureSetObjActive(bool BoolActive)
    {
        Obj_CeLiangTou.SetActive(BoolActive);
        Obj_DanFeng.SetActive(BoolActive);
        Obj_DanFengGuan.SetActive(BoolActive);
        Obj_GuanChaTong.SetActive(BoolActive);
        Obj_JiaChangGuan.SetActive(BoolActive);
        Obj_TuTouJing.SetActive(BoolActive);
        Obj_ZheGuangTongXX.SetActive(BoolActive);
        // Measuring mode always keeps the 0.25 slit and the shade tube visible, and always hides
        // the ruler, whatever BoolActive is.
        Obj_ShuangFeng25mm.SetActive(true);
        Obj_ZheGuangTong.SetActive(true);
        gangzhichi1M.SetActive(false);
        //滤色片
        if (Instance092.instance.RecordLvSePianIndex == 0 || Instance092.instance.RecordLvSePianIndex == 1)
        {
            // An index of 0 is treated as red, so before any filter has been dragged, the red
            // filter is the one restored.
            Obj_LvSePianHong.SetActive(BoolActive);
        }
        else if (Instance092.instance.RecordLvSePianIndex == 2)
        {
            Obj_LvSePianLv.SetActive(BoolActive);
        }
        else if (Instance092.instance.RecordLvSePianIndex == 3)
        {
            Obj_LvSePianLan.SetActive(BoolActive);
        }
        // Hiding also forces green and blue off and shows the data table.
        if (!BoolActive)
        {
            Obj_LvSePianLan.SetActive(BoolActive);
            Obj_LvSePianLv.SetActive(BoolActive);
            Instance092.instance._DataCtrl092.Table.SetActive(true);
        }
        Obj_CeLiangTouX.SetActive(!BoolActive);
        Obj_DanFengX.SetActive(!BoolActive);
        Obj_DanFengGuanX.SetActive(!BoolActive);
        Obj_GuanChaTongX.SetActive(!BoolActive);
        Obj_JiaChangGuanX.SetActive(!BoolActive);
        Obj_LvSePianX.SetActive(!BoolActive);
        Obj_ShuangFengX.SetActive(!BoolActive);
        Obj_TuTouJingX.SetActive(!BoolActive);
        Obj_ZheGuangTongX.SetActive(!BoolActive);
        //遮光筒
        Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform);
        Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform);
        // Restoring the rest positions also restores the level y values that YiQiIsWell checks.
        Obj_ZheGuangTong.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
        Obj_ZheGuangTongX.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
        //凸透镜
        Obj_TuTouJing.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0f);
        Obj_TuTouJingX.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0f);
        // Resetting the tags to XuanNiu keeps the levelling block in Update from acting on these
        // parts until they are dropped again.
        Obj_ZheGuangTong.tag = "XuanNiu";
        Obj_TuTouJing.tag = "XuanNiu";
        Lab3D.UpdatePlayerAndPlayerControl();
        Obj_MaoBoLi.SetActive(BoolActive);
        Obj_MaoBoLiX.SetActive(!BoolActive);
        Obj_ShuangFengCylinder.SetActive(!BoolActive);
        SliderXuanNiu.gameObject.SetActive(BoolActive);
        SliderXuanNiuVR.gameObject.SetActive(BoolActive);
        //面板
        Panel.gameObject.SetActive(BoolActive);
        PanelVR.gameObject.SetActive(BoolActive);
        // With true, the pattern is rebuilt at once. CreateGanSheTiaoWen powers the bench on
        // itself if needed and does not check YiQiIsWell.
        if (BoolActive)
        {
            CreateGanSheTiaoWen();
        }
    }

    /// <summary>
    /// Builds the fringe display. It shows all three displays, clears the previous copy under
    /// CanvasShowInMBL, sizes and colours the fringe images from the active slit and filter, and
    /// lays them out. It then schedules a fresh copy. Callers decide whether the bench is ready.
    /// </summary>
    public void CreateGanSheTiaoWen()
    {
        // Building fringes forces the power on. Because OpenOffCtrl itself calls this method once
        // the power is on, recursion stops after one level.
        if (!DianYuanOnOffIsOpen)
        {
            OpenOffCtrl();
        }
        CanvasShow.SetActive(true);
        CanvasShowVR.SetActive(true);
        CanvasShowInMBL.SetActive(true);
        foreach (Transform a in CanvasShowInMBL.transform)
        {
            Destroy(a.gameObject);
        }

        // Fringe spacing in canvas units is ReturnJianJu() / 20000000. ReturnJianJu is a per-slit
        // constant times the active filter's wavelength, so wider slits give tighter fringes. For
        // example, the 0.25 slit with wavelength w gives 2828 * w / 20000000. With no slit or
        // filter active the spacing is 0 and every fringe stacks at the origin.
        float Scale = ReturnJianJu() / 20000000;
        // 图片伸长
        float ScaleX = ReturnScaleX() / 20000;
        // ScaleX is ReturnScaleX() / 20000. With factor f and the 0.25 slit that is 4f / 20000, or
        // f / 5000. The same x scale is applied to the single prefabs and to every list image.
        TiaoWenPerfab.transform.localScale = new Vector3(ScaleX, 1, 1);
        TiaoWenPerfabVR.transform.localScale = new Vector3(ScaleX, 1, 1);

        // 干涉条纹颜色
        if (Obj_LvSePianHong.activeSelf)
        {
            // The three colour tests are separate ifs, so blue would win if several filters were
            // active. With none active, the images keep their previous colours.
            TiaoWenPerfab.GetComponent<Image>().color = new Color(0.2745098f, 0, 0, 1);
            TiaoWenPerfabVR.GetComponent<Image>().color = new Color(0.2745098f, 0, 0, 1);
            for (int i = 0; i < ListImage.Count; i++)
            {
                ListImage[i].GetComponent<Image>().color = new Color(0.2745098f, 0, 0, 1);
                ListImageVR[i].GetComponent<Image>().color = new Color(0.2745098f, 0, 0, 1);
            }
        }
        if (Obj_LvSePianLv.activeSelf)
        {
            TiaoWenPerfab.GetComponent<Image>().color = new Color(0, 0.2745098f, 0, 1);
            TiaoWenPerfabVR.GetComponent<Image>().color = new Color(0, 0.2745098f, 0, 1);
            for (int i = 0; i < ListImage.Count; i++)
            {
                ListImage[i].GetComponent<Image>().color = new Color(0, 0.2745098f, 0, 1);
                ListImageVR[i].GetComponent<Image>().color = new Color(0, 0.2745098f, 0, 1);
            }
        }
        if (Obj_LvSePianLan.activeSelf)
        {
            TiaoWenPerfab.GetComponent<Image>().color = new Color(0f, 0.2745098f, 0.509803951f, 1);
            TiaoWenPerfabVR.GetComponent<Image>().color = new Color(0f, 0.2745098f, 0.509803951f, 1);
            for (int i = 0; i < ListImage.Count; i++)
            {
                ListImage[i].GetComponent<Image>().color = new Color(0, 0.2745098f, 0.509803951f, 1);
                ListImageVR[i].GetComponent<Image>().color = new Color(0, 0.2745098f, 0.509803951f, 1);
            }
        }

        // 拉开条纹，前十条在右侧，其余在左侧
        for (int i = 0; i < ListImage.Count; i++)
        {
            // For example, with spacing s, index 0 sits at s, index 9 at 10s, index 10 at -s and
            // index 12 at -3s.
            ListImage[i].transform.localScale = new Vector3(ScaleX, 1, 1);
            ListImageVR[i].transform.localScale = new Vector3(ScaleX, 1, 1);
            // Indices 0 to 9 are placed at spacing * 1 to 10 on the right, and indices 10 and up
            // at spacing * 1, 2 and so on on the left. ListImageVR must have at least as many
            // entries as ListImage, because it is indexed with the same counter.
            if (i > 9)
            {
                ListImage[i].transform.localPosition = new Vector3(-Scale * (i - 9), 0, 0);
                ListImageVR[i].transform.localPosition = new Vector3(-Scale * (i - 9), 0, 0);
            }
            else
            {
                ListImage[i].transform.localPosition = new Vector3(Scale * (i + 1), 0, 0);
                ListImageVR[i].transform.localPosition = new Vector3(Scale * (i + 1), 0, 0);
            }
        }

        // The ground-glass copy is deferred to the end of the frame. That way the clone picks up
        // the scales, positions and colours set above, and the children destroyed just before are
        // gone.
        StartCoroutine(WaitCreateMBL());
    }
    IEnumerator WaitCreateMBL()
    {
        yield return new WaitForEndOfFrame();
        CreateMBL();
    }

    void CreateMBL()
    {
        // The whole fringe container is cloned. Earlier clones were removed in
        // CreateGanSheTiaoWen, so only one copy is present at a time.
        GameObject MBL = Instantiate(ListImage[0].transform.parent.gameObject);
        MBL.transform.SetParent(CanvasShowInMBL.transform);
        // Setting the layer affects only the clone's root object; its children keep their own
        // layers.
        MBL.layer = LayerMask.NameToLayer(Instance092.XuanNiu);
        MBL.SetActive(true);
        // The clone is centred in CanvasShowInMBL with no rotation and scaled 1.1 in x and y, so
        // it appears slightly larger than the source.
        MBL.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        MBL.transform.localEulerAngles = Vector3.zero;
        MBL.transform.localPosition = Vector3.zero;
    }

    #region 保持光具在水平面
    /// <summary>
    /// Returns false at the first requirement that fails. The order is: every fitted part, then at
    /// least one filter, at least one slit, the tube on its marker, power on and finally the
    /// heights. Only the height test shows a prompt, so that prompt appears only when everything
    /// else is already right.
    /// </summary>
    public bool YiQiIsWell()
    {
        if (Obj_CeLiangTou.activeSelf == false)
        {
            return false;
        }
        if (Obj_DanFeng.activeSelf == false)
        {
            return false;
        }
        if (Obj_DanFengGuan.activeSelf == false)
        {
            return false;
        }
        if (Obj_GuanChaTong.activeSelf == false)
        {
            return false;
        }
        if (Obj_JiaChangGuan.activeSelf == false)
        {
            return false;
        }
        if (Obj_TuTouJing.activeSelf == false)
        {
            return false;
        }
        if (Obj_ZheGuangTong.activeSelf == false)
        {
            return false;
        }
        // Any one filter or slit is enough. ReturnJianJu and ReturnScaleX pick which one is used,
        // by their own test order.
        if (Obj_LvSePianHong.activeSelf == false && Obj_LvSePianLan.activeSelf == false && Obj_LvSePianLv.activeSelf == false)
        {
            return false;
        }
        if (Obj_ShuangFeng20mm.activeSelf == false && Obj_ShuangFeng25mm.activeSelf == false && Obj_ShuangFeng30mm.activeSelf == false)
        {
            return false;
        }
        // The slit tube counts as seated only when it sits exactly on its placement marker. Both
        // drop paths copy the marker position, so this exact comparison holds.
        if (Obj_DanFengGuan.transform.position != Obj_DanFengGuanX.transform.position)
        {
            return false;
        }
        if (DianYuanOnOffIsOpen == false)
        {
            return false;
        }
        // The exact float comparison only holds because the levelling steps in Update snap these
        // local y values to precisely -0.0257 and 0.2155. Changing either constant here requires
        // changing the snap and reset values too.
        if (Obj_ZheGuangTong.transform.localPosition.y != -0.0257f || Obj_TuTouJing.transform.localPosition.y != 0.2155f)
        {
            TiShiBuZaiYiShuiPingXian();
            return false;
        }
        // A successful check also advances the guide to step seven as a side effect. Callers
        // invoke this repeatedly, so BuZhouSeven must tolerate being called more than once.
        Instance092.instance.BuZhouSeven();
        return true;
    }
    #endregion
    /// <summary>
    /// This resets the bench. true gives the assembled default of 0.25 and 0.3 slits and a red
    /// filter. false takes the parts down, moves the shade tube and lens to unlevel heights and
    /// detaches the two brackets.
    /// </summary>
    public void SetObjActive(bool BoolActive)
    {
        // The tag is reset first, so the levelling block ignores the tube.
        // UpdatePlayerAndPlayerControl runs before the parts change state.
        Obj_ZheGuangTong.tag = "XuanNiu";
        Lab3D.UpdatePlayerAndPlayerControl();
        Obj_CeLiangTou.SetActive(BoolActive);
        Obj_DanFeng.SetActive(BoolActive);
        Obj_DanFengGuan.SetActive(BoolActive);
        Obj_GuanChaTong.SetActive(BoolActive);
        Obj_JiaChangGuan.SetActive(BoolActive);
        Obj_LvSePianHong.SetActive(BoolActive);
        Obj_ShuangFeng25mm.SetActive(BoolActive);
        Obj_ShuangFeng30mm.SetActive(BoolActive);
        Obj_TuTouJing.SetActive(BoolActive);
        Obj_ZheGuangTong.SetActive(BoolActive);
        // The XX marker is switched on for both values, while every other marker is hidden.
        Obj_ZheGuangTongXX.SetActive(true);
        Obj_CeLiangTouX.SetActive(false);
        Obj_DanFengX.SetActive(false);
        Obj_DanFengGuanX.SetActive(false);
        Obj_GuanChaTongX.SetActive(false);
        Obj_JiaChangGuanX.SetActive(false);
        Obj_LvSePianX.SetActive(false);
        Obj_ShuangFengX.SetActive(false);
        Obj_TuTouJingX.SetActive(false);
        Obj_ZheGuangTongX.SetActive(false);
        gangzhichi1M.SetActive(false);
        // With true, the rest positions restore the snapped heights -0.0257 and 0.2155 that
        // YiQiIsWell compares. With false, the tube goes to y -0.004668 and the lens to 0.232, so
        // the exact height test fails until each part is levelled again.
        if (BoolActive)
        {
            Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform);
            Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform);
            Obj_ZheGuangTong.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
            Obj_ZheGuangTongX.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
            Obj_TuTouJing.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0);
            Obj_TuTouJingX.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0);
            // Here !BoolActive is false. Red and the 0.25 and 0.3 slits stay on, while green, blue
            // and the 0.2 slit go off, and the data table is hidden.
            Obj_LvSePianLan.SetActive(!BoolActive);
            Obj_LvSePianLv.SetActive(!BoolActive);
            Obj_ShuangFeng20mm.SetActive(!BoolActive);
            Instance092.instance._DataCtrl092.Table.SetActive(false);
        }
        else
        {
            // The brackets are detached to the tube's parent and given fixed positions, so they
            // stay put when the tube is moved. A later accepted tube drop reparents them again.
            Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform.parent);
            Obj_ZhiJiaOne.transform.localPosition = new Vector3(0.25f, -0.05f, 0.015f);
            Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform.parent);
            Obj_ZhiJiaTwo.transform.localPosition = new Vector3(-0.171f, -0.05f, 0.015f);
            Obj_ZheGuangTong.transform.localPosition = new Vector3(0.00528f, -0.004668f, 0.015f);
            Obj_ZheGuangTongX.transform.localPosition = new Vector3(0.00528f, -0.004668f, 0.015f);
            Obj_TuTouJing.transform.localPosition = new Vector3(0.3359f, 0.232f, 0);
            Obj_TuTouJingX.transform.localPosition = new Vector3(0.3359f, 0.232f, 0);
            CanvasShow.SetActive(false);
            CanvasShowVR.SetActive(false);
            Obj_TuTouJingNewText.SetActive(false);
            Obj_LvSePianLan.SetActive(BoolActive);
            Obj_LvSePianLv.SetActive(BoolActive);
            Obj_ShuangFeng20mm.SetActive(BoolActive);
        }
        // Putting the tube exactly on its marker satisfies YiQiIsWell's position test without any
        // drag, for both values.
        Obj_DanFengGuan.transform.position = Obj_DanFengGuanX.transform.position;
        // The eyepiece slider returns to 65, and the head is placed using the same formula as the
        // slider handlers.
        SliderXuanNiu.value = 65;
        Obj_ShuangFengCylinder.SetActive(false);
        MoveCeLiangTou.transform.localPosition = new Vector3(0, 0.0154f * SliderXuanNiu.value / 100 - 0.01f, 0);
        Obj_MaoBoLi.SetActive(true);
        Obj_MaoBoLiX.SetActive(false);
    }

    /// <summary>
    /// Each BuZhou helper shows one guide step through TiShiCtrl.instance.BuZhouMess. It passes a
    /// title and a text looked up in Lab3D.languagesDic by fixed keys.
    /// </summary>
    public static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouYiTitle"], Lab3D.languagesDic["BuZhouYiText"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouErTitle"], Lab3D.languagesDic["BuZhouErText"]);
    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSanTitle"], Lab3D.languagesDic["BuZhouSanText"]);
    }
    public static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSiTitle"], Lab3D.languagesDic["BuZhouSiText"]);
    }
    public static void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouWuTitle"], Lab3D.languagesDic["BuZhouWuText"]);
    }
    public static void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouLiuTitle"], Lab3D.languagesDic["BuZhouLiuText"]);
    }
    public static void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouQiTitle"], Lab3D.languagesDic["BuZhouQiText"]);
    }
    public static void BuZhouBa()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouBaTitle"], Lab3D.languagesDic["BuZhouBaText"]);
    }
    public static void BuZhouJiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouJiuTitle"], Lab3D.languagesDic["BuZhouJiuText"]);
    }

    /// <summary>
    /// Each TiShi helper shows one prompt through TiShiCtrl.instance.TiShiMess, passing a text
    /// looked up by key. The second argument is 4f, or 5f for the filter, level and ruler prompts.
    /// </summary>
    private static void TiShiAnZhuangDanFengTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangDanFengTong"], 4f);
    }
    private static void TiShiAnZhuangCeLiangTou()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangCeLiangTou"], 4f);
    }
    private static void TiShiAnZhuangJiaChangGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangJiaChangGuan"], 4f);
    }
    private static void TiShiAnZhuangShuangFeng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangShuangFeng"], 4f);
    }
    private static void TiShiAnZhuangDanFeng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangDanFeng"], 4f);
    }
    private static void TiShiAnZhuangLvSePian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangLvSePian"], 5f);
    }
    private static void TiShiQuXiaDanFengTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiQuXiaDanFengTong"], 4f);
    }
    private static void TiShiBuZaiYiShuiPingXian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiBuZaiYiShuiPingXian"], 5f);
    }
    /// <summary>
    /// Unlike the other prompt helpers, this one is public.
    /// </summary>
    public static void TiShiGangChiTuoDongHeShiWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiGangChiTuoDongHeShiWeiZhi"], 5f);
    }
}
