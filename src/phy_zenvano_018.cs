/*
 * Runs a Unity scene in which a ball circles a vertical axis below a pivot, with a desktop mouse
 * path and a VR controller path. Start looks up scene objects by path and sets a 0.01 s physics
 * step. Each FixedUpdate step turns labels toward the active camera and recomputes angle θ,
 * radius, spin speed, force-arrow sizes and the current table row while the ball is dragged. The
 * same step spins the ball while JinShuSphereRotate is set and snaps the ruler when the pointer is
 * released. SphereTriggerCtrl counts turns and, once IsEndRotate is set, stops the spin and writes
 * its results into Instance018.instances. The booIsFirstFrameDown and booIsFirstFrameUp flags turn
 * a held state into one-shot press and release handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_018 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 Pos0_θ;
    /// <summary>
    /// Pos0_θ above, this field and Pos2_θ are the three control points of the θ arc that Subline_F
    /// draws: 0.1 straight down from the pivot, 0.13 along the bisector, and 0.1 along the string.
    /// </summary>
    Vector3 Pos1_θ;
    Vector3 Pos2_θ;
    /// <summary>
    /// Ruler position captured at the moment the ruler is pressed; the VR path measures the ruler's
    /// distance from it, allowing up to 0.1, before it shows CanvasRule.
    /// </summary>
    Vector3 RecordClickRulePos;
    /// <summary>
    /// Filled in Start from the ball's position. ResetTime puts the ball back here, but only when
    /// the ball was left rotated.
    /// </summary>
    public Vector3 SphereStartPos;
    Vector3 ray1_Direction;
    /// <summary>
    /// Both are public, but Start overwrites them through GameObject.Find. JinShuSphereV is hidden
    /// in Start and shown once a drag begins.
    /// </summary>
    public GameObject JinShuSphere,JinShuSphereV;
    public GameObject UpSphere, LineCylinder;
    public GameObject CubeB;
    public GameObject CanvasView,CanvasViewVR;
    /// <summary>
    /// Found lazily inside FixedUpdate. The step that finds it does not turn the labels; turning
    /// starts on the next step.
    /// </summary>
    GameObject gmeCameraMain;
    /// <summary>
    /// When this is empty in VR mode, it is filled from ShowLine.VR_Head on the next FixedUpdate
    /// step.
    /// </summary>
    public GameObject gmeCameraMainVR;
    GameObject gmeCameraMainZSpace,gmeCameraMainFSpace;
    /// <summary>
    /// The texture on these images switches between TextureH and TextureR, according to the ruler's
    /// z angle.
    /// </summary>
    RawImage RawImage, RawImageVR;
    public RenderTexture TextureH, TextureR;
    public Text time_text,time_textVR;

    [HideInInspector]
    public bool JinShuSphereRotate;
    [HideInInspector]

    public bool JinShuSphereMove;
    /// <summary>
    /// Set by EndRotateBtn. SphereTriggerCtrl reads it to finish the spin and record the results.
    /// </summary>
    [HideInInspector] public bool IsEndRotate;
    [HideInInspector]
    public float T;
    float L;
    [HideInInspector]
    public float θ;
    /// <summary>
    /// Degrees per second, computed while dragging. FixedUpdate applies a hundredth of it on each
    /// 0.01 s step.
    /// </summary>
    float RotateSpeed;
    Ray ray;
    RaycastHit hit;

    GameObject NormalLine;
    Transform CanvassAngle;
    RectTransform TextAngle;
    /// <summary>
    /// Subline_F writes LineSize + 1 points, so AngleLineθ must hold at least that many positions.
    /// </summary>
    int LineSize;

    public Transform CanvasDrawLineParent;

    /// <summary>
    /// CopyImage starts as ImageRound itself. Each CopyImageMethord call replaces it with a fresh
    /// clone, and its fillAmount tracks the swept angle.
    /// </summary>
    public Image ImageRound, CopyImage;

    /// <summary>
    /// Set when the ring fill reaches 1 or when the spin ends. The next drag then clones the
    /// finished ring before starting a new one.
    /// </summary>
    [HideInInspector] public bool IsCopyImage;

    public GameObject gangzhichi1M;
    /// <summary>
    /// Set when the ruler is pressed, on either path, and cleared on release.
    /// </summary>
    bool RuleMove;

    public GameObject Text_i, Text_iVR;
    public Text TextIndex, TextIndexVR;
    [HideInInspector]
    public float Index;
    /// <summary>
    /// Armed while the spinning ball's y angle is between 225 and 315 degrees. SphereTriggerCtrl
    /// uses it up, so each pass through that range adds at most one turn.
    /// </summary>
    private bool IndexCanAdd;

    [HideInInspector]
    public float ImageScale;

    /// <summary>
    /// One sprite for each 0.1-wide band of radius, chosen in RoundImageCtrl.
    /// </summary>
    public Sprite ImageRound1, ImageRound2, ImageRound3, ImageRound4, ImageRound5;

    GameObject Canvasr, Canvash;
    Text h_textdata;
    TextMesh r_textdata;
    Text angle_textdata;
    Transform h_text, r_text, angle_text;

    LineRenderer AngleLineθ;
    Ray ray_0, ray_1, ray_2;
    bool SphereVShow;
    GameObject NormalLineDown;
    public GameObject F_mg, F_f, F_both;
    public GameObject UpGameObj, DownGameObj;
    public GameObject LineUp, LineDown;
    public Transform CanvasFn;
    public GameObject Mg3DText;
    public GameObject gmeCanvasF, gmeCanvasFPos;
    /// <summary>
    /// Ray from the ball toward the axis at the ball's own height. The force helpers are placed
    /// along it.
    /// </summary>
    Ray SphereToZeroRay;
    /// <summary>
    /// Starts false and is toggled by Show. It decides whether StartRotation and the drag path show
    /// the helper objects.
    /// </summary>
    bool IsShowHelp;

    bool RuleIsLevel;
    Text ShowBtnText, ShowBtnTextVR;
    public Text EndRotataBtnText, EndRotataBtnTextVR;
    GameObject CanvasRule;
    /// <summary>
    /// Edge flags. The end of FixedUpdate arms Down while mouseState is 0 and arms Up otherwise;
    /// the press and release branches clear them, so each reacts once per press or release.
    /// </summary>
    bool booIsFirstFrameDown, booIsFirstFrameUp;

    /// <summary>
    /// Found under the ball in Start. While dragging, it is parented to the ball when x &gt; 0 and
    /// detached otherwise.
    /// </summary>
    GameObject gmeCameraJinShuQiu;

    public RectTransform biaoGe;
    public Text restartText;
    public Text vrrestartText;
    public Text jiShiButtonText;
    public Text vrjiShiButtonText;
    public Text readButtonText;
    public Text vrreadButtonText;
    public Text biaoTitleText;
    public Text biaoLeft1;
    public Text biaoLeft2;
    public Text biaoLeft3;
    public Text biaoLeft4;
    public Text biaoLeft5;
    public Text biaoLeft6;
    public Text biaoRecordBtnTx;
    public Text biaoAddBtnTx;
    public Text biaoClearBtnTx;
    public Text infoTime;
    public Text vrinfoTime;
    public Text infoTurns;
    public Text vrinfoTurns;


    private void Awake()
    {

    }
    /// <summary>
    /// Copies localized strings from Lab3D.languagesDic into the desktop and VR labels. Show and
    /// EndRotateBtn compare button text against entries of this dictionary, so these labels must
    /// come from the same dictionary.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["MCO_UI_03_019"];
        vrrestartText.text = Lab3D.languagesDic["MCO_UI_03_019"];
        biaoRecordBtnTx.text = Lab3D.languagesDic["F_UI_PD_06"];
        biaoAddBtnTx.text = Lab3D.languagesDic["MCO_UI_SHUJU_019"];//加入
        biaoClearBtnTx.text = Lab3D.languagesDic["F_UI_CO_09"];//清空
        jiShiButtonText.text = Lab3D.languagesDic["MCO_UI_SHUJU_002"];//计时器
        vrjiShiButtonText.text = Lab3D.languagesDic["MCO_UI_SHUJU_002"];//计时器
        readButtonText.text = Lab3D.languagesDic["F_UI_GameXiao_08"];
        vrreadButtonText.text = Lab3D.languagesDic["F_UI_GameXiao_08"];
        biaoTitleText.text = Lab3D.languagesDic["F_UI_PD_03"];
        biaoLeft1.text = Lab3D.languagesDic["F_UI_IO_09"];
        biaoLeft2.text = Lab3D.languagesDic["F_UI_IO_01"];
        biaoLeft3.text = Lab3D.languagesDic["MCO_UI_010_005"];
        biaoLeft4.text = Lab3D.languagesDic["MCO_UI_027_001"];
        biaoLeft5.text = Lab3D.languagesDic["F_UI_PD_05"];
        biaoLeft6.text = Lab3D.languagesDic["F_UI_IO_02"];
        infoTurns.text = Lab3D.languagesDic["MCO_UI_010_005"];//圈数
        vrinfoTurns.text = Lab3D.languagesDic["MCO_UI_010_005"];//圈数
    }


    void Start()
    {
        // Labels are filled first, before any lookup or step hint reads them.
        ChangeLanguage();

        // Sets the scene's first camera pose, look-at point and background colour, then passes the
        // main camera to iniTCamrea with index 1.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.003f, 0.91f, -1.576f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.003f, 0.45f, 0);

        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1.0f);

        Lab3D.labScene.iniTCamrea(GameObject.Find("Game_先跑/Main Camera").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_zenvano_018";

        Lab3D.currentSceneTitleName = "phy_zenvano_018";

        Lab3D.currentSceneNotesName = "phy_zenvano_018";

        Lab3D.titleNamePY = "WuLiDaoCao";

        // Shows the first step hint. FixedUpdate shows the second one the first time a drag
        // begins.
        BuZhouYi();

        // The inspector values are replaced here, so these scene paths must exist or later calls
        // on the results fail.
        JinShuSphere = GameObject.Find("球/B_质点");

        JinShuSphereV = GameObject.Find("球_v/B_质点_v");

        // Kept hidden until the first drag, when FixedUpdate activates it.
        JinShuSphereV.SetActive(false);

        AngleLineθ = GameObject.Find("小数字右半边").transform.Find("").GetComponent<LineRenderer>();

        CanvassAngle = UpSphere.transform.Find("CanvassAngle");

        TextAngle = CanvassAngle.transform.GetChild(0).GetComponent<RectTransform>();

        NormalLine = UpSphere.transform.Find("法线").gameObject;

        ImageRound = GameObject.Find("小数字右半边").transform.Find("").GetComponent<Image>();

        gangzhichi1M = GameObject.Find("Rule");

        Text_i = GameObject.Find("Game_UI").transform.Find("i_数值").gameObject;

        TextIndex = Text_i.transform.Find("i_值").GetComponent<Text>();

        Text_iVR = GameObject.Find("VRCanvasView").transform.Find("i_数值").gameObject;

        TextIndexVR = Text_iVR.transform.Find("i_值").GetComponent<Text>();

        // Until the first clone is made, fill and scale updates go to the scene's own ring.
        CopyImage = ImageRound;

        CanvasView = GameObject.Find("Game_UI").transform.Find("CanvasView").gameObject;

        CanvasViewVR = GameObject.Find("VRCanvasView").transform.Find("CanvasView").gameObject;

        RawImage = CanvasView.transform.Find("Raw Image").GetComponent<RawImage>();

        RawImageVR = CanvasViewVR.transform.Find("Raw Image").GetComponent<RawImage>();

        // Taken after the lookup above so that it records the looked-up ball's position.
        SphereStartPos = JinShuSphere.transform.position;

        Canvash = UpSphere.transform.Find("θ标签/θ数值").gameObject;

        Canvasr = GameObject.Find("小数字右半边").transform.Find("R_数值").gameObject;

        r_textdata = Canvasr.transform.Find("R_值").GetComponent<TextMesh>();

        h_textdata = Canvash.transform.Find("h_数值").GetComponent<Text>();

        angle_textdata = UpSphere.transform.Find("CanvassAngle/S_标签").Find("L_值").GetComponent<Text>();

        h_text = Canvash.transform.Find("L_数值");

        r_text = Canvasr.transform.Find("L_数值");

        angle_text = UpSphere.transform.Find("CanvassAngle/S_标签").Find("L_数值");

        NormalLineDown = GameObject.Find("NormalLineDown");

        ShowBtnText = GameObject.Find("Game_UI").transform.Find("执行/执行_Text").GetComponent<Text>();

        ShowBtnTextVR = GameObject.Find("VRCanvasView").transform.Find("执行/执行_Text").GetComponent<Text>();

        EndRotataBtnText = GameObject.Find("Game_UI").transform.Find("执行恢复/执行恢复_Text").GetComponent<Text>();

        EndRotataBtnTextVR = GameObject.Find("VRCanvasView").transform.Find("执行恢复/执行恢复_Text").GetComponent<Text>();

        // The RotateAround in FixedUpdate divides by 100 because it assumes this 0.01 s step.
        // Changing the step here changes the on-screen spin rate, so the two must change together.
        // OnDestroy puts the step back to 0.02.
        Time.fixedDeltaTime = 0.01f;

        CanvasRule = GameObject.Find("Game_UI/Rule_UI").gameObject;

        // The ruler panel stays hidden until the ruler is clicked or pointed at.
        CanvasRule.SetActive(false);

        gmeCameraJinShuQiu = JinShuSphere.transform.Find("").gameObject;
    }

    /// <summary>
    /// Runs every physics step, which is 100 times a second under the step set in Start. It
    /// handles, in order: label facing, drag start, clicks on the ruler, VR input, ruler view,
    /// spinning, drag updates, the θ arc, release snapping and the edge flags.
    /// </summary>
    void FixedUpdate()
    {
        // Billboards the 3D labels, using the VR head's forward in VR mode and the main camera's
        // forward otherwise.
        if (CameraMain_S.IsChange)
        {
            if (gmeCameraMainVR == null)
            {
                gmeCameraMainVR = ShowLine.VR_Head;
            }
            else
            {
                Canvash.transform.forward = gmeCameraMainVR.transform.forward;
                Canvasr.transform.forward = gmeCameraMainVR.transform.forward;
                CanvassAngle.transform.forward = gmeCameraMainVR.transform.forward;
                CanvasFn.transform.forward = gmeCameraMainVR.transform.forward;
                gmeCanvasF.transform.forward = gmeCameraMainVR.transform.forward;
                Mg3DText.transform.forward = gmeCameraMainVR.transform.forward;
            }
        }
        else
        {
            if (gmeCameraMain == null)
            {
                gmeCameraMain = GameObject.Find("Game_先跑/Main Camera");
            }
            else
            {
                Canvash.transform.forward = gmeCameraMain.transform.forward;
                Canvasr.transform.forward = gmeCameraMain.transform.forward;
                CanvassAngle.transform.forward = gmeCameraMain.transform.forward;
                CanvasFn.transform.forward = gmeCameraMain.transform.forward;
                gmeCanvasF.transform.forward = gmeCameraMain.transform.forward;
                Mg3DText.transform.forward = gmeCameraMain.transform.forward;
            }
        }

        // The weight label follows only the ball's x; y and z keep their scene values.
        Mg3DText.transform.position = new Vector3(JinShuSphere.transform.position.x, Mg3DText.transform.position.y, Mg3DText.transform.position.z);
        gmeCanvasF.transform.position = gmeCanvasFPos.transform.position;
        // Points the string from the pivot to the ball. θ and the arc are both measured from this
        // direction.
        LineCylinder.transform.forward = JinShuSphere.transform.position - UpSphere.transform.position;

        // Runs on every step that meets these conditions, not once per press: mouseState is 1, the
        // ball passes the layer check and its z is exactly 0.
        if (Lab3D.mouseState == 1 && JinShuSphere.layer == LayerMask.NameToLayer("") && JinShuSphere.transform.position.z == 0)
        {
            JinShuSphereMove = true;
            // Adds a row when RecordIndex has reached the row count, so the writes below stay in
            // range. For example, 3 rows with RecordIndex 3 first gets a fourth row.
            if (Instance018.instances._DataCtrl018.RecordIndex == Instance018.instances._DataCtrl018.List_TableOne.Count)
            {
                Instance018.instances._DataCtrl018.AddBtn();
            }
            // Clears the current row's three columns because the ball is being moved again.
            Instance018.instances._DataCtrl018.List_TableOne[Instance018.instances._DataCtrl018.RecordIndex].text = string.Empty;
            Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordIndex].text = string.Empty;
            Instance018.instances._DataCtrl018.List_TableFive[Instance018.instances._DataCtrl018.RecordIndex].text = string.Empty;

            // Order matters here. A ball that was left rotated wipes the old ring. A finished ring
            // is copied before its rotation is zeroed below. Any ring that is not complete is
            // cleared.
            if (JinShuSphere.transform.localEulerAngles.y != 0)
            {
                CopyImage.fillAmount = 0;
            }
            else if (IsCopyImage)
            {
                CopyImageMethord();
            }
            if (CopyImage.fillAmount != 1)
            {
                CopyImage.fillAmount = 0;
            }
            // Zeroing the rotation restarts the sweep, because the ring fill follows
            // localEulerAngles.y / 360.
            JinShuSphere.transform.localEulerAngles = Vector3.zero;

            // Radius and height labels appear on a drag only when the helper display is on.
            if (IsShowHelp)
            {
                NormalLineDown.SetActive(true);
                Canvasr.SetActive(true);
                if (Canvash.activeSelf == false)
                {
                    Canvash.SetActive(true);
                }
            }
            JinShuSphereV.SetActive(true);

            // The second step hint appears only once, and the third-step flag is raised at the
            // same time.
            if (Instance018.instances.BuZhouTwo == false)
            {
                BuZhouEr();
                Instance018.instances.BuZhouThree = true;
                Instance018.instances.BuZhouTwo = true;
            }
        }

        // Desktop click: a ray from Camera.main through the mouse position.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // A click on the ruler is refused with a message while the ball spins; otherwise
                // the ruler panel opens next to it.
                if ((hit.collider).name == "Rule")
                {
                    if (JinShuSphereRotate)
                    {
                        TiShiZhengZaiYunDong();
                        return;
                    }

                    RuleMove = true;
                    RecordClickRulePos = gangzhichi1M.transform.position;
                    CanvasRule.SetActive(true);
                    // A z angle above 180 is the pose RotateRule sets with (0, 90, 270): the panel
                    // goes 0.07 right of the ruler at the hit height. In the (0, 180, 0) pose it
                    // goes to the hit x at height 0.07.
                    if (gangzhichi1M.transform.localEulerAngles.z > 180)
                    {
                        CanvasRule.transform.position = new Vector3(gangzhichi1M.transform.position.x + 0.07f, hit.point.y, 0);
                    }
                    else
                    {
                        CanvasRule.transform.position = new Vector3(hit.point.x, 0.07f, 0);
                    }
                    // Returning here skips the rest of this step, including release handling and
                    // the edge flags at the end.
                    return;
                }
                else if (CanvasRule.activeSelf)
                {
                    // A click on anything else hides an open panel after a 0.2 s delay. The
                    // coroutine is started by name, so the name must match LateSetFalse.
                    StartCoroutine("LateSetFalse");
                }
            }
            else if (hit.collider == null && CanvasRule.activeSelf)
            {
                StartCoroutine("LateSetFalse");
            }
        }

        if (CameraMain_S.IsChange)
        {
            if (Lab3D.mouseState == 1)
            {
                // In VR, ShowLine.UseObj is the object the controller is acting on, and the ruler
                // is matched by name as on desktop.
                if (ShowLine.UseObj != null)
                {
                    if (ShowLine.UseObj.name == "Rule")
                    {
                        RuleMove = true;
                        RecordClickRulePos = gangzhichi1M.transform.position;
                        // Reacts only on the first held frame. booIsFirstFrameDown is cleared here
                        // and re-set at the end of FixedUpdate after release.
                        if (booIsFirstFrameDown)
                        {
                            booIsFirstFrameDown = false;
                            ray = new Ray(ShowLine.VRcontroller_obj.transform.position, ShowLine.VRcontroller_obj.transform.forward);
                            // The panel is placed from the controller ray's hit point by the same
                            // rules as the desktop click.
                            if (Physics.Raycast(ray, out hit) && Vector3.Distance(gangzhichi1M.transform.position, RecordClickRulePos) <= 0.1f)
                            {
                                CanvasRule.SetActive(true);
                                if (gangzhichi1M.transform.localEulerAngles.z > 180)
                                {
                                    CanvasRule.transform.position = new Vector3(gangzhichi1M.transform.position.x + 0.07f, hit.point.y, 0);
                                    print(hit.point.y);
                                }
                                else
                                {
                                    CanvasRule.transform.position = new Vector3(hit.point.x, 0.07f, 0);
                                }
                                return;
                            }
                        }
                    }
                    else if (CanvasRule.activeSelf)
                    {
                        StartCoroutine("LateSetFalse");
                    }
                }
                else if (CanvasRule.activeSelf)
                {
                    StartCoroutine("LateSetFalse");
                }
            }

            if (gmeCameraMainVR == null)
            {
                gmeCameraMainVR = ShowLine.VR_Head;
            }

            // The VR canvas faces the head, and the time and turn texts copy the head's pitch
            // while keeping their own y and z angles.
            CanvasViewVR.transform.forward = gmeCameraMainVR.transform.forward;
            time_textVR.transform.localEulerAngles=new Vector3(gmeCameraMainVR.transform.localEulerAngles.x, time_textVR.transform.localEulerAngles.y, time_textVR.transform.localEulerAngles.z);
            Text_iVR.transform.localEulerAngles = new Vector3(gmeCameraMainVR.transform.localEulerAngles.x, Text_iVR.transform.localEulerAngles.y, Text_iVR.transform.localEulerAngles.z);
        }

        // When the ruler passes the layer check, its x picks the view. In (0.1, 0.5] the view is
        // shown; at or below 0 it is shown with the texture chosen by pose; above 0.5 it is
        // hidden. Between 0 and 0.1 nothing changes, so x = 0.05 keeps the last state.
        if (gangzhichi1M.layer == LayerMask.NameToLayer(""))
        {
            if (gangzhichi1M.transform.position.x > 0.1 && gangzhichi1M.transform.position.x <= 0.5)
            {
                RuleIsLevel = true;
                CanvasView.SetActive(true);
                CanvasViewVR.SetActive(true);
            }
            else if (gangzhichi1M.transform.position.x <= 0)
            {
                RuleIsLevel = false;
                CanvasView.SetActive(true);
                CanvasViewVR.SetActive(true);
                if (gangzhichi1M.transform.localEulerAngles.z > 180)
                {
                    RawImage.texture = TextureH;
                    RawImageVR.texture = TextureH;
                }
                else
                {
                    RawImage.texture = TextureR;
                    RawImageVR.texture = TextureR;
                }
            }
            else if (gangzhichi1M.transform.position.x > 0.5 && CanvasView.activeSelf)
            {
                CanvasView.SetActive(false);
                CanvasViewVR.SetActive(false);
            }
        }

        if (JinShuSphereRotate)
        {
            // The elapsed time is the stopwatch hand's z angle divided by 0.4, so a hand at 36
            // degrees shows 90.
            time_text.text = Lab3D.languagesDic["F_UI_MIS_025"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("") + "";
            time_textVR.text = Lab3D.languagesDic["F_UI_MIS_025"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("") + "";

            // Turns the ball about the world y axis through the origin, the same axis SphereToZero
            // points to.
            JinShuSphere.transform.RotateAround(Vector3.zero, Vector3.up, RotateSpeed / 100f);

            if (CopyImage != null)
            {
                // The fill follows y / 360, so y = 180 gives 0.5. Once a step leaves it above 0.99
                // (y above 356.4), it locks at 1 and marks the ring for copying.
                if (CopyImage.fillAmount <= 0.99f)
                {
                    CopyImage.fillAmount = JinShuSphere.transform.localEulerAngles.y / 360f;
                }
                else
                {
                    CopyImage.fillAmount = 1;
                    IsCopyImage = true;
                }
            }

            // Arms the turn counter while the ball is in the 225–315 degree quarter of its circle.
            if (JinShuSphere.transform.localEulerAngles.y >= 225 && JinShuSphere.transform.localEulerAngles.y <= 315)
            {
                IndexCanAdd = true;
            }
        }

        if (JinShuSphereMove)
        {
            // On the first drag only, _DianXueVRMove is disabled. If the first move object passes
            // the tag check, every move object returns to its stored reset pose and each moveCp
            // takes its moveFollow's position.
            if (Instance018.instances.IsStart == false)
            {
                Instance018.instances.IsStart = true;
                Instance018.instances._DianXueVRMove.enabled = false;
                if (Instance018.instances._DianXueVRMove.moveObjs[0].moveTra.tag == "")
                {
                    for (int i = 0; i < Instance018.instances._DianXueVRMove.moveObjs.Length; i++)
                    {
                        Instance018.instances._DianXueVRMove.moveObjs[i].moveTra.tag = "";
                        Instance018.instances._DianXueVRMove.moveObjs[i].moveTra.position = Instance018.instances._DianXueVRMove.resetPosList[i];
                        Instance018.instances._DianXueVRMove.moveObjs[i].moveTra.rotation = Instance018.instances._DianXueVRMove.resetRotList[i];
                        for (int j = 0; j < Instance018.instances._DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                        {
                            Instance018.instances._DianXueVRMove.moveObjs[i].moveCp[j].position = Instance018.instances._DianXueVRMove.moveObjs[i].moveFollow[j].position;
                        }
                    }
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // Reported height is the pivot's y minus 0.01. SphereTriggerCtrl records the same
            // offset in RecordImageRoundH.
            h_textdata.text = (UpSphere.transform.position.y - 0.01f).ToString("") + "";
            // The ball circles the axis at x = 0 and z = 0, so while it sits at z = 0 the radius
            // is |x|.
            r_textdata.text = Mathf.Abs(JinShuSphere.transform.position.x).ToString("");

            // Moves CubeB to 0.8·cosθ + 0.02. For example, θ = 30° places it at 0.8·0.866 + 0.02 ≈
            // 0.713.
            CubeB.transform.position = new Vector3(CubeB.transform.position.x, 0.8f * Mathf.Cos(Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up) * Mathf.Deg2Rad) + 0.02f, CubeB.transform.position.z);

            // Stretches the vertical line to the pivot height. The y − 0.01 offset matches the
            // height shown in h_textdata above.
            NormalLine.transform.localScale = new Vector3(50f, 50f, (-UpSphere.transform.position.y + 0.01f) * 1000);

            // Uses the ImageScale from the previous step, because RoundImageCtrl runs further
            // down. A negative x gives a negative scale on both axes.
            CopyImage.transform.localScale = new Vector3(JinShuSphere.transform.position.x / ImageScale, JinShuSphere.transform.position.x / ImageScale, 1);

            θ = Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up);
            angle_textdata.text = θ.ToString("") + "";

            // Speed of a conical pendulum: ω = √(g·tanθ / r) in rad/s, converted to degrees per
            // second. The RotateAround above applies RotateSpeed/100 each physics step, which
            // matches the 0.01 s step set in Start. For example, θ = 30° and r = 0.4 give
            // √(9.8·0.577/0.4) ≈ 3.76 rad/s ≈ 215°/s, so about 2.15° per step. When r is 0, the
            // division by zero makes the speed infinite or NaN.
            RotateSpeed = Mathf.Sqrt(9.8f * Mathf.Tan(θ * Mathf.Deg2Rad) / Mathf.Abs(JinShuSphere.transform.position.x)) * Mathf.Rad2Deg;

            // Dragging hides the turn and time readouts and zeroes the count and both stopwatch
            // hands, so every new radius starts a fresh measurement.
            Text_i.SetActive(false);
            time_text.gameObject.SetActive(false);
            Text_iVR.SetActive(false);
            time_textVR.gameObject.SetActive(false);
            Index = 0;
            TextIndex.text = Lab3D.languagesDic["MCO_UI_SHUJU_021"] + "0";
            TextIndexVR.text = Lab3D.languagesDic["MCO_UI_SHUJU_021"] + "0";
            Instance018.instances._TimeCtrl.IsNeedReset = false;
            Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles = Vector3.zero;
            Instance018.instances._TimeCtrl.SecHand.transform.localEulerAngles = Vector3.zero;

            // The horizontal line is as long as x, and its texture repeats x·100 times, so x = 0.3
            // gives 30 repeats. The vertical line repeats y·100/0.8 times.
            NormalLineDown.transform.localScale = new Vector3(0.1f, 0.1f, JinShuSphere.transform.position.x);
            NormalLineDown.transform.GetComponent<Renderer>().material.SetTextureScale("", new Vector2(1, JinShuSphere.transform.position.x * 100f));
            NormalLine.transform.GetComponent<Renderer>().material.SetTextureScale("", new Vector2(1, UpSphere.transform.position.y * 100f / 0.8f));

            // The radius label sits halfway between the axis and the ball.
            Canvasr.transform.position = new Vector3(JinShuSphere.transform.position.x * 0.5f, Canvasr.transform.position.y, Canvasr.transform.position.z);

            if (Instance018.instances._phy_zenvano_018.gangzhichi1M.GetComponent<BoxCollider>().enabled == false)
            {
                Instance018.instances._phy_zenvano_018.gangzhichi1M.GetComponent<BoxCollider>().enabled = true;
            }

            // The point on the axis at the ball's height; the ray from the ball to it points
            // horizontally inward.
            Vector3 SphereToZero = new Vector3(0, JinShuSphere.transform.position.y, 0);

            SphereToZeroRay = new Ray(JinShuSphere.transform.position, SphereToZero - JinShuSphere.transform.position);

            // Makes F_f's length F_mg's length divided by cosθ, the ratio of string tension to
            // weight in a conical pendulum. F_mg = 100 at θ = 30° gives about 115.5.
            F_f.transform.localScale = new Vector3(F_f.transform.localScale.x, F_mg.transform.localScale.z / Mathf.Cos(θ * Mathf.Deg2Rad), F_f.transform.localScale.z);

            // Moves LineUp inward by F_f·sinθ/2700; with 115.5 and θ = 30° that is about 0.0214.
            LineUp.transform.position = SphereToZeroRay.GetPoint(F_f.transform.localScale.y / 2700f * Mathf.Sin(θ * Mathf.Deg2Rad));

            LineDown.transform.position = LineUp.transform.position;

            LineDown.transform.forward = (LineCylinder.transform.forward);

            LineDown.transform.localScale = new Vector3(1, 1, F_f.transform.localScale.y / 60f);

            // The force label sits further in, at F_f·sinθ/1500, which is about 0.0385 for the
            // same values.
            CanvasFn.position = SphereToZeroRay.GetPoint(F_f.transform.localScale.y / 1500f * Mathf.Sin(θ * Mathf.Deg2Rad));

            // The h label is moved to the side opposite the ball. F_both's length is F_f·sinθ + 1,
            // negated for a negative x, so 115.5 at 30° gives 58.75.
            if (JinShuSphere.transform.position.x >= 0)
            {
                if (Canvash.transform.position.x > 0)
                {
                    Canvash.transform.position = new Vector3(-Canvash.transform.position.x, Canvash.transform.position.y, Canvash.transform.position.z);
                }
                F_both.transform.localScale = new Vector3(100, F_f.transform.localScale.y * Mathf.Sin(θ * Mathf.Deg2Rad) + 1, 50);
            }
            else
            {
                if (Canvash.transform.position.x < 0)
                {
                    Canvash.transform.position = new Vector3(-Canvash.transform.position.x, Canvash.transform.position.y, Canvash.transform.position.z);
                }
                F_both.transform.localScale = new Vector3(100, -F_f.transform.localScale.y * Mathf.Sin(θ * Mathf.Deg2Rad) - 1, 50);
            }

            // All force helpers are hidden while dragging; F_both's state is the one checked.
            if (F_both.gameObject.activeSelf)
            {
                F_both.SetActive(false);
                F_f.SetActive(false);
                F_mg.SetActive(false);
                CanvasFn.gameObject.SetActive(false);
                Mg3DText.SetActive(false);
                gmeCanvasF.SetActive(false);
                LineDown.SetActive(false);
                LineUp.SetActive(false);
            }

            // Picks the ring sprite and ImageScale for the new radius.
            RoundImageCtrl();

            // Indexes RecordIndex − 1, so this path expects RecordIndex to be at least 1.
            Instance018.instances._DataCtrl018.List_TableOne[Instance018.instances._DataCtrl018.RecordIndex - 1].text = string.Empty;
            Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordIndex - 1].text = string.Empty;
            Instance018.instances._DataCtrl018.List_TableFive[Instance018.instances._DataCtrl018.RecordIndex - 1].text = string.Empty;

            // For x > 0, the object is parented to the ball at a fixed offset; otherwise it is
            // detached and given a fixed position.
            if (JinShuSphere.transform.position.x > 0)
            {
                if (gmeCameraJinShuQiu.transform.parent == null)
                {
                    gmeCameraJinShuQiu.transform.SetParent(JinShuSphere.transform);
                    gmeCameraJinShuQiu.transform.localPosition = new Vector3(0, 3.83f, -0.5f);
                }
            }
            else if (gmeCameraJinShuQiu.transform.parent != null)
            {
                gmeCameraJinShuQiu.transform.SetParent(null);
                gmeCameraJinShuQiu.transform.localPosition = new Vector3(0, 0.0871f, -0.01f);
            }
        }

        if (JinShuSphereMove || JinShuSphereRotate)
        {
            // The arc is rebuilt on every step while the ball is dragged or spinning. ResetTime
            // repeats the same steps once.
            ray_0 = new Ray(NormalLine.transform.position, -base.transform.up);
            ray_2 = new Ray(LineCylinder.transform.position, LineCylinder.transform.forward);
            // Points halfway, by angle, between straight down and the string direction. Pos1_θ
            // below uses it as the middle control point of the θ arc, and CanvassAngle.position
            // uses it to place the angle label along the bisector.
            ray1_Direction = Vector3.RotateTowards(-base.transform.up, LineCylinder.transform.forward, Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up) * Mathf.Deg2Rad / 2, 0);
            ray_1 = new Ray(NormalLine.transform.position, ray1_Direction);

            Pos0_θ = ray_0.GetPoint(0.1f);
            Pos1_θ = ray_1.GetPoint(0.13f);
            Pos2_θ = ray_2.GetPoint(0.1f);
            Subline_F();

            if (IsShowHelp)
            {
                CanvassAngle.gameObject.SetActive(true);
            }

            // The angle text is shifted to the ball's side of the vertical line.
            if (JinShuSphereMove)
            {
                if (JinShuSphere.transform.position.x > 0)
                {
                    TextAngle.anchoredPosition = new Vector2(64, -115);
                }
                else
                {
                    TextAngle.anchoredPosition = new Vector2(-11, -115);
                }
            }

            // The angle label sits 0.18 out along the bisector, beyond the arc's middle control
            // point at 0.13.
            CanvassAngle.position = ray_1.GetPoint(0.18f);
        }

        // Runs once per release. booIsFirstFrameUp is set at the end of FixedUpdate while the
        // button is held and is cleared here.
        if (Lab3D.mouseState == 0 && booIsFirstFrameUp)
        {
            // Release ends the drag and the ruler move before any snapping.
            booIsFirstFrameUp = false;
            JinShuSphereMove = false;
            RuleMove = false;

            // Refreshes the ring scale on release when the ball is not spinning and the ring lies
            // at z = 0.
            if (JinShuSphereRotate == false && CopyImage.transform.position.z == 0)
            {
                CopyImage.transform.localScale = new Vector3(JinShuSphere.transform.position.x / ImageScale, JinShuSphere.transform.position.x / ImageScale, 1);
            }

            // Snaps the ruler to the nearest reference on release. In the z > 180 pose, within 0.1
            // of the axis it goes to 0.009, its lower x bound in that pose. For a ball at −0.3
            // with the ruler at −0.25, it snaps to −0.2975.
            if (gangzhichi1M.transform.localEulerAngles.z > 180)
            {
                if (Mathf.Abs(gangzhichi1M.transform.position.x) <= 0.1)
                {
                    gangzhichi1M.transform.position = new Vector3(0.009f, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
                }
            }
            else if (JinShuSphere.transform.position.x > 0)
            {
                if (Mathf.Abs(gangzhichi1M.transform.position.x) <= 0.1)
                {
                    gangzhichi1M.transform.position = new Vector3(0.0025f, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
                }
            }
            else if (Mathf.Abs(gangzhichi1M.transform.position.x - JinShuSphere.transform.position.x) <= 0.1)
            {
                gangzhichi1M.transform.position = new Vector3(JinShuSphere.transform.position.x + 0.0025f, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
            }
        }

        // Arms the edge flags for the next press or release. Steps that returned early above skip
        // this.
        if (Lab3D.mouseState == 0)
        {
            if (booIsFirstFrameDown == false)
            {
                booIsFirstFrameDown = true;
            }
        }
        else
        {
            if (booIsFirstFrameUp == false)
            {
                booIsFirstFrameUp = true;
            }
        }
    }
    /// <summary>
    /// Samples the quadratic Bézier at t = i/LineSize for i = 0..LineSize into AngleLineθ, so
    /// LineSize 20 steps t by 0.05 from Pos0_θ to Pos2_θ.
    /// </summary>
    void Subline_F()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = (float)i / LineSize;
            Vector3 point = CalculateQuadraticBezierPoint(t, Pos0_θ, Pos1_θ, Pos2_θ);
            AngleLineθ.SetPosition(i, point);
        }
    }
    Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        //B(t)=sum P k Bernstein(k,n) 0<=k<=n,t∈[0,1]
        //B(t)=P0 * (1-t)^2+ 2P1*t*(1-t)+P2*T^2

        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;

        // At t = 0.5 this gives 0.25·p0 + 0.5·p1 + 0.25·p2. The curve ends at p0 and p2 and bends
        // toward p1 without passing through it.
        Vector3 point = uu * p0;
        point += 2 * u * t * p1;
        point += tt * p2;
        return point;
    }
    #region Button点击事件
    /// <summary>
    /// The button text serves as state. While it shows the MCO_UI_SHUJU_002 label, the button
    /// toggles the stopwatch; otherwise it asks SphereTriggerCtrl to end the spin, which restores
    /// that label.
    /// </summary>
    public void EndRotateBtn()
    {
        if (EndRotataBtnText.text == Lab3D.languagesDic["MCO_UI_SHUJU_002"])
        {
            Instance018.instances._TimeCtrl.MianBiaoStartAndEnd();
        }
        else
        {
            IsEndRotate = true;
            if (JinShuSphereRotate)
            {
                Instance018.instances._TimeCtrl.IsNeedReset = true;
            }
        }
    }
    /// <summary>
    /// Returns the scene to a measurable state: readouts cleared, helper arrows hidden, ball
    /// stopped and, if it was rotated, back at its start, then the arc and the current row rebuilt.
    /// </summary>
    public void ResetTime()
    {
        Text_i.SetActive(false);
        TextIndex.text = Lab3D.languagesDic["MCO_UI_SHUJU_021"] + "0";
        time_text.text = string.Empty;
        Text_iVR.SetActive(false);
        TextIndexVR.text = Lab3D.languagesDic["MCO_UI_SHUJU_021"] + "0";
        time_textVR.text = string.Empty;
        Index = 0;

        // Passing true hides the helper arrows, and only while help is on.
        StartRotation(true);
        (AngleLineθ).gameObject.SetActive(true);
        gangzhichi1M.GetComponent<BoxCollider>().enabled = true;

        // A ball that was dragged but never rotated keeps its dragged position.
        if (JinShuSphere.transform.localEulerAngles != Vector3.zero)
        {
            JinShuSphere.transform.localEulerAngles = Vector3.zero;
            JinShuSphere.transform.position = SphereStartPos;
        }
        JinShuSphereRotate = false;

        // The ring fill is cleared only when the current data was not recorded and RecordIndex is
        // past RecordDataIndex.
        if (Instance018.instances._DataCtrl018.IsRecordData == false && Instance018.instances._DataCtrl018.RecordIndex > Instance018.instances._DataCtrl018.RecordDataIndex)
        {
            CopyImage.fillAmount = 0;
        }
        Instance018.instances._DataCtrl018.IsRecordData = false;

        // Recomputes the string direction because the FixedUpdate arc block runs only while the
        // ball is dragged or spinning.
        LineCylinder.transform.forward = JinShuSphere.transform.position - UpSphere.transform.position;
        JinShuSphere.tag = "Untagged";
        Lab3D.UpdatePlayerAndPlayerControl();

        // Same arc construction as in FixedUpdate, so the arc matches the ball's reset position.
        ray_0 = new Ray(NormalLine.transform.position, -base.transform.up);
        ray_2 = new Ray(LineCylinder.transform.position, LineCylinder.transform.forward);
        ray1_Direction = Vector3.RotateTowards(-base.transform.up, LineCylinder.transform.forward, Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up) * Mathf.Deg2Rad / 2, 0);
        ray_1 = new Ray(NormalLine.transform.position, ray1_Direction);
        Pos0_θ = ray_0.GetPoint(0.1f);
        Pos1_θ = ray_1.GetPoint(0.13f);
        Pos2_θ = ray_2.GetPoint(0.1f);
        Subline_F();

        (CanvassAngle).position = ray_1.GetPoint(0.18f);
        if (IsShowHelp)
        {
            (CanvassAngle).gameObject.SetActive(true);
        }
        if (JinShuSphere.transform.position.x > 0)
        {
            TextAngle.anchoredPosition = new Vector2(64, -115);
        }
        else
        {
            TextAngle.anchoredPosition = new Vector2(-11, -115);
        }

        // Unlike the drag path, this adds no row, so RecordIndex must already be a valid row here.
        Instance018.instances._DataCtrl018.List_TableOne[Instance018.instances._DataCtrl018.RecordIndex].text = string.Empty;
        Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordIndex].text = string.Empty;
        Instance018.instances._DataCtrl018.List_TableFive[Instance018.instances._DataCtrl018.RecordIndex].text = string.Empty;
    }
    /// <summary>
    /// True hides the force helpers and false shows them. With help off it returns at once and
    /// leaves them as they are.
    /// </summary>
    public void StartRotation(bool bo)
    {
        if (!IsShowHelp)
        {
            return;
        }
        F_both.SetActive(!bo);
        F_f.SetActive(!bo);
        F_mg.SetActive(!bo);
        Mg3DText.SetActive(!bo);
        gmeCanvasF.SetActive(!bo);
        UpGameObj.SetActive(!bo);
        DownGameObj.SetActive(!bo);
        LineUp.SetActive(!bo);
        LineDown.SetActive(!bo);
        CanvasFn.gameObject.SetActive(!bo);
    }
    public void Show()
    {
        // Toggles on the button's current text. Text that matches neither label makes the call do
        // nothing.
        if (ShowBtnText.text == Lab3D.languagesDic["F_UI_GameXiao_08"])
        {
            h_textdata.gameObject.SetActive(false);
            r_textdata.gameObject.SetActive(false);
            angle_textdata.gameObject.SetActive(false);
            F_both.SetActive(false);
            F_f.SetActive(false);
            Mg3DText.SetActive(false);
            F_mg.SetActive(false);
            gmeCanvasF.SetActive(false);
            LineUp.SetActive(false);
            LineDown.SetActive(false);
            CanvasFn.gameObject.SetActive(false);

            IsShowHelp = false;
            ShowBtnText.text = Lab3D.languagesDic["MCO_UI_MIS_009"];
            ShowBtnTextVR.text = Lab3D.languagesDic["MCO_UI_MIS_009"];
        }
        else if (ShowBtnText.text == Lab3D.languagesDic["MCO_UI_MIS_009"])
        {
            // Force arrows come back only for a ball that has been rotated, and the label parents
            // only when x is not 0.
            if (JinShuSphere.transform.localEulerAngles != Vector3.zero)
            {
                F_both.SetActive(true);
                F_f.SetActive(true);
                Mg3DText.SetActive(true);
                F_mg.SetActive(true);
                gmeCanvasF.SetActive(true);
                LineUp.SetActive(true);
                LineDown.SetActive(true);
                CanvasFn.gameObject.SetActive(true);
            }

            h_textdata.gameObject.SetActive(true);
            r_textdata.gameObject.SetActive(true);
            angle_textdata.gameObject.SetActive(true);

            if (JinShuSphere.transform.position.x != 0)
            {
                (h_textdata.transform.parent).gameObject.SetActive(true);
                (r_textdata.transform.parent).gameObject.SetActive(true);
                (angle_textdata.transform.parent).gameObject.SetActive(true);
            }

            IsShowHelp = true;
            ShowBtnText.text = Lab3D.languagesDic["F_UI_GameXiao_08"];
            ShowBtnTextVR.text = Lab3D.languagesDic["F_UI_GameXiao_08"];
        }
    }
    #endregion

    /// <summary>
    /// 显示图片计算角度
    /// </summary>
    public void RoundImageCtrl()
    {
        // Picks a sprite by |x| in bands of 0.1: |x| = 0.35 selects ImageRound4 with ImageScale
        // 0.4, and exactly 0.4 falls in the same band. Above 0.5 no band matches, so the previous
        // sprite and scale remain.
        if (Mathf.Abs(JinShuSphere.transform.position.x) <= 0.5 && Mathf.Abs(JinShuSphere.transform.position.x) > 0.4)
        {
            CopyImage.sprite = ImageRound5;
            ImageScale = 0.5f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) <= 0.4 && Mathf.Abs(JinShuSphere.transform.position.x) > 0.3)
        {
            CopyImage.sprite = ImageRound4;
            ImageScale = 0.4f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) <= 0.3 && Mathf.Abs(JinShuSphere.transform.position.x) > 0.2)
        {
            CopyImage.sprite = ImageRound3;
            ImageScale = 0.3f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) <= 0.2 && Mathf.Abs(JinShuSphere.transform.position.x) > 0.1)
        {
            CopyImage.sprite = ImageRound2;
            ImageScale = 0.2f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) <= 0.1)
        {
            CopyImage.sprite = ImageRound1;
            ImageScale = 0.1f;
        }
    }
    /// <summary>
    /// 触发区域 判断处于哪个状态
    /// </summary>
    public void SphereTriggerCtrl()
    {
        // Adds one turn only when the ball has passed through the armed quarter since the last
        // count.
        if (IndexCanAdd)
        {
            Index++;
            TextIndex.text = Lab3D.languagesDic["MCO_UI_SHUJU_021"] + Index.ToString();
            TextIndexVR.text = Lab3D.languagesDic["MCO_UI_SHUJU_021"] + Index.ToString();

            IndexCanAdd = false;
        }

        // Ending the spin completes the ring, zeroes the rotation and snaps the ball to
        // ±RecordImageRoundR on its own side; at x = 0 the position stays.
        if (IsEndRotate)
        {
            IsCopyImage = true;
            JinShuSphereRotate = false;

            if (CopyImage.fillAmount != 1)
            {
                CopyImage.fillAmount = 1;
            }
            JinShuSphere.transform.localEulerAngles = Vector3.zero;

            if (JinShuSphere.transform.position.x > 0)
            {
                JinShuSphere.transform.position = new Vector3(Instance018.instances.RecordImageRoundR, JinShuSphere.transform.position.y, 0);
            }
            if (JinShuSphere.transform.position.x < 0)
            {
                JinShuSphere.transform.position = new Vector3(-Instance018.instances.RecordImageRoundR, JinShuSphere.transform.position.y, 0);
            }

            Instance018.instances._TimeCtrl.IsMiaoBiaoOpen = false;

            time_text.text = Lab3D.languagesDic["F_UI_MIS_025"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("") + "";
            time_textVR.text = Lab3D.languagesDic["F_UI_MIS_025"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("") + "";

            // 6.28·√(0.8·cosθ/9.8). At θ = 30° this is 6.28·√(0.0707) ≈ 1.670, so
            // RecordImageRoundT below becomes about 1.650.
            T = float.Parse((6.28f * Mathf.Sqrt(0.8f * Mathf.Cos(θ * Mathf.Deg2Rad) / 9.8f)).ToString(""));
            // The values go through ToString and float.Parse, which both use the current culture.
            Instance018.instances.RecordImageRoundH = float.Parse((UpSphere.transform.position.y - 0.01f).ToString(""));
            Instance018.instances.RecordImageRoundTime = float.Parse((Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString(""));
            Instance018.instances.RecordImageRoundIndex = Index;
            Instance018.instances.RecordImageRoundAngle = θ;
            // The table stores the period 0.02 lower than the value of T computed above.
            Instance018.instances.RecordImageRoundT = T - 0.02f;

            StartRotation(true);

            // Needs F_f to have at least two children; the second one's local y rotation is reset
            // to 0.
            Transform arrow = F_f.transform.GetChild(1).transform;
            arrow.localEulerAngles = new Vector3(arrow.localEulerAngles.x, 0, arrow.localEulerAngles.z);

            // The fourth step hint appears once, and only after the fourth-step flag has been set.
            if (Instance018.instances.BuZhouFive == false && Instance018.instances.BuZhouFour)
            {
                BuZhouSi();
                Instance018.instances.BuZhouFive = true;
            }

            // Frees the ruler and the ball for the next measurement and refreshes the player
            // controls.
            gangzhichi1M.GetComponent<BoxCollider>().enabled = true;
            JinShuSphere.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();

            // Restoring this label makes the next EndRotateBtn press toggle the stopwatch.
            EndRotataBtnText.text = Lab3D.languagesDic["MCO_UI_SHUJU_002"];
            EndRotataBtnTextVR.text = Lab3D.languagesDic["MCO_UI_SHUJU_002"];
        }
    }

    private IEnumerator LateSetFalse()
    {
        // Waits 0.2 s of scaled time. Each call has its own timer, and a timer still pending
        // closes the panel even if it was reopened meanwhile.
        yield return new WaitForSeconds(0.2f);
        CanvasRule.SetActive(false);
    }

#region 步骤提示
    /// <summary>
    /// 转动球显示角度
    /// </summary>
    private static void BuZhouYi()
    {
        // Each step hint passes a pair of language keys to TiShiCtrl.instance.BuZhouMess. The
        // messages below pass one key and a display time in seconds to TiShiMess.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["MCO_UI_07_001"], Lab3D.languagesDic["MCO_UI_07_002"]);
    }
    /// <summary>
    /// 转动尺子椅测量
    /// </summary>
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["MCO_UI_07_003"], Lab3D.languagesDic["MCO_UI_07_004"]);
    }
    /// <summary>
    /// 转动球获得小方块固定转动速度，点击计时开始记时
    /// </summary>
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["MCO_UI_07_005"], Lab3D.languagesDic["MCO_UI_07_006"]);
    }
    /// <summary>
    /// 点击计算各种物理量
    /// </summary>
    private static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["MCO_UI_07_007"], Lab3D.languagesDic["MCO_UI_07_008"]);
    }

    public static void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["MCO_UI_07_009"], Lab3D.languagesDic["MCO_UI_07_010"]);
    }
    public static void TiShiBuWeiZhengShuQuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_GameXiao_35"], 3.0f);
    }
    private static void TiShiZhengZaiYunDong()
    {
        // Shown for 5 s when the ruler is clicked while the ball spins.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_GameXiao_36"], 5.0f);
    }
    public static void TiShiYunDongShiBuNengJiLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_GameXiao_37"], 3.0f);
    }
    public static void TiShiShuRuWeiZhiCuoWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_GameXiao_11"], 3.0f);
    }
    public static void TiShiBanJingGuoXiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_GameXiao_38"], 5.0f);
    }
    public static void TiShiMiaoBiaoFuWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_PD_TiShi_06"], 4.0f);
    }
    public static void TiShiYiKaiZhiChi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["F_UI_GameXiao_39"], 5.0f);
    }

    #endregion

    private void OnDestroy()
    {
        // Restores the 0.02 s step, Unity's default, so later scenes do not keep this scene's 0.01
        // s rate.
        Time.fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// 复制Image
    /// </summary>
    public void CopyImageMethord()
    {
        // Clones ImageRound, gives the clone the same position and scale, parents it under
        // CanvasDrawLineParent, and adds it to ListImage. The clone becomes CopyImage, so later
        // fill and scale changes go to it.
        JinShuSphere.transform.localEulerAngles = Vector3.zero;

        CopyImage = Instantiate(ImageRound);

        CopyImage.transform.position = ImageRound.transform.position;

        CopyImage.transform.parent = CanvasDrawLineParent;

        CopyImage.transform.localEulerAngles = Vector3.zero;

        CopyImage.transform.localScale = ImageRound.transform.localScale;

        Instance018.instances.ListImage.Add(CopyImage);
        // Cleared so that each completed ring is copied once.
        IsCopyImage = false;
    }

    //恢复尺子 角度
    public void RotateRule()
    {
        // Switches the ruler between its two poses and moves the TCControler drag bounds with it.
        // The (0, 180, 0) pose allows x from −1 to 1.4; the (0, 90, 270) pose allows x from 0.009
        // to 1.4 and y from 0.0128 to 1.
        if (gangzhichi1M.transform.localEulerAngles.z > 180)
        {
            gangzhichi1M.transform.localEulerAngles = new Vector3(0, 180, 0);

            gangzhichi1M.transform.position = new Vector3(gangzhichi1M.transform.position.x, 0.01f, -0.01f);

            gangzhichi1M.GetComponent<TCControler>().min = new Vector3(-1f, 0.01f, -0.01f);

            gangzhichi1M.GetComponent<TCControler>().max = new Vector3(1.4f, 0.01f, -0.01f);

            // Refresh is called after the new bounds are set.
            gangzhichi1M.GetComponent<TCControler>().Refresh();

            CanvasRule.transform.position = new Vector3(CanvasRule.transform.position.x, CanvasRule.transform.position.y + 0.06f, 0);

            CanvasRule.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            gangzhichi1M.transform.localEulerAngles = new Vector3(0, 90, 270);

            gangzhichi1M.transform.position = new Vector3(gangzhichi1M.transform.position.x, 0.0128f, 0);

            gangzhichi1M.GetComponent<TCControler>().min = new Vector3(0.009f, 0.0128f, 0);

            gangzhichi1M.GetComponent<TCControler>().max = new Vector3(1.4f, 1f, 0);

            gangzhichi1M.GetComponent<TCControler>().Refresh();

            CanvasRule.transform.position = new Vector3(gangzhichi1M.transform.position.x + 0.07f, CanvasRule.transform.position.y, 0);

            CanvasRule.transform.localEulerAngles = new Vector3(90, 270, 0);
        }

        CanvasRule.SetActive(false);

        // The texture follows the new pose: (0, 90, 270) reads z = 270 and gets TextureH, and (0,
        // 180, 0) gets TextureR.
        if (gangzhichi1M.transform.localEulerAngles.z > 180)
        {
            RawImage.texture = TextureH;
            RawImageVR.texture = TextureH;
        }
        else
        {
            RawImage.texture = TextureR;
            RawImageVR.texture = TextureR;
        }
    }
}
