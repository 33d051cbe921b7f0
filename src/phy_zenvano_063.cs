/*
 * Runs a staged, drag-driven scene in which go_DiGuan, go_NieZi carrying go_GaiBoPian, and
 * go_ZaiBoPian are moved in a fixed order, then a focusing animation, then a screen where
 * particles seen by an offscreen camera can be picked for trajectory recording. Start builds the
 * UI state, spawns both particle sets with coroutines and posts step 1. Each frame, Update first
 * syncs the raycaster mode with CameraMain_S and then runs the three drag checks, the pointer
 * raycast onto collider_Computer and the click/pan handler, in that order. The done_ flags form a
 * chain: each check returns early until the previous stage's flag is set, and each stage finishes
 * through an Invoke or coroutine callback that sets its flag and posts the next step's guidance.
 * An object counts as grabbed while Lab3D.mouseState is 1 and its layer is 8; on release the layer
 * is reset to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene controller; a single instance is published through the static field when Start runs.
/// </summary>
public class phy_zenvano_063 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is only usable after this component has started.
    /// </summary>
    public static phy_zenvano_063 instance;
    /// <summary>
    /// Both restart buttons are found by the name btn_Confirm under the two canvases in Start and
    /// wired to RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;

    /// <summary>
    /// Set by the StartStepN methods to the stage whose guidance text is currently posted.
    /// </summary>
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
    }
    Step step;


    [Header("GameObjects")]
    public Transform go_DiGuan;
    public Transform go_GaiBoPian;
    public Transform go_ZaiBoPian;
    public Transform go_NieZi;
    public Transform go_ZaiWuTai;
    public Transform go_Computer;
    public Transform go_XianWeiJing;
    public Transform go_ShiJiPing;
    public Transform trigger_ShiJiPing_Up;
    public Transform trigger_ZaiBoPian_Up;
    public SplinePathMeshBuilder script_Line;
    /// <summary>
    /// Each isMoving_ flag turns true on the first frame its object is grabbed and false on the
    /// release frame, which is the frame that runs the drop logic.
    /// </summary>
    bool isMoving_DiGuan;
    bool isMoving_ZaiBoPian;
    bool isMoving_NieZi;

    [Header("Canvas_XianWeiJing")]
    public Canvas canvas_XianWeiJing;
    public RawImage image;
    public Transform collider_Computer;
    public Transform go_Sprite;

    [Header("Outside")]
    public Camera camera_XianWeiJing;
    /// <summary>
    /// start_Camera and start_HitPos are snapshots taken at press time; the drag pan measures
    /// pointer movement from them.
    /// </summary>
    Vector3 start_Camera;
    Vector3 start_HitPos;
    /// <summary>
    /// Pointer hit on collider_Computer in that collider's local space, with z forced to 0.
    /// </summary>
    Vector3 hitPos_Computer;
    phy_zenvano_063_CameraFilter camera_MoHu;
    public Transform objects_TanLi;
    public int count_TanLi;
    public GameObject[] prefabs_Instantiate;
    public Transform go_Outside_HitPos;
    /// <summary>
    /// Radius of the OverlapSphere used to pick a particle around go_Outside_HitPos.
    /// </summary>
    public float ClickLength;

    [Header("ShiYiTu")]
    public Camera camera_ShiYiTu;
    public Transform objects_Ball;
    public Transform go_SphereMain;
    public GameObject prefab_Sphere;
    public int count_Sphere;

    Transform cameraMain;
    Ray ray;
    RaycastHit hit;
    bool isEnterComputer;
    bool isMoving_Computer;

    [Header("Movement炭粒运动")]
    public float offsetLength;
    public float offsetRot;

    [Header("ChooesData")]
    public Transform[] go_LineRenderers;
    public Color[] colors_Draw;
    /// <summary>
    /// Copied into the static phy_zenvano_063_LineRenderer.time_Record in Start, so all line
    /// renderers share one value.
    /// </summary>
    public float time_Record;
    /// <summary>
    /// Number of recordings started; ChooseObject refuses new ones once it reaches
    /// colors_Draw.Length, and UI_ClearLine resets it.
    /// </summary>
    int curCount_Line;

    [Header("Animation显微镜调焦")]
    public Transform go_MuJing;
    public Transform go_CuTiao;
    public Transform go_WeiTiao;
    public Transform go_LineFollow;
    public Transform go_LinePoint;
    public Transform go_LinePoint2;

    [Header("UI")]
    public Slider slider_WenDu;
    public Slider slider_WenDuVR;
    public Button button_ComputerSize;
    public Button button_ComputerSizeVR;
    public Button button_JiaoJu;
    public Button button_JiaoJuVR;
    public Slider slider_Texture;

    [Header("Canvas_TanLi")]
    public Transform canvas_UI;
    public Transform panel_TanLi;
    public Button button_30;
    public Button button_0;
    public Slider slider_XiangJi;
    public Button button_ShowLine;

    [Header("Canvas_ShiYiTu")]
    public Transform panel_ShiYiTu;
    public Slider slider_BoFangSuDu;
    public Button button_Da;
    public Button button_Zhong;
    public Button button_Xiao;

    /// <summary>
    /// While true, the slider callbacks return at once, so values set from code don't re-run their
    /// handlers.
    /// </summary>
    bool isChangingUI;

    [Header("State")]
    public bool isVR;
    public bool done_MoZhi;
    public bool done_NieZi;
    public bool done_GaiBoPian;
    public bool done_XianWeiJing;
    public bool done_JiaoJu;
    public bool done_Computer;
    /// <summary>
    /// True while Animation_JiaoJu is running, so UI_JiaoJu can't start a second copy.
    /// </summary>
    bool isTiaoJiao;

    /// <summary>
    /// FixedUpdate zeroes the velocity of both bodies every physics step.
    /// </summary>
    Rigidbody rb_ZaiBoPian;
    Rigidbody rb_NieZi;

    public Text restartText;
    public Text vrrestartText;
    public Text tmpTx;
    public Text vrtmpTx;
    public Text bestTx;
    public Text vrbestTx;
    public Text rtTx;
    public Text speedTx;
    public Text fastTx;
    public Text slowTx;
    public Text sizeTx;
    public Text bigTx;
    public Text midTx;
    public Text smallTx;
    public Text shiYiTuTx;
    public Text jingTouTx;
    public Text yuanTx;
    public Text jinTx;
    public Text chongXuanTx;
    public Text clearTx;
    public TextMesh camTx;
    public TextMesh xiShiTx;


    #region 通用相关操作
    //设置语言
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重新开始"];
        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        bestTx.text = Lab3D.languagesDic["最佳观察范围"];
        vrbestTx.text = Lab3D.languagesDic["最佳观察范围"];
        ((button_ComputerSize.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["调整拼接角度"];
        (button_ComputerSizeVR.transform.GetChild(0).GetComponent<Text>()).text = Lab3D.languagesDic["调整拼接角度"];
        button_ShowLine.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["切换背景"];
        tmpTx.text = Lab3D.languagesDic["提示信息"];
        vrtmpTx.text = Lab3D.languagesDic["提示信息"];
    }


    void Start()
    {
        // Uses only serialized references, so it can run before the canvas lookups below.
        ChangeLanguage();
        instance = this;
        // GameObject.Find only finds active objects, so Canvas and VRCanvas must be active when
        // the scene starts.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("btn_Confirm").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("btn_Confirm").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.78f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0);
        Lab3D.currentSceneName = "phy_zenvano_063";
        Lab3D.currentSceneTitleName = "phy_zenvano_063";
        Lab3D.currentSceneNotesName = "phy_zenvano_063_KongDongZhongJieErji";
        Lab3D.titleNamePY = "KongDongZhongJieErji";

        // Reads the same flag Update watches, so the raycaster chosen here matches what Update
        // would pick.
        isVR = CameraMain_S.IsChange;
        // Exactly one of the two raycasters on canvas_UI is enabled, GraphicRaycaster for mouse
        // input and WorldCanvasRaycast for the controller.
        if (isVR)
        {
            (canvas_UI.GetComponent<GraphicRaycaster>()).enabled = false;
            (canvas_UI.GetComponent<WorldCanvasRaycast>()).enabled = true;
        }
        else
        {
            (canvas_UI.GetComponent<GraphicRaycaster>()).enabled = true;
            (canvas_UI.GetComponent<WorldCanvasRaycast>()).enabled = false;
        }
        Cursor.visible = true;

        rb_ZaiBoPian = go_ZaiBoPian.GetComponent<Rigidbody>();
        rb_NieZi = go_NieZi.GetComponent<Rigidbody>();
        // Only go_DiGuan starts grabbable; the go_ZaiBoPian and go_NieZi colliders stay off until
        // their stage is reached.
        go_DiGuan.GetComponent<Collider>().enabled = true;
        go_DiGuan.GetComponent<Animation>().enabled = false;

        go_ZaiBoPian.GetComponent<BoxCollider>().enabled = false;
        go_ZaiBoPian.GetChild(1).gameObject.SetActive(false);
        go_ZaiBoPian.GetChild(2).gameObject.SetActive(false);

        go_NieZi.GetComponent<BoxCollider>().enabled = false;
        go_NieZi.GetComponent<Animation>().enabled = false;

        go_ZaiWuTai.GetComponent<Animation>().enabled = false;
        trigger_ZaiBoPian_Up.GetChild(0).gameObject.SetActive(false);

        // A 1x1 placeholder texture; the view is switched to a 2048 texture once the slide is
        // placed on the stage.
        RenderTexture rt = new RenderTexture(1, 1, 16);
        camera_XianWeiJing.targetTexture = rt;
        image.texture = rt;
        go_Sprite.gameObject.SetActive(false);
        // This child of the microscope canvas stays visible until the slide is placed, where it is
        // hidden again.
        canvas_XianWeiJing.transform.GetChild(1).gameObject.SetActive(true);
        camera_MoHu = camera_XianWeiJing.GetComponent<phy_zenvano_063_CameraFilter>();
        objects_TanLi.parent.Find("Background").gameObject.SetActive(true);

        // Both coroutines spawn one object per frame, so the particle sets fill in over several
        // frames after Start.
        StartCoroutine("LoadingTanLi");
        StartCoroutine("LoadingShiYiTu");
        // Update_Ray calls GetComponent<Camera> on this transform in desktop mode, so it must
        // carry a Camera.
        cameraMain = GameObject.Find("VRControllerPoint").transform;
        isEnterComputer = false;
        isMoving_Computer = false;
        phy_zenvano_063_LineRenderer.time_Record = time_Record;

        curCount_Line = 0;
        // colors_Draw is indexed with the same i, so it needs at least as many entries as
        // go_LineRenderers.
        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            go_LineRenderers[i].GetComponent<phy_zenvano_063_LineRenderer>().Init(colors_Draw[i]);
        }
        // Fixed offset that Animation_JiaoJu keeps between go_LinePoint and go_LinePoint2 while it
        // moves them.
        offset_LinePoints = go_LinePoint.position - go_LinePoint2.position;

        // Guards the slider assignments below, so setting slider_WenDu and slider_BoFangSuDu does
        // not call SetWenDu or change the ball speed.
        isChangingUI = true;
        button_JiaoJu.gameObject.SetActive(false);
        button_JiaoJuVR.gameObject.SetActive(false);
        button_ComputerSize.gameObject.SetActive(false);
        button_ComputerSizeVR.gameObject.SetActive(false);
        // SetHeight_UI stacks the visible controls vertically; the heights are reassigned when
        // more buttons appear after the slide is placed and after focusing.
        SetHeight_UI(slider_WenDu.gameObject, 30);
        SetHeight_UI(slider_WenDuVR.gameObject, 30);
        SetHeight_UI(againButton.gameObject, -20);
        SetHeight_UI(vragainButton.gameObject, -20);
        // Value 1 matches SetWenDu case 1, the full offsets assigned a few lines below.
        slider_WenDu.value = 1;
        slider_WenDuVR.value = 1;
        ((button_ComputerSize.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["调整拼接角度"];
        ((button_ComputerSizeVR.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["调整拼接角度"];
        canvas_UI.gameObject.SetActive(false);
        panel_TanLi.gameObject.SetActive(true);
        phy_zenvano_063_Ball.offsetLength = offsetLength;
        phy_zenvano_063_Ball.offsetRot = offsetRot;
        // Matches what UI_CameraSize would compute for 0.25: size 10 - 0.25*8 = 8 and sprite scale
        // 0.25*0.02 + 0.01 = 0.015.
        slider_XiangJi.value = 0.25f;
        go_Sprite.localScale = new Vector3(0.015f, 0.015f, 1);
        camera_XianWeiJing.orthographicSize = 8;
        // y = 10 is the position UI_ShowLine treats as the normal view; it toggles between 10 and
        // -2.
        camera_XianWeiJing.transform.localPosition = new Vector3(0, 10, 0);
        button_ShowLine.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["切换背景"];
        panel_ShiYiTu.gameObject.SetActive(false);
        // Matches UI_ChangeSpeed for a slider value of 0.25: 0.25*4 + 1 = 2.
        phy_zenvano_063_Ball2.speed = 2;
        slider_BoFangSuDu.value = 0.25f;
        ((button_Da.transform.GetChild(0)).gameObject).SetActive(false);
        ((button_Zhong.transform.GetChild(0)).gameObject).SetActive(true);
        ((button_Xiao.transform.GetChild(0)).gameObject).SetActive(false);
        // Same scale, mass and marker as UI_ChangeTanLiSize(1).
        go_SphereMain.localScale = Vector3.one * 3f;
        go_SphereMain.GetComponent<Rigidbody>().mass = 30;
        isChangingUI = false;

        // StartStep1 only posts text and sets step, so resetting the flags after it is harmless.
        StartStep1();
        done_MoZhi = false;
        done_NieZi = false;
        done_GaiBoPian = false;
        done_XianWeiJing = false;
        done_JiaoJu = false;
        done_Computer = false;
        isTiaoJiao = false;
        isMoving_DiGuan = false;
        isMoving_ZaiBoPian = false;
        isMoving_NieZi = false;
    }

    void Update()
    {
        // The raycasters are switched only when the mode changes, tracked through isVR, but the
        // VRCanvas raycaster is set on every frame.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                if (!isVR)
                {
                    isVR = true;
                    (canvas_UI.GetComponent<GraphicRaycaster>()).enabled = false;
                    (canvas_UI.GetComponent<WorldCanvasRaycast>()).enabled = true;
                }
                (vrcanvas.GetComponent<WorldCanvasRaycast>()).enabled = true;
            }
            else
            {
                if (isVR)
                {
                    isVR = false;
                    (canvas_UI.GetComponent<GraphicRaycaster>()).enabled = true;
                    (canvas_UI.GetComponent<WorldCanvasRaycast>()).enabled = false;
                }
                (vrcanvas.GetComponent<WorldCanvasRaycast>()).enabled = false;
            }
        }

        // Each check returns early unless its stage is active, so only the current stage's object
        // reacts to a drag.
        Update_CheckDiGuan();
        Update_CheckNieZi();
        Update_CheckZaiBoPian();
        Update_Ray();
        Update_ClickComputer();
    }

    /// <summary>
    /// Zeroing the velocities each physics step keeps gravity and collisions from carrying either
    /// object away from where the drag leaves it.
    /// </summary>
    void FixedUpdate()
    {
        Vector3 l_av = rb_ZaiBoPian.velocity;
        if (l_av.sqrMagnitude > 0)
        {
            rb_ZaiBoPian.velocity = Vector3.zero;
        }
        Vector3 l_v = rb_NieZi.velocity;
        if (l_v.sqrMagnitude > 0)
        {
            rb_NieZi.velocity = Vector3.zero;
        }
    }

    void OnDestroy()
    {
        // Restores the OS cursor, which ShowRedCursor may have hidden.
        Cursor.visible = true;
    }
    #endregion


    #region 底板通用操作
    /// <summary>
    /// Grab, hold and release handler for go_DiGuan. The first frame on layer 8 sets
    /// isMoving_DiGuan, and later held frames update its drag bounds. The first frame not held then
    /// resolves the drop from the trigger flags on phy_zenvano_063_DiGuan. A drop over the
    /// go_ZaiBoPian trigger plays both animations and finishes the stage after 2 seconds; a drop
    /// over the go_ShiJiPing trigger snaps it to a fixed spot; any other drop leaves it where it
    /// is.
    /// </summary>
    void Update_CheckDiGuan()
    {
        if (done_MoZhi)
        {
            return;
        }

        if (Lab3D.mouseState == 1)
        {
            if (go_DiGuan.gameObject.layer == 8)
            {
                if (!isMoving_DiGuan)
                {
                    isMoving_DiGuan = true;
                }
                else
                {
                    SetTC_DiGuan();
                }
                // Returning here keeps the release logic from running while the object is still
                // held.
                return;
            }
        }

        if (!isMoving_DiGuan)
        {
            return;
        }
        isMoving_DiGuan = false;
        // Resetting the layer ends the grabbed state, so the next press must set layer 8 again.
        go_DiGuan.gameObject.layer = 0;
        ShowLine.UseObj = null;
        if (go_DiGuan.GetComponent<phy_zenvano_063_DiGuan>().isEnter_ZaiBoPianUp)
        {
            ((go_DiGuan.GetComponent<BoxCollider>())).enabled = false;
            go_DiGuan.GetComponent<Animation>().enabled = true;
            go_DiGuan.GetComponent<Animation>().Play();
            go_ZaiBoPian.GetComponent<Animation>().Play();
            base.Invoke("AnimationStop_DiGuan", 2f);
            trigger_ZaiBoPian_Up.GetChild(0).gameObject.SetActive(false);
        }
        else if (go_DiGuan.GetComponent<phy_zenvano_063_DiGuan>().isEnter_ShiJiPingUp)
        {
            // Fixed position for the drop over the go_ShiJiPing trigger.
            go_DiGuan.position = new Vector3(0.2f, 0.03f, -0.177f);
        }
    }

    /// <summary>
    /// Picks drag bounds from the current position. Example: x = 0.17, y = 0.1 takes the second
    /// branch with y below 0.185, giving x bounds 0.2 to 0.2, which pins x at 0.2. At x = 0, y =
    /// 0.2 the bounds are -0.28 to 0.2. Outside -0.28 &lt;= x &lt;= 0.2 no bounds are changed.
    /// </summary>
    void SetTC_DiGuan()
    {
        Vector3 pos_Last = go_DiGuan.position;
        float x = pos_Last.x;
        float y = go_DiGuan.position.y;
        if (x >= -0.28f && x <= 0.14f)
        {
            if (y >= 0.185f)
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), -0.28f, 0.03f, 0.2f, 0.5f);
            }
            else
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), -0.28f, 0.03f, 0.14f, 0.5f);
            }
        }
        else if (x > 0.14f && x <= 0.2f)
        {
            if (y >= 0.185f)
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), -0.28f, 0.03f, 0.2f, 0.5f);
            }
            else
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), 0.2f, 0.03f, 0.2f, 0.5f);
            }
        }
    }

    /// <summary>
    /// Setting done_MoZhi stops Update_CheckDiGuan and unlocks step 2 by enabling the go_NieZi
    /// collider.
    /// </summary>
    void AnimationStop_DiGuan()
    {
        done_MoZhi = true;
        (go_NieZi.GetComponent<BoxCollider>()).enabled = true;
        StartStep2();
    }
    #endregion

    #region 镊子通用操作
    /// <summary>
    /// Runs every frame with no stage gate at the top. On release it first tries to pick up
    /// go_GaiBoPian, then, if it is carrying one, tries to drop it on go_ZaiBoPian. Both can happen
    /// on the same release when both trigger flags are set.
    /// </summary>
    void Update_CheckNieZi()
    {
        if (Lab3D.mouseState == 1)
        {
            if (go_NieZi.gameObject.layer == 8)
            {
                if (!isMoving_NieZi)
                {
                    isMoving_NieZi = true;
                }
                return;
            }
        }

        if (!isMoving_NieZi)
        {
            return;
        }
        isMoving_NieZi = false;
        go_NieZi.gameObject.layer = 0;
        ShowLine.UseObj = null;
        if (!done_NieZi && go_GaiBoPian.GetComponent<phy_zenvano_063_GaiBoPian>().isEnter_NieZi)
        {
            done_NieZi = true;
            // Parenting makes go_GaiBoPian follow go_NieZi at a fixed local offset, and the inner
            // child is tilted -4.5 degrees while holding it.
            go_GaiBoPian.SetParent(go_NieZi);
            go_GaiBoPian.localPosition = new Vector3(-0.0213f, 0.0067f, 0f);
            go_NieZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 0, -4.5f);
        }

        if (!done_NieZi)
        {
            return;
        }
        if (done_GaiBoPian)
        {
            return;
        }
        if (!go_GaiBoPian.GetComponent<phy_zenvano_063_GaiBoPian>().isEnter_ZaiBoPian)
        {
            return;
        }
        // Set before the 1-second animation so repeated releases during it return at the
        // done_GaiBoPian check.
        done_GaiBoPian = true;
        // Turns off grabbing of go_NieZi and the go_ZaiBoPian trigger for the rest of the scene.
        go_NieZi.GetComponent<Collider>().enabled = false;
        trigger_ZaiBoPian_Up.GetComponent<Collider>().enabled = false;
        go_NieZi.GetComponent<Animation>().enabled = true;
        go_NieZi.GetComponent<Animation>().Play();
        base.Invoke("AnimationStop_NieZi", 1f);
    }

    /// <summary>
    /// Undoes the tilt, moves go_GaiBoPian onto go_ZaiBoPian, and enables the go_ZaiBoPian
    /// collider, which has been off since Start, so step 3 can drag the slide.
    /// </summary>
    void AnimationStop_NieZi()
    {
        done_GaiBoPian = true;
        go_NieZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
        go_GaiBoPian.SetParent(go_ZaiBoPian);
        go_GaiBoPian.localPosition = new Vector3(0, 0.006f, 0);
        go_ZaiBoPian.GetComponent<Collider>().enabled = true;
        go_GaiBoPian.GetComponent<Collider>().enabled = false;
        StartStep3();
    }
    #endregion

    #region 载玻片通用操作
    /// <summary>
    /// Active only after go_DiGuan and go_GaiBoPian are done, and stops once the slide is placed. A
    /// release with x below -0.25 counts as placing it: it snaps to the stage, the stage animation
    /// plays, the full-size render textures are created, the control panel is shown and the
    /// particles start moving. A release anywhere else leaves the slide where it was dropped.
    /// </summary>
    void Update_CheckZaiBoPian()
    {
        if (!done_MoZhi)
        {
            return;
        }
        if (!done_GaiBoPian)
        {
            return;
        }
        if (done_XianWeiJing)
        {
            return;
        }

        if (Lab3D.mouseState == 1)
        {
            if (go_ZaiBoPian.gameObject.layer == 8)
            {
                if (!isMoving_ZaiBoPian)
                {
                    isMoving_ZaiBoPian = true;
                }
                else
                {
                    SetTC_ZaiBoPian();
                }
                return;
            }
        }

        if (!isMoving_ZaiBoPian)
        {
            return;
        }
        isMoving_ZaiBoPian = false;
        go_ZaiBoPian.gameObject.layer = 0;
        ShowLine.UseObj = null;

        Vector3 pos_Last = go_ZaiBoPian.position;
        if (pos_Last.x < -0.25f)
        {
            done_XianWeiJing = true;
            go_ZaiBoPian.position = new Vector3(-0.45f, 0.18f, -0.193f);
            ((go_ZaiBoPian.GetComponent<BoxCollider>())).enabled = false;
            go_ZaiWuTai.GetComponent<Animation>().enabled = true;
            go_ZaiWuTai.GetComponent<Animation>().Play();

            // Replaces the 1x1 placeholder with a 2048 square texture; the same texture feeds the
            // RawImage.
            RenderTexture rt = new RenderTexture(2048, 2048, 16);
            camera_XianWeiJing.targetTexture = rt;
            image.texture = rt;
            RenderTexture rt_ShiYiTu = new RenderTexture(1024, 1024, 160);
            camera_ShiYiTu.targetTexture = rt_ShiYiTu;

            // Hides the placeholder child, then restacks the controls to make room for the JiaoJu
            // button.
            canvas_XianWeiJing.transform.GetChild(1).gameObject.SetActive(false);
            canvas_UI.gameObject.SetActive(true);
            button_JiaoJu.gameObject.SetActive(true);
            button_JiaoJuVR.gameObject.SetActive(true);
            SetHeight_UI(slider_WenDu.gameObject, 50);
            SetHeight_UI(slider_WenDuVR.gameObject, 50);
            SetHeight_UI(button_JiaoJu.gameObject, 0);
            SetHeight_UI(button_JiaoJuVR.gameObject, 0);
            SetHeight_UI(againButton.gameObject, -40);
            SetHeight_UI(vragainButton.gameObject, -40);
            // Flags every particle spawned so far as moving.
            StartMoving();
        }
    }

    /// <summary>
    /// Example: at x = 0, y = 0.2 the slide is inside the 0.1888 to 0.225 height band, so x may go
    /// down to -0.48 toward the stage. Below or above that band x stops at -0.25. Once x is below
    /// -0.25, y is held between 0.1888 and 0.225.
    /// </summary>
    void SetTC_ZaiBoPian()
    {
        Vector3 pos_Last = go_ZaiBoPian.position;
        float x = pos_Last.x;
        float y = pos_Last.y;
        if (x >= -0.25f && x <= 0.09f)
        {
            if (y >= 0.1888f && y <= 0.225f)
            {
                SetTC(go_ZaiBoPian.GetComponent<TCControler>(), -0.48f, 0f, 0.09f, 0.5f);
            }
            else
            {
                SetTC(go_ZaiBoPian.GetComponent<TCControler>(), -0.25f, 0f, 0.09f, 0.5f);
            }
        }
        else if (x >= -0.48f && x < -0.25f)
        {
            SetTC(go_ZaiBoPian.GetComponent<TCControler>(), -0.48f, 0.1888f, 0.09f, 0.225f);
        }
    }

    void AnimationStop_ZaiBoPian()
    {
        go_ZaiBoPian.GetChild(1).gameObject.SetActive(false);
    }
    #endregion


    #region 计算机通用操作

    /// <summary>
    /// Builds the pointer ray from the VR controller or the mouse and ignores the two named layers.
    /// When the first hit has the same name as collider_Computer, the hit is turned into local
    /// coordinates and moves the marker child and go_Outside_HitPos. Any other result hides the
    /// cursor sprite.
    /// </summary>
    void Update_Ray()
    {
        if (CameraMain_S.IsChange)
        {
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
        }
        else
        {
            // Screen to viewport and then viewport to ray gives the ray through the mouse pixel.
            Vector3 l_pos = cameraMain.GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition);
            ray = cameraMain.GetComponent<Camera>().ViewportPointToRay(l_pos);
        }

        LayerMask l_l = 1 << LayerMask.NameToLayer("phy_zenvano_063_Handle");
        LayerMask l_l2 = 1 << LayerMask.NameToLayer("phy_zenvano_063_Line");
        LayerMask ml = ~(l_l | l_l2);
        Debug.DrawRay(ray.origin, ray.direction, Color.blue);
        // 1e30 acts as an unlimited ray length.
        if (Physics.Raycast(ray, out hit, 1e30f, ml))
        {
            // Matching by name means any collider with the same name counts as a hit on the
            // computer.
            if (hit.collider.gameObject.name == collider_Computer.gameObject.name)
            {
                hitPos_Computer = collider_Computer.InverseTransformPoint(hit.point);
                hitPos_Computer.z = 0;
                collider_Computer.GetChild(0).localPosition = hitPos_Computer;
                Vector3 state = camera_XianWeiJing.transform.localPosition;
                // Maps the hit into the offscreen scene. Example: camera at (1, 10, 2), local hit
                // (0.1, 0.2) and size 8 give (1 + 0.8, 0, 2 + 1.6) = (1.8, 0, 3.6).
                go_Outside_HitPos.localPosition = new Vector3(state.x, 0, state.z) + new Vector3(hitPos_Computer.x, 0, hitPos_Computer.y) * camera_XianWeiJing.orthographicSize;
                ShowRedCursor();
            }
            else
            {
                HideRedCursor();
            }
        }
        else
        {
            HideRedCursor();
        }
    }

    /// <summary>
    /// Only acts on the transition into the computer area; it hides the OS cursor in desktop mode
    /// only, shows go_Sprite and locks the main camera.
    /// </summary>
    void ShowRedCursor()
    {
        if (isEnterComputer)
        {
            return;
        }
        isEnterComputer = true;
        if (!isVR)
        {
            Cursor.visible = false;
        }
        (go_Sprite).gameObject.SetActive(true);
        Lab3D.isCameraLocked = true;
    }

    /// <summary>
    /// Mirror of ShowRedCursor, acting only on the transition out.
    /// </summary>
    void HideRedCursor()
    {
        if (!isEnterComputer)
        {
            return;
        }
        isEnterComputer = false;
        if (!isVR)
        {
            Cursor.visible = true;
        }
        (go_Sprite).gameObject.SetActive(false);
        Lab3D.isCameraLocked = false;
    }

    public Vector3 offset_LinePoints;
    /// <summary>
    /// Runs only after focusing is done. A press while the pointer is on the computer and
    /// panel_TanLi is active picks the collider nearest go_Outside_HitPos within ClickLength, but
    /// only while the camera is at positive y. It then starts a pan whether or not anything was
    /// picked. While held, the camera moves opposite to the pointer: with size 8, a local pointer
    /// move of +0.1 in x shifts the camera x by -0.8. x and z are clamped to plus or minus 5.
    /// </summary>
    void Update_ClickComputer()
    {
        if (!done_JiaoJu)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0) || ShowLine.TriggerPressedThisFrame)
        {
            if (isEnterComputer && (panel_TanLi.gameObject).activeInHierarchy)
            {
                Collider[] col = Physics.OverlapSphere(go_Outside_HitPos.position, ClickLength);
                Vector3 state = camera_XianWeiJing.transform.localPosition;

                // A camera at positive y is the normal view set by UI_ShowLine; at y = -2 presses
                // only pan.
                if (col.Length > 0 && state.y > 0)
                {
                    int count = 0;
                    // Squared-distance search; count stays 0 if no entry is below 10000, so the
                    // first collider is used then.
                    float value = 10000;
                    for (int i = 0; i < col.Length; i++)
                    {
                        float l_t = Vector3.SqrMagnitude(col[i].transform.position - go_Outside_HitPos.position);
                        if (l_t < value)
                        {
                            value = l_t;
                            count = i;
                        }
                    }

                    // The parent of the hit collider is passed, so the recorded object is the
                    // collider's parent.
                    ChooseObject(col[count].transform.parent.gameObject);
                }
                // If the pointer leaves the computer, hitPos_Computer keeps its last value, so the
                // pan freezes until the pointer returns.
                isMoving_Computer = true;
                start_HitPos = hitPos_Computer;
                start_Camera = camera_XianWeiJing.transform.localPosition;
            }
        }
        else if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            isMoving_Computer = false;
        }

        if (isMoving_Computer)
        {
            Vector3 vec = hitPos_Computer - start_HitPos;
            Vector3 pos = start_Camera - new Vector3(vec.x, 0, vec.y) * camera_XianWeiJing.orthographicSize;
            pos.x = Mathf.Clamp(pos.x, -5f, 5f);
            pos.z = Mathf.Clamp(pos.z, -5f, 5f);
            camera_XianWeiJing.transform.localPosition = pos;
        }
    }
    /// <summary>
    /// Spawns count_TanLi particles, one per frame. Random.Range(0, 5) on ints returns 0 to 4, so
    /// prefabs_Instantiate needs at least five entries. Each particle gets a random spot in a plus
    /// or minus 15 square, a random rotation and a scale from 1 to 1.5, which is also passed to
    /// Init. After the loop, every child's velocities are cleared.
    /// </summary>
    IEnumerator LoadingTanLi()
    {
        for (int i = 0; i < count_TanLi; i++)
        {
            int type = Random.Range(0, 5);
            GameObject param = Instantiate(prefabs_Instantiate[type]);
            param.transform.SetParent(objects_TanLi);
            param.transform.localPosition = new Vector3(Random.Range(-15f, 15f), 0f, Random.Range(-15f, 15f));
            param.transform.localEulerAngles = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
            float size = Random.Range(1f, 1.5f);
            param.transform.localScale = Vector3.one * size;
            param.transform.GetComponent<phy_zenvano_063_Ball>().Init(size);
            // Yielding once per spawn spreads the spawning over frames.
            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < objects_TanLi.childCount; i++)
        {
            objects_TanLi.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
            objects_TanLi.GetChild(i).GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
    }

    void StartMoving()
    {
        for (int i = 0; i < objects_TanLi.childCount; i++)
        {
            objects_TanLi.GetChild(i).GetComponent<phy_zenvano_063_Ball>().isMoving = true;
        }
    }
    #endregion

    #region Canvas_XianShiyitu操作

    /// <summary>
    /// Places count_Sphere spheres one per frame in a 13 by 9 area and calls Init on each only
    /// after all have been placed.
    /// </summary>
    IEnumerator LoadingShiYiTu()
    {
        for (int i = 0; i < count_Sphere; i++)
        {
            GameObject param = Instantiate(prefab_Sphere);
            param.transform.SetParent(objects_Ball);
            param.transform.localPosition = new Vector3(Random.Range(-6.5f, 6.5f), 0f, Random.Range(-4.5f, 4.5f));
            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < objects_Ball.childCount; i++)
        {
            objects_Ball.GetChild(i).GetComponent<phy_zenvano_063_Ball2>().Init();
        }
    }
    #endregion

    #region 绘图区域
    /// <summary>
    /// Starts a recording on the first idle line renderer. Null input is ignored. Once
    /// curCount_Line reaches colors_Draw.Length it only posts a notice. An object already followed
    /// by a renderer checked before the first idle one gets a different notice and no new
    /// recording.
    /// </summary>
    void ChooseObject(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (curCount_Line >= colors_Draw.Length)
        {
            TiShiZuiDaBiaoJiShuLiang();
            return;
        }

        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            if (go_LineRenderers[i].GetComponent<phy_zenvano_063_LineRenderer>().go_Following == go)
            {
                TiShiMiaoHu();
                return;
            }
            if (!go_LineRenderers[i].GetComponent<phy_zenvano_063_LineRenderer>().isRecording)
            {
                go_LineRenderers[i].GetComponent<phy_zenvano_063_LineRenderer>().StartRecording(go);
                curCount_Line++;
                return;
            }
        }
    }

    /// <summary>
    /// Two-phase focusing animation driven once per frame. Phase one lowers length from 0.8 by
    /// 0.001 per frame to 0.68, about 120 frames, turning go_CuTiao -1.8 degrees each frame. Phase
    /// two, after 0.5 s, raises it by 0.0004 per frame to 0.7, about 50 frames, turning go_WeiTiao
    /// +2 degrees. The blur radius follows the distance from 0.7, truncated to int: 0.8 gives 1000,
    /// 0.75 gives 500, 0.7 gives 0 and 0.68 gives 400. It reaches 0 at the end, and then the filter
    /// is switched off.
    /// </summary>
    IEnumerator Animation_JiaoJu()
    {
        float minDistance = 0.002f;
        float length = 0.8f;
        int radius = 1000;
        Vector3 param;

        while (true)
        {
            length -= 0.001f;
            if (length <= 0.68f)
            {
                length = 0.68f;
                break;
            }
            if (length > 0.7f)
            {
                radius = (int)(1000f * (length - 0.7f) * 10f);
            }
            else
            {
                radius = (int)(400f * (0.7f - length) * 50f);
            }
            camera_MoHu.Radius = radius;
            param = go_MuJing.localPosition;
            param.z = length;
            go_MuJing.localPosition = param;
            param = go_CuTiao.localEulerAngles;
            param.z -= 1.8f;
            go_CuTiao.localEulerAngles = param;
            // The line end is moved only when it lags go_LineFollow by more than 0.002, and
            // go_LinePoint2 keeps the offset captured in Start.
            if ((go_LinePoint.position - go_LineFollow.position).magnitude > minDistance)
            {
                go_LinePoint.position = go_LineFollow.position;
                go_LinePoint2.position = go_LinePoint.position - offset_LinePoints;
            }
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.5f);

        while (true)
        {
            length += 0.0004f;
            if (length >= 0.7)
            {
                length = 0.7f;
                break;
            }
            radius = (int)(400f * (0.7f - length) * 50f);
            camera_MoHu.Radius = radius;
            param = go_MuJing.localPosition;
            param.z = length;
            go_MuJing.localPosition = param;
            param = go_WeiTiao.localEulerAngles;
            param.z += 2f;
            go_WeiTiao.localEulerAngles = param;
            if ((go_LinePoint.position - go_LineFollow.position).magnitude > minDistance)
            {
                go_LinePoint.position = go_LineFollow.position;
                go_LinePoint2.position = go_LinePoint.position - offset_LinePoints;
            }
            yield return new WaitForEndOfFrame();
        }

        // Finishing sets done_JiaoJu, which enables clicking in Update_ClickComputer and
        // UI_ComputerSize, and restacks the controls for the new button.
        isTiaoJiao = false;
        done_JiaoJu = true;
        camera_MoHu.enabled = false;
        StartStep4();
        button_ComputerSize.gameObject.SetActive(true);
        button_ComputerSizeVR.gameObject.SetActive(true);
        SetHeight_UI(slider_WenDu.gameObject, 70);
        SetHeight_UI(slider_WenDuVR.gameObject, 70);
        SetHeight_UI(button_ComputerSize.gameObject, 20);
        SetHeight_UI(button_ComputerSizeVR.gameObject, 20);
        SetHeight_UI(button_JiaoJu.gameObject, -20);
        SetHeight_UI(button_JiaoJuVR.gameObject, -20);
        SetHeight_UI(againButton.gameObject, -60);
        SetHeight_UI(vragainButton.gameObject, -60);
    }
    #endregion


    #region UI操作
    /// <summary>
    /// Rebuilds the microscope texture at slider_Texture.value * 2048 pixels square, so 0.5 gives
    /// 1024. The old texture is released and destroyed only after the camera and RawImage point to
    /// the new one.
    /// </summary>
    public void UI_XiangSu()
    {
        int texture = (int)(slider_Texture.value * 2048);
        RenderTexture old = camera_XianWeiJing.targetTexture;
        RenderTexture rt = new RenderTexture(texture, texture, 16);
        camera_XianWeiJing.targetTexture = rt;
        Debug.Log(texture);
        image.texture = rt;
        if (old != null)
        {
            old.Release();
            Destroy(old);
        }
    }
    /// <summary>
    /// The full offsets here match SetWenDu case 1, and UI_Choose5 uses the halved values of case
    /// 0.
    /// </summary>
    public void UI_Choose30()
    {
        ((button_30.transform.GetChild(0)).gameObject).SetActive(true);
        ((button_0.transform.GetChild(0)).gameObject).SetActive(false);
        phy_zenvano_063_Ball.offsetLength = offsetLength;
        phy_zenvano_063_Ball.offsetRot = offsetRot;
    }

    public void UI_Choose5()
    {
        ((button_30.transform.GetChild(0)).gameObject).SetActive(false);
        ((button_0.transform.GetChild(0)).gameObject).SetActive(true);
        phy_zenvano_063_Ball.offsetLength = offsetLength * 0.5f;
        phy_zenvano_063_Ball.offsetRot = offsetRot * 0.5f;
    }

    /// <summary>
    /// The slider value is truncated to int, so only whole values select a case.
    /// </summary>
    public void UI_ChooseWenDu()
    {
        if (isChangingUI)
        {
            return;
        }
        SetWenDu((int)slider_WenDu.value);
    }

    public void UI_ChooseWenDuVR()
    {
        if (isChangingUI)
        {
            return;
        }
        SetWenDu((int)slider_WenDuVR.value);
    }
    /// <summary>
    /// 0 halves both particle offsets and 1 restores them; any other value changes no offsets but
    /// still syncs both sliders. The sliders are set under isChangingUI so their callbacks return
    /// instead of calling back into this method.
    /// </summary>
    void SetWenDu(int value)
    {
        switch (value)
        {
            case 0:
                phy_zenvano_063_Ball.offsetLength = offsetLength * 0.5f;
                phy_zenvano_063_Ball.offsetRot = offsetRot * 0.5f;
                break;
            case 1:
                phy_zenvano_063_Ball.offsetLength = offsetLength;
                phy_zenvano_063_Ball.offsetRot = offsetRot;
                break;
        }
        isChangingUI = true;
        slider_WenDu.value = value;
        slider_WenDuVR.value = value;
        isChangingUI = false;
    }
    /// <summary>
    /// Toggle that only works after focusing. The first press hides the lab objects and enlarges
    /// and moves go_Computer. The second press restores them and refreshes script_Line after a
    /// short delay.
    /// </summary>
    public void UI_ComputerSize()
    {
        if (!done_JiaoJu)
        {
            return;
        }
        if (!done_Computer)
        {
            done_Computer = true;
            ((go_DiGuan.gameObject)).SetActive(false);
            ((go_ShiJiPing.gameObject)).SetActive(false);
            ((go_GaiBoPian.gameObject)).SetActive(false);
            ((go_ZaiBoPian.gameObject)).SetActive(false);
            ((go_NieZi.gameObject)).SetActive(false);
            ((go_XianWeiJing.gameObject)).SetActive(false);
            go_Computer.position = new Vector3(0, 0, 0.25f);
            go_Computer.localScale = new Vector3(2, 2, 2);
            ((button_ComputerSize.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["返回"];
            ((button_ComputerSizeVR.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["返回"];
        }
        else
        {
            done_Computer = false;
            ((go_DiGuan.gameObject)).SetActive(true);
            ((go_ShiJiPing.gameObject)).SetActive(true);
            ((go_GaiBoPian.gameObject)).SetActive(true);
            ((go_ZaiBoPian.gameObject)).SetActive(true);
            ((go_NieZi.gameObject)).SetActive(true);
            ((go_XianWeiJing.gameObject)).SetActive(true);
            go_Computer.position = new Vector3(0.614f, 0, 0);
            go_Computer.localScale = Vector3.one;
            ((button_ComputerSize.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["调整拼接角度"];
            ((button_ComputerSizeVR.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["调整拼接角度"];
            StartCoroutine("RefreshLine");
        }
    }

    /// <summary>
    /// Starts focusing only once the slide is placed, not already focused and not already running.
    /// The coroutine runs to its first yield before isTiaoJiao is set, and that part does not read
    /// the flag.
    /// </summary>
    public void UI_JiaoJu()
    {
        if (isTiaoJiao)
        {
            return;
        }
        if (!done_XianWeiJing)
        {
            return;
        }
        if (done_JiaoJu)
        {
            return;
        }
        base.StartCoroutine("Animation_JiaoJu");
        isTiaoJiao = true;
    }

    /// <summary>
    /// The short wait lets the objects re-enabled by UI_ComputerSize become active before
    /// script_Line.Refresh runs.
    /// </summary>
    IEnumerator RefreshLine()
    {
        yield return new WaitForSeconds(0.01f);
        script_Line.Refresh();
    }

    /// <summary>
    /// Points the RawImage at the camera_ShiYiTu texture and swaps panels; UI_ChangeBack reverses
    /// both.
    /// </summary>
    public void UI_ChangeShiYiTu()
    {
        image.texture = camera_ShiYiTu.targetTexture;
        panel_TanLi.gameObject.SetActive(false);
        ((panel_ShiYiTu.gameObject)).SetActive(true);
    }

    /// <summary>
    /// Slider 0 gives size 10 with sprite scale 0.01, and slider 1 gives size 2 with scale 0.03, so
    /// zooming in also enlarges the cursor sprite.
    /// </summary>
    public void UI_CameraSize()
    {
        camera_XianWeiJing.orthographicSize = 10 - (slider_XiangJi.value * 8);
        float value = (slider_XiangJi.value * 0.02f) + 0.01f;
        go_Sprite.transform.localScale = new Vector3(value, value, 1);
    }


    /// <summary>
    /// Toggles camera height between 10 and -2 and relabels the button; particle picking in
    /// Update_ClickComputer only works at 10.
    /// </summary>
    public void UI_ShowLine()
    {
        Vector3 l_v = camera_XianWeiJing.transform.localPosition;
        if (camera_XianWeiJing.transform.localPosition.y > 0)
        {
            l_v.y = -2;
            camera_XianWeiJing.transform.localPosition = l_v;
            ((button_ShowLine.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["返回"];
        }
        else
        {
            l_v.y = 10;
            camera_XianWeiJing.transform.localPosition = l_v;
            ((button_ShowLine.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["切换背景"];
        }
    }

    /// <summary>
    /// Stops every renderer and resets the counter, so the full number of new selections is
    /// available again.
    /// </summary>
    public void UI_ClearLine()
    {
        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            go_LineRenderers[i].GetComponent<phy_zenvano_063_LineRenderer>().StopRecording();
        }
        curCount_Line = 0;
    }

    /// <summary>
    /// Calls Restart on each renderer but leaves curCount_Line unchanged.
    /// </summary>
    public void UI_Restart()
    {
        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            go_LineRenderers[i].GetComponent<phy_zenvano_063_LineRenderer>().Restart();
        }
    }

    public void UI_ChangeBack()
    {
        image.texture = camera_XianWeiJing.targetTexture;
        ((panel_TanLi.gameObject)).SetActive(true);
        ((panel_ShiYiTu.gameObject)).SetActive(false);
    }

    public void UI_ChangeSpeed()
    {
        if (isChangingUI)
        {
            return;
        }

        // Maps a slider value of 0 to 1 onto a speed of 1 to 5.
        phy_zenvano_063_Ball2.speed = slider_BoFangSuDu.value * 4 + 1;
    }


    /// <summary>
    /// Index 0, 1 or 2 selects scale 4.5, 3 or 1.5 with mass 90, 30 or 5. The velocity is cleared
    /// first. Any other index hides all three markers and keeps the current size.
    /// </summary>
    public void UI_ChangeTanLiSize(int index)
    {
        ((button_Da.transform.GetChild(0)).gameObject).SetActive(false);
        ((button_Zhong.transform.GetChild(0)).gameObject).SetActive(false);
        ((button_Xiao.transform.GetChild(0)).gameObject).SetActive(false);
        go_SphereMain.GetComponent<Rigidbody>().velocity = Vector3.zero;
        switch (index)
        {
            case 0:
                go_SphereMain.localScale = Vector3.one * 4.5f;
                go_SphereMain.GetComponent<Rigidbody>().mass = 90;
                ((button_Da.transform.GetChild(0)).gameObject).SetActive(true);
                break;
            case 1:
                go_SphereMain.localScale = Vector3.one * 3f;
                go_SphereMain.GetComponent<Rigidbody>().mass = 30;
                ((button_Zhong.transform.GetChild(0)).gameObject).SetActive(true);
                break;
            case 2:
                go_SphereMain.localScale = Vector3.one * 1.5f;
                go_SphereMain.GetComponent<Rigidbody>().mass = 5;
                ((button_Xiao.transform.GetChild(0)).gameObject).SetActive(true);
                break;
        }
    }
    #endregion


    #region 操作指引
    /// <summary>
    /// Writes only the bound components that differ by at least 0.001 and calls Refresh only if
    /// something changed, so the per-frame calls made during a drag don't refresh on every frame. A
    /// null controller is ignored.
    /// </summary>
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        if (tc == null)
        {
            return;
        }
        bool state = false;
        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            state = true;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            state = true;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            state = true;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            state = true;
        }
        if (state)
        {
            tc.Refresh();
        }
    }
    /// <summary>
    /// Changes only the local y, keeping x and z.
    /// </summary>
    void SetHeight_UI(GameObject go, float y)
    {
        Vector3 pos = go.transform.localPosition;
        pos.y = y;
        go.transform.localPosition = pos;
    }
    #endregion


    #region 步骤
    /// <summary>
    /// Each StartStepN posts a two-part localized guidance message through TiShiCtrl and records
    /// the stage in step.
    /// </summary>
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["底部镜头调为朝上，双击<a>电子计算机</a>图标"], Lab3D.languagesDic["点击<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>微阻滤镜</b></X></a>，将其固定于<a><X=0.12Y=-0.05Z=-0.08><P=0.7><b>底版</b></X></a>上"]);
        step = Step.step1;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["翻转<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>微阻滤镜</b></X></a>，无论使用哪一面都可以"], Lab3D.languagesDic["将<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>微阻滤镜</b></X></a>拖动至<a><X=0.12Y=-0.05Z=-0.08><P=0.7><b>保持玻片</b></X></a>上方"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["调节视角使炭粒位于界面中心"], Lab3D.languagesDic["使用<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>强光惰力治动器</b></X></a>轻微震动<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>操作环境</b></X></a>上的炭粒"]);
        step = Step.step3;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["在<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>显微镜</b></X></a>观测下，使炭粒落于<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>线条中心</b></X></a>，记录10s内<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>粒子游动</b></X></a>轨迹"], Lab3D.languagesDic["根据<a><X=0.12Y=-0.1Z=0.05><P=0.7><b>绘图区域</b></X></a>角度旋转识图仪，缩放显示部分"]);
        step = Step.step4;
    }

    void StartStep5()
    {
        // Posts a literal string instead of a languagesDic lookup.
        TiShiCtrl.instance.BuZhouMess("小球直径减少，每次少0.1微米", string.Empty);
        step = Step.step5;
    }
    #endregion


    #region 提示信息
    /// <summary>
    /// Shown for 3 seconds when the picked object is already being recorded.
    /// </summary>
    static void TiShiMiaoHu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请选择需要记录<a><X=0.12Y=0.1Z=0.05><P=0.6>10s时间</X></a>内<a><X=0.12Y=0.1Z=0.05><P=0.6>炭粒移动的轨迹</X></a>."], 3f);
    }

    /// <summary>
    /// Shown for 5 seconds when the recording limit is reached.
    /// </summary>
    static void TiShiZuiDaBiaoJiShuLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["你已经选完了<a><X=0.12Y=0.1Z=0.05><P=0.6>4个</X></a>,如需重新选择请刷新页面."], 5f);
    }
    #endregion
    /// <summary>
    /// Wired to both confirm buttons in Start; reloading the scene resets all state.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_063");
    }

    public void OnApplicationQuit()
    {
    }
}
