using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hangs two spheres from two cylinders. While either drag handle is being moved, physics is
/// paused. The start buttons turn gravity back on. Every frame it also adds up recording time and
/// switches the canvas between screen and VR layouts.
/// </summary>
public class phy_zenvano_076 : MonoBehaviour
{
    /// <summary>
    /// Each drag frame these cylinders are turned to point from their handles. StartBtn will not
    /// release while either one has a local Z angle of exactly zero.
    /// </summary>
    public GameObject LineCylinderOne;
    public GameObject LineCylinderTwo;
    /// <summary>
    /// Start fetches the Rigidbodies of these spheres. Their useGravity flags also act as the
    /// released state that the single-ball buttons and Update test.
    /// </summary>
    public GameObject JinShuSphereOne;
    public GameObject JinShuSphereTwo;
    /// <summary>
    /// These are drag handles. While one sits on the layer named Has Move Model, the other copies
    /// its X and Y but keeps its own Z.
    /// </summary>
    public GameObject JinShuSphereOneLook;
    public GameObject JinShuSphereTwoLook;

    float PerAngle;
    /// <summary>
    /// Set when any start button lets go. Cleared when a drag begins or ReleaseBtn resets. StartBtn
    /// only releases while it is false.
    /// </summary>
    bool ReleaseJinShuSphere;

    public Rigidbody JinShuSphereOneRigid;
    public Rigidbody JinShuSphereTwoRigid;
    float RecordReleaseSphereOneZ;


    /// <summary>
    /// Seconds added from Time.deltaTime while IsRecordTB is on. ClearTB sets it back to zero.
    /// </summary>
    public float DataTime;
    int DataNum;
    /// <summary>
    /// Each release sets labObjCurve.iRecordState on this panel to 1. ClearTB calls the panel's
    /// clear handler.
    /// </summary>
    public _PanelCurveObject_S panelSetting;
    public bool IsRecordTB;
    public Text RecordBtnText;

    /// <summary>
    /// Found by the name WorldCanvas in Start. Its two raycasters are cached because the VR branch
    /// of Update switches their enabled flags.
    /// </summary>
    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

    /// <summary>
    /// Shown or hidden as a group. Only PanelSizeControl1's activeSelf is checked before all eight
    /// are switched.
    /// </summary>
    public GameObject PanelSizeControl1, PanelSizeControl2, PanelSizeControl3, PanelSizeControl4, PanelSizeControl5, PanelSizeControl6, PanelSizeControl7, PanelSizeControl8;

    /// <summary>
    /// Set on every frame with mouse state 1. The first frame with state 0 after a drag then runs
    /// the snap-back exactly once.
    /// </summary>
    bool IsFirstFrameUp;
    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    /// <summary>
    /// Becomes true on the first drag or start button press. CheckIsStart is only called while it
    /// is false.
    /// </summary>
    public bool IsStart;
    /// <summary>
    /// Camera values are stored before iniTCamrea is called. The Rigidbodies are cached here so
    /// later calls can use them. The first step hint is shown last.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.048f, 0.8f, -1.38f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.048f, 0.5f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(0.31372549f, 0.31372549f, 0.31372549f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_076";
        Lab3D.currentSceneTitleName = "PhysicsExperiment";
        Lab3D.currentSceneNotesName = "mlclbl";

