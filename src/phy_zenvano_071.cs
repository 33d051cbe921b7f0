/*
 * Runs an interactive Unity scene: three pairs of swappable objects (xiguanIn/xiguanOut), a
 * movable object yanShiQi, and restart buttons on both a screen canvas and a VR canvas. Start sets
 * the localized texts, records yanShiQi's starting pose as its home, wires both buttons to reload
 * the scene, fills Lab3D's camera and scene settings, then shows the first step message. Each
 * frame, Update sets canvas raycasting and placement from the CameraMain_S flags and swaps an
 * In/Out pair when its object is on layer 8 while Lab3D.mouseState is 1. The image panels hide
 * once all three In objects are inactive. In IsChange mode a click on yanShiQi eases it back home;
 * leaving that mode puts it back at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_071 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start, so it is null until the first instance starts; a reloaded scene reassigns
    /// it.
    /// </summary>
    public static phy_zenvano_071 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;

    public Transform xiguanIn1;
    public Transform xiguanOut1;
    public Transform xiguanIn2;
    public Transform xiguanOut2;
    public Transform xiguanIn3;
    public Transform xiguanOut3;
    public Transform image;
    public Transform vrimage;
    public Transform yanShiQi;
    public bool isSelectLookMove = false;
    /// <summary>
    /// Used as the Lerp fraction per second: at 1 and 60 fps each frame covers about 1/60 of the
    /// remaining gap, so the approach slows down and needs the snap in Update.
    /// </summary>
    public float moveSpeed = 1;
    /// <summary>
    /// Overwritten in Start with yanShiQi's rotation, so any value set here is replaced then.
    /// </summary>
    public Quaternion targetRot = new Quaternion(0, 0, 0, 0);
    public Text restartText;
    public Text vrrestartText;
    public TextMesh boliTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["10299"];
        vrrestartText.text = Lab3D.languagesDic["10299"];
    }

    void Start()
    {
        ChangeLanguage();
        // Captured before anything moves yanShiQi; this pose is the home that Update returns it
        // to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRcanvas").transform;
        canvasTB = GameObject.Find("CanvasTB").transform;
        // Both buttons run the same reload, so either canvas restarts the scene.
        againButton = canvas.Find("Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.49f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.currentSceneName = "phy_zenvano_071";
        Lab3D.currentSceneTitleName = "WgvU8M";
        Lab3D.currentSceneNotesName = "2008_ 9_ 19 . 高中_ 高2_ 物理_ 人教版(新课标A版)_ 选修2-3_ 2.3离散型随机变量的均值、方差_ 示范课教学设计_ 人教A版_ xrxx1161242";
        Lab3D.titleNamePY = "2008_ 9_ 19 . 高中_ 高2_ 物理_ 人教版(新课标A版)_ 选修2-3_ 2.3离散型随机变量的均值、方差_ 示范课教学设计_ 人教A版_ xrxx1161242";
        // Runs after ChangeLanguage, and both read Lab3D.languagesDic.
        BuZhouYi();
    }

    void Update()
    {
        // Only assigned and read inside the return-movement branch.
        Vector3 posOffset;
        // Re-evaluated every frame, so the VR canvas raycaster follows the IsChange flag as it
        // changes.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // Reapplied every frame in VR: world-space mode, a fixed small scale and a fixed
            // position.
            canvasTB.GetComponent<UnityEngine.Canvas>().renderMode = RenderMode.WorldSpace;
            // If the eye camera isn't found, the canvas keeps whatever worldCamera it had before.
            if (GameObject.Find("BlueprintEyeR") != null)
            {
                canvasTB.GetComponent<UnityEngine.Canvas>().worldCamera = GameObject.Find("BlueprintEyeR").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f,0.0035f,1);
            canvasTB.position = new Vector3(0,0.781f,0.584f);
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

        if (Lab3D.mouseState == 1)
        {
            // Layer 8 is the click mark checked here; resetting the layer to 0 after the swap
            // makes each mark trigger only one swap.
            if (xiguanIn1.gameObject.layer == 8)
            {
                xiguanIn1.gameObject.SetActive(false);
                xiguanOut1.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanIn1.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            if (xiguanIn2.gameObject.layer == 8)
            {
                xiguanIn2.gameObject.SetActive(false);
                xiguanOut2.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanIn2.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            if (xiguanIn3.gameObject.layer == 8)
            {
                xiguanIn3.gameObject.SetActive(false);
                xiguanOut3.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanIn3.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            // Swapping back from Out to In also shows both image panels again.
            if (xiguanOut1.gameObject.layer == 8)
            {
                xiguanOut1.gameObject.SetActive(false);
                xiguanIn1.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanOut1.gameObject.layer = 0;
                ShowLine.UseObj = null;
                image.gameObject.SetActive(true);
                vrimage.gameObject.SetActive(true);
            }
            if (xiguanOut2.gameObject.layer == 8)
            {
                xiguanOut2.gameObject.SetActive(false);
                xiguanIn2.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanOut2.gameObject.layer = 0;
                ShowLine.UseObj = null;
                image.gameObject.SetActive(true);
                vrimage.gameObject.SetActive(true);
            }
            if (xiguanOut3.gameObject.layer == 8)
            {
                xiguanOut3.gameObject.SetActive(false);
                xiguanIn3.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanOut3.gameObject.layer = 0;
                ShowLine.UseObj = null;
                image.gameObject.SetActive(true);
                vrimage.gameObject.SetActive(true);
            }
            // Checked after the swaps above, so it sees this frame's result: the panels hide only
            // when all three In objects are inactive.
            if (xiguanIn3.gameObject.activeSelf == false)
            {
                if (xiguanIn2.gameObject.activeSelf == false)
                {
                    if (xiguanIn1.gameObject.activeSelf == false)
                    {
                        image.gameObject.SetActive(false);
                        vrimage.gameObject.SetActive(false);
                    }
                }
            }
        }

        // The tag records that the mode switch was already handled, so
        // UpdatePlayerAndPlayerControl runs once per transition, not every frame.
        if (CameraMain_S.IsChange)
        {
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "Tagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove)
            {
                // The return movement waits while mouseState is 1 and starts once it changes.
                if (Lab3D.mouseState != 1)
                {
                    yanShiQi.gameObject.layer = 0;
                    yanShiQi.position =
                        Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                    posOffset = yanShiQi.position - targetPos;
                    // Only position is tested; rotation is snapped to targetRot along with it even
                    // if it hasn't fully converged.
                    if (posOffset.magnitude < 0.001f)
                    {
                        yanShiQi.position = targetPos;
                        yanShiQi.rotation = targetRot;
                        isSelectLookMove = false;
                    }
                }
            }
            // A click on yanShiQi (layer 8 with mouseState 1) starts the return, which the block
            // above carries out on later frames.
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                }
            }
        }
        else
        {
            // On leaving IsChange mode, yanShiQi returns to its home pose at once, with no easing.
            if (yanShiQi.tag == "Tagged")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    public void BuZhouYi()
    {
        // Shows the first step message, made from two localized strings.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["10325"], Lab3D.languagesDic["10330"]);
    }

    void RestartScene()
    {
        // Reloads this scene by name, which resets every object in it to its saved state.
        SceneManager.LoadScene("phy_zenvano_071");
    }

    /// <summary>
    /// Empty; quitting needs no cleanup here.
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
