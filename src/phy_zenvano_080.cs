/*
 * Runs a lab scene in which a light switch and a turning knob drive a set of spinning wheels and
 * two Animator-driven mechanisms, with desktop and VR copies of the controls kept in step. Start
 * caches the canvases, wires the reload buttons, and sets the starting speeds and Y limits, and it
 * must run before Update uses them. Each frame, Update picks which UI is live for the current
 * camera mode, handles clicks on the switch and drags of the knob, and turns sliderNum.value into
 * the wheel speed, the Animator speeds and the Y limits. When the switch is off, the same state
 * runs down frame by frame to zero and is then reset to its starting values. The remaining methods
 * show or hide the light path, send step hints and mirror slider values between twins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_080 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Static reference assigned in Start, so it does not point at this object until Start has run.
    /// </summary>
    public static phy_zenvano_080 instance;

    #region 小喇叭选中界面
    //再次实验按钮
    private Button againButton;

    /// <summary>
    /// VR counterpart of againButton; Start finds it under VRCanvas, and both buttons call
    /// RestartScene.
    /// </summary>
    private Button vragainButton;
    //windows选中界面 可点击区域按钮
    public Transform tuVRNoClickButtom;
    //windows选中界面 不可点击区域按钮
    public Transform tuVRNoClickTop;
    //Canvas
    private Transform canvas;

    /// <summary>
    /// Found by the name VRCanvas in Start; Update turns its WorldCanvasRaycast on only while
    /// CameraMain_S.IsChange is true.
    /// </summary>
    private Transform vrcanvas;

    private Transform cameraMain;

    /// <summary>
    /// Switched every frame to a world-space canvas with a fixed scale and position while
    /// CameraMain_S.IsVR is true.
    /// </summary>
    public Transform canvasTB;
    /// <summary>
    /// SetZZero flattens the local Z of its children and of its first two groups' children to zero.
    /// </summary>
    public Transform panelBody;
    //开灯总开关
    public GameObject anniuKaiguan;
    //开灯总开关滑动条
    public Slider kaiguan;
    //vr开灯总开关滑动条
    public Slider vrKaiguan;
    #endregion

    #region 喇叭演示
    /// <summary>
    /// Its emission color is set to black when the switch is off and to green when it is on.
    /// </summary>
    public Material lightMat;

    /// <summary>
    /// Start hides it, and Update keeps it active only while the switch sliders read on.
    /// </summary>
    public GameObject lightG;

    /// <summary>
    /// True only when kaiguan and vrKaiguan both equal 1. It gates the wheel and mechanism motion,
    /// the move from step one to step two, and the locking of yanShiQi.
    /// </summary>
    public bool isOpen;


    //巡光器
    public GameObject yanshiqi;
    //点击器转轮01
    public GameObject dianjilun01;
    //点击器转轮02
    public GameObject dianjilun02;
    //小转轮
    public GameObject smalllun;
    //大转轮01
    public GameObject biglun01;
    //大转轮02
    public GameObject biglun02;
    //左前旋光片
    public GameObject tanhuangZuoShang;
    //左后旋光片
    public GameObject tanhuangZuoXia;
    //左前旋光片位置
    public Transform zuoPostion;
    //左后选旋光片位置
    public Transform leftDownPosition;
    //右前旋光片
    public GameObject tanhuangYouShang;
    //右后旋光片
    public GameObject tanhuangYouXia;
    //右前旋光片位置
    public Transform youPosition;
    //右后旋光片位置
    public Transform rightDownPosition;

    //第一个无穷远目镜
    public GameObject goumaLeft;
    //第二个无穷远目镜
    public GameObject goumaRight;

    //皮带1
    public GameObject pidai01;
    //皮带2
    public GameObject pidai02;

    /// <summary>
    /// Wheel spin rate in degrees per second, rebuilt every frame from the knob angle as angle /
    /// 360 * 16000 + 16000. A knob angle of 0 gives 16000, and 180 gives 24000.
    /// </summary>
    public float speed;
    #region 转轮角度
    /// <summary>
    /// 小转轮
    /// </summary>
    private float angle;
    /// <summary>
    /// 大转轮01
    /// </summary>
    private float angle01;
    /// <summary>
    /// 大转轮02
    /// </summary>
    private float angle02;



    #endregion

    /// <summary>
    /// 选择旋钮设置光沿马氏角旋转 
    /// </summary>
    public GameObject xuanniu;

    /// <summary>
    /// 动态创建旋钮的拖拉表现
    /// </summary>
    public GameObject xuanniu_tuola;

    #region 脱拉动态创建相关
    /// <summary>
    /// 动态创建旋钮的转角
    /// </summary>

    public Slider sliderNum;

    //vr角度滑动条
    public Slider vrSliderNum;
    #endregion

    /// <summary>
    /// 选择动态旋钮转过的角度
    /// </summary>
    public float anglexuanniu;



    /// <summary>
    /// 转动旋钮变颜色需要的角度
    /// </summary>
    public float anglexuanniuLater;




    /// <summary>
    /// 是否改变了起偏器的值
    /// </summary>
    private bool ischange01;

    /// <summary>
    /// 是否改变了检偏器的值
    /// </summary>
    private bool ischange02;


    //光放大转动速度
    public float gunlunSpeed = 0f;

    //起偏器转动速度
    public float zuoSpeed = 0f;
    /// <summary>
    /// The value actually sent to the left Animators. It steps 0.005 per frame toward zuoSpeed
    /// instead of jumping, so going from 0.3 to 2.0 takes 340 frames.
    /// </summary>
    public float zuoSpeedCurrent = 0f;



    //右边机构转动速度
    public float youSpeed = 0f;
    /// <summary>
    /// Ramped value for the right Animators, stepped toward youSpeed the same way zuoSpeedCurrent
    /// is stepped toward zuoSpeed.
    /// </summary>
    public float youSpeedCurrent = 0f;


    //源到起偏器的光源varible
    private float middleNum;
    //光源Z轴的最大值 20cm以上距离倍数
    private float distanceYMaxZ;
    //光源Z轴的最小值 20cm以上距离倍数
    private float distanceYMinZ;
    //光源Y轴的最大值 20cm以上距离倍数
    private float distanceYMaxY;
    //光源Y轴的最小值 20cm以上距离倍数
    private float distanceYMinY;
    //电机f
    public GameObject dianjif;
    //vr电机f
    public GameObject dianjifVr;
    //是否是动画开始
    private bool isStart = false;
    //判断步骤显示对应小喇叭动画交互
    private int buzhouNum;
    //光源到起偏器
    public GameObject daoxian01;
    //起偏器到检偏器
    public GameObject daoxian02;
    #endregion

    #region 模拟实验
    //巡光器
    public Transform yanShiQi;
    /// <summary>
    /// Set when yanShiQi is clicked. While it is true and Lab3D.mouseState is not 1, Update eases
    /// yanShiQi back to targetPos and clears the flag on arrival.
    /// </summary>
    public bool isSelectLookMove;
    //巡光器移动速度
    public float moveSpeed;
    //生成目标角度
    public Quaternion targetRot;
    #endregion

    //重新实验
    public Text restart;
    /// <summary>
    /// Each label below has a vr twin, and ChangeLanguage fills both from the same dictionary key.
    /// </summary>
    public Text vrrestart;
    //电机驱动频率
    public Text xueShengDianYuanText;
    //电机驱动频率
    public Text vrxueShengDianYuanText;
    //调速旋钮
    public Text tiaoSuXuanNiuText;
    public Text vrtiaoSuXuanNiuText;
    //转速记录
    public Text pinLvJiLu;
    public Text vrpinLvJiLu;
    //电机驱动频率
    public Text dianJiQuDongPinLv;
    public Text vrdianJiQuDongPinLv;
    //A光油频率
    public Text aGuYouPinLv;
    public Text vraGuYouPinLv;
    //B光油频率
    public Text bGuYouPinLv;
    public Text vrbGuYouPinLv;
    /// <summary>
    /// 修改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Every label is read from Lab3D.languagesDic, so each key used here must exist in it. The
        // light-source labels keep a fixed prefix and append the looked-up value.
        vrbGuYouPinLv.text = "光源频率：" + Lab3D.languagesDic["GuangYuanPinLv"];

        bGuYouPinLv.text = "光源频率：" + Lab3D.languagesDic["GuangYuanPinLv"];
        restart.text = Lab3D.languagesDic["Zaicishuaxin"];
        tiaoSuXuanNiuText.text = Lab3D.languagesDic["TiaoSuXuanNiu"];
        vrtiaoSuXuanNiuText.text = Lab3D.languagesDic["TiaoSuXuanNiu"];
        vrpinLvJiLu.text = Lab3D.languagesDic["ZhuanSuJiLu"];
        vrdianJiQuDongPinLv.text = Lab3D.languagesDic["XSDianYuanShouShuPinLv"];

        vrrestart.text = Lab3D.languagesDic["Zaicishuaxin"];

        xueShengDianYuanText.text = Lab3D.languagesDic["XueShengDianYuanShouShu"];
        vrxueShengDianYuanText.text = Lab3D.languagesDic["XueShengDianYuanShouShu"];
        dianJiQuDongPinLv.text = Lab3D.languagesDic["XSDianYuanShouShuPinLv"];
        pinLvJiLu.text = Lab3D.languagesDic["ZhuanSuJiLu"];
        aGuYouPinLv.text = "A光源频率：" + Lab3D.languagesDic["GuangYuanPinLv"];
        vraGuYouPinLv.text = "A光源频率：" + Lab3D.languagesDic["GuangYuanPinLv"];


    }
    /// <summary>
    /// Caches scene objects and puts every speed, angle, flag and limit into its starting state.
    /// Update depends on canvas, vrcanvas, targetPos and targetRot being set here.
    /// </summary>
    private void Start()
    {
        #region 语言
        ChangeLanguage();
        #endregion

        //生成目标的位置
        targetPos = yanShiQi.position;
        //生成目标角度
        targetRot = yanShiQi.rotation;

        instance = this;

        // Both canvases are found by exact object name. The button lookups below and the raycaster
        // toggling in Update rely on these.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;

        #region 小喇叭摆放后选中后的界面
        // The same reload handler is attached to the desktop AgainButton and the VR AgainButton.
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        #endregion

        // The camera start pose and scene names are written into shared Lab3D state.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.2f, -1.35f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.7f, 0);
        Lab3D.currentSceneName = "phy_zenvano_080";

        Lab3D.currentSceneTitleName = "phy_zenvano_080_1";
        Lab3D.currentSceneNotesName = "phy_zenvano_080_2";
        //重新实验动画弹起界面的标题文本
        Lab3D.titleNamePY = "phy_zenvano_080_1";



        #region 光路相关
        //光线的显隐控制电机
        speed = 0;
        //方向的角度大小
        angle = 0;
        angle01 = 0;
        angle02 = 0;

        //记录下选择的旋钮的角度
        anglexuanniu = 0;
        anglexuanniuLater = 0;

        //灯没开的时候 另一条光线不显示
        lightG.SetActive(false);

        // Both direction flags start true, so the first on-cycle drives each mechanism forward.
        ischange01 = true;
        //用了检偏器时灯的值改变
        ischange02 = true;

        gunlunSpeed = 0;
        zuoSpeed = 0;
        zuoSpeedCurrent = 0;
        //半波片转速
        youSpeed = 0;
        youSpeedCurrent = 0;

        middleNum = 0;

        // Each pair of limits starts collapsed to a single value. While the knob is in a middle
        // band, the pair is pushed apart by 0.001 per frame each way, widening the Y range the
        // mechanism swings through.
        distanceYMaxZ = 0.365f;
        distanceYMinZ = 0.365f;
        distanceYMaxY = 0.3778f;
        distanceYMinY = 0.3778f;

        // isStart being true makes the first frame with the light on reset both direction flags.
        isStart = true;

        // Step guidance starts at step one.
        buzhouNum = 0;
        #endregion

    }
    #region 小喇叭摆放后选中后的界面
    /// <summary>
    /// 再次实验按钮监听方法
    /// </summary>
    private void RestartScene()
    {
        // Reloading the scene by name discards all runtime state here, so Start runs again with
        // fresh values.
        SceneManager.LoadScene("phy_zenvano_080");
    }

    #endregion

    /// <summary>
    /// Handles the whole scene each frame in a fixed order: UI mode, switch, knob, motion or
    /// run-down, Hz text, step hints, then yanShiQi. The knob section sets speed before the motion
    /// section reads it.
    /// </summary>
    private void Update()
    {
        #region 界面切换
        // IsChange selects which control set is live: either the tuVRNoClick pieces plus the VR
        // canvas raycaster, or the sibling elements at indices 5 to 12.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Sibling indices 5 through 12 are toggled, so the parent of tuVRNoClickTop must have
            // at least 13 children.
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

        // In VR, the top canvas becomes world space at a fixed scale and position. Its camera is
        // taken from an object named VRCamera only when such an object exists.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("VRCamera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VRCamera").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);

            // Only one raycaster is left on at a time: the world-canvas one in IsChange mode, and
            // the standard GraphicRaycaster otherwise.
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
        #endregion

        #region 开灯总开关
        //点击开关 切换开灯状态
        if (anniuKaiguan.layer == 8 && Lab3D.mouseState == 1)
        {
            // A click on the switch (layer 8 while mouseState is 1) flips both sliders together. A
            // slider value of 0 becomes 1, and any other value becomes 0.
            if (kaiguan.value == 0)
            {
                anniuKaiguan.transform.eulerAngles = new Vector3(0, -450, -10);
                kaiguan.value = 1;
                vrKaiguan.value = 1;
            }
            else
            {
                anniuKaiguan.transform.eulerAngles = new Vector3(0, -450, 10);
                kaiguan.value = 0;
                vrKaiguan.value = 0;
            }
            // Resetting the layer and clearing ShowLine.UseObj consumes the click, so one press
            // toggles once rather than on every frame.
            anniuKaiguan.layer = 0;
            ShowLine.UseObj = null;
        }

        // A slider at 0 wins over the other slider at 1, so the lamp is off whenever either reads
        // 0. If neither slider is exactly 0 or 1, the lamp visuals are left as they were.
        if (kaiguan.value == 0 || vrKaiguan.value == 0)
        {
            //灯灭
            anniuKaiguan.transform.eulerAngles = new Vector3(0, -450, 10);
            // The emission keyword is enabled in both branches, so only the color distinguishes
            // off (black) from on (green).
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            lightG.SetActive(false);
        }
        else if (kaiguan.value == 1 || vrKaiguan.value == 1)
        {
            //灯亮
            anniuKaiguan.transform.eulerAngles = new Vector3(0, -450, -10);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_EmissionColor", new Color(0, 1, 0));
            lightG.SetActive(true);
        }

        // isOpen needs both sliders at 1, which is stricter than the lamp test above;
        // OnChangeValue keeps the pair equal.
        if (kaiguan.value == 1 && vrKaiguan.value == 1)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
        #endregion

        #region 调速旋钮
        // While the drag handle is held, its X offset from 0.2127712 is turned into a knob angle
        // that is added to the angle left from the last release.
        if (xuanniu_tuola.layer == 8 && Lab3D.mouseState == 1)
        {
            //拖动动态创建旋钮
            if (xuanniu_tuola.transform.position.x >= 0.2127712f)
            {
                // Right of the origin, the angle follows the handle only while it is under 360.
                // Once it reaches 360, it stops changing until the handle moves left of the
                // origin.
                if (anglexuanniu < 360f)
                {
                    // Example: a handle 0.1 right of the origin with anglexuanniuLater at 90 gives
                    // 36 + 90 = 126 degrees.
                    anglexuanniu = 360f * (xuanniu_tuola.transform.position.x - 0.2127712f) + anglexuanniuLater;
                }
            }
            else if (anglexuanniu >= 0f && anglexuanniuLater > 0f)
            {
                // Left of the origin, the offset is negative, so the angle can drop below the last
                // released value. This applies only while that stored value is above 0.
                anglexuanniu = 360f * (xuanniu_tuola.transform.position.x - 0.2127712f) + anglexuanniuLater;
            }

            xuanniu.transform.eulerAngles = new Vector3(-90, anglexuanniu);

            // The knob angle is stored in both sliders as a fraction of a full turn; for example,
            // 126 degrees gives 0.35.
            float turnFraction = anglexuanniu / 360f;
            sliderNum.value = turnFraction;
            vrSliderNum.value = turnFraction;

            // Same mapping as on release: 126 degrees gives 0.35 * 16000 + 16000 = 21600.
            speed = anglexuanniu / 360f * 16000f + 16000f;
        }
        else
        {
            // When not dragging, the handle snaps back onto the knob and the knob is driven from
            // the slider, so moving sliderNum in the UI also turns the knob.
            xuanniu_tuola.transform.position = xuanniu.transform.position;
            xuanniu_tuola.layer = 0;

            //滑动条对应的旋钮角度
            float sliderAngle = 360f * sliderNum.value;
            xuanniu.transform.eulerAngles = new Vector3(-90, sliderAngle);
            // The released angle becomes the base that the next drag adds to.
            anglexuanniuLater = sliderAngle;
            speed = anglexuanniuLater / 360f * 16000f + 16000f;
        }
        #endregion

        #region 转速驱动上面的动画
        // With the light on, the wheels spin and both mechanisms are driven; otherwise, the else
        // branch runs them down.
        if (isOpen)
        {
            //转轮转动
            angle += speed * Time.deltaTime;
            // The wheels turn at fixed ratios: both dianjilun wheels at speed, smalllun and
            // biglun02 at half, and biglun01 at a quarter. At speed 24000 that is 24000, 12000 and
            // 6000 degrees per second.
            angle01 += speed / 2f * Time.deltaTime;
            angle02 += speed / 4f * Time.deltaTime;
            dianjilun01.transform.localEulerAngles = new Vector3(angle, 0, 0);
            dianjilun02.transform.localEulerAngles = new Vector3(angle, 0, 0);
            smalllun.transform.localEulerAngles = new Vector3(angle01, 0, 0);
            biglun01.transform.localEulerAngles = new Vector3(angle02, 0, 0);
            biglun02.transform.localEulerAngles = new Vector3(angle01, 0, 0);

            // On the first frame with the light on after Start or after switching off, both
            // direction flags are reset so each mechanism begins driving forward.
            if (isStart)
            {
                ischange01 = true;
                ischange02 = true;
                isStart = false;
            }

            // The upper pieces are pinned to their marker transforms on every frame while the
            // light is on.
            tanhuangZuoShang.transform.position = zuoPostion.position;
            tanhuangYouShang.transform.position = youPosition.position;

            //光放大转速
            gunlunSpeed = sliderNum.value * 2f + 1f;
            // gunlunSpeed, computed just above as sliderNum.value * 2 + 1, runs from 1 at slider 0
            // to 3 at slider 1. It is fed to yanshiqi's Animator and shown as the Hz readout.
            yanshiqi.GetComponent<Animator>().SetFloat("Speed", gunlunSpeed);

            #region 左侧机构
            // The left mechanism speed is a piecewise line in the slider: a flat 0.3 outside 0.4
            // to 0.8, rising to 2.0 at 0.6 and falling back again. The bands meet at equal values,
            // and 0.4 itself falls in this first band.
            if ((sliderNum.value >= 0 && sliderNum.value <= 0.4f) || sliderNum.value > 0.8f)
            {
                zuoSpeed = 0.3f;
                // In the flat band the ramp only climbs. A current value above 0.3 is clamped
                // straight to 0.3 rather than stepped down.
                if (zuoSpeedCurrent < zuoSpeed)
                {
                    zuoSpeedCurrent += 0.005f;
                }
                else
                {
                    zuoSpeedCurrent = zuoSpeed;
                }

                // Two-limit swing: the Speed parameter stays positive until goumaLeft rises above
                // 0.39. Then ischange01 flips and the parameter goes negative until the height
                // falls to 0.34 or below.
                if (goumaLeft.transform.position.y > 0.34f && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > 0.39f)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                    }
                }

                // Reaching the lower limit while moving back restores the forward direction.
                if (goumaLeft.transform.position.y <= 0.34f && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                }
            }
            else if (sliderNum.value >= 0.4f && sliderNum.value <= 0.6f)
            {
                // Rising edge: a slider of 0.45 gives 0.45 * 8.5 - 3.1 = 0.725, and 0.6 gives 2.0.
                zuoSpeed = sliderNum.value * 8.5f - 3.1f;
                if (zuoSpeedCurrent < zuoSpeed)
                {
                    zuoSpeedCurrent += 0.005f;
                }
                else if (zuoSpeedCurrent > zuoSpeed)
                {
                    zuoSpeedCurrent -= 0.005f;
                }
                else
                {
                    zuoSpeedCurrent = zuoSpeed;
                }

                // The upper Y limit is stepped 0.001 per frame toward 0.5 * slider + 0.19 (0.49 at
                // 0.6). The lower limit moves the opposite way by the same step, so the swing
                // widens or narrows gradually.
                if (distanceYMaxZ < 0.5f * sliderNum.value + 0.19f)
                {
                    distanceYMaxZ += 0.001f;
                    distanceYMinZ -= 0.001f;
                }
                else if (distanceYMaxZ > 0.5f * sliderNum.value + 0.19f)
                {
                    distanceYMaxZ -= 0.001f;
                    distanceYMinZ += 0.001f;
                }
                else
                {
                    distanceYMaxZ = 0.1f * sliderNum.value + 0.19f;
                    distanceYMinZ = -0.65f * sliderNum.value + 0.6f;
                }

                // Same two-limit swing as the flat band, but using the moving distanceYMinZ and
                // distanceYMaxZ instead of fixed heights.
                if (goumaLeft.transform.position.y > distanceYMinZ && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > distanceYMaxZ)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                    }
                }

                if (goumaLeft.transform.position.y <= distanceYMinZ && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                }
            }
            else if (sliderNum.value > 0.6f && sliderNum.value <= 0.8f)
            {
                // The falling edge mirrors the rising one: 0.7 gives -5.95 + 7.1 = 1.15, and 0.8
                // gives 0.3.
                zuoSpeed = -8.5f * sliderNum.value + 7.1f;
                if (zuoSpeedCurrent < zuoSpeed)
                {
                    zuoSpeedCurrent += 0.005f;
                }
                else if (zuoSpeedCurrent > zuoSpeed)
                {
                    zuoSpeedCurrent -= 0.005f;
                }
                else
                {
                    zuoSpeedCurrent = zuoSpeed;
                }

                // The target upper limit here is -0.5 * slider + 0.79. That gives 0.49 at 0.6 and
                // 0.39 at 0.8, matching the neighboring band and the fixed 0.39 of the flat band.
                if (distanceYMaxZ < -0.5f * sliderNum.value + 0.79f)
                {
                    distanceYMaxZ += 0.001f;
                    distanceYMinZ -= 0.001f;
                }
                else if (distanceYMaxZ > -0.5f * sliderNum.value + 0.79f)
                {
                    distanceYMaxZ -= 0.001f;
                    distanceYMinZ += 0.001f;
                }
                else
                {
                    distanceYMaxZ = -0.5f * sliderNum.value + 0.79f;
                    distanceYMinZ = 0.65f * sliderNum.value - 0.18f;
                }

                if (goumaLeft.transform.position.y > distanceYMinZ && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > distanceYMaxZ)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                    }
                }

                if (goumaLeft.transform.position.y <= distanceYMinZ && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                }
            }
            #endregion

            #region 右侧机构
            // The right mechanism uses the same scheme on different bands: a flat 0.3 outside 0.1
            // to 0.5, peaking at 1.6 when the slider is 0.3.
            if ((sliderNum.value >= 0 && sliderNum.value <= 0.1f) || sliderNum.value > 0.5f)
            {
                youSpeed = 0.3f;
                if (youSpeedCurrent < youSpeed)
                {
                    youSpeedCurrent += 0.005f;
                }
                else
                {
                    youSpeedCurrent = youSpeed;
                }

                // The right swing runs the other way round. Speed is positive while goumaRight is
                // below 0.41, switches to negative once it drops under 0.35, and returns to
                // positive at 0.41 or above.
                if (goumaRight.transform.position.y < 0.41f && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < 0.35f)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                    }
                }

                if (goumaRight.transform.position.y >= 0.41f && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                }
            }
            else if (sliderNum.value > 0.1f && sliderNum.value <= 0.3f)
            {
                // A slider of 0.2 gives 6.5 * 0.2 - 0.35 = 0.95, and 0.3 gives 1.6.
                youSpeed = 6.5f * sliderNum.value - 0.35f;
                if (youSpeedCurrent < youSpeed)
                {
                    youSpeedCurrent += 0.005f;
                }
                else if (youSpeedCurrent > youSpeed)
                {
                    youSpeedCurrent -= 0.005f;
                }
                else
                {
                    youSpeedCurrent = youSpeed;
                }

                // The upper limit heads toward 0.5 * slider + 0.36 (0.51 at 0.3), and the lower
                // limit is moved the opposite way each frame.
                if (distanceYMaxY < 0.5f * sliderNum.value + 0.36f)
                {
                    distanceYMaxY += 0.001f;
                    distanceYMinY -= 0.001f;
                }
                else if (distanceYMaxY > 0.5f * sliderNum.value + 0.36f)
                {
                    distanceYMaxY -= 0.001f;
                    distanceYMinY += 0.001f;
                }
                else
                {
                    distanceYMaxY = 0.5f * sliderNum.value + 0.36f;
                    distanceYMinY = -0.8f * sliderNum.value + 0.43f;
                }

                // Speed is forward while below the upper limit. Dropping under distanceYMinY
                // reverses it, and rising back to the upper limit restores forward.
                if (goumaRight.transform.position.y < distanceYMaxY && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < distanceYMinY)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                    }
                }

                if (goumaRight.transform.position.y >= distanceYMaxY && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                }
            }
            else if (sliderNum.value > 0.3f && sliderNum.value <= 0.5f)
            {
                // A slider of 0.4 gives -2.6 + 3.55 = 0.95, and 0.5 gives 0.3, meeting the flat
                // band.
                youSpeed = -6.5f * sliderNum.value + 3.55f;
                if (youSpeedCurrent < youSpeed)
                {
                    youSpeedCurrent += 0.005f;
                }
                else if (youSpeedCurrent > youSpeed)
                {
                    youSpeedCurrent -= 0.005f;
                }
                else
                {
                    youSpeedCurrent = youSpeed;
                }

                // The target falls from 0.51 at 0.3 to 0.41 at 0.5, matching the flat band's fixed
                // 0.41.
                if (distanceYMaxY < -0.5f * sliderNum.value + 0.66f)
                {
                    distanceYMaxY += 0.001f;
                    distanceYMinY -= 0.001f;
                }
                else if (distanceYMaxY > -0.5f * sliderNum.value + 0.66f)
                {
                    distanceYMaxY -= 0.001f;
                    distanceYMinY += 0.001f;
                }
                else
                {
                    distanceYMaxY = -0.5f * sliderNum.value + 0.66f;
                    distanceYMinY = 0.8f * sliderNum.value - 0.05f;
                }

                if (goumaRight.transform.position.y < distanceYMaxY && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < distanceYMinY)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                    }
                }

                if (goumaRight.transform.position.y >= distanceYMaxY && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                }
            }
            #endregion
        }
        else
        {
            // Marks that the next switch-on must reset the direction flags.
            isStart = true;

            //灯灭后 各机构减速停止
            if (zuoSpeed != 0 || youSpeed != 0)
            {
                // The run-down happens only while a target speed is still nonzero. gunlunSpeed
                // drops by 0.05 per frame, so from 3 it reaches zero in about 60 frames.
                if (gunlunSpeed > 0)
                {
                    gunlunSpeed -= 0.05f;
                }
                else
                {
                    gunlunSpeed = 0;
                    // Once gunlunSpeed is at zero, the yanshiqi Animator is put back to the start
                    // of the tanhuangzuo state and toggled off and on. This repeats every frame
                    // until both side speeds reach zero.
                    yanshiqi.GetComponent<Animator>().Play("tanhuangzuo", 0, 0f);
                    yanshiqi.GetComponent<Animator>().enabled = false;
                    yanshiqi.GetComponent<Animator>().enabled = true;
                }
                yanshiqi.GetComponent<Animator>().SetFloat("Speed", gunlunSpeed);

                // The left side slows by 0.003 per frame, so 0.3 takes about 100 frames. Meanwhile
                // its Y limits close by 0.0003 per frame toward 0.348 and 0.344.
                if (zuoSpeedCurrent > 0)
                {
                    zuoSpeedCurrent -= 0.003f;

                    if (distanceYMaxZ > 0.348f)
                    {
                        distanceYMaxZ -= 0.0003f;
                    }
                    else
                    {
                        distanceYMaxZ = 0.348f;
                    }

                    if (distanceYMinZ < 0.344f)
                    {
                        distanceYMinZ += 0.0003f;
                    }
                    else
                    {
                        distanceYMinZ = 0.344f;
                    }
                }
                else
                {
                    // Once stopped, both left Animators are restarted at tanhuangzuo and the
                    // direction flag is set to forward for the next run.
                    zuoSpeedCurrent = 0;
                    zuoSpeed = 0;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().Play("tanhuangzuo", 0, 0f);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().Play("tanhuangzuo", 0, 0f);
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().enabled = true;
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().enabled = true;
                    ischange01 = true;
                }

                // The swing logic keeps running during the run-down, using the falling speed and
                // the narrowing limits.
                if (goumaLeft.transform.position.y > distanceYMinZ && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > distanceYMaxZ)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -zuoSpeedCurrent);
                    }
                }

                if (goumaLeft.transform.position.y <= distanceYMinZ && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", zuoSpeedCurrent);
                }

                // The right side slows by 0.0025 per frame, so from 0.3 it takes about 120 frames.
                // Its limits close toward 0.381 and 0.379.
                if (youSpeedCurrent > 0)
                {
                    youSpeedCurrent -= 0.0025f;

                    if (distanceYMaxY > 0.381f)
                    {
                        distanceYMaxY -= 0.0003f;
                    }
                    else
                    {
                        distanceYMaxY = 0.381f;
                    }

                    if (distanceYMinY < 0.379f)
                    {
                        distanceYMinY += 0.0003f;
                    }
                    else
                    {
                        distanceYMinY = 0.379f;
                    }
                }
                else
                {
                    // Unlike the left side, ischange02 is not set here; it is reset on the next
                    // switch-on through isStart.
                    youSpeedCurrent = 0;
                    youSpeed = 0;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().Play("tanhuangzuo", 0, 0f);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().Play("tanhuangzuo", 0, 0f);
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().enabled = true;
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().enabled = true;
                }

                // The right swing continues with the decaying values, using the same direction
                // rule as when running.
                if (goumaRight.transform.position.y < distanceYMaxY && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < distanceYMinY)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", -youSpeedCurrent);
                    }
                }

                if (goumaRight.transform.position.y >= distanceYMaxY && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", youSpeedCurrent);
                }
            }

            //完全停止后 恢复初始值
            if (zuoSpeed == 0 && youSpeed == 0)
            {
                // With both targets at zero, every Animator speed is held at 0 and the limits
                // return to the values Start gave them. This runs on every off frame once stopped,
                // including from the very first frame.
                yanshiqi.GetComponent<Animator>().SetFloat("Speed", 0);
                tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", 0);
                tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", 0);
                tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("Speed", 0);
                tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("Speed", 0);

                zuoSpeed = 0;
                zuoSpeedCurrent = 0;
                youSpeed = 0;
                youSpeedCurrent = 0;

                distanceYMaxZ = 0.365f;
                distanceYMinZ = 0.365f;
                distanceYMaxY = 0.3778f;
                distanceYMinY = 0.3778f;
            }

            // The upper pieces stay pinned to their markers while the light is off as well.
            tanhuangZuoShang.transform.position = zuoPostion.position;
            tanhuangYouShang.transform.position = youPosition.position;
        }
        #endregion

        #region 转速显示
        // The readout shows gunlunSpeed to one decimal place (2.4 becomes 2.4Hz) and counts down
        // during the run-down.
        dianjif.GetComponent<Text>().text = gunlunSpeed.ToString("0.0") + "Hz";
        dianjifVr.GetComponent<Text>().text = gunlunSpeed.ToString("0.0") + "Hz";
        #endregion

        #region 步骤引导
        // Step one's hint is re-sent every frame until the light is on. Then buzhouNum becomes 1,
        // and step two's hint is sent in that same frame and every frame after; nothing here moves
        // it back.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isOpen)
            {
                buzhouNum = 1;
            }
        }

        if (buzhouNum == 1)
        {
            BuZhouEr();
        }
        #endregion

        #region 巡光器
        if (CameraMain_S.IsChange)
        {
            // In IsChange mode, yanShiQi is locked while the light is on: its tag becomes
            // Untagged, it snaps to its start pose and its collider is turned off. It is made
            // movable again when the light is off. The tag test makes each change happen once.
            if (isOpen)
            {
                if (yanShiQi.tag == "CanMove")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                    yanShiQi.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "CanMove";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.GetComponent<BoxCollider>().enabled = true;
            }

            //巡光器回到目标位置
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // A Lerp with t = moveSpeed * deltaTime closes that fraction of the remaining gap
                // each frame; for example, moveSpeed 5 at 0.02 seconds per frame closes 10
                // percent.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                // The easing never lands exactly, so within 0.001 it snaps into place, clears the
                // flag and brings the light path back.
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    OnShowLine();
                }
            }

            //选中巡光器时隐藏光线
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                // Clicking yanShiQi starts the return and hides the light path until it arrives.
                isSelectLookMove = true;
                OnHideLine();
            }
        }
        else if (yanShiQi.tag == "CanMove")
        {
            // Outside IsChange mode, a movable yanShiQi is locked and snapped back at once without
            // easing, and its collider is left as it was.
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            OnShowLine();
        }
        #endregion

    }

    /// <summary>
    /// 关闭显示光线
    /// </summary>
    public void OnHideLine()
    {
        // Both paths are switched together, but only daoxian01's state is checked.
        if (daoxian01.activeSelf)
        {
            daoxian01.SetActive(false);
            daoxian02.SetActive(false);
        }
    }

    /// <summary>
    /// 开启显示光线
    /// </summary>
    public void OnShowLine()
    {
        // It acts only when daoxian01 is hidden, so repeated calls while it is shown start no
        // extra refreshes.
        if (!daoxian01.activeSelf)
        {
            daoxian01.SetActive(true);
            daoxian02.SetActive(true);

            StartCoroutine(DelayShowLine());
        }
    }


    /// <summary>
    /// Waits 0.05 seconds of scaled time after the path objects are activated, then rebuilds both
    /// spline meshes.
    /// </summary>
    IEnumerator DelayShowLine()
    {
        yield return new WaitForSeconds(0.05f);

        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();

        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();

    }
    #region 步骤引导
    /// <summary>
    /// Passes step one's two strings, looked up in Lab3D.languagesDic, to
    /// TiShiCtrl.instance.BuZhouMess. Update calls it every frame while on step one.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_zenvano_080_BuZhou01_1"], Lab3D.languagesDic["phy_zenvano_080_BuZhou01_2"]);
    }

    /// <summary>
    /// Same as BuZhouYi, but with step two's keys; Update calls it every frame once buzhouNum is 1.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_zenvano_080_BuZhou02_1"], Lab3D.languagesDic["phy_zenvano_080_BuZhou02_2"]);
    }
    #endregion

    public void OnApplicationQuit()
    {
    }
    /// <summary>
    /// 值改变后让面板与原件滑动条一样
    /// </summary>
    /// <param name="slider"></param>
    public void OnChangeValue(Slider slider)
    {
        // Copies the changed slider's value to its desktop or VR twin; any other slider passed in
        // is ignored.
        if (slider == sliderNum)
        {
            vrSliderNum.value = sliderNum.value;
        }

        if (slider == kaiguan)
        {
            vrKaiguan.value = kaiguan.value;
        }
        else if (slider == vrKaiguan)
        {
            kaiguan.value = vrKaiguan.value;
        }

        if (slider == vrSliderNum)
        {
            sliderNum.value = vrSliderNum.value;
        }

    }
    /// <summary>
    /// 面板建在自身的坐标，防止手动鬼畜
    /// </summary>
    public void SetZZero()
    {
        //最后一项已在平面上时不处理
        Vector3 cV = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        // If the last child of the first group is already at Z 0, the panel is treated as flat and
        // nothing is done. This check needs panelBody to have a first child with at least one
        // child.
        if (cV.z == 0)
            return;

        // Only direct children and the children of the first two groups are flattened, so
        // panelBody needs at least two children; deeper levels keep their Z.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }

        for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
        {
            panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x, panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
        }

        for (int jj = 0; jj < panelBody.GetChild(1).childCount; jj++)
        {
            panelBody.GetChild(1).GetChild(jj).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(jj).transform.localPosition.x, panelBody.GetChild(1).GetChild(jj).transform.localPosition.y, 0);
        }
    }

}