        //场景名称
        Lab3D.titleNamePY = "bohrmolarContourMeasurement";
        JinShuSphereOneRigid = JinShuSphereOne.GetComponent<Rigidbody>();
        JinShuSphereTwoRigid = JinShuSphereTwo.GetComponent<Rigidbody>();
        BuZhouYi();
        CanvasTB = GameObject.Find("WorldCanvas").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
        // Taken from this same GameObject. CheckIsStart disables it and resets the objects it
        // moves.
        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();
    }

    void Update()
    {
        // Mouse state 1 counts as a drag. The two blocks below mirror each other, one for each
        // handle.
        if (Lab3D.mouseState == 1)
        {
            if (JinShuSphereOneLook.layer == LayerMask.NameToLayer("Has Move Model"))
            {
                if (!IsStart)
                {
                    CheckIsStart();
                }
                // On the first drag frame after a release, gravity and spin are stopped and both
                // handles are snapped onto the spheres, so the drag starts from where the balls
                // hang.
                if (JinShuSphereOneRigid.useGravity || JinShuSphereTwoRigid.useGravity)
                {
                    JinShuSphereOneRigid.useGravity = false;
                    JinShuSphereTwoRigid.useGravity = false;
                    JinShuSphereOneRigid.freezeRotation = true;
                    JinShuSphereTwoRigid.freezeRotation = true;
                    LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = true;
                    LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = true;
                    JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
                    JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
                    ReleaseJinShuSphere = false;
                }
                // Example: handle one is at (0.1, 0.6, -0.05) and handle two is at (0, 0.5, 0.05).
                // Handle two becomes (0.1, 0.6, 0.05), so both balls get the same pull.
                JinShuSphereTwoLook.transform.position = new Vector3(JinShuSphereOneLook.transform.position.x, JinShuSphereOneLook.transform.position.y, JinShuSphereTwoLook.transform.position.z);
                // Setting up to the vector from the handle to the cylinder's position tilts each
                // cylinder along the line between its handle and its pivot.
                LineCylinderOne.transform.up = LineCylinderOne.transform.position - JinShuSphereOneLook.transform.position;
                LineCylinderTwo.transform.up = LineCylinderTwo.transform.position - JinShuSphereTwoLook.transform.position;
            }
            // If both handles are on the drag layer, this block runs after the first one, and
            // handle one ends up copying handle two.
            if (JinShuSphereTwoLook.layer == LayerMask.NameToLayer("Has Move Model"))
            {
                if (!IsStart)
                {
                    CheckIsStart();
                }
                if (JinShuSphereOneRigid.useGravity || JinShuSphereTwoRigid.useGravity)
                {
                    JinShuSphereOneRigid.useGravity = false;
                    JinShuSphereTwoRigid.useGravity = false;
                    JinShuSphereOneRigid.freezeRotation = true;
                    JinShuSphereTwoRigid.freezeRotation = true;
                    LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = true;
                    LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = true;
                    JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
                    JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
                    ReleaseJinShuSphere = false;
                }
                JinShuSphereOneLook.transform.position = new Vector3(JinShuSphereTwoLook.transform.position.x, JinShuSphereTwoLook.transform.position.y, JinShuSphereOneLook.transform.position.z);
                LineCylinderOne.transform.up = LineCylinderOne.transform.position - JinShuSphereOneLook.transform.position;
                LineCylinderTwo.transform.up = LineCylinderTwo.transform.position - JinShuSphereTwoLook.transform.position;
            }
            IsFirstFrameUp = true;
        }
        else if (Lab3D.mouseState == 0)
        {
            // Runs only on the first state-0 frame after a drag. The handles go back onto the
            // spheres and move to the No Check layer, so the copy logic above stops until a handle
            // is back on Has Move Model.
            if (IsFirstFrameUp)
            {
                IsFirstFrameUp = false;
                JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
                JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
                JinShuSphereOneLook.layer = LayerMask.NameToLayer("No Check");
                JinShuSphereTwoLook.layer = LayerMask.NameToLayer("No Check");
            }
        }

        // Only elapsed time is added up here; nothing else is counted.
        if (IsRecordTB)
        {
            DataTime += Time.deltaTime;
        }

        // When IsChange is true, the canvas goes to world space at scale 0.0035 in front of the
        // setup and uses the world raycaster; otherwise the graphic raycaster is used. The panels
        // are only switched when the first panel's state disagrees, so this is not repeated every
        // frame.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                CanvasTB.renderMode = RenderMode.WorldSpace;
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
                CanvasTB.transform.position = new Vector3(0f, 0.781f, 0.584f);
                CanvasTB_GraphicRaycaster.enabled = false;
                CanvasTB_WorldCanvasRaycast.enabled = true;
                if (PanelSizeControl1.activeSelf)
                {
                    PanelSizeControl1.SetActive(false);
                    PanelSizeControl2.SetActive(false);
                    PanelSizeControl3.SetActive(false);
                    PanelSizeControl4.SetActive(false);
                    PanelSizeControl5.SetActive(false);
                    PanelSizeControl6.SetActive(false);
                    PanelSizeControl7.SetActive(false);
                    PanelSizeControl8.SetActive(false);
                }
            }
            else
            {
                CanvasTB_GraphicRaycaster.enabled = true;
                CanvasTB_WorldCanvasRaycast.enabled = false;
                if (!PanelSizeControl1.activeSelf)
                {
                    PanelSizeControl1.SetActive(true);
                    PanelSizeControl2.SetActive(true);
                    PanelSizeControl3.SetActive(true);
                    PanelSizeControl4.SetActive(true);
                    PanelSizeControl5.SetActive(true);
                    PanelSizeControl6.SetActive(true);
                    PanelSizeControl7.SetActive(true);
                    PanelSizeControl8.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Releases both balls together. Both cylinders must have a nonzero local Z angle, and because
    /// the test is an exact float compare, any tilt at all passes. ReleaseJinShuSphere stops a
    /// second release.
    /// </summary>
    public void StartBtn()
    {
        Vector3 Eulera = LineCylinderOne.transform.localEulerAngles;
        if (Eulera.z == 0)
        {
            return;
        }
        Vector3 Eulerb = LineCylinderTwo.transform.localEulerAngles;
        if (Eulerb.z == 0)
        {
            return;
        }
        if (!IsStart)
        {
            CheckIsStart();
        }
        if (!ReleaseJinShuSphere)
        {
            // Unfreezing rotation and turning on gravity hands the spheres and cylinders back to
            // the physics engine. The curve is then set to record, and the next step hint is
            // shown.
            JinShuSphereOneRigid.freezeRotation = false;
            JinShuSphereTwoRigid.freezeRotation = false;
            LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = false;
            LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = false;
            JinShuSphereOneRigid.useGravity = true;
            JinShuSphereTwoRigid.useGravity = true;
            ReleaseJinShuSphere = true;
            panelSetting.labObjCurve.iRecordState = 1;
            BuZhouEr();
        }
    }

    /// <summary>
    /// Only this ball's cylinder is checked, and this sphere's useGravity is the guard. The ball
    /// can be let go once, until a drag or ReleaseBtn turns gravity off again. It also sets
    /// ReleaseJinShuSphere, so a later StartBtn does nothing. No step hint is shown.
    /// </summary>
    public void StartBtnOne()
    {
        Vector3 Eulera = LineCylinderOne.transform.localEulerAngles;
        if (Eulera.z == 0)
        {
            return;
        }
        if (!IsStart)
        {
            CheckIsStart();
        }
        if (!JinShuSphereOneRigid.useGravity)
        {
            JinShuSphereOneRigid.freezeRotation = false;
            LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = false;
            JinShuSphereOneRigid.useGravity = true;
            ReleaseJinShuSphere = true;
            panelSetting.labObjCurve.iRecordState = 1;
        }
    }

    /// <summary>
    /// Mirror of StartBtnOne for the second cylinder and sphere.
    /// </summary>
    public void StartBtnTwo()
    {
        Vector3 Eulera = LineCylinderTwo.transform.localEulerAngles;
        if (Eulera.z == 0)
        {
            return;
        }
        if (!IsStart)
        {
            CheckIsStart();
        }
        if (!JinShuSphereTwoRigid.useGravity)
        {
            JinShuSphereTwoRigid.freezeRotation = false;
            LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = false;
            JinShuSphereTwoRigid.useGravity = true;
            ReleaseJinShuSphere = true;
            panelSetting.labObjCurve.iRecordState = 1;
        }

    }
    /// <summary>
    /// Snaps the handles to the spheres, freezes rotation and zeroes the local Euler angles of the
    /// spheres and cylinders. With those angles at zero, every start button returns early until a
    /// new drag tilts the cylinders. Turning gravity off keeps the balls where they are.
    /// </summary>
    public void ReleaseBtn()
    {
        ReleaseJinShuSphere = false;
        JinShuSphereOneLook.transform.position = JinShuSphereOne.transform.position;
        JinShuSphereTwoLook.transform.position = JinShuSphereTwo.transform.position;
        LineCylinderOne.GetComponent<Rigidbody>().freezeRotation = true;
        LineCylinderTwo.GetComponent<Rigidbody>().freezeRotation = true;
        JinShuSphereOneRigid.freezeRotation = true;
        JinShuSphereTwoRigid.freezeRotation = true;
        JinShuSphereOne.transform.localEulerAngles = Vector3.zero;
        JinShuSphereTwo.transform.localEulerAngles = Vector3.zero;
        LineCylinderOne.transform.localEulerAngles = Vector3.zero;
        LineCylinderTwo.transform.localEulerAngles = Vector3.zero;
        JinShuSphereOneRigid.useGravity = false;
        JinShuSphereTwoRigid.useGravity = false;
    }

    /// <summary>
    /// Flips recording on or off. The label swaps between two language entries to match the new
    /// state.
    /// </summary>
    public void RecordBtn()
    {
        if (IsRecordTB)
        {
            IsRecordTB = false;
            RecordBtnText.text = Lab3D.languagesDic["shiyanshuju"];
        }
        else
        {
            IsRecordTB = true;
            RecordBtnText.text = Lab3D.languagesDic["wenzi_shiyanshuju"];
        }
    }

    /// <summary>
    /// Zeroes the timer, clears the curve panel and stops recording, putting the label back to the
    /// recording-off text.
    /// </summary>
    public void ClearTB()
    {
        DataTime = 0;
        panelSetting.OnButtonClearClick();
        IsRecordTB = false;
        RecordBtnText.text = Lab3D.languagesDic["shiyanshuju"];
    }

    /// <summary>
    /// Called only while IsStart is false. It disables the VR move component. If that component's
    /// first object is still tagged moveModel, every object is retagged inMove and put back at its
    /// stored position and rotation, and each moveCp is snapped onto its moveFollow. The player is
    /// then refreshed.
    /// </summary>
    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;
        // Only the first object's tag is tested for the whole array. Reading index 0 requires
        // moveObjs to have at least one entry.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "moveModel")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "inMove";
                // resetPosList and resetRotList are read in step with moveObjs, and moveFollow in
                // step with moveCp, so each must be at least as long as the array it follows.
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    /// <summary>
    /// Labels filled by ChangeLanguage. Most come in pairs, a screen copy and a VR copy.
    /// </summary>
    public Text restartText, vrrestartText, tuTitle, tudeleteTx, releaseTongBtnTx, vrreleaseTongBtnTx, release1BtnTx, vrrelease1BtnTx, release2BtnTx, vrrelease2BtnTx, resetBtnTx, vrresetBtnTx;
    public TextMesh ball1Tx, ball2Tx;
    public RectTransform tuXiang;
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Chained assignment writes the same dictionary entry to both the screen and the VR label.
        releaseTongBtnTx.text= vrreleaseTongBtnTx.text = Lab3D.languagesDic["Fangshoushuaiqiu"];
        release1BtnTx.text = vrrelease1BtnTx.text = Lab3D.languagesDic["Fangcalingpoqiu"];
        release2BtnTx.text = vrrelease2BtnTx.text = Lab3D.languagesDic["Fangzhigangqiu"];
        resetBtnTx.text = vrresetBtnTx.text = Lab3D.languagesDic["Chongzhishiyan"];
        tuTitle.text = Lab3D.languagesDic["shiyanjingguo"];
        tudeleteTx.text = Lab3D.languagesDic["Shanchushiyanjingguo"];
        RecordBtnText.text = Lab3D.languagesDic["shiyanshuju"];
        restartText.text = vrrestartText.text = Lab3D.languagesDic["BuzhouResetTitle"];
        ball1Tx.text = Lab3D.languagesDic["ball1"];
        ball2Tx.text = Lab3D.languagesDic["ball2"];
    }

    /// <summary>
    /// 显示放手步骤提示语
    /// </summary>
    private static void BuZhouYi()
    {
        // Both step helpers pass the same first key and differ only in the message key. This one
        // runs from Start, and BuZhouEr runs after a joint release.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["cuowu"], Lab3D.languagesDic["Fangshouchuzhunbei"]);

    }

    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["cuowu"], Lab3D.languagesDic["Lakai"]);

    }
}
