/*
 * Runs an interactive lab scene in which a power switch, a speed dial, a strength dial, a
 * direction switch and a rotation control shape a beam drawn by a LineRenderer inside a spherical
 * bulb. Each control is mirrored by a screen slider and a VR slider. Update polls the grabbed 3D
 * triggers every frame, and the slider callbacks enter through the same Set*Value methods. Those
 * methods store the value, copy it into both sliders, pose the model and call CheckState.
 * CheckState then rebuilds the beam path, the guide lines and the two tube lights from the shared
 * fields doesDianYuan, curSpeed, curQiangDu, curFangXiang and curRotDeg. Start must run first,
 * because it caches the start positions, the bulb geometry and the points buffer that every later
 * call reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_045 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 centerLight;
    /// <summary>
    /// Centre of the circle the beam follows, recomputed by each curved layout: one radius above
    /// startPos for direction 1 and one radius below it for direction -1.
    /// </summary>
    Vector3 centerLine;
    /// <summary>
    /// Last sampled trigger position, shared by the speed, strength and rotation drags. Each drag
    /// reseeds it on its first grabbed frame, so its first delta is measured from that control's
    /// own trigger.
    /// </summary>
    Vector3 lastPos;
    /// <summary>
    /// Per-frame movement of the dragged trigger, turned into degrees with offset2Deg for the dials
    /// or with 400 for rotation.
    /// </summary>
    Vector3 offsetPos;
    /// <summary>
    /// Fixed offset from lineFollowPos1 to lineFollowPos2, captured in Start. LineFollow reapplies
    /// it so the pair keeps its spacing.
    /// </summary>
    Vector3 offset_LineFollowPos12;
    /// <summary>
    /// Beam vertices, sized to pointNum in Start and overwritten in place by SetPoints and
    /// SetPoints_LuoXuan. The last entry also places the particle.
    /// </summary>
    Vector3[] points;
    /// <summary>
    /// World position of the power trigger at Start. This and the following start positions are
    /// captured once; the power, speed, strength and rotation checks snap their trigger back to
    /// them on release.
    /// </summary>
    Vector3 startPos_DianYuan;
    Vector3 startPos_FangXiang;
    Vector3 startPos_JiaSu;
    Vector3 startPos_QiangDu;
    Vector3 startPos_XuanZhuan;
    /// <summary>
    /// Pose the device had at Start, which is the target of the return animation.
    /// </summary>
    Vector3 startPos_YiQiXiang;
    #region Field Non Functional
    /// <summary>
    /// Set in Start to this component, giving other scripts a static handle. It is null until Start
    /// has run.
    /// </summary>
    public static phy_zenvano_045 instance;

    /// <summary>
    /// 再来一次按钮
    /// </summary>
    private Button againButton, vragainButton;

    /// <summary>
    /// 图腾Top即不能点击的 
    /// </summary>
    public Transform tuVRNoClickButtom, tuVRNoClickTop, biaoVRNoClickButtom, biaoVRNoClickTop;

    /// <summary>
    /// Canvas
    /// </summary>
    private Transform canvas, vrcanvas;

    /// <summary>
    /// AR相机
    /// </summary>
    private Transform cameraMain;

    /// <summary>
    /// 所处实验步骤
    /// </summary>
    public Step step;

    /// <summary>
    /// 电源是否已经开启
    /// </summary>
    public bool doesDianYuan;

    /// <summary>
    /// 电源加热是否已经完毕
    /// </summary>
    public bool doesYuRe;

    /// <summary>
    /// 电源加热计时
    /// </summary>
    public float timeYuRe;

    /// <summary>
    /// 电源加热最大时间
    /// </summary>
    public float maxTimeYuRe;

    /// <summary>
    /// 电源在加热过程中
    /// </summary>
    public bool isYuRe;

    /// <summary>
    /// 灯管是否开启
    /// </summary>
    public bool isLightOn;

    /// <summary>
    /// 当前速度
    /// </summary>
    public float curSpeed;

    /// <summary>
    /// 当前强度
    /// </summary>
    public float curQiangDu;

    /// <summary>
    /// 当前方向
    /// </summary>
    public int curFangXiang;

    /// <summary>
    /// 是否是从正极开启
    /// </summary>
    bool doesZheng;

    /// <summary>
    /// 当前波立泡旋转角度
    /// </summary>
    public float curRotDeg;

    /// <summary>
    /// 电源开关
    /// </summary>
    public Transform dianYuanKaiGuanTrigger;

    /// <summary>
    /// 加速开关
    /// </summary>
    public Transform jiaSuKaiGuanTrigger;

    /// <summary>
    /// 强度开关
    /// </summary>
    public Transform qiangDuKaiGuanTrigger;

    /// <summary>
    /// 方向开关
    /// </summary>
    public Transform fangXiangKaiGuanTrigger;

    /// <summary>
    /// 旋转电子开关
    /// </summary>
    public Transform XuanZhuanDianZiTrigger;

    /// <summary>
    /// 电池开关模型
    /// </summary>
    public Transform dianYuanKaiGuan;

    /// <summary>
    /// 加速开关模型
    /// </summary>
    public Transform jiaSuKaiGuan;

    /// <summary>
    /// 强度开关模型
    /// </summary>
    public Transform qiangDuKaiGuan;

    /// <summary>
    /// 方向开关模型
    /// </summary>
    public Transform fangXiangKaiGuan;

    /// <summary>
    /// 波立泡模型
    /// </summary>
    public Transform rotateBoLiPao;

    /// <summary>
    /// 电源开关被点中
    /// </summary>
    private bool isTouchingDianYuan;

    /// <summary>
    /// 加速开关被点中
    /// </summary>
    private bool isTouchingJiaSu;

    /// <summary>
    /// 强度开关被点中
    /// </summary>
    private bool isTouchingQiangDu;

    /// <summary>
    /// 方向开关被点中
    /// </summary>
    private bool isTouchingFangXiang;

    /// <summary>
    /// 旋转电子开关被点中
    /// </summary>
    private bool isTouchingXuanZhuan;

    /// <summary>
    /// 二次偏移角度
    /// </summary>
    private float offset2Deg;

    /// <summary>
    /// 总共偏移角度
    /// </summary>
    private float offsetTotal;

    /// <summary>
    /// 导线
    /// </summary>
    public Transform line;

    /// <summary>
    /// 灯管
    /// </summary>
    public Transform[] lights;

    /// <summary>
    /// 顺灯管对象
    /// </summary>
    public Transform lightShun;

    /// <summary>
    /// 逆灯管对象
    /// </summary>
    public Transform lightNi;

    /// <summary>
    /// 顺灯管材质
    /// </summary>
    private Material lightShunMat;

    /// <summary>
    /// 逆灯管材质
    /// </summary>
    private Material lightNiMat;

    /// <summary>
    /// 正在改变UI状态
    /// </summary>
    private bool isChangingUI;

    /// <summary>
    /// 电源滑杆
    /// </summary>
    public Slider dianYuan, dianYuanVR;

    /// <summary>
    /// 速度滑杆
    /// </summary>
    public Slider suDu, suDuVR;

    /// <summary>
    /// 强度滑杆
    /// </summary>
    public Slider qiangDu, qiangDuVR;

    /// <summary>
    /// 方向滑杆
    /// </summary>
    public Slider fangXiang, fangXiangVR;

    /// <summary>
    /// 波立泡旋转滑杆
    /// </summary>
    public Slider boLiPao, boLiPaoVR;

    /// <summary>
    /// 打开光源按钮
    /// </summary>
    public Button guangYuan, guangYuanVR;

    /// <summary>
    /// 隐藏显示按钮
    /// </summary>
    public Button button_Show, button_ShowVR;

    /// <summary>
    /// 时间显示面板
    /// </summary>
    public Transform timePanel, timePanelVR;

    /// <summary>
    /// 显示隐藏状态
    /// </summary>
    private bool isShow;

    /// <summary>
    /// 显示隐藏的对象
    /// </summary>
    public Transform[] show_Hide;

    /// <summary>
    /// 光源内部流线
    /// </summary>
    public Transform lineI;

    /// <summary>
    /// 光源表面流线
    /// </summary>
    public Transform lineB;

    /// <summary>
    /// 手
    /// </summary>
    public Transform hand;

    /// <summary>
    /// 光源上方
    /// </summary>
    public Transform lightTop;

    /// <summary>
    /// 光源下方
    /// </summary>
    public Transform lightButtom;

    /// <summary>
    /// 开始点
    /// </summary>
    public Transform startPos;

    /// <summary>
    /// 当前半径线
    /// </summary>
    private float ridusLine;

    /// <summary>
    /// 半径光源
    /// </summary>
    private float ridusLight;

    /// <summary>
    /// 节点数量
    /// </summary>
    public int pointNum;

    /// <summary>
    /// 速度系数
    /// </summary>
    public float k;

    /// <summary>
    /// 最小速度
    /// </summary>
    public float vMin;

    /// <summary>
    /// 线段渲染
    /// </summary>
    public LineRenderer lr;

    /// <summary>
    /// 尺寸缩放
    /// </summary>
    public float scale_Length;

    /// <summary>
    /// 直线段距离偏移
    /// </summary>
    private float lengthStraight;

    /// <summary>
    /// 线段长度
    /// </summary>
    private float lengthLine;

    /// <summary>
    /// 结束透明度
    /// </summary>
    private float endAlpha;

    /// <summary>
    /// 结束宽度
    /// </summary>
    private float endWidth;

    /// <summary>
    /// 开始颜色
    /// </summary>
    public Color startColor;

    /// <summary>
    /// 结束颜色
    /// </summary>
    public Color endColor;

    /// <summary>
    /// 光粒子
    /// </summary>
    public Transform particle;

    /// <summary>
    /// 一气象
    /// </summary>
    public GameObject yiQiXiang;
    /// <summary>
    /// True while the device is grabbed. CheckYiQiXiang uses it to tell the first grabbed frame
    /// from later ones and to detect release.
    /// </summary>
    bool isMoving_YiQiXiang;
    /// <summary>
    /// Rotation captured in Start, which Am_YiQiXiang_Back lerps back to.
    /// </summary>
    Quaternion startRot_YiQiXiang;
    /// <summary>
    /// Return speed in distance per second. The return time is distance divided by this value,
    /// clamped to 0.5–10 s.
    /// </summary>
    public float speed_YiQiXiang_Back;
    /// <summary>
    /// Maps normalized return progress (0 to 1) to the lerp factor used for both position and
    /// rotation.
    /// </summary>
    public AnimationCurve curve_YiQiXiangBack;
    /// <summary>
    /// Handle of the running return animation, kept so that a new grab can stop it partway. It is
    /// null when no return is running.
    /// </summary>
    Coroutine ct_YiQiXiang_Back;

    /// <summary>
    /// 用于流线跟随位置
    /// </summary>
    public Transform lineFollowPos1, lineFollowPos2, lineFollowPos;

    /// <summary>
    /// 线段测试
    /// </summary>
    public LineRenderer lr_Test;
    #endregion
    #region Func Text
    /// <summary>
    /// 再来一次 
    /// </summary>
    public Text restart, vrrestart;

    /// <summary>
    /// 开关 
    /// </summary>
    public Text kaiGuanText, vrkaiGuanText;

    /// <summary>
    /// 粒子电流 
    /// </summary>
    public Text liZiDianLiuDirText, vrliZiDianLiuDirText;

    /// <summary>
    /// 粒子逆
    /// </summary>
    public Text liZiNiText, vrliZiNiText;

    /// <summary>
    /// 粒子顺
    /// </summary>
    public Text liZiShunText, vrliZiShunText;

    /// <summary>
    /// 断路
    /// </summary>
    public Text duanLuText, vrduanLuText;

    /// <summary>
    /// 旋转电子梳
    /// </summary>
    public Text xuanZhuanDianZiShuText, vrxuanZhuanDianZiShuText;

    /// <summary>
    /// 电子梳逆 
    /// </summary>
    public Text dianZiShuNiText, vrdianZiShuNiText;

    /// <summary>
    /// 电子梳顺 
    /// </summary>
    public Text dianZiShuShun, vrdianZiShuShun;

    /// <summary>
    /// 预热 
    /// </summary>
    public Text yureText, vryureText;

    /// <summary>
    /// 粒子电流
    /// </summary>
    public TextMesh liZiDianLiuScene;

    /// <summary>
    /// 磁场方向
    /// </summary>
    public TextMesh ciChangFangXiangScene;
    #endregion

    #region MonoFunc
    /// <summary>
    /// 切换语言设置所有text
    /// </summary>
    public void ChangeLanguage()
    {
        // Writes every label from Lab3D.languagesDic into both the screen text and its VR twin,
        // and passes the ciChangFangXiangScene text through Lab3D.ChangeGeShi first. Start calls
        // this before anything else, so the dictionary must already be loaded.
        restart.text = Lab3D.languagesDic["RestartText"];
        vrrestart.text = Lab3D.languagesDic["RestartText"];
        liZiDianLiuScene.text = Lab3D.languagesDic["018"];
        ciChangFangXiangScene.text = Lab3D.ChangeGeShi(Lab3D.languagesDic["CiChangFangXiangText"]);
        kaiGuanText.text = Lab3D.languagesDic["KaiGuanText"];
        vrkaiGuanText.text = Lab3D.languagesDic["KaiGuanText"];
        liZiDianLiuDirText.text = Lab3D.languagesDic["LiZiDianLiuDirText"];
        vrliZiDianLiuDirText.text = Lab3D.languagesDic["LiZiDianLiuDirText"];
        liZiNiText.text = Lab3D.languagesDic["NiText"];
        vrliZiNiText.text = Lab3D.languagesDic["NiText"];
        liZiShunText.text = Lab3D.languagesDic["ShunText"];
        vrliZiShunText.text = Lab3D.languagesDic["ShunText"];
        duanLuText.text = Lab3D.languagesDic["DuanLuText"];
        vrduanLuText.text = Lab3D.languagesDic["DuanLuText"];
        xuanZhuanDianZiShuText.text = Lab3D.languagesDic["XuanZhuanDianZiShuText"];
        vrxuanZhuanDianZiShuText.text = Lab3D.languagesDic["XuanZhuanDianZiShuText"];
        dianZiShuNiText.text = Lab3D.languagesDic["NiText"];
        vrdianZiShuNiText.text = Lab3D.languagesDic["NiText"];
        dianZiShuShun.text = Lab3D.languagesDic["ShunText"];
        vrdianZiShuShun.text = Lab3D.languagesDic["ShunText"];
        yureText.text = Lab3D.languagesDic["YuReText"];
        vryureText.text = Lab3D.languagesDic["YuReText"];
    }

    /// <summary>
    /// 初始化游戏
    /// </summary>
    private void Start()
    {
        // Initialises the scene in one pass. It sets labels, restart buttons and Lab3D scene info,
        // then resets each control to zero and caches its trigger's start position. It also dims
        // both tubes, shows lights and labels, derives the bulb geometry, stores the device pose,
        // and finally enters step1 and calls CheckState so the view matches the zeroed state.
        ChangeLanguage();
        instance = this;
        // Both canvases are found by hierarchy path, and the restart button on each reloads the
        // scene.
        canvas = GameObject.Find("DD/Buttom_Compont").transform;
        vrcanvas = GameObject.Find("Canvas (World)").transform;
        againButton = canvas.Find("DD/ButtomCompont_Test/RestartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("DD/ButtomCompont_Test/RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Initial camera view and scene identifiers handed to Lab3D.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.89f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        Lab3D.currentSceneName = "phy_zenvano_045";
        Lab3D.currentSceneTitleName = "SceneTitle";
        Lab3D.currentSceneNotesName = "光电教材实验说明045";
        Lab3D.titleNamePY = "SceneTitlePY";
        // Drag gain in degrees of dial rotation per world unit of trigger movement, so a 0.01-unit
        // move turns a dial by 36°.
        offset2Deg = 3600;

        // Power starts off and preheating has not run. The switch model rests at 15° about x, the
        // same off pose SetKaiGuanState uses.
        doesDianYuan = false;
        dianYuan.value = 0;
        dianYuanVR.value = 0;
        dianYuanKaiGuan.localEulerAngles = new Vector3(15, 0, 0);
        startPos_DianYuan = dianYuanKaiGuanTrigger.position;
        doesYuRe = false;
        timeYuRe = 0;
        isYuRe = false;

        // Speed 0 puts the dial at -45°, the same angle SetSpeedValue gives for 0.
        curSpeed = 0;
        suDu.value = 0;
        suDuVR.value = 0;
        suDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["033"] + "035");
        suDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["033"] + "035");
        jiaSuKaiGuan.localEulerAngles = new Vector3(0, 0, -45);
        startPos_JiaSu = jiaSuKaiGuanTrigger.position;

        // Strength 0 puts the dial at -30°, matching SetQiangDuValue's -30 + value.
        curQiangDu = 0;
        qiangDu.value = 0;
        qiangDuVR.value = 0;
        qiangDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["018"] + "058");
        qiangDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["018"] + "058");
        qiangDuKaiGuan.localEulerAngles = new Vector3(0, 0, -30);
        startPos_QiangDu = qiangDuKaiGuanTrigger.position;

        // Direction 0 is the centre position of the switch.
        curFangXiang = 0;
        fangXiang.value = 0;
        fangXiangVR.value = 0;
        fangXiangKaiGuan.localEulerAngles = Vector3.zero;
        startPos_FangXiang = fangXiangKaiGuanTrigger.position;

        // Rotation 0 keeps the beam in the flat x–y plane.
        curRotDeg = 0;
        boLiPao.value = 0;
        boLiPaoVR.value = 0;
        rotateBoLiPao.localEulerAngles = Vector3.zero;
        startPos_XuanZhuan = XuanZhuanDianZiTrigger.position;

        // Both tubes start dim grey with their child object hidden, the same state SetTwoLights(0)
        // produces. The _EMISSION keyword is enabled once here.
        lightShunMat = lightShun.GetComponent<MeshRenderer>().material;
        lightShunMat.EnableKeyword("_EMISSION");
        lightShunMat.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f));
        lightShun.GetChild(0).gameObject.SetActive(false);
        lightNiMat = lightNi.GetComponent<MeshRenderer>().material;
        lightNiMat.EnableKeyword("_EMISSION");
        lightNiMat.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f));
        lightNi.GetChild(0).gameObject.SetActive(false);

        // Lights start on, with the 0.5 red channel set below, matching the "on" branch of
        // SetLight.
        isLightOn = true;
        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].gameObject.SetActive(true);
        }
        guangYuan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["571"];
        guangYuanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["571"];
        // The beam stays hidden until CheckPoints sees both power and speed.
        line.gameObject.SetActive(false);

        // Labels start shown, and SetGuideLine(0) hides the flow lines and hand.
        isShow = true;
        for (int i = 0; i < show_Hide.Length; i++)
        {
            show_Hide[i].gameObject.SetActive(true);
        }
        button_Show.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["031"];
        button_ShowVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["031"];
        SetGuideLine(0);

        // The bulb centre is midway between the top and bottom markers, and its radius is half
        // their height difference, all in the same local space as startPos.
        centerLight = ((lightTop.localPosition + lightButtom.localPosition) * 0.5f);
        ridusLight = ((lightTop.localPosition.y - lightButtom.localPosition.y) * 0.5f);
        points = new Vector3[pointNum];
        // lengthStraight is half the chord of the bulb circle at startPos's height. With radius
        // 0.3 and startPos 0.18 below the centre it is sqrt(0.09 − 0.0324) = 0.24. startPos must
        // lie within the bulb's height range for the root to be real.
        float offsetY = centerLight.y - startPos.localPosition.y;
        lengthStraight = Mathf.Sqrt(ridusLight * ridusLight - offsetY * offsetY);
        // Red channel of the beam gradient, which SetLight toggles between 0.5 and 0.
        startColor.r = 0.5f;
        endColor.r = 0.5f;
        // The vertex count is fixed once here, and every layout fills exactly pointNum points.
        lr.SetVertexCount(points.Length);

        // The device's initial pose and the follow-point offset are captured before any drag can
        // move them.
        startPos_YiQiXiang = yiQiXiang.transform.position;
        startRot_YiQiXiang = yiQiXiang.transform.rotation;
        isMoving_YiQiXiang = false;
        offset_LineFollowPos12 = lineFollowPos2.position - lineFollowPos1.position;
        // The device's collider is on at start only when CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            yiQiXiang.GetComponent<Collider>().enabled = true;
        }
        else
        {
            yiQiXiang.GetComponent<Collider>().enabled = false;
        }
        // StartStep1 sets the step before CheckState draws the initial powered-off state.
        StartStep1();
        CheckState();
    }

    /// <summary>
    /// Each frame first syncs the device's tag and the world canvas raycaster with
    /// CameraMain_S.IsChange. The tag doubles as a flag, so Lab3D.UpdatePlayerAndPlayerControl runs
    /// only on the frame the mode flips. Then every control is polled; each Check method acts only
    /// while its trigger is grabbed or has just been released. CheckYuRe advances the preheat
    /// timer.
    /// </summary>
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (yiQiXiang.tag == "YiQiXiang")
            {
                yiQiXiang.tag = "NoOne";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            if (yiQiXiang.tag == "NoOne")
            {
                yiQiXiang.tag = "YiQiXiang";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        CheckDianYuan();
        CheckJiaSu();
        CheckQiangDu();
        CheckFangXiang();
        CheckXuanZhuan();
        CheckYuRe();
        CheckYiQiXiang();
    }

    public void OnApplicationQuit()
    {

    }

    /// <summary>
    /// Leaves both tube materials black when this object is destroyed, for example when the scene
    /// reloads.
    /// </summary>
    void OnDestroy()
    {
        lightShunMat.SetColor("_Color", new Color(0, 0, 0));
        lightNiMat.SetColor("_Color", new Color(0, 0, 0));
    }
    #endregion

    #region Func
    /// <summary>
    /// 检查当前状态
    /// </summary>
    void CheckState()
    {
        // Redraws everything derived from the shared state: beam, guide lines, then tube lights.
        // Every Set*Value method, SetKaiGuanState and SetLight end by calling this.
        CheckPoints();
        CheckGuideLine();
        CheckTwoLights();
    }
    #region 打开开关

    #region 电源开关
    /// <summary>
    /// 设置电源开关
    /// </summary>
    public void SetDianYuan()
    {
        // When both sliders already hold the same value, the change is already applied to both, so
        // it is ignored. Only 0 while on, or 1 while off, switches state.
        if (dianYuan.value == dianYuanVR.value)
        {
            return;
        }
        if (dianYuan.value == 0 && doesDianYuan)
        {
            SetKaiGuanState(false);
            return;
        }
        if (dianYuan.value == 1 && !doesDianYuan)
        {
            SetKaiGuanState(true);
        }
    }

    /// <summary>
    /// SetDianYuan的VR方式
    /// </summary>
    public void SetDianYuanVR()
    {
        // VR counterpart of SetDianYuan, with the same guards.
        if (dianYuanVR.value == dianYuan.value)
        {
            return;
        }
        if (dianYuanVR.value == 0 && doesDianYuan)
        {
            SetKaiGuanState(false);
            return;
        }
        if (dianYuanVR.value == 1 && !doesDianYuan)
        {
            SetKaiGuanState(true);
        }
    }

    /// <summary>
    /// 检查电源开关触发
    /// </summary>
    void CheckDianYuan()
    {
        // A press counts as a grab when Lab3D.mouseState is 1 and the trigger is on layer 8. The
        // switch toggles once, on the first grabbed frame, however long the press lasts.
        if (Lab3D.mouseState == 1 && dianYuanKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingDianYuan)
            {
                isTouchingDianYuan = true;
                if (!doesDianYuan)
                {
                    SetKaiGuanState(true);
                }
                else
                {
                    SetKaiGuanState(false);
                }
            }
        }
        else if (isTouchingDianYuan)
        {
            // On release the trigger goes back to layer 0, ShowLine.UseObj is cleared and the
            // trigger snaps back to its start position, so the next grab starts fresh.
            isTouchingDianYuan = false;
            dianYuanKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            dianYuanKaiGuanTrigger.position = startPos_DianYuan;
        }
    }

    /// <summary>
    /// 设置开关旋转状态
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetKaiGuanState(bool value)
    {
        // Turning power on while any other control is away from zero first zeroes speed, strength
        // and direction. It also sets doesZheng so the next direction press goes to 1, and shows a
        // hint. Each of those setters redraws on its own.
        if (value)
        {
            if (curSpeed != 0 || curQiangDu != 0 || curFangXiang != 0)
            {
                SetSpeedValue(0);
                SetQiangDuValue(0);
                SetFangXiangValue(0);
                doesZheng = true;
                TiShiQiTaKaiGuanZhiLing();
            }
            // Preheating runs only on the first power-on. doesYuRe stays true afterwards, so later
            // power cycles skip the timer.
            if (!doesYuRe)
            {
                doesYuRe = true;
                isYuRe = true;
                timeYuRe = 0;
                timePanel.gameObject.SetActive(true);
                timePanelVR.gameObject.SetActive(true);
            }
            // Both sliders are set to 1 here, so SetDianYuan and SetDianYuanVR find the values
            // equal and return.
            doesDianYuan = true;
            dianYuan.value = 1;
            dianYuanVR.value = 1;
            dianYuanKaiGuan.localEulerAngles = new Vector3(-15, 0, 0);
        }
        else
        {
            // Turning off leaves speed, strength and direction untouched. CheckState hides the
            // beam, guide lines and tube light because doesDianYuan is false.
            doesDianYuan = false;
            dianYuan.value = 0;
            dianYuanVR.value = 0;
            dianYuanKaiGuan.localEulerAngles = new Vector3(15, 0, 0);
        }
        CheckState();
    }
    #endregion

    #region 速度开关
    /// <summary>
    /// 设置速度滑杆
    /// </summary>
    public void SetSpeed()
    {
        // Slider position 0–1 maps to speed 0–250, so 0.4 gives 100. The 0.1 tolerance skips the
        // call when curSpeed already matches, such as after SetSpeedValue writes the slider.
        if (suDu.value == suDuVR.value)
        {
            return;
        }
        if (Mathf.Abs(curSpeed - suDu.value * 250) > 0.1f)
            SetSpeedValue(suDu.value * 250);
    }

    /// <summary>
    /// 设置速度滑杆VR方式
    /// </summary>
    public void SetSpeedVR()
    {
        // VR counterpart of SetSpeed, reading the VR slider.
        if (suDuVR.value == suDu.value)
        {
            return;
        }
        if (Mathf.Abs(curSpeed - suDuVR.value * 250) > 0.1f)
            SetSpeedValue(suDuVR.value * 250);
    }

    /// <summary>
    /// 检查加速开关触发
    /// </summary>
    void CheckJiaSu()
    {
        // Dragging the speed trigger turns the dial. The first grabbed frame only records the
        // position and returns.
        if (Lab3D.mouseState == 1 && jiaSuKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingJiaSu)
            {
                isTouchingJiaSu = true;
                lastPos = jiaSuKaiGuanTrigger.position;
                return;
            }
            offsetPos = jiaSuKaiGuanTrigger.position - lastPos;
            // Moves under 1e-4 units (squared length 1e-8) are ignored, and lastPos is left
            // unchanged, so small moves add up until they pass the threshold.
            if (offsetPos.sqrMagnitude < 1E-08f)
            {
                return;
            }
            // Euler z reads as 0–360 and is truncated to whole degrees. Values above 270 are
            // shifted down by 360 so the dial's -45..0 range reads as negative; for example, 315
            // becomes -45.
            Vector3 tempV3 = jiaSuKaiGuan.localEulerAngles;
            float curDeg = (int)tempV3.z;
            if (curDeg > 270)
            {
                curDeg -= 360;
            }
            // Each band of the dial turns with a different mix of x and y movement: below 0, left
            // and up; 0–90, right and up; 90–180, right and down; 180–225, left and down. Each
            // band clamps to its own limits, so the dial leaves a band only through its exact
            // boundary angle, where one axis applies. In the 0–90 band a move of (0.002, 0.001)
            // adds 0.003·3600 = 10.8°.
            if (curDeg >= -45 && curDeg < 0)
            {
                curDeg += -offsetPos.x * offset2Deg;
                curDeg += offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, -45, 0);
            }
            else if (curDeg == 0)
            {
                curDeg += offsetPos.y * offset2Deg;
            }
            else if (curDeg > 0 && curDeg < 90)
            {
                curDeg += offsetPos.x * offset2Deg;
                curDeg += offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, 0, 90);
            }
            else if (curDeg == 90)
            {
                curDeg += offsetPos.x * offset2Deg;
            }
            else if (curDeg > 90 && curDeg < 180)
            {
                curDeg += offsetPos.x * offset2Deg;
                curDeg += -offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, 90, 180);
            }
            else if (curDeg == 180)
            {
                curDeg += -offsetPos.y * offset2Deg;
            }
            else if (curDeg > 180 && curDeg <= 225)
            {
                curDeg += -offsetPos.x * offset2Deg;
                curDeg += -offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, 180, 225);
            }
            // Converts the angle to speed piecewise. -45..30 covers 0–50 over 75°, each following
            // 40° adds 50, and 150..225 covers 200–250 over 75°. For example, 50° gives 50 +
            // 20/40·50 = 75. An angle outside every band leaves 0.
            float value = 0;
            if (curDeg >= -45 && curDeg < 30)
            {
                value = (curDeg + 45) / 75 * 50;
            }
            else if (curDeg >= 30 && curDeg < 70)
            {
                value = 50 + (curDeg - 30) / 40 * 50;
            }
            else if (curDeg >= 70 && curDeg < 110)
            {
                value = 100 + (curDeg - 70) / 40 * 50;
            }
            else if (curDeg >= 110 && curDeg < 150)
            {
                value = 150 + (curDeg - 110) / 40 * 50;
            }
            else if (curDeg >= 150 && curDeg <= 225)
            {
                value = 200 + (curDeg - 150) / 75 * 50;
            }
            SetSpeedValue(value);
            lastPos = jiaSuKaiGuanTrigger.position;
        }
        else if (isTouchingJiaSu)
        {
            isTouchingJiaSu = false;
            jiaSuKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            jiaSuKaiGuanTrigger.position = startPos_JiaSu;
        }
    }

    /// <summary>
    /// 设置速度值
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetSpeedValue(float value)
    {
        // Inverse of CheckJiaSu's mapping: speed 75 gives 30 + 25/50·40 = 50°, the angle that maps
        // back to 75. The clamp keeps speed in 0–250 and both sliders in 0–1.
        value = Mathf.Clamp(value, 0, 250);
        curSpeed = value;
        suDu.value = curSpeed / 250;
        suDuVR.value = curSpeed / 250;
        suDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["033"] + ":" + (int)curSpeed + "035");
        suDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["033"] + ":" + (int)curSpeed + "035");
        Vector3 localEulerAngles = new Vector3(0, 0, 0);
        if (curSpeed >= 0 && curSpeed < 50)
        {
            localEulerAngles.z = -45 + curSpeed / 50 * 75;
        }
        else if (curSpeed >= 50 && curSpeed < 100)
        {
            localEulerAngles.z = 30 + (curSpeed - 50) / 50 * 40;
        }
        else if (curSpeed >= 100 && curSpeed < 150)
        {
            localEulerAngles.z = 70 + (curSpeed - 100) / 50 * 40;
        }
        else if (curSpeed >= 150 && curSpeed < 200)
        {
            localEulerAngles.z = 110 + (curSpeed - 150) / 50 * 40;
        }
        else if (curSpeed >= 200 && curSpeed <= 250)
        {
            localEulerAngles.z = 150 + (curSpeed - 200) / 50 * 75;
        }
        jiaSuKaiGuan.localEulerAngles = localEulerAngles;
        // The beam is redrawn before the step check. step2 advances when speed rises while
        // strength is still 0. step4 advances when speed is positive with direction 1 and strength
        // above 0. The hint appears 2 s later through Invoke.
        CheckState();
        if (step == Step.step2)
        {
            if (curSpeed > 0 && curQiangDu == 0)
            {
                step = Step.step3;
                Invoke("TiShiDianLiuWeiLing", 2f);
            }
        }
        else if (step == Step.step4)
        {
            if (curSpeed > 0 && curFangXiang == 1 && curQiangDu > 0)
            {
                step = Step.step5;
                Invoke("TiShiDianLiuWeiLing", 2f);
            }
        }
    }
    #endregion

    #region 强度开关
    /// <summary>
    /// 设置强度滑杆
    /// </summary>
    public void SetQiangDu()
    {
        // Slider position 0–1 maps to strength 0–240, so 0.5 gives 120. The tolerance skips writes
        // that already match.
        if (qiangDu.value == qiangDuVR.value)
        {
            return;
        }
        if (Mathf.Abs(curQiangDu - qiangDu.value * 240) > 0.1f)
            SetQiangDuValue(qiangDu.value * 240);
    }

    /// <summary>
    /// 设置强度滑杆VR方式
    /// </summary>
    public void SetQiangDuVR()
    {
        // VR counterpart of SetQiangDu, reading the VR slider.
        if (qiangDuVR.value == qiangDu.value)
        {
            return;
        }
        if (Mathf.Abs(curQiangDu - qiangDuVR.value * 240) > 0.1f)
            SetQiangDuValue(qiangDuVR.value * 240);
    }

    /// <summary>
    /// 检查强度开关触发
    /// </summary>
    void CheckQiangDu()
    {
        // Same drag pattern as the speed dial, but the strength dial spans -30° to 210°.
        if (Lab3D.mouseState == 1 && qiangDuKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingQiangDu)
            {
                isTouchingQiangDu = true;
                lastPos = qiangDuKaiGuanTrigger.position;
                return;
            }
            offsetPos = qiangDuKaiGuanTrigger.position - lastPos;
            if (offsetPos.sqrMagnitude < 1E-08f)
            {
                return;
            }
            Vector3 tempV3 = qiangDuKaiGuan.localEulerAngles;
            float curDeg = (int)tempV3.z;
            if (curDeg > 270)
            {
                curDeg -= 360;
            }
            // The bands mirror CheckJiaSu with -30 and 210 as end limits. In the 0–90 band,
            // anything within 1° of 90 snaps to exactly 90, so the next frame takes the 90 branch.
            if (curDeg >= -30 && curDeg < 0)
            {
                curDeg += -offsetPos.x * offset2Deg;
                curDeg += offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, -30, 0);
            }
            else if (curDeg == 0)
            {
                curDeg += offsetPos.y * offset2Deg;
            }
            else if (curDeg > 0 && curDeg < 90)
            {
                curDeg += offsetPos.x * offset2Deg;
                curDeg += offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, 0, 90);
                if (Mathf.Abs(curDeg - 90) < 1)
                {
                    curDeg = 90;
                }
            }
            else if (curDeg == 90)
            {
                curDeg += offsetPos.x * offset2Deg;
            }
            else if (curDeg > 90 && curDeg < 180)
            {
                curDeg += offsetPos.x * offset2Deg;
                curDeg += -offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, 90, 180);
            }
            else if (curDeg == 180)
            {
                curDeg += -offsetPos.y * offset2Deg;
            }
            else if (curDeg > 180 && curDeg <= 210)
            {
                curDeg += -offsetPos.x * offset2Deg;
                curDeg += -offsetPos.y * offset2Deg;
                curDeg = Mathf.Clamp(curDeg, 180, 210);
            }
            // The angle is rounded to a whole degree and shifted by 30 to give strength: -30°
            // gives 0, 90° gives 120 and 210° gives 240.
            int newCurDeg = Mathf.RoundToInt(curDeg);
            SetQiangDuValue(newCurDeg + 30);
            lastPos = qiangDuKaiGuanTrigger.position;
        }
        else if (isTouchingQiangDu)
        {
            // Release resets the layer, clears ShowLine.UseObj and snaps the trigger back to its
            // start position.
            isTouchingQiangDu = false;
            qiangDuKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            qiangDuKaiGuanTrigger.position = startPos_QiangDu;
        }
    }

    /// <summary>
    /// 设置强度值
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetQiangDuValue(float value)
    {
        // Any strength above 0 and up to 10 is raised to 10, so the smallest nonzero strength is
        // 10; for example, 4 becomes 10. The dial angle below still uses the clamped input, here
        // -26°.
        value = Mathf.Clamp(value, 0, 240);
        curQiangDu = value;
        if (curQiangDu > 0 && curQiangDu <= 10)
        {
            curQiangDu = 10;
        }
        qiangDu.value = curQiangDu / 240;
        qiangDuVR.value = curQiangDu / 240;
        // The label receives strength divided by 100 as its format argument, so 240 passes 2.4.
        qiangDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["018"] + "058", curQiangDu / 100f);
        qiangDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["018"] + "058", curQiangDu / 100f);
        Vector3 localEulerAngles = Vector3.zero;
        localEulerAngles.z = -30 + value;
        qiangDuKaiGuan.localEulerAngles = localEulerAngles;
        CheckState();
        // step3 advances when strength becomes positive with direction 1, and step5 advances when
        // it becomes positive with direction -1. Zeroing strength never advances a step.
        if (step == Step.step3)
        {
            if (value > 0 && curFangXiang == 1)
            {
                step = Step.step4;
                Invoke("TiShiDianLiuWeiLing", 2f);
            }
        }
        else if (step == Step.step5)
        {
            if (value > 0 && curFangXiang == -1)
            {
                step = Step.step6;
                Invoke("TiShiDianLiuWeiLing", 2f);
            }
        }
    }
    #endregion

    #region 方向开关
    /// <summary>
    /// 设置方向滑杆
    /// </summary>
    public void SetFangXiang()
    {
        // Guarded like the other slider callbacks. The slider value is truncated to int before
        // use.
        if (fangXiang.value == fangXiangVR.value)
        {
            return;
        }
        if (fangXiang.value != curFangXiang)
        {
            SetFangXiangValue((int)fangXiang.value);
        }
    }

    /// <summary>
    /// 设置方向滑杆VR方式
    /// </summary>
    public void SetFangXiangVR()
    {
        // VR counterpart of SetFangXiang.
        if (fangXiangVR.value == fangXiang.value)
        {
            return;
        }
        if (fangXiangVR.value != curFangXiang)
        {
            SetFangXiangValue((int)fangXiangVR.value);
        }
    }

    /// <summary>
    /// 检查方向开关触发
    /// </summary>
    void CheckFangXiang()
    {
        if (Lab3D.mouseState == 1 && fangXiangKaiGuanTrigger.gameObject.layer == 8)
        {
            // A held press does not repeat, so the direction moves only one step per press.
            if (isTouchingFangXiang)
            {
                return;
            }
            isTouchingFangXiang = true;
            // Direction always passes through 0 between polarities. From 1 it goes to 0 and clears
            // doesZheng; from -1 it goes to 0 and sets doesZheng; from 0 it goes to 1 or -1
            // according to doesZheng. Starting at 0 with doesZheng true, presses give 1, 0, -1, 0,
            // 1.
            int prevFangXiang = curFangXiang;
            if (prevFangXiang == -1)
            {
                SetFangXiangValue(0);
                doesZheng = true;
            }
            else if (prevFangXiang == 0)
            {
                if (doesZheng)
                {
                    SetFangXiangValue(1);
                }
                else
                {
                    SetFangXiangValue(-1);
                }
            }
            else if (prevFangXiang == 1)
            {
                SetFangXiangValue(0);
                doesZheng = false;
            }
        }
        else if (isTouchingFangXiang)
        {
            // Release resets the layer and ShowLine.UseObj but leaves the trigger where it is.
            isTouchingFangXiang = false;
            fangXiangKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// 设置方向值
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetFangXiangValue(int value)
    {
        // A direction change made while strength is above 0 first drops strength to 0 and shows
        // the zero-current hint. That inner setter also redraws once before the direction changes.
        if (curQiangDu > 0)
        {
            SetQiangDuValue(0);
            TiShiDianLiuWeiLing();
        }
        curFangXiang = value;
        fangXiang.value = value;
        fangXiangVR.value = value;
        Vector3 localEulerAngles = Vector3.zero;
        // The switch model tilts -20° about x for 1 and +20° for -1; 0 or any other value leaves
        // it at 0°.
        if (value == 0)
        {
            localEulerAngles.x = 0;
        }
        else if (value == 1)
        {
            localEulerAngles.x = -20;
        }
        else if (value == -1)
        {
            localEulerAngles.x = 20;
        }
        fangXiangKaiGuan.localEulerAngles = localEulerAngles;
        CheckState();
    }
    #endregion

    #region 旋转电子梳开关
    /// <summary>
    /// 设置波立泡滑杆
    /// </summary>
    public void SetXuanZhuan()
    {
        // isChangingUI is true while SetXuanZhuanValue writes both sliders, so the callbacks
        // triggered by those writes return here instead of re-entering.
        if (isChangingUI)
        {
            return;
        }
        if (boLiPao.value == boLiPaoVR.value)
        {
            return;
        }
        // Slider value times 60 gives degrees, so 0.5 gives 30°. Differences under 0.1° are
        // skipped.
        if (Mathf.Abs(boLiPao.value * 60 - curRotDeg) < 0.1f)
        {
            return;
        }
        SetXuanZhuanValue(boLiPao.value * 60);
    }

    /// <summary>
    /// 设置波立泡滑杆VR方式
    /// </summary>
    public void SetXuanZhuanVR()
    {
        // VR counterpart of SetXuanZhuan, with the same three guards.
        if (isChangingUI)
        {
            return;
        }
        if (boLiPaoVR.value == boLiPao.value)
        {
            return;
        }
        if (Mathf.Abs(boLiPaoVR.value * 60 - curRotDeg) < 0.1f)
        {
            return;
        }
        SetXuanZhuanValue(boLiPaoVR.value * 60);
    }

    /// <summary>
    /// 检查旋转电子梳开关
    /// </summary>
    void CheckXuanZhuan()
    {
        if (Lab3D.mouseState == 1 && XuanZhuanDianZiTrigger.gameObject.layer == 8)
        {
            if (!isTouchingXuanZhuan)
            {
                isTouchingXuanZhuan = true;
                lastPos = XuanZhuanDianZiTrigger.position;
                return;
            }
            offsetPos = XuanZhuanDianZiTrigger.position - lastPos;
            // Each world unit of leftward x movement adds 400° of rotation, clamped to ±60°; a
            // 0.05 move to the left adds 20°. Unlike the dials, no jitter threshold applies here.
            curRotDeg += -offsetPos.x * 400;
            curRotDeg = Mathf.Clamp(curRotDeg, -60, 60);
            SetXuanZhuanValue(curRotDeg);
            lastPos = XuanZhuanDianZiTrigger.position;
        }
        else if (isTouchingXuanZhuan)
        {
            // Release resets the layer, clears ShowLine.UseObj and snaps the trigger back to its
            // start position.
            isTouchingXuanZhuan = false;
            XuanZhuanDianZiTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            XuanZhuanDianZiTrigger.position = startPos_XuanZhuan;
        }
    }

    /// <summary>
    /// 设置旋转电子梳值
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetXuanZhuanValue(float value)
    {
        // Stores the angle, mirrors it into both sliders under isChangingUI, turns the model about
        // y and redraws. No step change happens here.
        curRotDeg = value;
        isChangingUI = true;
        boLiPao.value = value / 60;
        boLiPaoVR.value = value / 60;
        isChangingUI = false;
        rotateBoLiPao.localEulerAngles = new Vector3(0, curRotDeg, 0);
        CheckState();
    }
    #endregion
    #endregion
    #region 预热环节
    /// <summary>
    /// 检查预热状态
    /// </summary>
    void CheckYuRe()
    {
        // Runs only while isYuRe is set. Child 2 of each time panel makes one full clockwise turn
        // over maxTimeYuRe; with 5 s, it sits at -180° after 2.5 s.
        if (isYuRe)
        {
            timeYuRe += Time.deltaTime;
            Vector3 euler = new Vector3(0, 0, -360 * timeYuRe / maxTimeYuRe);
            timePanel.GetChild(2).localEulerAngles = euler;
            timePanelVR.GetChild(2).localEulerAngles = euler;
            if (timeYuRe >= maxTimeYuRe)
            {
                // On completion the panels hide and the timer resets. The step moves from step1 to
                // step2 only if it is still step1.
                isYuRe = false;
                timePanel.gameObject.SetActive(false);
                timePanelVR.gameObject.SetActive(false);
                timeYuRe = 0;
                if (step == Step.step1)
                {
                    StartStep2();
                }
            }
        }
    }
    #endregion
    #region 电子束一气象
    /// <summary>
    /// 检查电子束一气象
    /// </summary>
    void CheckYiQiXiang()
    {
        // Uses the same grab test as the switches. The first frame stops any running return so the
        // two do not both drive the transform; later frames only call LineFollow, since this
        // method does not move the device itself.
        if (Lab3D.mouseState == 1 && yiQiXiang.gameObject.layer == 8)
        {
            if (!isMoving_YiQiXiang)
            {
                isMoving_YiQiXiang = true;
                if (ct_YiQiXiang_Back != null)
                {
                    StopCoroutine(ct_YiQiXiang_Back);
                    ct_YiQiXiang_Back = null;
                }
            }
            else
            {
                LineFollow();
            }
        }
        else if (isMoving_YiQiXiang)
        {
            // On release the layer is reset and the device animates back from wherever it was let
            // go.
            isMoving_YiQiXiang = false;
            yiQiXiang.gameObject.layer = 0;
            ct_YiQiXiang_Back = StartCoroutine(Am_YiQiXiang_Back(yiQiXiang.transform.position, yiQiXiang.transform.rotation));
        }
    }

    /// <summary>
    /// 电子束一气象回位动画
    /// </summary>
    IEnumerator Am_YiQiXiang_Back(Vector3 curStartPos, Quaternion curRot)
    {
        // Duration is distance divided by speed_YiQiXiang_Back, clamped to 0.5–10 s. A device 0.3
        // away at 0.2 per second takes 1.5 s, and a tiny distance still takes 0.5 s.
        float dis = Vector3.Distance(curStartPos, startPos_YiQiXiang);
        float time = dis / speed_YiQiXiang_Back;
        time = Mathf.Clamp(time, 0.5f, 10f);
        float timeTotal = 0;
        float cycle = 0;
        float t = 0;
        // The collider is off while returning and switched on at the end, whatever
        // CameraMain_S.IsChange is.
        yiQiXiang.GetComponent<Collider>().enabled = false;
        WaitForEndOfFrame wait = new WaitForEndOfFrame();
        while (true)
        {
            // Time accumulates from Time.deltaTime. The loop exits once progress reaches 1, before
            // evaluating the curve, and the exact start pose is set after the loop.
            timeTotal += Time.deltaTime;
            cycle = timeTotal / time;
            if (cycle >= 1)
            {
                break;
            }
            t = curve_YiQiXiangBack.Evaluate(cycle);
            yiQiXiang.transform.position = Vector3.Lerp(curStartPos, startPos_YiQiXiang, t);
            yiQiXiang.transform.rotation = Quaternion.Lerp(curRot, startRot_YiQiXiang, t);
            // The follow points are moved with the device on every animated frame.
            LineFollow();
            yield return wait;
        }
        yiQiXiang.transform.position = startPos_YiQiXiang;
        yiQiXiang.transform.rotation = startRot_YiQiXiang;
        yiQiXiang.GetComponent<Collider>().enabled = true;
        LineFollow();
    }

    /// <summary>
    /// 流线位置更新
    /// </summary>
    private void LineFollow()
    {
        // lineFollowPos1 jumps to lineFollowPos, and lineFollowPos2 keeps the offset captured in
        // Start.
        lineFollowPos1.position = lineFollowPos.position;
        lineFollowPos2.position = lineFollowPos1.position + offset_LineFollowPos12;
    }
    #endregion
    #region 设置光源散发点
    /// <summary>
    /// Chooses the beam shape. With power off or speed 0 the beam is hidden and the particle parked
    /// at local x 50. Otherwise, zero direction or zero strength gives a straight line, |rotation|
    /// under 2° gives a planar curve, and a larger angle gives a helix.
    /// </summary>
    private void CheckPoints()
    {
        if (doesDianYuan)
        {
            if (curSpeed > 0)
            {
                if (!line.gameObject.activeInHierarchy)
                {
                    line.gameObject.SetActive(true);
                }
                // This check comes before the radius formula, so a zero strength never reaches the
                // division.
                if (curFangXiang == 0 || curQiangDu == 0)
                {
                    // Exactly 0° gives the flat straight line; any other angle gives the line
                    // turned about y.
                    if (curRotDeg == 0)
                    {
                        SetPoints(-1);
                    }
                    else
                    {
                        SetPoints_LuoXuan(-1);
                    }
                }
                else if (Mathf.Abs(curRotDeg) < 2f)
                {
                    // The radius grows with speed and shrinks with strength. Speed 100 gives a
                    // factor of 175 and strength 100 gives a divisor of 1, so the radius is 175·k,
                    // clamped to 0–10.
                    float speedFactor = curSpeed * 0.5f + 125;
                    ridusLine = k * speedFactor / (curQiangDu * 0.01f);
                    ridusLine = Mathf.Clamp(ridusLine, 0, 10);
                    // Direction -1 always gives the arc that ends on the bulb. Direction 1 gives
                    // the near-closed circle unless its top (start plus diameter) would pass the
                    // bulb top, in which case it gives the arc.
                    if (curFangXiang == -1)
                    {
                        SetPoints(0);
                    }
                    else if (startPos.localPosition.y + 2 * ridusLine > lightTop.localPosition.y)
                    {
                        SetPoints(0);
                    }
                    else
                    {
                        SetPoints(1);
                    }
                }
                else
                {
                    // Same radius formula, then the helix, which uses the full rotation angle.
                    float speedFactor = curSpeed * 0.5f + 125;
                    ridusLine = k * speedFactor / (curQiangDu * 0.01f);
                    ridusLine = Mathf.Clamp(ridusLine, 0, 10);
                    SetPoints_LuoXuan(0);
                }
            }
            else if (curSpeed == 0 && line.gameObject.activeInHierarchy)
            {
                // Speed is 0 with power on, so the beam hides and the particle is parked at local
                // x 50.
                line.gameObject.SetActive(false);
                particle.localPosition = new Vector3(50, 0, 0);
            }
        }
        else if (line.gameObject.activeInHierarchy)
        {
            line.gameObject.SetActive(false);
            particle.localPosition = new Vector3(50, 0, 0);
        }
    }

    /// <summary>
    /// 设置节点
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetPoints(int value)
    {
        // Mode -1 draws a straight line from startPos along -x, lengthStraight long and split into
        // pointNum − 1 equal steps.
        if (value == -1)
        {
            Vector3 pointStep = new Vector3(-lengthStraight, 0, 0) / (float)(pointNum - 1);
            points[0] = startPos.localPosition;
            for (int i = 1; i < pointNum; i++)
            {
                points[i] = points[i - 1] + pointStep;
            }
            lengthLine = lengthStraight;
        }
        else if (value == 1)
        {
            // The circle's bottom sits at startPos, at angle 270°. Stepping down by 350/(pointNum
            // − 1) sweeps 350° and leaves a 10° gap; with pointNum 36 each step is 10°. The length
            // used for fading is the full circumference.
            centerLine = startPos.localPosition + new Vector3(0, ridusLine, 0);
            float offsetDeg = 350f / (pointNum - 1);
            points[0] = startPos.localPosition;
            for (int i = 1; i < pointNum; i++)
            {
                float rad = (270 - offsetDeg * i) * Mathf.Deg2Rad;
                points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
            }
            lengthLine = ridusLine * 2f * Mathf.PI;
        }
        else if (value == 0)
        {
            // Bisection finds where the circle leaves the bulb. 90° (the circle top) is treated as
            // outside and 270° (startPos) as inside, and each pass halves the bracket until it is
            // under 1°, which takes 8 passes from 180°. The arc then runs from 270° down to that
            // angle.
            if (curFangXiang == 1)
            {
                float outDeg = 90;
                float inDeg = 270;
                float midDeg = 0;
                centerLine = startPos.localPosition + new Vector3(0, ridusLine, 0);
                Vector3 midPos = Vector3.zero;
                float sqrDis = 0;
                while (Mathf.Abs(inDeg - outDeg) > 1)
                {
                    midDeg = (outDeg + inDeg) * 0.5f;
                    midPos = centerLine + ridusLine * new Vector3(Mathf.Cos(midDeg * Mathf.Deg2Rad), Mathf.Sin(midDeg * Mathf.Deg2Rad), 0);
                    sqrDis = Vector3.SqrMagnitude(midPos - centerLight);
                    if (sqrDis >= ridusLight * ridusLight)
                    {
                        outDeg = midDeg;
                    }
                    else
                    {
                        inDeg = midDeg;
                    }
                }
                midDeg = (outDeg + inDeg) * 0.5f;
                float offsetDeg = (270 - midDeg) / (pointNum - 1);
                points[0] = startPos.localPosition;
                for (int i = 1; i < pointNum; i++)
                {
                    float rad = (270 - offsetDeg * i) * Mathf.Deg2Rad;
                    points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                }
                // Arc length is radius times the swept radians; radius 0.2 sweeping 90° gives
                // 0.314.
                lengthLine = ridusLine * (270 - midDeg) * Mathf.Deg2Rad;
            }
            else if (curFangXiang == -1)
            {
                // Mirror for direction -1. The circle hangs below startPos, which sits at its 90°
                // top, angles increase from there, and 270° is treated as outside.
                float inDeg = 90;
                float outDeg = 270;
                float midDeg = 0;
                centerLine = startPos.localPosition - new Vector3(0, ridusLine, 0);
                Vector3 midPos = Vector3.zero;
                float sqrDis = 0;
                while (Mathf.Abs(outDeg - inDeg) > 1)
                {
                    midDeg = (inDeg + outDeg) * 0.5f;
                    midPos = centerLine + ridusLine * new Vector3(Mathf.Cos(midDeg * Mathf.Deg2Rad), Mathf.Sin(midDeg * Mathf.Deg2Rad), 0);
                    sqrDis = Vector3.SqrMagnitude(midPos - centerLight);
                    if (sqrDis >= ridusLight * ridusLight)
                    {
                        outDeg = midDeg;
                    }
                    else
                    {
                        inDeg = midDeg;
                    }
                }
                midDeg = (inDeg + outDeg) * 0.5f;
                float offsetDeg = (midDeg - 90) / (pointNum - 1);
                points[0] = startPos.localPosition;
                for (int i = 1; i < pointNum; i++)
                {
                    float rad = (90 + offsetDeg * i) * Mathf.Deg2Rad;
                    points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                }
                lengthLine = ridusLine * (midDeg - 90) * Mathf.Deg2Rad;
            }
        }
        // Fades the beam by length: the ratio is 0 at 0.083 and 1 at 0.63. End alpha goes from
        // 125/255 to 10/255 and end width from 0.01 to 0.04. A length of 0.3565 gives ratio 0.5,
        // alpha 67.5/255 and width 0.025.
        float lengthRatio = (lengthLine - 0.083f) / 0.547f;
        endAlpha = (10f + 115f * (1 - lengthRatio)) / 255;
        endColor.a = endAlpha;
        endWidth = 0.01f + 0.03f * lengthRatio;
        lr.SetColors(startColor, endColor);
        // The start width 0.01 and the end width are both scaled by scale_Length.
        lr.SetWidth(0.01f * scale_Length, endWidth * scale_Length);
        lr.SetPositions(points);
        // The particle sits at the beam's end with 1.45× the end width. Its alpha is tripled after
        // SetColors, so only the particle gets it, and endColor.a is recomputed before the next
        // SetColors.
        particle.localPosition = points[pointNum - 1];
        particle.GetComponent<ParticleSystem>().startSize = endWidth * 1.45f;
        endColor.a = endAlpha * 3;
        particle.GetComponent<ParticleSystem>().startColor = endColor;
    }

    /// <summary>
    /// 设置螺旋点
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetPoints_LuoXuan(int value)
    {
        // Mode -1 draws the straight line turned about y by curRotDeg in the x–z plane. At 30° the
        // direction is (-0.866, 0, 0.5), and the length is still lengthStraight.
        if (value == -1)
        {
            Vector3 pointStep = new Vector3(-Mathf.Cos(curRotDeg * Mathf.Deg2Rad), 0, Mathf.Sin(curRotDeg * Mathf.Deg2Rad)) * lengthStraight / (float)(pointNum - 1);
            points[0] = startPos.localPosition;
            for (int i = 1; i < pointNum; i++)
            {
                points[i] = points[i - 1] + pointStep;
            }
            lengthLine = lengthStraight;
        }
        else if (value == 0)
        {
            float inDeg;
            float outDeg;
            float midDeg = 0;
            Vector3 midPos;
            Vector3 stepPos;
            float sqrDis = 0;
            // Helix pitch: z rises by offsetZ per degree swept, so each quarter turn advances
            // ridusLine·tan(curRotDeg). Radius 0.1 at 30° gives 0.0577 per 90°, and negative
            // angles wind toward -z.
            float offsetZ = ridusLine * Mathf.Tan(curRotDeg * Mathf.Deg2Rad) / 90;
            // lengthLine is reset so the coarse walk can measure the planar arc as it grows.
            lengthLine = 0;
            if (curFangXiang == 1)
            {
                centerLine = startPos.localPosition + new Vector3(0, ridusLine, 0);
                int turn = 0;
                // Walk outward in quarter turns until a sampled point leaves the bulb, or until
                // the arc length reaches 1.5, which caps the helix when it never leaves.
                while (sqrDis < ridusLight * ridusLight && lengthLine < 1.5f)
                {
                    // Each step samples 90° further from 270°. lengthLine is the planar arc length
                    // r times swept radians, without the z rise; radius 0.2 after four quarters
                    // gives 1.257.
                    turn++;
                    midDeg = 270 - turn * 90;
                    stepPos = centerLine + ridusLine * new Vector3(Mathf.Cos(midDeg * Mathf.Deg2Rad), Mathf.Sin(midDeg * Mathf.Deg2Rad), 0);
                    stepPos.z = (270 - midDeg) * offsetZ;
                    sqrDis = Vector3.SqrMagnitude(stepPos - centerLight);
                    lengthLine = ridusLine * (270 - midDeg) * Mathf.Deg2Rad;
                }
                // Bisection runs inside the last quarter, with the last sampled angle treated as
                // outside and the one before as inside, refined to under 1°.
                outDeg = midDeg;
                inDeg = midDeg + 90;
                while (Mathf.Abs(inDeg - outDeg) > 1)
                {
                    midDeg = (outDeg + inDeg) * 0.5f;
                    midPos = centerLine + ridusLine * new Vector3(Mathf.Cos(midDeg * Mathf.Deg2Rad), Mathf.Sin(midDeg * Mathf.Deg2Rad), 0);
                    midPos.z = (270 - midDeg) * offsetZ;
                    sqrDis = Vector3.SqrMagnitude(midPos - centerLight);
                    if (sqrDis >= ridusLight * ridusLight)
                    {
                        outDeg = midDeg;
                    }
                    else
                    {
                        inDeg = midDeg;
                    }
                }
                midDeg = (outDeg + inDeg) * 0.5f;
                float offsetDeg = (270 - midDeg) / (pointNum - 1f);
                points[0] = startPos.localPosition;
                for (int i = 1; i < pointNum; i++)
                {
                    float rad = (270 - offsetDeg * i) * Mathf.Deg2Rad;
                    points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                    // Each vertex's z is the degrees swept times offsetZ, measured from 0 rather
                    // than from startPos's z.
                    points[i].z = offsetDeg * i * offsetZ;
                }
                lengthLine = ridusLine * (270 - midDeg) * Mathf.Deg2Rad;
            }
            else if (curFangXiang == -1)
            {
                // Mirror for direction -1: the circle hangs below startPos and angles increase
                // from 90°.
                centerLine = startPos.localPosition - new Vector3(0, ridusLine, 0);
                int turn = 0;
                while (sqrDis < ridusLight * ridusLight && lengthLine < 1.5f)
                {
                    turn++;
                    midDeg = 90 + turn * 90;
                    stepPos = centerLine + ridusLine * new Vector3(Mathf.Cos(midDeg * Mathf.Deg2Rad), Mathf.Sin(midDeg * Mathf.Deg2Rad), 0);
                    stepPos.z = (midDeg - 90) * offsetZ;
                    sqrDis = Vector3.SqrMagnitude(stepPos - centerLight);
                    lengthLine = ridusLine * (midDeg - 90) * Mathf.Deg2Rad;
                }
                inDeg = midDeg - 90;
                outDeg = midDeg;
                while (Mathf.Abs(outDeg - inDeg) > 1)
                {
                    midDeg = (inDeg + outDeg) * 0.5f;
                    midPos = centerLine + ridusLine * new Vector3(Mathf.Cos(midDeg * Mathf.Deg2Rad), Mathf.Sin(midDeg * Mathf.Deg2Rad), 0);
                    midPos.z = (midDeg - 90) * offsetZ;
                    sqrDis = Vector3.SqrMagnitude(midPos - centerLight);
                    if (sqrDis >= ridusLight * ridusLight)
                    {
                        outDeg = midDeg;
                    }
                    else
                    {
                        inDeg = midDeg;
                    }
                }
                midDeg = (inDeg + outDeg) * 0.5f;
                float offsetDeg = (midDeg - 90) / (pointNum - 1);
                points[0] = startPos.localPosition;
                for (int i = 1; i < pointNum; i++)
                {
                    float rad = (90 + offsetDeg * i) * Mathf.Deg2Rad;
                    points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                    points[i].z = offsetDeg * i * offsetZ;
                }
                lengthLine = ridusLine * (midDeg - 90) * Mathf.Deg2Rad;
            }
        }
        // The helix fades in two parts that meet at length 1. Up to 1, the ratio (L − 0.08)/0.92
        // takes alpha from 125 to 15 (/255) and width from 0.01 to 0.03. Beyond 1, the ratio 2(L −
        // 1) reaches alpha 1/255 and width 0.05 at L = 1.5.
        float lengthRatio = 0;
        if (lengthLine <= 1)
        {
            lengthRatio = (lengthLine - 0.08f) / 0.92f;
            endAlpha = (125f - 110f * lengthRatio) / 255;
            endColor.a = endAlpha;
            endWidth = 0.01f + 0.02f * lengthRatio;
        }
        else
        {
            lengthRatio = (lengthLine - 1) * 2;
            endAlpha = (15f - 14f * lengthRatio) / 255;
            endColor.a = endAlpha;
            endWidth = 0.03f + 0.02f * lengthRatio;
        }
        lr.SetColors(startColor, endColor);
        lr.SetWidth(0.01f * scale_Length, endWidth * scale_Length);
        lr.SetPositions(points);
        particle.localPosition = points[pointNum - 1];
        particle.GetComponent<ParticleSystem>().startSize = endWidth * 1.45f;
        endColor.a = endAlpha * 3;
        particle.GetComponent<ParticleSystem>().startColor = endColor;
    }
    #endregion
    #region 光源导线
    /// <summary>
    /// 检查光源导线
    /// </summary>
    private void CheckGuideLine()
    {
        // With power off, the flow lines and hand are hidden. With power on they follow the
        // current direction, and direction 0 also hides them.
        if (doesDianYuan)
        {
            SetGuideLine(curFangXiang);
            return;
        }
        SetGuideLine(0);
    }

    /// <summary>
    /// 设置导线
    /// </summary>
    /// <param name="value">Value.</param>
    private void SetGuideLine(int value)
    {
        // Value 0 hides the internal line, the surface ring and the hand, then returns.
        if (value == 0)
        {
            if (lineI.gameObject.activeInHierarchy)
            {
                lineI.gameObject.SetActive(false);
            }
            if (lineB.gameObject.activeInHierarchy)
            {
                lineB.gameObject.SetActive(false);
            }
            if (hand.gameObject.activeInHierarchy)
            {
                hand.gameObject.SetActive(false);
            }
            return;
        }
        // The internal flow line shows only with strength above 0. Its first activation schedules
        // a mesh refresh of its spline child.
        if (curQiangDu > 0)
        {
            if (!lineI.gameObject.activeInHierarchy)
            {
                lineI.gameObject.SetActive(true);
                StartCoroutine(RefreshLineScript(lineI.GetChild(1).GetChild(0)));
            }
        }
        else if (lineI.gameObject.activeInHierarchy)
        {
            lineI.gameObject.SetActive(false);
        }
        // Strength bands set how many of the five ring children are lit: (0,60] lights 1, (60,120]
        // 2, (120,180] 3, (180,240) 4, and exactly 240 lights 5. Strength 100 lights children 0
        // and 1.
        int level = 0;
        if (curQiangDu > 0 && curQiangDu <= 60)
        {
            level = 1;
        }
        if (curQiangDu > 60 && curQiangDu <= 120)
        {
            level = 2;
        }
        if (curQiangDu > 120 && curQiangDu <= 180)
        {
            level = 3;
        }
        if (curQiangDu > 180 && curQiangDu < 240)
        {
            level = 4;
        }
        if (curQiangDu == 240)
        {
            level = 5;
        }
        if (level != 0)
        {
            lineB.gameObject.SetActive(true);
        }
        else
        {
            lineB.gameObject.SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            lineB.GetChild(0).GetChild(i).gameObject.SetActive(i < level);
        }
        // The hand shows only when strength and speed are both above 0.
        if (curQiangDu > 0 && curSpeed > 0)
        {
            if (!hand.gameObject.activeInHierarchy)
            {
                hand.gameObject.SetActive(true);
            }
        }
        else if (hand.gameObject.activeInHierarchy)
        {
            hand.gameObject.SetActive(false);
        }
        if (value == 1)
        {
            if (lineI.GetChild(0).localPosition.x == 0.073f)
            {
                return;
            }
            // Poses for direction 1. The -1 branch below mirrors the x position, uses 25° instead
            // of 155°, and flips the ring and the hand 180° about x.
            lineI.GetChild(0).localPosition = new Vector3(0.1237f, 0.146f, 0);
            lineI.GetChild(0).localEulerAngles = new Vector3(155, -90, 90);
            lineB.GetChild(0).localEulerAngles = Vector3.zero;
            hand.localEulerAngles = new Vector3(0, 180, -90);
        }
        else if (value == -1)
        {
            if (lineI.GetChild(0).localPosition.x == -0.073f)
            {
                return;
            }
            lineI.GetChild(0).localPosition = new Vector3(-0.1237f, 0.146f, 0);
            lineI.GetChild(0).localEulerAngles = new Vector3(25, -90, 90);
            lineB.GetChild(0).localEulerAngles = new Vector3(180, 0, 0);
            hand.localEulerAngles = new Vector3(180, 180, -90);
        }
    }

    /// <summary>
    /// 刷新流线
    /// </summary>
    /// <param name="tr">流线对象</param>
    private IEnumerator RefreshLineScript(Transform tr)
    {
        // Waits 0.02 s of scaled time before rebuilding, so the rebuild happens after the
        // activation that scheduled it instead of within the same call.
        yield return new WaitForSeconds(0.02f);
        tr.GetComponent<SplinePathMeshBuilder>().Refresh();
    }
    #endregion
    #region 光源里的电流线
    /// <summary>
    /// 引线电流检查
    /// </summary>
    private void CheckTwoLights()
    {
        // With power off both tubes are dimmed; otherwise the direction picks which one is lit.
        switch (doesDianYuan)
        {
            case false:
                SetTwoLights(0);
                break;
            default:
                SetTwoLights(curFangXiang);
                break;
        }
    }

    /// <summary>
    /// 设置引线电流值
    /// </summary>
    /// <param name="value">方向值</param>
    private void SetTwoLights(int value)
    {
        // Both tubes are reset to dim first, so at most one is lit: 1 lights lightShun red, -1
        // lights lightNi red, and 0 leaves both dim.
        lightShunMat.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f));
        lightShun.GetChild(0).gameObject.SetActive(false);
        lightNiMat.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f));
        lightNi.GetChild(0).gameObject.SetActive(false);
        switch (value)
        {
            case 1:
                lightShunMat.SetColor("_Color", new Color(0.6f, 0, 0));
                lightShun.GetChild(0).gameObject.SetActive(true);
                break;
            case -1:
                lightNiMat.SetColor("_Color", new Color(0.6f, 0, 0));
                lightNi.GetChild(0).gameObject.SetActive(true);
                break;
        }
    }
    #endregion
    #region 按钮事件
    /// <summary>
    /// 打开光源
    /// </summary>
    public void SetLight()
    {
        // Toggles the lights and the button label, and sets the beam's red channel to 0 or 0.5.
        // CheckState then redraws the beam so the colour change shows at once.
        if (isLightOn)
        {
            isLightOn = false;
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].gameObject.SetActive(false);
            }
            guangYuan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["615"];
            guangYuanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["615"];
            startColor.r = 0;
            endColor.r = 0;
            CheckState();
        }
        else
        {
            isLightOn = true;
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].gameObject.SetActive(true);
            }
            guangYuan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["571"];
            guangYuanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["571"];
            startColor.r = 0.5f;
            endColor.r = 0.5f;
            CheckState();
        }
    }

    /// <summary>
    /// 设置隐藏文本
    /// </summary>
    public void SetShow_Hide()
    {
        // Toggles the objects in show_Hide and the button label. Showing them again also schedules
        // a refresh of the internal flow line's mesh.
        if (isShow)
        {
            isShow = false;
            for (int i = 0; i < show_Hide.Length; i++)
            {
                show_Hide[i].gameObject.SetActive(false);
            }
            button_Show.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["035"];
            button_ShowVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["035"];
        }
        else
        {
            isShow = true;
            for (int i = 0; i < show_Hide.Length; i++)
            {
                show_Hide[i].gameObject.SetActive(true);
            }
            button_Show.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["031"];
            button_ShowVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["031"];
            StartCoroutine(RefreshLineScript(lineI.GetChild(1).GetChild(0)));
        }
    }
    #endregion
    #region 步骤

    /// <summary>
    /// 步骤一：打开光源
    /// </summary>
    public void StartStep1()
    {
        // Each StartStep shows its title and text pair through TiShiCtrl and sets step. The
        // Set*Value methods advance step3 to step6 by assigning step directly, without calling
        // these.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["004"], Lab3D.languagesDic["171"]);
        step = Step.step1;
    }

    /// <summary>
    /// 步骤二：打开电源
    /// </summary>
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["005"], Lab3D.languagesDic["172"]);
        step = Step.step2;
    }

    /// <summary>
    /// 步骤三：打开电流方向开关
    /// </summary>
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["006"], Lab3D.languagesDic["173"]);
        step = Step.step3;
    }

    /// <summary>
    /// 步骤四：通过改变电流方向
    /// </summary>
    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["007"], Lab3D.languagesDic["174"]);
        step = Step.step4;
    }

    /// <summary>
    /// 步骤五：通过改变电流强度
    /// </summary>
    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["008"], Lab3D.languagesDic["175"]);
        step = Step.step5;
    }

    /// <summary>
    /// 步骤六：旋转波立泡改变活动范围
    /// </summary>
    public void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["009"], Lab3D.languagesDic["176"]);
        step = Step.step6;
    }
    #endregion
    #region 提示

    /// <summary>
    /// 提示有其他开关未打开
    /// </summary>
    private static void TiShiQiTaKaiGuanZhiLing()
    {
        // Shown for 3 s when power comes on while other controls were away from zero.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["177"], 3f);
    }

    /// <summary>
    /// 电流为零
    /// </summary>
    private static void TiShiDianLiuWeiLing()
    {
        // Shown for 3 s, either directly by SetFangXiangValue or 2 s after a step change through
        // Invoke.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["178"], 3f);
    }
    #endregion
    /// <summary>
    /// 重新开始的函数
    /// </summary>
    private void RestartScene()
    {
        // Reloading the scene by name runs Start again, which resets all state.
        SceneManager.LoadScene("phy_zenvano_045");
    }
    #endregion
    #region Test
    /// <summary>
    /// LineRenderer测试
    /// </summary>
    [ContextMenu("LineRenderer_Testing")]
    public void LineRenderer_Test()
    {
        // Draws a circle of radius 0.1 around (10, 0, 0) into lr_Test using 501 points. Each step
        // is 360/500 = 0.72°, so the last point repeats the first. It runs from the component's
        // context menu.
        Vector3 previousPoint = new Vector3(10, 0, 0);
        float ridusLine = 0.1f;
        int pointCount = 501;
        Vector3[] points = new Vector3[pointCount];
        float rad;
        float offsetDeg = 360f / (points.Length - 1);
        Vector3 offset2;
        for (int i = 0; i < points.Length; i++)
        {
            rad = i * offsetDeg * Mathf.Deg2Rad;
            offset2 = Vector3.zero;
            offset2.x = ridusLine * Mathf.Cos(rad);
            offset2.y = ridusLine * Mathf.Sin(rad);
            points[i] = previousPoint + offset2;
        }
        lr_Test.SetVertexCount(points.Length);
        lr_Test.SetPositions(points);
    }
    #endregion
    #region Struct
    /// <summary>
    /// Experiment stages. Step1 moves to step2 when preheating ends. The speed and strength setters
    /// then move the stage to step3, step4, step5 and step6 as their value combinations are
    /// reached.
    /// </summary>
    public enum Step
    {
        step1, step2, step3, step4, step5, step6
    }
    #endregion
}
