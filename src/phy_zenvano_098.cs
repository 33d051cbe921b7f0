/*
 * Drives a two-ball pendulum collision scene that has both desktop and VR controls. Start
 * localises the labels, finds the canvases, tightens the physics settings and shows step one of
 * the instructions. The sliders resize and reweight the right ball or set Time.timeScale, and each
 * slider mirrors its twin. OnClickStartButton toggles between releasing both rigidbodies under
 * gravity and freezing them. Update makes the drag handles and hang lines follow the balls,
 * advances the on-screen steps and eases the camera back to its target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_098 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 dropPos;
    /// <summary>
    /// Camera position captured from yanShiQi in Start; Update eases the camera back here after it
    /// is picked.
    /// </summary>
    Vector3 targetPos;
    //单例
    public static phy_zenvano_098 instance;

    //按钮
    Button againButton;
    Button vragainButton;


    //画布
    Transform canvas;
    Transform vrcanvas;
    //主摄像机
    Transform cameraMain;
    //画布上那个物体
    Transform canvasTB;

    //进来小球
    public Transform ballIn;
    //出去小球
    public Transform ballOut;
    //进来小球方框箭头线
    public Transform ballInDir;
    //出去小球方框箭头线
    public Transform ballOutDir;

    //悬线
    public Transform hangUpIn;
    public Transform hangUpOut;
    //左右阴影线
    public Transform leftLine;
    public Transform rightLine;

    /// <summary>
    /// Its min.x tracks the right ball's resting x, 0.01 × (0.5 + slider/2), and Refresh is called
    /// after every change.
    /// </summary>
    public TCControler ballInTc;


    public Slider mSlider;
    public Slider vrmSlider;
    //播放速度滑块
    public Slider playSlider;
    public Slider vrplaySlider;

    //播放速度文本
    public Text playSliderText;
    public Text vrplaySliderText;

    //最开始小球的速度的目标值
    public float maxV;
    //最开始小球的高度
    public float dropH;

    //开始按钮文字
    public Text startButtonText;
    public Text vrstartButtonText;

    //是否开始控制
    public bool isStart;
    //是否开始放下右边球
    public bool isDropRight;
    //左边小球是否碰撞到
    public bool isPengZhuang;

    //进行小碰撞时次数，每15次进行一次恢复速度
    public int smallCount;
    //播放步骤数

    public int buZhouNum;
    //摄像机
    public Transform yanShiQi;
    //是否正在选择位置移动
    public bool isSelectLookMove;

    //移动速度
    public float moveSpeed;

    //旋转的目标速度
    public Quaternion targetRot;
    //重新开始文本
    public Text restartText;
    public Text vrrestartText;

    public Text biliTx;
    public Text vrbiliTx;
    public Text bei1Tx;
    public Text vrbei1Tx;
    public Text bei3Tx;
    public Text vrbei3Tx;

    private void Awake()
    {
    }

    public void ChangeLanguage()
    {
        startButtonText.text = Lab3D.languagesDic["100008"];
        vrstartButtonText.text = Lab3D.languagesDic["100008"];

        restartText.text = Lab3D.languagesDic["100021"];
        vrrestartText.text = Lab3D.languagesDic["100021"];

        playSliderText.text = Lab3D.languagesDic["100022"];
        vrplaySliderText.text = Lab3D.languagesDic["100022"];
    }

    void Start()
    {
        ChangeLanguage();

        instance = this;

        //画布
        canvas = GameObject.Find("CanvasMess").transform;
        vrcanvas = GameObject.Find("VRCanvasMess").transform;
        //画布上那个物体
        canvasTB = GameObject.Find("ShowCanvasTB").transform;

        // Physics tuning for the small balls, together with the 1 ms fixed step set below.
        Physics.defaultContactOffset = 0.01f;

        // Scene identifiers read by Lab3D; currentSceneName matches the name RestartScene loads.
        Lab3D.currentSceneName = "phy_zenvano_098";
        Lab3D.currentSceneTitleName = "科学滑轮组的装成";
        Lab3D.titleNamePY = "phy_zenvano_098";
        Lab3D.currentSceneNotesName = "phy_zenvano_098";

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.95f, -1.18f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.65f, 0);

        // Captures the camera's starting pose as the target the camera returns to.
        targetRot = yanShiQi.rotation;
        targetPos = yanShiQi.position;

        //重新开始
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        againButton.onClick.AddListener(RestartScene);

        // Each slider pair writes its value into its twin. Unity only fires onValueChanged when
        // the value actually changes, so the echo stops after one round trip.
        mSlider.onValueChanged.AddListener(MSliderChange);
        vrmSlider.onValueChanged.AddListener(VRMSliderChange);
        playSlider.onValueChanged.AddListener(PlayerSliderChange);

        //绑定播放速度改变
        vrplaySlider.onValueChanged.AddListener(VRPlayerChange);

        // Gives 1000 physics steps per simulated second; Update reasserts it every frame and
        // OnDestroy resets it to 0.02.
        Time.fixedDeltaTime = 0.001f;

        //减少惯量，消除不停下来的晃动。unity这个引擎，让物体停下来要略过很多时间，不止直接停下来
        //弹跳阈值
        Physics.bounceThreshold = 0.0001f;
        //休眠阈值
        Physics.sleepThreshold = 0.005f;
        //解算次数
        Physics.defaultSolverIterations = 3;

        smallCount = 0;

        isPengZhuang = false;

        isStart = false;
        isDropRight = false;

        // Shows step one of the instructions and sets buZhouNum to 1.
        BuZhouYi();
    }

    /// <summary>
    /// 播放速度
    /// </summary>
    /// <param name="f"></param>
    private void VRPlayerChange(float f)
    {
        //将播放速度设置为滑块
        Time.timeScale = f;
        // The value is used directly as Time.timeScale, so f = 0.5 runs at half speed. Writing
        // playSlider.value triggers PlayerSliderChange once, which writes the same value back and
        // stops.
        playSliderText.text = string.Format(Lab3D.languagesDic["100013"] + "可调滑轮={0}", f);
        vrplaySliderText.text = string.Format(Lab3D.languagesDic["100013"] + "可调滑轮={0}", f);
        playSlider.value = f;
    }

    /// <summary>
    /// 播放速度
    /// </summary>
    /// <param name="f"></param>
    private void PlayerSliderChange(float f)
    {
        playSliderText.text = string.Format(Lab3D.languagesDic["100013"] + "可调滑轮={0}", f);
        vrplaySliderText.text = string.Format(Lab3D.languagesDic["100013"] + "可调滑轮={0}", f);
        // Mirrors into the VR slider, whose listener repeats the same updates once.
        vrplaySlider.value = f;
        //将播放速度设置为滑块
        Time.timeScale = f;
    }

    /// <summary>
    /// vr小球大小滑块
    /// </summary>
    /// <param name="f"></param>
    private void VRMSliderChange(float f)
    {
        //调整小球大小
        ballIn.localScale = Vector3.one * 0.02f * (0.5f + f / 2);
        // Scale factor is 0.5 + f/2. At f = 1 the ball is 0.02 and its handle 0.021; at f = 0 both
        // are halved.
        ballInDir.localScale = Vector3.one * 0.021f * (0.5f + f / 2);
        // The same factor sets the right ball's resting x, which is 0.01 when the slider is at 1.
        ballInTc.min = new Vector3(0.01f * (0.5f + mSlider.value / 2), ballInTc.min.y, ballInTc.min.z);
        ballInTc.Refresh();

        //右边小球质量
        ballIn.GetComponent<Rigidbody>().mass = 10 * f;
        //右边小球受力
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        // Changing the ball stops both balls and removes their gravity, so the new size starts at
        // rest. isStart is cleared and the button returns to its start label.
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;

        //左边小球速度
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // Keeps the hang pivot at the same resting x that the drag reset and the start check use.
        hangUpIn.position = new Vector3(0.01f * (0.5f + mSlider.value / 2), hangUpIn.position.y, hangUpIn.position.z);
        isStart = false;
        startButtonText.text = Lab3D.languagesDic["100008"];
        vrstartButtonText.text = Lab3D.languagesDic["100008"];

        // Syncs the desktop slider; its handler reruns the reset once with the same value.
        mSlider.value = f;
    }
    /// <summary>
    /// 小球大小滑块
    /// </summary>
    /// <param name="f"></param>
    private void MSliderChange(float f)
    {
        //调整小球大小
        ballIn.localScale = Vector3.one * 0.02f * (0.5f + f / 2);
        ballInDir.localScale = Vector3.one * 0.021f * (0.5f + f / 2);
        // Mass is 10 × f, so f = 0.5 gives a mass of 5.
        ballIn.GetComponent<Rigidbody>().mass = 10 * f;
        ballInTc.min = new Vector3(0.01f * (0.5f + mSlider.value / 2), ballInTc.min.y, ballInTc.min.z);
        ballInTc.Refresh();

        //右边小球受力
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;

        //左边小球速度
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // Mirrors into the VR slider after the scale and mass are set; its listener repeats the
        // same reset once.
        vrmSlider.value = f;
        hangUpIn.position = new Vector3(0.01f * (0.5f + mSlider.value / 2), hangUpIn.position.y, hangUpIn.position.z);

        isStart = false;
        startButtonText.text = Lab3D.languagesDic["100008"];
        vrstartButtonText.text = Lab3D.languagesDic["100008"];
    }

    void Update()
    {
        // Both branches keep the 1 ms step; only the VR canvas's WorldCanvasRaycast follows
        // CameraMain_S.IsChange.
        if (CameraMain_S.IsChange)
        {
            Time.fixedDeltaTime = 0.001f;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            Time.fixedDeltaTime = 0.001f;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        //在VR情况下，画布改为世界空间
        if (CameraMain_S.IsVR)
        {
            // In VR the instruction canvas moves into world space at a fixed spot with 0.0035
            // scale. It gets the TiShiWorldCanvas camera only when that object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            GameObject TextBoard = GameObject.Find("TiShiWorldCanvas");
            if (TextBoard != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("TiShiWorldCanvas").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);

            // Exactly one of the two raycasters is enabled, chosen by IsChange.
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

        // In mouse state 0 the drag handles snap to their balls and drop back to layer 0.
        if (Lab3D.mouseState == 0)
        {
            //方框箭头跟随小球
            ballInDir.position = ballIn.position;
            ballOutDir.position = ballOut.position;
            ballInDir.gameObject.layer = 0;
            ballOutDir.gameObject.layer = 0;
        }
        else if (Lab3D.mouseState == 1)
        {
            // While the right handle is on layer 8 in mouse state 1, the hang line aims at the
            // handle and the ball is held at its local rest point under it, so the ball follows
            // the drag. A running simulation is paused by toggling the start button.
            if (ballInDir.gameObject.layer == 8)
            {
                hangUpIn.LookAt(ballInDir, Vector3.forward);
                ballIn.GetComponent<Rigidbody>().useGravity = false;
                ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                ballIn.localPosition = new Vector3(0, 0, 0.6f);
                if (isStart)
                {
                    OnClickStartButton();
                }

                // If the left ball is not pulled out past x = -0.01, its rig is put back to rest
                // so only the dragged ball is displaced.
                Vector3 a = ballOut.position;
                if (a.x > -0.01f)
                {
                    //出去小球归位
                    ballOut.parent.parent.localEulerAngles = new Vector3(90, 90, 90);
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.6f);
                }
            }
            if (ballOutDir.gameObject.layer == 8)
            {
                // Same handling for the left handle: the left hang line follows it and a running
                // simulation is paused.
                hangUpOut.LookAt(ballOutDir, Vector3.forward);
                ballOut.GetComponent<Rigidbody>().useGravity = false;
                ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                ballOut.localPosition = new Vector3(0, 0, 0.6f);
                if (isStart)
                {
                    OnClickStartButton();
                }

                // The right ball counts as at rest while its x is below 0.01 × (0.5 + slider/2),
                // for example 0.01 at slider 1; it is then reset.
                Vector3 b = ballIn.position;
                if (b.x < 0.01f * (0.5f + mSlider.value / 2))
                {
                    //进来小球归位
                    ballIn.parent.parent.localEulerAngles = new Vector3(90, 90, 90);
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.6f);
                }
            }
        }

        //阴影线
        leftLine.LookAt(ballOut.position);
        // Shadow lines aim at the balls every frame, after any drag repositioning above.
        rightLine.LookAt(ballIn.position);

        //步骤提示
        if (buZhouNum == 1 && mSlider.value == 1 && isStart)
        {
            // Step two appears once the ball slider reaches 1 during a run. Step three needs the
            // slider moved off 1 and a run started with the left ball lifted (isDropRight false).
            BuZhouEr();
        }
        else if (buZhouNum == 2 && mSlider.value != 1 && isStart && !isDropRight)
        {
            BuZhouSan();
        }

        // One-shot hook: when the camera gets the YanShiqi tag, the tag is cleared and Lab3D
        // refreshes player control.
        if (yanShiQi.tag == "YanShiqi")
        {
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        //摄像机移动到选择的位置
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            // Runs only when the mouse state is not 1. Each frame it closes a moveSpeed ×
            // deltaTime fraction of the remaining gap, so the camera slows as it nears. It snaps
            // to the target once within 0.001.
            yanShiQi.gameObject.layer = 0;
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            Vector3 c = yanShiQi.position - targetPos;
            if (c.magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        // Picking the camera (layer 8) in mouse state 1 arms the move, which then runs once the
        // mouse state changes.
        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    /// <summary>
    /// 开始/暂停
    /// </summary>
    public void OnClickStartButton()
    {
        // Update also calls this to pause a running simulation when a ball is dragged.
        isStart = !isStart;
        if (isStart)
        {
            //开始
            smallCount = 0;

            // The right ball counts as lifted when its x passes its resting x. Otherwise the left
            // ball is checked against x < -0.01. If neither is lifted, dropPos and isDropRight
            // keep their previous values.
            Vector3 a = ballIn.position;
            if (a.x > 0.01f * (0.5f + mSlider.value / 2))
            {
                //右边小球
                isDropRight = true;
                //记录小球位置
                dropPos = ballIn.position;
            }
            else
            {
                Vector3 b = ballOut.position;
                if (b.x < -0.01f)
                {
                    isDropRight = false;
                    //记录小球位置
                    dropPos = ballOut.position;
                }
            }

            // Example: a release at y = 0.4318 gives dropH = 0.1 and maxV = sqrt(2 × 9.81 × 0.1) ≈
            // 1.40. A start below 0.3318 makes dropH negative, and Mathf.Sqrt then returns NaN.
            dropH = dropPos.y - 0.3318f;
            maxV = Mathf.Sqrt(2 * 9.81f * dropH);

            // Both balls get gravity and lose their constraints together, undoing the FreezeAll
            // applied on pause.
            ballIn.GetComponent<Rigidbody>().useGravity = true;
            ballOut.GetComponent<Rigidbody>().useGravity = true;
            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            startButtonText.text = Lab3D.languagesDic["100009"];
            vrstartButtonText.text = Lab3D.languagesDic["100009"];

        }
        else
        {
            //暂停
            ballOut.GetComponent<Rigidbody>().useGravity = false;
            // Pausing zeroes velocity and freezes all axes, so each ball holds its pose until the
            // next start.
            ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

            ballIn.GetComponent<Rigidbody>().useGravity = false;
            ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;

            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            startButtonText.text = Lab3D.languagesDic["100008"];
            vrstartButtonText.text = Lab3D.languagesDic["100008"];
        }


    }

    /// <summary>
    /// Each step shows a title and text pair from languagesDic through TiShiCtrl and records its
    /// number for Update's step checks.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["100023"], Lab3D.languagesDic["100024"]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["100025"], Lab3D.languagesDic["100026"]);
        buZhouNum = 2;
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["100027"], Lab3D.languagesDic["100028"]);
        buZhouNum = 3;
    }

    public void OnDestroy()
    {
        // Restores Unity's default time settings so the 1 ms step and any slider speed do not
        // carry into the next scene.
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    private void RestartScene()
    {
        // Reloads the scene by the name Start stores in Lab3D.currentSceneName, so its objects and
        // this script start fresh.
        SceneManager.LoadScene("phy_zenvano_098");
        Physics.defaultContactOffset = 0.00000000001f;
        Physics.defaultSolverIterations = 7;
        Physics.bounceThreshold = 0f;
        Physics.sleepThreshold = 0f;
    }

    /// <summary>
    /// 退出时序
    /// </summary>
    public void OnApplicationQuit()
    {

    }
}
