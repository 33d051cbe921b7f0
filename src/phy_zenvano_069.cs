/*
 * Runs one Unity lab scene in which Shape is dragged and dropped, a ring (TieSiHuan) is dragged
 * into place, and a needle (Zhen) is kept inside limits while it is dragged. Start sets up the
 * camera and scene names, finds the scene objects, and caches thirteen children of TieSiHuan by
 * their child index. Update handles the drop of Shape on the frame the mouse state leaves 1. While
 * the state is 1, it rewrites the min and max limits of the TCControler components on TieSiHuan
 * and Zhen, then calls Refresh. FixedUpdate runs the two motion sequences those drops start: the
 * ring goes down and back up, and Shape moves through four stages, using the stage flags below as
 * shared state. ChangeBtn picks which group of ring children the next ring drop shows, and static
 * helpers post localized hints through TiShiCtrl.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_069 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 ShapeCloesPos;
    /// <summary>
    /// Start sets both positions. ShapeOpenPos is where Shape returns when dropped outside the drop
    /// window. ShapeCloesPos lies inside that window, at (-0.4187, 0.15). It is also where Shape
    /// lands when FlarePS is not playing, and it is the target of the second animation stage.
    /// </summary>
    Vector3 ShapeOpenPos;
    public GameObject Shape;
    public TCControler ShapeTC;

    /// <summary>
    /// Its SphereCollider and CapsuleCollider are switched off on any drop inside the window, and
    /// the SphereCollider is switched back on only by a drop outside it.
    /// </summary>
    public GameObject Shape002;//碰撞
    /// <summary>
    /// Whether this is playing at the moment of the drop decides if Shape animates or just lands.
    /// It is stopped and cleared after every drop inside the window.
    /// </summary>
    public ParticleSystem FlarePS;//闪闪

    GameObject Zhen;//针
    public TCControler ZhenTC;
    TCControler TieSiHuanTC;
    /// <summary>
    /// Set true by a successful drop and back to false by the last stage in FixedUpdate. While it
    /// is true, Update ignores drops and FixedUpdate runs the stages.
    /// </summary>
    bool ShapeMove = false;
    /// <summary>
    /// Stage flags are set in this order: ShapeMoveSta, then ShapeMoveBeforeMid, then ShapeMoveMid.
    /// All three are cleared together when the fourth stage ends.
    /// </summary>
    bool ShapeMoveSta;
    bool ShapeMoveMid;
    bool ShapeMoveBeforeMid;
    /// <summary>
    /// TieSiHuanMove starts the ring sequence. TieSiHuanMoveMid is false on the way down to y 0.028
    /// and true on the way back up to y 0.15.
    /// </summary>
    bool TieSiHuanMove;
    bool TieSiHuanMoveMid;
    /// <summary>
    /// FixedUpdate reads this when the ring reaches its low point. True shows the loop children
    /// (SongChiXianHuan and its pages); false shows the full pages and SongChiXian.
    /// </summary>
    public bool IsChangeXianHuan = false;

    /// <summary>
    /// Lets BuZhouEr run only the first time the ring finishes its sequence.
    /// </summary>
    bool BuZhouTwo = false;
    public bool BuZhouThree = false;
    public bool BuZhouFour = false;
    public bool WanZhengYeMianShangED;
    public bool WanZhengYeMianXiaED;

    public float Index;

    public bool AddHot;
    public bool IsHaveAddHot;
    public float HotTime;

    /// <summary>
    /// Start takes the thirteen fields below from TieSiHuan's children 0 to 12 by index. Reordering
    /// those children in the hierarchy changes which object each field refers to.
    /// </summary>
    public GameObject TieSiHuan;
    public GameObject ShangBanHuYeMian;
    public GameObject ShangBanHuXian;
    public GameObject XiaBanHuYeMian;
    public GameObject XiaBanHuXian;
    public GameObject WanZhengYeMianL;
    public GameObject WanZhengYeMianR;
    public GameObject DaiKongYeMian;
    public GameObject ZhangJinXianHuan;
    public GameObject SongChiXian;
    public GameObject SongChiXianHuan;
    public GameObject XiaChuiXian;
    public GameObject SongChiXianHuanYeMian;
    public GameObject TuoYuanKongYeMian;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Both button labels get the TZYM key whatever IsChangeXianHuan holds. ChangeBtn later
        // switches them between TZYM and TZYS.
        restartText.text = Lab3D.languagesDic["YBCB"];
        vrrestartText.text = Lab3D.languagesDic["YBCB"];
        ChangeBtnText.text = Lab3D.languagesDic["TZYM"];
        ChangeBtnTextVR.text = Lab3D.languagesDic["TZYM"];
    }
    public Text ChangeBtnText;
    public Text ChangeBtnTextVR;

    /// <summary>
    /// Set true only at the end of an Update that got past the mouse-state check, that is, while
    /// the state was 1. The drop block therefore runs once, on the first frame the state is 0 after
    /// being 1.
    /// </summary>
    bool IsFirstFrameUp;
    bool IsFirstFrameDown;
    /// <summary>
    /// CheckIsStart disables this and may reset the objects it moves.
    /// </summary>
    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    /// <summary>
    /// Guards CheckIsStart so that it runs at most once.
    /// </summary>
    public bool IsStart;
    public Text restartText;
    public Text vrrestartText;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        //基础设定
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.12f, 0.65f, -1.17f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.12f, 0.45f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1);
        // The camera position, look-at point and background values are set first, then iniTCamrea
        // is called with the camera named "Camera" and index 1.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_069";
        Lab3D.currentSceneTitleName = "YLJG";
        Lab3D.currentSceneNotesName = "phy_zenvano_069";
        Lab3D.titleNamePY = "QZTKMM";
        ShapeOpenPos = new Vector3(-0.26f, 0.0364f, 0);
        // Example: ShapeCloesPos has x -0.4187 and y 0.15, which passes the drop window test in
        // Update (x between -0.466 and -0.368, y at most 0.25). ShapeOpenPos has x -0.26, which
        // fails it.
        ShapeCloesPos = new Vector3(-0.4187f, 0.15f, 0);

        Shape = GameObject.Find("Shape");
        ShapeTC = Shape.GetComponent<TCControler>();
        Zhen = GameObject.Find("Zhen");
        ZhenTC = GameObject.Find("Zhen").GetComponent<TCControler>();
        TieSiHuanTC = GameObject.Find("TieSiHuan").GetComponent<TCControler>();
        // Shape002 and FlarePS are found as named children of "Cube". If either name is missing,
        // this line throws a NullReferenceException.
        Shape002 = GameObject.Find("Cube").transform.Find("Shape002").gameObject;
        FlarePS = GameObject.Find("Cube").transform.Find("FlarePS").GetComponent<ParticleSystem>();
        TieSiHuan = GameObject.Find("TieSiHuan");
        _DianXueVRMove = base.GetComponent<phy_zenvano_DianXueVRMove>();
        ChangeBtnText = GameObject.Find("PaneShi/VRFanHuiBtn").transform.Find("Text").GetComponent<Text>();
        ChangeBtnTextVR = GameObject.Find("PaneShiTuiChu/ChangeBtnTextVR").transform.Find("Text").GetComponent<Text>();

        // The mapping depends on child order only, not on names.
        ShangBanHuYeMian = TieSiHuan.transform.GetChild(0).gameObject;
        ShangBanHuXian = TieSiHuan.transform.GetChild(1).gameObject;
        XiaBanHuYeMian = TieSiHuan.transform.GetChild(2).gameObject;
        XiaBanHuXian = TieSiHuan.transform.GetChild(3).gameObject;
        WanZhengYeMianL = TieSiHuan.transform.GetChild(4).gameObject;
        WanZhengYeMianR = TieSiHuan.transform.GetChild(5).gameObject;
        DaiKongYeMian = TieSiHuan.transform.GetChild(6).gameObject;
        ZhangJinXianHuan = TieSiHuan.transform.GetChild(7).gameObject;
        SongChiXian = TieSiHuan.transform.GetChild(8).gameObject;
        SongChiXianHuan = TieSiHuan.transform.GetChild(9).gameObject;
        XiaChuiXian = TieSiHuan.transform.GetChild(10).gameObject;
        SongChiXianHuanYeMian = TieSiHuan.transform.GetChild(11).gameObject;
        TuoYuanKongYeMian = TieSiHuan.transform.GetChild(12).gameObject;

        //加载提示
        TiShiBuZhouYi();
        ChangeLanguage();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Once Shape is on layer 8, CheckIsStart runs one time. It sets IsStart, so this test
        // fails on later frames.
        if (Shape.layer == 8 && !IsStart)
        {
            CheckIsStart();
        }

        // Drop handling. It is skipped entirely while a Shape animation is running (ShapeMove).
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            if (!ShapeMove)
            {
                // This is the drop window. Example: a drop at x -0.40 and y 0.22 is inside it,
                // while x -0.30 is outside and Shape is sent back to ShapeOpenPos.
                if ((Shape.transform.position.x >= -0.466f) && (Shape.transform.position.x <= -0.368f) && (Shape.transform.position.y <= 0.25f))
                {
                    Shape002.GetComponent<SphereCollider>().enabled = false;
                    Shape002.transform.GetComponent<CapsuleCollider>().enabled = false;
                    if (FlarePS.isPlaying)
                    {
                        // A drop that succeeds starts the FixedUpdate sequence from a fixed pose:
                        // rotated to 310 degrees about z at (-0.38, 0.2, 0). The CapsuleCollider
                        // stays off until the fourth stage re-enables it.
                        ShapeMove = true;
                        Shape.layer = LayerMask.NameToLayer("UI");
                        Shape.transform.localEulerAngles = new Vector3(0, 0, 310);
                        Shape.transform.position = new Vector3(-0.38f, 0.2f, 0);
                        Shape.GetComponent<TCControler>().localPosition = new Vector3(-0.38f, 0.2f, 0);
                        Shape.GetComponent<CapsuleCollider>().enabled = false;
                    }
                    else
                    {
                        // Without the flare, Shape simply sits at ShapeCloesPos, and both its
                        // transform and its TCControler position are kept in step.
                        Shape.transform.position = ShapeCloesPos;
                        Shape.GetComponent<TCControler>().localPosition = ShapeCloesPos;
                    }
                    // Stop is followed by Clear, so particles already emitted vanish right away.
                    FlarePS.Stop();
                    FlarePS.Clear();
                }
                else
                {
                    Shape.transform.position = ShapeOpenPos;
                    Shape.GetComponent<TCControler>().localPosition = ShapeOpenPos;
                    Shape002.GetComponent<SphereCollider>().enabled = true;
                }
                // Every handled drop leaves Shape on the UI layer.
                Shape.layer = LayerMask.NameToLayer("UI");
            }
        }

        // Everything below runs only while the mouse state is 1. Returning early here also keeps
        // IsFirstFrameUp false until the state is 1 again.
        if (Lab3D.mouseState != 1)
        {
            return;
        }

        // The ring only responds to dragging while it is on the KeChuanTouUI layer. Setting it to
        // UI in the drop branch below ends that until FixedUpdate re-enables it.
        if (TieSiHuan.layer == LayerMask.NameToLayer("KeChuanTouUI"))
        {
            // The ring's local x must be within ±0.14 before either its height or the thread angle
            // is handled.
            if ((TieSiHuan.transform.localPosition.x <= 0.14f) && (TieSiHuan.transform.localPosition.x >= -0.14f))
            {
                // At local y 0.068 or below, the ring is handed over to FixedUpdate. Its collider
                // is turned off and ShowLine.UseObj is cleared. Between y 0.065 and 0.068, the
                // angle block below still runs in the same frame.
                if (TieSiHuan.transform.localPosition.y <= 0.068f)
                {
                    TieSiHuanMove = true;
                    TieSiHuan.layer = LayerMask.NameToLayer("UI");
                    TieSiHuan.GetComponent<BoxCollider>().enabled = false;
                    ShowLine.UseObj = null;
                }
                else if (!TuoYuanKongYeMian.activeSelf)
                {
                    // Above the hand-off height, and when the oval-hole page is hidden, the thread
                    // angle is reset to 270 before the height-based angle below may replace it.
                    SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
                }

                if (SongChiXianHuan.activeSelf && !TuoYuanKongYeMian.activeSelf
                    && (TieSiHuan.transform.localPosition.y <= 0.093f)
                    && (TieSiHuan.transform.localPosition.y - 0.065f >= 0f)
                    && (SongChiXianHuan.transform.localEulerAngles.y < 360f))
                {
                    // Maps ring height to thread angle in degrees, using Mathf.Rad2Deg per radian. At y
                    // = 0.065 the ratio is 0 and the angle is 270 + 90 = 360. At y = 0.079 the
                    // ratio is 0.5 and the angle is 270 + 60 = 330. At y = 0.093 the angle is 270.
                    SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270 + Mathf.Acos((TieSiHuan.transform.localPosition.y - 0.065f) / 0.028f) * Mathf.Rad2Deg, 345);
                }
            }

            // The needle is kept at least 0.01 left of the ring while it is lower than 0.175 above
            // the ring. Its z is forced to 0.
            if ((Zhen.transform.position.y <= TieSiHuan.transform.position.y + 0.175f) && (Zhen.transform.position.x >= TieSiHuan.transform.position.x - 0.01f))
            {
                Zhen.transform.position = new Vector3(TieSiHuan.transform.position.x - 0.01f, Zhen.transform.position.y, 0f);
            }

            // The allowed x floor depends on the ring's height: -0.33 above y 0.11, otherwise
            // -0.14. The y floor is 0.11 here, and max z is copied from min z.
            if (TieSiHuan.transform.position.y > 0.11f)
            {
                TieSiHuanTC.min = new Vector3(-0.33f, 0.11f, TieSiHuanTC.min.z);
            }
            else
            {
                TieSiHuanTC.min = new Vector3(-0.14f, 0.11f, TieSiHuanTC.min.z);
            }
            TieSiHuanTC.max = new Vector3(1, TieSiHuanTC.max.y, TieSiHuanTC.min.z);
            TieSiHuanTC.Refresh();

            // These later writes override the ones above. Example: at x -0.12, the rule for x
            // below -0.1075 lowers the y floor to 0.028, and x is not below -0.14. The ring can
            // therefore drop at its rest x. At x -0.2, the last rule raises the y floor back to
            // 0.11.
            if (TieSiHuan.transform.position.x < -0.1075f)
            {
                TieSiHuanTC.min = new Vector3(-0.33f, 0.028f, TieSiHuanTC.min.z);
                TieSiHuanTC.max = new Vector3(-0.1075f, TieSiHuanTC.max.y, TieSiHuanTC.min.z);
                TieSiHuanTC.Refresh();
            }
            // Right of 0.15, only min is rewritten. It holds x at 0.15 or more and lets y go down
            // to 0.028.
            if (TieSiHuan.transform.position.x > 0.15f)
            {
                TieSiHuanTC.min = new Vector3(0.15f, 0.028f, TieSiHuanTC.min.z);
                TieSiHuanTC.Refresh();
            }
            if (TieSiHuan.transform.position.x < -0.14f)
            {
                TieSiHuanTC.min = new Vector3(TieSiHuanTC.min.x, 0.11f, TieSiHuanTC.min.z);
                TieSiHuanTC.Refresh();
            }
        }

        if (Zhen.layer == LayerMask.NameToLayer("KeChuanTouUI"))
        {
            // Near the tight-thread loop (within 0.02 in x, from 0.15 below to 0.2 above the ring)
            // and while the loop page is active, the needle snaps either to the loop's x or 0.004
            // left of it. Its x range is then pinned to that 0.004-wide slot.
            if ((Zhen.transform.position.y < TieSiHuan.transform.position.y + 0.2)
                && (Zhen.transform.position.y > TieSiHuan.transform.position.y - 0.15f)
                && SongChiXianHuanYeMian.activeSelf
                && (Zhen.transform.position.x > ZhangJinXianHuan.transform.position.x - 0.02f)
                && (Zhen.transform.position.x < ZhangJinXianHuan.transform.position.x + 0.02))
            {
                if (Zhen.transform.position.x < ZhangJinXianHuan.transform.position.x)
                {
                    Zhen.transform.position = new Vector3(ZhangJinXianHuan.transform.position.x - 0.004f, Zhen.transform.position.y, Zhen.transform.position.z);
                }
                else
                {
                    Zhen.transform.position = new Vector3(ZhangJinXianHuan.transform.position.x, Zhen.transform.position.y, Zhen.transform.position.z);
                }
                ZhenTC.min = new Vector3(ZhangJinXianHuan.transform.position.x - 0.004f, ZhenTC.min.y, 0);
                if (SongChiXianHuanYeMian.activeSelf)
                {
                    ZhenTC.max = new Vector3(ZhangJinXianHuan.transform.position.x, ZhenTC.max.y, 0);
                }
                ZhenTC.Refresh();
            }

            // Above 0.2 or below 0.05 relative to the ring, the needle gets its wide default
            // limits. This can also undo the slot set just above.
            if ((Zhen.transform.position.y > TieSiHuan.transform.position.y + 0.2) || (Zhen.transform.position.y < TieSiHuan.transform.position.y - 0.05f))
            {
                ZhenTC.min = new Vector3(-1.4f, 0.1733f, 0);
                ZhenTC.max = new Vector3(1, 2, 0);
                ZhenTC.Refresh();
            }
            else if (Zhen.transform.position.y < TieSiHuan.transform.localPosition.y + 0.175f)
            {
                // Left of the ring, the needle's x maximum is capped at 0.01 left of the ring.
                if (Zhen.transform.position.x < TieSiHuan.transform.localPosition.x - 0.01f)
                {
                    ZhenTC.max = new Vector3(TieSiHuan.transform.localPosition.x - 0.01f, ZhenTC.max.y, 0);
                    ZhenTC.Refresh();
                }

                // With the upper-half page showing, a needle at 0.007 to 0.07 right of the ring is
                // held between 0.02 and 0.07 right of it. Example: for a ring at local x 0, the
                // range is 0.02 to 0.07.
                if (ShangBanHuYeMian.activeSelf
                    && (Zhen.transform.position.x <= TieSiHuan.transform.localPosition.x + 0.07f)
                    && (Zhen.transform.position.x > TieSiHuan.transform.localPosition.x + 0.007f))
                {
                    ZhenTC.min = new Vector3(TieSiHuan.transform.localPosition.x + 0.02f, ZhenTC.min.y, 0);
                    ZhenTC.max = new Vector3(TieSiHuan.transform.localPosition.x + 0.07f, ZhenTC.max.y, 0);
                    ZhenTC.Refresh();
                }

                // With the lower-half page showing, a needle at 0.06 or more right of the ring is
                // held between 0.055 and 0.1 right of it.
                if (XiaBanHuYeMian.activeSelf && (Zhen.transform.position.x >= TieSiHuan.transform.localPosition.x + 0.06))
                {
                    ZhenTC.min = new Vector3(TieSiHuan.transform.localPosition.x + 0.055f, ZhenTC.min.y, 0);
                    ZhenTC.max = new Vector3(TieSiHuan.transform.localPosition.x + 0.1f, ZhenTC.max.y, 0);
                    ZhenTC.Refresh();
                }
            }
        }

        if (!IsFirstFrameUp)
        {
            // This re-arms the single drop pass in the next frame whose mouse state is 0.
            IsFirstFrameUp = true;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FixedUpdate()
    {
        // The ring moves 0.002 per fixed step, and MoveTowards lands exactly on its target, so the
        // equality tests end each phase. Example: from y 0.068 to 0.028 takes 20 steps, and back
        // up to 0.15 takes 61 more, when x and z already match.
        if (TieSiHuanMove)
        {
            if (TieSiHuanMoveMid)
            {
                TieSiHuan.transform.position = Vector3.MoveTowards(TieSiHuan.transform.position, new Vector3(-0.12f, 0.15f, -0.027f), 0.002f);
                if (TieSiHuan.transform.position == new Vector3(-0.12f, 0.15f, -0.027f))
                {
                    TieSiHuanMove = false;
                    TieSiHuanMoveMid = false;
                    TieSiHuan.GetComponent<BoxCollider>().enabled = true;
                    // The step-two hint appears only after the first full ring sequence.
                    if (!BuZhouTwo)
                    {
                        BuZhouEr();
                        BuZhouTwo = true;
                    }
                }
            }
            else
            {
                TieSiHuan.transform.position = Vector3.MoveTowards(TieSiHuan.transform.position, new Vector3(-0.12f, 0.028f, -0.027f), 0.002f);
                if (TieSiHuan.transform.position == new Vector3(-0.12f, 0.028f, -0.027f))
                {
                    // The children are swapped at the low point, so the ring rises back up already
                    // showing the chosen group.
                    if (IsChangeXianHuan)
                    {
                        WanZhengYeMianR.SetActive(false);
                        WanZhengYeMianL.SetActive(false);
                        XiaChuiXian.SetActive(false);
                        ShangBanHuXian.SetActive(false);
                        ShangBanHuYeMian.SetActive(false);
                        XiaBanHuXian.SetActive(false);
                        XiaBanHuYeMian.SetActive(false);
                        DaiKongYeMian.SetActive(false);
                        ZhangJinXianHuan.SetActive(false);
                        SongChiXianHuan.SetActive(true);
                        TuoYuanKongYeMian.SetActive(true);
                        SongChiXianHuanYeMian.SetActive(true);
                    }
                    else
                    {
                        TuoYuanKongYeMian.SetActive(false);
                        SongChiXianHuanYeMian.SetActive(false);
                        XiaChuiXian.SetActive(false);
                        ShangBanHuXian.SetActive(false);
                        ShangBanHuYeMian.SetActive(false);
                        XiaBanHuXian.SetActive(false);
                        XiaBanHuYeMian.SetActive(false);
                        WanZhengYeMianR.SetActive(true);
                        WanZhengYeMianL.SetActive(true);
                        SongChiXian.SetActive(true);
                    }
                    TieSiHuanMoveMid = true;

                    // TuoYuanKongYeMian was set just above, so the angle follows IsChangeXianHuan:
                    // 0 for the loop group and 270 for the other.
                    if (TuoYuanKongYeMian.activeSelf)
                    {
                        SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 0, 345);
                    }
                    else
                    {
                        SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
                    }
                }
            }
        }

        // The Shape stages only run after a successful drop has set ShapeMove.
        if (!ShapeMove)
        {
            return;
        }

        if (!ShapeMoveSta)
        {
            // Stage one moves from (-0.38, 0.2) to (-0.4187, 0.19), a distance of about 0.04,
            // which takes about 20 steps. The rotation goes from 310 to 360 at 2.5 degrees per
            // step, which is also 20 steps. The angle is then zeroed on arrival.
            Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.19f, 0f), 0.002f);
            Shape.GetComponent<TCControler>().localPosition = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.19f, 0f), 0.002f);
            Shape.transform.localEulerAngles = Vector3.MoveTowards(Shape.transform.localEulerAngles, new Vector3(0, 0, 360), 2.5f);
            if (Shape.transform.position == new Vector3(-0.4187f, 0.19f, 0f))
            {
                ShapeMoveSta = true;
                Shape.transform.localEulerAngles = Vector3.zero;
            }
        }
        else if (!ShapeMoveBeforeMid)
        {
            // Stage two lowers Shape 0.04 to ShapeCloesPos, which takes 20 steps.
            Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, ShapeCloesPos, 0.002f);
            Shape.GetComponent<TCControler>().localPosition = Vector3.MoveTowards(Shape.transform.position, ShapeCloesPos, 0.002f);
            if (Shape.transform.position == ShapeCloesPos)
            {
                ShapeMoveBeforeMid = true;
                Shape.transform.localEulerAngles = Vector3.zero;
            }
        }
        else if (!ShapeMoveMid)
        {
            // Stage three raises Shape to y 0.2, which takes 25 steps. In stages three and four
            // only the transform moves; the TCControler position is not updated.
            Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.2f, 0f), 0.002f);
            if (Shape.transform.position == new Vector3(-0.4187f, 0.2f, 0f))
            {
                ShapeMoveMid = true;
            }
        }
        else
        {
            // Stage four lowers Shape back to y 0.15. While the ring's local y is above 0.055, the
            // thread angle is held at 0. On arrival, all flags clear and the CapsuleCollider comes
            // back, so the next drop can be handled.
            Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.15f, 0f), 0.002f);
            if (TieSiHuan.transform.localPosition.y > 0.055)
            {
                SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 0, 345);
            }
            if (Shape.transform.position == new Vector3(-0.4187f, 0.15f, 0f))
            {
                ShapeMoveMid = false;
                ShapeMoveBeforeMid = false;
                ShapeMoveSta = false;
                ShapeMove = false;
                Shape.GetComponent<CapsuleCollider>().enabled = true;
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeBtn()
    {
        // All eleven ring children other than SongChiXianHuan and XiaChuiXian are hidden first.
        // Only those two are then set by the branch.
        ShangBanHuYeMian.SetActive(false);
        ShangBanHuXian.SetActive(false);
        XiaBanHuYeMian.SetActive(false);
        XiaBanHuXian.SetActive(false);
        WanZhengYeMianL.SetActive(false);
        WanZhengYeMianR.SetActive(false);
        DaiKongYeMian.SetActive(false);
        ZhangJinXianHuan.SetActive(false);
        SongChiXian.SetActive(false);
        SongChiXianHuanYeMian.SetActive(false);
        TuoYuanKongYeMian.SetActive(false);

        // Each call flips the mode. Turning it off hides the loop, resets its angle to 270 and
        // shows the hanging thread, with labels set to TZYM. Turning it on does the reverse, with
        // labels set to TZYS.
        if (IsChangeXianHuan)
        {
            SongChiXianHuan.SetActive(false);
            SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
            XiaChuiXian.SetActive(true);
            IsChangeXianHuan = false;
            ChangeBtnText.text = Lab3D.languagesDic["TZYM"];
            ChangeBtnTextVR.text = Lab3D.languagesDic["TZYM"];
        }
        else
        {
            XiaChuiXian.SetActive(false);
            SongChiXianHuan.SetActive(true);
            IsChangeXianHuan = true;
            ChangeBtnText.text = Lab3D.languagesDic["TZYS"];
            ChangeBtnTextVR.text = Lab3D.languagesDic["TZYS"];
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckIsStart()
    {
        // The flag is set and the mover disabled before the tag test, so both happen even when
        // nothing is reset.
        IsStart = true;
        _DianXueVRMove.enabled = false;
        // Only the first moved object's tag is tested, and moveObjs must not be empty. Each object
        // is restored from resetPosList and resetRotList by the same index, so both lists need at
        // least as many entries as moveObjs.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "chuantouzi")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "chuantouzi";
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // Each moveCp entry takes the position of the moveFollow entry at the same
                    // index, so moveFollow needs at least as many entries as moveCp.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    //提示
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiBuZhouYi()
    {
        // Start shows the step-one hint, and FixedUpdate shows step two once. Each BuZhou helper
        // passes a pair of localized strings to BuZhouMess.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BZYSM"], Lab3D.languagesDic["BZYNR"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BZESM"], Lab3D.languagesDic["BZENR"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BZSSM"], Lab3D.languagesDic["BZSNR"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BZSSSM"], Lab3D.languagesDic["BZSSNR"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiQuXiaDengMao()
    {
        // The TiShi helpers pass one localized string plus a number to TiShiMess: 3 in the first
        // three and 2 in TiShiJiaReWanCheng.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ZXYDMJRJ"], 3);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiZaiCiJiaRe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ZNXJR"], 3);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiJiaRe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["KJTZLSKS"], 3);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiJiaReWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ZRCYMTCS"], 2);
    }
}
