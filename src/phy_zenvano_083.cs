/*
 * Simulates wave fronts spreading over a grid mesh from a source, and their spread past either an
 * opening between two boards (Line mode) or a single block (Point mode). Each frame, Update reads
 * the switch and the knob, spawns a Wave on each turn of a spinning part, lets Update_Obs mark
 * wave slices that reach the block, advances and retires waves, and rebuilds the indexA
 * radius-to-wave map. It then recomputes vertex heights and redraws the mesh. The lookup tables,
 * indexA and obsA are built over several frames by Loading, and most per-frame work waits for
 * done_Loading. Sliders, drag handles and the knob all go through SetKaiGuan, SetXiaFeng,
 * SetZhangAiWu and SetWave, which keep desktop and VR widgets in sync and move a seven-step guided
 * sequence forward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_083 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 lastPos;
    /// <summary>
    /// How far the knob handle tr_XuanNiu moved since the previous frame, measured against lastPos;
    /// Update_XuanNiu turns it into degrees.
    /// </summary>
    Vector3 offsetPos;
    /// <summary>
    /// Position go_XuanNiu had in Start; tr_XuanNiu is put back there when a knob drag ends.
    /// </summary>
    Vector3 startPos_XuanNiu;
    Vector3 targetPos;
    /// <summary>
    /// Flat grid of (segment.x + 1) * (segment.y + 1) vertices stored row by row with v outer, so
    /// vertex (u, v) sits at v * (segment.x + 1) + u; after CreateMesh only the y values change.
    /// </summary>
    Vector3[] vertexes;
    public static phy_zenvano_083 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private bool isVR;
    /// <summary>
    /// Current guided step; it defaults to step1 and changes only through the StartStep methods.
    /// </summary>
    private Step step;
    /// <summary>
    /// Set once a setter has scheduled the next step with Invoke, so further slider moves during
    /// the 5 s wait schedule no second call; every StartStep method clears it.
    /// </summary>
    private bool isRunning_Step;

    /// <summary>
    /// Serializable int pair for grid cells and counts, so they can be set in the inspector.
    /// </summary>
    [System.Serializable]
    public struct int2
    {
        public int x;
        public int y;
    }
    [Header("GameObject")]
    public GameObject go_KaiGuan;
    public GameObject go_XuanNiu;
    public GameObject[] go_Capsule_Line;
    public GameObject go_Ball_Point;
    public GameObject tr_KaiGuan;
    public GameObject tr_XuanNiu;
    /// <summary>
    /// True while a press on the switch is held, so the switch toggles once per press rather than
    /// once per frame.
    /// </summary>
    private bool isMoving_KaiGuan;
    private bool isMoving_XuanNiu;
    public Transform go_RotateUpDown;
    public Transform go_RotateCircle;
    /// <summary>
    /// Degrees of knob turn per world unit of handle movement; Start sets 1800, so a 0.01 move
    /// turns 18 degrees.
    /// </summary>
    public float offset2Deg;
    public Transform go_Lights;
    /// <summary>
    /// Spin rate of go_RotateCircle in degrees per second, 360 * value_PinLv; one wave is made per
    /// turn.
    /// </summary>
    private float speed_Rotate;
    /// <summary>
    /// Re-armed while the spin angle is below 60 and used up when a wave is made, which gives one
    /// wave per turn.
    /// </summary>
    private bool doesCreate;

    [Header("Mesh水波")]
    public GameObject go_Mesh;
    private Mesh mesh;
    public Material mat_Mesh;
    /// <summary>
    /// Mesh extent in local units; each cell measures size / segment. Grid offsets from the source
    /// and obstruction must stay within the 80-cell Distance and Angle tables.
    /// </summary>
    public int2 size;
    public int2 segment;
    private int[] triangles;
    private float deltaLength;
    private float deltaHeight;

    [Header("Wave")]
    public int2 posCenter;
    /// <summary>
    /// In Line mode, vertices left of posA.x take circular distance from posA, vertices right of
    /// posB.x take it from posB, and those between take the straight row distance. This gives
    /// fronts with rounded ends.
    /// </summary>
    public int2 posA;
    public int2 posB;
    public int2 posA2;
    public int2 posB2;
    /// <summary>
    /// Wavelength, which is the width of each wave band; SetWave keeps it between 4 and 6.
    /// </summary>
    public float length_Wave;
    public float height_Wave;
    /// <summary>
    /// Grid cells per second that every front advances. SetWave divides it by length_Wave to get
    /// value_PinLv, so fronts come out one wavelength apart.
    /// </summary>
    public float speed_Wave;
    public float value_PinLv;
    /// <summary>
    /// Live waves, oldest first. Each Wave.index equals its list position, which
    /// Update_RefreshWaves restores after a removal; indexA stores these indexes.
    /// </summary>
    public List<Wave> wavesA;
    /// <summary>
    /// Radius-to-wave map in 0.1-cell steps: indexA[i] is the index of the first wave whose band
    /// holds radius i * 0.1, or -1 if none does; the 1420 slots reach radius 141.9.
    /// </summary>
    private sbyte[] indexA;

    [Header("Object阻碍")]
    public int2 posObsCenter;
    /// <summary>
    /// Built in Loading at distance 20 over degrees 30 to 150; SetZhangAiWu sets which of those
    /// degrees are currently covered.
    /// </summary>
    public Obstruction obsA;
    public Obstruction obsB;

    [Header("Obs狭缝")]
    public float dis_XiaFeng;
    public GameObject go_DangBan1;
    public GameObject go_DangBan2;

    [Header("Obs障碍物")]
    public float dis_ZhangAiWu;
    private float dis_ZhangAi_Center;
    public GameObject go_ZhangAiWu;
    /// <summary>
    /// Lookup tables filled by Loading. Init is called on these fields directly, so the arrays are
    /// stored in the fields themselves.
    /// </summary>
    private Distance distance;
    private Sin sin;
    private Angle angle;

    [Header("Show_Hide显示隐藏")]
    public GameObject[] go_ShowHide;
    private bool doesShow;

    [Header("UI")]
    public Slider slider_KaiGuan;
    public Slider slider_KaiGuanVR;
    public Slider slider_JianJu;
    public Slider slider_JianJuVR;
    public Slider slider_Wave;
    public Slider slider_WaveVR;
    public Button button_ShiYan;
    public Button button_ShiYanVR;
    public Button button_ShowHide;
    public Button button_ShowHideVR;
    public Transform panel_Info;
    public Transform panel_InfoVR;
    /// <summary>
    /// Raised while code writes slider values. The UI_ handlers return at once while it is set, so
    /// values written by code are not handled again as user input.
    /// </summary>
    private bool isChangingUI;

    [Header("State")]
    public MachineType state_Machine;
    public ObsState state_Obs;
    /// <summary>
    /// False until Loading has built every table; CalculateVertexes, Update_Obs and UI_ChangeShiYan
    /// do nothing before then.
    /// </summary>
    public bool done_Loading;
    public bool isOn_KaiGuan;
    public Transform leftDir;
    public Transform rightDir;

    /// <summary>
    /// Line shows the go_Capsule_Line objects and both boards; Point shows go_Ball_Point and
    /// go_ZhangAiWu.
    /// </summary>
    public enum MachineType
    {
        Point,
        Line
    }
    public enum ObsState
    {
        XiaFeng,
        ZhangAiWu
    }
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
        step7
    }

    /// <summary>
    /// Scratch values shared by the per-frame methods. CalculateHeightByDistance overwrites
    /// index_Wave and k, so a caller must not rely on their earlier values after calling it.
    /// </summary>
    private float deg_Circle;
    private float deg_UpDown;
    private int2 deltaPos;
    private float dis;
    private int index_Wave;
    private int deg;
    private int deg_Wave;
    private int index_WavePoint;
    private float k;
    public Transform lineCp;
    public Transform lineFollow;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restartText,vrrestartText;
    public Text kaiGuanSliderText, vrkaiGuanSliderText;
    public Text boChangeTx,vrboChangeTx;
    public Text infoL1, infoL2, infoL3;
    public Text vrinfoL1, vrinfoL2, vrinfoL3;
    /// <summary>
    /// Writes the current Lab3D.languagesDic text into each desktop and VR label. The JianJu slider
    /// and ShiYan button get the Line-mode keys; Init_ZhangAiWu replaces these in Point mode.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["262"];
        vrrestartText.text = Lab3D.languagesDic["262"];
        kaiGuanSliderText.text = Lab3D.languagesDic["264"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["264"];
        boChangeTx.text = Lab3D.languagesDic["265"];
        vrboChangeTx.text = Lab3D.languagesDic["265"];
        infoL1.text = Lab3D.languagesDic["269"];
        infoL2.text = Lab3D.languagesDic["270"];
        infoL3.text = Lab3D.languagesDic["273"];
        vrinfoL1.text = Lab3D.languagesDic["269"];
        vrinfoL2.text = Lab3D.languagesDic["270"];
        vrinfoL3.text = Lab3D.languagesDic["273"];
        button_ShiYan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["274"];
        button_ShiYanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["274"];
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227216"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227216"];
        slider_JianJu.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["265"];
        slider_JianJuVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["265"];
    }

    /// <summary>
    /// Order matters here. The Init method runs before Loading starts, and StartCoroutine runs
    /// Loading up to its first yield at once, so CreateMesh has built the mesh before the first
    /// Update. StartStep1 then shows the first message.
    /// </summary>
    void Start()
    {
        ChangeLanguage();

        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Button_again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.78f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0f);
        Lab3D.currentSceneName = "phy_zenvano_083";
        Lab3D.currentSceneTitleName = "275";
        Lab3D.currentSceneNotesName = "276";
        Lab3D.titleNamePY = "301";

        isMoving_KaiGuan = false;
        isMoving_XuanNiu = false;

        isOn_KaiGuan = false;

        go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);
        go_XuanNiu.transform.localEulerAngles = new Vector3(0, 0, 0);
        startPos_XuanNiu = go_XuanNiu.transform.position;

        offset2Deg = 1800;

        // These values last only moments: Init_ShiYan calls SetWave(0.5f), which sets length_Wave
        // to 5 and value_PinLv to speed_Wave / 5.
        length_Wave = 4;
        value_PinLv = 5;
        speed_Rotate = 360 * value_PinLv;

        doesCreate = true;

        mesh = go_Mesh.GetComponent<MeshFilter>().mesh;

        doesShow = true;
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227216"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227216"];

        for (int i = 0; i < go_ShowHide.Length; i++)
            go_ShowHide[i].SetActive(true);

        isVR = CameraMain_S.IsChange;

        // The inspector value of state_Machine picks the first experiment; Point is the enum
        // default.
        if (state_Machine == MachineType.Line)
        {
            Init_XiaFeng();
        }
        else if (state_Machine == MachineType.Point)
        {
            Init_ZhangAiWu();
        }

        done_Loading = false;
        StartCoroutine(Loading());

        StartStep1();
        isRunning_Step = false;
    }
    // Update is called once per frame
    void Update()
    {
        // While VR is on, isVR and the VR canvas raycaster follow CameraMain_S.IsChange.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                isVR = true;
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                isVR = false;
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        // Order matters: input first, then wave creation, block marks, wave advance with the
        // indexA rebuild, and finally the heights. Update_Obs therefore reads the indexA built in
        // the previous frame, while the heights read this frame's.
        Update_KaiGuan();

        Update_XuanNiu();

        Update_CreateWave();

        Update_Obs();

        Update_RefreshWaves();

        Update_RefreshMesh();

        UpdateZhangAiWuDir();
    }

    /// <summary>
    /// Builds one table per frame, yielding to the end of the frame in between, and sets
    /// done_Loading only once all of them exist. Distance and Angle cover offsets up to 80 cells,
    /// and Sin splits one period into 100 steps.
    /// </summary>
    private IEnumerator Loading()
    {
        CreateMesh();
        yield return new WaitForEndOfFrame();

        distance.Init(80);
        yield return new WaitForEndOfFrame();

        sin.Init(100);
        yield return new WaitForEndOfFrame();

        angle.Init(80);
        yield return new WaitForEndOfFrame();

        // One slot per 0.1 of radius, all starting empty (-1).
        indexA = new sbyte[1420];
        for (int i = 0; i < indexA.Length; i++)
            indexA[i] = -1;
        yield return new WaitForEndOfFrame();

        // The window 83 to 97 stays in effect until the next SetZhangAiWu call.
        obsA = new Obstruction(20, 30, 150);
        obsA.SetCurDeg(83, 97);
        yield return new WaitForEndOfFrame();

        this.done_Loading = true;
    }

    /// <summary>
    /// Switches to Line mode. It shows both boards and the line source, hides the block, sets the
    /// opening to its widest (value 1, width 10), lights all three lights, and resets the switch
    /// and wave through Init_ShiYan.
    /// </summary>
    void Init_XiaFeng()
    {
        state_Machine = MachineType.Line;
        state_Obs = ObsState.XiaFeng;
        go_DangBan1.transform.parent.gameObject.SetActive(true);
        go_DangBan2.transform.parent.gameObject.SetActive(true);
        go_ZhangAiWu.SetActive(false);
        SetXiaFeng(1);

        for (int i = 0; i < go_Capsule_Line.Length; i++)
            go_Capsule_Line[i].SetActive(true);
        go_Ball_Point.SetActive(false);

        go_Lights.GetChild(0).gameObject.SetActive(true);
        go_Lights.GetChild(1).gameObject.SetActive(true);
        go_Lights.GetChild(2).gameObject.SetActive(true);

        slider_JianJu.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["265"];
        slider_JianJuVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["265"];
        button_ShiYan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["274"];
        button_ShiYanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["274"];
        Init_ShiYan();
    }
    /// <summary>
    /// Switches to Point mode with the block at mid size (value 0.5, size 6) and only the first
    /// light on. state_Machine is set first, so the SetPanel_BiLi calls inside the setters already
    /// use the Point branch.
    /// </summary>
    void Init_ZhangAiWu()
    {
        state_Machine = MachineType.Point;
        state_Obs = ObsState.ZhangAiWu;
        go_DangBan1.transform.parent.gameObject.SetActive(false);
        go_DangBan2.transform.parent.gameObject.SetActive(false);
        go_ZhangAiWu.SetActive(true);
        SetZhangAiWu(0.5f);

        for (int i = 0; i < go_Capsule_Line.Length; i++)
            go_Capsule_Line[i].SetActive(false);
        go_Ball_Point.SetActive(true);

        slider_JianJu.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["2703"];
        slider_JianJuVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["2703"];
        button_ShiYan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["279"];
        button_ShiYanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["279"];

        go_Lights.GetChild(0).gameObject.SetActive(true);
        go_Lights.GetChild(1).gameObject.SetActive(false);
        go_Lights.GetChild(2).gameObject.SetActive(false);
        Init_ShiYan();
    }
    /// <summary>
    /// Turns the switch off without going through SetKaiGuan, so no step moves. It puts the wave
    /// setting back at the middle (length 5) and returns both spinning parts to rest.
    /// </summary>
    void Init_ShiYan()
    {
        isOn_KaiGuan = false;

        isChangingUI = true;
        slider_KaiGuan.value = 0;
        slider_KaiGuanVR.value = 0;
        isChangingUI = false;

        go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);

        SetWave(0.5f);

        go_RotateUpDown.localEulerAngles = Vector3.zero;
        go_RotateCircle.localEulerAngles = new Vector3(0, 270, 0);
    }

    /// <summary>
    /// Toggles the switch on the first frame that Lab3D.mouseState is 1 while tr_KaiGuan is on
    /// layer 8. Once that stops, the flag clears, the layer goes back to 0 and ShowLine.UseObj is
    /// cleared.
    /// </summary>
    void Update_KaiGuan()
    {
        if (Lab3D.mouseState == 1 && tr_KaiGuan.layer == 8)
        {
            if (isMoving_KaiGuan == true)
                return;

            isMoving_KaiGuan = true;
            if (isOn_KaiGuan == true)
            {
                SetKaiGuan(0);
            }
            else
            {
                SetKaiGuan(1);
            }
        }
        else if (isMoving_KaiGuan == true)
        {
            isMoving_KaiGuan = false;
            tr_KaiGuan.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    private void Update_XuanNiu()
    {
        if (Lab3D.mouseState == 1 && tr_XuanNiu.layer == 8)
        {
            // The first frame of a drag only records the start point.
            if (isMoving_XuanNiu == false)
            {
                isMoving_XuanNiu = true;
                lastPos = tr_XuanNiu.transform.position;
                return;
            }

            offsetPos = tr_XuanNiu.transform.position - lastPos;

            // Moves shorter than 0.0001 units (squared length below 1e-8) are ignored.
            if (offsetPos.sqrMagnitude < 0.00000001f)
                return;

            Vector3 eulerAngles = go_XuanNiu.transform.localEulerAngles;

            float deg = eulerAngles.y;

            // localEulerAngles reports 0 to 360, so values of 180 and above are shifted to
            // -180..180 to match the -120..120 range SetWave writes.
            if (deg >= 180)
            {
                deg -= 360;
            }

            // Each quadrant adds the handle's x and y movement with its own signs; the exact -90,
            // 0 and 90 cases use only one axis. Example: at -30 degrees, a 0.005 move in x adds
            // 0.005 * 1800 = 9, giving -21.
            if (deg > -180 && deg < -90)
            {
                deg += (-offsetPos.x) * offset2Deg;
                deg += offsetPos.y * offset2Deg;
                // Each inner clamp stops a move on the quadrant edge, where the exact-value branch
                // takes over on the next frame. The outer bounds hold the knob within -120 to 120.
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
                deg += (-offsetPos.y) * offset2Deg;
                deg = Mathf.Clamp(deg, 0, 90);
            }
            else if (deg == 90)
            {
                deg += (-offsetPos.y) * offset2Deg;
            }
            else if (deg > 90 && deg < 180)
            {
                deg += (-offsetPos.x) * offset2Deg;
                deg += (-offsetPos.y) * offset2Deg;
                deg = Mathf.Clamp(deg, 89, 120);
            }

            // Maps -120..120 to 0..1, and SetWave writes the angle back as value * 240 - 120; -21
            // gives 0.4125 and a wavelength of 4.825.
            SetWave((deg + 120) / 240);

            lastPos = tr_XuanNiu.transform.position;
        }
        else if (isMoving_XuanNiu == true)
        {
            // On release, the layer and ShowLine.UseObj are reset and the handle returns to its
            // start point.
            isMoving_XuanNiu = false;
            tr_XuanNiu.layer = 0;
            ShowLine.UseObj = null;
            tr_XuanNiu.transform.position = startPos_XuanNiu;
        }
    }

    /// <summary>
    /// While the switch is on, this spins go_RotateCircle by speed_Rotate degrees per second and
    /// tilts go_RotateUpDown by up to 5 degrees with the sine of the spin angle.
    /// </summary>
    void Update_CreateWave()
    {
        if (isOn_KaiGuan == true)
        {
            deg_Circle = go_RotateCircle.localEulerAngles.z;
            deg_Circle += speed_Rotate * Time.deltaTime;

            if (deg_Circle >= 360)
            {
                deg_Circle -= 360;
            }

            go_RotateCircle.localEulerAngles = new Vector3(0, 270, deg_Circle);
            go_RotateUpDown.localEulerAngles = new Vector3(0, 0, 5 * Mathf.Sin(deg_Circle * Mathf.Deg2Rad));

            // One wave per turn: the first frame at or past 60 degrees makes a wave, and any frame
            // below 60 re-arms it. With speed_Wave 10 and length 5, speed_Rotate is 720, so two
            // waves a second come out 5 cells apart.
            if (deg_Circle >= 60)
            {
                if (doesCreate == true)
                {
                    doesCreate = false;

                    CreateWave();
                }
            }
            else
            {
                doesCreate = true;
            }
        }
    }
    /// <summary>
    /// Adds a front at radius 0 with the current wavelength and height. Its index is its list
    /// position, which fits the sbyte only while fewer than 128 waves are alive.
    /// </summary>
    void CreateWave()
    {
        Wave wave = new Wave();
        wave.Init(length_Wave, height_Wave);
        wave.index = (sbyte)wavesA.Count;
        wavesA.Add(wave);
    }

    /// <summary>
    /// In Point mode, this marks which phase slices of each wave have reached the block at each
    /// covered degree, so CalculateVertexes leaves them out of the direct wave.
    /// </summary>
    void Update_Obs()
    {
        if (done_Loading == true)
        {
            if (state_Machine != MachineType.Point)
                return;

            for (int i = obsA.minIndex; i <= obsA.maxIndex; ++i)
            {
                // obsA.dis[i] is the source-to-block distance along degree obsA.minDeg + i, and
                // indexA gives the wave covering it. At degree 90 the distance is 20, read from
                // indexA[200].
                dis = obsA.dis[i];
                index_Wave = indexA[Mathf.RoundToInt(dis * 10)];

                if (index_Wave == -1)
                    continue;

                deg = obsA.minDeg + i;
                // GetBiLi * 8, rounded, picks one of 9 phase slots. Marks are only ever set here
                // after Init, so a slice stays blocked for the wave's whole life.
                index_WavePoint = Mathf.RoundToInt(wavesA[index_Wave].GetBiLi(dis) * 8);
                wavesA[index_Wave].pos_ZuAi[deg, index_WavePoint] = 1;
            }
        }
    }

    void Update_RefreshWaves()
    {
        // Only the oldest wave can retire, at most one per frame, once its trailing edge reaches
        // radius 100. The remaining indexes drop by one so each index still equals its list
        // position.
        if (wavesA.Count > 0 && wavesA[0].DoesDisappear())
        {
            wavesA.RemoveAt(0);

            for (int i = 0; i < wavesA.Count; i++)
                wavesA[i].index--;
        }

        if (wavesA.Count <= 0)
            return;

        for (int i = wavesA.Count - 1; i >= 0; --i)
        {
            wavesA[i].pos += speed_Wave * Time.deltaTime;

            if (wavesA[i].doesPass == true)
                continue;

            // Passage latches through Pass_Obs. Line mode checks against the obstruction row;
            // Point mode checks against dis_ZhangAi_Center, for example about 20.88 for size 6.
            if (state_Machine == MachineType.Line)
            {
                if (wavesA[i].pos >= posObsCenter.y - posCenter.y)
                    wavesA[i].Pass_Obs(ObsState.XiaFeng, dis_XiaFeng);
            }
            else if (state_Machine == MachineType.Point)
            {
                if (wavesA[i].pos >= dis_ZhangAi_Center)
                    wavesA[i].Pass_Obs(ObsState.ZhangAiWu, dis_ZhangAiWu);
            }
        }

        // Rebuilt from scratch each frame: for each 0.1-cell radius, the first wave (oldest first)
        // whose band strictly contains it wins. The cost is 1420 times the wave count.
        for (int i = 0; i < indexA.Length; i++)
        {
            indexA[i] = -1;

            for (int j = 0; j < wavesA.Count; j++)
            {
                if (wavesA[j].DoesNear(i * 0.1f) != 0)
                    continue;

                indexA[i] = wavesA[j].index;
                break;
            }
        }
    }

    void Update_RefreshMesh()
    {
        CalculateVertexes();
        DrawMesh();
    }

    /// <summary>
    /// Sets each vertex height from the wave covering its distance to the source. Rows below 40
    /// take the free wave; rows from 40 on take either the direct wave or a wave fanned from the
    /// obstruction's edges. Nothing changes before loading ends or while no wave exists, so the
    /// previous heights stay.
    /// </summary>
    void CalculateVertexes()
    {
        if (done_Loading == false)
            return;

        if (wavesA.Count <= 0)
            return;

        int index = 0;

        if (state_Machine == MachineType.Line)
        {
            for (int v = 0; v <= segment.y; ++v)
            {
                for (int u = 0; u <= segment.x; ++u)
                {
                    vertexes[index].y = 0;

                    if (v < 40)
                    {
                        if (u < posA.x)
                        {
                            deltaPos.x = u - posA.x;
                            deltaPos.y = v - posA.y;
                            vertexes[index].y = CalculateHeightByDistance(distance.GetDistance(deltaPos.x, deltaPos.y));
                        }
                        else if (u <= posB.x)
                        {
                            vertexes[index].y = CalculateHeightByDistance(Mathf.Abs(v - posCenter.y));
                        }
                        else
                        {
                            deltaPos.x = u - posB.x;
                            deltaPos.y = v - posB.y;
                            vertexes[index].y = CalculateHeightByDistance(distance.GetDistance(deltaPos.x, deltaPos.y));
                        }

                        index++;
                        continue;
                    }

                    // Straight-through part: for a passed wave, a vertex within half of length_Obs
                    // of the obstruction's centre column keeps the plain row distance. Its height
                    // is scaled by 1 - 0.9 * deg_Obs / 90, so deg_Obs 0 keeps full height and 90
                    // keeps a tenth.
                    index_Wave = indexA[Mathf.RoundToInt(Mathf.Abs(v - posCenter.y) * 10)];

                    if (index_Wave != -1 && wavesA[index_Wave].doesPass && Mathf.Abs(u - posObsCenter.x) * 2 <= wavesA[index_Wave].length_Obs)
                    {
                        vertexes[index].y = CalculateHeightByDistance(Mathf.Abs(v - posCenter.y)) * (1 - 0.9f * wavesA[index_Wave].deg_Obs / 90);

                        index++;
                        continue;
                    }

                    // Otherwise the vertex may lie in the fan from the nearer opening edge. Waves
                    // pass in age order, so the passed ones lead the list, and the loop stops at
                    // the first wave that has not passed.
                    for (int j = 0; j < wavesA.Count; j++)
                    {
                        if (wavesA[j].doesPass == false)
                            break;

                        // Offsets are measured from the edge at half of length_Obs, folded so both
                        // sides use the right-hand case. A vertex counts only if its angle from
                        // that edge lies between 90 - deg_Obs and 90; its path length is the edge
                        // distance plus 20.
                        deltaPos.x = Mathf.Abs(u - posObsCenter.x) - Mathf.RoundToInt(wavesA[j].length_Obs * 0.5f);
                        deltaPos.y = v - posObsCenter.y;
                        deg = angle.GetDeg(deltaPos.x, deltaPos.y);

                        if (deg < 90 - wavesA[j].deg_Obs || deg > 90)
                            continue;

                        dis = distance.GetDistance(deltaPos.x, deltaPos.y) + 20;

                        if (wavesA[j].DoesNear(dis) != 0)
                            continue;

                        // The height comes from whichever wave indexA gives for that path length,
                        // which need not be wave j.
                        vertexes[index].y = CalculateHeightByDistance(dis) * (1 - 0.9f * wavesA[j].deg_Obs / 90);
                        break;
                    }

                    index++;
                }
            }
        }
        else if (state_Machine == MachineType.Point)
        {
            for (int v = 0; v <= segment.y; ++v)
            {
                for (int u = 0; u <= segment.x; ++u)
                {
                    vertexes[index].y = 0;

                    deltaPos.x = u - posCenter.x;
                    deltaPos.y = v - posCenter.y;

                    if (v < 40)
                    {
                        vertexes[index].y = CalculateHeightByDistance(distance.GetDistance(deltaPos.x, deltaPos.y));

                        index++;
                        continue;
                    }

                    // Beyond row 40, a vertex keeps the direct wave unless Update_Obs marked its
                    // degree and phase slot as blocked.
                    dis = distance.GetDistance(deltaPos.x, deltaPos.y);
                    index_Wave = indexA[Mathf.RoundToInt(dis * 10)];

                    if (index_Wave != -1)
                    {
                        k = wavesA[index_Wave].GetBiLi(dis);
                        index_WavePoint = Mathf.RoundToInt(k * 8);
                        deg = angle.GetDeg(deltaPos.x, deltaPos.y);

                        if (wavesA[index_Wave].pos_ZuAi[deg, index_WavePoint] == 0)
                        {
                            vertexes[index].y = wavesA[index_Wave].height * sin.GetSin(k);

                            index++;
                            continue;
                        }
                    }

                    for (int j = 0; j < wavesA.Count; j++)
                    {
                        if (wavesA[j].doesPass == false)
                            break;

                        // A blocked or uncovered vertex may lie in the fan from the block's nearer
                        // edge, at column 50 ∓ length_Obs / 2 on row 40. deg_Wave is that edge's
                        // direction seen from 20 rows back, and the vertex counts if its own angle
                        // from the edge is within deg_Obs of it.
                        if (u < posObsCenter.x)
                        {
                            deltaPos.x = u - Mathf.RoundToInt(50 - wavesA[j].length_Obs * 0.5f);
                            deltaPos.y = v - 40;
                            deg = angle.GetDeg(deltaPos.x, deltaPos.y);
                            deg_Wave = angle.GetDeg(Mathf.RoundToInt(-wavesA[j].length_Obs * 0.5f), 20);
                        }
                        else
                        {
                            deltaPos.x = u - Mathf.RoundToInt(50 + wavesA[j].length_Obs * 0.5f);
                            deltaPos.y = v - 40;
                            deg = angle.GetDeg(deltaPos.x, deltaPos.y);
                            deg_Wave = angle.GetDeg(Mathf.RoundToInt(wavesA[j].length_Obs * 0.5f), 20);
                        }

                        if (!(Mathf.Abs(deg - deg_Wave) < wavesA[j].deg_Obs))
                            continue;

                        // Path length is edge-to-vertex plus source-to-edge; for size 6, the
                        // second part is the table value for (3, 20), about 20.22.
                        dis = distance.GetDistance(deltaPos.x, deltaPos.y) + distance.GetDistance(Mathf.RoundToInt(wavesA[j].length_Obs * 0.5f), 20);

                        if (wavesA[j].DoesNear(dis) != 0)
                            continue;

                        vertexes[index].y = CalculateHeightByDistance(dis);
                        break;
                    }

                    index++;
                }
            }
        }
    }

    /// <summary>
    /// Looks up the wave covering dis_xy and returns height * sin(2π k), where k runs from 0 at the
    /// front to 1 at the trailing edge. Each wave is therefore one full period, and the result is 0
    /// outside every wave. Example: pos 30, length 5 and distance 28.75 give k 0.25, sample 25, and
    /// full height.
    /// </summary>
    float CalculateHeightByDistance(float dis_xy)
    {
        index_Wave = indexA[Mathf.RoundToInt(dis_xy * 10)];

        if (index_Wave == -1)
            return 0;

        k = wavesA[index_Wave].GetBiLi(dis_xy);
        return wavesA[index_Wave].height * sin.GetSin(k);
    }

    /// <summary>
    /// With mouseState 0, this parks the two handles beside the boards or the block. While
    /// mouseState is 1 and a handle is on layer 8, it turns that handle's x position back into a
    /// 0..1 setting; the left handle is checked first.
    /// </summary>
    public void UpdateZhangAiWuDir()
    {
        if (Lab3D.mouseState == 0)
        {
            if (state_Machine == MachineType.Line)
            {
                leftDir.position = go_DangBan2.transform.position + go_DangBan1.transform.localScale.z * 0.01f * Vector3.right * 3;
                rightDir.position = go_DangBan1.transform.position + go_DangBan2.transform.localScale.z * 0.01f * Vector3.left * 3;
            }
            else if (state_Machine == MachineType.Point)
            {
                leftDir.position = go_ZhangAiWu.transform.position + go_ZhangAiWu.transform.localScale.z * 0.007f * Vector3.left * 3;
                rightDir.position = go_ZhangAiWu.transform.position + go_ZhangAiWu.transform.localScale.z * 0.007f * Vector3.right * 3;
            }
            return;
        }

        if (Lab3D.mouseState != 1)
            return;

        if (leftDir.gameObject.layer == 8)
        {
            if (state_Machine == MachineType.Line)
            {
                // Inverse of the parking offset: offset / 0.03 gives the board scale a = 14 - 1.2
                // * value, so value = (14 - a) / 1.2. A handle 0.396 out gives a = 13.2 and value
                // 0.667, clamped to 0..1.
                float updateXiaFengBi = (14 - (leftDir.position.x - go_DangBan2.transform.position.x) / 3f / 0.01f) / 1.2f;

                if (updateXiaFengBi <= 0)
                    updateXiaFengBi = 0;
                else if (updateXiaFengBi >= 1)
                    updateXiaFengBi = 1;
                SetXiaFeng(updateXiaFengBi);
            }
            else if (state_Machine == MachineType.Point)
            {
                // Block scale is 0.6 + 1.2 * value, and the handle sits 0.021 units out per unit
                // of it. So a handle 0.0252 out gives scale 1.2 and value 0.5.
                float updateZhangAiBi = ((go_ZhangAiWu.transform.position.x - leftDir.position.x) / 0.021f - 0.6f) / 1.2f;

                if (updateZhangAiBi <= 0)
                    updateZhangAiBi = 0;
                else if (updateZhangAiBi >= 1)
                    updateZhangAiBi = 1;
                SetZhangAiWu(updateZhangAiBi);
            }
            return;
        }

        if (rightDir.gameObject.layer != 8)
            return;

        if (state_Machine == MachineType.Line)
        {
            // Same inverse for the right handle, measured from go_DangBan1.
            float updateXiaFengBi = (14 - (go_DangBan1.transform.position.x - rightDir.position.x) / 3f / 0.01f) / 1.2f;

            if (updateXiaFengBi <= 0)
                updateXiaFengBi = 0;
            else if (updateXiaFengBi >= 1)
                updateXiaFengBi = 1;
            SetXiaFeng(updateXiaFengBi);
        }
        else if (state_Machine == MachineType.Point)
        {
            float updateZhangAiBi = ((rightDir.position.x - go_ZhangAiWu.transform.position.x) / 0.021f - 0.6f) / 1.2f;

            if (updateZhangAiBi <= 0)
                updateZhangAiBi = 0;
            else if (updateZhangAiBi >= 1)
                updateZhangAiBi = 1;
            SetZhangAiWu(updateZhangAiBi);
        }
    }

    /// <summary>
    /// Lays out the flat grid in the XZ plane row by row and builds two triangles per cell. For
    /// cell (u, v), i is its corner on row v and j the matching corner on row v + 1. The diagonal
    /// flips across column 50 and row 20, so the four quadrants mirror around that point.
    /// </summary>
    void CreateMesh()
    {
        vertexes = new Vector3[(segment.x + 1) * (segment.y + 1)];
        deltaLength = (float)size.x / segment.x;
        deltaHeight = (float)size.y / segment.y;

        int index = 0;
        for (int v = 0; v <= segment.y; ++v)
        {
            for (int u = 0; u <= segment.x; ++u)
            {
                vertexes[index] = new Vector3(u * deltaLength, 0, v * deltaHeight);
                index++;
            }
        }

        triangles = new int[segment.x * segment.y * 6];

        int i, j, t = 0;
        int width = segment.x + 1;
        for (int v = 0; v < segment.y; ++v)
        {
            for (int u = 0; u < segment.x; ++u)
            {
                i = v * width + u;
                j = (v + 1) * width + u;

                if ((u < 50) == (v < 20))
                {
                    triangles[t + 0] = i;
                    triangles[t + 1] = j;
                    triangles[t + 2] = i + 1;

                    triangles[t + 3] = j;
                    triangles[t + 4] = j + 1;
                    triangles[t + 5] = i + 1;
                }
                else
                {
                    triangles[t + 0] = i;
                    triangles[t + 1] = j + 1;
                    triangles[t + 2] = i + 1;

                    triangles[t + 3] = i;
                    triangles[t + 4] = j;
                    triangles[t + 5] = j + 1;
                }

                t += 6;
            }
        }

        DrawMesh();
    }
    /// <summary>
    /// Clearing first means the new vertices are never checked against old triangle indices, and
    /// vertices are set before the triangles that refer to them. Normals and bounds are recomputed
    /// for the changed heights.
    /// </summary>
    void DrawMesh()
    {
        mesh.Clear();
        mesh.vertices = vertexes;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }
    /// <summary>
    /// Flattens every vertex and redraws; used when the experiment switches.
    /// </summary>
    void ResetMesh()
    {
        int index = 0;
        for (int i = 0; i <= segment.y; ++i)
            for (int j = 0; j <= segment.x; ++j)
            {
                vertexes[index].y = 0;
                index++;
            }

        DrawMesh();
    }

    /// <summary>
    /// The slider value is cast to int, so only 1 and above turns the switch on.
    /// </summary>
    public void UI_KaiGuan()
    {
        if (isChangingUI == true)
            return;

        SetKaiGuan((int)slider_KaiGuan.value);
    }
    public void UI_KaiGuanVR()
    {
        if (isChangingUI == true)
            return;

        SetKaiGuan((int)slider_KaiGuanVR.value);
    }

    /// <summary>
    /// Sets the switch state, its model angle (-15 off, 15 on) and both sliders. Turning it on
    /// moves step1 to step2 and step5 to step6; turning it off changes no step.
    /// </summary>
    void SetKaiGuan(int value)
    {
        if (value <= 0)
        {
            isOn_KaiGuan = false;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);

            isChangingUI = true;
            slider_KaiGuan.value = 0;
            slider_KaiGuanVR.value = 0;
            isChangingUI = false;
            return;
        }

        isOn_KaiGuan = true;
        go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, 15);

        if (step == Step.step1)
            StartStep2();

        isChangingUI = true;
        slider_KaiGuan.value = 1;
        slider_KaiGuanVR.value = 1;
        isChangingUI = false;

        if (step == Step.step5)
            StartStep6();
    }

    /// <summary>
    /// Sends the slider to whichever setter fits the current mode.
    /// </summary>
    public void UI_ChangeJianJu()
    {
        if (isChangingUI == true)
            return;

        if (state_Machine == MachineType.Line)
        {
            SetXiaFeng(slider_JianJu.value);
        }
        else if (state_Machine == MachineType.Point)
        {
            SetZhangAiWu(slider_JianJu.value);
        }
    }
    public void UI_ChangeJianJuVR()
    {
        if (isChangingUI == true)
            return;

        if (state_Machine == MachineType.Line)
        {
            SetXiaFeng(slider_JianJuVR.value);
        }
        else if (state_Machine == MachineType.Point)
        {
            SetZhangAiWu(slider_JianJuVR.value);
        }
    }


    /// <summary>
    /// Maps value 0..1 to an opening of 2 to 10 mm and a board z scale from 14 down to 12.8; value
    /// 0.5 gives 6 mm and scale 13.4. It then syncs both sliders, shows the width and refreshes the
    /// ratio line.
    /// </summary>
    void SetXiaFeng(float value)
    {
        dis_XiaFeng = 2 + value * 8f;

        float a = 14 - 1.2f * (value);

        go_DangBan1.transform.localScale = new Vector3(1, 1, a);

        go_DangBan2.transform.localScale = new Vector3(1, 1, a);

        isChangingUI = true;
        slider_JianJu.value = value;
        slider_JianJuVR.value = value;
        isChangingUI = false;

        string str = string.Format(Lab3D.languagesDic["265"] + "：{0:f1}mm", dis_XiaFeng);

        panel_Info.GetChild(1).GetComponent<Text>().text = str;
        panel_InfoVR.GetChild(1).GetComponent<Text>().text = str;

        SetPanel_BiLi();

        if (step != Step.step2)
            return;

        if (isRunning_Step)
            return;

        // In step 2 the first width change schedules, after 5 s, the move on to step 3.
        Invoke("StartStep3", 5f);
        isRunning_Step = true;
    }
    /// <summary>
    /// Maps value 0..1 to a block size of 3 to 9 mm and a z scale of size / 5. It sets obsA's
    /// window to 90 ± floor(atan(size / 2 / 20)) degrees. Value 0.5 gives size 6, scale 1.2 and
    /// degrees 82 to 98, with dis_ZhangAi_Center = sqrt(36 + 400) ≈ 20.88. Size 9 gives 78 to 102,
    /// inside obsA's 30 to 150.
    /// </summary>
    void SetZhangAiWu(float value)
    {
        dis_ZhangAiWu = 3 + value * 6f;
        dis_ZhangAi_Center = Mathf.Sqrt(dis_ZhangAiWu * dis_ZhangAiWu + 400);

        float k = dis_ZhangAiWu / 5;
        go_ZhangAiWu.transform.localScale = new Vector3(1, 1, k);

        int deg = Mathf.FloorToInt(Mathf.Atan2(dis_ZhangAiWu * 0.5f, 20) * Mathf.Rad2Deg);

        obsA.SetCurDeg(90 - deg, 90 + deg);

        isChangingUI = true;
        slider_JianJu.value = value;
        slider_JianJuVR.value = value;
        isChangingUI = false;

        string str = string.Format(Lab3D.languagesDic["2703"] + "：{0:f1}mm", dis_ZhangAiWu);

        panel_Info.GetChild(1).GetComponent<Text>().text = str;
        panel_InfoVR.GetChild(1).GetComponent<Text>().text = str;

        SetPanel_BiLi();

        // In step 6, the first change schedules step 7 after 5 s; isRunning_Step stops repeats.
        if (step != Step.step6)
            return;

        if (isRunning_Step == true)
            return;

        Invoke("StartStep7", 5f);
        isRunning_Step = true;
    }

    public void UI_ChangeWave()
    {
        if (isChangingUI == true)
            return;

        SetWave(slider_Wave.value);
    }
    public void UI_ChangeWaveVR()
    {
        if (isChangingUI == true)
            return;

        SetWave(slider_WaveVR.value);
    }

    /// <summary>
    /// Maps value 0..1 to a wavelength of 4 to 6 mm. The spin rate is set so fronts still travel at
    /// speed_Wave: frequency = speed_Wave / length_Wave. The knob is turned to value * 240 - 120
    /// degrees, the angle Update_XuanNiu reads back.
    /// </summary>
    void SetWave(float value)
    {
        length_Wave = 4 + value * 2;

        value_PinLv = speed_Wave / length_Wave;

        speed_Rotate = 360 * value_PinLv;

        go_XuanNiu.transform.localEulerAngles = new Vector3(0, value * 240 - 120, 0);

        isChangingUI = true;
        slider_Wave.value = value;
        slider_WaveVR.value = value;
        isChangingUI = false;

        string str = string.Format(Lab3D.languagesDic["269"] + "：{0:f1}mm", length_Wave);
        panel_Info.GetChild(0).GetComponent<Text>().text = str;
        panel_InfoVR.GetChild(0).GetComponent<Text>().text = str;

        SetPanel_BiLi();

        // In step 3, the first change schedules UI_ChangeShiYan after 5 s, which switches the
        // experiment.
        if (step != Step.step3)
            return;

        if (isRunning_Step == true)
            return;

        Invoke("UI_ChangeShiYan", 5f);
        isRunning_Step = true;
    }


    /// <summary>
    /// Swaps between Line and Point mode once loading is done. The Init method resets the switch
    /// and settings, and the waves, radius map and mesh heights are cleared so no front from the
    /// old mode remains. Going to Point starts step 5; going back to Line restarts at step 1.
    /// </summary>
    public void UI_ChangeShiYan()
    {
        if (done_Loading == false)
            return;

        if (state_Machine == MachineType.Line)
        {
            Init_ZhangAiWu();
            base.StopAllCoroutines();
            StartStep5();
        }
        else if (state_Machine == MachineType.Point)
        {
            Init_XiaFeng();
            base.StopAllCoroutines();
            StartStep1();
        }

        wavesA.Clear();

        for (int i = 0; i < indexA.Length; i++)
            indexA[i] = -1;

        ResetMesh();

        if (step == Step.step4)
            StartStep5();
    }

    /// <summary>
    /// Flips the visibility of every go_ShowHide object and sets both buttons' label to match the
    /// new state.
    /// </summary>
    public void UI_ShowHide()
    {
        if (doesShow == false)
        {
            doesShow = true;
            for (int i = 0; i < go_ShowHide.Length; i++)
                go_ShowHide[i].SetActive(true);

            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227216"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227216"];
        }
        else
        {
            doesShow = false;
            for (int i = 0; i < go_ShowHide.Length; i++)
                go_ShowHide[i].SetActive(false);

            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227215"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["227215"];
        }
    }

    /// <summary>
    /// Shows the wavelength divided by the opening width (Line) or the block size (Point) to one
    /// decimal, the same ratio Pass_Obs uses for the spread angle; length 5 with width 6 shows 0.8.
    /// </summary>
    void SetPanel_BiLi()
    {
        if (state_Machine == MachineType.Line)
        {
            string str = string.Format(Lab3D.languagesDic["273"] + "=" + "{0:f1}", length_Wave / dis_XiaFeng);
            panel_Info.GetChild(2).GetComponent<Text>().text = str;
            panel_InfoVR.GetChild(2).GetComponent<Text>().text = str;
            return;
        }
        if (state_Machine == MachineType.Point)
        {
            string str = string.Format(Lab3D.languagesDic["2701"] + "=" + "{0:f1}", length_Wave / dis_ZhangAiWu);

            panel_Info.GetChild(2).GetComponent<Text>().text = str;
            panel_InfoVR.GetChild(2).GetComponent<Text>().text = str;
            return;
        }
    }

    /// <summary>
    /// Each StartStep method shows its step's message through TiShiCtrl, records the step and
    /// clears isRunning_Step, so the next setter may schedule the following step.
    /// </summary>
    private void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["302"], Lab3D.languagesDic["310"]);
        step = Step.step1;
        isRunning_Step = false;
    }
    private void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["305"], Lab3D.languagesDic["311"]);
        step = Step.step2;
        isRunning_Step = false;
    }
    private void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["306"], Lab3D.languagesDic["312"]);
        step = Step.step3;
        isRunning_Step = false;
    }
    private void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["307"], Lab3D.languagesDic["313"]);
        step = Step.step4;
        isRunning_Step = false;
    }
    private void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["302"], Lab3D.languagesDic["314"]);
        step = Step.step5;
        isRunning_Step = false;
    }


    private void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["305"], Lab3D.languagesDic["315"]);
        step = Step.step6;
        isRunning_Step = false;
    }

    private void StartStep7()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["306"], Lab3D.languagesDic["316"]);
        step = Step.step7;
        isRunning_Step = false;
    }

    /// <summary>
    /// Reloading the scene runs Start again and rebuilds every table and wave list.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_083");
    }



    public void OnApplicationQuit()
    {
    }

    public void UI_Test()
    {

    }

    /// <summary>
    /// One expanding wave whose band runs from radius pos - length (trailing edge) to pos (front).
    /// Once the front passes the obstruction, length_Obs and deg_Obs hold the obstruction length
    /// and the angle the wave spreads past it.
    /// </summary>
    [System.Serializable]
    public class Wave
    {
        public float length;
        public float height;

        /// <summary>
        /// Radius of the front in grid cells, grown each frame by Update_RefreshWaves.
        /// </summary>
        public float pos;
        public sbyte index;
        /// <summary>
        /// 360 degrees by 9 phase slots (phase * 8, rounded); 1 marks a slice stopped by the block.
        /// </summary>
        public byte[,] pos_ZuAi;

        /// <summary>
        /// Reciprocal of length, kept so GetBiLi multiplies instead of divides.
        /// </summary>
        private float k_Length;

        public ObsState state_Obs;
        public bool doesPass;
        public float length_Obs;
        public float deg_Obs;

        public Wave()
        {
        }

        public void Init(float length, float height)
        {
            this.length = length;
            this.height = height;
            pos = 0;
            k_Length = 1 / length;
            pos_ZuAi = new byte[360, 9];
            doesPass = false;
            length_Obs = 0;
            deg_Obs = 0;
        }

        /// <summary>
        /// A wave retires once its trailing edge reaches radius 100, that is, once its front is at
        /// 100 + length.
        /// </summary>
        public bool DoesDisappear()
        {
            if ((pos - length) >= 100f)
                return true;

            return false;
        }

        /// <summary>
        /// Returns 1 when x is at or beyond the front, -1 at or behind the trailing edge, and 0
        /// strictly inside the band. With pos 30 and length 5: x 31 gives 1, x 25 gives -1, x 28
        /// gives 0.
        /// </summary>
        public int DoesNear(float x)
        {
            if (x >= pos)
                return 1;
            else if (x <= pos - length)
                return -1;

            return 0;
        }

        /// <summary>
        /// Phase across the band, 0 at the front and 1 at the trailing edge, clamped; pos 30,
        /// length 5 and x 28 give 0.4.
        /// </summary>
        public float GetBiLi(float x)
        {
            return Mathf.Clamp((pos - x) * k_Length, 0f, 1f);
        }

        /// <summary>
        /// Latches doesPass and derives deg_Obs from f = this.length / length, the wavelength over
        /// the obstruction size.
        /// </summary>
        public void Pass_Obs(ObsState state, float length)
        {
            doesPass = true;
            state_Obs = state;
            length_Obs = length;

            if (state == ObsState.XiaFeng)
            {
                deg_Obs = CalculateDeg_XiaFeng(this.length / length_Obs);
            }
            else if (state == ObsState.ZhangAiWu)
            {
                deg_Obs = CalculateDeg_ZhangAi(this.length / length_Obs);
            }
        }

        /// <summary>
        /// Piecewise linear and continuous: 0 to 10 degrees up to f = 0.3, 10 to 45 up to 0.5, 45
        /// to 90 up to 0.8, then 90. Wavelength 4 through width 10 gives f 0.4 and 10 + 35 * 0.1 *
        /// 5 = 27.5.
        /// </summary>
        private float CalculateDeg_XiaFeng(float f)
        {
            if (f > 0.8f)
            {
                return 90;
            }
            if (f > 0.5f)
            {
                return 45 + 45 * (f - 0.5f) / 0.3f;
            }
            if (f > 0.3f)
            {
                return 10 + (35) * (f - 0.3f) * 5;
            }
            return 10 * f / 0.3f;
        }

        /// <summary>
        /// 0 below f = 0.5, then 45 degrees per unit of f above it. Wavelength 5 with size 6 gives
        /// f 0.833 and 15 degrees; the largest f, 6 / 3 = 2, gives 67.5.
        /// </summary>
        private float CalculateDeg_ZhangAi(float f)
        {
            if (f < 0.5f)
                return 0;
            return 9 * (f - 0.5f) * 5;
        }
    }

    [System.Serializable]
    public partial class Obstruction
    {
        public float length_Center;

        public int minDeg;
        public int maxDeg;
        /// <summary>
        /// Offsets into dis rather than degrees; Update_Obs adds minDeg back to get the degree.
        /// </summary>
        public int minIndex;
        public int maxIndex;

        public float[] dis;

        // A horizontal obstruction length_Center away, seen over the degrees minDeg..maxDeg: one
        // distance a degree is worked out once here.
        public Obstruction(float length_Center, int minDeg, int maxDeg)
        {
            this.length_Center = length_Center;
            this.minDeg = minDeg;
            this.maxDeg = maxDeg;
            dis = new float[maxDeg - minDeg + 1];
            RecordDis();
        }

        /// <summary>
        /// A reversed range is ignored, and the range is not checked against minDeg..maxDeg. For
        /// obsA (30 to 150), degrees 82 to 98 give indexes 52 to 68.
        /// </summary>
        public void SetCurDeg(int minDeg, int maxDeg)
        {
            if (minDeg > maxDeg)
                return;

            this.minIndex = minDeg - this.minDeg;
            this.maxIndex = maxDeg - this.minDeg;
        }

        private void RecordDis()
        {
            if (minDeg > maxDeg)
                return;

            if (minDeg == maxDeg)
            {
                dis[0] = CalculateDis(minDeg);
                return;
            }

            for (int i = 0; i < dis.Length; i++)
            {
                dis[i] = CalculateDis(minDeg + i);
            }
        }

        /// <summary>
        /// Distance to the line along a direction: length_Center / sin(deg), mirrored above 90.
        /// With 20, degree 30 gives 40 and degree 90 gives 20.
        /// </summary>
        private float CalculateDis(float deg)
        {
            float dis = 0;

            if (deg == 90)
            {
                dis = length_Center;
            }
            else if (deg < 90)
            {
                dis = length_Center / (Mathf.Sin(deg * Mathf.Deg2Rad));
            }
            else if (deg > 90)
            {
                dis = length_Center / (Mathf.Sin((180 - deg) * Mathf.Deg2Rad));
            }

            return dis;
        }

    }

    /// <summary>
    /// Triangular table of sqrt(i² + j²) for 0 ≤ j ≤ i ≤ segment. GetDistance drops the signs and
    /// puts the larger offset first, so half the square suffices. For example, (-3, 20) reads row
    /// 20, column 3, about 20.22.
    /// </summary>
    private struct Distance
    {
        private float[][] dis;
        private int max;
        private int min;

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
    /// One full period in segment steps: GetSin(k) returns sin(2π k), rounded to the nearest of
    /// segment + 1 samples. k must stay within 0..1, which GetBiLi ensures.
    /// </summary>
    private struct Sin
    {
        private float[] sin;
        private int segment;

        public void Init(int segment)
        {
            this.segment = segment;
            sin = new float[segment + 1];
            float deltaDeg = 2 * Mathf.PI / segment;
            for (int i = 0; i < sin.Length; i++)
            {
                sin[i] = Mathf.Sin(i * deltaDeg);
            }
        }

        public float GetSin(float k)
        {
            return sin[Mathf.RoundToInt(k * segment)];
        }
    }

    /// <summary>
    /// Whole-degree atan2(j, i) for the first quadrant, with (0, 0) stored as 90. GetDeg mirrors it
    /// into the other quadrants to give angles from +x toward +y; (-3, 20) gives 180 - 81 = 99, and
    /// (0, -5) gives 270.
    /// </summary>
    private struct Angle
    {
        private byte[,] deg;

        public void Init(int segment)
        {
            deg = new byte[segment + 1, segment + 1];
            for (int i = 0; i < segment + 1; ++i)
            {
                for (int j = 0; j < segment + 1; ++j)
                {
                    if (i == 0 && j == 0)
                    {
                        deg[i, j] = 90;
                        continue;
                    }
                    deg[i, j] = (byte)Mathf.RoundToInt(Mathf.Atan2(j, i) * Mathf.Rad2Deg);
                }
            }
        }
        public int GetDeg(int x, int y)
        {
            if (x >= 0)
            {
                if (y >= 0)
                    return deg[x, y];
                return 360 - deg[x, -y];
            }

            if (y >= 0)
                return 180 - deg[-x, y];
            return 180 + deg[-x, -y];
        }
    }
}
