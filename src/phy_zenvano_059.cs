/*
 * Drives an interactive generator experiment: a main switch lever, a power button, and two
 * draggable clips that pick gear settings, with gears, a lamp and a digit display responding to
 * them. Paired desktop and VR sliders copy each other through their change listeners, so both
 * interfaces show the same start state and gear values. Each frame, Update reads the shared
 * Lab3D.mouseState and treats layer 8 as "held" to move the lever and clips. Released clips snap
 * to fixed slots that set the gear sliders. From those slider values and isDianYuanOn, Update then
 * derives gear angles, readouts, lamp brightness and which digit objects are shown. Start must run
 * first because it caches the canvases and the emissive material used everywhere else.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_zenvano_059 : MonoBehaviour
{
    /// <summary>
    /// Static handle to this component, assigned in Start. It is null before Start runs and is
    /// overwritten by each new instance, for example after the scene reloads.
    /// </summary>
    public static phy_zenvano_059 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Transform kaiguan;   //总开关
    public Transform anNiu; //小按钮
    public Transform dianYuanLight; //电源指示灯

    public Transform vSmallRotation;//小齿轮
    public Transform vBigRotation;  //大齿轮

    public Transform bigCp002;  //齿轮2
    public Transform smallCp002;//齿轮1

    public Transform dengPao;

    public Transform jiaZiLeft;  //左绝缘子
    public Transform jiaZiRight; //右绝缘子
    public TCControler jiaZiLeftTc;  //左绝缘子
    public TCControler jiaZiRightTc; //右绝缘子
    public Transform leftCp005; //左1接口
    public Transform leftCp004; //左2接口
    public Transform leftCp003; //左3接口

    public Transform rightCp004;    //右1接口 
    public Transform rightCp003;//右2接口

    /// <summary>
    /// Handle for the lever. While it is held, the lever aims at its first child; otherwise the
    /// handle is re-seated kaiguanOffset along the lever's forward axis.
    /// </summary>
    public Transform dir;

    public Transform rightTwo;
    public Transform rightZero;
    public Transform leftNumberOne;
    public Transform leftNumberTwo;
    public Transform leftOne;
    public Transform leftTwo;
    public Transform leftFour;
    public Transform leftSix;
    public Transform leftEight;

    public Light light;
    //滑块引用
    public Slider startSlider;
    public Slider vrstartSlider;
    public Slider smallSlider;      //齿轮1
    public Slider vrsmallSlider;    //齿轮1
    public Slider bigSlider;        //齿轮2
    public Slider vrbigSlider;      //齿轮2
    public Text smallSliderText;    //齿轮1
    public Text vrsmallSliderText;  //齿轮1
    public Text bigSliderText;      //齿轮2
    public Text vrbigSliderText;    //齿轮2

    public TextMesh bigText;
    public TextMesh smallText;
    /// <summary>
    /// Material of the power indicator's parent renderer, fetched in Start. Its _Emission color is
    /// switched between green and black to show the power state.
    /// </summary>
    Material lightMat;
    /// <summary>
    /// Scales the per-frame Lerp of the gear angles. Start sets it to 5, so each frame closes about
    /// 5 * deltaTime of the remaining gap, roughly 8% at 60 fps.
    /// </summary>
    public float lerpSpeed;
    /// <summary>
    /// Power state: Start sets it true and DianYuanButtonOnClick toggles it. Gears turn, the lamp
    /// lights and the digits show values only while this and the start switch are both on.
    /// </summary>
    public bool isDianYuanOn;
    /// <summary>
    /// Distance from the lever pivot, along its forward axis, at which the handle dir is kept.
    /// Start sets it to 0.08.
    /// </summary>
    public float kaiguanOffset;
    public Text restartText;
    public Text vrrestartText;

    public TextMesh yuanTx;
    public TextMesh fuTx;

    /// <summary>
    /// Fills both restart button captions from the shared language dictionary using the same key.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["chongxinkaishi"];
        vrrestartText.text = Lab3D.languagesDic["chongxinkaishi"];
    }
    /// <summary>
    /// Caches UI references and the indicator material, sets camera and title data on Lab3D, and
    /// wires the six slider listeners. It then starts with power on and a green emission before
    /// showing the first step tip. The restart buttons are found by name under Canvas and VRCanvas;
    /// if a name does not match, Find returns null and the following GetComponent call fails.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        // instance is assigned after ChangeLanguage, so nothing that ChangeLanguage calls may use
        // phy_zenvano_059.instance during Start.
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Button_Shiyanchongxinkaishi").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_Shiyanchongxinkaishi").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.933f, -1.48f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);
        Lab3D.currentSceneName = "phy_zenvano_059";
        Lab3D.currentSceneTitleName = "实验名称：发电机";
        Lab3D.currentSceneNotesName = "实验操作步骤1：";
        Lab3D.titleNamePY = "【波尔贴士】";
        // Renderer.material returns a per-renderer material instance, so the emission changes made
        // here do not alter the shared asset.
        lightMat = dianYuanLight.parent.GetComponent<MeshRenderer>().material;
        // The listeners are attached before any slider is written in this script. Every later
        // assignment, including those in Update, therefore also updates the mirrored slider and
        // the captions.
        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        smallSlider.onValueChanged.AddListener(SmallSliderChange);
        vrsmallSlider.onValueChanged.AddListener(VRSmallSliderChange);
        bigSlider.onValueChanged.AddListener(BigSliderChange);
        vrbigSlider.onValueChanged.AddListener(VRBigSliderChange);
        isDianYuanOn = true;
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_Emission", new Color(0f, 0.6f, 0f));
        lerpSpeed = 5f;
        kaiguanOffset = 0.08f;
        BuZhouYi();
    }
    /// <summary>
    /// Turns any nonzero VR value into 1 on the desktop slider, and zero into 0. Unity's Slider
    /// raises onValueChanged only when the value actually changes, so the echo back through
    /// StartSliderChange stops after one round.
    /// </summary>
    private void VRStartSliderChange(float f)
    {
        if (0 != vrstartSlider.value)
        {
            startSlider.value = 1;
        }
        else
        {
            startSlider.value = 0;
        }
    }

    /// <summary>
    /// Mirrors VRStartSliderChange in the other direction; for example, a desktop value of 0.4
    /// becomes 1 on the VR slider.
    /// </summary>
    private void StartSliderChange(float f)
    {
        if (0 != startSlider.value)
        {
            vrstartSlider.value = 1;
        }
        else
        {
            vrstartSlider.value = 0;
        }
    }
    //齿轮1的改变
    private void VRSmallSliderChange(float f)
    {
        smallSlider.value = f;
        smallSliderText.text = string.Format(Lab3D.languagesDic["dierlunzhuansu"], 100 * smallSlider.value);
        vrsmallSliderText.text = string.Format(Lab3D.languagesDic["dierlunzhuansu"], 100 * smallSlider.value);
    }
    //齿轮1的改变
    private void SmallSliderChange(float f)
    {
        vrsmallSlider.value = f;
        smallSliderText.text = string.Format(Lab3D.languagesDic["dierlunzhuansu"], 100 * smallSlider.value);
        vrsmallSliderText.text = string.Format(Lab3D.languagesDic["dierlunzhuansu"], 100 * smallSlider.value);
    }
    //齿轮2的改变
    private void VRBigSliderChange(float f)
    {
        bigSlider.value = f;
        bigSliderText.text = string.Format(Lab3D.languagesDic["diyilunzhuansu"], 200 * bigSlider.value);
        vrbigSliderText.text =string.Format(Lab3D.languagesDic["diyilunzhuansu"], 200 * bigSlider.value);
    }
    //齿轮2的改变
    private void BigSliderChange(float f)
    {
        vrbigSlider.value = f;
        bigSliderText.text = string.Format(Lab3D.languagesDic["diyilunzhuansu"], 200 * bigSlider.value);
        vrbigSliderText.text = string.Format(Lab3D.languagesDic["diyilunzhuansu"], 200 * bigSlider.value);
    }
    /// <summary>
    /// Runs the whole experiment each frame. Input handling (lever, button, clip snapping) comes
    /// first and updates the sliders before the gear, lamp and digit blocks read them. The
    /// held-clip block runs last so that it overrides the display for that frame.
    /// </summary>
    void Update()
    {
        // The world-space VR canvas receives raycasts only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // localEulerAngles.x reads back in the range 0 to 360, so upright is near 0 or just below
        // 360. With the switch on, any tilt is snapped back to exactly 0.
        if (startSlider.value == 1)
        {
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles =
                      new Vector3(0,
                                  kaiguan.localEulerAngles.y,
                                  kaiguan.localEulerAngles.z);
            }
        }
        else
        {
            if (startSlider.value == 0)
            {
                // With the switch off, a lever angle below 330 (including small angles like 3) is
                // parked at 300. A lever between 330 and 360 that has been let go (mouseState 0)
                // snaps to 0 and turns the switch on.
                if (kaiguan.localEulerAngles.x < 330)
                {
                    kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                }
                else
                {
                    if (Lab3D.mouseState == 0)
                    {
                        kaiguan.localEulerAngles =
                              new Vector3(0,
                                          kaiguan.localEulerAngles.y,
                                          kaiguan.localEulerAngles.z);
                        startSlider.value = 1;
                    }
                }
            }
        }

        //有手握住开关才旋转
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            if (kaiguan.localEulerAngles.x > 350 || kaiguan.localEulerAngles.x < 5)
            {
                startSlider.value = 1;
            }
            else
            {
                startSlider.value = 0;
            }
        }
        else
        {
            // When the handle is not held, its layer is cleared and it is re-seated in front of
            // the lever facing the pivot. The next grab therefore starts from the lever's current
            // pose.
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }

        // A press on the button toggles power once. Resetting mouseState to 0 keeps the same press
        // from toggling again on the next frame.
        if (anNiu.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            DianYuanButtonOnClick();
            Lab3D.mouseState = 0;
        }

        // The small gear eases toward 37.1 and is set to exactly 37.1 once it reaches 37. The big
        // gear's target is small.z / 5 * big / small * 2. With the small gear at 37.1, big 3 and
        // small 1 give 44.52; big 1 and small 2 give 7.42.
        if (startSlider.value > 0 && isDianYuanOn)
        {
            if (vSmallRotation.localEulerAngles.z < 37)
            {
                vSmallRotation.localEulerAngles =
               Vector3.Lerp(vSmallRotation.localEulerAngles,
                   new Vector3(vSmallRotation.localEulerAngles.x,
                               vSmallRotation.localEulerAngles.y,
                               37.1f),
                               lerpSpeed * Time.deltaTime);
            }
            else
            {
                vSmallRotation.localEulerAngles = new Vector3(vSmallRotation.localEulerAngles.x,
                                                              vSmallRotation.localEulerAngles.y,
                                                              37.1f);
            }
            //齿轮2外圈做转动
            vBigRotation.localEulerAngles =
                 Vector3.Lerp(vBigRotation.localEulerAngles,
                     new Vector3(vBigRotation.localEulerAngles.x,
                                 vBigRotation.localEulerAngles.y,
                                 vSmallRotation.localEulerAngles.z / 5 * bigSlider.value / smallSlider.value * 2),
                                 lerpSpeed * Time.deltaTime);
        }
        else
        {
            // With power or the switch off, both gears ease back toward 0 at the same rate.
            vSmallRotation.localEulerAngles =
                        Vector3.Lerp(vSmallRotation.localEulerAngles,
                            new Vector3(vSmallRotation.localEulerAngles.x,
                                        vSmallRotation.localEulerAngles.y,
                                        0),
                                        lerpSpeed * Time.deltaTime);
            vBigRotation.localEulerAngles =
                Vector3.Lerp(vBigRotation.localEulerAngles,
                    new Vector3(vBigRotation.localEulerAngles.x,
                                vBigRotation.localEulerAngles.y,
                                0),
                                lerpSpeed * Time.deltaTime);
        }

        // The big readout shows z / 37.1 * 10, so 44.52 reads 12. The small readout shows z / 37.1
        // * 2, so 37.1 reads 2. At 10 or more, the big text moves to x 0.052; otherwise it sits at
        // 0.04.
        bigText.text = string.Format(Lab3D.languagesDic["diyilunzhuansu"], (vBigRotation.localEulerAngles.z / 37.1f * 10));
        if (((vBigRotation.localEulerAngles.z) / 37.1f * 10) >= 10)
        {
            bigText.transform.localPosition = new Vector3(0.052f, bigText.transform.localPosition.y, bigText.transform.localPosition.z);
        }
        else
        {
            bigText.transform.localPosition = new Vector3(0.04f, bigText.transform.localPosition.y, bigText.transform.localPosition.z);
        }
        smallText.text = string.Format(Lab3D.languagesDic["dierlunzhuansu"], (vSmallRotation.localEulerAngles.z / 37.1f * 2));

        // On release, the clips leave the held layer and their TCControler is placed by x
        // position. Left: below -0.155 goes to -0.178 (big 1); strictly between -0.155 and -0.115
        // goes to -0.135 (big 2); anything else, including exactly -0.155, goes to -0.093 (big 3).
        // Right: below 0.075 goes to 0.045 (small 1); otherwise to 0.101 (small 2).
        if (Lab3D.mouseState == 0)
        {
            jiaZiLeft.gameObject.layer = 0;
            jiaZiRight.gameObject.layer = 0;
            if (jiaZiLeft.localPosition.x < -0.155f)
            {
                jiaZiLeftTc.localPosition = new Vector3(-0.178f, 0.193f, jiaZiLeft.localPosition.z);
                bigSlider.value = 1;
            }
            else
            {
                if (jiaZiLeft.localPosition.x > -0.155f && jiaZiLeft.localPosition.x < -0.115f)
                {
                    jiaZiLeftTc.localPosition = new Vector3(-0.135f, 0.193f, jiaZiLeft.localPosition.z);
                    bigSlider.value = 2;
                }
                else
                {
                    jiaZiLeftTc.localPosition = new Vector3(-0.093f, 0.193f, jiaZiLeft.localPosition.z);
                    bigSlider.value = 3;
                }
            }

            if (jiaZiRight.localPosition.x < 0.075f)
            {
                jiaZiRightTc.localPosition = new Vector3(0.045f, 0.193f, jiaZiRight.localPosition.z);
                smallSlider.value = 1;
            }
            else
            {
                jiaZiRightTc.localPosition = new Vector3(0.101f, 0.193f, jiaZiRight.localPosition.z);
                smallSlider.value = 2;
            }

            // This enables the lamp whenever power is on, even if the switch is off. In that case
            // the lamp block below disables it again within the same frame.
            if (isDianYuanOn)
            {
                dengPao.gameObject.SetActive(true);
            }
        }

        // The connectors follow the clips. leftCp005 takes the clip's world position, leftCp004
        // copies its local x, and leftCp003 sits 0.01 lower in x. The position check skips the
        // work once they already coincide.
        if (jiaZiLeft.position != leftCp005.position)
        {
            leftCp005.position = jiaZiLeft.position;
            leftCp004.localPosition = new Vector3(leftCp005.localPosition.x, leftCp004.localPosition.y, leftCp004.localPosition.z);
            leftCp003.localPosition = new Vector3(leftCp004.localPosition.x - 0.01f, leftCp003.localPosition.y, leftCp003.localPosition.z);
        }
        if (jiaZiRight.position != rightCp004.position)
        {
            rightCp004.position = jiaZiRight.position;
            // rightCp003 is kept 0.011 beyond rightCp004 in local x.
            rightCp003.localPosition = new Vector3(rightCp004.localPosition.x + 0.011f,
                rightCp003.localPosition.y,
                rightCp003.localPosition.z);
        }

        // Lamp brightness and green follow the ratio big / small. Big 3 with small 1 gives
        // intensity 4.5 and green 210/255; big 1 with small 2 gives 2.0 and 160/255. Red and blue
        // keep their current values.
        if (startSlider.value == 1 && isDianYuanOn)
        {
            dengPao.gameObject.SetActive(true);
            light.intensity = 1.5f + bigSlider.value / smallSlider.value;
            light.color = new Color(light.color.r, (150 + bigSlider.value / smallSlider.value * 20) / 255, light.color.b);
        }
        else
        {
            dengPao.gameObject.SetActive(false);
        }

        // With both power and switch on, rightTwo replaces rightZero. Each small/big pair enables
        // one left set: 1/1 leftFour, 1/2 leftEight, 1/3 leftOne with leftTwo, 2/1 leftTwo, 2/2
        // leftFour, 2/3 leftSix. leftNumberTwo is shown in every pair except 1/3. Any other pair
        // matches no branch and leaves the left objects unchanged.
        if (isDianYuanOn && startSlider.value == 1)
        {
            rightTwo.gameObject.SetActive(true);
            rightZero.gameObject.SetActive(false);
            if (smallSlider.value == 1)
            {
                if (bigSlider.value == 1)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(true);
                    leftOne.gameObject.SetActive(false);
                    leftTwo.gameObject.SetActive(false);
                    leftFour.gameObject.SetActive(true);
                    leftSix.gameObject.SetActive(false);
                    leftEight.gameObject.SetActive(false);
                }
                else
                {
                    if (bigSlider.value == 2)
                    {
                        leftNumberOne.gameObject.SetActive(false);
                        leftNumberTwo.gameObject.SetActive(true);
                        leftOne.gameObject.SetActive(false);
                        leftTwo.gameObject.SetActive(false);
                        leftFour.gameObject.SetActive(false);
                        leftSix.gameObject.SetActive(false);
                        leftEight.gameObject.SetActive(true);
                    }
                    else
                    {
                        if (bigSlider.value == 3)
                        {
                            leftNumberOne.gameObject.SetActive(false);
                            leftNumberTwo.gameObject.SetActive(false);
                            leftOne.gameObject.SetActive(true);
                            leftTwo.gameObject.SetActive(true);
                            leftFour.gameObject.SetActive(false);
                            leftSix.gameObject.SetActive(false);
                            leftEight.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (smallSlider.value == 2)
                {
                    if (bigSlider.value == 1)
                    {
                        leftNumberOne.gameObject.SetActive(false);
                        leftNumberTwo.gameObject.SetActive(true);
                        leftOne.gameObject.SetActive(false);
                        leftTwo.gameObject.SetActive(true);
                        leftFour.gameObject.SetActive(false);
                        leftSix.gameObject.SetActive(false);
                        leftEight.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (bigSlider.value == 2)
                        {
                            leftNumberOne.gameObject.SetActive(false);
                            leftNumberTwo.gameObject.SetActive(true);
                            leftOne.gameObject.SetActive(false);
                            leftTwo.gameObject.SetActive(false);
                            leftFour.gameObject.SetActive(true);
                            leftSix.gameObject.SetActive(false);
                            leftEight.gameObject.SetActive(false);
                        }
                        else
                        {
                            if (bigSlider.value == 3)
                            {
                                leftNumberOne.gameObject.SetActive(false);
                                leftNumberTwo.gameObject.SetActive(true);
                                leftOne.gameObject.SetActive(false);
                                leftTwo.gameObject.SetActive(false);
                                leftFour.gameObject.SetActive(false);
                                leftSix.gameObject.SetActive(true);
                                leftEight.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Off pattern: rightZero plus both leftNumber objects, with every other left digit
            // hidden.
            rightZero.gameObject.SetActive(true);
            rightTwo.gameObject.SetActive(false);
            leftNumberOne.gameObject.SetActive(true);
            leftNumberTwo.gameObject.SetActive(true);
            leftOne.gameObject.SetActive(false);
            leftTwo.gameObject.SetActive(false);
            leftFour.gameObject.SetActive(false);
            leftSix.gameObject.SetActive(false);
            leftEight.gameObject.SetActive(false);
        }

        // A held clip resets the display to the off pattern, hides the lamp and lifts the clip to
        // world height 0.24. Because this runs after the display and lamp blocks, it wins for the
        // frame.
        if (Lab3D.mouseState == 1)
        {
            if (jiaZiLeft.gameObject.layer == 8)
            {
                leftNumberOne.gameObject.SetActive(true);
                leftNumberTwo.gameObject.SetActive(true);
                leftOne.gameObject.SetActive(false);
                leftTwo.gameObject.SetActive(false);
                leftFour.gameObject.SetActive(false);
                leftSix.gameObject.SetActive(false);
                leftEight.gameObject.SetActive(false);
                dengPao.gameObject.SetActive(false);
                jiaZiLeft.position = new Vector3(jiaZiLeft.position.x, 0.24f, jiaZiLeft.position.z);
            }
            if (jiaZiRight.gameObject.layer == 8)
            {
                leftNumberOne.gameObject.SetActive(true);
                leftNumberTwo.gameObject.SetActive(true);
                leftOne.gameObject.SetActive(false);
                leftTwo.gameObject.SetActive(false);
                leftFour.gameObject.SetActive(false);
                leftSix.gameObject.SetActive(false);
                leftEight.gameObject.SetActive(false);
                dengPao.gameObject.SetActive(false);
                jiaZiRight.position = new Vector3(jiaZiRight.position.x, 0.24f, jiaZiRight.position.z);
            }
        }
    }

    /// <summary>
    /// Toggles power and shows it three ways: the button tilts to z -20 when on or 20 when off, the
    /// emission turns green or black, and the indicator object is shown or hidden. Clearing the
    /// button's layer makes Update's press check false on the next frame; ShowLine.UseObj is
    /// cleared as well.
    /// </summary>
    public void DianYuanButtonOnClick()
    {
        isDianYuanOn = !isDianYuanOn;
        if (isDianYuanOn)
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x,
                anNiu.localEulerAngles.y,
                -20);

            lightMat.SetColor("_Emission", new Color(0f, 0.6f, 0f));
            dianYuanLight.gameObject.SetActive(true);
        }
        else
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x,
               anNiu.localEulerAngles.y,
               20);

            lightMat.SetColor("_Emission", new Color(0f, 0f, 0f));
            dianYuanLight.gameObject.SetActive(false);
        }
        anNiu.gameObject.layer = 0;
        ShowLine.UseObj = null;
    }

    /// <summary>
    /// Reloads this scene by name, so it must be in the build settings under exactly that name. The
    /// reload runs Start again, which resets all state.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_059");
    }

    /// <summary>
    /// Sets the indicator emission to black when this component is destroyed, which includes a
    /// scene reload.
    /// </summary>
    public void OnDestroy()
    {
        lightMat.SetColor("_Emission", new Color(0f, 0f, 0f));
    }

    /// <summary>
    /// Shows the opening tip through TiShiCtrl.instance using the HuanJingTiShi and ZhaoYangTip
    /// texts. It is called at the end of Start, so TiShiCtrl.instance must already be set by then.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["HuanJingTiShi"], Lab3D.languagesDic["ZhaoYangTip"]);
    }

    public void OnApplicationQuit()
    {

    }
}
