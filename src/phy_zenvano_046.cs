/*
 * Runs one measuring scene as a Unity component: it sets up the camera and step hints, checks six
 * typed parameter values, and then tracks how the user drags Object002 and its parent against
 * JinShuGuan1, JinShuGuan2 or LiangTong1. Each End_ input handler compares its field with values
 * chosen by Instance046.instance.YBKC_YBC_Length. A correct entry locks the field and adds one to
 * Right_Index, and CheckRight reveals the object to measure once the count reaches 6. Each frame,
 * Update rebuilds the min and max of several TCControler components from sphere positions,
 * JSG_Scale and LiangTongIndex. It opens the matching data table when Object002 reaches its end
 * position. Instance046.instance.Index is shared state: up to 3, from 3 to 6, and above 6 select
 * three separate branches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_zenvano_046 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public Vector3 Cyl001_Pos;
    public Vector3 Cyl002_Pos;
    /// <summary>
    /// Object002's local position as last seen by Move. It is seeded when a drag starts and
    /// advanced after every Move, so each rotation step uses only the motion since the previous
    /// call.
    /// </summary>
    Vector3 DownPosition;
    public Vector3 Obj002_Pos;

    public bool IsMove;

    public GameObject Cylinder002;
    public GameObject Object002;
    public GameObject Cylinder001;
    public GameObject JinShuGuan;
    public GameObject JinShuGuan1;
    public GameObject JinShuGuan2;
    public GameObject LiangTong01;
    public GameObject LiangTong1;
    public Cylinder001Ctrl cylinder001ctrl;
    public YbkcSelect ybkcSelect;

    public InputField Input_ZC_LiangCheng;
    public InputField Input_ZC_JingDu;
    public InputField Input_YBC_TotalLength;
    public InputField Input_YBC_TotalGridCount;
    public InputField Input_YBC_DivisionValue;
    public InputField Input_YBC_JingDu;
    /// <summary>
    /// Counts accepted parameter fields. Each End_ handler adds one for a correct entry, so the six
    /// fields bring it to 6, the value that CheckRight and the three measuring branches of Update
    /// test for. AutoWrite_CanShu sets it to 6 directly.
    /// </summary>
    public float Right_Index;
    public float Min;

    /// <summary>
    /// Distance between SphereLeft and SphereRight. It is recomputed just before each use as an
    /// offset for Object002ParentTC.min.x.
    /// </summary>
    float SphereDis;
    public Transform SphereLeft;
    public Transform SphereRight;
    public Button Btn;
    public RawImage Rawimage;
    public RawImage RawimageVR;
    public bool IsAllowJSG2;
    /// <summary>
    /// Cleared in the depth branch of Update while Object002 is at or past the depth threshold, and
    /// set again when it moves back.
    /// </summary>
    public bool IsAllowDown;
    /// <summary>
    /// True from the frame the mouse state turns to 1 until the frame it returns to 0, as handled
    /// by the press and release blocks in Update. It gates the per-frame bound updates for
    /// JinShuGuan1 and LiangTong1.
    /// </summary>
    public bool IsChange;
    /// <summary>
    /// While true, IFWrongReturn holds off clearing a rejected field. Update clears it on any mouse
    /// button release or ShowLine.TriggerReleasedThisFrame.
    /// </summary>
    public bool IsClickText;
    public float DownValue;
    public TCControler Object002TC;
    public TCControler Object002ParentTC;

    /// <summary>
    /// Edge flags. The end of Update arms each one while the mouse state holds the opposite value,
    /// and the block that handles the transition disarms it, so each press and each release is
    /// processed on a single frame.
    /// </summary>
    bool IsFirstFrameUp;
    bool IsFirstFrameDown;

    public Text restartText;
    public Text vrrestartText;
    public Text showBtnTx;
    public Text vrshowBtnTx;

    public Text fenbu1Text;
    public Text vrfenbu1Text;
    public Text fenbu2Text;
    public Text vrfenbu2Text;
    public Text fenbu3Text;
    public Text vrfenbu3Text;

    public Text biao1Title;
    public Text biao1L1Tx;
    public Text biao1L2Tx;
    public Text biao1M1Tx;
    public Text biao1M2Tx;
    public Text biao1M3Tx;
    public Text biaoR1Tx;
    public Text biaoR2Tx;
    public Text biaoR3Tx;
    public Text biao1BtnTx;

    public Text biao2Title;
    public Text biao2L1Tx;
    public Text biao2L2Tx;
    public Text biao2L3Tx;
    public Text biao2L31Tx;
    public Text biao2L32Tx;
    public Text biao2L33Tx;
    public Text biao2L34Tx;
    public Text biao2L4Tx;
    public Text biao2L41Tx;
    public Text biao2L42Tx;
    public Text biao2L43Tx;
    public Text biao2L44Tx;
    public Text biao2BtnTx;

    public Text biao3Title;
    public Text biao3L1Tx;
    public Text biao3L2Tx;
    public Text biao3L3Tx;
    public Text biao3L31Tx;
    public Text biao3L32Tx;
    public Text biao3L33Tx;
    public Text biao3L34Tx;
    public Text biao3L4Tx;
    public Text biao3L41Tx;
    public Text biao3L42Tx;
    public Text biao3L43Tx;
    public Text biao3L44Tx;
    public Text biao3BtnTx;

    public Text biao4Title;
    public Text biao4L1Tx;
    public Text biao4L2Tx;
    public Text biao4L3Tx;
    public Text biao4L31Tx;
    public Text biao4L32Tx;
    public Text biao4L33Tx;
    public Text biao4L34Tx;
    public Text biao4L4Tx;
    public Text biao4L41Tx;
    public Text biao4L42Tx;
    public Text biao4L43Tx;
    public Text biao4L44Tx;
    public Text biao4BtnTx;

    public Text jingDu2Tx;
    public Text jingDu5Tx;
    public Text jingDu10Tx;

    public Transform fenBu;
    public Transform vrfenBu;
    public TextMesh gunLunTx;

    /// <summary>
    /// Each key is written to the desktop text and to its VR twin, so both views stay in the same
    /// language.
    /// </summary>
    public void ChangeLanguage()
    {
        showBtnTx.text = Lab3D.languagesDic["ShowWaiJingBtn"];
        vrshowBtnTx.text = Lab3D.languagesDic["ShowWaiJingBtn"];

        restartText.text = Lab3D.languagesDic["Reset_Btn"];
        vrrestartText.text = Lab3D.languagesDic["Reset_Btn"];

    }

    /// <summary>
    /// ChangeLanguage runs first so the button labels are localized before anything else. The
    /// background grey of 80/255 comes to about 0.314 per channel. The TCControler lookups at the
    /// end must finish before Update reads them, and Unity calls Start before the first Update.
    /// </summary>
    private void Start()
    {

        ChangeLanguage();

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0943f, 0.39f, -0.9f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0943f, 0.28f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_zenvano_046";
        Lab3D.currentSceneTitleName = "ExperimentZenvanoZenvanoGang046";
        Lab3D.currentSceneNotesName = "ExperimentZenvanoZenvanoGang046_JianJieNotes";

        Lab3D.titleNamePY = "phy_zenvano_046";

        // Right_Index must start at 0, because the panel-opening test in Update requires exactly 0
        // and CheckRight stays idle until six entries are accepted.
        Right_Index = 0;
        IsMove = false;
        IsAllowJSG2 = false;
        IsAllowDown = true;
        Min = 0;
        BuZhouYi();
        // Caches the TCControler on Object002 and the one on its parent. Update overwrites their
        // min and max and calls Refresh after each change.
        Object002TC = Object002.GetComponent<TCControler>();
        Object002ParentTC = Object002.transform.parent.GetComponent<TCControler>();
    }

    /// <summary>
    /// The order of work matters. Drag tracking and the parameter panel come first, then the three
    /// measuring branches (each requiring Right_Index 6), then the one-frame press and release
    /// handling, then the bound updates gated by IsChange. The edge flags are armed last, so a
    /// transition is picked up on a later frame.
    /// </summary>
    void Update()
    {
        #region IsMove标识是否是在拖拽金属管
        // A drag starts only on a frame with mouse state 1 while Object002 is on layer 8 and
        // JinShuGuan2 is shown. Seeding DownPosition here makes the first Move call see zero
        // motion.
        if (Lab3D.mouseState == 1 && Object002.layer == 8 && !IsMove && JinShuGuan2.activeSelf)
        {
            IsMove = true;
            DownPosition = Object002.transform.localPosition;
        }
        // While cylinder001ctrl.IsJinGu is true, Move is skipped and DownPosition stays put. When
        // the flag clears, the first Move applies all the motion made in the meantime as one step.
        if (IsMove && !cylinder001ctrl.IsJinGu)
        {
            Move();
        }
        #endregion

        #region 打开参数记录表
        // Opens the parameter panel when Object002 is pushed to local x ≥ 0.95 at Index 1, 4 or 7,
        // but only before any field is accepted. The activeSelf test stops it repeating every
        // frame, and the Right_Index == 0 test stops it reopening once the first correct entry is
        // made.
        if (Object002.transform.localPosition.x >= 0.95 && Right_Index == 0
            && (Instance046.instance.Index == 1 || Instance046.instance.Index == 4 || Instance046.instance.Index == 7)
            && !Instance046.instance.YBKC_canshu.activeSelf)
        {
            BuZhouSan();
            Instance046.instance.YBKC_canshu.SetActive(true);
            Instance046.instance.YBKC_canshu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-86f, 180.5f);
            cylinder001ctrl.IsReduce = false;
        }
        #endregion

        if (Instance046.instance.Index > 3 && Instance046.instance.Index < 7)
        {
            // This is an exact float comparison. It is true only when x is exactly 0.956, the same
            // value the outer-diameter branch uses for Object002TC.max.x.
            IsAllowJSG2 = Object002.transform.localPosition.x == 0.956f;
        }

        #region 外径
        // The outer-diameter branch runs only after all six parameters are accepted, at Index ≤ 3,
        // with JinShuGuan1 shown and Cyl001Ctrl.CheckJinGu() true.
        if (JinShuGuan1.activeSelf && Right_Index == 6 && Instance046.instance.Index <= 3 && Instance046.instance.Cyl001Ctrl.CheckJinGu())
        {
            // While the parent is below 0.093 + JSG_Scale × 0.01 (0.133 at scale 4), Object002's
            // max x follows SphereLeft's world x offset from JinShuGuan1 times 33, plus 0.16283756
            // for each scale step below 6. Example: an offset of −0.002 at scale 4 gives −0.066 −
            // 0.0284287 + 0.32567512 ≈ 0.2312. Above that height the limit is fixed at 0.956.
            if (Object002.transform.parent.localPosition.y < 0.093f + Instance046.instance.JSG_Scale * 0.01)
            {
                Object002TC.max = new Vector3((SphereLeft.position.x - JinShuGuan1.transform.position.x) * 33 - 0.0284287f + 0.16283756f * (6 - Instance046.instance.JSG_Scale), -0.37f, 0);
            }
            else
            {
                Object002TC.max = new Vector3(0.956f, -0.37f, 0);
            }
            Object002TC.Refresh();

            // The table appears only once SphereLeft is below y 0.01 and Object002 sits on that
            // max, with Mathf.Approximately absorbing float error. The parameter panel is hidden
            // first, and the WaiJing table is opened once with its step hint at anchored position
            // (−116, 124.5).
            if (SphereLeft.position.y < 0.01f && Mathf.Approximately(Object002.transform.localPosition.x, Object002TC.max.x))
            {
                if (Instance046.instance.YBKC_canshu.activeSelf)
                {
                    Instance046.instance.YBKC_canshu.gameObject.SetActive(false);
                }
                if (!Instance046.instance.Data_Table_WaiJing.activeSelf)
                {
                    BuZhouLiu();
                    Instance046.instance.Data_Table_WaiJing.SetActive(true);
                    Instance046.instance.Data_Table_WaiJing.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-116f, 124.5f);
                }
            }
        }
        #endregion

        #region 内径
        // Fires when Object002's local x reaches Object002TC.min.x, which the release block sets
        // from JSG_Scale. The table and hint appear once, but ybkcSelect gets Object002's
        // positions on every frame the condition holds. Unlike the other two tables, no anchored
        // position is set here.
        if (JinShuGuan2.activeSelf && Right_Index == 6 && Instance046.instance.Index >= 3 && Instance046.instance.Index <= 6
            && Object002.transform.localPosition.x <= Object002TC.min.x)
        {
            if (Instance046.instance.YBKC_canshu.activeSelf)
            {
                Instance046.instance.YBKC_canshu.gameObject.SetActive(false);
            }
            if (!Instance046.instance.Data_Table_NeiJing.activeSelf)
            {
                BuZhouLiu();
                Instance046.instance.Data_Table_NeiJing.SetActive(true);
            }
            ybkcSelect.Obj002Pos = Object002.transform.localPosition;
            ybkcSelect.Obj002partPos = Object002.transform.parent.position;
        }
        #endregion

        #region 深度
        // The depth threshold moves 0.57 for each LiangTongIndex step away from 3: index 1 gives
        // −5.101 and index 4 gives −6.811. The cylinder branch below sets Object002TC.min to
        // −6.242 minus the same term, 0.001 further out, so an Object002 clamped at that min still
        // passes this test.
        if (LiangTong1.activeSelf && Right_Index == 6 && Instance046.instance.Index > 6)
        {
            if (Object002.transform.localPosition.x <= -6.241f - 0.57f * (Instance046.instance.LiangTongIndex - 3))
            {
                if (Instance046.instance.YBKC_canshu.activeSelf)
                {
                    Instance046.instance.YBKC_canshu.gameObject.SetActive(false);
                }
                if (!Instance046.instance.Data_Table_ShenDu.activeSelf)
                {
                    BuZhouLiu();
                    Instance046.instance.Data_Table_ShenDu.SetActive(true);
                    Instance046.instance.Data_Table_ShenDu.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-116f, 124.5f);
                }
                IsAllowDown = false;
            }
            else
            {
                IsAllowDown = true;
            }
        }
        #endregion

        // Press and release are consumed only while one of the three objects is shown. Otherwise
        // the flags stay armed, and the first transition after one appears is still handled.
        if (JinShuGuan1.activeSelf || JinShuGuan2.activeSelf || LiangTong1.activeSelf)
        {
            // On the release frame IsChange is cleared, and the bounds are rebuilt once from where
            // the user left the objects.
            if (Lab3D.mouseState == 0 && IsFirstFrameUp)
            {
                IsChange = false;
                IsFirstFrameUp = false;

                if (JinShuGuan1.activeSelf)
                {
                    #region 刷新拖拽轴的拖拽空间
                    if (Object002.transform.parent.localPosition.y < 0.093f + Instance046.instance.JSG_Scale * 0.01)
                    {
                        Object002TC.max = new Vector3((SphereLeft.position.x - JinShuGuan1.transform.position.x) * 33 - 0.0284287f + 0.16283756f * (6 - Instance046.instance.JSG_Scale), -0.37f, 0);
                    }
                    else
                    {
                        Object002TC.max = new Vector3(0.956f, -0.37f, 0);
                    }
                    Object002TC.Refresh();
                    #endregion

                    // Compares the parent's world x with its own TCControler max.x (the same
                    // component cached as Object002ParentTC), so the bounds are rebuilt only when
                    // the parent sits exactly on that max. Min x is JinShuGuan1.x − SphereDis +
                    // 0.08950812 + 0.004947805 × (scale − 3), and max x is JinShuGuan1.x +
                    // 0.045249276 + 0.004947805 × (6 − scale). Y runs from 0.097 to 1. At scale 3
                    // the min gets no scale term and the max gets 0.014843415.
                    if (Object002.transform.parent.position.x == Object002.transform.parent.GetComponent<TCControler>().max.x)
                    {
                        SphereDis = Vector3.Distance(SphereLeft.position, SphereRight.position);
                        Object002ParentTC.min = new Vector3(JinShuGuan1.transform.position.x - SphereDis + 0.08950812f + 0.004947805f * (Instance046.instance.JSG_Scale - 3), 0.097f, 0);
                        Object002ParentTC.max = new Vector3(JinShuGuan1.transform.position.x + 0.045249276f + 0.004947805f * (6 - Instance046.instance.JSG_Scale), 1, 0);
                        Object002ParentTC.Refresh();
                    }

                    // The same bounds are applied when SphereLeft is low enough and the two
                    // spheres straddle JinShuGuan1 with a half-width of 0.005 × scale, allowing
                    // 0.0003 either side. At scale 4 that means the right sphere at x ≥ center +
                    // 0.0197 and the left sphere at x ≤ center − 0.0197.
                    if (SphereLeft.position.y <= 0.001567f + Instance046.instance.JSG_Scale * 0.01
                        && SphereRight.position.x + 0.0003f >= JinShuGuan1.transform.position.x + 0.005f * Instance046.instance.JSG_Scale
                        && SphereLeft.position.x - 0.0003f <= JinShuGuan1.transform.position.x - 0.005f * Instance046.instance.JSG_Scale)
                    {
                        SphereDis = Vector3.Distance(SphereLeft.position, SphereRight.position);
                        Object002ParentTC.min = new Vector3(JinShuGuan1.transform.position.x - SphereDis + 0.08950812f + 0.004947805f * (Instance046.instance.JSG_Scale - 3), 0.097f, 0);
                        Object002ParentTC.max = new Vector3(JinShuGuan1.transform.position.x + 0.045249276f + 0.004947805f * (6 - Instance046.instance.JSG_Scale), 1, 0);
                        Object002ParentTC.Refresh();
                    }
                }

                if (JinShuGuan2.activeSelf)
                {
                    // Sets the inner branch's trigger: min x = 0.187 − 0.26864 × (scale − 3).
                    // Scale 2 gives 0.45564, and scale 5 gives −0.35028.
                    Object002TC.min = new Vector3(0.187f - 0.26864f * (Instance046.instance.JSG_Scale - 3), -0.37f, 0);
                    Object002TC.Refresh();
                }
            }

            if (Lab3D.mouseState == 1 && IsFirstFrameDown)
            {
                IsChange = true;
                IsFirstFrameDown = false;
            }
        }

        #region 模块为金属管1时
        // While the button is held and SphereLeft is at or above 0.001567 + scale × 0.01, bounds
        // follow the spheres every frame. If they straddle JinShuGuan1 (no tolerance here), the
        // parent gets the release-style bounds with a max offset of 0.045444984. Otherwise x is
        // freed to ±1 and min y becomes 0.094 + scale × 0.01 (0.134 at scale 4), so the parent
        // cannot drop below it.
        if (IsChange && JinShuGuan1.activeSelf && SphereLeft.position.y >= 0.001567f + Instance046.instance.JSG_Scale * 0.01)
        {
            if (SphereLeft.position.x <= JinShuGuan1.transform.position.x - 0.005f * Instance046.instance.JSG_Scale
                && SphereRight.position.x >= JinShuGuan1.transform.position.x + 0.005f * Instance046.instance.JSG_Scale)
            {
                SphereDis = Vector3.Distance(SphereLeft.position, SphereRight.position);
                Object002ParentTC.min = new Vector3(JinShuGuan1.transform.position.x - SphereDis + 0.08950812f + 0.004947805f * (Instance046.instance.JSG_Scale - 3), 0.097f, 0);
                Object002ParentTC.max = new Vector3(JinShuGuan1.transform.position.x + 0.045444984f + 0.004947805f * (6 - Instance046.instance.JSG_Scale), 1, 0);
                Object002ParentTC.Refresh();
            }
            else
            {
                Object002ParentTC.min = new Vector3(-1, 0.094f + Instance046.instance.JSG_Scale * 0.01f, 0);
                Object002ParentTC.max = new Vector3(1, 1, 0);
                Object002ParentTC.Refresh();
            }
        }
        #endregion

        #region 模块为量筒
        // Needs ybkcSelect.IsVertical. Two height bands are measured on the parent's world y: a
        // base of 0.554 + sphere distance + (LiangTongIndex − 3) × 0.0171, and a second one 0.03
        // higher. With LiangTongIndex 3 and a sphere distance of 0.1, the bands end at 0.654 and
        // 0.684.
        if (IsChange && ybkcSelect.IsVertical && LiangTong1.activeSelf)
        {
            // In the lowest band the parent is kept on the side it is already on, 0.046 from
            // LiangTong1's x. A parent between x − 0.004 and x + 0.01 is left unchanged here.
            if (Object002.transform.parent.position.y < 0.554f + Vector3.Distance(SphereLeft.position, SphereRight.position) + (Instance046.instance.LiangTongIndex - 3) * 0.0171f)
            {
                if (Object002.transform.parent.position.x < LiangTong1.transform.position.x - 0.004f)
                {
                    Object002ParentTC.min = new Vector3(-1, Object002ParentTC.min.y, 0);
                    Object002ParentTC.max = new Vector3(LiangTong1.transform.position.x - 0.046f, 1, 0);
                    Object002ParentTC.Refresh();
                }
                if (Object002.transform.parent.position.x > LiangTong1.transform.position.x + 0.01f)
                {
                    Object002ParentTC.min = new Vector3(LiangTong1.transform.position.x + 0.046f, Object002ParentTC.min.y, 0);
                    Object002ParentTC.max = new Vector3(1, 1, 0);
                    Object002ParentTC.Refresh();
                }
            }
            else if (Object002.transform.parent.position.y < 0.584f + Vector3.Distance(SphereLeft.position, SphereRight.position) + (Instance046.instance.LiangTongIndex - 3) * 0.0171f)
            {
                // In the middle band, a parent inside the slot is narrowed to x − 0.003 through x
                // + 0.009. Once Object002's local x reaches its depth limit, the parent's min y is
                // raised to the band base and Object002TC.min is pinned to that x, so it cannot go
                // further.
                if (Object002.transform.parent.position.x >= LiangTong1.transform.position.x - 0.004f
                    && Object002.transform.parent.position.x <= LiangTong1.transform.position.x + 0.01f)
                {
                    Object002ParentTC.min = new Vector3(LiangTong1.transform.position.x - 0.003f, Object002ParentTC.min.y, 0);
                    Object002ParentTC.max = new Vector3(LiangTong1.transform.position.x + 0.009f, 1, 0);
                    Object002ParentTC.Refresh();

                    if (Object002.transform.localPosition.x >= -6.242f - 0.57f * (Instance046.instance.LiangTongIndex - 3))
                    {
                        Object002ParentTC.min = new Vector3(LiangTong1.transform.position.x - 0.003f, 0.554f + (Instance046.instance.LiangTongIndex - 3) * 0.0171f, 0);
                        Object002ParentTC.max = new Vector3(LiangTong1.transform.position.x + 0.009f, 1, 0);
                        Object002ParentTC.Refresh();
                        Object002TC.min = new Vector3(-6.242f - 0.57f * (Instance046.instance.LiangTongIndex - 3), -0.37f, 0);
                        Object002TC.Refresh();
                    }
                }
            }
            else
            {
                // Above both bands, x is free across ±1, and the existing min.y is kept.
                Object002ParentTC.min = new Vector3(-1, Object002ParentTC.min.y, 0);
                Object002ParentTC.max = new Vector3(1, 1, 0);
                Object002ParentTC.Refresh();
            }

            #region 刷新量筒的拖拽空间
            // LiangTong1's own min.y and max.y are both 0.106 + (LiangTongIndex − 3) × 0.008,
            // which is 0.09 at index 1. That is the y CheckRight places LiangTong01 at, so only x
            // can change, and it stays 0.046 clear of the parent on the far side. A parent inside
            // the slot leaves these bounds unchanged.
            if (Object002.transform.parent.position.x < LiangTong1.transform.position.x - 0.004f)
            {
                ((TCControler)LiangTong1.transform.GetComponent(typeof(TCControler))).min = new Vector3(Object002.transform.parent.position.x + 0.046f, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0);
                ((TCControler)LiangTong1.transform.GetComponent(typeof(TCControler))).max = new Vector3(1, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0);
                ((TCControler)LiangTong1.transform.GetComponent(typeof(TCControler))).Refresh();
            }
            else if (Object002.transform.parent.position.x > LiangTong1.transform.position.x + 0.01f)
            {
                ((TCControler)LiangTong1.transform.GetComponent(typeof(TCControler))).min = new Vector3(-1, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0);
                ((TCControler)LiangTong1.transform.GetComponent(typeof(TCControler))).max = new Vector3(Object002.transform.parent.position.x - 0.046f, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0);
                ((TCControler)LiangTong1.transform.GetComponent(typeof(TCControler))).Refresh();
            }
            #endregion
        }
        #endregion

        // Any mouse button release or trigger release clears IsClickText, which lets a waiting
        // IFWrongReturn continue.
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2) || ShowLine.TriggerReleasedThisFrame)
        {
            if (IsClickText)
            {
                IsClickText = false;
            }
        }

        // Arming runs last in the frame, so the opposite transition is handled on a later frame by
        // the block above.
        if (Lab3D.mouseState == 0 && !IsFirstFrameDown)
        {
            IsFirstFrameDown = true;
        }
        if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
        {
            IsFirstFrameUp = true;
        }
    }

    /// <summary>
    /// b is Object002's movement since the last call. Cylinder002's yaw drops 80 degrees per unit
    /// of x, and JinShuGuan2 moves by x / 66 in the opposite direction. Example: b.x = 0.033 turns
    /// it 2.64 degrees and shifts JinShuGuan2 by −0.0005.
    /// </summary>
    void Move()
    {
        var b = Object002.transform.localPosition - DownPosition;
        if (b.x != 0)
        {
            Cylinder002.transform.localEulerAngles -= new Vector3(0, b.x * 80, 0);
            if (JinShuGuan2.activeSelf)
                JinShuGuan2.transform.position -= new Vector3(b.x / 66, 0, 0);
        }
        DownPosition = Object002.transform.localPosition;
    }

    #region 部分参数类型检测及结果显示
    #region
    /// <summary>
    /// The accepted text depends on YBKC_YBC_Length. At 10, "ZC_LIANGCHENG_1" or "_2" is accepted
    /// and "_3" gets the decimal-places hint. At 20 or 50, "_1" or "_3" is accepted and "_2" gets
    /// that hint. Anything else gets the general hint and the field is cleared. Empty text or
    /// another length changes nothing, but CheckRight still runs.
    /// </summary>
    public void End_ZC_LiangCheng()
    {
        if (Input_ZC_LiangCheng.text != string.Empty)
        {
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (Input_ZC_LiangCheng.text == "ZC_LIANGCHENG_1" || Input_ZC_LiangCheng.text == "ZC_LIANGCHENG_2")
                {
                    Input_ZC_LiangCheng.GetComponent<InputField>().interactable = false;
                    Right_Index++;
                }
                else if (Input_ZC_LiangCheng.text == "ZC_LIANGCHENG_3")
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
                else
                {
                    TiShiZhuChiYouWu();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20 || Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (Input_ZC_LiangCheng.text == "ZC_LIANGCHENG_1" || Input_ZC_LiangCheng.text == "ZC_LIANGCHENG_3")
                {
                    Input_ZC_LiangCheng.GetComponent<InputField>().interactable = false;
                    Right_Index++;
                }
                else if (Input_ZC_LiangCheng.text == "ZC_LIANGCHENG_2")
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
                else
                {
                    TiShiZhuChiYouWu();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
            }
        }

        CheckRight();
    }

    #endregion

    #region
    /// <summary>
    /// Compares numerically, so "1.0" or "01" also passes and is rewritten as "1". Locking the
    /// field stops a second end-edit from counting the same entry twice.
    /// </summary>
    public void End_ZC_JingDu()
    {
        if (Input_ZC_JingDu.text != string.Empty)
        {
            if (float.Parse(Input_ZC_JingDu.text) != 1)
            {
                TiShiZhuChiYouWu();
                StartCoroutine(IFWrongReturn(Input_ZC_JingDu));
            }
            else
            {
                Input_ZC_JingDu.GetComponent<InputField>().interactable = false;
                Input_ZC_JingDu.text = "1";
                Right_Index++;
            }
        }
        CheckRight();
    }
    #endregion

    //游标全长 输入框
    #region
    public void End_YBC_TotalLength()
    {
        // The numeric test picks between the two hints. At length 50, "48" gets the total-length
        // hint, "49.0" is numerically 49 but not the exact text and gets the decimal-places hint,
        // and "49" is accepted. Lengths 20 and 10 follow the same pattern with 19 and 9.
        if (Input_YBC_TotalLength.text != string.Empty)
        {
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (float.Parse(Input_YBC_TotalLength.text) != 49)
                {
                    TiShiZongChangYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
                else if (Input_YBC_TotalLength.text == "49" || Input_YBC_TotalLength.text == "YBC_TOTAL_LENGTH_50_ALT")
                {
                    Input_YBC_TotalLength.GetComponent<InputField>().interactable = false;
                    Right_Index++;
                }
                else
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (float.Parse(Input_YBC_TotalLength.text) != 19)
                {
                    TiShiZongChangYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
                else if (Input_YBC_TotalLength.text == "19" || Input_YBC_TotalLength.text == "YBC_TOTAL_LENGTH_20_ALT")
                {
                    Input_YBC_TotalLength.GetComponent<InputField>().interactable = false;
                    Right_Index++;
                }
                else
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (float.Parse(Input_YBC_TotalLength.text) != 9)
                {
                    TiShiZongChangYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
                else if (Input_YBC_TotalLength.text == "9" || Input_YBC_TotalLength.text == "YBC_TOTAL_LENGTH_10_ALT")
                {
                    Input_YBC_TotalLength.GetComponent<InputField>().interactable = false;
                    Right_Index++;
                }
                else
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
            }
        }
        CheckRight();
        
    }
    #endregion

    //游标总格数 输入框
    #region
    public void End_YBC_TotalGridCount()
    {
        // The expected grid count equals the length: 50, 20 or 10. Any numeric form is accepted
        // and rewritten, so "20.0" becomes "20".
        if (Input_YBC_TotalGridCount.text != string.Empty)
        {
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (float.Parse(Input_YBC_TotalGridCount.text) != 50)
                {
                    TiShiZongGeShuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalGridCount));
                }
                else
                {
                    Input_YBC_TotalGridCount.GetComponent<InputField>().interactable = false;
                    Input_YBC_TotalGridCount.text = "50";
                    Right_Index++;
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (float.Parse(Input_YBC_TotalGridCount.text) != 20)
                {
                    TiShiZongGeShuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalGridCount));
                }
                else
                {
                    Input_YBC_TotalGridCount.GetComponent<InputField>().interactable = false;
                    Input_YBC_TotalGridCount.text = "20";
                    Right_Index++;
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (float.Parse(Input_YBC_TotalGridCount.text) != 10)
                {
                    TiShiZongGeShuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalGridCount));
                }
                else
                {
                    Input_YBC_TotalGridCount.GetComponent<InputField>().interactable = false;
                    Input_YBC_TotalGridCount.text = "10";
                    Right_Index++;
                }
            }
        }

        CheckRight();
    }
    #endregion

    //游标分度值 输入框
    #region
    public void End_YBC_DivisionValue()
    {
        // The accepted entry is 0.9, 0.95 or 0.98 for lengths 10, 20 or 50, and the field then
        // shows 0.1, 0.05 or 0.02. The decimal comparison means "0.90" equals 0.9m.
        if (Input_YBC_DivisionValue.text != string.Empty)
        {
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (decimal.Parse(Input_YBC_DivisionValue.text) == 0.9m)
                {
                    Input_YBC_DivisionValue.GetComponent<InputField>().interactable = false;
                    Input_YBC_DivisionValue.text = "0.1";
                    Right_Index++;
                }
                else
                {
                    TiShiFenDuZhiYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_DivisionValue));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (decimal.Parse(Input_YBC_DivisionValue.text) == 0.95m)
                {
                    Input_YBC_DivisionValue.GetComponent<InputField>().interactable = false;
                    Input_YBC_DivisionValue.text = "0.05";
                    Right_Index++;
                }
                else
                {
                    TiShiFenDuZhiYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_DivisionValue));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (decimal.Parse(Input_YBC_DivisionValue.text) == 0.98m)
                {
                    Input_YBC_DivisionValue.GetComponent<InputField>().interactable = false;
                    Input_YBC_DivisionValue.text = "0.02";
                    Right_Index++;
                }
                else
                {
                    TiShiFenDuZhiYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_DivisionValue));
                }
            }
        }
        
        CheckRight();
    }
    #endregion

    //游标精度 输入框
    #region
    public void End_YBC_JingDu()
    {
        // Accepts 0.1, 0.05 or 0.02 for lengths 10, 20 and 50. Decimal equality lets "0.050" pass,
        // and the text is rewritten in short form.
        if (Input_YBC_JingDu.text != string.Empty)
        {
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (decimal.Parse(Input_YBC_JingDu.text) == 0.1m)
                {
                    Input_YBC_JingDu.GetComponent<InputField>().interactable = false;
                    Input_YBC_JingDu.text = "0.1";
                    Right_Index++;
                }
                else
                {
                    TiShiJingDuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_JingDu));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (decimal.Parse(Input_YBC_JingDu.text) == 0.05m)
                {
                    Input_YBC_JingDu.GetComponent<InputField>().interactable = false;
                    Input_YBC_JingDu.text = "0.05";
                    Right_Index++;
                }
                else
                {
                    TiShiJingDuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_JingDu));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (decimal.Parse(Input_YBC_JingDu.text) == 0.02m)
                {
                    Input_YBC_JingDu.GetComponent<InputField>().interactable = false;
                    Input_YBC_JingDu.text = "0.02";
                    Right_Index++;
                }
                else
                {
                    TiShiJingDuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_JingDu));
                }
            }
        }
        
        CheckRight();
    }
    #endregion
    #endregion

    // 金属管显示按钮
    #region
    public void CheckRight()
    {
        // Every End_ handler calls this, even after an empty or rejected entry, so the sixth
        // acceptance triggers the reveal, and it acts only when the count is exactly 6. Index ≤ 3
        // and Index 4–6 both show JinShuGuan at (0.725, JSG_PosY, 0.38) with scale (s, s, 1) and
        // differ only in the step hint. Higher Index values show LiangTong01 instead.
        if(Right_Index == 6)
        {
            TiShiCanShuZhengQue();

            if (Instance046.instance.Index <= 3)
            {
                BuZhouSi_1();
                JinShuGuan.SetActive(true);
                JinShuGuan.transform.position = new Vector3(0.725f, Instance046.instance.JSG_PosY, 0.38f);
                JinShuGuan.transform.localScale = new Vector3(Instance046.instance.JSG_Scale, Instance046.instance.JSG_Scale, 1);
            }
            else if (Instance046.instance.Index <= 6)
            {
                BuZhouSi_2();
                JinShuGuan.SetActive(true);
                JinShuGuan.transform.position = new Vector3(0.725f, Instance046.instance.JSG_PosY, 0.38f);
                JinShuGuan.transform.localScale = new Vector3(Instance046.instance.JSG_Scale, Instance046.instance.JSG_Scale, 1);
            }
            else
            {
                BuZhouSi_3();
                // ybkcSelect gets Object002's current positions before LiangTong01 appears. At
                // LiangTongIndex 3 its y scale is 0.18 + 3 × 0.02 = 0.24, and its height is 0.106,
                // the y Update locks LiangTong1's bounds to.
                ybkcSelect.Obj002Pos = Object002.transform.localPosition;
                ybkcSelect.Obj002partPos = Object002.transform.parent.position;
                LiangTong01.transform.localScale = new Vector3(0.25f, 0.18f + Instance046.instance.LiangTongIndex * 0.02f, 0.25f);
                LiangTong01.transform.position = new Vector3(0.6f, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0.2f);
                LiangTong01.SetActive(true);
            }
        }
    }
    #endregion

    #region 接口方法封装
    //记录初始的拖拽坐标
    public void RecordPos()
    {
        // Cyl002_Pos is read from Cylinder002's parent, not from Cylinder002 itself.
        Cyl002_Pos = Cylinder002.transform.parent.localPosition;
        Cyl001_Pos = Cylinder001.transform.localPosition;
        Obj002_Pos = Object002.transform.localPosition;
    }
    //清除坐标记录
    public void ClearRecordPos()
    {
        // A zero Obj002_Pos counts as nothing recorded. All three are zeroed only when it is
        // non-zero.
        if (Obj002_Pos != Vector3.zero)
        {
            Obj002_Pos = Vector3.zero;
            Cyl001_Pos = Vector3.zero;
            Cyl002_Pos = Vector3.zero;
        }
    }
    #endregion
    // UI的三个按钮功能
    #region
    public void WJ_btn()
    {
        // With int arguments, Random.Range excludes the upper bound, so JSG_Scale is 2–5 and
        // JSG_PosY is 0.01–0.025 (0.02 at scale 4). Index and the new values are set before
        // readData.UpdateData runs. The Index of 0 set here does not meet Update's panel test,
        // which wants 1, 4 or 7.
        Instance046.instance.Index = 0;
        Instance046.instance.JSG_Scale = Random.Range(2, 6);
        Instance046.instance.JSG_PosY = Instance046.instance.JSG_Scale * 0.005f;
        Instance046.instance.readData.UpdateData();
    }
    public void NJ_btn()
    {
        Instance046.instance.Index = 3;
        Instance046.instance.JSG_Scale = Random.Range(2, 6);
        Instance046.instance.JSG_PosY = Instance046.instance.JSG_Scale * 0.005f;
        Instance046.instance.readData.UpdateData();
    }
    public void SD_btn()
    {
        // LiangTongIndex becomes 1–4 (upper bound excluded). JSG_Scale and JSG_PosY are left as
        // they were.
        Instance046.instance.Index = 6;
        Instance046.instance.LiangTongIndex = Random.Range(1, 5);
        Instance046.instance.readData.UpdateData();
    }

    public void MouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    #endregion

    #region 步骤提示信息
    /// <summary>
    /// Each step method sends a title key and a content key from Lab3D.languagesDic to
    /// TiShiCtrl.instance.BuZhouMess. BuZhouYi and BuZhouEr send identical keys, and BuZhouSi_1
    /// through _3 share the step0_1 title.
    /// </summary>
    public static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_1_title"],
            Lab3D.languagesDic["Experimentstep0_1_content"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_1_title"],
            Lab3D.languagesDic["Experimentstep0_1_content"]);
    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_2_title"], Lab3D.languagesDic["Experimentstep0_2_content"]);
    }
    public static void BuZhouSi_1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_1_title"],
            Lab3D.languagesDic["Experimentstep0_3_content"]);
    }
    public static void BuZhouSi_2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_1_title"],
            Lab3D.languagesDic["Experimentstep0_4_content"]);
    }
    public static void BuZhouSi_3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_1_title"],
            Lab3D.languagesDic["Experimentstep0_BackUp_content"]);
    }
    public static void BuZhouWu_1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_5_title"], Lab3D.languagesDic["Experimentstep0_5_content1"]);
    }
    public static void BuZhouWu_2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_5_title"], Lab3D.languagesDic["Experimentstep0_5_content2"]);
    }
    public static void BuZhouWu_3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_5_title"], Lab3D.languagesDic["Experimentstep0_5_content3"]);
    }
    public static void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_6_title"], Lab3D.languagesDic["Experimentstep0_6_content"]);
    }
    public static void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experimentstep0_7_title"], Lab3D.languagesDic["Experimentstep0_7_content"]);
    }
    #endregion

    #region 提示信息
    /// <summary>
    /// Each hint passes one key and a display time in seconds to TiShiMess. The wall, inner-wall
    /// and tail hints below all use Experiment_msg_7.
    /// </summary>
    public static void TiShiWeiJinTieBeiCeWuTi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_5"], 5f);
    }
    public static void TiShiYiJinGu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_12"], 3f);
    }
    public static void TiShiYiSongKai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_13"], 3f);
    }
    public static void TiShiJinGuZhuangTai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_14"], 3f);
    }
    public static void TiShiXianJinGu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_11"], 3f);
    }
    public static void TiShiTongGuoGunLunYiDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_awe"], 3f);
    }
    public static void TiShiZhengQueWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_16"], 4f);
    }
    public static void TiShiWaiBiWeiTieJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_7"], 5f);
    }
    public static void TiShiNeiBiWeiTieJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_7"], 5f);
    }
    public static void TiShiWeiBuWeiTieJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_7"], 5f);
    }
    public static void TiShiXianJinGuHouDuShu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_6"], 4f);
    }
    public static void TiShiXiaoShuWeiShuBuZhengQue()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_2"], 4f);
    }
    private static void TiShiZhuChiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_1"], 3f);
    }
    private static void TiShiZongChangYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_zongcheng"], 3f);
    }
    private static void TiShiZongGeShuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_zonggeshu"], 3f);
    }
    private static void TiShiFenDuZhiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_fenduzhi"], 3f);
    }
    private static void TiShiJingDuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_jingdu"], 3f);
    }
    private static void TiShiCanShuZhengQue()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_9"], 4f);
    }
    public static void TiShiXuanZe_2()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["step8_quede"], 6f);
    }
    public static void TiShiXuanZe_3()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["step12_quede"], 6f);
    }
    public static void TiShiChongXinTianXieKeDuShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_10"], 4f);
    }
    public static void TiShiKeDuChaoChuFanWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_10_1"], 3f);
    }
    public static void TiShiZhuChiDuShuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Pillar_DuShuYouWu"], 3f);
    }
    public static void TiShiYouBiaoChiDuShuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Vernier_DuShuYouWu"], 3f);
    }
    public static void TiShiGuanChaGuangBiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_beamTransform"], 4f);
    }
    public static void TiShiZiXiGuanChaShuRuKuDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Carefully_Readings"], 3f);
    }
    /// <summary>
    /// These formula hints use 3600 seconds, so they stay up for an hour unless another message
    /// replaces them.
    /// </summary>
    public static void TiShiDuShuGongShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["READINGRANGE"], 3600f);
    }
    public static void TiShiXiaoShuGongShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["DECIMALRANGE"], 3600f);
    }
    public static void TiShiCeLiangZhiGongShi_1()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["MEASUREDGREATRANGE_C"], 3600f);
    }
    public static void TiShiCeLiangZhiGongShi_2()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["MEASUREDGREATRANGE_D"], 3600f);
    }
    public static void TiShiZhuChiWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_10_2"], 4f);
    }
    public static void TiShiYouBiaoChiWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["MEASUREDGINFO_1"], 4f);
    }
    public static void TiShiDuiQiKeDuWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_10_3"], 3f);
    }
    public static void TiShiCeLiangZhiWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["MEASURED_INFOR"], 3f);
    }
    public static void TiShiJiSuanYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["CALCULATED_MEASURED_INFOR"], 3f);
    }
    public static void TiShiZhengShuBuFenYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["DegruntledMES1"], 3f);
    }
    public static void TiShiXiaoShuBuFenYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["DegruntledMES2"], 3f);
    }
    public static void TiShiZhengShuWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_zhengshuweikong"], 4f);
    }
    public static void TiShiXiaoShuWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_xiaoshuweikong"], 4f);
    }
    public static void TiShiCeLiangZhiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Experiment_msg_zhiyouwu"], 3f);
    }
    public static void TiShiCeLiangWaiJing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Step_6_hint4"], 3f);
    }
    public static void TiShiCeLiangNeiJing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Step_6_hint5"], 3f);
    }
    public static void TiShiCeLiangShenDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Step_6_hint6"], 3f);
    }
    public static void TiShiYouBiaoChiBiHe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["BeiHe_01"], 3f);
    }
    public static void TiShiDaKaiHeShiKuanDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["pleas_open"], 4f);
    }
    public static void TiShiYiDongJinShuGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["pleas_move"], 5f);
    }

    public static void TiShiZaiCiCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["cicelaing"], 4f);
    }
    public static void TiShiLiangTongZaiCiCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Liangtong"], 4f);
    }
    public static void TiShiCeLiangWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Step_8_Done"], 4f);
    }

    public static void TiShiJieShu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["EndExperiment"], 3f);
    }
    public static void TiShiNull()
    {
        TiShiCtrl.instance.TiShiMess(string.Empty, 0f);
    }

    #endregion

    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Pauses 0.05 s. If IsClickText is set at that point, it waits until Update clears it on a
    /// button release. It then pauses another 0.05 s before clearing the field and refocusing it,
    /// so a rejected entry stays visible for at least 0.1 s.
    /// </summary>
    [System.Diagnostics.DebuggerHidden()]
    IEnumerator IFWrongReturn(InputField IF)
    {
        yield return new WaitForSeconds(0.05f);
        if (IsClickText)
        {
            yield return new WaitUntil(ReturnBool);
        }
        yield return new WaitForSeconds(0.05f);
        IF.text = string.Empty;
        IF.ActivateInputField();
    }

    /// <summary>
    /// Predicate for WaitUntil: true once IsClickText has been cleared.
    /// </summary>
    private bool ReturnBool()
    {
        if (!IsClickText)
        {
            return true;
        }
        return false;
    }
    //一键输入
    public void AutoWrite_CanShu()
    {
        // Returns at once after completion, so a count already at 6 is not re-applied.
        if (Right_Index >= 6)
        {
            return;
        }

        // Only empty fields are filled. ZC_LiangCheng gets "ZC_LIANGCHENG_2" whatever the length,
        // and the other four get the short forms the End_ handlers display for lengths 10, 20 or
        // 50. With any other length, those four keep their current text.
        if (Input_ZC_LiangCheng.text == string.Empty)
        {
            Input_ZC_LiangCheng.text = "ZC_LIANGCHENG_2";
        }
        if (Input_ZC_JingDu.text == string.Empty)
        {
            Input_ZC_JingDu.text = "1";
        }

        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (Input_YBC_TotalLength.text == string.Empty)
            {
                Input_YBC_TotalLength.text = "9";
            }
            if (Input_YBC_TotalGridCount.text == string.Empty)
            {
                Input_YBC_TotalGridCount.text = "10";
            }
            if (Input_YBC_DivisionValue.text == string.Empty)
            {
                Input_YBC_DivisionValue.text = "0.1";
            }
            if (Input_YBC_JingDu.text == string.Empty)
            {
                Input_YBC_JingDu.text = "0.1";
            }
        }
        else if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (Input_YBC_TotalLength.text == string.Empty)
            {
                Input_YBC_TotalLength.text = "19";
            }
            if (Input_YBC_TotalGridCount.text == string.Empty)
            {
                Input_YBC_TotalGridCount.text = "20";
            }
            if (Input_YBC_DivisionValue.text == string.Empty)
            {
                Input_YBC_DivisionValue.text = "0.05";
            }
            if (Input_YBC_JingDu.text == string.Empty)
            {
                Input_YBC_JingDu.text = "0.05";
            }
        }
        else if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (Input_YBC_TotalLength.text == string.Empty)
            {
                Input_YBC_TotalLength.text = "49";
            }
            if (Input_YBC_TotalGridCount.text == string.Empty)
            {
                Input_YBC_TotalGridCount.text = "50";
            }
            if (Input_YBC_DivisionValue.text == string.Empty)
            {
                Input_YBC_DivisionValue.text = "0.02";
            }
            if (Input_YBC_JingDu.text == string.Empty)
            {
                Input_YBC_JingDu.text = "0.02";
            }
        }

        // All six fields are locked without running the End_ handlers, so text the user had
        // already typed is kept unchecked.
        Input_YBC_DivisionValue.GetComponent<InputField>().interactable = false;
        Input_YBC_JingDu.GetComponent<InputField>().interactable = false;
        Input_YBC_TotalGridCount.GetComponent<InputField>().interactable = false;
        Input_YBC_TotalLength.GetComponent<InputField>().interactable = false;
        Input_ZC_JingDu.GetComponent<InputField>().interactable = false;
        Input_ZC_LiangCheng.GetComponent<InputField>().interactable = false;

        // Setting the count to 6 and calling CheckRight reveals the object exactly as six accepted
        // entries would.
        Right_Index = 6;
        CheckRight();
    }
}
