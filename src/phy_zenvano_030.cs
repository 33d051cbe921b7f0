/*
 * Runs an interactive Unity scene in which two sliders lay out rows of marker objects, and an open
 * state spawns pooled spheres and heats a red emission on the LuoXuanXian material. Each slider is
 * either moved by hand or driven by a sine or a repeating ramp, chosen in a dropdown. Start
 * localizes the dropdowns, records every marker's rest position, parks each marker at
 * (100,100,100) so it starts hidden, wires the slider listeners and shows the first step prompt.
 * FixedUpdate sets the slider values, which calls the marker handlers through onValueChanged. In
 * the shown code only CloseButton sets the flags that wake the drives, the handlers and sphere
 * spawning, and the desktop and VR dropdowns are kept mirrored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_030 : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	List<Vector3> vecDianHeDown = new List<Vector3>();
	/// <summary>
	/// With the list just above, these eight lists hold the rest positions of the marker groups of
	/// the same name. Start records them in child order, so index i here pairs with index i in the
	/// matching ListDianHe list, and the slider handlers copy them back to show a marker.
	/// </summary>
	List<Vector3> vecDianHeDownX = new List<Vector3>();
	List<Vector3> vecDianHeLeft = new List<Vector3>();
	List<Vector3> vecDianHeLeftX = new List<Vector3>();
	List<Vector3> vecDianHeRight = new List<Vector3>();
	List<Vector3> vecDianHeRightX = new List<Vector3>();
	List<Vector3> vecDianHeUp = new List<Vector3>();
	List<Vector3> vecDianHeUpX = new List<Vector3>();
	public GameObject Obj_ShiBoQi;
    //粒子出现的位置
    GameObject PsSphereAwakePos;
    //粒子
    GameObject Obj_SpherePerfab;
    GameObject Obj_LuoXuanXian;
    /// <summary>
    /// Holds the per-object material copy returned by Renderer.material, so emission writes affect
    /// only this renderer.
    /// </summary>
    Material Mat_LuoXuanXian;
    public GameObject Obj_LightSpotParent;
    public GameObject Obj_LightSpot;

    //添加红色螺旋线
    public bool Bool_AddHotLXX;
    /// <summary>
    /// While true, FixedUpdate spawns a sphere every 0.05 s and holds back the emission fade-out.
    /// </summary>
    public bool Bool_IsOpen = false;
    /// <summary>
    /// These two flags gate the up/down and left/right drives and the marker handlers; in the shown
    /// code only CloseButton sets them.
    /// </summary>
    public bool Bool_IsUpOrDown = false;
    public bool Bool_IsLeftOrRight = false;
    /// <summary>
    /// Countdown to the next sphere; starting at 0 makes the first spawn happen on the first fixed
    /// step after opening.
    /// </summary>
    float PerTime = 0;
    /// <summary>
    /// One timer shared by the emission ramp-up and the fade-out, both stepping every 0.1 s.
    /// </summary>
    float PerTime_LXX = 0;
    //红色螺旋线颜色
    float CurrEmission_LXX = 0;

    public Slider SliderUpOrDown;
    public Slider SliderLeftOrRight;
    GameObject Obj_DianHeUp;
    GameObject Obj_DianHeDown;
    GameObject Obj_DianHeLeft;
    GameObject Obj_DianHeRight;
    GameObject Obj_DianHeUpX;
    GameObject Obj_DianHeDownX;
    GameObject Obj_DianHeLeftX;
    GameObject Obj_DianHeRightX;
    /// <summary>
    /// Filled in Start from each group's children in hierarchy order.
    /// </summary>
    public List<GameObject> ListDianHeUp;
    public List<GameObject> ListDianHeDown;
    public List<GameObject> ListDianHeLeft;
    public List<GameObject> ListDianHeRight;
    public List<GameObject> ListDianHeUpX;
    public List<GameObject> ListDianHeDownX;
    public List<GameObject> ListDianHeLeftX;
    public List<GameObject> ListDianHeRightX;
    float t_X;
    float t_XX;
    float t_Y;
    float t_YY;
    /// <summary>
    /// Sine drive phase per axis: one full cycle spans 0 to 2, after which the phase restarts at 0.
    /// </summary>
    float LineSinX = 0;
    /// <summary>
    /// Ramp position per axis; it climbs from -1, jumps back to -1 once it reaches 1, and the
    /// slider receives three times its value.
    /// </summary>
    float LineXX = 0;
    float LineSinY = 0;
    float LineYY = 0;
    bool IsAddOrDeletXX;
    bool IsAddOrDeletYY;
    Dropdown DropdownXX;
    Dropdown DropdownYY;
    Dropdown DropdownXXVR;
    Dropdown DropdownYYVR;
    Slider gmeSliderY;
    Slider gmeSliderX;
    Slider gmeSliderYY;
    Slider gmeSliderXX;
    bool IsDropdownXXonValueChange;
    bool IsDropdownXXVRonValueChange;
    /// <summary>
    /// The first Y dropdown handler to fire sets its own flag here, which blocks the other handler
    /// from writing back; FixedUpdate clears both whenever Lab3D.mouseState is 0.
    /// </summary>
    bool IsDropdownYYonValueChange;
    bool IsDropdownYYVRonValueChange;
    /// <summary>
    /// BuZhouThree latches once the step-three prompt has been shown, so that prompt appears at
    /// most once.
    /// </summary>
    public bool BuZhouTwo = false;
    public bool BuZhouThree = false;
    //实例化出来的粒子
    public List<GameObject> ListSpherePerfabs;
    //复制的灯光
    public List<GameObject> ListCopyLight;
    public Text restart;
    public Text vrrestart;
    public Text sliderXBig;
    public Text slderXSmall;
    public Text sliderXTx;

    public Text sliderXXBig;
    public Text slderXXSmall;
    public Text sliderXXTx;

    public Text sliderYBig;
    public Text slderYSmall;
    public Text sliderYTx;

    public Text sliderYYBig;
    public Text slderYYSmall;
    public Text sliderYYTx;
    public TextMesh dianYuanVText;
    public TextMesh jiaSuVText;
    //偏转体
    public TextMesh pianZhuanVYText;
    public TextMesh pianZhuanVXText;
    Transform vrcanvas;
    /// <summary>
    /// Multiplies the rate of both sine drives and both ramps.
    /// </summary>
    public float speed;
    public Transform laGan1;
    public Transform laGan2;
    public Transform laGan3;
    /// <summary>
    /// Writes localized text into the restart labels and into option slots 0 to 2 of the four
    /// dropdowns, replacing them in place, so each dropdown needs at least three options.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["restart"];
        vrrestart.text = Lab3D.languagesDic["restart"];
        // Looked up here rather than in Start, so the dropdown fields are only filled once this
        // method has run.
        DropdownXX = GameObject.Find("Canvas").transform.Find("DropdownXX").GetComponent<Dropdown>();
        DropdownYY = GameObject.Find("Canvas").transform.Find("DropdownYY").GetComponent<Dropdown>();
        DropdownXXVR = GameObject.Find("VRCanvas").transform.Find("DropdownXX").GetComponent<Dropdown>();
        DropdownYYVR = GameObject.Find("VRCanvas").transform.Find("DropdownYY").GetComponent<Dropdown>();

        DropdownXX.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["none"]);
        DropdownXX.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["distortion"]);
        DropdownXX.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["uniform0"]);

        DropdownXXVR.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["none"]);
        DropdownXXVR.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["distortion"]);
        DropdownXXVR.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["uniform0"]);

        // YY slot 0 takes the uniform1 key, while XX slot 0 takes none; for both axes, value 0 is
        // the mode in which FixedUpdate hands the slider back to the user.
        DropdownYY.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["uniform1"]);
        DropdownYY.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["distortion"]);
        DropdownYY.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["uniform0"]);

        DropdownYYVR.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["uniform1"]);
        DropdownYYVR.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["distortion"]);
        DropdownYYVR.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["uniform0"]);
    }
    void Start()
	{
        // Must run first, because it assigns the dropdown fields that FixedUpdate and CloseButton
        // read.
        ChangeLanguage();

        //左
        Obj_DianHeLeft = GameObject.Find("DianHeLeft");
        foreach (Transform mtemp in Obj_DianHeLeft.transform)
        {
            ListDianHeLeft.Add(mtemp.gameObject);
            vecDianHeLeft.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;

            mtemp.gameObject.SetActive(true);
        }
        //右
        Obj_DianHeRight = GameObject.Find("DianHeRight");
        foreach (Transform mtemp in Obj_DianHeRight.transform)
        {
            ListDianHeRight.Add(mtemp.gameObject);
            vecDianHeRight.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;

            mtemp.gameObject.SetActive(true);
        }
        //上
        Obj_DianHeUp = GameObject.Find("DianHeUp");
        foreach (Transform mtemp in Obj_DianHeUp.transform)
        {
            ListDianHeUp.Add(mtemp.gameObject);
            vecDianHeUp.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;
            mtemp.gameObject.SetActive(true);
        }
        //下
        Obj_DianHeDown = GameObject.Find("DianHeDown");
        foreach (Transform mtemp in Obj_DianHeDown.transform)
        {
            ListDianHeDown.Add(mtemp.gameObject);
            vecDianHeDown.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;
            mtemp.gameObject.SetActive(true);
        }

        //左
        Obj_DianHeLeftX = GameObject.Find("DianHeLeftX");
        foreach (Transform mtemp in Obj_DianHeLeftX.transform)
        {
            ListDianHeLeftX.Add(mtemp.gameObject);
            vecDianHeLeftX.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;

            mtemp.gameObject.SetActive(true);
        }
        //右
        Obj_DianHeRightX = GameObject.Find("DianHeRightX");
        foreach (Transform mtemp in Obj_DianHeRightX.transform)
        {
            ListDianHeRightX.Add(mtemp.gameObject);
            vecDianHeRightX.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;

            mtemp.gameObject.SetActive(true);
        }
        //上
        Obj_DianHeUpX = GameObject.Find("DianHeUpX");
        foreach (Transform mtemp in Obj_DianHeUpX.transform)
        {
            ListDianHeUpX.Add(mtemp.gameObject);
            vecDianHeUpX.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;
            mtemp.gameObject.SetActive(true);
        }
        //下
        Obj_DianHeDownX = GameObject.Find("DianHeDownX");
        foreach (Transform mtemp in Obj_DianHeDownX.transform)
        {
            ListDianHeDownX.Add(mtemp.gameObject);
            vecDianHeDownX.Add(mtemp.localPosition);
            mtemp.transform.localPosition = Vector3.one * 100;
            mtemp.gameObject.SetActive(true);
        }

        Lab3D.currentSceneName = "phy_zenvano_030";
        Lab3D.currentSceneTitleName = "currentSceneTitleName_phy_zenvano_030";
        Lab3D.titleNamePY = "phy_zenvano_030";

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.07f,0.527f,-1.1f);
        Lab3D.labScene.initLookAtPosition1=new Vector3(-0.07f, 0.35f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f,0.3137255f,0.3137255f,1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
        vrcanvas = GameObject.Find("VRCanvas").transform;
        //设备
        Obj_ShiBoQi = GameObject.Find("Environment");
        SliderLeftOrRight = GameObject.Find("SliderCanvas").transform.Find("SliderLeftOrRight").GetComponent<Slider>();
        gmeSliderY = GameObject.Find("SliderCanvas").transform.Find("SliderY").GetComponent<Slider>();
        gmeSliderX = GameObject.Find("SliderCanvas").transform.Find("SliderX").GetComponent<Slider>();
        //上下
        SliderUpOrDown = GameObject.Find("SliderCanvas").transform.Find("SliderUpOrDown").GetComponent<Slider>();
        gmeSliderYY = GameObject.Find("SliderCanvas").transform.Find("SliderYY").GetComponent<Slider>();
        gmeSliderXX = GameObject.Find("SliderCanvas").transform.Find("SliderXX").GetComponent<Slider>();

        PsSphereAwakePos = GameObject.Find("Environment").transform.Find("PsSphereAwakePos").gameObject;
        Obj_SpherePerfab = GameObject.Find("Obj_SpherePerfab");
        Obj_LuoXuanXian = GameObject.Find("Environment").transform.Find("LuoXuanXian").gameObject;
        // Enabling the _EMISSION keyword lets the _EmissionColor writes in FixedUpdate take
        // effect.
        Mat_LuoXuanXian = Obj_LuoXuanXian.GetComponent<Renderer>().material;
        Mat_LuoXuanXian.EnableKeyword("_EMISSION");
        Obj_LightSpotParent = GameObject.Find("Environment").transform.Find("LightSpotParent").gameObject;
        Obj_LightSpot = GameObject.Find("Environment").transform.Find("LightSpot").gameObject;

        // Because setting Slider.value raises onValueChanged, these handlers also run on each
        // change FixedUpdate makes; they return at once until CloseButton sets the axis flags.
        SliderUpOrDown.onValueChanged.AddListener(SliderValueChangeDianHeUpOrDown);
        SliderLeftOrRight.onValueChanged.AddListener(SliderValueChangeDianHeLeftOrRight);
        // Shows the first step prompt.
        BuZhouYi();
        Lab3D.currentSceneNotesName = "notesFor";
    }
    private void Update()
    {
        // Only in VR, or when CameraMain_S.IsChange is set, two controls are toggled by child
        // count on each frame. The VR restart button's parent is hidden while DropdownXXVR has
        // more than five children, and DropdownXXVR itself is hidden while DropdownYYVR has more
        // than five.
        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            if (DropdownXXVR.transform.childCount > 5)
            {
			    vrrestart.transform.parent.gameObject.SetActive(false);
            }
            else
            {
			    vrrestart.transform.parent.gameObject.SetActive(true);
            }
            if (DropdownYYVR.transform.childCount > 5)
            {
				DropdownXXVR.gameObject.SetActive(false);
            }
            else
            {
				DropdownXXVR.gameObject.SetActive(true);
            }
        }
	}
    /// <summary>
    /// Time.deltaTime read inside FixedUpdate returns the fixed step, so the drive phases, the
    /// spawn timer and the emission timer all advance once per physics step.
    /// </summary>
    private void FixedUpdate()
    {
        // Mode 0 gives the slider back to the user and hides both rate sliders. Modes 1 and 2 lock
        // the slider and show only the rate slider that belongs to the active mode.
        if (Bool_IsLeftOrRight)
        {
            if (DropdownXX.value == 0)
            {
                SliderLeftOrRight.interactable = true;
                if (gmeSliderX.gameObject.activeSelf || gmeSliderXX.gameObject.activeSelf)
                {
                    gmeSliderX.gameObject.SetActive(false);
                    gmeSliderXX.gameObject.SetActive(false);
                }
            }
            else if (DropdownXX.value == 1)
            {
                // Wraps once LineSinX reaches 2, a full cycle; the check runs before this step's
                // increment.
                if (LineSinX * 180 >= 360)
                {
                    LineSinX = 0;
                }
                LineSinX += Time.deltaTime * gmeSliderX.value * speed;
                // LineSinX * 180 is read as degrees and divided by Mathf.Rad2Deg (degrees per radian),
                // so one full sine cycle runs while LineSinX goes from 0 to 2. Example: LineSinX =
                // 0.5 gives 90 degrees, sin = 1, slider value 3.
                SliderLeftOrRight.value = Mathf.Sin(LineSinX * 180 / Mathf.Rad2Deg) * 3;
                SliderLeftOrRight.interactable = false;
                if (!gmeSliderX.gameObject.activeSelf)
                {
                    gmeSliderX.gameObject.SetActive(true);
                    gmeSliderXX.gameObject.SetActive(false);
                }
            }
            else if (DropdownXX.value == 2)
            {
                // Example with a rate slider of 1 and speed 1: LineXX climbs 2 units in about 2 s,
                // sweeping the slider from -3 to 3, then snaps back to -1. The check runs before
                // the add, so the value set can sit slightly above 3 for one step.
                if (LineXX >= 1)
                {
                    LineXX = -1;
                }
                LineXX += Time.deltaTime * gmeSliderXX.value * speed;
                SliderLeftOrRight.value = LineXX * 3;
                SliderLeftOrRight.interactable = false;
                if (!gmeSliderXX.gameObject.activeSelf)
                {
                    gmeSliderXX.gameObject.SetActive(true);
                    gmeSliderX.gameObject.SetActive(false);
                }
            }
        }
        // The same three modes apply to the up/down slider, driven by the Y dropdown and the Y
        // rate sliders.
        if (Bool_IsUpOrDown)
        {
            if (DropdownYY.value == 0)
            {
                SliderUpOrDown.interactable = true;
                if (gmeSliderY.gameObject.activeSelf || gmeSliderYY.gameObject.activeSelf)
                {
                    gmeSliderY.gameObject.SetActive(false);
                    gmeSliderYY.gameObject.SetActive(false);
                }
            }
            else if (DropdownYY.value == 1)
            {
                if (LineSinY * 180 >= 360)
                {
                    LineSinY = 0;
                }
                LineSinY += Time.deltaTime * gmeSliderY.value * speed;
                // Uses the same degree-to-radian conversion and the same range of -3 to 3 as the
                // left/right sine drive.
                SliderUpOrDown.value = Mathf.Sin(LineSinY * 180 / Mathf.Rad2Deg) * 3;
                SliderUpOrDown.interactable = false;
                if (!gmeSliderY.gameObject.activeSelf)
                {
                    gmeSliderY.gameObject.SetActive(true);
                    gmeSliderYY.gameObject.SetActive(false);
                }
            }
            else if (DropdownYY.value == 2)
            {
                if (LineYY >= 1)
                {
                    LineYY = -1;
                }
                LineYY += Time.deltaTime * gmeSliderYY.value * speed;
                SliderUpOrDown.value = LineYY * 3;
                SliderUpOrDown.interactable = false;
                if (!gmeSliderYY.gameObject.activeSelf)
                {
                    gmeSliderYY.gameObject.SetActive(true);
                    gmeSliderY.gameObject.SetActive(false);
                }
            }
        }
        if (Bool_IsOpen)
        {
            // With the 0.05 s reload this spawns about 20 spheres per second for as long as
            // Bool_IsOpen stays true.
            PerTime -= Time.deltaTime;
            if (PerTime <= 0)
            {
                //添加小球
                CreateSphere();
                PerTime = 0.05f;
            }
        }
        //红色螺旋线颜色
        if (Bool_AddHotLXX)
        {
            PerTime_LXX -= Time.deltaTime;
            if (PerTime_LXX <= 0)
            {
                CurrEmission_LXX += 5;
                Mat_LuoXuanXian.SetColor("_EmissionColor", new Color(CurrEmission_LXX / 255, 0, 0));
                PerTime_LXX = 0.1f;
                if (CurrEmission_LXX >= 255)
                {
                    CurrEmission_LXX = 255;
                    Bool_AddHotLXX = false;
                }
            }
        }
        else
        {
            // The fade-out only runs while Bool_IsOpen is false, removing 5 every 0.1 s down to a
            // floor of 0; a fully heated material takes 51 steps to go dark.
            if (CurrEmission_LXX > 0 && !Bool_IsOpen)
            {
                PerTime_LXX -= Time.deltaTime;
                if (PerTime_LXX <= 0)
                {
                    CurrEmission_LXX -= 5;
                    Mat_LuoXuanXian.SetColor("_EmissionColor", new Color(CurrEmission_LXX / 255, 0, 0));
                    PerTime_LXX = 0.1f;
                    if (CurrEmission_LXX <= 0)
                    {
                        CurrEmission_LXX = 0;
                    }
                }
            }
        }
        // Releasing the Y dropdown lock here lets the next Y change sync the other dropdown again.
        if (Lab3D.mouseState == 0)
        {
            IsDropdownYYonValueChange = false;
            IsDropdownYYVRonValueChange = false;
        }
    }
    //粒子出现
    public void CreateSphere()
    {
        // Reuses the first inactive pooled sphere by moving it to PsSphereAwakePos. Only when
        // every pooled sphere is active does it clone Obj_SpherePerfab, add PsSphereCtrl030,
        // parent the clone under Obj_LightSpotParent and append it to the pool, so the pool only
        // grows.
        for (int i = 0; i < ListSpherePerfabs.Count; i++)
        {
            if (ListSpherePerfabs[i].activeSelf)
            {
                continue;
            }
            else
            {
                ListSpherePerfabs[i].SetActive(true);
                ListSpherePerfabs[i].transform.position = PsSphereAwakePos.transform.position;
                ListSpherePerfabs[i].SetActive(true);
                return;
            }
        }
        GameObject Ios = Instantiate(Obj_SpherePerfab);
        Ios.transform.position = PsSphereAwakePos.transform.position;
        Ios.AddComponent<PsSphereCtrl030>();
        Ios.transform.SetParent(Obj_LightSpotParent.transform);
        Ios.SetActive(true);
        ListSpherePerfabs.Add(Ios);
        return;
    }
    //复制灯
    public void CopyObj_LightSpot(Transform gmeTrans)
    {
        // Puts a light copy where gmeTrans is and then hides gmeTrans. It reuses the first
        // inactive copy, or otherwise clones Obj_LightSpot with a SpotLightDelet component added
        // and appends the clone to ListCopyLight.
        for (int i = 0; i < ListCopyLight.Count; i++)
        {
            if (ListCopyLight[i].activeSelf)
            {
                continue;
            }
            else
            {
                ListCopyLight[i].transform.position = gmeTrans.position;
                // The world position is set first, then the local x is overwritten with the
                // template's local x, so only the local y and z come from gmeTrans; the rotation
                // is copied from the template.
                ListCopyLight[i].transform.localPosition = new Vector3(Obj_LightSpot.transform.localPosition.x, ListCopyLight[i].transform.localPosition.y, ListCopyLight[i].transform.localPosition.z);
                ListCopyLight[i].transform.localEulerAngles = Obj_LightSpot.transform.localEulerAngles;
                ListCopyLight[i].SetActive(true);
                gmeTrans.gameObject.SetActive(false);
                return;
            }
        }
        GameObject Ios = Instantiate(Obj_LightSpot);
        // Parented before positioning, so the local x override below is measured in
        // Obj_LightSpotParent's space.
        Ios.transform.SetParent(Obj_LightSpotParent.transform);
        Ios.transform.position = gmeTrans.position;
        Ios.transform.localPosition = new Vector3(Obj_LightSpot.transform.localPosition.x, Ios.transform.localPosition.y, Ios.transform.localPosition.z);
        Ios.transform.localEulerAngles = Obj_LightSpot.transform.localEulerAngles;
        Ios.AddComponent<SpotLightDelet>();
        Ios.SetActive(true);
        ListCopyLight.Add(Ios);
        gmeTrans.gameObject.SetActive(false);
        return;
    }

    public void SliderValueChangeDianHeUpOrDown(float f)
    {
        if (!Bool_IsUpOrDown)
        {
            return;
        }
        // Once step two is reached, the first change made while the other slider is away from 0
        // shows the step-three prompt and latches BuZhouThree, so both axes must be nonzero for it
        // to appear.
        if (BuZhouTwo && !BuZhouThree)
        {
            if (SliderLeftOrRight.value != 0)
            {
                BuZhouSan();
                BuZhouThree = true;
            }
        }
        // For positive f, every marker in the four up/down groups is parked, then the first 5, 9
        // or 15 of DianHeDown and DianHeUpX are restored for f up to 1, 2 or 3; for example, f =
        // 1.5 shows 9 of each. The loops need each group to have at least 15 children and at least
        // as many as ListDianHeDown.
        if (f > 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeDown[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUpX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeDownX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUp[i].transform.localPosition = Vector3.one * 100;
            }
            if (f <= 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeDown[i].transform.localPosition = vecDianHeDown[i];
                    ListDianHeUpX[i].transform.localPosition = vecDianHeUpX[i];
                }
            }
            else if (f <= 2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeDown[i].transform.localPosition = vecDianHeDown[i];
                    ListDianHeUpX[i].transform.localPosition = vecDianHeUpX[i];
                }
            }
            else if (f <= 3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeDown[i].transform.localPosition = vecDianHeDown[i];
                    ListDianHeUpX[i].transform.localPosition = vecDianHeUpX[i];
                }
            }
        }
        // Negative f mirrors this with DianHeDownX and DianHeUp, and the last branch shows 15 of
        // each. An f of exactly 0 matches neither branch, so the previous layout stays.
        if (f < 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeDown[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUpX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeDownX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUp[i].transform.localPosition = Vector3.one * 100;
            }
            if (f >= -1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeDownX[i].transform.localPosition = vecDianHeDownX[i];
                    ListDianHeUp[i].transform.localPosition = vecDianHeUp[i];
                }
            }
            else if (f >= -2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeDownX[i].transform.localPosition = vecDianHeDownX[i];
                    ListDianHeUp[i].transform.localPosition = vecDianHeUp[i];
                }
            }
            else if (SliderUpOrDown.value >= -3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeDownX[i].transform.localPosition = vecDianHeDownX[i];
                    ListDianHeUp[i].transform.localPosition = vecDianHeUp[i];
                }
            }
        }
    }
    /// <summary>
    /// Follows the same scheme as the up/down handler: positive f shows DianHeLeftX and
    /// DianHeRight, negative f shows DianHeLeft and DianHeRightX, and the park loops are also sized
    /// by ListDianHeDown.Count.
    /// </summary>
    public void SliderValueChangeDianHeLeftOrRight(float f)
    {
        if (!Bool_IsLeftOrRight)
        {
            return;
        }
        // Shows the same one-time step-three prompt, this time testing the up/down slider.
        if (BuZhouTwo && !BuZhouThree)
        {
            if (SliderUpOrDown.value != 0)
            {
                BuZhouSan();
                BuZhouThree = true;
            }
        }
        if (f > 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeLeft[i].transform.localPosition = Vector3.one * 100;
                ListDianHeLeftX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRight[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRightX[i].transform.localPosition = Vector3.one * 100;
            }
            if (f <= 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeLeftX[i].transform.localPosition = vecDianHeLeftX[i];
                    ListDianHeRight[i].transform.localPosition = vecDianHeRight[i];
                }
            }
            else if (f <= 2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeLeftX[i].transform.localPosition = vecDianHeLeftX[i];
                    ListDianHeRight[i].transform.localPosition = vecDianHeRight[i];
                }
            }
            else if (f <= 3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeLeftX[i].transform.localPosition = vecDianHeLeftX[i];
                    ListDianHeRight[i].transform.localPosition = vecDianHeRight[i];
                }
            }
        }
        if (f < 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeLeft[i].transform.localPosition = Vector3.one * 100;
                ListDianHeLeftX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRight[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRightX[i].transform.localPosition = Vector3.one * 100;
            }
            if (f >= -1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeLeft[i].transform.localPosition = vecDianHeLeft[i];
                    ListDianHeRightX[i].transform.localPosition = vecDianHeRightX[i];
                }
            }
            else if (f >= -2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeLeft[i].transform.localPosition = vecDianHeLeft[i];
                    ListDianHeRightX[i].transform.localPosition = vecDianHeRightX[i];
                }
            }
            else if (f >= -3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeLeft[i].transform.localPosition = vecDianHeLeft[i];
                    ListDianHeRightX[i].transform.localPosition = vecDianHeRightX[i];
                }
            }
        }
    }
    /// <summary>
    /// The X dropdowns copy each other's value directly, with no lock flag, unlike the Y pair.
    /// </summary>
    public void DropDownOnValueChangeX()
    {
        DropdownXXVR.value = DropdownXX.value;
    }
    public void DropDownOnValueChangeX_VR()
    {
        DropdownXX.value = DropdownXXVR.value;
    }
    public void DropDownOnValueChangeY()
    {
        // Whichever Y handler runs first sets its flag, and the other handler then returns without
        // writing back, which stops the pair from echoing; the flags stay set until FixedUpdate
        // sees Lab3D.mouseState at 0.
        if (IsDropdownYYVRonValueChange == false)
        {
            IsDropdownYYonValueChange = true;
            DropdownYYVR.value = DropdownYY.value;
        }
        else
        {
            return;
        }
    }
    public void DropDownOnValueChangeY_VR()
    {
        if (IsDropdownYYonValueChange == false)
        {
            IsDropdownYYVRonValueChange = true;


            DropdownYY.value = DropdownYYVR.value;
        }
        else
        {
            return;
        }
    }
    public void OpenOffXXClose()
    {
    }
    public void OpenOffYYClose()
    {
    }
    public void SliderY_ValueChange()
    {
    }
    public void SliderX_ValueChange()
    {

    }
    public void SliderYY_ValueChange()
    {
    }
    public void SliderXX_ValueChange()
    {
    }
    /// <summary>
    /// Turns the three laGan to z = 90, starts sphere spawning and enables both axes. Each active
    /// drive is seeded at its low end: LineSinX = 1.5 is 270 degrees, where sin is -1 and the
    /// slider reads -3, and LineXX = -1 also gives -3.
    /// </summary>
    public void CloseButton()
    {
        laGan2.localEulerAngles = new Vector3(0, 0, 90);
        laGan3.localEulerAngles = new Vector3(0, 0, 90);
        laGan1.localEulerAngles = new Vector3(0, 0, 90);
        Bool_IsOpen = true;

        if (DropdownXX.value == 1)
        {
            LineSinX = 1.5f;
        }
        else
     if (DropdownXX.value == 2)
        {
            LineXX = -1;
        }
        if (DropdownYY.value == 1)
        {
            LineSinY = 1.5f;
        }
        else
     if (DropdownYY.value == 2)
        {
            LineYY = -1;
        }
        Bool_IsLeftOrRight = true;
        Bool_IsUpOrDown = true;
    }
    /// <summary>
    /// Each step prompt passes two localized strings to TiShiCtrl.instance.BuZhouMess. BuZhouYi
    /// runs from Start, and BuZhouSan runs from the slider handlers before BuZhouThree latches.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou1-1"], Lab3D.languagesDic["buzhou1-2"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou2-1"], Lab3D.languagesDic["buzhou2-2"]);
    }
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou3-1"], Lab3D.languagesDic["buzhou3-2"]);
    }
}
