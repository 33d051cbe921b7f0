/*
 * Runs one physics scene in Unity, with matching PC and VR controls kept in step. The speed slider
 * drives Time.timeScale. The transparency slider swaps the materials of queKouGuan and biHeGuan.
 * Play and pause turn gravity on the ciTieLeft and ciTieRight rigidbodies on and off, and Reset
 * puts them back at their start positions. Each frame, Update holds both bodies at a floor height
 * of 0.003. It also switches the tags of yanShiQiBi and yanShiQiKai between LxBB and noLxBB and
 * eases those two objects back to their rest poses. Start must run first, because it caches every
 * pose, rigidbody and UI reference that the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_055 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 ciTieLeftResetPos;
    Vector3 ciTieRightResetPos;
    Vector3 targetPosBi;
    Vector3 targetPosKai;
    /// <summary>
    /// Assigned in Start, so it stays null until this object's Start has run.
    /// </summary>
    public static phy_zenvano_055 instance;

    private Button againButton;//重新开始按钮  --  PC
    private Button vragainButton;//重新开始按钮  --  VR

    private Transform canvas;

    private Transform vrcanvas;

    private Transform cameraMain;

    #region pc
    /// <summary>
    /// Fetched in Start. The button handlers and Update dereference them, so they must not run
    /// before Start.
    /// </summary>
    private Rigidbody leftRigid;
    private Rigidbody rightRigid;
    #endregion

    public Transform ciTieLeft;
    public Transform ciTieRight;

    public Transform queKouGuan;
    public Transform biHeGuan;

    public Text startButtonText;
    public Text vrstartButtonText;

    public Text startSliderText;
    public Text vrstartSliderText;

    public Slider startSlider;
    public Slider vrstartSlider;//滑竿  --  vr

    public Slider transparentSlider;
    public Slider vrtransparentSlider;//透明度滑条  --  vr

    /******************* 材质 ********************/
    public Material materialTouMin;//透明的材质效果
    public Material materialBuTouMin;//不透明的材质效果

    /// <summary>
    /// OnClickStartButton toggles this and Reset clears it. Update also reads it to decide the tags
    /// of the yanShiQi objects.
    /// </summary>
    public bool isStart;//开启或关闭

    public Transform yanShiQiBi;
    public Transform yanShiQiKai;

    /// <summary>
    /// Update sets this to true while either yanShiQi object is on layer 8 and Lab3D.mouseState is
    /// 1. Update clears it once both objects have settled within 0.001 of their targets.
    /// </summary>
    public bool isSelectLookMove;

    /// <summary>
    /// Used as a per-second Lerp factor. At 5 with a deltaTime of 0.02, each frame covers 0.1 of
    /// the remaining gap. Lerp clamps t, so a product of 1 or more snaps in one frame.
    /// </summary>
    public float moveSpeed;//运动速度

    /// <summary>
    /// Set to identity in Start, so the rest rotation is always world identity, whatever rotation
    /// the object had in the scene.
    /// </summary>
    public Quaternion targetRot;

    public Text restartText;//--pc
    public Text vrrestartText;//--vr

    public Text resetBtnTx;
    public Text vrresetBtnTx;

    public Text touMinSdTx;//滑动条透明度文本
    public Text touNoSdTx;
    public Text touYesSdTx;//滑动条可见度文
    public Text vrtouMinSdTx;//滑动条Vr透明度
    public Text vrtouNoSdTx;
    public Text vrtouYesSdTx;
    #region (弃用)
    /*************** 已经弃用 - 液滴时间测量仪控件 *********************/

    public TextMesh biHeTx;//闭合状态下时间文本
    public TextMesh NobiHeTx;//未闭合状态文本框
    #endregion

    #region (修改)语言控件
    /// <summary>
    /// 改变语言
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["text_restart"];
        vrrestartText.text = Lab3D.languagesDic["text_restart"];
        startButtonText.text = Lab3D.languagesDic["Play"];
        vrstartButtonText.text = Lab3D.languagesDic["Play"];
        resetBtnTx.text = Lab3D.languagesDic["Text_Reset"];
        vrresetBtnTx.text = Lab3D.languagesDic["Text_Reset"];
        startSliderText.text = Lab3D.languagesDic["text_play_speed"];
        vrstartSliderText.text = Lab3D.languagesDic["text_play_speed"];
        touMinSdTx.text = Lab3D.languagesDic["Yd_KJ_Di"];
        touNoSdTx.text = Lab3D.languagesDic["Yd_KJ_Bu"];
        touYesSdTx.text = Lab3D.languagesDic["Yd_KJ_Hua"];
        vrtouMinSdTx.text = Lab3D.languagesDic["Yd_KJ_Di"];
        vrtouNoSdTx.text = Lab3D.languagesDic["Yd_KJ_Bu"];
        vrtouYesSdTx.text = Lab3D.languagesDic["Yd_KJ_Hua"];
    }
    #endregion
    #region Start  -  启动方法
    private void Start()
    {
        ChangeLanguage();

        // Captured before any Update can move these objects, so the targets are the poses the
        // scene was loaded with.
        targetPosBi = yanShiQiBi.position;
        targetPosKai = yanShiQiKai.position;

        targetRot = Quaternion.identity;

        instance = this;

        // GameObject.Find returns null for a missing or inactive object, so both canvases must be
        // active when Start runs.
        canvas = GameObject.Find("Canvas_PC").transform;
        vrcanvas = GameObject.Find("Canvas_VR").transform;

        // The PC and VR buttons, both named Renshu_Text, both reload the scene.
        againButton = canvas.Find("Renshu_Text").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("Renshu_Text").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.85f, -1.12f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.6f, 0);

        Lab3D.currentSceneName = "phy_zenvano_055";
        Lab3D.currentSceneTitleName = "gaozhong_06_055";
        Lab3D.currentSceneNotesName = "gaozhong_06_055printer";
        Lab3D.titleNamePY = "physics_gaozhong_xxsj_wlsyjxl_qmb_03_083";

        // onValueChanged does not fire when a listener is added, so the labels are not formatted
        // until a slider moves.
        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        transparentSlider.onValueChanged.AddListener(TransparentSliderChange);
        vrtransparentSlider.onValueChanged.AddListener(VRTransparentSliderChange);

        isStart = false;

        // Taken at load time. OnClickResetButton teleports the bodies back here.
        ciTieLeftResetPos = ciTieLeft.position;
        ciTieRightResetPos = ciTieRight.position;

        leftRigid = ciTieLeft.GetComponent<Rigidbody>();
        rightRigid = ciTieRight.GetComponent<Rigidbody>();

        BuZhouYi();
    }
    #endregion
    #region VR播放速度滑动条
    /// <summary>
    /// VR播放速度滑动条
    /// </summary>
    /// <param name="f"></param>
    private void VRStartSliderChange(float f)
    {
        // Setting startSlider.value fires StartSliderChange, which writes the same f back. Unity's
        // Slider ignores a value that has not changed, so the echo stops there. For f = 1.5, both
        // labels read the speed text plus "：×1.50".
        startSlider.value = f;
        startSliderText.text
            = string.Format(Lab3D.languagesDic["text_play_speed"] + "：×{0:0.00}", f);
        vrstartSliderText.text
            = string.Format(Lab3D.languagesDic["text_play_speed"] + "：×{0:0.00}", f);
    }
    #endregion
    #region 播放速度滑动条
    /// <summary>
    /// 播放速度滑动条
    /// </summary>
    /// <param name="f"></param>
    private void StartSliderChange(float f)
    {
        // Mirror of VRStartSliderChange. The VR slider's own echo ends on the unchanged value.
        vrstartSlider.value = f;
        startSliderText.text
            = string.Format(Lab3D.languagesDic["text_play_speed"] + "：×{0:0.00}", f);
        vrstartSliderText.text
            = string.Format(Lab3D.languagesDic["text_play_speed"] + "：×{0:0.00}", f);
    }
    #endregion
    /// <summary>
    /// VR滑动条透明度调节
    /// </summary>
    /// <param name="f"></param>
    private void VRTransparentSliderChange(float f)
    {
        // A value of 0 uses the opaque material. Any other value uses the transparent one with
        // alpha 1 - f, so f = 0.3 gives alpha 0.7. The colour is set on the shared material asset,
        // so every renderer that uses it changes too.
        transparentSlider.value = f;
        if (f == 0f)
        {
            queKouGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
            biHeGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
        }
        else
        {
            queKouGuan.GetComponent<MeshRenderer>().material = materialTouMin;
            biHeGuan.GetComponent<MeshRenderer>().material = materialTouMin;
            materialTouMin.color = new Color(materialTouMin.color.r, materialTouMin.color.g,
                             materialTouMin.color.b, 1 - f);
        }
    }
    /// <summary>
    /// 滑动条透明度调节
    /// </summary>
    /// <param name="f"></param>
    private void TransparentSliderChange(float f)
    {
        // Same logic as the VR handler, syncing in the other direction.
        vrtransparentSlider.value = f;
        if (f == 0f)
        {
            queKouGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
            biHeGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
        }
        else
        {
            queKouGuan.GetComponent<MeshRenderer>().material = materialTouMin;
            biHeGuan.GetComponent<MeshRenderer>().material = materialTouMin;
            materialTouMin.color = new Color(materialTouMin.color.r, materialTouMin.color.g,
                             materialTouMin.color.b, 1 - f);
        }
    }
    #region Update  -  更新方法
    private void Update()
    {
        // The VR canvas takes raycasts only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Read every frame, so either slider controls the simulation speed. A value of 0 stops
        // scaled time.
        Time.timeScale = startSlider.value;

        Vector3 leftPos = ciTieLeft.position;
        // Floor clamp: a body that falls below 0.003 is lifted to 0.003, gravity is turned off and
        // its velocity is zeroed. It stays there until Start turns gravity back on, and then this
        // check catches it again on the next frame.
        if (leftPos.y < 0.003f)
        {
            ciTieLeft.position = new Vector3(ciTieLeft.position.x, 0.003f, ciTieLeft.position.z);
            leftRigid.useGravity = false;
            leftRigid.velocity = Vector3.zero;
        }

        Vector3 rightPos = ciTieRight.position;
        if (rightPos.y < 0.003f)
        {
            ciTieRight.position = new Vector3(ciTieRight.position.x, 0.003f, ciTieRight.position.z);
            rightRigid.useGravity = false;
            rightRigid.velocity = Vector3.zero;
        }

        // While IsChange is false, the tags are forced to noLxBB and the poses are snapped back.
        // The early return skips the tag logic and easing below.
        if (!CameraMain_S.IsChange)
        {
            if (yanShiQiBi.tag == "LxBB")
            {
                yanShiQiBi.tag = "noLxBB";
                yanShiQiKai.tag = "noLxBB";
                yanShiQiBi.position = targetPosBi;
                yanShiQiBi.rotation = targetRot;
                yanShiQiKai.position = targetPosKai;
                yanShiQiKai.rotation = targetRot;
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            return;
        }

        // LxBB applies when the scene is idle with the left body at its start height, allowing
        // 0.001 of tolerance, or when the right body is at or below 0.04. With a reset y of 0.5, a
        // left body at 0.4995 still counts as idle.
        if ((!isStart && ciTieLeft.position.y >= ciTieLeftResetPos.y - 0.001f)
            || ciTieRight.position.y <= 0.04f)
        {
            // The tag guard means UpdatePlayerAndPlayerControl runs only when the tag actually
            // changes, not on every frame.
            if (yanShiQiBi.tag == "noLxBB")
            {
                yanShiQiBi.tag = "LxBB";
                yanShiQiKai.tag = "LxBB";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else if (yanShiQiBi.tag == "LxBB")
        {
            yanShiQiBi.tag = "noLxBB";
            yanShiQiKai.tag = "noLxBB";
            yanShiQiBi.position = targetPosBi;
            yanShiQiBi.rotation = targetRot;
            yanShiQiKai.position = targetPosKai;
            yanShiQiKai.rotation = targetRot;
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // Eases both objects back while mouseState is not 1. Position and rotation use the same
        // factor.
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQiBi.position = Vector3.Lerp(yanShiQiBi.position,
                targetPosBi, moveSpeed * Time.deltaTime);
            yanShiQiBi.rotation = Quaternion.Lerp(yanShiQiBi.rotation,
                targetRot, moveSpeed * Time.deltaTime);
            yanShiQiKai.position = Vector3.Lerp(yanShiQiKai.position, targetPosKai,
                moveSpeed * Time.deltaTime);
            yanShiQiKai.rotation = Quaternion.Lerp(yanShiQiKai.rotation, targetRot, moveSpeed * Time.deltaTime);

            // The exact snap and the flag clear happen only when both objects are within 0.001.
            // Otherwise easing continues on the next frame.
            Vector3 yanShiBiDis1 = yanShiQiBi.position - targetPosBi;
            if (yanShiBiDis1.magnitude < 0.001f)
            {
                Vector3 yanShiKaiDis = yanShiQiKai.position - targetPosKai;
                if (yanShiKaiDis.magnitude < 0.001f)
                {
                    yanShiQiBi.position = targetPosBi;
                    yanShiQiBi.rotation = targetRot;
                    yanShiQiKai.position = targetPosKai;
                    yanShiQiKai.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
        }

        // Arms the return while the mouse state is 1. The easing above then starts on the first
        // frame with a different mouse state.
        if ((yanShiQiBi.gameObject.layer == 8 || yanShiQiKai.gameObject.layer == 8)
            && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }
    #endregion
    #region 选择
    public void OnClickStartButton()
    {
        // Pausing zeroes the linear velocities, so resuming starts each body from rest under
        // gravity.
        isStart = !isStart;

        if (isStart)
        {
            startButtonText.text = Lab3D.languagesDic["Pause"];
            vrstartButtonText.text = Lab3D.languagesDic["Pause"];
            rightRigid.useGravity = true;
            leftRigid.useGravity = true;
        }
        else
        {
            startButtonText.text = Lab3D.languagesDic["Play"];
            vrstartButtonText.text = Lab3D.languagesDic["Play"];
            rightRigid.useGravity = false;
            leftRigid.useGravity = false;
            rightRigid.velocity = Vector3.zero;
            leftRigid.velocity = Vector3.zero;
        }
    }

    public void OnClickResetButton()
    {
        // Stops the run, shows the Play label, cancels motion and teleports both bodies to the
        // positions captured in Start.
        isStart = false;
        startButtonText.text = Lab3D.languagesDic["Play"];
        vrstartButtonText.text = Lab3D.languagesDic["Play"];
        rightRigid.useGravity = false;
        leftRigid.useGravity = false;
        rightRigid.velocity = Vector3.zero;
        leftRigid.velocity = Vector3.zero;
        ciTieLeft.position = ciTieLeftResetPos;
        ciTieRight.position = ciTieRightResetPos;
    }
    #endregion
    #region BuZhouYi() --步骤一提示
    public void BuZhouYi()
    {
        // Relies on TiShiCtrl.instance already being set when Start calls this.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouYITitle_PY1"],
                                              Lab3D.languagesDic["BuZhouYIContent_PY1"]);
    }
    #endregion

    #region  RestartScene()  --  重启场景
    private void RestartScene()
    {
        // Reloads this scene by name, so it must be in the build's scene list. The new instance
        // reassigns the static field in its own Start.
        SceneManager.LoadScene("phy_zenvano_055");
    }
    #endregion

    #region void OnDestroy()  --  物体释放回调
    public void OnDestroy()
    {
        // Restores Unity's default fixed step and time scale, so the next scene does not inherit
        // the speed set by the slider.
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1f;
    }
    #endregion

    #region  void OnApplicationQuit()  --  游戏退出回调

    /// <summary>
    /// Empty handler. Quitting needs no extra cleanup here.
    /// </summary>
    public void OnApplicationQuit()
    {
    }
    #endregion
}
