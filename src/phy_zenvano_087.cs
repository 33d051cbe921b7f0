/*
 * Drives one interactive scene: it wires up scene objects and UI in Start, reacts each frame to
 * clicks and drags on the JiGuangBi rig, and records angle data into a curve panel. Update handles
 * clicks on JgbCylinder, keeps JiGuangBi's drag bounds outside a central square, and turns
 * JiGuangBi toward SphereLook. M_btn reads Angle_R and Angle_Z from GuangXianCtrl087 and appends a
 * point to curve 0 of Instance087's panel. The two ZSL sliders set N on BoLiMid's ZheSheLv_S,
 * mirror each other, and reset the curve through Change_BLZ_ZheSheLV. JgbCtrl toggles the open
 * state and keeps both JGB_Open sliders in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_087 : MonoBehaviour
{
	public GameObject BoLiMid,JiGuangBi;
    public GameObject JGB_Model;
    public GameObject GuangXian;
    public GameObject huxingjiantou;
    public phy_zenvano_087_PanelCurveObject_S _PanelCurveObject;
    /// <summary>
    /// Reused by Update for the mouse-click raycast when CameraMain_S.IsChange is false.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    public Slider ZSL_slider,ZSL_sliderVR;
    public Button Btn;
    Text N_text1, N_text1VR;
    Text N_text2, N_text2VR;
    Text N_text3, N_text3VR;
    GameObject VrMaskImage;
    /// <summary>
    /// Baselines taken once in Start; slider offsets from them set N, so they must be read before
    /// any slider handler runs.
    /// </summary>
    float ZSL_Value, ZSL_ValueVR;
    /// <summary>
    /// Index in curve 0 that M_btn writes next; Change_BLZ_ZheSheLV resets it to 0.
    /// </summary>
    int DataNum;
    Transform SpherePos, SphereLook;
    public bool IsAllowDragRefresh;
    Slider JGB_Open_Slider,JGB_Open_SliderVR;
    Image Fill,FillVR;
    /// <summary>
    /// True only while JgbCtrl assigns the JGB_Open slider values, so a call back into JgbCtrl
    /// during that assignment returns early.
    /// </summary>
    bool IsChanging;
    public bool JgbIsOpen;
    GameObject JgbCylinder;
    /// <summary>
    /// Edge flags that make the press and release actions in Update run once per mouseState change
    /// rather than every frame.
    /// </summary>
    bool IsFirstFrameUp, IsFirstFrameDown;
    /// <summary>
    /// Set by whichever ZSL slider handler ran first, so mirroring the value into the other slider
    /// does not run the update twice; cleared on frames where mouseState is 0.
    /// </summary>
    bool BooSliderValueChange, BooSliderValueChangeVR;
    #region 多语言
    public RectTransform tuXiang;//帮助界面中的大面板
    public Text restartText, vrrestartText;//重新开始
    public Text kaiGuanSliderText, vrkaiGuanSliderText;//开关
    public Text boliSdTx, boliSTx, boliBTx;//波粒参数调节 入射束文字 波粒类型选择 波粒类型选择下的按钮的文字
    public Text vrboliSdTx, vrboliSTx, vrboliBTx;//波粒参数调节 入射束文字 波粒类型选择 波粒类型选择下的按钮的文字
    public Text randomBtnTx, vrrandomBtnTx;//随机按钮文字
    public Text calcBtnTx, vrcalcBtnTx;//出射角计算按钮文字
    public Text helpBtnTx, vrhelpBtnTx;//帮助按钮文字
    public Text tuTitle;//帮助界面标题文字
    public Text tuBtnTx;//帮助界面下的按钮文字
    #endregion
    #region 语言切换
    /// <summary>
    /// Each label and its VR twin read the same key from Lab3D.languagesDic, so both panels always
    /// show the same text.
    /// </summary>
    public void ChangeLanguage()
    {
        helpBtnTx.text = Lab3D.languagesDic["label_help"];
        vrhelpBtnTx.text = Lab3D.languagesDic["label_help"];//帮助
        restartText.text = Lab3D.languagesDic["label_restart"];
        vrrestartText.text = Lab3D.languagesDic["label_restart"];//重新开始
        kaiGuanSliderText.text = Lab3D.languagesDic["label_kaiguanSlider"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["label_kaiguanSlider"];//开关滑竿
        boliSdTx.text = Lab3D.languagesDic["label_boliSD"];
        vrboliSdTx.text = Lab3D.languagesDic["label_boliSD"];//入射束文字
        boliSTx.text = Lab3D.languagesDic["label_boliS"];
        vrboliSTx.text = Lab3D.languagesDic["label_boliS"];//波动
        boliBTx.text = Lab3D.languagesDic["label_boliB"];
        vrboliBTx.text = Lab3D.languagesDic["label_boliB"];//波粒参数调节
        randomBtnTx.text = Lab3D.languagesDic["label_random"];
        vrrandomBtnTx.text = Lab3D.languagesDic["label_random"];//随机角度按钮
        calcBtnTx.text = Lab3D.languagesDic["label_calc"];
        vrcalcBtnTx.text = Lab3D.languagesDic["label_calc"];//出射角计算按钮
        tuTitle.text = Lab3D.languagesDic["title_help"];//帮助界面标题
        tuBtnTx.text = Lab3D.languagesDic["page_close"];//关闭按钮
    }
    #endregion

    /// <summary>
    /// Every lookup below goes by name or path, so renaming a scene object breaks Start and leaves
    /// later fields null.
    /// </summary>
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.43f, -1.26f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.32f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(80f/255f, 80f/255f, 80f/255f, 1);
        JiGuangBi = GameObject.Find("phy_zenvano_087_JiGuangBi");
        BoLiMid = GameObject.Find("BoLiMid");
        // 3500 is past Unity's default transparent queue (3000), so this renderer draws after
        // ordinary transparent objects.
        BoLiMid.GetComponent<Renderer>().material.renderQueue = 3500;
        huxingjiantou = GameObject.Find("phy_zenvano_087_JiGuangBi").transform.Find("HuXingJianTou").gameObject;
        _PanelCurveObject = GameObject.Find("phy_zenvano_087_PanelCurveObject").transform.GetChild(0).GetComponent<phy_zenvano_087_PanelCurveObject_S>();
        Btn = _PanelCurveObject.transform.Find("Button_Close").GetComponent<Button>();
        VrMaskImage = GameObject.Find("phy_zenvano_087_PanelCurveObject").transform.GetChild(0).Find("Debug_Model").gameObject;
        N_text1 = GameObject.Find("SliderDown").transform.Find("N_text1").GetComponent<Text>();
        N_text1VR = GameObject.Find("phy_zenvano_087_PanelVR").transform.Find("N_text1").GetComponent<Text>();
        N_text2 = GameObject.Find("SliderDown").transform.Find("N_text2").GetComponent<Text>();
        N_text2VR = GameObject.Find("phy_zenvano_087_PanelVR").transform.Find("N_text2").GetComponent<Text>();
        N_text3 = GameObject.Find("SliderDown").transform.Find("N_text3").GetComponent<Text>();
        N_text3VR = GameObject.Find("phy_zenvano_087_PanelVR").transform.Find("N_text3").GetComponent<Text>();
        ZSL_slider = GameObject.Find("SliderDown").transform.Find("ZSL_slider").GetComponent<Slider>();
        Fill= GameObject.Find("SliderDown").transform.Find("JGB_Open_Slider/Fill Area").GetComponent<Image>();
        FillVR= GameObject.Find("phy_zenvano_087_PanelVR").transform.Find("JGB_Open_Slider/Fill Area").GetComponent<Image>();
        ZSL_sliderVR = GameObject.Find("phy_zenvano_087_PanelVR").transform.Find("ZSL_slider").GetComponent<Slider>();
        JGB_Open_Slider = GameObject.Find("SliderDown").transform.Find("JGB_Open_Slider").GetComponent<Slider>();
        JGB_Open_SliderVR = GameObject.Find("phy_zenvano_087_PanelVR").transform.Find("JGB_Open_Slider").GetComponent<Slider>();
        JGB_Model = GameObject.Find("phy_zenvano_087_JiGuangBi").transform.Find("JiGuangBi-01").gameObject;
        JgbCylinder = GameObject.Find("phy_zenvano_087_JiGuangBi").transform.Find("JGB_Cylinder").gameObject;
        GuangXian = GameObject.Find("phy_zenvano_087_JiGuangBi").transform.Find("GuangXian").gameObject;
        SpherePos = JiGuangBi.transform.Find("SpherePos");
        SphereLook = GameObject.Find("SphereLook").transform;
        // Sets the scene title and notes strings that Lab3D exposes.
        Lab3D.titleNamePY = "광선 3-1";
        Lab3D.currentSceneName = "phy_zenvano_087";
        Lab3D.currentSceneTitleName = "광선 3-1 굴절곡선 관찰";
        Lab3D.currentSceneNotesName = "파란색 광선을 선택하고 다른 광선의 굴절곡선을 관찰해 굴절곡선의 차이점을 찾아본다.\n실 험 방 법 :\n1.파란색 방향 리모컨을 사용해 입사광의 방향을 조절한다.";
        BuZhouYi();
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
        ZSL_Value = ZSL_slider.value;
        // Both baselines come from ZSL_slider, so the VR slider's offset is measured from the
        // desktop slider's start value.
        ZSL_ValueVR = ZSL_slider.value;
        ChangeLanguage();
    }

    /// <summary>
    /// Per-frame order: pick handling, drag-bound clamping, then press/release edge tracking, then
    /// aiming JiGuangBi.
    /// </summary>
    void Update()
    {
        // In this mode the picked object comes from ShowLine.NormalTr and VrMaskImage is shown;
        // otherwise a main-camera raycast is used and the mask is hidden.
        if (CameraMain_S.IsChange)
        {
            // IsFirstFrameDown is cleared here and set again only while mouseState is 0, so a held
            // press acts once.
            if (Lab3D.mouseState == 1 && IsFirstFrameDown)
            {
                IsFirstFrameDown = false;
                if (ShowLine.NormalTr != null)
                {
                    if (ShowLine.NormalTr.name == "BoLiMid")
                    {
                        Lab3D.isMouseCtrlButton = true;
                    }
                    if (ShowLine.NormalTr.name == JgbCylinder.name)
                    {
                        JgbCtrl();
                    }
                }
            }
            if (VrMaskImage.activeSelf == false)
            {
                VrMaskImage.SetActive(true);
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.name == JgbCylinder.name)
                    {
                        JgbCtrl();
                    }
                }
            }
            if (VrMaskImage.activeSelf)
            {
                VrMaskImage.SetActive(false);
            }
        }
        // Picks TCControler bounds from JiGuangBi's region so it cannot be dragged into the square
        // |x|,|z| < 0.26. For example, at (-0.5, y, 0.1) the first branch caps x at -0.26. In
        // corner regions the full range applies. Inside the square no branch matches and the
        // bounds stay as they were.
        if (JiGuangBi.activeSelf && JiGuangBi.layer == 8)
        {
            Vector3 v1 = JiGuangBi.transform.position;
            TCControler tc = JiGuangBi.transform.GetComponent<TCControler>();
            // The test z > -0.26 makes an exact z of -0.26 fall to the corner branch below.
            if (v1.x <= -0.26 && v1.z > -0.26 && v1.z <= 0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, -0.4f);
                tc.max = new Vector3(-0.26f, 0.013f, 0.4f);
                tc.Refresh();
            }
            else if (v1.x <= -0.26 && v1.z <= -0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, -0.4f);
                tc.max = new Vector3(1.2f, 0.013f, 0.4f);
                tc.Refresh();
            }
            else if (v1.x <= -0.26 && v1.z >= 0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, -0.4f);
                tc.max = new Vector3(1.2f, 0.013f, 0.4f);
                tc.Refresh();
            }
            else if (v1.x <= 0.26 && v1.x >= -0.26 && v1.z <= -0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, -0.4f);
                tc.max = new Vector3(1.2f, 0.013f, -0.26f);
                tc.Refresh();
            }
            else if (v1.x <= 0.26 && v1.x >= -0.26 && v1.z >= 0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, 0.26f);
                tc.max = new Vector3(1.2f, 0.013f, 0.4f);
                tc.Refresh();
            }
            else if (v1.x >= 0.26 && v1.z > -0.26 && v1.z <= 0.26)
            {
                tc.min = new Vector3(0.26f, 0.013f, -0.4f);
                tc.max = new Vector3(1.2f, 0.013f, 0.4f);
                tc.Refresh();
            }
            else if (v1.x >= 0.26 && v1.z <= -0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, -0.4f);
                tc.max = new Vector3(1.2f, 0.013f, 0.4f);
                tc.Refresh();
            }
            else if (v1.x >= 0.26 && v1.z >= 0.26)
            {
                tc.min = new Vector3(-1.2f, 0.013f, -0.4f);
                tc.max = new Vector3(1.2f, 0.013f, 0.4f);
                tc.Refresh();
            }
        }
        // On the first frame after release, SphereLook snaps back to SpherePos.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            // Snapping SphereLook to SpherePos makes the LookAt below keep JiGuangBi's current
            // heading.
            SphereLook.position = SpherePos.position;
        }
        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameDown = true;
            BooSliderValueChange = false;
            BooSliderValueChangeVR = false;
        }
        if (Lab3D.mouseState == 1 && IsFirstFrameUp == false)
        {
            IsFirstFrameUp = true;
        }
        // Only while SphereLook is on layer 8 does JiGuangBi turn toward it; the arrow object is
        // hidden the first time that happens.
        if (SphereLook.gameObject.layer == 8)
        {
            JiGuangBi.transform.LookAt(SphereLook.position);
            if (huxingjiantou.activeSelf)
            {
                huxingjiantou.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does nothing unless the curve panel is active. The point written is (sin Angle_Z, sin
    /// Angle_R) with angles in degrees. Change_BLZ_ZheSheLV leaves one empty entry, so the first
    /// call grows the list to 2 and fills index 0. The second call grows it to 3, which passes the
    /// Count &gt; 2 test and shows the label_help3 hint.
    /// </summary>
    public void M_btn()
    {
        if (!_PanelCurveObject.gameObject.activeSelf)
        {
            return;
        }
        N_text1.text = "Z축 : ";
        N_text1VR.text = "Z축 : ";
        // Both angles are shown with one decimal place ("f1").
        N_text2.text = "Y축 : " + GuangXian.transform.GetComponent<GuangXianCtrl087>().Angle_R.ToString("f1") + "° / " + GuangXian.transform.GetComponent<GuangXianCtrl087>().Angle_Z.ToString("f1") + "°";
        N_text2VR.text = "Y축 : " + GuangXian.transform.GetComponent<GuangXianCtrl087>().Angle_R.ToString("f1") + "° / " + GuangXian.transform.GetComponent<GuangXianCtrl087>().Angle_Z.ToString("f1") + "°";
        float mm=GuangXian.transform.GetComponent<GuangXianCtrl087>().ReturnZheSheLv();
        N_text3.text = "굴 절 률 : " + mm.ToString();
        N_text3VR.text = "굴 절 률 : " + mm.ToString();
        Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = Mathf.Sin(GuangXian.transform.GetComponent<GuangXianCtrl087>().Angle_Z * Mathf.Deg2Rad);
        Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = Mathf.Sin(GuangXian.transform.GetComponent<GuangXianCtrl087>().Angle_R * Mathf.Deg2Rad);
        Instance087.instance.panelSetting.OnButtonRefreshClick();
        DataNum++;
        if (Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count > 2)
        {
            BuZhouSan();
        }
    }

    /// <summary>
    /// An offset of ff from the baseline gives N = 1.5 + ff/100; with a baseline of 50 and a value
    /// of 60, N = 1.6. Every change also clears the recorded curve.
    /// </summary>
    public void SliderValueChange()
    {
        if (!BooSliderValueChangeVR)
        {
            BooSliderValueChange = true;
            float ff = ZSL_slider.value - ZSL_Value;
            BoLiMid.GetComponent<ZheSheLv_S>().N = 1.5f + ff / 100;
            Change_BLZ_ZheSheLV();
            // The flag set above makes SliderValueChangeVR skip its body until mouseState returns
            // to 0.
            ZSL_sliderVR.value = ZSL_slider.value;
        }
    }

    /// <summary>
    /// Mirror of SliderValueChange for the VR slider, with the same formula and measured from
    /// ZSL_ValueVR.
    /// </summary>
    public void SliderValueChangeVR()
    {
        if (!BooSliderValueChange)
        {
            BooSliderValueChangeVR = true;
            float ff = ZSL_sliderVR.value - ZSL_ValueVR;
            BoLiMid.GetComponent<ZheSheLv_S>().N = 1.5f + ff / 100;
            Change_BLZ_ZheSheLV();
            ZSL_slider.value = ZSL_sliderVR.value;
        }
    }

    /// <summary>
    /// Rebuilds curve 0 from scratch with one empty data entry and fixed XY/linear draw settings.
    /// It then blanks every readout and resets DataNum and IsAllowDragRefresh, so earlier points
    /// are discarded.
    /// </summary>
    public void Change_BLZ_ZheSheLV()
    {
        Instance087.instance.panelSetting.labObjCurve.curves = new List<LabObjectCurve.Curve>();
       _PanelCurveObject.OnButtonClearClick();
        Instance087.instance.panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        // This seeded entry is the slot M_btn fills first, at DataNum 0.
        Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());      
        Instance087.instance.panelSetting.labObjCurve.curves[0].strDataSourceType = "CurveDataType_XY";
        Instance087.instance.panelSetting.labObjCurve.curves[0].strDrawType = "CurveDrawType_LinearCurve";
        Instance087.instance.panelSetting.labObjCurve.curves[0].strShowName = "光线3-2";
        Instance087.instance.panelSetting.labObjCurve.curves[0].strNameX = string.Empty;
        Instance087.instance.panelSetting.labObjCurve.curves[0].strNameY = string.Empty;
        Instance087.instance.panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        _PanelCurveObject.OnButtonRefreshClick();
        N_text1.text = string.Empty;
        N_text1VR.text = string.Empty;
        N_text2.text = string.Empty;
        N_text2VR.text = string.Empty;
        N_text3.text = string.Empty;
        N_text3VR.text = string.Empty;
        DataNum = 0;
        IsAllowDragRefresh = false;
    }

    public void OnApplicationQuit()
    {
        // Puts the time scale back to normal on exit, in case it was changed while running.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Draws the line only when curve 0 has at least two entries; with 0 or 1 it does nothing and
    /// IsAllowDragRefresh stays as it was.
    /// </summary>
    public void CeLiangOver()
    {
        switch (Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count)
        {
            case 0:
            case 1:
                break;

            default:
                {
                    Instance087.instance.panelSetting.DrawLine();
                    IsAllowDragRefresh = true;
                    break;
                }

        }
    }

    /// <summary>
    /// Toggles JgbIsOpen. Opening sets both sliders to 1 and gives JgbCylinder a flatter scale (y
    /// 0.02) in full red. Closing sets them to 0 and gives a taller scale (y 0.05) in darker red.
    /// GuangXian is activated in both branches.
    /// </summary>
    public void JgbCtrl()
    {
        // Calls CheckIsStart on the first interaction if Instance087 has not started yet.
        if (!Instance087.instance.IsStart)
        {
            Instance087.instance.CheckIsStart();
        }
        if (IsChanging)
        {
            return;
        }
        if (JgbIsOpen)
        {
            GuangXian.SetActive(true);
            JgbIsOpen = false;
            IsChanging = true;
            JGB_Open_Slider.value = 0;
            JGB_Open_SliderVR.value = 0;
            IsChanging = false;
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(123f / 255f, 0f, 0f);
        }
        else
        {
            GuangXian.SetActive(true);
            JgbIsOpen = true;
            IsChanging = true;
            JGB_Open_Slider.value = 1;
            JGB_Open_SliderVR.value = 1;
            IsChanging = false;
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0);
        }
    }

    /// <summary>
    /// Sets a random yaw between 181 and 359 degrees and zeroes the pitch and roll.
    /// </summary>
    public void RotatoJiGuangBi()
    {
        JiGuangBi.transform.localEulerAngles = new Vector3(0, Random.Range(181f, 359f), 0);
    }

    /// <summary>
    /// Shows the hint pair keyed label_help1 / label_help11 through TiShiCtrl.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["label_help1"], Lab3D.languagesDic["label_help11"]);
    }

    /// <summary>
    /// Public so other classes can show the label_help2 / label_help21 hint pair.
    /// </summary>
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["label_help2"], Lab3D.languagesDic["label_help21"]);
    }

    /// <summary>
    /// Called by M_btn once curve 0 holds more than two entries.
    /// </summary>
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["label_help3"], Lab3D.languagesDic["label_help31"]);
    }
}
