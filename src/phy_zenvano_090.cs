/*
 * Simulates a water-filling and draining experiment for a 3D lab scene. A valve object (jgb) casts
 * a beam that is checked by a raycast each frame. A tween sequence on DaKongQi reveals MuSai and
 * WaterHole. Water is poured into SLPwater up to a 1.92 height scale, then drained through the
 * hole into SCwater while particle speed falls. All of this is driven from Update by shared flags
 * (isdakai, IsAddWater, IsStartDelay, DrawOffWater, isDaKong) and by one shared tick timer,
 * PerTime. Step prompts go to TiShiCtrl, and valve toggles are mirrored to YLscripts on the
 * "Ovens(Clone)" object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class phy_zenvano_090 : MonoBehaviour
{
    public Transform jgb;
    public GameObject lineperfab;
    public GameObject LightSpot;
    RaycastHit hit;
    Ray ray;
    /// <summary>
    /// Set only by JgbCtrl; while true, Update re-casts the beam every frame and adjusts its length
    /// and colour.
    /// </summary>
    bool isdakai;
    float linescale;
    bool isDaKong;
    /// <summary>
    /// Both tweens are built once in Start and kept paused so Update and AniPlayBackwards can start
    /// them later.
    /// </summary>
    Tweener MoveAni;
    Tweener MoveAniBack;
    public GameObject DaKongQi;
    public GameObject WaterHole;
    public GameObject SLPwater;
    public GameObject SCwater;

    public GameObject MuSai;
    public bool IsAddWater;
    public bool DrawOffWater;

    /// <summary>
    /// One tick timer shared by filling and draining; the two never run together because AddWater
    /// and drawwater each refuse to start while the other flag is set.
    /// </summary>
    float PerTime;
    float DelayTime;
    bool IsStartDelay;
    float WaterChangeSpeed;
    /// <summary>
    /// Number of 0.1-second drain ticks estimated by drawwater; it scales the per-tick particle
    /// slowdown and is handed to _drawwater.drawwater.
    /// </summary>
    float NeedTime;
    public DrawWater _drawwater;

    public Material GZcolor;
    public Material GZwater;
    /// <summary>
    /// Original particle start colour, restored whenever the beam leaves the oven or the valve
    /// closes.
    /// </summary>
    Color RecordColor;

    public ParticleSystem particlesystem;

    public ParticleSystem particleSystem;

    public GameObject Image;
    public GameObject ImageVR;

    public GameObject Slider;
    public GameObject SliderVR;



    public GameObject ShaoBeiDaoShui;
    public GameObject ShaoBei;
    public GameObject AddWaterPS;

    public Slider JGB_Open_Slider;
    public Slider JGB_Open_SliderVR;
    public Image Fill;
    public Image FillVR;

    /// <summary>
    /// Re-entrancy guard: while JgbCtrl writes slider values, any nested call into JgbCtrl (for
    /// example from a slider change handler) returns at once.
    /// </summary>
    bool IsChanging;

    public GameObject OpenCylinder;

    YLscripts ylscripts;
    /// <summary>
    /// Edge flag so the Lab3D.mouseState press path runs JgbCtrl once per press; it is re-armed
    /// when mouseState returns to 0.
    /// </summary>
    bool IsFirstFrameDown;

    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    /// <summary>
    /// Fills the restart and switch-slider labels, for both desktop and VR, from
    /// Lab3D.languagesDic.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[AnimationData.此次添加的翻译];
        vrrestartText.text = Lab3D.languagesDic[AnimationData.此次添加的翻译];
        kaiGuanSliderText.text = Lab3D.languagesDic[AnimationData.此次添加的翻译];
        vrkaiGuanSliderText.text = Lab3D.languagesDic[AnimationData.此次添加的翻译];
    }

    private void Start()
    {
        // 此次添加语言切换
        ChangeLanguage();

        // 初始化3D页面状态相关数据
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.55f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.4f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_090";

        // 初始化状态相关数据
        Lab3D.currentSceneTitleName = AnimationData.此次添加的翻译;
        Lab3D.currentSceneNotesName = AnimationData.此次添加的翻译;
        Lab3D.titleNamePY = AnimationData.此次添加的翻译;

        isdakai = false;//监管表是否正在开启倒出中
        isDaKong = false;
        linescale = 0.025f;
        // SetAutoKill(false) keeps each tween alive after it completes, so a reference stays valid
        // for later Play calls.
        MoveAni = DaKongQi.transform.DOMoveX(-0.034f, 0.5f);
        DG.Tweening.TweenSettingsExtensions.SetAutoKill(MoveAni, false);
        DG.Tweening.TweenExtensions.Pause(MoveAni);
        MoveAniBack = DaKongQi.transform.DOMoveX(-0.2f, 0.5f);
        DG.Tweening.TweenSettingsExtensions.SetAutoKill(MoveAniBack, false);
        DG.Tweening.TweenExtensions.Pause(MoveAniBack);

        IsAddWater = false;
        DrawOffWater = false;
        PerTime = 0.1f;
        DelayTime = 0.7f;
        IsStartDelay = false;

        WaterChangeSpeed = 0.007f;

        JGB_Open_Slider = GameObject.Find(AnimationData.屑公尘片瞎级咏镜灯阶).transform.Find(AnimationData.此次添加的翻译).GetComponent<Slider>();
        JGB_Open_SliderVR = GameObject.Find(AnimationData.虽郑省届因恐女佑灯阶).transform.Find(AnimationData.此次添加的翻译).GetComponent<Slider>();
        Fill = GameObject.Find(AnimationData.屑公尘片瞎级咏镜灯阶).transform.Find(AnimationData.此次添加的翻译).GetComponent<Image>();
        FillVR = GameObject.Find(AnimationData.虽郑省届因恐女佑灯阶).transform.Find(AnimationData.此次添加的翻译).GetComponent<Image>();

        // Needs an object named exactly "Ovens(Clone)" with YLscripts in the scene at Start, or
        // later JgbCtrl calls fail.
        ylscripts = GameObject.Find("Ovens(Clone)").GetComponent<YLscripts>();

        // Copies the colour channel by channel into a separate Color value, kept for later
        // restores.
        RecordColor = new Color(particleSystem.GetComponent<ParticleSystem>().startColor.r, particleSystem.GetComponent<ParticleSystem>().startColor.g,
            particleSystem.GetComponent<ParticleSystem>().startColor.b, particleSystem.GetComponent<ParticleSystem>().startColor.a);

        // Shows the first step prompt as soon as the scene is set up.
        BuZhouYi();
    }

    void Update()
    {
        if (isdakai)
        {
            // The beam starts at the line object and points along the valve's negative forward
            // axis.
            ray = new Ray(lineperfab.transform.position, -jgb.forward);

            // Water-layer colliders are masked out, so the beam passes through the liquid meshes
            // to whatever is behind them.
            if (Physics.Raycast(ray.origin, ray.direction, out hit, 100, ~(1 << LayerMask.NameToLayer("Water"))))
            {
                if (hit.collider.name == "Toushi")
                {
                    lineperfab.transform.localScale = new Vector3(linescale, linescale, -20);
                }
                else if (hit.collider.gameObject.name == "Ovens(Clone)")
                {
                    if (DrawOffWater)
                    {
                        // While draining, the beam is shortened to 2.5 times the hit distance,
                        // negated like the -20 default, and takes the GZcolor tint.
                        lineperfab.transform.localScale = new Vector3(linescale, linescale, -Vector3.Distance(lineperfab.transform.position, hit.point) * 2.5f);
                        particleSystem.GetComponent<ParticleSystem>().startColor = GZcolor.color;
                        LightSpot.SetActive(true);
                        _drawwater.waterParent.SetActive(true);
                        if (!_drawwater.isdrawwater)
                        {
                            // Starts the external water effect only once per drain, guarded by its
                            // own isdrawwater flag.
                            _drawwater.drawwater(NeedTime);
                        }
                        if (!Image.activeSelf)
                        {
                            Image.SetActive(true);
                            ImageVR.SetActive(true);
                            Slider.SetActive(true);
                            SliderVR.SetActive(true);
                        }
                    }
                    else
                    {
                        lineperfab.transform.localScale = new Vector3(linescale, linescale, -20);
                        // Beam on the oven with no drain running: the external water is cleared
                        // and the readout UI hidden.
                        _drawwater.DelWater();
                        if (ImageVR.activeSelf)
                        {
                            Image.SetActive(false);
                            ImageVR.SetActive(false);
                            Slider.SetActive(false);
                            SliderVR.SetActive(false);
                        }
                    }
                }
                else
                {
                    particleSystem.GetComponent<ParticleSystem>().startColor = RecordColor;
                    lineperfab.transform.localScale = new Vector3(linescale, linescale, -Vector3.Distance(lineperfab.transform.position, hit.point) * 2.5f);
                    LightSpot.SetActive(false);
                }
            }

            // Handles the case where the raycast found no collider: the beam goes back to full
            // length and any drain visuals are hidden.
            if (hit.collider == null)
            {
                lineperfab.transform.localScale = new Vector3(linescale, linescale, -20);
                if (DrawOffWater)
                {
                    particleSystem.GetComponent<ParticleSystem>().startColor = RecordColor;
                    LightSpot.SetActive(false);
                    _drawwater.waterParent.SetActive(false);
                }
                if (Slider.activeSelf)
                {
                    Image.SetActive(false);
                    ImageVR.SetActive(false);
                    Slider.SetActive(false);
                    SliderVR.SetActive(false);
                }
            }
        }

        // Filling: each tick raises SLPwater by 0.007. With an open WaterHole there is no cap;
        // otherwise it stops at 1.92.
        if (IsAddWater)
        {
            PerTime -= Time.deltaTime;
            // The fill tick fires once PerTime falls 0.01 below its 0.1 reset. At 60 fps one
            // frame's 0.0167 already crosses it, so it grows once per frame. From 0 it needs
            // 1.92/0.007 ≈ 275 ticks, about 4.6 s.
            if (PerTime <= 0.09f)
            {
                if (WaterHole.activeSelf)
                {
                    SLPwater.transform.localScale += new Vector3(0, WaterChangeSpeed, 0);
                }
                else
                {
                    Vector3 recordscale = SLPwater.transform.localScale;
                    if (recordscale.y <= 1.92)
                    {
                        SLPwater.transform.localScale += new Vector3(0, WaterChangeSpeed, 0);
                        if (!AddWaterPS.activeSelf)
                        {
                            AddWaterPS.SetActive(true);
                        }
                    }
                    else
                    {
                        // Full: filling ends, the beaker returns to its rest position, and the
                        // next step is prompted only if MuSai is showing; then MuSai's slide range
                        // is widened to -0.0455..-0.0145 on X.
                        IsAddWater = false;
                        ShaoBei.SetActive(true);
                        ShaoBei.transform.position = new Vector3(-0.8f, 0.14f, 0);
                        ShaoBei.transform.Find(AnimationData.此次添加的翻译).gameObject.SetActive(false);
                        ShaoBeiDaoShui.SetActive(false);
                        AddWaterPS.SetActive(false);
                        if (MuSai.activeSelf)
                        {
                            BuZhouSan();
                        }
                        if (MuSai.activeSelf)
                        {
                            MuSai.GetComponent<TCControler>().min = new Vector3(-0.0455f, MuSai.transform.position.y, 0);
                            MuSai.GetComponent<TCControler>().max = new Vector3(-0.0145f, MuSai.transform.position.y, 0);
                            MuSai.GetComponent<TCControler>().Refresh();
                        }
                    }
                }
                PerTime = 0.1f;
            }
        }

        if (IsStartDelay)
        {
            // DelayTime is set only in Start, so after the first pour it stays at or below zero
            // and later delays end on their first frame.
            DelayTime -= Time.deltaTime;
            if (DelayTime <= 0)
            {
                Vector3 waterscale = SLPwater.transform.localScale;
                // A zero height marks an empty container, so X and Z are set to 0.8 before filling
                // starts from Y 0.
                if (waterscale.y == 0)
                {
                    SLPwater.transform.localScale = new Vector3(0.8f, 0, 0.8f);
                }
                IsAddWater = true;
                IsStartDelay = false;
            }
        }

        // Draining runs only after MuSaiCtrl has hidden MuSai, and never during a fill.
        if (DrawOffWater && !IsAddWater && !MuSai.activeSelf)
        {
            PerTime -= Time.deltaTime;

            if (PerTime <= 0)
            {
                Vector3 recordscale = SLPwater.transform.localScale;
                // Drains down to (hole Y − 0.2) × 5. With the hole at Y 0.4 that is 1.0, so from
                // 1.92 it takes about 132 ticks (~13 s).
                if (recordscale.y >= (WaterHole.transform.position.y - 0.2f) * 5)
                {
                    SLPwater.transform.localScale -= new Vector3(0, WaterChangeSpeed, 0);
                    SCwater.transform.localScale += new Vector3(0, 0, WaterChangeSpeed * 4);
                    // Each tick cuts particle speed by 1.6/NeedTime. For the 0.4 hole, NeedTime ≈
                    // 152.9, so the 132 ticks lower it from 2 to about 0.62.
                    particleSystem.startSpeed -= 4f / NeedTime * 0.4f;
                }
                else
                {
                    Image.SetActive(false);
                    ImageVR.SetActive(false);
                    LightSpot.SetActive(false);
                    DrawOffWater = false;
                    particleSystem.Stop();
                    particleSystem.gameObject.SetActive(false);
                    particlesystem.gameObject.SetActive(false);
                    particlesystem.Stop();
                    // Detaching the valve from its parent ends the drain; every drain visual and
                    // the readout UI are turned off in the same tick.
                    jgb.transform.parent = null;
                    Slider.SetActive(false);
                    SliderVR.SetActive(false);
                    print(3);
                }
                PerTime = 0.1f;
            }
        }

        // isDaKong is never set back to false here; once set, this branch repeats every frame,
        // replaying MoveAni and re-attaching the OnComplete handler.
        if (isDaKong)
        {
            DG.Tweening.TweenExtensions.Play(MoveAni);
            DaKongQi.GetComponent<BoxCollider>().enabled = false;
            DG.Tweening.TweenSettingsExtensions.OnComplete(MoveAni, delegate
            {
                AniPlayBackwards();
            });
        }
        else if (DaKongQi.GetComponent<DaKongQiCtrl>().RightPos && !WaterHole.activeSelf)
        {
            // Once DaKongQiCtrl reports RightPos and the hole is still closed, the object snaps to
            // X -0.4 and moves to layer 0 before the slide starts.
            DaKongQi.transform.position = new Vector3(-0.4f, DaKongQi.transform.position.y, 0);
            isDaKong = true;
            DaKongQi.layer = 0;
        }

        // Shared-pointer path: a press that selected "JinGuanBiao" through ShowLine toggles the
        // valve, then clears the selection and sets IsResUse.
        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;
            if (ShowLine.NormalTr != null && ShowLine.NormalTr.name == "JinGuanBiao")
            {
                JgbCtrl();
                ShowLine.NormalTr = null;
                ShowLine.IsResUse = true;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Direct path: a left click whose camera ray hits "JinGuanBiao" within 100 units also
            // toggles the valve.
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit mouseHit;
            if (Physics.Raycast(mouseRay, out mouseHit, 100) && mouseHit.collider.name == "JinGuanBiao")
            {
                JgbCtrl();
            }
        }

        if (Lab3D.mouseState == 0 && !IsFirstFrameDown)
        {
            IsFirstFrameDown = true;
        }
    }
    /// <summary>
    /// Toggles the valve. Closing hides the beam and readout, sets both sliders to 0, and turns the
    /// indicator cylinder dark red at height 0.05. Opening does the reverse, with height 0.02 and
    /// bright red. YLscripts.JgbCtrl is called either way.
    /// </summary>
    public void JgbCtrl()
    {
        if (IsChanging)
        {
            return;
        }
        if (isdakai)
        {
            lineperfab.SetActive(false);
            isdakai = false;
            particleSystem.GetComponent<ParticleSystem>().startColor = RecordColor;

            if (Image.activeSelf)
            {
                Image.SetActive(false);
                ImageVR.SetActive(false);
                Slider.SetActive(false);
                SliderVR.SetActive(false);
            }

            IsChanging = true;
            JGB_Open_Slider.value = 0;
            JGB_Open_SliderVR.value = 0;
            IsChanging = false;

            ylscripts.JgbCtrl();

            LightSpot.SetActive(false);
            OpenCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            ((MeshRenderer)OpenCylinder.GetComponent("MeshRenderer")).material.color = new Color(0.48235294f, 0f, 0f, 1);
        }
        else
        {
            lineperfab.SetActive(true);
            isdakai = true;

            IsChanging = true;
            JGB_Open_Slider.value = 1;
            JGB_Open_SliderVR.value = 1;
            IsChanging = false;

            ylscripts.JgbCtrl();

            // Reopening during a drain brings the light spot back at once instead of waiting for
            // the next raycast.
            if (DrawOffWater && !LightSpot.activeSelf)
            {
                LightSpot.SetActive(true);
            }
            OpenCylinder.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
            ((MeshRenderer)OpenCylinder.GetComponent("MeshRenderer")).material.color = new Color(1, 0, 0, 1);
        }
    }

    /// <summary>
    /// Runs when MoveAni completes: it plays MoveAniBack, shows MuSai, and aligns WaterHole and
    /// MuSai to DaKongQi's height.
    /// </summary>
    public void AniPlayBackwards()
    {
        DG.Tweening.TweenExtensions.Play(MoveAniBack);

        DG.Tweening.TweenSettingsExtensions.OnComplete(MoveAniBack, delegate
        {
            AniBackOver();
        });

        MuSai.SetActive(true);
        if (MuSai.activeSelf)
        {
            WaterHole.transform.position = new Vector3(WaterHole.transform.position.x, DaKongQi.transform.position.y, 0);
            MuSai.transform.position = new Vector3(MuSai.transform.position.x, DaKongQi.transform.position.y, 0);
            // Min and max share X -0.0145, which locks MuSai in place until AniBackOver or the
            // fill completion widens the range.
            MuSai.GetComponent<TCControler>().min = new Vector3(-0.0145f, MuSai.transform.position.y, 0);
            MuSai.GetComponent<TCControler>().max = new Vector3(-0.0145f, MuSai.transform.position.y, 0);
            MuSai.GetComponent<TCControler>().Refresh();

            Lab3D.UpdatePlayerAndPlayerControl();
        }
        // The collider turned off while MoveAni played is re-enabled here.
        DaKongQi.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Runs after MoveAniBack completes. A container already at 1.92 gets the next prompt and an
    /// unlocked MuSai; otherwise BuZhouEr asks for filling first. Either way DaKongQi is hidden.
    /// </summary>
    public void AniBackOver()
    {
        Vector3 recordscale = SLPwater.transform.localScale;
        if (recordscale.y >= 1.92f)
        {
            BuZhouSan();
            if (MuSai.activeSelf)
            {
                MuSai.GetComponent<TCControler>().min = new Vector3(-0.0455f, MuSai.transform.position.y, 0);
                MuSai.GetComponent<TCControler>().max = new Vector3(-0.0145f, MuSai.transform.position.y, 0);
                MuSai.GetComponent<TCControler>().Refresh();
            }
        }
        else
        {
            BuZhouEr();
        }

        DaKongQi.SetActive(false);
    }

    /// <summary>
    /// BuZhouYi, BuZhouEr and BuZhouSan each send a fixed pair of language-table strings to
    /// TiShiCtrl.BuZhouMess.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[AnimationData.此次添加的翻译], Lab3D.languagesDic[AnimationData.此次添加的翻译]);
    }
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[AnimationData.此次添加的翻译], Lab3D.languagesDic[AnimationData.此次添加的翻译]);
    }
    private static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[AnimationData.此次添加的翻译], Lab3D.languagesDic[AnimationData.此次添加的翻译]);
    }
    /// <summary>
    /// Ignored while draining or filling. Otherwise it shows the pouring beaker and arms the delay
    /// that Update turns into IsAddWater.
    /// </summary>
    public void AddWater()
    {
        if (!DrawOffWater)
        {
            if (!IsAddWater)
            {
                IsStartDelay = true;
                ShaoBeiDaoShui.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts a drain only when neither draining nor filling is underway. It computes NeedTime,
    /// seeds SCwater if empty, and starts both particle systems at speed 2.
    /// </summary>
    public void drawwater()
    {
        if (!DrawOffWater)
        {
            if (!IsAddWater)
            {
                // Ticks from the current level down to (hole Y − 0.23) × 5, which is 0.15 below
                // the stop level used in Update. Example: level 1.92, hole Y 0.4 gives (1.92 −
                // 0.85)/0.007 ≈ 152.9.
                NeedTime = (SLPwater.transform.localScale.y - (WaterHole.transform.position.y - 0.2f - 0.03f) * 5) / WaterChangeSpeed;

                DrawOffWater = true;

                // A zero Z depth means SCwater has not received water yet, so it gets its starting
                // size before growing along Z.
                if (SCwater.transform.localScale.z == 0)
                {
                    SCwater.transform.localScale = new Vector3(9f, 2f, 0);
                }

                particleSystem.startSpeed = 2f;
                particleSystem.Play();

                particlesystem.gameObject.SetActive(true);
                particlesystem.Play();
            }
        }
    }

    /// <summary>
    /// Pulling MuSai works only on a full container: it opens WaterHole and starts draining. Below
    /// 1.92 it shows DaKongQiCtrl's warning instead.
    /// </summary>
    public void MuSaiCtrl()
    {
        Vector3 recordscale = SLPwater.transform.localScale;
        if (recordscale.y >= 1.92)
        {
            MuSai.SetActive(false);
            WaterHole.SetActive(true);
            if (!DrawOffWater)
            {
                drawwater();
            }
        }
        else
        {
            DaKongQi.GetComponent<DaKongQiCtrl>().WarnMess();
        }
    }

    /// <summary>
    /// Shows a single language-table message through TiShiCtrl.TiShiMess, passing 3f as its second
    /// argument.
    /// </summary>
    public static void TiShiBuNengBaMuSai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[AnimationData.此次添加的翻译], 3f);
    }

    public void OnApplicationQuit()
    {
    }
}
