///光的折射规律实验
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 光的折射规律实验
/// </summary>
public class phy_zenvano_088 : MonoBehaviour
{

    /// <色散激光器摆动开关>
    /// </色散激光器摆动开关>
    private bool JiGuangBiMove = false;

    /// <激光器开关状态>
    /// </激光器开关状态>
    private bool LightIsOpen = false;

    /// <summary>
    /// Reference point on the laser pen. On the first frame after mouse release, Update snaps the
    /// aim object SphereLook back to this position and forward direction.
    /// </summary>
    private Transform SpherePos;

    /// <summary>
    /// Object found by the name "148", the same object as AngleSphere. While its layer is 8, Update
    /// turns the laser pen to face it each frame.
    /// </summary>
    private Transform SphereLook;

    public GameObject JiGuangBi;

    /// <summary>
    /// Turned on and off by LightCtrl. LightCtrl looks it up again by name if the reference is
    /// null.
    /// </summary>
    private GameObject _Light;

    public GameObject _BanYuanBoliZhuan;

    public GameObject AngleSphere;

    public GameObject huxinjiantou;

    /// <激光器缩放控制>
    /// </激光器缩放控制>
    private GameObject BtnCylinder;

    private Button Light_Btn;

    private Button Light_BtnVR;

    private Text Light_Btn_Text;

    private Text Light_Btn_TextVR;

    /// <summary>
    /// Desktop and VR refractive-index sliders are paired. Each change handler copies its value to
    /// the other slider and updates the shared glass index.
    /// </summary>
    private Slider ZSL_slider;

    private Slider ZSL_sliderVR;

    /// <summary>
    /// Shows the pen's open state: JgbCtrl writes 0 for closed and 1 for open. Start overwrites the
    /// Inspector value with a lookup of "Slider2".
    /// </summary>
    public Slider JGB_Open_Slider;

    public Slider JGB_Open_SliderVR;

    /// <summary>
    /// Assigned in Start from the fill image of each "Slider2".
    /// </summary>
    public Image Fill, FillVR;

    /// <正在更改状态>
    /// </正在更改状态>
    private bool IsChanging;

    /// <激光器张开状态>
    /// </激光器张开状态>
    public bool JgbIsOpen;

    /// <激光器筒体>
    /// </激光器筒体>
    private GameObject JgbCylinder;

    /// <激光笔指示光线>
    /// </激光笔指示光线>
    private GameObject GuangXian;

    /// <summary>
    /// Label that shows the refractive index. The slider handlers append the current N with three
    /// decimals.
    /// </summary>
    private Text ZSL_text;

    private Text ZSL_textVR;

    /// <折射率滚动条值>
    /// </折射率滚动条值>
    private float ZSL_Value;

    /// <折射率滚动条值>
    /// </折射率滚动条值>
    private float ZSL_ValueVR;

    /// <summary>
    /// Edge flag: set while the mouse is held, so Update can run its release handling once, on the
    /// first frame back at state 0.
    /// </summary>
    private bool IsFirstFrameUp = false;

    /// <summary>
    /// Edge flag: reset to true on every mouse-up frame, so a cylinder click toggles the pen only
    /// once per press.
    /// </summary>
    private bool IsFirstFrameDown = false;

    /// <滑动条值改变状态>
    /// </滑动条值改变状态>
    private bool BooSliderValueChange;

    /// <滑动条值改变状态>
    /// </滑动条值改变状态>
    private bool BooSliderValueChangeVR;

    public RectTransform biaoGe;

    /// <summary>
    /// Captions filled in by ChangeLanguage from the language dictionary.
    /// </summary>
    public Text restart, vrrestart, jiGuangBiKaiGuanText, vrjiGuangBiKaiGuanText, biaoGeBiaoTiText, ceLiangCiShu
        , lingJieJiao, zheSheLv, zheSheLvDaoShu, biaoGeJiLuText, biaoGeQingKongText, biaoGeTianJiaText, biaoGeShanChutext, linJieBtnTx, vrlinJieBtnTx;










