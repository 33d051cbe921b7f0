/*
 * Drives an interactive lab scene. Start finds the scene objects and sets up the camera and texts.
 * Update turns mouse drags and releases into placement checks for a bottle and a wire ring, and
 * FixedUpdate steps the resulting moves and the timed salt pour at fixed per-step speeds. A ring
 * pressed low in its middle zone starts a two-leg ring move, which ends by showing either the salt
 * nodes or the black bars, depending on whether a pour has run. A bottle dropped into its window
 * while a fire plays starts a four-stage bottle move, and AddSalt starts a pour that spawns salt
 * clones and swaps the fire effect when its time runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public partial class phy_zenvano_095 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 ShapeCloesPos;
    /// <summary>
    /// Filled in Start. A released bottle outside the drop window snaps to ShapeOpenPos (-0.22,
    /// 0.0446, 0). ShapeCloesPos (-0.421, 0.185, 0) is the seated spot and the end of the return
    /// move, and AddSalt refuses to pour while the bottle sits exactly there.
    /// </summary>
    Vector3 ShapeOpenPos;
    public GameObject Shape;//瓶子

    public TCControler ShapeTC;
    public GameObject Shape002;//玻璃球
    public ParticleSystem FlarePS;//燃烧火特效
    public GameObject TieSiHuan;//铁丝环
    public TCControler TieSiHuanTC;



    private float offestX;
    public GameObject CanvasCamera;
    /// <summary>
    /// Bottle stages run in FixedUpdate while ShapeMove is set. With no other flag it moves to
    /// (-0.421, 0.24) and straightens; ShapeMoveSta then lowers it to ShapeCloesPos,
    /// ShapeMoveBeforeMid raises it to y 0.23, and ShapeMoveMid lowers it back, after which all
    /// four flags are cleared.
    /// </summary>
    bool ShapeMove;//ture就是瓶子要动
    bool ShapeMoveSta;//瓶子在出来途中
    bool ShapeMoveMid;//瓶子准备开始出来，铁丝环先移位瓶子移位过程
    bool ShapeMoveBeforeMid;//瓶子过再次放回的时候

    /// <summary>
    /// TieSiHuanMove starts the two-leg ring move; TieSiHuanMoveMid marks that the first leg, down
    /// to y 0.0092, is done and the ring is rising to y 0.15.
    /// </summary>
    bool TieSiHuanMove;//ture就是铁丝环要动
    bool TieSiHuanMoveMid;//铁丝环过程

    /// <summary>
    /// Keeps BuZhouEr from being shown again while this flag stays set.
    /// </summary>
    public bool BuZhouTwo;

    GameObject SaltObj; //盖子上动态的盐

    public ParticleSystem AddSaltFirePS; //加盐的火特效

    /// <summary>
    /// True while a pour runs; FixedUpdate clears it when AddSaltTime runs out.
    /// </summary>
    bool BoolAddSalt;

    public Transform AddSaltAwakePos;//往瓶子中添加盐的时候，盐的启动位置
    public Transform AddSaltEndPos;//添加盐的结束位置

    public Transform AddSaltToPos;//添加盐的轨迹位置

    /// <summary>
    /// Both countdown and gate: AddSalt starts a pour only when this equals exactly 2, a finished
    /// pour leaves it at 0, and the end of a ring move shows the salt nodes only while it is still
    /// 2.
    /// </summary>
    public float AddSaltTime;


    GameObject SaltPerfab;//盐的预制登上
    GameObject ListCubeObj;//跟随盐

    public Transform SaltPerfabPos;//放盐的预制登台的位置
    public Transform SaltPerfabPos2;//放盐的预制登台的位置

    /// <summary>
    /// Starts at 0, so the first FixedUpdate of a pour spawns a batch on top of the one AddSalt
    /// makes; after that a batch comes every 0.1 s.
    /// </summary>
    private float CreateSaltPerfabTime;//生成盐的时间间隔

    public List<GameObject> ListGameObject;//盐的盐节点的预制
    public List<CreateCubeCtrl> ListCreateCubeCtrl;//盐节点的预制控制代码

    public List<GameObject> ListCubePerfabBlack;//黑棒的预制

    public List<CubeMoveCtrl> ListCubeMoveCtrl;//黑棒预制控制代码

    /// <summary>
    /// Set to the salt node count when a ring move ends.
    /// </summary>
    public float ListGameObjectCount;//盐的节点数

    private float PosY; //盐的初始y轴值
    /// <summary>
    /// Awake stacks the black bars with these values. Each bar sits BlackPerPosY above the last,
    /// that gap grows by 0.0005 per bar, and the y scale grows by a fixed BlackPerScaleY.
    /// </summary>
    private float BlackPerPosY;//黑棒每次增加的位置Y
    private float BlackPosPerfabY;//黑棒预制本应出现的Y位置
        private float BlackScalePerfabY;//黑棒预制本来的缩放
    private float BlackPerScaleY;//黑棒每次增加的缩放Y

    public GameObject CameraT;//TC

    public GameObject SphereFlareUp;//燃烧火特效上面
    public GameObject SphereFlareDown;//燃烧火特效下面

    public GameObject gmeShuiCao;//水槽本身
    public GameObject gmeGme;//盐预制的父物体

    /// <summary>
    /// Set on every held frame and cleared on the first released frame, so the release logic in
    /// Update runs once per drag.
    /// </summary>
    bool IsFirstFrameUp;

    public phy_zenvano_DianXueVRMove _DianXueVRMove;//连线的脚本

    /// <summary>
    /// Set by CheckIsStart; until then mouse releases do nothing to the bottle.
    /// </summary>
    public bool IsStart;//是否还原完成
    public Text restartText;//重新开始的文字
    public Text vrrestartText;//VR重新开始的文字
    public Text saBtnTx;//加盐按钮的文字
    public Text vrsaBtnTx;//盐VR按钮的文字


    /// <summary>
    /// Lays out the salt nodes and black bars and collects their controllers. The Add calls assume
    /// both controller lists start empty, so their indices match the object lists.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < ListGameObject.Count; i++)
        {
            // Node i rises by (0.01 + 0.0004 i) * i, so the gaps widen: i = 1 gives PosY + 0.0104,
            // and i = 2 gives PosY + 0.0216.
            ListGameObject[i].transform.localPosition = new Vector3(-0.8f, PosY + ((0.01f + i * 0.0004f) * i), 0);
            ListGameObject[i].transform.localScale = new Vector3(0.6f, 0.001f + (0.0002f * i), 0.0001f);

            ListCreateCubeCtrl.Add(ListGameObject[i].GetComponent<CreateCubeCtrl>());
        }

        for (int i = 0; i < ListCubePerfabBlack.Count; i++)
        {
            ListCubePerfabBlack[i].transform.localPosition = new Vector3(-0.365f, BlackPosPerfabY, 0);
            BlackPosPerfabY += BlackPerPosY;
            BlackPerPosY += 0.0005f;
            ListCubePerfabBlack[i].transform.localScale = new Vector3(0.0001f, BlackScalePerfabY, 0.021f);
            BlackScalePerfabY += BlackPerScaleY;


            ListCubeMoveCtrl.Add(ListCubePerfabBlack[i].GetComponent<CubeMoveCtrl>());
            // Stores each bar's laid-out position and scale on its controller before any movement.
            ListCubeMoveCtrl[i].MoveStartPos = ListCubePerfabBlack[i].transform.localPosition;
            ListCubeMoveCtrl[i].MoveStartScale = ListCubeMoveCtrl[i].transform.localScale;

            // Higher bars move faster: bar 0 gets 0.000025 and bar 5 gets 0.000035.
            ListCubeMoveCtrl[i].MoveSpeed = 0.000025f + (i * 0.000002f);

        }

    }

    /// <summary>
    /// Finds scene objects by path, places the sink and salt parent, fills the Lab3D scene globals
    /// and camera, then opens the first step popup. If a path is not found, the member access that
    /// follows throws.
    /// </summary>
    void Start()
    {

        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();


        Shape002 = GameObject.Find("场景-外面的物体/环境精细模型").transform.Find("玻璃球").gameObject;
        FlarePS = GameObject.Find("场景-外面的物体/环境精细模型").transform.Find("PS_Fire2").GetComponent<ParticleSystem>();
        SphereFlareUp = GameObject.Find("场景-外面的物体/环境精细模型").transform.Find("火焰正圆光环-跟随火焰A").gameObject;
        SphereFlareDown = GameObject.Find("场景-外面的物体/环境精细模型").transform.Find("火焰正圆光环-跟随火焰B").gameObject;
        TieSiHuan = GameObject.Find("场景-外面的物体/环境精细模型");
        Shape = GameObject.Find("场景-外面的物体/环境精细模型");
        ShapeOpenPos = new Vector3(-0.22f, 0.0446f, 0);
        ShapeCloesPos = new Vector3(-0.421f, 0.185f, 0);
        gmeGme.transform.localEulerAngles = Vector3.zero;
        SaltObj = GameObject.Find("场景-里面的物体/环境精细模型/套盖放一起").transform.Find("Salt").gameObject;
        ListCubeObj = GameObject.Find("场景-里面的物体/环境精细模型");
        AddSaltFirePS = GameObject.Find("场景-外面的物体/环境精细模型").transform.Find("PS_AddSaltFire").GetComponent<ParticleSystem>();

        SaltPerfab = GameObject.Find("盐粒子节点预制");

        // Puts the sink at a fixed world position, turned -90 degrees on x; CheckIsStart later
        // reparents it under the bottle's parent.
        gmeShuiCao.transform.position = new Vector3(0.403f, 0f, 0);
        gmeShuiCao.transform.localEulerAngles = new Vector3(-90, 0, 0);


        TieSiHuanTC = GameObject.Find("场景-外面的物体/环境精细模型").GetComponent<TCControler>();
        ShapeTC = Shape.GetComponent<TCControler>();

        CameraT = TieSiHuan.transform.Find("相机").gameObject;
        CanvasCamera = TieSiHuan.transform.Find("Canvas相机").gameObject;


        Lab3D.titleNamePY = "首vr教学";
        Lab3D.currentSceneName = "phy_zenvano_095";
        Lab3D.currentSceneTitleName = "首次取用药品";
        Lab3D.currentSceneNotesName = "guide_bottle";

        ChangeLanguage();

        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Worlds/计算机").GetComponent<Camera>(), 1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.03276f, 0.26f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.03276f, 0.33f, -0.75f);

        BuZhouYi();//疑问弹窗

    }

    /// <summary>
    /// Copies the texts for keys 1 and 3 into the restart and salt buttons, in both the normal and
    /// VR versions.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["1"];
        vrrestartText.text = Lab3D.languagesDic["1"];
        saBtnTx.text = Lab3D.languagesDic["3"];
        vrsaBtnTx.text = Lab3D.languagesDic["3"];
    }



    void Update()
    {
        // Forces the fixed step back to 0.02 s, the rate at which FixedUpdate's per-step moves
        // play out: 0.002 per step is 0.1 units per second.
        if (CameraMain_S.IsChange)
        {
            if (UnityEngine.Time.fixedDeltaTime != 0.02f)
            {
                UnityEngine.Time.fixedDeltaTime = 0.02f;
            }
        }

        // While the ring is draggable, the salt and bar container follows it at offset (+0.18,
        // -0.2476). The bars also thicken in z as the ring moves left: ring x 0 gives 0.021 + 0.14
        // * 0.05 = 0.028, and ring x 0.14 gives 0.021.
        if (TieSiHuan.layer == LayerMask.NameToLayer("ProductEffectCube"))
        {
            Vector3 TieSiHuanAngleAA = TieSiHuan.transform.localEulerAngles;

            if (TieSiHuanAngleAA.y <= 180f)
            {
                ListCubeObj.transform.localPosition = new Vector3(TieSiHuan.transform.localPosition.x + 0.18f, TieSiHuan.transform.localPosition.y - 0.2476f, 0);

                for (int i = 0; i < ListCubePerfabBlack.Count; i++)
                {
                    ListCubePerfabBlack[i].transform.localScale = new Vector3(0.0001f, ListCubePerfabBlack[i].transform.localScale.y, 0.021f + (0.14f - TieSiHuan.transform.localPosition.x) * 0.05f);
                }
            }
        }

        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;

            if (!IsStart)
            {
                // This return also skips the layer 8 check at the end of Update for this frame.
                return;
            }

            if (!ShapeMove)
            {
                Vector3 ShapeLocationAA = Shape.transform.localPosition;

                // Drop window for the bottle: x from -0.45 to -0.35 and y up to 0.27.
                if (ShapeLocationAA.x >= -0.45f && ShapeLocationAA.x <= -0.35f && ShapeLocationAA.y <= 0.27f)
                {
                    Shape002.GetComponent<SphereCollider>().enabled = false;
                    Shape002.transform.GetComponent<CapsuleCollider>().enabled = false;

                    // With a fire playing, the bottle is tilted to 310 degrees at (-0.35, 0.28) on
                    // both the transform and ShapeTC and handed to FixedUpdate. The bar renderers
                    // are hidden if the first bar is active.
                    if (FlarePS.isPlaying || AddSaltFirePS.isPlaying)
                    {
                        ShapeMove = true;
                        Shape.layer = LayerMask.NameToLayer("With-Out");
                        Shape.transform.localEulerAngles = new Vector3(0, 0, 310);
                        Shape.transform.localPosition = new Vector3(-0.35f, 0.28f, 0);
                        ShapeTC.localPosition = new Vector3(-0.35f, 0.28f, 0);
                        Shape.GetComponent<CapsuleCollider>().enabled = false;

                        if (ListCubeMoveCtrl[0].gameObject.activeSelf)
                        {
                            for (int j = 0; j < ListCubeMoveCtrl.Count; j++)
                            {
                                ListCubeMoveCtrl[j].CurrRenderer.enabled = false;
                                ListCubeMoveCtrl[j].ChildRenderer.enabled = false;
                            }
                        }
                    }
                    else
                    {
                        // With no fire playing, the bottle just snaps to its seated spot.
                        Shape.transform.localPosition = ShapeCloesPos;
                        ShapeTC.localPosition = ShapeCloesPos;
                    }

                    // Both fires are stopped and cleared on any drop inside the window, after the
                    // isPlaying test above has been read.
                    FlarePS.Stop();
                    FlarePS.Clear();
                    AddSaltFirePS.Stop();
                    AddSaltFirePS.Clear();
                }
                else
                {
                    // Outside the window, the bottle snaps to the open spot and the glass ball's
                    // sphere collider is turned back on.
                    Shape.transform.localPosition = ShapeOpenPos;
                    ShapeTC.localPosition = ShapeOpenPos;
                    Shape002.GetComponent<SphereCollider>().enabled = true;
                }

                Shape.layer = LayerMask.NameToLayer("With-Out");
            }
        }

        // Held frames pick the ring's drag bounds from where it is now, so the TCControler clamp
        // changes as the ring crosses zones.
        if (Lab3D.mouseState == 1)
        {
            if (TieSiHuan.layer == LayerMask.NameToLayer("ProductEffectCube"))
            {
                if (!IsStart)
                {
                    CheckIsStart();
                }

                Vector3 TieSiHuanLocationBB = TieSiHuan.transform.localPosition;

                // Zones in order: above y 0.14 the ring may roam x -0.18 to 1, and at or left of x
                // 0.25 it is kept in x -0.18 to 0.25. Right of 0.55 only the lower x bound 0.554
                // is set, and between those it is held in x 0.264 to 0.543.
                if (TieSiHuanLocationBB.y > 0.14f)
                {
                    TieSiHuanTC.min = new Vector3(-0.18f, 0, TieSiHuanTC.min.z);
                    TieSiHuanTC.max = new Vector3(1, TieSiHuanTC.max.y, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();
                }
                else if (TieSiHuanLocationBB.x <= 0.25)
                {
                    TieSiHuanTC.min = new Vector3(-0.18f, 0, TieSiHuanTC.min.z);
                    TieSiHuanTC.max = new Vector3(0.25f, 1, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();
                }
                else if (TieSiHuanLocationBB.x > 0.55)
                {
                    TieSiHuanTC.min = new Vector3(0.554f, 0, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();
                }
                else
                {
                    TieSiHuanTC.min = new Vector3(0.264f, 0, TieSiHuanTC.min.z);
                    TieSiHuanTC.max = new Vector3(0.543f, 1, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();

                    Vector3 TieSiHuanLocationCC = TieSiHuan.transform.localPosition;

                    // Reaching y 0.105 or lower in the middle zone counts as placed. The ring
                    // stops being draggable, ShowLine.UseObj is cleared, the node and bar
                    // controllers are reset, and FixedUpdate takes over.
                    if (TieSiHuanLocationCC.y <= 0.105)
                    {
                        CanvasCamera.SetActive(false);//VR下的盖子
                        TieSiHuanMove = true;
                        TieSiHuan.layer = LayerMask.NameToLayer("With-Out");
                        TieSiHuan.GetComponent<BoxCollider>().enabled = false;
                        ShowLine.UseObj = null;

                        for (int i = 0; i < ListCreateCubeCtrl.Count; i++)
                        {
                            ListCreateCubeCtrl[i].AwakeState();
                        }

                        for (int i = 0; i < ListCubeMoveCtrl.Count; i++)
                        {
                            ListCubeMoveCtrl[i].AwakeState();
                        }
                    }
                }
            }

            // Arms the release branch for the next frame with mouseState 0.
            IsFirstFrameUp = true;
        }

        // Layer 8 on the bottle also triggers CheckIsStart.
        if (Shape.layer == 8 && !IsStart)
        {
            CheckIsStart();
        }
    }

    /// <summary>
    /// Advances the pour, the ring move and the bottle move by one fixed step each; Time.deltaTime
    /// read here is the fixed step.
    /// </summary>
    public void FixedUpdate()
    {
        if (BoolAddSalt)
        {
            AddSaltTime -= UnityEngine.Time.deltaTime;

            if (AddSaltTime > 0)
            {
                // SaltObj travels 0.005 per step. On reaching its target, the next target depends
                // on the height reached: y 0.43 or above picks AddSaltAwakePos, and below picks
                // AddSaltEndPos.
                SaltObj.transform.localPosition = Vector3.MoveTowards(SaltObj.transform.localPosition, AddSaltToPos.localPosition, 0.005f);

                if (SaltObj.transform.localPosition == AddSaltToPos.localPosition)
                {
                    if (SaltObj.transform.localPosition.y >= 0.43)
                    {
                        AddSaltToPos = AddSaltAwakePos;
                    }
                    else
                    {
                        AddSaltToPos = AddSaltEndPos;
                    }
                }
            }
            else
            {
                BoolAddSalt = false;
                SaltObj.SetActive(false);

                // Only if FlarePS is still playing does the ending pour swap it for AddSaltFirePS,
                // untag the ring and raise the second popup.
                if (FlarePS.isPlaying)
                {
                    FlarePS.Stop();
                    AddSaltFirePS.Play();
                    TieSiHuan.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();

                    if (!BuZhouTwo)
                    {
                        BuZhouEr();
                        BuZhouTwo = true;
                    }
                }

                // Leaving 0 here closes the AddSaltTime == 2 gate in AddSalt and makes the next
                // ring move show bars instead of salt nodes.
                AddSaltTime = 0;
            }

            // This spawn block still runs in the step that ends the pour.
            CreateSaltPerfabTime -= UnityEngine.Time.deltaTime;

            if (CreateSaltPerfabTime <= 0)
            {
                CreateSaltPerfab();
                CreateSaltPerfabTime = 0.1f;
            }
        }



        if (TieSiHuanMove)
        {
            if (!IsStart)
            {
                CheckIsStart();
            }

            if (TieSiHuanMoveMid)
            {
                // The target is written to TieSiHuanTC, but the arrival test reads the transform,
                // so this leg ends only once the transform itself equals the point. From y 0.0092
                // to 0.15 at 0.002 per step takes 71 steps, about 1.42 s at 0.02 s.
                TieSiHuanTC.localPosition = Vector3.MoveTowards(TieSiHuan.transform.localPosition, new Vector3(0.3972f, 0.15f, 0), 0.002f);

                if (TieSiHuan.transform.localPosition == new Vector3(0.3972f, 0.15f, 0))
                {
                    TieSiHuanMove = false;
                    TieSiHuanMoveMid = false;
                    TieSiHuan.GetComponent<BoxCollider>().enabled = true;
                    // On arrival the ring jumps to (0.14, 0.16), back inside the left zone, and
                    // gets that zone's bounds again.
                    TieSiHuan.transform.localPosition = new Vector3(0.14f, 0.16f, 0);
                    TieSiHuanTC.localPosition = new Vector3(0.14f, 0.16f, 0);
                    TieSiHuanTC.min = new Vector3(-0.18f, 0, 0);
                    TieSiHuanTC.max = new Vector3(0.25f, 1, 0);
                    TieSiHuanTC.Refresh();

                    // An exact float compare: 2 means no pour has run yet, so the salt nodes are
                    // shown; otherwise the bars are shown and restarted.
                    if (AddSaltTime == 2)
                    {
                        for (int a = 0; a < ListCreateCubeCtrl.Count; a++)
                        {
                            ListCreateCubeCtrl[a].IsCanMove = true;
                            ListGameObject[a].SetActive(true);
                        }
                    }
                    else
                    {
                        for (int a = 0; a < ListCubePerfabBlack.Count; a++)
                        {
                            ListCubePerfabBlack[a].SetActive(true);
                            ListCubeMoveCtrl[a].AwakeState();
                        }
                    }

                    ListCubeObj.transform.localPosition = new Vector3(TieSiHuan.transform.localPosition.x + 0.18f, TieSiHuan.transform.localPosition.y - 0.2476f, 0);
                    ListGameObjectCount = ListGameObject.Count;
                    CanvasCamera.SetActive(true);
                }
            }
            else
            {
                // First leg: down to y 0.0092 at 0.002 per step.
                TieSiHuanTC.localPosition = Vector3.MoveTowards(TieSiHuan.transform.localPosition, new Vector3(0.3972f, 0.0092f, 0), 0.002f);

                if (TieSiHuan.transform.localPosition == new Vector3(0.3972f, 0.0092f, 0))
                {
                    TieSiHuanMoveMid = true;
                }
            }

        }

        if (ShapeMove)
        {
            if (ShapeMoveSta)
            {
                if (ShapeMoveBeforeMid)
                {
                    if (ShapeMoveMid)
                    {
                        ShapeTC.localPosition = Vector3.MoveTowards(Shape.transform.localPosition, new Vector3(-0.421f, 0.185f, 0), 0.002f);

                        if (Shape.transform.localPosition == new Vector3(-0.421f, 0.185f, 0))
                        {
                            ShapeMoveMid = false;
                            ShapeMoveBeforeMid = false;
                            ShapeMoveSta = false;
                            ShapeMove = false;
                            Shape.GetComponent<CapsuleCollider>().enabled = true;
                        }
                    }
                    else
                    {
                        // Third stage: rises 0.045 to y 0.23 in 23 steps; the fourth stage comes
                        // back down to 0.185, clears every flag and re-enables the collider.
                        ShapeTC.localPosition = Vector3.MoveTowards(Shape.transform.localPosition, new Vector3(-0.421f, 0.23f, 0), 0.002f);

                        if (Shape.transform.localPosition == new Vector3(-0.421f, 0.23f, 0))
                        {
                            ShapeMoveMid = true;
                        }
                    }
                }
                else
                {
                    // Second stage: down 0.055 to ShapeCloesPos in 28 steps, then the angles are
                    // zeroed.
                    ShapeTC.localPosition = Vector3.MoveTowards(Shape.transform.localPosition, ShapeCloesPos, 0.002f);

                    if (Shape.transform.localPosition == ShapeCloesPos)
                    {
                        ShapeMoveBeforeMid = true;
                        Shape.transform.localEulerAngles = Vector3.zero;
                    }
                }
            }
            else
            {
                // First stage: the 0.0815 trip from (-0.35, 0.28) takes 41 steps while z turns 1
                // degree per step, so z is near 351 when the position arrives and is then zeroed.
                ShapeTC.localPosition = Vector3.MoveTowards(Shape.transform.localPosition, new Vector3(-0.421f, 0.24f, 0), 0.002f);
                Shape.transform.localEulerAngles = Vector3.MoveTowards(Shape.transform.localEulerAngles, new Vector3(0, 0, 360), 1f);

                if (Shape.transform.localPosition == new Vector3(-0.421f, 0.24f, 0))
                {
                    ShapeMoveSta = true;
                    Shape.transform.localEulerAngles = Vector3.zero;
                }
            }
        }


    }


    /// <summary>
    /// Refuses with a hint while the bottle sits exactly at ShapeCloesPos. Otherwise it starts a
    /// pour only when AddSaltTime is exactly 2 and CanvasCamera is hidden, showing SaltObj and
    /// spawning the first batch at once.
    /// </summary>
    public void AddSalt()
    {
       

        if (Shape.transform.localPosition == ShapeCloesPos)
        {
            TiShiXianKaiDengGai();
            return;
        }
        else
        {
            if (AddSaltTime == 2f)
            {

                if (CanvasCamera.activeSelf)
                {
                    return;

                }
                else
                {
                    
                    SaltObj.SetActive(true);


                }


                BoolAddSalt = true;

                CreateSaltPerfab();
            }

        }
    }

   

    //VR打开按钮的提示
    public static void TiShiXianKaiDengGai()
    {

        // Shows text key 4 for 3 seconds.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4"], 3f);
    }

    /// <summary>
    /// 动态生成盐
    /// </summary>
    public void CreateSaltPerfab()
    {
        
        // Integer Random.Range excludes its upper bound, so a batch is 3 or 4 clones.
        int LinYinXunHuanNumber = Random.Range(3, 5);

        for (int i = 0; i < LinYinXunHuanNumber; i++)
        {
            // SaltPerfabPos2 takes SaltPerfabPos's world position, and its resulting local
            // position is the centre of the jitter.
            SaltPerfabPos2.transform.position = SaltPerfabPos.transform.position;

            GameObject NewCreateCube = GameObject.Instantiate(SaltPerfab);

            NewCreateCube.AddComponent<SaltPerfabCtrl>();

            NewCreateCube.transform.SetParent(gmeGme.transform);

            // Each clone lands within ±0.01 in x and ±0.005 in y of that centre, at z 0, under
            // gmeGme.
            NewCreateCube.transform.localPosition = new Vector3(Random.Range(SaltPerfabPos2.localPosition.x - 0.01f, SaltPerfabPos2.localPosition.x + 0.01f), Random.Range(SaltPerfabPos2.localPosition.y - 0.005f, SaltPerfabPos2.localPosition.y + 0.005f), 0);


        }
    }

    /// <summary>
    /// 检查该实验是否完成
    /// </summary>
    public void CheckIsStart()
    {
        // Sets IsStart first and turns the DianXueVRMove script off; with the callers' !IsStart
        // guards, the reset below runs only once.
        IsStart = true;
        _DianXueVRMove.enabled = false;

        // Only if the first move object is still tagged MyCanMove are all move objects untagged,
        // returned to their reset position and rotation, and their moveCp points snapped to their
        // moveFollow points. moveObjs must be non-empty and the reset lists at least as long.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "MyCanMove")//检查是否可以移动
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Untagged";
                _DianXueVRMove.moveObjs[i].moveTra.localPosition = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].localPosition = _DianXueVRMove.moveObjs[i].moveFollow[j].localPosition;
                }
            }

            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // Runs whether or not the reset above did.
        gmeShuiCao.transform.SetParent(Shape.transform.parent);
    }


    /// <summary>
    /// 弹窗   疑问弹窗
    /// </summary>
    private static void BuZhouYi()
    {

        // Opens the first step popup from text keys 6 and 7.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["6"],Lab3D.languagesDic["7"]);
    }

    /// <summary>
    /// 弹窗   疑问弹窗2
    /// </summary>
    public static void BuZhouEr()
    {
        // Opens the second step popup from text keys 8 and 9.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["8"], Lab3D.languagesDic["9"]);
    }


}
