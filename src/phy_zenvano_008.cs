/*
 * Sets up the reflection-law scene and lets the user switch its light on and off. Start sets the
 * restart labels for the current language, registers the instance and wires the desktop and VR
 * restart buttons to reload the scene. It also sets the first camera view and the scene names,
 * then shows the first step message. Each frame, Update toggles the light when a click lands on
 * the object named lightButton. The click is read from a mouse raycast, or from ShowLine.NormalTr
 * and Lab3D.mouseState when CameraMain_S.IsChange is set. A toggle flips islightOn, shows or hides
 * lightFather to match, and changes the button's y scale.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_zenvano_008 : MonoBehaviour
{
    public static phy_zenvano_008 instance;//静态实际上就是指定其后面的东西是属于类变量.这个东西可以不用new的，直接可以用。
    private Button againButton, vragainButton;
    private Transform canvas, vrcanvas;
    public Text showAngel;
    public Transform mirrorLeft;
    public Transform lightFather;
    public Transform lightButton;
    public bool islightOn = true;
    private Ray ray;
    private RaycastHit hit;
    public Camera cameraMain;
    public Text restartText;
    public Text vrrestartText;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["ChangeData"];
        vrrestartText.text = Lab3D.languagesDic["ChangeData"];
        Lab3D.ChangePanelControlButton(vrrestartText);
    }

    private void Start()
    {
        ChangeLanguage();
        ShowLine.UseObj = null;
        // Set before anything reads phy_zenvano_008.instance. The last scene loaded overwrites it.
        instance = this;
        // GameObject.Find returns null for missing or inactive objects, so both UI roots and their
        // Panel/RestartButton children must be present and active or the following lines throw.
        canvas = GameObject.Find("3DUI").transform;
        vrcanvas = GameObject.Find("VRUI/VR3DUI").transform;
        againButton = canvas.Find("Panel/RestartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Panel/RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.64f, -1.2f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0);
        Lab3D.currentSceneName = "phy_zenvano_008";
        //当前场景的标题名称。
        Lab3D.currentSceneTitleName = "实验准备";
        Lab3D.currentSceneNotesName = "实验注意_008";
        Lab3D.titleNamePY = "高27 反射定律(2)";
        // islightOn is forced to true on every load but lightFather's active state is not set
        // here, so the two agree only if lightFather starts active in the scene.
        islightOn = true;
        BuZhouYi();
    }

    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_008");
    }

    private void Update()
    {
        if (!CameraMain_S.IsChange)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only the nearest collider under the cursor is tested, so any object in front of the
            // button blocks the click.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "lightButton")
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        islightOn = !islightOn;
                        lightFather.gameObject.SetActive(islightOn);
                        // The y scale is 0.02 while the light is on and 0.03 while it is off, so
                        // the button is drawn flatter when lit.
                        if (islightOn)
                        {
                            lightButton.localScale = new Vector3(0.04f, 0.02f, 0.04f);
                        }
                        else
                        {
                            lightButton.localScale = new Vector3(0.04f, 0.03f, 0.04f);
                        }
                    }
                }
            }
        }
        else
        {
            if (ShowLine.NormalTr != null && ShowLine.NormalTr.name == "lightButton")
            {
                if (Lab3D.mouseState == 1)
                {
                    islightOn = !islightOn;
                    lightFather.gameObject.SetActive(islightOn);
                    if (islightOn)
                    {
                        lightButton.localScale = new Vector3(0.04f, 0.02f, 0.04f);
                    }
                    else
                    {
                        lightButton.localScale = new Vector3(0.04f, 0.03f, 0.04f);
                    }
                    // Resetting mouseState consumes the press, so the light toggles once per click
                    // instead of every frame while mouseState stays 1.
                    Lab3D.mouseState = 0;
                }
            }
        }
    }


    /// <summary>
    /// This runs from Start, so TiShiCtrl.instance must already be assigned by then.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ZHUANGZHI"], Lab3D.languagesDic["SHIYONG"]);
    }
    public void OnApplicationQuit()
    {

    }
}
