/*
 * Runs a scene where a ball is released on a track whose dynamic friction is set by either of two
 * sliders, with buttons that toggle a guide line and a picture layer. Start wires all UI
 * listeners, sets the physics timestep and begins a numbered step sequence. Update locks the
 * sliders during a run, keeps the guide line level with the ball through horizontal raycasts,
 * moves the step counter on and syncs scales. DropBall resets flags on the ball controller
 * singleton and switches gravity on for a resting ball. LateUpdate swaps between a drag view and
 * the normal view from mouse state and layer 8, and OnDestroy puts back the global physics
 * settings that Start and Update change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_006 : MonoBehaviour {
    // Declarations the scripts use and no file held.
    public Vector3 dropPosition;
    /// <summary>
    /// Ball position at the previous release, starting at Vector3.zero; DropBall compares against
    /// it to decide whether the trail and pictures of the earlier run are kept.
    /// </summary>
    Vector3 lastDropPosition;
    /// <summary>
    /// Captured in Start; LateUpdate lifts yanShiQi 10 units above this point to hide it in drag
    /// view and returns it here afterwards.
    /// </summary>
    Vector3 yanShiQiResetPos;

    /// <summary>
    /// Assigned in Start; Update reaches helpLine and the ray hits through it.
    /// </summary>
    public static phy_zenvano_006 instance;
    public Transform helpLine;
    public Transform pictureTra;
    public Transform virtualBallTra;
    public Transform move;
    public Transform panelControl;

    public Transform BuZhouTra;

    /// <summary>
    /// Filled by raycasts from the ball in DropBall and Update; the hit points become the two ends
    /// of the guide line.
    /// </summary>
    public RaycastHit helpLineRightRayHit;
    public RaycastHit helpLineLeftRayHit;

    public Slider frictionSlider;
    public Slider vrfrictionSlider;

    public PhysicMaterial frictionPhysicMaterial;

    public Button helpLineButton;

    public Button dropBallButton;

    public Button pictureButton;

    public GameObject virtualYellowBall;

    /// <summary>
    /// Set true by DropBall and not cleared anywhere in this class; while true the friction sliders
    /// are locked and the step chain can advance.
    /// </summary>
    public bool isDroping;

    public Text vrHelpLineButtonText;
    public Text vrPictureButtonText;

    /// <summary>
    /// Five meshes, one per 0.2-wide friction band, swapped onto skin by ChangeFriction.
    /// </summary>
    public Mesh mesh0;
    public Mesh mesh1;
    public Mesh mesh2;
    public Mesh mesh3;
    public Mesh mesh4;
    public SkinnedMeshRenderer skin;


    Button againButton;
    Button vragainButton;

    Transform canvas;
    Transform vrcanvas;

    /// <summary>
    /// Current stage of the guided sequence, 1 to 5 once Start has run.
    /// </summary>
    public int buZhouNum = 0;

    public Camera cameraMain;
    public bool isShowHelpLine;
    public bool isShowPicture;
    /// <summary>
    /// While true and the mouse is not in state 1, Update eases zMoveTra back to the origin; once
    /// false, LateUpdate restores the normal view.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    public Transform zMoveTra;
    public Transform ballMove;

    public GameObject yanShiQi;

    public Text guiDaoSliderText;
    public Text vrguiDaoSliderText;
    public Text cuCaoSliderText;
    public Text vrcuCaoSliderText;
    public Text guangHuaSliderText;
    public Text vrguangHuaSliderText;
    public Text releaseText;
    public Text vrreleaseText;
    public Text restartText;
    public Text vrrestartText;
    public Text infoTx;
    public Text infoMoveTx;

    public Transform CanvasBiaoTi;
    public Transform zCanvasBiaoTi;
    public Transform guiDao;
    /// <summary>
    /// While true, Update copies the parent scale onto the scene every frame.
    /// </summary>
    public bool canScale;


    /// <summary>
    /// Refills every label on both the normal and vr panels from Lab3D.languagesDic, always putting
    /// the toggle buttons in their show wording.
    /// </summary>
    public void ChangeLanguage()
    {
        guangHuaSliderText.text = Lab3D.languagesDic["F_GuangHua"];
        vrguiDaoSliderText.text = Lab3D.languagesDic["F_GuiDaoDu"];
        vrreleaseText.text = Lab3D.languagesDic["F_Release_Go"];
        restartText.text = Lab3D.languagesDic["F_ChongZhi"];

        guiDaoSliderText.text = Lab3D.languagesDic["F_GuiDaoDu"];

        vrrestartText.text = Lab3D.languagesDic["F_ChongZhi"];
        releaseText.text = Lab3D.languagesDic["F_Release_Go"];
        vrcuCaoSliderText.text = Lab3D.languagesDic["F_CuCaoDu"];


        vrguangHuaSliderText.text = Lab3D.languagesDic["F_GuangHua"];
        ((pictureButton.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["F_ShowPicture"];

        cuCaoSliderText.text = Lab3D.languagesDic["F_CuCaoDu"];
        vrHelpLineButtonText.text = Lab3D.languagesDic["F_ShowLine"];
        vrPictureButtonText.text = Lab3D.languagesDic["F_ShowPicture"];

        ((helpLineButton.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["F_ShowLine"];
    }

    /// <summary>
    /// Wires both panel copies of each slider and restart button to the same handlers, so either UI
    /// drives one shared state.
    /// </summary>
    void Start() {

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 0.56f, -1.0f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.4f, 0.0f);

        instance = this;

        ChangeLanguage();

        Lab3D.currentSceneName = "phy_zenvano_006";
        Lab3D.currentSceneTitleName = Lab3D.languagesDic["F_G6"];

        // Captured before anything moves yanShiQi, since LateUpdate treats it as the rest
        // position.
        yanShiQiResetPos = yanShiQi.transform.position;

        // GameObject.Find returns null for a missing path, so reading .transform here would throw
        // and the rest of Start would not run.
        canvas = GameObject.Find("Canvas_Message/Panel_control/Scroll View/Viewport/Content").transform;
        vrcanvas = GameObject.Find("Canvas_Message/Panel_vrcontrol/Scroll View/Viewport/Content").transform;

        frictionSlider.onValueChanged.AddListener(ChangeFriction);
        vrfrictionSlider.onValueChanged.AddListener(ChangeFriction);

        dropBallButton.onClick.AddListener(DropBall);

        helpLineButton.onClick.AddListener(ShowHelpLine);

        pictureButton.onClick.AddListener(ShowPicture);

        againButton = (canvas.Find("Sv0_Button_Again")).GetComponent<Button>();
        vragainButton = (vrcanvas.Find("Sv0_Button_Again")).GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);

        vragainButton.onClick.AddListener(RestartScene);

        // The surface has zero dynamic friction until a slider moves.
        frictionPhysicMaterial.dynamicFriction = 0;

        // 100 physics steps per second; OnDestroy sets it back to 0.02.
        Time.fixedDeltaTime = 0.01f;

        isShowHelpLine = true;

        // BuZhouYi raises this to 1, so Update's first stage waits for a release.
        buZhouNum = 0;
        BuZhouYi();

        Lab3D.titleNamePY = Lab3D.languagesDic["F_G6"];
        Lab3D.currentSceneNotesName = Lab3D.languagesDic["TiShi_ZhunZeXieMinLv"];

        isSelectLookMove = true;

    }

    /// <summary>
    /// Toggles on the object's actual active state rather than on isShowPicture, then brings the
    /// flag and both labels in line with it.
    /// </summary>
    public void ShowPicture()
    {
        if (pictureTra.gameObject.activeSelf)
        {

            pictureTra.gameObject.SetActive(false);
            isShowPicture = false;
            ((pictureButton.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["F_ShowPicture"];
            vrPictureButtonText.text = Lab3D.languagesDic["F_ShowPicture"];
        }
        else
        {

            pictureTra.gameObject.SetActive(true);
            isShowPicture = true;
            ((pictureButton.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["F_HidePicture"];
            vrPictureButtonText.text = Lab3D.languagesDic["F_HidePicture"];
        }

    }

    /// <summary>
    /// Shared by both sliders. Writing the value of the other slider re-enters this method once
    /// with the same f; in that call both sliders already hold f, so no further event fires.
    /// </summary>
    public void ChangeFriction(float f)
    {
        vrfrictionSlider.value = f;
        frictionSlider.value = f;
        // Slider value scaled by 0.05: f = 0.5 gives dynamicFriction 0.025.
        frictionPhysicMaterial.dynamicFriction = f * 0.05f;

        Lab3D.isMouseCtrlButton = true;

        // Zeroing the velocity before a release matters because DropBall returns before enabling
        // gravity if the ball is still moving.
        if (!isDroping)
        {
            phy_zenvano_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
        }

        // Bands by f: 0.3 picks mesh1 and 0.79 picks mesh3; f of 1 or more matches no branch and
        // leaves the current mesh.
        if (f < 0.2)
        {
            skin.sharedMesh = mesh0;
        }
        else if (f < 0.4f)
        {
            skin.sharedMesh = mesh1;
        }
        else if (f < 0.6f)
        {
            skin.sharedMesh = mesh2;
        }
        else if (f < 0.8f)
        {
            skin.sharedMesh = mesh3;
        }
        else if (f < 1f)
        {
            skin.sharedMesh = mesh4;
        }
    }

    public void DropBall()
    {
        // Repeated clicks during a run do nothing.
        if (isDroping)
        {
            return;
        }

        // Only when the ball has moved more than 0.001 since the last release are the old trail
        // balls and pictures destroyed; releasing again from the same spot keeps them.
        if ((lastDropPosition - phy_zenvano_006_BallCtrl.instance.transform.position).magnitude > 0.001f)
        {
            lastDropPosition = phy_zenvano_006_BallCtrl.instance.transform.position;

            for (int i = virtualBallTra.childCount - 1; i >= 0; i--)
            {
                Destroy(virtualBallTra.GetChild(i).gameObject);
            }

            //清理照片
            for (int i = pictureTra.childCount - 1; i >= 0; i--)
            {
                Destroy(pictureTra.GetChild(i).gameObject);
            }
        }

        // The controller flags below are set before the early returns, so they apply even when
        // gravity is not switched on here.
        isDroping = true;

        phy_zenvano_006_BallCtrl.instance.isFirstDroping = true;
        phy_zenvano_006_BallCtrl.instance.isSecondDroping = false;
        phy_zenvano_006_BallCtrl.instance.isAddSecondVelocity = false;
        phy_zenvano_006_BallCtrl.instance.isAddFirstVelocity = false;

        phy_zenvano_006_BallCtrl.instance.isVirtualHide = false;

        dropPosition = phy_zenvano_006_BallCtrl.instance.transform.position;

        //显示轨迹小球
        for (int i = 0; i < virtualBallTra.childCount; i++)
        {
            virtualBallTra.GetChild(i).gameObject.SetActive(true);

            virtualBallTra.GetChild(i).GetComponent<SphereCollider>().enabled = false;
        }

        // A ball that is still moving or already under gravity keeps its state; only a resting
        // ball without gravity gets the start below.
        if (phy_zenvano_006_BallCtrl.instance.ballRigid.velocity != Vector3.zero)
        {

            return;
        }

        //重力
        if (phy_zenvano_006_BallCtrl.instance.ballRigid.useGravity)
        {
            return;
        }

        phy_zenvano_006_BallCtrl.instance.ballRigid.useGravity = true;
        phy_zenvano_006_BallCtrl.instance.isFirstDroping = true;
        phy_zenvano_006_BallCtrl.instance.dropTime = 0f;

        // The right hit point becomes LineRenderer index 1 and the left hit index 0; with no hit
        // the end falls back to x = 1.414 or -1.414 at ball height and z 0.
        if (Physics.Raycast(phy_zenvano_006_BallCtrl.instance.transform.position, Vector3.right, out helpLineRightRayHit))
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(1, helpLineRightRayHit.point);
        }
        else
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(1, new Vector3(1.414f, phy_zenvano_006_BallCtrl.instance.transform.position.y, 0));
        }

        if (Physics.Raycast(phy_zenvano_006_BallCtrl.instance.transform.position, Vector3.left, out helpLineLeftRayHit))
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(0, helpLineLeftRayHit.point);
        }
        else
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(0, new Vector3(-1.414f, phy_zenvano_006_BallCtrl.instance.transform.position.y, 0));
        }

        // A marker copy at the release point, parented under virtualBallTra so a later release
        // from another spot destroys it.
        GameObject go = Instantiate(virtualYellowBall);

        go.transform.SetParent(virtualBallTra);
        go.transform.position = phy_zenvano_006_BallCtrl.instance.transform.position;
    }

    /// <summary>
    /// Same toggle pattern as ShowPicture, but isShowHelpLine is also read by LateUpdate when
    /// deciding whether to reactivate the line.
    /// </summary>
    public void ShowHelpLine()
    {
        if (helpLine.gameObject.activeSelf)
        {
            ((helpLineButton.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["F_ShowLine"];

            vrHelpLineButtonText.text = Lab3D.languagesDic["F_ShowLine"];
            helpLine.gameObject.SetActive(false);

            isShowHelpLine = false;
        }
        else
        {
            ((helpLineButton.transform.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic["F_HideLine"];

            vrHelpLineButtonText.text = Lab3D.languagesDic["F_HideLine"];
            helpLine.gameObject.SetActive(true);
            isShowHelpLine = true;
        }
    }

    void RestartScene()
    {
        // The name must match a scene in the build settings for the load to succeed.
        SceneManager.LoadScene("phy_zenvano_006");
    }

    void Update() {
        if (isDroping)
        {
            frictionSlider.interactable = false;
            vrfrictionSlider.interactable = false;
        }
        else
        {
            frictionSlider.interactable = true;
            vrfrictionSlider.interactable = true;
        }

        // States 0 and 3 make raycasts ignore triggers, state 1 enables them only while the ball
        // is on layer 8, and any other state leaves the setting as it was.
        if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
        {
            Physics.queriesHitTriggers = false;
        }
        else if (Lab3D.mouseState == 1)
        {
            if (((phy_zenvano_006_BallCtrl.instance.transform).gameObject.layer == 8))
            {
                Physics.queriesHitTriggers = true;
            }
        }

        // While the ball is on layer 8 in mouse state 1, trail ball colliders are switched off so
        // they stay out of raycasts.
        if (phy_zenvano_006_BallCtrl.instance.gameObject.layer == 8 && Lab3D.mouseState == 1 && virtualBallTra.childCount != 0)
        {
            for (int a = 0; a < virtualBallTra.childCount; a++)
            {
                if (virtualBallTra.GetChild(a).GetComponent<SphereCollider>().enabled)
                {
                    virtualBallTra.GetChild(a).GetComponent<SphereCollider>().enabled = false;
                }
            }
        }

        if (!instance.isDroping)
        {
            for (int i = 0; i < virtualBallTra.childCount; i++)
            {
                if (virtualBallTra.GetChild(i).gameObject.activeSelf)
                {
                    continue;
                }

                for (int i2 = 0; i2 < virtualBallTra.childCount; i2++)
                {
                    virtualBallTra.GetChild(i2).GetComponent<SphereCollider>().enabled = false;
                }
            }

            // The same raycasts as DropBall run every frame while not dropping, so the guide line
            // follows the ball as it is moved; a right hit on an object named "Ball" keeps the old
            // end.
            if (Physics.Raycast(phy_zenvano_006_BallCtrl.instance.transform.position, Vector3.right, out instance.helpLineRightRayHit))
            {
                if (instance.helpLineRightRayHit.transform.name != "Ball")
                {
                    instance.helpLine.GetComponent<LineRenderer>().SetPosition(1, instance.helpLineRightRayHit.point);
                }
            }
            else
            {
                instance.helpLine.GetComponent<LineRenderer>().SetPosition(1, new Vector3(1.414f, phy_zenvano_006_BallCtrl.instance.transform.position.y, 0));
            }

            if (Physics.Raycast(phy_zenvano_006_BallCtrl.instance.transform.position, Vector3.left, out instance.helpLineLeftRayHit))
            {
                if (instance.helpLineRightRayHit.transform == null || instance.helpLineRightRayHit.transform.name != "Ball")
                {
                    instance.helpLine.GetComponent<LineRenderer>().SetPosition(0, instance.helpLineLeftRayHit.point);
                }
            }
            else
            {
                instance.helpLine.GetComponent<LineRenderer>().SetPosition(0, new Vector3(-1.414f, phy_zenvano_006_BallCtrl.instance.transform.position.y, 0));
            }
        }

        // Only one branch runs per frame, so the sequence moves at most one stage per frame: 1 to
        // 2 on any dropping frame, 2 to 3 once move drops below y 0.318, 3 to 4 below 0.07.
        if (buZhouNum == 1 && isDroping)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && move.position.y < 0.318f && isDroping)
        {
            BuZhouSan();
        }
        else if (buZhouNum == 3 && move.position.y < 0.07f && isDroping)
        {
            BuZhouSi();
        }
        else if (buZhouNum == 4 && (dropPosition.y >= 0.245f || dropPosition.y <= 0.244f) && isDroping)
        {
            BuZhouWu();
        }

        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            // The Lerp factor is moveSpeed times deltaTime: with moveSpeed 5 at 60 fps each frame
            // closes about 8% of the remaining gap, and easing stops within 0.0001 of the origin.
            zMoveTra.position = Vector3.Lerp(zMoveTra.position, Vector3.zero, moveSpeed * Time.deltaTime);
            zMoveTra.localRotation = Quaternion.Lerp(zMoveTra.localRotation, Quaternion.identity, moveSpeed * Time.deltaTime);

            if ((zMoveTra.position - Vector3.zero).magnitude < 0.0001f)
            {
                isSelectLookMove = false;
            }
        }

        if (canScale)
        {
            // The x scale is inverted while y and z are copied: a parent scale of (2, 1, 1) gives
            // guiDao and both titles (0.5, 1, 1).
            zMoveTra.localScale = yanShiQi.transform.parent.localScale;

            Vector3 parentScale = yanShiQi.transform.parent.localScale;
            guiDao.localScale = new Vector3(1f / parentScale.x, parentScale.y, parentScale.z);
            CanvasBiaoTi.localScale = new Vector3(1f / parentScale.x, parentScale.y, parentScale.z);

            zCanvasBiaoTi.localScale = CanvasBiaoTi.localScale;

            phy_zenvano_006_Move.instance.UpDateMesh();
        }
    }

    private void LateUpdate()
    {
        // With CameraMain_S.IsChange false, the collider is turned off and neither view branch
        // runs.
        if (!CameraMain_S.IsChange)
        {
            ((zMoveTra).GetComponent<BoxCollider>()).enabled = false;
            return;
        }

        // Entering drag view hides the real ball, the guide line, pictures and trail and lifts
        // yanShiQi 10 units, showing ballMove at the ball's position instead; setting
        // isSelectLookMove starts Update's easing.
        if (Lab3D.mouseState == 1 && zMoveTra.gameObject.layer == 8 && !isDroping)
        {
            zMoveTra.GetChild(1).localPosition = yanShiQiResetPos;
            ballMove.gameObject.SetActive(true);
            ballMove.localPosition = phy_zenvano_006_BallCtrl.instance.transform.position;
            yanShiQi.transform.position = yanShiQiResetPos + Vector3.up * 10;
            phy_zenvano_006_BallCtrl.instance.gameObject.SetActive(false);

            helpLine.gameObject.SetActive(false);
            pictureTra.gameObject.SetActive(false);
            virtualBallTra.gameObject.SetActive(false);

            isSelectLookMove = true;
        }
        else if (!isSelectLookMove)
        {
            // Reached every frame once easing has ended: restores the normal view, reactivating
            // the line and picture only if their flags say so and returning zMoveTra to layer 0 at
            // the origin.
            zMoveTra.GetChild(1).localPosition = yanShiQiResetPos + Vector3.up * 10;
            ballMove.gameObject.SetActive(false);

            if (isShowHelpLine)
            {
                helpLine.gameObject.SetActive(true);
            }

            if (isShowPicture)
            {
                pictureTra.gameObject.SetActive(true);
            }

            virtualBallTra.gameObject.SetActive(true);

            zMoveTra.gameObject.layer = 0;
            zMoveTra.position = Vector3.zero;
            zMoveTra.rotation = Quaternion.identity;
            yanShiQi.transform.position = yanShiQiResetPos;
            phy_zenvano_006_BallCtrl.instance.gameObject.SetActive(true);
        }

        ((zMoveTra).GetComponent<BoxCollider>()).enabled = true;
    }

    /// <summary>
    /// Each step method shows its message and then sets buZhouNum to its own number, which Update's
    /// chain checks for the next stage.
    /// </summary>
    public void BuZhouYi()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TiShi_BuZhouYi"], Lab3D.languagesDic["TiShi_BuZhouYiText"]);

        buZhouNum = 1;

    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TiShi_BuZhouEr"] , Lab3D.languagesDic["TiShi_BuZhouErText"] );
        buZhouNum = 2;
    }


    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TiShi_BuZhouSan"] , Lab3D.languagesDic["TiShi_BuZhouSanText"] );
        buZhouNum = 3;
    }

    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TiShi_BuZhouSi"] , Lab3D.languagesDic["TiShi_BuZhouSiText"] );
        buZhouNum = 4;
    }

    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TiShi_BuZhouWu"] , Lab3D.languagesDic["TiShi_BuZhouWuText"] );
        buZhouNum = 5;
    }


    /// <summary>
    /// Static, so other scripts can call it without holding the instance; the 4 is passed unchanged
    /// to TiShiMess.
    /// </summary>
    public static void TiShiXiuGaiWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_GaiBianWeiZhi"],4);
    }

    /// <summary>
    /// Physics.queriesHitTriggers and Time.fixedDeltaTime are global and outlive the scene, so both
    /// are put back to Unity's defaults here.
    /// </summary>
    public void OnDestroy()
    {
        Physics.queriesHitTriggers = true;
        Time.fixedDeltaTime = 0.02f;
    }

    public void OnApplicationQuit()
    {
    }
}
