/*
 * Plays a sound source whose audio pitch follows the Doppler ratio between a listener camera and
 * the source, in a scene that has both a desktop UI and a VR UI. Start fills in texts, finds the
 * canvases and camera, links two start sliders that mirror each other, and shows the first step
 * prompt. Update picks the listener camera, switches UI parts between desktop and VR using the
 * CameraMain_S flags, and snaps the idle source back to its rest pose. FixedUpdate measures both
 * velocities along the camera-to-source line, sets the pitch, and moves the prompt to step two
 * once the source is dragged. Buttons toggle a rotating carrier for the source and start, stop or
 * clear a curve recorder held by the phy_zenvano_086_DataSetting singleton.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_086 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 cameraV;
    /// <summary>
    /// Rest pose of the source, taken in Start; it is restored when the source is idle and when it
    /// leaves the rotating carrier.
    /// </summary>
    Vector3 fengMingQiResetPos;
    /// <summary>
    /// Listener and source positions from the previous physics step, used to get velocities by
    /// finite difference.
    /// </summary>
    Vector3 oldCameraPos;
    Vector3 oldSourcePos;
    Vector3 sourceV;
    public static phy_zenvano_086 instance;
    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;

    /// <summary>
    /// Wave speed in the pitch formula; Start sets it to 340.
    /// </summary>
    public float v;
    /// <summary>
    /// Listener velocity component toward the source, measured in FixedUpdate.
    /// </summary>
    public float v0 = 0;
    /// <summary>
    /// Source velocity component away from the listener, measured in FixedUpdate.
    /// </summary>
    public float vs=0;
    /// <summary>
    /// Pitch ratio written to the AudioSource each physics step; 0 while the sliders are off.
    /// </summary>
    public float f=0;
    /// <summary>
    /// Scales measured velocities before they enter the pitch formula, so small scene motions give
    /// audible shifts.
    /// </summary>
    public float moveSpeed;
    public float rotationSpeed;//自动旋转速度
    public Slider startSlider;
    public Slider vrstartSlider;
    public Transform fengMingQi;
    public Transform rotation;
    public Transform circleFengMingQiTra;
    public Transform fengMingQiText;
    public Transform panelBody;
    public Text recordButtonText;
    public Button circleButton;
    public Button vrcircleButton;
    public AudioSource audio;
    /// <summary>
    /// Time since recording began; it grows only while the recorder state is 1, and the clear
    /// button zeroes it.
    /// </summary>
    public float startTime=0;
    public float fmin=0;
    public float fixedf = 0;
    public int buZhouNum = 0;//第一步还是第二步
    public bool isCircle;//是否是转动中
    public RectTransform tuXiang;

    public Text restartText;
    public Text vrrestartText;
    public Text circleBtnTx;
    public Text vrcircleBtnTx;
    public Text switchBtnTx;
    public Text vrswitchBtnTx;
    public Text tuTitleTx;
    public Text tuClearBtnTx;
    public TextMesh fengMinQiTx;

    private void Awake()
    {
    }
    public void ChangeLanguage()
    {
        switchBtnTx.text = Lab3D.languagesDic["S_1694601470089"];
        restartText.text = Lab3D.languagesDic["chongzhimoshi"];
        circleBtnTx.text = Lab3D.languagesDic["S_1694385889827"];

        vrrestartText.text = Lab3D.languagesDic["chongzhimoshi"];
        vrcircleBtnTx.text = Lab3D.languagesDic["S_1694385889827"];
        vrswitchBtnTx.text = Lab3D.languagesDic["S_1694601470089"];
        recordButtonText.text = Lab3D.languagesDic["kaishijilu"];
        tuTitleTx.text = Lab3D.languagesDic["S_1697531568108"];
        tuClearBtnTx.text = Lab3D.languagesDic["S_1673404526104"];
        fengMinQiTx.text = Lab3D.languagesDic["S_1697866809211"];
    }
    // Start is called before the first frame update
    void Start()
    {
        // Texts are set before the fields below are looked up; the record button's label must hold
        // the start text, because OnClickRecordButton reads its state from that label.
        ChangeLanguage();
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        canvasTB = GameObject.Find("CanvasTB").transform;
        againButton = canvas.Find("Button_admin_03(Right)/NextButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_admin_03(Right)/NextButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.7f, -1.4f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);
        Lab3D.currentSceneName = "phy_zenvano_086";
        Lab3D.currentSceneTitleName = "S_1694658336571";
        Lab3D.currentSceneNotesName = "S_1696581501179";
        Lab3D.titleNamePY = "ziyousuotuoyuandongji";//自由缩拓远动机

        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        v = 340;
        v0 = 0;
        vs = 0;
        f = 0;
        cameraMain = GameObject.Find("CameraAll/CameraMain").transform;
        // Seeding the previous positions with the current ones makes the first FixedUpdate measure
        // zero velocity instead of a jump from the origin.
        oldCameraPos = cameraMain.position;
        oldSourcePos = fengMingQi.position;
        fengMingQiResetPos = fengMingQi.position;
        // The scene starts at step one; FixedUpdate advances it to step two.
        BuZhouYi();
        rotationSpeed = 5;
        isCircle = false;
    }
    void VRStartSliderChange(float f)
    {
        // Setting the other slider's value fires that slider's own handler, which writes back a
        // value equal to this one, so the echo stops after one round.
        if (vrstartSlider.value != 0)
        {
            startSlider.value = 1;
            audio.Play();
        }
        else
        {
            startSlider.value = 0;
            audio.Stop();
        }
    }

    void StartSliderChange(float f)
    {
        if (startSlider.value != 0)
        {
            audio.Play();
            vrstartSlider.value = 1;
        }
        else
        {
            audio.Stop();
            vrstartSlider.value = 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (!CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            // Children 5 through 12 of the shared parent, eight in all, are shown on desktop and
            // hidden in VR.
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            // On desktop the listener is found again each frame; in VR it is the VR head, so the
            // pitch follows whichever view is active.
            cameraMain = GameObject.Find("CameraAll/CameraMain").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }

        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CameraAll/VR™HEAD") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraAll/VR™HEAD").GetComponent< Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);

            if (CameraMain_S.IsChange)
            {
                //之前为canvasTB / TestCanvas，但现在的版本Prefab/Tishikuang_Prefab2，已经不存在TestCanvas，所以先直接用canvasTB
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        // A physics step of about 1/90 s; OnDestroy puts the step back to 0.02 s.
        Time.fixedDeltaTime = 0.01111111f;//fixedDeltaTime 改为与头面相同的值

        // While nothing is held and the carrier is off, the source is pinned to its rest pose each
        // frame, so it only moves while being dragged or carried.
        if (Lab3D.mouseState==0 && isCircle==false)
        {
            fengMingQi.position = fengMingQiResetPos;
            fengMingQi.rotation = Quaternion.identity;
        }

        if (phy_zenvano_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }
    }

    private void FixedUpdate()
    {
        // The carrier turns only while the source is attached to it, by a fixed angle per physics
        // step: 5 degrees every 1/90 s is 450 degrees per second.
        if (isCircle && fengMingQi.parent == circleFengMingQiTra)
        {
            rotation.Rotate(Vector3.up, rotationSpeed, Space.Self);
        }

        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so these are velocities over
        // one physics step.
        Vector3 rot = fengMingQi.position- cameraMain.position;
        cameraV = (cameraMain.position - oldCameraPos)/Time.deltaTime*moveSpeed;
        oldCameraPos = cameraMain.position;
        // rot points from listener to source, so v0 is positive when the listener approaches and
        // vs is positive when the source moves away.
        v0 = Vector3.Dot(cameraV, rot.normalized);
        sourceV = (fengMingQi.position - oldSourcePos) / Time.deltaTime * moveSpeed;
        oldSourcePos = fengMingQi.position;
        vs = Vector3.Dot(sourceV, rot.normalized);

        // Pitch is nonzero only when both sliders read exactly 1. Example: v=340, listener still,
        // source receding at 20 gives 340/360, about 0.944; source approaching at 20 gives
        // 340/320, about 1.06.
        if (startSlider.value == 1 && vrstartSlider.value == 1)
        {
            if (CameraMain_S.IsChange)
            {
                // In VR the pitch is the same Doppler ratio as on desktop, with the VR head as
                // the listener.
                float ratio = (v + v0) / (v + vs);
                f = ratio;
            }
            else
            {
                f = (v + v0) / (v + vs);
            }
        }
        else
        {
            f = 0;
        }
        audio.pitch = f;

        // Step two begins the first time the sound is on and the held source is away from its rest
        // pose; buZhouNum becomes 2, so this runs once.
        if (buZhouNum == 1 && startSlider.value == 1)
        {
            if (Lab3D.mouseState == 1 && fengMingQi.position != fengMingQiResetPos)
            {
                BuZhouEr();
            }
        }
    }

    public void LateUpdate()
    {
    }
   
    //原圆环按钮
    public void OnClickYuanHuanButton()
    {
        // ColorBlock is a struct, so these are copies that must be assigned back at the end to
        // take effect.
        ColorBlock colors = circleButton.colors;
        ColorBlock colors_vr = vrcircleButton.colors;
        

        isCircle = !isCircle;
       
        if (isCircle == true)
        {
            colors.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            colors.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);

            colors_vr.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            colors_vr.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);

            rotation.gameObject.SetActive(true);
            fengMingQiText.gameObject.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            // The source snaps to the carrier's anchor, so from now on its motion comes from the
            // carrier's rotation.
            fengMingQi.parent = circleFengMingQiTra;
            fengMingQi.localPosition = Vector3.zero;
            fengMingQi.localRotation = Quaternion.identity;
        }
        else if (isCircle == false)
        {
            colors.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            colors.highlightedColor = new Color(0.4f, 0.4f, 0.4f);

            colors_vr.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            colors_vr.highlightedColor = new Color(0.4f, 0.4f, 0.4f);

            rotation.gameObject.SetActive(false);
            fengMingQiText.gameObject.SetActive(true);
            // Detaching and restoring the rest pose returns the source to being draggable; the
            // audio is restarted or stopped to match the slider.
            fengMingQi.parent = null;
            fengMingQi.position = fengMingQiResetPos;
            fengMingQi.rotation = Quaternion.identity;
            if (startSlider.value == 1)
            {
                audio.Play();
            }
            else
            {
                audio.Stop();
            }
        }
        circleButton.colors = colors;
        vrcircleButton.colors = colors_vr;
    }

    public void OnClickRecordButton()
    {
        // The button's label serves as its state: the start text means idle, and the other text
        // means recording (state 1); a second click stops recording (state 2).
        if (recordButtonText.text == Lab3D.languagesDic["kaishijilu"])
        {
            phy_zenvano_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic["timakaishijilu"];
        }
        else if(recordButtonText.text == Lab3D.languagesDic["timakaishijilu"])
        {
            phy_zenvano_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic["kaishijilu"];
        }
    }
    public void ClearButtonOnClick()
    {
        // Recording stops first, then the curves are emptied and rebuilt, so no sample is added to
        // curves that are being cleared.
        phy_zenvano_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;//清除数据的时候，停止记录
        startTime = 0;

        recordButtonText.text = Lab3D.languagesDic["kaishijilu"];

        phy_zenvano_086_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_zenvano_086_DataSetting.instance.CreateCurves();
        phy_zenvano_086_DataSetting.instance.panelSetting.OnButtonRefreshClick();

        SetZZero();
    }
    public void SetZZero()
    {
        // Only the last child of the first group is checked for a nonzero z; if that child is
        // already flat, nothing is changed. panelBody must have at least two children, and the
        // first must have at least one.
        Vector3 lastPos = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (lastPos.z != 0)
        {
            for (int i = 0; i < panelBody.childCount; i++)
            {
                // Only z is set to 0, keeping x and y, for panelBody's children and for the
                // children of its first two groups.
                panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
            {
                panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
            {
                panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
            }
        }
    }
    public void BuZhouYi()
    {
        // Shows the step-one prompt and marks step one, which FixedUpdate waits on before
        // switching to step two.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["shibiecheng1_1"], Lab3D.languagesDic["shibiecheng1_2"]);
        buZhouNum = 1;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["shibiecheng2_1"], Lab3D.languagesDic["shibiecheng2_2"]);
        buZhouNum = 2;
    }

    private void RestartScene()
    {
        // Reloading the scene by name rebuilds every object, which resets sliders, recorder and
        // step.
        SceneManager.LoadScene("phy_zenvano_086");
    }
    
    public void OnDestroy()
    {
        // Puts back Unity's default physics step, which Update had changed, so later scenes run at
        // the usual rate.
        Time.fixedDeltaTime = 0.02f;
    }

   
    public void OnApplicationQuit()
    {
    }
}
