/*
 * Sets up a Unity lab scene in which Start fills UI text from Lab3D.languagesDic, finds the
 * desktop and mobile canvases, and wires both restart buttons and both speed sliders. It then
 * writes the camera start points and scene identifiers into Lab3D's static state, replaces tuning
 * values with fixed defaults, and snapshots local and world positions and rotations of many
 * transforms. Only after those snapshots are taken does it call BuZhouYiGai. Other scripts reach
 * this component through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class phy_zenvano_026 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so code that reads it before Start has run sees null or whatever was
    /// stored earlier.
    /// </summary>
    public static phy_zenvano_026 instance;
    private Button againButton, vragainButton;
    private Transform canvas, vrcanvas, cameraMain;
    public GameObject I;
    public Transform leftBing, leftBingDir, rightBing, rightBingDir;
    public Transform left, right, rotateCenter;
    public Transform yuanPanForward, yuanPanBack, moveInmage;
    public Transform dianDianJiHe, shuangDianDianJiHe;
    public Transform pingBanDianJiHe, pingBanYuanHuanDianJiHe, pingBanDianDianJiHe;
    public Transform buGuiZeDaoTiDianJiHe, huanXingDaoTiDianJiHe, jueYuanQiuXingDaoTi, yanShiQi;
    public Transform dianDianJiHeTra, shuangDianDianJiHeTra;
    public Transform pingBanDianJiHeTra, pingBanYuanHuanDianJiHeTra, pingBanDianDianJiHeTra;
    public Transform buGuiZeDaoTiDianJiHeTra, huanXingDaoTiDianJiHeTra, jueYuanQiuXingDaoTiTra, yanShiQiTra;
    public Transform moveCube,showObj,oldshowObj;
    public Transform canvasTB;
    public Transform jiaZiZheng, zhengCp003, zhengCp004, zhengCp005, zhengCp006, zhengCp007, zhengCp008;
    public Transform jiaZiFu, fuCp003, fuCp004, fuCp005, fuCp006, fuCp007, fuCp008;
    public Transform dotTra, resetDotTra, dontMoveUp, dontMoveDown, refreshTra;
    public Transform jiaZiDi;
    public Transform huanXingDaoTiLineTra, huanXingDaoTiLine;
    public Transform diCp005, diCp004;
    public Transform qiuXingDaoTiA, qiuXingDaoTiB, daoTi;
    public Transform fuLine;
    public Transform shiYiTu, shiYiTuDian, shiYiTuShuangDian, shiYiTuPingban, shiYiTuPingBanDian;
    public Transform shiYiTuBuGuiZe, shiYiTuPingBanJinShuHuan, shiYiTuPingBanJinShuHuan1_4, shiYiTuHuanXing;
    public Transform shiYiTuHuanXing1_4, shiYiTuHuanXingIn, shiYiTuHuanXingOut,shiYiTuShuiDiForward;
    public TCControler jiaZiZhengTc, jiaZiFuTc;
    public Quaternion jiaZiZhengResetRotation, jiaZiFuResetRotation, jiaZiDiResetRotation;
    public Material piDaiForward, piDaiBack, lineMater, green, red;
    public Slider speedSlider, vrspeedSlider;
    public Text changeDianHeText, vrchangeDianHeText;
    public Text showLineText, vrshowLineText;
    public Text daoTiText, vrdaoTiText;
    public Text pouMianTuText, vrpouMianTuText;

    /// <summary>
    /// Start overwrites these numbers and the flags below, so values set in the Inspector have no
    /// effect once the scene starts.
    /// </summary>
    public int buZhouNum, perINum, shakeCount;
    public float dotMoveSpeed, rotateSpeed, paDaiSpeed, perX, perY, shakeOffsetX, shakeSpeed;
    public bool isYiZhongDianHe, isShake, shakeRight, isShowLine, isDaoTiOn, isPouMianTu;

    public Text restartText, vrrestartText, shakeBtnTx, vrshakeBtnTx, showBtnTx, vrshowBtnTx, dianHeBtnTx;
    public Text vrdianHeBtnTx, poMianBtnTx, vrpoMianBtnTx, quXiaBtnTx, vrquXiaBtnTx;
    public Text sliderTx, vrsliderTx, biaoDianTx, biaoShuanngDianTx, biaoPingBanTx, biaoJinShuHuanTx;
    public Text biaoDianPingBanTx, biaoBuGuiZeTx, biaoDianHuanTx, biaoYanShiQiTx;
    public TextMesh dianChaTx, qiDianJiTx;
    public RectTransform biao;

    /// <summary>
    /// Each label takes its text from Lab3D.languagesDic by key, and each desktop label and its vr
    /// counterpart get the same key. A key missing from the dictionary makes the indexer throw
    /// KeyNotFoundException, which stops the remaining assignments. The method is public, so it can
    /// be called again to refresh every label.
    /// </summary>
    public void ChangeLanguage()
    {
        vrdianHeBtnTx.text = Lab3D.languagesDic["244854"];
        vrpoMianBtnTx.text = Lab3D.languagesDic["244870"];
        biaoBuGuiZeTx.text = Lab3D.languagesDic["245012"];
        biaoYanShiQiTx.text = Lab3D.languagesDic["245066"];
        dianHeBtnTx.text = Lab3D.languagesDic["244854"];
        vrshakeBtnTx.text = Lab3D.languagesDic["244824"];
        quXiaBtnTx.text = Lab3D.languagesDic["244888"];
        restartText.text = Lab3D.languagesDic["224876"];
        biaoDianHuanTx.text = Lab3D.languagesDic["245036"];
        biaoDianTx.text = Lab3D.languagesDic["244904"];
        showBtnTx.text = Lab3D.languagesDic["244836"];
        biaoPingBanTx.text = Lab3D.languagesDic["244938"];
        vrquXiaBtnTx.text = Lab3D.languagesDic["244888"];
        sliderTx.text = Lab3D.languagesDic["243580"];
        biaoDianPingBanTx.text = Lab3D.languagesDic["244986"];
        vrshowBtnTx.text = Lab3D.languagesDic["244836"];
        poMianBtnTx.text = Lab3D.languagesDic["244870"];
        biaoShuanngDianTx.text = Lab3D.languagesDic["244920"];
        biaoJinShuHuanTx.text = Lab3D.languagesDic["244956"];
        shakeBtnTx.text = Lab3D.languagesDic["244824"];
        vrsliderTx.text = Lab3D.languagesDic["243580"];
        vrrestartText.text = Lab3D.languagesDic["224876"];
    }
    void Start()
    {
        // Runs before instance is set and before any lookup, so it depends only on the serialized
        // Text references.
        ChangeLanguage();
        instance = this;
        // If either object is not found, Find returns null and reading .transform throws, which
        // aborts the rest of Start.
        canvas = GameObject.Find("UICanvas/Canvas").transform;
        vrcanvas = GameObject.Find("Mobile_UI").transform;
        againButton = canvas.Find("restartButton").GetComponent<Button>();
        // Both restart buttons call the same RestartScene handler.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("restartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.7f, -1.5f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        Lab3D.currentSceneName = "phy_zenvano_026";
        Lab3D.currentSceneTitleName = "244930";
        Lab3D.currentSceneNotesName = "245110";
        Lab3D.titleNamePY = "244932";
        // Each slider gets its own handler, so the desktop and mobile sliders are handled
        // separately.
        speedSlider.onValueChanged.AddListener(SpeedSliderChange);
        vrspeedSlider.onValueChanged.AddListener(VRSpeedSliderChange);
        // These are local positions taken before anything moves, so they are the scene's starting
        // layout.
        leftLocalPos = left.localPosition;
        rightLocalPos = right.localPosition;
        rotateSpeed = 5f;
        paDaiSpeed = 0.05f;
        buZhouNum = 0;
        perINum = 1000;
        shakeOffsetX = 0.03f;
        shakeSpeed = 0.3f;
        shakeCount = 2;
        // perX 0.2 and perY 0.5 are fixed here, as are dotMoveSpeed 0.001 and rotateSpeed 5.
        perX = 0.2f;
        perY = 0.5f;
        dotMoveSpeed = 0.001f;
        isYiZhongDianHe = true;
        isShake = false;
        shakeRight = false;
        isShowLine = false;
        isDaoTiOn = true;
        isPouMianTu = false;
        // World positions of the first child under each parent, taken at start.
        yiZhongDianHePos = fuCp004.parent.GetChild(0).position;
        tongZhongDianHePos = zhengCp004.parent.GetChild(0).position;
        // Material is a reference type, so a is lineMater itself, and the change affects every
        // renderer that shares this material.
        Material a = lineMater;
        // Color is a struct, so c is a copy. Only assigning a whole new Color to a.color changes
        // the material, keeping r, g and b and setting alpha to 0.
        Color c = lineMater.color;
        a.color = new Color(c.r, c.g, c.b, 0);
        zhengCp003LocalPos = zhengCp003.localPosition;
        zhengCp004LocalPos = zhengCp004.localPosition;
        zhengCp005LocalPos = zhengCp005.localPosition;
        zhengCp006LocalPos = zhengCp006.localPosition;
        fuCp003LocalPos = fuCp003.localPosition;
        fuCp004LocalPos = fuCp004.localPosition;
        fuCp005LocalPos = fuCp005.localPosition;
        fuCp006LocalPos = fuCp006.localPosition;
        diCp004LocalPos = diCp004.localPosition;
        diCp005LocalPos = diCp005.localPosition;
        // World positions and rotations are copied as values (Vector3 and Quaternion are structs),
        // so later movement of these transforms does not change the stored values.
        jiaZiZhengResetPos = jiaZiZheng.position;
        jiaZiFuResetPos = jiaZiFu.position;
        jiaZiDiResetPos = jiaZiDi.position;
        jiaZiZhengResetRotation = jiaZiZheng.rotation;
        jiaZiFuResetRotation = jiaZiFu.rotation;
        jiaZiDiResetRotation = jiaZiDi.rotation;
        // Called last, after every snapshot above, so anything it moves cannot alter the captured
        // starting values.
        BuZhouYiGai();
    }

    private static Dictionary<string, int> cnt;
    private static Dictionary<string, int> cnu;
}
