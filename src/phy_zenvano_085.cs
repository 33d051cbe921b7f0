/*
 * Simulates interference between two water-wave sources on a procedural grid mesh, and Update
 * drives it every frame. A switch handle starts a spinning emitter whose turn rate follows a knob,
 * and each turn pushes one wave pulse into both wavesA and wavesB. Update_RefreshWaves moves the
 * pulses and sums their heights into the triangular tables disA and disB, keyed by grid offset;
 * CalculateVertexes then adds the two tables into vertex heights and DrawMesh uploads them.
 * Alongside this, timed pooled rings, a path-difference ring animation with hint text and
 * editor-only helper lines show the pattern. Start must run first: its Loading coroutine builds
 * the mesh, the distance table and disA/disB, then sets done_Loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 模拟波
/// </summary>
public partial class phy_zenvano_085 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 lastPos;
    /// <summary>
    /// offsetPos is how far the knob handle moved in world space since lastPos, which holds the
    /// handle position from the previous drag frame; Update_XuanNiu turns this movement into
    /// degrees.
    /// </summary>
    Vector3 offsetPos;
    /// <summary>
    /// Handle position taken in Start; on release the handle is put back here, so every drag is
    /// measured from the same start point.
    /// </summary>
    Vector3 startPos_XuanNiu;
    Vector3 targetPos;
    /// <summary>
    /// Row-major grid vertices at index z * (segment.x + 1) + x. CreateMesh sets x and z in world
    /// units, and CalculateVertexes rewrites y every frame.
    /// </summary>
    Vector3[] vertexes;
    /// <summary>
    /// Set in Start to the running component.
    /// </summary>
    public static phy_zenvano_085 instance;

    #region 按钮
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    #endregion

    #region 状态
    /// <summary>
    /// The raycast mode last applied to go_WorldCanvas. Update compares it with
    /// CameraMain_S.IsChange, so the raycaster components are swapped only on the frame the mode
    /// flips.
    /// </summary>
    private bool isVR;
    private Step step;
    public enum Step
    {
        step1 = 0,
        step2 = 1,
        step3 = 2,
        step4 = 3,
        step5 = 4,
    }
    #endregion

    #region 开关
    [Header("GameObject")]
    public GameObject go_KaiGuan;
    public GameObject go_XuanNiu;
    /// <summary>
    /// These are the objects the switch and knob handlers test. While Lab3D.mouseState is 1 and the
    /// object is on layer 8, it counts as held; the handlers put it back on layer 0 when it is
    /// released.
    /// </summary>
    public GameObject tr_KaiGuan;
    public GameObject tr_XuanNiu;
    private bool isMoving_KaiGuan;
    private bool isMoving_XuanNiu;
    public Transform go_RotateUpDown;
    public Transform go_RotateCircle;
    /// <summary>
    /// Degrees of knob turn per world unit of handle movement. Start sets 1800, so a drag of 0.01
    /// turns the knob 18°.
    /// </summary>
    public float offset2Deg;
    /// <summary>
    /// Emitter spin in degrees per second, equal to 360 * value_PinLv. The wheel therefore turns
    /// value_PinLv times a second and emits that many waves per second.
    /// </summary>
    private float speed_Rotate;
    /// <summary>
    /// Latch for Update_CreateWave. It is re-armed while the wheel angle is under 60° and used up
    /// when a wave is emitted, which gives one wave per turn.
    /// </summary>
    private bool doesCreate;
    public GameObject go_LineRenderers;
    public GameObject go_WorldCanvas;
    #endregion

    #region Mesh水波
    [Header("Mesh水波")]
    public GameObject go_Mesh;
    /// <summary>
    /// Taken from MeshFilter.mesh, which Unity returns as this object's own mesh instance, so
    /// rewriting it every frame leaves the shared mesh asset as it is.
    /// </summary>
    private Mesh mesh;
    public Material mat_Mesh;
    /// <summary>
    /// size is the world extent of the grid in x and z, and segment is the number of cells along
    /// each axis; the grid has (segment.x + 1) * (segment.y + 1) vertices.
    /// </summary>
    public int2 size;
    public int2 segment;
    /// <summary>
    /// Six indices per cell for two triangles. CreateMesh fills them once and every DrawMesh reuses
    /// them.
    /// </summary>
    private int[] triangles;
    /// <summary>
    /// World width and depth of one cell. Wave distances are counted in cells, because they come
    /// from integer grid offsets.
    /// </summary>
    private float deltaLength;
    private float deltaHeight;

    [Header("Wave")]
    public int2 posA;
    public int2 posB;
    /// <summary>
    /// Wavelength in cells given to newly emitted waves; the knob keeps it between 3 and 5.
    /// </summary>
    public float length_Wave;
    public float height_Wave;
    public float speed_Wave;
    /// <summary>
    /// Emission frequency, speed_Wave / length_Wave. Waves already in flight keep the length they
    /// were created with.
    /// </summary>
    public float value_PinLv;
    public List<Wave> wavesA;
    /// <summary>
    /// Triangular tables indexed [larger offset][smaller offset] from 0 to 80, holding the summed
    /// height of the A (or B) waves at that grid offset from the source. Row i has i + 1 entries
    /// because swapping the two offsets gives the same distance.
    /// </summary>
    private float[][] disA;
    public List<Wave> wavesB;
    private float[][] disB;

    /// <summary>
    /// One travelling pulse, one wavelength long, whose position is measured outward from its
    /// source in cells. Because Wave is a struct, code that moves a pulse stored in a List has to
    /// copy it out, change it and write it back.
    /// </summary>
    [Serializable]
    public struct Wave
    {
        public float length;
        public float height;
        public float pos;
        /// <summary>
        /// Wave number 2π / length, set only by Init; a Wave that never went through Init has k at
        /// 0.
        /// </summary>
        float k;

        /// <summary>
        /// Places the pulse front at the source (pos 0). For example, length 4 gives k = π/2.
        /// </summary>
        public void Init(float length, float height)
        {
            this.length = length;
            this.height = height;
            pos = 0;
            k = 2 * Mathf.PI / length;
        }

        /// <summary>
        /// True once the back edge of the pulse, pos - length, is 100 cells or more from the
        /// source; with length 4 that happens at pos 104.
        /// </summary>
        public bool DoesDisappear()
        {
            if (pos - length >= 100) return true;
            else return false;
        }

        /// <summary>
        /// Uses the open interval (pos - length, pos), so only points strictly inside the one
        /// wavelength the pulse covers get a height, and the two edges get none.
        /// </summary>
        public bool DoesNear(float x)
        {
            if (x > (pos - length) && x < pos) return true;
            else return false;
        }

        /// <summary>
        /// Height at distance x from the source. Inside the pulse, (pos - x) runs from 0 to length,
        /// so the pulse traces one full sine cycle. Example: height 1, length 4, pos 10 and x 9
        /// give sin(π/2) = 1, a crest a quarter wavelength behind the front.
        /// </summary>
        public float Calculate_Height(float x)
        {
            return height * Mathf.Sin((pos - x) * k);
        }
    }

    //距离数组
    private struct Distance
    {
        /// <summary>
        /// Lower-triangular table where dis[i][j], for j ≤ i, is the length in cells of the grid
        /// offset (i, j); max and min are scratch fields for GetDistance.
        /// </summary>
        private float[][] dis;
        private int max;
        private int min;

        /// <summary>
        /// Allocates rows 0 to segment, each with i + 1 entries, and fills them with sqrt(i² + j²).
        /// Init(101) gives 102 rows, which covers offsets up to 101 along either axis.
        /// </summary>
        public void Init(int segment)
        {
            dis = new float[segment + 1][];
            for (int i = 0; i < dis.Length; i++)
            {
                dis[i] = new float[i + 1];
            }
            for (int i = 0; i < dis.Length; i++)
            {
                for (int j = 0; j < dis[i].Length; j++)
                {
                    dis[i][j] = Mathf.Sqrt(i * i + j * j);
                }
            }
        }

        /// <summary>
        /// Sign and order do not change the distance, so both offsets are made positive and the
        /// larger one picks the row. Example: (-3, 4) becomes max 4 and min 3, and dis[4][3]
        /// returns 5.
        /// </summary>
        public float GetDistance(int i, int j)
        {
            i = Mathf.Abs(i);
            j = Mathf.Abs(j);
            if (i < j)
            {
                max = j;
                min = i;
            }
            else
            {
                max = i;
                min = j;
            }
            return dis[max][min];
        }
    }

    /// <summary>
    /// Integer pair, marked Serializable so grid sizes and source cells can be set in the
    /// Inspector.
    /// </summary>
    [Serializable]
    public struct int2
    {
        public int x;
        public int y;
    }
    #endregion

    #region Circle
    [Header("Circle")]
    public Transform go_CircleA;
    public Transform go_CircleB;
    public Transform go_CircleA_All;
    public Transform go_CircleB_All;
    /// <summary>
    /// Pool of idle rings. CreateCircle reuses the first child here before it instantiates a new
    /// ring, and Start passes this transform to the ring class through a static field.
    /// </summary>
    public Transform go_Circle_Save;
    public GameObject prefab_Circle;
    private Coroutine ct_Circle;
    public int segment_Circle;
    public int radius_Circle;
    public LineRenderer lr_CircleL;
    public LineRenderer lr_CircleR;

    //是否活动主次级
    public int[] state_CircleA;
    /// <summary>
    /// Index 0 turns on the high-colour rings of a source and index 1 the low-colour ones, with 1
    /// meaning on. UI_ChooseShow keeps at least one of each pair at 1.
    /// </summary>
    public int[] state_CircleB;

    //颜色
    public Color color_High;
    public Color color_Low;

    //半径计数
    public float deltaRadius;
    //圆计数
    public int count_ShiYiTu;

    //是否动起来
    private bool isMoving_ShiYiTu;

    //时间计时
    private float curTime_ShiYiTu;
    /// <summary>
    /// Ring period in seconds. High-colour rings appear at each full period and low-colour rings
    /// half a period later, at 0.295 s.
    /// </summary>
    private float maxTime_ShiYiTu;
    /// <summary>
    /// Lets the half-period rings fire once per period: it is set when the high rings are made and
    /// cleared when the low ones are.
    /// </summary>
    private bool doesCreate_BoGu;
    /// <summary>
    /// Distance table filled in Loading and read by Update_RefreshWaves through this.distance.
    /// </summary>
    private Distance distance;
    #endregion

    #region Show_Hide显示隐藏
    [Header("Show_Hide显示隐藏")]
    public GameObject[] go_ShowHide;

    //是否显示Show
    private bool doesShow;
    #endregion

    #region UI
    [Header("UI")]
    public Slider slider_KaiGuan;
    public Slider slider_KaiGuanVR;
    public Button button_ShowHide;
    public Button button_ShowHideVR;
    public Transform panel_ShiYiTu;
    public Transform panel_ShiYiTuVR;
    public Button button_LeftHigh;
    public Button button_LeftLow;
    public Button button_RightHigh;
    public Button button_RightLow;
    public Button button_LeftHighVR;
    public Button button_LeftLowVR;
    public Button button_RightHighVR;
    public Button button_RightLowVR;
    public Transform button_Stop;
    public Transform button_StopVR;
    public GameObject go_MesCross;
    public GameObject go_MesCrossVR;

    //状态进行中，防止滑块回调重复触发
    private bool isChangingUI;
    #endregion

    #region State
    [Header("State")]
    public bool done_Loading;
    public bool isOn_KaiGuan;

    /// <summary>
    /// Scratch copy that Update_RefreshWaves uses to take a Wave out of its list and put it back.
    /// </summary>
    private Wave wave;

    /// <summary>
    /// Current emitter angle in degrees, wrapped into [0, 360) before it is written back.
    /// </summary>
    private float deg_Circle;
    private float deg_UpDown;
    #endregion

    #region LineRenderer辅助线
    [Header("LineRenderer辅助线")]
    public LineRenderer lr_Left;
    public LineRenderer lr_Right;
    public LineRenderer lr_Left_Outside;
    public LineRenderer lr_Right_Outside;
    /// <summary>
    /// Path difference in cells that the helper lines are drawn for. SetLineRenderer only draws
    /// when its integer part is 2, 4, 6, 8 or 10.
    /// </summary>
    public float deltaRadiusLine;
    /// <summary>
    /// z range and point count for SetLineRenderer_New; SetLineRenderer_New overwrites maxY_SQ from
    /// deltaRadiusLine before using it.
    /// </summary>
    public float minY_SQ;
    public float maxY_SQ;
    public int segment_SQ;
    #endregion

    public Transform lineCp;
    public Transform lineFollow;
    public Transform yanShiQi;
    /// <summary>
    /// Armed while yanShiQi is held (layer 8, mouse state 1). Once the mouse state is no longer 1,
    /// Update eases yanShiQi back to targetPos and targetRot and then clears this flag.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// Rate for that easing. Each frame the remaining gap shrinks by moveSpeed * Time.deltaTime of
    /// itself, so a value of 5 at 60 frames a second closes about 8% of the gap per frame.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text UIboChangTx;
    public Text vrUIboChangTx;
    public Text infoTitle;
    public Text vrinfoTitle;
    public Text infoL;
    public Text vrinfoL;
    public Text infoR;
    public Text vrinfoR;
    public Text infoLF;
    public Text vrinfoLF;
    public Text infiLG;
    public Text vrinfiLG;
    public Text infoRF;
    public Text vrinfoRF;
    public Text infiRG;
    public Text vrinfiRG;
    /// <summary>
    /// Fills every desktop and VR label from Lab3D.languagesDic. The left and right hint labels
    /// both read the same infoF and infoG keys.
    /// </summary>
    public void ChangeLanguage()
    {
        kaiGuanSliderText.text = Lab3D.languagesDic["kaiGuanSliderText"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["kaiGuanSliderText"];
        UIboChangTx.text = Lab3D.languagesDic["UIboChangTx"];
        vrUIboChangTx.text = Lab3D.languagesDic["UIboChangTx"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_ShowHide"];
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_ShowHide"];
        button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Stop"];
        button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Stop"];

        //操作说明文字
        infoTitle.text = Lab3D.languagesDic["infoTitle"];
        vrinfoTitle.text = Lab3D.languagesDic["infoTitle"];
        infoL.text = Lab3D.languagesDic["infoL"];
        vrinfoL.text = Lab3D.languagesDic["infoL"];
        infoR.text = Lab3D.languagesDic["infoR"];
        vrinfoR.text = Lab3D.languagesDic["infoR"];

        infoLF.text = Lab3D.languagesDic["infoF"];
        vrinfoLF.text = Lab3D.languagesDic["infoF"];
        infiLG.text = Lab3D.languagesDic["infoG"];
        vrinfiLG.text = Lab3D.languagesDic["infoG"];
        infoRF.text = Lab3D.languagesDic["infoF"];
        vrinfoRF.text = Lab3D.languagesDic["infoF"];
        infiRG.text = Lab3D.languagesDic["infoG"];
        vrinfiRG.text = Lab3D.languagesDic["infoG"];

        //重做按钮
        restartText.text = Lab3D.languagesDic["restartText"];
        vrrestartText.text = Lab3D.languagesDic["restartText"];
    }

    #region Unity周期
    /// <summary>
    /// Puts the lab in its starting state: switch off, knob at 0°, emission rate 5, high rings on,
    /// low rings off and extras hidden; it then starts Loading and step 1. It needs scene objects
    /// named UICanvas and UI360_Center, each with a child called bt_Again.
    /// </summary>
    private void Start()
    {
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;

        canvas = GameObject.Find("UICanvas").transform;
        vrcanvas = GameObject.Find("UI360_Center").transform;
        againButton = canvas.Find("bt_Again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("bt_Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.78f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0);
        Lab3D.currentSceneName = "phy_zenvano_085";
        Lab3D.currentSceneTitleName = "currentSceneTitleName";
        Lab3D.currentSceneNotesName = "currentSceneNotesName";
        Lab3D.titleNamePY = "titleNamePY";

        isMoving_KaiGuan = false;
        isMoving_XuanNiu = false;
        isOn_KaiGuan = false;
        go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);
        go_XuanNiu.transform.localEulerAngles = new Vector3(0, 0, 0);
        startPos_XuanNiu = go_XuanNiu.transform.position;
        // At 0° the knob formula gives length_Wave 4, and with speed_Wave 20 that means frequency
        // 5 and 1800°/s. Start sets the rate directly, so this rate holds until the first knob
        // drag recomputes it from speed_Wave.
        offset2Deg = 1800;
        value_PinLv = 5;
        speed_Rotate = 360 * value_PinLv;
        doesCreate = true;
        go_LineRenderers.SetActive(false);
        go_WorldCanvas.SetActive(false);
        panel_ShiYiTu.gameObject.SetActive(false);
        panel_ShiYiTuVR.gameObject.SetActive(false);

        mesh = go_Mesh.GetComponent<MeshFilter>().mesh;
        deltaRadius = 100;
        phy_zenvano_085_Circle.tr_Parent = go_Circle_Save;
        isMoving_ShiYiTu = true;
        curTime_ShiYiTu = 0;
        maxTime_ShiYiTu = 0.59f;
        doesCreate_BoGu = false;

        // Rings already placed under go_CircleA and go_CircleB start hidden and marked as looping,
        // unlike the rings CreateCircle instantiates, which get doesLoop false.
        for (int i = 0; i < go_CircleA.childCount; i++)
        {
            go_CircleA.GetChild(i).gameObject.SetActive(false);
            go_CircleA.GetChild(i).GetComponent<phy_zenvano_085_Circle>().doesLoop = true;
        }
        for (int i = 0; i < go_CircleB.childCount; i++)
        {
            go_CircleB.GetChild(i).gameObject.SetActive(false);
            go_CircleB.GetChild(i).GetComponent<phy_zenvano_085_Circle>().doesLoop = true;
        }

        state_CircleA[0] = 1;
        button_LeftHigh.transform.GetChild(0).gameObject.SetActive(true);
        button_LeftHighVR.transform.GetChild(0).gameObject.SetActive(true);
        state_CircleA[1] = 0;
        button_LeftLow.transform.GetChild(0).gameObject.SetActive(false);
        button_LeftLowVR.transform.GetChild(0).gameObject.SetActive(false);
        state_CircleB[0] = 1;
        button_RightHigh.transform.GetChild(0).gameObject.SetActive(true);
        button_RightHighVR.transform.GetChild(0).gameObject.SetActive(true);
        state_CircleB[1] = 0;
        button_RightLow.transform.GetChild(0).gameObject.SetActive(false);
        button_RightLowVR.transform.GetChild(0).gameObject.SetActive(false);

        doesShow = false;
        for (int i = 0; i < go_ShowHide.Length; i++)
        {
            go_ShowHide[i].SetActive(false);
        }

        // Raised so that resetting the sliders here does not reach SetKaiGuan through UI_KaiGuan
        // or UI_KaiGuanVR.
        isChangingUI = true;
        slider_KaiGuan.value = 0;
        slider_KaiGuanVR.value = 0;
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_ShowHide"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_ShowHide"];
        button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Stop"];
        button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Stop"];
        isChangingUI = false;

        done_Loading = false;
        // Chooses the world-canvas raycaster for the current camera mode: Unity's GraphicRaycaster
        // in desktop mode and WorldCanvasRaycast when IsChange is true.
        isVR = CameraMain_S.IsChange;
        if (isVR)
        {
            go_WorldCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            go_WorldCanvas.GetComponent<GraphicRaycaster>().enabled = true;
            go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // StartCoroutine runs Loading up to its first yield straight away, so CreateMesh has
        // filled vertexes and triangles before the first Update calls DrawMesh. The distance
        // tables arrive a frame or two later, behind done_Loading.
        StartCoroutine(Loading());
        StartStep1();
    }

    /// <summary>
    /// Runs the modules in a fixed order each frame: switch, knob, emission, rings, wave advance
    /// and then the mesh. This way the mesh always shows heights computed from this frame's wave
    /// positions. Before and after them, the method keeps the raycasters and the device yanShiQi in
    /// step with the camera mode.
    /// </summary>
    private void Update()
    {
        // With a VR device present, the go_WorldCanvas raycasters follow CameraMain_S.IsChange,
        // but isVR limits the swap to the frame the mode flips; the vrcanvas raycaster is set
        // every frame.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                if (!isVR)
                {
                    isVR = true;
                    go_WorldCanvas.GetComponent<GraphicRaycaster>().enabled = false;
                    go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                if (isVR)
                {
                    isVR = false;
                    go_WorldCanvas.GetComponent<GraphicRaycaster>().enabled = true;
                    go_WorldCanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        //开关模块
        Update_KaiGuan();

        //旋钮模块
        Update_XuanNiu();

        //创建波
        Update_CreateWave();

        //创建刷新模块
        Update_CreateCircle();

        //刷新波
        Update_RefreshWaves();

        //刷新Mesh
        Update_RefreshMesh();

        // In the mode where IsChange is true, yanShiQi loses its azimuth tag once, the player
        // controls are refreshed, and the device can then be grabbed and eased back.
        if (CameraMain_S.IsChange)
        {
            if (yanShiQi.tag == "azimuth")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // Lerp toward the target gives an easing that slows as it nears. Within 0.001
                // units it snaps to the target and stops, so it does not creep forever.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                if (Vector3.Distance(yanShiQi.position, targetPos) < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // Arms the return move while the device is held; the move itself only runs after the
            // mouse state leaves 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }

            lineCp.position = lineFollow.position;
        }
        else if (yanShiQi.tag == "Untagged")
        {
            // First frame back in the other mode: restores the tag, refreshes the player controls
            // and snaps the device home at once.
            yanShiQi.tag = "azimuth";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            lineCp.position = lineFollow.position;
        }
    }
    #endregion

    #region 协程加载
    /// <summary>
    /// Spreads setup over frames: the mesh first, the distance table after one end of frame, and
    /// the empty height tables after another. done_Loading then lets CalculateVertexes run.
    /// </summary>
    private IEnumerator Loading()
    {
        //mesh参数
        CreateMesh();

        yield return new WaitForEndOfFrame();
        distance.Init(101);

        //第三帧
        yield return new WaitForEndOfFrame();

        //清空距离数组
        disA = new float[81][];
        // Rows 0 to 80, each i + 1 long, all zero until Update_RefreshWaves writes them.
        for (int i = 0; i < disA.Length; i++)
        {
            disA[i] = new float[i + 1];
        }

        disB = new float[81][];
        for (int i = 0; i < disB.Length; i++)
        {
            disB[i] = new float[i + 1];
        }

        done_Loading = true;
    }
    #endregion

    #region 开关
    private void Update_KaiGuan()
    {
        // Toggles the switch once per press. isMoving_KaiGuan stays true while the press lasts, so
        // holding the button does not flip the switch every frame.
        if (Lab3D.mouseState == 1 && tr_KaiGuan.layer == 8) //开始
        {
            if (!isMoving_KaiGuan)
            {
                isMoving_KaiGuan = true;

                if (!isOn_KaiGuan)
                {
                    SetKaiGuan(1);
                }
                else
                {
                    SetKaiGuan(0);
                }
            }
        }
        else if (isMoving_KaiGuan)
        {
            // On release the handle goes back to layer 0 and ShowLine.UseObj is cleared, so a new
            // press has to mark it again.
            isMoving_KaiGuan = false;
            tr_KaiGuan.layer = 0;
            ShowLine.UseObj = null;
        }
    }
    #endregion

    #region 旋钮
    private void Update_XuanNiu()
    {
        if (Lab3D.mouseState == 1 && tr_XuanNiu.layer == 8) //开始
        {
            // On the first held frame the method only records the start point and returns, so the
            // first offset is not measured from an old lastPos.
            if (!isMoving_XuanNiu)
            {
                isMoving_XuanNiu = true;
                lastPos = tr_XuanNiu.transform.position;
                return;
            }

            offsetPos = tr_XuanNiu.transform.position - lastPos;
            // Movements under 1e-4 units (1e-8 squared) are ignored and lastPos is kept, so small
            // moves add up until together they pass the threshold.
            if (offsetPos.sqrMagnitude < 1e-08) return;

            Vector3 v3 = go_XuanNiu.transform.localEulerAngles;
            float deg = v3.y;
            // localEulerAngles.y lies in [0, 360); this maps it to (-180, 180) so the clamps work
            // across 0. Example: 300 becomes -60.
            if (deg >= 180)
            {
                deg -= 360;
            }

            // Each quarter of the dial uses its own signs for the x and y movement, and the clamps
            // keep the angle between -120 and 120. Example: at -60 a drag of (0.01, 0.005) adds 18
            // + 9 and gives -33.
            if (deg > -180 && deg < -90)
            {
                deg += -offsetPos.x * offset2Deg;
                deg += offsetPos.y * offset2Deg;
                deg = Mathf.Clamp(deg, -120, -90);
            }
            else if (deg == -90)
            {
                deg += offsetPos.y * offset2Deg;
            }
            else if (deg > -90 && deg < 0)
            {
                deg += offsetPos.x * offset2Deg;
                deg += offsetPos.y * offset2Deg;
                deg = Mathf.Clamp(deg, -90, 0);
            }
            else if (deg == 0)
            {
                deg += offsetPos.x * offset2Deg;
            }
            else if (deg > 0 && deg < 90)
            {
                deg += offsetPos.x * offset2Deg;
                deg += -offsetPos.y * offset2Deg;
                deg = Mathf.Clamp(deg, 0, 90);
            }
            else if (deg == 90)
            {
                deg += -offsetPos.y * offset2Deg;
                UnityEngine.Debug.Log("error");
            }
            else if (deg > 90 && deg < 180)
            {
                deg += -offsetPos.x * offset2Deg;
                deg += -offsetPos.y * offset2Deg;
                deg = Mathf.Clamp(deg, 89, 120);
            }

            go_XuanNiu.transform.localEulerAngles = new Vector3(0, deg, 0);
            // Wavelength from angle: -120 gives 3, 0 gives 4 and 120 gives 5 cells. Frequency and
            // spin are then recomputed with speed_Wave fixed; for example, speed_Wave 20 at 60°
            // gives length 4.5, about 4.44 Hz and about 1600°/s.
            length_Wave = 4 + deg / 120;
            value_PinLv = speed_Wave / length_Wave;
            speed_Rotate = 360 * value_PinLv;
            lastPos = tr_XuanNiu.transform.position;
        }
        else if (isMoving_XuanNiu)
        {
            isMoving_XuanNiu = false;
            tr_XuanNiu.layer = 0;
            ShowLine.UseObj = null;
            // The handle returns to its start point on release, ready for the next drag.
            tr_XuanNiu.transform.position = startPos_XuanNiu;
        }
    }
    #endregion

    #region 创建波
    private void Update_CreateWave()
    {
        if (!isOn_KaiGuan) return;

        // Reads the wheel's own angle back each frame, so the spin carries on from wherever the
        // transform stands.
        deg_Circle = go_RotateCircle.localEulerAngles.z;
        deg_Circle += speed_Rotate * Time.deltaTime;
        if (deg_Circle >= 360)
        {
            deg_Circle -= 360;
        }
        go_RotateCircle.localEulerAngles = new Vector3(0, 270, deg_Circle);
        go_RotateUpDown.localEulerAngles = new Vector3(0, 0, 5 * Mathf.Sin(deg_Circle * Mathf.Deg2Rad));

        // A wave is emitted on the first frame at or past 60° and re-armed below 60°. At 1800°/s
        // and 60 frames a second the wheel moves 30° per frame, so every turn spends frames under
        // 60°. The per-frame step must stay under 300° for each turn to pass through the re-arm
        // range.
        if (deg_Circle < 60)
        {
            doesCreate = true;
        }
        else if (doesCreate)
        {
            doesCreate = false;
            CreateWave();
        }
    }

    /// <summary>
    /// Adds identical pulses, with the knob's current length, to both lists in the same frame, so
    /// the two sources start in phase.
    /// </summary>
    private void CreateWave()
    {
        Wave wave = new Wave();
        wave.Init(length_Wave, height_Wave);
        wavesA.Add(wave);

        wave = new Wave();
        wave.Init(length_Wave, height_Wave);
        wavesB.Add(wave);
    }
    #endregion

    #region 创建圆
    private void Update_CreateCircle()
    {
        if (isMoving_ShiYiTu)
        {
            curTime_ShiYiTu += Time.deltaTime;
            // Resetting curTime_ShiYiTu to 0 when a full period passes means the half-period check
            // below cannot also fire in the same frame.
            if (curTime_ShiYiTu >= maxTime_ShiYiTu)
            {
                curTime_ShiYiTu = 0;
                CreateCircleAB();
                doesCreate_BoGu = true;
            }

            if (curTime_ShiYiTu >= maxTime_ShiYiTu * 0.5f)
            {
                if (doesCreate_BoGu)
                {
                    doesCreate_BoGu = false;
                    CreateCircleAB2();
                }
            }
        }
    }

    /// <summary>
    /// Makes high-colour rings for each source whose state index 0 is on.
    /// </summary>
    private void CreateCircleAB()
    {
        if (state_CircleA[0] > 0)
        {
            CreateCircle(go_CircleA_All, color_High);
        }
        if (state_CircleB[0] > 0)
        {
            CreateCircle(go_CircleB_All, color_High);
        }
    }

    /// <summary>
    /// Makes low-colour rings for each source whose state index 1 is on, half a period after the
    /// high ones.
    /// </summary>
    private void CreateCircleAB2()
    {
        if (state_CircleA[1] > 0)
        {
            CreateCircle(go_CircleA_All, color_Low);
        }
        if (state_CircleB[1] > 0)
        {
            CreateCircle(go_CircleB_All, color_Low);
        }
    }

    /// <summary>
    /// Attaches a ring to the given source parent, centred, at unit scale, in the given colour,
    /// with its Animator running at speed 1.
    /// </summary>
    private void CreateCircle(Transform parent, Color color)
    {
        GameObject go;

        // Takes the first idle ring from the pool; if the pool is empty it instantiates a new
        // ring, which does not loop.
        if (go_Circle_Save.childCount > 0)
        {
            go = go_Circle_Save.GetChild(0).gameObject;
        }
        else
        {
            go = Instantiate(prefab_Circle);
            go.GetComponent<phy_zenvano_085_Circle>().doesLoop = false;
        }

        // Position and scale are reset after re-parenting, so a reused ring does not keep its old
        // size.
        go.transform.SetParent(parent);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<Renderer>().material.color = color;

        go.transform.GetComponent<Animator>().SetFloat("speed", 1);
        go.SetActive(true);
    }
    #endregion

    #region 刷新水波
    /// <summary>
    /// Moves every pulse by speed_Wave * Time.deltaTime cells, drops those past 100, and rebuilds
    /// each non-empty table in full. Nothing here checks isOn_KaiGuan, so pulses keep moving after
    /// the switch is turned off until they leave the 100-cell range.
    /// </summary>
    private void Update_RefreshWaves()
    {
        // This local float called distance hides the distance field, so the table lookups below go
        // through this.distance.
        float distance = 0;

        //刷新每一个A波
        if (wavesA.Count > 0)
        {
            // Walking backwards lets RemoveAt drop a pulse without skipping the one after it.
            for (int i = wavesA.Count - 1; i >= 0; i--)
            {
                wave = wavesA[i];
                wave.pos += speed_Wave * Time.deltaTime;
                // The List indexer returns a copy of the struct, so the moved pulse has to be
                // stored back here or the move would be lost.
                wavesA[i] = wave;
                if (wavesA[i].DoesDisappear())
                {
                    wavesA.RemoveAt(i);
                }
            }
        }

        // For each offset (m, n), adds the height of every pulse covering that distance. While the
        // knob stays still, pulses are emitted about one period apart and so follow each other
        // about one wavelength apart, which means usually a single pulse covers a given distance.
        if (wavesA.Count > 0)
        {
            for (int m = 0; m < disA.Length; m++)
            {
                for (int n = 0; n < disA[m].Length; n++)
                {
                    disA[m][n] = 0;
                    for (int k = 0; k < wavesA.Count; k++)
                    {
                        distance = this.distance.GetDistance(m, n);
                        if (!wavesA[k].DoesNear(distance)) continue;
                        disA[m][n] += wavesA[k].Calculate_Height(distance);
                    }
                }
            }
        }

        //刷新每一个B波
        if (wavesB.Count > 0)
        {
            for (int i = wavesB.Count - 1; i >= 0; i--)
            {
                wave = wavesB[i];
                wave.pos += speed_Wave * Time.deltaTime;
                wavesB[i] = wave;
                if (wavesB[i].DoesDisappear())
                {
                    wavesB.RemoveAt(i);
                }
            }
        }

        if (wavesB.Count > 0)
        {
            for (int m = 0; m < disB.Length; m++)
            {
                for (int n = 0; n < disB[m].Length; n++)
                {
                    disB[m][n] = 0;
                    for (int k = 0; k < wavesB.Count; k++)
                    {
                        distance = this.distance.GetDistance(m, n);
                        if (!wavesB[k].DoesNear(distance)) continue;
                        disB[m][n] += wavesB[k].Calculate_Height(distance);
                    }
                }
            }
        }
    }
    #endregion

    #region 刷新Mesh
    private void Update_RefreshMesh()
    {
        CalculateVertexes();
        DrawMesh();
    }

    /// <summary>
    /// 计算顶点位置
    /// 用点到A,B的距离计算
    /// </summary>
    private void CalculateVertexes()
    {
        // Each vertex takes the A height at its offset from posA plus the B height at its offset
        // from posB, which is the superposition of the two sources. Nothing happens until
        // done_Loading is set.
        if(done_Loading)
        {
            for (int z = 0; z < segment.y + 1; z++)
            {
                for (int x = 0; x < segment.x + 1; x++)
                {
                    // Same index order as CreateMesh. Example: with segment.x 100, x = 3 and z = 2
                    // give 205.
                    int i = z * (segment.x + 1) + x;

                    //用数组点到A的距离
                    if (Mathf.Abs(z - posA.y) >= Mathf.Abs(x - posA.x))
                    {
                        // Same ordering as Distance.GetDistance, applied to disA. Example: vertex
                        // (53, 24) with posA (50, 20) has |dz| 4 ≥ |dx| 3, so it reads disA[4][3],
                        // the height at distance 5.
                        int max = Mathf.Abs(z - posA.y);
                        int min = Mathf.Abs(x - posA.x);
                        vertexes[i].y = disA[max][min];
                    }
                    else
                    {
                        int min = Mathf.Abs(z - posA.y);
                        int max = Mathf.Abs(x - posA.x);
                        vertexes[i].y = disA[max][min];
                    }

                    //用数组点到B的距离
                    if (Mathf.Abs(z - posB.y) >= Mathf.Abs(x - posB.x))
                    {
                        // Adds the B height on top of the A height already stored in y.
                        int max = Mathf.Abs(z - posB.y);
                        int min = Mathf.Abs(x - posB.x);
                        vertexes[i].y += disB[max][min];
                    }
                    else
                    {
                        int min = Mathf.Abs(z - posB.y);
                        int max = Mathf.Abs(x - posB.x);
                        vertexes[i].y += disB[max][min];
                    }
                }
            }
        }
    }

    /// <summary>
    /// 创建Mesh
    /// </summary>
    private void CreateMesh()
    {
        //定点数量准备
        int verticesNum = (segment.x + 1) * (segment.y + 1);
        // Builds a flat grid at y 0 with its triangles, then uploads it once. segment.x and
        // segment.y must be positive because they divide the size.
        deltaLength = (float)size.x / segment.x;
        deltaHeight = (float)size.y / segment.y;
        vertexes = new Vector3[verticesNum];

        //顶点水平方向
        for (int z = 0, i = 0; z < segment.y + 1; z++)
        {
            for (int x = 0; x < segment.x + 1; x++, i++)
            {
                vertexes[i] = new Vector3(x * deltaLength, 0, z * deltaHeight);
            }
        }

        //三角形数量准备
        int indexNum = segment.x * segment.y * 6;
        triangles = new int[indexNum];

        //三角面
        int lineCount = segment.x + 1;
        for (int z = 0, index = 0; z < segment.y; z++)
        {
            for (int x = 0; x < segment.x; x++, index += 6)
            {
                int startVertex = z * lineCount + x;
                int skipVertex = (z + 1) * lineCount + x;
                // The diagonal of each cell flips at column 50 and row 20: cells where both or
                // neither of x < 50 and z < 20 hold are split one way, the rest the other, so the
                // diagonals mirror across those two lines. Both branches list their corners
                // clockwise seen from +y, which Unity treats as the front, so every triangle faces
                // up.
                if ((x < 50) == (z < 20))
                {
                    triangles[index] = startVertex;
                    triangles[index + 1] = skipVertex;
                    triangles[index + 2] = startVertex + 1;
                    triangles[index + 3] = skipVertex;
                    triangles[index + 4] = skipVertex + 1;
                    triangles[index + 5] = startVertex + 1;
                }
                else
                {
                    triangles[index] = startVertex;
                    triangles[index + 1] = skipVertex + 1;
                    triangles[index + 2] = startVertex + 1;
                    triangles[index + 3] = startVertex;
                    triangles[index + 4] = skipVertex;
                    triangles[index + 5] = skipVertex + 1;
                }
            }
        }

        DrawMesh();
    }

    private void DrawMesh()
    {
        // Clear comes first so a vertex array of another length can be assigned without clashing
        // with the old triangle indices, and vertices are set before triangles for the same
        // reason. Normals and bounds are recomputed because the heights change every frame.
        mesh.Clear();
        mesh.vertices = vertexes;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }
    #endregion

    #region UI按钮
    /// <summary>
    /// Maps a button index to a path difference with delta = 12 - 2 * index, so 0 gives 12, 6 gives
    /// 0 and 7 gives -2. Choosing the current value again turns it off, and 100 means none is
    /// chosen.
    /// </summary>
    public void UI_ChooseLength(int index)
    {
        float delta = 12 - index * 2;
        if (deltaRadius == delta)
        {
            deltaRadius = 100;
            if (ct_Circle != null)
            {
                StopCoroutine(ct_Circle);
                lr_CircleL.gameObject.SetActive(false);
                lr_CircleR.gameObject.SetActive(false);
            }
            TiShiCtrl.instance.TiShiSetFalse();
            return;
        }

        deltaRadius = delta;

        if (ct_Circle != null) StopCoroutine(ct_Circle);
        // Any running animation is stopped before a new one starts, so only one animation drives
        // the rings; ct_Circle keeps the handle for later StopCoroutine calls.
        ct_Circle = StartCoroutine(Animation_Circle(deltaRadius, true));

        go_MesCross.SetActive(true);
        go_MesCrossVR.SetActive(true);
    }

    /// <summary>
    /// 用外部传入的delta进行预计算
    /// </summary>
    private IEnumerator Animation_Circle(float delta, bool isShow)
    {
        // The right ring grows from radius 0 at wave speed and the left ring trails delta behind,
        // so their radii always differ by delta. Colours and hint text are chosen once, from
        // delta.
        float xR = 0;
        float xL = 0;

        lr_CircleL.gameObject.SetActive(true);
        lr_CircleL.transform.localScale = Vector3.zero;
        lr_CircleR.gameObject.SetActive(true);
        lr_CircleR.transform.localScale = Vector3.zero;

        // For positive delta, multiples of 4 draw both rings in the high colour and other values
        // draw the left ring low; the test uses a fixed 4, not length_Wave. With length_Wave 4,
        // delta 8 shows 2 wavelengths with both rings high, and delta 6 shows 1.5 with the left
        // ring low.
        if (delta >= 0)
        {
            if (delta == 0)
            {
                lr_CircleL.material.color = color_High;
                lr_CircleR.material.color = color_High;
                if (isShow) TiShiOne();
            }
            else if (delta % 4 == 0)
            {
                lr_CircleL.material.color = color_High;
                lr_CircleR.material.color = color_High;
                if (isShow) TiShiTwo(delta);
            }
            else
            {
                lr_CircleL.material.color = color_Low;
                lr_CircleR.material.color = color_High;
                if (isShow) TiShiThree(delta);
            }
        }
        else
        {
            // A negative delta makes the left ring lead instead; values that are not multiples of
            // 4 draw the right ring low.
            if (-delta % 4 == 0)
            {
                lr_CircleL.material.color = color_High;
                lr_CircleR.material.color = color_High;
                if (isShow) TiShiFour(delta);
            }
            else
            {
                lr_CircleL.material.color = color_High;
                lr_CircleR.material.color = color_Low;
                if (isShow) TiShiFive(delta);
            }
        }

        // Checked at the end of each frame. A ring is scaled only once its radius reaches 0.1 and
        // stays at zero scale until then; with a positive delta the left ring appears after delta
        // / speed_Wave seconds.
        while (true)
        {
            yield return new WaitForEndOfFrame();

            xR += Time.deltaTime * speed_Wave;
            xL = xR - delta;

            if (xL >= 0.1f)
            {
                lr_CircleL.transform.localScale = new Vector3(xL, 1, xL);
            }
            if (xR >= 0.1f)
            {
                lr_CircleR.transform.localScale = new Vector3(xR, 1, xR);
            }

            // Once either radius passes 80, a fresh coroutine restarts both rings from zero with
            // isShow false, so the hint is not shown again. ct_Circle is updated so stop calls
            // reach the coroutine that is now running.
            if (xL > 80 || xR > 80)
            {
                ct_Circle = StartCoroutine(Animation_Circle(delta, false));
                yield break;
            }
        }
    }

    /// <summary>
    /// Waits the given number of seconds, then activates go.
    /// </summary>
    private IEnumerator ShowAnotherCircle(GameObject go,float time)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(true);
    }

    public void UI_CreateBigCircle()
    {
        GameObject go = GameObject.Instantiate(prefab_Circle);
        go.transform.SetParent(go_CircleB);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = 2 * Vector3.one;
        // The delay is the time a wave needs to cover deltaRadius; for example, 8 / 20 gives 0.4
        // s. Invoke finds the method by its name string, so renaming CreateSmallCircle breaks this
        // call without any compile error.
        Invoke("CreateSmallCircle", this.deltaRadius / speed_Wave);
    }

    private void CreateSmallCircle()
    {
        GameObject go = GameObject.Instantiate(prefab_Circle);
        go.transform.SetParent(go_CircleA);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = 2 * Vector3.one;
    }

    /// <summary>
    /// 清空创建的圆
    /// </summary>
    public void UI_CleraCircle()
    {
        // Destroys every child of both source parents, including the scene rings that Start hid.
        // Destroy takes effect at the end of the frame.
        for (int i = go_CircleA.childCount - 1; i >= 0; i--)
        {
            Destroy(go_CircleA.GetChild(i).gameObject);
        }

        for (int i = go_CircleB.childCount - 1; i >= 0; i--)
        {
            Destroy(go_CircleB.GetChild(i).gameObject);
        }
    }

    public void UI_ChooseShow(int index)
    {
        // Indices 0 to 3 stand for A high, A low, B high and B low. Turning one on always works,
        // but turning one off only works while its partner is on, so each source keeps at least
        // one ring colour; any other index does nothing. The first child of each button, desktop
        // and VR, is shown while its option is on.
        switch (index)
        {
            case 0:
                if (state_CircleA[0] == 0)
                {
                    state_CircleA[0] = 1;
                    button_LeftHigh.transform.GetChild(0).gameObject.SetActive(true);
                    button_LeftHighVR.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (state_CircleA[1] > 0)
                {
                    state_CircleA[0] = 0;
                    button_LeftHigh.transform.GetChild(0).gameObject.SetActive(false);
                    button_LeftHighVR.transform.GetChild(0).gameObject.SetActive(false);
                }
                break;
            case 1:
                if (state_CircleA[1] == 0)
                {
                    state_CircleA[1] = 1;
                    button_LeftLow.transform.GetChild(0).gameObject.SetActive(true);
                    button_LeftLowVR.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (state_CircleA[0] > 0)
                {
                    state_CircleA[1] = 0;
                    button_LeftLow.transform.GetChild(0).gameObject.SetActive(false);
                    button_LeftLowVR.transform.GetChild(0).gameObject.SetActive(false);
                }
                break;
            case 2:
                if (state_CircleB[0] == 0)
                {
                    state_CircleB[0] = 1;
                    button_RightHigh.transform.GetChild(0).gameObject.SetActive(true);
                    button_RightHighVR.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (state_CircleB[1] > 0)
                {
                    state_CircleB[0] = 0;
                    button_RightHigh.transform.GetChild(0).gameObject.SetActive(false);
                    button_RightHighVR.transform.GetChild(0).gameObject.SetActive(false);
                }
                break;
            case 3:
                if (state_CircleB[1] == 0)
                {
                    state_CircleB[1] = 1;
                    button_RightLow.transform.GetChild(0).gameObject.SetActive(true);
                    button_RightLowVR.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (state_CircleB[0] > 0)
                {
                    state_CircleB[1] = 0;
                    button_RightLow.transform.GetChild(0).gameObject.SetActive(false);
                    button_RightLowVR.transform.GetChild(0).gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// 停止或者播放现有的所有圆
    /// </summary>
    public void UI_StopAndPlay()
    {

        // Pausing sets the Animators under the All parents to speed 0 and stops new rings through
        // isMoving_ShiYiTu, and playing resumes both. Idle rings in the pool are left as they are.
        if (isMoving_ShiYiTu)
        {
            isMoving_ShiYiTu = false;
            for (int i = 0; i < go_CircleA_All.childCount; i++)
            {
                go_CircleA_All.GetChild(i).GetComponent<Animator>().SetFloat("speed", 0);
            }
            for (int i = 0; i < go_CircleB_All.childCount; i++)
            {
                go_CircleB_All.GetChild(i).GetComponent<Animator>().SetFloat("speed", 0);
            }
            button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Play"];
            button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Play"];
        }
        else
        {
            isMoving_ShiYiTu = true;
            for (int i = 0; i < go_CircleA_All.childCount; i++)
            {
                go_CircleA_All.GetChild(i).GetComponent<Animator>().SetFloat("speed", 1);
            }
            for (int i = 0; i < go_CircleB_All.childCount; i++)
            {
                go_CircleB_All.GetChild(i).GetComponent<Animator>().SetFloat("speed", 1);

            }
            button_Stop.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Stop"];
            button_StopVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Stop"];
        }
    }

    public void UI_KaiGuan()
    {
        if (isChangingUI) return;
        // The int cast truncates, so on a continuous slider any value below 1 turns the switch
        // off.
        SetKaiGuan((int)slider_KaiGuan.value);
    }

    public void UI_KaiGuanVR()
    {
        if (isChangingUI) return;
        SetKaiGuan((int)slider_KaiGuanVR.value);
    }

    private void SetKaiGuan(int value)
    {
        // Both sliders are set to the new state under isChangingUI, which keeps the desktop and VR
        // controls matched whichever input caused the change.
        if (value > 0)
        {
            //开开关
            isOn_KaiGuan = true;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, 15);
            go_LineRenderers.SetActive(true);
            go_WorldCanvas.SetActive(true);
            panel_ShiYiTu.gameObject.SetActive(true);
            panel_ShiYiTuVR.gameObject.SetActive(true);

            // The first switch-on moves step1 to step2; later switch-ons leave step unchanged.
            if (step == Step.step1)
            {
                StartStep2();
            }

            isChangingUI = true;
            slider_KaiGuan.value = 1;
            slider_KaiGuanVR.value = 1;
            isChangingUI = false;
        }
        else
        {
            //关开关
            isOn_KaiGuan = false;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);
            go_LineRenderers.SetActive(false);
            go_WorldCanvas.SetActive(false);
            panel_ShiYiTu.gameObject.SetActive(false);
            panel_ShiYiTuVR.gameObject.SetActive(false);
            // Switching off hides the first child of go_CircleA and go_CircleB, so each must have
            // at least one child. It also stops the path-difference animation and resets
            // deltaRadius to 100, so the next UI_ChooseLength starts fresh.
            go_CircleA.GetChild(0).gameObject.SetActive(false);
            go_CircleB.GetChild(0).gameObject.SetActive(false);
            lr_CircleL.gameObject.SetActive(false);
            lr_CircleR.gameObject.SetActive(false);
            if (ct_Circle != null) StopCoroutine(ct_Circle);
            TiShiCtrl.instance.TiShiSetFalse();
            deltaRadius = 100;

            isChangingUI = true;
            slider_KaiGuan.value = 0;
            slider_KaiGuanVR.value = 0;
            isChangingUI = false;
        }
    }

    public void UI_ShowHide()
    {
        if (doesShow)
        {
            doesShow = false;
            for (int i = 0; i < go_ShowHide.Length; i++)
            {
                go_ShowHide[i].SetActive(false);
            }
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_ShowHide"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_ShowHide"];
            lr_CircleL.gameObject.SetActive(false);
            lr_CircleR.gameObject.SetActive(false);
            if (ct_Circle != null) StopCoroutine(ct_Circle);
            TiShiCtrl.instance.TiShiSetFalse();
            for (int i = 0; i < go_CircleA.childCount; i++)
            {
                go_CircleA.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < go_CircleB.childCount; i++)
            {
                go_CircleB.GetChild(i).gameObject.SetActive(false);
            }
            // Hiding resets the path-difference state in the same way as switching off. Showing
            // again only restores go_ShowHide and the button label, and the rings stay hidden
            // until a length is chosen again.
            deltaRadius = 100;
        }
        else
        {
            doesShow = true;
            for (int i = 0; i < go_ShowHide.Length; i++)
            {
                go_ShowHide[i].SetActive(true);
            }
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Hide"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["button_Hide"];
        }
    }

    //流程
    private void StartStep1()
    {
        // Each StartStep method shows its step hint through TiShiCtrl and records the step.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step11"], Lab3D.languagesDic["step12"]);
        step = Step.step1;
    }

    private void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step21"], Lab3D.languagesDic["step22"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess("顺时针转动【旋钮】", "");
        step = Step.step3;
    }

    private void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess("保持速度不变，转化成1米的波长", "");
        step = Step.step4;
    }

    private void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("改变发动速度", "");
        step = Step.step5;
    }
    #endregion

    #region 辅助线
    /// <summary>
    /// Editor tool. For the path difference in deltaRadiusLine, it finds where the circle of radius
    /// p around A meets the circle of radius p + delta around B, joins those points into a curve,
    /// and writes mirrored copies to four LineRenderers in world space.
    /// </summary>
    [ContextMenu("设置辅助线")]
    private void SetLineRenderer()
    {
        // Each row holds the delta, the first radius around A, the number of radii and the number
        // of mirrored extra points. The extra count must stay below the number of radii, because
        // the mirrored part reads circlePos[1] to circlePos[extra].
        int[,] para = new int[,]
        {
            {2,5,76,15},
            {4,4,80,16},
            {6,3,88,18},
            {8,2,69,22},
            {10,1,54,33}
        };

        Vector3 centerA = new Vector3(posA.x, 0, posA.y);
        Vector3 centerB = new Vector3(posB.x, 0, posB.y);
        float minDeg = 0;
        float maxDeg = 0;
        float deg = 0;
        Vector3 point = Vector3.zero;
        float distanceB = 0;

        for (int i = 0; i < 5; i++)
        {
            if (para[i, 0] != (int)deltaRadiusLine) continue;

            Vector3[] circlePos = new Vector3[para[i, 2]];
            Vector3[] linePos = new Vector3[para[i, 2] + para[i, 3]];
            Vector3[] linePosOutside = new Vector3[2 * para[i, 2] - 1];

            //二分查找A圆与B圆的交点
            for (int p = para[i, 1]; p <= para[i, 1] + para[i, 2] - 1; p++)
            {
                float radiusA = p;
                float radiusB = radiusA + deltaRadiusLine;
                minDeg = 0;
                maxDeg = 180;
                // Bisection over 0° to 180° on circle A. It relies on the distance to B rising
                // with the angle, which holds when B lies along +x from A. It stops when the
                // interval is under 0.001°, which takes 18 halvings.
                while (maxDeg - minDeg >= 0.001f)
                {
                    deg = (maxDeg + minDeg) * 0.5f;
                    point = centerA + radiusA * new Vector3(Mathf.Cos(deg * Mathf.Deg2Rad), 0, Mathf.Sin(deg * Mathf.Deg2Rad));
                    distanceB = Vector3.Distance(point, centerB);
                    if (distanceB >= radiusB)
                    {
                        maxDeg = deg;
                    }
                    else
                    {
                        minDeg = deg;
                    }
                }

                deg = (minDeg + maxDeg) * 0.5f;
                // After the search, a fixed angle offset is added: 3° for delta 10 and 1° for
                // delta 8.
                if (para[i, 0] == 10)
                {
                    deg += 3;
                }
                else if (para[i, 0] == 8)
                {
                    deg++;
                }

                point = centerA + radiusA * new Vector3(Mathf.Cos(deg * Mathf.Deg2Rad), 0, Mathf.Sin(deg * Mathf.Deg2Rad));
                // Placed at y 2 in the mesh's local grid space and converted to world space.
                circlePos[p - para[i, 1]] = go_Mesh.transform.TransformPoint(new Vector3(point.x, 2, point.z));
            }

            //内侧线
            for (int q = 0; q < linePos.Length; q++)
            {
                // The inner line is circlePos in reverse, followed by a mirrored continuation that
                // skips circlePos[0]; z becomes -0.36 - z, a mirror across world z = -0.18.
                // Example with 4 radii and 2 extra: c3 c2 c1 c0 m(c1) m(c2).
                if (q < circlePos.Length)
                {
                    linePos[q] = circlePos[circlePos.Length - 1 - q];
                }
                else
                {
                    linePos[q] = circlePos[q + 1 - circlePos.Length];
                    linePos[q].z = -0.36f - linePos[q].z;
                }
            }

            lr_Left.SetVertexCount(linePos.Length);
            lr_Left.SetPositions(linePos);

            for (int q = 0; q < linePos.Length; q++)
            {
                // Negating x mirrors the line across world x = 0 for the right side.
                linePos[q].x = -linePos[q].x;
            }

            lr_Right.SetVertexCount(linePos.Length);
            lr_Right.SetPositions(linePos);

            //外侧线
            for (int q = 0; q < linePosOutside.Length; q++)
            {
                if (q < circlePos.Length)
                {
                    linePosOutside[q] = circlePos[circlePos.Length - 1 - q];
                    linePosOutside[q].y = -8.5f;
                }
                else
                {
                    // The outer line has 2 * count - 1 points. The second half mirrors the first
                    // half already filled, so q = count reads index count - 2, and the result is
                    // symmetric about the middle point.
                    linePosOutside[q] = linePosOutside[linePosOutside.Length - 1 - q];
                    linePosOutside[q].y = -8.5f;
                    linePosOutside[q].z = -0.36f - linePosOutside[q].z;
                }
            }

            lr_Left_Outside.SetVertexCount(linePosOutside.Length);
            lr_Left_Outside.SetPositions(linePosOutside);

            for (int q = 0; q < linePosOutside.Length; q++)
            {
                linePosOutside[q].x = -linePosOutside[q].x;
            }

            lr_Right_Outside.SetVertexCount(linePosOutside.Length);
            lr_Right_Outside.SetPositions(linePosOutside);
            // Only the first matching row is drawn; if no row matches, nothing changes.
            break;
        }
    }

    /// <summary>
    /// 画双曲线
    /// </summary>
    [ContextMenu("画双曲线")]
    private void SetLineRenderer_New()
    {
        // Draws both branches of the hyperbola |dA - dB| = deltaRadiusLine, with a = delta / 2, c
        // = half the gap between the sources and b² = c² - a². The centre is fixed at (50, 20) at
        // height 2, and the points are passed on as computed, without TransformPoint.
        Vector3[] pos = new Vector3[segment_SQ + 1];
        float halfDelta = deltaRadiusLine / 2;
        float halfFocus = (posB.x - posA.x) / 2f;
        float aa = halfDelta * halfDelta;
        // deltaRadiusLine must be smaller than posB.x - posA.x so that bb stays positive.
        float bb = halfFocus * halfFocus - aa;
        float ratio = aa / bb;

        // Where the z range ends depends on the delta: 53 for 10, 75.72 for 8 and 100 otherwise.
        if (deltaRadiusLine == 10)
        {
            maxY_SQ = 53;
        }
        else if (deltaRadiusLine == 8)
        {
            maxY_SQ = 75.72f;
        }
        else
        {
            maxY_SQ = 100;
        }

        float deltaYSQ = (maxY_SQ - minY_SQ) / segment_SQ;
        for (int i = 0; i < pos.Length; i++)
        {
            pos[i].y = 2;
            pos[i].z = minY_SQ + i * deltaYSQ;
            // x = 50 + sqrt(a² + (a² / b²)(z - 20)²). Example: a gap of 20 and delta 8 give a = 4,
            // c = 10 and b² = 84, so z = 20 gives 54 and z = 30 gives about 55.92.
            pos[i].x = Mathf.Sqrt(aa + ratio * (pos[i].z - 20) * (pos[i].z - 20)) + 50;
        }

        lr_Right.SetVertexCount(pos.Length);
        lr_Right.SetPositions(pos);

        for (int i = 0; i < pos.Length; i++)
        {
            // Mirrors the points across x = 50 to get the left branch.
            pos[i].x = 100 - pos[i].x;
        }

        lr_Left.SetVertexCount(pos.Length);
        lr_Left.SetPositions(pos);
    }

    [ContextMenu("LineRenderer_Circle")]
    public void DrawLineRenderer_Circle()
    {
        Vector3[] pos;
        Vector3 circlePosOne;
        float deg;

        pos = new Vector3[segment_Circle + 1];
        circlePosOne = Vector3.zero;

        // Draws segment_Circle + 1 points, the last at 360° so the loop closes; 4 gives points at
        // 0°, 90°, 180°, 270° and 360°. The radius is radius_Circle, and Animation_Circle scales
        // it.
        deg = 360f / segment_Circle;

        for (int i = 0; i < pos.Length; i++)
        {
            circlePosOne.x = radius_Circle * Mathf.Cos(i * deg * Mathf.Deg2Rad);
            circlePosOne.z = radius_Circle * Mathf.Sin(i * deg * Mathf.Deg2Rad);
            pos[i] = circlePosOne;
        }
        lr_CircleL.SetVertexCount(pos.Length);
        lr_CircleL.SetPositions(pos);
        lr_CircleR.SetVertexCount(pos.Length);
        lr_CircleR.SetPositions(pos);
    }
    #endregion

    #region 杂项
    /// <summary>
    /// Reloads this scene by name, which runs Start again on a new instance and reassigns instance.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_085");
    }
    #endregion

    #region 离开
    public void OnApplicationQuit()
    {
    }
    #endregion

    private static void TiShiOne()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["title_delta100"], 120);
    }

    /// <summary>
    /// The hint methods format the path difference in wavelengths, delta / length_Wave; TiShiFour
    /// and TiShiFive negate delta so the number shown is positive. Example: delta 6 with length 4
    /// shows 1.5.
    /// </summary>
    private void TiShiTwo(float delta)
    {
        TiShiCtrl.instance.TiShiMess(String.Format(Lab3D.languagesDic["titleNaNuan"], delta / length_Wave), 120);
    }

    private void TiShiThree(float delta)
    {
        TiShiCtrl.instance.TiShiMess(String.Format(Lab3D.languagesDic["titlePingjun"], delta / length_Wave), 120);
    }

    private void TiShiFour(float delta)
    {
        TiShiCtrl.instance.TiShiMess(String.Format(Lab3D.languagesDic["titleNuanNan"], -delta / length_Wave), 120);
    }

    private void TiShiFive(float delta)
    {
        TiShiCtrl.instance.TiShiMess(String.Format(Lab3D.languagesDic["titlePingman"], -delta / length_Wave), 120);
    }
}
