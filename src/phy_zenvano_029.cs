/*
 * Runs one lab scene's step flow and its desktop/VR interface. Start fills the UI labels from
 * Lab3D.languagesDic, wires the restart buttons on both canvases, writes this scene's values into
 * the shared Lab3D fields, clears the table inputs after a short delay and enters step 1. Every
 * frame, Update switches the VR canvas and the listed images between GraphicRaycaster and
 * WorldCanvasRaycast according to CameraMain_S flags, and in VR places the table canvas in world
 * space. Each StartStepN shows a prompt through TiShiCtrl and records the step, and CheckStep
 * advances from step 3 to 6 only when the matching inputs are filled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class phy_zenvano_029 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start after ChangeLanguage, so it is null until the first Start has run; a
    /// reloaded scene replaces it with the new object.
    /// </summary>
    public static phy_zenvano_029 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    //当前进行的步骤
    public Step step;
    //是否显示电痕
    public bool doesShowDianHe;
    /// <summary>
    /// Child 0 of each show button must carry a Text, because ChangeLanguage and SetDianHe write
    /// its label through GetChild(0).
    /// </summary>
    public Button showButton;
    public Button vrShowButton;
    //电痕对象
    public Transform[] dianHe;

    /// <summary>
    /// Needs Canvas, GraphicRaycaster and WorldCanvasRaycast components, all of which Update reads
    /// while CameraMain_S.IsVR is true.
    /// </summary>
    public Transform canvasTB;

    //输入框的Text，第三步
    public Text[] check3;

    //输入框的Text，第四步
    public Text[] check4;

    //输入框的Text，第五步
    public Text[] check5;

    public RectTransform biaoGe;

    /// <summary>
    /// Its enabled state tells Update whether the images still need their raycasters switched. If
    /// it is not one of the images' own raycasters, the switching loops run again every frame.
    /// </summary>
    public GraphicRaycaster firstGraphic;

    /// <summary>
    /// Every entry needs both a GraphicRaycaster and a WorldCanvasRaycast on its GameObject; Update
    /// toggles the pair and, in VR, moves each entry to another layer.
    /// </summary>
    public List<Image> images;

    //语言切换相关
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    public Text biaoTitle;
    public Text biaoLeft1;
    public Text biaoLeft2;
    public Text biaoLeft3;
    public Text biaoLeft1Right1;
    public Text biaoLeft1Right2;
    public Text biaoLeft1Right3;
    public Text biaoTop11;
    public Text biaoTop12;
    public Text biaoTop21;
    public Text biaoTop22;
    public Text biaoTop31;
    public Text biaoTop32;

    //实验器材
    public Text UITopTx;
    public Text vrUITopTx;
    public TextMesh dianChaTx;
    public TextMesh qiDianJiTx;
    public TextMesh jinShuBanLeftTx;
    public TextMesh jinShuBanRightTx;
    public TextMesh jingDianJiTx;
    public TextMesh dianJieZhiTx;

    public RectTransform biao;

    /// <summary>
    /// Writes the desktop and VR copies of each label in pairs. The show buttons get the label
    /// SetDianHe uses for visible marks, whatever doesShowDianHe currently holds.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["mcpwKny#j~-~"];
        vrrestartText.text = Lab3D.languagesDic["mcpwKny#j~-~"];
        kaiGuanSliderText.text = Lab3D.languagesDic["kmiZ~z|}l#,ux*"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["kmiZ~z|}l#,ux*"];
        showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["l&w*La%x}eG~jk}"];
        vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["l&w*La%x}eG~jk}"];
        biaoTitle.text = Lab3D.languagesDic["pycDhlY#s}*,qpW$vnFs,x&+|~"];
        biaoLeft1.text = Lab3D.languagesDic["w~miSj#~x}"];
        biaoLeft2.text = Lab3D.languagesDic["FzklyH&q/sPhi,nLcb$(x(~"];
        biaoLeft3.text = Lab3D.languagesDic["FzklyH&q/x}ns%s}*"];
        biaoLeft1Right1.text = Lab3D.languagesDic["225dc01f6f51ea0164915c6e634e0a5c85a1e5162de4fc766f8cb31aef7d2048083a2b3d1f27ef1b13dcf1629348c5de"];
        biaoLeft1Right2.text = Lab3D.languagesDic["225dc01f6f51ea0164915c6e634e0a5c85a1e5162de4fc766f8cb31aef7d2048083a2b3d1f27ef1b13dcde"];
        biaoLeft1Right3.text = Lab3D.languagesDic["225dc01f6f51ea0164915c6e634e0a5c85a1e5162de4fc766f8cb31aef7d2048083a2b3d1f27ef1b13dcfe"];
        biaoTop11.text = Lab3D.languagesDic["FzklyH&r/sPhi,nLcb$(x(~"];
        biaoTop12.text = Lab3D.languagesDic["FzklyH&s-}~oi|%s}*"];
        biaoTop21.text = Lab3D.languagesDic["FzklyH&r/sPhi,nLcb$(x(~"];
        biaoTop22.text = Lab3D.languagesDic["FzklyH&s-}~oi|%s}*"];
        biaoTop31.text = Lab3D.languagesDic["FzklyH&r/sPhi,nLcb$(x(~"];
        biaoTop32.text = Lab3D.languagesDic["FzklyH&s-}~oi|%s}*"];
        UITopTx.text = Lab3D.languagesDic["FzklyH&t.}eskPne&lkd~"];
        vrUITopTx.text = Lab3D.languagesDic["FzklyH&t.}eskPne&lkd~"];
    }

    private void Start()
    {
        // Runs before the lookups below, so it must touch only inspector-assigned fields.
        ChangeLanguage();
        instance = this;
        // GameObject.Find returns only active objects and null otherwise, so both canvases must be
        // active here or .transform throws.
        canvas = GameObject.Find("KH~wOptM_o_f$DJ|h/%_NnDd").transform;
        vrcanvas = GameObject.Find("{ac?|wL_sTv_p#tP9lbho").transform;
        // Transform.Find searches beneath the given canvas only, so the same child name yields a
        // separate button on each canvas.
        againButton = canvas.Find("~rRY}xrGoj}x~qK9lbho").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("~rRY}xrGoj}x~qK9lbho").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Sets the camera start position and look-at point for this scene on the shared lab scene
        // object.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.79f, -1.27f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);
        Lab3D.currentSceneName = "phy_zenvano_029";
        Lab3D.currentSceneTitleName = "GMFTUQoDoio2025031404131";
        Lab3D.currentSceneNotesName = "GMFTUQoDoio20250314041332025031404131";
        Lab3D.titleNamePY = "GMFTUQoDvmeeBtHemed1404131";
        // Clearing runs 0.1 s later. With every input empty, CheckStep cannot advance until the
        // user types.
        StartCoroutine(ClearBiaoGe());
        // Marks start visible, matching the label ChangeLanguage has just put on the show buttons.
        doesShowDianHe = true;
        StartStep1();
        doesShowDianHe = true;
    }

    private void RestartScene()
    {
        // Loading the scene by name creates a fresh object, so step, doesShowDianHe and the inputs
        // all start over through Start.
        SceneManager.LoadScene("phy_zenvano_029");
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at zero the clearing waits until
    /// time runs again.
    /// </summary>
    private IEnumerator ClearBiaoGe()
    {
        yield return new WaitForSeconds(0.1f);
        for (int b = 0; b < check3.Length; b++)
        {
            check3[b].text = string.Empty;
        }
        for (int c = 0; c < check4.Length; c++)
        {
            check4[c].text = string.Empty;
        }
        for (int d = 0; d < check5.Length; d++)
        {
            check5[d].text = string.Empty;
        }
    }

    private void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            // Switches only while the images are still in desktop mode, so each change of
            // CameraMain_S.IsChange costs one pass, not one per frame.
            if (firstGraphic.enabled)
            {
                foreach (Image o in images)
                {
                    o.GetComponent<GraphicRaycaster>().enabled = false;
                    o.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (Image o2 in images)
                {
                    o2.GetComponent<GraphicRaycaster>().enabled = true;
                    o2.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }
        }

        // Runs every frame while in VR, so scale and position set elsewhere on canvasTB are
        // overwritten each frame.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            // worldCamera is assigned only when that object exists; otherwise the canvas keeps its
            // previous camera.
            if (GameObject.Find("__h^p&i#n&`/sOg+nm%d`}M#|Ojc&|ymrGoj}x~rs7DNEMcbAGgdWtVhFG_i7BwA_`") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("__h^p&i#n&`/sOg+nm%d`}M#|Ojc&|ymrGoj}x~rs7DNEMcbAGgdWtVhFG_i7BwA_`").GetComponent<Camera>();
            }
            // Maps canvas pixels to world units: a 1000-pixel-wide table becomes 3.5 units wide.
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            foreach (Image o3 in images)
            {
                // The layer name must exist in the project, since LayerMask.NameToLayer returns -1
                // for an unknown name.
                o3.gameObject.layer = LayerMask.NameToLayer("K>lF,jMmyedsnt(R|tx");
            }
            // Within VR, IsChange alone picks which of canvasTB's two raycasters is active.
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
    }

    /// <summary>
    /// Each call flips doesShowDianHe and applies it to every dianHe object and both button labels,
    /// so two calls return to the starting state.
    /// </summary>
    public void SetDianHe()
    {
        if (doesShowDianHe)
        {
            doesShowDianHe = false;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["20e4b8c25897f270953f2efdfb071244"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["20e4b8c25897f270953f2efdfb071244"];
            if (dianHe.Length != 0)
            {
                for (int i = 0; i < dianHe.Length; i++)
                {
                    dianHe[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            doesShowDianHe = true;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["l&w*La%x}eG~jk}"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["l&w*La%x}eG~jk}"];
            if (dianHe.Length != 0)
            {
                for (int i = 0; i < dianHe.Length; i++)
                {
                    dianHe[i].gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// value selects which step's inputs to test. Nothing happens unless step already equals that
    /// step, so repeated or early calls are ignored. It advances when entries 0 and 2 or entries 1
    /// and 3 are non-empty. For example, check3[0] and check3[2] filled enters step 4, but
    /// check3[0] and check3[1] alone do not. Each array needs four entries, or the second test
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void CheckStep(float value)
    {
        if (value == 3)
        {
            if (step == Step.step3)
            {
                if (check3[0].text != string.Empty && check3[2].text != string.Empty)
                {
                    StartStep4();
                }
                else if (check3[1].text != string.Empty && check3[3].text != string.Empty)
                {
                    StartStep4();
                }
            }
        }
        else if (value == 4)
        {
            if (step == Step.step4)
            {
                if (check4[0].text != string.Empty && check4[2].text != string.Empty)
                {
                    StartStep5();
                }
                else if (check4[1].text != string.Empty && check4[3].text != string.Empty)
                {
                    StartStep5();
                }
            }
        }
        else if (value == 5)
        {
            if (step == Step.step5)
            {
                if (check5[0].text != string.Empty && check5[2].text != string.Empty)
                {
                    StartStep6();
                }
                else if (check5[1].text != string.Empty && check5[3].text != string.Empty)
                {
                    StartStep6();
                }
            }
        }
    }

    /// <summary>
    /// Every StartStep method passes a title key and a content key to TiShiCtrl.BuZhouMess, then
    /// records the step that CheckStep later compares against.
    /// </summary>
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["02813fd98bb06e37ccad2d3e68e96039"], Lab3D.languagesDic["1c9ef10b3309aea13c4b92ae67a9e3ff"]);
        step = Step.step1;
    }

    /// <summary>
    /// Nothing in this class calls StartStep2 or StartStep3; CheckStep only enters steps 4, 5 and
    /// 6.
    /// </summary>
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["51af33ba737e1e20a4bf8cb5a608a817"], Lab3D.languagesDic["3b1eb3eaa7b60ddacb5a8f24d85b83da"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["f07776f97a0793288dd93ebaa7c3900f"], Lab3D.languagesDic["a4309561cabb4476fa8af5ba38601d54"]);
        step = Step.step3;
    }

    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["c6291bba0b0cea41e5fdddc7a1f3cb61"], Lab3D.languagesDic["51db7b0abb29926d348c4f0af301eabd"]);
        step = Step.step4;
    }

    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["cf0f41718dac09409c40aad23f369646"], Lab3D.languagesDic["b479f0614cd9d675e30e44fe7b85a3b8"]);
        step = Step.step5;
    }

    public void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["178f280b82f062658a57535088a1f799"], Lab3D.languagesDic["e1be91efef5c625b57fc6a84fdc1fa09"]);
        step = Step.step6;
    }

    /// <summary>
    /// Static, yet it relies on TiShiCtrl.instance rather than on this class's instance, so it
    /// works only once that controller exists.
    /// </summary>
    public static void TiShiJieDianChangShu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["f4c4045b2b11c00b066febb401b30ca7"], 10);
    }

    public static void TiShiChongXinChongDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["80b28fd4b0a0721f3e2573e04c30fe927d11f55d05a8db09e72ed77a1dc7cd06"], 4);
    }

    public static void TiShiDuanKaiLianJie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["714e5178187de4b9fbc177cf48c25402c96c2d7ade6859768be561f9aafdea51"], 3);
    }

    /// <summary>
    /// Unity calls this when the application quits; it does nothing here.
    /// </summary>
    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// CheckStep compares exact values, so adding or reordering members changes which inputs can
    /// advance which step.
    /// </summary>
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
        step6
    }
}
