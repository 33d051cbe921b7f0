/*
 * Runs one interactive lab scene in Unity. Start wires the restart buttons, fills in scene data on
 * Lab3D, hides four line materials by zeroing their alpha, and collects one phy_zenvano_038_Dot
 * per child of dotTra. Each frame, Update reveals parts of boxTra on a timer, moves a board side
 * to side while isShake is set, and snaps leftCiTie and rightCiTie either to a docked spot
 * (boxTra.position plus a fixed offset) or to a parked spot. It then uses which of the two are
 * docked to choose children of shiYiTu and one line material to show. Button handlers and
 * coroutines move, lock and reset the dots, using ResetList and dotScript by the same child index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using zSpace.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using VPlayerData;
using VNetwork;
using Sequence = DG.Tweening.Sequence;
using HighlightingSystem;
public partial class phy_zenvano_038_old : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    List<Vector3> ResetList = new List<Vector3>();
    /// <summary>
    /// Set in Start to 0.02 units below handUp. For example, a hand at y = 0.5 gives handDown at y
    /// = 0.48.
    /// </summary>
    Vector3 handDown;
    Vector3 handUp;
    /// <summary>
    /// Set to (-0.23, 0, 0) in Start. boxTra.position plus this is the docked spot for leftCiTie.
    /// Update and UpdateRefreshLine compare against that spot with Unity's Vector3 ==, which
    /// tolerates only a tiny difference, so any other position counts as not docked.
    /// </summary>
    Vector3 leftCiTieOffset;
    Vector3 rightCiTieOffset;
    /// <summary>
    /// Set to the running instance in Start.
    /// </summary>
    public static phy_zenvano_038_old instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public float dotMoveSpeed = 0.001f;
    //施翼图
    public Transform shiYiTu;
    public Transform boxTra;
    //光点
    public Transform dotTra;
    public bool triggerenter;
    /// <summary>
    /// True only while the first half of SetCanCollision runs. OnClickStartButton returns early
    /// while it is set.
    /// </summary>
    public bool canCollision;
    /// <summary>
    /// Set by OnClickStartButton when either leftCiTie or rightCiTie is docked, and cleared when a
    /// shake finishes. Update needs it before it can advance to step two.
    /// </summary>
    public bool isStart;

    public Transform leftCiTie;
    public Transform rightCiTie;
    public Transform leftZenvanoLiang;
    public Transform rightZenvanoLiang;

    /// <summary>
    /// The grandchild of boxTra that UpdateRefreshLine chose last. When the choice changes, all
    /// four line materials are zeroed once and SetShowLineState is started.
    /// </summary>
    public Transform refreshTra;

    public Transform hand;
    public Slider rotationSlider;
    public Slider vrrotationSlider;
    public Text showLineText;
    public Text vrshowLineText;
    public Text startText;
    public Text vrstartText;
    public Material lineMaterLeft;
    public Material lineMaterRight;
    public Material lineMaterYi;
    public Material lineMaterTong;
    public Material touMing;
    public Color highLight;
    public HighlightingSystem.Highlighter highlighterLeft;
    public HighlightingSystem.Highlighter highlighterRight;
    /// <summary>
    /// Flipped by OnClickChangeButton. It sets leftCiTie's yaw to 270 or 90, and chooses different
    /// shiYiTu children, line materials and arrow rotations.
    /// </summary>
    public bool ischange;
    public bool isShowLine;
    /// <summary>
    /// Half-width of the shake. The board swings between x = +0.06 and x = -0.06.
    /// </summary>
    public float shakeOffsetX;
    public bool isShake;
    public float shakeSpeed;
    public bool shakeRight;
    /// <summary>
    /// Unscaled seconds counted up by Update. It drives the staged reveal of boxTra's parts.
    /// </summary>
    public float time;
    public float canCollisionTime;
    /// <summary>
    /// Right-hand turns left in the shake. It drops by one each time the board reaches the right
    /// end; at zero the board heads back to x = 0 and the shake stops.
    /// </summary>
    public int shakeCount;
    /// <summary>
    /// Step number. It is 1 after BuZhouYi and 2 after BuZhouEr. Update only calls BuZhouEr while
    /// it is 1, so step two is shown once.
    /// </summary>
    public int buZhouNum;
    /// <summary>
    /// Knocks done so far. OnClickStartButton stops at 10, and OnClickShakeButton and ResetDotLock
    /// set it back to 0.
    /// </summary>
    public int knockCount;
    public int handUpCount;
    /// <summary>
    /// Kept in the same order as dotTra's children, so dotScript[i] belongs to dotTra.GetChild(i).
    /// Start appends to it, so it must begin empty for the indexes to line up.
    /// </summary>
    public List<phy_zenvano_038_Dot> dotScript;
    /// <summary>
    /// Looks up both canvases by path and points their restart buttons at RestartScene. It sets the
    /// camera start and look-at points and the scene name keys on Lab3D, then resets the counters
    /// and flags before the first Update.
    /// </summary>
    void Start()
    {
        instance = this;
        canvas = GameObject.Find("Eq38/canvas/panel").transform;
        vrcanvas = GameObject.Find("Eq38/WorldCanvas/VR_Canvas").transform;
        againButton = canvas.Find("AnzhaoshipinButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AnzhaoshipinButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.68f, -1.15f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.43f, 0);
        // Matches the scene name that RestartScene loads.
        Lab3D.currentSceneName = "Buried_Lamp";
        Lab3D.currentSceneTitleName = "IEM_Title_Equipment_Buried_Lamp";
        Lab3D.currentSceneNotesName = "IEM_Notes_Equipment_Buried_Lamp";
        Lab3D.titleNamePY = "";
        dotMoveSpeed = 0.001f;
        shakeOffsetX = 0.06f;
        shakeSpeed = 0.3f;
        shakeCount = 0;
        knockCount = 0;
        buZhouNum = 0;
        handUpCount = 0;
        isShake = false;
        shakeRight = true;
        ischange = false;
        isStart = false;
        isShowLine = false;
        canCollision = false;
        // Starts with every line material invisible; UpdateRefreshLine later raises one to alpha
        // 1. These are Material assets, so the change applies to every renderer that shares them.
        Color resetColorLeft = lineMaterLeft.color;
        lineMaterLeft.color = new Color(resetColorLeft.r, resetColorLeft.g, resetColorLeft.b, 0);
        Color resetColorRight = lineMaterRight.color;
        lineMaterRight.color = new Color(resetColorRight.r, resetColorRight.g, resetColorRight.b, 0);
        Color resetColorCir = lineMaterYi.color;
        lineMaterYi.color = new Color(resetColorCir.r, resetColorCir.g, resetColorCir.b, 0);
        Color resetColorTong = lineMaterTong.color;
        lineMaterTong.color = new Color(resetColorTong.r, resetColorTong.g, resetColorTong.b, 0);
        // Must come after buZhouNum is set to 0 above. BuZhouYi sets it to 1, which is the value
        // Update needs to reach step two.
        BuZhouYi();
        leftCiTieOffset = new Vector3(-0.23f, 0, 0);
        rightCiTieOffset = new Vector3(0.23f, 0, 0);
        handUp = hand.position;
        handDown = handUp + Vector3.down * 0.02f;
        // Undoes the timeScale of 0 that RestartScene sets before it reloads.
        Time.timeScale = 1;
        time = 0;

        // Uses GetComponent on each child in order, so a child with no phy_zenvano_038_Dot leaves
        // a null entry at its index.
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotScript.Add(dotTra.GetChild(i).GetComponent<phy_zenvano_038_Dot>());
        }
    }

    /// <summary>
    /// Freezes time, then reloads the scene by name. Start on the reloaded object, and OnDestroy on
    /// this one, set timeScale back to 1.
    /// </summary>
    private void RestartScene()
    {

        Time.timeScale = 0f;
        SceneManager.LoadScene("Buried_Lamp");
    }

    void Update()
    {
        // While an object with this name exists, the main parts are destroyed at once and the
        // frame ends here, so the code below never touches them. Unity's null check treats a
        // destroyed object as null, so later frames skip the destroy calls.
        if (GameObject.Find("左绿光") != null)
        {
            if (boxTra != null)
            {
                DestroyImmediate(boxTra.gameObject);
            }
            if (leftZenvanoLiang != null)
            {
                DestroyImmediate(leftZenvanoLiang.gameObject);
            }
            if (rightZenvanoLiang != null)
            {
                DestroyImmediate(rightZenvanoLiang.gameObject);
            }
            if (leftCiTie != null)
            {
                DestroyImmediate(leftCiTie.gameObject);
            }
            if (rightCiTie != null)
            {
                DestroyImmediate(rightCiTie.gameObject);
            }
            if (shiYiTu != null)
            {
                DestroyImmediate(shiYiTu.gameObject);
            }
            return;
        }

        // Uses unscaled time so the timer keeps running while timeScale is 0.
        time += Time.unscaledDeltaTime;
        // The dot positions are recorded once at 3 s. Then children 0 to 3 of boxTra's first child
        // turn on at 3.5, 4, 4.5 and 5 s. For example, at time 4.2 only children 0 and 1 are
        // active.
        if (time > 3)
        {
            if (ResetList.Count == 0)
            {
                for (int i = 0; i < dotTra.childCount; i++)
                {
                    ResetList.Add(dotTra.GetChild(i).position);
                }
            }
            if (time > 3.5f)
            {
                if (!boxTra.GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    boxTra.GetChild(0).GetChild(0).gameObject.SetActive(true);
                }
                if (time > 4f)
                {
                    if (!boxTra.GetChild(0).GetChild(1).gameObject.activeSelf)
                    {
                        boxTra.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    }
                    if (time > 4.5f)
                    {
                        if (!boxTra.GetChild(0).GetChild(2).gameObject.activeSelf)
                        {
                            boxTra.GetChild(0).GetChild(2).gameObject.SetActive(true);
                        }
                        if (time > 5f)
                        {
                            if (!boxTra.GetChild(0).GetChild(3).gameObject.activeSelf)
                            {
                                boxTra.GetChild(0).GetChild(3).gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
        }

        // While CameraMain_S.IsChange is true, timeScale is forced to 1 every frame, the world
        // canvas raycaster is on and touMing's alpha is 0.3. Otherwise the raycaster is off and
        // the alpha is 0.
        if (CameraMain_S.IsChange)
        {
            Time.timeScale = 1;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            touMing.color = new Color(touMing.color.r, touMing.color.g, touMing.color.b, 0.3f);
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            touMing.color = new Color(touMing.color.r, touMing.color.g, touMing.color.b, 0);
        }

        // Moves the board (boxTra child 1) at shakeSpeed, 0.3 units per second. Reaching within
        // 0.001 of +0.06 turns it left and uses up one count; reaching -0.06 turns it right. One
        // full leg of 0.12 units takes 0.4 s.
        if (isShake)
        {
            Transform board = boxTra.GetChild(1);
            if (shakeRight)
            {
                if (shakeCount > 0)
                {
                    board.position = Vector3.MoveTowards(board.position, new Vector3(shakeOffsetX, board.position.y, board.position.z), shakeSpeed * Time.unscaledDeltaTime);
                    if (board.position.x > shakeOffsetX - 0.001f)
                    {
                        shakeRight = false;
                        shakeCount--;
                    }
                }
                else
                {
                    board.position = Vector3.MoveTowards(board.position, new Vector3(0, board.position.y, board.position.z), shakeSpeed * Time.unscaledDeltaTime);
                    // The stop test reads board.position.x, so the shake ends once the board has
                    // reached 0.
                    if (board.position.x > -0.001f)
                    {
                        isShake = false;
                        isStart = false;
                        ResetDot();
                    }
                }
            }
            else
            {
                board.position = Vector3.MoveTowards(board.position, new Vector3(-shakeOffsetX, board.position.y, board.position.z), shakeSpeed * Time.unscaledDeltaTime);
                if (board.position.x < -shakeOffsetX + 0.001f)
                {
                    shakeRight = true;
                }
            }
            // While the shake runs, a leftCiTie lying close to the board (x above -0.15 and y
            // below 0.02) is moved with the board at its fixed offset.
            if (leftCiTie.position.x > -0.15f && leftCiTie.position.y < 0.02f)
            {
                leftCiTie.position = boxTra.GetChild(1).position + leftCiTieOffset;
            }
            if (rightCiTie.position.x < 0.15f && rightCiTie.position.y < 0.02f)
            {
                rightCiTie.position = boxTra.GetChild(1).position + rightCiTieOffset;
            }
        }

        // The buZhouNum check limits this to one call, because BuZhouEr sets it to 2.
        if (isStart && buZhouNum == 1 && leftCiTie.position.x > -0.2f && rightCiTie.position.x < 0.2f)
        {
            BuZhouEr();
        }

        // Compares with a fixed world point, not with boxTra. Anywhere else turns on
        // leftZenvanoLiang, and the highlight is on only when CameraMain_S.IsChange is false.
        if (leftCiTie.position != new Vector3(-0.23f, 0.004f, 0))
        {
            if (CameraMain_S.IsChange)
            {
                highlighterLeft.ConstantOff(0.25f);
            }
            else
            {
                highlighterLeft.ConstantOn(highLight, 0.25f);
            }
            leftZenvanoLiang.gameObject.SetActive(true);
        }
        else
        {
            leftZenvanoLiang.gameObject.SetActive(false);
        }

        if (rightCiTie.position != new Vector3(0.23f, 0.004f, 0))
        {
            if (CameraMain_S.IsChange)
            {
                highlighterRight.ConstantOff(0.25f);
            }
            else
            {
                highlighterRight.ConstantOn(highLight, 0.25f);
            }
            rightZenvanoLiang.gameObject.SetActive(true);
        }
        else
        {
            rightZenvanoLiang.gameObject.SetActive(false);
        }

        // Runs every frame while Lab3D.mouseState is 0, so the snapped positions hold. A leftCiTie
        // with x above -0.3 docks; any other is moved to (-0.7, 0, 0) and unparented. For example,
        // x = -0.25 docks, while x = -0.35 goes to -0.7. This overrides the highlight set just
        // above for the same frame.
        if (Lab3D.mouseState == 0)
        {
            leftCiTie.gameObject.layer = 0;
            rightCiTie.gameObject.layer = 0;
            if (leftCiTie.position.x > -0.3f)
            {
                leftCiTie.position = boxTra.position + leftCiTieOffset;
                highlighterLeft.ConstantOff(0.25f);
                leftZenvanoLiang.gameObject.SetActive(false);
            }
            else
            {
                leftCiTie.position = new Vector3(-0.7f, 0, 0);
                leftCiTie.parent = null;
                leftZenvanoLiang.gameObject.SetActive(true);
            }
            if (rightCiTie.position.x < 0.3f)
            {
                rightCiTie.position = boxTra.position + rightCiTieOffset;
                highlighterRight.ConstantOff(0.25f);
                rightZenvanoLiang.gameObject.SetActive(false);
            }
            else
            {
                rightCiTie.position = new Vector3(0.7f, 0, 0);
                rightCiTie.parent = null;
                rightZenvanoLiang.gameObject.SetActive(true);
            }
        }

        // Runs after the snapping so that the line choice sees this frame's docked positions.
        UpdateRefreshLine();

        // Acts as a knock on each frame the trigger reports an object named "left".
        // OnClickStartButton's cap of 10 knocks limits how often this works.
        if (ShowLine.IsTriggerEnter && ShowLine.ObjInHandforTrigger.name == "left")
        {
            OnClickStartButton();
        }

        // Four cases by docking. With neither docked, the collider is off and all four children
        // are hidden. With left only, child 1 shows when ischange is set, otherwise child 0. With
        // right only, child 0 shows. With both, child 3 shows when ischange is set, otherwise
        // child 2.
        if (leftCiTie.position != boxTra.position + leftCiTieOffset && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = false;
            shiYiTu.GetChild(0).gameObject.SetActive(false);
            shiYiTu.GetChild(1).gameObject.SetActive(false);
            shiYiTu.GetChild(2).gameObject.SetActive(false);
            shiYiTu.GetChild(3).gameObject.SetActive(false);
        }
        else if (leftCiTie.position == boxTra.position + leftCiTieOffset && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = true;
            if (ischange)
            {
                shiYiTu.GetChild(0).gameObject.SetActive(false);
                shiYiTu.GetChild(1).gameObject.SetActive(true);
                shiYiTu.GetChild(2).gameObject.SetActive(false);
                shiYiTu.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                shiYiTu.GetChild(0).gameObject.SetActive(true);
                shiYiTu.GetChild(1).gameObject.SetActive(false);
                shiYiTu.GetChild(2).gameObject.SetActive(false);
                shiYiTu.GetChild(3).gameObject.SetActive(false);
            }
        }
        else if (leftCiTie.position != boxTra.position + leftCiTieOffset && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = true;
            shiYiTu.GetChild(0).gameObject.SetActive(true);
            shiYiTu.GetChild(1).gameObject.SetActive(false);
            shiYiTu.GetChild(2).gameObject.SetActive(false);
            shiYiTu.GetChild(3).gameObject.SetActive(false);
        }
        else if (leftCiTie.position == boxTra.position + leftCiTieOffset && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = true;
            if (ischange)
            {
                shiYiTu.GetChild(0).gameObject.SetActive(false);
                shiYiTu.GetChild(1).gameObject.SetActive(false);
                shiYiTu.GetChild(2).gameObject.SetActive(false);
                shiYiTu.GetChild(3).gameObject.SetActive(true);
            }
            else
            {
                shiYiTu.GetChild(0).gameObject.SetActive(false);
                shiYiTu.GetChild(1).gameObject.SetActive(false);
                shiYiTu.GetChild(2).gameObject.SetActive(true);
                shiYiTu.GetChild(3).gameObject.SetActive(false);
            }
        }

        // When mouseState is 1 and boxTra is on layer 8, boxTra goes back to layer 0 and
        // ShowLine.UseObj is cleared.
        if (Lab3D.mouseState == 1 && boxTra.gameObject.layer == 8)
        {
            boxTra.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Does nothing while shaking or while mouseState is not 0. It picks a grandchild of boxTra by
    /// docking state, and each time that pick changes it starts the coroutine named
    /// SetShowLineState and zeroes every line. With isShowLine set, it raises only the matching
    /// material: both docked gives Tong when ischange is set and Yi otherwise, left only gives
    /// Left, right only gives Right, and neither leaves all four at 0.
    /// </summary>
    private void UpdateRefreshLine()
    {
        if (isShake || Lab3D.mouseState != 0)
        {
            return;
        }
        if (leftCiTie.position == boxTra.position + leftCiTieOffset && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            if (ischange)
            {
                if (refreshTra != boxTra.GetChild(0).GetChild(3).transform)
                {
                    refreshTra = boxTra.GetChild(0).GetChild(3).transform;
                    StartCoroutine("SetShowLineState");
                    Material resetColorLeft = lineMaterLeft;
                    lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 0);
                    Material resetColorRight = lineMaterRight;
                    lineMaterRight.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 0);
                    Material resetColorCir = lineMaterYi;
                    lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
                    Material resetColorTong = lineMaterTong;
                    lineMaterTong.color = new Color(resetColorTong.color.r, resetColorTong.color.g, resetColorTong.color.b, 0);
                }
                // Checking for alpha 0 means the raise happens once after each reset, not on every
                // frame.
                if (lineMaterTong.color.a == 0 && isShowLine)
                {
                    Material resetColorTong = lineMaterTong;
                    lineMaterTong.color = new Color(resetColorTong.color.r, resetColorTong.color.g, resetColorTong.color.b, 1);
                }
            }
            else
            {
                if (refreshTra != boxTra.GetChild(0).GetChild(2).transform)
                {
                    refreshTra = boxTra.GetChild(0).GetChild(2).transform;
                    StartCoroutine("SetShowLineState");
                    Material resetColorLeft = lineMaterLeft;
                    lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 0);
                    Material resetColorRight = lineMaterRight;
                    lineMaterRight.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 0);
                    Material resetColorCir = lineMaterYi;
                    lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
                    Material resetColorTong = lineMaterTong;
                    lineMaterTong.color = new Color(resetColorTong.color.r, resetColorTong.color.g, resetColorTong.color.b, 0);
                }
                if (lineMaterYi.color.a == 0 && isShowLine)
                {
                    Material resetColorCir = lineMaterYi;
                    lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 1);
                }
            }
        }
        else if (leftCiTie.position == boxTra.position + leftCiTieOffset && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            if (ischange)
            {
                // With only leftCiTie docked, each child of boxTra/0/0/3 is turned 180 degrees
                // about z so the set matches ischange. The test on child 0 (below or above 180, in
                // Unity's 0 to 360 range) stops the turn from repeating. For example, with z = 90
                // and ischange set, it becomes 270 and the next frame's test fails.
                if (boxTra.GetChild(0).GetChild(0).GetChild(3).GetChild(0).localEulerAngles.z < 180)
                {
                    for (int i = 0; i < boxTra.GetChild(0).GetChild(0).GetChild(3).childCount; i++)
                    {
                        Transform child = boxTra.GetChild(0).GetChild(0).GetChild(3).GetChild(i);
                        child.localEulerAngles = new Vector3(child.localEulerAngles.x, child.localEulerAngles.y, child.localEulerAngles.z + 180);
                    }
                }
            }
            else
            {
                if (boxTra.GetChild(0).GetChild(0).GetChild(3).GetChild(0).localEulerAngles.z > 180)
                {
                    for (int i = 0; i < boxTra.GetChild(0).GetChild(0).GetChild(3).childCount; i++)
                    {
                        Transform child = boxTra.GetChild(0).GetChild(0).GetChild(3).GetChild(i);
                        child.localEulerAngles = new Vector3(child.localEulerAngles.x, child.localEulerAngles.y, child.localEulerAngles.z + 180);
                    }
                }
            }
            if (refreshTra != boxTra.GetChild(0).GetChild(0).transform)
            {
                refreshTra = boxTra.GetChild(0).GetChild(0).transform;
                StartCoroutine("SetShowLineState");
                Material resetColorLeft = lineMaterLeft;
                lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 0);
                Material resetColorRight = lineMaterRight;
                lineMaterRight.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 0);
                Material resetColorCir = lineMaterYi;
                lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
                Material resetColorTong = lineMaterTong;
                lineMaterTong.color = new Color(resetColorTong.color.r, resetColorTong.color.g, resetColorTong.color.b, 0);
            }
            if (lineMaterLeft.color.a == 0 && isShowLine)
            {
                Material resetColorLeft = lineMaterLeft;
                lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 1);
            }
        }
        else if (leftCiTie.position != boxTra.position + leftCiTieOffset && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            if (refreshTra != boxTra.GetChild(0).GetChild(1).transform)
            {
                refreshTra = boxTra.GetChild(0).GetChild(1).transform;
                StartCoroutine("SetShowLineState");
                Material resetColorLeft = lineMaterLeft;
                lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 0);
                Material resetColorRight = lineMaterRight;
                lineMaterRight.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 0);
                Material resetColorCir = lineMaterYi;
                lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
                Material resetColorTong = lineMaterTong;
                lineMaterTong.color = new Color(resetColorTong.color.r, resetColorTong.color.g, resetColorTong.color.b, 0);
            }
            if (lineMaterRight.color.a == 0 && isShowLine)
            {
                Material resetColorRight = lineMaterRight;
                lineMaterRight.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 1);
            }
        }
        else if (leftCiTie.position != boxTra.position + leftCiTieOffset && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            if (isShowLine)
            {
                Material resetColorLeft = lineMaterLeft;
                lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 0);
                Material resetColorRight = lineMaterRight;
                lineMaterRight.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 0);
                Material resetColorCir = lineMaterYi;
                lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
                Material resetColorTong = lineMaterTong;
                lineMaterTong.color = new Color(resetColorTong.color.r, resetColorTong.color.g, resetColorTong.color.b, 0);
            }
        }
    }

    /// <summary>
    /// Places each dot at a random local point with x within ±0.037, y within ±0.0115 and z = 0.
    /// These are the same bounds that OnClickStartButton uses to hide dots. It then records the new
    /// layout so that ResetDot returns to it.
    /// </summary>
    public void ResetI()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).localPosition = new Vector3(UnityEngine.Random.Range(-0.037f, 0.037f), UnityEngine.Random.Range(-0.0115f, 0.0115f), 0);
        }
        ResetList.Clear();
        for (int i = 0; i < dotTra.childCount; i++)
        {
            ResetList.Add(dotTra.GetChild(i).position);
        }
    }

    /// <summary>
    /// Docking either leftCiTie or rightCiTie starts the run. Konck's loop runs at once, before its
    /// first yield, and the loop here adds a second random step, so an unlocked dot can move up to
    /// ±0.002 per knock on each axis. Any dot outside the bounds is deactivated, whether locked or
    /// not.
    /// </summary>
    public void OnClickStartButton()
    {
        if (leftCiTie.position == boxTra.position + leftCiTieOffset || rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            isStart = true;
        }
        if (!isStart || canCollision || knockCount >= 10)
        {
            return;
        }
        StartCoroutine(Konck());
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (!dotScript[i].isLock)
            {
                dotTra.GetChild(i).localPosition += new Vector3(UnityEngine.Random.Range(-0.001f, 0.001f), UnityEngine.Random.Range(-0.001f, 0.001f), 0);
            }
            Vector3 pos = dotTra.GetChild(i).localPosition;
            if (pos.x > 0.037f || pos.x < -0.037f || pos.y > 0.0115f || pos.y < -0.0115f)
            {
                dotTra.GetChild(i).gameObject.SetActive(false);
            }
        }
        knockCount++;
    }
    /// <summary>
    /// Only leftCiTie's yaw changes; its x and z rotation are kept.
    /// </summary>
    public void OnClickChangeButton()
    {
        ischange = !ischange;
        if (ischange)
        {
            leftCiTie.eulerAngles = new Vector3(leftCiTie.eulerAngles.x, 270, leftCiTie.eulerAngles.z);
        }
        else
        {
            leftCiTie.eulerAngles = new Vector3(leftCiTie.eulerAngles.x, 90, leftCiTie.eulerAngles.z);
        }
    }
    /// <summary>
    /// Each label names what the next click will do. Turning lines off zeroes all four materials.
    /// Turning them on raises nothing here; UpdateRefreshLine raises the matching material on a
    /// later frame.
    /// </summary>
    public void OnClickShowLineButton()
    {
        if (isShowLine)
        {
            showLineText.text = "显示刻度线";
            vrshowLineText.text = "显示刻度线";
            Material resetColorRight = lineMaterLeft;
            lineMaterLeft.color = new Color(resetColorRight.color.r, resetColorRight.color.g, resetColorRight.color.b, 0);
            Material resetColorRight1 = lineMaterRight;
            lineMaterRight.color = new Color(resetColorRight1.color.r, resetColorRight1.color.g, resetColorRight1.color.b, 0);
            Material resetColorRight2 = lineMaterTong;
            lineMaterTong.color = new Color(resetColorRight2.color.r, resetColorRight2.color.g, resetColorRight2.color.b, 0);
            Material resetColorCir = lineMaterYi;
            lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
        }
        else
        {
            showLineText.text = "隐藏刻度线";
            vrshowLineText.text = "隐藏刻度线";
        }
        isShowLine = !isShowLine;
    }
    /// <summary>
    /// Hides all lines, returns the dots to the positions in ResetList and clears the knock count.
    /// The shake flags are not set here.
    /// </summary>
    public void OnClickShakeButton()
    {
        Material resetColorLeft = lineMaterLeft;
        lineMaterLeft.color = new Color(resetColorLeft.color.r, resetColorLeft.color.g, resetColorLeft.color.b, 0);
        Material resetColorRight1 = lineMaterRight;
        lineMaterRight.color = new Color(resetColorRight1.color.r, resetColorRight1.color.g, resetColorRight1.color.b, 0);
        Material resetColorCir = lineMaterYi;
        lineMaterYi.color = new Color(resetColorCir.color.r, resetColorCir.color.g, resetColorCir.color.b, 0);
        Material resetColorRight2 = lineMaterTong;
        lineMaterTong.color = new Color(resetColorRight2.color.r, resetColorRight2.color.g, resetColorRight2.color.b, 0);
        ResetDot();

        knockCount = 0;

    }
    /// <summary>
    /// For each index, turns the dot's collider back on, restores its stored position and unlocks
    /// it. It reads ResetList[i] for every child, so the list needs one entry per child.
    /// </summary>
    private void ResetDot()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotScript[i].sphereCollider.enabled = true;
            dotTra.GetChild(i).position = ResetList[i];
            dotScript[i].isLock = false;
        }
    }
    /// <summary>
    /// Unlocks every locked dot, skipping dots that are already unlocked, and lets knocks count
    /// from zero again.
    /// </summary>
    public void ResetDotLock()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotScript[i].isLock == false)
            {
                continue;
            }
            dotScript[i].isLock = false;
        }
        knockCount = 0;
    }

    /// <summary>
    /// Enables colliders on unlocked dots in five batches, 0.1 s apart: indexes 0–999, 1000–1999,
    /// 2000–2999, 3000–3999, then 4000 up to the child count. It then clears canCollision and
    /// disables every collider in the same batches, with no wait after the last one. WaitForSeconds
    /// uses scaled time, so the waits stall while timeScale is 0.
    /// </summary>
    IEnumerator SetCanCollision()
    {
        canCollision = true;
        for (int batch = 0; batch < 5; batch++)
        {
            int end = batch < 4 ? (batch + 1) * 1000 : dotTra.childCount;
            for (int i = batch * 1000; i < end; i++)
            {
                if (!dotScript[i].isLock)
                {
                    dotScript[i].sphereCollider.enabled = true;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        canCollision = false;
        for (int batch = 0; batch < 5; batch++)
        {
            int end = batch < 4 ? (batch + 1) * 1000 : dotTra.childCount;
            for (int i = batch * 1000; i < end; i++)
            {
                dotScript[i].sphereCollider.enabled = false;
            }
            if (batch < 4)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Gives each unlocked dot one random local step of up to ±0.001 on x and y.
    /// </summary>
    IEnumerator Konck()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (!dotScript[i].isLock)
            {
                dotTra.GetChild(i).localPosition += new Vector3(UnityEngine.Random.Range(-0.001f, 0.001f), UnityEngine.Random.Range(-0.001f, 0.001f), 0);
            }
        }
        yield return new WaitForSeconds(0.02f);
    }

    /// <summary>
    /// After 0.5 s, unlocks the dots and resets knockCount through ResetDotLock.
    /// </summary>
    IEnumerator RefreshLine()
    {
        yield return new WaitForSeconds(0.5f);
        ResetDotLock();
    }
    /// <summary>
    /// After 0.5 s, gives leftCiTie the tag "PlayerTag". Lab3D.UpdatePlayerAndPlayerControl is
    /// called only when the tag actually changes, so overlapping runs cause a single update.
    /// </summary>
    IEnumerator RefreshLeftPlayer()
    {
        yield return new WaitForSeconds(0.5f);
        if (leftCiTie.gameObject.tag != "PlayerTag")
        {
            leftCiTie.gameObject.tag = "PlayerTag";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    /// <summary>
    /// Same as RefreshLeftPlayer, but with the tag "ControllerTag".
    /// </summary>
    IEnumerator RefreshLeftPlayerController()
    {
        yield return new WaitForSeconds(0.5f);
        if (leftCiTie.gameObject.tag != "ControllerTag")
        {
            leftCiTie.gameObject.tag = "ControllerTag";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    /// <summary>
    /// Same as RefreshLeftPlayer, applied to rightCiTie.
    /// </summary>
    IEnumerator RefreshRightPlayer()
    {
        yield return new WaitForSeconds(0.5f);
        if (rightCiTie.gameObject.tag != "PlayerTag")
        {
            rightCiTie.gameObject.tag = "PlayerTag";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    /// <summary>
    /// Same as RefreshLeftPlayerController, applied to rightCiTie.
    /// </summary>
    IEnumerator RefreshRightPlayerController()
    {
        yield return new WaitForSeconds(0.5f);
        if (rightCiTie.gameObject.tag != "ControllerTag")
        {
            rightCiTie.gameObject.tag = "ControllerTag";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    /// <summary>
    /// Restores timeScale to 1 so that the 0 set by RestartScene does not carry over.
    /// </summary>
    public void OnDestroy()
    {
        time = 0;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Shows a prompt through TiShiCtrl.instance and sets the step to 1.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess("禁止事项提示框", "触发该提示的操作可能会导致部件损坏，请勿操作！");
        buZhouNum = 1;
    }
    /// <summary>
    /// Shows the second prompt and sets the step to 2, which stops Update from calling this again.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess("熟悉仪器", "拿起磁铁吸向光杠杆，查看光杠杆磁性，该步骤为了让光杠杆施翼后能够恢复平衡状态。");
        buZhouNum = 2;
    }
    public void OnApplicationQuit()
    {
    }
}
