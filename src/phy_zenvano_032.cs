/*
 * Simulates a bench circuit. A draggable clip picks one of several wires by its height and sets a
 * length by where it is dropped along the wire, and a lever switch closes the circuit. While the
 * clip is seated and the switch is closed, every frame computes resistance from resistivity,
 * length and cross-section in a 3 V series loop with a slider resistor, then drives two meter
 * needles and readouts. Update runs the whole flow each frame in a fixed order: UI mode syncing,
 * lever drag, clip pick-up and drop, ammeter range toggle, meter calculation, then the stepNum
 * hint sequence. Start must reset the shared flags before the first frame. ChoseLine feeds
 * diameter and resistivity into the calculation, and UpdateData copies the public per-row lists
 * into the table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

using JLSGUbWRWlHBPFk832;

/// <summary>
/// Scene controller. Its public fields and static instance are the shared state that the table,
/// step and hint methods read and write.
/// </summary>
public class phy_zenvano_032 : MonoBehaviour
{
    /// <summary>
    /// Set in Start rather than Awake, so it is null until this component's first Start has run.
    /// </summary>
    public static phy_zenvano_032 instance;

    /// <summary>
    /// Found by name under the desktop canvas in Start and wired to RestartScene.
    /// </summary>
    private Button againButton;
    /// <summary>
    /// Same child name as againButton, but found under the VR canvas, so both modes restart the
    /// scene.
    /// </summary>
    private Button vragainButton;
    // 领用器材还原Button
    public Transform tuVRNoClickButtom;

    // 归还器材还原Button
    public Transform tuVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    // 声明交互面板;
    public Transform canvasTB;
    // 实验器材相关;
    //实验器材;
    public GameObject kaiguan01;
    //开关放在盛放处时的位置;
    public GameObject laganPosition01;
    /// <summary>
    /// Lever whose local Z angle shows the switch state: 0 when closed, 60 when open after release.
    /// </summary>
    public GameObject laGan01;
    //开关拖离盛放处时的位置;
    public GameObject tuolaPosition01;
    //滚轮物体;
    public GameObject huadong;
    //滑动变阻器接入的电阻;
    private float moveR;
    //开关闭合的控制;
    public bool isClose01;
    /// <summary>
    /// Needle whose local Z angle follows dianya, scaled so 3 V reaches 55.6 degrees.
    /// </summary>
    public GameObject zhizhenRotateA;
    /// <summary>
    /// Its TextMesh shows dianya with a unit suffix, or a fixed placeholder when no reading is
    /// taken.
    /// </summary>
    public GameObject zhizhenRotateV;
    public GameObject dianliuA;
    public GameObject dianyaV;
    //电流的大小;
    public float dianliu;
    //拉杆;
    public bool isRotate;
    /// <summary>
    /// Dragging this object onto layer 8 toggles numA once per grab and moves the range wire ends.
    /// </summary>
    public GameObject exchangA;

    //交换器;
    //交换器A的位置1;
    public GameObject positionAS;
    //交换器A的位置2;
    public GameObject positionAB;
    /// <summary>
    /// Hint object: after the first range toggle it is moved to a fixed point, and after the second
    /// it is hidden.
    /// </summary>
    public GameObject hand;
    public Transform positionA01;
    public Transform positionA02;
    /// <summary>
    /// Ammeter range selector: 0 uses the 0.6 limit and finer needle scale, 1 uses the 3 limit.
    /// </summary>
    public int numA;
    /// <summary>
    /// Counts range toggles; only the values 1 and 2 trigger anything.
    /// </summary>
    public int numHand;

    //交换器的连线物体;
    public GameObject lineLeft;
    /// <summary>
    /// Its children 0 and 1, like lineLeft's children 4 and 5, are moved sideways when the range is
    /// toggled.
    /// </summary>
    public GameObject lineRight;


    //纸筒;
    public GameObject jiazi;
    /// <summary>
    /// Children 4, 5 and 6 of this object are repositioned by SyncAllPosition whenever the clip
    /// moves.
    /// </summary>
    public GameObject allPosition;
    //纸筒被拖拽标志;
    private bool isjiazi;
    /// <summary>
    /// One entry per wire, ordered so the list index is the wire number passed to ChoseLine, which
    /// handles 0 to 5.
    /// </summary>
    public List<Transform> linePositions;

    //纸筒检测能否放置;
    public int index;
    /// <summary>
    /// Clip x recorded after a length is decided. In fenbu 1 and 2 a new wire reuses this x so the
    /// length stays the same.
    /// </summary>
    private float positionX;
    /// <summary>
    /// Read when the clip is grabbed. While false, every drop decides both the wire and the length.
    /// </summary>
    public bool isRemeber;
    /// <summary>
    /// When true, the next drop picks a wire by matching the clip height. Cleared as soon as a drop
    /// tries to pick.
    /// </summary>
    private bool choseLine;
    //金属导体的长度;
    public bool isDesideLength;
    /// <summary>
    /// Snap points along the wire. The last one gets a tilted jaw pose and a slightly different z.
    /// </summary>
    public List<Transform> positions;
    //金属导体长度;
    public float length;

    //电压;
    public float dianya;
    //电阻;
    public float dianzu;
    //电阻最大值;
    private float dianzuMax;

    //电阻率;
    public float dianzulv;
    //直径;
    private float zhijing;
    //截面积;
    public float seare;
    //夹子吸附标志;
    private bool isxifu;
    //观察的次数;
    public int change;
    //分步实验;
    public int fenbu;
    /// <summary>
    /// Buttons, text and table objects below are assigned in the Inspector; this class only writes
    /// the labels and table cells.
    /// </summary>
    public GameObject buttonNihe;
    public GameObject buttonChange;
    public phy_zenvano_032_FenBu fenbuPC;
    public phy_zenvano_032_FenBu fenbuVR;
    //检验存储可用样本;
    //存储四个物体的金属导体电流;
    public List<float> electric;
    //存储四个物体的金属导体的电压;
    public List<float> voltage;
    /// <summary>
    /// Parallel per-row lists read by UpdateData by row index; they must be at least as long as
    /// impurity.
    /// </summary>
    public List<float> resistance;
    /// <summary>
    /// A nonzero entry marks a recorded row. Step 2 advances once three entries are nonzero, and
    /// UpdateData clears rows that are zero.
    /// </summary>
    public List<float> impurity;
    public List<float> areas;
    public GameObject panelBackGround;
    public GameObject panel;
    public GameObject scrollView;
    public GameObject panelButtom;
    public GameObject line6;
    public GameObject content;
    public Text titleText;
    public Text impurityText;
    public Text buttonText;
    public bool updateTable;
    /// <summary>
    /// Set true by UpdateData after the table cells are rewritten.
    /// </summary>
    public bool refushTable;
    public Text titleDText;
    public List<bool> isNihe;
    /// <summary>
    /// Row index under content whose marker position the image follows each frame while active.
    /// </summary>
    public int clearNum;
    public GameObject image;
    /// <summary>
    /// While true, a click during FixedUpdate schedules the image to hide after half a second.
    /// </summary>
    public bool canClick;

    /// <summary>
    /// Shown at the clip's x once the clip is seated on a wire, and hidden on pick-up, off-bench
    /// drops and over-range.
    /// </summary>
    public GameObject auxiliaryLine;
    //管理是否更换量程;
    public bool isChange;
    /// <summary>
    /// Hint stage 0 to 4. Update shows that stage's hint every frame and advances it when its
    /// condition holds.
    /// </summary>
    public int stepNum;
    /// <summary>
    /// One-shot flags, so TishiEume fires once on entering step 3 and once on entering step 4.
    /// </summary>
    public bool isTishiFour;
    public bool isTishiFive;
    /// <summary>
    /// Advances the hint sequence from stage 3 to stage 4 once true.
    /// </summary>
    public bool isShowTuBiao;
    public RectTransform tuXiang;
    public RectTransform biaoGe;

    public Text restartText;
    public Text vrrestartText;
    public Text biaoTitle;
    public Text biaoLeft1;
    public Text biaoLeft2;
    public Text biaoLeft3;
    public Text biaoLeft4;
    public Text biaoLeft5;
    public Text biaoLeft6;
    public Text biaoRecordBtnTx;
    public Text biaoClearBtnTx;
    public Text biaoDeleteBtnTx;
    public Text biaoAddBtnTx;
    public Text biaoChangeBtnTx;
    public Text tuTitleTx;
    public Text tuFitBtnTx;
    public Text tuChangeBtnTx;
    public Text fenBu1Text;
    public Text vrfenBu1Text;
    public Text fenBu2Text;
    public Text vrfenBu2Text;
    public TextMesh dianZuDingLvTx;
    public TextMesh N2Tx;
    public TextMesh N3Tx;
    public TextMesh N5Tx;
    public TextMesh N6Tx;
    public TextMesh Fe6Tx;
    public TextMesh Cu6Tx;

    public Transform fenBu;
    public Transform vrfenBu;

    /// <summary>
    /// Rewrites every label from Lab3D.languagesDic. The PC and VR copies of the restart and fenbu
    /// labels use the same keys, so both modes stay in step.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
        vrrestartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
        biaoTitle.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232492)];
        biaoLeft1.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226122)];
        biaoLeft2.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232504)];
        biaoLeft3.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232516)];
        biaoLeft4.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232528)];
        biaoLeft5.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249616)];
        biaoLeft6.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(238830)];
        biaoRecordBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226054)];
        biaoClearBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226066)];
        biaoDeleteBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(229014)];
        biaoAddBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(238842)];
        biaoChangeBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249632)];
        tuTitleTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(229072)];
        tuFitBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(229084)];
        tuChangeBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249648)];
        fenBu1Text.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227284)];
        vrfenBu1Text.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227284)];
        fenBu2Text.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227294)];
        vrfenBu2Text.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227294)];
        dianZuDingLvTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249666)];
        N2Tx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249686)];
        N3Tx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249710)];
        N5Tx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249734)];
        N6Tx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249758)];
        Fe6Tx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249782)];
        Cu6Tx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249798)];
    }

    /// <summary>
    /// Runs ChangeLanguage first, then records this as instance, finds both canvases and restart
    /// buttons, sets the camera and scene data on Lab3D, and resets every flag the frame logic
    /// depends on.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform;
        vrcanvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform;
        againButton = canvas.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226134)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226134)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Initial camera and look-at points for this scene, stored on the shared Lab3D scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0f, 0.92f, -1.47f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.5f, 0.0f);
        // Must match the name RestartScene loads.
        Lab3D.currentSceneName = "phy_zenvano_032";
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249814);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249852);
        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249938);
        moveR = 0.0f;
        isClose01 = false;
        isjiazi = false;
        isxifu = false;
        // Starting with choseLine true makes the first bench drop select a wire.
        choseLine = true;
        isDesideLength = false;
        isRemeber = false;
        numA = 0;
        positionX = 0f;
        length = 0;
        dianya = 0;
        dianliu = 0;
        dianzu = 0;
        seare = 0;
        dianzulv = 0;
        fenbu = 0;
        updateTable = false;
        refushTable = false;
        clearNum = 0;
        canClick = true;
        // No wire is chosen, so step 0 waits until a drop sets index to 0 or more.
        index = -1;
        isTishiFour = true;
        isTishiFive = true;
        isShowTuBiao = false;
    }

    // 重新开始
    void RestartScene()
    {
        // Reloading the scene throws away all runtime state, and Start then initialises it again.
        SceneManager.LoadScene("phy_zenvano_032");
    }

    /// <summary>
    /// The order matters. The clip drop sets isRotate and index before the calculation block reads
    /// them in the same frame, and the step switch reads the results last.
    /// </summary>
    void Update()
    {
        // 切换VR交互状态
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Applied every frame in VR: the interaction canvas becomes world space at a fixed pose.
        // The camera is looked up by name only when that object exists.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207596)) != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207596)).GetComponent<Camera>();
            }
            // 0.0035 scales canvas pixels down to scene units, so 1000 pixels span 3.5 units.
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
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

        // 开关拉杆
        if (Lab3D.mouseState == 0)
        {
            kaiguan01.transform.position = tuolaPosition01.transform.position;
        }

        // Layer 8 marks the handle as grabbed. Releasing sets it back to 0, so the snap below runs
        // once.
        if (kaiguan01.layer == 8)
        {
            // Angle from the lever pivot to the handle against world right, from 0 to 180. A
            // handle straight to the right gives 0, and one 45 degrees up gives 45.
            float angle = Vector3.Angle(kaiguan01.transform.position - laGan01.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                // While dragging, the lever follows only between 0 and 60 degrees. Below 10 the
                // switch counts as closed: 8 closes it, 25 leaves it open.
                if (angle < 60 && angle > 0)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, angle);
                    if (angle < 10)
                    {
                        isClose01 = true;
                    }
                    else
                    {
                        isClose01 = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                // On release the lever snaps to the nearer end. 25 snaps closed at 0, and 40 snaps
                // open at 60.
                if (angle > 30)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isClose01 = false;
                }
                else
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 0);
                    isClose01 = true;
                }
                kaiguan01.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // 拖拽夹子
        if (jiazi.layer == 8 && Lab3D.mouseState == 1)
        {
            SyncAllPosition();
            jiazi.transform.GetChild(0).localEulerAngles = new Vector3(1f, 0f, 90f);
            jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-1f, 0f, 90f);
            isjiazi = true;
            isxifu = false;
            isRotate = false;
            auxiliaryLine.SetActive(false);
            // Decides what the coming drop chooses. Not remembered means wire and length.
            // Remembered with fenbu 0 means length only, and choseLine keeps its value. Any other
            // fenbu means wire only, with the length reused from positionX.
            if (!isRemeber)
            {
                choseLine = true;
                isDesideLength = true;
            }
            else if (fenbu == 0)
            {
                isDesideLength = true;
            }
            else
            {
                choseLine = true;
                isDesideLength = false;
            }
        }

        // 放下夹子
        if (Lab3D.mouseState == 0 && isjiazi)
        {
            jiazi.layer = 0;
            Vector3 jiaziPosition = jiazi.transform.position;
            // Drops at x 0.52 or more count as off the bench and are handled by the else branch.
            if (jiaziPosition.x < 0.52f)
            {
                if (choseLine)
                {
                    choseLine = false;
                    // The first wire whose height is within 0.021 of the clip wins. A wire at y
                    // 0.150 matches a clip at 0.165, because the offset is -0.015.
                    for (int j = 0; j < linePositions.Count; j++)
                    {
                        float offsetY = linePositions[j].position.y - jiazi.transform.position.y;
                        if (offsetY >= -0.021f && offsetY <= 0.021f)
                        {
                            index = j;
                            ChoseLine(index);
                            // With six wires, fenbu 1 rejects indices 4 and 5, and fenbu 2 rejects
                            // indices 0 to 2, which leaves 3 to 5. A rejected clip is parked off
                            // the bench at x 0.53.
                            if (fenbu == 1 && j >= linePositions.Count - 2)
                            {
                                TiShiXuanZeNieGeSi();
                                jiazi.transform.position = new Vector3(0.53f, 0.1423f, 0.2831f);
                                SyncAllPosition();
                                isRotate = false;
                                return;
                            }
                            if (fenbu == 2 && j < linePositions.Count - 3)
                            {
                                TiShiXiangTongZhiJing();
                                jiazi.transform.position = new Vector3(0.53f, 0.1423f, 0.2831f);
                                SyncAllPosition();
                                isRotate = false;
                                return;
                            }
                            break;
                        }
                    }
                }

                if (index < 0)
                {
                    // No wire chosen yet, so the drop is handled like one off the bench.
                    choseLine = true;
                    isRotate = false;
                    length = 0f;
                    auxiliaryLine.SetActive(false);
                    isjiazi = false;
                    return;
                }

                // Snaps to any point within 0.02 in x. There is no break, so when two points are
                // in range the later one wins. Every snap lines y up with the chosen wire.
                if (isDesideLength)
                {
                    for (int z = 0; z < positions.Count; z++)
                    {
                        float offsetX = jiazi.transform.position.x - positions[z].position.x;
                        if (offsetX < 0.02f && offsetX > -0.02f)
                        {
                            if (z == positions.Count - 1)
                            {
                                jiazi.transform.GetChild(0).localEulerAngles = new Vector3(9f, 0f, 90f);
                                jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-9f, 0f, 90f);
                                jiazi.transform.position = new Vector3(positions[z].position.x, linePositions[index].position.y, 0.31f);
                            }
                            else
                            {
                                jiazi.transform.position = new Vector3(positions[z].position.x, linePositions[index].position.y, 0.315f);
                            }
                            SyncAllPosition();
                            isxifu = true;
                        }
                    }

                    // Without a snap, the clip keeps its x and is only moved onto the wire's
                    // height.
                    if (!isxifu)
                    {
                        jiazi.transform.position = new Vector3(jiazi.transform.position.x, linePositions[index].position.y, 0.315f);
                        SyncAllPosition();
                    }

                    isDesideLength = false;
                    // Recorded so later wire-only drops can restore the same length.
                    positionX = jiazi.transform.position.x;
                }

                // In fenbu 1 and 2 the clip is placed back at the remembered x on the newly chosen
                // wire, with the end-of-wire pose when that x equals the last snap point.
                if (fenbu == 1 || fenbu == 2)
                {
                    if (positionX == positions[positions.Count - 1].position.x)
                    {
                        jiazi.transform.GetChild(0).localEulerAngles = new Vector3(9f, 0f, 90f);
                        jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-9f, 0f, 90f);
                        jiazi.transform.position = new Vector3(positionX, linePositions[index].position.y, 0.31f);
                    }
                    else
                    {
                        jiazi.transform.position = new Vector3(positionX, linePositions[index].position.y, 0.315f);
                    }
                    SyncAllPosition();
                }

                // Seated. From now on the calculation block runs each frame while the switch is
                // closed.
                isRotate = true;
                auxiliaryLine.SetActive(true);
                auxiliaryLine.transform.position = new Vector3(jiazi.transform.position.x, auxiliaryLine.transform.position.y, auxiliaryLine.transform.position.z);
                isjiazi = false;
            }
            else
            {
                isRotate = false;
                length = 0f;
                auxiliaryLine.SetActive(false);
                isjiazi = false;
            }
        }

        // 交换器切换量程
        if (exchangA.layer == 8 && Lab3D.mouseState == 1)
        {
            if (numA == 0)
            {
                lineLeft.transform.GetChild(5).position = new Vector3(positionA02.position.x, lineLeft.transform.GetChild(5).position.y, lineLeft.transform.GetChild(5).position.z);
                // The other end of lineLeft sits 0.06 left of the terminal and lineRight's second
                // point 0.02 right, so the wire shapes keep their offsets.
                lineLeft.transform.GetChild(4).position = new Vector3(positionA02.position.x - 0.06f, lineLeft.transform.GetChild(4).position.y, lineLeft.transform.GetChild(4).position.z);
                lineRight.transform.GetChild(0).position = new Vector3(positionA02.position.x, lineRight.transform.GetChild(0).position.y, lineRight.transform.GetChild(0).position.z);
                lineRight.transform.GetChild(1).position = new Vector3(positionA02.position.x + 0.02f, lineRight.transform.GetChild(1).position.y, lineRight.transform.GetChild(1).position.z);
                numA = 1;
                // Requires phy_zenvano_DianXueVRMove on this object with at least five moveObjs.
                // Both follow targets of entry 4 are retargeted to the new terminal.
                GetComponent<phy_zenvano_DianXueVRMove>().moveObjs[4].moveFollow[0] = positionAB.transform;
                GetComponent<phy_zenvano_DianXueVRMove>().moveObjs[4].moveFollow[1] = positionAB.transform;
            }
            else
            {
                lineLeft.transform.GetChild(5).position = new Vector3(positionA01.position.x, lineLeft.transform.GetChild(5).position.y, lineLeft.transform.GetChild(5).position.z);
                lineLeft.transform.GetChild(4).position = new Vector3(positionA01.position.x - 0.06f, lineLeft.transform.GetChild(4).position.y, lineLeft.transform.GetChild(4).position.z);
                lineRight.transform.GetChild(0).position = new Vector3(positionA01.position.x, lineRight.transform.GetChild(0).position.y, lineRight.transform.GetChild(0).position.z);
                lineRight.transform.GetChild(1).position = new Vector3(positionA01.position.x + 0.02f, lineRight.transform.GetChild(1).position.y, lineRight.transform.GetChild(1).position.z);
                numA = 0;
                GetComponent<phy_zenvano_DianXueVRMove>().moveObjs[4].moveFollow[0] = positionAS.transform;
                GetComponent<phy_zenvano_DianXueVRMove>().moveObjs[4].moveFollow[1] = positionAS.transform;
            }

            // The first toggle shows the range hint and moves the hand, and the second hides the
            // hand. Later toggles change nothing here.
            numHand++;
            if (numHand == 1)
            {
                TiShiQieHuanLiangCheng();
                hand.transform.position = new Vector3(-0.183f, 0.0653f, -0.1546f);
            }

            if (numHand == 2)
            {
                hand.SetActive(false);
            }

            exchangA.layer = 0;
            hand.layer = 0;
            ShowLine.UseObj = null;
        }

        // 电路计算与电表显示
        if (isRotate && isClose01)
        {
            // The wire's zero length is at world x -0.5, so x 0.3 gives 0.8.
            length = jiazi.transform.position.x + 0.5f;
            // Slider resistance is 10 at local x 0. Local x -0.0035 gives 11, and +0.0035 gives 9.
            moveR = -2000.0f * huadong.transform.localPosition.x / 7.0f + 10.0f;
            seare = Mathf.PI * zhijing / 2f * zhijing / 2f;
            dianzu = dianzulv * length / seare;
            dianzuMax = moveR + dianzu;
            // 3 is the source voltage. dianya is what is left across the wire after the slider's
            // drop, which equals dianliu times dianzu.
            dianliu = 3 / dianzuMax;
            dianya = 3f - dianliu * moveR;

            if (numA == 0)
            {
                // Needle scale: 556/6 degrees per unit means 0.6 reaches 55.6 degrees, the same
                // full-scale angle as the 3 limit and the voltmeter. 0.234 gives about 21.7
                // degrees.
                if (dianliu <= 0.6f)
                {
                    float angleA = dianliu * 556f / 6f;
                    float angleV = dianya * 55.6f / 3f;
                    dianliuA.GetComponent<TextMesh>().text = dianliu.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15502)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122210);
                    dianyaV.GetComponent<TextMesh>().text = dianya.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(152768);
                    zhizhenRotateV.transform.localEulerAngles = new Vector3(zhizhenRotateV.transform.localEulerAngles.x, zhizhenRotateV.transform.localEulerAngles.y, angleV);
                    zhizhenRotateA.transform.localEulerAngles = new Vector3(zhizhenRotateA.transform.localEulerAngles.x, zhizhenRotateA.transform.localEulerAngles.y, angleA);
                }
                else
                {
                    // Over range: seating is cancelled, the hint is shown, and the clip is parked
                    // at x 0.53 at the wire's height. The next frame then shows the idle readouts.
                    isRotate = false;
                    TiShiChaoChuLiangCheng();
                    jiazi.transform.position = new Vector3(0.53f, linePositions[index].position.y, 0.2831f);
                    SyncAllPosition();
                    auxiliaryLine.SetActive(false);
                }
            }
            else
            {
                if (dianliu <= 3f)
                {
                    float angleA = dianliu * 55.6f / 3f;
                    float angleV = dianya * 55.6f / 3f;
                    dianliuA.GetComponent<TextMesh>().text = dianliu.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(122210);
                    dianyaV.GetComponent<TextMesh>().text = dianya.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(152768);
                    zhizhenRotateV.transform.localEulerAngles = new Vector3(zhizhenRotateV.transform.localEulerAngles.x, zhizhenRotateV.transform.localEulerAngles.y, angleV);
                    zhizhenRotateA.transform.localEulerAngles = new Vector3(zhizhenRotateA.transform.localEulerAngles.x, zhizhenRotateA.transform.localEulerAngles.y, angleA);
                }
                else
                {
                    // Over the 3 limit the hint differs, and it prompts a slider change instead of
                    // a range change.
                    isRotate = false;
                    TiShiTiaoJieHuaDongBianZuQi();
                    jiazi.transform.position = new Vector3(0.53f, linePositions[index].position.y, 0.2831f);
                    SyncAllPosition();
                    auxiliaryLine.SetActive(false);
                }
            }
        }
        else
        {
            // Idle state whenever the clip is not seated or the switch is open: fixed texts are
            // shown and both needles are set to 0.
            dianliuA.GetComponent<TextMesh>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249976);
            dianyaV.GetComponent<TextMesh>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249992);
            zhizhenRotateV.transform.localEulerAngles = new Vector3(zhizhenRotateV.transform.localEulerAngles.x, zhizhenRotateV.transform.localEulerAngles.y, 0);
            zhizhenRotateA.transform.localEulerAngles = new Vector3(zhizhenRotateA.transform.localEulerAngles.x, zhizhenRotateA.transform.localEulerAngles.y, 0);
        }

        // Keeps the marker image on the row selected by clearNum while it is visible.
        if (image.activeSelf)
        {
            image.transform.position = image.transform.parent.GetChild(0).GetChild(clearNum).position;
        }

        // 步骤提示
        switch (stepNum)
        {
            case 0:
                StepOne();
                if (index >= 0)
                {
                    stepNum = 1;
                }
                break;
            case 1:
                StepTwo();
                if (isClose01 && isRotate && isRemeber)
                {
                    stepNum = 2;
                }
                break;
            case 2:
                StepThree();
                // Step 2 completes once at least three rows have a nonzero value in impurity.
                int count = 0;
                for (int t = 0; t < impurity.Count; t++)
                {
                    if (impurity[t] != 0)
                    {
                        count++;
                    }
                }
                if (count >= 3)
                {
                    stepNum = 3;
                }
                break;
            case 3:
                StepFour();
                if (isShowTuBiao)
                {
                    stepNum = 4;
                }
                break;
            case 4:
                StepFive();
                break;
        }
    }

    // 刻度点跟随夹子
    void SyncAllPosition()
    {
        Transform position4 = allPosition.transform.GetChild(4);
        Transform position5 = allPosition.transform.GetChild(5);
        Transform position6 = allPosition.transform.GetChild(6);
        position6.position = jiazi.transform.position;
        position5.position = new Vector3(position6.position.x, position6.position.y * 19f / 20f, position5.position.z);
        position4.position = new Vector3(position5.position.x, position5.position.y / 2f, position4.position.z);
    }

    /// <summary>
    /// A press while the image is visible and canClick is true starts a delayed hide. Several fixed
    /// steps during one press can start more than one coroutine, and each of them only deactivates
    /// the image.
    /// </summary>
    void FixedUpdate()
    {
        if (Lab3D.mouseState == 1 && !Lab3D.isMouseCtrlButton)
        {
            if (image.activeSelf && canClick)
            {
                StartCoroutine(DelateImage());
            }
        }
    }

    /// <summary>
    /// Waits half a second in scaled time before hiding the image.
    /// </summary>
    IEnumerator DelateImage()
    {
        yield return new WaitForSeconds(0.5f);
        image.SetActive(false);
    }

    /// <summary>
    /// Maps a wire index to diameter and resistivity. Index 2, for example, gives 0.0005 and 1e-6.
    /// Any index outside 0 to 5 leaves the previous values in place.
    /// </summary>
    public void ChoseLine(int num)
    {
        if (num == 5)
        {
            zhijing = 0.0006f;
            dianzulv = 1.7e-08f;
        }
        else
        if (num == 4)
        {
            zhijing = 0.0006f;
            dianzulv = 0.0000001f;
        }
        else
        if (num == 2)
        {
            zhijing = 0.0005f;
            dianzulv = 0.000001f;
        }
        else
        if (num == 3)
        {
            zhijing = 0.0006f;
            dianzulv = 0.000001f;
        }
        else
        if (num == 1)
        {
            zhijing = 0.0003f;
            dianzulv = 0.0000001f;
        }
        else
        if (num == 0)
        {
            zhijing = 0.0002f;
            dianzulv = 0.000001f;
        }
    }

    // 更新题目数据
    public void UpdateData()
    {
        for (int i = 0; i < impurity.Count; i++)
        {
            if (impurity[i] != 0 && content.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text == string.Empty)
            {
                // 电压的填充;
                content.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text = voltage[i].ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372));
                // 电流的填充;
                if (numA != 0)
                {
                    content.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = electric[i].ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372));
                }
                else
                {
                    content.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = electric[i].ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15502));
                }
                // 电阻的填充;
                content.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text = resistance[i].ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372));
                // 电阻率的填充;
                content.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text = impurity[i].ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16372));
                // 横截面积的填充;
                content.transform.GetChild(i).GetChild(5).GetChild(0).GetComponent<InputField>().text = areas[i].ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15502));
            }

            if (impurity[i] == 0)
            {
                content.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text = string.Empty;
                content.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = string.Empty;
                content.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text = string.Empty;
                content.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text = string.Empty;
                content.transform.GetChild(i).GetChild(5).GetChild(0).GetComponent<InputField>().text = string.Empty;
            }
        }

        refushTable = true;
    }

    // 第一步提示内容
    public void StepOne()
    {
        if (fenbu == 0)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250006)]);
            return;
        }

        if (fenbu == 1)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250022)]);

            return;
        }
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250038)]);
    }

    // 第二步提示内容
    public void StepTwo()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226628)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226638)]);
    }

    // 第三步提示内容
    public void StepThree()
    {
        if (fenbu == 0)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226652)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250054)]);
            return;
        }

        if (fenbu == 1)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226652)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250070)]);
            return;
        }

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226652)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250086)]);
    }

    // 第四步提示内容
    public void StepFour()
    {
        if (fenbu == 0)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226676)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250102)]);
            if(isTishiFour)
            {
                TishiEume();
                isTishiFour = false;
            }

            return;
        }

        if (fenbu == 1)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226676)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250118)]);

            if (isTishiFour)
            {
                TishiEume();
                isTishiFour = false;
            }

            return;
        }

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226676)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250134)]);

        if (isTishiFour)
        {
            TishiEume();
            isTishiFour = false;
        }
    }

    // 第五步提示内容
    public void StepFive()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226700)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226710)]);
        if (isTishiFive)
        {
            TishiEume();
            isTishiFive = false;
        }
    }

    // 提示欧姆定律
    public void TishiEume()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250150)], 5f);
    }

    /// <summary>
    /// The helpers below each show one fixed message for the given seconds. They are static, so
    /// callers do not need this component's instance.
    /// </summary>
    private static void TiShiChaoChuLiangCheng() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250170)], 5f);
    }

    private static void TiShiXiangTongZhiJing() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250186)], 3f);
    }

    private static void TiShiXuanZeNieGeSi() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250202)], 3f);
    }

    private static void TiShiQieHuanLiangCheng() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250220)], 4f);
    }

    private static void TiShiTiaoJieHuaDongBianZuQi() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250236)], 5f);
    }

    /// <summary>
    /// The public helpers can be called from other scripts, and need only TiShiCtrl.instance and
    /// the language dictionary.
    /// </summary>
    public static void TiShiXianCeShuJu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250258)], 3f);
    }

    public static void TiShiShuJuWeiZhiCuoWu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250274)], 4f);
    }

    public static void TiShiTianRuZhengQueShuZhi() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250294)], 3f);
    }

    public static void TiShiJieTongDianLu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250314)], 3f);
    }

    public static void TiShiXiangTongShuJu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250330)], 3f);
    }

    public static void TiShiXuanZeShanChuShuJu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250346)], 4f);
    }

    public static void TiShiShuJuWeiKong() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250366)], 4f);
    }

    public static void TiShiSanGeShuJuDian() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250382)], 4f);
    }

    public static void TiShiShuJuDianBuZu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250400)], 5f);
    }

    public static void TiShiYiDaZuiDaHuaXianShu() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250418)], 4f);
    }

    public void OnApplicationQuit()
    {

    }
}
