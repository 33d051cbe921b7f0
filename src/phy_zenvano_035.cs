/*
 * Simulates an analog multimeter on a bench: a rotary selector whose gear sets an internal
 * resistance r, a source voltage u and a full-scale current fIMaxg, two probe clips that snap into
 * a socket pair, a lever switch feeding a lamp, and a five-decade resistance box. Each frame
 * Update reads drag state from layer 8 and Lab3D.mouseState, moves the switch and clips,
 * classifies where the clips sit, computes a current gI for the active gear and the stage held in
 * fenbu, and eases the needle toward gI / fIMaxg with a damped spring. Button presses go through
 * OnMouseDownDeviceHotArea and DecideOhmBoxRotate, which change the gear, the ohm-zero factor or
 * the box digits and then refresh the range data through UpdateData. FixedUpdate only recolours
 * the hovered rotation button. A two-step instruction flow in buzhouNum shows tips through
 * TiShiCtrl and, once a stage's goal is met, sets fenbuPC.UpOrDown to 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class phy_zenvano_035 : MonoBehaviour
{

    #region 开关状态
    /// <summary>
    /// Each value is the selector's local Y angle in degrees, applied in UpdateData. Neighbouring
    /// gears differ by 20, so the 18 positions fill one full turn and the left and right buttons
    /// step through them as a ring: DA100 at 20 sits between DA10 at 360 and OFF at 40.
    /// </summary>
    public enum XuanNiuGear
    {
        OFF = 40,

        Rx1K = 360 - 300,

        Rx100 = 360 - 280,

        Rx10 = 360 - 260,

        Rx1 = 360 - 240,

        AV2_5 = 360 - 220,

        AV10 = 360 - 200,

        AV50 = 360 - 180,

        AV250 = 360 - 160,

        AV500 = 360 - 140,

        DV500 = 360 - 120,

        DV250 = 360 - 100,

        DV50 = 360 - 80,

        DV10 = 360 - 60,

        DV2_5 = 360 - 40,

        DA1 = 360 - 20,

        DA10 = 360 - 0,

        DA100 = 360 - 340

    }
    #endregion

    /// <summary>
    /// Set in Start to the instance that started; RestartScene reloads the scene, after which Start
    /// assigns it again.
    /// </summary>
    public static phy_zenvano_035 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Current selector gear. In this class it changes only through the left and right buttons,
    /// which then call UpdateData.
    /// </summary>
    public XuanNiuGear xuanNiuGear;
    public GameObject gmeXuanNiuOuMuTiaoLing;
    public GameObject zhi_zhen;
    public GameObject xuan_niu;
    public GameObject turnLeft;
    public GameObject turnRight;
    public GameObject turnLeftOMTL;
    public GameObject turnRightOMTL;
    public GameObject text;
    /// <summary>
    /// Active range data rewritten by UpdateData: r is the meter's internal resistance and u the
    /// source voltage of the ohm formula. These starting values hold only until the first button
    /// press, because this class calls UpdateData only from OnMouseDownDeviceHotArea.
    /// </summary>
    private float r = 1500f;

    private float u = 30f;

    private float r_A = 0.001f;

    private float r_V = 0.001f;

    /// <summary>
    /// Full-scale current for the needle. It stays 0 until UpdateData first runs, and the needle
    /// formula in Update treats 0 as rest.
    /// </summary>
    private float fIMaxg;

    /// <summary>
    /// Ohm-zero factor that scales every ohm-range current; 1 means the range is zeroed. The zero
    /// buttons clamp it to 0.937 to 1.063, and every switch into an Rx gear resets it from that
    /// range's counter.
    /// </summary>
    private float fTiaoLing;
    /// <summary>
    /// Per-range zero offsets in steps of 0.003: x for Rx1K, y for Rx100, z for Rx10 and w for Rx1.
    /// The zero buttons move all four together, so each range keeps its own distance from zero, and
    /// a counter of 0 means that range is zeroed.
    /// </summary>
    private int x;
    private int y;
    private int z;
    private int w;
    public bool isRotate = false;
    private float over_i;
    private float offset;
    /// <summary>
    /// Needle's current Z angle, clamped to plus or minus 60 in Update.
    /// </summary>
    private float angle_current;
    private float angle_stable;

    /// <summary>
    /// Needle angular velocity for the spring in Update; only the angle is clamped, never this.
    /// </summary>
    private float fSpeed;


    public phy_zenvano_035_FenBu fenbuPC;
    public phy_zenvano_035_FenBu fenbuVR;

    /// <summary>
    /// Experiment stage, 0 to 3, that picks circuit behaviour in Update and the step tips: 0 and 1
    /// use the lamp circuit with DC-voltage and DC-current goals, 2 the resistance box, 3 a part
    /// whose resistance depends on which socket clip 1 is in.
    /// </summary>
    public int fenbu = 0;

    public GameObject lightP;
    public GameObject lightDiedo;
    public GameObject kaiguan01;
    public GameObject laganPosition01;
    public GameObject laGan01;
    public GameObject tuolaPosition01;
    /// <summary>
    /// True while the lever switch is closed. Dragging the lever sets it, and Update clears it when
    /// an ohm reading or a fenbu 0 current reading needs the switch open.
    /// </summary>
    public bool isClose01;
    public GameObject jiazi01;
    public GameObject jiazi02;

    /// <summary>
    /// Children 1 and 3 hold the wire ends that follow the clips; children 0/2 and 4/6 are the
    /// normal and shorted wires of the bench layout, and 8/10 and 12/14 those of the resistance-box
    /// layout used in fenbu 2.
    /// </summary>
    public GameObject dianbiao_Daoxian;
    public Transform dianbiao_DaoxianChild01;
    public Transform dianbiao_DaoxianChild02;
    /// <summary>
    /// Set when the probes are shorted for ohm zeroing, either tips touching or both clips in one
    /// socket. Picking a clip up again while it is set restores the normal wires.
    /// </summary>
    private bool isChange01 = false;
    private bool isChange02 = false;
    public List<Transform> positions;  //插座
    public Transform position01;   //插座1
    public Transform position02;   //插座2
    /// <summary>
    /// Which clip is being dragged: 1 or 2, and 0 when none. The release code in Update consumes it
    /// through DeterminePosition.
    /// </summary>
    public int jiaziNum = 0;    //插接的个数
    /// <summary>
    /// Socket holding each clip: 1 for position01, 2 for position02, 0 when unplugged. Equal
    /// non-zero values mean both clips share one socket.
    /// </summary>
    public int jiazi01Num = 0;     //插座1上的器件
    public int jiazi02Num = 0;    //插座2上的器件
    private float gI;   //实际电流
    /// <summary>
    /// Resistance between the sockets, in ohms, fed to the ohm formula. In fenbu 2
    /// DecideOhmBoxRotate rebuilds it from the box digits; in fenbu 3 Update sets it to dianzuEZ or
    /// dianzuEF depending on which socket clip 1 is in.
    /// </summary>
    public float dianzu = 1000;  //电阻
    public float dianzuB = 1000;
    public float dianzuD = 0.001f;
    public float dianzuEZ = 2000;
    private float dianzuEF = 200;
    /// <summary>
    /// Resistance recovered from the simulated current as u / gI − r and shown on the meter text
    /// with a K suffix.
    /// </summary>
    private float dianzuCurrent;  //电阻当前的读数
    private int clipState;
    private float voltage;
    public int buzhouNum = 0;


    /// <summary>
    /// Materials swapped by FixedUpdate: black for idle rotation buttons, yellow for the one under
    /// the pointer.
    /// </summary>
    public Material black;
    public Material yellow;

    public GameObject turnLeftX0;
    public GameObject turnRightX0;
    public GameObject X0;
    /// <summary>
    /// Digit 0 to 9 of the box's 0.1 decade, kept in step with X0's rotation at 36 degrees per
    /// digit; numX1 to numX1000 below do the same for the other decades.
    /// </summary>
    public int numX0;

    public GameObject turnLeftX1;
    public GameObject turnRightX1;
    public GameObject X1;
    public int numX1;

    public GameObject turnLeftX10;
    public GameObject turnRightX10;
    public GameObject X10;
    public int numX10;


    public GameObject turnLeftX100;
    public GameObject turnRightX100;
    public GameObject X100;
    public int numX100;


    public GameObject turnLeftX1000;
    public GameObject turnRightX1000;
    public GameObject X1000;
    public int numX1000;

    //语言
    public Text restartText;
    public Text vrrestartText;

    public Text fenbu1Text;
    public Text vrfenbu1Text;
    public Text fenbu2Text;
    public Text vrfenbu2Text;
    public Text fenbu3Text;
    public Text vrfenbu3Text;
    public Text fenbu4Text;
    public Text vrfenbu4Text;
    public Transform fenBu;
    public Transform vrfenBu;

    /// <summary>
    /// Maps the ten box button names to the switch cases in DecideOhmBoxRotate. It is static and
    /// built on first use, so it survives a scene reload.
    /// </summary>
    private static Dictionary<string, int> ohmBoxButtons;

    /// <summary>
    /// 切换语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Fills the PC and VR copy of each label from Lab3D.languagesDic; Start calls this before
        // anything else.
        fenbu4Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 reset"];
        fenbu3Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 reference"];
        vrfenbu4Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 reset"];
        vrfenbu3Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 reference"];
        vrrestartText.text = Lab3D.languagesDic["PHY_ZENVANO_035 restart"];

        fenbu1Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 connection"];
        vrfenbu1Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 connection"];
        fenbu2Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 device"];
        vrfenbu2Text.text = Lab3D.languagesDic["PHY_ZENVANO_035 device"];

        restartText.text = Lab3D.languagesDic["PHY_ZENVANO_035 restart"];
    }

    private void Start()
    {
        ChangeLanguage();
        // Records this scene's name and its title and notes keys in Lab3D.
        Lab3D.currentSceneName = "phy_zenvano_035";
        Lab3D.currentSceneTitleName = "PHY_ZENVANO_035 test";
        Lab3D.titleNamePY = "PHY_ZENVANO_035 linearity2";
        Lab3D.currentSceneNotesName = "PHY_ZENVANO_035 linearity";

        isChange01 = false;
        isChange02 = false;
        clipState = 0;
        
        instance = this;

        // Stores the initial look-at point and camera position in Lab3D.labScene.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.6f, -1.1f);

        // Canvas and VRCanvas are found by name and each must contain a RestartBtn child with a
        // Button, otherwise Start throws. Both buttons reload the scene.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("RestartBtn").GetComponent<Button>();
        vragainButton = vrcanvas.Find("RestartBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        
        // Starting zero offsets per range: Rx1 begins at fTiaoLing 1 + 0.003 × (−10) = 0.97, Rx10
        // at 0.991, Rx100 at 1.009 and Rx1K at 1.03.
        w = -10;
        z = -3;
        y = 3;
        x = 10;
        // dianzu copies dianzuB before dianzuB is changed to 8, so dianzu keeps dianzuB's earlier
        // value, 1000 unless set in the inspector.
        dianzu = dianzuB;
        buzhouNum = 0; 
        dianzuB = 8f;
        // positions must hold at least two sockets here; ChosePosition can later switch to another
        // pair.
        position01 = positions[0];
        position02 = positions[1];
        jiaziNum = 0;
        jiazi01Num = 0;
        jiazi02Num = 0;
        // Each wire-end holder has child 0, moved onto the clip, and child 1, moved to the clip's
        // x and y while keeping its own z.
        dianbiao_DaoxianChild01 = dianbiao_Daoxian.transform.GetChild(1);
        dianbiao_DaoxianChild02 = dianbiao_Daoxian.transform.GetChild(3);
        text.SetActive(false);
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    private void RestartScene()
    {
        // Reloading the scene rebuilds all instance state; the static ohmBoxButtons dictionary
        // persists.
        SceneManager.LoadScene("phy_zenvano_035");
    }

    /// <summary>
    /// Runs the whole simulation in a fixed order: canvas raycast, switch drag, lamp, clip drag and
    /// release, selector and zero buttons, reading for the clip state, AC and OFF override, needle,
    /// box buttons, then steps. Later stages overwrite earlier ones within the same frame, for
    /// example the lamp, the text and gI.
    /// </summary>
    private void Update()
    {
        // The VR canvas takes world-space raycasts only while CameraMain_S.IsChange is set;
        // FixedUpdate uses the same flag to choose its hover source.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        #region 开关设置
        // With mouseState 0 the switch handle snaps back to its anchor, so every drag starts from
        // there.
        if (Lab3D.mouseState == 0)
        {
            kaiguan01.transform.position = tuolaPosition01.transform.position;
        }

        // Layer 8 is treated throughout Update as the mark of the object being used; each handler
        // puts the layer back to 0 when done.
        if (kaiguan01.layer == 8)
        {
            // The lever follows the handle only for angles strictly between 0 and 60 degrees from
            // the right axis, and counts as closed below 10. For example, a handle at 45 degrees
            // tilts the lever to 45 and leaves it open.
            float angle = Vector3.Angle(kaiguan01.transform.position - laGan01.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                if (angle < 60f && angle > 0f)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, angle);
                    if (angle < 10f)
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
                // On release the lever snaps to the nearer end: above 30 degrees it opens fully at
                // 60, otherwise it closes at 0. Clearing the layer and ShowLine.UseObj ends the
                // grab.
                if (angle > 30f)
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
        #endregion

        // fenbu 0 lights the lamp whenever the switch is closed; fenbu 1 lights it only on a
        // current gear with clip 1 in socket 1 and clip 2 in socket 2. The ohm branch further down
        // can switch it off again in the same frame.
        if (isClose01 && fenbu == 0)
        {
            lightP.SetActive(true);
        }
        else if (isClose01 && fenbu == 1)
        {
            if (jiazi01Num == 1 && jiazi02Num == 2 && (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10 || xuanNiuGear == XuanNiuGear.DA100))
            {
                lightP.SetActive(true);
            }
            else
            {
                lightP.SetActive(false);
            }
        }
        else
        {
            lightP.SetActive(false);
        }

        // While clip 1 is dragged its wire end follows it and it counts as unplugged (jiazi01Num
        // 0). Both clips face 180 degrees in fenbu 2 and 0 otherwise.
        if (jiazi01.layer == 8 && Lab3D.mouseState == 1)
        {
            jiaziNum = 1;
            dianbiao_DaoxianChild01.GetChild(0).transform.position = jiazi01.transform.position;
            dianbiao_DaoxianChild01.GetChild(1).transform.position = new Vector3(jiazi01.transform.position.x, jiazi01.transform.position.y, dianbiao_DaoxianChild01.GetChild(1).transform.position.z);
            if (fenbu == 2)
            {
                jiazi01.transform.localEulerAngles = new Vector3(0, 180, 0);
                jiazi02.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                jiazi01.transform.localEulerAngles = new Vector3(0, 0, 0);
                jiazi02.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            jiazi01.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            jiazi01.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
            jiazi01Num = 0;
        }

        // Same handling for clip 2, with its own wire end and socket number.
        if (jiazi02.layer == 8 && Lab3D.mouseState == 1)
        {
            jiaziNum = 2;
            dianbiao_DaoxianChild02.GetChild(0).transform.position = jiazi02.transform.position;
            dianbiao_DaoxianChild02.GetChild(1).transform.position = new Vector3(jiazi02.transform.position.x, jiazi02.transform.position.y, dianbiao_DaoxianChild02.GetChild(1).transform.position.z);
            if (fenbu == 2)
            {
                jiazi01.transform.localEulerAngles = new Vector3(0, 180, 0);
                jiazi02.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                jiazi01.transform.localEulerAngles = new Vector3(0, 0, 0);
                jiazi02.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            jiazi02.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            jiazi02.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
            jiazi02Num = 0;
        }

        // Lifting either clip after the probes were shorted swaps the shorted wires back to the
        // normal ones for the current layout and clears isChange01, so this runs once per short.
        if ((jiazi01.layer == 8 || jiazi02.layer == 8) && isChange01 && Lab3D.mouseState == 1)
        {
            if (fenbu == 2)
            {
                dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(true);
                dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(true);
                dianbiao_Daoxian.transform.GetChild(8).GetComponent<SplinePathMeshBuilder>().Refresh();
                dianbiao_Daoxian.transform.GetChild(10).GetComponent<SplinePathMeshBuilder>().Refresh();
                dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(false);
                dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(false);
            }
            else
            {
                dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(true);
                dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(true);
                dianbiao_Daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
                dianbiao_Daoxian.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
                dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(false);
                dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(false);
            }
            isChange01 = false;
        }

        // On release DeterminePosition snaps the dragged clip into a socket or marks the probes as
        // shorted. Both wire ends are re-synced afterwards because DetermineGme may have moved
        // both clips.
        if (Lab3D.mouseState == 0 && jiaziNum != 0)
        {
            DeterminePosition(jiaziNum);
            dianbiao_DaoxianChild01.GetChild(0).transform.position = jiazi01.transform.position;
            dianbiao_DaoxianChild01.GetChild(1).transform.position = new Vector3(jiazi01.transform.position.x, jiazi01.transform.position.y, dianbiao_DaoxianChild01.GetChild(1).transform.position.z);

            dianbiao_DaoxianChild02.GetChild(0).transform.position = jiazi02.transform.position;
            dianbiao_DaoxianChild02.GetChild(1).transform.position = new Vector3(jiazi02.transform.position.x, jiazi02.transform.position.y, dianbiao_DaoxianChild02.GetChild(1).transform.position.z);
            jiaziNum = 0;
        }

        // Each selector button fires once per grab: its layer is reset after the call, so a held
        // mouse does not step again on the next frame.
        if (turnLeft.layer == 8 && Lab3D.mouseState == 1)
        {
            OnMouseDownDeviceHotArea("左转按钮");
            turnLeft.layer = 0;
            ShowLine.UseObj = null;
        }

        if (turnRight.layer == 8 && Lab3D.mouseState == 1)
        {
            OnMouseDownDeviceHotArea("右转按钮");
            turnRight.layer = 0;
            ShowLine.UseObj = null;
        }

        // Ohm-zero knob buttons go through the same routine and are released the same way.
        if (turnLeftOMTL.layer == 8 && Lab3D.mouseState == 1)
        {
            OnMouseDownDeviceHotArea("OhmZeroLeftButton");
            turnLeftOMTL.layer = 0;
            ShowLine.UseObj = null;
        }

        if (turnRightOMTL.layer == 8 && Lab3D.mouseState == 1)
        {
            OnMouseDownDeviceHotArea("OhmZeroRightButton");
            turnRightOMTL.layer = 0;
            ShowLine.UseObj = null;
        }

        // clipState = 0 means at most one clip is in a socket; 1 means both are in the same socket
        // (probes shorted); 2 means they are in different sockets, which is the only case that
        // takes a real reading.
        if (jiazi01Num > 0 && jiazi02Num > 0)
        {
            if (jiazi01Num == jiazi02Num)
            {
                clipState = 1;
            }
            else
            {
                clipState = 2;
            }
        }
        else
        {
            clipState = 0;
        }

        if (clipState == 0 || clipState == 1)
        {
            text.SetActive(false);
            if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)
            {
                // With the probes shorted, either flagged by isChange01 or with both clips in one
                // socket, the current is u / r × fTiaoLing, so gI / fIMaxg equals fTiaoLing
                // exactly: full scale when zeroed, and past full scale at 1.03.
                if (isChange01 || (jiazi01Num != 0 && jiazi01Num == jiazi02Num))
                {
                    gI = u / r * fTiaoLing;
                }
                else
                {
                    gI = 0;
                }
            }
            else
            {
                gI = 0;
            }

            // Both lightDiedo children are switched off together whenever no fenbu 3 reading is in
            // progress.
            if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)
            {
                lightDiedo.transform.GetChild(0).gameObject.SetActive(false);
                lightDiedo.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else if (clipState == 2)
        {
            #region 欧姆挡
            if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)
            {
                // Ohm gears with the clips in different sockets.
                text.SetActive(true);
                lightP.SetActive(false);
                // Measuring resistance with the switch closed forces it open with a tip and sets
                // the shorted-probe current. No resistance value is computed this frame.
                if (isClose01)
                {
                    TiShiKaiGuanYiDuanKai();
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isClose01 = false;
                    gI = u / r * fTiaoLing;
                    text.GetComponent<TextMesh>().text = "OHM_MODE_SWITCH_OPENED";
                }
                else
                {
                    if (fenbu == 0)
                    {
                        // A tip fires on Rx10, Rx100 or Rx1K when that range's counter is 0,
                        // meaning the range has been zeroed.
                        if (xuanNiuGear == XuanNiuGear.Rx10 && z == 0)
                        {
                            TiShiLiangShengPianDa();
                        }
                        else if (xuanNiuGear == XuanNiuGear.Rx100 && y == 0)
                        {
                            TiShiLiangShengPianDa();
                        }
                        else if (xuanNiuGear == XuanNiuGear.Rx1K && x == 0)
                        {
                            TiShiLiangShengPianDa();
                        }
                        // Series ohmmeter formula: gI = u / (r + dianzu) × fTiaoLing, which makes
                        // the needle ratio r / (r + dianzu) × fTiaoLing. On Rx100 (r 1500), a 1500
                        // ohm load with fTiaoLing 1 gives 0.5 and the needle at 0.
                        gI = u / (r + dianzu) * fTiaoLing;
                    }

                    if (fenbu == 2)
                    {
                        // In fenbu 2, Rx1 with the box above 1000 ohms raises the over-range tip
                        // every frame.
                        if (xuanNiuGear == XuanNiuGear.Rx1 && dianzu > 1000f)
                        {
                            TiShiChaoChuLiangCheng();
                        }
                        gI = u / (r + dianzu) * fTiaoLing;
                    }

                    if (fenbu == 3)
                    {
                        // Reversing the part flips its resistance: clip 1 in socket 1 gives
                        // dianzuEZ (2000 by default), clip 1 in socket 2 gives dianzuEF (200).
                        if (jiazi01Num == 1)
                        {
                            dianzu = dianzuEZ;
                        }
                        else
                        {
                            dianzu = dianzuEF;
                        }
                        gI = u / (r + dianzu) * fTiaoLing;
                    }

                    if (fenbu == 1)
                    {
                        // fenbu 1 uses the shorted-probe current, so it reads as zero resistance
                        // when the meter is zeroed.
                        gI = u / r * fTiaoLing;
                        if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)
                        {
                            lightDiedo.transform.GetChild(0).gameObject.SetActive(false);
                            lightDiedo.transform.GetChild(1).gameObject.SetActive(false);
                        }
                    }

                    // Inverting the formula gives (r + dianzu) / fTiaoLing − r, which is dianzu
                    // itself when fTiaoLing is 1. A mis-zeroed meter shifts it: on Rx100 with
                    // fTiaoLing 1.009 and dianzu 1500, the result is 3000 / 1.009 − 1500 ≈
                    // 1473.24. On the fenbu 1 path it is r / fTiaoLing − r.
                    dianzuCurrent = u / gI - r;
                    // With fenbu 3 and clip 1 in socket 2, the text shows the wrong-socket message
                    // instead of a value and the indicator stays off.
                    if (fenbu == 3 && jiazi01Num == 2)
                    {
                        text.GetComponent<TextMesh>().text = "WRONG_SOCKET";
                        lightDiedo.transform.GetChild(0).gameObject.SetActive(false);
                        lightDiedo.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        // A result below −0.001 appears when fTiaoLing is above 1 and dianzu is
                        // below r × (fTiaoLing − 1), and is shown as ∞. Any other result is
                        // printed with four decimals and a K suffix.
                        if (dianzuCurrent < -0.001f)
                        {
                            text.GetComponent<TextMesh>().text = "∞";
                        }
                        else
                        {
                            text.GetComponent<TextMesh>().text = dianzuCurrent.ToString("#0.0000") + "K";
                        }

                        // Only the correct fenbu 3 orientation lights both lightDiedo children.
                        if (fenbu == 3 && jiazi01Num == 1)
                        {
                            lightDiedo.transform.GetChild(0).gameObject.SetActive(true);
                            lightDiedo.transform.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                }
            }
            #endregion
            #region 电流挡
            else if (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10 || xuanNiuGear == XuanNiuGear.DA100)
            {
                // Current gears need the switch closed. fenbu 0 refuses a current reading
                // outright: it opens the switch, turns the lamp off and shows no reading.
                text.SetActive(true);
                if (isClose01)
                {
                    if (fenbu == 0)
                    {
                        TiShiBuNengCeLiangDianLiu();
                        laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                        isClose01 = false;
                        gI = 0;
                        text.GetComponent<TextMesh>().text = "NO_READING";
                        lightP.SetActive(false);
                    }
                    else if (jiazi01Num == 1)
                    {
                        // With clip 1 in socket 1, fenbu 1 on DA1 or DA10 raises the over-range
                        // tip. The current is voltage / (dianzu + r) with r = r_A = 0.001, while
                        // the text shows voltage / dianzu × 1000 followed by the current unit.
                        if (fenbu == 1 && (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10))
                        {
                            TiShiChaoChuLiangCheng();
                        }
                        gI = voltage / (dianzu + r);
                        text.GetComponent<TextMesh>().text = (voltage / dianzu * 1000f).ToString("#0.0000") + "CURRENT_UNIT";
                    }
                    else
                    {
                        // Clip 1 in socket 2 gives a tip to connect the circuit correctly, and no
                        // reading.
                        TiShiJieRuZhengQueDianLu();
                        gI = 0;
                        text.GetComponent<TextMesh>().text = "NO_READING";
                    }
                }
                else
                {
                    // An open switch means no current; in fenbu 1 it also turns the indicator off.
                    if (fenbu == 1)
                    {
                        lightDiedo.transform.GetChild(0).gameObject.SetActive(false);
                        lightDiedo.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    gI = 0;
                    text.GetComponent<TextMesh>().text = "NO_READING";
                }
            }
            #endregion
            #region 直流电压挡
            else if (xuanNiuGear == XuanNiuGear.DV2_5 || xuanNiuGear == XuanNiuGear.DV10 || xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.DV500)
            {
                // With the switch closed and clip 1 in socket 1, DV2_5 raises the over-range tip,
                // DV50 to DV500 raise a different tip, and DV10 raises none. gI = voltage / r_V
                // while fIMaxg = range / r_V, so the needle ratio is voltage / range; 5 on DV10,
                // for example, gives 0.5 and mid scale.
                text.SetActive(true);
                if (isClose01)
                {
                    if (jiazi01Num == 1)
                    {
                        if (xuanNiuGear == XuanNiuGear.DV2_5)
                        {
                            TiShiChaoChuLiangCheng();
                        }
                        else if (xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.DV500)
                        {
                            TiShiLiangShengPianDa();
                        }
                        gI = voltage / r;
                        text.GetComponent<TextMesh>().text = voltage.ToString("#0.0000") + "VOLTAGE_UNIT";
                    }
                    else
                    {
                        TiShiJieRuZhengQueDianLu();
                        gI = 0;
                        text.GetComponent<TextMesh>().text = "NO_VOLTAGE_READING";
                    }
                }
                else
                {
                    gI = 0;
                    text.GetComponent<TextMesh>().text = "NO_VOLTAGE_READING";
                }

                if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)
                {
                    lightDiedo.transform.GetChild(0).gameObject.SetActive(false);
                    lightDiedo.transform.GetChild(1).gameObject.SetActive(false);
                }
            }
            #endregion
        }

        // This check runs after the clipState branches. The AC-voltage ranges and OFF therefore
        // always end with no current and hidden text, whatever the probes are doing.
        if (xuanNiuGear == XuanNiuGear.AV2_5 || xuanNiuGear == XuanNiuGear.AV10 || xuanNiuGear == XuanNiuGear.AV50 || xuanNiuGear == XuanNiuGear.AV250 || xuanNiuGear == XuanNiuGear.AV500 || xuanNiuGear == XuanNiuGear.OFF)
        {
            gI = 0;
            text.SetActive(false);
            if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)
            {
                lightDiedo.transform.GetChild(0).gameObject.SetActive(false);
                lightDiedo.transform.GetChild(1).gameObject.SetActive(false);
            }
        }

        // Maps the current ratio gI / fIMaxg onto a needle angle from 51.4 to -51.4 degrees. A
        // ratio of 0 gives 51.4 (rest), 0.5 gives 0 (mid scale) and 1 gives -51.4 (full scale). A
        // full scale of 0 (before the first range is set) holds the needle at rest.
        float angleStable = fIMaxg != 0 ? 51.4f - gI / fIMaxg * 51.4f * 2 : 51.4f;
        float difference = angleStable - angle_current;
        // Both sign branches below reduce to push = difference − fSpeed: a pull toward the target
        // minus a damping term equal to the speed. The angle then moves by the average of the old
        // and new speed. Example: needle at rest, target 10 degrees away, deltaTime 0.02: fSpeed
        // becomes 10 × 0.02 × 13 = 2.6 and the angle moves (0 + 2.6) × 0.5 × 0.02 × 13 ≈ 0.34.
        float speed = fSpeed * 1f;
        float push = 0f;
        if (fSpeed > 0f)
        {
            push = difference - Mathf.Abs(speed);
        }
        else if (fSpeed < 0f)
        {
            push = difference + Mathf.Abs(speed);
        }
        else
        {
            push = difference;
        }
        float lastSpeed = fSpeed;
        fSpeed += push * Time.deltaTime * 13f;
        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;
        // The ±60 clamp lies beyond the ±51.4 scale ends, so a ratio above 1, such as fTiaoLing
        // 1.03 on shorted probes (about −54.5), still carries the needle past full scale.
        if (angle_current > 60f)
        {
            angle_current = 60f;
        }
        if (angle_current < -60f)
        {
            angle_current = -60f;
        }

        // Only the needle's local Z angle changes; its X and Y are kept.
        Vector3 qq = zhi_zhen.transform.localRotation.eulerAngles;
        zhi_zhen.transform.localRotation = Quaternion.Euler(qq.x, qq.y, angle_current);

        // Resistance-box buttons respond only in fenbu 2. Each press steps one digit and releases
        // the button like the selector buttons.
        if (fenbu == 2)
        {
            if (Lab3D.mouseState == 1 && turnLeftX0.layer == 8)
            {
                DecideOhmBoxRotate("0.1位下转");
                turnLeftX0.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnRightX0.layer == 8)
            {
                DecideOhmBoxRotate("0.1位上转");
                turnRightX0.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnLeftX1.layer == 8)
            {
                DecideOhmBoxRotate("1位下转");
                turnLeftX1.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnRightX1.layer == 8)
            {
                DecideOhmBoxRotate("1位上转");
                turnRightX1.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnLeftX10.layer == 8)
            {
                DecideOhmBoxRotate("10位下转");
                turnLeftX10.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnRightX10.layer == 8)
            {
                DecideOhmBoxRotate("10位上转");
                turnRightX10.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnLeftX100.layer == 8)
            {
                DecideOhmBoxRotate("100位下转");
                turnLeftX100.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnRightX100.layer == 8)
            {
                DecideOhmBoxRotate("100位上转");
                turnRightX100.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnLeftX1000.layer == 8)
            {
                DecideOhmBoxRotate("1000位下转");
                turnLeftX1000.layer = 0;
                ShowLine.UseObj = null;
            }
            if (Lab3D.mouseState == 1 && turnRightX1000.layer == 8)
            {
                DecideOhmBoxRotate("1000位上转");
                turnRightX1000.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // The step 1 tip repeats every frame until both clips are placed and the gear family
        // matches the stage: DC voltage for fenbu 0, DC current for 1, ohm for 2 and 3. After that
        // step 2 runs every frame, because only Start sets buzhouNum back to 0.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (jiazi01Num != 0 && jiazi02Num != 0)
            {
                if (fenbu == 0 && (xuanNiuGear == XuanNiuGear.DV2_5 || xuanNiuGear == XuanNiuGear.DV10 || xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.DV500))
                {
                    buzhouNum = 1;
                }

                if (fenbu == 1 && (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10 || xuanNiuGear == XuanNiuGear.DA100))
                {
                    buzhouNum = 1;
                }

                if ((fenbu == 2 || fenbu == 3) && (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K))
                {
                    buzhouNum = 1;
                }
            }
        }
        else
        {
            BuZhouEr();
        }
    }

    private void FixedUpdate()
    {
        // Every rotation button is reset to black before the hover test, so only the object under
        // the pointer in this physics step is yellow.
        turnLeft.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRight.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        turnLeftOMTL.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRightOMTL.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        turnLeftX0.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRightX0.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        turnLeftX1.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRightX1.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        turnLeftX10.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRightX10.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        turnLeftX100.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRightX100.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        turnLeftX1000.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;
        turnRightX1000.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

        // Without CameraMain_S.IsChange the hover comes from a mouse ray through Camera.main,
        // otherwise from ShowLine.ObjInHandforRay. Either way only names starting with
        // "HOT_AREA_PREFIX" are highlighted, and their child 0 must carry a MeshRenderer.
        if (!CameraMain_S.IsChange)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                GameObject hitObject = hit.collider.gameObject;
                if (hitObject.name.StartsWith("HOT_AREA_PREFIX"))
                {
                    hitObject.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = yellow;
                }
            }
        }
        else if (ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforRay.name.StartsWith("HOT_AREA_PREFIX"))
        {
            ShowLine.ObjInHandforRay.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = yellow;
        }
    }

    /// <summary>
    /// 判别连接的器件以及为其赋值
    /// </summary>
    /// <param name="num"></param>
    public void DeterminePosition(int num)
    {

        // Any num other than 1 is treated as clip 2.
        if (num != 1)
        {
            DetermineGme(jiazi02);
        }
        else
        {
            DetermineGme(jiazi01);
        }
    }

    /// <summary>
    /// 判断连接是哪个插座源
    /// </summary>
    /// <param name="gme"></param>
    public void DetermineGme(GameObject gme)
    {
        // Sets ShowLine.IsResUse and ends the grab on the released clip before snapping it.
        ShowLine.IsResUse = true;
        gme.layer = 0;
        Vector3 offset01 = gme.transform.position;
        // Only the x distance to each socket is compared, against 0.03: x01_2 belongs to
        // position01 and x01_1 to position02. Socket 2 is tested after socket 1, so a clip within
        // range of both ends up in socket 2.
        float x01_2 = Mathf.Abs(offset01.x - position01.position.x);
        Vector3 offset02 = gme.transform.position;
        float x01_1 = Mathf.Abs(offset02.x - position02.position.x);

        if (x01_2 < 0.03f)
        {
            if (fenbu == 2)
            {
                // The snap keeps the socket's x and y but uses a fixed z: −0.25 for the
                // resistance-box layout, 0.105 otherwise.
                gme.transform.position = new Vector3(position01.position.x, position01.position.y, -0.25f);
            }
            else
            {
                gme.transform.position = new Vector3(position01.position.x, position01.position.y, 0.105f);
            }

            // The socket number goes to the clip named by the field jiaziNum, not by gme; Update
            // calls this with values that match.
            if (jiaziNum == 1)
            {
                jiazi01Num = 1;
            }
            else
            {
                jiazi02Num = 1;
            }
        }

        if (x01_1 < 0.03f)
        {
            if (fenbu == 2)
            {
                gme.transform.position = new Vector3(position02.position.x, position02.position.y, -0.25f);
            }
            else
            {
                gme.transform.position = new Vector3(position02.position.x, position02.position.y, 0.105f);
            }

            if (jiaziNum == 1)
            {
                jiazi01Num = 2;
            }
            else
            {
                jiazi02Num = 2;
            }
        }

        // When both clips are unplugged on an ohm gear, tips closer than 0.035 count as shorted.
        // isChange01 is set, the clips are placed at fixed touching poses, and the shorted wire
        // meshes replace the normal ones for the layout.
        if (jiazi01Num == 0 && jiazi02Num == 0 && (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K))
        {
            if (Vector3.Distance(jiazi01.transform.position, jiazi02.transform.position) < 0.035f)
            {
                TiShiOuMuTiaoLing();
                isChange01 = true;
                if (fenbu == 2)
                {
                    dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(false);
                    dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(false);
                    dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(true);
                    dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(true);
                    jiazi01.transform.localEulerAngles = new Vector3(0, 130, 0);
                    jiazi02.transform.localEulerAngles = new Vector3(0, 230, 90);
                    jiazi01.transform.position = new Vector3(0.0733f, 0.097f, -0.247f);
                    jiazi02.transform.position = new Vector3(-0.076f, 0.1f, -0.247f);
                    dianbiao_Daoxian.transform.GetChild(12).GetComponent<SplinePathMeshBuilder>().Refresh();
                    dianbiao_Daoxian.transform.GetChild(14).GetComponent<SplinePathMeshBuilder>().Refresh();
                }
                else
                {
                    dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(false);
                    dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(false);
                    dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(true);
                    dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(true);
                    jiazi01.transform.localEulerAngles = new Vector3(0, 50, 0);
                    jiazi02.transform.localEulerAngles = new Vector3(0, -50, 90);
                    jiazi01.transform.position = new Vector3(0.1223f, 0.03f, 0.1093f);
                    jiazi02.transform.position = new Vector3(-0.028f, 0.028f, 0.11f);
                    dianbiao_Daoxian.transform.GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
                    dianbiao_Daoxian.transform.GetChild(6).GetComponent<SplinePathMeshBuilder>().Refresh();
                }
            }
        }

        // Both clips in the same socket on an ohm gear also count as shorted.
        if (jiazi01Num == jiazi02Num && jiazi01Num != 0 && (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K))
        {
            isChange01 = true;
            TiShiOuMuTiaoLing();
        }
    }

    /// <summary>
    /// Selects socket pair positions[2 × num] and positions[2 × num + 1] for num 0 to 3, so num 3
    /// needs eight entries in positions. Any other num keeps the current pair.
    /// </summary>
    public void ChosePosition(int num)
    {
        switch (num)
        {
            case 0:
                position01 = positions[0];
                position02 = positions[1];
                break;
            case 1:
                position01 = positions[2];
                position02 = positions[3];
                break;
            case 2:
                position01 = positions[4];
                position02 = positions[5];
                break;
            case 3:
                position01 = positions[6];
                position02 = positions[7];
                break;
        }

    }

    /// <summary>
    /// 更新参数
    /// </summary>
    public void UpdateData()
    {
        // This local copy shadows the field; the switch and the knob rotation below both use it.
        XuanNiuGear xuanNiuGear = this.xuanNiuGear;
        switch (xuanNiuGear)
        {
            case XuanNiuGear.OFF:
                // OFF uses a huge r, zero u and a full scale of 1, so nothing deflects the needle.
                r = 1e+08f;
                u = 0;
                fIMaxg = 1f;
                break;
            case XuanNiuGear.Rx1K:
                // All four ohm gears keep u / r at −0.0001, so fIMaxg is the same for each; only
                // r, the mid-scale resistance, changes by a factor of ten: 15000, 1500, 150, 15.
                // Because u and gI share a sign, gI / fIMaxg stays positive.
                r = 15000f;
                u = -1.5f;
                fIMaxg = u / r;
                break;
            case XuanNiuGear.Rx100:
                r = 1500f;
                u = -0.15f;
                fIMaxg = u / r;
                break;
            case XuanNiuGear.Rx10:
                r = 150f;
                u = -0.015f;
                fIMaxg = u / r;
                break;
            case XuanNiuGear.Rx1:
                r = 15f;
                u = -0.0015f;
                fIMaxg = u / r;
                break;
            case XuanNiuGear.AV2_5:
                // Voltage gears set r to r_V (0.001) and fIMaxg to range / r_V, for example 2.5 /
                // 0.001 = 2500. AC and DC gears of the same range get identical numbers.
                r = r_V;
                u = 0f;
                fIMaxg = 2.5f / r_V;
                break;
            case XuanNiuGear.AV10:
                r = r_V;
                u = 0f;
                fIMaxg = 10f / r_V;
                break;
            case XuanNiuGear.AV50:
                r = r_V;
                u = 0f;
                fIMaxg = 50f / r_V;
                break;
            case XuanNiuGear.AV250:
                r = r_V;
                u = 0f;
                fIMaxg = 250f / r_V;
                break;
            case XuanNiuGear.AV500:
                r = r_V;
                u = 0f;
                fIMaxg = 500 / r_V;
                break;
            case XuanNiuGear.DV500:
                r = r_V;
                u = 0f;
                fIMaxg = 500f / r_V;
                break;
            case XuanNiuGear.DV250:
                r = r_V;
                u = 0f;
                fIMaxg = 250f / r_V;
                break;
            case XuanNiuGear.DV50:
                r = r_V;
                u = 0f;
                fIMaxg = 50f / r_V;
                break;
            case XuanNiuGear.DV10:
                r = r_V;
                u = 0f;
                fIMaxg = 10f / r_V;
                break;
            case XuanNiuGear.DV2_5:
                r = r_V;
                u = 0f;
                fIMaxg = 2.5f / r_V;
                break;
            case XuanNiuGear.DA1:
                // Current gears set r to r_A (0.001) and fIMaxg to the full-scale current: 0.001,
                // 0.01 or 0.1.
                r = r_A;
                u = 0f;
                fIMaxg = 0.001f;
                break;
            case XuanNiuGear.DA10:
                r = r_A;
                u = 0f;
                fIMaxg = 0.01f;
                break;
            case XuanNiuGear.DA100:
                r = r_A;
                u = 0f;
                fIMaxg = 0.1f;
                break;
        }

        // Turns the selector to the gear's own value as an angle; Rx100, for example, gives 80
        // degrees.
        xuan_niu.transform.localEulerAngles = new Vector3(0, (int)xuanNiuGear, 0);
    }

    /// <summary>
    /// 判断当前按下的是哪个旋钮按钮
    /// </summary>
    /// <param name="name">按钮名</param>
    private void OnMouseDownDeviceHotArea(string name)
    {
        // Left steps the gear 20 degrees down in enum value and right steps it 20 up, wrapping 20
        // to 360 and back, so the two switch blocks are exact inverses.
        if (name == "左转按钮")
        {
            switch (xuanNiuGear)
            {
                case XuanNiuGear.DA100:
                    xuanNiuGear = XuanNiuGear.DA10;
                    break;
                case XuanNiuGear.OFF:
                    xuanNiuGear = XuanNiuGear.DA100;
                    break;
                case XuanNiuGear.Rx1K:
                    xuanNiuGear = XuanNiuGear.OFF;
                    break;
                case XuanNiuGear.Rx100:
                    xuanNiuGear = XuanNiuGear.Rx1K;
                    // Entering an Rx gear recomputes fTiaoLing from that range's counter, so each
                    // range keeps its own zero error (Rx1K with x 10 gives 1.03), and shows the
                    // tip.
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * x;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.Rx10:
                    xuanNiuGear = XuanNiuGear.Rx100;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * y;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.Rx1:
                    xuanNiuGear = XuanNiuGear.Rx10;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * z;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.AV2_5:
                    xuanNiuGear = XuanNiuGear.Rx1;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * w;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.AV10:
                    xuanNiuGear = XuanNiuGear.AV2_5;
                    break;
                case XuanNiuGear.AV50:
                    xuanNiuGear = XuanNiuGear.AV10;
                    break;
                case XuanNiuGear.AV250:
                    xuanNiuGear = XuanNiuGear.AV50;
                    break;
                case XuanNiuGear.AV500:
                    xuanNiuGear = XuanNiuGear.AV250;
                    break;
                case XuanNiuGear.DV500:
                    xuanNiuGear = XuanNiuGear.AV500;
                    break;
                case XuanNiuGear.DV250:
                    xuanNiuGear = XuanNiuGear.DV500;
                    break;
                case XuanNiuGear.DV50:
                    xuanNiuGear = XuanNiuGear.DV250;
                    break;
                case XuanNiuGear.DV10:
                    xuanNiuGear = XuanNiuGear.DV50;
                    break;
                case XuanNiuGear.DV2_5:
                    xuanNiuGear = XuanNiuGear.DV10;
                    break;
                case XuanNiuGear.DA1:
                    xuanNiuGear = XuanNiuGear.DV2_5;
                    break;
                case XuanNiuGear.DA10:
                    xuanNiuGear = XuanNiuGear.DA1;
                    break;
            }
        }
        else if (name == "右转按钮")
        {
            switch (xuanNiuGear)
            {
                case XuanNiuGear.DA100:
                    xuanNiuGear = XuanNiuGear.OFF;
                    break;
                case XuanNiuGear.OFF:
                    xuanNiuGear = XuanNiuGear.Rx1K;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * x;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.Rx1K:
                    xuanNiuGear = XuanNiuGear.Rx100;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * y;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.Rx100:
                    xuanNiuGear = XuanNiuGear.Rx10;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * z;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.Rx10:
                    xuanNiuGear = XuanNiuGear.Rx1;
                    fTiaoLing = 1;
                    fTiaoLing += 0.003f * w;
                    TiShiEYuJiaDuanJie();
                    break;
                case XuanNiuGear.Rx1:
                    xuanNiuGear = XuanNiuGear.AV2_5;
                    break;
                case XuanNiuGear.AV2_5:
                    xuanNiuGear = XuanNiuGear.AV10;
                    break;
                case XuanNiuGear.AV10:
                    xuanNiuGear = XuanNiuGear.AV50;
                    break;
                case XuanNiuGear.AV50:
                    xuanNiuGear = XuanNiuGear.AV250;
                    break;
                case XuanNiuGear.AV250:
                    xuanNiuGear = XuanNiuGear.AV500;
                    break;
                case XuanNiuGear.AV500:
                    xuanNiuGear = XuanNiuGear.DV500;
                    break;
                case XuanNiuGear.DV500:
                    xuanNiuGear = XuanNiuGear.DV250;
                    break;
                case XuanNiuGear.DV250:
                    xuanNiuGear = XuanNiuGear.DV50;
                    break;
                case XuanNiuGear.DV50:
                    xuanNiuGear = XuanNiuGear.DV10;
                    break;
                case XuanNiuGear.DV10:
                    xuanNiuGear = XuanNiuGear.DV2_5;
                    break;
                case XuanNiuGear.DV2_5:
                    xuanNiuGear = XuanNiuGear.DA1;
                    break;
                case XuanNiuGear.DA1:
                    xuanNiuGear = XuanNiuGear.DA10;
                    break;
                case XuanNiuGear.DA10:
                    xuanNiuGear = XuanNiuGear.DA100;
                    break;
            }
        }
        else if (name == "OhmZeroLeftButton")
        {
            // Zero-left lowers fTiaoLing by 0.003 and turns the zero knob back 5 degrees, with all
            // four counters stepping along. On Rx100 with y 3, three presses take fTiaoLing from
            // 1.009 to 1.000 and y to 0. Below 0.937 the value is clamped and neither the counters
            // nor the knob move.
            fTiaoLing -= 0.003f;
            if (fTiaoLing < 0.937f)
            {
                fTiaoLing = 0.937f;
            }
            else
            {
                x--;
                y--;
                z--;
                w--;
                // The zero knob keeps fixed X and Y angles; only its Z changes.
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180f, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z - 5f);
            }
        }
        else if (name == "OhmZeroRightButton")
        {
            // Mirror of the left button with a 1.063 ceiling.
            fTiaoLing += 0.003f;
            if (fTiaoLing > 1.063f)
            {
                fTiaoLing = 1.063f;
            }
            else
            {
                x++;
                y++;
                z++;
                w++;
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180f, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z + 5f);
            }
        }

        // Only selector steps play the click; zero-knob presses are silent. UpdateData then runs
        // for every call, refreshing the range data and the knob angle.
        if (name == "左转按钮" || name == "右转按钮")
        {
            ((AudioSource)this.transform.GetComponent("AudioSource")).Play();
        }

        UpdateData();
    }


    /// <summary>
    /// 调整电阻箱旋钮
    /// </summary>
    /// <param name="name">按钮名</param>
    public void DecideOhmBoxRotate(string name)
    {
        // Names map to cases 0 to 9 through the lazily built static dictionary. A null or unknown
        // name changes no digit, yet the click still plays and dianzu is still recomputed.
        if (name != null)
        {
            if (ohmBoxButtons == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(10);
                dictionary.Add("0.1位下转", 0);
                dictionary.Add("0.1位上转", 1);
                dictionary.Add("1位下转", 2);
                dictionary.Add("1位上转", 3);
                dictionary.Add("10位下转", 4);
                dictionary.Add("10位上转", 5);
                dictionary.Add("100位下转", 6);
                dictionary.Add("100位上转", 7);
                dictionary.Add("1000位下转", 8);
                dictionary.Add("1000位上转", 9);
                ohmBoxButtons = dictionary;
            }

            int buttonIndex;
            if (ohmBoxButtons.TryGetValue(name, out buttonIndex))
            {
                switch (buttonIndex)
                {
                    case 0:
                        // Each decade dial turns 36 degrees per digit, ten digits per turn, and
                        // its number wraps between 9 and 0 in both directions.
                        X0.transform.localEulerAngles = new Vector3(0f, 0f, X0.transform.localEulerAngles.z - 36f);
                        if (numX0 > 0)
                        {
                            numX0--;
                        }
                        else
                        {
                            numX0 = 9;
                        }
                        break;
                    case 1:
                        X0.transform.localEulerAngles = new Vector3(0f, 0f, X0.transform.localEulerAngles.z + 36f);
                        if (numX0 < 9)
                        {
                            numX0++;
                        }
                        else
                        {
                            numX0 = 0;
                        }
                        break;
                    case 2:
                        X1.transform.localEulerAngles = new Vector3(0f, 0f, X1.transform.localEulerAngles.z - 36f);
                        if (numX1 > 0)
                        {
                            numX1--;
                        }
                        else
                        {
                            numX1 = 9;
                        }
                        break;
                    case 3:
                        X1.transform.localEulerAngles = new Vector3(0f, 0f, X1.transform.localEulerAngles.z + 36f);
                        if (numX1 < 9)
                        {
                            numX1++;
                        }
                        else
                        {
                            numX1 = 0;
                        }
                        break;
                    case 4:
                        X10.transform.localEulerAngles = new Vector3(0f, 0f, X10.transform.localEulerAngles.z - 36f);
                        if (numX10 > 0)
                        {
                            numX10--;
                        }
                        else
                        {
                            numX10 = 9;
                        }
                        break;
                    case 5:
                        X10.transform.localEulerAngles = new Vector3(0f, 0f, X10.transform.localEulerAngles.z + 36f);
                        if (numX10 < 9)
                        {
                            numX10++;
                        }
                        else
                        {
                            numX10 = 0;
                        }
                        break;
                    case 6:
                        X100.transform.localEulerAngles = new Vector3(0f, 0f, X100.transform.localEulerAngles.z - 36f);
                        if (numX100 > 0)
                        {
                            numX100--;
                        }
                        else
                        {
                            numX100 = 9;
                        }
                        break;
                    case 7:
                        X100.transform.localEulerAngles = new Vector3(0f, 0f, X100.transform.localEulerAngles.z + 36f);
                        if (numX100 < 9)
                        {
                            numX100++;
                        }
                        else
                        {
                            numX100 = 0;
                        }
                        break;
                    case 8:
                        X1000.transform.localEulerAngles = new Vector3(0f, 0f, X1000.transform.localEulerAngles.z - 36f);
                        if (numX1000 > 0)
                        {
                            numX1000--;
                        }
                        else
                        {
                            numX1000 = 9;
                        }
                        break;
                    case 9:
                        X1000.transform.localEulerAngles = new Vector3(0f, 0f, X1000.transform.localEulerAngles.z + 36f);
                        if (numX1000 < 9)
                        {
                            numX1000++;
                        }
                        else
                        {
                            numX1000 = 0;
                        }
                        break;
                }
            }
        }

        ((AudioSource)this.transform.GetComponent("AudioSource")).Play();

        // Box value from the five digits: digits 1, 2, 0, 5, 3 for the 1000, 100, 10, 1 and 0.1
        // decades give 1205.3 ohms. In fenbu 2 Update uses it directly as dianzu.
        dianzu = 1000 * numX1000 + 100 * numX100 + 10 * numX10 + numX1 + 0.1f * numX0;
    }

    /// <summary>
    /// Step 1 instruction for the current stage through TiShiCtrl; any fenbu other than 0 to 2 gets
    /// the last key.
    /// </summary>
    public void BuZhouYi()
    {
        if (fenbu == 0)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Tip"], Lab3D.languagesDic["PHY_ZENVANO_035 0 step oneTip7"]);
        }
        else if (fenbu == 1)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Tip"], Lab3D.languagesDic["PHY_ZENVANO_035 1 step oneTip7"]);
        }
        else if (fenbu == 2)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Tip"], Lab3D.languagesDic["PHY_ZENVANO_035 oneTip8"]);
        }
        else
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Tip"], Lab3D.languagesDic["PHY_ZENVANO_035 oneTip9"]);
        }
    }

    /// <summary>
    /// Step 2 hint and stage goal: fenbu 0 is done on DV10 with the switch closed, clip 1 in socket
    /// 1 and clip 2 in socket 2; fenbu 1 the same on DA100; fenbu 2 once the box is not 0; fenbu 3
    /// on Rx1K. While a goal holds, fenbuPC.UpOrDown is set to 2 every frame.
    /// </summary>
    public void BuZhouEr()
    {
        if (fenbu == 0)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Hint"], Lab3D.languagesDic["PHY_ZENVANO_035 2 step oneTip10"]);
            if (xuanNiuGear == XuanNiuGear.DV10 && isClose01 && jiazi01Num == 1 && jiazi02Num == 2)
            {
                fenbuPC.UpOrDown = 2;
            }
        }

        if (fenbu == 1)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Hint"], Lab3D.languagesDic["PHY_ZENVANO_035 2 step oneTip11"]);
            if (xuanNiuGear == XuanNiuGear.DA100 && isClose01 && jiazi01Num == 1 && jiazi02Num == 2)
            {
                fenbuPC.UpOrDown = 2;
            }
        }

        if (fenbu == 2)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Hint"], Lab3D.languagesDic["PHY_ZENVANO_035 2 step oneTip12"]);
            if (dianzu != 0)
            {
                fenbuPC.UpOrDown = 2;
            }
        }

        if (fenbu == 3)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Hint"], Lab3D.languagesDic["PHY_ZENVANO_035 2 step fenbu3 tip"]);
            if (xuanNiuGear == XuanNiuGear.Rx1K)
            {
                fenbuPC.UpOrDown = 2;
            }
        }
    }

    /// <summary>
    /// Each tip helper shows one localized message through TiShiCtrl. Tips that Update repeats
    /// every frame while a condition holds pass 0.1; tips raised once per event pass 3 or 4. The
    /// last two use JingZenvanoMess instead of TiShiMess.
    /// </summary>
    private static void TiShiChaoChuLiangCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiChaoChuLiangCheng"],0.1f);
    }

    private static void TiShiLiangShengPianDa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiLiangShengPianDa"],0.1f);
    }

    private static void TiShiBuNengCeLiangDianLiu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiBuNengCeLiangDianLiu"],4f);
    }

    private static void TiShiOuMuTiaoLing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiOuMuTiaoLing"], 3f);
    }

    private static void TiShiEYuJiaDuanJie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiEYuJiaDuanJie"], 4f);
    }

    private static void TiShiJieRuZhengQueDianLu()
    {
        TiShiCtrl.instance.JingZenvanoMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiJieRuZhengQueDianLu"], 0.1f);
    }

    private static void TiShiKaiGuanYiDuanKai()
    {
        TiShiCtrl.instance.JingZenvanoMess(Lab3D.languagesDic["PHY_ZENVANO_035 TiShiKaiGuanYiDuanKai"], 3f);
    }

    public void OnApplicationQuit()
    {

    }
}
