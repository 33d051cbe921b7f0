/*
 * Runs a step-by-step lab sequence. Each BuZhou method runs the matching static step on
 * phy_zenvano_092 and sets a pass flag. Several steps call the next step themselves when the scene
 * objects it needs are already active, so one call can chain through later steps. The FenBu
 * methods jump to a section: they hide or show objects, force the flags into the state that
 * section expects, and run its first step. Awake publishes the component and finds the components
 * on "Object"; Start then wires the canvas, tip panel and section images used by Update and the
 * FenBu methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class Instance092 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until a copy has awakened; with several copies, the last
    /// one to awake wins.
    /// </summary>
    public static Instance092 instance;

    /// <summary>
    /// 物理实验.2
    /// </summary>
    public phy_zenvano_092 _phy_zenvano_092;
    /// <summary>
    /// 数据.2
    /// </summary>
    public DataCtrl092 _DataCtrl092;

    /// <summary>
    /// 步骤二是否过了
    /// </summary>
    public bool Bool_BuZhouTwo = false;
    /// <summary>
    /// 步骤三是否过了
    /// </summary>
    public bool Bool_BuZhouThree = false;
    /// <summary>
    /// 步骤四是否过了
    /// </summary>
    public bool Bool_BuZhouFour = false;
    /// <summary>
    /// 步骤五是否过了
    /// </summary>
    public bool Bool_BuZhouFive = false;
    /// <summary>
    /// 步骤六是否过了
    /// </summary>
    public bool Bool_BuZhouSix = false;
    /// <summary>
    /// 步骤七是否过了
    /// </summary>
    public bool Bool_BuZhouSeven = false;
    /// <summary>
    /// 步骤八是否过了
    /// </summary>
    public bool Bool_BuZhouEight = false;
    /// <summary>
    /// 步骤九是否过了
    /// </summary>
    public bool Bool_BuZhouNine = false;


    /// <summary>
    /// 双缝挡板大小需要检查
    /// </summary>
    public float RecordShuangFengSize = 0;
    /// <summary>
    /// 滤色片红色 绿色
    /// </summary>
    public float RecordLvSePianIndex = -1;


    /// <summary>
    /// UI的canvas
    /// </summary>
    Canvas CanvasTB;
    /// <summary>
    /// UI的射线追踪
    /// </summary>
    GraphicRaycaster CanvasTB_GraphicRaycaster;

    /// <summary>
    /// Takes over from CanvasTB_GraphicRaycaster while the canvas is in world space; in VR, Update
    /// enables one of the two and disables the other.
    /// </summary>
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    /// <summary>
    /// UI
    /// </summary>
    RectTransform RectPanel;


    private void Awake()
    {
        instance = this;

        // Both components must sit on the GameObject named "Object"; if no such object exists,
        // Find returns null and this line throws.
        _phy_zenvano_092 = GameObject.Find("Object").GetComponent<phy_zenvano_092>();

        _DataCtrl092 = GameObject.Find("Object").GetComponent<DataCtrl092>();
    }

    /// <summary>
    /// 重置时间
    /// </summary>
    float TimeIndex = 1;
    /// <summary>
    /// 分部设置.3d
    /// </summary>
    public _FenBu_S FenBu3D;
    /// <summary>
    /// 分部设置.VR
    /// </summary>
    public _FenBu_S FenBuVR;

    Image ImageFenBuOne;
    Image ImageFenBuTwo;

    void Start()
    {
        // Start runs after every Awake, so instance and the "Object" components are already set
        // when these lookups happen.
        CanvasTB = GameObject.Find("CanvasTB").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();

        // The point-moving script must be on this same GameObject; CheckIsStart depends on it.
        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();

        RectPanel = GameObject.Find("CanvasTB").transform.Find("Panel_Tip").GetComponent<RectTransform>();

        // Gives Update one second of forcing the panel size: each frame subtracts Time.deltaTime,
        // so at 60 fps this lasts about 60 frames.
        TimeIndex = 1;

        FenBu3D = GameObject.Find("Lab3D" + "/Lab").transform.Find("Panel_FenBu").GetComponent<_FenBu_S>();

        ImageFenBuOne = FenBu3D.transform.Find("FenBuOne").GetComponent<Image>();

        ImageFenBuTwo = FenBu3D.transform.Find("FenBuTwo").GetComponent<Image>();
    }


    private void Update()
    {
        if (TimeIndex > 0)
        {
            // Re-applied on every frame in that window, so any other size set meanwhile is
            // overwritten until TimeIndex reaches zero.
            RectPanel.sizeDelta = new Vector2(280, 80);

            TimeIndex -= Time.deltaTime;
        }

        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                CanvasTB.renderMode = RenderMode.WorldSpace;

                // At this scale the 280-unit-wide tip panel spans 280 × 0.0035 = 0.98 world units.
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
                CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
                CanvasTB_GraphicRaycaster.enabled = false;

                CanvasTB_WorldCanvasRaycast.enabled = true;
            }
            else
            {
                // This branch only swaps the raycasters back; it leaves the render mode, scale and
                // position as they are.
                CanvasTB_GraphicRaycaster.enabled = true;
                CanvasTB_WorldCanvasRaycast.enabled = false;
            }
        }
    }


    /// <summary>
    /// 第一步
    /// </summary>
    public void BuZhouOne()
    {
        phy_zenvano_092.BuZhouYi();
    }


    /// <summary>
    /// 第二步
    /// </summary>
    public void BuZhouTwo()
    {
        // This step has no guard flag, so BuZhouEr runs on every call.
        phy_zenvano_092.BuZhouEr();

        Bool_BuZhouTwo = true;

        // If Obj_TuTouJing is already active, step three runs at once, and that can cascade
        // through steps four to six.
        if (_phy_zenvano_092.Obj_TuTouJing.activeSelf)
        {
            BuZhouThree();
        }
    }

    /// <summary>
    /// 第三步
    /// </summary>
    public void BuZhouThree()
    {
        // Runs only once per pass; it does not check Bool_BuZhouTwo.
        if (Bool_BuZhouThree == false)
        {
            phy_zenvano_092.BuZhouSan();

            Bool_BuZhouThree = true;

            // Any one of the three slit objects being active is enough to advance.
            if (_phy_zenvano_092.Obj_ShuangFeng20mm.activeSelf)
            {
                BuZhouFour();
            }
            else if (_phy_zenvano_092.Obj_ShuangFeng25mm.activeSelf)
            {
                BuZhouFour();
            }
            else if (_phy_zenvano_092.Obj_ShuangFeng30mm.activeSelf)
            {
                BuZhouFour();
            }
        }
    }

    /// <summary>
    /// 第四步
    /// </summary>
    public void BuZhouFour()
    {
        // Needs step three done and step four not yet done; otherwise nothing happens.
        if (Bool_BuZhouThree)
        {
            if (Bool_BuZhouFour == false)
            {
                phy_zenvano_092.BuZhouSi();

                Bool_BuZhouFour = true;

                // Any one active filter object advances to step five.
                if (_phy_zenvano_092.Obj_LvSePianLv.activeSelf)
                {
                    BuZhouFive();
                }
                else if (_phy_zenvano_092.Obj_LvSePianHong.activeSelf)
                {
                    BuZhouFive();
                }
                else if (_phy_zenvano_092.Obj_LvSePianLan.activeSelf)
                {
                    BuZhouFive();
                }
            }
        }
    }

    /// <summary>
    /// 第五步
    /// </summary>
    public void BuZhouFive()
    {
        if (Bool_BuZhouFour == false)
        {
            return;
        }


        if (Bool_BuZhouFive != true)
        {
            phy_zenvano_092.BuZhouWu();

            Bool_BuZhouFive = true;

            // Unlike the earlier steps, all three objects must be active before step six runs.
            if (_phy_zenvano_092.Obj_JiaChangGuan.activeSelf && _phy_zenvano_092.Obj_CeLiangTou.activeSelf && _phy_zenvano_092.Obj_GuanChaTong.activeSelf)
            {
                BuZhouSix();
            }
        }
    }

    /// <summary>
    /// 第六步
    /// </summary>
    public void BuZhouSix()
    {
        if (Bool_BuZhouFive)
        {
            if (Bool_BuZhouSix != true)
            {
                phy_zenvano_092.BuZhouLiu();
            }

            // The flag is set whether or not BuZhouLiu ran, and no later step is chained from
            // here.
            Bool_BuZhouSix = true;
        }
    }

    /// <summary>
    /// 第七步
    /// </summary>
    public void BuZhouSeven()
    {
        if (Bool_BuZhouSeven == false)
        {
            _DataCtrl092.Table.SetActive(true);

            // These are separate ifs, so the last match wins: if both 20mm and 30mm are active,
            // the text ends up "0.30mm". If none is active, the text is left as it was.
            if (_phy_zenvano_092.Obj_ShuangFeng20mm.activeSelf)
            {
                _DataCtrl092.IF_JianJuD.text = "0.20mm";
            }

            if (_phy_zenvano_092.Obj_ShuangFeng25mm.activeSelf)
            {
                _DataCtrl092.IF_JianJuD.text = "0.25mm";
            }

            if (_phy_zenvano_092.Obj_ShuangFeng30mm.activeSelf)
            {
                _DataCtrl092.IF_JianJuD.text = "0.30mm";
            }

            phy_zenvano_092.BuZhouQi();

            Bool_BuZhouSeven = true;
        }
    }

    /// <summary>
    /// 第八步
    /// </summary>
    public void BuZhouEight()
    {
        if (Bool_BuZhouEight != true)
        {
            phy_zenvano_092.BuZhouBa();
        }

        // Like BuZhouNine, this runs its static step once and then only keeps the flag true.
        Bool_BuZhouEight = true;
    }

    /// <summary>
    /// 第九步
    /// </summary>
    public void BuZhouNine()
    {
        if (Bool_BuZhouNine != true)
        {
            phy_zenvano_092.BuZhouJiu();
        }

        Bool_BuZhouNine = true;
    }

    public void OnMouseClickUI()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    #region 3D


    /// <summary>
    /// Returns to section one: it hides the sliders and panels, clears every flag so each step can
    /// run again, then runs step one.
    /// </summary>
    public void FenBuOne()
    {
        _phy_zenvano_092.SliderXuanNiu.gameObject.SetActive(false);

        _phy_zenvano_092.SliderXuanNiuVR.gameObject.SetActive(false);

        _phy_zenvano_092.Panel.gameObject.SetActive(false);

        _phy_zenvano_092.PanelVR.gameObject.SetActive(false);

        _phy_zenvano_092.SetObjActive(false);

        ImageFenBuTwo.enabled = false;

        Bool_BuZhouTwo = false;

        Bool_BuZhouThree = false;

        Bool_BuZhouFour = false;//滤色片颜色

        Bool_BuZhouFive = false;

        Bool_BuZhouSix = false;

        Bool_BuZhouSeven = false;

        Bool_BuZhouEight = false;

        Bool_BuZhouNine = false;

        BuZhouOne();

        // OpenOffCtrl is called only while DianYuanOnOffIsOpen is true, so the section starts with
        // that state off.
        if (_phy_zenvano_092.DianYuanOnOffIsOpen == true)
        {
            _phy_zenvano_092.OpenOffCtrl();
        }

        RecordShuangFengSize = 0;

        // Reset to 0 here, while the field starts at -1.
        RecordLvSePianIndex = 0;
    }

    public void FenBuTwo()
    {
        _phy_zenvano_092.SetObjActive(true);

        _phy_zenvano_092.CreateGanSheTiaoWen();

        _phy_zenvano_092.SliderXuanNiu.gameObject.SetActive(true);

        // Steps two to six are marked done, so the guards in BuZhouFour to BuZhouSix stay closed.
        // Steps seven to nine are cleared, which lets BuZhouEight run BuZhouBa below.
        Bool_BuZhouTwo = true;

        Bool_BuZhouThree = true;

        Bool_BuZhouFour = true;

        Bool_BuZhouFive = true;

        Bool_BuZhouSix = true;

        Bool_BuZhouSeven = false;

        Bool_BuZhouEight = false;

        Bool_BuZhouNine = false;

        BuZhouEight();

        RecordShuangFengSize = 0;

        RecordLvSePianIndex = 0;
    }

    public void FenBuThree()
    {
        _phy_zenvano_092.SliderXuanNiu.gameObject.SetActive(false);

        _phy_zenvano_092.SliderXuanNiuVR.gameObject.SetActive(false);

        _phy_zenvano_092.Panel.gameObject.SetActive(false);

        _phy_zenvano_092.PanelVR.gameObject.SetActive(false);

        _phy_zenvano_092.MeasureSetObjActive(false);

        _DataCtrl092.ChangeSizeAndClearTable(false);

        // This is a preset: BuZhouSeven below replaces it with the active slit's width and keeps
        // it only when no slit object is active.
        _DataCtrl092.IF_JianJuD.text = "0.30mm";

        _DataCtrl092.IF_JuLiL.text = string.Empty;

        Lab3D.UpdatePlayerAndPlayerControl();

        Bool_BuZhouTwo = true;

        Bool_BuZhouThree = true;

        Bool_BuZhouFour = true;

        Bool_BuZhouFive = true;

        Bool_BuZhouSix = true;

        Bool_BuZhouSeven = false;

        Bool_BuZhouEight = false;

        Bool_BuZhouNine = false;

        // Works because Bool_BuZhouSeven was just cleared; otherwise the table setup would be
        // skipped.
        BuZhouSeven();

        if (_phy_zenvano_092.DianYuanOnOffIsOpen == true)
        {
            _phy_zenvano_092.OpenOffCtrl();
        }

        RecordShuangFengSize = 0;

        RecordLvSePianIndex = 0;

        ImageFenBuTwo.enabled = false;
    }

    #endregion

    #region Reset

    /// <summary>
    /// 重置情况
    /// </summary>
    public bool IsStart = true;

    /// <summary>
    /// 返回原场景
    /// </summary>
    public void ResetScene()
    {
        // Reloading by name builds fresh objects, so every flag and record returns to its field
        // default.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 打点脚本
    /// </summary>
    public phy_zenvano_DianXueVRMove _DianXueVRMove;

    /// <summary>
    /// Puts the movable points back when the first one carries the "dianxue01" tag, and disables
    /// the mover first so it cannot move them again during the restore.
    /// </summary>
    public void CheckIsStart()
    {
        IsStart = true;

        _DianXueVRMove.enabled = false;

        // Only element 0's tag is checked, so moveObjs must be non-empty. resetPosList and
        // resetRotList are indexed by i, so each needs at least as many entries as moveObjs.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "dianxue01")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "dianxue";

                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];

                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // Each moveCp[j] is snapped to moveFollow[j] by index, so moveFollow needs at
                    // least as many entries as moveCp.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }

            // Refreshes player control only after a restore happened; when the tag does not match,
            // only IsStart and the disabled mover change.
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    #endregion
}
