/*
 * Runs a Unity lab scene in which two parts spin while a left and a right light switch on and off,
 * depending on where two position sliders sit and on the smaller part's angle. The sliders and
 * restart button each have a desktop and a VR copy kept in step. Start wires the controls, sets
 * the spin speeds and shows the first guidance step. Update then, every frame, spins the parts,
 * picks which light shines and how brightly, tints two glass materials to match, places the left
 * and right parts and advances the timer while recording. The record and clear handlers share
 * recording state and curve data with the data-setting singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_zenvano_056 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts can reach this object only after Start has run.
    /// </summary>
    public static phy_zenvano_056 instance;
    Button againButton;
    Button vragainButton;
    /// <summary>
    /// Both of these overlays are shown while CameraMain_S.IsChange is true and hidden otherwise.
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform canvasTB;

    public Transform leftLight;
    public Transform rightLight;

    public Transform rotationDa;
    public Transform rotationXiao;

    public Transform panelBody;
    public Transform left;
    public Transform right;



    public Material redGlass;
    public Material greenGlass;
    public Slider leftMoveSlider;
    public Slider vrleftMoveSlider;
    public Slider rightMoveSlider;
    public Slider vrrightMoveSlider;
    public Text recordButtonText;

    public float rotationDaSpeed;
    public float rotationXiaoSpeed;
    public float lightSpeed;
    /// <summary>
    /// Seconds spent recording; Update adds to it only while the curve's iRecordState is 1, and
    /// ClearButtonOnClick sets it back to 0.
    /// </summary>
    public float startTime;

    public Text startButtonText;
    public Text vrstartButtonText;
    public Slider startSlider;
    public Slider vrstartSlider;
    public bool isStart;
    /// <summary>
    /// Current guidance step, 1 or 2. Update uses it so that the second step message is shown only
    /// once.
    /// </summary>
    public float buZhouNum;
    public Transform zMoveTra;
    /// <summary>
    /// Set when Lab3D.mouseState is 1 in change mode. While it stays true and the mouse is not
    /// pressed, Update eases zMoveTra back to the origin.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// Used as the Lerp factor per second, so a larger value returns zMoveTra faster.
    /// </summary>
    public float moveSpeed;

    public RectTransform tuXiang;
    public Text restart;
    public Text vrrestart;

    public Text zhuanDongSuLvText;
    public Text vrzhuanDongSuLvText;
    public Text manText;
    public Text vrmanText;
    public Text kuaiText;
    public Text vrkuaiText;
    public Text zuoCeDianShuaText;
    public Text vrzuoCeDianShuaText;
    public Text zuoCeNeiCeText;
    public Text vrzuoCeNeiCeText;
    public Text zuoCeWaiCeText;
    public Text vrzuoCeWaiCeText;
    public Text youCeDianShuaText;
    public Text vryouCeDianShuaText;
    public Text youCeNeiCeText;
    public Text vryouCeNeiCeText;
    public Text youCeWaiCeText;
    public Text vryouCeWaiCeText;
    public Text jiLuShuJuText;
    public Text shanChuQuXianText;
    public Text tuXiangTitleText;

    private void Awake()
    {
        
    }

    /// <summary>
    /// Fills the labels from Lab3D.languagesDic. The indexer throws KeyNotFoundException if a key
    /// is missing from the dictionary.
    /// </summary>
    public void ChangeLanguage()
    {
        kuaiText.text = Lab3D.languagesDic["quick_title"];
        jiLuShuJuText.text = Lab3D.languagesDic["record_data"];
        zhuanDongSuLvText.text = Lab3D.languagesDic["auto_speed_title"];
        vrzuoCeWaiCeText.text = Lab3D.languagesDic["AB_turn_title"];
        zuoCeNeiCeText.text = Lab3D.languagesDic["A_turn_title"];
        youCeNeiCeText.text = Lab3D.languagesDic["A_turn_title"];
        vrmanText.text = Lab3D.languagesDic["slow_title"];
        vryouCeDianShuaText.text = Lab3D.languagesDic["BA_turn_title"];
        vrzuoCeNeiCeText.text = Lab3D.languagesDic["A_turn_title"];
        restart.text = Lab3D.languagesDic["UI_restart"];
        vrrestart.text = Lab3D.languagesDic["UI_restart"];
        vrzhuanDongSuLvText.text = Lab3D.languagesDic["auto_speed_title"];
        manText.text = Lab3D.languagesDic["slow_title"];
        vrkuaiText.text = Lab3D.languagesDic["quick_title"];
        zuoCeDianShuaText.text = Lab3D.languagesDic["BA_turn_title"];
        vrzuoCeDianShuaText.text = Lab3D.languagesDic["BA_turn_title"];
        zuoCeWaiCeText.text = Lab3D.languagesDic["AB_turn_title"];
        youCeDianShuaText.text = Lab3D.languagesDic["BA_turn_title"];
        vryouCeNeiCeText.text = Lab3D.languagesDic["A_turn_title"];
        youCeWaiCeText.text = Lab3D.languagesDic["AB_turn_title"];
        vryouCeWaiCeText.text = Lab3D.languagesDic["AB_turn_title"];
        shanChuQuXianText.text = Lab3D.languagesDic["eraser_button_1"];
    }


    void Start() {
        // Runs before instance is assigned, so ChangeLanguage must not depend on instance.
        ChangeLanguage();

        instance = this;

        canvas = GameObject.Find("Canvas_Right").transform;
        vrcanvas = GameObject.Find("CanvasVR").transform;
        // Both restart buttons reload the scene. They are found by path under the named canvases,
        // so renaming either canvas or the buttonPanel/restart child makes Find return null.
        againButton = canvas.Find("buttonPanel/restart").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("buttonPanel/restart").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.67f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);

        Lab3D.currentSceneName = "phy_zenvano_056";
        Lab3D.currentSceneTitleName = "real_Title_name_178";
        Lab3D.currentSceneNotesName = "notes_Title_178";
        Lab3D.titleNamePY = "S2";

        // Each desktop slider and its VR twin copy values into each other. The copying stops after
        // one round because Unity's Slider raises onValueChanged only when the value actually
        // changes.
        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);

        leftMoveSlider.onValueChanged.AddListener(LeftMoveSliderChange);
        vrleftMoveSlider.onValueChanged.AddListener(VRLeftMoveSliderChange);
        rightMoveSlider.onValueChanged.AddListener(RightMoveSliderChange);
        vrrightMoveSlider.onValueChanged.AddListener(VRRightMoveSliderChange);

        // Fixed here and overwriting any Inspector values. With the start slider at 2, the large
        // part turns 300 degrees per second and the small part 900.
        rotationDaSpeed = 150;
        rotationXiaoSpeed = 450;
        lightSpeed = 1.2f;

        isStart = false;
        // A value of 1 counts as stopped, because Update spins the parts only when the value is
        // above 1.
        startSlider.value = 1;
        vrstartSlider.value = 1;

        // Shows step one and sets buZhouNum to 1, which Update later needs before it can move to
        // step two.
        BuZhouYi();
    }

    void VRStartSliderChange(float f)
    {
        startSlider.value = f;
    }

    void StartSliderChange(float f)
    {
        vrstartSlider.value = f;
    }


    void VRLeftMoveSliderChange(float f)
    {
        leftMoveSlider.value = f;
    }

    void LeftMoveSliderChange(float f)
    {
        vrleftMoveSlider.value = f;
    }

    void VRRightMoveSliderChange(float f)
    {
        rightMoveSlider.value = f;
    }

    void RightMoveSliderChange(float f)
    {
        vrrightMoveSlider.value = f;
    }

    void Update() {
        // In change mode the VR overlays appear and children 5 to 12 of tuVRNoClickTop's parent
        // are hidden; outside it the reverse holds. The parent therefore needs at least 13
        // children.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the tool canvas is placed in world space at a fixed spot and scale. Its input
        // comes from WorldCanvasRaycast in change mode and from the GraphicRaycaster otherwise.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("zMove") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("zMove").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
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

        // The spin rate scales with the slider value: at 1.5, the small part turns 675 degrees per
        // second.
        if (startSlider.value > 1)
        {
            rotationDa.Rotate(Vector3.up * rotationDaSpeed * Time.deltaTime * startSlider.value, Space.World);
            rotationXiao.Rotate(Vector3.up * rotationXiaoSpeed * Time.deltaTime * startSlider.value, Space.World);

            // Sliders at opposite ends alternate the lights. localEulerAngles.y lies in 0 to 360,
            // so below 180 is the first half turn, where the right light shines, and the second
            // half lights the left one.
            if ((leftMoveSlider.value == 0 && rightMoveSlider.value == 2) || (leftMoveSlider.value == 2 && rightMoveSlider.value == 0))
            {
                Vector3 euler = rotationXiao.localEulerAngles;
                if (euler.y < 180)
                {
                    leftLight.gameObject.SetActive(false);
                    rightLight.gameObject.SetActive(true);
                    Light l = rightLight.GetChild(0).GetComponent<Light>();
                    float lightIntensity = 8;
                    Vector3 eulerAngle = instance.rotationXiao.localEulerAngles;
                    // Brightness follows the small part's angle as |8·sin y|: 90 degrees gives 8,
                    // 30 gives 4 and 0 or 180 gives 0.
                    l.intensity = Mathf.Abs(lightIntensity * Mathf.Sin(eulerAngle.y * Mathf.Deg2Rad));
                }
                else
                {
                    leftLight.gameObject.SetActive(true);
                    rightLight.gameObject.SetActive(false);
                    Light l = leftLight.GetChild(0).GetComponent<Light>();
                    float lightIntensity = 8;
                    Vector3 eulerAngle = instance.rotationXiao.localEulerAngles;
                    l.intensity = Mathf.Abs(lightIntensity * Mathf.Sin(eulerAngle.y * Mathf.Deg2Rad));
                }
            }
            else if ((leftMoveSlider.value == 0 && rightMoveSlider.value == 1) || (leftMoveSlider.value == 1 && rightMoveSlider.value == 2))
            {
                Vector3 euler = rotationXiao.localEulerAngles;
                if (euler.y < 180)
                {
                    leftLight.gameObject.SetActive(false);
                    rightLight.gameObject.SetActive(true);
                    Light l = rightLight.GetChild(0).GetComponent<Light>();
                    float lightIntensity = 8;
                    Vector3 eulerAngle = instance.rotationXiao.localEulerAngles;
                    l.intensity = Mathf.Abs(lightIntensity * Mathf.Sin(eulerAngle.y * Mathf.Deg2Rad));
                }
                else
                {
                    leftLight.gameObject.SetActive(false);
                    rightLight.gameObject.SetActive(false);
                    rightLight.GetChild(0).GetComponent<Light>().intensity = 0;
                }
            }
            else if ((leftMoveSlider.value == 1 && rightMoveSlider.value == 0) || (leftMoveSlider.value == 2 && rightMoveSlider.value == 1))
            {
                Vector3 euler = rotationXiao.localEulerAngles;
                if (euler.y < 180)
                {
                    leftLight.gameObject.SetActive(true);
                    rightLight.gameObject.SetActive(false);
                    Light l = leftLight.GetChild(0).GetComponent<Light>();
                    float lightIntensity = 8;
                    Vector3 eulerAngle = instance.rotationXiao.localEulerAngles;
                    l.intensity = Mathf.Abs(lightIntensity * Mathf.Sin(eulerAngle.y * Mathf.Deg2Rad));
                }
                else
                {
                    leftLight.gameObject.SetActive(false);
                    rightLight.gameObject.SetActive(false);
                    leftLight.GetChild(0).GetComponent<Light>().intensity = 0;
                }
            }
            else if (leftMoveSlider.value == 1 && rightMoveSlider.value == 1)
            {
                rightLight.gameObject.SetActive(true);
                leftLight.gameObject.SetActive(false);
                Light l = rightLight.GetChild(0).GetComponent<Light>();
                float lightIntensity = 8;
                Vector3 eulerAngle = instance.rotationXiao.localEulerAngles;
                l.intensity = Mathf.Abs(lightIntensity * Mathf.Sin(eulerAngle.y * Mathf.Deg2Rad));
            }
            else if ((leftMoveSlider.value == 0 && rightMoveSlider.value == 0) || (leftMoveSlider.value == 2 && rightMoveSlider.value == 2))
            {
                rightLight.gameObject.SetActive(false);
                leftLight.gameObject.SetActive(false);
            }
        }
        else
        {
            leftLight.gameObject.SetActive(false);
            rightLight.gameObject.SetActive(false);
        }

        // The red glass is opaque red only while the left light is active and grey otherwise; the
        // green glass tracks the right light the same way. Alpha stays 0.2 in every case.
        if (leftLight.gameObject.activeSelf)
        {
            redGlass.color = new Color(1, 0, 0, 0.2f);
        }
        else
        {
            redGlass.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 0.2f);
        }

        if (rightLight.gameObject.activeSelf)
        {
            greenGlass.color = new Color(0, 1, 0, 0.2f);
        }
        else
        {
            greenGlass.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 0.2f);
        }

        // Slider positions 0, 1 and 2 put the part at heights -0.33, -0.4 and -0.46. Any other
        // value leaves its height unchanged.
        if (leftMoveSlider.value == 0)
        {
            left.localPosition = new Vector3(left.localPosition.x, -0.33f, left.localPosition.z);
        }
        else if (leftMoveSlider.value == 1)
        {
            left.localPosition = new Vector3(left.localPosition.x, -0.4f, left.localPosition.z);
        }
        else if (leftMoveSlider.value == 2)
        {
            left.localPosition = new Vector3(left.localPosition.x, -0.46f, left.localPosition.z);
        }

        if (rightMoveSlider.value == 0)
        {
            right.localPosition = new Vector3(right.localPosition.x, -0.33f, right.localPosition.z);
        }
        else if (rightMoveSlider.value == 1)
        {
            right.localPosition = new Vector3(right.localPosition.x, -0.4f, right.localPosition.z);
        }
        else if (rightMoveSlider.value == 2)
        {
            right.localPosition = new Vector3(right.localPosition.x, -0.46f, right.localPosition.z);
        }

        // iRecordState 1 means recording, set by RecordButtonOnClick.
        if (phy_zenvano_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }

        // The step changes once: BuZhouEr sets buZhouNum to 2, so this test fails on every later
        // frame.
        if (buZhouNum == 1)
        {
            if (startSlider.value > 1)
            {
                BuZhouEr();
            }
        }


        // The tag works as a flag, so the tag change, the player update and the collider switch
        // happen once per entry into change mode and once per exit.
        if (CameraMain_S.IsChange)
        {
            if (zMoveTra.tag == "Untagged")
            {
                zMoveTra.tag = "zMove";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] boxColliders = zMoveTra.GetComponents<BoxCollider>();
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    BoxCollider boxCollider = boxColliders[i];
                    boxCollider.enabled = true;
                }
            }

            if (Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }

            if (isSelectLookMove)
            {
                if (Lab3D.mouseState != 1)
                {
                    // Each frame moves moveSpeed·deltaTime of the remaining distance. With
                    // moveSpeed 5 at 60 frames per second, that is about 8 percent, so the return
                    // slows as it nears the origin.
                    zMoveTra.position = Vector3.Lerp(zMoveTra.position, Vector3.zero, moveSpeed * Time.deltaTime);
                    zMoveTra.localRotation = Quaternion.Lerp(zMoveTra.localRotation, Quaternion.identity, moveSpeed * Time.deltaTime);
                    Vector3 dir = zMoveTra.position - Vector3.zero;
                    // Lerp only approaches the target, so a threshold ends the return. Without it,
                    // the flag would stay set forever.
                    if (dir.magnitude < 0.0001f)
                    {
                        isSelectLookMove = false;
                    }
                }
            }
        }
        else
        {
            if (zMoveTra.tag == "zMove")
            {
                zMoveTra.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] boxColliders = zMoveTra.GetComponents<BoxCollider>();
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    BoxCollider boxCollider = boxColliders[i];
                    boxCollider.enabled = false;
                }
            }
        }


    }

    /// <summary>
    /// Recording is toggled by comparing the button label to the localized strings. A label
    /// matching neither leaves the state unchanged, so the label must start as the start_record_0
    /// text.
    /// </summary>
    public void RecordButtonOnClick()
    {
        if (recordButtonText.text == Lab3D.languagesDic["start_record_0"])
        {
            phy_zenvano_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic["stop_record_0"];
        }
        else if (recordButtonText.text == Lab3D.languagesDic["stop_record_0"])
        {
            phy_zenvano_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic["start_record_0"];
        }
    }

    /// <summary>
    /// Stops recording, resets the timer, rebuilds the curves from empty, refreshes the panel and
    /// resets the label, so the next click on the record button starts a new recording.
    /// </summary>
    public void ClearButtonOnClick()
    {
        phy_zenvano_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0;

        phy_zenvano_056_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_zenvano_056_DataSetting.instance.CreateCurves();
        recordButtonText.text = Lab3D.languagesDic["start_record_0"];
        phy_zenvano_056_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        SetZZero();
    }

    void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_056");

    }

    /// <summary>
    /// Checks only the z of the last child of panelBody's first child. If it is not 0, it zeroes z
    /// on every child of panelBody and on the children of its first two children. panelBody needs
    /// at least two children, and the first needs at least one.
    /// </summary>
    public void SetZZero()
    {
        Vector3 size = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;

        if (size.z != 0)
        {

            for (int i = 0; i < panelBody.childCount; i++)
            {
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

    /// <summary>
    /// Sends two localized lines to the guidance display and marks step one, which arms the
    /// step-two check in Update.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yidong_zhizuo_1_zenvano"], Lab3D.languagesDic["yidong_zhizuo_2_zenvano"]);
        buZhouNum = 1;
    }

    /// <summary>
    /// Sets buZhouNum to 2, so Update never calls this method again in the same scene load.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yidong_zhizuo_4_zenvano"], Lab3D.languagesDic["yidong_zhizuo_3_zenvano"]);
        buZhouNum = 2;
    }




    public void OnApplicationQuit()
    {
        
    }
}
