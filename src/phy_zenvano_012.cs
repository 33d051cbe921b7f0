/*
 * Sets up this experiment scene when it starts and fills in its localized labels. Start registers
 * the component as the static instance and writes scene metadata and camera positions into Lab3D.
 * It then calls ChangeLanguage, sets the mass, speed and offset values, and finds the two canvases
 * and their restart buttons. It records the positions the scene objects return to on reset, sets
 * which objects are shown, wires both restart buttons to RestartScene and runs BuZhouYi.
 * ChangeLanguage fills each desktop label and its VR twin from Lab3D.languagesDic under the same
 * key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ;

public partial class phy_zenvano_012 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 carResetLocalPos;
    /// <summary>
    /// Reset positions and scales kept here are captured from the live transforms in Start, so they
    /// hold whatever the scene had in place at that moment.
    /// </summary>
    Vector3 gangchiResetLocalScale;
    Vector3 gangchiResetPos;
    Vector3 gouma20ResetPos;
    Vector3 gouma21ResetPos;
    Vector3 gouma22ResetPos;
    Vector3 gouma23ResetPos;
    Vector3 gouma24ResetPos;
    Vector3 gouma25ResetPos;
    /// <summary>
    /// Filled in Start after BuZhouYi has run, so any move BuZhouYi makes to these objects is
    /// already part of the recorded position.
    /// </summary>
    public Vector3 gouma501ResetPos;
    public Vector3 gouma502ResetPos;
    public Vector3 gouma503ResetPos;
    public Vector3 gouma504ResetPos;
    public Vector3 gouma505ResetPos;
    public Vector3 gouma506ResetPos;
    /// <summary>
    /// Same position as handResetPostion with only x changed to 0.068; both are set in Start.
    /// </summary>
    Vector3 handDestPostion;
    Vector3 handResetPostion;
    /// <summary>
    /// Assigned in Start as three pairs that differ only in the sign of z (±0.017), with x at
    /// -0.024, -0.002 or 0.02 and y fixed at 0.013.
    /// </summary>
    public Vector3 offset501;
    public Vector3 offset502;
    public Vector3 offset503;
    public Vector3 offset504;
    public Vector3 offset505;
    public Vector3 offset506;
    Vector3 zhiDaiResetLocalPos;
    /// <summary>
    /// Set in Start, not Awake, so it stays null, or points to an earlier component, until this
    /// component's Start has run.
    /// </summary>
    public static phy_zenvano_012 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform car;
    public Transform lineH;
    public Transform lineV;
    public Transform hand;
    public Transform cp002;
    public Transform cp002Follow;
    public Transform cp003;
    public Transform cp003Follow;
    public Transform left;
    public Transform leftDir;
    public Transform roll;
    public Transform torus;
    public Transform lineTra;
    public Transform deskLine;
    public Transform blackLine;
    public Transform zhiDai;
    public Transform jiShiQiButton;
    public Transform gangChi;
    public Transform yanShiQi;
    public Transform chaZuo;
    public Transform dotTra;
    public Transform canvasTB;
    public Transform blackDot;
    public Transform jiShiQi;
    public Transform biao1;
    public Transform biao2;
    public Transform biao3;
    public Transform tu1;
    public Transform tu1Title;
    public Transform tu1ChangeButton;
    public Transform tu1FinishButton;
    public Transform tu1XDanWei;
    public Transform gouMa20;
    public Transform gouMa21;
    public Transform gouMa22;
    public Transform gouMa23;
    public Transform gouMa24;
    public Transform gouMa25;
    public Transform gouMa501;
    public Transform gouMa502;
    public Transform gouMa503;
    public Transform gouMa504;
    public Transform gouMa505;
    public Transform gouMa506;
    public Transform biao1VRNoClickButtom;
    public Transform biao1VRNoClickTop;
    public Transform biao2VRNoClickButtom;
    public Transform biao2VRNoClickTop;
    public Transform biao3VRNoClickButtom;
    public Transform biao3VRNoClickTop;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform startButton;
    public Transform startButtonDir;
    public Transform x12t;
    public Transform biao3ImageTra;
    public Transform biao2ImageTra;
    public Transform jiaAngel;
    public Transform jianAngel;
    public Transform guiDaoQingJiaoTra;
    public TextMesh carText;
    public Slider startSlider;
    public Slider vrstartSlider;
    public Text changeSceneText;
    public Text vrchangeSceneText;
    public Quaternion zhiDaiResetLocalRotation;
    public Material lightMat;
    public Rigidbody carRigid;
    public bool isAandM;
    public bool isAandF;
    public bool isClickHand;
    public bool isBalance;
    public bool isChangeGouMa20Pos;
    public bool isJiShiQiStart;
    public bool isChangeGangChiPos;
    public bool isShowLine;
    public bool isShowWuCha;
    public bool canClickAngel;
    public bool startButtonCanUp;
    public int redDotNum;
    public int buZhouNum;
    public int carGoumaNum;
    public int ciShiGoumaNum;
    public int carGoumaOldNum;
    public int ciShiGoumaOldNum;
    public int clearInt;
    public float gouMaToTalM;
    public float carTotalM;
    public float tuoPanM;
    public float carM;
    public float gangChiOffsetX;
    public float gangChiOffsetY;
    public float gangChiOffsetZ;
    public float carSpeed;
    public float carMoveTime;
    public float lineTotalLength;
    public float offsetCarToHuan;
    public float carASpeed;
    public float ciShiOffset;
    public float ciShi20Offset;
    public float gouMa20OffsetY;
    /// <summary>
    /// Start replaces this with a new three-element array, so all three entries begin at zero.
    /// </summary>
    public float[] redDotLocalPos;
    public List<GameObject> ciShiList;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion resetRotation;
    public RectTransform biaoGe1;
    public RectTransform biaoGe2;
    public RectTransform biaoGe3;
    public RectTransform tuXiang;
    public GameObject text2g;
    public Text restartText;
    public Text vrrestartText;
    public Text sliderText;
    public Text vrsliderText;
    public Text changeButtonText;
    public Text vrchangeButtonText;
    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text daDianButtonText;
    public Text vrdaDianButtonText;
    public Text biao1TitleText;
    public Text biao1ButtonText;
    public Text biao2Title;
    public Text biao2DeleteButtonText;
    public Text biao2ClearButtonText;
    public Text biao2ChangeButtonText;
    public Text biao3Title;
    public Text biao3DeleteButtonText;
    public Text biao3ClearButtonText;
    public Text biao3ChangeButtonText;
    public Text tuButtonText;
    public Text biao2Left1Text;
    public Text biao2Left2Text;
    public Text biao2Left3Text;
    public Text biao2Left4Text;
    public Text biao3Left1Text;
    public Text biao3Left2Text;
    public Text biao3Left3Text;
    public Text biao3Left4Text;
    public TextMesh guiDaoText;

    /// <summary>
    /// Empty, so all setup happens in Start, after every object's Awake has run.
    /// </summary>
    void Awake()
    {
    }

    /// <summary>
    /// Public, so it can be called again to refresh the labels. Several keys are shared: the delete
    /// and clear buttons of biao2 and biao3, the first left label of each, and biao2Left4 with
    /// biao3Left3.
    /// </summary>
    public void ChangeLanguage()
    {
        sliderText.text = Lab3D.languagesDic[AiVF0Wc6T(234122)];
        vrsliderText.text = Lab3D.languagesDic[AiVF0Wc6T(234122)];
        restartText.text = Lab3D.languagesDic[AiVF0Wc6T(226022)];
        vrrestartText.text = Lab3D.languagesDic[AiVF0Wc6T(226022)];
        changeButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(234152)];
        vrchangeButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(234152)];
        releaseButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(228922)];
        vrreleaseButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(228922)];
        daDianButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(228938)];
        vrdaDianButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(228938)];
        biao1TitleText.text = Lab3D.languagesDic[AiVF0Wc6T(234172)];
        biao1ButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(234184)];
        biao2Title.text = Lab3D.languagesDic[AiVF0Wc6T(234196)];
        biao2DeleteButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(229014)];
        biao2ClearButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(226066)];
        biao2ChangeButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(234208)];
        biao3Title.text = Lab3D.languagesDic[AiVF0Wc6T(234220)];
        biao3DeleteButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(229014)];
        biao3ClearButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(226066)];
        biao3ChangeButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(234232)];
        tuButtonText.text = Lab3D.languagesDic[AiVF0Wc6T(229084)];
        // tu1Title is held as a Transform, so its Text component is looked up at call time; the
        // lookup fails if that object has no Text.
        tu1Title.GetComponent<Text>().text = Lab3D.languagesDic[AiVF0Wc6T(234244)];

        biao2Left1Text.text = Lab3D.languagesDic[AiVF0Wc6T(234258)];
        biao2Left2Text.text = Lab3D.languagesDic[AiVF0Wc6T(234272)];
        biao2Left3Text.text = Lab3D.languagesDic[AiVF0Wc6T(234284)];
        biao2Left4Text.text = Lab3D.languagesDic[AiVF0Wc6T(234296)];

        biao3Left1Text.text = Lab3D.languagesDic[AiVF0Wc6T(234258)];
        biao3Left2Text.text = Lab3D.languagesDic[AiVF0Wc6T(234312)];
        biao3Left3Text.text = Lab3D.languagesDic[AiVF0Wc6T(234296)];
        biao3Left4Text.text = Lab3D.languagesDic[AiVF0Wc6T(234324)];
    }

    void Start()
    {
        // Must run before the other calls in Start so that code those calls reach can use
        // instance.
        instance = this;

        Lab3D.currentSceneName = "phy_zenvano_012";
        Lab3D.currentSceneTitleName = AiVF0Wc6T(234336);
        Lab3D.currentSceneNotesName = AiVF0Wc6T(234366);
        Lab3D.titleNamePY = AiVF0Wc6T(234452);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.8f, 0.63f, -1.17f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.8f, 0.45f, 0);
        // Runs before the later lookups in Start, so every Text field it sets must already be
        // assigned in the Inspector.
        ChangeLanguage();
        startButtonCanUp = true;

        tuoPanM = 0.002f;
        // Random.Range with int arguments excludes the upper bound and returns 0 to 9, so carM
        // falls between 0.20 and 0.29 in 0.01 steps. For example, a roll of 3 gives 0.2 + 0.03 =
        // 0.23.
        carM = 0.2f + 0.01f * UnityEngine.Random.Range(0, 10);
        // Starts at zero, unlike carM, which is drawn at random just above.
        carTotalM = 0;
        carSpeed = 0.1f;
        gangChiOffsetX = 2.55575f;
        gangChiOffsetY = -0.049f;
        gangChiOffsetZ = -0.0014f;
        carMoveTime = 0;
        // These values overwrite whatever the Inspector shows for the public fields, so Inspector
        // edits to them have no effect once Start has run.
        lineTotalLength = 1.15f;
        redDotNum = 0;
        buZhouNum = 0;
        offsetCarToHuan = 0.0563f;
        carGoumaNum = 0;
        carGoumaOldNum = 0;
        ciShiGoumaNum = 0;
        ciShiGoumaOldNum = 0;
        carASpeed = 0;
        ciShiOffset = -0.001f;
        ciShi20Offset = 0.007f;
        gouMaToTalM = 0;
        gouMa20OffsetY = -0.0118f;

        // GameObject.Find only returns active objects. Both canvases must be active when Start
        // runs, or .transform throws a NullReferenceException.
        canvas = GameObject.Find(AiVF0Wc6T(190084)).transform;
        vrcanvas = GameObject.Find(AiVF0Wc6T(193222)).transform;
        // Both canvases are searched with the same child path, so the desktop and VR restart
        // buttons must share a name and place in the hierarchy.
        againButton = canvas.Find(AiVF0Wc6T(226134)).GetComponent<Button>();
        vragainButton = vrcanvas.Find(AiVF0Wc6T(226134)).GetComponent<Button>();

        // Recorded before any later step in Start moves zhiDai; its rotation is captured a few
        // lines below.
        zhiDaiResetLocalPos = zhiDai.localPosition;
        // Only the local x changes, to -0.0825; y and z keep their current values.
        jiShiQiButton.localPosition = new Vector3(-0.0825f, jiShiQiButton.localPosition.y, jiShiQiButton.localPosition.z);

        gangchiResetPos = gangChi.position;
        gangchiResetLocalScale = gangChi.localScale;
        carResetLocalPos = car.localPosition;
        handResetPostion = hand.transform.position;
        handDestPostion = new Vector3(0.068f, handResetPostion.y, handResetPostion.z);

        redDotLocalPos = new float[3];
        zhiDaiResetLocalRotation = zhiDai.localRotation;

        // Shows the drawn mass multiplied by 1000, so a carM of 0.23 gives about 230 to the format
        // string.
        carText.text = string.Format(AiVF0Wc6T(234480), carM * 1000);
        x12t.gameObject.SetActive(false);
        biao1.gameObject.SetActive(true);
        biao3.gameObject.SetActive(false);
        deskLine.gameObject.SetActive(true);
        gangChi.gameObject.SetActive(false);
        lineTra.gameObject.SetActive(false);

        // Both flags start true, while every flag in the group below starts false except
        // canClickAngel.
        isAandM = true;
        isAandF = true;

        isChangeGangChiPos = false;
        isShowLine = false;
        isBalance = false;
        isChangeGouMa20Pos = false;
        isJiShiQiStart = false;
        isClickHand = false;
        canClickAngel = true;
        isShowWuCha = false;

        // Start adds each listener once. Adding it again elsewhere would make a single click call
        // RestartScene more than once.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // Runs after the flags and listeners are set, so BuZhouYi sees them in their starting
        // state. The offsets and reset positions below are not yet assigned when it runs.
        BuZhouYi();

        offset501 = new Vector3(-0.024f, 0.013f, 0.017f);
        offset502 = new Vector3(-0.024f, 0.013f, -0.017f);
        offset503 = new Vector3(-0.002f, 0.013f, 0.017f);
        offset504 = new Vector3(-0.002f, 0.013f, -0.017f);
        offset505 = new Vector3(0.02f, 0.013f, 0.017f);
        offset506 = new Vector3(0.02f, 0.013f, -0.017f);

        // Taken after BuZhouYi has returned, so any position BuZhouYi gives these objects becomes
        // their reset position.
        gouma20ResetPos = gouMa20.position;
        gouma21ResetPos = gouMa21.position;
        gouma22ResetPos = gouMa22.position;
        gouma23ResetPos = gouMa23.position;
        gouma24ResetPos = gouMa24.position;
        gouma25ResetPos = gouMa25.position;
        gouma501ResetPos = gouMa501.position;
        gouma502ResetPos = gouMa502.position;
        gouma503ResetPos = gouMa503.position;
        gouma504ResetPos = gouMa504.position;
        gouma505ResetPos = gouMa505.position;
        gouma506ResetPos = gouMa506.position;

        // Starts at -1, unlike the other counters, which start at 0.
        clearInt = -1;

        // The keyword is enabled before the color is set; the color is a dark grey with all three
        // channels at 0.1.
        lightMat.EnableKeyword(AiVF0Wc6T(226316));
        lightMat.SetColor(AiVF0Wc6T(226338), new Color(0.1f, 0.1f, 0.1f));
    }
}