    /// <summary>
    /// 多语言处理
    /// </summary>
    public void ChangeLanguage()
    {
        // Must run after Start, because Light_Btn_Text, ZSL_text and their VR copies are private
        // and only assigned there. An earlier call dereferences null fields.
        restart.text = Lab3D.languagesDic["104"];
        vrrestart.text = Lab3D.languagesDic["104"];
        jiGuangBiKaiGuanText.text = Lab3D.languagesDic["3"];
        vrjiGuangBiKaiGuanText.text = Lab3D.languagesDic["3"];
        biaoGeBiaoTiText.text = Lab3D.languagesDic["19"];
        ceLiangCiShu.text = Lab3D.languagesDic["0"];
        lingJieJiao.text = Lab3D.languagesDic["99"];
        zheSheLv.text = Lab3D.languagesDic["100"];
        zheSheLvDaoShu.text = Lab3D.languagesDic["101"];
        biaoGeJiLuText.text = Lab3D.languagesDic["97"];
        biaoGeQingKongText.text = Lab3D.languagesDic["98"];
        biaoGeTianJiaText.text = Lab3D.languagesDic["96"];
        biaoGeShanChutext.text = Lab3D.languagesDic["95"];
        linJieBtnTx.text = Lab3D.languagesDic["102"];
        vrlinJieBtnTx.text = Lab3D.languagesDic["102"];
        Light_Btn_Text.text = Lab3D.languagesDic["2"];
        Light_Btn_TextVR.text = Lab3D.languagesDic["2"];
        // The refractive-index value is left off here. It is appended only when a slider moves, so
        // after a language change the label shows no number until the next slider change.
        ZSL_text.text = Lab3D.languagesDic["6"] + Lab3D.languagesDic["7"];
        ZSL_textVR.text = Lab3D.languagesDic["6"] + Lab3D.languagesDic["7"];
    }

    void Awake()
    {
    }

    void Start()
    {

        // Every lookup is by scene name or child path. A missing object makes the chained call
        // throw, and Start stops partway. JiGuangBi is public, but any Inspector value is replaced
        // here.
        JiGuangBi = GameObject.Find("JiGuangBi");//获取激光器对象
        SpherePos = JiGuangBi.transform.Find("GuangYuan");
        // SphereLook and AngleSphere (set below) end up pointing at the same scene object.
        SphereLook = GameObject.Find("148").transform;
        Light_Btn = GameObject.Find("Panel1").transform.Find("Btn_1").GetComponent<Button>();//水平按钮
        Light_BtnVR = GameObject.Find("Panel1VR").transform.Find("Btn_1").GetComponent<Button>();//水平按钮
        Light_Btn_Text = GameObject.Find("Panel1").transform.Find("Btn_1/Text").GetComponent<Text>();
        Light_Btn_TextVR = GameObject.Find("Panel1VR").transform.Find("Btn_1/Text").GetComponent<Text>();
        ZSL_slider = GameObject.Find("Panel1").transform.Find("Slider1").GetComponent<Slider>();//折射率滚动条组件
        ZSL_sliderVR = GameObject.Find("Panel1VR").transform.Find("Slider1").GetComponent<Slider>();//折射率滚动条组件
        JGB_Open_Slider = GameObject.Find("Panel1").transform.Find("Slider2").GetComponent<Slider>();//激光笔频率
        JGB_Open_SliderVR = GameObject.Find("Panel1VR").transform.Find("Slider2").GetComponent<Slider>();//激光笔频率
        ZSL_text = GameObject.Find("Panel1").transform.Find("Text").GetComponent<Text>();
        ZSL_textVR = GameObject.Find("Panel1VR").transform.Find("Text").GetComponent<Text>();
        // Baseline values, so the slider handlers can work on the change since the last call
        // instead of the absolute slider value.
        ZSL_Value = ZSL_slider.value;//折射率滚动条初值
        ZSL_ValueVR = ZSL_sliderVR.value;//折射率滚动条初值
        Fill = GameObject.Find("Panel1").transform.Find("Slider2/Fill Area/Fill").GetComponent<Image>();
        FillVR = GameObject.Find("Panel1VR").transform.Find("Slider2/Fill Area/Fill").GetComponent<Image>();

        AngleSphere = GameObject.Find("148");
        huxinjiantou = JiGuangBi.transform.Find("156").gameObject;
        // BtnCylinder and JgbCylinder refer to the same child, "pCylinder11".
        BtnCylinder = GameObject.Find("JiGuangBi").transform.Find("pCylinder11").gameObject;
        JgbCylinder = GameObject.Find("JiGuangBi").transform.Find("pCylinder11").gameObject;
        GuangXian = GameObject.Find("JiGuangBi").transform.Find("GuangXian").gameObject;
        _Light = GameObject.Find("Light");
        _BanYuanBoliZhuan = GameObject.Find("BanYuanBoliZhuan").transform.Find("glass").gameObject;
        //笔记
        Lab3D.currentSceneNotesName = "phy_zenvano_088";
        Lab3D.titleNamePY = "guangdezhesheguilvsyan";
        // Reading .material gives each renderer its own material instance. Queue 3500 draws these
        // glass parts after the default transparent queue (3000). The angle sphere at 2999 draws
        // just before that queue, so the glass is drawn over it.
        _BanYuanBoliZhuan.transform.GetChild(1).GetComponent<Renderer>().material.renderQueue = 3500; ;
        _BanYuanBoliZhuan.transform.GetChild(3).GetComponent<Renderer>().material.renderQueue = 3500; ;
        _BanYuanBoliZhuan.transform.GetChild(2).GetComponent<Renderer>().material.renderQueue = 3500; ;
        AngleSphere.transform.GetComponent<Renderer>().material.renderQueue = 2999; ;
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.35f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.currentSceneName = "phy_zenvano_088";
        Lab3D.currentSceneTitleName = "ExpTitle";

        // Runs after all lookups, because ChangeLanguage writes to the text components found
        // above.
        BuZhouYi();//步骤一提示
        ChangeLanguage();

    }

