/*
 * Runs one lab scene on a single component. Start resets state, wires both restart buttons and
 * shows the opening tip. Each frame, Update handles the VR move of tieJiaTai and the snapping of
 * the two balls beside yanShiQi. While chuiDir is held, it aims roll. After release, it swings
 * roll down, launches the balls and rocks dianPian out and back. FixedUpdate then drops a
 * VirtualBall copy at each ball every physics step until the right ball lands. The shared boolean
 * flags decide which of these stages runs, and Update and FixedUpdate both read isDropBall.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class phy_zenvano_016 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set to this component in Start, so it points at the most recently started copy.
    /// </summary>
    public static phy_zenvano_016 instance;
    public Transform chui;
    public Transform chuiDir;
    public Transform roll;
    public Transform yanShiQi;
    public Transform leftBall;
    public Transform rightBall;
    public Transform rotationLeft;
    public Transform rotationRight;
    public Transform rotationLeftMiddle;
    public Transform rotationRightMiddle;
    /// <summary>
    /// Rotation of roll when the drop animation begins, used as the Lerp start of the swing.
    /// </summary>
    private Quaternion chuiOldRotation;
    /// <summary>
    /// Rotation of dianPian when the balls are released, used both as the start of its outward
    /// swing and as the end of its swing back.
    /// </summary>
    private Quaternion dianPianOldRotation;
    public Transform dianPian;
    public Transform dianPianRotationLeft;

    public Transform leftTra;
    public Transform rightTra;
    public GameObject VirtualBall;
    public TCControler chuiDirTc;
    private Rigidbody rollRigid;

    public float offsetBallYToYanShiQiY;
    public float offsetLeftBallX;
    public float offsetRightBallX;
    public float offsetRollToChuiY;

    public float playChuiSpeed;
    public float playPianSpeed;

    public float animChuiTime;
    public float animPianTime;
    /// <summary>
    /// Height of chui mapped onto 0..1 while chuiDir is held, for example 0 when chui is 0.11 below
    /// roll and 1 when it is about 0.0077 above roll; it tilts the rotation helpers and scales the
    /// left ball's launch speed.
    /// </summary>
    public float offsetPercent;
    public bool isDropChui = false;
    public bool isFirstDrop = false;
    public bool isFirstRollBack = false;
    public bool isSecondDrop = false;
    public bool isSecondRollBack = false;
    public bool isThirdDrop = false;


    public bool isDianPianMove = false;
    public bool isDianPianMoveFirst = false;
    public bool isDianPianMoveSecond = false;

    /// <summary>
    /// True from the moment the balls are released until the right ball lands; while set, the ball
    /// snapping and the yanShiQi drag block are skipped and FixedUpdate leaves trail copies.
    /// </summary>
    public bool isDropBall = false;
    public Transform tieJiaTai;

    public bool isSelectLookMove = false;
    public float moveSpeed;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    public Text restartText;
    public Text vrrestartText;
    /// <summary>
    /// Reads the "AGAIN" entry from Lab3D.languagesDic for both labels and throws if that key is
    /// absent.
    /// </summary>
    public void ChangeLanguage(){
        restartText.text = Lab3D.languagesDic["AGAIN"];
        vrrestartText.text = Lab3D.languagesDic["AGAIN"];
    }
    void Start()
    {
        // The offsets below fix the ball slots beside yanShiQi: left at x minus 0.084, right at x
        // minus 0.051, both 0.0254 higher, with z left unchanged.
        instance = this;
        isDropBall = false;
        Lab3D.currentSceneName = "phy_zenvano_016";
        Lab3D.titleNamePY = "Microscope-Resolution";
        Lab3D.currentSceneTitleName = "MicroscopeResolution";
        Lab3D.currentSceneNotesName = "MicroscopeResolutionNote";
        rollRigid = roll.GetComponent<Rigidbody>();
        offsetBallYToYanShiQiY = 0.0254f;
        offsetLeftBallX = 0.084f;
        offsetRightBallX = 0.051f;
        offsetRollToChuiY = 0.176f;
        playChuiSpeed = 5;
        chuiOldRotation = Quaternion.identity;
        dianPianOldRotation = Quaternion.identity;
        ChangeLanguage();
        isFirstRollBack = false;
        isSecondRollBack = false;
        isThirdDrop = false;
        isDianPianMove = false;
        isDropChui = false;
        isFirstDrop = false;
        isSecondDrop = false;
        isDianPianMoveFirst = false;
        isDianPianMoveSecond = false;
        playPianSpeed = 30;
        animChuiTime = 0;
        animPianTime = 0;
        // Both canvases are found by name, so a scene without "Prefabs" and "Prefabs_VR", each
        // holding a "Button_Restart", fails here.
        canvas = GameObject.Find("Prefabs").transform;
        vrcanvas = GameObject.Find("Prefabs_VR").transform;
        againButton = canvas.Find("Button_Restart").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Button_Restart").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 1f, -1.3f); Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.6f, 0f);

        // Resting place for tieJiaTai when it is moved in VR mode: x 0.14, y 0, and z 0.0096
        // written as 9.6 thousandths.
        targetPos = new Vector3(0.14f, 0f, 9.6f * 0.001f);
        BuZhouYi();
    }
    void Update()
    {
        // The world canvas raycaster is switched on only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // The physics step is forced to 0.03 s every frame, and OnDestroy restores 0.02.
        Time.fixedDeltaTime = 0.03f;

        if (CameraMain_S.IsChange)
        {
            // The tag is swapped only on the first frame after the mode changes, so
            // UpdatePlayerAndPlayerControl runs once per switch rather than every frame.
            if (tieJiaTai.gameObject.tag == "TieJiaTai1")
            {
                tieJiaTai.gameObject.tag = "TieJiaTai2";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                tieJiaTai.gameObject.layer = 0;
                // Lerping by moveSpeed times deltaTime covers a fixed share of the remaining gap
                // each frame, so the snap at 1 mm is what ends the move.
                tieJiaTai.position = Vector3.Lerp(tieJiaTai.position, targetPos, moveSpeed * Time.deltaTime);
                tieJiaTai.rotation = Quaternion.Lerp(tieJiaTai.rotation, Quaternion.identity, moveSpeed * Time.deltaTime);
                Vector3 diff2 = tieJiaTai.position - targetPos;
                if (diff2.magnitude < 0.001f)
                {
                    tieJiaTai.position = targetPos;
                    tieJiaTai.rotation = Quaternion.identity;
                    isSelectLookMove = false;
                    rightBall.gameObject.SetActive(true);
                    leftBall.gameObject.SetActive(true);
                    yanShiQi.parent = null;
                }
            }
            // While tieJiaTai is on layer 8 with mouseState 1, the balls are hidden and yanShiQi
            // is parented to it so that both move together, and the next release starts the glide
            // to targetPos.
            if (tieJiaTai.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                rightBall.gameObject.SetActive(false);
                leftBall.gameObject.SetActive(false);
                yanShiQi.parent = tieJiaTai;
                isSelectLookMove = true;
            }
        }
        else
        {
            // Leaving VR mode cancels any glide in progress and restores the balls and the parent
            // of yanShiQi, mirroring the end of the glide.
            if (tieJiaTai.gameObject.tag == "TieJiaTai2")
            {
                tieJiaTai.gameObject.tag = "TieJiaTai1";
                Lab3D.UpdatePlayerAndPlayerControl();
                isSelectLookMove = false;
                rightBall.gameObject.SetActive(true);
                leftBall.gameObject.SetActive(true);
                yanShiQi.parent = null;
            }
        }

        // During the glide, none of the ball, roll or dianPian logic below runs.
        if (isSelectLookMove)
        {
            return;
        }

        // After release, a ball that is within 0.03 of its slot beside yanShiQi is pulled exactly
        // onto it.
        if (Lab3D.mouseState == 0 && !isDropBall)
        {
            Vector3 dif = leftBall.position - new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            if (dif.magnitude < 0.03f)
            {
                leftBall.position = new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            }
            Vector3 diff1 = rightBall.position - new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
            if (diff1.magnitude < 0.03f)
            {
                rightBall.position = new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
            }
        }

        // A ball on layer 8 with mouseState 1 has its velocity cleared and its collider set to
        // trigger; in every other frame the trigger flag is cleared again.
        if (leftBall.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            leftBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            leftBall.GetComponent<SphereCollider>().isTrigger = true;
        }
        else
        {
            leftBall.GetComponent<SphereCollider>().isTrigger = false;
        }

        if (rightBall.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            rightBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            rightBall.GetComponent<SphereCollider>().isTrigger = true;
        }
        else
        {
            rightBall.GetComponent<SphereCollider>().isTrigger = false;
        }

        // While chuiDir is held, roll turns to face it, and chuiDir is then pulled back onto a
        // 0.18 radius around roll. The helper rotations spread by offsetPercent, for example 0.5
        // gives 67.5 and 112.5 for the outer pair and 78.75 and 101.25 for the middle pair.
        if (Lab3D.mouseState == 1 && chuiDir.gameObject.layer == 8 && !isDropBall)
        {
            roll.LookAt(chuiDir.position, Vector3.back);
            chuiDir.position = roll.position + roll.forward.normalized * 0.18f;
            offsetPercent = (chui.position.y - (roll.position.y - 0.11f)) / 0.1177f;
            rotationLeft.rotation = Quaternion.Euler(90 - offsetPercent * 45, -90, 90);
            rotationRight.rotation = Quaternion.Euler(90 + offsetPercent * 45, -90, 90);
            rotationLeftMiddle.rotation = Quaternion.Euler(90 - offsetPercent * 45 / 2, -90, 90);
            rotationRightMiddle.rotation = Quaternion.Euler(90 + offsetPercent * 45 / 2, -90, 90);
            leftBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            rightBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Loops run backwards because DestroyImmediate removes a child at once and would shift
            // the later indices. Each new aim clears the previous trails.
            for (int i = leftTra.childCount - 1; i >= 0; i--)
            {
                GameObject.DestroyImmediate(leftTra.GetChild(i).gameObject);
            }
            for (int i = rightTra.childCount - 1; i >= 0; i--)
            {
                GameObject.DestroyImmediate(rightTra.GetChild(i).gameObject);
            }
            leftBall.position = new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            rightBall.position = new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
        }
        else
        {
            // When chuiDir is not held, it follows chui. If chui sits higher than 0.176 below roll
            // and no animation is running, the drop starts; otherwise roll is held upright at
            // 90,0,0.
            chuiDir.position = chui.position;
            chuiDir.rotation = chui.rotation;
            if (chui.position.y > roll.position.y - offsetRollToChuiY && !isDianPianMove && !isDropChui)
            {
                isDropChui = true;
                isFirstDrop = true;
                chuiOldRotation = roll.rotation;
                animChuiTime = 0;
            }
            else
            {
                roll.localEulerAngles = new Vector3(90, 0, 0);
            }
        }

        // Clearing the layer to 0 means chuiDir counts as held only after something puts it back
        // on layer 8.
        if (Lab3D.mouseState != 1)
        {
            ShowLine.UseObj = null;
            chuiDir.gameObject.layer = 0;
        }

        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1 && !isDropBall)
        {
            // The TCControler limits are set to a y band from 0.2 to 0.1 below roll, and the balls
            // are frozen in their slots so they travel with yanShiQi.
            chuiDirTc.min = new Vector3(chuiDirTc.min.x, roll.position.y - 0.2f, chuiDirTc.min.z);
            chuiDirTc.max = new Vector3(chuiDirTc.max.x, roll.position.y - 0.1f, chuiDirTc.max.z);
            chuiDirTc.Refresh();
            leftBall.GetComponent<Rigidbody>().useGravity = false;
            rightBall.GetComponent<Rigidbody>().useGravity = false;
            leftBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            rightBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            leftBall.position = new Vector3(yanShiQi.position.x - offsetLeftBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, leftBall.position.z);
            rightBall.position = new Vector3(yanShiQi.position.x - offsetRightBallX, yanShiQi.position.y + offsetBallYToYanShiQiY, rightBall.position.z);
        }

        if (isDropChui && isFirstDrop)
        {
            animChuiTime += Time.deltaTime;
            // With playChuiSpeed 5, the Lerp factor reaches 1 after 0.2 s and then clamps. The
            // swing ends only when chui crosses x = 0, and roll is then snapped.
            roll.rotation = Quaternion.Lerp(chuiOldRotation, Quaternion.Euler(90, 180, 0), animChuiTime * playChuiSpeed);
            if (chui.position.x < 0)
            {
                roll.rotation = Quaternion.Euler(90, -90, 90);
                isFirstDrop = false;
                isDropChui = false;
                isDianPianMove = true;
                isDianPianMoveFirst = true;
                isDropBall = true;
                dianPianOldRotation = dianPian.rotation;
                // Only a left ball still above y 0.2 is pushed. Its speed grows with
                // offsetPercent, for example 0.5 gives -1.125 along x.
                if (leftBall.position.y > 0.2f)
                {
                    leftBall.GetComponent<Rigidbody>().velocity = new Vector3(-0.75f - 0.75f * offsetPercent, 0, 0);
                }
                leftBall.GetComponent<Rigidbody>().useGravity = true;
                rightBall.GetComponent<Rigidbody>().useGravity = true;
                animChuiTime = 0;
            }
        }

        if (isDianPianMove)
        {
            animPianTime += Time.deltaTime;
            if (isDianPianMoveFirst)
            {
                dianPian.rotation = Quaternion.Lerp(dianPianOldRotation, dianPianRotationLeft.rotation, animPianTime * playPianSpeed);
                // With playPianSpeed 30, each half of the dianPian swing has a Lerp factor of 1
                // after about 0.033 s. The outward half ends when the local x angle reaches 284
                // degrees.
                if (dianPian.localEulerAngles.x >= 284f)
                {
                    isDianPianMoveFirst = false;
                    isDianPianMoveSecond = true;
                    animPianTime = 0;
                }
            }
            else if (isDianPianMoveSecond)
            {
                dianPian.rotation = Quaternion.Lerp(dianPianRotationLeft.rotation, dianPianOldRotation, animPianTime * playPianSpeed);
                // The swing back ends once the Lerp factor reaches 1, where it clamps and lands on
                // the stored start rotation.
                if (animPianTime * playPianSpeed >= 1f)
                {
                    isDianPianMoveSecond = false;
                    isDianPianMove = false;
                    animPianTime = 0;
                }
            }
        }
    }

    private void FixedUpdate()
    {
        // The landing test looks only at the right ball. Once it is at or below y 0.02, both balls
        // are set to y 0.015 with gravity off, which ends the trail.
        if (isDropBall)
        {
            if (rightBall.position.y <= 0.02f)
            {
                isDropBall = false;
                rightBall.position = new Vector3(rightBall.position.x, 0.015f, rightBall.position.z);
                leftBall.position = new Vector3(leftBall.position.x, 0.015f, leftBall.position.z);
                leftBall.GetComponent<Rigidbody>().useGravity = false;
                rightBall.GetComponent<Rigidbody>().useGravity = false;
            }
            else
            {
                // One VirtualBall copy per ball per physics step, about 33 a second at the 0.03 s
                // step, is collected under leftTra and rightTra so that the next aim can delete
                // them.
                GameObject go1 = GameObject.Instantiate(VirtualBall, leftBall.position, Quaternion.identity);
                go1.gameObject.SetActive(true);
                go1.transform.SetParent(leftTra);
                GameObject go = GameObject.Instantiate(VirtualBall, rightBall.position, Quaternion.identity);
                go.gameObject.SetActive(true);
                go.transform.SetParent(rightTra);
            }
        }
    }
    public void OnDestroy()
    {
        // Puts back the 0.02 s physics step that Update overrides while this scene runs.
        Time.fixedDeltaTime = 0.02f;
    }
    private void RestartScene()
    {
        // Reloading the scene by name starts the component again, and Start resets every flag.
        SceneManager.LoadScene("phy_zenvano_016");
    }
    void BuZhouYi()
    {
        // Shows the "TIP" title with the "OPERATION_PRINCIPLE" text through TiShiCtrl.instance,
        // which must already exist when Start runs.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TIP"], Lab3D.languagesDic["OPERATION_PRINCIPLE"]);
    }
    public void OnApplicationQuit()
    {
    }

}
