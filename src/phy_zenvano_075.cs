/*
 * Runs a Unity spring experiment where a ball hangs on a SpringJoint and can be dragged with the
 * mouse. Each frame Update chooses between a held state and a free state, then sets the animator's
 * "speed" parameter from the vertical gap between `move` and the ball so the animation follows the
 * ball. It also switches UI between VR and non-VR modes using the CameraMain_S flags, and returns
 * yanShiQi to its saved pose. The restart, record and clear buttons drive the curve recorder in
 * phy_zenvano_075_DataSetting. Start stores the singleton and the starting pose that Update later
 * relies on.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class phy_zenvano_075 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start rather than Awake, so other scripts cannot read it before this object's
    /// Start has run.
    /// </summary>
    public static phy_zenvano_075 instance;
    Button againButton;
    Button vragainButton;
    /// <summary>
    /// Both tuVRNoClick objects are shown only while CameraMain_S.IsChange is true, and Update sets
    /// them every frame.
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;
    /// <summary>
	/// 球的刚体
	/// </summary>
	private Rigidbody ballrigid;
    /// <summary>
    /// 小球
    /// </summary>
    public Transform ball;
    /// <summary>
    /// 滑块
    /// </summary>
    public Transform panelBody;
    /// <summary>
    /// 动画；
    /// </summary>
    public Animator anim;
    /// <summary>
    /// 下落和调整位置的球
    /// </summary>
    public Transform move;
    /// <summary>
    /// 按下按钮
    /// </summary>
    public Text recordButtonText;
    /// <summary>
    /// 弹簧
    /// </summary>
    public SpringJoint spring;
    /// <summary>
    /// 开始计时时间
    /// </summary>
    public float startTime;
    /// <summary>
    /// 应该添加能量速度的值
    /// </summary>
    public float playSpeed;
    /// <summary>
    /// 容差范围
    /// </summary>
    public float rongCha;
    /// <summary>
    /// 手动按住
    /// </summary>
    public float holdSpeed;
    /// <summary>
    /// 是否可以移动
    /// </summary>
    public bool canMove;
    /// <summary>
    /// 小球的透明效果
    /// </summary>
    public TCControler ballTC;
    /// <summary>
    /// 眼视器
    /// </summary>
    public Transform yanShiQi;
    /// <summary>
    /// Set when yanShiQi is grabbed in IsChange mode, and cleared once Update has brought it within
    /// 0.001 of targetPos.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// 眼视器移动速度
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// 眼视器目标角度
    /// </summary>
    public Quaternion targetRot;
    /// <summary>
    /// 图像
    /// </summary>
    public RectTransform tuXiang;
    /// <summary>
    /// 重新开始文本
    /// </summary>
    public Text restartText;
    public Text vrrestartText;
    /// <summary>
    /// 记录按钮文本
    /// </summary>
    public Text tuRecordTx;
    /// <summary>
    /// 清空按钮文本
    /// </summary>
    public Text tuDeleteTx;
    /// <summary>
    /// 弹簧实验文本
    /// </summary>
    public Text tuTitle;
    void Awake()
    {
    }
    /// <summary>
    /// 执行语言包切换界面
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["ResetExperiment"];
        vrrestartText.text = Lab3D.languagesDic["ResetExperiment"];
        tuRecordTx.text = Lab3D.languagesDic["Record"];
        tuDeleteTx.text = Lab3D.languagesDic["EmptyRecord"];
        tuTitle.text = Lab3D.languagesDic["springExperiment"];
    }
    // Use this for initialization
    void Start()
    {
        //切换语言
        ChangeLanguage();
        // Captured before any Update moves the object; this is the home pose that Update lerps
        // back to and snaps to when IsChange mode is left.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        // canvas and canvasTB both resolve to "UICanvas_Top", so the VR placement applied to
        // canvasTB also moves the restart button that canvas holds.
        canvas = GameObject.Find("UICanvas_Top").transform;
        vrcanvas = GameObject.Find("CanvasSUS").transform;
        canvasTB = GameObject.Find("UICanvas_Top").transform;
        //打开按钮事件
        againButton = canvas.Find("RestartBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        //VR
        vragainButton = vrcanvas.Find("RestartBtn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.95f, -1.25f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.63f, 0);
        //对初始进行赋值
        Lab3D.currentSceneName = "phy_zenvano_075";
        Lab3D.currentSceneTitleName = "luosheng";
        Lab3D.currentSceneNotesName = "phy_zenvano_075";
        Lab3D.titleNamePY = "phy_zenvano_075";
        ballrigid = ball.GetComponent<Rigidbody>();
        // These overwrite any inspector values. For a 0.01 gap, the free branch gives speed 1
        // (0.01 × 100) and the held branch gives 0.8 (0.01 × 80).
        playSpeed = 100;
        holdSpeed = 80;
        rongCha = 0.001f;
        canMove = false;
        BuZhouYi();
        // Starts the "default" state on layer 0 at normalized time 0.5, its midpoint.
        anim.Play("default", 0, 0.5f);
    }
    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Children 5 to 12 (eight of them) under tuVRNoClickTop's parent are shown or hidden
            // opposite to the no-click covers; that parent needs at least 13 children or GetChild
            // throws.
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
        if (CameraMain_S.IsVR)
        {
            // Repeated every frame while IsVR is set. At a scale of 0.0035, each canvas unit
            // becomes 0.0035 world units.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CameraMain") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraMain").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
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
        // Forced every frame, so any change to the physics step made elsewhere lasts only until
        // the next Update.
        Time.fixedDeltaTime = 0.02f;
        // A held ball is layer 8 while mouseState is 1. The spring is detached, velocity zeroed
        // and gravity disabled so the ball stays where it is dragged; otherwise the spring is
        // reattached each frame and ballTC copies the ball's local position.
        if (ball.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            canMove = true;
            spring.connectedBody = null;
            ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballrigid.useGravity = false;
        }
        else
        {
            spring.connectedBody = ball.GetComponent<Rigidbody>();
            ballrigid.useGravity = true;
            ballTC.localPosition = ball.localPosition;
        }
        // Releasing the mouse puts the ball back on layer 0 and clears its constraints. This makes
        // the next frame use the free-hanging animation branch.
        if (Lab3D.mouseState == 0)
        {
            ball.gameObject.layer = 0;
            ballrigid.constraints = RigidbodyConstraints.None;
        }
        // startTime grows only while the recorder state is 1; ClearButtonOnClick resets it to 0.
        if (phy_zenvano_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }
        if (ball.gameObject.layer == 0)
        {
            // In the free branch, speed is the gap times playSpeed, positive when move is above
            // the ball, with a 0.002 dead zone. With move 0.005 above the ball, speed is 0.5.
            if (Mathf.Abs(move.position.y - ball.position.y) < 0.002f)
            {
                anim.SetFloat("speed", 0f);
            }
            else if (move.position.y > ball.position.y)
            {
                anim.SetFloat("speed", Mathf.Abs((move.position.y - ball.position.y) * playSpeed));
            }
            else if (move.position.y < ball.position.y)
            {
                anim.SetFloat("speed", -Mathf.Abs((move.position.y - ball.position.y) * playSpeed));
            }
        }
        else if (ball.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // The held branch uses a narrower 0.001 dead zone and holdSpeed. With move.y at 0.60
            // and ball.y at 0.59, speed is 80 × 0.01 = 0.8. In any other layer or mouse
            // combination, speed keeps its last value.
            if (Mathf.Abs(move.position.y - ball.position.y) < 0.001f)
            {
                anim.SetFloat("speed", 0f);
            }
            else if (move.position.y > ball.position.y)
            {
                anim.SetFloat("speed", holdSpeed * (move.position.y - ball.position.y));
            }
            else if (move.position.y < ball.position.y)
            {
                anim.SetFloat("speed", -holdSpeed * (ball.position.y - move.position.y));
            }
        }
        // Runs every frame, so the panel pieces are kept flat in local z even while the ball
        // moves.
        SetZZero();
        if (CameraMain_S.IsChange)
        {
            // The tag changes from "isCan" to "iscan" once on entering IsChange mode, so
            // Lab3D.UpdatePlayerAndPlayerControl runs once per mode switch rather than every
            // frame.
            if (yanShiQi.tag == "isCan")
            {
                yanShiQi.tag = "iscan";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // Lerping by moveSpeed × deltaTime closes a fixed fraction of the distance each
                // frame. If moveSpeed is 0, the object never arrives and isSelectLookMove stays
                // true.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 last = yanShiQi.position - targetPos;
                if (last.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // Grabbing only raises the flag; the return above waits until mouseState is no longer
            // 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "iscan")
        {
            // Leaving IsChange mode restores the tag and snaps yanShiQi straight to its home pose
            // with no lerp.
            yanShiQi.tag = "isCan";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }
    /// <summary>
    /// 记录数据按钮
    /// </summary>
    public void OnClickRecordButton()
    {
        // The recorder state is read from the label text: 1 means recording and 2 means stopped. A
        // label that matches neither localized string makes the click do nothing.
        if (recordButtonText.text == Lab3D.languagesDic["Record"])
        {
            phy_zenvano_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic["Stop"];
        }
        else
        {
            if (recordButtonText.text == Lab3D.languagesDic["Stop"])
            {
                phy_zenvano_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
                recordButtonText.text = Lab3D.languagesDic["Record"];
            }
        }
    }
    /// <summary>
    /// 清空按钮
    /// </summary>
    public void ClearButtonOnClick()
    {
        //清空数据
        phy_zenvano_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
        // Clearing stops recording, resets the timer and label, empties the curves, then rebuilds
        // them through CreateCurves and refreshes the panel.
        startTime = 0f;
        recordButtonText.text = Lab3D.languagesDic["Record"];
        phy_zenvano_075_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_zenvano_075_DataSetting.instance.CreateCurves();
        phy_zenvano_075_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        SetZZero();
    }
    /// <summary>
    /// 复原时初始位置
    /// </summary>
    public void SetZZero()
    {
        // Only the z of the last child under panelBody's first child is tested; if it is 0,
        // nothing is changed. This needs panelBody to have at least two children and its first
        // child to have at least one.
        Vector3 firstZW = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (firstZW.z != 0)
        {
            for (int i = 0; i < panelBody.childCount; i++)
            {
                // Zeroes local z on panelBody's direct children, then on the children of its first
                // and second child; deeper levels are left alone.
                panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
            {
                panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
            {
                panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
            }
        }
    }
    /// <summary>
    /// 按下重新开始按钮会执行此方法
    /// </summary>
    void RestartScene()
    {
        // Reloads the scene by name, so Start runs again and rebuilds all of this state.
        SceneManager.LoadScene("phy_zenvano_075");
    }
    /// <summary>
    /// 步骤一
    /// </summary>
    public void BuZhouYi()
    {
        // Shows the step-one message, passing the VR text and the PC text as separate strings.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["VRRecord"], Lab3D.languagesDic["PCRecord"]);
    }

    /// <summary>
    /// 当程序退出后执行此方法
    /// </summary>
    public void OnApplicationQuit()
    {

    }
}
