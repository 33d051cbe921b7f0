/*
 * Runs one lab scene. Start hooks both restart buttons to reload the scene, puts camera and title
 * data on Lab3D, and shows the first step message. Each frame, Update reads CameraMain_S.IsChange
 * and the tag on shuiHu's second child, shows or refreshes the arrows once per switch, and while a
 * selection move is armed it eases shuiHu toward targetPos and an upright rotation. The arrows and
 * images hide while shuiHu is on layer 8 with Lab3D.mouseState at 1, and they show again once the
 * move settles.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_106 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    private const string RestartTextKey = "<restart-text-key>";
    private const string CanvasName = "<canvas-name>";
    private const string VRCanvasName = "<vr-canvas-name>";
    private const string AgainButtonPath = "<again-button-path>";
    private const string SceneTitleName = "<scene-title-name>";
    private const string SceneNotesName = "<scene-notes-name>";
    private const string SceneTitlePY = "<scene-title-py>";
    private const string StepTitleKey = "<step-title-key>";
    private const string StepMessageKey = "<step-message-key>";
    private const string ShuiHuTagDefault = "<shuihu-tag-default>";
    private const string ShuiHuTagChanged = "<shuihu-tag-changed>";

    /// <summary>
    /// Set in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_106 instance;
    Button againButton, vragainButton;
    Transform canvas, vrcanvas;
    public Transform xiguanImage;
    public Button bigButton;
    public bool isBigButtonOn;
    public Transform shuiHu;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Transform arrowLeft;
    public Transform arrowRight;
    public Transform arrowForward;
    public Transform arrowBack;
    public Transform image;
    public Transform imageVR;
    public Text restartText;
    public Text vrrestartText;

    void Start()
    {
        // This runs first, so restartText and vrrestartText must be assigned in the Inspector and
        // RestartTextKey must exist in Lab3D.languagesDic, or Start throws before the buttons are
        // wired.
        ChangeLanguage();
        instance = this;
        // GameObject.Find returns null for missing or inactive objects, so both canvases must be
        // active when Start runs.
        canvas = GameObject.Find(CanvasName).transform;
        vrcanvas = GameObject.Find(VRCanvasName).transform;
        againButton = canvas.Find(AgainButtonPath).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(AgainButtonPath).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        bigButton.onClick.AddListener(BigButtonOnClick);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.71f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.47f, 0);
        Lab3D.currentSceneName = "phy_zenvano_106";
        Lab3D.currentSceneTitleName = SceneTitleName;
        Lab3D.currentSceneNotesName = SceneNotesName;
        Lab3D.titleNamePY = SceneTitlePY;
        isBigButtonOn = true;
        // Requires TiShiCtrl.instance to be set before this Start runs.
        BuZhouYi();
    }

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[RestartTextKey];
        vrrestartText.text = Lab3D.languagesDic[RestartTextKey];
    }

    public void BigButtonOnClick()
    {
    }

    void RestartScene()
    {
        // Reloading by name rebuilds the scene objects, which resets the tags, arrows and
        // isSelectLookMove.
        SceneManager.LoadScene("phy_zenvano_106");
    }

    void Update()
    {
        // The tag records which branch ran last, so the show-and-refresh work runs once per change
        // of IsChange rather than every frame.
        if (!CameraMain_S.IsChange)
        {
            if (shuiHu.GetChild(1).tag == ShuiHuTagDefault)
            {
                shuiHu.GetChild(1).tag = ShuiHuTagChanged;
                arrowLeft.gameObject.SetActive(true);
                arrowRight.gameObject.SetActive(true);
                arrowForward.gameObject.SetActive(true);
                arrowBack.gameObject.SetActive(true);
                image.gameObject.SetActive(true);
                imageVR.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            return;
        }

        if (shuiHu.GetChild(1).tag == ShuiHuTagChanged)
        {
            shuiHu.GetChild(1).tag = ShuiHuTagDefault;
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // This is skipped while mouseState is 1, so a move armed below starts on a later frame.
        // Lerp with t = moveSpeed * deltaTime closes a fixed share of the gap each frame:
        // moveSpeed 5 at 0.02 s gives t = 0.1, or 10% of what remains. A t of 1 or more snaps in
        // one frame, and a moveSpeed of 0 never arrives.
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            gameObject.layer = 0;
            shuiHu.position = Vector3.Lerp(shuiHu.position, targetPos, moveSpeed * Time.deltaTime);
            shuiHu.rotation = Quaternion.Lerp(shuiHu.rotation, Quaternion.identity, moveSpeed * Time.deltaTime);
            Vector3 offset = shuiHu.position - targetPos;
            // Only the position is tested against the 0.0001 threshold, not the rotation.
            if (offset.magnitude < 0.0001f)
            {
                isSelectLookMove = false;
                arrowLeft.gameObject.SetActive(true);
                arrowRight.gameObject.SetActive(true);
                arrowForward.gameObject.SetActive(true);
                arrowBack.gameObject.SetActive(true);
                image.gameObject.SetActive(true);
                imageVR.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }

        // While mouseState stays 1 this re-arms the move every frame and keeps the arrows hidden.
        if (shuiHu.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
            arrowLeft.gameObject.SetActive(false);
            arrowRight.gameObject.SetActive(false);
            arrowForward.gameObject.SetActive(false);
            arrowBack.gameObject.SetActive(false);
            image.gameObject.SetActive(false);
            imageVR.gameObject.SetActive(false);
        }
    }

    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[StepTitleKey], Lab3D.languagesDic[StepMessageKey]);
    }

    public void OnApplicationQuit() {}
}
