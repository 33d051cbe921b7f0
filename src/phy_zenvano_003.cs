/*
 * Sets up one lab scene. On Start it registers the scene name, title key and notes key with Lab3D,
 * publishes itself through the static instance, and wires the restart buttons on both the desktop
 * Canvas and the VRCanvas. It then fills every localized label and stores the camera's starting
 * view and the pose of yanShiQi. Most fields hold scene objects, materials and lists serialized
 * for the Unity Inspector, and Start touches only a few of them. Restarting reloads the scene by
 * name, so all state here comes back from the scene rather than being reset by hand.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public partial class phy_zenvano_003 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    GameObject label;
    /// <summary>
    /// Set from yanShiQi's position in Start, alongside targetRot, so together they keep the pose
    /// yanShiQi had when the scene began.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// Static, so it outlives a scene reload. It still refers to the destroyed object until the
    /// reloaded scene's Start assigns the new one.
    /// </summary>
    public static phy_zenvano_003 instance;

    /// <summary>
    /// Both buttons are found by the same child name, one under each canvas, and both call
    /// RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;


    /// <summary>
    /// Looked up by name with GameObject.Find, which only sees active objects. If no active object
    /// is named Canvas or VRCanvas, Start throws when it reads .transform.
    /// </summary>
    Transform canvas;
    Transform vrcanvas;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    public Transform canvasTB;
    public GameObject camera;

    public int celiang;

    public GameObject point;
    public List<GameObject> points;
    public GameObject dadianjishiqi;
    public GameObject paper;
    public GameObject lahuan;

    public GameObject horizontal;
    public GameObject vertical;
    public GameObject StopcarPosition;
    public GameObject car;
    public float carValue;

    public float fama;
    public List<GameObject> famaNums;
    public GameObject gouma;
    public GameObject cishiMovePosition;
    public float goumaValue;
    public float cishiValue;
    public List<GameObject> cishiNums;
    /// <summary>
    /// Start overwrites any Inspector value here with -0.0098.
    /// </summary>
    public float speed;
    public GameObject gangchi;
    public GameObject kaiguan;
    public GameObject kaiguan1;
    public GameObject kaiguan2;
    public GameObject vrkaiguan;

    public GameObject moveCar;

    public GameObject carMove;

    public GameObject carkaiguan;

    public Material lightMat;

    public GameObject detalX;

    public GameObject shou;

    public Transform famaPosition01;
    public Transform famaPosition02;
    public Transform famaPosition03;
    public Transform famaPosition04;
    public Transform famaPosition05;
    public Transform famaPosition06;
    public Transform famaCurrentPosition01;
    public Transform famaCurrentPosition02;
    public Transform famaCurrentPosition03;
    public Transform famaCurrentPosition04;
    public Transform famaCurrentPosition05;
    public Transform famaCurrentPosition06;

    public GameObject fama01;
    public GameObject fama02;
    public GameObject fama03;
    public GameObject fama04;
    public GameObject fama05;
    public GameObject fama06;
    int num01;
    int num02;
    int num03;
    int num04;
    int num05;
    int num06;

    public GameObject cishi01;
    public GameObject cishi02;
    public GameObject cishi03;
    public GameObject cishi04;
    public GameObject cishi05;
    public List<Transform> cishiPositions;
    public List<Transform> cishiCurrentPositions;

    int cnump01;
    int cnump02;
    int cnump03;
    int cnump04;
    int cnump05;
    int cnum01;
    int cnum02;
    int cnum03;
    int cnum04;
    int cnum05;

    bool cmove01;
    bool cmove02;
    bool cmove03;
    bool cmove04;
    bool cmove05;


    public List<GameObject> chosePoints;
    public List<int> putNums;

    bool isOpen;
    public bool isMove;
    public bool isCreatPoint;
    public bool isNext;
    public bool isdepend;

    public Material red;
    public Material green;
    public Material black;
    public Material duckRed;

    public List<float> timesTable;
    public List<float> distancesTable;

    public List<GameObject> celiangPoints;
    public List<int> celiangNums;
    public List<float> celiangDistances;
    public List<float> celiangTimes;
    public List<float> celiangSpeed;

    public int numDistance;

    public celiang celiangNum;
    public int celiangN;
    public bool isMiddle;

    public bool isMakePoint;
    public bool isDistance;
    public bool isRefresh;
    int numUpdate;
    public bool isShowDistance;
    int isSammer;
    int distanceNum;

    int cameraNum;
    int cameraNum1;

    int countNum;

    public GameObject dianhuohuajishiqi;

    public GameObject lixueguidao;

    public GameObject qudian;

    public GameObject lineAndGouma;

    public GameObject chaZuoAndLine;

    public GameObject weightText;

    float weight;

    /// <summary>
    /// Start picks this as an integer from 0 to 9, because the integer Random.Range excludes its
    /// upper bound.
    /// </summary>
    int a;
    public List<int> drawPointsCount;
    int firstCount;
    bool isShowTiShi;

    public int numClear;
    public GameObject image;

    public bool canclick;
    public bool isClearCurrent;
    public bool isNextClear;

    public List<int> numClears;

    public bool isNihe;
    public bool isCanClear;
    bool isMoving_carKaiGuan;

    public Transform gouMa20;
    public Transform gouMa20Follow;
    public GameObject gouma21;
    public GameObject gouma22;
    public GameObject gouma23;
    public GameObject gouma24;
    public GameObject gouma25;
    public GameObject text2g;

    public GameObject gouma20MoXin;

    public Transform blackLineCp;

    public Transform blackLineFollow;

    public Transform yanShiQi;

    public bool isSelectLookMove;

    /// <summary>
    /// Defaults to 0.1 unless the Inspector overrides it.
    /// </summary>
    public float moveSpeed = 0.1f;
    public Quaternion targetRot;

    /// <summary>
    /// The Header attribute only adds a caption above these Text fields in the Inspector and has no
    /// effect at runtime.
    /// </summary>
    [Header("VerticalMiddleContents")]
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text chongDaButtonText;
    public Text vrChongDaButtonText;
    public Text quDianButtonText;
    public Text vrquDianButtonText;
    public Text hideButtonText;
    public Text vrhideButtonText;
    public Text biao1TitalText;
    public Text biao2TitalText;
    public Text biao1RecordButtonText;
    public Text biao1DeleteButtonText;
    public Text biao1VTButtonText;
    public Text biao1Left1Text;
    public Text biao2Left1Text;
    public Text biao2Left2Text;
    public Text biao2VTButtonText;
    public Text tuTitalText;
    public Text tuNieHeButtonText;

    /// <summary>
    /// Writes a localized string into each of the 23 Text fields, looking each one up in
    /// Lab3D.languagesDic by a LocalizationKey215 key. Desktop and VR twins share a key, for
    /// example releaseButtonText and vrreleaseButtonText, and so do biao1Left1Text and
    /// biao2Left1Text, so each pair always shows the same words. Every field must be assigned, or
    /// the first null one throws and the fields after it stay unchanged.
    /// </summary>
    public void ChangeLanguage()
    {
        biao1VTButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_229030];
        biao1DeleteButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_229014];
        kaiGuanSliderText.text = Lab3D.languagesDic[LocalizationKey215.KEY_225984];
        biao2Left2Text.text = Lab3D.languagesDic[LocalizationKey215.KEY_229044];
        releaseButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228922];
        tuNieHeButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_229084];
        biao2Left1Text.text = Lab3D.languagesDic[LocalizationKey215.KEY_226122];
        hideButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228970];
        vrChongDaButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228938];
        vrreleaseButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228922];
        vrrestartText.text = Lab3D.languagesDic[LocalizationKey215.KEY_226022];
        biao1Left1Text.text = Lab3D.languagesDic[LocalizationKey215.KEY_226122];
        vrquDianButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228954];
        quDianButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228954];
        biao1TitalText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228986];
        biao1RecordButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_226054];
        chongDaButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228938];
        restartText.text = Lab3D.languagesDic[LocalizationKey215.KEY_226022];
        tuTitalText.text = Lab3D.languagesDic[LocalizationKey215.KEY_229072];
        biao2TitalText.text = Lab3D.languagesDic[LocalizationKey215.KEY_229000];
        biao2VTButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_229058];
        vrhideButtonText.text = Lab3D.languagesDic[LocalizationKey215.KEY_228970];
        vrkaiGuanSliderText.text = Lab3D.languagesDic[LocalizationKey215.KEY_225984];
    }


    void Start()
    {
        // Matches the name RestartScene loads.
        Lab3D.currentSceneName = "phy_zenvano_003";
        Lab3D.currentSceneTitleName = LocalizationKey215.KEY_229100;
        Lab3D.currentSceneNotesName = LocalizationKey215.KEY_229132;

        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;

        Lab3D.titleNamePY = LocalizationKey215.KEY_229218;

        // Each canvas must have a child at this path. Transform.Find returns null otherwise, and
        // GetComponent then throws before any listener is added.
        againButton = canvas.Find(LocalizationKey215.KEY_226134).GetComponent<Button>();
        vragainButton = vrcanvas.Find(LocalizationKey215.KEY_226134).GetComponent<Button>();

        // Both buttons get the same listener, so pressing either one reloads the scene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // With their BoxColliders off, these two objects take no part in collisions or physics
        // raycasts until something enables the colliders again.
        gangchi.GetComponent<BoxCollider>().enabled = false;
        paper.GetComponent<BoxCollider>().enabled = false;

        speed = -0.0098f;

        a = Random.Range(0, 10);

        // Runs after the button lookups. Any of the earlier lookups that fails throws first, and
        // the labels then keep their scene text.
        ChangeLanguage();

        canclick = true;

        // The camera starts 1 unit back along z and 0.15 above the look-at point, both at x 0.8.
        // It therefore looks along +z and slightly downward.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.8f, 0.5f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.8f, 0.35f, 0);

        // The yanShiQi pose is stored at start.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
    }


    void RestartScene()
    {
        // Loading in single mode unloads the current scene and destroys its objects, including
        // this one, then loads a fresh copy. Every field returns to its serialized value and Start
        // runs again. The scene must be listed in the build settings under this exact name.
        SceneManager.LoadScene("phy_zenvano_003");
    }
}
