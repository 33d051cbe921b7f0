/*
 * Drives one interactive circuit experiment in a Unity scene: a power supply, two rotating lever
 * switches (S1 and S2), a DC/AC selector and a bulb whose light fades toward a target brightness.
 * Mouse drags, desktop sliders and VR sliders all lead into the same Change methods. Those methods
 * update the shared flags doesDianYuan, doesTongDian, doesDuanLu and isZhiLiu, then call
 * CheckState. CheckState turns the flags into the bulb's target intensity and fade speed, and
 * moves the guided lesson through its five steps. Update polls the mouse-driven controls each
 * frame and eases the lever rotations and the light toward their targets. isChanging locks most
 * inputs while timed Invoke calls cycle the power or switches, and isChangingUI stops programmatic
 * slider writes from re-entering the slider handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_zenvano_057 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so after RestartScene reloads the scene it points at the new instance.
    /// </summary>
    public static phy_zenvano_057 instance;

    private Button againButton;         // 再次进行
    private Button vragainButton;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    /// <summary>
    /// Current lesson step; each StartStepN sets it and CheckState moves it forward one stage at a
    /// time.
    /// </summary>
    public Step step;

    public Transform xueShengDianYuan;
    public Transform trigger_DianYuan;
    public bool doesDianYuan;
    /// <summary>
    /// Edge-detection flag: one mouse press toggles the power once, however many frames the button
    /// is held.
    /// </summary>
    private bool isTouchingDianYuan;

    public Slider dianYuanSlider;
    public Slider dianYuanVRSlider;
    public Transform lightKaiGuan;
    /// <summary>
    /// Power indicator material; its emission shows dim grey at start, green when on, black when
    /// off, and is set to black again in OnDestroy.
    /// </summary>
    private Material lightMaterial;

    public Transform rotateKaiGuan;
    public Transform moveKaiGuan;
    private Transform lookPos;
    public bool doesTongDian;
    private bool isMovingKaiGuan;
    /// <summary>
    /// Angle threshold shared by both levers: any requested angle from 0 up to and including this
    /// value counts as closed.
    /// </summary>
    public float rightDeg;
    public Slider kaiGuanSlider;
    public Slider kaiGuanSliderVR;
    /// <summary>
    /// Target z angle for the S1 lever, kept within 0..60 by ChangeKaiGuanDeg; CheckKaiGuan eases
    /// the lever toward it every frame.
    /// </summary>
    private float tarDeg1;

    public Transform rotateDuanLu;
    public Transform moveDuanLu;
    private Transform lookPos2;
    public bool doesDuanLu;
    private bool isMovingDuan;
    public Slider dianGanSlider;
    public Slider dianGanSliderVR;
    private float tarDeg2;

    public bool isZhiLiu;                   // 当前是直流或交流
    public Button switchButton;
    public Button switchButtonVR;
    public Transform[] line1Points;
    public Transform[] line2Points;
    public Transform dengPao;
    private Light lightDengPao;
    /// <summary>
    /// Bulb brightness that CheckLightIntensity fades toward; CheckState sets it from the circuit
    /// flags.
    /// </summary>
    private float tarIntensity;
    public float intensityZhiLiu;
    public float intensityJiaoLiu;

    /// <summary>
    /// Fraction of the remaining brightness gap closed per frame; CheckState picks it from
    /// lerpLightSlow or lerpLightQuick.
    /// </summary>
    private float lerpLight;
    public float lerpLightSlow;
    public float lerpLightQuick;
    /// <summary>
    /// Raised around code that writes the power sliders, so SetDianYuan and SetDianYuanVR ignore
    /// those writes instead of toggling the power again.
    /// </summary>
    private bool isChangingUI;
    public float lerpValue;
    /// <summary>
    /// Set while a timed power or switch cycle is pending; most input handlers return early until
    /// BiHeKaiGuan or DaKaiDianYuan clears it.
    /// </summary>
    private bool isChanging;

    public phy_zenvano_DianXueVRMove vrMove;
    public Transform zhiLiuLeft;
    public Transform zhiLiuRight;
    public Transform jiaoLiuLeft;
    public Transform jiaoLiuRight;

    public Text restartText; //重试Text
    public Text vrrestartText; //重试Text
    public Text kaiGuanSdTx;
    public Text vrkaiGuanSdTx;
    public TextMesh kaiGuanATx;
    public TextMesh kaiGuanBTx;
    public TextMesh dengPaoTx;
    public TextMesh dianGanTx;
    public enum Step
    {
        step1, step2, step3, step4, step5
    }

    /// <summary>
    /// Writes each localized string to both the desktop and the VR copy of the same label.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = vrrestartText.text = Lab3D.languagesDic["chongShi"];
        switchButton.transform.GetChild(0).GetComponent<Text>().text = switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["zhiLiu"];
        kaiGuanSdTx.text = vrkaiGuanSdTx.text = Lab3D.languagesDic["touZhuanJinLai"];
    }

    void Start()
    {
        // Runs before instance is assigned, so nothing it does may rely on
        // phy_zenvano_057.instance.
        ChangeLanguage();
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;

        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Initial camera position and look-at point for this scene, stored on the shared
        // Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.518f, -1.062f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.35f, 0);

        Lab3D.currentSceneName = "phy_zenvano_057";
        Lab3D.currentSceneTitleName = "电学-闭合电路欧姆定律";
        Lab3D.currentSceneNotesName = "电学-闭合电路欧姆定律实验讲义";
        Lab3D.titleNamePY = "dianxue-biheDianLuOuMu";

        StartStep1();

        doesDianYuan = false;
        isTouchingDianYuan = false;

        // The indicator starts dim grey with its child hidden; ChangeDianYuan later switches it to
        // green or black.
        lightMaterial = lightKaiGuan.GetComponent<MeshRenderer>().material;
        lightMaterial.EnableKeyword("_EMISSION");
        lightMaterial.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightKaiGuan.GetChild(0).gameObject.SetActive(false);

        // While this flag is up, any slider callback fired by these writes returns without acting.
        isChangingUI = true;
        dianYuanSlider.value = dianYuanVRSlider.value = 0.0f;
        isChangingUI = false;

        lookPos = rotateKaiGuan.GetChild(0);
        doesTongDian = false;
        isMovingKaiGuan = false;

        // Both levers start at 60 degrees with their drag handles at the matching raised poses;
        // whether 60 counts as closed is decided by rightDeg.
        tarDeg1 = 60;
        ChangeKaiGuanDeg(60);
        SetKaiGuanTrigger(60);

        lookPos2 = rotateDuanLu.GetChild(0);
        doesDuanLu = false;
        isMovingDuan = false;

        tarDeg2 = 60;
        ChangeDuanLuDeg(60);
        SetDuanLuTrigger(60);

        // Child 1 of the bulb holds the Light and child 0 is toggled with it; both stay hidden
        // until CheckState sees power and S1 both on.
        lightDengPao = dengPao.GetChild(1).GetComponent<Light>();
        dengPao.GetChild(0).gameObject.SetActive(false);
        dengPao.GetChild(1).gameObject.SetActive(false);
        lightDengPao.intensity = 0f;
        tarIntensity = 0;
        lerpLight = lerpLightQuick;

        // Starts in DC mode; SwitchDianYuan flips this flag and shifts the line points to match.
        isZhiLiu = true;
        switchButton.transform.GetChild(0).GetComponent<Text>().text = switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["zhiLiu"];

        isChanging = false;
    }

    void Update()
    {
        // The world-space VR canvas receives raycasts only while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // Input checks run before the light fade, so a state change made this frame already moves
        // the bulb's intensity in the same frame.
        CheckDianYuan();
        CheckKaiGuan();
        CheckDuanLu();
        CheckLightIntensity();
    }

    /// <summary>
    /// The bulb lights only when power and S1 are both on. In DC, S2 closed gives intensityZhiLiu
    /// with a quick fade, and S2 open gives one unit less with a slow fade. In AC, S2 closed gives
    /// intensityZhiLiu and S2 open gives intensityJiaoLiu, both quick. In every other case the bulb
    /// hides and fades quickly to zero.
    /// </summary>
    private void CheckState()
    {
        if (doesDianYuan && doesTongDian)
        {
            dengPao.GetChild(0).gameObject.SetActive(true);
            dengPao.GetChild(1).gameObject.SetActive(true);

            if (isZhiLiu)
            {
                if (doesDuanLu)
                {
                    lerpLight = lerpLightQuick;
                    tarIntensity = intensityZhiLiu;
                }
                else
                {
                    lerpLight = lerpLightSlow;
                    tarIntensity = intensityZhiLiu - 1f;
                }
            }
            else
            {
                if (doesDuanLu)
                {
                    tarIntensity = intensityZhiLiu;
                }
                else
                {
                    tarIntensity = intensityJiaoLiu;
                }
                lerpLight = lerpLightQuick;
            }
        }
        else
        {
            dengPao.GetChild(0).gameObject.SetActive(false);
            dengPao.GetChild(1).gameObject.SetActive(false);
            tarIntensity = 0f;
            lerpLight = lerpLightQuick;
        }

        // The lesson advances at most one step per call and only while the circuit is live. Step1
        // goes to step2 in DC with S2 open, step2 to step3 by closing S2, step3 to step4 in AC
        // with S2 open, and step4 to step5 by closing S2 in AC. Step5 has no case, so it is final.
        if (doesDianYuan && doesTongDian)
        {
            switch (step)
            {
                case Step.step1:
                    if (isZhiLiu && !doesDuanLu) StartStep2();
                    break;
                case Step.step2:
                    if (isZhiLiu && doesDuanLu) StartStep3();
                    break;
                case Step.step3:
                    if (!isZhiLiu && !doesDuanLu) StartStep4();
                    break;
                case Step.step4:
                    if (!isZhiLiu && doesDuanLu) StartStep5();
                    break;
            }
        }
    }

    /// <summary>
    /// Mouse path for the power toggle; it is skipped entirely while a timed cycle is pending.
    /// </summary>
    private void CheckDianYuan()
    {
        if (isChanging)
        {
            return;
        }

        //按下鼠标左键
        if (Lab3D.mouseState == MouseState.Down && trigger_DianYuan.gameObject.layer == 8)
        {
            // Layer 8 marks the trigger as picked. Toggling happens only on the first frame of a
            // press, because isTouchingDianYuan stays true until release.
            if (!isTouchingDianYuan)
            {
                isTouchingDianYuan = true;

                if (doesDianYuan)
                {
                    ChangeDianYuan(false);
                }
                else
                {
                    ChangeDianYuan(true);
                }
            }
        }
        else if (isTouchingDianYuan)
        {
            // On release the trigger's layer goes back to 0 and ShowLine.UseObj is cleared, so the
            // next press must pick the trigger again before it can toggle.
            isTouchingDianYuan = false;
            trigger_DianYuan.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Desktop slider handler: it ignores values between the ends, acts only at exactly 0 or 1, and
    /// returns when the power already matches.
    /// </summary>
    public void SetDianYuan()
    {
        if (isChanging)
        {
            return;
        }

        if (isChangingUI)
        {
            return;
        }

        if (dianYuanSlider.value == 1)
        {
            if (doesDianYuan)
            {
                return;
            }
            ChangeDianYuan(true);
        }
        else if (dianYuanSlider.value == 0)
        {
            if (!doesDianYuan)
            {
                return;
            }

            ChangeDianYuan(false);
        }
    }

    /// <summary>
    /// Works like SetDianYuan but without the already-matching check, so a value of exactly 1 or 0
    /// always reaches ChangeDianYuan.
    /// </summary>
    public void SetDianYuanVR()
    {
        if (isChanging)
        {
            return;
        }

        if (isChangingUI)
        {
            return;
        }


        if (dianYuanVRSlider.value == 1)
        {
            ChangeDianYuan(true);
        }
        else if (dianYuanVRSlider.value == 0)
        {
            ChangeDianYuan(false);
        }

    }

    /// <summary>
    /// Turning power on while S1 is closed first locks inputs and opens S1. DaKaiDianYuan then runs
    /// 0.5 s later to clear the lock and call back in here.
    /// </summary>
    private void ChangeDianYuan(bool state)
    {
        if (state)
        {
            if (doesTongDian)
            {
                isChanging = true;
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
                Invoke("DaKaiDianYuan", 0.5f);
            }

            // The supply model tilts to z -20 when on and 20 when off. Both sliders are synced
            // under isChangingUI so their handlers stay idle.
            doesDianYuan = true;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, -20);
            isChangingUI = true;
            dianYuanSlider.value = 1;
            dianYuanVRSlider.value = 1;
            isChangingUI = false;

            lightKaiGuan.GetChild(0).gameObject.SetActive(true);
            lightMaterial.SetColor("_EmissionColor", new Color(0f, 0.6f, 0f));
        }
        else
        {
            doesDianYuan = false;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, 20);
            isChangingUI = true;
            dianYuanSlider.value = 0;
            dianYuanVRSlider.value = 0;
            isChangingUI = false;

            lightKaiGuan.GetChild(0).gameObject.SetActive(false);
            lightMaterial.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
        }

        // Re-evaluates the bulb and the lesson step after every power change.
        CheckState();
    }

    /// <summary>
    /// Timed end of a SwitchDianYuan cycle: it releases the input lock and closes S1 with its
    /// handle back in the closed pose.
    /// </summary>
    private void BiHeKaiGuan()
    {
        isChanging = false;
        ChangeKaiGuanDeg(0);
        SetKaiGuanTrigger(0);
    }

    /// <summary>
    /// Mouse drag of S1, skipped while isChanging; the easing at the end runs every frame
    /// regardless of the lock.
    /// </summary>
    public void CheckKaiGuan()
    {
        if (!isChanging)
        {
            //按下鼠标左键
            if (Lab3D.mouseState == MouseState.Down && moveKaiGuan.gameObject.layer == 8)
            {
                // The first frame of a press only marks the drag start; later frames read the
                // handle's angle around the pivot.
                if (!isMovingKaiGuan)
                {
                    isMovingKaiGuan = true;
                }
                else
                {
                    // Vector3.Angle is unsigned, from 0 to 180, and ChangeKaiGuanDeg clamps it to
                    // 0..60. For example, a handle straight above the pivot gives 90, which
                    // becomes a target of 60.
                    tarDeg1 = Vector3.Angle(Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);
                    ChangeKaiGuanDeg(tarDeg1);
                }
            }
            // 当前鼠标抬起
            else if (isMovingKaiGuan)
            {
                isMovingKaiGuan = false;
                moveKaiGuan.gameObject.layer = 0;

                ShowLine.UseObj = null;

                // Snap on release: 0 through 30 closes the lever at 0 and anything above 30 opens
                // it at 60. Exactly 30 closes, because the first test wins.
                tarDeg1 = Vector3.Angle(Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);

                if (tarDeg1 >= 0 && tarDeg1 <= 30)
                {
                    ChangeKaiGuanDeg(0);
                    SetKaiGuanTrigger(0);
                }
                else if (tarDeg1 >= 30)
                {
                    ChangeKaiGuanDeg(60);
                    SetKaiGuanTrigger(60);
                }
            }
        }

        // localEulerAngles reports z in the range 0..360, which matches targets kept between 0 and
        // 60.
        Vector3 vec = rotateKaiGuan.localEulerAngles;
        float deg = vec.z;

        // Each frame closes lerpValue of the remaining gap until it is within 0.1 degree. With
        // lerpValue 0.2, a move from 60 toward 0 goes 60, 48, 38.4 and so on.
        if (Mathf.Abs(tarDeg1 - deg) >= 0.1f)
        {
            rotateKaiGuan.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(deg, tarDeg1, lerpValue));
        }
    }

    /// <summary>
    /// Desktop S1 slider handler. It does nothing while both sliders agree, which is always true
    /// after ChangeKaiGuanDeg writes both, so only a new change to this slider gets through.
    /// </summary>
    public void SetKaiGuan()
    {
        if (isChanging)
        {
            return;
        }

        if (kaiGuanSlider.value == kaiGuanSliderVR.value)
        {
            return;
        }

        if (kaiGuanSlider.value == 0)
        {
            if (!doesTongDian)
            {
                return;
            }

            // ChangeKaiGuanDeg below decides doesTongDian again from the angle and rightDeg.
            doesTongDian = false;
            ChangeKaiGuanDeg(60);
            SetKaiGuanTrigger(60);
        }
        else if (kaiGuanSlider.value == 1)
        {
            if (doesTongDian)
            {
                return;
            }

            doesTongDian = true;
            ChangeKaiGuanDeg(0);
            SetKaiGuanTrigger(0);
        }

    }

    /// <summary>
    /// Mirror of SetKaiGuan, driven by the VR slider and compared against the desktop one.
    /// </summary>
    public void SetKaiGuanVR()
    {
        if (isChanging)
        {
            return;
        }

        if (kaiGuanSliderVR.value == kaiGuanSlider.value)
        {
            return;
        }

        if (kaiGuanSliderVR.value == 0)
        {
            if (!doesTongDian)
            {
                return;
            }

            doesTongDian = false;
            ChangeKaiGuanDeg(60);
            SetKaiGuanTrigger(60);
        }
        else if (kaiGuanSliderVR.value == 1)
        {
            if (doesTongDian)
            {
                return;
            }

            doesTongDian = true;
            ChangeKaiGuanDeg(0);
            SetKaiGuanTrigger(0);
        }

    }

    /// <summary>
    /// The one place where S1's open or closed state is decided. The target angle is clamped to
    /// 0..60 and both sliders are set to 1 (closed) or 0 (open). A negative angle matches neither
    /// branch, but CheckState still runs.
    /// </summary>
    private void ChangeKaiGuanDeg(float deg)
    {
        if (deg >= 0 && deg <= rightDeg)
        {
            doesTongDian = true;
            tarDeg1 = Mathf.Clamp(deg, 0, 60);
            kaiGuanSlider.value = 1;
            kaiGuanSliderVR.value = 1;
        }
        else if (deg >= rightDeg)
        {
            doesTongDian = false;
            tarDeg1 = Mathf.Clamp(deg, 0, 60);
            kaiGuanSlider.value = 0;
            kaiGuanSliderVR.value = 0;
        }

        CheckState();
    }

    /// <summary>
    /// Puts S1's drag handle at a fixed world rotation and position for the closed (0) or open (60)
    /// pose; any other value leaves the handle unchanged.
    /// </summary>
    private void SetKaiGuanTrigger(int value)
    {
        if (value == 0)
        {
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 0);
            moveKaiGuan.position = new Vector3(0.042f, 0.031f, -0.186f);
        }
        else if (value == 60)
        {
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 60);
            moveKaiGuan.position = new Vector3(0.002f, 0.100f, -0.186f);
        }
    }

    /// <summary>
    /// Same drag, snap and easing as CheckKaiGuan, but for S2 and with no isChanging check, so S2
    /// can still be dragged during a timed cycle.
    /// </summary>
    private void CheckDuanLu()
    {
        //按下鼠标左键
        if (Lab3D.mouseState == MouseState.Down && moveDuanLu.gameObject.layer == 8)
        {
            if (!isMovingDuan)
            {
                isMovingDuan = true;
            }
            else
            {
                tarDeg2 = Vector3.Angle(Vector3.right, moveDuanLu.position - rotateDuanLu.position);
                ChangeDuanLuDeg(tarDeg2);
            }
        }
        // 当前鼠标抬起
        else if (isMovingDuan)
        {
            isMovingDuan = false;
            moveDuanLu.gameObject.layer = 0;

            ShowLine.UseObj = null;

            tarDeg2 = Vector3.Angle(Vector3.right, moveDuanLu.position - rotateDuanLu.position);

            if (tarDeg2 >= 0 && tarDeg2 <= 30)
            {
                ChangeDuanLuDeg(0);
                SetDuanLuTrigger(0);
            }
            else if (tarDeg2 >= 30)
            {
                ChangeDuanLuDeg(60);
                SetDuanLuTrigger(60);
            }
        }

        Vector3 vec = rotateDuanLu.localEulerAngles;
        float deg = vec.z;

        if (Mathf.Abs(tarDeg2 - deg) >= 0.1f)
        {
            rotateDuanLu.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(deg, tarDeg2, lerpValue));
        }

    }

    /// <summary>
    /// Desktop S2 slider handler, with the same sync guard and early returns as SetKaiGuan.
    /// </summary>
    public void SetDianGan()
    {
        if (isChanging)
        {
            return;
        }

        if (dianGanSlider.value == dianGanSliderVR.value)
        {
            return;
        }

        if (dianGanSlider.value == 0)
        {
            if (!doesDuanLu)
            {
                return;
            }

            doesDuanLu = false;
            ChangeDuanLuDeg(60);
            SetDuanLuTrigger(60);
        }
        else if (dianGanSlider.value == 1)
        {
            if (doesDuanLu)
            {
                return;
            }

            doesDuanLu = true;
            ChangeDuanLuDeg(0);
            SetDuanLuTrigger(0);
        }

    }

    /// <summary>
    /// Mirror of SetDianGan, driven by the VR slider.
    /// </summary>
    public void SetDianGanVR()
    {
        if (isChanging)
        {
            return;
        }
        if (dianGanSliderVR.value == dianGanSlider.value)
        {
            return;
        }

        if (dianGanSliderVR.value == 0)
        {
            if (!doesDuanLu)
            {
                return;
            }

            doesDuanLu = false;
            ChangeDuanLuDeg(60);
            SetDuanLuTrigger(60);
        }
        else if (dianGanSliderVR.value == 1)
        {
            if (doesDuanLu)
            {
                return;
            }

            doesDuanLu = true;
            ChangeDuanLuDeg(0);
            SetDuanLuTrigger(0);
        }
    }

    /// <summary>
    /// Decides S2's state the same way ChangeKaiGuanDeg does for S1. An angle equal to rightDeg is
    /// caught by the first branch, so the strict test in the second branch changes nothing.
    /// </summary>
    private void ChangeDuanLuDeg(float deg)
    {
        if (deg >= 0 && deg <= rightDeg)
        {
            doesDuanLu = true;
            tarDeg2 = Mathf.Clamp(deg, 0, 60);
            dianGanSlider.value = 1;
            dianGanSliderVR.value = 1;
        }
        else if (deg > rightDeg)
        {
            doesDuanLu = false;
            tarDeg2 = Mathf.Clamp(deg, 0, 60);
            dianGanSlider.value = 0;
            dianGanSliderVR.value = 0;
        }

        CheckState();
    }

    /// <summary>
    /// Puts S2's drag handle at the fixed world pose for closed (0) or open (60); any other value
    /// is ignored.
    /// </summary>
    private void SetDuanLuTrigger(int value)
    {
        if (value == 0)
        {
            moveDuanLu.eulerAngles = new Vector3(0, 0, 0);
            moveDuanLu.position = new Vector3(-0.355f, 0.031f, 0.231f);
        }
        else if (value == 60)
        {
            moveDuanLu.eulerAngles = new Vector3(0, 0, 60);
            moveDuanLu.position = new Vector3(-0.385f, 0.100f, 0.231f);
        }

    }

    /// <summary>
    /// Fades the bulb by lerpLight of the remaining gap each frame and stops within 0.01. From 0
    /// toward 2 with lerpLight 0.1, the first frame gives 0.2. The rate is per frame, so the fade
    /// time depends on the frame rate.
    /// </summary>
    private void CheckLightIntensity()
    {
        if (Mathf.Abs(tarIntensity - lightDengPao.intensity) >= 0.01f)
        {
            lightDengPao.intensity = Mathf.Lerp(lightDengPao.intensity, tarIntensity, lerpLight);
        }
    }

    /// <summary>
    /// Toggles between DC and AC. While a cycle is pending it only refreshes the state and ignores
    /// the toggle.
    /// </summary>
    public void SwitchDianYuan()
    {
        if (isChanging)
        {
            CheckState();
            return;
        }

        // With power on, power is cut at once and BiHeKaiGuan is queued for 0.5 s to clear the
        // lock and close S1. If S1 was closed, it is opened now and DaKaiDianYuan is queued for
        // 0.55 s, just after BiHeKaiGuan, to turn the power back on.
        if (doesDianYuan)
        {
            isChanging = true;
            ChangeDianYuan(false);
            Invoke("BiHeKaiGuan", 0.5f);

            if (doesTongDian)
            {
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
                Invoke("DaKaiDianYuan", 0.55f);
            }
        }

        // Line points shift by 0.105 in world x: minus when entering DC and plus when entering AC,
        // so every two toggles cancel out.
        isZhiLiu = !isZhiLiu;

        if (isZhiLiu)
        {
            for (int i = 0; i < line1Points.Length; i++)
            {
                Vector3 vec = line1Points[i].position;
                vec.x -= 0.105f;
                line1Points[i].position = vec;
            }

            for (int i = 0; i < line2Points.Length; i++)
            {
                Vector3 vec = line2Points[i].position;
                vec.x -= 0.105f;
                line2Points[i].position = vec;
            }

            switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["zhiLiu"];

            // Entry 2 of vrMove.moveObjs is pointed at the anchors for the current mode, with the
            // left anchor in slot 0 and the right in slot 1.
            vrMove.moveObjs[2].moveFollow[0] = zhiLiuLeft;
            vrMove.moveObjs[2].moveFollow[1] = zhiLiuRight;
        }
        else
        {
            for (int i = 0; i < line1Points.Length; i++)
            {
                Vector3 vec = line1Points[i].position;
                vec.x += 0.105f;
                line1Points[i].position = vec;
            }

            for (int i = 0; i < line2Points.Length; i++)
            {
                Vector3 vec = line2Points[i].position;
                vec.x += 0.105f;
                line2Points[i].position = vec;
            }

            switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["jiaoLiu"];

            vrMove.moveObjs[2].moveFollow[0] = jiaoLiuLeft;
            vrMove.moveObjs[2].moveFollow[1] = jiaoLiuRight;
        }

        // CheckState runs after isZhiLiu changes, so the bulb target and the step checks see the
        // new mode.
        CheckState();
    }

    /// <summary>
    /// Timed callback that clears the lock and turns the power on; ChangeDianYuan repeats its
    /// open-and-wait step if S1 is closed at that moment.
    /// </summary>
    private void DaKaiDianYuan()
    {
        isChanging = false;
        ChangeDianYuan(true);
    }

    /// <summary>
    /// Each StartStepN shows the localized title and instructions through TiShiCtrl.instance and
    /// records the step that CheckState tests next.
    /// </summary>
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第一步：串联电路"], Lab3D.languagesDic["大家可以拖动电动势调整电源的电动势，打开开关S1，观察实验现象进行分析。如出现异常现象，也可点击重试按钮进行实验。"]);
        step = Step.step1;
    }

    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第二步：连接短路"], Lab3D.languagesDic["大家可以拖动电动势调整电源的电动势，断开开关S1，闭合开关S2，观察实验现象进行分析。如出现异常现象，也可点击重试按钮进行实验。"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第三步：改变电流"], Lab3D.languagesDic["大家可以拖动电动势调整电源的电动势，闭合开关S1，S2，调整电源的电流，观察实验现象进行分析。如出现异常现象，也可点击重试按钮进行实验。"]);
        step = Step.step3;
    }

    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第四步：改变交直流"], Lab3D.languagesDic["大家可以拖动电动势调整电源的电动势，闭合开关S1，S2，改变电源的交直流，观察实验现象进行分析。如出现异常现象，也可点击重试按钮进行实验。"]);
        step = Step.step4;
    }

    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第五步：改变交直流及流入外电路的连接方式"], Lab3D.languagesDic["大家可以拖动电动势调整电源的电动势，闭合开关S1，S2，改变电源的交直流及流入外电路的连接方式，观察实验现象进行分析。如出现异常现象，也可点击重试按钮进行实验。"]);
        step = Step.step5;
    }

    /// <summary>
    /// Reloading the scene by name runs Start again, which resets every field here.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_057");  
    }

    public void OnApplicationQuit()
    {
        
    }

    /// <summary>
    /// Sets the indicator material's emission to black when this object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        lightMaterial.SetColor("_EmissionColor", new Color(0f, 0f, 0f));        
    }
}
