/*
 * Records a simulated dot trace and turns it into distance, time and speed readings. Update runs
 * every frame: it reads which objects were clicked (layer 8 while Lab3D.mouseState is 1), moves
 * zhiDai and gangChi, switches the 2D and VR UI, and walks the buZhouNum prompt sequence.
 * FixedUpdate calls DaDian, which adds one dot under dotTra per fixed step while isSet and isStart
 * both hold. Because Update pins fixedDeltaTime to 0.02, a dot's child index doubles as its time
 * stamp. The button handlers turn selected dots into rows of the biao1 table and feed curve points
 * to phy_zenvano_001_QuXianSetting, sharing state through instance, the static dot counters and
 * the per-row arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_001 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 gangchiResetLocalScale;
    Vector3 gangchiResetPos;
    /// <summary>
    /// Captured at the end of Start and put back by ChangeZhiDaiButtonOnClick whenever the trace is
    /// discarded.
    /// </summary>
    Vector3 resetGangChiPos;
    Vector3 resetZhiDaiPos;
    /// <summary>
    /// yanShiQi's starting pose. The pose is captured in Start and Update lerps yanShiQi back to
    /// it.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start, so any code that reads instance before that has run finds it null.
    /// Several methods here go through instance even for their own fields.
    /// </summary>
    public static phy_zenvano_001 instance;
    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;
    public Transform canvasTB;

    /// <summary>
    /// Draggable object whose x position, measured against jiShiQi.x, drives setting up, dotting
    /// and stopping. Its localScale switches between one (on the table) and five (enlarged for
    /// picking dots).
    /// </summary>
    public Transform zhiDai;
    /// <summary>
    /// The only reference point for the thresholds in SetZhiDai, DaDian and Update. Each new dot is
    /// created at this object's x.
    /// </summary>
    public Transform jiShiQi;
    public Transform gangChi;
    public Transform startButton;
    public Transform hand;
    /// <summary>
    /// Parent of every recorded dot, kept in creation order. Index i is the i-th fixed step, so the
    /// gap between two indices times 0.02 gives the elapsed time.
    /// </summary>
    public Transform dotTra;
    public Transform cameraMain;//获取位置跟踪的位置
    public Transform zhiDai3DText;
    public Transform InfoPanel;
    public Transform biao1;
    public Transform biao2;
    public Transform tu1;
    public Transform detalX;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biao1VRNoClickButtom;
    public Transform biao1VRNoClickTop;
    public Transform biao2VRNoClickButtom;
    public Transform biao2VRNoClickTop;
    public GameObject light;
    public Light startLight;
    public GameObject blackDot;

    public phy_zenvano_001_FenBu_S fenBu;
    public phy_zenvano_001_FenBu_S vrfenBu;

    public Material lightMat;
    public Slider startSlider;
    public Slider vrstartSlider;


    public TCControler zhiDaiTCControl;
    public TCControler gangChiTCControl;
    public TCControler startButtonTCControl;


    /// <summary>
    /// Number of non-empty speed cells in the biao1 table, recounted by UpdateGooDData and
    /// BiaoGe1VT. It bounds which rows are locked and how many curve points are written.
    /// </summary>
    public int goodData = 0;
    /// <summary>
    /// Only 2 is assigned in this file. Elsewhere in the file, values 3 and 4 gate the info panel,
    /// the prompt chain and the step-4-only buttons.
    /// </summary>
    public int stepNum = 1;
    /// <summary>
    /// The index of the prompt already shown. Each BuZhou method sets it to the next value, so
    /// Update's else-if chain fires each prompt once when its condition first holds.
    /// </summary>
    public int buZhouNum = 0;
    //当前的位置点        
    public int weiZhiDianNum = 0;
    /// <summary>
    /// A pair of dot-index offsets relative to a labelled dot, read by AutoChooseDotsButtonOnClick.
    /// Only when both are non-zero does that method use them; BiaoGe1Clear resets them to zero.
    /// </summary>
    public int[] ceLiangDianOffset;


    public float gangChiOffsetX;
    public float gangChiOffsetY;
    public float gangChiOffsetZ;
    /// <summary>
    /// The height zhiDai is snapped to when it is set into place. DaDian puts dots 0.0003 above it.
    /// </summary>
    public float zhiDaiSetH = 0.017f;
    //用来判断点与点之间的距离
    public float[] greenDotPosX;
    /// <summary>
    /// Cleared to 0 by every reset path alongside the green and red dot counters.
    /// </summary>
    public float redDotPosX;
    public float[] redDotPosXStepFour;
    //距离
    public float[] distance;
    //时间间隔
    public float[] time;
    //速度
    public float[] velocity;

    /// <summary>
    /// Set to zhiDai's x when it is snapped in, and to 0.82 when recording stops.
    /// </summary>
    public float oldZhiDaiPosX;

    /// <summary>
    /// Running flag, toggled by StartButtonClick and the two slider handlers. Dots are only made
    /// while it and isSet are both true.
    /// </summary>
    public bool isStart = false; //能否播放动画
    /// <summary>
    /// Set by SetZhiDai when zhiDai is snapped next to jiShiQi. It is cleared in Update once zhiDai
    /// has been dragged away and released.
    /// </summary>
    public bool isSet = false;//是否设置完参数
    public bool isChooseWeiZhiDian = false;//记录是否选择过跟踪位置选项
    public bool isChooseCeLiangDian = false;//记录是否选择过测量点选项
    public bool autoBuZhouEr = false;


    public Transform blackLineCp;
    public Transform blackLineFollow;
    public Transform chaZuo;
    public SplinePathMeshBuilder blackLineScript;

    public Transform yanShiQi;
    //转动运作机器相关参数
    public bool isSelectLookMove = false;
    /// <summary>
    /// Lerp factor per second. At 60 fps, 20 × 0.0167 ≈ 0.33 of the remaining gap is closed each
    /// frame.
    /// </summary>
    public float moveSpeed = 20;
    public Quaternion targetRot;

    //2d界面
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text changeButtonText;
    public Text vrchangeButtonText;
    public Text fenbu1Text;
    public Text vrfenbu1Text;
    public Text fenbu2Text;
    public Text vrfenbu2Text;
    public Text fenbu3Text;
    public Text vrfenbu3Text;
    public Text fenbu4Text;
    public Text vrfenbu4Text;
    public Text restartText;
    public Text vrrestartText;
    public Text tuTitalText;
    public Text biaoRecordText;
    public Text biaoClearText;
    public Text biaoVTText;
    public Text biaoGe1TitalText;
    public Text biaoGe2TitalText;
    public Text biaoGeChangeButtonText;
    public Text biaoGe1Zuo1Text;
    public Text biaoGe2Zuo1Text;

    /// <summary>
    /// Fills the UI labels from Lab3D.languagesDic. tuTitalText and biaoVTText use += and so keep
    /// their existing text with the entry appended, and a second call would append it again.
    /// </summary>
    public void ChangeLanguage()
    {
        biaoRecordText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_03"];

        changeButtonText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_07"];
        vrchangeButtonText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_07"];
        biaoGeChangeButtonText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_29"];
        biaoGe1Zuo1Text.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_45"];
        biaoGe2Zuo1Text.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_45"];

        kaiGuanSliderText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_36"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_36"];

        restartText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_20"];
        vrrestartText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_20"];

        tuTitalText.text += Lab3D.languagesDic["UITEXT_FULL_zenvano_001_40"];
        biaoVTText.text+= Lab3D.languagesDic["UITEXT_FULL_zenvano_001_40"];


        biaoClearText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_03"];
        biaoGe1TitalText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_25"];
        biaoGe2TitalText.text = Lab3D.languagesDic["UITEXT_FULL_zenvano_001_37"];

    }
    /// <summary>
    /// Resets all run state to its initial values and hooks both restart buttons. ChangeLanguage
    /// runs first, so the label texts are filled before anything else touches the UI.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("CanvasUI").transform;
        vrcanvas = GameObject.Find("CanvasUI_VR").transform;

        againButton = canvas.Find("2Dui_tuXiangPanel/Background/reStartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("2Dui_tuXiangPanel/Background/reStartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // The initial camera and look-at points handed to Lab3D for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.65f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.45f, 0);

        //动态绑定配置文件
        Lab3D.currentSceneName = "phy_zenvano_001";

        //复写默认的mesh中的名称
        Lab3D.currentSceneTitleName = "UITEXT_FULL_zenvano_001_name";
        Lab3D.currentSceneNotesName = "UITEXT_FULL_zenvano_001_text_04";
        Lab3D.titleNamePY = Lab3D.currentSceneName + "_";

        // Explicit resets, so every scene load starts unset and stopped, whatever values the
        // inspector holds.
        isSet = false;
        isStart = false;
        isChooseWeiZhiDian = false;
        isChooseCeLiangDian = false;
        autoBuZhouEr = true;
        goodData = 0;
        stepNum = 1;
        buZhouNum = 0;
        zhiDaiSetH = 0.017f;

        // gangChi's offset from the first green dot. Update uses it to place gangChi next to the
        // selected interval.
        gangChiOffsetX = 2.55575f;
        gangChiOffsetY = -0.049f;
        gangChiOffsetZ = -0.0014f;

        // The scale is kept so that enlarging multiplies it by 5 and the change routine can
        // restore it exactly.
        gangchiResetLocalScale = gangChi.localScale;
        gangchiResetPos = gangChi.position;
        weiZhiDianNum = 0;

        // Every per-row array holds six entries, indexed by weiZhiDianNum − 1. Row numbers
        // therefore have to stay between 1 and 6.
        greenDotPosX = new float[2];
        redDotPosXStepFour = new float[6];
        ceLiangDianOffset = new int[2] { 0, 0 };
        distance = new float[6];
        time = new float[6];
        velocity = new float[6];

        // Starts the indicator material at a dim grey. Later, on is full red and off is black.
        lightMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightMat.EnableKeyword("_EMISSION");

        // BuZhouYi leaves buZhouNum at 1, which is what lets Update's prompt chain move on to step
        // two once isSet becomes true.
        BuZhouYi();
        InfoPanel.gameObject.SetActive(false);
        detalX.gameObject.SetActive(false);
        biao1.gameObject.SetActive(true);
        biao2.gameObject.SetActive(true);
        tu1.gameObject.SetActive(true);
        // The panels stay active and are hidden by zero scale. Everywhere else in the file they
        // are shown and hidden the same way, by setting localScale to one or zero.
        biao1.localScale = Vector3.zero;
        biao2.localScale = Vector3.zero;
        tu1.localScale = Vector3.zero;

        resetGangChiPos = gangChi.position;
        resetZhiDaiPos = zhiDai.position;
    }

    /// <summary>
    /// Reloads the whole scene by name, so all state, dots included, comes back through Start.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_001");
    }

    /// <summary>
    /// Runs in a fixed order each frame: UI mode, drag limits, SetZhiDai, the stop check, the start
    /// button, the enlarge click, the info panel, the prompts and finally yanShiQi. Later steps
    /// read flags that earlier steps changed in the same frame.
    /// </summary>
    void Update()
    {
        // The VR TiShiPanel is hidden while an object named StartHighLightMesh_AutoOpen exists and
        // shown otherwise. It is only toggled when its state actually differs.
        if (GameObject.Find("StartHighLightMesh_AutoOpen") != null)
        {
            if (vrcanvas.Find("TiShiPanel").gameObject.activeSelf)
            {
                vrcanvas.Find("TiShiPanel").gameObject.SetActive(false);
            }
        }
        else if (!vrcanvas.Find("TiShiPanel").gameObject.activeSelf)
        {
            vrcanvas.Find("TiShiPanel").gameObject.SetActive(true);
        }

        // With no button down, the click marker (layer 8) is cleared from the three clickable
        // objects, so a click is only seen while it is held.
        if (Lab3D.mouseState == 0)
        {
            zhiDai.gameObject.layer = 0;
            gangChi.gameObject.layer = 0;
            startButton.gameObject.layer = 0;
        }

        //视角改变时，vr和2d的ui作出不同处理
        if (CameraMain_S.IsChange)
        {
            // Set in both branches so that dots always come 0.02 s apart. Every time value in this
            // file (index gap × 0.02) relies on it.
            UnityEngine.Time.fixedDeltaTime = 0.02f;
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Children 6 to 13 of the panel's parent are hidden in VR view and shown in 2D view.
            // They are the reverse of the two NoClick covers.
            for (int i = 6; i < 14; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            biao1VRNoClickButtom.gameObject.SetActive(true);
            biao1VRNoClickTop.gameObject.SetActive(true);
            biao2VRNoClickButtom.gameObject.SetActive(true);
            biao2VRNoClickTop.gameObject.SetActive(true);
            // cameraMain becomes the VR head or the 2D camera, and InfoPanel turns toward
            // whichever one is current.
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            UnityEngine.Time.fixedDeltaTime = 0.02f;
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 6; i < 14; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            biao1VRNoClickButtom.gameObject.SetActive(false);
            biao1VRNoClickTop.gameObject.SetActive(false);
            biao2VRNoClickButtom.gameObject.SetActive(false);
            biao2VRNoClickTop.gameObject.SetActive(false);
            cameraMain = GameObject.Find("CameraMain").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the canvasTB canvas is moved into world space at a fixed place and size. In VR
        // view it takes clicks through WorldCanvasRaycast instead of GraphicRaycaster.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CameraMain") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraMain").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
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

        //滑块的拖动范围
        if (zhiDai.localScale == Vector3.one)
        {
            // The limits are rewritten only when they differ from the target, so Refresh is not
            // called every frame. The enlarged state (scale 5) gets a wider range at height 0.2.
            if (zhiDaiTCControl.min.x != -1f)
            {
                zhiDaiTCControl.min = new Vector3(-1f, 0.017f, 0f);
                zhiDaiTCControl.max = new Vector3(0.875f, 0.017f, 0f);
                zhiDaiTCControl.Refresh();
            }
        }
        else if (zhiDai.localScale == Vector3.one * 5f)
        {
            if (zhiDaiTCControl.max.x != 5f)
            {
                zhiDaiTCControl.min = new Vector3(-6f, 0.2f, 0f);
                zhiDaiTCControl.max = new Vector3(5f, 0.2f, 0f);
                zhiDaiTCControl.Refresh();
            }
        }
        // Runs before the stop check below. A set-up that happens this frame is therefore tested
        // against the stop distance in the same frame.
        SetZhiDai();

        // While zhiDai is on the table, not set, and no button is held, it is held at height 0.004
        // on z 0.
        if (Lab3D.mouseState == 0 && !isSet && zhiDai.localScale == Vector3.one)
        {
            zhiDai.position = new Vector3(zhiDai.position.x, 0.004f, 0f);
        }

        //滑块离开计时器之后，停止记录
        if (isSet && jiShiQi.position.x - zhiDai.position.x > 0.49f)
        {
            // Recording stops once zhiDai is more than 0.49 from jiShiQi. With jiShiQi at x = 1.0,
            // that means zhiDai.x below 0.51. The curve recorder gets state 2 and its start time
            // and velocity are zeroed.
            phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            phy_zenvano_001_QuXianSetting.instance.startTime = 0f;
            phy_zenvano_001_QuXianSetting.instance.velocity = 0f;
            oldZhiDaiPosX = 0.82f;
            // The set-up ends only after the button is released. The drag limit goes back to 0.82
            // so that zhiDai can be pushed in again.
            if (Lab3D.mouseState == 0)
            {
                isSet = false;
                Lab3D.UpdatePlayerAndPlayerControl();
                zhiDaiTCControl.max = new Vector3(0.82f, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
                zhiDaiTCControl.Refresh();
                // If dots exist, the trace is taken as complete: zhiDai is laid flat, the device
                // parts are hidden, and gangChi's drag range opens up to x 5.
                if (dotTra.childCount > 0)
                {
                    zhiDai.position = new Vector3(zhiDai.position.x, 0.004f, 0f);
                    jiShiQi.gameObject.SetActive(false);
                    chaZuo.gameObject.SetActive(false);
                    startButton.gameObject.SetActive(false);
                    gangChiTCControl.max = new Vector3(5f, gangChiTCControl.max.y, gangChiTCControl.max.z);
                    gangChiTCControl.Refresh();
                    // More than nine dots gives the normal prompt. Nine or fewer shows the
                    // too-few-dots prompt.
                    if (dotTra.childCount > 9)
                    {
                        CloseJiShiQiTiShi();
                    }
                    else
                    {
                        ZhiDaiDotLessTiShi();
                    }
                }
            }
        }

        // While running, the upper drag limit follows zhiDai's current x, so it can only move
        // further from jiShiQi.
        if (isSet && jiShiQi.position.x - zhiDai.position.x < 0.5f && isStart)
        {
            zhiDaiTCControl.max = new Vector3(zhiDai.position.x, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
            zhiDaiTCControl.Refresh();
        }

        // Called every frame. The method returns at once unless startButton carries the click
        // marker.
        StartButtonClick();

        // hand is visible exactly while isSet is true.
        if (isSet)
        {
            hand.gameObject.SetActive(true);
        }
        else
        {
            hand.gameObject.SetActive(false);
        }

        //纸带放到桌面上之后点击，纸带放大以便选点
        if (dotTra.childCount > 1 && zhiDai.position.y < 0.005f)
        {
            // A click on the lying zhiDai (more than one dot, y below 0.005) enlarges it for
            // picking dots. While the device is still running, the jiShiQi prompt is shown
            // instead.
            if (zhiDai.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                if (isStart)
                {
                    CloseJiShiQiTiShi();
                }
                else
                {
                    // zhiDai goes to five times scale, is turned to face the view, and is placed
                    // at (-0.3, 0.2, 0). gangChi is scaled and turned to match. Clearing the layer
                    // and ShowLine.UseObj consumes the click.
                    zhiDai.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    zhiDai.localScale = Vector3.one * 5f;
                    zhiDai.position = new Vector3(-0.3f, 0.2f, 0f);
                    zhiDai.rotation = Quaternion.Euler(-90f, 0f, 0f);
                    gangChi.rotation = Quaternion.Euler(90f, 180f, 0f);
                    gangChi.localScale = gangchiResetLocalScale * 5f;
                    gangChi.position = new Vector3(0.1f, 0.151f, gangChiOffsetZ);
                }
            }
            else if (zhiDai.localScale == Vector3.one && !isStart)
            {
                ClickZhiDaiTiShi();
            }
        }

        // A click on gangChi while zhiDai is at normal scale is only consumed and changes nothing
        // else.
        if (zhiDai.localScale == Vector3.one && gangChi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            gangChi.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        //信息板朝向
        if (InfoPanel.gameObject.activeSelf)
        {
            // In VR the panel gets a fixed angle. Otherwise it turns toward cameraMain each frame,
            // with cameraMain.right as its up direction.
            if (CameraMain_S.IsVR)
            {
                InfoPanel.localEulerAngles = new Vector3(0f, 180f, 90f);
            }
            else
            {
                InfoPanel.LookAt(cameraMain.position, cameraMain.right);
            }
        }

        //构建测量距离和时间，计算速度的信息板
        if (zhiDai.localScale == Vector3.one * 5f && (stepNum == 2 || stepNum == 3))
        {
            // The panel shows once two green dots are chosen. In step 3 a red dot must also exist.
            if (phy_zenvano_001_Dot.greenDotNum == 2 && (stepNum == 2 || phy_zenvano_001_Dot.redDotNum == 1))
            {
                // The first green index found becomes instanceIndex and any later one overwrites
                // instanceBigIndex. With exactly two green dots these are the earlier and the
                // later one.
                int instanceIndex = -1;
                int instanceBigIndex = -1;
                for (int i = 0; i < dotTra.childCount; i++)
                {
                    if (dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
                    {
                        if (instanceIndex == -1)
                        {
                            instanceIndex = i;
                        }
                        else
                        {
                            instanceBigIndex = i;
                        }
                    }
                }

                if (!InfoPanel.gameObject.activeSelf)
                {
                    // gangChi is moved next to the first green dot only while the panel is hidden,
                    // so the move happens on the first frame it appears and not afterwards.
                    gangChi.position = dotTra.GetChild(instanceIndex).position + new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
                }

                // Worked example: green dots at indices 3 and 8, 0.05 apart in x. That gives time
                // (8 − 3) × 0.02 = 0.1 s and speed 0.05 / 0.1 = 0.5 m/s.
                float instanceDis = Mathf.Abs(greenDotPosX[0] - greenDotPosX[1]);
                float instanceTime = (instanceBigIndex - instanceIndex) * 0.02f;
                float instanceSetLastSpeed = instanceDis / instanceTime;

                InfoPanel.gameObject.SetActive(true);
                // The panel and the middle marker of detalX are centred between the two green
                // dots. The other two markers sit on the dots themselves.
                InfoPanel.position = new Vector3((dotTra.GetChild(instanceIndex).position.x + dotTra.GetChild(instanceBigIndex).position.x) / 2, InfoPanel.position.y, InfoPanel.position.z);
                InfoPanel.GetChild(0).GetComponent<TextMesh>().text = string.Format("distance:{0}m", instanceDis);
                InfoPanel.GetChild(1).GetComponent<TextMesh>().text = string.Format("time:{0}s", instanceTime);
                InfoPanel.GetChild(2).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_05"] + ":{0}m/s", instanceSetLastSpeed);

                detalX.gameObject.SetActive(true);
                detalX.GetChild(0).position = new Vector3(dotTra.GetChild(instanceIndex).position.x, detalX.GetChild(0).position.y, detalX.GetChild(0).position.z);
                detalX.GetChild(1).position = new Vector3(dotTra.GetChild(instanceBigIndex).position.x, detalX.GetChild(1).position.y, detalX.GetChild(1).position.z);
                detalX.GetChild(2).position = new Vector3((dotTra.GetChild(instanceIndex).position.x + dotTra.GetChild(instanceBigIndex).position.x) / 2, detalX.GetChild(2).position.y, detalX.GetChild(2).position.z);

                // UpOrDown is set to 2 only when fenBu is idle (0) and not already at oldPos
                // lowered by MovePos.
                if (fenBu.rectTransform.anchoredPosition != fenBu.oldPos + new Vector2(0, -fenBu.MovePos) && fenBu.UpOrDown == 0)
                {
                    fenBu.UpOrDown = 2;
                }
            }
            else
            {
                InfoPanel.gameObject.SetActive(false);
                detalX.gameObject.SetActive(false);
            }
        }

        // Once a trace exists and the device is both stopped and unset during prompt step 2, the
        // step display moves to 2 in both UIs.
        if (dotTra.childCount > 0 && !isStart && !isSet && buZhouNum == 2)
        {
            stepNum = 2;
            fenBu.SetNowStep(2);
            vrfenBu.SetNowStep(2);
        }

        //步骤提示
        if (buZhouNum == 1 && isSet)
        {
            // Each branch calls a BuZhou method, which moves buZhouNum forward, so no branch fires
            // again on later frames.
            BuZhouEr();
        }
        else if (buZhouNum == 2 && !isStart && !isSet && dotTra.childCount > 0)
        {
            BuZhouSan();
        }
        else if (buZhouNum == 3 && stepNum == 3)
        {
            BuZhouSi();
        }
        else if (buZhouNum == 4 && stepNum == 4)
        {
            BuZhouWu();
        }
        else if (buZhouNum == 5 && stepNum == 4)
        {
            // Step five waits until exactly six red dots are marked.
            if (phy_zenvano_001_Dot.redDotNum == 6)
            {
                BuZhouLiu();
            }
        }
        else if (buZhouNum == 6 && stepNum == 4 && weiZhiDianNum == 6)
        {
            // Step six waits until the sixth speed cell of biao1 (column 4, row 6) has text.
            Transform tra = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
            if (tra.GetChild(4).GetChild(6).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            {
                BuZhouQi();
            }
        }

        //转动运作机器
        if (CameraMain_S.IsChange)
        {
            // Keeps the black line's control point on its follow target while in VR view.
            blackLineCp.position = blackLineFollow.position;

            // While the device is set up, yanShiQi's Player tag is removed and it is snapped back
            // to its pose. When not set, the tag is given back. Lab3D.UpdatePlayerAndPlayerControl
            // is called after each change.
            if (isSet)
            {
                if (yanShiQi.tag == "Player")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "Player";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // After a click, yanShiQi lerps home once the button is released. It snaps exactly
            // into place when within 0.001 and clears isSelectLookMove.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * UnityEngine.Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * UnityEngine.Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // A click on yanShiQi only raises the flag. The movement happens on later frames.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "Player")
        {
            // Leaving VR view removes the Player tag and snaps yanShiQi straight home.
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    /// <summary>
    /// Dotting runs here so that each dot lines up with one 0.02 s fixed step and not with a
    /// variable frame time.
    /// </summary>
    private void FixedUpdate()
    {
        DaDian();
    }

    /// <summary>
    /// Handles a click on the 3D start button. When the device is set up it toggles running and
    /// drives the red emission, the light and both sliders. When it is not set up, a running state
    /// is switched off; otherwise a prompt tells the user what to do first.
    /// </summary>
    private void StartButtonClick()
    {
        // Both the marker layer and a held button are needed. Otherwise nothing happens this
        // frame.
        if (startButton.gameObject.layer != 8 || Lab3D.mouseState != 1)
        {
            return;
        }

        if (isSet)
        {
            isStart = !isStart;
            if (isStart)
            {
                startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
                startLight.gameObject.SetActive(true);
                startSlider.value = 1;
                vrstartSlider.value = 1;
            }
            else
            {
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
                startLight.gameObject.SetActive(false);
                startSlider.value = 0;
                vrstartSlider.value = 0;
            }
        }
        else if (isStart)
        {
            isStart = false;
            startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            startLight.gameObject.SetActive(false);
            startSlider.value = 0;
            vrstartSlider.value = 0;
        }
        else if (dotTra.childCount == 0)
        {
            SetZhiDaiTiShi();
        }
        else
        {
            ChangeZhiDaiTiShi();
        }

        // The click is consumed on every path that gets this far, so holding the button does not
        // toggle again on the next frame.
        startButton.gameObject.layer = 0;
        ShowLine.UseObj = null;
    }

    /// <summary>
    /// Keeps the 2D slider, the VR slider, the button's local x (-0.11 on, -0.084 off), the
    /// emission and the light in step with one another. Only the values 0 and 1 are acted on when
    /// the device is set up.
    /// </summary>
    public void StartSliderValueChange(float f)
    {
        if (isSet)
        {
            if (startSlider.value == 0)
            {
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
                startLight.gameObject.SetActive(false);
                isStart = false;
                startSlider.value = 0;
                vrstartSlider.value = 0;
            }
            else if (startSlider.value == 1)
            {
                startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
                startLight.gameObject.SetActive(true);
                isStart = true;
                startSlider.value = 1;
                vrstartSlider.value = 1;
            }
        }
        else if (isStart)
        {
            isStart = false;
            startSlider.value = 0;
            vrstartSlider.value = 0;
            startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            startLight.gameObject.SetActive(false);
            startButton.gameObject.layer = 0;
        }
        else if (startSlider.value == 1)
        {
            // When not set up, moving to 1 briefly switches the device on. With no dots it is
            // reverted at once and a prompt is shown; with dots, isStart stays true even though
            // isSet is false.
            startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
            startLight.gameObject.SetActive(true);
            isStart = true;
            if (dotTra.childCount == 0)
            {
                SetZhiDaiTiShi();
                startSlider.value = 0;
                vrstartSlider.value = 0;
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
                startLight.gameObject.SetActive(false);
                isStart = false;
            }
        }
    }

    /// <summary>
    /// The VR counterpart of StartSliderValueChange. When not set up, a non-zero value never starts
    /// the device: it shows a prompt and puts both sliders back to 0.
    /// </summary>
    public void VRStartSliderValueChange(float f)
    {
        if (isSet)
        {
            if (vrstartSlider.value == 0)
            {
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
                startLight.gameObject.SetActive(false);
                isStart = false;
                startSlider.value = 0;
                vrstartSlider.value = 0;
            }
            else if (vrstartSlider.value == 1)
            {
                startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
                startLight.gameObject.SetActive(true);
                isStart = true;
                startSlider.value = 1;
                vrstartSlider.value = 1;
            }
        }
        else if (isStart)
        {
            isStart = false;
            startSlider.value = 0;
            vrstartSlider.value = 0;
            startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            startLight.gameObject.SetActive(false);
            startButton.gameObject.layer = 0;
        }
        else if (vrstartSlider.value != 0)
        {
            // No dots gives the set-up prompt. Existing dots give the change prompt.
            if (dotTra.childCount == 0)
            {
                SetZhiDaiTiShi();
            }
            else
            {
                ChangeZhiDaiTiShi();
            }
            startSlider.value = 0;
            vrstartSlider.value = 0;
        }
    }

    /// <summary>
    /// Handles dragging zhiDai toward jiShiQi. While running, the drag limit is pulled back and a
    /// prompt is shown. With no dots, getting within 0.5 snaps zhiDai into its set position.
    /// </summary>
    private void SetZhiDai()
    {
        if (isStart)
        {
            // jiShiQi.x − 0.5 becomes the new drag limit.
            if (jiShiQi.position.x - zhiDai.position.x < 0.51f && zhiDai.gameObject.layer == 8 && Lab3D.mouseState == 1 && !isSet)
            {
                zhiDaiTCControl.max = new Vector3(jiShiQi.position.x - 0.5f, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
                zhiDaiTCControl.Refresh();
                CloseJiShiQiTiShi();
            }
        }
        else if (dotTra.childCount == 0)
        {
            // The limit is rewritten every frame while stopped with no dots. Recording later puts
            // it back to the same 0.82.
            zhiDaiTCControl.max = new Vector3(0.82f, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
            zhiDaiTCControl.Refresh();
            if (jiShiQi.position.x - zhiDai.position.x < 0.5f && zhiDai.gameObject.layer == 8 && Lab3D.mouseState == 1 && !isSet)
            {
                zhiDai.gameObject.layer = 0;
                ShowLine.UseObj = null;
                // zhiDai is snapped to x 0.82 at the set height and its click is consumed. From
                // the next frame on, dotting can begin once started.
                zhiDai.position = new Vector3(0.82f, zhiDaiSetH, 0f);
                oldZhiDaiPosX = zhiDai.position.x;
                isSet = true;
            }
        }
    }

    //打点
    private void DaDian()
    {
        // Dots are made only within 0.45 of jiShiQi. With jiShiQi at x = 1.0 that means zhiDai.x
        // above 0.55, which is narrower than the 0.49 stop distance.
        if (isStart && isSet && jiShiQi.position.x - zhiDai.position.x < 0.45f)
        {
            // A new dot sits at jiShiQi's x, just above the set height, and its parent keeps the
            // world position.
            Vector3 dotPos = new Vector3(jiShiQi.transform.position.x, zhiDaiSetH + 0.0003f, 0f);
            // Nothing is added while the newest dot still sits exactly at that spot, so dots do
            // not stack up when nothing has moved.
            if (dotTra.childCount > 0 && dotTra.GetChild(dotTra.childCount - 1).position == dotPos)
            {
                return;
            }
            GameObject dot = Instantiate(blackDot);
            dot.SetActive(true);
            dot.transform.position = dotPos;
            dot.transform.SetParent(dotTra);
            // The curve recorder is switched to state 1 once the second dot exists.
            if (dotTra.childCount > 1)
            {
                phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            }
        }
    }

    #region 调整位置，通用方法

    /// <summary>
    /// When the device is not set up, the trace is discarded and every counter, table and pose is
    /// reset. The device parts are always shown again and gangChi is pushed back to x −0.145 or
    /// less.
    /// </summary>
    public void ChangeZhiDaiButtonOnClick()
    {
        if (!isSet)
        {
            // Goes backwards because DestroyImmediate removes each child at once. Counting down
            // keeps the remaining indices valid.
            for (int i = dotTra.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(dotTra.GetChild(i).gameObject);
            }

            phy_zenvano_001_Dot.greenDotNum = 0;
            phy_zenvano_001_Dot.redDotNum = 0;
            instance.greenDotPosX[0] = 0;
            instance.greenDotPosX[1] = 0;
            instance.redDotPosX = 0;
            instance.weiZhiDianNum = 0;
            for (int i = 0; i < instance.redDotPosXStepFour.Length; i++)
            {
                instance.redDotPosXStepFour[i] = 0;
            }

            BiaoGe1Clear();
            instance.isChooseWeiZhiDian = true;
            instance.isChooseCeLiangDian = false;

            // In step 4 the biao1 table stays visible. Otherwise all three panels are hidden.
            if (stepNum == 4)
            {
                biao1.localScale = Vector3.one;
                biao2.localScale = Vector3.zero;
                tu1.localScale = Vector3.zero;
            }
            else
            {
                biao1.localScale = Vector3.zero;
                biao2.localScale = Vector3.zero;
                tu1.localScale = Vector3.zero;
            }
            phy_zenvano_001_QuXianSetting.instance.ResetData();

            // zhiDai's collider, scale, rotation and position are restored, and gangChi goes back
            // to its start values.
            zhiDai.GetComponent<BoxCollider>().enabled = true;
            zhiDai.localScale = Vector3.one;
            zhiDai.rotation = Quaternion.Euler(0, 0, 0);
            zhiDai.position = resetZhiDaiPos;
            gangChi.localScale = gangchiResetLocalScale;
            gangChi.position = resetGangChiPos;
            gangChi.rotation = Quaternion.Euler(0, 180, 0);
            phy_zenvano_001_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();

            if (stepNum == 4)
            {
                BuZhouWu();
            }
            InfoPanel.gameObject.SetActive(false);
            detalX.gameObject.SetActive(false);
        }

        jiShiQi.gameObject.SetActive(true);
        chaZuo.gameObject.SetActive(true);
        startButton.gameObject.SetActive(true);
        // The black line is rebuilt after 0.1 s, once the re-shown objects are in place.
        StartCoroutine(RefreshBlackLine());

        // gangChi's drag limit is lowered to −0.145. If it is past that, it is moved to x −0.145
        // with y and z taken from the limit vector.
        gangChiTCControl.max = new Vector3(-0.145f, gangChiTCControl.max.y, gangChiTCControl.max.z);
        gangChiTCControl.Refresh();
        if (gangChi.position.x > -0.145f)
        {
            gangChi.position = new Vector3(-0.145f, gangChiTCControl.max.y, gangChiTCControl.max.z);
        }

        // zhiDai's child 1 is active during the Lab3D.UpdatePlayerAndPlayerControl call, and is
        // put back to its earlier inactive state afterwards.
        if (zhiDai.GetChild(1).gameObject.activeSelf)
        {
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            zhiDai.GetChild(1).gameObject.SetActive(true);
            Lab3D.UpdatePlayerAndPlayerControl();
            zhiDai.GetChild(1).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The delay gives the re-shown parts a few frames before blackLineScript.Refresh reads them.
    /// </summary>
    private IEnumerator RefreshBlackLine()
    {
        yield return new WaitForSeconds(0.1f);
        blackLineScript.Refresh();
    }

    /// <summary>
    /// Fills the biao1 rows automatically for each labelled dot (one whose child 0 is active). In
    /// the table, column 2 holds distance, column 3 time and column 4 speed, and row 0 is left
    /// alone.
    /// </summary>
    public void AutoChooseDotsButtonOnClick()
    {
        // Does nothing unless the selection phase is open. The flag is closed again before the
        // method returns.
        if (!isChooseCeLiangDian)
        {
            return;
        }

        Transform tra = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");

        // Offset mode: both offsets must be non-zero. After BiaoGe1Clear they are 0 and the
        // neighbour mode below is used.
        if (ceLiangDianOffset[0] != 0 && ceLiangDianOffset[1] != 0)
        {
            // Rows already filled are kept. If row weiZhiDianNum is empty, filling starts at label
            // weiZhiDianNum − 1; if only row weiZhiDianNum + 1 is empty, it starts at
            // weiZhiDianNum; otherwise at 0. Example: weiZhiDianNum 2 with row 2 filled and row 3
            // empty starts at label 2, which is row 3.
            int startNum = 0;
            Transform instanceTra = instance.biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
            if (instanceTra.GetChild(4).GetChild(instance.weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
            {
                startNum = instance.weiZhiDianNum - 1;
            }
            else if (instanceTra.GetChild(4).GetChild(instance.weiZhiDianNum + 1).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
            {
                startNum = instance.weiZhiDianNum;
            }

            // Counts labelled dots only, so labelIndex + 1 is the table row whatever the dot's
            // index.
            int labelIndex = 0;
            for (int k = 0; k < dotTra.childCount; k++)
            {
                if (!dotTra.GetChild(k).GetChild(0).gameObject.activeSelf)
                {
                    continue;
                }

                if (labelIndex >= startNum)
                {
                    float tempDis = 0;
                    float tempVel = 0;
                    // Worked example with offsets −1 and 1: distance = x(k + 1) − x(k − 1), and
                    // time = 0.02 × 2 = 0.04 s.
                    if (k + ceLiangDianOffset[1] < dotTra.childCount)
                    {
                        tempDis = dotTra.GetChild(k + ceLiangDianOffset[1]).localPosition.x - dotTra.GetChild(k + ceLiangDianOffset[0]).localPosition.x;
                        tempVel = 0.02f * (ceLiangDianOffset[1] - ceLiangDianOffset[0]);
                    }
                    else
                    {
                        // Near the end of the trace the last dot takes the place of the far one,
                        // and the time becomes 0.02 × (1 − offset 0).
                        tempDis = dotTra.GetChild(dotTra.childCount - 1).localPosition.x - dotTra.GetChild(k + ceLiangDianOffset[0]).localPosition.x;
                        tempVel = 0.02f * (1 - ceLiangDianOffset[0]);
                    }
                    tra.GetChild(2).GetChild(labelIndex + 1).GetChild(0).GetComponent<InputField>().text = tempDis.ToString();
                    tra.GetChild(3).GetChild(labelIndex + 1).GetChild(0).GetComponent<InputField>().text = tempVel.ToString();
                    // Speed is divided by the same interval that was written to the time column.
                    tra.GetChild(4).GetChild(labelIndex + 1).GetChild(0).GetChild(1).GetComponent<Text>().text = (tempDis / tempVel).ToString();
                }
                labelIndex++;
            }
            // Afterwards all six rows count as done.
            weiZhiDianNum = 6;
        }
        else
        {
            // Neighbour mode: each labelled dot gets the distance between the dots before and
            // after it over a fixed 0.04 s. Example: a gap of 0.02 gives 0.02 / 0.04 = 0.5.
            int row = 0;
            for (int k = 0; k < dotTra.childCount; k++)
            {
                if (dotTra.GetChild(k).GetChild(0).gameObject.activeSelf)
                {
                    float tempDis = dotTra.GetChild(k + 1).localPosition.x - dotTra.GetChild(k - 1).localPosition.x;
                    row++;
                    tra.GetChild(2).GetChild(row).GetChild(0).GetComponent<InputField>().text = tempDis.ToString();
                    tra.GetChild(3).GetChild(row).GetChild(0).GetComponent<InputField>().text = "0.04";
                    tra.GetChild(4).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text = (tempDis / 0.04f).ToString();
                }
            }
        }

        // The green selection is cleared. Dots that are also red go back to the red material, the
        // rest to black.
        isChooseCeLiangDian = false;

        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                if (dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed)
                {
                    dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().redMat;
                }
                else
                {
                    dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
                }
            }
        }
    }

    /// <summary>
    /// Only works in step 4. It clears every green and red mark, resets the label colour to red and
    /// hides the label, zeroes the counters, and then clears the table through BiaoGe1Clear.
    /// </summary>
    public void RestartDotButtonOnClick()
    {
        if (stepNum != 4)
        {
            return;
        }

        for (int i = 0; i < instance.dotTra.childCount; i++)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
            }
            if (instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed = false;
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
            }
            if (instance.dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(1, 0, 0);
                instance.dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }

        phy_zenvano_001_Dot.greenDotNum = 0;
        phy_zenvano_001_Dot.redDotNum = 0;
        instance.greenDotPosX[0] = 0;
        instance.greenDotPosX[1] = 0;
        instance.redDotPosX = 0;
        instance.weiZhiDianNum = 0;
        for (int i = 0; i < instance.redDotPosXStepFour.Length; i++)
        {
            instance.redDotPosXStepFour[i] = 0;
        }

        // BiaoGe1Clear resets much of the same state again and also locks and unlocks the rows.
        BiaoGe1Clear();
        instance.isChooseWeiZhiDian = true;
        instance.isChooseCeLiangDian = false;
        biao1.localScale = Vector3.one;
        biao2.localScale = Vector3.zero;
        tu1.localScale = Vector3.zero;
    }
    //记录列表第一部分的数据
    public void BiaoGe1Record()
    {
        // Records one row from exactly two green dots. It needs the selection phase open and
        // weiZhiDianNum between 1 and 6, which indexes both the arrays and the table row.
        if (!instance.isChooseCeLiangDian || phy_zenvano_001_Dot.greenDotNum != 2)
        {
            return;
        }

        Transform tra = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
        // The distance is cut to four decimals by truncation, not rounding. Example: 0.123456 ×
        // 10000 = 1234.56, which becomes 1234 and then 0.1234.
        distance[weiZhiDianNum - 1] = (int)(Mathf.Abs(greenDotPosX[1] - greenDotPosX[0]) * 10000) / 10000f;

        // The same earlier-then-later scan as in Update. With exactly two green dots, i1 < i2.
        int i1 = -1;
        int i2 = -1;
        for (int i = 0; i < instance.dotTra.childCount; i++)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                if (i1 == -1)
                {
                    i1 = i;
                }
                else
                {
                    i2 = i;
                }
            }
        }

        // Example: i1 = 4 and i2 = 9 give 0.1 s. A distance of 0.0456 then gives a speed of 0.456.
        time[weiZhiDianNum - 1] = 0.02f * (i2 - i1);
        velocity[weiZhiDianNum - 1] = distance[weiZhiDianNum - 1] / time[weiZhiDianNum - 1];
        tra.GetChild(2).GetChild(weiZhiDianNum).GetChild(0).GetComponent<InputField>().text = distance[weiZhiDianNum - 1].ToString();
        tra.GetChild(3).GetChild(weiZhiDianNum).GetChild(0).GetComponent<InputField>().text = time[weiZhiDianNum - 1].ToString();
        tra.GetChild(4).GetChild(weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text = velocity[weiZhiDianNum - 1].ToString();

        // Before the sixth row, the next-point prompt shows the current row number.
        if (weiZhiDianNum < 6)
        {
            ChooseNextCeLiangDianTiShi();
        }

        for (int k = 0; k < instance.dotTra.childCount; k++)
        {
            if (instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                if (instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().isRed)
                {
                    instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().mesh.material = instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().redMat;
                }
                else
                {
                    instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().mesh.material = instance.dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().blackMat;
                }
            }
        }
        // The green count and the stored positions go back to zero, so the next row needs two new
        // picks.
        phy_zenvano_001_Dot.greenDotNum = 0;

        // The weiZhiDianNum-th labelled dot in order gets a dark label colour to mark its row as
        // done.
        int labelCount = 0;
        for (int k1 = 0; k1 < instance.dotTra.childCount; k1++)
        {
            if (instance.dotTra.GetChild(k1).GetChild(0).gameObject.activeSelf)
            {
                labelCount++;
                if (labelCount == weiZhiDianNum)
                {
                    instance.dotTra.GetChild(k1).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(0.3f, 0, 0);
                }
            }
        }

        greenDotPosX[0] = 0;
        greenDotPosX[1] = 0;
        // Locks the rows that now have data.
        LockBiao1();
    }
    //回调列表第一部分的数据
    public void BiaoGe1Clear()
    {
        // Empties the biao1 inputs and speed cells and biao2's column-2 texts from row 2 on. It
        // also resets the arrays, the offsets, the dot flags, the labels and the counters, and
        // resets the curve data. It returns early only when the biao1 table is missing.
        Transform tra = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
        Transform tra2 = biao2.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
        if (tra == null)
        {
            print("TiaoKuangPanel is null");
            return;
        }

        // Goes over columns 2 onward and rows 1 onward of biao1.
        for (int k1 = 2; k1 < tra.childCount; k1++)
        {
            for (int k2 = 1; k2 < tra.GetChild(k1).childCount; k2++)
            {
                tra.GetChild(k1).GetChild(k2).GetChild(0).GetComponent<InputField>().text = string.Empty;
            }
        }
        for (int k1 = 1; k1 < tra.GetChild(4).childCount; k1++)
        {
            tra.GetChild(4).GetChild(k1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }
        for (int k1 = 2; k1 < tra2.GetChild(3).childCount; k1++)
        {
            tra2.GetChild(2).GetChild(k1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }

        // New zeroed arrays replace the old ones. ceLiangDianOffset becomes {0, 0}, which sends
        // AutoChooseDotsButtonOnClick into neighbour mode.
        distance = new float[6];
        time = new float[6];
        velocity = new float[6];
        ceLiangDianOffset = new int[2];

        for (int i = 0; i < instance.dotTra.childCount; i++)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
            }
            if (instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed = false;
                instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
            }
            if (dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(1, 0, 0);
                dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }

        phy_zenvano_001_Dot.greenDotNum = 0;
        phy_zenvano_001_Dot.redDotNum = 0;
        instance.greenDotPosX[0] = 0;
        instance.greenDotPosX[1] = 0;
        instance.redDotPosX = 0;
        instance.weiZhiDianNum = 0;
        instance.isChooseWeiZhiDian = true;
        instance.isChooseCeLiangDian = false;
        for (int i = 0; i < instance.redDotPosXStepFour.Length; i++)
        {
            instance.redDotPosXStepFour[i] = 0;
        }

        LockBiao1();
        phy_zenvano_001_QuXianSetting.instance.ResetData();
    }

    /// <summary>
    /// Shows biao2 and the chart in place of biao1. It copies the speed column across, counts the
    /// filled rows into goodData, and writes one curve point per red dot, for up to goodData
    /// points.
    /// </summary>
    public void BiaoGe1VT()
    {
        Transform tra1 = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
        biao1.localScale = Vector3.zero;
        biao2.localScale = Vector3.one;
        tu1.localScale = Vector3.one;
        Transform tra2 = biao2.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");

        goodData = 0;
        for (int k1 = 1; k1 < tra2.GetChild(3).childCount; k1++)
        {
            tra2.GetChild(3).GetChild(k1).GetChild(0).GetChild(1).GetComponent<Text>().text = tra1.GetChild(4).GetChild(k1).GetChild(0).GetChild(1).GetComponent<Text>().text;
            if (tra1.GetChild(4).GetChild(k1).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            {
                goodData++;
            }
        }

        // front is the first red dot's index and right the latest one's. Each point's x is the
        // time since the first red dot.
        int front = -1;
        int right = -1;

        float xx = 0;
        float yy = 0;

        // Example: red dots at indices 5, 10 and 15 give x values 0, 0.1 and 0.2 s. The y values
        // are the copied speeds.
        int row = 1;
        for (int k = 0; k < dotTra.childCount && row <= goodData; k++)
        {
            if (dotTra.GetChild(k).GetComponent<phy_zenvano_001_Dot>().isRed)
            {
                if (front == -1)
                {
                    front = k;
                }
                else
                {
                    right = k;
                }

                // float.TryParse writes 0 when the text does not parse, so an empty speed cell
                // becomes a zero point.
                if (row == 1)
                {
                    float.TryParse(tra2.GetChild(3).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text, out xx);
                    phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataY = xx;
                    phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataX = 0f;
                    tra2.GetChild(2).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                }
                else
                {
                    float.TryParse(tra2.GetChild(3).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text, out yy);
                    phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataY = yy;
                    phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataX = 0.02f * (right - front);
                    tra2.GetChild(2).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0}", 0.02f * (right - front));
                }
                row++;
            }
        }

        // Refreshes the curve table and then calls SetZZero on phy_zenvano_001_QuXianSetting.
        phy_zenvano_001_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
        phy_zenvano_001_QuXianSetting.instance.SetZZero();
    }

    /// <summary>
    /// Switches back from the chart view to the editable biao1 table.
    /// </summary>
    public void BiaoGe2QieHuan()
    {
        biao1.localScale = Vector3.one;
        biao2.localScale = Vector3.zero;
        tu1.localScale = Vector3.zero;
    }
    /// <summary>
    /// Counts the non-empty speed cells in biao1, starting from row 1.
    /// </summary>
    public void UpdateGooDData()
    {
        Transform tra = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");
        goodData = 0;
        for (int i = 1; i < tra.GetChild(4).childCount; i++)
        {
            if (tra.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            {
                goodData++;
            }
        }
    }
    /// <summary>
    /// Example: goodData 3 disables the distance and time inputs of rows 1 to 3 and enables the
    /// rest. It counts filled cells, not their positions, so the locked rows are always the first
    /// goodData rows.
    /// </summary>
    public void LockBiao1()
    {
        Transform tra = biao1.Find(Lab3D.currentSceneName + "_2Dui_tuXiangPanel1_TiaoKuangPanel");

        UpdateGooDData();

        for (int i = 1; i < tra.GetChild(2).childCount; i++)
        {
            if (i < goodData + 1)
            {
                tra.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = false;
                tra.GetChild(3).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = false;
            }
            else
            {
                tra.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = true;
                tra.GetChild(3).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = true;
            }

        }
    }
    /// <summary>
    /// Clears the green and red marks to black and hides every dot label. The counters, the table
    /// and the label colours are left as they are.
    /// </summary>
    public void ResetDotColorAndText()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
            }
            if (dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed)
            {
                dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed = false;
                dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
            }
            if (dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    #endregion


    #region 小提醒
    /// <summary>
    /// Each BuZhou method shows a pair of prompt texts and sets buZhouNum to the next step (1 to
    /// 7), which Update's chain checks.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_10"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_11"]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_12"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_13"]);
        buZhouNum = 2;
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_14"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_15"]);
        buZhouNum = 3;
    }
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_16"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_17"]);
        buZhouNum = 4;
    }
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_18"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_19"]);
        buZhouNum = 5;
    }
    public void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_22"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_23"]);
        buZhouNum = 6;
    }
    public void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_24"], Lab3D.languagesDic["UITEXT_FULL_zenvano_001_25"]);
        buZhouNum = 7;
    }

    /// <summary>
    /// The tip methods show one localized text for the given number of seconds.
    /// </summary>
    public void CloseJiShiQiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_13"], 3f);
    }
    public void NeedMoreDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_15"], 3f);
    }
    public void ChangeZhiDaiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_16"], 3f);
    }
    public void SetZhiDaiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_17"], 3f);
    }
    public void SelectTwoSide()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_18"], 3f);
    }
    public void GoToStepThreeTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_19"], 3f);
    }
    public void GoToStepFourTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_20"], 3f);
    }
    public void NearJiShuDianTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_21"], 5f);
    }
    public void NoRightDot()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_22"], 3f);
    }
    public void WuChaTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_27"], 3f);
    }
    public void WeiZhiErrorTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_28"], 3f);
    }
    public void DataErrorTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_29"], 3f);
    }
    public void VTQieHuanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_43"], 8f);
    }
    public void RecordDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_46"], 3f);
    }
    public void ChooseNextCeLiangDianTiShi()
    {
        // The current weiZhiDianNum is put into the text's format placeholder.
        TiShiCtrl.instance.TiShiMess(string.Format(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_47"],weiZhiDianNum), 5f);
    }
    /// <summary>
    /// Update calls this every frame while the condition holds, each time with a 0.1 s duration.
    /// </summary>
    public void ClickZhiDaiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_49"], 0.1f);
    }
    public void ZhiDaiDotLessTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["UITEXT_FULL_zenvano_001_45"], 5f);
    }
    #endregion

    /// <summary>
    /// Empty handler, so quitting the application runs no code from this class.
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
