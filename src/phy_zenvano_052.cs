/*
 * Runs a scene with one switch and a bulb light. The lever can be closed by an on-screen slider,
 * by its VR twin, or by dragging a handle. Update runs each frame in a fixed order: it toggles the
 * VR raycast, sets isOpen from the sliders or the drag, animates the light from isOpen, then
 * advances the step prompts. OnChangeValue and the drag code keep the two sliders equal. Start
 * must run first, because it finds the canvases and sets the starting light values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_zenvano_052 : MonoBehaviour {
    /// <summary>
    /// Start sets this to the current scene's instance, and each reload replaces it.
    /// </summary>
    public static phy_zenvano_052 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Slider kaiguan01; // 屏幕内按钮
    public GameObject kaiguan02; // 拖拽的开关
    public Slider vrkaiguan; // VR屏幕内按钮
    public GameObject laganPosition; // 开关拉杆初始位置
    public GameObject laGan; // 开关拉杆
    public GameObject tuolaPosition; // 拖拉开关的位置
    public GameObject light; // 电阻变化的光线
    public float colorNum; // 灯光颜色
    /// <summary>
    /// True means the circuit is closed: the lever sits at 0 degrees and the light is driven up.
    /// </summary>
    public bool isOpen; // 是否闭合开关
    private float dianzuX; // 电阻值
    private float dianzuD; // 电阻阻碍
    private float dianya; // 电压值
    private float intensity; // 小灯珠亮度1
    private float intensity01; // 小灯珠亮度2
    /// <summary>
    /// Set while the circuit is closed, so that opening it afterwards runs one fade-out. It is
    /// cleared once the light reaches zero.
    /// </summary>
    private bool isTishi; // 闭合开关后的提示
    /// <summary>
    /// Moves only forward through 0, 1 and 2.
    /// </summary>
    public int buzhouNum; // 当前步骤
    public Text restartText; // 操作说明
    public Text vrrestartText; // VR操作说明
    public Text kaiGuanTx; // 屏幕说明
    public Text vrkaiGuanTx; // VR屏幕说明
    /// <summary>
    /// Fills both instruction texts and both screen texts from the language dictionary using the
    /// same key, then passes the screen texts to Lab3D.ChangePanelControlTextTop.
    /// </summary>
    public void ChangeLanguage() {
        restartText.text = Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197878)];
        vrrestartText.text = Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197878)];

        kaiGuanTx.text = Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197878)];
        vrkaiGuanTx.text = Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197878)];
        Lab3D.ChangePanelControlTextTop(kaiGuanTx);
        Lab3D.ChangePanelControlTextTop(vrkaiGuanTx);
    }
	void Start () {
        Lab3D.titleNamePY = KeyNameLib.fileNames2[714856].DecryptString(193391);//文件名全拼
        Lab3D.currentSceneTitleName = KeyNameLib.fileNames2[714856].DecryptString(31599);//中文名

        // 初始化实验观察位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0,0.3f,0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0,0.35f,-0.9f);
        // This must match the name that RestartScene loads.
        Lab3D.currentSceneName = "phy_zenvano_052"; // 场景名
        Lab3D.currentSceneNotesName = KeyNameLib.fileNames2[714856].DecryptString(15655); //实验笔记对应名称
        instance = this;
        // 按钮
        canvas = GameObject.Find(KeyNameLib.fileNames2[714856].DecryptString(197332)).transform;
        againButton = canvas.Find(KeyNameLib.fileNames2[714856].DecryptString(154273)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vrcanvas = GameObject.Find(KeyNameLib.fileNames2[714856].DecryptString(52720)).transform;
        vragainButton = vrcanvas.Find(KeyNameLib.fileNames2[714856].DecryptString(154273)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        ChangeLanguage();

        // The first close starts brightening from 6. Later closes start from 3, because the open
        // branch of Update resets intensity each frame.
        colorNum = 0;
        intensity01 = 8;
        intensity = 6;
        
        isTishi = false;
    }

    private void RestartScene() {
        // Reloading rebuilds every field, so buzhouNum returns to 0.
        SceneManager.LoadScene("phy_zenvano_052");
    }

	void Update () {
        // 切换视角时控制VR画布的射线
        if (CameraMain_S.IsChange == false) {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        } else {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        // While mouseState is 0, the handle is put back at its rest point every frame.
        if (Lab3D.mouseState == 0) {
            kaiguan02.transform.position = tuolaPosition.transform.position;
        }
        // Layer 8 hands control to the drag branch. On any other layer the sliders decide: 1 puts
        // the lever at 0 degrees (closed), anything else at 60 (open).
        if (kaiguan02.layer != 8) {
            // 由屏幕按钮控制开关
            if (kaiguan01.value == 1 || vrkaiguan.value == 1) {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                isOpen = true;
            } else {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                isOpen = false;
            }
        } else {
            // 控制闭合开关
            float jiaodu = Vector3.Angle(kaiguan02.transform.position - laGan.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1) {
                // Angles of 0, or 60 and above, leave the lever and isOpen as they were.
                if (jiaodu < 60 && jiaodu > 0) {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, jiaodu);
                    // Below 10 degrees counts as closed, and both sliders are pushed to match.
                    if (jiaodu < 10) {
                        kaiguan01.value = 1;
                        vrkaiguan.value = 1;
                        isOpen = true;
                    } else {
                        kaiguan01.value = 0;
                        vrkaiguan.value = 0;
                        isOpen = false;
                    }
                }
            } else if (Lab3D.mouseState == 0) {
                // On release the lever snaps to an end: above 30 degrees opens it at 60, otherwise
                // it closes at 0.
                if (jiaodu > 30) {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isOpen = false;
                } else {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    kaiguan01.value = 1;
                    vrkaiguan.value = 1;
                    isOpen = true;
                }
                // Resetting the layer returns control to the slider branch from the next frame.
                kaiguan02.layer = 0;
                ShowLine.UseObj = null;
            }
        }
        
        if (isOpen) {
            // The test reads last frame's light value. From 6 at 2.5 per second, the value passes
            // 1.5 after about 1.8 seconds, and colorNum falls from 0.725 to about 0.56.
            if (light.GetComponent<Light>().intensity > 1.5f) {
                intensity -= 2.5f * Time.deltaTime;
            }
            colorNum = Mathf.Lerp(0.5f, 0.8f, intensity / 8);
            light.GetComponent<Light>().intensity = intensity;
            light.GetComponent<Light>().color = new Color(1, colorNum, 0.235f);
            isTishi = true;
            intensity01 = 6;
        } else {
            // This reset runs every frame while the circuit is open.
            intensity = 3;
            // 如果闭合之后断开开关，小灯炮逐渐变暗
            if (isTishi) {
                if (light.GetComponent<Light>().intensity > 0) {
                    // From 6 at 9 per second, the value reaches zero in about 0.67 seconds.
                    // Mathf.Lerp clamps t, so colorNum bottoms out at 0.5.
                    intensity01 -= 9f * Time.deltaTime;
                } else {
                    isTishi = false;
                }
                colorNum = Mathf.Lerp(0.5f, 0.8f, intensity01 / 8);
                light.GetComponent<Light>().intensity = intensity01;
                light.GetComponent<Light>().color = new Color(1, colorNum, 0.235f);
            }
        }
        // 步骤提示
        if (buzhouNum == 0) {
            BuZhouYi();
            if (isOpen) {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1) {
            BuZhouEr();
            if (isOpen == false) {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2) {
            BuZhouSan();
        }
	}
    private void BuZhouYi() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197788)],
                                        Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197792)]);
    }

    private void BuZhouEr() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197808)],
                                        Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(197812)]);
    }
    private void BuZhouSan() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(199015)],
                                        Lab3D.languagesDic[KeyNameLib.fileNames2[714856].DecryptString(199019)]);
    }
    // 改变屏幕和虚拟屏幕上面所有物体的值
    public void OnChangeValue(Slider slider) {
        // Copies the changed slider's value to the other one. A slider that matches neither is
        // ignored.
        if (slider == kaiguan01) {
            vrkaiguan.value = kaiguan01.value;
        }
        if (slider == vrkaiguan) {
            kaiguan01.value = vrkaiguan.value;
        }
    }

    public void OnApplicationQuit() {
        
    }
}
