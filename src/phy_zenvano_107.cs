/*
 * Runs a Unity scene in which two balls, ballUp and ballDown, hang from hold points on three
 * draggable transforms (upCiTieTra, downCiTieTra, rightCiTieTra), are released, and are launched
 * from zeroZero while their paths are drawn. Update handles the drags, snaps free balls onto hold
 * points, animates the bubble that sets isShowBalanceTiShi, reacts to the red button, performs the
 * launch at zeroZero and advances the step hints. FixedUpdate shapes speeds before the launch and
 * draws marks and LineRenderer paths after it. The flags isDrop, isResetPos and
 * isShowBalanceTiShi, together with recordPosUp and recordPosDown, are shared by all of these.
 * Start must run first, because it captures start positions, hold points and global physics
 * settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_107 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 DownXiFuPos;
    /// <summary>
    /// Offset from upCiTieTra or downCiTieTra to the ball it holds. Start sets it to (0.0344738,
    /// -0.0167622, 0), and both left-side transforms use the same offset.
    /// </summary>
    Vector3 LeftCiTieToBall;
    /// <summary>
    /// Offset from rightCiTieTra to its ball. Start sets it to (0, -0.0261, 0), so that ball hangs
    /// straight below the transform.
    /// </summary>
    Vector3 RightCiTieToBall;
    /// <summary>
    /// Hold points are the transform position plus its offset. Update recomputes them after every
    /// drag, and they are used by the snap test, ResetButtonOnClick and the pre-launch speed in
    /// FixedUpdate.
    /// </summary>
    Vector3 RightXiFuPos;
    Vector3 UpXiFuPos;
    /// <summary>
    /// World positions captured in Start. Every later drag places upCiTieTra and downCiTieTra at a
    /// distance measured from these, so they must be read before anything moves.
    /// </summary>
    Vector3 downCiTieFirstPos;
    /// <summary>
    /// Position of upCiTieTra at the previous release, starting at Vector3.zero.
    /// ReleaseButtonOnClick compares against it so step 4 needs a changed height.
    /// </summary>
    Vector3 oldDropPosition;
    Vector3 upCiTieFirstPos;
    /// <summary>
    /// Assigned in Start rather than Awake, so any script reading it before this object's Start
    /// sees whatever value it held before.
    /// </summary>
    public static phy_zenvano_107 instance;

    /// <summary>
    /// Found by name under "Canvas" and "VRCanvas" in Start and wired to RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;

    Transform canvas;
    Transform vrcanvas;

    /// <summary>
    /// rightCiTieDir is the dragged handle and rightCiTieTra follows it. While dragging,
    /// rightScale's y scale tracks the x distance from rightLine.
    /// </summary>
    public Transform rightCiTieTra, rightCiTieDir, rightLine, rightScale;

    /// <summary>
    /// upCiTieDir is the dragged handle, and upCiTieTra follows only along the handle's right axis.
    /// upWhiteLine is scaled to half the handle's distance from it.
    /// </summary>
    public Transform upCiTieTra, upCiTieDir, upWhiteLine;

    public Transform downCiTieTra, downCiTieDir, downWhiteLine;

    /// <summary>
    /// Moved along local x only while isClickBalance is set. Its return to 0 is what sets
    /// isShowBalanceTiShi.
    /// </summary>
    public Transform bubble;

    public Transform ballUp, ballDown;

    /// <summary>
    /// Velocity and useGravity on these are written directly by Update, FixedUpdate,
    /// ReleaseButtonOnClick and ResetButtonOnClick.
    /// </summary>
    public Rigidbody ballUpRigid, ballDownRigid;

    /// <summary>
    /// Launch point. A released ball passing its x triggers the one-time launch, and all three
    /// drawn lines start at or below it.
    /// </summary>
    public Transform zeroZero;

    /// <summary>
    /// Lowered to y 0.045 while pressed and raised to 0.05 when the mouse is up. A press counts
    /// only after balancing.
    /// </summary>
    public Transform redButton;
    /// <summary>
    /// Which transform each ball was on at its last snap or release. Start sets them to upCiTieTra
    /// and downCiTieTra, and reset and line drawing read them.
    /// </summary>
    public Transform recordPosUp, recordPosDown;

    public Transform PanelControl;
    /// <summary>
    /// Parent of the trajectory marks made in FixedUpdate. ShowFlashButtonOnClick toggles it, and
    /// ReleaseButtonOnClick deletes all of its children.
    /// </summary>
    public Transform flashTra;
    /// <summary>
    /// Its MeshCollider is disabled after a launch and enabled again on each release.
    /// </summary>
    public Transform upGuiDao;
    public Text flashText;
    public Text vrflashText;

    /// <summary>
    /// Template copied for each trajectory mark. Every copy is activated explicitly, so the
    /// template itself may stay inactive.
    /// </summary>
    public GameObject virtualBall;

    public Transform lineUp, lineDown, lineRight;

    /// <summary>
    /// lineUpRenderer receives 320 positions (indices 0..319); lineDownRenderer and
    /// lineRightRenderer receive indices 0 and 1 only.
    /// </summary>
    public LineRenderer lineUpRenderer, lineDownRenderer, lineRightRenderer;

    public Transform buZhouTraVR, tiShiTraVR;

    /// <summary>
    /// Snap radius around each hold point. Start overwrites any Inspector value with 0.04.
    /// </summary>
    public float xiFuOffset;

    /// <summary>
    /// Both sliders feed PlayVelocityChange, which keeps them equal. Update reads only playVelocity
    /// as the time scale.
    /// </summary>
    public Slider playVelocity, vrplayVelocity;

    /// <summary>
    /// Level sprites switched on and off as the bubble crosses 0 during the balance animation.
    /// </summary>
    public Transform leftFront, RightFront, RightBack;

    Transform mainCamera;

    public AudioSource audioSource;

    /// <summary>
    /// Step counter, 0 before Start. Only the BuZhou methods set it (1 to 5), and Update and
    /// ReleaseButtonOnClick test it to move to the next step.
    /// </summary>
    int BuZhouNum;

    /// <summary>
    /// Number of millimetres of drop drawn on lineUpRenderer, from 0 to 320. It is reset to 0 on
    /// each release.
    /// </summary>
    public int lineNum;

    /// <summary>
    /// isDrop is true from release until a reset or pickup. isResetPos is true once the launch at
    /// zeroZero has happened. isShowBalanceTiShi stays true after the first balance.
    /// </summary>
    public bool isGoBack, isShowBalanceTiShi, isClickBalance, isDrop, isResetPos, isShowFlash;

    public Text restartText, vrrestartText, balanceTx, vrbalanceTx, releaseTx, vrreleaseTx, resetTx, vrresetTx;

    // Use this for initialization
    void Awake()
    {

    }

    /// <summary>
    /// Re-attaches both balls after a short delay, unless a drop has started in the meantime.
    /// </summary>
    IEnumerator SetXiFu()
    {
        // The 0.05 s wait means a release started within that window keeps the balls free.
        yield return new WaitForSeconds(0.05f);

        if (!isDrop)
        {
            // Only the flag is set; position and xiFuTra are left to Update, which moves an
            // attached ball to its transform each frame.
            ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;
            ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;
        }
    }

    public void ChangeLanguage()
    {
        // Every label is read from Lab3D.languagesDic, so each key used here must exist in it.
        releaseTx.text = Lab3D.languagesDic["sifang_shifang"];
        vrflashText.text = Lab3D.languagesDic["sifang_guanghuanliu"];
        resetTx.text = Lab3D.languagesDic["sifang_fuwei"];
        restartText.text = Lab3D.languagesDic["qianggan_chongxinkaishi"];
        // The slider's label is taken as its child at index 3, so each slider needs at least four
        // children with a Text there.
        playVelocity.transform.GetChild(3).GetComponent<Text>().text = Lab3D.languagesDic["sifang_sudubei"];


        vrreleaseTx.text = Lab3D.languagesDic["sifang_shifang"];
        vrresetTx.text = Lab3D.languagesDic["sifang_fuwei"];
        flashText.text = Lab3D.languagesDic["sifang_guanghuanliu"];
        vrrestartText.text = Lab3D.languagesDic["qianggan_chongxinkaishi"];
        vrbalanceTx.text = Lab3D.languagesDic["qianggan_pingheng"];
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text = Lab3D.languagesDic["sifang_sudubei"];
        balanceTx.text = Lab3D.languagesDic["qianggan_pingheng"];
    }

    // Use this for initialization
    void Start()
    {
        // Labels are set before the slider listeners are added below, so this first call does not
        // go through PlayVelocityChange.
        ChangeLanguage();

        instance = this;

        // GameObject.Find returns null when no active object has that name, and the .transform
        // access would then throw.
        canvas = GameObject.Find("Canvas").transform;

        vrcanvas = GameObject.Find("VRCanvas").transform;

        againButton = canvas.Find("blackButton").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("blackButton").GetComponent<Button>();

        vragainButton.onClick.AddListener(RestartScene);

        // Initial camera and look-at points for this scene, stored on Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.03f, 0.62f, -1.1f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.03f, 0.41f, 0f);

        //设置当前场景名称

        Lab3D.currentSceneName = "phy_zenvano_107";

        // Scene title and notes keys stored on Lab3D for use elsewhere.
        Lab3D.currentSceneTitleName = "Lab3D_phy_zenvano_109_1066_title";

        Lab3D.currentSceneNotesName = "phy_zenvano_107_Notes";

        Lab3D.titleNamePY = "phy_zenvano_107";

        // Both sliders share one handler, which writes the value back to both.
        playVelocity.onValueChanged.AddListener(PlayVelocityChange);

        vrplayVelocity.onValueChanged.AddListener(PlayVelocityChange);

        //记录上方磁铁的初始位置
        upCiTieFirstPos = upCiTieTra.position;

        // Captured together with upCiTieFirstPos, before any drag can move either transform.
        downCiTieFirstPos = downCiTieTra.position;

        // Every flag is cleared here. Because the scene is reloaded by name on restart, this also
        // clears a previous run.
        isClickBalance = false;

        isGoBack = false;

        isShowBalanceTiShi = false;

        isDrop = false;

        isResetPos = false;

        isShowFlash = false;

        // Example: a ball dropped 0.03 from a hold point snaps onto it; at 0.05 it stays free.
        xiFuOffset = 0.04f;

        // The right ball hangs 0.0261 directly below rightCiTieTra.
        RightCiTieToBall = new Vector3(0, -0.0261f, 0);

        LeftCiTieToBall = new Vector3(0.0344738f, -0.0167622f, 0f);

        oldDropPosition = Vector3.zero;

        //脚本开始时赋值向心力的位置
        RightXiFuPos = rightCiTieTra.position + RightCiTieToBall;

        // Upper and lower hold points share LeftCiTieToBall, so the two differ only by their
        // transforms' positions.
        UpXiFuPos = upCiTieTra.position + LeftCiTieToBall;

        DownXiFuPos = downCiTieTra.position + LeftCiTieToBall;

        // The two records start on different transforms, so the first ResetButtonOnClick restores
        // each ball to its own side instead of taking the default-pairing branch.
        recordPosUp = upCiTieTra;

        recordPosDown = downCiTieTra;

        // Counter set to 0 here, then immediately set to 1 by BuZhouYi at the end of Start.
        BuZhouNum = 0;

        lineNum = 0;

        // These physics settings are global and last until they are set again.
        Physics.bounceThreshold = 0.0001f;//弹跳临界速度

        //设置刚体休眠临界值
        Physics.sleepThreshold = 0.005f;

        // Restores 0.01 after RestartScene lowered it to 0.0001 before reloading.
        Physics.defaultContactOffset = 0.01f;

        // Global solver iteration count for all rigidbodies, kept until set again.
        Physics.defaultSolverIterations = 3;

        // Replaces any Inspector value with this object's AudioSource, or null if there is none.
        audioSource = GetComponent<AudioSource>();

        // Shows the first step hint and sets BuZhouNum to 1, which Update waits on before
        // advancing to step 2.
        BuZhouYi();
    }

    // Update is called once per frame
    void Update()
    {
        // A handle counts as dragged only while it is on layer 8 and Lab3D.mouseState is 1. The
        // else branch puts it back on layer 0, so a drag ends as soon as either condition fails.
        if (rightCiTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // The right-hand scale's y scale is 10 times the magnet's x distance from rightLine.
            rightScale.localScale = new Vector3(rightScale.localScale.x, ((rightCiTieDir.position.x - rightLine.position.x) * 10), rightScale.localScale.z);

            // The transform copies the handle fully here, unlike the left-side transforms, which
            // move only along an axis.
            rightCiTieTra.position = rightCiTieDir.position;

            RightXiFuPos = rightCiTieTra.position + RightCiTieToBall;

            // Any magnet move snaps the balls back onto their magnets and cancels a drop that is
            // in progress.
            ResetButtonOnClick();
        }
        else
        {
            // When not dragged, the handle is pulled back onto its transform so the next drag
            // starts from there.
            rightCiTieDir.position = rightCiTieTra.position;

            rightCiTieDir.gameObject.layer = 0;
        }

        if (upCiTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Dragging one left-side magnet moves both upper and lower magnets by the same
            // distance along the drag direction, so the two stay side by side. The distance is a
            // magnitude, so dragging backwards past the start also moves them forward.
            upCiTieTra.position = upCiTieFirstPos + upCiTieDir.right.normalized * (upCiTieDir.position - upCiTieFirstPos).magnitude;

            // The white line's y scale is half the handle's distance from it. Example: a distance
            // of 0.1 gives a y scale of 0.05.
            float upLineLength = (upCiTieDir.position - upWhiteLine.position).magnitude;

            upWhiteLine.localScale = new Vector3(upWhiteLine.localScale.x, upLineLength / 2, upWhiteLine.localScale.z);

            // downCiTieTra moves by the same offset as upCiTieTra, taken from the upper handle's
            // direction and distance.
            downCiTieTra.position = downCiTieFirstPos + upCiTieDir.right.normalized * (upCiTieDir.position - upCiTieFirstPos).magnitude;

            downWhiteLine.localScale = new Vector3(downWhiteLine.localScale.x, upLineLength / 2, downWhiteLine.localScale.z);

            UpXiFuPos = upCiTieTra.position + LeftCiTieToBall;

            DownXiFuPos = downCiTieTra.position + LeftCiTieToBall;

            ResetButtonOnClick();
        }
        else
        {
            // Snaps the handle back and leaves layer 8, as with the right handle.
            upCiTieDir.position = upCiTieTra.position;

            upCiTieDir.gameObject.layer = 0;
        }

        if (downCiTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Mirror of the upper-handle block with the roles swapped, so dragging either handle
            // moves both transforms.
            downCiTieTra.position = downCiTieFirstPos + downCiTieDir.right.normalized * (downCiTieDir.position - downCiTieFirstPos).magnitude;

            float downLineLength = (downCiTieDir.position - downWhiteLine.position).magnitude;

            downWhiteLine.localScale = new Vector3(downWhiteLine.localScale.x, downLineLength / 2, downWhiteLine.localScale.z);

            upCiTieTra.position = upCiTieFirstPos + downCiTieDir.right.normalized * (downCiTieDir.position - downCiTieFirstPos).magnitude;

            upWhiteLine.localScale = new Vector3(upWhiteLine.localScale.x, downLineLength / 2, upWhiteLine.localScale.z);

            UpXiFuPos = upCiTieTra.position + LeftCiTieToBall;

            DownXiFuPos = downCiTieTra.position + LeftCiTieToBall;

            ResetButtonOnClick();
        }
        else
        {
            downCiTieDir.position = downCiTieTra.position;

            downCiTieDir.gameObject.layer = 0;
        }

        // An attached ball follows its magnet every frame, at the offset for that magnet's side.
        if (ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu)
        {
            // xiFuTra picks which transform the ball follows. A value that matches none of the
            // three leaves the ball where it is.
            if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballUp.position = upCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballUp.position = downCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballUp.position = rightCiTieTra.position + RightCiTieToBall;
            }
        }

        // Same following rule for ballDown, checked after ballUp.
        if (ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu)
        {
            if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballDown.position = upCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballDown.position = downCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballDown.position = rightCiTieTra.position + RightCiTieToBall;
            }
        }

        //控制泡泡的出现及消失
        if (isClickBalance)
        {
            // Forward half of the animation. It runs until x passes 0.005, then isGoBack switches
            // to the return half.
            if (!isGoBack)
            {
                // The bubble creeps right at 0.005 per second until it passes 0.005, then returns
                // to 0. The level sprites switch as it crosses 0, and reaching 0 again marks the
                // setup as balanced and shows the hint once.
                bubble.localPosition = new Vector3(bubble.localPosition.x + 0.01f * Time.deltaTime * 0.5f, 0, bubble.localPosition.z);

                // Because the bubble only moves right in this half, each sprite switch happens at
                // most once per pass.
                if (bubble.localPosition.x < 0)
                {
                    leftFront.gameObject.SetActive(true);
                }
                else if (bubble.localPosition.x > 0)
                {
                    leftFront.gameObject.SetActive(false);

                    RightFront.gameObject.SetActive(true);
                }

                if (bubble.localPosition.x > 0.005f)
                {
                    isGoBack = true;
                }
            }
            else
            {
                // Return half. It steps left by the same 0.005 per second until x is no longer
                // above 0.
                if (bubble.localPosition.x > 0)
                {
                    bubble.localPosition = new Vector3(bubble.localPosition.x - 0.01f * Time.deltaTime * 0.5f, 0, bubble.localPosition.z);

                    if (bubble.localPosition.x > 0)
                    {
                        RightFront.gameObject.SetActive(false);

                        RightBack.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // The last step can overshoot below 0, so x is forced back to exactly 0.
                    if (bubble.localPosition != new Vector3(0, 0, bubble.localPosition.z))
                    {
                        bubble.localPosition = new Vector3(0, 0, bubble.localPosition.z);
                    }

                    // This block runs once, because isShowBalanceTiShi is never cleared in the
                    // code shown. It is what makes the red button and the release work.
                    if (!isShowBalanceTiShi)
                    {
                        TiShiYiTiaoPing();

                        RightBack.gameObject.SetActive(false);

                        isShowBalanceTiShi = true;
                    }
                }
            }
        }

        if (CameraMain_S.IsChange)
        {
            Time.fixedDeltaTime = 0.02f;
        }
        else
        {
            Time.fixedDeltaTime = 0.02f;
        }

        // After balancing, a press on the red button releases. Before balancing, a press only
        // shows the not-balanced hint.
        if (isShowBalanceTiShi)
        {
            if (redButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                // Moving to layer 0 at once means a held mouse does not fire the release again on
                // the next frame.
                redButton.gameObject.layer = 0;

                ShowLine.UseObj = null;

                // The button is drawn pressed at y 0.045 and goes back to 0.05 once
                // Lab3D.mouseState is 0.
                redButton.position = new Vector3(redButton.position.x, 0.045f, redButton.position.z);

                ReleaseButtonOnClick();
            }
            else if (Lab3D.mouseState == 0)
            {
                redButton.position = new Vector3(redButton.position.x, 0.05f, redButton.position.z);
            }
        }
        else
        {
            // The layer is cleared right after the hint, so each press shows the hint only once.
            if (redButton.gameObject.layer == 8)
            {
                NoBalanceTiShi();

                redButton.gameObject.layer = 0;

                ShowLine.UseObj = null;
            }
        }

        // Everything here runs only while a drop is in progress and the setup has been balanced.
        if (isDrop)
        {
            if (isShowBalanceTiShi)
            {
                // The floor is clamped at y = 0.065, so a ball that sinks through the collider is
                // lifted back to the track height instead of falling away.
                if (ballUp.position.y < 0.065f)
                {
                    // 0.06511216 is the floor height used for every floor placement, launch and
                    // drawn lower line in this code.
                    ballUp.position = new Vector3(ballUp.position.x, 0.06511216f, ballUp.position.z);
                }

                if (ballDown.position.y < 0.065f)
                {
                    ballDown.position = new Vector3(ballDown.position.x, 0.06511216f, ballDown.position.z);
                }

                // The branch is chosen by which two magnets hold the balls: upper+lower,
                // upper+right, or lower+right. Each pairing launches only the ball or balls that
                // pairing releases in ReleaseButtonOnClick.
                if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    // Upper+lower pairing. Which ball is on upCiTieTra decides which one triggers
                    // the launch by passing zeroZero.
                    if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                    {
                        // Once the ball on the upper magnet passes zeroZero, both balls are
                        // snapped to the launch point and given the same horizontal speed. The
                        // lower one goes onto the floor height 0.06511216, so the two leave
                        // together. isResetPos makes this happen only once per drop.
                        if (ballUp.position.x > zeroZero.position.x && !isResetPos)
                        {
                            isResetPos = true;

                            ballUp.position = zeroZero.position;

                            // Launch speed is 0.3 plus 10 per unit the upper magnet sits above
                            // 0.4117775. Example: magnet at 0.4317775 gives 0.3 + 10·0.02 = 0.5.
                            // The same formula sets the line start speed and the lower-track
                            // speed, so change them together.
                            ballUpRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0, 0);

                            ballDown.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);

                            // The lower ball gets the same x speed as the upper one, so both leave
                            // zeroZero together at different heights.
                            ballDownRigid.velocity = new Vector3(ballUpRigid.velocity.x, 0, 0);
                        }
                    }
                    else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                    {
                        if (ballDown.position.x > zeroZero.position.x && !isResetPos)
                        {
                            isResetPos = true;

                            ballDown.position = zeroZero.position;

                            // Same launch with the roles of the two balls swapped.
                            ballDownRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0, 0);

                            ballUp.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);

                            ballUpRigid.velocity = new Vector3(ballDownRigid.velocity.x, 0, 0);
                        }
                    }
                }
                else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra)
                {
                    // Upper+right pairing. Only the ball on upCiTieTra moves before the launch,
                    // since the other stays attached at release.
                    if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                    {
                        if (ballUp.position.x > zeroZero.position.x && !isResetPos)
                        {
                            isResetPos = true;

                            ballUp.position = zeroZero.position;

                            ballUpRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0, 0);

                            // Upper+right pairing: the right-hand ball drops straight down from
                            // rest once the upper ball passes zeroZero, so both start falling at
                            // the same moment.
                            ballDownRigid.useGravity = true;

                            ballDownRigid.velocity = new Vector3(0, 0, 0);

                            // Clearing isXiFu stops Update from pinning this ball to
                            // rightCiTieTra, so gravity can take it.
                            ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;
                        }
                    }
                    else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                    {
                        if (ballDown.position.x > zeroZero.position.x && !isResetPos)
                        {
                            isResetPos = true;

                            ballDown.position = zeroZero.position;

                            ballDownRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0, 0);

                            // Same drop of the right-hand ball with the roles swapped.
                            ballUpRigid.useGravity = true;

                            ballUpRigid.velocity = new Vector3(0, 0, 0);

                            ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;
                        }
                    }
                }
                else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != upCiTieTra && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != upCiTieTra)
                {
                    // Lower+right pairing. Only the ball on downCiTieTra launches; the ball on
                    // rightCiTieTra stays attached and is not released here.
                    if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
                    {
                        if (ballUp.position.x > zeroZero.position.x && !isResetPos)
                        {
                            isResetPos = true;

                            // The ball is placed at floor height below zeroZero instead of at
                            // zeroZero, so it rolls along the floor.
                            ballUp.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);

                            // The speed uses upCiTieTra's height even here. Drags keep both left
                            // transforms at the same offset, so this height also reflects where
                            // downCiTieTra was moved.
                            ballUpRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0, 0);
                        }
                    }
                    else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
                    {
                        if (ballDown.position.x > zeroZero.position.x && !isResetPos)
                        {
                            isResetPos = true;

                            // Mirror case for ballDown on downCiTieTra.
                            ballDown.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);

                            ballDownRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0, 0);
                        }
                    }
                }

                // Z speed is cleared and z is pinned to -0.0406 every frame so the motion stays in
                // one plane and lines up with the drawn trajectories.
                ballUpRigid.velocity = new Vector3(ballUpRigid.velocity.x, ballUpRigid.velocity.y, 0);

                // -0.0406 is also the z used for placed balls here. The lines are drawn at
                // zeroZero's z, so the two must agree.
                ballUp.position = new Vector3(ballUp.position.x, ballUp.position.y, -0.0406f);

                ballDownRigid.velocity = new Vector3(ballDownRigid.velocity.x, ballDownRigid.velocity.y, 0);

                ballDown.position = new Vector3(ballDown.position.x, ballDown.position.y, -0.0406f);

                // isResetPos stays true until the next release, so the collider stays off until
                // then.
                if (isResetPos)
                {
                    // After launch the upper track collider is turned off so the ball leaving
                    // zeroZero does not hit its end. ReleaseButtonOnClick turns it back on.
                    upGuiDao.GetComponent<MeshCollider>().enabled = false;
                }
            }
        }
        else
        {
            // When not dropping and the mouse is released, a free ball within xiFuOffset (0.04) of
            // a magnet's hold point snaps onto it. This happens only if the other ball is not
            // already on that magnet, so one magnet never holds two balls.
            if (!ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu && Lab3D.mouseState == 0)
            {
                // The right hold point is tested first, then upper, then lower. A ball within 0.04
                // of more than one takes the first match.
                if ((ballUp.position - RightXiFuPos).magnitude < xiFuOffset && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    ballUp.position = RightXiFuPos;

                    ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

                    ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = rightCiTieTra;

                    // Gravity off and speed zeroed so the attached ball hangs still; Update then
                    // keeps it on the transform each frame.
                    ballUpRigid.useGravity = false;

                    ballUpRigid.velocity = Vector3.zero;

                    // Recording the transform here is what lets ResetButtonOnClick put the ball
                    // back on it later.
                    recordPosUp = rightCiTieTra;

                    // Layer 0 ends any drag on the ball, and the next block then releases its
                    // parent.
                    ballUp.gameObject.layer = 0;

                    // ShowLine.UseObj is cleared whenever a drag or snap finishes, in several
                    // places in this file.
                    ShowLine.UseObj = null;
                }
                else if ((ballUp.position - UpXiFuPos).magnitude < xiFuOffset && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != upCiTieTra)
                {
                    ballUp.position = UpXiFuPos;

                    ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

                    ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = upCiTieTra;

                    ballUpRigid.useGravity = false;

                    ballUpRigid.velocity = Vector3.zero;

                    recordPosUp = upCiTieTra;

                    ballUp.gameObject.layer = 0;

                    ShowLine.UseObj = null;
                }
                else if ((ballUp.position - DownXiFuPos).magnitude < xiFuOffset && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra)
                {
                    ballUp.position = DownXiFuPos;

                    ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

                    ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = downCiTieTra;

                    ballUpRigid.useGravity = false;

                    ballUpRigid.velocity = Vector3.zero;

                    recordPosUp = downCiTieTra;

                    ballUp.gameObject.layer = 0;

                    ShowLine.UseObj = null;
                }
            }

            // Same snap test for ballDown. Its exclusion checks use ballUp's xiFuTra, which the
            // block above may have just set in this same frame.
            if (!ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu && Lab3D.mouseState == 0)
            {
                if ((ballDown.position - RightXiFuPos).magnitude < xiFuOffset && ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    ballDown.position = RightXiFuPos;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = rightCiTieTra;

                    ballDownRigid.useGravity = false;

                    ballDownRigid.velocity = Vector3.zero;

                    recordPosDown = rightCiTieTra;

                    ballDown.gameObject.layer = 0;

                    ShowLine.UseObj = null;
                }
                else if ((ballDown.position - UpXiFuPos).magnitude < xiFuOffset && ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != upCiTieTra)
                {
                    ballDown.position = UpXiFuPos;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = upCiTieTra;

                    ballDownRigid.useGravity = false;

                    ballDownRigid.velocity = Vector3.zero;

                    recordPosDown = upCiTieTra;

                    ballDown.gameObject.layer = 0;

                    ShowLine.UseObj = null;
                }
                else if ((ballDown.position - DownXiFuPos).magnitude < xiFuOffset && ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra)
                {
                    ballDown.position = DownXiFuPos;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = downCiTieTra;

                    ballDownRigid.useGravity = false;

                    ballDownRigid.velocity = Vector3.zero;

                    recordPosDown = downCiTieTra;

                    ballDown.gameObject.layer = 0;

                    ShowLine.UseObj = null;
                }
            }

            // Runs only when not dropping, and only after the first balance.
            if (isShowBalanceTiShi)
            {
                // After balancing, a ball left unattached is frozen in place and given a smaller
                // collider.
                if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == null)
                {
                    ballUpRigid.useGravity = false;

                    ballUpRigid.velocity = Vector3.zero;

                    // The radius goes back to 0.015 at the next release.
                    ballUp.GetComponent<SphereCollider>().radius = 0.008f;
                }

                if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == null)
                {
                    ballDownRigid.useGravity = false;

                    ballDownRigid.velocity = Vector3.zero;

                    ballDown.GetComponent<SphereCollider>().radius = 0.008f;
                }
            }
        }

        // Picking up either ball detaches both and cancels the drop, so the next release starts
        // from a fresh setup.
        if (ballUp.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Both xiFuTra values are cleared, while recordPosUp and recordPosDown keep the last
            // transforms for ResetButtonOnClick.
            ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

            ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = null;

            ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = null;

            // Ending the drop stops the launch logic and the FixedUpdate drawing until the next
            // release.
            isDrop = false;

            ballUpRigid.velocity = Vector3.zero;

            ballUpRigid.useGravity = false;

            ballDownRigid.velocity = Vector3.zero;

            ballDownRigid.useGravity = false;
        }
        else
        {
            // Any ballUp layer other than 8, or a layer 8 without the mouse held, is set to 0 each
            // frame, so the pickup lasts only while the mouse is held.
            ballUp.gameObject.layer = 0;
        }

        if (ballDown.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

            // Mirror of the ballUp pickup. Both balls lose their transforms whichever one is
            // picked up.
            ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = null;

            ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = null;

            isDrop = false;

            ballUpRigid.velocity = Vector3.zero;

            ballUpRigid.useGravity = false;

            ballDownRigid.velocity = Vector3.zero;

            ballDownRigid.useGravity = false;
        }
        else
        {
            ballDown.gameObject.layer = 0;
        }

        // Step hints advance in order: balanced → 2, drop → 3, a release with a moved upper magnet
        // → 4, then a non-lower-magnet drop → 5.
        if (isShowBalanceTiShi && BuZhouNum == 1)
        {
            // Each test checks BuZhouNum, so each step fires once and only after the previous one.
            BuZhouEr();
        }
        else if (isDrop && BuZhouNum == 2)
        {
            // The reset hint is shown together with step 3.
            BuZhouSan();

            ResetTiShi();
        }
        else if (BuZhouNum == 4 && isDrop
            && ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra
            && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra)
        {
            // Step 5 needs a drop in which neither ball is on downCiTieTra, so a lower+right drop
            // after step 4 does not count.
            BuZhouWu();
        }

        // The slider's playback speed applies only while a launched ball is in the air. Otherwise
        // time runs at normal speed.
        if (isResetPos && (ballUp.position.y > 0.0652f || ballDown.position.y > 0.0652f) && isDrop)
        {
            // 0.0652 sits just above the floor height 0.06511216, so the slow motion ends as soon
            // as both balls are down. Example: a slider at 0.5 halves the speed in flight.
            Time.timeScale = playVelocity.value;
        }
        else
        {
            Time.timeScale = 1;
        }

        if (ballDown.gameObject.layer == 0)
        {
            // Whenever a ball's layer is 0 it is taken out of any parent and left at the scene
            // root.
            ballDown.parent = null;
        }

        if (ballUp.gameObject.layer == 0)
        {
            ballUp.parent = null;
        }
    }

    void LateUpdate()
    {
    }

    void FixedUpdate()
    {
        // Before the launch, each released ball left of zeroZero has its speed set from its drop
        // height. After the launch this block stops.
        if (isDrop && !isResetPos)
        {
            // The check is on the ball's x against zeroZero; the launch in Update happens once the
            // ball has passed it.
            if (ballUp.position.x < zeroZero.position.x)
            {
                if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                {
                    // While falling before the reset point, speed is forced to sqrt(2·9.81·h),
                    // with h the drop below the hold point, so friction on the track does not lose
                    // energy. Example: h = 0.2 gives sqrt(19.62·0.2) ≈ 1.98. Direction is kept
                    // from the physics step; if the ball is above its hold point the speed is held
                    // at zero.
                    ballUpRigid.velocity = ballUpRigid.velocity.normalized * Mathf.Sqrt(19.62f * Mathf.Max(0f, UpXiFuPos.y - ballUp.position.y));
                }
                else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
                {
                    // Same rule for a ball on downCiTieTra, measured from DownXiFuPos.
                    ballUpRigid.velocity = ballUpRigid.velocity.normalized * Mathf.Sqrt(19.62f * Mathf.Max(0f, DownXiFuPos.y - ballUp.position.y));
                }
            }

            // Same treatment for ballDown, using whichever left-side hold point it was released
            // from.
            if (ballDown.position.x < zeroZero.position.x)
            {
                if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                {
                    ballDownRigid.velocity = ballDownRigid.velocity.normalized * Mathf.Sqrt(19.62f * Mathf.Max(0f, UpXiFuPos.y - ballDown.position.y));
                }
                else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
                {
                    ballDownRigid.velocity = ballDownRigid.velocity.normalized * Mathf.Sqrt(19.62f * Mathf.Max(0f, DownXiFuPos.y - ballDown.position.y));
                }
            }
        }

        // canJump on both balls is set true at every release.
        if (isDrop && isResetPos
            && ballDown.GetComponent<phy_zenvano_107_Ball>().canJump
            && ballUp.GetComponent<phy_zenvano_107_Ball>().canJump)
        {
            // Marks are left only while the balls are moving right and are apart by more than
            // 0.01, so overlapping balls do not stamp duplicates.
            if ((ballDownRigid.velocity.x > 0.1f || ballUpRigid.velocity.x > 0.1f)
                && (ballUp.position - ballDown.position).magnitude > 0.01f)
            {
                // Decides whether ballDown is marked this step. It is set when the upper ball
                // qualifies and both are left of 0.225, or when only the lower ball is above
                // 0.087.
                bool markBallDown = false;

                // Only points above y = 0.087 are marked. The lower ball is marked alongside the
                // upper one while both are still left of x = 0.225.
                if (ballUp.position.y > 0.087f)
                {
                    if (ballUp.position.x < 0.225f && ballDown.position.x < 0.225f)
                    {
                        if (ballUpRigid.useGravity)
                        {
                            // Each mark is a new copy parented under flashTra, so showing or
                            // hiding flashTra shows or hides all marks at once.
                            GameObject upMark = Instantiate(virtualBall);

                            upMark.SetActive(true);

                            upMark.transform.SetParent(flashTra);

                            upMark.transform.position = ballUp.position;

                            // Small downward speeds, between -0.1962 and 0, are set to -0.0981 so
                            // a ball near the top of a bounce keeps moving down instead of hanging
                            // there.
                            if (ballUpRigid.velocity.y >= -0.1962f && ballUpRigid.velocity.y < 0)
                            {
                                ballUpRigid.velocity = new Vector3(ballUpRigid.velocity.x, -0.0981f, 0);
                            }
                        }

                        // Set whether or not ballUp was marked, so the lower ball can still be
                        // marked when only its own gravity is on.
                        markBallDown = true;
                    }
                }
                else if (ballDown.position.y > 0.087f)
                {
                    markBallDown = true;
                }

                // Only a ball under gravity is marked, so a ball still held on rightCiTieTra
                // leaves no marks.
                if (markBallDown && ballDownRigid.useGravity)
                {
                    GameObject downMark = Instantiate(virtualBall);

                    downMark.SetActive(true);

                    downMark.transform.SetParent(flashTra);

                    downMark.transform.position = ballDown.position;

                    // Same speed floor as for ballUp. Example: vy = -0.05 becomes -0.0981, while
                    // vy = -0.3 is left alone.
                    if (ballDownRigid.velocity.y >= -0.1962f && ballDownRigid.velocity.y < 0)
                    {
                        ballDownRigid.velocity = new Vector3(ballDownRigid.velocity.x, -0.0981f, 0);
                    }
                }
            }
        }

        // Each of the three lines is drawn only for a transform that one of the recorded balls was
        // released from.
        if (isDrop && isResetPos)
        {
            // The line's visibility follows isShowFlash every step, so toggling the button shows
            // or hides the line during a drop.
            if (recordPosUp == upCiTieTra || recordPosDown == upCiTieTra)
            {
                if (isShowFlash)
                {
                    lineUp.gameObject.SetActive(true);
                }
                else
                {
                    lineUp.gameObject.SetActive(false);
                }

                // Same formula as the launch speed, used here as the horizontal speed of the drawn
                // parabola. Example: upCiTieTra at y 0.4117775 gives 0.3.
                float startYSpeed = 0.3f + 10f * (upCiTieTra.position.y - 0.4117775f);

                // The drop depth is taken from whichever ball was released from upCiTieTra.
                // Example: 0.05 below zeroZero gives lineNum 50.
                if (recordPosUp == upCiTieTra)
                {
                    // lineNum only grows, in millimetres of drop below zeroZero, so the drawn
                    // curve never shrinks while the ball bounces.
                    int dropLength = (int)((zeroZero.position.y - ballUp.position.y) * 1000f);

                    // Only a larger depth is kept, so a ball bouncing back up does not shorten the
                    // line.
                    if (dropLength > lineNum)
                    {
                        lineNum = dropLength;
                    }
                }
                else if (recordPosDown == upCiTieTra)
                {
                    int dropLength = (int)((zeroZero.position.y - ballDown.position.y) * 1000f);

                    if (dropLength > lineNum)
                    {
                        lineNum = dropLength;
                    }
                }

                // Capped to 320 because the loop writes indices 0..319. The renderer must have at
                // least 320 positions.
                if (lineNum > 320)
                {
                    lineNum = 320;
                }

                // All 320 points are written each step. Points past lineNum collapse onto the tip
                // so the unused part of the line is not seen.
                for (int i = 0; i < 320; i++)
                {
                    if (i <= lineNum)
                    {
                        // The parabola point for the i-th millimetre of drop: time =
                        // sqrt(2·0.001·i/9.81), x = time·startYSpeed, y = -0.001·i. Example: i =
                        // 100 gives t ≈ 0.143 and, at speed 0.5, x ≈ 0.071. Points past lineNum
                        // reuse the last drawn point so the rest of the line collapses onto the
                        // tip.
                        lineUpRenderer.SetPosition(i, zeroZero.position + new Vector3(Mathf.Sqrt(0.002f * i / 9.81f) * startYSpeed, -0.001f * i, 0));
                    }
                    else
                    {
                        lineUpRenderer.SetPosition(i, zeroZero.position + new Vector3(Mathf.Sqrt(0.002f * lineNum / 9.81f) * startYSpeed, -0.001f * lineNum, 0));
                    }
                }
            }

            if (recordPosUp == downCiTieTra || recordPosDown == downCiTieTra)
            {
                if (isShowFlash)
                {
                    lineDown.gameObject.SetActive(true);
                }
                else
                {
                    lineDown.gameObject.SetActive(false);
                }

                // The lower line starts at floor height below zeroZero.
                lineDownRenderer.SetPosition(0, new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z));

                // Its end follows the ball only while the ball moves right, so a ball stopping or
                // rolling back leaves the line at its furthest point.
                if (recordPosUp == downCiTieTra && ballUpRigid.velocity.x > 0)
                {
                    lineDownRenderer.SetPosition(1, new Vector3(ballUp.position.x, 0.06511216f, zeroZero.position.z));
                }
                else if (recordPosDown == downCiTieTra && ballDownRigid.velocity.x > 0)
                {
                    lineDownRenderer.SetPosition(1, new Vector3(ballDown.position.x, 0.06511216f, zeroZero.position.z));
                }
            }

            if (recordPosUp == rightCiTieTra || recordPosDown == rightCiTieTra)
            {
                if (isShowFlash)
                {
                    lineRight.gameObject.SetActive(true);
                }
                else
                {
                    lineRight.gameObject.SetActive(false);
                }

                // The right line is vertical at rightCiTieTra's x, from zeroZero's height down to
                // the falling ball.
                lineRightRenderer.SetPosition(0, new Vector3(rightCiTieTra.position.x, zeroZero.position.y, zeroZero.position.z));

                if (recordPosUp == rightCiTieTra)
                {
                    lineRightRenderer.SetPosition(1, new Vector3(rightCiTieTra.position.x, ballUp.position.y, zeroZero.position.z));
                }
                else if (recordPosDown == rightCiTieTra)
                {
                    lineRightRenderer.SetPosition(1, new Vector3(rightCiTieTra.position.x, ballDown.position.y, zeroZero.position.z));
                }
            }
        }

        // Clears ShowLine.UseObj every physics step while the mouse is up.
        if (Lab3D.mouseState == 0)
        {
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Starts the bubble animation in Update. Nothing in the code shown clears isClickBalance, and
    /// isGoBack stays true after the first pass, so later clicks do not replay it.
    /// </summary>
    public void BalanceButtonOnClick()
    {
        isClickBalance = true;
    }

    /// <summary>
    /// Release needs the setup balanced and both balls attached. Otherwise it only shows a hint.
    /// </summary>
    public void ReleaseButtonOnClick()
    {
        if (isShowBalanceTiShi)
        {
            // Both balls must be attached; if either is not, only the hint from
            // TiShiFangShangCiTie is shown.
            if (ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu && ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu)
            {
                // Turns the upper track collider back on after the previous launch turned it off.
                upGuiDao.GetComponent<MeshCollider>().enabled = true;

                // The pairing tests follow the same order as the launch logic in Update:
                // upper+lower, then upper+right, then lower+right.
                if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    // Upper+lower pairing: both balls are released under gravity.
                    ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

                    ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

                    ballUpRigid.useGravity = true;

                    ballDownRigid.useGravity = true;
                }
                else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != downCiTieTra)
                {
                    // Upper+right pairing: only the ball on upCiTieTra is released; the right-hand
                    // ball falls later, at the launch.
                    if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                    {
                        ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

                        ballUpRigid.useGravity = true;
                    }
                    else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
                    {
                        ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

                        ballDownRigid.useGravity = true;
                    }
                }
                else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != upCiTieTra && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != upCiTieTra)
                {
                    // Lower+right pairing: only the ball on downCiTieTra is released.
                    if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
                    {
                        ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

                        ballUpRigid.useGravity = true;
                    }
                    else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
                    {
                        ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = false;

                        ballDownRigid.useGravity = true;
                    }
                }

                // The records are taken after the branches, from xiFuTra, which the branches leave
                // unchanged, so they name each ball's transform at release.
                recordPosUp = ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra;

                recordPosDown = ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra;

                // canJump must be true on both balls for FixedUpdate to draw marks.
                ballUp.GetComponent<phy_zenvano_107_Ball>().canJump = true;

                ballDown.GetComponent<phy_zenvano_107_Ball>().canJump = true;

                // Clearing isResetPos allows exactly one launch at zeroZero during this drop.
                isResetPos = false;

                isDrop = true;

                // Zeroing the speeds means each released ball starts from rest.
                ballUpRigid.velocity = Vector3.zero;

                ballDownRigid.velocity = Vector3.zero;

                // Colliders grow back to 0.015 for the fall, after the 0.008 used while resting.
                ballUp.GetComponent<SphereCollider>().radius = 0.015f;

                ballDown.GetComponent<SphereCollider>().radius = 0.015f;

                // Restarts the upper parabola from zero length for this drop.
                lineNum = 0;

                // Step 4 needs a release from a different upper-magnet height than the last one
                // and no ball on the right magnet.
                if (BuZhouNum == 3
                    && oldDropPosition != upCiTieTra.position
                    && ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra
                    && ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    BuZhouSi();
                }

                // Stored after the step test, so the test compares against the previous release,
                // not this one.
                oldDropPosition = upCiTieTra.position;

                // Old trajectory marks are removed from the end backwards so the child indices
                // stay valid while deleting.
                int i = flashTra.childCount - 1;
                while (i >= 0)
                {
                    // DestroyImmediate removes each child at once, so childCount and indices
                    // update within the loop.
                    DestroyImmediate(flashTra.GetChild(i).gameObject);
                    i--;
                }

                // All lines are hidden until FixedUpdate turns on the ones matching this release,
                // if isShowFlash is set.
                lineUp.gameObject.SetActive(false);

                lineDown.gameObject.SetActive(false);

                lineRight.gameObject.SetActive(false);
            }
            else
            {
                TiShiFangShangCiTie();
            }
        }
        else
        {
            // Reached only before the first balance; the release is refused and a hint is shown.
            NoBalanceTiShi();
        }
    }

    /// <summary>
    /// Called on every frame of any handle drag as well as by the reset button, so both balls stay
    /// attached to the moving transforms.
    /// </summary>
    public void ResetButtonOnClick()
    {
        // If both records point at the same magnet (from a pickup that cleared them), the balls go
        // back to a default pairing instead of onto one magnet.
        if (recordPosUp == recordPosDown)
        {
            // Default pairing when both records name rightCiTieTra or upCiTieTra: ballUp goes to
            // upCiTieTra and ballDown to rightCiTieTra.
            if (recordPosUp == rightCiTieTra || recordPosUp == upCiTieTra)
            {
                ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = upCiTieTra;

                recordPosUp = upCiTieTra;

                ballUp.position = UpXiFuPos;

                ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = rightCiTieTra;

                recordPosDown = rightCiTieTra;

                ballDown.position = RightXiFuPos;
            }
            else if (recordPosUp == downCiTieTra)
            {
                // When both name downCiTieTra, the pairing is ballUp on upCiTieTra and ballDown on
                // downCiTieTra.
                ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = upCiTieTra;

                recordPosUp = upCiTieTra;

                ballUp.position = UpXiFuPos;

                ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = downCiTieTra;

                recordPosDown = downCiTieTra;

                ballDown.position = DownXiFuPos;
            }

            // Both balls are reattached with gravity off and zero speed whichever pairing was
            // chosen.
            ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

            ballUpRigid.velocity = Vector3.zero;

            ballUpRigid.useGravity = false;

            ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

            ballDownRigid.velocity = Vector3.zero;

            ballDownRigid.useGravity = false;

            // Ending the drop lets the snap logic in Update run again.
            isDrop = false;
        }
        else
        {
            // Otherwise each ball goes back to the transform it was recorded on, at that
            // transform's current hold point.
            ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra = recordPosUp;

            ballUp.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

            if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballUp.position = RightXiFuPos;
            }
            else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballUp.position = UpXiFuPos;
            }
            else if (ballUp.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballUp.position = DownXiFuPos;
            }

            ballUpRigid.velocity = Vector3.zero;

            ballUpRigid.useGravity = false;

            // Same restore for ballDown from recordPosDown.
            ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra = recordPosDown;

            ballDown.GetComponent<phy_zenvano_107_Ball>().isXiFu = true;

            if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballDown.position = RightXiFuPos;
            }
            else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballDown.position = UpXiFuPos;
            }
            else if (ballDown.GetComponent<phy_zenvano_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballDown.position = DownXiFuPos;
            }

            ballDownRigid.velocity = Vector3.zero;

            ballDownRigid.useGravity = false;

            // isResetPos is not cleared here; the next release clears it.
            isDrop = false;
        }
    }

    /// <summary>
    /// 底座下方的闪烁光线
    /// </summary>
    public void ShowFlashButtonOnClick()
    {
        // Each call flips the state; the two text labels, flashTra and the lines all follow the
        // new value.
        isShowFlash = !isShowFlash;

        if (isShowFlash)
        {
            flashText.text = Lab3D.languagesDic["sifang_yincangguanghuanliu"];

            vrflashText.text = Lab3D.languagesDic["sifang_yincangguanghuanliu"];

            flashTra.gameObject.SetActive(true);

            // Only lines for transforms that a recorded ball was on are turned on. FixedUpdate
            // also controls their visibility during a drop.
            if (recordPosUp == upCiTieTra || recordPosDown == upCiTieTra)
            {
                lineUp.gameObject.SetActive(true);
            }

            if (recordPosUp == downCiTieTra || recordPosDown == downCiTieTra)
            {
                lineDown.gameObject.SetActive(true);
            }

            if (recordPosUp == rightCiTieTra || recordPosDown == rightCiTieTra)
            {
                lineRight.gameObject.SetActive(true);
            }
        }
        else
        {
            flashText.text = Lab3D.languagesDic["sifang_guanghuanliu"];

            vrflashText.text = Lab3D.languagesDic["sifang_guanghuanliu"];

            // Hiding flashTra hides the marks without deleting them; the next release deletes
            // them.
            flashTra.gameObject.SetActive(false);

            lineUp.gameObject.SetActive(false);

            lineDown.gameObject.SetActive(false);

            lineRight.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 速度播放控制
    /// </summary>
    public void PlayVelocityChange(float f)
    {
        // Both sliders are kept equal so desktop and VR show the same speed. Setting a value that
        // has not changed does not fire the listener again.
        vrplayVelocity.value = f;
        // The reverse write has no effect on the slider that called this, because its value
        // already equals f.
        playVelocity.value = f;
        // The label is the translated text followed by " x" and the value. Example: f = 2 gives
        // the text then " x2".
        playVelocity.transform.GetChild(3).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["sudubeishu"] + " x{0}", f);
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["sudubeishu"] + " x{0}", f);
    }

    void RestartScene()
    {
        // Contact offset is lowered before the scene reloads, and Start sets it again to 0.01.
        Physics.defaultContactOffset = 0.0001f;

        // Reloads this scene by name, which recreates this object and runs Start again.
        SceneManager.LoadScene("phy_zenvano_107");
    }

    /// <summary>
    /// Restores the global time settings so other scenes are not left slowed down.
    /// </summary>
    public void OnDestroy()
    {
        // Also resets fixedDeltaTime to 0.02, the value Update sets every frame.
        Time.fixedDeltaTime = 0.02f;

        Time.timeScale = 1;
    }

    #region 步骤提示
    /// <summary>
    /// Each step method shows its own text under the shared "sifang_buzhou" heading and sets
    /// BuZhouNum to its step number.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["sifang_buzhou"], Lab3D.languagesDic["sifang_buzhou1101107"]);
        // Update waits for BuZhouNum 1 and balancing before showing step 2.
        BuZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["sifang_buzhou"], Lab3D.languagesDic["sifang_buzhou1102107"]);
        // Update moves on to step 3 once BuZhouNum is 2 and a drop has started.
        BuZhouNum = 2;
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["sifang_buzhou"], Lab3D.languagesDic["sifang_buzhou1103107"]);
        // ReleaseButtonOnClick moves on to step 4 from BuZhouNum 3.
        BuZhouNum = 3;
    }
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["sifang_buzhou"], Lab3D.languagesDic["sifang_buzhou1104107"]);
        // Update moves on to step 5 from BuZhouNum 4.
        BuZhouNum = 4;
    }
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["sifang_buzhou"], Lab3D.languagesDic["sifang_buzhou1105107"]);
        // No code shown tests for 5, so the steps stop here.
        BuZhouNum = 5;
    }
    #endregion

    #region TiShih提示

    /// <summary>
    /// Shown once, when the bubble animation first returns to 0.
    /// </summary>
    static void TiShiYiTiaoPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["sifang_tishi1101107"], 3);
    }
    /// <summary>
    /// 不能平衡
    /// </summary>
    public void NoBalanceTiShi()
    {
        // Shown by a red-button press or a release attempted before the setup is balanced.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["sifang_tishi1102107"], 3);
    }
    static void TiShiFangShangCiTie()
    {
        // Shown when a release is attempted after balancing while either ball is not attached.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["sifang_tishi1103107"], 5);
    }
    /// <summary>
    /// 重置磁铁位置
    /// </summary>
    public void ResetTiShi()
    {
        // Shown once, together with step 3, at the first drop after balancing.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["sifang_tishi1104107"], 7);
    }
    #endregion
}
