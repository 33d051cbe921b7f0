/*
 * Runs an interactive physics-lab scene in which the user drags a cotton piece into a glass tube,
 * places a piston on top and presses it, which triggers an Animator-driven burn. Each Update polls
 * the shared Lab3D mouse state and object layers to drive three drag-and-release handlers, then
 * moves a light around the active camera. The cotton must be dropped into the tube and settle
 * before the piston can be seated, and the piston must be seated before the press is accepted.
 * Drag limits are kept in each object's TCControler through SetTC, and the play-speed sliders set
 * the global Time.timeScale. Start shrinks the fixed physics step, a release into the tube lowers
 * gravity, and OnDestroy sets both back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_zenvano_073 : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 centerPos;
    /// <summary>
    /// Piston position recorded in Start after it is placed; a rejected release in
    /// Update_CheckHuoSai snaps the piston back here.
    /// </summary>
    Vector3 startPos_HuoSai;
    Vector3 targetPos;

    /// <summary>
    /// Set in Start to the most recently started instance.
    /// </summary>
    public static phy_zenvano_073 instance;

    private Button againButton;
    private Button vragainButton;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    public Step step;

    public Transform go_MianHua;
    public Transform go_BoLiTong;
    public Transform go_HuoSai;
    public Transform trigger_BoLiTongUp;
    public Transform Trigger_Hand;

    bool isMovingMianHua;
    bool isMovingHuoSai;
    bool isMovingHand;
    /// <summary>
    /// Trigger component whose isMianHuaEnter and isHuoSaiEnter flags tell the release handlers
    /// whether each object ended up in the tube opening.
    /// </summary>
    public phy_zenvano_073_Trigger_Tong script_TongUp;

    Material mat_MianHua;

    public Light light_Out;
    /// <summary>
    /// 圆半径
    /// </summary>
    public float ridus_Light;

    private Transform camera_PC;
    private Transform camera_VR;

    public bool isAnimationOn;

    public ParticleSystem fire;

    bool isChangingUI;

    public Slider slider_PlaySpeed;
    public Slider slider_PlaySpeedVR;

    /// <summary>
    /// True once the cotton has been released inside the tube; the piston can only be seated while
    /// this is true.
    /// </summary>
    bool isPutMianHua;
    /// <summary>
    /// True once the piston is seated; Update_CheckHuoSai stops handling piston drags from then on,
    /// and PushHuoSai requires it.
    /// </summary>
    bool isPutHuoSai;

    /// <summary>
    /// Set by an accepted press so a second press does nothing until ResetScene clears it.
    /// </summary>
    bool isFire;
    /// <summary>
    /// Blocks presses and ResetScene for 0.8 seconds after a press; RefreshData clears it.
    /// </summary>
    bool isReseting;

    /// <summary>
    /// Last camera mode CheckCamera applied, so it switches cameraMain only when
    /// CameraMain_S.IsChange changes.
    /// </summary>
    private bool isVR;

    public Transform yanShiQi;

    public bool isSelectLookMove;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// 目标方向
    /// </summary>
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text yaXiaBtnTx;
    public Text vryaXiaBtnTx;
    public Text resetBtnTx;
    public Text vrresetBtnTx;


    [MethodImpl(MethodImplOptions.NoInlining)]
public void ChangeLanguage()
    {
        // Both PC and VR copies of each label receive the same dictionary entry, so the two
        // canvases always show matching text.
        vrresetBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266624)];
        resetBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266624)];
        vryaXiaBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266608)];
        yaXiaBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266608)];
        restartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
        // Resets the slider caption to the bare label; SetTimeScaleValue later appends the current
        // speed to it.
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["playSpeed"];
        vrrestartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["playSpeed"];
    }
    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start () {

        // Runs first so the label Text fields are filled before anything else shows.
        ChangeLanguage();

        // Records the initial pose of yanShiQi in targetPos and targetRot.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("Text_UI").transform;
        vrcanvas = GameObject.Find("VR_UI").transform;

        // The reload button on the PC canvas and the one on the VR canvas are found by the same
        // child name, and both restart the scene.
        againButton = canvas.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226134)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226134)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0f,0.7f,-1.21f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f,0.5f,0.0f);

        Lab3D.currentSceneName = "phy_zenvano_073";
        Lab3D.currentSceneTitleName = "Charge Static";
        Lab3D.currentSceneNotesName = "phy_zenvano_073_Content";

        Lab3D.titleNamePY = "jingdianshiyan";

        // Cotton starts at x -0.3 with gravity off, so it stays where it is put until a release
        // into the tube turns gravity on.
        go_MianHua.position = new Vector3(-0.3f, 0, 0);
        go_MianHua.GetComponent<Rigidbody>().useGravity = false;

        isPutMianHua = false;
        isMovingMianHua = false;

        mat_MianHua = go_MianHua.GetChild(0).GetComponent<MeshRenderer>().material;

        go_HuoSai.position = new Vector3(0.3f, 0.04f, 0);

        // Piston starts lying on its side; the seated pose in Update_CheckHuoSai resets it to zero
        // rotation.
        go_HuoSai.eulerAngles = new Vector3(0, 0, -90);

        startPos_HuoSai = go_HuoSai.position;

        // This piston child and the hand trigger stay off until the piston is seated.
        go_HuoSai.GetChild(0).GetChild(1).gameObject.SetActive(false);
        Trigger_Hand.GetComponent<Collider>().enabled = false;

        isPutHuoSai = false;
        isMovingHuoSai = false;
        isMovingHand = false;

        script_TongUp.isHuoSaiEnter = false;
        script_TongUp.isMianHuaEnter = false;

        fire.gameObject.SetActive(false);

        // Guards the slider writes below so SetTimeScale and SetTimeScaleVR return instead of
        // changing Time.timeScale during setup.
        isChangingUI = true;

        slider_PlaySpeed.value = 1;
        slider_PlaySpeedVR.value = 1;
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["playSpeed"];
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["playSpeed"];

        isChangingUI = false;

        // Fixed step of 0.001 s gives twenty times as many physics steps as the 0.02 s value
        // OnDestroy sets back.
        Time.fixedDeltaTime = 0.001f;

        cameraMain = GameObject.Find("camera_Main").transform;

        // Starts in step with the camera mode, so CheckCamera makes no switch on the first frame.
        isVR = CameraMain_S.IsChange;

        StartStep1();

        go_MianHua.tag = "Moveable";
        go_HuoSai.tag = "Moveable";

        Lab3D.UpdatePlayerAndPlayerControl();

        isAnimationOn = false;
        isFire = false;

        mat_MianHua.color = Color.white;
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update () {

        // World-space raycasting on the VR canvas is active only while CameraMain_S.IsChange is
        // true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // The three handlers each read Lab3D.mouseState on their own; the order matters only
        // because a seated piston enables the hand trigger that the third handler reads.
        Update_CheckMianHua();
        Update_CheckHuoSai();
        Update_CheckPush_HuoSai();

        Update_CheckLight();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update_CheckMianHua()
    {
        // The first frame of a drag (mouse state 1 with the object on layer 8) only sets the flag;
        // drag limits are applied from the second frame on.
        if (Lab3D.mouseState == 1 && go_MianHua.gameObject.layer == 8)
        {
            if (!isMovingMianHua)
            {
                isMovingMianHua = true;
            }
            else
            {
                CheckTC_MianHua();
            }
        }
        else if (isMovingMianHua)
        {
            // Release: the layer goes back to 0 so the next press has to set layer 8 again before
            // a new drag starts.
            isMovingMianHua = false;
            go_MianHua.gameObject.layer = 0;
            ShowLine.UseObj = null;

            if (script_TongUp.isMianHuaEnter)
            {
                go_MianHua.gameObject.tag = "Moveable";
                Lab3D.UpdatePlayerAndPlayerControl();

                // Keeps only the height and zeroes x and z, centring the cotton on the tube axis
                // before it falls.
                Vector3 mousePos = Vector3.zero;
                Vector3 newpos = go_MianHua.position;
                mousePos.y = newpos.y;
                go_MianHua.position = mousePos;
                go_MianHua.GetComponent<Rigidbody>().useGravity = true;

                // Global gravity of -0.5 makes the drop slow; OnDestroy restores -9.81.
                Physics.gravity = new Vector3(0, -0.5f, 0);

                isPutMianHua = true;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckTC_MianHua()
    {
        Vector3 pos = go_MianHua.position;
        float x = pos.x;
        float y = pos.y;

        //脚本中使用世界坐标坐标
        if (y >= 0.28f)
        {
            SetTC(go_MianHua.GetComponent<TCControler>(), -0.5f, 0, 0.0055f, 0.5f);
        }
        else if (x >= -0.5f && x < -0.059f)
        {
            SetTC(go_MianHua.GetComponent<TCControler>(), -0.5f, 0, -0.06f, 0.5f);
        }
        else if (x >= -0.059f && x <= 0.0055f)
        {
            SetTC(go_MianHua.GetComponent<TCControler>(), -0.0055f, 0.025f, 0.0055f, 0.5f);
        }
    }
    /// <summary>
    /// 火漆移动
    /// </summary>
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update_CheckHuoSai()
    {
        // Once seated, the piston is no longer handled as a drag object.
        if (isPutHuoSai)
        {
            return;
        }

        if (Lab3D.mouseState == 1 && go_HuoSai.gameObject.layer == 8)
        {
            if (!isMovingHuoSai)
            {
                isMovingHuoSai = true;
            }
            else
            {
                CheckTC_HuoSai();
            }
            return;
        }

        if (!isMovingHuoSai)
        {
            return;
        }

        isMovingHuoSai = false;
        go_HuoSai.gameObject.layer = 0;
        ShowLine.UseObj = null;

        if (!script_TongUp.isHuoSaiEnter)
        {
            return;
        }

        // Seating requires cotton that is both released into the tube and settled below y 0.04.
        // Otherwise the piston is sent back to its start position and the cotton hint appears.
        if (isPutMianHua && go_MianHua.position.y < 0.04f)
        {
            isPutHuoSai = true;
            go_HuoSai.tag = "Moveable";
            Lab3D.UpdatePlayerAndPlayerControl();
            go_HuoSai.GetComponent<Collider>().enabled = false;
            // Snaps the piston upright onto the tube mouth at height 0.29 and disables its
            // collider so it stays there.
            go_HuoSai.position = new Vector3(0, 0.29f, 0);
            go_HuoSai.eulerAngles = Vector3.zero;
            go_HuoSai.GetChild(0).GetChild(1).gameObject.SetActive(true);
            Trigger_Hand.GetComponent<Collider>().enabled = true;
            // Stops the cotton falling once the piston is in place.
            go_MianHua.GetComponent<Rigidbody>().useGravity = false;

            StartStep2();
        }
        else
        {
            go_HuoSai.position = startPos_HuoSai;
            TiShiMianHua();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckTC_HuoSai()
    {
        Vector3 pos = go_HuoSai.position;
        float y = pos.y;
        float x = pos.x;

        // From x 0.115 to 0.5 the floor is y 0.04 until the piston is raised above 0.32; then x
        // may go down to 0.032. Between 0.032 and 0.115 the floor is 0.32, so the piston reaches
        // the tube only from above.
        if(x >= 0.115f && x <= 0.5f)
        {
            if(y <= 0.32f)
            {
                SetTC(go_HuoSai.GetComponent<TCControler>(), 0.115f, 0.04f, 1, 0.5f);
            }
            else
            {
                SetTC(go_HuoSai.GetComponent<TCControler>(), 0.032f, 0.04f, 1, 0.5f);
            }
        }
        else if(x >= 0.032f && x < 0.115f)
        {
            SetTC(go_HuoSai.GetComponent<TCControler>(), 0.032f, 0.32f, 1, 0.5f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update_CheckPush_HuoSai()
    {
        // Acts only on the first frame of a press on the hand trigger: it calls PushHuoSai once
        // and disables the trigger's collider.
        if (Lab3D.mouseState == 1 && Trigger_Hand.gameObject.layer == 8)
        {
            if (!isMovingHand)
            {
                isMovingHand = true;

                PushHuoSai();

                Trigger_Hand.GetComponent<Collider>().enabled = false;
            }
        }else if (isMovingHand)
        {
            isMovingHand = false;
            Trigger_Hand.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update_CheckLight()
    {
        CheckCamera();
        CheckLightPos();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckCamera()
    {
        // Camera switching is done only when CameraMain_S.IsVR is true; otherwise cameraMain stays
        // as Start set it.
        if (!CameraMain_S.IsVR)
        {
            return;
        }

        if (CameraMain_S.IsChange)
        {
            if (isVR)
            {
                return;
            }
            isVR = true;

            // The VR head and PC camera transforms are found on first use and cached.
            if(camera_VR == null)
            {
                camera_VR = ShowLine.VR_Head.transform;
            }

            cameraMain = camera_VR;
        }
        else
        {
            if (!isVR)
            {
                return;
            }
            isVR = false;

            if(camera_PC == null)
            {
                camera_PC = GameObject.Find("camera_Main").transform;
            }

            cameraMain = camera_PC;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckLightPos()
    {
        // The light follows the camera only while isAnimationOn is true.
        if (!isAnimationOn)
        {
            return;
        }

        // The camera offset is scaled so its horizontal part has length ridus_Light, and the
        // height is then clamped. Example: offset (0.3, 0.5, 0.4) has horizontal length 0.5; with
        // ridus_Light 0.2 it becomes (0.12, 0.2, 0.16), and the clamp gives (0.12, 0.13, 0.16).
        Vector3 pos = cameraMain.position - centerPos;

        Vector3 pos_test = pos;

        pos_test.y = 0;
        pos = pos / pos_test.magnitude * ridus_Light;

        pos.y = Mathf.Clamp(pos.y, 0.02f, 0.13f);

        light_Out.transform.position = pos;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Particle_Start()
    {
        fire.gameObject.SetActive(true);
        fire.Play();

        // Darkens the cotton material to show it has burned; ResetScene sets it back to white.
        mat_MianHua.color = Color.black;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Particle_Stop()
    {
        // Disables the Animator; ResetScene enables it again.
        GetComponent<Animator>().enabled = false;
    }
    /// <summary>
    /// 滑块拖动时修改时间流速
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTimeScale()
    {
        if (isChangingUI)
            return;

        // Maps the slider range 0 to 1 onto speed 0.2 to 1; for example, slider 0.5 gives 0.5 ×
        // 0.8 + 0.2 = 0.6.
        SetTimeScaleValue(slider_PlaySpeed.value * 0.8f + 0.2f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTimeScaleVR()
    {
        if (isChangingUI)
            return;

        SetTimeScaleValue(slider_PlaySpeedVR.value * 0.8f + 0.2f);
    }

    /// <summary>
    /// 修改时间流速 0.2-1
    /// </summary>
    /// <param name="value"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetTimeScaleValue(float value)
    {
        // Out-of-range input is clamped, so a value of 1.5 becomes 1.
        value = Mathf.Clamp(value, 0.2f, 1f);

        // Writing back to the sliders below raises their change handlers, and this flag makes
        // SetTimeScale and SetTimeScaleVR return so they don't call back in.
        isChangingUI = true;
        Time.timeScale = value;

        // Reverse mapping keeps both sliders matched; for example, speed 0.6 gives (0.6 − 0.2) /
        // 0.8 = 0.5.
        slider_PlaySpeed.value = (value - 0.2f) / 0.8f;
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = string.Format("" + Lab3D.languagesDic["playSpeed"] + "：（{0}）",value);

        slider_PlaySpeedVR.value = (value - 0.2f) / 0.8f;
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = string.Format("" + Lab3D.languagesDic["playSpeed"] + "：（{0}）", value);

        isChangingUI = false;
    }
    /// <summary>
    /// 按下摩擦
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PushHuoSai()
    {

        // The checks run in order. During the lockout nothing happens; with no seated piston the
        // order hint is shown; after a burn nothing happens; and nothing happens unless the cotton
        // lies within 0.01 of (0, 0.02, 0).
        if (isReseting)
        {
            return;
        }
        if (!isPutHuoSai)
        {
            TiShiBuZhouYi();
            return;
        }
        if (isFire)
        {
            return;
        }
        if (Vector3.Distance(go_MianHua.position, new Vector3(0, 0.02f, 0)) >= 0.01f)
        {
            return;
        }
        // Starts the 0.8 s lockout before firing the Animator trigger, so repeated clicks during
        // that time are ignored.
        isReseting = true;
        StartCoroutine(RefreshData());
        GetComponent<Animator>().SetTrigger("Push");
        isFire = true;
    }
    /// <summary>
    /// 复位
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetScene()
    {
        if (isReseting)
        {
            return;
        }
        // A reset is refused while the lockout runs or while isAnimationOn is set.
        if (isAnimationOn)
        {
            return;
        }

        go_MianHua.tag = "Moveable";
        go_HuoSai.tag = "Moveable";

        Lab3D.UpdatePlayerAndPlayerControl();

        GetComponent<Animator>().enabled = true;

        isPutMianHua = false;
        isPutHuoSai = false;

        isFire = false;
        isAnimationOn = false;

        script_TongUp.isMianHuaEnter = false;
        script_TongUp.isHuoSaiEnter = false;

        // Positions are restored through TCControler.localPosition, together with the same drag
        // limits the objects start with.
        go_MianHua.GetComponent<TCControler>().localPosition = new Vector3(-0.3f, 0, 0);
        go_MianHua.GetComponent<BoxCollider>().enabled = true;
        go_MianHua.GetComponent<Rigidbody>().useGravity = false;
        SetTC(go_MianHua.GetComponent<TCControler>(), -0.5f, 0, 1, 0.5f);

        mat_MianHua.color = Color.white;

        go_HuoSai.GetComponent<TCControler>().localPosition = new Vector3(0.3f, 0.04f, 0);
        go_HuoSai.eulerAngles = new Vector3(0, 0, -90);
        go_HuoSai.GetComponent<BoxCollider>().enabled = true;
        SetTC(go_HuoSai.GetComponent<TCControler>(), 0.115f, 0.04f, 1, 0.5f);

        go_HuoSai.GetChild(0).GetChild(1).gameObject.SetActive(false);
        // The hand trigger turns off again, so a press cannot fire until the piston is seated once
        // more.
        Trigger_Hand.GetComponent<BoxCollider>().enabled = false;

        fire.gameObject.SetActive(false);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator RefreshData()
    {
        // Waits 0.8 s of scaled time, so at time scale 0.2 the lockout lasts 4 real seconds.
        yield return new WaitForSeconds(0.8f);
        isReseting = false;
    }

    /// <summary>
    /// 设置拖拽范围
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        // Null controllers are ignored.
        bool change = false;
        if (tc == null)
        {
            return;
        }

        // Each bound is overwritten only when it differs by at least 0.001, and Refresh runs only
        // if one changed, so calling this every drag frame with the same limits costs no refresh.
        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            change = true;
        }

        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            change = true;
        }

        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            change = true;
        }

        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            change = true;
        }

        if (change)
        {
            tc.Refresh();
        }
    }
    /// <summary>
    /// 第一步Hint
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartStep1()
    {
        // Shows the first instruction and sets step to step1; StartStep2 does the same for step
        // two after the piston is seated.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226614)]);

        step = Step.step1;
    }
    /// <summary>
    /// 第二步Hint
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226628)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226638)]);
        step = Step.step2;
    }
    /// <summary>
    /// 第三步Hint
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartStep3()
    {
        // Takes a literal message with an empty second text, unlike the first two steps, which use
        // dictionary entries for both.
        TiShiCtrl.instance.BuZhouMess("推动火漆让其左右摇晃", string.Empty);
        step = Step.step3;
    }
    /// <summary>
    /// 第四步Hint
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess("棉花燃烧成黑灰", string.Empty);
        step = Step.step4;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("选择一种火漆材料进行检验，之后将火漆点到玻璃棒尖端并接触验电器上的金属块观察验电器指针偏转情况", string.Empty);
        step = Step.step5;
    }
    /// <summary>
    /// 提示操作
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiMianHua()
    {
        // Hint duration grows with the play speed: at time scale 0.5 the value passed is 1.5.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266784)], Time.timeScale * 3f);
    }
    /// <summary>
    /// 提示不可调整顺序
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiBuZhouYi()
    {
        // Shown when a press arrives before the piston is seated.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266796)], Time.timeScale * 3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RestartScene()
    {
        // Time.timeScale is global and survives a scene load, so it is set back to 1 before the
        // reload.
        Time.timeScale = 1;
        SceneManager.LoadScene("phy_zenvano_073");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        // Restores the fixed step, time scale and gravity that Start, the sliders and the cotton
        // release changed, since all three are global settings.
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1.0f;

        Physics.gravity = new Vector3(0, -9.81f, 0);
    }

    /// <summary>
    /// Current instruction stage, set only by the StartStep methods.
    /// </summary>
    public enum Step
    {
        step1, step2, step3, step4, step5
    }
}
