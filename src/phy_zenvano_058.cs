/*
 * Runs one interactive circuit scene in which pointer clicks, drags and sliders on both the normal
 * and the VR canvas drive a DianYuan toggle, a KaiGuan lever, a DuanLu lever and a ZhiLiu/JiaoLiu
 * switch. Changes pass through ChangeDianYuan, ChangeKaiGuanDeg, ChangeDuanLuDeg or
 * SwitchDianYuan, which update the shared flags and then call CheckState. CheckState derives the
 * lamp's target intensity from those flags and moves the Step prompt sequence forward. Update
 * polls pointer input every frame and eases both lever rotations and the lamp intensity toward
 * their targets. The isChanging flag blocks input while a timed Invoke sequence is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_zenvano_058 : MonoBehaviour
{
    /// <summary>
    /// Prompt stages; CheckState only ever moves forward by one stage per call, from step1 up to
    /// step5, and nothing here moves it back except a scene reload.
    /// </summary>
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5
    };

    /// <summary>
    /// Set in Start, so it is only valid after this component has started.
    /// </summary>
    public static phy_zenvano_058 instance;

    private Button againButton;

    private Button vragainButton;

    public Transform tuVRNoClickButtom;

    public Transform tuVRNoClickTop;

    public Transform biaoVRNoClickButtom;

    public Transform biaoVRNoClickTop;

    private Transform canvas;

    private Transform vrcanvas;

    private Transform cameraMain;

    /// <summary>
    /// Current prompt stage; it starts at step1 and StartStep1 sets it again in Start.
    /// </summary>
    public Step step = Step.step1;

    public Transform xueShengDianYuan;

    public Transform trigger_DianYuan;

    /// <summary>
    /// True while the DianYuan toggle is on; ChangeDianYuan is the only place that writes it.
    /// </summary>
    public bool doesDianYuan;

    /// <summary>
    /// Edge flag so that one held press toggles DianYuan once, not on every frame.
    /// </summary>
    private bool isTouchingDianYuan;

    public Slider dianYuanSlider;

    public Slider dianYuanVRSlider;

    public Transform lightKaiGuan;

    private Material lightMaterial;

    public Transform rotateKaiGuan;

    public Transform moveKaiGuan;

    private Transform lookPos;

    public bool doesTongDian;

    private bool isMovingKaiGuan;

    /// <summary>
    /// Threshold angle for both levers: a lever angle from 0 up to and including rightDeg counts as
    /// closed, a larger one as open.
    /// </summary>
    public float rightDeg;

    public Slider kaiGuanSlider;

    public Slider kaiGuanSliderVR;

    /// <summary>
    /// Target z rotation of rotateKaiGuan, which CheckKaiGuan eases toward every frame; it is kept
    /// in 0..60 by ChangeKaiGuanDeg.
    /// </summary>
    private float tarDeg1;

    public Transform rotateDuanLu;

    public Transform moveDuanLu;

    private Transform lookPos2;

    public bool doesDuanLu;

    private bool isMovingDuan;

    public Slider dianGanSlider;

    public Slider dianGanSliderVR;

    /// <summary>
    /// Same role as tarDeg1, but for rotateDuanLu.
    /// </summary>
    private float tarDeg2;

    public bool isZhiLiu;

    public Button switchButton;

    public Button switchButtonVR;

    /// <summary>
    /// Wire points that SwitchDianYuan shifts by 0.105 on world x: plus when leaving ZhiLiu, minus
    /// when returning, so two switches put them back where they started.
    /// </summary>
    public Transform[] line1Points;

    public Transform[] line2Points;

    public Transform dengPao;

    private Light lightDengPao;

    /// <summary>
    /// Intensity that CheckLightIntensity eases lightDengPao toward; CheckState sets it to 0,
    /// intensityAn or intensityLiang.
    /// </summary>
    private float tarIntensity;

    public float intensityLiang = 1.38f;

    public float intensityAn = 0.3f;

    /// <summary>
    /// Fraction of the remaining intensity gap closed each frame; Start sets it to lerpLightQuick.
    /// </summary>
    private float lerpLight;

    public float lerpLightSlow = 0.1f;

    public float lerpLightQuick = 0.5f;

    /// <summary>
    /// Raised while code writes the DianYuan slider values, so that SetDianYuan and SetDianYuanVR
    /// ignore those writes instead of toggling again.
    /// </summary>
    private bool isChangingUI;

    /// <summary>
    /// Fraction of the remaining lever angle closed each frame, used by both CheckKaiGuan and
    /// CheckDuanLu.
    /// </summary>
    public float lerpValue = 0.1f;

    /// <summary>
    /// Raised during the timed sequences started by ChangeDianYuan and SwitchDianYuan; while it is
    /// set, clicks, drags and slider handlers return early, and BiHeKaiGuan or DaKaiDianYuan clears
    /// it.
    /// </summary>
    private bool isChanging;

    public phy_zenvano_DianXueVRMove vrMove;

    public Transform zhiLiuLeft;

    public Transform zhiLiuRight;

    public Transform jiaoLiuLeft;

    public Transform jiaoLiuRight;

    public Text restartText;

    public Text vrrestartText;

    public Text kaiGuanSdTx;

    public Text vrkaiGuanSdTx;


    public TextMesh kaiGuanATx;

    public TextMesh kaiGuanBTx;

    public TextMesh dengPaoTx;

    public TextMesh dianRongTx;


    // Start is called before the first frame update
    void Start()
    {
        // Runs before any other setup, so every text and button reference it uses must already be
        // assigned in the Inspector.
        ChangeLanguage();

        instance = this;

        // Both canvases are looked up by name, and each needs a child named "Again" or the
        // following lines fail.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Sets the scene's shared camera start point and the names used by the surrounding Lab3D
        // code.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f,0.518f,-1.062f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.35f, 0);
        Lab3D.currentSceneName = "phy_zenvano_058";
        Lab3D.currentSceneTitleName = "直流电动机原理实验";
        Lab3D.currentSceneNotesName = "直流电动机原理实验";
        Lab3D.titleNamePY = "直流电动机原理";

        StartStep1();

        doesDianYuan = false;
        isTouchingDianYuan = false;
        // Starts with the indicator dark and its child object hidden, matching DianYuan being off.
        lightMaterial = lightKaiGuan.GetComponent<MeshRenderer>().material;
        lightMaterial.EnableKeyword("_EMISSION");
        lightMaterial.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f));
        lightKaiGuan.GetChild(0).gameObject.SetActive(false);
        // The two slider writes are wrapped in isChangingUI so that SetDianYuan ignores them.
        isChangingUI = true;
        dianYuanSlider.value = 0;
        dianYuanVRSlider.value = 0;
        isChangingUI = false;

        lookPos = rotateKaiGuan.GetChild(0);
        doesTongDian = false;
        isMovingKaiGuan = false;
        // tarDeg1 is preset to 60 so the lever does not ease toward 0 before ChangeKaiGuanDeg(60)
        // puts it in the open position, with doesTongDian false as long as rightDeg is below 60.
        tarDeg1 = 60;
        ChangeKaiGuanDeg(60);
        SetKaiGuanTrigger(60);

        lookPos2 = rotateDuanLu.GetChild(0);
        doesDuanLu = false;
        isMovingDuan = false;
        tarDeg2 = 60;
        ChangeDuanLuDeg(60);
        SetDuanLuTrigger(60);

        // Child 1 of dengPao holds the Light; both children stay hidden and the intensity stays at
        // 0 until CheckState finds the circuit live.
        lightDengPao = dengPao.GetChild(1).GetComponent<Light>();
        dengPao.GetChild(0).gameObject.SetActive(false);
        dengPao.GetChild(1).gameObject.SetActive(false);
        lightDengPao.intensity = 0;
        tarIntensity = 0;
        lerpLight = lerpLightQuick;

        // The scene starts in ZhiLiu mode, which matches the unshifted wire points and the ZhiLiu
        // label.
        isZhiLiu = true;
        switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流"];
        switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流"];

        isChanging = false;
    }
    // Update is called once per frame
    void Update()
    {
        // The VR canvas only takes world-space raycasts while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            if (!CameraMain_S.IsChange)
            {
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
        // Input checks run before CheckLightIntensity, so an intensity target set this frame
        // starts easing in the same frame.
        CheckDianYuan();
        CheckKaiGuan();
        CheckDuanLu();
        CheckLightIntensity();
    }

    /// <summary>
    /// The lamp lights only when doesDianYuan and doesTongDian are both true; it then shows
    /// intensityLiang when doesDuanLu is true, and when doesDuanLu is false it is hidden in ZhiLiu
    /// mode but shows intensityAn in JiaoLiu mode.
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
                    tarIntensity = intensityLiang;
                }
                else
                {
                    dengPao.GetChild(0).gameObject.SetActive(false);
                    dengPao.GetChild(1).gameObject.SetActive(false);
                    tarIntensity = 0;
                }
            }
            else
            {
                if (doesDuanLu)
                {
                    tarIntensity = intensityLiang;
                }
                else
                {
                    tarIntensity = intensityAn;
                }
            }
        }
        else
        {
            dengPao.GetChild(0).gameObject.SetActive(false);
            dengPao.GetChild(1).gameObject.SetActive(false);
            tarIntensity = 0;
        }

        // Step progression needs the live circuit plus one exact mode/lever pair per stage: ZhiLiu
        // with DuanLu open, then ZhiLiu with it closed, then JiaoLiu with it open, then JiaoLiu
        // with it closed.
        if (doesDianYuan && doesTongDian)
        {
            if (step == Step.step1)
            {
                if (isZhiLiu && !doesDuanLu)
                {
                    StartStep2();
                }
            }
            else if (step == Step.step2)
            {
                if (isZhiLiu && doesDuanLu)
                {
                    StartStep3();
                }
            }
            else if (step == Step.step3)
            {
                if (!isZhiLiu && !doesDuanLu)
                {
                    StartStep4();
                }
            }
            else if (step == Step.step4)
            {
                if (!isZhiLiu && doesDuanLu)
                {
                    StartStep5();
                }
            }
        }
    }

    /// <summary>
    /// Click toggle for DianYuan: a press while trigger_DianYuan is on layer 8 flips the state
    /// once, and the release puts the trigger back on layer 0 and clears ShowLine.UseObj.
    /// </summary>
    private void CheckDianYuan()
    {
        if (isChanging)
        {
            return;
        }

        if (Lab3D.mouseState == 1 && trigger_DianYuan.gameObject.layer == 8)
        {
            if (!isTouchingDianYuan)
            {
                isTouchingDianYuan = true;
                if (!doesDianYuan)
                {
                    ChangeDianYuan(true);
                }
                else
                {
                    ChangeDianYuan(false);
                }
            }
        }
        else
        {
            if (isTouchingDianYuan)
            {
                isTouchingDianYuan = false;
                trigger_DianYuan.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
        }
    }

    /// <summary>
    /// Handler for the normal DianYuan slider; only the exact values 1 and 0 act, and a value that
    /// already matches doesDianYuan does nothing.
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
            if (!doesDianYuan)
            {
                ChangeDianYuan(true);
            }
        }
        else if (dianYuanSlider.value == 0)
        {
            if (doesDianYuan)
            {
                ChangeDianYuan(false);
            }
        }
    }

    /// <summary>
    /// VR counterpart of SetDianYuan; it calls ChangeDianYuan without first comparing the value
    /// with doesDianYuan.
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
    /// Turning on while the KaiGuan lever is closed first opens the lever, then schedules
    /// BiHeKaiGuan 0.5 s later to close it again, with isChanging holding off input in between.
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
                Invoke("BiHeKaiGuan", 0.5f);
            }

            doesDianYuan = true;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, -20);

            // Both sliders are written under isChangingUI so that their handlers do not call back
            // into this method.
            isChangingUI = true;
            dianYuanSlider.value = 1;
            dianYuanVRSlider.value = 1;
            isChangingUI = false;

            lightKaiGuan.GetChild(0).gameObject.SetActive(true);
            lightMaterial.SetColor("_Color", new Color(0.0f, 0.6f, 0.0f));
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
            lightMaterial.SetColor("_Color", new Color(0, 0, 0));
        }
        // Runs after the slider and indicator updates, so the lamp and the step always reflect the
        // new doesDianYuan.
        CheckState();
    }

    /// <summary>
    /// Timed end of the reopen-and-close sequence: it moves the drag handle back to its closed
    /// pose, sets the lever target to 0, and releases the input lock.
    /// </summary>
    private void BiHeKaiGuan()
    {
        SetKaiGuanTrigger(0);
        ChangeKaiGuanDeg(0);
        isChanging = false;
    }

    /// <summary>
    /// Dragging the handle sets the lever angle from the angle between world right and the handle's
    /// offset from the pivot; the first pressed frame only marks the drag as started.
    /// </summary>
    public void CheckKaiGuan()
    {
        if (!isChanging)
        {
            if (Lab3D.mouseState == 1 && moveKaiGuan.gameObject.layer == 8)
            {
                if (!isMovingKaiGuan)
                {
                    isMovingKaiGuan = true;
                }
                else
                {
                    tarDeg1 = UnityEngine.Vector3.Angle(UnityEngine.Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);
                    ChangeKaiGuanDeg(tarDeg1);
                }
            }
            else if (isMovingKaiGuan)
            {
                isMovingKaiGuan = false;
                moveKaiGuan.gameObject.layer = 0;
                ShowLine.UseObj = null;
                // On release the lever snaps to the nearer end: for example 20 degrees becomes 0
                // (closed), 45 becomes 60 (open), and exactly 30 becomes 0 because it is tested
                // first.
                tarDeg1 = UnityEngine.Vector3.Angle(UnityEngine.Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);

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

        // Eases the lever by lerpValue of the remaining gap each frame; with 0.1 going from 60 to
        // 0, the angle runs 54, 48.6, 43.7 and so on until it is within 0.1 of the target.
        var angle = rotateKaiGuan.localEulerAngles;
        if (Mathf.Abs(tarDeg1 - angle.z) >= 0.1f)
        {
            rotateKaiGuan.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(angle.z, tarDeg1, lerpValue));
        }
    }

    /// <summary>
    /// ChangeKaiGuanDeg writes the same value to both sliders, so equal values mean the two are
    /// already in step, and only a change made on this slider alone is acted on.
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
            if (doesTongDian)
            {
                doesTongDian = false;
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
            }
        }
        else if (kaiGuanSlider.value == 1)
        {
            if (!doesTongDian)
            {
                doesTongDian = true;
                ChangeKaiGuanDeg(0);
                SetKaiGuanTrigger(0);
            }
        }
    }

    /// <summary>
    /// Mirror of SetKaiGuan for the VR slider.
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
            if (doesTongDian)
            {
                doesTongDian = false;
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
            }
        }
        else if (kaiGuanSliderVR.value == 1)
        {
            if (!doesTongDian)
            {
                doesTongDian = true;
                ChangeKaiGuanDeg(0);
                SetKaiGuanTrigger(0);
            }
        }
    }

    /// <summary>
    /// Sets doesTongDian and both sliders from the angle and clamps the target to 0..60; with
    /// rightDeg at 30, an angle of 20 closes the lever with target 20, and 90 opens it with target
    /// 60. A negative angle matches neither branch, yet CheckState still runs.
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
    /// Places the draggable handle at one of two fixed world poses; any value other than 0 or 60
    /// leaves it where it is.
    /// </summary>
    private void SetKaiGuanTrigger(int value)
    {
        if (value == 0)
        {
            moveKaiGuan.position = new Vector3(0.042f, 0.031f, -0.186f);
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 0);
        }
        else if(value == 60)
        {
            moveKaiGuan.position = new Vector3(0.002f, 0.1f, -0.186f);
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 60);
        }
    }

    /// <summary>
    /// Same drag, snap and easing logic as CheckKaiGuan, applied to the DuanLu lever, but it is not
    /// blocked by isChanging.
    /// </summary>
    private void CheckDuanLu()
    {
        if (Lab3D.mouseState == 1 && moveDuanLu.gameObject.layer == 8)
        {
            if (!isMovingDuan)
            {
                isMovingDuan = true;
            }
            else
            {
                tarDeg2 = UnityEngine.Vector3.Angle(UnityEngine.Vector3.right, moveDuanLu.position - rotateDuanLu.position);
                ChangeDuanLuDeg(tarDeg2);
            }
        }
        else if (isMovingDuan)
        {
            isMovingDuan = false;
            moveDuanLu.gameObject.layer = 0;
            ShowLine.UseObj = null;
            tarDeg2 = UnityEngine.Vector3.Angle(UnityEngine.Vector3.right, moveDuanLu.position - rotateDuanLu.position);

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

        var angle = rotateDuanLu.localEulerAngles;
        if (Mathf.Abs(tarDeg2 - angle.z) >= 0.1f)
        {
            rotateDuanLu.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(angle.z, tarDeg2, lerpValue));
        }
    }

    /// <summary>
    /// Handler for the normal DuanLu slider, using the same two-slider equality guard as
    /// SetKaiGuan.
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
            if (doesDuanLu)
            {
                doesDuanLu = false;
                ChangeDuanLuDeg(60);
                SetDuanLuTrigger(60);
            }
        }
        else if (dianGanSlider.value == 1)
        {
            if (!doesDuanLu)
            {
                doesDuanLu = true;
                ChangeDuanLuDeg(0);
                SetDuanLuTrigger(0);
            }
        }
    }

    /// <summary>
    /// Mirror of SetDianGan for the VR slider.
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
            if (doesDuanLu)
            {
                doesDuanLu = false;
                ChangeDuanLuDeg(60);
                SetDuanLuTrigger(60);
            }
        }
        else if (dianGanSliderVR.value == 1)
        {
            if (!doesDuanLu)
            {
                doesDuanLu = true;
                ChangeDuanLuDeg(0);
                SetDuanLuTrigger(0);
            }
        }
    }

    /// <summary>
    /// Like ChangeKaiGuanDeg, an angle equal to rightDeg counts as closed; it differs only in
    /// testing the open branch with a strict greater-than.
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
    /// Fixed world poses for the DuanLu handle; values other than 0 or 60 are ignored.
    /// </summary>
    private void SetDuanLuTrigger(int value)
    {
        if (value == 0)
        {
            moveDuanLu.position = new Vector3(-0.355f, 0.031f, 0.231f);//往下移
            moveDuanLu.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (value == 60)
        {
            moveDuanLu.position = new Vector3(-0.385f, 0.1f, 0.231f);//往上移
            moveDuanLu.eulerAngles = new Vector3(0, 0, 60);
        }
    }

    /// <summary>
    /// With lerpLight at 0.5, easing from 0 toward 1.38 gives 0.69, 1.035, 1.2075 and so on,
    /// stopping once within 0.01.
    /// </summary>
    private void CheckLightIntensity()
    {
        float value = lightDengPao.intensity;

        if (Mathf.Abs(tarIntensity - value) >= 0.01f)
        {
            lightDengPao.intensity = Mathf.Lerp(value, tarIntensity, lerpLight);
        }
    }

    /// <summary>
    /// If DianYuan is on, it is turned off now and turned back on by DaKaiDianYuan after 0.5 s;
    /// when the lever was closed, it is also opened and closed again by BiHeKaiGuan 0.05 s after
    /// power returns, so CheckState sees the circuit rebuilt in the new mode.
    /// </summary>
    public void SwitchDianYuan()
    {
        if (!isChanging)
        {
            if (doesDianYuan)
            {
                isChanging = true;
                ChangeDianYuan(false);
                Invoke("DaKaiDianYuan", 0.5f);

                if (doesTongDian)
                {
                    ChangeKaiGuanDeg(60);
                    SetKaiGuanTrigger(60);
                    Invoke("BiHeKaiGuan", 0.55f);
                }
            }

            if (isZhiLiu)
            {
                isZhiLiu = false;

                // Shifting every wire point and retargeting vrMove.moveObjs[2].moveFollow to the
                // JiaoLiu transforms keeps the drawn wires and the VR follow targets in step with
                // the new mode.
                for (int i = 0; i < line1Points.Length; i++)
                {
                    Vector3 target = line1Points[i].position;
                    target.x += 0.105f;
                    line1Points[i].position = target;
                }

                for (int i = 0; i < line2Points.Length; i++)
                {
                    Vector3 target = line2Points[i].position;
                    target.x += 0.105f;
                    line2Points[i].position = target;
                }

                switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["交流"];//交流
                switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["交流"];//交流

                vrMove.moveObjs[2].moveFollow[0] = jiaoLiuLeft;
                vrMove.moveObjs[2].moveFollow[1] = jiaoLiuRight;
            }
            else
            {
                isZhiLiu = true;

                for (int i = 0; i < line1Points.Length; i++)
                {
                    Vector3 target = line1Points[i].position;
                    target.x -= 0.105f;
                    line1Points[i].position = target;
                }

                for (int i = 0; i < line2Points.Length; i++)
                {
                    Vector3 target = line2Points[i].position;
                    target.x -= 0.105f;
                    line2Points[i].position = target;
                }

                switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流"];//直流
                switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流"];//直流

                vrMove.moveObjs[2].moveFollow[0] = zhiLiuLeft;
                vrMove.moveObjs[2].moveFollow[1] = zhiLiuRight;
            }
        }

        // Runs even when isChanging blocked the switch, so the lamp and step are re-evaluated
        // either way.
        CheckState();
    }

    /// <summary>
    /// Clears isChanging before calling ChangeDianYuan, so if the lever is closed at this point,
    /// ChangeDianYuan can start its own reopen-and-close sequence.
    /// </summary>
    private void DaKaiDianYuan()
    {
        isChanging = false;
        ChangeDianYuan(true);
    }

    /// <summary>
    /// Each StartStep method shows its two localized prompt lines through TiShiCtrl and records the
    /// stage that CheckState tests next.
    /// </summary>
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请选择你要开始的支路"], Lab3D.languagesDic["存在的第一种支路"]);// "请选择你要开始的支路"
        step = Step.step1;
    }

    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请闭合电源开关"], Lab3D.languagesDic["观察灯泡"]);//"请闭合电源开关"
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["如果右侧电源通直流或交流均可"], Lab3D.languagesDic["请观察灯泡"]);// "如果右侧电源通直流或交流均可"
        step = Step.step3;
    }

    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["开启电源"], Lab3D.languagesDic["请评价"]);//"开启电源"
        step = Step.step4;
    }

    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请观察电压表"], Lab3D.languagesDic["请评价"]);//"请观察电压表"
        step = Step.step5;
    }

    /// <summary>
    /// Fills the restart, ZhiLiu and KaiGuan labels on both canvases from Lab3D.languagesDic; a
    /// missing key there throws.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重新操作"];//重新操作

        vrrestartText.text = Lab3D.languagesDic["重新操作"];//重新操作

        switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流"];//直流
        switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流"];//直流

        vrkaiGuanSdTx.text = Lab3D.languagesDic["开关"];//开关
        kaiGuanSdTx.text = Lab3D.languagesDic["开关"];//开关
    }
	
	public void OnApplicationQuit() {
	}

    /// <summary>
    /// Reloading the scene by name rebuilds every object, so Start runs again and all state returns
    /// to its initial values.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_058");
    }

    /// <summary>
    /// Resets the indicator material's color to black when this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        lightMaterial.SetColor("_Color", new Color(0, 0, 0));
    }
}
