/*
 * Sets up the experiment scene and tracks its step prompts and whether the charge markers are
 * shown. Start wires both restart buttons to a scene reload, sets the initial camera and title
 * strings on Lab3D, enters step 1 and makes every marker in dianHe visible. The StartStep methods
 * push a prompt pair to TiShiCtrl and record the current step; the rod script reads that step
 * through the static instance to move from step 1 to step 2. SetDianHe flips one flag that drives
 * both button labels and the markers' visibility together, and Update switches the VR canvas
 * raycaster each frame.
 */
using Newtonsoft.Json;
using System.Runtime.ConstrainedExecution;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 类描述:实验场景的初始化、步骤提示与电荷显示的控制
/// </summary>

public class phy_zenvano_024 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so other scripts can use it only after this Start has run; reloading the
    /// scene replaces it with the new object.
    /// </summary>
    public static phy_zenvano_024 instance;
    /// <summary>
    /// 重新进行按钮
    /// </summary>
    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom, tuVRNoClickTop, biaoVRNoClickButtom, biaoVRNoClickTop;
    Transform canvas, vrcanvas, cameraMain;
    /// <summary>
    /// 步骤
    /// </summary>
    public enum Step
    {
        step1,
        step2,
        step3
    }
    /// <summary>
    /// Current experiment step, written only by the StartStep methods.
    /// </summary>
    public Step step;

    /// <summary>
    /// True while the markers are shown; the button labels read EC614 in that state and EC610 when
    /// hidden.
    /// </summary>
    public bool doesShowDianHe;
    /// <summary>
    /// 显示电荷按钮
    /// </summary>
    public Button showButton, vrShowButton;
    public Transform[] dianHe;

    public Transform canvasTB;
    /// <summary>
    /// 重新进行按钮的文字
    /// </summary>
    public Text restartText, vrrestartText;

    public TextMesh siChouTx, yanDianQiTx;
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        //重新进行按钮
        vrrestartText.text = Lab3D.languagesDic["EF009"];
        // Only the VR show button is refreshed here; the other button's label is set in Start and
        // SetDianHe.
        Lab3D.ChangePanelControlButton(vrShowButton.transform.GetChild(0).GetComponent<Text>());
        restartText.text = Lab3D.languagesDic["EF009"];
    }
    // Use this for initialization
    void Start()
    {
        ChangeLanguage();
        // ChangeLanguage runs before this and uses only fields assigned in the Inspector, so it
        // does not depend on instance.
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("ScreenCanvas").transform;
        againButton = canvas.Find("TuiChuU/BtnZx").GetComponent<Button>();
        // Both canvases' restart buttons call the same handler, so either view restarts the scene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("TuiChuU/BtnZx").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);


        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.62f, -1.164f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);

        Lab3D.currentSceneName = "phy_zenvano_024";
        Lab3D.currentSceneTitleName = Lab3D.languagesDic["EC380"];
        Lab3D.currentSceneNotesName = Lab3D.languagesDic["EC388"];
        Lab3D.titleNamePY = Lab3D.languagesDic["EC404"];

        // Step 1 starts first, then the flag, labels and markers are set to the shown state so all
        // three agree from the start.
        StartStep1();
        doesShowDianHe = true;
        showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["EC614"];
        vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["EC614"];
        if (dianHe.Length > 0)
        {
            for (int i = 0; i < dianHe.Length; i++)
            {
                dianHe[i].gameObject.SetActive(true);
            }
        }
    }

    void RestartScene()
    {
        // Reloads by name, so every object is rebuilt and Start runs again, resetting the step to
        // step1 and showing the markers.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_024");
    }

    void Update()
    {

        {
            // The world canvas raycaster is on only while CameraMain_S.IsChange is true and is
            // turned off again as soon as it becomes false.
            if (CameraMain_S.IsChange)
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            else
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

        }

    }
    public void OnApplicationQuit()
    {
    }
    public void SetDianHe()
    {
        // Toggle: starting from the shown state, the first call hides every marker and sets both
        // labels to EC610; the next call shows them again with EC614.
        if (doesShowDianHe)
        {
            doesShowDianHe = false;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["EC610"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["EC610"];
            for (int i = 0; i < dianHe.Length; i++)
            {
                dianHe[i].gameObject.SetActive(false);
            }
        }
        else
        {
            doesShowDianHe = true;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["EC614"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["EC614"];
            for (int i = 0; i < dianHe.Length; i++)
            {
                dianHe[i].gameObject.SetActive(true);
            }
        }
    }
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["EC532"], Lab3D.languagesDic["EC534"]);
        step = Step.step1;

    }
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["EC536"], Lab3D.languagesDic["EC538"]);
        step = Step.step2;
    }
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["EC540"], Lab3D.languagesDic["EC542"]);
        step = Step.step3;
    }
}