    /// <summary>
    /// 鼠标按压、激光笔瞄准以及折射率滚动条同步状态控制
    /// </summary>
    private void Update()
    {
        if (Lab3D.mouseState == 1)//鼠标按住时：点击激光笔筒体则切换激光笔张开状态
        {
            // Layer 8 on the cylinder marks it as clicked. The layer is reset to 0 right after
            // toggling and again on every mouse-up frame.
            if (JgbCylinder.layer == 8 && IsFirstFrameDown == true)
            {
                IsFirstFrameDown = false;
                JgbCtrl();
                JgbCylinder.layer = 0;
                ShowLine.IsResUse = true;//隐藏入射点辅助线
            }
        }
        // Clearing both slider flags here ends the lock taken by whichever slider moved first
        // during this press.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp == true)//鼠标松开的第一帧：复位滑动条状态和瞄准球
        {
            IsFirstFrameUp = false;
            BooSliderValueChange = false;
            BooSliderValueChangeVR = false;
            SphereLook.position = SpherePos.position;
            SphereLook.forward = SpherePos.forward;    //  指向目标的方向与目标前方点的方向要一致
        }

        // LookAt runs every frame while the aim object is on layer 8. Each mouse-up frame sets it
        // back to layer 0, so the pen only follows it during a press.
        if (SphereLook.gameObject.layer == 8)//当激光笔瞄准可转动球区域
        {
            JiGuangBi.transform.LookAt(SphereLook.position);
            if (huxinjiantou.activeSelf == true)
            {
                huxinjiantou.SetActive(false);
            }

        }

        if (Lab3D.mouseState == 1 && IsFirstFrameUp == false)
        {
            IsFirstFrameUp = true;
        }
        // Runs on every frame the mouse is up, not just the first one. Any layer-8 marking set by
        // other code lasts only while the button is held.
        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameDown = true;
            JgbCylinder.layer = 0;//退出隐身状态
            SphereLook.gameObject.layer = 0;
        }

    }
    #region 折射率和折射角度的关系（小蓝框部分）
    /// <summary>
    /// 激光器开关系统函数
    /// </summary>
    public void LightCtrl()
    {
        if (_Light == null)
            _Light = GameObject.Find("Light");
        // Toggles the light object and the "SourceObj/Cylinder" child together, and switches the
        // button caption between keys "3" and "2". Both parts are looked up by name each time.
        if (LightIsOpen)
        {
            LightIsOpen = false;
            _Light.SetActive(false);
            Light_Btn_Text.text = Lab3D.languagesDic["3"];
            Light_Btn_TextVR.text = Lab3D.languagesDic["3"];
            GameObject.Find("SourceObj").transform.Find("Cylinder").gameObject.SetActive(false);

        }
        else
        {
            LightIsOpen = true;
            _Light.SetActive(true);
            Light_Btn_Text.text = Lab3D.languagesDic["2"];
            Light_Btn_TextVR.text = Lab3D.languagesDic["2"];
            GameObject.Find("SourceObj").transform.Find("Cylinder").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 折射率滚动条值改变系统，实现物理计算
    /// </summary>
    public void SliderValueChange()
    {
        // Guard against the handlers calling each other. If writing ZSL_sliderVR.value below fires
        // the VR slider's change event and that calls SliderValueChangeVR, the call sees
        // BooSliderValueChange and returns. While the mouse stays down, only the slider moved
        // first can change N.
        if (BooSliderValueChangeVR)
        {
            return;
        }
        else
        {
            BooSliderValueChange = true;
            float _ZSL_Value;
            // Applies the change, not the absolute value. For example, moving the slider from 50
            // to 60 gives a change of 10, so N on the glass and on its first child each rise by
            // 0.1. The two N values keep whatever gap they started with.
            _ZSL_Value = ZSL_slider.value - ZSL_Value;
            ZSL_Value = ZSL_slider.value;

            _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N += _ZSL_Value / 100;
            _BanYuanBoliZhuan.transform.GetChild(0).GetComponent<ZheSheLv_S>().N += _ZSL_Value / 100;
            // The VR baseline is updated as well, so the next VR change is measured from the value
            // just copied over.
            ZSL_sliderVR.value = ZSL_slider.value;
            ZSL_ValueVR = ZSL_sliderVR.value;
            // "f3" formats N to three decimals, so 1.5 shows as "1.500".
            ZSL_text.text = Lab3D.languagesDic["6"] + Lab3D.languagesDic["7"] + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("f3");
            ZSL_textVR.text = Lab3D.languagesDic["6"] + Lab3D.languagesDic["7"] + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("f3");
        }
    }
    #endregion
    #region 设置折射率滚动条和vr折射率滚动条联动
    public void SliderValueChangeVR()
    {
        if (BooSliderValueChange)
        {
            return;
        }
        else
        {
            
            BooSliderValueChangeVR = true;
            float _ZSL_ValueVR;
            // Same delta method as SliderValueChange, reading the VR slider and mirroring to the
            // desktop one. Each handler divides by 100.
            _ZSL_ValueVR = ZSL_sliderVR.value - ZSL_ValueVR;
            ZSL_ValueVR = ZSL_sliderVR.value;
            _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N += _ZSL_ValueVR / 100;
            _BanYuanBoliZhuan.transform.GetChild(0).GetComponent<ZheSheLv_S>().N += _ZSL_ValueVR / 100;
            ZSL_slider.value = ZSL_sliderVR.value;
            ZSL_Value = ZSL_slider.value;
            ZSL_text.text = Lab3D.languagesDic["6"] + Lab3D.languagesDic["7"] + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("f3");
            ZSL_textVR.text = Lab3D.languagesDic["6"] + Lab3D.languagesDic["7"] + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("f3");
        }
    }
    #endregion
    /// <summary>
    /// 退出场景时调用
    /// </summary>
    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// 激光笔系统函数
    /// </summary>
    public void JgbCtrl()
    {
        // The start check through Instance088 runs before the IsChanging guard, so it runs even
        // when the toggle itself is skipped.
        if (!Instance088.instance.IsStart)
        {
            Instance088.instance.CheckIsStart();
        }
        // IsChanging is set and cleared inside the same branch. It blocks only calls that come
        // back into JgbCtrl while the two slider values are being written.
        if (IsChanging)
        {
            return;
        }
        if (JgbIsOpen)
        {
            // Both branches switch the indicator line on. Only the slider value, the cylinder
            // height and the colour differ between the open and closed states.
            GuangXian.SetActive(true);
            JgbIsOpen = false;
            IsChanging = true;
            JGB_Open_Slider.value = 0;
            JGB_Open_SliderVR.value = 0;
            IsChanging = false;
            // Closed state: slider 0, cylinder Y scale 0.05, dark red. The open branch uses Y
            // scale 0.02 and full red.
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(0.48235294f, 0f, 0f);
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
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f);
        }

    }

    public void OnMouseClick()
    {
        // Only sets the shared flag on Lab3D. Nothing else in this class reads it.
        Lab3D.isMouseCtrlButton = true;
    }

    public static void BuZhouYi()
    {
        // Each step method shows two language entries as a pair. The keys count down from
        // "94"/"93" for step one to "86"/"85" for step five.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["94"], Lab3D.languagesDic["93"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["92"], Lab3D.languagesDic["91"]);
    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["90"], Lab3D.languagesDic["89"]);
    }
    public static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["88"], Lab3D.languagesDic["87"]);
    }
    public static void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["86"], Lab3D.languagesDic["85"]);
    }

    //提示信息
    public static void TiShiXuanZhongQingChuShuJu()
    {
        // Each hint method passes one language entry and the same argument 3 to TiShiMess.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["84"], 3);
    }
    public static void TiShiMeiYouBiaoGe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["83"], 3);
    }
    public static void TiShiBuNengCaiJi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["1"], 3);
    }
    #region 激光笔角度旋转(与激光笔指向相切小球的坐标相关)
    public void RotatoPos()
    {
        // Local Euler Y is in the range 0 to 360. Values below 180 mean the pen is turned to the
        // positive side, so the positive critical tilt is kept. Otherwise the pen is mirrored to
        // the negative side.
        Vector3 _SIY = JiGuangBi.transform.localEulerAngles;
        if (_SIY.y < 180)
        {
            // Pre-tilts the pen so the ray meets the curved face at the critical angle asin(1/N),
            // converted to degrees by Mathf.Rad2Deg. For example, N = 1.5 gives about 41.81°, set to
            // 41.71° because of the 0.1° margin. N must be at least 1, or Asin gets an argument
            // above 1 and returns NaN.
            JiGuangBi.transform.localEulerAngles = new Vector3(0, Mathf.Asin(1 / _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N) * Mathf.Rad2Deg - 0.1f, 0);
        }
        else
        {
            // Mirror of the branch above, with the 0.1° margin again taken toward zero. For
            // example, N = 1.5 gives about -41.71°, which Unity stores as about 318.29°.
            JiGuangBi.transform.localEulerAngles = new Vector3(0, -Mathf.Asin(1 / _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N) * Mathf.Rad2Deg + 0.1F, 0);
        }
    }
    #endregion

}
