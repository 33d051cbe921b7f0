/*
 * Runs an interactive 3D lab scene in which dragging a magnet, tilting a wire, moving a slider
 * block or switching power produces a signed speed, and that speed swings a pointer away from its
 * rest angle of 90 degrees. Every desktop slider has a VR twin, and their callbacks copy values
 * both ways. Unity's Slider only raises onValueChanged when the value really changes, so this
 * mirroring stops. Start must run first: it wires the listeners, caches lightMat and the apparatus
 * home pose, and shows the first step prompt. After that, Update does the frame work in a fixed
 * order: UI raycasting and canvas mode, picking up and returning the apparatus, the switch, speed
 * from drag deltas, pointer deflection, and step advancement.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class phy_zenvano_048 : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 targetPos;

    /// <summary>
    /// Assigned in Start, so it is null until this object's Start has run.
    /// </summary>
    public static phy_zenvano_048 instance;

    /// <summary>
    /// Start fills both button fields from the same "SceneName" child of "CanvasPlus", so they
    /// refer to one Button.
    /// </summary>
    Button againButton;
    Button vragainButton;

    /// <summary>
    /// Start fills both fields from the single object found as "CanvasPlus", so canvas and vrcanvas
    /// are the same transform.
    /// </summary>
    Transform canvas;
    Transform vrcanvas;

    Transform cameraMain;

    public Transform canvasTB;

    /// <summary>
    /// The three adjustment sliders set line's world Euler x. Left/right also sets y to 90 and
    /// forward/back sets y to 0. Update reads y back to choose the sign of speed. Up/down scales
    /// line's first two children.
    /// </summary>
    public Transform line;
    public Transform circleDir;
    public Transform circle;

    /// <summary>
    /// Hidden in Start. Update treats it as clicked when it sits on layer 8 while Lab3D.mouseState
    /// is 1, and the power state turns it to -20 or 20 degrees about local z.
    /// </summary>
    public Transform anNiu;//点钮

    /// <summary>
    /// Its parent's renderer supplies lightMat. The object itself is active only while power is on.
    /// </summary>
    public Transform dianYuanLight;//电源指示灯

    /// <summary>
    /// Pointer transform. The deflection step in Update eases its local z angle toward a target
    /// between 0 and 180.
    /// </summary>
    public Transform rotation;

    /// <summary>
    /// Switch lever. A local x angle of 0 goes with startSlider at 1, and 300 goes with startSlider
    /// at 0.
    /// </summary>
    public Transform kaiguan;
    public Transform kaiguanDiZuo;
    public Transform ciTieC;
    public Transform ciTieI;
    /// <summary>
    /// Drag handle for the switch. Each frame it is placed kaiguanOffset along kaiguan.forward.
    /// </summary>
    public Transform dir;

    /// <summary>
    /// Which of these is active selects the experiment branch in Update. The checks run in the
    /// order one, then two without three, then three.
    /// </summary>
    public Transform one;
    public Transform two;
    public Transform three;

    /// <summary>
    /// Slider block. In the third setup, dragging it along world x produces speed.
    /// </summary>
    public Transform huadong;

    /// <summary>
    /// Awake positions these tables and ClearTable123 empties their rows.
    /// </summary>
    public Transform table1;
    public Transform table2;
    public Transform table3;

    public Transform changeButton;
    public Transform vrchangeButton;

    public Slider startSlider;//启动信息滑杆
    public Slider vrstartSlider;//启动信息滑杆
    /// <summary>
    /// Kept at 1 when isDianYuanOn is true and at 0 when it is false.
    /// </summary>
    public Slider dianYuanSlider;//电源按钮滑杆
    public Slider vrdianYuanSlider;//电源按钮滑杆
    /// <summary>
    /// The three adjustment sliders exclude each other: moving one sets the other two, on both
    /// desktop and VR, back to 0.5.
    /// </summary>
    public Slider leftRightSlider;//左右调节滑杆
    public Slider vrleftRightSlider;//左右调节滑杆
    public Slider forwardBackSlider;//前后调节滑杆
    public Slider vrforwardBackSlider;//前后调节滑杆
    public Slider upDownSlider;//上下调节滑杆
    public Slider vrupDownSlider;//上下调节滑杆

    public phy_zenvano_048_FenBu_S fenBu;
    public phy_zenvano_048_FenBu_S vrfenBu;

    public TCControler kaiguanTc;

    /// <summary>
    /// Start replaces this with the renderer's material instance, and only its _EmissionColor is
    /// changed afterwards.
    /// </summary>
    public Material lightMat;

    /// <summary>
    /// Signed drive for the pointer. The deflection step clamps it to plus or minus maxSpeed and
    /// writes the clamped value back.
    /// </summary>
    public float speed;//转动速度
    /// <summary>
    /// Multiplied by Time.deltaTime to give the Lerp fraction for the pointer each frame.
    /// </summary>
    public float lerpSpeed;
    /// <summary>
    /// The line's world x angle on this frame and the last one. Their difference per second is the
    /// speed of the wire setup.
    /// </summary>
    public float angel;
    public float oldAngel;

    /// <summary>
    /// Coordinate of the dragged object on this frame and the last one. Both are set equal on mouse
    /// release, so the next drag starts from a zero delta.
    /// </summary>
    public float pos;
    public float oldPos;

    /// <summary>
    /// Start sets it to 100. A speed of this size gives the full pianZhuanMax swing.
    /// </summary>
    public float maxSpeed;//最大速度

    public float kaiguanOffset;

    /// <summary>
    /// Start sets it to 90, so pointer targets run from 90 - 90 = 0 to 90 + 90 = 180.
    /// </summary>
    public float pianZhuanMax;//偏转最大值
    public bool isNUp;//磁极N是否朝上
    public bool isDianYuanOn;//实验设备电源是否打开
    /// <summary>
    /// BuZhouYi through BuZhouWu set 1 to 5. Update itself only moves from 1 to 2 and from 4 to 5.
    /// </summary>
    public int buZhouNum;//步骤编号

    /// <summary>
    /// The clips and wires are hidden while the apparatus is picked up, shown again when it is back
    /// home, and then rebuilt by RefreshLine.
    /// </summary>
    public Transform jiaZiZheng, jiaZiFu;
    public Transform red1Line, green1Line;
    public SplinePathMeshBuilder zhengScript, fuScript, red1LineScript, green1LineScript;

    /// <summary>
    /// The apparatus that can be picked up. Start stores its home pose in targetPos and targetRot.
    /// </summary>
    public Transform yanShiQi;//演示器材

    /// <summary>
    /// True from pick-up until the apparatus reaches home. While it is true, Update returns before
    /// the switch, speed and pointer steps.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// Lerp factor per second for the return move. At 0 the apparatus never gets home and
    /// isSelectLookMove stays true.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;

    /// <summary>
    /// Its enabled flag tells Update which raycaster the images currently use, so the swap below
    /// runs only when the flag disagrees with the camera mode.
    /// </summary>
    public GraphicRaycaster firstGraphic;
    public List<Image> images;//界面显示元素
    //记录
    public List<Dropdown> dropdowns1, dropdowns2, dropdowns3;//下拉菜单
    public Text restartText, vrrestartText;//运行界面的重新开始按钮的提示文字
    public Text changeBtnTx, vrchangeBtnTx;//运行界面的按钮的提示文字
    //地面文字
    public Text fenbu1Text, vrfenbu1Text;//分布1
    public Text fenbu2Text, vrfenbu2Text;//分布2
    public Text fenbu3Text, vrfenbu3Text;//分布3
    public Text upSdTx, vrupSdTx;//上下
    public Text leftSdTx, vrleftSdTx;//左右
    public Text forwordSdTx, vrforwordSdTx;//前后
    //表1
    public Text biao1TitleTx, biao1L1Tx, biao1L2Tx, biao1L3Tx, biao1L4Tx, biao1L5Tx, biao1L6Tx, biao1L7Tx, biao1R1Tx;//表1
    //表2
    public Text biao2TitleTx, biao2L1Tx, biao2L2Tx, biao2L3Tx, biao2L4Tx, biao2L5Tx, biao2L6Tx, biao2L7Tx, biao2R1Tx;//表2
    //表3
    public Text biao3TitleTx, biao3L1Tx, biao3L2Tx, biao3L3Tx, biao3L4Tx, biao3L5Tx, biao3R1Tx;//表3
    public Text kaiGuanSdTx, vrkaiGuanSdTx;//开关
    /// <summary>
    /// Awake runs before Start and before ClearTable123, so the tables are already placed when
    /// their rows are cleared.
    /// </summary>
    void Awake()
    {
        //表格位置
        table1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105, 150);
        table2.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105, 135);
        table3.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105, 160);
    }
    //修改语言
    public void ChangeLanguage()
    {
        // Each desktop and VR pair gets the same localized string from Lab3D.languagesDic.
        restartText.text = Lab3D.languagesDic["reRpperation"];
        vrrestartText.text = Lab3D.languagesDic["reRpperation"];
        changeBtnTx.text = Lab3D.languagesDic["phy48_pyl_10"];
        vrchangeBtnTx.text = Lab3D.languagesDic["phy48_pyl_10"];
        upSdTx.text = Lab3D.languagesDic["phy48_pyl_1"];
        vrupSdTx.text = Lab3D.languagesDic["phy48_pyl_1"];
        forwordSdTx.text = Lab3D.languagesDic["phy48_pyl_9"];
        vrforwordSdTx.text = Lab3D.languagesDic["phy48_pyl_9"];
        leftSdTx.text = Lab3D.languagesDic["phy48_pyl_22"];
        vrleftSdTx.text = Lab3D.languagesDic["phy48_pyl_22"];
        kaiGuanSdTx.text = Lab3D.languagesDic["phy48_pyl_11"];
        vrkaiGuanSdTx.text = Lab3D.languagesDic["phy48_pyl_11"];
    }

    // Use this for initialization
    void Start () {//初始化
        // These Lab3D globals name the scene and its title and notes keys for code outside this
        // class.
        Lab3D.currentSceneTitleName = "phy48_title";//当前大场景称
        Lab3D.currentSceneNotesName = "phy48_notes";//说明
        Lab3D.currentSceneName = "phy_zenvano_048";//当前scene
        instance = this;

        canvas = GameObject.Find("CanvasPlus").transform;
        vrcanvas = GameObject.Find("CanvasPlus").transform;

        //提示条文字默认国际化
        ChangeLanguage();

        againButton = canvas.Find("SceneName").GetComponent<Button>();
        vragainButton = vrcanvas.Find("SceneName").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // The paired handlers write to each other's slider. They only bounce back when a value
        // actually changes, so each pair settles after a round or two.
        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);

        dianYuanSlider.onValueChanged.AddListener(DianYuanSliderChange);
        vrdianYuanSlider.onValueChanged.AddListener(VRDianYuanSliderChange);

        leftRightSlider.onValueChanged.AddListener(LeftRightSliderChange);
        vrleftRightSlider.onValueChanged.AddListener(VRLeftRightSliderChange);

        forwardBackSlider.onValueChanged.AddListener(ForwardBackSliderChange);
        vrforwardBackSlider.onValueChanged.AddListener(VRForwardBackSliderChange);

        upDownSlider.onValueChanged.AddListener(UpDownSliderChange);
        vrupDownSlider.onValueChanged.AddListener(VRUpDownSliderChange);

        // The power button starts hidden, although Update still checks its layer.
        anNiu.gameObject.SetActive(false);

        Lab3D.titleNamePY = "phy20_title";//对应物理方法拼音

        // The home pose is captured before any drag. Both return paths in Update lerp or snap back
        // to it.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        // The power handlers later change only _EmissionColor, so the emission keyword is switched
        // on once here. Green is the lit colour and black is off.
        lightMat = dianYuanLight.parent.GetComponent<MeshRenderer>().material;
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0, 0.6f, 0f));


        kaiguanOffset = 0.08f;

        pianZhuanMax = 90f;

        isNUp = true;

        isDianYuanOn = false;

        maxSpeed = 100f;
        lerpSpeed = 3f;

        // Camera start and look-at points handed to Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.62f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.4f, 0f);

        buZhouNum = 0;

        // Shows the first prompt and sets buZhouNum to 1, which Update needs before it can move to
        // step 2.
        BuZhouYi();
        StartCoroutine(ClearTable123());
    }


    /// <summary>
    /// Waits until the end of the first frame, then blanks the Text found at
    /// GetChild(2).GetChild(0).GetChild(0) of each row from index 2 on, under each table's third
    /// child. The first two rows keep their text.
    /// </summary>
    IEnumerator ClearTable123() {
        yield return new WaitForEndOfFrame();
        for (int i = 2; i < table1.GetChild(2).childCount; i++)
        {//表1
            table1.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = string.Empty;
        }
        for (int i = 2; i < table2.GetChild(2).childCount; i++)
        {//表2
            table2.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = string.Empty;
        }
        for (int i = 2; i < table3.GetChild(2).childCount; i++)
        {//表3
            table3.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = string.Empty;
        }
        table1.localScale = Vector3.one;
    }

    //Vr启动调整
    void VRStartSliderChange(float f)
    {
        if (vrstartSlider.value == 0)
        {
            startSlider.value = 0;
        }
        else
        {
            startSlider.value = 1;
        }
    }

    /// <summary>
    /// Only the third setup gets a speed kick here: +80 at 0 and -80 at 1. The other setups keep
    /// the speed Update computes.
    /// </summary>
    void StartSliderChange(float f)
    {
        if (startSlider.value == 0)
        {//运行
            if (three.gameObject.activeSelf)
                speed = 80;
            vrstartSlider.value = 0;
        }
        else
        {//停止
            if (three.gameObject.activeSelf)
                speed = -80;
            vrstartSlider.value = 1;
        }
    }

    /// <summary>
    /// Tilt is 90 + (0.5 - f) * 8 degrees, so f = 0 gives 94, f = 0.5 gives 90 and f = 1 gives 86.
    /// y = 90 makes Update treat an increasing angle as positive speed. Magnet C's x is reset to
    /// -0.269 with every adjustment.
    /// </summary>
    void LeftRightSliderChange(float f)
    {
        vrleftRightSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 90, 90);

        vrforwardBackSlider.value = 0.5f;
        forwardBackSlider.value = 0.5f;

        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;

        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);

        // Recentring fires the other sliders' callbacks, which recentre this one, so its value and
        // tilt are applied again.
        leftRightSlider.value = f;
        vrleftRightSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 90, 90);
    }
    /// <summary>
    /// Setting the desktop slider fires LeftRightSliderChange when the value changes, and that
    /// handler applies the recentring and the tilt again.
    /// </summary>
    void VRLeftRightSliderChange(float f)
    {
        leftRightSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 90, 90);

        vrforwardBackSlider.value = 0.5f;
        forwardBackSlider.value = 0.5f;

        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;

        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }

    /// <summary>
    /// Same tilt formula as left/right, but with y = 0. Update therefore negates the angle change
    /// for this axis, so f = 1 (86 degrees) swings the pointer the opposite way from left/right.
    /// </summary>
    void ForwardBackSliderChange(float f)
    {
        vrforwardBackSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 0, 0);

        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;

        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;

        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);

        // Recentring fires the other sliders' callbacks, which recentre this one, so its value and
        // tilt are applied again.
        forwardBackSlider.value = f;
        vrforwardBackSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 0, 0);
    }
    void VRForwardBackSliderChange(float f)
    {
        forwardBackSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 0, 0);

        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;

        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;

        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }

    /// <summary>
    /// Coil height is 0.265 + 0.05 * f and the wire children's z scale is 0.213 + 0.05 * f. For
    /// example, f = 1 gives 0.315 and 0.263.
    /// </summary>
    void UpDownSliderChange(float f)
    {
        vrupDownSlider.value = f;
        circle.localPosition = new Vector3(circle.localPosition.x, circle.localPosition.y, 0.265f + 0.05f * f);
        line.GetChild(0).localScale = new Vector3(line.GetChild(0).localScale.x, line.GetChild(0).localScale.y, 0.213f + 0.05f * f);
        line.GetChild(1).localScale = new Vector3(line.GetChild(1).localScale.x, line.GetChild(1).localScale.y, 0.213f + 0.05f * f);

        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;

        forwardBackSlider.value = 0.5f;
        vrforwardBackSlider.value = 0.5f;

        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);

        // Recentring fires the other sliders' callbacks, which recentre this one, so its value is
        // set again, and with it the coil height.
        upDownSlider.value = f;
        vrupDownSlider.value = f;
    }
    /// <summary>
    /// This path ends with coil height 0.26 + 0.06 * f, so f = 1 leaves the coil at 0.32. The wire
    /// scale formula is the same as on the desktop path.
    /// </summary>
    void VRUpDownSliderChange(float f)
    {
        upDownSlider.value = f;
        circle.localPosition = new Vector3(circle.localPosition.x, circle.localPosition.y, 0.26f + 0.06f * f);
        line.GetChild(0).localScale = new Vector3(line.GetChild(0).localScale.x, line.GetChild(0).localScale.y, 0.213f + 0.05f * f);
        line.GetChild(1).localScale = new Vector3(line.GetChild(1).localScale.x, line.GetChild(1).localScale.y, 0.213f + 0.05f * f);

        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;

        forwardBackSlider.value = 0.5f;
        vrforwardBackSlider.value = 0.5f;

        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }

    /// <summary>
    /// Only exactly 1 counts as on. With startSlider at 1, power on sets speed to -80 and power off
    /// sets it to +80. The third setup in Update then eases that kick back to 0.
    /// </summary>
    void DianYuanSliderChange(float f)
    {
        if (f == 1)
            isDianYuanOn = true;
        else
            isDianYuanOn = false;

        if (isDianYuanOn)
        {//打开
            if (startSlider.value == 1)
                speed = -80;
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);
            lightMat.SetColor("_EmissionColor", new Color(0, 0.6f, 0f));
            dianYuanLight.gameObject.SetActive(true);
            dianYuanSlider.value = 1;
        }
        else
        {//关闭
            if (startSlider.value == 1)
                speed = 80;
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);
            lightMat.SetColor("_EmissionColor", new Color(0, 0f, 0f));
            dianYuanLight.gameObject.SetActive(false);
            dianYuanSlider.value = 0;
        }
        vrdianYuanSlider.value = f;
    }

    /// <summary>
    /// Speed is not set here. Writing dianYuanSlider fires DianYuanSliderChange when its value
    /// changes, and that handler sets speed and mirrors the value back.
    /// </summary>
    void VRDianYuanSliderChange(float f)
    {
        if (f == 1)
        {//开
            isDianYuanOn = true;
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);
            lightMat.SetColor("_EmissionColor", new Color(0, 0.6f, 0f));
            dianYuanLight.gameObject.SetActive(true);
            dianYuanSlider.value = 1;
        }
        else
        {//关
            isDianYuanOn = false;
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);
            lightMat.SetColor("_EmissionColor", new Color(0, 0f, 0f));
            dianYuanLight.gameObject.SetActive(false);
            dianYuanSlider.value = 0;
        }
        dianYuanSlider.value = f;
    }

    // Update is called once per frame
    void Update ()//刷新
    {
        //分布面板显示
        if (GameObject.Find("VRCamera") != null)
        {
            if (vrcanvas.Find("FenBu").gameObject.activeSelf)
                vrcanvas.Find("FenBu").gameObject.SetActive(false);
        }
        else
        {
            if (!vrcanvas.Find("FenBu").gameObject.activeSelf)
                vrcanvas.Find("FenBu").gameObject.SetActive(true);
        }

        // While CameraMain_S.IsChange is true, UI hits go through WorldCanvasRaycast instead of
        // GraphicRaycaster on the VR canvas and on each image.
        if (CameraMain_S.IsChange)//相机动画中
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (firstGraphic.enabled)
            {
                foreach (Image im in images)
                {
                    im.GetComponent<GraphicRaycaster>().enabled = false;
                    im.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
                //关闭展开的下拉菜单
                for (int i = 0; i < dropdowns1.Count; i++)
                {
                    if (dropdowns1[i].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns1[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("Blocker").gameObject);
                    }
                    if (dropdowns2[i].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns2[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("Blocker").gameObject);
                    }
                }
                for (int i = 0; i < dropdowns3.Count; i++)
                {
                    if (dropdowns3[i].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns3[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("Blocker").gameObject);
                    }
                }
            }

            //下拉菜单展开时其他菜单文字不接收点击
            bool isOpen1 = false;
            for (int i = 0; i < 6 && !isOpen1; i++)
                isOpen1 = dropdowns1[i].transform.childCount > 2;
            for (int i = 0; i < 6; i++)
                dropdowns1[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = !isOpen1;

            bool isOpen2 = false;
            for (int i = 0; i < 6 && !isOpen2; i++)
                isOpen2 = dropdowns2[i].transform.childCount > 2;
            for (int i = 0; i < 6; i++)
                dropdowns2[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = !isOpen2;

            bool isOpen3 = false;
            for (int i = 0; i < 4 && !isOpen3; i++)
                isOpen3 = dropdowns3[i].transform.childCount > 2;
            for (int i = 0; i < 4; i++)
                dropdowns3[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = !isOpen3;
        }
        else
        {//相机动画外
            // Outside that mode the raycaster swap is reversed, open lists are closed and every
            // label takes raycasts again.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (Image im in images)
                {
                    im.GetComponent<GraphicRaycaster>().enabled = true;
                    im.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
                //关闭展开的下拉菜单
                for (int i = 0; i < dropdowns1.Count; i++)
                {
                    if (dropdowns1[i].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns1[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("Blocker").gameObject);
                    }
                    if (dropdowns2[i].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns2[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("Blocker").gameObject);
                    }
                }
                for (int i = 0; i < dropdowns3.Count; i++)
                {
                    if (dropdowns3[i].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns3[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("Blocker").gameObject);
                    }
                }
                for (int i = 0; i < dropdowns1.Count; i++)
                {
                    dropdowns1[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
                for (int i = 0; i < dropdowns2.Count; i++)
                {
                    dropdowns2[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
                for (int i = 0; i < dropdowns3.Count; i++)
                {
                    dropdowns3[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
            }
        }

        // In VR, canvasTB is forced into a world-space canvas every frame, at scale 0.0035 and a
        // fixed spot near the apparatus. It renders to the "Main" camera when one exists.
        if (CameraMain_S.IsVR)//VR界面
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("Main") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Main").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            foreach (Image im in images)
            {
                im.gameObject.layer = LayerMask.NameToLayer("UI");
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

        // The tag records which mode was last applied, so UpdatePlayerAndPlayerControl is called
        // only on a mode change and not every frame.
        if (CameraMain_S.IsChange)
        {
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "On";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Each frame covers moveSpeed * deltaTime of the remaining distance, for example 5 *
            // 0.02 = 10 percent. Within 0.001 of home it snaps, restores the clips and wires and
            // ends the move. The rotation is snapped with the position.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {//移动实验器材回原位
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    jiaZiZheng.gameObject.SetActive(true);
                    jiaZiFu.gameObject.SetActive(true);
                    red1Line.gameObject.SetActive(true);
                    green1Line.gameObject.SetActive(true);
                    StartCoroutine(RefreshLine());
                    isSelectLookMove = false;
                }
            }

            // Layer 8 together with mouseState 1 marks an object being dragged, the same test used
            // for the switch handle, the magnets, the slider block and the power button.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {//拿起实验器材
                red1Line.gameObject.SetActive(false);
                green1Line.gameObject.SetActive(false);
                jiaZiZheng.gameObject.SetActive(false);
                jiaZiFu.gameObject.SetActive(false);
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "On")
        {
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            jiaZiZheng.gameObject.SetActive(true);
            jiaZiFu.gameObject.SetActive(true);
            red1Line.gameObject.SetActive(true);
            green1Line.gameObject.SetActive(true);
            StartCoroutine(RefreshLine());
        }

        if (isSelectLookMove)
        {
            return;
        }

        //开关
        if (startSlider.value == 1)
        {
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else if (startSlider.value == 0)
        {
            if (kaiguan.localEulerAngles.x < 330)
            {
                kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (Lab3D.mouseState == 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                startSlider.value = 1;
            }
        }

        // The lever aims at the handle's child and the handle is put back on the lever's arc.
        // Within about 10 degrees of 0 (above 350 or below 5) the switch counts as closed. Setting
        // startSlider fires StartSliderChange.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {//拖动开关
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            if (kaiguan.localEulerAngles.x > 350 || kaiguan.localEulerAngles.x < 5)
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
            // When the handle is not being dragged, it loses layer 8 and faces the lever, so the
            // next LookAt starts from a consistent pose.
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }

        // On release, the active setup's draggable object loses layer 8 and pos and oldPos are
        // synced, so no stale delta turns into a speed spike.
        if (Lab3D.mouseState == 0)
        {//松开鼠标
            if (one.gameObject.activeSelf)
            {
                ciTieC.gameObject.layer = 0;
                pos = ciTieC.position.x;
                oldPos = pos;
            }
            else if (two.gameObject.activeSelf && !three.gameObject.activeSelf)
            {
                ciTieI.gameObject.layer = 0;
                pos = ciTieI.position.y;
                oldPos = pos;
            }
            else if (three.gameObject.activeSelf)
            {
                huadong.gameObject.layer = 0;
                pos = huadong.position.x;
                oldPos = pos;
            }
        }

        //求速度
        if (one.gameObject.activeSelf)
        {
            if (ciTieC.gameObject.layer == 8)
            {//拖动磁铁
                if (forwardBackSlider.value != 0.5f || leftRightSlider.value != 0.5f)
                {
                    forwardBackSlider.value = 0.5f;
                    leftRightSlider.value = 0.5f;
                }
                pos = ciTieC.position.x;
                speed = (pos - oldPos) / Time.deltaTime * 100;
                oldPos = pos;
            }
            else
            {//导线转动
                // A rise of 1 degree over 0.02 s gives 50. The sign is flipped unless the line was
                // tilted with y = 90.
                angel = line.eulerAngles.x;
                if (line.eulerAngles.y == 90)
                {
                    speed = (angel - oldAngel) / Time.deltaTime;
                }
                else
                {
                    speed = -(angel - oldAngel) / Time.deltaTime;
                }
                oldAngel = angel;
            }
        }
        else if (two.gameObject.activeSelf && !three.gameObject.activeSelf)
        {
            // A magnet dragged below y = 0.01 is put back upright at (0, 0.3, 0), with N up and
            // the ShowLine selection cleared.
            if (ciTieI.gameObject.layer == 8 && ciTieI.position.y < 0.01f)
            {//磁铁放回原处
                ciTieI.gameObject.layer = 0;
                ciTieI.eulerAngles = new Vector3(90, 0, 0);
                isNUp = true;
                ShowLine.UseObj = null;
                ciTieI.position = new Vector3(0, 0.3f, 0);
            }
            if (ciTieI.gameObject.layer == 8 && ciTieI.position.y > 0.01f)
            {//拖动磁铁
                pos = ciTieI.position.y;
                speed = (pos - oldPos) / Time.deltaTime * 100;
                oldPos = pos;
            }
            if (ciTieI.gameObject.layer == 0)
            {
                speed = 0;
            }
        }
        else if (three.gameObject.activeSelf)
        {
            if (huadong.gameObject.layer == 8)
            {//拖动滑块
                pos = huadong.position.x;
                speed = (pos - oldPos) / Time.deltaTime * 100;
                oldPos = pos;
            }
            else if (startSlider.value != 0 && isDianYuanOn)
            {
                if (speed < 0)
                {
                    speed += Time.deltaTime * 150;
                }
                else
                {
                    speed = 0;
                }
            }
            else
            {
                if (speed > 0)
                {
                    speed -= Time.deltaTime * 150;
                }
                else
                {
                    speed = 0;
                }
            }
        }

        //是否刷新指针偏转
        bool deflect;
        if ((line.eulerAngles.y == 90 || line.eulerAngles.y == 270) && startSlider.value == 1)
        {
            deflect = true;
        }
        else if ((ciTieC.gameObject.layer == 8 || ciTieI.gameObject.layer == 8) && Lab3D.mouseState == 1)
        {
            deflect = true;
        }
        else if (two.gameObject.activeSelf && !three.gameObject.activeSelf)
        {
            deflect = true;
        }
        else if (three.gameObject.activeSelf)
        {
            if (startSlider.value == 1)
                deflect = isDianYuanOn || huadong.gameObject.layer == 0;
            else
                deflect = isDianYuanOn && startSlider.value == 0 && huadong.gameObject.layer == 0;
        }
        else
        {
            deflect = false;
        }

        // For isNUp, a negative speed sets the target to 90 + 90 * |speed| / 100 and a positive
        // one to 90 - 90 * speed / 100. For example, -50 aims at 135, and with lerpSpeed 3 and a
        // 0.02 s frame the first step moves from 90 to 92.7. isNUp false mirrors the same mapping.
        if (deflect)
        {//指针偏转
            if (isNUp)
            {
                if (speed < 0)
                {
                    if (speed < -maxSpeed)
                        speed = -maxSpeed;
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / -maxSpeed), lerpSpeed * Time.deltaTime));
                }
                else if (speed > 0)
                {
                    if (speed > maxSpeed)
                        speed = maxSpeed;
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / maxSpeed), lerpSpeed * Time.deltaTime));
                }
                else if (speed == 0)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
                }
            }
            else
            {
                if (speed < 0)
                {
                    if (speed < -maxSpeed)
                        speed = -maxSpeed;
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / -maxSpeed), lerpSpeed * Time.deltaTime));
                }
                else if (speed > 0)
                {
                    if (speed > maxSpeed)
                        speed = maxSpeed;
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / maxSpeed), lerpSpeed * Time.deltaTime));
                }
                else if (speed == 0)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
                }
            }
        }

        // mouseState is cleared after the toggle, so one press switches power only once.
        if (anNiu.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {//点击电源按钮
            DianYuanButtonOnClick();
            Lab3D.mouseState = 0;
        }

        // Step 2 begins the first time the left/right slider leaves the centre during step 1. Step
        // 5 begins once the switch reads 1 with power on during step 4.
        if (buZhouNum == 1 && leftRightSlider.value != 0.5f)
        {
            BuZhouEr();
        }

        if (buZhouNum == 4 && startSlider.value == 1 && isDianYuanOn)
        {
            BuZhouWu();
        }
	}

    /// <summary>
    /// The 0.05 s delay lets the reactivated clips and wires settle at the restored pose before the
    /// four spline meshes are rebuilt.
    /// </summary>
    IEnumerator RefreshLine()
    {
        yield return new WaitForSeconds(0.05f);
        zhengScript.Refresh();
        fuScript.Refresh();
        red1LineScript.Refresh();
        green1LineScript.Refresh();
    }

    /// <summary>
    /// Reloads this scene by name, so every field goes back to its Start values.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_048");
    }

    /// <summary>
    /// Each step method shows its title and text keys through TiShiCtrl and sets buZhouNum.
    /// Update's step checks depend on that number.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy20_text_bz2"], Lab3D.languagesDic["phy48_pyl_2"]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy20_text_bz3"], Lab3D.languagesDic["phy48_pyl_6"]);
        buZhouNum = 2;
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy20_text_bz4"], Lab3D.languagesDic["phy48_pyl_7"]);
        buZhouNum = 3;
    }
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy20_text_bz5"], Lab3D.languagesDic["phy48_pyl_8"]);
        buZhouNum = 4;
    }
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy20_text_bz16"], Lab3D.languagesDic["phy48_pyl_12"]);
        buZhouNum = 5;
    }

    /// <summary>
    /// 点钮点击
    /// </summary>
    public void DianYuanButtonOnClick()
    {
        // Writing dianYuanSlider fires DianYuanSliderChange when its value changes, and that
        // handler applies the speed kick and syncs the VR slider.
        isDianYuanOn = !isDianYuanOn;//开关切换
        if (isDianYuanOn)
        {//开
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);//向下
            lightMat.SetColor("_EmissionColor", new Color(0, 0.6f, 0f));//灯开启
            dianYuanLight.gameObject.SetActive(true);//面板上的灯打开
            dianYuanSlider.value = 1;
        }
        else
        {//关
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);//向上抬起
            lightMat.SetColor("_EmissionColor", new Color(0, 0f, 0f));//灯关闭
            dianYuanLight.gameObject.SetActive(false);//面板上的灯关闭
            dianYuanSlider.value = 0;
        }
        // Clearing layer 8 stops Update's click test from firing again on the next frame.
        anNiu.gameObject.layer = 0;
        ShowLine.IsResUse = true;//资源音效播放
    }

    /// <summary>
    /// 磁铁方向改变按钮
    /// </summary>
    public void OnClickChangeBButton()
    {
        // Flipping isNUp mirrors the pointer mapping, and the active magnet is turned 180 degrees
        // to match.
        isNUp = !isNUp;//磁极方向改变状态
        if (one.gameObject.activeSelf)
        {//磁铁C翻转
            ciTieC.localEulerAngles = new Vector3(ciTieC.localEulerAngles.x + 180, ciTieC.localEulerAngles.y, ciTieC.localEulerAngles.z);
        }
        else if (two.gameObject.activeSelf)
        {//磁铁I翻转
            if (ciTieI.position.y < 0.01f)
            {//当磁铁在下面
                ciTieI.localEulerAngles = new Vector3(ciTieI.localEulerAngles.x, ciTieI.localEulerAngles.y + 180, ciTieI.localEulerAngles.z);
            }
            else
            {
                ciTieI.localEulerAngles = new Vector3(ciTieI.localEulerAngles.x + 180, ciTieI.localEulerAngles.y, ciTieI.localEulerAngles.z);
            }
        }
    }

    public void OnApplicationQuit()
    {

    }
}
