/*
 * Runs one interactive lab scene and steps the user through eight BuZhou stages. Each frame it
 * reads the charge values of the qiuti, qudianqi, qidianji and xiaoqiu components into rows of
 * graduation objects, and it keeps the qidianji group, daqiu and tiejiatai at a minimum x spacing.
 * Start registers the singleton, localizes the labels through ChangeLanguage and hooks both
 * restart buttons. Awake and the later coroutine hide the table cells and then blank them around
 * the first frame. Update works in a fixed order: camera and raycaster mode, charge display,
 * spacing clamps, marker check, step switch, tiejiatai following, then Rigidbody kinematic flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class phy_zenvano_025 : MonoBehaviour
{

    /// <summary>
    /// Set in Start so other scripts can reach this controller; nothing here clears it, so after a
    /// reload it points at the new scene's copy once that copy's Start runs.
    /// </summary>
    public static phy_zenvano_025 instance;

    private Button againButton;//重做按钮
    private Button vragainButton;//vr重做按钮

    private Transform canvas;//UI界面
    private Transform vrcanvas;//VRUI界面
    /// <summary>
    /// Stage of the state machine in Update. The switch moves it forward one step at a time, but
    /// the marker check before the switch can set it to Seven from any other step, including Eight.
    /// </summary>
    public BuZhou buzhou;//当前步骤

    public Slider m_slider;//非VR控制小球
    public Slider vr_slider;//VR控制小球

    public GameObject showDianliang;//显示电量操作盒按钮
    public GameObject closeDianliang;//关闭电量操作盒按钮

    public Transform qidianji;//起电机组
    public Transform qudianqi;//去电器组
    public Transform xiaoqiu;//小球
    public Transform daqiu;//大球
    public Transform qiuti;//球体
    public Transform tiejiatai;//铁架台
    /// <summary>
    /// Signed speed along tiejiatai's own x axis, in units per second because it is scaled by
    /// Time.deltaTime; Update sets it to -0.01, 0.01 or 0 from the marker offset.
    /// </summary>
    public float speedT;//铁架台移动速度
    public Transform left;//小球旋转中心
    public Transform right;//起电器夹柄旋转中心
    public Transform leftPosition;
    public Transform rightPosition;

    public Transform capy_xiaoqiu;

    /// <summary>
    /// Both gaps are recomputed each frame as world x differences, then raised to the minimums
    /// 0.2289 and 0.1966 when smaller.
    /// </summary>
    private float distanceQD;//起电机组与大球的距离
    private float distanceDT;//大球与铁架台的距离
    private float helpbuzhou;

    /// <summary>
    /// Set during step Five once all three charges read zero; nothing in this class resets it, so
    /// it stays true until the scene reloads.
    /// </summary>
    private bool qingling;

    public bool isTrue;

    //大球电量显示
    public GameObject jieduanDaqiu;
    public GameObject jieduanDaqiuzheng;//大球正电
    public GameObject jieduanDaqiufu;//大球负电

    //大球正电刻度
    public GameObject jieduanyi;
    public GameObject jieduaner;
    public GameObject jieduansan;
    public GameObject jieduansi;
    public GameObject jieduanwu;
    public GameObject jieduanliu;
    public GameObject jieduanqi;
    public GameObject jieduanba;
    public GameObject jieduanjiu;
    public GameObject jieduanshi;

    //大球负电刻度
    public GameObject jieduanyifu;
    public GameObject jieduanerfu;
    public GameObject jieduansanfu;
    public GameObject jieduansifu;
    public GameObject jieduanwufu;
    public GameObject jieduanliufu;
    public GameObject jieduanqifu;
    public GameObject jieduanbafu;
    public GameObject jieduanjiufu;
    public GameObject jieduanshifu;

    /// <summary>
    /// Read from qiuti's phy_zenvano_025_Qiuti each frame; ten graduations of 10 cover up to 100 of
    /// either sign.
    /// </summary>
    private float current_dianliangD;//当前大球的电量

    //去电器
    public GameObject jieduanQudianqi;

    public GameObject qudianqiZheng;//去电器正电

    //去电器正电刻度
    public GameObject jieduanyiQ;
    public GameObject jieduanerQ;
    public GameObject jieduansanQ;
    public GameObject jieduansiQ;
    public GameObject jieduanwuQ;

    public GameObject qudianqiFu;//去电器负电

    //去电器负电刻度
    public GameObject jieduanyiFuQ;
    public GameObject jieduanerFuQ;
    public GameObject jieduansanFuQ;
    public GameObject jieduansiFuQ;
    public GameObject jieduanwuFuQ;

    /// <summary>
    /// Five graduations of 10 cover up to 50 of either sign.
    /// </summary>
    private float current_dianliangQ;//当前去电器的电量

    //起电机组
    //右侧起电机
    public GameObject jieduanQidianjiRight;
    //左侧起电机
    public GameObject jieduanQidianjiLeft;

    public GameObject qidianjiZheng;//起电机正电

    public GameObject qidianjiFu;//起电机负电


    //正负号
    public GameObject zhengfuhao;
    //小球
    public GameObject jieduanXiaoqiu;

    public GameObject xiaoqiuZheng;//小球正电

    //小球正电刻度
    public GameObject jieduanyiX;
    public GameObject jieduanerX;
    public GameObject jieduansanX;

    public GameObject xiaoqiuFu;//小球负电

    //小球负电刻度
    public GameObject jieduanyiFuX;
    public GameObject jieduanerFuX;
    public GameObject jieduansanFuX;

    /// <summary>
    /// Three graduations of 10 cover up to 30 of either sign.
    /// </summary>
    private float current_dianliangX;//当前小球的电量

    /// <summary>
    /// Reassigned every frame in Update, either to the VR head or to the object named "Main
    /// Camera".
    /// </summary>
    public Transform cameraMain;
    public Transform canvasTB;

    private int isVR;
    private int isNormal;

    /// <summary>
    /// Used as 0/1 flags. num02 and num07 arm the two marker checks (1 means the next alignment is
    /// handled), while num03 and num06 record whether dis has already been captured.
    /// </summary>
    public int num02;
    public int num03;
    public int num04;
    public int num05;
    public int num06;
    public int num07;
    public int num08;

    /// <summary>
    /// Gap between daqiu and tiejiatai captured once per step; a later frame where distanceDT
    /// differs while daqiu is on layer 8 advances the step.
    /// </summary>
    private float dis;//大球与铁架台的记录距离

    /// <summary>
    /// Set true when step Seven hands over to Eight.
    /// </summary>
    public bool isMoveT;

    /// <summary>
    /// Start and SetFalsePopMenu both reset it to false.
    /// </summary>
    public bool canFalsePopMenu;

    /// <summary>
    /// Table panel, taken in Awake as canvasTB's first child's second child. Its children from
    /// index 2 on are rows, and each row's children from index 1 on hold a Text two levels down.
    /// </summary>
    GameObject gmeCanvasTB;

    //桌面端提示框 

    public RectTransform biaoGe;
    public GraphicRaycaster firstGraphic;
    /// <summary>
    /// Update swaps each image's GraphicRaycaster and WorldCanvasRaycast between desktop and VR, so
    /// every entry needs both components.
    /// </summary>
    public List<Image> images = new List<Image>();
    public Text restartText;
    public Text vrrestartText;
    public Text hideBtnTx, vrhideBtnTx;
    public Text sliderTx, vrsliderTx;
    public Text biaoTitle,
        biaoLeft1, biaoLeft2, biaoLeft3,
        biaoTop1, biaoTop11, biaoTop12,
        biaoTop2, biaoTop21, biaoTop22,
        biaoTop3, biaoTop31, biaoTop32, showBtnTx, vrshowBtnTx;

    public TextMesh dianChaTx;
    public TextMesh qiDianJiTx;
    public TextMesh quDianQiTx;
    public TextMesh jueYuanTx;
    public RectTransform biao;

    /// <summary>
    /// Hides every table cell Text before the first frame; later re-enables and empties them. A
    /// cell without that child chain or Text makes GetChild or .enabled throw.
    /// </summary>
    private void Awake()
    {
        gmeCanvasTB = canvasTB.transform.GetChild(0).GetChild(1).gameObject;
        for (int i = 2; i < gmeCanvasTB.transform.childCount; i++)
        {
            for (int j = 1; j < gmeCanvasTB.transform.GetChild(i).childCount; j++)
            {
                gmeCanvasTB.transform.GetChild(i).GetChild(j).GetChild(0).GetChild(0).
                    GetComponent<Text>().enabled = false;
            }
        }

    }

    /// <summary>
    /// Fills the fixed labels from Lab3D.languagesDic. A missing key throws KeyNotFoundException,
    /// and because Start calls this first, the canvases and restart buttons would then never be set
    /// up.
    /// </summary>
    public void ChangeLanguage()
    {
        //桌面端提示框
        biaoTitle.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_1"];

        biaoLeft1.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_2"];

        biaoLeft2.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_3"];

        biaoLeft3.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_4"];

        biaoTop1.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_5"];
        biaoTop11.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_36"];
        biaoTop12.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_37"];

        biaoTop2.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_6"];
        biaoTop21.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_36"];
        biaoTop22.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_37"];

        biaoTop3.text = Lab3D.languagesDic["#_VD#.Physic.phy_225_7"];
        biaoTop31.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_36"];
        biaoTop32.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_37"];

        restartText.text = Lab3D.languagesDic["#_VD#.ExpEng.eng_3_5_6_1"];
        hideBtnTx.text= Lab3D.languagesDic["#_VD#.ExpEng.eng_3_5_6_2"];

        sliderTx.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_41"];

        showBtnTx.text = Lab3D.languagesDic["#_VD#.ExpEng.eng_3_5_6_4"];

        vrrestartText.text = Lab3D.languagesDic["#_VD#.ExpEng.eng_3_5_6_1"];
        vrhideBtnTx.text = Lab3D.languagesDic["#_VD#.ExpEng.eng_3_5_6_2"];

        vrsliderTx.text = Lab3D.languagesDic["#_VD#.Physic.phy_104_41"];

        vrshowBtnTx.text = Lab3D.languagesDic["#_VD#.ExpEng.eng_3_5_6_4"];

        // Replaces the first two options of every Dropdown under canvasTB with the same two
        // entries used for the column sub-headers; a Dropdown with fewer than two options makes
        // the assignment throw.
        Dropdown[] aaa = canvasTB.GetComponentsInChildren<Dropdown>();
        for (int i = 0; i < aaa.Length; i++)
        {
            aaa[i].options[0] =new Dropdown.OptionData( Lab3D.languagesDic["#_VD#.Physic.phy_104_36"]); 
            aaa[i].options[1] = new Dropdown.OptionData(Lab3D.languagesDic["#_VD#.Physic.phy_104_37"]);

        }

    }

    /// <summary>
    /// ChangeLanguage runs before the canvases are looked up, and the table-clearing coroutine is
    /// started last.
    /// </summary>
    void Start()
    {
        instance = this;

        Lab3D.currentSceneName = "phy_zenvano_025";

        Lab3D.currentSceneNotesName = "phy_zenvano_025_Notes";

        Lab3D.currentSceneTitleName = "phy_zenvano_025_Title";

        Lab3D.titleNamePY = "phy_zenvano_025_PY";

        canFalsePopMenu = false;

        ChangeLanguage();

        // Both canvases need a child named "reStart" with a Button; GameObject.Find returns null
        // for missing or inactive objects, so the lookups that follow would throw.
        canvas = GameObject.Find("CANVAS_NAME").transform;

        vrcanvas = GameObject.Find("VRCanvas").transform;

        againButton = canvas.Find("reStart").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("reStart").GetComponent<Button>();

        vragainButton.onClick.AddListener(RestartScene);

        buzhou = BuZhou.One;

        // Starting camera and look-at points for Lab3D.labScene, in world units.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.3f, -1f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.2f, 0);

        StartCoroutine(later());
    }

    //延时清空表格
    IEnumerator later()
    {
        // Runs once, after the first frame has rendered with the cells hidden by Awake.
        yield return new WaitForEndOfFrame();

        for (int i = 2; i < gmeCanvasTB.transform.childCount; i++)
        {
            for (int j = 1; j < gmeCanvasTB.transform.GetChild(i).childCount; j++)
            {
                gmeCanvasTB.transform.GetChild(i).GetChild(j).GetChild(0).GetChild(0).
                    GetComponent<Text>().enabled = true;
                gmeCanvasTB.transform.GetChild(i).GetChild(j).GetChild(0).GetChild(0).
                    GetComponent<Text>().text = string.Empty;
            }
        }
    }

    //重做
    void RestartScene()
    {

        // Reloading the scene by name rebuilds every object, so the step, flags and charges all
        // return to their scene values.
        SceneManager.LoadScene("phy_zenvano_025");

    }

    /// <summary>
    /// The step switch reads distanceDT after the spacing block has clamped it earlier in the same
    /// frame, so the block order matters.
    /// </summary>
    void Update()
    {
        // IsChange selects the VR head or the desktop camera. The image raycaster swap is gated on
        // firstGraphic.enabled, so it is skipped when firstGraphic's state already matches the
        // mode.
        if (CameraMain_S.IsChange)
        {
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            canvas.GetChild(2).gameObject.SetActive(false);
            if (firstGraphic.enabled)
            {
                foreach (Image item in images)
                {
                    item.GetComponent<GraphicRaycaster>().enabled = false;
                    item.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }
        }
        else
        {
            vrcanvas.GetChild(1).gameObject.SetActive(false);
            cameraMain = GameObject.Find("Main Camera").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (Image item in images)
                {
                    item.GetComponent<GraphicRaycaster>().enabled = true;
                    item.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }
        }

        // In VR the table canvas is put into world space every frame with scale 0.0035 and a fixed
        // position; its worldCamera is set only when an object named "VR_CAMERA_NAME" exists.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("VR_CAMERA_NAME") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VR_CAMERA_NAME").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            foreach (Image item in images)
            {
                item.gameObject.layer = LayerMask.NameToLayer("UI_LAYER_NAME");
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

        //大球电量
        GameObject[] daqiuZheng = { jieduanyi, jieduaner, jieduansan, jieduansi, jieduanwu, jieduanliu, jieduanqi, jieduanba, jieduanjiu, jieduanshi };
        GameObject[] daqiuFu = { jieduanyifu, jieduanerfu, jieduansanfu, jieduansifu, jieduanwufu, jieduanliufu, jieduanqifu, jieduanbafu, jieduanjiufu, jieduanshifu };
        // Graduations are listed lowest first. Zero charge hides every graduation in both rows but
        // leaves jieduanDaqiuzheng and jieduanDaqiufu as the last frame set them.
        current_dianliangD = qiuti.GetComponent<phy_zenvano_025_Qiuti>().current_daidian;
        if (current_dianliangD > 0)
        {
            jieduanDaqiuzheng.SetActive(true);
            jieduanDaqiufu.SetActive(false);
            ShowKedu(daqiuZheng, current_dianliangD);
        }
        else if (current_dianliangD == 0)
        {
            HideKedu(daqiuZheng);
            HideKedu(daqiuFu);
        }
        else if (current_dianliangD < 0)
        {
            jieduanDaqiufu.SetActive(true);
            jieduanDaqiuzheng.SetActive(false);
            // A negative charge is passed as its magnitude, so -35 lights the first four negative
            // graduations, as +35 would on the positive row.
            ShowKedu(daqiuFu, -current_dianliangD);
        }

        //去电器电量
        GameObject[] qudianqiZhengKedu = { jieduanyiQ, jieduanerQ, jieduansanQ, jieduansiQ, jieduanwuQ };
        GameObject[] qudianqiFuKedu = { jieduanyiFuQ, jieduanerFuQ, jieduansanFuQ, jieduansiFuQ, jieduanwuFuQ };
        // Same scheme as daqiu, with five graduations.
        current_dianliangQ = qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian;
        if (current_dianliangQ > 0)
        {
            qudianqiZheng.SetActive(true);
            qudianqiFu.SetActive(false);
            ShowKedu(qudianqiZhengKedu, current_dianliangQ);
        }
        else if (current_dianliangQ == 0)
        {
            HideKedu(qudianqiZhengKedu);
            HideKedu(qudianqiFuKedu);
        }
        else if (current_dianliangQ < 0)
        {
            qudianqiFu.SetActive(true);
            qudianqiZheng.SetActive(false);
            ShowKedu(qudianqiFuKedu, -current_dianliangQ);
        }

        //起电机电量
        if (qidianji.gameObject.GetComponent<phy_zenvano_025_Qidianji>().left_dianrong_dianliang == 0)
        {
            // Only whether left_dianrong_dianliang is zero matters; any non-zero value shows both
            // sign markers together.
            qidianjiZheng.SetActive(false);
            qidianjiFu.SetActive(false);
        }
        else
        {
            qidianjiZheng.SetActive(true);
            qidianjiFu.SetActive(true);
        }

        //小球电量
        GameObject[] xiaoqiuZhengKedu = { jieduanyiX, jieduanerX, jieduansanX };
        GameObject[] xiaoqiuFuKedu = { jieduanyiFuX, jieduanerFuX, jieduansanFuX };
        // Same scheme with three graduations; the zero case falls to the final else.
        current_dianliangX = xiaoqiu.gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().current_daidian;
        if (current_dianliangX > 0)
        {
            xiaoqiuZheng.SetActive(true);
            xiaoqiuFu.SetActive(false);
            ShowKedu(xiaoqiuZhengKedu, current_dianliangX);
        }
        else if (current_dianliangX < 0)
        {
            xiaoqiuFu.SetActive(true);
            xiaoqiuZheng.SetActive(false);
            ShowKedu(xiaoqiuFuKedu, -current_dianliangX);
        }
        else
        {
            HideKedu(xiaoqiuZhengKedu);
            HideKedu(xiaoqiuFuKedu);
        }

        //起电机组、大球、铁架台保持间距
        distanceQD = qidianji.position.x - daqiu.position.x;
        // Positive gaps mean qidianji lies right of daqiu and daqiu lies right of tiejiatai.
        distanceDT = daqiu.position.x - tiejiatai.position.x;

        if (Input.GetKey(KeyCode.Space))
        {
            // Holding Space logs distanceDT to the console each frame.
            print(distanceDT);
        }

        // Applies only while the qidianji component's right_dir is off layer 8. If daqiu or
        // qudianqi is on layer 8, qidianji is pushed. Otherwise, if qidianji is on layer 8, daqiu
        // is pushed and tiejiatai may follow. Example: qidianji at x 1.0 puts daqiu at 0.7711 and,
        // if needed, tiejiatai at 1.0 - 0.1966 - 0.2289 = 0.5745.
        if (distanceQD <= 0.2289f && qidianji.GetComponent<phy_zenvano_025_Qidianji>().right_dir.gameObject.layer != 8)
        {
            distanceQD = 0.2289f;
            if (daqiu.gameObject.layer == 8 || qudianqi.gameObject.layer == 8)
            {
                qidianji.position = new Vector3(daqiu.position.x + distanceQD, qidianji.position.y, qidianji.position.z);
            }
            else if (qidianji.gameObject.layer == 8)
            {
                daqiu.position = new Vector3(qidianji.position.x - distanceQD, daqiu.position.y, daqiu.position.z);
                if (distanceDT <= 0.1966f)
                {
                    distanceDT = 0.1966f;
                    tiejiatai.position = new Vector3(qidianji.position.x - distanceDT - distanceQD, tiejiatai.position.y, tiejiatai.position.z);
                }
            }
        }

        // Same rule for the 0.1966 gap. tiejiatai is pushed when daqiu or qudianqi is on layer 8.
        // Otherwise, if tiejiatai is on layer 8, daqiu is pushed, and qidianji moves to
        // tiejiatai.x + 0.4255 when its own gap is too small.
        if (distanceDT <= 0.1966f)
        {
            distanceDT = 0.1966f;
            if (daqiu.gameObject.layer == 8 || qudianqi.gameObject.layer == 8)
            {
                tiejiatai.position = new Vector3(daqiu.position.x - distanceDT, tiejiatai.position.y, tiejiatai.position.z);
            }
            else if (tiejiatai.gameObject.layer == 8)
            {
                daqiu.position = new Vector3(tiejiatai.position.x + distanceDT, daqiu.position.y, daqiu.position.z);
                if (distanceQD <= 0.2289f)
                {
                    distanceQD = 0.2289f;
                    qidianji.position = new Vector3(tiejiatai.position.x + distanceQD + distanceDT, qidianji.position.y, qidianji.position.z);
                }
            }
        }

        // Cleared only when the marker check below handles an alignment, which skips the step
        // switch for that frame.
        bool checkBuZhou = true;

        // Runs in every step but Seven while xiaoqiu's isFlag is set. An offset within ±0.0007 of
        // the "BIAOJI_NAME" object is handled while num02 is 1. Handling drops num02 to 0, and it
        // re-arms only after the offset leaves ±0.0001.
        if (buzhou != BuZhou.Seven && xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag)
        {
            float offsetFromMarker = xiaoqiu.position.x - GameObject.Find("BIAOJI_NAME").transform.position.x;
            if (offsetFromMarker >= -0.0007f && offsetFromMarker <= 0.0007f && num02 == 1)
            {
                // With max_angleBang non-zero, only the prompt is shown and the check stays armed,
                // so the prompt repeats every aligned frame.
                if (xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBang != 0)
                {
                    TiShiYiKaiQuDianQi();
                    num02 = 1;
                }
                else
                {
                    num02 = 0;
                    TiShiYuanBiaoJiWeiZhi();
                    // The coroutine sets tiejiatai's layer to 0 at once, because StartCoroutine
                    // runs it up to its first yield.
                    StartCoroutine(StopTiejiatai());
                    // num06 is shared with step Six, so a gap recorded here is reused there and
                    // vice versa.
                    if (num06 == 0)
                    {
                        dis = daqiu.position.x - tiejiatai.position.x;
                        num06 = 1;
                    }
                    // Jumps straight to Seven from whichever step is current.
                    if (distanceDT != dis && daqiu.gameObject.layer == 8)
                    {
                        buzhou = BuZhou.Seven;
                    }
                    checkBuZhou = false;
                }
            }
            else if ((offsetFromMarker < -0.0001f || offsetFromMarker > 0.0001f) && num02 == 0)
            {
                num02 = 1;
            }
        }

        if (checkBuZhou)
        {
            switch (buzhou)
            {
                //第一步
                case BuZhou.One:
                    // Each case re-sends its step message every frame while active, then tests the
                    // condition for moving on.
                    BuZhouYi();
                    // One moves to Two once qiuti's charge reaches 20.
                    if (qiuti.GetComponent<phy_zenvano_025_Qiuti>().current_daidian >= 20)
                    {
                        buzhou = BuZhou.Two;
                    }
                    break;

                //第二步
                case BuZhou.Two:
                    BuZhouEr();
                    // Two moves to Three when either xiaoqiu state reports Finsh and qudianqi
                    // holds a non-zero charge.
                    if (xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().qudianbangState == QuDianBangState.Finsh ||
                        xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().gandianState == GanDianState.Finsh)
                    {
                        if (qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian != 0)
                        {
                            buzhou = BuZhou.Three;
                        }
                    }
                    break;

                //第三步
                case BuZhou.Three:
                    BuZhouSan();
                    // dis is captured only on the first frame of step Three. The step advances
                    // when distanceDT differs from it while daqiu is on layer 8, an exact float
                    // comparison, so any shift counts.
                    if (num03 == 0)
                    {
                        dis = daqiu.position.x - tiejiatai.position.x;
                        num03 = 1;
                    }
                    if (distanceDT != dis && daqiu.gameObject.layer == 8)
                    {
                        buzhou = BuZhou.Four;
                    }
                    break;

                //第四步
                case BuZhou.Four:
                    BuZhouSi();
                    // Four moves to Five once xiaoqiu's SupportLine holds at least two line_objs.
                    if (xiaoqiu.GetComponent<phy_zenvano_025_SupportLine>().line_objs.Count >= 2)
                    {
                        buzhou = BuZhou.Five;
                    }
                    break;

                //第五步
                case BuZhou.Five:
                    BuZhouWu();
                    // Needs a frame with all three charges at zero, then a later frame with both
                    // qiuti and xiaoqiu non-zero, for example a discharge followed by recharging.
                    if (qiuti.GetComponent<phy_zenvano_025_Qiuti>().current_daidian == 0 &&
                        xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().current_daidian == 0 &&
                        qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian == 0)
                    {
                        qingling = true;
                    }
                    if (qiuti.GetComponent<phy_zenvano_025_Qiuti>().current_daidian != 0 &&
                        xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().current_daidian != 0 && qingling)
                    {
                        buzhou = BuZhou.Six;
                    }
                    break;

                //第六步
                case BuZhou.Six:
                    BuZhouLiu();
                    if (num06 == 0)
                    {
                        dis = daqiu.position.x - tiejiatai.position.x;
                        num06 = 1;
                    }
                    if (distanceDT != dis && daqiu.gameObject.layer == 8)
                    {
                        buzhou = BuZhou.Seven;
                    }
                    break;

                //第七步
                case BuZhou.Seven:
                    BuZhouQi();
                    // Uses num07 the way the earlier check uses num02. Once aligned with
                    // max_angleBang zero, it stops tiejiatai, sets isMoveT and moves to Eight. The
                    // prompt is shown on every handled alignment.
                    if (xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag)
                    {
                        float offsetFromMarker = xiaoqiu.position.x - GameObject.Find("BIAOJI_NAME").transform.position.x;
                        if (offsetFromMarker >= -0.0007f && offsetFromMarker <= 0.0007f && num07 == 1)
                        {
                            TiShiYiKaiQuDianQi();
                            if (xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBang != 0)
                            {
                                num07 = 1;
                            }
                            else
                            {
                                num07 = 0;
                                speedT = 0;
                                isMoveT = true;
                                StartCoroutine(StopTiejiatai());
                                buzhou = BuZhou.Eight;
                            }
                        }
                        else if ((offsetFromMarker < -0.0001f || offsetFromMarker > 0.0001f) && num07 == 0)
                        {
                            num07 = 1;
                        }
                    }
                    break;

                //第八步
                case BuZhou.Eight:
                    // Eight has no exit in the switch; only the marker check above can change the
                    // step after this.
                    BuZhouBa();
                    break;
            }
        }

        //铁架台跟随小球移动
        if (CameraMain_S.IsChange && xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag &&
            xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBang == 0)
        {
            // Runs only in the IsChange mode with isFlag set and max_angleBang zero. tiejiatai
            // moves by speedT, with its BoxCollider off while moving, and with mouseState 0 the
            // speed is re-aimed afterwards, so it takes effect next frame. Example: an offset of
            // 0.003 sets -0.01; within ±0.0007 the speed and layer become 0.
            float offsetFromMarker = xiaoqiu.position.x - GameObject.Find("BIAOJI_NAME").transform.position.x;
            if (speedT == 0)
            {
                tiejiatai.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                TiShiZhengZaiYiDong();
                tiejiatai.GetComponent<BoxCollider>().enabled = false;
            }
            tiejiatai.Translate(speedT * Time.deltaTime, 0, 0);
            if (Lab3D.mouseState == 0)
            {
                if (offsetFromMarker > 0.0007f)
                {
                    speedT = -0.01f;
                }
                else if (offsetFromMarker < -0.0007f)
                {
                    speedT = 0.01f;
                }
                else
                {
                    speedT = 0;
                    tiejiatai.gameObject.layer = 0;
                }
            }
        }

        // The pivots are copied onto their anchors every frame so they track them.
        left.position = leftPosition.position;
        right.position = rightPosition.position;

        // daqiu is kinematic while mouseState is 1 and either qudianqi is on layer 8, or qidianji
        // is on layer 8 with xiaoqiu's isFlag or isDraw set.
        if ((qudianqi.gameObject.layer == 8 && Lab3D.mouseState == 1) ||
            (qidianji.gameObject.layer == 8 && Lab3D.mouseState == 1 &&
             (xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag || xiaoqiu.GetComponent<phy_zenvano_025_SupportLine>().isDraw)))
        {
            daqiu.GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            daqiu.GetComponent<Rigidbody>().isKinematic = false;
        }

        // qidianji is kinematic whenever qudianqi is on layer 8, whatever mouseState is.
        if (qudianqi.gameObject.layer == 8)
        {
            qidianji.GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            qidianji.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    //按电量点亮刻度，每格10
    private void ShowKedu(GameObject[] kedu, float dianliang)
    {
        // Graduation i lights when dianliang exceeds 10×i. On the five-element row, 23 lights
        // three and 50 lights all five, while 60 returns early and leaves the row as it was.
        if (dianliang > 10 * kedu.Length) return;

        for (int i = 0; i < kedu.Length; i++)
        {
            kedu[i].SetActive(dianliang > 10 * i);
        }
    }

    /// <summary>
    /// Turns off every graduation in the array; the sign markers are left alone.
    /// </summary>
    private void HideKedu(GameObject[] kedu)
    {
        foreach (GameObject item in kedu)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// With mouseState 0 or 1, the four bodies' linear velocity and both pivots' angular velocity
    /// are cleared each physics step; other states leave physics alone.
    /// </summary>
    private void FixedUpdate()
    {
        if (Lab3D.mouseState == 0 || Lab3D.mouseState == 1)
        {
            qidianji.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            xiaoqiu.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            daqiu.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            qudianqi.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            right.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
            left.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Waits 0.05 s, then resets the flag and hides VRCanvas's second child; it looks VRCanvas up
    /// by name, so it must be active.
    /// </summary>
    IEnumerator SetFalsePopMenu()
    {

        yield return new WaitForSeconds(0.05f);

        canFalsePopMenu = false;

        GameObject.Find("VRCanvas").transform.GetChild(1).gameObject.SetActive(false);

    }

    //顶部显示按钮
    public void OnShowDianliangButtonClick()
    {
        // Shows every charge panel and the sign legend; the VR show and hide buttons are the
        // parents of their Text labels and are toggled to match.
        showDianliang.SetActive(false);
        closeDianliang.SetActive(true);
        zhengfuhao.SetActive(true);

        jieduanDaqiu.SetActive(true);
        jieduanQudianqi.SetActive(true);
        jieduanQidianjiRight.SetActive(true);
        jieduanQidianjiLeft.SetActive(true);
        jieduanXiaoqiu.SetActive(true);

        (vrshowBtnTx.transform.parent).gameObject.SetActive(false);
        (vrhideBtnTx.transform.parent).gameObject.SetActive(true);

    }

    //顶部关闭按钮
    public void OnCloseDianliangButtonClick()
    {
        // Exact reverse of OnShowDianliangButtonClick.
        showDianliang.SetActive(true);
        closeDianliang.SetActive(false);
        zhengfuhao.SetActive(false);
        jieduanDaqiu.SetActive(false);
        jieduanQudianqi.SetActive(false);
        jieduanQidianjiRight.SetActive(false);
        jieduanQidianjiLeft.SetActive(false);
        jieduanXiaoqiu.SetActive(false);


        (vrshowBtnTx.transform.parent).gameObject.SetActive(true);
        (vrhideBtnTx.transform.parent).gameObject.SetActive(false);
    }

    //滑条控制小球
    public void OnChangeValue(Slider slider)
    {
        // Copies one slider's value to the other. A Slider raises onValueChanged only when its
        // value changes, so if both sliders call this the echo stops after one round.
        if (slider == m_slider)
        {
            vr_slider.value = m_slider.value;
        }
        else if (slider == vr_slider)
        {
            m_slider.value = vr_slider.value;
        }
    }
    IEnumerator StopTiejiatai()
    {
        // tiejiatai's layer is set to 0 as soon as the coroutine starts.
        tiejiatai.gameObject.layer = 0;
        yield return new WaitForSeconds(3);
    }

    //步骤一声音
    public void BuZhouYi()
    {
        // Passes the step's two localized strings to TiShiCtrl. Update calls the active step's
        // method every frame, so BuZhouMess receives the same pair repeatedly.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_24"],
            Lab3D.languagesDic["#_VD#.Physic.phy_225_25"]);
    }

    //步骤二声音
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_26"],
            Lab3D.languagesDic["#_VD#.Physic.phy_225_27"]);
    }

    //步骤三声音
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_28"],
            Lab3D.languagesDic["#_VD#.Physic.phy_225_29"]);
    }

    //步骤四声音
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_30"],
            Lab3D.languagesDic["#_VD#.Physic.phy_225_31"]);
    }

    //步骤五声音
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_32"],
            Lab3D.languagesDic["#_VD#.Physic.phy_225_33"]);
    }

    //步骤六声音
    public void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_34"],
            Lab3D.languagesDic["#_VD#.Physic.phy_225_35"]);
    }

    //步骤七声音
    public void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_36"],
           Lab3D.languagesDic["#_VD#.Physic.phy_225_37"]);
    }

    //步骤八声音
    public void BuZhouBa()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_38"],
           Lab3D.languagesDic["#_VD#.Physic.phy_225_39"]);
    }

    //提示
    public static void TiShiDaQiuDianLiang()
    {
        // These prompts are static, so callers need no instance, but TiShiCtrl.instance must
        // exist.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_44"],3);
    }

    public static void JingZenvanoWuYiYi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_45"],3);
    }

    private static void TiShiZhengZaiYiDong()
    {
        // Update calls this every frame while tiejiatai is moving, and it passes 0.1 with the
        // text.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_46"],0.1f);
    }

    public static void TiShiYiKaiQuDianQi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_47"],4);

    }

    public static void TiShiYuanBiaoJiWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_225_48"],3);
    }

    public static void TiShiZhengZaiChongDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_104_57"],0.1f);
    }

    public static void TiShiYiJiaoHuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_104_31"],0.1f);

    }

    public static void TiShiZuiDaDianHe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["#_VD#.Physic.phy_104_32"], 0.1f);

    }

    public void OnApplicationQuit()
    {

    }
}
