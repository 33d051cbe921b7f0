/*
 * Runs an interactive Unity scene in which a charged rod (bang) moves the rotation of
 * rotate_JingDianQi, and a lamp with power, intensity and light-mode controls can drive the same
 * reading over time. Start localizes labels, wires the restart buttons, resets lamp, sliders,
 * markers and step prompts, and picks a camera. Each Update then tracks the PC/VR switch, eases
 * the rotation toward `value`, recomputes `value` from the rod or the lamp depending on `state`,
 * and keeps the lamp's line facing the camera. `value` is the shared quantity: BangJieChu, the
 * per-frame calculation and the UI handlers write it, and SetValue turns its sign and size into
 * counts of visible markers. PC and VR controls are kept in step through the isChanging_UI flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_104 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public GameObject dianzhua2;
    /// <summary>
    /// Start fills both endpoints and Update_PointsFollow overwrites both every frame before
    /// handing them to lr_DengGuan, so the array must keep length 2.
    /// </summary>
    Vector3[] points_LineRenderer;
    // 实例化
    public static phy_zenvano_104 instance;

    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;

    Transform cameraPC;
    Transform cameraVR;
    /// <summary>
    /// Camera that Update_PointsFollow orients the lamp line against; while it is null that step is
    /// skipped.
    /// </summary>
    Transform cameraMain;
    /// <summary>
    /// Last seen value of CameraMain_S.IsChange, so Update swaps cameras only when the mode
    /// actually changes.
    /// </summary>
    bool isVR = false;

    // 物体
    [Header("GameObject")]
    public Transform go_Deng;
    public Transform go_Zheng;
    public Transform go_Fu;
    public Transform go_Sphere;
    public Transform go_Cube;
    public Transform rotate_JingDianQi;
    public Transform go_AnNiu;

    [Header("Bang橡胶棒")]
    public Transform go_Bang;
    public phy_zenvano_104_Bang bang;
    public Transform[] points;

    //状态
    [Header("State")]
    public State state;
    /// <summary>
    /// Advances step1 to step2 and step3 to step4 in BangJieChu, and step2 to step3 in
    /// UI_ChangeLight; it decides which prompt comes next.
    /// </summary>
    public Step step;
    bool isOn_DianYuan;     //是否打开电源
    /// <summary>
    /// Set when a contact in step1 happens with power on in white mode, or when power goes on with
    /// value at or below -40; UI_ChangeLight needs it to leave step2 and clears it on every switch.
    /// </summary>
    bool doesOn_DianYuan;     //是否已经打开电源过了
    bool isLight_Zi;     //是否是紫光模式
    /// <summary>
    /// Ranges from 0.5 to 1 as set by SetQiangDu and scales the lamp's emission colour.
    /// </summary>
    float curQiangDu;     //当前紫光灯光强度
    public float minSpeed;
    public float maxSpeed;
    /// <summary>
    /// Per-second rate at which value grows in GuangDian, set from the intensity slider between
    /// minSpeed and maxSpeed.
    /// </summary>
    public float curSpeed;

    public float maxDistance;
    public float minDistance;
    /// <summary>
    /// Target reading; the displayed rotation eases toward it, and in GuangDian it is clamped to
    /// the range -50 to 2.
    /// </summary>
    public float value;

    // 发光
    [Header("Light紫外灯发光")]
    public Transform go_DengGuan;
    /// <summary>
    /// Renderer.material returns a per-renderer copy, so emission changes here do not touch the
    /// shared material asset.
    /// </summary>
    Material material_DengGuan;
    public LineRenderer lr_DengGuan;
    public Transform pos_Up;
    public Transform pos_Down;
    public Light[] lights;
    public Color color_ZiWai;

    // UI
    [Header("UI")]
    public Slider slider_DianYuan;
    public Slider slider_DianYuanVR;
    public Slider slider_QiangDu;
    public Slider slider_QiangDuVR;
    public Transform button_ChangeLight;
    public Transform button_ChangeLightVR;
    public Transform button_ShowHide;
    public Transform button_ShowHideVR;
    public GameObject button_Cross;
    public GameObject button_CrossVR;

    public Transform tr_MessageVR;

    /// <summary>
    /// Assigning Slider.value raises onValueChanged, so code that moves a slider sets this flag
    /// first and the handlers return early instead of re-entering.
    /// </summary>
    bool isChanging_UI;      //某事件是否自动调整UI变化，在调整时，该UI事件不执行

    [Header("Show_Hide")]
    public Transform[] go_ShowHide;
    bool isShow;
    /// <summary>
    /// Rotation actually shown; trails value through Update_RotateValue.
    /// </summary>
    float curValue;
    float distance;
    float deg_LR;
    /// <summary>
    /// Prompt text shown by TiShiDaKaiZiWaiDeng when power is switched on in light mode.
    /// </summary>
    string s_TiShi;
    public Text restartText;
    public Text vrrestartText;

    public Text switchTx;
    public Text vrswitchTx;

    public Text sdTx;
    public Text sdStrongTx;
    public Text sdWeakTx;
    public Text vrsdTx;
    public Text vrsdStrongTx;
    public Text vrsdWeakTx;

    public TextMesh znTx;
    public TextMesh jingDianjiTx;
    public TextMesh furTx;
    /// <summary>
    /// JingDian recomputes value every frame from the rod's position; GuangDian accumulates value
    /// while the power is on in light mode.
    /// </summary>
    public enum State
    {
        JingDian,
        GuangDian
    }

    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
    }
    /// <summary>
    /// Pushes localized strings into the PC and VR labels; needs Lab3D.languagesDic already filled
    /// with these keys.
    /// </summary>
    public void ChangeLanguage()
    {
        switchTx.text = Lab3D.languagesDic["000002"];
        vrrestartText.text = Lab3D.languagesDic["000011"];
        vrswitchTx.text = Lab3D.languagesDic["000002"];
        restartText.text = Lab3D.languagesDic["000011"];
        sdStrongTx.text = Lab3D.languagesDic["000012"];
        vrsdStrongTx.text = Lab3D.languagesDic["000012"];
        sdTx.text = Lab3D.languagesDic["000013"];
        vrsdTx.text = Lab3D.languagesDic["000013"];
        vrsdWeakTx.text = Lab3D.languagesDic["000014"];
        sdWeakTx.text = Lab3D.languagesDic["000014"];

    }

    void Start()
    {
        ChangeLanguage();
        instance = this;

        // GameObject.Find only returns active objects, so both canvases must be active at Start or
        // the following Find calls fail.
        canvas = GameObject.Find("Canvas_PC").transform;
        vrcanvas = GameObject.Find("Canvas_VR").transform;

        //按键事件
        againButton = canvas.Find("Button_Again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 0.57f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.4f, 0);

        Lab3D.currentSceneName = "phy_zenvano_104";
        Lab3D.currentSceneTitleName = "光电效应演示器";
        Lab3D.currentSceneNotesName = "phy_zenvano_104_notes";
        Lab3D.titleNamePY = "0042";

        // Power-off resting position of go_AnNiu; SetDianYuanValue moves it to y 0.094 when on and
        // back to 0.1 when off.
        go_AnNiu.localPosition = new Vector3(0, 0.1f, 0.06408f);
        state = State.JingDian;
        value = 0;
        // A count of 0 hides all five markers under each transform.
        ShowChild(go_Zheng, 0);
        ShowChild(go_Fu, 0);
        isOn_DianYuan = false;
        doesOn_DianYuan = false;
        isLight_Zi = false;
        curQiangDu = 0;

        //材质球赋值
        material_DengGuan = go_DengGuan.GetComponent<MeshRenderer>().material;
        material_DengGuan.EnableKeyword("_EMISSION");
        material_DengGuan.SetColor("_EmissionColor", new Color(0.2f, 0.2f, 0.2f));
        go_DengGuan.GetChild(0).gameObject.SetActive(false);
        // White-mode scale; UI_ChangeLight sets (0.2, 0.2, 0.2) for the other mode and restores
        // this one.
        go_Deng.GetChild(0).localScale = new Vector3(0.3f, 0.2f, 0.3f);
        lr_DengGuan.material.color = Color.white;
        go_Deng.GetChild(2).GetComponent<TextMesh>().text = Lab3D.ChangeGeShi(Lab3D.languagesDic["000021"]);

        if (lights.Length > 0)
        {
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].gameObject.SetActive(false);
            }
        }

        isShow = true;

        if (go_ShowHide.Length > 0)
        {
            for (int i = 0; i < go_ShowHide.Length; i++)
            {
                go_ShowHide[i].gameObject.SetActive(true);
            }
        }

        // Sliders are zeroed under the flag so their handlers do not react to these assignments.
        isChanging_UI = true;
        slider_DianYuan.value = slider_DianYuanVR.value = 0;
        slider_QiangDu.value = slider_QiangDuVR.value = 0;

        button_ChangeLight.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000010"];
        button_ChangeLightVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000010"];
        button_ShowHide.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000023"];
        button_ShowHideVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000023"];
        isChanging_UI = false;

        // With 0 this gives curSpeed = minSpeed, curQiangDu 0.5, line width 0.05 and light
        // intensity 2.
        SetQiangDu(0);
        StartStep1();

        curValue = 0;
        distance = 0;
        deg_LR = 0;

        points_LineRenderer = new Vector3[2] { new Vector3(0.42f, 0.01f, 0.005f), new Vector3(0.42f, 0.285f, 0.005f) };

        s_TiShi = Lab3D.languagesDic["000008"];

        // Chooses the first camera: in VR the head from ShowLine.VR_Head if cameraVR is unset,
        // otherwise the object named Camera(Eye).
        isVR = CameraMain_S.IsChange;
        if (isVR == true)
        {
            if (cameraVR != null)
            {
                cameraMain = cameraVR;
            }
            else if (ShowLine.VR_Head != null)
            {
                cameraVR = ShowLine.VR_Head.transform;
                cameraMain = cameraVR;
            }
        }
        else
        {
            if (cameraPC != null)
            {
                cameraMain = cameraPC;
            }
            else
            {
                cameraMain = GameObject.Find("Camera(Eye)").transform;
            }
        }
    }

    void Update()
    {
        // On entering VR cameraMain may be null until ShowLine.VR_Head exists; the second check
        // fills it in on a later frame.
        if (CameraMain_S.IsChange)
        {
            if (isVR == false)
            {
                isVR = true;
                cameraMain = cameraVR;
            }
            if (cameraVR == null && ShowLine.VR_Head != null)
            {
                cameraVR = ShowLine.VR_Head.transform;
                cameraMain = cameraVR;
            }
            // The VR canvas raycaster is enabled only in VR mode, re-applied every frame.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            if (isVR == true)
            {
                isVR = false;
                if (cameraPC == null)
                {
                    // Camera(Eye) is looked up only when cameraPC is unset, then kept for later
                    // switches.
                    cameraPC = GameObject.Find("Camera(Eye)").transform;
                }
                cameraMain = cameraPC;
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // The rotation eases toward the value computed last frame before this frame recomputes it,
        // so the display lags by one frame.
        Update_RotateValue();
        Update_CalculateValue();
        Update_PointsFollow();
    }

    //旋转
    private void Update_RotateValue()
    {
        // Moves 20% of the remaining gap per frame, e.g. from 0 toward 10 gives 2, then 3.6, then
        // 4.88, and stops once within 0.01; Abs makes negative readings rotate the same way as
        // positive ones.
        if (Mathf.Abs(curValue - value) > 0.01f)
        {
            curValue = Mathf.Lerp(curValue, value, 0.2f);
            rotate_JingDianQi.localEulerAngles = new Vector3(0, 0, Mathf.Abs(curValue));
        }
    }

    //根据滑动变换计算值
    private void Update_CalculateValue()
    {
        float curfuDian = 0;

        switch (state)
        {
            case State.JingDian:
                // Only a negatively charged rod has any effect; otherwise value drops to 0.
                if (bang.value_FuDian < 0)
                {
                    //接触
                    distance = Vector3.Distance(go_Bang.position, go_Sphere.position);
                    // Fraction of the rod's maximum charge, scaling both distance rules below.
                    curfuDian = Mathf.Abs(bang.value_FuDian) / bang.maxValue;
                    if (distance <= 0.1f)
                    {
                        // Sphere rule checked first: at distance 0.05 with full charge value is
                        // (0.1-0.05)*300*1 = 15.
                        value = (0.1f - distance) * 300 * curfuDian;
                        return;
                    }

                    float dis_x = Mathf.Abs(go_Bang.position.x - go_Cube.position.x);
                    float dis_y = Mathf.Abs(go_Bang.position.y - go_Cube.position.y);
                    //计算总偏离值
                    float dis_Sum = dis_x + dis_y;

                    if (dis_Sum < 0.15f)
                    {
                        value = (0.15f - dis_Sum) * 300 * curfuDian;
                        return;
                    }
                }
                //归零
                value = 0;
                // JingDian writes value directly rather than through SetValue, so the markers are
                // not changed here.
                break;

            case State.GuangDian:
                //增加
                if (isOn_DianYuan && isLight_Zi)
                {
                    // Grows by curSpeed*deltaTime each frame, e.g. from -50 at rate 10 after 0.1 s
                    // to -49, and stops at 2; SetValue updates the markers as it climbs.
                    SetValue(Mathf.Clamp(value + curSpeed * Time.deltaTime, -50, 2));
                }
                break;
            default:
                break;
        }
    }

    private void Update_PointsFollow()
    {
        //点跟随
        if (cameraMain != null)
        {
            // The camera-to-lamp direction is flattened to horizontal so both endpoints shift by
            // the same 0.005; if the camera is straight above, the flattened vector is zero and no
            // offset is applied.
            Vector3 forward = (go_Deng.position - cameraMain.position);
            forward.y = 0;
            forward = forward.normalized;
            points_LineRenderer[0] = new Vector3(0.42f, 0.01f, 0) + forward * 0.005f;
            points_LineRenderer[1] = new Vector3(0.42f, 0.285f, 0) + forward * 0.005f;

            lr_DengGuan.SetPositions(points_LineRenderer);
        }
    }

    //橡胶棒接触锌板
    public void BangJieChu()
    {
        //经典状态
        if (state == State.JingDian)
        {
            // The first contact in JingDian switches to GuangDian and clears the reading before
            // the charge transfer below.
            state = State.GuangDian;
            value = 0;
            if (this.step == Step.step1)
            {
                // Power on in white mode at this point counts toward unlocking step3 later.
                if (!isLight_Zi && isOn_DianYuan)
                {
                    doesOn_DianYuan = true;
                }
                StartStep2();
            }
            //提示
            else if (this.step == Step.step3)
            {
                StartStep4();
            }
        }

        //橡胶棒带负电
        float _value = value + bang.value_FuDian;
        value = Mathf.Clamp(_value * 0.5f, -50, 2);
        SetValue(value);
        bang.value_FuDian = _value - value;

        //电荷过小，清除
        if (Mathf.Abs(bang.value_FuDian) <= 15f)
        {
            bang.QingChuDianHe();
        }
    }

    #region 旋转值
    //设置value,根据value进行各个模型，字体显示开关
    private void SetValue(float value)
    {
        // Marker count is ceil(|value|/10): -30 shows 3 under go_Fu, -31 shows 4, 2 shows 1 under
        // go_Zheng; magnitudes above 50 give a count over 5, which ShowChild ignores, leaving
        // markers as they were.
        this.value = value;
        if (value == 0)
        {
            ShowChild(go_Zheng, 0);
            ShowChild(go_Fu, 0);
            return;
        }

        else if (value > 0)
        {
            ShowChild(go_Fu, 0);

            int ca = Mathf.CeilToInt(value / 10);
            ShowChild(go_Zheng, ca);
        }
        else if (value < 0)
        {
            ShowChild(go_Zheng, 0);

            int ca = Mathf.CeilToInt(-value / 10);
            ShowChild(go_Fu, ca);
            return;
        }
    }
    #endregion

    #region 清空电荷
    //清空电容
    public void UI_QingChuDianHe()
    {
        // Zeroes the reading, then stays in GuangDian if the lamp is on in light mode so
        // accumulation restarts from 0.
        SetValue(0);
        state = State.JingDian;
        if (isOn_DianYuan && isLight_Zi)
        {
            state = State.GuangDian;
        }
    }

    //电源
    public void UI_DianYuan()
    {
        if (isChanging_UI == true)
        {
            return;
        }
        // Only the end positions 0 and 1 act; any value in between leaves the power unchanged.
        if (slider_DianYuan.value == 1)
        {
            SetDianYuanValue(true);
        }
        else if (slider_DianYuan.value == 0)
        {
            SetDianYuanValue(false);
        }
    }

    public void UIVR_DianYuan()
    {
        if (isChanging_UI == true)
        {
            return;
        }
        if (slider_DianYuanVR.value == 1)
        {
            SetDianYuanValue(true);
        }
        else if (slider_DianYuanVR.value == 0)
        {
            SetDianYuanValue(false);
        }
    }

    /// <summary>
    /// The parameter shadows the state field, so the enum field is reached through this.state.
    /// </summary>
    void SetDianYuanValue(bool state)
    {
        if (state == true)
        {
            isOn_DianYuan = true;
            //紫外光
            if (isLight_Zi == true)
            {
                this.state = State.GuangDian;
                TiShiDaKaiZiWaiDeng();
                button_Cross.SetActive(true);
                button_CrossVR.SetActive(true);
                tr_MessageVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 30);
            }
            //白光
            else if (value <= -40f)
            {
                doesOn_DianYuan = true;
            }

            // Both sliders are synced under the flag so a change from either PC or VR is mirrored
            // without recursion.
            isChanging_UI = true;
            slider_DianYuan.value = 1;
            slider_DianYuanVR.value = 1;
            isChanging_UI = false;

            if (isLight_Zi == true)
            {
                material_DengGuan.SetColor("_EmissionColor", new Color(0f, 0f, 1 * curQiangDu));
                if (lights.Length > 0)
                {
                    for (int i = 0; i < lights.Length; i++)
                    {
                        lights[i].color = color_ZiWai;
                        lights[i].gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                // White mode emits equal grey, e.g. curQiangDu 0.75 gives 0.45 per channel; light
                // mode uses the blue channel alone at curQiangDu.
                material_DengGuan.SetColor("_EmissionColor", new Color(0.6f * curQiangDu, 0.6f * curQiangDu, 0.6f * curQiangDu));
                if (lights.Length > 0)
                {
                    for (int i = 0; i < lights.Length; i++)
                    {
                        lights[i].color = Color.white;
                        lights[i].gameObject.SetActive(true);
                    }
                }
            }

            go_DengGuan.GetChild(0).gameObject.SetActive(true);
            go_AnNiu.localPosition = new Vector3(0, 0.094f, 0.06408f);
        }
        else
        {
            isOn_DianYuan = false;
            isChanging_UI = true;
            slider_DianYuan.value = 0;
            slider_DianYuanVR.value = 0;
            isChanging_UI = false;

            // Off state leaves a dim 0.1 grey emission and hides the glow child and all lights.
            material_DengGuan.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
            go_DengGuan.GetChild(0).gameObject.SetActive(false);
            if (lights.Length > 0)
            {
                for (int i = 0; i < lights.Length; i++)
                {
                    lights[i].gameObject.SetActive(false);
                }
            }
            go_AnNiu.localPosition = new Vector3(0, 0.1f, 0.06408f);
        }
    }
    #endregion

    //灯管
    #region 设置UI及数据变化

    //紫光灯光强度
    public void UI_QiangDu()
    {
        if (isChanging_UI)
        {
            return;
        }
        SetQiangDu(slider_QiangDu.value);
    }
    public void UI_QiangDuVR()
    {
        if (isChanging_UI)
        {
            return;
        }
        SetQiangDu(slider_QiangDuVR.value);
    }
    void SetQiangDu(float value)
    {
        // For a slider value of 0.5 with minSpeed 1 and maxSpeed 5 this yields curSpeed 3,
        // curQiangDu 0.75, width 0.06 and intensity 3.
        curSpeed = minSpeed + (maxSpeed - minSpeed) * value;
        curQiangDu = 0.5f + 0.5f * value;
        // Emission changes only while powered; otherwise the new curQiangDu is applied at the next
        // power-on.
        if (isOn_DianYuan)
        {
            if (isLight_Zi)
            {
                material_DengGuan.SetColor("_EmissionColor", new Color(0f, 0f, 1 * curQiangDu));
            }
            else
            {
                material_DengGuan.SetColor("_EmissionColor", new Color(0.6f * curQiangDu, 0.6f * curQiangDu, 0.6f * curQiangDu));
            }
        }

        float _width = 0.05f + 0.02f * value;
        lr_DengGuan.SetWidth(_width, _width);

        float intensity = 2 + 2 * value;
        if (lights.Length > 0)
        {
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].intensity = intensity;
            }
        }

        isChanging_UI = true;
        slider_QiangDu.value = value;
        slider_QiangDuVR.value = value;
        isChanging_UI = false;
    }

    //切换灯光
    public void UI_ChangeLight()
    {
        if (isLight_Zi == false)
        {
            //白光切换为紫光
            isLight_Zi = true;
            go_Deng.GetChild(0).localScale = new Vector3(0.2f, 0.2f, 0.2f);
            lr_DengGuan.material.color = new Color(138 / 255f, 71 / 255f, 1, 1);
            go_Deng.GetChild(2).GetComponent<TextMesh>().text = Lab3D.ChangeGeShi(Lab3D.languagesDic["000020"]);
            // The step2-to-step3 check reads doesOn_DianYuan before it is cleared at the end of
            // this method, so that order matters.
            if (step == Step.step2 && doesOn_DianYuan == true)
            {
                StartStep3();
            }
            button_ChangeLight.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000021"];
            button_ChangeLightVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000021"];
        }
        else
        {
            //紫光切换为白光
            isLight_Zi = false;
            go_Deng.GetChild(0).localScale = new Vector3(0.3f, 0.2f, 0.3f);
            lr_DengGuan.material.color = Color.white;
            go_Deng.GetChild(2).GetComponent<TextMesh>().text = Lab3D.ChangeGeShi(Lab3D.languagesDic["000021"]);
            button_ChangeLight.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000010"];
            button_ChangeLightVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000010"];
        }

        // Every mode switch resets the experiment: reading 0, rod reset, power off with sliders at
        // 0, step flag cleared, prompt hidden, back to JingDian.
        SetValue(0);
        bang.ResetState();
        SetDianYuanValue(false);
        doesOn_DianYuan = false;
        TiShiCtrl.instance.TiShiSetFalse();
        state = State.JingDian;
    }
    #endregion

    #region UI
    //UI显示及隐藏
    public void UI_ShowHide()
    {
        if (isShow == true)
        {
            isShow = false;
            button_ShowHide.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000022"];
            button_ShowHideVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000022"];
        }
        else
        {
            isShow = true;
            button_ShowHide.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000023"];
            button_ShowHideVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["000023"];
        }

        // The label toggles even when there is nothing to show or hide.
        if (go_ShowHide.Length <= 0)
        {
            return;
        }
        for (int i = 0; i < go_ShowHide.Length; i++)
        {
            go_ShowHide[i].gameObject.SetActive(isShow);
        }
    }
    #endregion

    #region 其它函数
    /// <summary>
    /// Writes only bounds that differ by 0.001 or more and calls Refresh once if any changed; a
    /// null tc does nothing.
    /// </summary>
    private void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        bool isChange = false;
        //是否为空
        if (tc == null)
        {
            return;
        }

        //x变化
        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            isChange = true;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            isChange = true;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            isChange = true;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;

            isChange = true;
        }
        if (isChange)
        {
            tc.Refresh();
        }
    }

    /// <param name="count">0~5时显示前count个子物体，其余隐藏</param>
    private void ShowChild(Transform tr, int count)
    {
        // Requires tr to have at least five children; counts outside 0..5 do nothing at all.
        if (count >= 0 && count <= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < count)
                {
                    tr.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    tr.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }

    //步骤
    void StartStep1()
    {
        // Each StartStep method sends a title and text pair to TiShiCtrl and records the matching
        // step.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["000024"], Lab3D.languagesDic["000025"]);
        step = Step.step1;
    }
    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["000026"], Lab3D.languagesDic["000027"]);
        step = Step.step2;
    }
    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["000028"], Lab3D.languagesDic["000029"]);
        step = Step.step3;
    }
    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["000030"], Lab3D.languagesDic["000031"]);
        step = Step.step4;
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("打开电源，观察经典电路", string.Empty);
        step = Step.step5;
    }

    void TiShiDaKaiZiWaiDeng()
    {
        TiShiCtrl.instance.TiShiMess(s_TiShi, 120f);
    }
    #endregion

    //重新开始场景
    void RestartScene()
    {
        // Reloads this scene by name, so it must be in the build's scene list; Start then runs
        // again and resets all state.
        SceneManager.LoadScene("phy_zenvano_104");
    }
    public void OnApplicationQuit()
    {
    }

    void OnDestroy()
    {
        
    }
}
