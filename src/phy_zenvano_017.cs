/*
 * Drives a Unity physics lab scene. The user first levels the apparatus, then drags ciTieTra along
 * its right axis to set the ball's start height, then releases the ball. The ball rolls down, is
 * launched horizontally from zeroZero, and leaves a trail of copies of virtualBall along the ideal
 * fall path. Update runs the leveling animation, the drag and snap rules (keyed to layer 8 and
 * Lab3D.mouseState), and a BuZhou step counter that advances 1 through 9. FixedUpdate fixes the
 * ball's speed and spawns the copies. State is shared through the static instance and the static
 * phy_zenvano_017_VirtualBall.gaoliangNum count. Start must capture positions before anything
 * moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_017 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 LeftBackButtomDirOldPos;
    Vector3 LeftForwardButtomDirOldPos;
    Vector3 RightBackButtomDirOldPos;
    Vector3 RightForwardButtomDirOldPos;
    /// <summary>
    /// Where the ball rests and is tested against before release. It always equals
    /// ciTieTra.position plus offsetBallToCiTie, and Update recomputes it whenever ciTieTra moves.
    /// </summary>
    Vector3 ballResetPos;
    /// <summary>
    /// ciTieTra position at the last release. If ciTieTra differs from it at the next release, the
    /// recorded dots and the line are cleared. VirtualCiTie is parked at this position.
    /// </summary>
    Vector3 ciTieDropPos;
    /// <summary>
    /// Start position of ciTieTra; dragging measures distance from here along ciTieTra.right.
    /// </summary>
    Vector3 ciTieFirstPos;
    /// <summary>
    /// Fixed ball-minus-ciTieTra vector taken in Start; adding it to ciTieTra.position keeps the
    /// ball seated as ciTieTra moves.
    /// </summary>
    Vector3 offsetBallToCiTie;
    /// <summary>
    /// Assigned in Start, so it is null for any caller that runs before this object's Start.
    /// </summary>
    public static phy_zenvano_017 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform LeftBackButtomDir;
    public Transform RightBackButtomDir;
    public Transform LeftForwardButtomDir;
    public Transform RightForwardButtomDir;
    public Transform LeftBackButtom;
    public Transform startButton;
    public Transform bubble;
    public Transform lineRoll;
    public Transform ball;
    public Transform whiteLine;
    public Rigidbody ballRigid;
    public Transform dangBan;
    public Transform ciTieTra;
    public Transform ciTieDir;
    public Transform flashTra;
    public Transform zeroZero;
    public Transform huaCao;
    public Text ShowFlashText;
    public Text vrShowFlashText;
    public Transform DotTra;
    public Transform VirtualCiTie;
    public GameObject virtualBall;
    public Transform PanelControl;
    public Transform InfoPanel;
    public Transform VRInfoPanel;
    public Slider playVelocity;
    public Slider vrplayVelocity;
    public Transform leftFront;
    public Transform RightFront;
    public Transform RightBack;
    public LineRenderer line;
    public bool startDrop;                                                                                  //开始下落    
    public bool isBalance;                                                                                  //是否平衡小球
    public bool isShowFlash;                                                                                //是否显示高亮
    public bool isShowLine;                                                                                 //是否显示记录点连线
    public bool isFixBallPos;                                                                               //是否矫正小球位置
    /// <summary>
    /// Latches true once the leveling animation finishes. Until then the release button does
    /// nothing in Update.
    /// </summary>
    public bool isShowBalanceTiShi;
    /// <summary>
    /// Set while at step 6 when ciTieTra was moved and the ball released. It is consumed once a
    /// highlight exists, moving to step 7.
    /// </summary>
    public bool canUpdateBuZhouQi;
    /// <summary>
    /// True for one second after a release with a moved ciTieTra (see SetIsChangeCiTiePosFalse),
    /// which gives the step check that window.
    /// </summary>
    public bool isChangeCiTiePos;
    /// <summary>
    /// True for one second after the line is drawn; step 8 only advances to 9 inside that window.
    /// </summary>
    public bool isClickShowLineButton;
    public bool isGoBack;                                                                                   //收纳进动回位中
    public bool isXiFu;                                                                                     //吸附小球回位中
    public bool isRemove;                                                                                   //高亮出圆环
    Quaternion dangBanResetQuaternion;                                                                      //档板重置旋转值
    /// <summary>
    /// Snap radius in world units. A released ball within this distance of ballResetPos jumps onto
    /// it.
    /// </summary>
    public float ballXiFuOffset = 0.020f;
    public float dropTime;                                                                                  //落下的时间
    public int BuZhou;                                                                                      //步骤编号
    /// <summary>
    /// Per-frame copy of the static phy_zenvano_017_VirtualBall.gaoliangNum, refreshed at the top
    /// of Update.
    /// </summary>
    public int gaoliangNum;                                                                                 //高亮数量
    public Text restartText;                                                                                   //再玩一次控件
    public Text vrrestartText;
    public Text tiaoPingText;                                                                                  //调平控件
    public Text vrtiaoPingText;
    public Text releaseText;                                                                                   //释放控件
    public Text vrreleaseText;
    public Text guijiText;                                                                                   //描绘轨迹控件
    public Text vrguijiText;
    public Text infoTextX;                                                                                  //时间文本上
    public Text infoTextY;                                                                                  //时间文本下
    public Text infoText;                                                                                   //描述文本
    public Text vrinfoTextX;                                                                                  //vr时间文本上
    public Text vrinfoTextY;                                                                                  //vr时间文本下
    public Text vrinfoText;                                                                                   //vr描述文本

    #region Base
    void Awake()
    {

    }
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Each desktop label and its VR twin get the same localized string. Only the VR label is
        // then passed to Lab3D.ChangePanelControlButton.
        restartText.text = Lab3D.languagesDic["Button_Restart"]; vrrestartText.text = Lab3D.languagesDic["Button_Restart"];
        Lab3D.ChangePanelControlButton(vrrestartText);
        tiaoPingText.text = Lab3D.languagesDic["Button_CiTieTiaoPing"]; vrtiaoPingText.text = Lab3D.languagesDic["Button_CiTieTiaoPing"];
        Lab3D.ChangePanelControlButton(vrtiaoPingText);
        ShowFlashText.text = Lab3D.languagesDic["Button_XianShiZenvanoLiang"]; vrShowFlashText.text = Lab3D.languagesDic["Button_XianShiZenvanoLiang"];
        Lab3D.ChangePanelControlButton(vrShowFlashText);
        releaseText.text = Lab3D.languagesDic["Button_ShuangCiTie"]; vrreleaseText.text = Lab3D.languagesDic["Button_ShuangCiTie"];
        Lab3D.ChangePanelControlButton(vrreleaseText);
        guijiText.text = Lab3D.languagesDic["Button_MuHuiGuiJi"]; vrguijiText.text = Lab3D.languagesDic["Button_MuHuiGuiJi"];
        Lab3D.ChangePanelControlButton(vrguijiText);
        // infoTextX and infoTextY are both given the same key.
        infoTextX.text = Lab3D.languagesDic["Info_ShuiPingCiTieResult"]; vrinfoTextX.text = Lab3D.languagesDic["Info_ShuiPingCiTieResult"];
        infoTextY.text = Lab3D.languagesDic["Info_ShuiPingCiTieResult"]; vrinfoTextY.text = Lab3D.languagesDic["Info_ShuiPingCiTieResult"];
        infoText.text = Lab3D.languagesDic["Info_ShuangCiTie"]; vrinfoText.text = Lab3D.languagesDic["Info_ShuangCiTie"];
        // Assumes the slider's fourth child (index 3) carries a Text; PlayVelocityChange later
        // rewrites it with the value appended.
        playVelocity.transform.GetChild(3).GetComponent<Text>().text = Lab3D.languagesDic["Slider_phy_jing_001_02"];
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text = Lab3D.languagesDic["Slider_phy_jing_001_02"];

    }

    void Start()
    {
        instance = this;
        // GameObject.Find only returns active objects with that exact name; if Canvas or VRCanvas
        // is missing or inactive, .transform throws here.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Button_Restart").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Button_Restart").GetComponent<Button>();
        // Runs before the slider listeners are added, so these initial label writes do not trigger
        // PlayVelocityChange.
        ChangeLanguage();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.currentSceneName = "phy_zenvano_017";
        Lab3D.currentSceneTitleName = "Title_phy_zenvano_017";
        Lab3D.titleNamePY = "dragcitiegao";
        Lab3D.currentSceneNotesName = "Notes_phy_zenvano_017";
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.6f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.4f, 0f);
        isRemove = false;
        // These captures must happen before any drag or drop, because every later reset and snap
        // is measured from them.
        offsetBallToCiTie = ball.position - ciTieTra.position;
        ciTieFirstPos = ciTieTra.position;
        ciTieDropPos = ciTieTra.position;
        dangBanResetQuaternion = dangBan.rotation;
        LeftBackButtomDirOldPos = LeftBackButtomDir.position;
        RightBackButtomDirOldPos = RightBackButtomDir.position;
        LeftForwardButtomDirOldPos = LeftForwardButtomDir.position;
        RightForwardButtomDirOldPos = RightForwardButtomDir.position;
        isGoBack = false;
        isChangeCiTiePos = false;
        // Static fields keep their values across SceneManager.LoadScene, so the highlight count is
        // cleared explicitly on every scene start.
        phy_zenvano_017_VirtualBall.gaoliangNum = 0;

        // At this point ballResetPos equals the ball's starting position.
        ballResetPos = ciTieTra.position + offsetBallToCiTie;
        ballXiFuOffset = 0.02f;
        startDrop = false;
        dropTime = 0f;
        isShowFlash = false;
        isBalance = false;
        isShowLine = false;
        isFixBallPos = false;
        isShowBalanceTiShi = false;
        canUpdateBuZhouQi = false;
        BuZhou = 0;
        // Sets BuZhou to 1 and shows the first step text; Update's step chain starts from here.
        BuZhouYi();
        // These Physics settings are global, not per scene, and stay in effect after this scene
        // unloads.
        Physics.defaultSolverIterations = 3;
        Physics.sleepThreshold = 0.005f;
        Physics.defaultContactOffset = 0.01f;
        Physics.bounceThreshold = 0.0001f;
        // Both sliders share one handler, which mirrors the value into the other slider.
        playVelocity.onValueChanged.AddListener(PlayVelocityChange);
        vrplayVelocity.onValueChanged.AddListener(PlayVelocityChange);
    }
    /// <summary>
    /// 重启场景
    /// </summary>
    private void RestartScene()
    {
        // Changes the global contact offset just before the reload; the reloaded scene's Start
        // sets it back to 0.01.
        Physics.defaultContactOffset = 0.0001f;
        SceneManager.LoadScene("phy_zenvano_017");
    }
    #endregion

    void Update()
    {
        // The viewing camera is looked up every frame: the VR head when CameraMain_S.IsChange is
        // set, otherwise the object named CacheCamera.
        if (CameraMain_S.IsChange)
        {
            cameraMain = ShowLine.VR_Head.transform;
        }
        else
        {
            cameraMain = GameObject.Find("CacheCamera").transform;
        }
        // When the camera sits at positive z, the marker meshes of flash balls (child 0/0) and
        // dots (child 1/0) are hidden; otherwise they are shown. Only markers whose GameObject is
        // active are touched.
        if (cameraMain.position.z > 0f)
        {
            for (int i = flashTra.childCount - 1; i >= 0; i--)
            {
                if (flashTra.GetChild(i).GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    flashTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }
            }
            for (int i = DotTra.childCount - 1; i >= 0; i--)
            {
                if (DotTra.GetChild(i).GetChild(1).GetChild(0).gameObject.activeSelf)
                {
                    DotTra.GetChild(i).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        else
        {
            for (int i = flashTra.childCount - 1; i >= 0; i--)
            {
                if (flashTra.GetChild(i).GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    flashTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            for (int i = DotTra.childCount - 1; i >= 0; i--)
            {
                if (DotTra.GetChild(i).GetChild(1).GetChild(0).gameObject.activeSelf)
                {
                    DotTra.GetChild(i).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        gaoliangNum = phy_zenvano_017_VirtualBall.gaoliangNum;
        // Forced every frame, so physics keeps a 0.02 s step in scaled time even while timeScale
        // is slowed below.
        Time.fixedDeltaTime = 0.02f;
        if (isBalance)
        {
            if (isGoBack)
            {
                // Return phase. While the angle is above 359 it climbs back at 0.5 degrees per
                // second and the bubble moves back. When it wraps past 360 to near 0, the else
                // branch snaps both to exactly zero. The step check below needs an exact zero.
                if (lineRoll.localEulerAngles.z > 359f)
                {
                    lineRoll.localEulerAngles += new Vector3(0, 0, Time.deltaTime * 0.5f);
                    Vector3 orientation = bubble.localPosition;
                    bubble.localPosition = new Vector3(orientation.x - 0.01f * Time.deltaTime * 0.5f, 0f, orientation.z);
                    if (bubble.localPosition.x > 0f)
                    {
                        RightFront.gameObject.SetActive(false);
                        RightBack.gameObject.SetActive(true);
                    }
                }
                else
                {
                    lineRoll.localEulerAngles = Vector3.zero;
                    bubble.localPosition = new Vector3(0f, 0f, bubble.localPosition.z);
                    // The prompt and the hiding of RightBack happen once; isShowBalanceTiShi stays
                    // true afterwards and unlocks release.
                    if (isShowBalanceTiShi == false)
                    {
                        TiShiYiShuiPing();
                        RightBack.gameObject.SetActive(false);
                        isShowBalanceTiShi = true;
                    }
                }
            }
            else
            {
                // Tilt phase. Unity reports localEulerAngles in 0 to 360, so decreasing from 0
                // wraps to just under 360. The angle drops 0.5 degrees per second while the
                // bubble's x grows by 0.005 per second.
                lineRoll.localEulerAngles -= new Vector3(0, 0, Time.deltaTime * 0.5f);
                Vector3 orientation = bubble.localPosition;
                bubble.localPosition = new Vector3(orientation.x + 0.01f * Time.deltaTime * 0.5f, 0f, orientation.z);
                if (bubble.localPosition.x < 0f)
                {
                    leftFront.gameObject.SetActive(true);
                }
                else if (bubble.localPosition.x > 0f)
                {
                    leftFront.gameObject.SetActive(false);
                    RightFront.gameObject.SetActive(true);
                }
                // When the angle falls into the 359 to 359.5 window, the animation switches to the
                // return phase.
                if (lineRoll.localEulerAngles.z < 359.5f && lineRoll.localEulerAngles.z > 359f)
                {
                    isGoBack = true;
                }
            }
            // While the ball is on layer 8 its velocity is zeroed each frame. Its collider shrinks
            // to 0.008 while away from ballResetPos; release restores 0.015.
            if (ball.gameObject.layer == 8)
            {
                ballRigid.velocity = Vector3.zero;
                if (ball.position != ballResetPos)
                {
                    ball.GetComponent<SphereCollider>().radius = 0.008f;
                }
            }
            if (isShowBalanceTiShi)
            {
                // Press visual: the button drops to y 0.047 while held on layer 8 and returns to
                // 0.052 on mouseState 0. The release itself only proceeds when the ball is on
                // ballResetPos (Unity's Vector3 == is approximate, within about 1e-5).
                if (startButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    startButton.localPosition = new Vector3(startButton.localPosition.x, 0.047f, startButton.localPosition.z);
                    if (ball.position == ballResetPos)
                    {
                        // A moved ciTieTra invalidates the old recording: the dots are destroyed,
                        // the line is hidden and the highlight count is zeroed. VirtualCiTie then
                        // marks the new release spot.
                        if (ciTieDropPos != ciTieTra.position)
                        {
                            isChangeCiTiePos = true;
                            base.StartCoroutine(SetIsChangeCiTiePosFalse());
                            VirtualCiTie.position = ciTieTra.position;
                            ciTieDropPos = ciTieTra.position;
                            for (int i = DotTra.childCount - 1; i >= 0; i--)
                            {
                                // Iterating from the last child and using DestroyImmediate keeps
                                // indices valid. childCount also drops at once, so the recount
                                // below sees the cleared state.
                                DestroyImmediate(DotTra.GetChild(i).gameObject);
                            }
                            line.gameObject.SetActive(false);
                            phy_zenvano_017_VirtualBall.gaoliangNum = 0;
                        }
                        ball.GetComponent<SphereCollider>().radius = 0.015f;
                        startDrop = true;
                        isXiFu = false;
                        isFixBallPos = false;
                        phy_zenvano_017_Ball.instance.isJianSu = false;
                        ballRigid.useGravity = true;
                        for (int i = flashTra.childCount - 1; i >= 0; i--)
                        {
                            DestroyImmediate(flashTra.GetChild(i).gameObject);
                        }
                        Lab3D.UpdatePlayerAndPlayerControl();
                        UpdateZenvanoLiangNum();
                    }
                    // Resetting the layer makes one press act only once.
                    startButton.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if (Lab3D.mouseState == 0)
                {
                    startButton.gameObject.layer = 0;
                    startButton.localPosition = new Vector3(startButton.localPosition.x, 0.052f, startButton.localPosition.z);
                }
            }
            // Dragging ciTieDir: ciTieTra is placed along its right axis at ciTieDir's distance
            // from ciTieFirstPos. Only the distance counts, so a handle 0.05 away in any direction
            // puts ciTieTra 0.05 along right. ballResetPos is taken before the move, so it lags by
            // one frame.
            if (ciTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
                ciTieTra.position = ciTieFirstPos + ciTieTra.right.normalized * (ciTieDir.position - ciTieFirstPos).magnitude;
                float offset = (ciTieTra.position - whiteLine.position).magnitude;
                // The white line's y scale is set to half the ciTieTra-to-whiteLine distance.
                whiteLine.localScale = new Vector3(whiteLine.localScale.x, offset / 2, whiteLine.localScale.z);
                if (startDrop == false)
                {
                    ball.position = ciTieTra.position + offsetBallToCiTie;
                    ballRigid.velocity = Vector3.zero;
                }
            }
            else
            {
                // When not dragged, the handle snaps back onto ciTieTra so the next drag starts
                // from it.
                ciTieDir.position = ciTieTra.position;
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
            }
            // Grabbing dangBan puts the ball back on ciTieTra, restores dangBan's Start rotation
            // and clears the ball's hadDot flag. When not grabbed, dangBan's rigidbody velocity is
            // zeroed every frame.
            if (dangBan.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                ball.position = ciTieTra.position + offsetBallToCiTie;
                ballRigid.velocity = Vector3.zero;
                dangBan.rotation = dangBanResetQuaternion;
                phy_zenvano_017_Ball.instance.hadDot = false;
            }
            else
            {
                dangBan.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
            // Snap on let go: an offset of 0.015 is under ballXiFuOffset (0.02) and the ball jumps
            // to ballResetPos; at 0.025 it stays where it was dropped.
            if (ball.gameObject.layer == 8 && Lab3D.mouseState == 0)
            {
                Vector3 offset = ball.position - ballResetPos;
                if (offset.magnitude < ballXiFuOffset)
                {
                    ball.position = ballResetPos;
                    phy_zenvano_017_Ball.instance.hadDot = false;
                }
            }
            if (huaCao.gameObject.layer == 8 && (Lab3D.mouseState == 0 || Lab3D.mouseState == 3))
            {
                huaCao.gameObject.layer = 0;
            }
            // Warns while ciTieTra is being dragged away from the last release spot and recorded
            // dots exist.
            if (DotTra.childCount > 0 && ciTieTra.position != ciTieDropPos && ciTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                TiShiCiTieWeiZhiGaiBian();
            }
            if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
            {
                ciTieDir.gameObject.layer = 0;
            }
            // VirtualCiTie is visible only while dots exist, as a marker of where ciTieTra stood
            // for them.
            if (DotTra.childCount > 0)
            {
                VirtualCiTie.gameObject.SetActive(true);
            }
            else
            {
                VirtualCiTie.gameObject.SetActive(false);
            }
            // Letting go of ciTieTra within 0.02 of VirtualCiTie snaps it back onto that spot and
            // re-seats the ball, so the earlier recording stays consistent.
            if (VirtualCiTie.gameObject.activeSelf && (ciTieTra.position - VirtualCiTie.position).magnitude < 0.02f && Lab3D.mouseState == 0 && ciTieTra.position != VirtualCiTie.position)
            {
                ciTieTra.position = VirtualCiTie.position;
                ball.position = ciTieTra.position + offsetBallToCiTie;
                ballRigid.velocity = Vector3.zero;
                TiShiXiaoQiuWeiZhiGaiBian();
            }
        }
        else if (isShowBalanceTiShi == false)
        {
            // Before leveling, pressing start only shows the level-first prompt. The button and
            // ball layers are cleared every frame, so the ball cannot be grabbed, but ciTieTra can
            // still be dragged.
            if (startButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                TiShiXianTiaoPing();
                ShowLine.UseObj = null;
            }
            startButton.localPosition = new Vector3(startButton.localPosition.x, 0.052f, startButton.localPosition.z);
            startButton.gameObject.layer = 0;
            ball.gameObject.layer = 0;
            if (ciTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
                ciTieTra.position = ciTieFirstPos + ciTieTra.right.normalized * (ciTieDir.position - ciTieFirstPos).magnitude;
                float offset = (ciTieTra.position - whiteLine.position).magnitude;
                whiteLine.localScale = new Vector3(whiteLine.localScale.x, offset / 2, whiteLine.localScale.z);
                if (startDrop == false)
                {
                    ball.position = ciTieTra.position + offsetBallToCiTie;
                    ballRigid.velocity = Vector3.zero;
                }
            }
            else
            {
                ciTieDir.position = ciTieTra.position;
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
            }
        }

        // At most one step transition per frame, tried in this order. 1 to 2 on exact level, 2 to
        // 3 on release, 3 to 4 after more than 4 dots, 4 to 5 once the line shows, and 5 to 6 once
        // a highlight exists.
        if (lineRoll.localEulerAngles == Vector3.zero && BuZhou == 1)
        {
            BuZhouEr();
        }
        else if (startDrop && BuZhou == 2)
        {
            BuZhouSan();
        }
        else if (DotTra.childCount > 4 && BuZhou == 3)
        {
            BuZhouSi();
        }
        else if (line.gameObject.activeSelf && BuZhou == 4)
        {
            BuZhouWu();
        }
        else if (phy_zenvano_017_VirtualBall.gaoliangNum > 0 && BuZhou == 5)
        {
            BuZhouLiu();
        }
        else if (isChangeCiTiePos && startDrop && BuZhou == 6)
        {
            canUpdateBuZhouQi = true;
        }
        else if (canUpdateBuZhouQi && phy_zenvano_017_VirtualBall.gaoliangNum > 0)
        {
            BuZhouQi();
            TiShiPinShanFa();
            canUpdateBuZhouQi = false;
        }
        else if (isShowFlash && BuZhou == 6)
        {
            BuZhouQi();
            TiShiPinShanFa();
        }
        else if (isShowFlash && startDrop && BuZhou == 7)
        {
            BuZhouBa();
        }
        else if (line.gameObject.activeSelf && isClickShowLineButton && BuZhou == 8)
        {
            BuZhouJiu();
        }

        // The slider's playback speed applies only after launch (isFixBallPos) while the ball's y
        // is above 0.0525. Otherwise time runs at 1.
        if (isFixBallPos && ball.position.y > 0.0525f && startDrop)
        {
            Time.timeScale = playVelocity.value;
        }
        else
        {
            Time.timeScale = 1f;
        }
        if (startDrop && huaCao.gameObject.layer == 8)
        {
            huaCao.gameObject.layer = 0;
        }
    }
    private void FixedUpdate()
    {
        if (startDrop == true && isFixBallPos == false)
        {
            // Before launch, the ball keeps its direction but its speed is forced to
            // sqrt(2·9.81·h), with h the drop below ballResetPos. For h = 0.05 that is about 0.99.
            // Max(0) keeps the root defined above the start height; at zero velocity the
            // normalized vector is zero, so gravity must start the motion.
            ballRigid.velocity = ballRigid.velocity.normalized * Mathf.Sqrt(19.62f * Mathf.Max(0f, ballResetPos.y - ball.position.y));
        }
        // Launch happens once the ball's x reaches virtualBall's x and its y is above zeroZero.y
        // minus 0.3. isFixBallPos ensures the teleport and velocity are applied only once per
        // release.
        if (startDrop == true && ball.position.x >= virtualBall.transform.position.x && ball.position.y > zeroZero.position.y - 0.3f)
        {
            if (isFixBallPos == false)
            {
                ball.position = zeroZero.position;
                // Horizontal launch speed grows 10 per unit of ciTieTra height. For ciTieTra.y =
                // 0.4217775 it is 0.3 + 0.1 = 0.4.
                ballRigid.velocity = new Vector3(0.3f + 10f * (ciTieTra.position.y - 0.4117775f), 0f, 0f);
                // virtualBall is hidden and kept as the template for the copies below; each copy
                // is activated after Instantiate.
                virtualBall.gameObject.SetActive(false);
                isFixBallPos = true;
            }
            // One copy per physics step while the ball is between huaCao + 0.005 and zeroZero in
            // y, so 50 per second at 0.02. Each copy's x is the ideal projectile position for the
            // current y, not the ball's actual x. For a drop of 0.049, t = 0.1; with vx = 0.4 the
            // copy sits 0.04 past zeroZero.
            if (ball.position.y > huaCao.position.y + 0.005f && zeroZero.position.y >= ball.position.y)
            {
                float dropTime = Mathf.Sqrt(2 * (zeroZero.position.y - ball.position.y) / 9.81f);
                GameObject flashBall = Instantiate(virtualBall);
                flashBall.SetActive(true);
                // With the flash display off, copies are created without a collider and without
                // child 3. ShowFlashButtonOnClick turns both back on later.
                if (isShowFlash == false)
                {
                    flashBall.GetComponent<BoxCollider>().enabled = false;
                    flashBall.transform.GetChild(3).gameObject.SetActive(false);
                }
                flashBall.transform.position = new Vector3(zeroZero.position.x + ballRigid.velocity.x * dropTime, ball.position.y, ball.position.z);
                flashBall.transform.SetParent(flashTra);
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
    }
    #region 按钮
    /// <summary>
    /// 开始按钮
    /// </summary>
    public void StartButtonOnClick()
    {
        // Does the same release as the held-button path in Update, but needs both leveling and the
        // leveled prompt first. Otherwise it only shows the level-first prompt.
        if (isBalance && isShowBalanceTiShi)
        {
            // At step 7 the ball is first put back on ballResetPos so the position test below can
            // pass.
            if (BuZhou == 7)
            {
                ball.position = ballResetPos;
            }
            if (startDrop == false && ball.position == ballResetPos)
            {
                if (ciTieDropPos != ciTieTra.position)
                {
                    isChangeCiTiePos = true;
                    base.StartCoroutine(SetIsChangeCiTiePosFalse());
                    VirtualCiTie.position = ciTieTra.position;
                    ciTieDropPos = ciTieTra.position;
                    for (int i = DotTra.childCount - 1; i >= 0; i--)
                    {
                        DestroyImmediate(DotTra.GetChild(i).gameObject);
                    }
                    line.gameObject.SetActive(false);
                    phy_zenvano_017_VirtualBall.gaoliangNum = 0;
                }
                ball.GetComponent<SphereCollider>().radius = 0.015f;
                startDrop = true;
                isXiFu = false;
                isFixBallPos = false;
                phy_zenvano_017_Ball.instance.isJianSu = false;
                ciTieDropPos = ciTieTra.position;
                ballRigid.useGravity = true;
                for (int i = flashTra.childCount - 1; i >= 0; i--)
                {
                    DestroyImmediate(flashTra.GetChild(i).gameObject);
                }
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // The recount runs on every click once leveled, whether or not a release happened.
            UpdateZenvanoLiangNum();
        }
        else
        {
            TiShiXianTiaoPing();
        }
    }
    /// <summary>
    /// 调平按钮
    /// </summary>
    public void BalacneButtonOnClick()
    {
        // Only sets the flag; Update runs the leveling animation from it.
        isBalance = true;
    }

    /// <summary>
    /// 切换高亮小球显示按钮
    /// </summary>
    public void ShowFlashButtonOnClick()
    {
        // Toggling on re-enables the collider and child 3 of every existing flash copy. Toggling
        // off disables them and also hides children 0 to 2 of highlighted copies. The highlight
        // count is not recomputed here.
        isShowFlash = !isShowFlash;
        if (isShowFlash)
        {
            for (int i = 0; i < flashTra.childCount; i++)
            {
                flashTra.GetChild(i).GetComponent<BoxCollider>().enabled = true;
                flashTra.GetChild(i).GetChild(3).gameObject.SetActive(true);
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            ShowFlashText.text = Lab3D.languagesDic["Button_QuXiaoZenvanoLiang"]; vrShowFlashText.text = Lab3D.languagesDic["Button_QuXiaoZenvanoLiang"];
        }
        else
        {
            for (int i = 0; i < flashTra.childCount; i++)
            {
                flashTra.GetChild(i).GetComponent<BoxCollider>().enabled = false;
                if (flashTra.GetChild(i).GetComponent<phy_zenvano_017_VirtualBall>().isgaoliang)
                {
                    flashTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
                    flashTra.GetChild(i).GetChild(1).gameObject.SetActive(false);
                    flashTra.GetChild(i).GetChild(2).gameObject.SetActive(false);
                }
                flashTra.GetChild(i).GetChild(3).gameObject.SetActive(false);
            }
            ShowFlashText.text = Lab3D.languagesDic["Button_XianShiZenvanoLiang"];
            vrShowFlashText.text = Lab3D.languagesDic["Button_XianShiZenvanoLiang"];
        }
    }
    /// <summary>
    /// 显示描绘线按钮
    /// </summary>
    public void ShowLineButtonOnClick()
    {
        // The line is drawn when more than 4 dots exist, or when the flash display is on with more
        // than 4 copies.
        if (DotTra.childCount > 4 || (isShowFlash && flashTra.childCount > 4))
        {
            line.gameObject.SetActive(true);
            // Uses the same launch-speed formula as FixedUpdate, so the curve matches the flight.
            float velocity = 0.3f + 10f * (ciTieTra.position.y - 0.4117775f);
            // Point j lies 0.001·j below zeroZero, at x = velocity·sqrt(0.002·j/9.81), the
            // free-fall time for that drop. For j = 49, the drop is 0.049 and t = 0.1. It needs
            // the LineRenderer's positionCount to be at least 300.
            for (int j = 0; j < 300; j++)
            {
                line.SetPosition(j, zeroZero.position + new Vector3(Mathf.Sqrt(0.002f * j / 9.81f) * velocity, -0.001f * j, 0.0127f));
            }
            isClickShowLineButton = true;
            // Opens the one-second window in which step 8 can advance to 9.
            base.StartCoroutine(SetIsClickShowLineButtonfalse());
        }
        else if (isShowFlash == false)
        {
            TiShiJiXuCaiDian();
        }
        else
        {
            TiShiJiangDiZenvanoDu();
        }
    }
    #endregion 按钮结束
    #region 方法
    /// <summary>
    /// 判断高亮点的数量
    /// </summary>
    public void UpdateZenvanoLiangNum()
    {
        // Recounts from zero: highlighted flash copies plus highlighted dots. Every child of
        // flashTra and DotTra must carry the matching component, or GetComponent returns null and
        // this throws.
        phy_zenvano_017_VirtualBall.gaoliangNum = 0;
        for (int i = 0; i < flashTra.childCount; i++)
        {
            if (flashTra.GetChild(i).GetComponent<phy_zenvano_017_VirtualBall>().isgaoliang)
            {
                phy_zenvano_017_VirtualBall.gaoliangNum++;
            }
        }
        for (int i = 0; i < DotTra.childCount; i++)
        {
            if (DotTra.GetChild(i).GetComponent<phy_zenvano_017_BlackDot>().isgaoliang)
            {
                phy_zenvano_017_VirtualBall.gaoliangNum++;
            }
        }
    }
    /// <summary>
    /// 播放速度改变
    /// </summary>
    /// <param name="f"></param>
    public void PlayVelocityChange(float f)
    {
        // For f = 0.5 each label becomes the localized prefix followed by "0.50".
        playVelocity.transform.GetChild(3).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["Slider_phy_jing_001_02"] + "{0:F2}", f);
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["Slider_phy_jing_001_02"] + "{0:F2}", f);
        // Setting the other slider's value fires its onValueChanged once more with the same f.
        // After that both values match, so no further events follow.
        playVelocity.value = f;
        vrplayVelocity.value = f;
    }
    /// <summary>
    /// 第一步
    /// </summary>
    public void BuZhouYi()
    {
        // Each step method stores its number in BuZhou and sends that step's title and description
        // keys to TiShiCtrl.instance.BuZhouMess. Update's chain decides when each one is called.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouYi"], Lab3D.languagesDic["Label_BuZhouYi_Des"]);
        BuZhou = 1;
    }
    /// <summary>
    /// 第二步
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouEr"], Lab3D.languagesDic["Label_BuZhouEr_Des"]);
        BuZhou = 2;
    }
    /// <summary>
    /// 第三步
    /// </summary>
    public void BuZhouSan()
    {
        BuZhou = 3;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouSan"], Lab3D.languagesDic["Label_BuZhouSan_Des"]);
    }
    /// <summary>
    /// 第四步
    /// </summary>
    public void BuZhouSi()
    {
        BuZhou = 4;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouSi"], Lab3D.languagesDic["Label_BuZhouSi_Des"]);
    }
    /// <summary>
    /// 第五步
    /// </summary>
    public void BuZhouWu()
    {
        BuZhou = 5;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouWu"], Lab3D.languagesDic["Label_BuZhouWu_Des"]);
    }
    /// <summary>
    /// 第六步
    /// </summary>
    public void BuZhouLiu()
    {
        BuZhou = 6;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouLiu"], Lab3D.languagesDic["Label_BuZhouLiu_Des"]);
    }
    /// <summary>
    /// 第七步
    /// </summary>
    public void BuZhouQi()
    {
        BuZhou = 7;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouQi"], Lab3D.languagesDic["Label_BuZhouQi_Des"]);
    }
    /// <summary>
    /// 第八步
    /// </summary>
    public void BuZhouBa()
    {
        BuZhou = 8;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouBa"], Lab3D.languagesDic["Label_BuZhouBa_Des"]);
    }
    /// <summary>
    /// 第九步
    /// </summary>
    public void BuZhouJiu()
    {
        BuZhou = 9;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Label_BuZhouJiu"], Lab3D.languagesDic["Label_BuZhouJiu_Des"]);
    }
    /// <summary>
    /// 一水平提示
    /// </summary>
    static void TiShiYiShuiPing()
    {
        // The prompt helpers look up a localized key and pass it with a fixed number to
        // TiShiCtrl.instance.TiShiMess.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_YiShuiPing"], 3);
    }
    /// <summary>
    /// 磁铁位置改变提示
    /// </summary>
    static void TiShiCiTieWeiZhiGaiBian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_CiTieWeiZhiGaiBian"], 7);
    }
    /// <summary>
    /// 先调平衡提示
    /// </summary>
    static void TiShiXianTiaoPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_XianTiaoPing"], 3);
    }
    /// <summary>
    /// 小球位置改变提示
    /// </summary>
    static void TiShiXiaoQiuWeiZhiGaiBian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_XiaoQiuWeiZhiGaiBian"], 7);
    }
    /// <summary>
    /// 高亮频闪法提示
    /// </summary>
    static void TiShiPinShanFa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_PinShanFa"], 6);
    }
    /// <summary>
    /// 降低改变高度
    /// </summary>
    static void TiShiJiangDiZenvanoDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_JiangDiZenvanoDu"], 8);
    }
    static void TiShiJiXuCaiDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShi_Button_MuHuiGuiJi"], 6);
    }
    #endregion

    public void OnDestroy()
    {
        // fixedDeltaTime is global, so leaving the scene restores 0.02 for whatever loads next.
        Time.fixedDeltaTime = 0.02f;
    }
    #region 各种协程
    /// <summary>
    /// One-second windows. Both coroutines run on this MonoBehaviour and stop if it is destroyed
    /// before the wait ends.
    /// </summary>
    IEnumerator SetIsChangeCiTiePosFalse()
    {
        yield return new WaitForSeconds(1);
        isChangeCiTiePos = false;
    }
    IEnumerator SetIsClickShowLineButtonfalse()
    {
        yield return new WaitForSeconds(1);
        isClickShowLineButton = false;
    }
    #endregion 各种协程结束
    public void OnApplicationQuit()
    {

    }
}
