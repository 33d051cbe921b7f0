/*
 * Runs a scene with two balls on hinged arms: sliders set the inner ball's size, the inner arm
 * length and the yaw of both arms, and dragging a handle sets an arm's angle and length. A release
 * button hands the balls to gravity. Each slider has a VR twin, and the pair mirror each other.
 * Every edit first stops both rigidbodies, so changes are made at rest. Update keeps the handles
 * in range, rebuilds the hinge anchor, rod scale and ball offset from them, and links the two arms
 * according to the A and L toggles. It also shows angle, length and swing period, and moves a
 * three-step guide forward when its checks pass. Start must run first, because it adds the
 * listeners, finds the canvases and enters step one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_078 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Static handle to the running component; Start overwrites it, so the last instance to start
    /// is the one exposed.
    /// </summary>
    public static phy_zenvano_078 instance;

    /// <summary>
    /// Restart button on the screen canvas, found by name in Start and wired to RestartScene.
    /// </summary>
    private Button againButton;
    /// <summary>
    /// Restart button on the world-space VR canvas, also wired to RestartScene.
    /// </summary>
    private Button vragainButton;
    public Transform biaoVRNoClickButtom, biaoVRNoClickTop;
    /// <summary>
    /// Canvas found as "CanvasVR" in Start; only its restart button is looked up through it.
    /// </summary>
    private Transform canvas;
    /// <summary>
    /// World-space canvas whose WorldCanvasRaycast Update turns on only while CameraMain_S.IsChange
    /// is set.
    /// </summary>
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Raw image under the main canvas; in VR mode Update moves it into world space in front of the
    /// table each frame.
    /// </summary>
    private Transform canvasTB;
    /// <summary>
    /// ballIn and ballOut are the two swinging bodies; ballChangeIn and ballChangeOut are movable
    /// markers that swap a ball's label and material when dropped within 0.05 of it.
    /// </summary>
    public Transform ballIn, ballOut, ballChangeIn, ballChangeOut;
    /// <summary>
    /// Drag handles, one per arm; Update keeps each within 1 unit of its pivot and derives arm
    /// angle and length from where it sits.
    /// </summary>
    public Transform ballInDir, ballOutDir;
    /// <summary>
    /// Pivots the arms rotate about; their local y angle is the swing angle shown in the info
    /// panel.
    /// </summary>
    public Transform hangUpInChild, hangUpOutChild;
    public Transform table3;
    /// <summary>
    /// Only TextChangeIn and TextChangeOut are read here; the first child's TextMesh holds the
    /// equalPower or nonEqualPower label that the swap logic and step checks compare.
    /// </summary>
    public Transform TextIn, TextOut, TextChangeIn, TextChangeOut;
    public TextMesh info1, info2;
    public Button aButton;
    public Button vraButton;
    public Button lButton;
    public Button vrlButton;
    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text infoPanelText1, infoPanelText2;
    public Text infoPanelTextTime1, infoPanelTextTime2;
    /// <summary>
    /// Red marks the inner ball and blue the outer one in their default state, and green marks
    /// whichever object holds the other label after a swap.
    /// </summary>
    public Material materRed, materGreen, materBlue;
    /// <summary>
    /// Each slider has a VR twin: m scales the inner ball, l sets the inner arm length, c sets the
    /// yaw of both arms.
    /// </summary>
    public Slider mSlider, vrmSlider, lSlider, vrlSlider, cSlider, vrcSlider;
    /// <summary>
    /// Guide step, 0 before Start and then 1 to 3; Update only checks for the move from 1 to 2 and
    /// from 2 to 3.
    /// </summary>
    public int buZhouNum;
    /// <summary>
    /// Seconds counted only while isStart is set; cleared on release and for every frame a handle
    /// is being dragged.
    /// </summary>
    public float startTime;
    /// <summary>
    /// True while the balls swing under gravity; toggled by OnClickReleaseButton.
    /// </summary>
    public bool isStart;
    /// <summary>
    /// Set by the A button; while on, dragging either handle copies its angle to the other arm.
    /// </summary>
    public bool isEqualA;
    /// <summary>
    /// Set by the L button; while on, dragging either handle copies its length to both arms.
    /// </summary>
    public bool isEqualL;

    public Transform yanShiQi1, yanShiQi2;
    /// <summary>
    /// Set when either yanShiQi object is on layer 8 while the mouse is held; cleared once both
    /// have eased back to targetPos.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// Multiplied by Time.deltaTime as the Lerp factor, so larger values make the return move
    /// faster.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text zhenFuTx, vrzhenFuTx;
    public Text baiChangeTx, vrbaiChangeTx;
    public TextMesh ball1Tx, ball2Tx;

    public RectTransform infoPanel;

    /// <summary>
    /// Fills the static UI labels from Lab3D.languagesDic; each key must exist there or the indexer
    /// throws. The release labels get changeButton1, the idle wording.
    /// </summary>
    public void ChangeLanguage()
    {
        vrzhenFuTx.text = Lab3D.languagesDic["zhenFuFuYi"];
        releaseButtonText.text = Lab3D.languagesDic["changeButton1"];
        vrbaiChangeTx.text = Lab3D.languagesDic["vrbaiChangeTx"];
        vrreleaseButtonText.text = Lab3D.languagesDic["changeButton1"];
        baiChangeTx.text = Lab3D.languagesDic["vrbaiChangeTx"];
        vrrestartText.text = Lab3D.languagesDic["vrrestartText"];
        zhenFuTx.text = Lab3D.languagesDic["zhenFuFuYi"];
        restartText.text = Lab3D.languagesDic["vrrestartText"];
    }

    void Start()
    {
        // Labels are filled before anything else, so text is in place even if a later lookup in
        // Start throws.
        ChangeLanguage();

        // Both yanShiQi objects return to yanShiQi1's starting pose.
        targetPos = yanShiQi1.position;
        targetRot = yanShiQi1.rotation;

        instance = this;

        // GameObject.Find returns null for a missing name, and the .transform call then throws, so
        // these three objects must exist in the scene.
        canvas = GameObject.Find("CanvasVR").transform;
        vrcanvas = GameObject.Find("WorldCanvasVR").transform;
        canvasTB = GameObject.Find("MainCanvas/RawImage").transform;

        againButton = canvas.Find("ButtonRestart").GetComponent<Button>();
        againButton.onClick.AddListener(this.RestartScene);

        vragainButton = vrcanvas.Find("ButtonRestart").GetComponent<Button>();
        vragainButton.onClick.AddListener(this.RestartScene);

        // Camera start and look-at points for this scene, handed to the shared lab scene object.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.83f, -1.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.73f, 0);

        Lab3D.currentSceneName = "phy_zenvano_078";
        Lab3D.currentSceneTitleName = Lab3D.currentSceneName;
        Lab3D.currentSceneNotesName = Lab3D.currentSceneName;
        Lab3D.titleNamePY = "physics_sixth_volume_8.1楞次定律实验-分析判断感应电流及磁极变化";

        // Each slider and its twin call handlers that write back to the other. Slider only raises
        // onValueChanged when the value really changes, so the echo stops after one round.
        mSlider.onValueChanged.AddListener(this.MSliderChange);
        vrmSlider.onValueChanged.AddListener(this.VRMSliderChange);

        lSlider.onValueChanged.AddListener(this.LSliderChange);
        vrlSlider.onValueChanged.AddListener(this.VRLSliderChange);

        cSlider.onValueChanged.AddListener(this.CSliderChange);
        vrcSlider.onValueChanged.AddListener(this.VRCSliderChange);

        // Clears the run state before BuZhouYi sets the guide to step 1.
        buZhouNum = 0;
        startTime = 0;
        isStart = false;
        isEqualA = false;
        isEqualL = false;

        BuZhouYi();

        // A low sleep threshold keeps slowly swinging bodies from being put to sleep; RestartScene
        // sets it to 0 before reloading, and Start sets it again here.
        Physics.sleepThreshold = 0.005f;

        // Both change markers start labelled nonEqualPower; the swap toggle in Update reads this
        // text to pick which way to flip.
        TextChangeOut.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["nonEqualPower"];
        TextChangeIn.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["nonEqualPower"];
    }

    /// <summary>
    /// VR twin of MSliderChange: it stops both balls, scales the inner ball to 0.02 times f, and
    /// shrinks the rod child by f so the rod's size does not follow the ball. With f = 2 and an l
    /// slider of 1.5, the ball scale is 0.04 and the child scale is (0.5, 0.75, 0.5). It then
    /// copies f to the screen slider.
    /// </summary>
    void VRMSliderChange(float f)
    {
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // The ball scale is the factor the rod child is divided by here and in the length code,
        // which reads it back as localScale.x / 0.02.
        ballIn.localScale = Vector3.one * 0.02f * f;

        // f must be nonzero, because the child scale is divided by it.
        ballIn.GetChild(0).localScale = new Vector3(1, lSlider.value, 1) / (f);

        mSlider.value = f;
    }

    /// <summary>
    /// Screen-side size slider; it does the same work as VRMSliderChange and then mirrors f to the
    /// VR slider.
    /// </summary>
    void MSliderChange(float f)
    {
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        ballIn.localScale = Vector3.one * 0.02f * f;

        ballIn.GetChild(0).localScale = new Vector3(1, lSlider.value, 1) / (f);

        vrmSlider.value = f;
    }

    /// <summary>
    /// Sets the inner arm length from f. The hinge anchor height is 25 * f divided by the size
    /// slider, the rod child is stretched to f and divided by the ball scale factor, and the ball
    /// sits 0.5 * f along the pivot's z. With f = 1.2 and size 2, the anchor is (0, 15, 0), the
    /// child scale is (0.5, 0.6, 0.5) and the offset is 0.6.
    /// </summary>
    void LSliderChange(float f)
    {
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        vrlSlider.value = f;

        // The anchor lives on the ball's grandparent joint, and mSlider.value must be nonzero
        // here.
        ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * f / mSlider.value, 0);

        ballIn.GetChild(0).localScale = new Vector3(1, f, 1) / (ballIn.localScale.x / 0.02f);

        // Only ballIn is moved; the outer arm keeps its length.
        ballIn.localPosition = new Vector3(0, 0, 0.5f * f);
    }

    /// <summary>
    /// VR twin of LSliderChange; it writes the screen slider first, then updates the joint, rod and
    /// ball the same way.
    /// </summary>
    void VRLSliderChange(float f)
    {
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        lSlider.value = f;

        ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * f / mSlider.value, 0);

        ballIn.GetChild(0).localScale = new Vector3(1, f, 1) / (ballIn.localScale.x / 0.02f);

        ballIn.localPosition = new Vector3(0, 0, 0.5f * f);
    }

    /// <summary>
    /// Turns both arm pivots to f * 30 degrees about local y, so f = 1.5 gives 45 degrees, then
    /// mirrors f to the screen slider. Unlike CSliderChange it leaves the ball rotations as they
    /// are.
    /// </summary>
    void VRCSliderChange(float f)
    {
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        hangUpInChild.localEulerAngles = new Vector3(0, (f * 30), 0);
        hangUpOutChild.localEulerAngles = new Vector3(0, (f * 30), 0);
        cSlider.value = f;
    }

    /// <summary>
    /// Resets both balls to -90 degrees about x relative to their pivot, then turns both pivots to
    /// f * 30 degrees of yaw and mirrors f to the VR slider.
    /// </summary>
    void CSliderChange(float f)
    {
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballIn.localEulerAngles = new Vector3(-90, 0, 0);

        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.localEulerAngles = new Vector3(-90, 0, 0);

        hangUpInChild.localEulerAngles = new Vector3(0, (f * 30), 0);
        hangUpOutChild.localEulerAngles = new Vector3(0, (f * 30), 0);

        vrcSlider.value = f;
    }

    /// <summary>
    /// Runs every frame in this order: clock, canvas modes, handle clamp, then either snap-back and
    /// label swap (mouse state 0) or drag-driven arm rebuild and info text (mouse state 1), then
    /// period display, step checks and the yanShiQi return.
    /// </summary>
    void Update()
    {
        if (isStart)
        {
            startTime += Time.deltaTime;
        }

        // The world canvas takes raycasts only while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the raw-image canvas is forced into world space and placed at a fixed spot on
        // every frame. It takes the "Player" camera when that object exists, and swaps its
        // raycaster with IsChange just like the world canvas.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("Player") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Player").GetComponent<Camera>();
            }

            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);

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

        // Keeps each handle no more than 1 unit from its pivot: a handle 1.5 away along +x is
        // pulled back to pivot + (1, 0, 0). This caps the arm length derived from it at 1 and the
        // doubled value at 2.
        Vector3 targetV = ballInDir.position - hangUpInChild.position;
        if (targetV.magnitude > 1)
        {
            ballInDir.position = hangUpInChild.position + targetV.normalized;
        }

        Vector3 targetV2 = ballOutDir.position - hangUpOutChild.position;
        if (targetV2.magnitude > 1)
        {
            ballOutDir.position = hangUpOutChild.position + targetV2.normalized;
        }

        // With the mouse idle, both handles snap back onto their balls and drop to layer 0. The
        // drag code below only acts on handles that are on layer 8.
        if (Lab3D.mouseState == 0)
        {
            ballInDir.position = ballIn.position;
            ballOutDir.position = ballOut.position;
            ballInDir.gameObject.layer = 0;
            ballOutDir.gameObject.layer = 0;

            // A change marker dropped within 0.05 of its ball flips the ball's label between
            // nonEqualPower and equalPower and swaps the materials. The marker is then put back at
            // its fixed rest spot, so it fires only once per drop.
            if ((ballChangeIn.position - ballIn.position).magnitude < 0.05f)
            {
                if (TextChangeIn.GetChild(0).GetComponent<TextMesh>().text == Lab3D.languagesDic["nonEqualPower"])
                {
                    ballIn.GetComponent<MeshRenderer>().material = materGreen;
                    ballChangeIn.GetComponent<MeshRenderer>().material = materRed;
                    TextChangeIn.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["equalPower"];
                }
                else
                {
                    ballIn.GetComponent<MeshRenderer>().material = materRed;
                    ballChangeIn.GetComponent<MeshRenderer>().material = materGreen;
                    TextChangeIn.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["nonEqualPower"];
                }
            }
            // This reset happens every idle frame, whether or not a swap fired, so the marker can
            // only be away from its rest spot while the mouse is down.
            ballChangeIn.position = new Vector3(0.5f, 0.01f, 0.1f);

            if ((ballChangeOut.position - ballOut.position).magnitude < 0.05f)
            {
                if (TextChangeOut.GetChild(0).GetComponent<TextMesh>().text == Lab3D.languagesDic["nonEqualPower"])
                {
                    ballOut.GetComponent<MeshRenderer>().material = materGreen;
                    ballChangeOut.GetComponent<MeshRenderer>().material = materBlue;
                    TextChangeOut.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["equalPower"];
                }
                else
                {
                    ballOut.GetComponent<MeshRenderer>().material = materBlue;
                    ballChangeOut.GetComponent<MeshRenderer>().material = materGreen;
                    TextChangeOut.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["nonEqualPower"];
                }
            }
            ballChangeOut.position = new Vector3(0.5f, 0.01f, -0.1f);
        }
        else if (Lab3D.mouseState == 1)
        {
            // Both toggles on: the other handle takes the dragged one's x and y but keeps its own
            // z, so both arms share the angle, and both joints, rods and offsets are set from the
            // same value. For a handle 0.4 from its pivot, a = 0.8, the anchor is (0, 20, 0) and
            // the ball offset is 0.4.
            if (isEqualA && isEqualL)
            {
                if (ballInDir.gameObject.layer == 8)
                {
                    float a = (ballInDir.position - hangUpInChild.position).magnitude * 2;

                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    ballIn.GetComponent<Rigidbody>().useGravity = false;
                    ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

                    ballOutDir.position = new Vector3(ballInDir.position.x, ballInDir.position.y, ballOutDir.position.z);
                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    ballOut.GetComponent<Rigidbody>().useGravity = false;
                    ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * a);

                    // In these drag branches the anchor height is 25 times the value with no
                    // division by the size slider, which differs from LSliderChange.
                    ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * a, 0);
                    ballIn.GetChild(0).localScale = new Vector3(1, a, 1) / (ballIn.localScale.x / 0.02f);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

                    ballOut.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * a, 0);
                    ballOut.GetChild(0).localScale = new Vector3(1, a, 1) / (ballOut.localScale.x / 0.02f);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * a);
                }

                if (ballOutDir.gameObject.layer == 8)
                {
                    float b = (ballOutDir.position - hangUpOutChild.position).magnitude * 2;

                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    ballOut.GetComponent<Rigidbody>().useGravity = false;
                    ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballInDir.position = new Vector3(ballOutDir.position.x, ballOutDir.position.y, ballInDir.position.z);
                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    ballIn.GetComponent<Rigidbody>().useGravity = false;
                    ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballOut.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * b, 0);
                    ballOut.GetChild(0).localScale = new Vector3(1, b, 1) / (ballOut.localScale.x / 0.02f);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * b, 0);
                    ballIn.GetChild(0).localScale = new Vector3(1, b, 1) / (ballIn.localScale.x / 0.02f);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * b);
                }
            }
            else if (isEqualA)
            {
                if (ballInDir.gameObject.layer == 8)
                {
                    float a = (ballInDir.position - hangUpInChild.position).magnitude * 2;

                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    ballIn.GetComponent<Rigidbody>().useGravity = false;
                    ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

                    ballOutDir.position = new Vector3(ballInDir.position.x, ballInDir.position.y, ballOutDir.position.z);
                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    ballOut.GetComponent<Rigidbody>().useGravity = false;
                    ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);

                    ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * a, 0);
                    ballIn.GetChild(0).localScale = new Vector3(1, a, 1) / (ballIn.localScale.x / 0.02f);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);
                }

                if (ballOutDir.gameObject.layer == 8)
                {
                    float b = (ballOutDir.position - hangUpOutChild.position).magnitude * 2;

                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    ballOut.GetComponent<Rigidbody>().useGravity = false;
                    ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballInDir.position = new Vector3(ballOutDir.position.x, ballOutDir.position.y, ballInDir.position.z);
                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    ballIn.GetComponent<Rigidbody>().useGravity = false;
                    ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);

                    ballOut.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * b, 0);
                    ballOut.GetChild(0).localScale = new Vector3(1, b, 1) / (ballOut.localScale.x / 0.02f);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);
                }
            }
            else if (isEqualL)
            {
                if (ballInDir.gameObject.layer == 8)
                {
                    float a = (ballInDir.position - hangUpInChild.position).magnitude * 2;

                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    ballIn.GetComponent<Rigidbody>().useGravity = false;
                    ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

                    ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * a, 0);
                    ballIn.GetChild(0).localScale = new Vector3(1, a, 1) / (ballIn.localScale.x / 0.02f);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

                    ballOut.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * a, 0);
                    ballOut.GetChild(0).localScale = new Vector3(1, a, 1) / (ballOut.localScale.x / 0.02f);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * a);
                }

                if (ballOutDir.gameObject.layer == 8)
                {
                    float b = (ballOutDir.position - hangUpOutChild.position).magnitude * 2;

                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    ballOut.GetComponent<Rigidbody>().useGravity = false;
                    ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballOut.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * b, 0);
                    ballOut.GetChild(0).localScale = new Vector3(1, b, 1) / (ballOut.localScale.x / 0.02f);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * b, 0);
                    ballIn.GetChild(0).localScale = new Vector3(1, b, 1) / (ballIn.localScale.x / 0.02f);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * b);
                }
            }
            else
            {
                if (ballInDir.gameObject.layer == 8)
                {
                    float a = (ballInDir.position - hangUpInChild.position).magnitude * 2;

                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    ballIn.GetComponent<Rigidbody>().useGravity = false;
                    ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

                    ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * a, 0);
                    ballIn.GetChild(0).localScale = new Vector3(1, a, 1) / (ballIn.localScale.x / 0.02f);
                    ballIn.localPosition = new Vector3(0, 0, 0.5f * a);
                }

                if (ballOutDir.gameObject.layer == 8)
                {
                    float b = (ballOutDir.position - hangUpOutChild.position).magnitude * 2;

                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    ballOut.GetComponent<Rigidbody>().useGravity = false;
                    ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);

                    ballOut.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * b, 0);
                    ballOut.GetChild(0).localScale = new Vector3(1, b, 1) / (ballOut.localScale.x / 0.02f);
                    ballOut.localPosition = new Vector3(0, 0, 0.5f * b);
                }
            }

            // While a handle is dragged and the balls are at rest, the panels show the arm angle
            // and the ball-to-pivot distance. The y angle is folded so that 350 reads as 10. Text
            // 2 is the inner arm and text 1 the outer arm.
            if ((ballInDir.gameObject.layer == 8 || ballOutDir.gameObject.layer == 8) && !isStart)
            {
                string infoFormat2 = Lab3D.languagesDic["juanJiaJiao"] + "：{0}\n" + Lab3D.languagesDic["dangQianYingDuanFuLi"] + "：{1}\n" + Lab3D.languagesDic["danQianWeiZhi"] + "\n" + Lab3D.languagesDic["fuJiaApp"] + "：\n";

                if (hangUpInChild.localEulerAngles.y < 180)
                {
                    infoPanelText2.text = string.Format(infoFormat2, hangUpInChild.localEulerAngles.y, (ballIn.position - hangUpInChild.position).magnitude);
                }
                else
                {
                    infoPanelText2.text = string.Format(infoFormat2, 360 - hangUpInChild.localEulerAngles.y, (ballIn.position - hangUpInChild.position).magnitude);
                }

                string infoFormat1 = Lab3D.languagesDic["juanJiaJiao"] + "：{0}\n" + Lab3D.languagesDic["dangQianYingDuanFuLi"] + "：{1}\n" + Lab3D.languagesDic["danQianWeiZhi"] + "\n" + Lab3D.languagesDic["fuJiaApp"] + "：\n";

                if (hangUpOutChild.localEulerAngles.y < 180)
                {
                    infoPanelText1.text = string.Format(infoFormat1, hangUpOutChild.localEulerAngles.y, (ballOut.position - hangUpOutChild.position).magnitude);
                }
                else
                {
                    infoPanelText1.text = string.Format(infoFormat1, 360 - hangUpOutChild.localEulerAngles.y, (ballOut.position - hangUpOutChild.position).magnitude);
                }
            }
        }

        // Dragging keeps the clock at zero, so a period label can only appear after a release that
        // starts from rest.
        if ((ballInDir.gameObject.layer == 8 || ballOutDir.gameObject.layer == 8) && Lab3D.mouseState == 1)
        {
            startTime = 0;
        }

        // Small-swing period 2π√(L/9.81) from the ball's distance to its pivot; L = 0.5 gives
        // about 1.42 s. It is shown only after the run is stopped and only if the clock reached
        // the period first, since the clock runs only while isStart is set.
        float outPeriod = 2 * Mathf.PI * Mathf.Sqrt((ballOut.position - hangUpOutChild.position).magnitude / 9.81f);
        if (startTime >= outPeriod && !isStart)
        {
            infoPanelTextTime1.text = string.Format(Lab3D.languagesDic["youHeQiHelFlyTime"], outPeriod);
        }
        else
        {
            infoPanelTextTime1.text = string.Empty;
        }

        float inPeriod = 2 * Mathf.PI * Mathf.Sqrt((ballIn.position - hangUpInChild.position).magnitude / 9.81f);
        if (startTime >= inPeriod && !isStart)
        {
            infoPanelTextTime2.text = string.Format(Lab3D.languagesDic["youHeQiHelFlyTime"], inPeriod);
        }
        else
        {
            infoPanelTextTime2.text = string.Empty;
        }

        if (isStart)
        {
            // The step checks run only while the balls swing, and both need the two balls to carry
            // the same label text.
            bool sameText = TextChangeIn.GetChild(0).GetComponent<TextMesh>().text == TextChangeOut.GetChild(0).GetComponent<TextMesh>().text;

            // Step 1 moves to 2 when the two angles, compared as their printed strings, match but
            // the handle distances differ.
            if (buZhouNum == 1 && sameText
                && hangUpInChild.localEulerAngles.y.ToString() == hangUpOutChild.localEulerAngles.y.ToString()
                && (ballOutDir.position - hangUpOutChild.position).magnitude != (ballInDir.position - hangUpInChild.position).magnitude)
            {
                BuZhouEr();
            }
            else if (buZhouNum == 2 && sameText
                && (ballOutDir.position - hangUpOutChild.position).magnitude != (ballInDir.position - hangUpInChild.position).magnitude
                && hangUpOutChild.localEulerAngles.y.ToString() != hangUpInChild.localEulerAngles.y.ToString())
            {
                BuZhouSan();
            }
        }

        // In IsChange mode at rest, both yanShiQi objects lose their tag once and player control
        // is refreshed. When a run starts, the tag comes back and both jump to the start pose. The
        // tag check keeps each switch from repeating every frame.
        if (CameraMain_S.IsChange)
        {
            if (!isStart)
            {
                if (yanShiQi1.tag == "YanShiQi")
                {
                    yanShiQi1.tag = "Untagged";
                    yanShiQi2.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else if (yanShiQi1.tag == "Untagged")
            {
                yanShiQi1.tag = "YanShiQi";
                yanShiQi2.tag = "YanShiQi";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi1.position = targetPos;
                yanShiQi1.rotation = targetRot;
                yanShiQi2.position = targetPos;
                yanShiQi2.rotation = targetRot;
            }

            // After a grab ends, both objects ease toward the start pose each frame and snap onto
            // it once both are within 0.001. The ease stops while the mouse is held again.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi1.position = Vector3.Lerp(yanShiQi1.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi1.rotation = Quaternion.Lerp(yanShiQi1.rotation, targetRot, moveSpeed * Time.deltaTime);
                yanShiQi2.position = Vector3.Lerp(yanShiQi2.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi2.rotation = Quaternion.Lerp(yanShiQi2.rotation, targetRot, moveSpeed * Time.deltaTime);

                if ((yanShiQi1.position - targetPos).magnitude < 0.001f && (yanShiQi2.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi1.position = targetPos;
                    yanShiQi1.rotation = targetRot;
                    yanShiQi2.position = targetPos;
                    yanShiQi2.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            if ((yanShiQi1.gameObject.layer == 8 || yanShiQi2.gameObject.layer == 8) && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi1.tag == "Untagged")
        {
            yanShiQi1.tag = "YanShiQi";
            yanShiQi2.tag = "YanShiQi";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi1.position = targetPos;
            yanShiQi1.rotation = targetRot;
            yanShiQi2.position = targetPos;
            yanShiQi2.rotation = targetRot;
        }
    }

    /// <summary>
    /// Toggles the run. Starting frees both rigidbodies, turns gravity on, zeroes velocity and
    /// clears the clock. Stopping freezes them and re-aims both arms at their handles.
    /// </summary>
    public void OnClickReleaseButton()
    {
        isStart = !isStart;

        if (isStart)
        {
            startTime = 0;

            ballIn.GetComponent<Rigidbody>().useGravity = true;
            ballOut.GetComponent<Rigidbody>().useGravity = true;
            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            ballOut.GetComponent<Rigidbody>().useGravity = true;
            ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

            releaseButtonText.text = Lab3D.languagesDic["changeButton2"];
            vrreleaseButtonText.text = Lab3D.languagesDic["changeButton2"];
        }
        else
        {
            ballIn.GetComponent<Rigidbody>().useGravity = false;
            ballOut.GetComponent<Rigidbody>().useGravity = false;
            ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            releaseButtonText.text = Lab3D.languagesDic["changeButton1"];
            vrreleaseButtonText.text = Lab3D.languagesDic["changeButton1"];

            // The outer length c is read before the outer handle is moved to the inner handle's x
            // and y, so the outer arm keeps its own length but takes the inner arm's angle.
            float a = (ballInDir.position - hangUpInChild.position).magnitude * 2;

            hangUpInChild.LookAt(ballInDir, Vector3.forward);
            ballIn.localEulerAngles = new Vector3(-90, 0, 0);
            ballIn.localPosition = new Vector3(0, 0, 0.5f * a);

            float c = (ballOutDir.position - hangUpOutChild.position).magnitude * 2;

            ballOutDir.position = new Vector3(ballInDir.position.x, ballInDir.position.y, ballOutDir.position.z);
            hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
            ballOut.localEulerAngles = new Vector3(-90, 0, 0);
            ballOut.localPosition = new Vector3(0, 0, 0.5f * c);
        }
    }

    /// <summary>
    /// Toggles angle linking and paints the A button and its VR twin a lighter gray while on and a
    /// darker gray while off, for both the normal and highlighted states.
    /// </summary>
    public void OnClickAButton()
    {
        isEqualA = !isEqualA;

        if (isEqualA)
        {
            // ColorBlock is a struct, so the edited copy has to be assigned back to colors to take
            // effect.
            ColorBlock color = aButton.colors;
            ColorBlock color2 = vraButton.colors;

            color.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            color2.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            color.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            color2.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            aButton.colors = color;
            vraButton.colors = color2;
        }
        else
        {
            ColorBlock color = aButton.colors;
            ColorBlock color2 = vraButton.colors;

            color.highlightedColor = new Color(0.4f, 0.4f, 0.4f);
            color2.highlightedColor = new Color(0.4f, 0.4f, 0.4f);
            color.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            color2.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            aButton.colors = color;
            vraButton.colors = color2;
        }
    }

    /// <summary>
    /// Same toggle and coloring for length linking on the L button pair.
    /// </summary>
    public void OnClickLButton()
    {
        isEqualL = !isEqualL;

        if (isEqualL)
        {
            ColorBlock color = lButton.colors;
            ColorBlock color2 = vrlButton.colors;

            color.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            color2.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            color.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            color2.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            lButton.colors = color;
            vrlButton.colors = color2;
        }
        else
        {
            ColorBlock color = lButton.colors;
            ColorBlock color2 = vrlButton.colors;

            color.highlightedColor = new Color(0.4f, 0.4f, 0.4f);
            color2.highlightedColor = new Color(0.4f, 0.4f, 0.4f);
            color.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            color2.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            lButton.colors = color;
            vrlButton.colors = color2;
        }
    }

    /// <summary>
    /// Shows the step-one prompt through TiShiCtrl.instance and sets buZhouNum, which the checks in
    /// Update read. That instance must exist before Start calls this.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouMessYiTitle"], Lab3D.languagesDic["buZhouMessYi"]);
        buZhouNum = 1;
    }

    /// <summary>
    /// Shows the step-two prompt and moves the guide to step 2, the state the second check in
    /// Update waits for.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouMessErTitle"], Lab3D.languagesDic["buZhouMessEr"]);
        buZhouNum = 2;
    }

    /// <summary>
    /// Shows the step-three prompt; no check in Update moves past step 3.
    /// </summary>
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouMessSanTitle"], Lab3D.languagesDic["buZhouMessSan"]);
        buZhouNum = 3;
    }

    /// <summary>
    /// Sets the sleep threshold to 0 and reloads this scene by name. The fresh Start then sets the
    /// threshold back to 0.005 and rebuilds all state.
    /// </summary>
    void RestartScene()
    {
        Physics.sleepThreshold = 0;
        SceneManager.LoadScene("phy_zenvano_078");
    }

    #region
    public void OnApplicationQuit()
	{

	}
    #endregion
}
