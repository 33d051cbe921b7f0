/*
 * Runs an interactive circuit scene with a power supply, a knife switch and a reversible current
 * path, and shows the magnetic needles and field diagram that result. Each frame, Update polls
 * three drag handlers: the supply trigger, the switch handle and the pulled-out diagram. These
 * handlers change the flags doesDianYuan, doesTongDian and doesZheng, and every change ends in
 * CheckState. CheckState shows or hides the field helpers, turns the arrows and hand, and drives
 * the needles through SetCiZhen. The 2D and VR sliders mirror the same state; isChangingUI stops
 * their callbacks from re-entering while code writes their values.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class phy_zenvano_039 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public Vector3[] fuPos;
    /// <summary>
    /// Position and rotation of the diagram captured in Start; CheckRotate snaps it back here when
    /// it is released nearby.
    /// </summary>
    Vector3 startPos_ShiYiTu;
    Vector3 startRot_ShiYiTu;
    /// <summary>
    /// Endpoint positions for the two wires in the positive direction, read by index 0 to 3 in
    /// ChangeDianYuan, so it needs at least four entries, like fuPos.
    /// </summary>
    public Vector3[] zhengPos;
    /// <summary>
    /// Set in Start, so it stays unset until this component's Start has run; a scene reload assigns
    /// the new instance.
    /// </summary>
    public static phy_zenvano_039 instance;


    /// <summary> 重新开始按钮 </summary>
    private Button againButton;
    /// <summary> 重新开始按钮 </summary>
    private Button vragainButton;
    /// <summary> VR不能点击按钮 </summary>
    public Transform tuVRNoClickButtom;
    /// <summary> VR不能点击按钮 </summary>
    public Transform tuVRNoClickTop;
    /// <summary> VR不能点击按钮 </summary>
    public Transform biaoVRNoClickButtom;
    /// <summary> VR不能点击按钮 </summary>
    public Transform biaoVRNoClickTop;
    /// <summary> 2D界面 </summary>
    private Transform canvas;
    /// <summary> VR界面 </summary>
    private Transform vrcanvas;
    /// <summary> 摄像机 </summary>
    private Transform cameraMain;

    #region 步骤

    public enum Step
    {
        step1,
        step2,
        step3
    }
    /// <summary>
    /// Only moves forward, and only from step1 to step2 in CheckState and from step2 to step3 in
    /// ChangeDianYuan.
    /// </summary>
    public Step step;
    #endregion

    #region 隐藏控件

    /// <summary> 是否显示 </summary>
    public bool isShow;
    /// <summary> 显示按钮 </summary>
    public Button showButton;
    /// <summary> 显示按钮 </summary>
    public Button vrShowButton;
    /// <summary>
    /// Objects toggled together by SetDianHe, and all shown in Start.
    /// </summary>
    public Transform[] show_Hide;
    /// <summary> 是否在改变界面 </summary>
    private bool isChangingUI;

    #endregion

    #region 开关

    /// <summary> 开关 </summary>
    public Transform rotateKaiGuan;
    /// <summary> 开关 </summary>
    public Transform moveKaiGuan;
    /// <summary> 开关看的位置 </summary>
    private Transform lookPos;
    /// <summary>
    /// Marks that the switch handle was already pressed on an earlier frame, so the first pressed
    /// frame only starts the drag.
    /// </summary>
    private bool isMoving;

    /// <summary> 最左边x轴位置 </summary>
    public float leftDeg;

    /// <summary> 是否同电 </summary>
    public bool doesTongDian;
    /// <summary> 控制开关 </summary>
    public Slider kaiGuan;
    /// <summary> 控制开关 </summary>
    public Slider kaiGuanVR;
    /// <summary> 目标角度 </summary>
    public float tarDeg;

    #endregion

    #region 电源

    /// <summary> 学生电源 </summary>
    public Transform xueShengDianYuan;
    /// <summary> 学生电源触发器 </summary>
    public Transform trigger_DianYuan;
    /// <summary>
    /// Its value is expected to be exactly 0 or 1; SetDianYuan ignores anything in between.
    /// </summary>
    public Slider slider_DianYuan;
    public Slider slider_DianYuanVR;
    /// <summary>
    /// True while the supply is on; toggled by clicking the trigger or by the sliders.
    /// </summary>
    private bool doesDianYuan;
    /// <summary>
    /// Makes one click toggle the supply only once, however many frames the press lasts.
    /// </summary>
    private bool isTouchingDianYuan;

    #endregion

    #region 电流

    public Transform lightKaiGuan;
    /// <summary> 灯的材质 </summary>
    private Material lightMaterial;


    public Transform line1Point1;
    public Transform line1Point2;
    public Transform line2Point1;
    public Transform line2Point2;


    /// <summary> 是否正 </summary>
    public bool doesZheng;
    public Transform[] lines;
    public Transform dianLiuLine;
    /// <summary>
    /// While true, CheckDianYuan and ChangeDianYuan return early, so the supply cannot toggle and
    /// the direction cannot flip during a switch reopen.
    /// </summary>
    private bool isChanging;

    #endregion

    #region 磁针

    /// <summary> 辅助线 </summary>
    public Transform fuZhuXian;
    /// <summary> 箭头 </summary>
    public Transform jianTou;
    /// <summary> 凹进去箭头 </summary>
    public Transform jianTouI;
    /// <summary> 实一图 </summary>
    public Transform shiYiTu;
    /// <summary> 显示的名字 </summary>
    public Transform showName;
    /// <summary>
    /// Same first-frame press pattern as isMoving, for dragging the diagram.
    /// </summary>
    private bool isMoving_ShiYiTu;

    /// <summary> 磁针 </summary>
    public Transform ciZhen;

    #endregion

    /// <summary> 手 </summary>
    public Transform hand;

    #region 变量





    /// <summary> "重新开始"文本 </summary>
    public Text restart;
    /// <summary> "重新开始"文本 </summary>
    public Text vrrestart;
    /// <summary> "改变方向"文本 </summary>
    public Text changeFangXiangText;
    /// <summary> "改变方向"文本 </summary>
    public Text vrchangeFangXiangText;
    /// <summary> "学生电源"文本 </summary>
    public Text xueshengDianYuanText;
    /// <summary> "学生电源"文本 </summary>
    public Text vrxueshengDianYuanText;
    /// <summary> "磁感线"文本 </summary>
    public Text ciGanXianText;
    /// <summary> "磁感线"文本 </summary>
    public Text vrciGanXianText;

    public TextMesh dingZhiDianZuText;

    public TextMesh ciChangShiYiTuText;

    public TextMesh DianLiuFangXiangText;

    public TextMesh huanXingXianQuanText;

    #endregion


    /// <summary> 修改语言 </summary>
    public void ChangeLanguage()
    {
        ciGanXianText.text = Lab3D.languagesDic["40"];
        vrciGanXianText.text = Lab3D.languagesDic["40"];
        restart.text = Lab3D.languagesDic["33"];
        vrrestart.text = Lab3D.languagesDic["33"];
        xueshengDianYuanText.text = Lab3D.languagesDic["14"];
        vrxueshengDianYuanText.text = Lab3D.languagesDic["14"];
        changeFangXiangText.text = Lab3D.languagesDic["39"];
        vrchangeFangXiangText.text = Lab3D.languagesDic["39"];
    }

    private void Start()
    {
        // Runs before instance and the canvases are assigned; it only writes text fields set in
        // the Inspector.
        ChangeLanguage();

        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRDragCanvas").transform;
        againButton = canvas.Find("Button_Again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.8f, -1.5f);   //初始相机位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0); //初始看向的位置
        Lab3D.currentSceneName = "phy_zenvano_039";
        Lab3D.currentSceneTitleName = "phy_zenvano_039_label";
        Lab3D.currentSceneNotesName = "phy_zenvano_039_wbgy";
        Lab3D.titleNamePY = "phy_zenvano_039_label_py";

        // Needs TiShiCtrl.instance to exist already, because StartStep1 calls into it.
        StartStep1();
        isShow = true;
        showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["40"];
        vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["40"];
        for (int i = 0; i < show_Hide.Length; i++)
        {
            show_Hide[i].gameObject.SetActive(true);
        }
        isChangingUI = false;
        fuZhuXian.gameObject.SetActive(false);
        shiYiTu.gameObject.SetActive(false);
        showName.gameObject.SetActive(false);

        // Captured after the diagram is deactivated; SetActive does not change its transform, so
        // these are its scene values.
        startPos_ShiYiTu = shiYiTu.position;
        startRot_ShiYiTu = shiYiTu.eulerAngles;

        doesDianYuan = false;
        slider_DianYuan.value = 0;
        slider_DianYuanVR.value = 0;

        lightMaterial = lightKaiGuan.GetComponent<MeshRenderer>().material;
        lightMaterial.EnableKeyword("_EMISSION");
        // Starts the lamp material dim; SetDianYuanValue later switches its emission between green
        // and black.
        lightMaterial.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightKaiGuan.GetChild(0).gameObject.SetActive(false);

        lookPos = rotateKaiGuan.GetChild(0);
        doesTongDian = false;
        isMoving = false;
        tarDeg = 60;
        // Opens the switch at 60 degrees, provided leftDeg is at most 60. Its CheckState call then
        // finds the supply off, hides the helpers and sets the needles to 90.
        SetKaiGuanDeg(60);
        SetTriggerPos(60);
        SetCiZhen(90);
    }

    /// <summary> 设置磁针 </summary>
    private void SetCiZhen(float value)
    {
        // Exactly 0 and 180 mean current flows one way or the other. Any other value, such as 90,
        // sends each needle back through SetNormalDeg. Static k is shared by every needle and gets
        // a different value in each branch.
        if (value == 0 || value == 180)
        {
            phy_zenvano_039_CiZhenMgr.k = 0.1f;
            for (int i = 0; i < ciZhen.childCount; i++)
            {
                ciZhen.GetChild(i).GetComponent<phy_zenvano_039_CiZhenMgr>().targetDeg = value;
            }
        }
        else
        {
            phy_zenvano_039_CiZhenMgr.k = 0.001f;
            for (int j = 0; j < ciZhen.childCount; j++)
            {
                ciZhen.GetChild(j).GetComponent<phy_zenvano_039_CiZhenMgr>().SetNormalDeg();
            }
        }
    }

    private void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // Re-evaluated every frame so that world-canvas raycasts work only while
            // CameraMain_S.IsChange is true.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Order per frame: supply clicks, then switch drag and easing, then diagram drag.
        CheckDianYuan();
        CheckKaiGuan();
        CheckRotate();
    }

    /// <summary> 检测状态 </summary>
    private void CheckState()
    {
        // Helpers appear only while the supply is on and the switch is closed; either one off
        // hides them and sets the needles to 90.
        if (doesDianYuan && doesTongDian)
        {
            // Checking fuZhuXian's active state makes this one-time setup run once per power-on,
            // not on every call. The first time it runs during step1, it also advances to step2.
            if (!fuZhuXian.gameObject.activeInHierarchy)
            {
                fuZhuXian.gameObject.SetActive(true);
                shiYiTu.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                showName.gameObject.SetActive(true);
                // Calls TurnHand by name after a short delay, so it runs once the objects
                // activated above are live.
                base.Invoke("TurnHand", 0.03f);
                if (step == Step.step1)
                {
                    StartStep2();
                }
            }

            // doesZheng selects one of two mirrored poses: arrows at 0 or 180 about Y, the inner
            // arrow moved to the other side, the hand flipped, and the needles at 0 or 180.
            if (doesZheng)
            {
                for (int i = 0; i < jianTou.childCount; i++)
                {
                    jianTou.GetChild(i).localEulerAngles = Vector3.zero;
                }
                jianTouI.localPosition = new Vector3(0.0414f, 0.1697f, 0);
                jianTouI.localEulerAngles = new Vector3(151, -90, 90);
                SetCiZhen(0);
                hand.localEulerAngles = Vector3.zero;
                shiYiTu.GetChild(0).GetChild(0).localEulerAngles = Vector3.zero;
            }
            else
            {
                for (int i = 0; i < jianTou.childCount; i++)
                {
                    jianTou.GetChild(i).localEulerAngles = new Vector3(0, 180, 0);
                }
                jianTouI.localPosition = new Vector3(-0.0439f, 0.1698f, 0);
                jianTouI.localEulerAngles = new Vector3(29, -90, 90);
                SetCiZhen(180);
                hand.localEulerAngles = new Vector3(180, 0, 0);
                shiYiTu.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 180, 0);
            }
        }
        else
        {
            if (fuZhuXian.gameObject.activeInHierarchy)
            {
                fuZhuXian.gameObject.SetActive(false);
                shiYiTu.gameObject.SetActive(false);
                showName.gameObject.SetActive(false);
            }
            SetCiZhen(90);
        }
    }

    public void SetDianYuan()
    {
        if (!isChangingUI)
        {
            // Writing slider values from code raises onValueChanged; isChangingUI makes those
            // echoes return here without another toggle.
            if (slider_DianYuan.value == 0)
            {
                SetDianYuanValue(false);
            }
            else if (slider_DianYuan.value == 1)
            {
                SetDianYuanValue(true);
            }
        }
    }
    public void SetDianYuanVR()
    {
        if (!isChangingUI)
        {
            if (slider_DianYuanVR.value == 0)
            {
                SetDianYuanValue(false);
            }
            else if (slider_DianYuanVR.value == 1)
            {
                SetDianYuanValue(true);
            }
        }
    }
    /// <summary> 检查电源 </summary>
    private void CheckDianYuan()
    {
        if (isChanging) return;

        // Layer 8 on the trigger is set by code outside this file; it is set back to 0 below when
        // the press ends.
        if (Lab3D.mouseState == MouseState.pressed && trigger_DianYuan.gameObject.layer == 8)
        {
            if (!isTouchingDianYuan)
            {
                isTouchingDianYuan = true;
                // Each new press flips the supply: off becomes on and on becomes off.
                if (!doesDianYuan)
                {
                    SetDianYuanValue(true);
                }
                else
                {
                    SetDianYuanValue(false);
                }
            }
        }
        else if (isTouchingDianYuan)
        {
            isTouchingDianYuan = false;
            trigger_DianYuan.gameObject.layer = 0;

            ShowLine.UseObj = null;

            // Puts the trigger back at a fixed world position after it has been dragged.
            trigger_DianYuan.position = new Vector3(0.715f, 0.0496f, 0.17745f);
        }
    }
    /// <summary> 设置电源值 </summary>
    private void SetDianYuanValue(bool state)
    {
        if (state)
        {
            // Turning the supply on while the switch is closed first reopens the switch through
            // SetKaiGuanDeg(60). It also sets isChanging and schedules ChangeIsChanging by name
            // after 0.5 s.
            if (doesTongDian)
            {
                isChanging = true;
                SetKaiGuanDeg(60);
                SetTriggerPos(60);
                base.Invoke("ChangeIsChanging", 0.5f);
            }
            doesDianYuan = true;
            // Both sliders are written inside the isChangingUI guard, which keeps the 2D and VR
            // controls in step without re-entering SetDianYuan or SetDianYuanVR.
            isChangingUI = true;
            slider_DianYuan.value = 1;
            slider_DianYuanVR.value = 1;
            isChangingUI = false;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, -20);
            lightKaiGuan.GetChild(0).gameObject.SetActive(true);
            lightMaterial.SetColor("_EmissionColor", new Color(0, 0.6f, 0));
        }
        else
        {
            doesDianYuan = false;
            isChangingUI = true;
            slider_DianYuan.value = 0;
            slider_DianYuanVR.value = 0;
            isChangingUI = false;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, 20);
            lightKaiGuan.GetChild(0).gameObject.SetActive(false);
            lightMaterial.SetColor("_EmissionColor", new Color(0, 0, 0));
        }
        CheckState();
    }

    /// <summary> 检查开关 </summary>
    private void CheckKaiGuan()
    {
        if (Lab3D.mouseState == MouseState.pressed && moveKaiGuan.gameObject.layer == 8)
        {
            if (!isMoving)
            {
                isMoving = true;
            }
            else
            {
                // Vector3.Angle gives 0 to 180 degrees between the handle's offset from the pivot
                // and world right, and the switch follows it while dragged.
                tarDeg = Vector3.Angle(moveKaiGuan.position - rotateKaiGuan.position, Vector3.right);
                SetKaiGuanDeg(tarDeg);
            }
        }
        else if (isMoving)
        {
            isMoving = false;
            moveKaiGuan.gameObject.layer = 0;
            ShowLine.UseObj = null;
            tarDeg = Vector3.Angle(moveKaiGuan.position - rotateKaiGuan.position, Vector3.right);

            // On release the angle snaps to a stop. For example, 20 gives 0, which is closed if
            // leftDeg is above 0. 45 gives 60, which is open if leftDeg is at most 60. A negative
            // angle cannot occur, because Vector3.Angle never returns one.
            if (tarDeg >= 0 && tarDeg <= 30)
            {
                SetKaiGuanDeg(0);
                SetTriggerPos(0);
            }
            else if (tarDeg > 30)
            {
                SetKaiGuanDeg(60);
                SetTriggerPos(60);
            }
        }

        // Eases the visible rotation halfway to tarDeg each frame, for example 60 → 30 → 15 → 7.5,
        // and stops once within 0.1 degrees.
        float curDeg = rotateKaiGuan.localEulerAngles.z;
        if (Mathf.Abs(tarDeg - curDeg) >= 0.1f)
        {
            rotateKaiGuan.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(curDeg, tarDeg, 0.5f));
        }
    }
    /// <summary> 设置开关 </summary>
    public void SetKaiGuan()
    {
        // Acts only when the two sliders differ, that is, when the user moved this one. Once
        // SetKaiGuanDeg writes the same value to both, the callbacks it triggers do nothing.
        if (kaiGuan.value == kaiGuanVR.value)
        {

        }
        else
        {
            if (kaiGuan.value == 0)
            {
                // Moving the slider to 0 opens a closed switch, and moving it to 1 closes an open
                // one; these branches do nothing if the switch is already in that state.
                if (doesTongDian)
                {
                    doesTongDian = false;
                    SetKaiGuanDeg(60);
                    SetTriggerPos(60);
                }
            }
            else if (kaiGuan.value == 1)
            {
                if (!doesTongDian)
                {
                    doesTongDian = true;
                    SetKaiGuanDeg(0);
                    SetTriggerPos(0);
                }
            }
        }

    }
    public void SetKaiGuanVR()
    {
        if (kaiGuanVR.value == kaiGuan.value)
        {

        }
        else
        {
            if (kaiGuanVR.value == 0)
            {
                if (doesTongDian)
                {
                    doesTongDian = false;
                    SetKaiGuanDeg(60);
                    SetTriggerPos(60);
                }
            }
            else if (kaiGuanVR.value == 1)
            {
                if (!doesTongDian)
                {
                    doesTongDian = true;
                    SetKaiGuanDeg(0);
                    SetTriggerPos(0);
                }
            }
        }
    }
    /// <summary> 设置开关角度 </summary>
    /// <param name="deg">传入的角度</param>
    private void SetKaiGuanDeg(float deg)
    {
        // leftDeg is the closing threshold. Angles from 0 up to leftDeg close the switch and
        // angles at or above it open it. A negative angle matches neither branch and changes no
        // state, but CheckState still runs.
        if (deg >= 0 && deg < leftDeg)
        {
            doesTongDian = true;
            // tarDeg is clamped to 0–60, so a drag angle of 120 still eases the switch only to 60.
            tarDeg = Mathf.Clamp(deg, 0, 60);
            // Writing both slider values raises their callbacks, which return at once because the
            // values are now equal.
            kaiGuan.value = 1;
            kaiGuanVR.value = 1;
        }
        else if (deg >= leftDeg)
        {
            doesTongDian = false;
            tarDeg = Mathf.Clamp(deg, 0, 60);
            kaiGuan.value = 0;
            kaiGuanVR.value = 0;
        }
        CheckState();

    }
    /// <summary> 设置trigger位置 </summary>
    private void SetTriggerPos(int value)
    {
        // Only 0 and 60 are handled; any other value leaves the handle where it is.
        if (value == 60)
        {
            moveKaiGuan.position = new Vector3(0.603f, 0.104f, -0.057f);
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 60);
        }
        else if (value == 0)
        {
            moveKaiGuan.position = new Vector3(0.643f, 0.035f, -0.057f);
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    #region 十一图 伸出去那个图
    /// <summary> 检查旋转 </summary>
    private void CheckRotate()
    {
        if (Lab3D.mouseState == MouseState.pressed && shiYiTu.gameObject.layer == 8)
        {
            if (!isMoving_ShiYiTu)
            {
                isMoving_ShiYiTu = true;
            }
            else
            {
                showName.position = shiYiTu.position + new Vector3(0, 0.5f, 0);
            }
        }
        else if (isMoving_ShiYiTu)
        {
            isMoving_ShiYiTu = false;
            shiYiTu.gameObject.layer = 0;
            // A release within 0.3 units of the start puts the diagram back at its captured pose.
            // Anywhere farther leaves it where it was dropped.
            if (Vector3.Distance(shiYiTu.position, startPos_ShiYiTu) < 0.3)
            {
                shiYiTu.position = startPos_ShiYiTu;
                shiYiTu.eulerAngles = startRot_ShiYiTu;
            }
            // The name label always ends 0.5 units above the diagram's final position.
            showName.position = shiYiTu.position + new Vector3(0, 0.5f, 0);
        }
    }
    #endregion

    /// <summary> 改变电源 </summary>
    public void ChangeDianYuan()
    {
        if (isChanging) return;

        // Reversing the current while the supply is on and the switch is closed completes step2
        // and starts step3.
        if (doesDianYuan && doesTongDian && step == Step.step2)
        {
            StartStep3();
        }
        // A closed switch is reopened first, so with leftDeg at most 60 the CheckState at the end
        // finds the circuit open. The switch must be closed again to see the reversed needles.
        if (doesTongDian)
        {
            isChanging = true;
            SetKaiGuanDeg(60);
            SetTriggerPos(60);
            base.Invoke("ChangeIsChanging", 0.5f);
        }

        // Flipping doesZheng moves all four wire endpoints to the other position set; the arrays
        // must hold at least four entries.
        if (doesZheng)
        {
            doesZheng = false;
            line1Point1.position = fuPos[0];
            line1Point2.position = fuPos[1];

            line2Point1.position = fuPos[2];
            line2Point2.position = fuPos[3];
        }
        else
        {
            doesZheng = true;
            line1Point1.position = zhengPos[0];
            line1Point2.position = zhengPos[1];

            line2Point1.position = zhengPos[2];
            line2Point2.position = zhengPos[3];
        }

        CheckState();
    }
    /// <summary> 闭合开关 </summary>
    private void BiHeKaiGuan()
    {
        // Closes the switch at 0 degrees, moves the handle there and clears isChanging.
        SetKaiGuanDeg(0);
        SetTriggerPos(0);
        isChanging = false;
    }

    #region 电
    /// <summary> 设置电 </summary>
    public void SetDianHe()
    {
        // Toggles the shown objects and the diagram's collider together, so a hidden diagram
        // cannot be dragged.
        if (isShow)
        {
            isShow = false;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["37"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["37"];
            for (int i = 0; i < show_Hide.Length; i++)
            {
                show_Hide[i].gameObject.SetActive(false);
            }
            shiYiTu.GetComponent<Collider>().enabled = false;
        }
        else
        {
            isShow = true;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["40"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["40"];
            for (int i = 0; i < show_Hide.Length; i++)
            {
                show_Hide[i].gameObject.SetActive(true);
            }
            shiYiTu.GetComponent<Collider>().enabled = true;
            // Showing the objects again also schedules TurnHand, as power-on does in CheckState.
            base.Invoke("TurnHand", 0.03f);
        }
    }
    #endregion

    /// <summary> 第一步 </summary>
    public void StartStep1()
    {
        // The two localized strings are passed to the tip panel, and then the step is recorded.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step1_chushihua"], Lab3D.languagesDic["step1_buzhou"]);
        step = Step.step1;
    }
    /// <summary> 第二步 </summary>
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step2_chushihua"], Lab3D.languagesDic["step2_buzhou"]);
        step = Step.step2;
    }
    /// <summary> 第三步 </summary>
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step3_chushihua"], Lab3D.languagesDic["step3_buzhou"]);
        step = Step.step3;
    }

    /// <summary> 刷新颜色 </summary>
    private void RefreshLines()
    {
        // The loop already skips an empty array, so the length check changes nothing; dianLiuLine
        // is refreshed either way.
        if (lines.Length > 0)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                // Each line's first child must carry a SplinePathMeshBuilder, whose Refresh is
                // called to rebuild that line.
                lines[i].GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
        dianLiuLine.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    /// <summary> 重新开始 </summary>
    private void RestartScene()
    {
        // Reloading the scene by name rebuilds every object, so Start runs again and resets all
        // state and instance.
        SceneManager.LoadScene("phy_zenvano_039");
    }
}
