/*
 * Sets up the phy_zenvano_023 scene when it starts. Start finds the screen canvas and the VR
 * canvas by name, and hooks each one's BtnAgain button to RestartScene, which reloads the scene.
 * It also writes the scene name, notes name and a language-dependent title into Lab3D's static
 * fields, sets the initial camera vectors, publishes the static instance, and fills the UI labels
 * through ChangeLanguage. Most UI elements come in pairs, a screen one and a VR one, and each
 * member of a pair gets the same text or listener.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_023 : MonoBehaviour
{
    /// <summary>
    /// Assigned unconditionally near the end of Start, so it holds the most recent object whose
    /// Start has run. If two of these components exist, the later one overwrites the earlier.
    /// </summary>
    public static phy_zenvano_023 instance;

    /// <summary>
    /// These two buttons are private and not serialized. They are filled only in Start, by finding
    /// a child named BtnAgain under each canvas.
    /// </summary>
    private Button againButton;
    private Button vragainButton;
    /// <summary>
    /// Both canvases are resolved in Start with GameObject.Find, which matches only active objects.
    /// If SafeRect or CenterRect is missing or inactive, Find returns null and reading .transform
    /// throws.
    /// </summary>
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Public GameObject, Slider, Text and TextMesh fields are serialized by Unity, so they are
    /// expected to be assigned in the Inspector rather than in code.
    /// </summary>
    public GameObject qudianqi;
    public GameObject qidianji;
    public GameObject showButton;
    public GameObject vr_showButton;

    public GameObject jieduanQudianqi;
    public GameObject qudianqiZheng;
    public GameObject jieduanyiQ;
    public GameObject jieduanerQ;
    public GameObject jieduansanQ;
    public GameObject jieduansiQ;
    public GameObject jieduanwuQ;

    public GameObject qudianqiFu;
    public GameObject jieduanyiFuQ;
    public GameObject jieduanerFuQ;
    public GameObject jieduansanFuQ;
    public GameObject jieduansiFuQ;
    public GameObject jieduanwuFuQ;

    private float current_dianliangQ;


    public GameObject jieduanQidianjiRight;
    public GameObject jieduanQidianjiLeft;
    public GameObject qidianjiZheng;
    public GameObject qidianjiFu;
    public GameObject zhengfuhao;

    public GameObject leftJD;
    public GameObject leftZhengJD;
    public GameObject leftjieduanyiZhengJD;
    public GameObject leftjieduanerZhengJD;
    public GameObject leftjieduansanZhengJD;
    public GameObject leftjieduansiZhengJD;
    public GameObject leftjieduanwuZhengJD;
    public GameObject leftFuJD;
    public GameObject leftjieduanyiFuJD;
    public GameObject leftjieduanerFuJD;
    public GameObject leftjieduansanFuJD;
    public GameObject leftjieduansiFuJD;
    public GameObject leftjieduanwuFuJD;

    public GameObject leftDD;
    public GameObject leftZhengDD;
    public GameObject leftjieduanyiZhengDD;
    public GameObject leftjieduanerZhengDD;
    public GameObject leftjieduansanZhengDD;
    public GameObject leftjieduansiZhengDD;
    public GameObject leftjieduanwuZhengDD;
    public GameObject leftFuDD;
    public GameObject leftjieduanyiFuDD;
    public GameObject leftjieduanerFuDD;
    public GameObject leftjieduansanFuDD;
    public GameObject leftjieduansiFuDD;
    public GameObject leftjieduanwuFuDD;

    public GameObject goldLeft01;
    public GameObject goldLeftZheng01;
    public GameObject goldjieduanyiLeftZheng01;
    public GameObject goldjieduanerLeftZheng01;
    public GameObject goldjieduansanLeftZheng01;
    public GameObject goldjieduansiLeftZheng01;
    public GameObject goldjieduanwuLeftZheng01;
    public GameObject goldLeftFu01;
    public GameObject goldjieduanyiLeftFu01;
    public GameObject goldjieduanerLeftFu01;
    public GameObject goldjieduansanLeftFu01;
    public GameObject goldjieduansiLeftFu01;
    public GameObject goldjieduanwuLeftFu01;
    public GameObject goldLeft02;
    public GameObject goldLeftZheng02;
    public GameObject goldjieduanyiLeftZheng02;
    public GameObject goldjieduanerLeftZheng02;
    public GameObject goldjieduansanLeftZheng02;
    public GameObject goldjieduansiLeftZheng02;
    public GameObject goldjieduanwuLeftZheng02;
    public GameObject goldLeftFu02;
    public GameObject goldjieduanyiLeftFu02;
    public GameObject goldjieduanerLeftFu02;
    public GameObject goldjieduansanLeftFu02;
    public GameObject goldjieduansiLeftFu02;
    public GameObject goldjieduanwuLeftFu02;

    public GameObject goldRight01;
    public GameObject goldRightZheng01;
    public GameObject goldjieduanyiRightZheng01;
    public GameObject goldjieduanerRightZheng01;
    public GameObject goldjieduansanRightZheng01;
    public GameObject goldjieduansiRightZheng01;
    public GameObject goldjieduanwuRightZheng01;
    public GameObject goldRightFu01;
    public GameObject goldjieduanyiRightFu01;
    public GameObject goldjieduanerRightFu01;
    public GameObject goldjieduansanRightFu01;
    public GameObject goldjieduansiRightFu01;
    public GameObject goldjieduanwuRightFu01;
    public GameObject goldRight02;
    public GameObject goldRightZheng02;
    public GameObject goldjieduanyiRightZheng02;
    public GameObject goldjieduanerRightZheng02;
    public GameObject goldjieduansanRightZheng02;
    public GameObject goldjieduansiRightZheng02;
    public GameObject goldjieduanwuRightZheng02;
    public GameObject goldRightFu02;
    public GameObject goldjieduanyiRightFu02;
    public GameObject goldjieduanerRightFu02;
    public GameObject goldjieduansanRightFu02;
    public GameObject goldjieduansiRightFu02;
    public GameObject goldjieduanwuRightFu02;

    public GameObject rightJD;
    public GameObject rightZhengJD;
    public GameObject rightjieduanyiZhengJD;
    public GameObject rightjieduanerZhengJD;
    public GameObject rightjieduansanZhengJD;
    public GameObject rightjieduansiZhengJD;
    public GameObject rightjieduanwuZhengJD;
    public GameObject rightFuJD;
    public GameObject rightjieduanyiFuJD;
    public GameObject rightjieduanerFuJD;
    public GameObject rightjieduansanFuJD;
    public GameObject rightjieduansiFuJD;
    public GameObject rightjieduanwuFuJD;

    public GameObject rightDD;
    public GameObject rightZhengDD;
    public GameObject rightjieduanyiZhengDD;
    public GameObject rightjieduanerZhengDD;
    public GameObject rightjieduansanZhengDD;
    public GameObject rightjieduansiZhengDD;
    public GameObject rightjieduanwuZhengDD;
    public GameObject rightFuDD;
    public GameObject rightjieduanyiFuDD;
    public GameObject rightjieduanerFuDD;
    public GameObject rightjieduansanFuDD;
    public GameObject rightjieduansiFuDD;
    public GameObject rightjieduanwuFuDD;

    public GameObject leftDL;
    public GameObject rightDL;

    public Slider m_slider;
    public Slider vr_slider;

    private bool isShow;

    private int  buzhouNum;
    public Text restartText;
    public Text vrrestartText;

    public Text kaiGuanSdTx;
    public Text vrkaiGuanSdTx;
    public TextMesh dianChaTx;
    public TextMesh qiDianJiTx;
    public TextMesh quDianQiTx;

    #region 读取语言文件
    /// <summary>
    /// Public so it can be called again after the language changes. It looks up three keys in
    /// Lab3D.languagesDic and writes each string to both the screen element and its VR twin, so the
    /// two UIs always show the same labels.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["12"];
        vrrestartText.text = Lab3D.languagesDic["12"];

        // Expects the label as the first child of the button object. If that child has no Text
        // component, GetComponent returns null and setting .text throws.
        showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["29"];
        vr_showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["29"];

        kaiGuanSdTx.text = Lab3D.languagesDic["25"];
        vrkaiGuanSdTx.text = Lab3D.languagesDic["25"];
    }
    #endregion


    void Start()
    {
        // Start runs once, before the first frame. Both canvases must exist at that point, or the
        // button lookups below fail.
        canvas = GameObject.Find("SafeRect").transform;
        vrcanvas = GameObject.Find("CenterRect").transform;

        againButton = canvas.Find("BtnAgain").GetComponent<Button>();
        vragainButton = vrcanvas.Find("BtnAgain").GetComponent<Button>();

        // Both buttons share one handler. Reloading the scene destroys these buttons and creates
        // new ones, so listeners do not pile up across restarts.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.currentSceneName = "phy_zenvano_023";
        Lab3D.currentSceneNotesName = "ELECTROSCOPE";
        // Only the values 1 and 2 are handled. For any other value, currentSceneTitleName and
        // titleNamePY keep whatever they held before, possibly values from an earlier scene.
        if (Lab3D.LANGUAGE == 1)
        {
            Lab3D.currentSceneTitleName = "充电金属球验电包容";
            Lab3D.titleNamePY = "chongdianjinshuqiuyandianbaorong";
        }
        else if (Lab3D.LANGUAGE == 2)
        {
            Lab3D.currentSceneTitleName = "验电引电";
            Lab3D.titleNamePY = "yandianyindian";
        }

        //设置实验初始摄像机角度位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
        // With the look-at point at (0, 0.25, 0) and the camera at (0, 0.35, -1), the camera sits
        // 1 unit back along z and 0.1 above the target, so it looks slightly downward.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.35f, -1);

        // The instance is set after registration, so code reaching phy_zenvano_023.instance before
        // this Start has run sees null.
        instance = this;
        // Uses only Inspector-assigned fields, so it runs correctly after the canvas lookups. If
        // any of those text references is unassigned, it throws here, at the end of Start.
        ChangeLanguage();
    }

    void RestartScene()
    {
        // LoadScene defaults to single mode, which unloads the current scene, including this
        // object, and rebuilds it from scratch. The scene must be listed in the build settings
        // under this exact name.
        SceneManager.LoadScene("phy_zenvano_023");
    }
}
