/*
 * Runs a scene that compares two falling-object tubes under adjustable air pressure, with a
 * desktop canvas and a VR canvas holding matching controls. Start registers the scene with Lab3D,
 * finds both canvases, wires each pressure and speed slider pair and both restart buttons, sets
 * the camera, applies the language table and shows the first step hint. Slider handlers copy every
 * value onto both canvases' sliders and labels, so the two UIs stay in step whichever one is
 * dragged. Every frame Update decides, from CameraMain_S.IsChange and the start and inversion
 * buttons' state, whether the original tube models or the movable copies canMoveNDG1/2 are
 * visible. OnDestroy puts Unity's time settings back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class phy_zenvano_004 : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_004 instance;
    Button againButton;
    Button vragainButton;

    /// <summary>
    /// These public fields are overwritten in Start by lookups under the two canvases, so anything
    /// assigned in the Inspector is replaced.
    /// </summary>
    public Slider airCoeSlider1, airCoeSlider2, playSpeedSlider;
    public Slider vrairCoeSlider1, vrairCoeSlider2, vrplaySpeedSlider;

    /// <summary>
    /// Unlike the sliders, these labels are never looked up in code; they must be assigned in the
    /// Inspector or ChangeLanguage and the slider handlers throw NullReferenceException.
    /// </summary>
    public Text airCoeText1, airCoeText2, playSpeed;
    public Text vrairCoeText1, vrairCoeText2, vrplaySpeed;

    /// <summary>
    /// Found by GameObject name in Start; all slider and button paths are resolved relative to it.
    /// </summary>
    Transform canvas;
    Transform vrcanvas;

    public Transform camera, TiShi;

    //布洲
    public Transform buZhouTraVR;

    //VR
    Transform vrCamera;

    public Image logo;

    public Transform canMoveNDG1, canMoveNDG2;

    //WebGL
    public Transform webGlDesk;

    public Text startButtonText;//开始按钮文本
    public Text vrStartButtonText;//vr开始按钮文本
    public Text inversionText;//倒置按钮文本
    public Text vrInversionText;//倒置VR按钮文本
    public Text againButtonText;//再来一次按钮
    public Text vrAgainButtonText;//VR再来一次按钮
    public Text zhengKongText;//真空按钮
    public Text zhengKongText2;//真空按钮2
    public Text vrZhengKongText;//真空vr按钮
    public Text vrZhengKongText2;//真空vr按钮2

    public Text atmText;//大气压按钮
    public Text vrAtmText;//vr大气压按钮
    public Text atmText2;//大气压按钮2
    public Text vrAtmText2;//vr大气压按钮2
    public TextMesh glassText;//玻璃珠
    public TextMesh ironText;//铁块
    public TextMesh woodText;//小木块
    public TextMesh featherText;//羽毛 
    #region 语言
    /// <summary>
    /// 改变语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Desktop and VR labels receive the same string from one key, so both interfaces always
        // show the same language.
        vrStartButtonText.text = Lab3D.languagesDic["学生实验"];
        startButtonText.text = Lab3D.languagesDic["学生实验"];

        vrInversionText.text = Lab3D.languagesDic["z重锤线"];
        inversionText.text = Lab3D.languagesDic["z重锤线"];

        vrAgainButtonText.text = Lab3D.languagesDic["重新开始"];
        againButtonText.text = Lab3D.languagesDic["重新开始"];

        vrZhengKongText.text = Lab3D.languagesDic["真空环境"];
        zhengKongText.text = Lab3D.languagesDic["真空环境"];

        vrZhengKongText2.text = Lab3D.languagesDic["真空环境"];
        zhengKongText2.text = Lab3D.languagesDic["真空环境"];

        vrAtmText.text = Lab3D.languagesDic["大气压下"];
        atmText.text = Lab3D.languagesDic["大气压下"];

        vrAtmText2.text = Lab3D.languagesDic["大气压下"];
        atmText2.text = Lab3D.languagesDic["大气压下"];

        vrplaySpeed.text = Lab3D.languagesDic["播放速度"];
        playSpeed.text = Lab3D.languagesDic["播放速度"];

        glassText.text = Lab3D.languagesDic["玻璃"];
        // Each TextMesh font size is forced to 50 on every call, overriding the scene value.
        glassText.fontSize = 50;

        ironText.text = Lab3D.languagesDic["铁球"];
        ironText.fontSize = 50;

        featherText.text = Lab3D.languagesDic["羽毛"];
        featherText.fontSize = 50;
        
        woodText.text = Lab3D.languagesDic["木块"];
        woodText.fontSize = 50;
    }
    #endregion

    /// <summary>
    /// Order matters: the canvases must be found before the relative Find calls, and the handlers
    /// are attached before ChangeLanguage sets the texts.
    /// </summary>
    void Start()
    {
        // Set first so the static reference is in place before the remaining setup runs.
        instance = this;
        Lab3D.currentSceneName = "phy_zenvano_004";
        Lab3D.currentSceneTitleName = "SceneTitleName";
        Lab3D.currentSceneNotesName = "SceneNotesName";
        canvas = GameObject.Find("CanvasCtrl").transform;
        vrcanvas = GameObject.Find("CanvasVrCtrl").transform;

        // If the hierarchy path is renamed, Find returns null and GetComponent throws, stopping
        // the rest of Start.
        airCoeSlider1 = canvas.Find("HZheng/AirCoeCtrl1/Slider").GetComponent<Slider>();
        // Desktop and VR sliders share one handler, so dragging either moves both.
        airCoeSlider1.onValueChanged.AddListener(DontMove1);

        airCoeSlider2 = canvas.Find("HZheng/AirCoeCtrl2/Slider").GetComponent<Slider>();
        airCoeSlider2.onValueChanged.AddListener(DontMove2);


        playSpeedSlider = canvas.Find("TopRight/SpeedBar/Hand/Slider").GetComponent<Slider>();
        playSpeedSlider.onValueChanged.AddListener(DontMove);


        vrairCoeSlider1 = vrcanvas.Find("HZheng/AirCoeCtrl1/Slider").GetComponent<Slider>();
        vrairCoeSlider1.onValueChanged.AddListener(DontMove1);

        vrairCoeSlider2 = vrcanvas.Find("HZheng/AirCoeCtrl2/Slider").GetComponent<Slider>();
        vrairCoeSlider2.onValueChanged.AddListener(DontMove2);


        vrplaySpeedSlider = vrcanvas.Find("TopRight/SpeedBar/Hand/Slider").GetComponent<Slider>();
        vrplaySpeedSlider.onValueChanged.AddListener(DontMove);

        // Both restart buttons call the same reload.
        againButton = canvas.Find("TopRight/ColButton/Button1").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("TopRight/ColButton/Button1").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //相机初始位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.07f, 0.63f, -1.6f);
        // The camera position, look-at point and limits are assigned before iniTCamrea is handed
        // the main camera.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.07f, 0.35f, 0f);
        Lab3D.labScene.maxCameraPosition1 = new Vector3(3f, 2f, 4f);
        Lab3D.titleNamePY = "TitleNamePY";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        //多语言
        ChangeLanguage();
        // Runs after ChangeLanguage so the hint texts are read from the same language table.
        BuZhouYi();
    
    }
 
    #region 方法实现

    /// <summary>
    /// The label shows x * 2 * 101.325, twice the scale of the first slider: x = 0.5 reads 101.325
    /// and x = 1 reads 202.65.
    /// </summary>
    private void DontMove2(float x)
    {
        airCoeText2.text = string.Format("气压：{0}", x * 2 * 101.325f);
        vrairCoeText2.text = string.Format("气压：{0}", x * 2 * 101.325f);
        // Assigning the other slider fires its onValueChanged and re-enters this method once; on
        // the second pass both sliders already hold x, so Unity does not fire the event again and
        // the mirroring stops.
        airCoeSlider2.value = x;
        vrairCoeSlider2.value = x;
        // Every slider change raises this shared Lab3D flag; nothing in this class clears it.
        Lab3D.isMouseCtrlButton = true;
    }
    /// <summary>
    /// 调整气压的变化
    /// </summary>
    /// <param name="x"></param>
    private void DontMove1(float x)
    {
        // The label shows x * 101.325 formatted with default float output, so x = 1 reads 101.325
        // and x = 0.5 reads 50.6625.
        airCoeText1.text = string.Format("气压：{0}", x * 101.325f);
        vrairCoeText1.text = string.Format("气压：{0}", x * 101.325f);
        airCoeSlider1.value = x;
        vrairCoeSlider1.value = x;
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 调整实验的播放速度
    /// </summary>
    /// <param name="x"></param>
    private void DontMove(float x)
    {
        Lab3D.isMouseCtrlButton = true;
        // The concatenation produces the translated caption followed by a {0} placeholder; the
        // speed shown is 0.2 + 0.8x, so x = 0 shows 0.2, x = 0.5 shows 0.6 and x = 1 shows 1. Only
        // labels and slider values change here.
        vrplaySpeed.text = string.Format(Lab3D.languagesDic["播放速度"] + "：{"+0+"}", 0.2f + 0.8f * x);
        vrplaySpeedSlider.value = x;
        playSpeed.text = string.Format(Lab3D.languagesDic["播放速度"] + "：{" + 0 + "}", 0.2f + 0.8f * x);
        playSpeedSlider.value = x;
    }
    #endregion
    #region 动画实现

    /// <summary>
    /// Re-run every frame, so the original/copy swap follows any change in camera mode, button
    /// state or mouse state without further calls.
    /// </summary>
    void Update()
    {
        //关闭遮挡图片的射线检测
        if (GameObject.Find("RaycastImage") != null)
        {
            // Clearing raycastTarget stops this image from catching UI clicks; it is checked every
            // frame so it also covers an image that appears after Start.
            if (GameObject.Find("RaycastImage").GetComponent<Image>().raycastTarget)
            {
                GameObject.Find("RaycastImage").GetComponent<Image>().raycastTarget = false;
            }
        }

        // Three outcomes: in change-view mode while idle, the originals are hidden and the copies
        // shown; in change-view mode while started or inverted, or outside that mode, the copies
        // are hidden and the originals shown.
        if (CameraMain_S.IsChange)
        {
            if (StartStopButton.instance.isStart || InversionButton.instance.isInversion)
            {
                if (canMoveNDG1.gameObject.activeSelf)
                {
                    canMoveNDG1.gameObject.SetActive(false);
                    canMoveNDG2.gameObject.SetActive(false);
                }

                //显示原模型
                for (int i = 0; i < InversionButton.instance.n1.childCount; i++)
                {
                    // Child 4 is switched off entirely; child 5 needs a MeshRenderer on itself and
                    // on its first child or this throws; every other child only has its own
                    // renderer toggled, if it has one.
                    if (i == 4)
                    {
                        InversionButton.instance.n1.GetChild(i).gameObject.SetActive(true);
                    }
                    if (i == 5)
                    {
                        InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                        InversionButton.instance.n1.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                    }
                    if (InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>() != null)
                    {
                        InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                    }
                }
                // The feathers are not children of n1 or n2, so their renderers are toggled
                // separately.
                InversionButton.instance.feather1.GetComponent<MeshRenderer>().enabled = true;

                for (int i = 0; i < InversionButton.instance.n2.childCount; i++)
                {
                    if (i == 4)
                    {
                        InversionButton.instance.n2.GetChild(i).gameObject.SetActive(true);
                    }
                    if (i == 5)
                    {
                        InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                        InversionButton.instance.n2.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                    }
                    if (InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>() != null)
                    {
                        InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                    }
                }
                InversionButton.instance.feather2.GetComponent<MeshRenderer>().enabled = true;
            }
            else
            {
                // The poses are copied only while the copies are inactive and mouseState is 0, so
                // syncing happens once per switch, and later frames leave the copies' poses alone.
                if (Lab3D.mouseState == 0 && !canMoveNDG1.gameObject.activeSelf)
                {
                    //主轴
                    canMoveNDG1.position = InversionButton.instance.n1.position;
                    canMoveNDG1.rotation = InversionButton.instance.n1.rotation;

                    //羽毛
                    canMoveNDG1.GetChild(0).position = InversionButton.instance.feather1.position;
                    canMoveNDG1.GetChild(0).rotation = InversionButton.instance.feather1.rotation;

                    //铁球
                    canMoveNDG1.GetChild(1).position = IronCtrl.instance.transform.position;
                    canMoveNDG1.GetChild(1).rotation = IronCtrl.instance.transform.rotation;

                    canMoveNDG1.GetChild(2).position = GlassCtrl.instance.transform.position;
                    canMoveNDG1.GetChild(2).rotation = GlassCtrl.instance.transform.rotation;

                    canMoveNDG1.GetChild(3).position = WoodCtrl.instance.transform.position;
                    canMoveNDG1.GetChild(3).rotation = WoodCtrl.instance.transform.rotation;

                    //主轴
                    canMoveNDG2.position = InversionButton.instance.n2.position;
                    canMoveNDG2.rotation = InversionButton.instance.n2.rotation;

                    //羽毛
                    canMoveNDG2.GetChild(0).position = InversionButton.instance.feather2.position;
                    canMoveNDG2.GetChild(0).rotation = InversionButton.instance.feather2.rotation;

                    //铁球
                    canMoveNDG2.GetChild(1).position = IronCtrl2.instance.transform.position;
                    canMoveNDG2.GetChild(1).rotation = IronCtrl2.instance.transform.rotation;

                    canMoveNDG2.GetChild(2).position = GlassCtrl2.instance.transform.position;
                    canMoveNDG2.GetChild(2).rotation = GlassCtrl2.instance.transform.rotation;

                    canMoveNDG2.GetChild(3).position = WoodCtrl2.instance.transform.position;
                    canMoveNDG2.GetChild(3).rotation = WoodCtrl2.instance.transform.rotation;

                    // Activated only after every pose is copied, so the copies first appear
                    // already in place.
                    canMoveNDG1.gameObject.SetActive(true);
                    canMoveNDG2.gameObject.SetActive(true);
                    // Called only on the frame the copies are activated.
                    Lab3D.UpdatePlayerAndPlayerControl();
                }

                //隐藏原模型
                for (int i = 0; i < InversionButton.instance.n1.childCount; i++)
                {
                    if (i == 4)
                    {
                        InversionButton.instance.n1.GetChild(i).gameObject.SetActive(false);
                    }
                    if (i == 5)
                    {
                        InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                        InversionButton.instance.n1.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                    }
                    if (InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>() != null)
                    {
                        InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                    }
                }
                InversionButton.instance.feather1.GetComponent<MeshRenderer>().enabled = false;

                for (int i = 0; i < InversionButton.instance.n2.childCount; i++)
                {
                    if (i == 4)
                    {
                        InversionButton.instance.n2.GetChild(i).gameObject.SetActive(false);
                    }
                    if (i == 5)
                    {
                        InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                        InversionButton.instance.n2.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                    }
                    if (InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>() != null)
                    {
                        InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                    }
                }
                InversionButton.instance.feather2.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else
        {
            // Outside change-view mode the copies are hidden and the originals restored, using the
            // same per-child rules as above.
            if (canMoveNDG1.gameObject.activeSelf)
            {
                canMoveNDG1.gameObject.SetActive(false);
                canMoveNDG2.gameObject.SetActive(false);
            }

            //显示原模型
            for (int i = 0; i < InversionButton.instance.n1.childCount; i++)
            {
                if (i == 4)
                {
                    InversionButton.instance.n1.GetChild(i).gameObject.SetActive(true);
                }
                if (i == 5)
                {
                    InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                    InversionButton.instance.n1.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
                if (InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>() != null)
                {
                    InversionButton.instance.n1.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            InversionButton.instance.feather1.GetComponent<MeshRenderer>().enabled = true;

            for (int i = 0; i < InversionButton.instance.n2.childCount; i++)
            {
                if (i == 4)
                {
                    InversionButton.instance.n2.GetChild(i).gameObject.SetActive(true);
                }
                if (i == 5)
                {
                    InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                    InversionButton.instance.n2.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
                if (InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>() != null)
                {
                    InversionButton.instance.n2.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            InversionButton.instance.feather2.GetComponent<MeshRenderer>().enabled = true;
        }
    }
    #endregion

    #region 步骤提示语言实现
    /// <summary>
    /// 布洲语言
    /// </summary>
    private void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["小烧杯中为羽毛和木块,大烧杯中为羽毛和铁块"], Lab3D.languagesDic["上升"]);
    }

    #endregion
    #region 相应的方法实现
    /// <summary>
    /// Reloading the scene by name rebuilds all its objects and state, and OnDestroy runs on this
    /// object as the old scene unloads.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_004");
    }


    /// <summary>
    /// 切换视角方法的实现
    /// </summary>
    /// <returns></returns>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.3f);
    }
    #endregion
    #region 场景内卸载时要做的操作
    /// <summary>
    /// Restores a 0.02-second physics step and a time scale of 1 when this object is destroyed,
    /// including on the restart reload, so the next scene begins with those time settings.
    /// </summary>
    public void OnDestroy()
    {
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1f;
    }
    #endregion
}
