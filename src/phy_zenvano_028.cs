/*
 * Runs a Unity electrostatics lab scene. A slider drives a rotating disc and belts, and four
 * draggable parts push one another along x to keep fixed gaps. Three charge values are shown as
 * sign-coloured groups that light up zero to five child icons, a spark plays when two discharge
 * points nearly touch, and prompts advance through four steps. Start wires the two UIs, sets
 * initial values and shows step one. Update then rereads mouse state, object layers and positions
 * every frame and rewrites visibility, positions and drag limits from them. The instance is
 * exposed through the static instance field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 实验场景入口
/// </summary>
public partial class phy_zenvano_028 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 handTarget;
    /// <summary>
    /// Captured once in Start and written back every Update, so the left and right pieces keep
    /// their local positions while LookAt turns them toward their drag handles.
    /// </summary>
    Vector3 leftLocalPos;
    Vector3 rightLocalPos;
    //-----------单例----------------------
    public static phy_zenvano_028 instance;
    //--------按钮---------
    private Button againButton; //正常
    private Button vragainButton; //全沉浸；
    private Transform canvas;//正常
    private Transform vrcanvas;//全沉浸；
    private Transform cameraMain;
    //transform的集合
    public Transform leftBing;//左冰的mesh的Center对象
    /// <summary>
    /// Drag handle for the left piece; while its layer is 8 and the mouse is held, left faces it,
    /// and on release Update snaps it back onto leftBing's position and rotation.
    /// </summary>
    public Transform leftBingDir;
    public Transform rightBing;//右冰的mesh的Center对象
    public Transform rightBingDir;
    public Transform left;//左冰
    public Transform right;//右冰
    public Transform rotateCenter;//左冰转换中心
    public Transform yuanPanForward;
    public Transform yuanPanBack;
    public Transform hand;//手柄
    public Transform zuoChuDian;//左出点
    public Transform youChuDian;//右出点
    public Transform qiDianJiLeftDianHe;
    public Transform qiDianjiRightDianHe;
    public Transform fangDian;//放电
    public Transform yanDianQi;//延点器
    public Transform qiDianJi;//启电机
    public Transform jinShuKuang;//金属块
    public Transform quDianQi;//趋电器
    public Transform yanDianQiZheng;
    public Transform yanDianQiLeftZheng;
    public Transform yanDianQiRightZheng;
    public Transform yanDianQiFu;
    public Transform yanDianQiLeftFu;
    public Transform yanDianQiRightFu;
    public Transform quDianQiZheng;
    public Transform quDianQiFu;
    public Transform jinShuQiuZheng;
    public Transform jinShuQiuFu;
    public Transform jinShuKuangZheng;
    public Transform jinShuKuangFu;
    public Transform yanDianQiBall;//延点器上的小球
    public Transform yanDianQiBoxLeft;//延点器左边
    public Transform yanDianQiBoxRight;//延点器右边
    public Transform jinShuKuangBall;//金属块里面的小球
    public Transform quDianQiDianHe;
    public Transform yanDianQiDianHe;
    public Transform qiDianJiDianHe;
    public Transform jinShuKuangDianHe;
    public Transform jinShuKuangNeiZheng;//金属块内部电源正极
    public Transform jinShuKuangNeiFu;//金属块内部电源负极
    public Transform jinShuKuangGanYingZheng;//金属块感应电源正极
    public Transform jinShuKuangGanYingFu;//金属块感应电源负极
    public Transform diPan;
    //文字说明
    public Text showButtonText;//正常界面
    public Text vrshowButtonText;//全沉浸；
    /// <summary>
    /// Update rewrites this controller's min and max vectors and calls Refresh whenever the metal
    /// block's x limits change with its height and its distance from the 延电器.
    /// </summary>
    public TCControler jinShuKuangTc;
    public TCControler qiDianJiTc;
    public AudioSource qiDianSound;//旋转产生的声音

    //滑动条
    public Slider speedSlider;
    public Slider vrspeedSlider;//全沉浸实验
    // 材质皮带轮
    public Material piDaiForward;
    public Material piDaiBack;


    //判断金属块是否推到合适位置
    public bool isJinShuKuangPush;
    /// <summary>
    /// While true, Update moves hand toward handTarget at 0.3 units per second and hides it on
    /// arrival; HandReturn and the delayed clear coroutines rely on that hidden state.
    /// </summary>
    public bool isMoveHand;
    /// <summary>
    /// 判断是否显示电盒
    /// </summary>
    public bool isShowDianHe;

    /// <summary>
    /// 判断金属块是否拖动
    /// </summary>
    public bool isSelectJinShuKuang;
    /// <summary>
    /// 判断启电机是否拖动
    /// </summary>
    public bool isSelectQiDianJi;
    /// <summary>
    /// 判断延电器是否拖动
    /// </summary>
    public bool isSelectYanDianQi;


    //----统筹部分变量-------
    //赋值变量
    /// <summary>
    /// 趋电器获得的电荷量
    /// </summary>
    public float quDianQiQ;
    /// <summary>
    /// 延电器获得的电荷量
    /// </summary>
    public float yanDianQiQ;
    /// <summary>
    /// 金属块带的电荷量
    /// </summary>
    public float jinShuKuangQ;

    //最大值
    public float yanDianQiQMax;
    /// <summary>
    /// These maxima are the denominators in SetZhengFu, so a charge equal to its maximum lights all
    /// five icons.
    /// </summary>
    public float quDianQiQMax;
    public float jinShuKuangQMax;

    /// <summary>
    /// 园盘旋转速度
    /// </summary>
    public float rotateSpeed;

    /// <summary>
    /// 皮带轮旋转速度
    /// </summary>
    public float paDaiSpeed;
    /// <summary>
    /// 第几步操作
    /// </summary>
    public int buZhouNum;
    /// <summary>
    /// Each flag is set before its delayed coroutine starts, so the 3 second wait is not restarted
    /// on every frame while the step condition stays true.
    /// </summary>
    private bool isBuZhouSanYanChi;
    private bool isBuZhouSiYanChi;
    // 按钮滑动条的文字
    public Text restartText;
    public Text vrrestartText;
    public Text showBtnTx;
    public Text vrshowBtnTx;
    public Text zhuanDongSuLv;
    public Text vrzhuanDongSuLv;

    public TextMesh yanDianQiTx;
    public TextMesh quDianQiTx;
    public TextMesh qiDianJiTx;
    public TextMesh dianChaTx;
    public TextMesh jueYuanTx;


    /// <summary>
    /// Refills every label from Lab3D.languagesDic, and both UI copies get the same keys; Start
    /// calls it before any other setup.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Com30"];//重新开始
        vrrestartText.text = restartText.text;//重新开始
        showBtnTx.text = Lab3D.languagesDic["Com22"];//显示电盒
        vrshowBtnTx.text = Lab3D.languagesDic["Com22"];//显示电盒
        zhuanDongSuLv.text = Lab3D.languagesDic["Com26"];//转动速率
        vrzhuanDongSuLv.text = Lab3D.languagesDic["Com26"];//转动速率

        yanDianQiTx.text = Lab3D.languagesDic["ME18"];//延电器
        quDianQiTx.text = Lab3D.languagesDic["ME22"];//趋电器
        qiDianJiTx.text = Lab3D.languagesDic["ME20"];//启电机
        dianChaTx.text = Lab3D.languagesDic["ME30"];//电茬
        jueYuanTx.text = Lab3D.languagesDic["ME32"];//绝缘
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Start()
    {
        // Set first so the static reference is available as soon as the scene starts.
        instance = this;
        ChangeLanguage();
        // GameObject.Find returns null when no object matches this path, and the Find call on the
        // next line would then fail, so the hierarchy names must match exactly.
        canvas = GameObject.Find("Canvas/HelpCanvas").transform;
        jinShuKuangQ = 0;

        //场景名称
        Lab3D.currentSceneNotesName = "物理-初中-MEPowerMachine";
        Lab3D.currentSceneName = "phy_zenvano_028";
        //改变按钮状态
        againButton = canvas.Find("RestartButton").GetComponent<Button>();
        // Both restart buttons reload the scene, so these listeners are added again on freshly
        // loaded objects and never pile up on one button.
        againButton.onClick.AddListener(RestartScene);

        vrcanvas = GameObject.Find("VRCanvas/Control/Panel").transform;


        vragainButton = vrcanvas.Find("RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //初始化第几步实验操作
        buZhouNum = 0;
        //初始化园盘旋转速度
        rotateSpeed = 5f;
        // Texture offset added per frame, multiplied by the slider value.
        paDaiSpeed = 0.05f;


        //实验初始化好坏状态
        isJinShuKuangPush = true;
        isMoveHand = false;
        isSelectJinShuKuang = false;
        isSelectQiDianJi = false;
        isSelectYanDianQi = false;
        //是否显示电盒
        isShowDianHe = true;

        //获得趋电器Q量
        quDianQiQ = 0;

        //获得延电器Q量
        yanDianQiQ = 0;

        //延电器电荷量最大值设置
        yanDianQiQMax = 20;

        //趋电器电荷量最大值设置
        quDianQiQMax = 10;

        //金属块电荷量最大值设置
        jinShuKuangQMax = 20;

        //进度条滑动事件监听
        speedSlider.onValueChanged.AddListener(SpeedSliderChange);
        //vr界面
        vrspeedSlider.onValueChanged.AddListener(VRSpeedSliderChange);

        // Must be read before the first Update, which writes these values back every frame.
        leftLocalPos = left.localPosition;//初始化左冰local坐标。
        rightLocalPos = right.localPosition;//初始化右冰local坐标。

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.83f, -1.4f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.55f, 0);
        //标题记录部分
        Lab3D.titleNamePY = "PY-MC6";
        Lab3D.currentSceneTitleName = "物理-快乐实验_动力留声机";

        // Called last so the first prompt appears only after all references and values are ready;
        // it sets buZhouNum to 1.
        BuZhouYi();
    }

    /// <summary>
    /// 重新开始场景
    /// </summary>
    private void RestartScene()
    {
        // Reloading the scene runs Start again, which resets every charge, flag and step value.
        SceneManager.LoadScene("phy_zenvano_028");
    }

    private void Update()
    {
        //切换视角时开关VR画布的射线检测
        if (CameraMain_S.IsChange)
        {
            // The VR canvas raycaster is switched on only while CameraMain_S.IsChange is true;
            // GetComponent is looked up every frame.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        //拖动时左右冰朝向拖动方向
        if (Lab3D.mouseState == 1)
        {
            // Layer 8 combined with mouseState 1 is read as the drag marker; the second LookAt
            // argument is the up vector, back for the left piece and forward for the right.
            if (leftBingDir.gameObject.layer == 8)
            {
                left.LookAt(leftBingDir, Vector3.back);
            }
            if (rightBingDir.gameObject.layer == 8)
            {
                right.LookAt(rightBingDir, Vector3.forward);
            }
        }
        //松开时恢复拖动对象
        else if (Lab3D.mouseState == 0)
        {
            // On release, both drag handles snap back to the mesh centres, so the next drag starts
            // from where the pieces actually are.
            leftBingDir.position = leftBing.position;
            leftBingDir.rotation = leftBing.rotation;
            rightBingDir.position = rightBing.position;
            rightBingDir.rotation = rightBing.rotation;
        }

        //电荷显示
        if (isShowDianHe)
        {
            //趋电器
            if (quDianQiQ > 0)
            {
                // The sign picks the positive or negative group and the magnitude goes to
                // SetZhengFu; for example, quDianQiQ of -4 with a maximum of 10 lights 4/10*5 = 2
                // icons in the negative group.
                quDianQiZheng.gameObject.SetActive(true);
                quDianQiFu.gameObject.SetActive(false);
                SetZhengFu(quDianQiZheng, quDianQiQ, quDianQiQMax);
            }
            else if (quDianQiQ < 0)
            {
                quDianQiFu.gameObject.SetActive(true);
                quDianQiZheng.gameObject.SetActive(false);
                SetZhengFu(quDianQiFu, -quDianQiQ, quDianQiQMax);
            }
            else
            {
                quDianQiZheng.gameObject.SetActive(false);
                quDianQiFu.gameObject.SetActive(false);
            }

            //金属块
            if (jinShuKuangQ > 0)
            {
                jinShuQiuZheng.gameObject.SetActive(true);
                jinShuKuangZheng.gameObject.SetActive(true);
                jinShuQiuFu.gameObject.SetActive(false);
                jinShuKuangFu.gameObject.SetActive(false);
                // The induced-charge groups are hidden whenever the block has its own charge or
                // none, so no more than one kind of block charge shows at a time.
                jinShuKuangGanYingZheng.gameObject.SetActive(false);
                jinShuKuangGanYingFu.gameObject.SetActive(false);
                SetZhengFu(jinShuQiuZheng, jinShuKuangQ, jinShuKuangQMax);
                SetZhengFu(jinShuKuangZheng, jinShuKuangQ, jinShuKuangQMax);
            }
            else if (jinShuKuangQ < 0)
            {
                jinShuQiuFu.gameObject.SetActive(true);
                jinShuKuangFu.gameObject.SetActive(true);
                jinShuQiuZheng.gameObject.SetActive(false);
                jinShuKuangZheng.gameObject.SetActive(false);
                jinShuKuangGanYingZheng.gameObject.SetActive(false);
                jinShuKuangGanYingFu.gameObject.SetActive(false);
                SetZhengFu(jinShuQiuFu, -jinShuKuangQ, jinShuKuangQMax);
                SetZhengFu(jinShuKuangFu, -jinShuKuangQ, jinShuKuangQMax);
            }
            else
            {
                jinShuQiuZheng.gameObject.SetActive(false);
                jinShuKuangZheng.gameObject.SetActive(false);
                jinShuQiuFu.gameObject.SetActive(false);
                jinShuKuangFu.gameObject.SetActive(false);
                jinShuKuangGanYingZheng.gameObject.SetActive(false);
                jinShuKuangGanYingFu.gameObject.SetActive(false);
            }

            //延电器
            if (yanDianQiQ > 0)
            {
                // The 延电器 shows the same count on three groups, the main one plus left and right,
                // all scaled by yanDianQiQMax.
                yanDianQiZheng.gameObject.SetActive(true);
                yanDianQiLeftZheng.gameObject.SetActive(true);
                yanDianQiRightZheng.gameObject.SetActive(true);
                yanDianQiFu.gameObject.SetActive(false);
                yanDianQiLeftFu.gameObject.SetActive(false);
                yanDianQiRightFu.gameObject.SetActive(false);
                SetZhengFu(yanDianQiZheng, yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiLeftZheng, yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiRightZheng, yanDianQiQ, yanDianQiQMax);
            }
            else if (yanDianQiQ < 0)
            {
                yanDianQiFu.gameObject.SetActive(true);
                yanDianQiLeftFu.gameObject.SetActive(true);
                yanDianQiRightFu.gameObject.SetActive(true);
                yanDianQiZheng.gameObject.SetActive(false);
                yanDianQiLeftZheng.gameObject.SetActive(false);
                yanDianQiRightZheng.gameObject.SetActive(false);
                SetZhengFu(yanDianQiFu, -yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiLeftFu, -yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiRightFu, -yanDianQiQ, yanDianQiQMax);
            }
            else
            {
                yanDianQiZheng.gameObject.SetActive(false);
                yanDianQiLeftZheng.gameObject.SetActive(false);
                yanDianQiRightZheng.gameObject.SetActive(false);
                yanDianQiFu.gameObject.SetActive(false);
                yanDianQiLeftFu.gameObject.SetActive(false);
                yanDianQiRightFu.gameObject.SetActive(false);
            }
        }

        //启电机电盒
        if (speedSlider.value > 0 && isShowDianHe)
        {
            // The 启电机 charge boxes show only while the slider is above zero and the charge display
            // is on.
            qiDianJiLeftDianHe.gameObject.SetActive(true);
            qiDianjiRightDianHe.gameObject.SetActive(true);
        }
        else
        {
            qiDianJiLeftDianHe.gameObject.SetActive(false);
            qiDianjiRightDianHe.gameObject.SetActive(false);
        }

        // Runs every frame after the drag handling at the top, undoing any drag movement of the
        // left and right pieces so only their rotation changes.
        left.localPosition = leftLocalPos;//使左冰恢复初始位置。
        right.localPosition = rightLocalPos;//使右冰恢复初始位置。

        //园盘旋转
        rotateCenter.localEulerAngles = new Vector3(rotateCenter.localEulerAngles.x, rotateCenter.localEulerAngles.y + rotateSpeed * speedSlider.value, rotateCenter.localEulerAngles.z);
        // The front disc turns opposite to the centre and the back disc, and all three step by
        // rotateSpeed times the slider value per frame, so their speed follows the frame rate.
        yuanPanForward.localEulerAngles = new Vector3(yuanPanForward.localEulerAngles.x, yuanPanForward.localEulerAngles.y - rotateSpeed * speedSlider.value, yuanPanForward.localEulerAngles.z);
        yuanPanBack.localEulerAngles = new Vector3(yuanPanBack.localEulerAngles.x, yuanPanBack.localEulerAngles.y + rotateSpeed * speedSlider.value, yuanPanBack.localEulerAngles.z);
        //皮带轮
        piDaiForward.mainTextureOffset = new Vector2(piDaiForward.mainTextureOffset.x - paDaiSpeed * speedSlider.value, piDaiForward.mainTextureOffset.y);
        piDaiBack.mainTextureOffset = new Vector2(piDaiBack.mainTextureOffset.x + paDaiSpeed * speedSlider.value, piDaiBack.mainTextureOffset.y);

        //手柄回位
        if (isMoveHand)
        {
            hand.gameObject.SetActive(true);
            // MoveTowards returns handTarget exactly once it is within one step, so the equality
            // test below does end the movement.
            hand.position = Vector3.MoveTowards(hand.position, handTarget, 0.3f * Time.deltaTime);
            if (hand.position == handTarget)
            {
                hand.gameObject.SetActive(false);
                isMoveHand = false;
            }
        }

        //两出点靠近且转动时放电
        if ((zuoChuDian.position - youChuDian.position).magnitude < 0.025f && speedSlider.value > 0)
        {
            fangDian.position = youChuDian.position;
            fangDian.LookAt(zuoChuDian);
            // Time.time modulo 0.5 is split into four 0.125 s slices, each showing one of children
            // 0 to 3; for example, at 10.3 s the remainder is 0.3, so child 2 shows. The last test
            // always passes because the remainder is below 0.5.
            if (Time.time % 0.5f < 0.125f)
            {
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(true);
            }
            else if (Time.time % 0.5f < 0.25f)
            {
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(true);
            }
            else if (Time.time % 0.5f < 0.375f)
            {
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(true);
            }
            else if (Time.time % 0.5f < 0.5f)
            {
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(true);
            }
            fangDian.gameObject.SetActive(true);
            qiDianSound.enabled = true;
        }
        else
        {
            fangDian.gameObject.SetActive(false);
            qiDianSound.enabled = false;
        }

        //判断拖动的物体
        if (jinShuKuang.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectJinShuKuang = true;
        }
        else if (yanDianQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectYanDianQi = true;
        }
        else if (qiDianJi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectQiDianJi = true;
        }
        else
        {
            StartCoroutine("IsSelectSetFalse");
        }

        //拖动金属块
        if (isSelectJinShuKuang)
        {
            // Lifting the block above 0.36 turns pushing off; it turns back on only when it is low
            // and more than 0.14 from the 延电器 in x, so between 0.13 and 0.14 the previous state
            // stays.
            if (jinShuKuang.position.y > 0.36f)
            {
                isJinShuKuangPush = false;
            }
            if (jinShuKuang.position.y < 0.36f && Mathf.Abs(yanDianQi.position.x - jinShuKuang.position.x) > 0.14f)
            {
                isJinShuKuangPush = true;
            }

            // A low block within 0.13 of the 延电器 is limited to ±0.04 around the 延电器's x, and the
            // 启电机 is kept at least 0.37 to its right.
            if (jinShuKuang.position.y < 0.36f && Mathf.Abs(yanDianQi.position.x - jinShuKuang.position.x) < 0.13f)
            {
                jinShuKuangTc.min = new Vector3(yanDianQi.position.x - 0.04f, 0, 0);
                jinShuKuangTc.max = new Vector3(yanDianQi.position.x + 0.04f, jinShuKuangTc.max.y, 0);
                jinShuKuangTc.Refresh();
                if (qiDianJi.position.x <= jinShuKuang.position.x + 0.37f)
                {
                    qiDianJi.position = new Vector3(jinShuKuang.position.x + 0.37f, qiDianJi.position.y, qiDianJi.position.z);
                }
            }
            else if (jinShuKuang.position.y > 0.36f)
            {
                // A raised block may move from -1.01 up to 0.04 past the 延电器, so it can pass over
                // it.
                jinShuKuangTc.min = new Vector3(-1.01f, 0, 0);
                jinShuKuangTc.max = new Vector3(yanDianQi.position.x + 0.04f, jinShuKuangTc.max.y, 0);
                jinShuKuangTc.Refresh();
            }
            else
            {
                jinShuKuangTc.min = new Vector3(-1.01f, 0, 0);
                jinShuKuangTc.max = new Vector3(0.5f, jinShuKuangTc.max.y, 0);
                jinShuKuangTc.Refresh();
            }

            //金属块推动延电器和启电机
            if (isJinShuKuangPush)
            {
                // Keeps the minimum gaps. For example, with the block at x 0.1 and the 延电器 at 0.3,
                // the gap of 0.2 is under 0.28, so the 延电器 moves to 0.38.
                if (yanDianQi.position.x - jinShuKuang.position.x < 0.28f)
                {
                    yanDianQi.position = new Vector3(jinShuKuang.position.x + 0.28f, yanDianQi.position.y, yanDianQi.position.z);
                }
                if (qiDianJi.position.x - jinShuKuang.position.x < 0.5f)
                {
                    qiDianJi.position = new Vector3(jinShuKuang.position.x + 0.5f, qiDianJi.position.y, qiDianJi.position.z);
                }
            }
        }
        //拖动延电器
        else if (isSelectYanDianQi)
        {
            // Dragging the 延电器 left pushes the block only while the block is below 0.4, and
            // dragging it right pushes the 启电机 to keep a 0.22 gap.
            if (yanDianQi.position.x - jinShuKuang.position.x < 0.28f && jinShuKuang.position.y < 0.4f)
            {
                jinShuKuang.position = new Vector3(yanDianQi.position.x - 0.28f, jinShuKuang.position.y, jinShuKuang.position.z);
            }
            if (qiDianJi.position.x - yanDianQi.position.x < 0.22f)
            {
                qiDianJi.position = new Vector3(yanDianQi.position.x + 0.22f, qiDianJi.position.y, qiDianJi.position.z);
            }
        }
        //拖动启电机
        else if (isSelectQiDianJi)
        {
            // While the block sits on the 延电器 (x gap under 0.12, height under 0.4), the 启电机 cannot
            // go left of block x plus 0.37; otherwise it pushes the 延电器, and a block lower than
            // 0.2, leftward, and its limit returns to -0.5.
            if (jinShuKuang.position.y < 0.4f && Mathf.Abs(yanDianQi.position.x - jinShuKuang.position.x) < 0.12f)
            {
                qiDianJiTc.min = new Vector3(jinShuKuang.position.x + 0.37f, qiDianJiTc.min.y, qiDianJiTc.min.z);
                qiDianJiTc.Refresh();
            }
            else
            {
                if (qiDianJi.position.x - yanDianQi.position.x < 0.22f)
                {
                    yanDianQi.position = new Vector3(qiDianJi.position.x - 0.22f, yanDianQi.position.y, yanDianQi.position.z);
                }
                if (jinShuKuang.position.y < 0.2f && qiDianJi.position.x - jinShuKuang.position.x < 0.5f)
                {
                    jinShuKuang.position = new Vector3(qiDianJi.position.x - 0.5f, jinShuKuang.position.y, jinShuKuang.position.z);
                }
                qiDianJiTc.min = new Vector3(-0.5f, qiDianJiTc.min.y, qiDianJiTc.min.z);
                qiDianJiTc.Refresh();
            }
        }

        //金属块放在延电器上时显示内部电荷
        if (yanDianQiQ != 0 && jinShuKuangQ == 0 && jinShuKuang.position.y < 0.3f && Mathf.Abs(jinShuKuang.position.x - yanDianQi.position.x) < 0.1f)
        {
            if (yanDianQiQ > 0)
            {
                jinShuKuangNeiFu.gameObject.SetActive(true);
                jinShuKuangNeiZheng.gameObject.SetActive(false);
                jinShuKuangZheng.gameObject.SetActive(true);
                SetZhengFu(jinShuKuangZheng, 4f, jinShuKuangQMax);
                jinShuQiuZheng.gameObject.SetActive(true);
                SetZhengFu(jinShuQiuZheng, 4f, jinShuKuangQMax);
            }
            else if (yanDianQiQ < 0)
            {
                jinShuKuangNeiFu.gameObject.SetActive(false);
                jinShuKuangNeiZheng.gameObject.SetActive(true);
                jinShuKuangFu.gameObject.SetActive(true);
                SetZhengFu(jinShuKuangFu, 4f, jinShuKuangQMax);
                jinShuQiuFu.gameObject.SetActive(true);
                SetZhengFu(jinShuQiuFu, 4f, jinShuKuangQMax);
            }
        }
        else
        {
            jinShuKuangNeiFu.gameObject.SetActive(false);
            jinShuKuangNeiZheng.gameObject.SetActive(false);
        }

        //实验步骤
        if (buZhouNum == 1 && quDianQiQ != 0)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && !isBuZhouSanYanChi && (quDianQi.position - yanDianQiBall.position).magnitude < 0.118f)
        {
            isBuZhouSanYanChi = true;
            StartCoroutine("BuZhouSanYanChi");
        }
        else if (buZhouNum == 3 && !isBuZhouSiYanChi && Mathf.Abs(jinShuKuang.position.x - yanDianQi.position.x) < 0.14f && jinShuKuang.position.y < 0.068f && (quDianQi.position - jinShuKuang.position).magnitude < 0.35f)
        {
            isBuZhouSiYanChi = true;
            StartCoroutine("BuZhouSiYanChi");
        }

        //趋电器不能进入金属块
        if (quDianQi.position.x > jinShuKuang.position.x && quDianQi.position.x < jinShuKuang.position.x + 0.205f && quDianQi.position.y < jinShuKuang.position.y + 0.45f)
        {
            quDianQi.position = new Vector3(jinShuKuang.position.x + 0.205f, quDianQi.position.y, quDianQi.position.z);
        }
        if (quDianQi.position.x < jinShuKuang.position.x && quDianQi.position.x > jinShuKuang.position.x - 0.3f && quDianQi.position.y < jinShuKuang.position.y + 0.45f)
        {
            quDianQi.position = new Vector3(jinShuKuang.position.x - 0.3f, quDianQi.position.y, quDianQi.position.z);
        }

        //金属块放回底盘
        if (Mathf.Abs(jinShuKuang.position.x - diPan.position.x) < 0.05f && jinShuKuang.position.y < 0.05f && Lab3D.mouseState == 0)
        {
            jinShuKuang.position = new Vector3(diPan.position.x, 0, 0);
        }

        //松开时取消拖动状态
        if (Lab3D.mouseState == 0)
        {
            // Resetting the layers on release limits layer 8, which the drag checks read, to the
            // time the mouse is held.
            qiDianJi.gameObject.layer = 0;
            yanDianQi.gameObject.layer = 0;
            jinShuKuang.gameObject.layer = 0;
            quDianQi.gameObject.layer = 0;
        }
    }

    /// <summary>
    /// 显示或隐藏电盒
    /// </summary>
    public void OnClickShowButton()
    {
        // Toggles every charge box root and the parents of the group indicators. While the display
        // is off, Update skips the charge section, so the indicators keep their last state under
        // hidden parents.
        isShowDianHe = !isShowDianHe;
        if (isShowDianHe)
        {
            quDianQiDianHe.gameObject.SetActive(true);
            yanDianQiDianHe.gameObject.SetActive(true);
            jinShuKuangDianHe.gameObject.SetActive(true);
            qiDianJiLeftDianHe.gameObject.SetActive(true);
            qiDianjiRightDianHe.gameObject.SetActive(true);
            qiDianJiDianHe.gameObject.SetActive(true);
            yanDianQiLeftZheng.parent.gameObject.SetActive(true);
            yanDianQiRightZheng.parent.gameObject.SetActive(true);
            jinShuKuangNeiFu.parent.gameObject.SetActive(true);
            jinShuKuangNeiZheng.parent.gameObject.SetActive(true);
            jinShuKuangZheng.parent.gameObject.SetActive(true);
            jinShuKuangFu.parent.gameObject.SetActive(true);
            jinShuKuangGanYingZheng.parent.gameObject.SetActive(true);
            jinShuKuangGanYingFu.parent.gameObject.SetActive(true);
            showButtonText.text = Lab3D.languagesDic["Com22"];
            vrshowButtonText.text = Lab3D.languagesDic["Com22"];
        }
        else
        {
            quDianQiDianHe.gameObject.SetActive(false);
            yanDianQiDianHe.gameObject.SetActive(false);
            jinShuKuangDianHe.gameObject.SetActive(false);
            qiDianJiLeftDianHe.gameObject.SetActive(false);
            qiDianjiRightDianHe.gameObject.SetActive(false);
            qiDianJiDianHe.gameObject.SetActive(false);
            yanDianQiLeftZheng.parent.gameObject.SetActive(false);
            yanDianQiRightZheng.parent.gameObject.SetActive(false);
            jinShuKuangNeiFu.parent.gameObject.SetActive(false);
            jinShuKuangNeiZheng.parent.gameObject.SetActive(false);
            jinShuKuangZheng.parent.gameObject.SetActive(false);
            jinShuKuangFu.parent.gameObject.SetActive(false);
            jinShuKuangGanYingZheng.parent.gameObject.SetActive(false);
            jinShuKuangGanYingFu.parent.gameObject.SetActive(false);
            showButtonText.text = Lab3D.languagesDic["Com21"];
            vrshowButtonText.text = Lab3D.languagesDic["Com21"];
        }
    }

    /// <summary>
    /// 清空金属块电荷量
    /// </summary>
    public void ClearJinShuKuangQ()
    {
        // Clears at once; the coroutine version below instead waits until the hand is hidden.
        jinShuKuangQ = 0;
    }

    private IEnumerator ClearJinShuKuangQ1()
    {
        // WaitUntil checks HandReturn each frame and resumes on the first frame it returns true.
        yield return new WaitUntil(HandReturn);
        jinShuKuangQ = 0;
    }

    private IEnumerator IsSelectSetFalse()
    {
        // Waiting for the end of the frame lets this frame's drag handling still see the flags
        // before they are cleared.
        yield return new WaitForEndOfFrame();
        isSelectJinShuKuang = false;
        isSelectQiDianJi = false;
        isSelectYanDianQi = false;
    }

    public void ClearQuDianQiQ()
    {
        quDianQiQ = 0;
    }
    private IEnumerator ClearQuDianQiQ1()
    {
        yield return new WaitUntil(HandReturn);
        quDianQiQ = 0;
    }

    public void ClearYanDianQiQ()
    {
        yanDianQiQ = 0;
    }

    private IEnumerator ClearYanDianQiQ1()
    {
        yield return new WaitUntil(HandReturn);
        yanDianQiQ = 0;
    }

    /// <summary>
    /// 判断手柄是否回位
    /// </summary>
    /// <returns></returns>
    public bool HandReturn()
    {
        // The hand is taken as returned when it is inactive, which Update sets once the hand
        // reaches handTarget.
        if (hand.gameObject.activeSelf)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 设置正负框内部物体渲染
    /// </summary>
    /// <param name="tra"></param>
    /// <param name="f"></param>
    /// <param name="max"></param>
    public void SetZhengFu(Transform tra, float f, float max)
    {
        // tra must have at least five children. All five are hidden, then indices below f/max*5
        // are shown, capped at five by the break; for example, f 7 and max 10 give 3.5, which
        // shows four icons, and zero or negative f shows none.
        for (int i = 0; i < 5; i++)
            tra.GetChild(i).gameObject.SetActive(false);

        for (int i = 0; i < f / max * 5; i++)
        {
            tra.GetChild(i).gameObject.SetActive(true);
            if (i == 4)
            {
                break;
            }
        }
    }

    /// <summary>
    /// 第一步：将旋转部分反转过来，将手柄一次手柄二插入接线柱
    /// </summary>
    public void BuZhouYi()
    {
        buZhouNum = 1;
        // Shows the step title and text through TiShiCtrl, using two language keys for each step.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ME2"], Lab3D.languagesDic["ME3"]);
    }

    /// <summary>
    /// 插入手柄二操作
    /// </summary>
    public void BuZhouEr()
    {
        buZhouNum = 2;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ME4"], Lab3D.languagesDic["ME5"]);
    }

    /// <summary>
    /// 提示操作手柄‘1’，右侧积尘
    /// </summary>
    public void BuZhouSan()
    {
        buZhouNum = 3;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ME6"], Lab3D.languagesDic["ME7"]);
    }

    /// <summary>
    /// 延时进入第三步
    /// </summary>
    /// <returns></returns>
    private IEnumerator BuZhouSanYanChi()
    {
        // WaitForSeconds uses scaled time, so the step change is delayed by 3 scaled seconds after
        // the condition was first met.
        yield return new WaitForSeconds(3);
        BuZhouSan();
    }

    /// <summary>
    /// 将金属块接线改正
    /// </summary>
    public void BuZhouSi()
    {
        buZhouNum = 4;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ME8"], Lab3D.languagesDic["ME9"]);
    }
    /// <summary>
    /// 延时进入第四步
    /// </summary>
    private IEnumerator BuZhouSiYanChi()
    {
        yield return new WaitForSeconds(3);
        BuZhouSi();
    }

    //正常界面的进度条滑动
    public void SpeedSliderChange(float f)
    {
        // Keeps the VR slider equal to the normal one; the VR listener then writes back the same
        // value, so both stay in step whichever one is moved.
        vrspeedSlider.value = speedSlider.value;
    }

    //vr界面的进度条滑动
    public void VRSpeedSliderChange(float f)
    {
        speedSlider.value = vrspeedSlider.value;
    }
    /// <summary>
    /// Unity程序退出
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
