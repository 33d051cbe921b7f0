/*
 * Simulates a force board in which hooked weights hang on two pulley ropes and a draggable top
 * ring joins them to a spring scale. Update runs every frame and reads the weight counts and
 * Lab3D.mouseState. It aims the pulleys and rope meshes, works out the resultant force and the
 * spring reading tanHuangF, and places the labels so they face the camera. When the top ring is
 * dragged onto its pivot centre, the setup locks through isLockMove or isLockTopLine, and the
 * force arrows with their newton values are drawn. Clicking the spring scale, or moving a handle
 * away from its stored rest point, clears the lock. State is shared with phy_zenvano_011_TanHuang
 * through its static instance, and Update depends on rest positions and references that Start
 * fills in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 二力合成与分解(力的分解)
/// </summary>
public partial class phy_zenvano_011 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 LLTop;
    /// <summary>
    /// Lower-right corner of the 0.02 box around the left ring, with LLTop as the upper-left
    /// corner; both are rebuilt every Update, and RLTop and RRDown below do the same for the right
    /// ring.
    /// </summary>
    Vector3 LRDown;
    /// <summary>
    /// Rest point of the left handle, stored in Start and again on each lock. The reset check
    /// compares it with the handle by exact Vector3 equality, so any drag away from it counts as a
    /// move.
    /// </summary>
    public Vector3 LeftMoveDirOldPos;
    Vector3 RLTop;
    Vector3 RRDown;
    public Vector3 RightMoveDirOldPos;
    /// <summary>
    /// World position of the top ring holder (TopMove's first child) at Start or at the last lock;
    /// it is compared with TopMoveDir in the reset check.
    /// </summary>
    Vector3 TopMoveDirOldPos;
    Vector3 leftLineOriginalLocalPos;
    Vector3 oldTotalFV;
    /// <summary>
    /// Apparatus position taken in Start; the handle drag bounds are re-centred on the apparatus in
    /// every frame where its position differs from this value.
    /// </summary>
    Vector3 oldYanShiQiPos;
    Vector3 rightLineOriginalLoaclPos;
    /// <summary>
    /// Point the apparatus eases back to after it is released from a whole-apparatus drag; the snap
    /// happens once it is within 0.0001.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// Vector sum of the two rope forces in newtons, rebuilt only when both sides carry weights.
    /// </summary>
    Vector3 totalFV;
    /// <summary>
    /// Set in Start; other scripts reach this scene through it, so only one instance may exist.
    /// </summary>
    public static phy_zenvano_011 instance;
    /// <summary>
    /// Reset buttons found by name under the two canvases in Start; both call RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    /// <summary>
    /// Left pulley arm pivot. Its forward is turned toward the dragged handle, and position +
    /// forward * 0.15 is the rope anchor used for rest points, distances and the pulley aim.
    /// </summary>
    public Transform LeftMove;
    public Transform RightMove;
    /// <summary>
    /// Pivot of the top ring. Its first child holds the ring at local z equal to the arm length,
    /// which is clamped while dragging.
    /// </summary>
    public Transform TopMove;
    /// <summary>
    /// Draggable handles; layer 8 marks the handle that is currently grabbed, and the drag code
    /// acts on the first one found in the order left, right, top.
    /// </summary>
    public Transform LeftMoveDir;
    public Transform RightMoveDir;
    public Transform TopMoveDir;
    /// <summary>
    /// Rope meshes stretched along local z; a mesh is 0.1 long at scale 1, so a rope of 0.18 gets a
    /// scale of 1.8.
    /// </summary>
    public Transform LeftLineScale;
    public Transform RightLineScale;
    //绘制圈力线的轴（一个箭头远的位置）
    public Transform LeftDropLine;
    public Transform RightDropLine;
    //左右轮子转动轴
    public Transform LeftRoll;
    public Transform RightRoll;
    //水平的圈力点
    public Transform topTorus;
    //垂直的两个圈力点
    public Transform leftTorus;
    /// <summary>
    /// Hanging ring on the right, placed 0.004 below the end of RightDropLine every frame.
    /// </summary>
    public Transform rightTorus;
    //摩擦力罩子
    public Transform tanHuangBoard;
    /// <summary>
    /// Rope from the top ring. It hangs down when idle, eases toward the rope or resultant
    /// direction while isTopLookAt is set, and is hidden while the apparatus is being dragged.
    /// </summary>
    public Transform TopLineTra;
    //放个尺子 放个测力计
    public Transform yanShiQi;
    /// <summary>
    /// Ten weights handled in the same way; AllGoumaReset calls Reset on each one.
    /// </summary>
    public Transform gouma1;
    public Transform gouma2;
    public Transform gouma3;
    public Transform gouma4;
    public Transform gouma5;
    public Transform gouma6;
    public Transform gouma7;
    public Transform gouma8;
    public Transform gouma9;
    public Transform gouma10;
    public Transform arrowTra;
    //三类弹簧测力计的隐影
    public Transform F0Shadow;
    /// <summary>
    /// Left force arrow. On lock it is scaled along z by 1.3 per newton at 0.5 N per weight and
    /// aimed along LeftRoll.forward.
    /// </summary>
    public Transform F1;
    /// <summary>
    /// Right force arrow, sized and aimed in the same way along RightRoll.forward.
    /// </summary>
    public Transform F2;

    //虚线
    public Transform F0VirtualLine;
    /// <summary>
    /// Dashed line that is returned under F1 at a local y of -0.0047 and hidden when the spring
    /// scale resets.
    /// </summary>
    public Transform F1VirtualLine;
    public Transform F2VirtualLine;
    //虚线方向
    public Transform F1VirtualLineDir;
    public Transform F2VirtualLineDir;
    //顶部带动弹簧刻度
    public Transform topMoveTanhuang;
    public Transform tanhuangDir;
    //负号图片
    public Transform zeroImage;
    //一些测力计
    public Transform F0ShadowFixed;
    /// <summary>
    /// Scale body drawn at the tip of F1 on lock; its second child is stretched to the arrow's z
    /// scale.
    /// </summary>
    public Transform F1Fixed;
    public Transform F2Fixed;
    //一些文字
    public Transform F0ShadowNText;
    /// <summary>
    /// Label for the left force; its first child holds the TextMesh whose size and text are set
    /// here.
    /// </summary>
    public Transform F1NText;
    public Transform F2NText;
    //摄像机
    public Transform cameraMain;
    //视角范围
    public Transform leftQuXian;
    /// <summary>
    /// Side view guide that is hidden while the top ring hangs straight below the right pulley.
    /// </summary>
    public Transform rightQuXian;
    //vr视角放大
    public Transform vrFangDa;

    /// <summary>
    /// xy position of the top ring, compared with middle in the lock check; depth is left out.
    /// </summary>
    public Vector2 torus;
    /// <summary>
    /// xy position of the top pivot TopMove, which is the target point for locking.
    /// </summary>
    public Vector2 middle;
    //UI关闭显示角度范围和摩擦力大小
    public Text showFrictionText;
    /// <summary>
    /// Angle toggle button label; ShowAngle switches its text between showAngleText and
    /// showAngleText2.
    /// </summary>
    public Text showAngleText;
    public Text vrshowFrictionText;
    public Text vrshowAngleText;
    //是否显示摩擦力大小
    public bool isShowFriction;
    //是否显示角度范围
    public bool isShowAngle;

    //是否处于左右侧面看
    public bool isTopLookAt;
    /// <summary>
    /// When true, the left rope is drawn at its measured length and the left pulley turns toward
    /// the handle. When false, the rope scale is set to 0 because the ring sits on the left ring
    /// itself.
    /// </summary>
    public bool isLeftLookAt;
    public bool isRightLookAt;
    //是否只有左侧或右侧一条线
    public bool isLeftOneLine;
    /// <summary>
    /// Set while the top ring lies within 0.005 inside the right box's outer edge. The right rope
    /// then hangs straight down and the right guide is hidden.
    /// </summary>
    public bool isRightOneLine;
    //是否允许使用鼠标移动模型 
    public bool isLockMove;
    //是否允许移动顶部圈力点
    public bool isLockTopLine;
    //存储左侧钩码个数
    public int leftGouMaNum;
    //存储右侧钩码个数
    public int rightGouMaNum;
    //顶部力的作用点的移动速度
    public float topMoveSpeed;
    //顶部小球碰撞范围  判断力的时候用
    public float topTorusOffset;
    //鼠标小球和鼠标移动模型之间的长度
    public float distanceRightToTorus;
    /// <summary>
    /// Length in the xy plane from the left anchor to the top ring, less 0.0044. It sizes both the
    /// slanted rope and the hanging rope.
    /// </summary>
    public float distanceLeftToTorus;
    //摩擦力总长度
    public float tanHuangF;
    //水平方向力
    public float leftF;
    /// <summary>
    /// Right rope force in newtons, 0.5 per weight; for example, 3 weights give 1.5 N.
    /// </summary>
    public float rightF;
    //二力的合
    public float totalF;
    //视角左边界
    public float leftRightMoveDirTCXMin;
    //视角右边界
    public float leftRightMoveDirTCXMax;
    //顶部力的作用点RL垂直方向的偏移量
    public float topLineOffsetY;
    //顶部力的作用点RL水平方向的偏移量
    public float topLineOffsetX;
    //文字偏移量
    public float textOffset;
    /// <summary>
    /// Magnitude of the resultant taken from the arrow directions at lock time.
    /// </summary>
    public float coverFAll;
    //左右视角限定
    public TCControler LeftMoveDirTC;
    /// <summary>
    /// Bounds component for the right handle; its x range is moved with the apparatus and then
    /// Refresh is called.
    /// </summary>
    public TCControler RightMoveDirTC;
    //是否选择了拖动观测区域
    public bool isSelectLookMove;
    //速度
    public float moveSpeed;
    /// <summary>
    /// Rotation the apparatus eases back to together with targetPos.
    /// </summary>
    public Quaternion resetRotation;
    //重新加载文字
    public Text restart;
    /// <summary>
    /// VR reset prompt text, filled from the same key as restart.
    /// </summary>
    public Text vrrestart;
    //文字z方向偏移
    public float zOffset;

    /// <summary>
    /// Fills the UI texts for both canvases from Lab3D.languagesDic, then passes the VR texts to
    /// Lab3D.ChangePanelControlButton. Start calls it once.
    /// </summary>
    public void ChangeLanguage()//切换语言
    {
        restart.text = Lab3D.languagesDic["Dialogue_UI_ResetQuestion"];
        vrrestart.text = Lab3D.languagesDic["Dialogue_UI_ResetQuestion"];
        showFrictionText.text = Lab3D.languagesDic["showFrictionText"];
        vrshowFrictionText.text = Lab3D.languagesDic["showFrictionText"];
        showAngleText.text = Lab3D.languagesDic["showAngleText"];
        vrshowAngleText.text = Lab3D.languagesDic["showAngleText"];
        Lab3D.ChangePanelControlButton(vrshowFrictionText);
        Lab3D.ChangePanelControlButton(vrshowAngleText);
        Lab3D.ChangePanelControlButton(vrrestart);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Assigned before any lookup below, so instance is set even if a later Find throws.
        instance = this;
        // Both canvases must exist with a ResetButton child or Start throws.
        canvas = GameObject.Find("CanvasRot").transform;//获取9999层的UI
        vrcanvas = GameObject.Find("CanvasRotVR").transform;//获取9999层的VRUI
        againButton = canvas.Find("ResetButton").GetComponent<Button>();//获取再次做实验的按钮
        vragainButton = vrcanvas.Find("ResetButton").GetComponent<Button>();//获取再次做实验的按钮
        // Both canvases' reset buttons lead to the same scene reload.
        againButton.onClick.AddListener(RestartScene);//监听再次选中按钮的事件
        vragainButton.onClick.AddListener(RestartScene);//监听再次选中按钮的事件
        // Puts every flag and count in its idle state: no lock, no weights, both toggles showing
        // values.
        isLeftOneLine = false;//判断是否是单独合成左侧一条线
        isRightOneLine = false;//判断是否是单独合成有侧一条线
        isTopLookAt = false;//判断是否是从上方看
        isRightLookAt = false;//判断是否是从右方看
        isLeftLookAt = false;//判断是否是从左方看
        isLockMove = false;
        isLockTopLine = false;
        // Both displays start switched on, matching the first toggle press, which switches them
        // off.
        isShowFriction = true;
        isShowAngle = true;
        leftGouMaNum = 0;//左侧钩码个数
        rightGouMaNum = 0;//右侧钩码个数
        tanHuangF = 0;
        leftF = 0;
        rightF = 0;
        // Side handles may move between 0.014 and 0.155 in x from the apparatus centre, the left
        // handle on the negative side and the right one on the positive side.
        leftRightMoveDirTCXMin = 0.014f;
        leftRightMoveDirTCXMax = 0.155f;
        // The top ring locks once it is within 0.0015 of the pivot in the xy plane.
        topTorusOffset = 0.0015f;
        // Each side box is stretched by 0.1 up and down when deciding whether the top rope
        // freezes. The x widening is 0, so the boxes keep their 0.02 width.
        topLineOffsetY = 0.1f;
        topLineOffsetX = 0.000f;
        // Sideways shift of the labels along their holder's right axis, used to keep text off
        // short arrows.
        textOffset = 0.035f;
        // Sets the scene's starting camera position and the point it looks at in Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.75f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.55f, 0f);
        coverFAll = 0;
        totalFV = Vector3.zero;//两个力的合力
        oldTotalFV = Vector3.zero;
        // Scene identifiers used by Lab3D, including the notes key and the pinyin title.
        Lab3D.currentSceneName = "phy_zenvano_011";
        Lab3D.currentSceneTitleName = "二力合成与分解";
        Lab3D.currentSceneNotesName = "phy_zenvano_011_Notes";
        Lab3D.titleNamePY = "erlihechengyufenjie(lidefenjie)";//原理：力的分解
        // With Time.deltaTime * 10, the top rope covers about a sixth of the remaining angle per
        // frame at 60 fps.
        topMoveSpeed = 10;
        // Starting position of the apparatus; Update compares against it to decide when to
        // re-centre the handle bounds.
        oldYanShiQiPos = yanShiQi.position;
        // Rest point of each side handle is 0.15 along the pulley's forward; Update uses the same
        // value.
        LeftMoveDirOldPos = LeftMove.position + LeftMove.transform.forward * 0.15f;//左侧圈力点初始位置
        RightMoveDirOldPos = RightMove.position + RightMove.transform.forward * 0.15f;//右侧圈力点初始位置
        // The top holder begins where TopMove's child is, and the handle is placed on it so the
        // reset check sees no move.
        TopMoveDirOldPos = TopMove.GetChild(0).position;//顶部圈力点初始位置
        TopMoveDir.position = TopMoveDirOldPos;
        leftLineOriginalLocalPos = LeftLineScale.localPosition;
        rightLineOriginalLoaclPos = RightLineScale.localPosition;

        // Runs last, after every referenced text has been checked through the canvases.
        ChangeLanguage();
    }
    // Update is called once per frame
    void Update()
    {
        //根据视角设置文字大小
        if (CameraMain_S.IsChange)
        {
            // VR view uses the headset for text facing and smaller label fonts; the desktop view
            // also fixes the four angle labels' positions at the zOffset depth.
            cameraMain = ShowLine.VR_Head.transform;
            F1NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            F2NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            F0ShadowNText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            // These lookups use phy_zenvano_011_TanHuang.instance, which must already be set when
            // Update first runs.
            phy_zenvano_011_TanHuang.instance.F0NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            phy_zenvano_011_TanHuang.instance.F3NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            phy_zenvano_011_TanHuang.instance.F1Text.GetComponent<TextMesh>().fontSize = 200;
            phy_zenvano_011_TanHuang.instance.F13Text.GetComponent<TextMesh>().fontSize = 200;
            phy_zenvano_011_TanHuang.instance.F2Text.GetComponent<TextMesh>().fontSize = 200;
            phy_zenvano_011_TanHuang.instance.F23Text.GetComponent<TextMesh>().fontSize = 200;
        }
        else
        {
            // Looked up by name on every frame while the flag is off, so an object named viewpoint
            // must exist.
            cameraMain = GameObject.Find("viewpoint").transform;
            F1NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            F2NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            F0ShadowNText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            phy_zenvano_011_TanHuang.instance.F0NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            phy_zenvano_011_TanHuang.instance.F3NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            phy_zenvano_011_TanHuang.instance.F1Text.GetComponent<TextMesh>().fontSize = 200;
            phy_zenvano_011_TanHuang.instance.F13Text.GetComponent<TextMesh>().fontSize = 200;
            phy_zenvano_011_TanHuang.instance.F2Text.GetComponent<TextMesh>().fontSize = 200;
            phy_zenvano_011_TanHuang.instance.F23Text.GetComponent<TextMesh>().fontSize = 200;
            // The four angle labels sit at plus or minus 50 in x and plus or minus 20 in y in
            // their parents' space.
            phy_zenvano_011_TanHuang.instance.F1Text.localPosition = new Vector3(50, -20, zOffset);
            phy_zenvano_011_TanHuang.instance.F13Text.localPosition = new Vector3(-50, -20, zOffset);
            phy_zenvano_011_TanHuang.instance.F2Text.localPosition = new Vector3(50, 20, zOffset);
            phy_zenvano_011_TanHuang.instance.F23Text.localPosition = new Vector3(-50, 20, zOffset);
        }
        // The front-view block further down sets vrFangDa again in each of its branches, so that
        // block decides the final state in each frame.
        if (CameraMain_S.IsVR)
        {
            vrFangDa.gameObject.SetActive(true);
        }
        else
        {
            vrFangDa.gameObject.SetActive(false);
        }

        //演示器能否被拖动观察
        if (CameraMain_S.IsChange)
        {
            if (isLockMove || isLockTopLine || leftGouMaNum != 0 || rightGouMaNum != 0)
            {
                // The tag checks limit each change to one transition. Every change is followed by
                // Lab3D.UpdatePlayerAndPlayerControl, and the force lines are shown again.
                if (yanShiQi.gameObject.tag == "CanMove")
                {
                    yanShiQi.gameObject.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    LeftDropLine.parent.gameObject.SetActive(true);
                    RightDropLine.parent.gameObject.SetActive(true);
                    TopLineTra.gameObject.SetActive(true);
                }
            }
            else
            {
                if (yanShiQi.gameObject.tag == "Untagged")
                {
                    yanShiQi.gameObject.tag = "CanMove";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
                //松开后演示器回到原位
                if (isSelectLookMove && Lab3D.mouseState != 1)
                {
                    vrFangDa.gameObject.SetActive(false);
                    yanShiQi.gameObject.layer = 0;
                    yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, resetRotation, moveSpeed * Time.deltaTime);
                    if ((yanShiQi.position - targetPos).magnitude < 0.0001f)
                    {
                        yanShiQi.position = targetPos;
                        yanShiQi.rotation = resetRotation;
                        isSelectLookMove = false;
                        LeftDropLine.parent.gameObject.SetActive(true);
                        RightDropLine.parent.gameObject.SetActive(true);
                        TopLineTra.gameObject.SetActive(true);
                    }
                }
                // Layer 8 marks the object currently picked; grabbing the apparatus hides the
                // force lines so they are not drawn detached during the move.
                if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                    // Testing TopLineTra's active state makes the three hide calls run only once
                    // per grab.
                    if (TopLineTra.gameObject.activeSelf)
                    {
                        LeftDropLine.parent.gameObject.SetActive(false);
                        RightDropLine.parent.gameObject.SetActive(false);
                        TopLineTra.gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (yanShiQi.gameObject.tag == "CanMove")
        {
            yanShiQi.gameObject.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            LeftDropLine.parent.gameObject.SetActive(true);
            RightDropLine.parent.gameObject.SetActive(true);
            TopLineTra.gameObject.SetActive(true);
        }

        //圈力点不能离轮子太近
        if ((RightMoveDir.position - RightMove.position).magnitude < 0.13f)
        {
            // Keeps the dragged handle at least 0.13 from its pulley; when it gets closer it snaps
            // back to the rest distance 0.15 along the pulley's forward, matching the offset used
            // for the rest positions in Start.
            RightMoveDir.position = RightMove.position + RightMove.forward.normalized * 0.15f;
        }
        if ((LeftMoveDir.position - LeftMove.position).magnitude < 0.13f)
        {
            LeftMoveDir.position = LeftMove.position + LeftMove.forward.normalized * 0.15f;
        }
        // While locked, all three handles are put on layer 0 every frame, so the drag branch below
        // never sees one as grabbed.
        if (isLockMove)
        {
            TopMoveDir.gameObject.layer = 0;
            RightMoveDir.gameObject.layer = 0;
            LeftMoveDir.gameObject.layer = 0;
        }
        //文字朝向摄像机
        F0ShadowNText.LookAt(cameraMain, cameraMain.right);
        F1NText.LookAt(cameraMain, cameraMain.right);
        F2NText.LookAt(cameraMain, cameraMain.right);
        phy_zenvano_011_TanHuang.instance.F0NText.LookAt(cameraMain, cameraMain.right);
        phy_zenvano_011_TanHuang.instance.F3NText.LookAt(cameraMain, cameraMain.right);
        phy_zenvano_011_TanHuang.instance.F1Text.parent.LookAt(cameraMain, cameraMain.right);
        phy_zenvano_011_TanHuang.instance.F13Text.parent.LookAt(cameraMain, cameraMain.right);
        phy_zenvano_011_TanHuang.instance.F2Text.parent.LookAt(cameraMain, cameraMain.right);
        phy_zenvano_011_TanHuang.instance.F23Text.parent.LookAt(cameraMain, cameraMain.right);

        // Weight imbalance between the sides; for example, 2 left and 9 right give 7.
        int gouMaDiff = Mathf.Abs(rightGouMaNum - leftGouMaNum);
        //只有一侧挂了钩码
        bool oneSide = (leftGouMaNum > 0 && rightGouMaNum == 0) || (leftGouMaNum == 0 && rightGouMaNum > 0);
        // Minimum top-ring arm length grows 0.015 per weight beyond seven of imbalance, e.g. 9
        // weights on one side only gives 0.145 + 2 * 0.015 = 0.175; it is only applied when the
        // difference is at least 8.
        float minTopLength = 0.145f + (gouMaDiff - 7) * 0.015f;

        //鼠标拖动圈力点
        if (Lab3D.mouseState == 0)
        {
            LeftMoveDir.position = LeftMove.position + LeftMove.transform.forward * 0.15f;
            RightMoveDir.position = RightMove.position + RightMove.transform.forward * 0.15f;
            TopMoveDir.position = TopMove.GetChild(0).position;
            TopMoveDir.rotation = TopMove.rotation;
        }
        else if (Lab3D.mouseState == 1)
        {
            // Else-if chain: only one handle is driven per frame, left first, then right, then
            // top.
            if (LeftMoveDir.gameObject.layer == 8)
            {
                // Turning the arm toward the handle moves the rope anchor, because the anchor is
                // defined as position + forward * 0.15.
                LeftMove.LookAt(LeftMoveDir.position, Vector3.forward);
            }
            else if (RightMoveDir.gameObject.layer == 8)
            {
                RightMove.LookAt(RightMoveDir.position, Vector3.forward);
            }
            else if (TopMoveDir.gameObject.layer == 8)
            {
                // Aims the top arm at the handle, then sets the ring's distance from the pivot
                // separately by moving the child.
                TopMove.LookAt(TopMoveDir, Vector3.forward);
                float topLength = (TopMove.position - TopMoveDir.position).magnitude;
                // Top ring distance from its pivot is clamped to 0.145..0.24 before the one-sided
                // minimum is applied, so minTopLength can exceed 0.24 only for very large
                // imbalances.
                if (topLength <= 0.145f)
                {
                    topLength = 0.145f;
                }
                else if (topLength >= 0.24f)
                {
                    topLength = 0.24f;
                }
                if (oneSide && gouMaDiff >= 8 && topLength < minTopLength)
                {
                    topLength = minTopLength;
                }
                // Only the holder's local z changes, so the ring slides along the arm that TopMove
                // just aimed.
                TopMove.GetChild(0).localPosition = new Vector3(0, 0, topLength);
            }
        }
        // Re-applied every frame, not just while dragging, so adding weights to one side after
        // placing the ring still pushes the ring out to the minimum length.
        if (oneSide)
        {
            float topLength = (TopMove.position - TopMoveDir.position).magnitude;
            if (gouMaDiff >= 8 && topLength < minTopLength)
            {
                TopMove.GetChild(0).localPosition = new Vector3(0, 0, minTopLength);
            }
        }

        //界面移动的范围
        if (oldYanShiQiPos != yanShiQi.position)
        {
            // With the apparatus at x = 0.06, the left bounds run from -0.095 to 0.046 and the
            // right bounds from 0.074 to 0.215; the y and z limits are kept.
            LeftMoveDirTC.min = new Vector3(yanShiQi.position.x - leftRightMoveDirTCXMax, LeftMoveDirTC.min.y, LeftMoveDirTC.min.z);
            LeftMoveDirTC.max = new Vector3(yanShiQi.position.x - leftRightMoveDirTCXMin, LeftMoveDirTC.max.y, LeftMoveDirTC.max.z);
            LeftMoveDirTC.Refresh();
            RightMoveDirTC.min = new Vector3(yanShiQi.position.x + leftRightMoveDirTCXMin, RightMoveDirTC.min.y, RightMoveDirTC.min.z);
            RightMoveDirTC.max = new Vector3(yanShiQi.position.x + leftRightMoveDirTCXMax, RightMoveDirTC.max.y, RightMoveDirTC.max.z);
            RightMoveDirTC.Refresh();
        }
        // The hanging lines point straight down whatever the apparatus rotation, with world
        // forward as the up hint.
        LeftDropLine.LookAt(LeftDropLine.position + Vector3.down, Vector3.forward);
        RightDropLine.LookAt(RightDropLine.position + Vector3.down, Vector3.forward);

        // The minus-sign image and VR magnifier are only shown when something is loaded and the
        // camera is on the negative z side, i.e. viewing the front.
        if (leftGouMaNum > 0 || rightGouMaNum > 0 || !phy_zenvano_011_TanHuang.instance.fatherisDir)
        {
            if (cameraMain.position.z < 0)
            {
                zeroImage.gameObject.SetActive(true);
                if (CameraMain_S.IsVR)
                {
                    vrFangDa.gameObject.SetActive(true);
                }
                else
                {
                    vrFangDa.gameObject.SetActive(false);
                }
            }
            else
            {
                zeroImage.gameObject.SetActive(false);
                vrFangDa.gameObject.SetActive(false);
            }
        }
        else
        {
            zeroImage.gameObject.SetActive(false);
            vrFangDa.gameObject.SetActive(false);
        }

        //步骤提示
        if (isLockMove)
        {
            BuZhouSan();
        }
        else if (leftGouMaNum > 0 && rightGouMaNum > 0)
        {
            BuZhouEr();
        }
        else if (leftGouMaNum == 0 || rightGouMaNum == 0)
        {
            BuZhouYi();
        }

        // Two corners of a 0.02 square box around each side ring point (0.148 along the pulley
        // arm); the top ring being inside a box means it sits on that pulley's ring.
        LLTop = LeftMove.position + LeftMove.transform.forward * 0.148f + new Vector3(-0.01f, 0.01f, 0);
        LRDown = LeftMove.position + LeftMove.transform.forward * 0.148f + new Vector3(0.01f, -0.01f, 0);
        RLTop = RightMove.position + RightMove.transform.forward * 0.148f + new Vector3(-0.01f, 0.01f, 0);
        RRDown = RightMove.position + RightMove.transform.forward * 0.148f + new Vector3(0.01f, -0.01f, 0);

        //判断顶部圈力点所在区域
        Vector3 Rep = topTorus.position;
        // With no weights, both ropes are drawn and the top rope keeps following, whatever the
        // ring's position.
        if (leftGouMaNum == 0 && rightGouMaNum == 0)
        {
            isLeftLookAt = true;
            isRightLookAt = true;
            isTopLookAt = true;
        }
        else
        {
            // Ring inside the left box: the left rope would have no length, so only the right rope
            // is drawn. The right box check mirrors this.
            if (Rep.x > LLTop.x && Rep.x < LRDown.x && Rep.y < LLTop.y && Rep.y > LRDown.y)
            {
                isLeftLookAt = false;
                isRightLookAt = true;
            }
            else if (Rep.x > RLTop.x && Rep.x < RRDown.x && Rep.y < RLTop.y && Rep.y > RRDown.y)
            {
                isLeftLookAt = true;
                isRightLookAt = false;
            }
            else
            {
                isLeftLookAt = true;
                isRightLookAt = true;
            }

            // The top line is frozen when the ring is on a side box extended vertically by
            // topLineOffsetY, but only on the side carrying at least as many weights, so the
            // heavier side pulls the ring.
            if (Rep.x > LLTop.x && Rep.x < LRDown.x + topLineOffsetX && Rep.y < LLTop.y + topLineOffsetY && Rep.y > LRDown.y - topLineOffsetY && leftGouMaNum >= rightGouMaNum)
            {
                isTopLookAt = false;
            }
            else if (Rep.x > RLTop.x - topLineOffsetX && Rep.x < RRDown.x && Rep.y < RLTop.y + topLineOffsetY && Rep.y > RRDown.y - topLineOffsetY && leftGouMaNum <= rightGouMaNum)
            {
                isTopLookAt = false;
            }
            else
            {
                isTopLookAt = true;
            }
        }

        // Each weight is 0.5 N.
        leftF = 0.5f * leftGouMaNum;
        rightF = 0.5f * rightGouMaNum;

        //计算弹簧测力计的示数
        if (leftGouMaNum == 0 && rightGouMaNum == 0 && !isLockTopLine)
        {
            totalF = 0;
            TopLineTra.LookAt(TopLineTra.position + Vector3.down, Vector3.forward);
        }
        else if (leftGouMaNum > 0 && rightGouMaNum == 0)
        {
            if (isTopLookAt)
                TopLineTra.LookAt(TopLineTra.position + Vector3.Lerp(TopLineTra.forward, LeftRoll.forward, Time.deltaTime * topMoveSpeed), Vector3.forward);
            // Once the ring is left of the left box, the rope drops straight down and overrides
            // the eased direction.
            if (topTorus.position.x < LLTop.x)
                TopLineTra.forward = Vector3.down;
            // Only one rope pulls, so the total is that side's force; for example, 4 weights give
            // 2 N.
            totalF = leftF;
            Vector3 topDir = new Vector3(TopLineTra.parent.forward.x, TopLineTra.parent.forward.y, 0);
            // The spring reading is the projection of the rope force onto the top pivot's
            // direction in the xy plane, counted only when it points opposite to that direction;
            // pointing along it gives 0. Exact vector equality is used, so a projection matching
            // neither direction leaves tanHuangF unchanged from the previous frame.
            Vector3 dignalV = Vector3.Project(LeftRoll.forward.normalized * totalF, topDir.normalized);
            if (dignalV.normalized == -topDir.normalized)
            {
                tanHuangF = dignalV.magnitude;
            }
            else if (dignalV.normalized == topDir.normalized)
            {
                tanHuangF = 0;
            }
        }
        else if (leftGouMaNum == 0 && rightGouMaNum > 0)
        {
            // Same easing as on the left side, toward the right pulley's direction.
            if (isTopLookAt)
                TopLineTra.LookAt(TopLineTra.position + Vector3.Lerp(TopLineTra.forward, RightRoll.forward, Time.deltaTime * topMoveSpeed), Vector3.forward);
            if (topTorus.position.x > RRDown.x)
                TopLineTra.forward = Vector3.down;
            totalF = rightF;
            Vector3 topDir = new Vector3(TopLineTra.parent.forward.x, TopLineTra.parent.forward.y, 0);
            Vector3 dignalV = Vector3.Project(RightRoll.forward.normalized * totalF, topDir.normalized);
            if (dignalV.normalized == -topDir.normalized)
            {
                tanHuangF = dignalV.magnitude;
            }
            else if (dignalV.normalized == topDir.normalized)
            {
                tanHuangF = 0;
            }
        }
        else if (leftGouMaNum > 0 && rightGouMaNum > 0)
        {
            // Both ropes pull, so the top rope eases toward their vector sum rather than toward
            // either pulley.
            Vector3 dignalL = LeftRoll.forward;
            Vector3 dignalR = RightRoll.forward;
            // Resultant of the two rope forces, e.g. 2 weights left and 3 right at right angles
            // give a magnitude of sqrt(1^2 + 1.5^2) ≈ 1.80 N.
            totalFV = dignalL.normalized * leftF + dignalR.normalized * rightF;
            // totalF and the reading are refreshed only while isTopLookAt is set, so a ring frozen
            // on a side box keeps the previous values.
            if (isTopLookAt)
            {
                TopLineTra.LookAt(TopLineTra.position + Vector3.Lerp(TopLineTra.forward, totalFV, Time.deltaTime * topMoveSpeed), Vector3.forward);
                totalF = totalFV.magnitude;
                Vector3 topDir = new Vector3(TopLineTra.parent.forward.x, TopLineTra.parent.forward.y, 0);
                Vector3 dignalV = Vector3.Project(totalFV, topDir.normalized);
                if (dignalV.normalized == -topDir.normalized)
                {
                    tanHuangF = dignalV.magnitude;
                }
                else if (dignalV.normalized == topDir.normalized)
                {
                    tanHuangF = 0;
                }
            }
        }

        // The reading is clamped to 0..5 N and forced to 0 with no weights; the spring board
        // slides 0.0181 per newton from -0.025, so 5 N puts it at about -0.1155. Skipped while the
        // top line is locked so the shown reading holds.
        if (!isLockTopLine)
        {
            if (tanHuangF < 0)
            {
                tanHuangF = 0;
            }
            else if (tanHuangF > 5)
            {
                tanHuangF = 5;
            }
            //当一次都没有
            if (leftGouMaNum == 0 && rightGouMaNum == 0)
            {
                tanHuangF = 0;
            }
            tanHuangBoard.localPosition = new Vector3(tanHuangBoard.localPosition.x, tanHuangBoard.localPosition.y, -0.025f - 0.018099999f * tanHuangF);
        }

        //圈力点到两侧轮子的距离
        Vector3 toRight = topTorus.position - (RightMove.position + RightMove.transform.forward * 0.15f);
        // Distances are measured in the xy plane only, then shortened by 0.0044, presumably the
        // ring radius; rope meshes are 0.1 long at scale 1, hence the division by 0.1.
        distanceRightToTorus = Mathf.Sqrt(toRight.x * toRight.x + toRight.y * toRight.y) - 0.0044f;
        Vector3 toLeft = topTorus.position - (LeftMove.position + LeftMove.transform.forward * 0.15f);
        distanceLeftToTorus = Mathf.Sqrt(toLeft.x * toLeft.x + toLeft.y * toLeft.y) - 0.0044f;
        // For a left distance of 0.18, the left rope gets a scale of 1.8; when the ring sits on
        // the left ring, the scale is 0.
        if (isLeftLookAt)
        {
            LeftLineScale.localScale = new Vector3(1, 1, distanceLeftToTorus / 0.1f);
        }
        else
        {
            LeftLineScale.localScale = new Vector3(1, 1, 0);
        }
        if (isRightLookAt)
        {
            RightLineScale.localScale = new Vector3(1, 1, distanceRightToTorus / 0.1f);
        }
        else
        {
            RightLineScale.localScale = new Vector3(1, 1, 0);
        }
        //转动两侧轮子
        if (isRightLookAt)
        {
            // Pulley forward is aimed at the handle point with its z replaced by the pulley's own
            // z, plus a small fixed offset, so the wheel turns only in the drawing plane.
            RightRoll.forward = RightMove.position + RightMove.forward * 0.15f + new Vector3(0.005f, 0.008f, 0) + Vector3.back * (RightMove.position.z - RightRoll.position.z) - RightRoll.position;
        }
        // Same aim as for the right pulley, but with offset (-0.005, 0.01) mirrored for the left
        // side.
        if (isLeftLookAt)
        {
            LeftRoll.forward = LeftMove.position + LeftMove.forward * 0.15f + new Vector3(-0.005f, 0.01f, 0) + Vector3.back * (LeftMove.position.z - LeftRoll.position.z) - LeftRoll.position;
        }

        // Within 0.005 of the outer edge of a side box the ring is treated as hanging straight
        // from that pulley: the rope points down and the hanging line is moved down by the rope
        // length.
        if (topTorus.position.x < LLTop.x + 0.005f)
        {
            isLeftOneLine = true;
            leftQuXian.gameObject.SetActive(false);
        }
        else
        {
            isLeftOneLine = false;
            leftQuXian.gameObject.SetActive(true);
        }
        // Mirror of the left test: within 0.005 of the right box's outer x edge.
        if (topTorus.position.x > RRDown.x - 0.005f)
        {
            isRightOneLine = true;
            rightQuXian.gameObject.SetActive(false);
        }
        else
        {
            isRightOneLine = false;
            rightQuXian.gameObject.SetActive(true);
        }
        // When hanging straight, the pulley points down and the hanging line starts below it by
        // the slanted rope length, so the two lengths together keep the 0.25 total.
        if (isLeftOneLine)
        {
            LeftRoll.forward = Vector3.down;
            LeftDropLine.position = LeftRoll.position + Vector3.down * distanceLeftToTorus;
        }
        else
        {
            // Otherwise the hanging line goes back to its parent's origin.
            LeftDropLine.localPosition = Vector3.zero;
        }
        if (isRightOneLine)
        {
            RightRoll.forward = Vector3.down;
            RightDropLine.position = RightRoll.position + Vector3.down * distanceRightToTorus;
        }
        else
        {
            RightDropLine.localPosition = Vector3.zero;
        }
        // The hanging rope takes up what the slanted rope leaves of a fixed 0.25 total, e.g.
        // slanted 0.18 gives a hanging scale of 0.7 (0.07); beyond 0.24 the previous scale is
        // kept.
        if (distanceLeftToTorus <= 0.24f)
        {
            LeftDropLine.localScale = new Vector3(1, 1, (0.25f - distanceLeftToTorus) / 0.1f);
        }
        if (distanceRightToTorus <= 0.24f)
        {
            RightDropLine.localScale = new Vector3(1, 1, (0.25f - distanceRightToTorus) / 0.1f);
        }
        // Hanging ring sits 0.004 below the end of the hanging rope.
        leftTorus.position = LeftDropLine.position + Vector3.down * (LeftDropLine.localScale.z * 0.1f + 0.004f);
        rightTorus.position = RightDropLine.position + Vector3.down * (RightDropLine.localScale.z * 0.1f + 0.004f);

        //顶部圈力点拖到中心后锁定
        if (!isLockMove && TopMoveDir.gameObject.layer == 8)
        {
            // Only x and y are compared, so the ring locks inside a radius of 0.0015 around the
            // pivot whatever its depth.
            torus = new Vector2(topTorus.position.x, topTorus.position.y);
            middle = new Vector2(TopMove.position.x, TopMove.position.y);
            Vector3 reL = torus - middle;
            if (leftGouMaNum > 0 && rightGouMaNum > 0)
            {
                if (reL.magnitude <= topTorusOffset)
                {
                    // Lock with both sides loaded: show the success message, release the handle,
                    // and draw the arrows and dashed line.
                    TiShiSuccess();
                    TopMoveDir.gameObject.layer = 0;
                    BuZhouSan();
                    arrowTra.gameObject.SetActive(true);
                    F0VirtualLine.gameObject.SetActive(true);
                    //弹簧秤的动画显示
                    F0Shadow.localScale = new Vector3(F0Shadow.localScale.x, F0Shadow.localScale.y, tanHuangF * 1.3f);
                    F1.localScale = new Vector3(F1.localScale.x, F1.localScale.y, leftGouMaNum * 0.5f / 1 * 1.3f);
                    F2.localScale = new Vector3(F2.localScale.x, F2.localScale.y, rightGouMaNum * 0.5f / 1 * 1.3f);
                    // The zero check skips the reciprocal when the reading is 0; otherwise the
                    // dashed line gets 1 divided by the arrow's z scale.
                    if (F0Shadow.localScale.z > 0)
                    {
                        F0VirtualLine.localScale = new Vector3(1, 1, 1 / F0Shadow.localScale.z);
                    }
                    F1.LookAt(LeftRoll.position + LeftRoll.forward, Vector3.forward);
                    F2.LookAt(RightRoll.position + RightRoll.forward, Vector3.forward);
                    // A balance reading under 0.05 N means the ring needs no spring: the weights
                    // are cleared and the top line is locked instead of the whole setup.
                    if (tanHuangF >= 0.05f)
                    {
                        F0Shadow.gameObject.SetActive(true);
                        F0ShadowFixed.gameObject.SetActive(true);
                        F0ShadowNText.gameObject.SetActive(true);
                        // F0Shadow is aimed from TopMove against the resultant of the rope forces,
                        // so it shows the balancing force. TopMove and the top rope are then lined
                        // up with it.
                        F0Shadow.LookAt(TopMove.position - (LeftRoll.forward.normalized * leftF + RightRoll.forward.normalized * rightF), Vector3.forward);
                        TopMove.LookAt(F0Shadow.position + F0Shadow.forward, Vector3.forward);
                        TopLineTra.LookAt(F0Shadow.position - F0Shadow.forward, Vector3.forward);
                    }
                    else
                    {
                        F0Shadow.gameObject.SetActive(false);
                        F0ShadowFixed.gameObject.SetActive(false);
                        F0ShadowNText.gameObject.SetActive(false);
                        // Every weight is reset and both counts are set to 0, so later frames
                        // treat the board as having no weights.
                        AllGoumaReset();
                        leftGouMaNum = 0;
                        rightGouMaNum = 0;
                    }
                    // Scale body is placed at the arrow tip: 0.143 per unit of arrow scale divided
                    // by 1.3, e.g. 2 N gives scale 2.6 and an offset of 0.286.
                    F0ShadowFixed.position = F0Shadow.position + F0Shadow.forward.normalized * 0.143f * F0Shadow.localScale.z / 1.3f;
                    F0ShadowFixed.GetChild(1).localScale = new Vector3(F0ShadowFixed.GetChild(1).localScale.x, F0ShadowFixed.GetChild(1).localScale.y, F0Shadow.localScale.z);
                    F0ShadowFixed.LookAt(F0ShadowFixed.position + F0Shadow.forward, Vector3.forward);
                    // Below 1.9 N the label is pushed sideways by textOffset so it does not
                    // overlap the short arrow.
                    if (tanHuangF < 1.9f)
                    {
                        F0ShadowNText.position = F0ShadowFixed.position + F0ShadowFixed.right.normalized * textOffset;
                    }
                    else
                    {
                        F0ShadowNText.position = F0ShadowFixed.position;
                    }
                    // The label shows one decimal place; for example, a reading of 1.26 shows as
                    // F0=1.3N.
                    F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text = string.Format("F0={0:F1}N", tanHuangF);

                    F1Fixed.gameObject.SetActive(true);
                    F1NText.GetChild(0).gameObject.SetActive(true);
                    F1Fixed.position = F1.position + F1.forward.normalized * 0.143f * F1.localScale.z / 1.3f;
                    F1Fixed.GetChild(1).localScale = new Vector3(F1Fixed.GetChild(1).localScale.x, F1Fixed.GetChild(1).localScale.y, F1.localScale.z);
                    F1Fixed.LookAt(F1Fixed.position + F1.forward, Vector3.forward);
                    // In the two-sided case the F1 and F2 labels sit right on their scale bodies.
                    // In the one-sided case they are shifted by textOffset.
                    F1NText.position = F1Fixed.position;
                    F1NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("F={0:F1}N", leftF);

                    F2Fixed.gameObject.SetActive(true);
                    F2NText.GetChild(0).gameObject.SetActive(true);
                    F2Fixed.position = F2.position + F2.forward.normalized * 0.143f * F2.localScale.z / 1.3f;
                    F2Fixed.GetChild(1).localScale = new Vector3(F2Fixed.GetChild(1).localScale.x, F2Fixed.GetChild(1).localScale.y, F2.localScale.z);
                    F2Fixed.LookAt(F2Fixed.position + F2.forward, Vector3.forward);
                    F2NText.position = F2Fixed.position;
                    F2NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("F={0:F1}N", rightF);

                    // Resultant rebuilt from the arrow directions; with 2 left and 3 right weights
                    // at right angles, it is about 1.80 N.
                    Vector3 coverV = F1.forward.normalized * leftGouMaNum * 0.5f + F2.forward.normalized * rightGouMaNum * 0.5f;
                    coverFAll = coverV.magnitude;
                    // The top spring marker moves 0.0181 per newton of the resultant from 0.1445,
                    // the same per-newton rate as the spring board.
                    topMoveTanhuang.localPosition = new Vector3(topMoveTanhuang.localPosition.x, topMoveTanhuang.localPosition.y, 0.1445f + 0.018099999f * coverV.magnitude);
                    // Rest positions are stored so the reset check below can tell whether a handle
                    // has moved since locking.
                    LeftMoveDirOldPos = LeftMove.position + LeftMove.transform.forward * 0.15f;
                    RightMoveDirOldPos = RightMove.position + RightMove.transform.forward * 0.15f;
                    TopMoveDirOldPos = TopMove.GetChild(0).position;
                    TopMoveDir.position = TopMoveDirOldPos;
                    if (tanHuangF >= 0.05f)
                    {
                        isLockMove = true;
                    }
                    else
                    {
                        // A near-zero reading locks only the top line. This also stops the clamp
                        // block from moving the spring board.
                        isLockMove = false;
                        isLockTopLine = true;
                        TopMoveDir.gameObject.layer = 0;
                        ShowLine.UseObj = null;
                    }
                }
            }
            else if (oneSide)
            {
                if (reL.magnitude <= topTorusOffset)
                {
                    TiShiSuccess();
                    TopMoveDir.gameObject.layer = 0;
                    BuZhouSan();
                    arrowTra.gameObject.SetActive(true);
                    F0VirtualLine.gameObject.SetActive(true);
                    F0Shadow.localScale = new Vector3(F0Shadow.localScale.x, F0Shadow.localScale.y, tanHuangF * 1.3f);
                    F1.localScale = new Vector3(F1.localScale.x, F1.localScale.y, leftGouMaNum * 0.5f / 1 * 1.3f);
                    F2.localScale = new Vector3(F2.localScale.x, F2.localScale.y, rightGouMaNum * 0.5f / 1 * 1.3f);
                    // No zero check here: one side always has weights, so tanHuangF normally is
                    // not 0, but a 0 reading would give an infinite scale.
                    F0VirtualLine.localScale = new Vector3(1, 1, 1 / F0Shadow.localScale.z);
                    F1.LookAt(LeftRoll.position + LeftRoll.forward, Vector3.forward);
                    F2.LookAt(RightRoll.position + RightRoll.forward, Vector3.forward);
                    F0Shadow.gameObject.SetActive(true);
                    F0ShadowFixed.gameObject.SetActive(true);
                    F0ShadowNText.gameObject.SetActive(true);
                    F0Shadow.LookAt(TopMove.position - (LeftRoll.forward.normalized * leftF + RightRoll.forward.normalized * rightF), Vector3.forward);
                    TopMove.LookAt(F0Shadow.position + F0Shadow.forward, Vector3.forward);
                    TopLineTra.LookAt(F0Shadow.position - F0Shadow.forward, Vector3.forward);
                    F0ShadowFixed.position = F0Shadow.position + F0Shadow.forward.normalized * 0.143f * F0Shadow.localScale.z / 1.3f;
                    F0ShadowFixed.GetChild(1).localScale = new Vector3(F0ShadowFixed.GetChild(1).localScale.x, F0ShadowFixed.GetChild(1).localScale.y, F0Shadow.localScale.z);
                    F0ShadowFixed.LookAt(F0ShadowFixed.position + F0Shadow.forward, Vector3.forward);
                    // The spring label is shifted by textOffset in every one-sided lock, whatever
                    // the reading.
                    F0ShadowNText.position = F0ShadowFixed.position + F0ShadowFixed.right.normalized * textOffset;
                    F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text = string.Format("F0={0:F1}N", tanHuangF);
                    if (leftGouMaNum > 0)
                    {
                        F1Fixed.gameObject.SetActive(true);
                        F1NText.GetChild(0).gameObject.SetActive(true);
                        F1Fixed.position = F1.position + F1.forward.normalized * 0.143f * F1.localScale.z / 1.3f;
                        F1Fixed.GetChild(1).localScale = new Vector3(F1Fixed.GetChild(1).localScale.x, F1Fixed.GetChild(1).localScale.y, F1.localScale.z);
                        F1Fixed.LookAt(F1Fixed.position + F1.forward, Vector3.forward);
                        // Shifted against its holder's right axis, the opposite way from the
                        // spring label.
                        F1NText.position = F1Fixed.position - F1Fixed.right.normalized * textOffset;
                        F1NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("F={0:F1}N", leftF);
                    }
                    else
                    {
                        F1Fixed.gameObject.SetActive(false);
                        F1NText.GetChild(0).gameObject.SetActive(false);
                    }
                    if (rightGouMaNum > 0)
                    {
                        F2Fixed.gameObject.SetActive(true);
                        F2NText.GetChild(0).gameObject.SetActive(true);
                        F2Fixed.position = F2.position + F2.forward.normalized * 0.143f * F2.localScale.z / 1.3f;
                        F2Fixed.GetChild(1).localScale = new Vector3(F2Fixed.GetChild(1).localScale.x, F2Fixed.GetChild(1).localScale.y, F2.localScale.z);
                        F2Fixed.LookAt(F2Fixed.position + F2.forward, Vector3.forward);
                        F2NText.position = F2Fixed.position - F2Fixed.right.normalized * textOffset;
                        F2NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("F={0:F1}N", rightF);
                    }
                    else
                    {
                        F2Fixed.gameObject.SetActive(false);
                        F2NText.GetChild(0).gameObject.SetActive(false);
                    }
                    Vector3 coverV = F1.forward.normalized * leftGouMaNum * 0.5f + F2.forward.normalized * rightGouMaNum * 0.5f;
                    coverFAll = coverV.magnitude;
                    topMoveTanhuang.localPosition = new Vector3(topMoveTanhuang.localPosition.x, topMoveTanhuang.localPosition.y, 0.1445f + 0.018099999f * coverV.magnitude);
                    LeftMoveDirOldPos = LeftMove.position + LeftMove.transform.forward * 0.15f;
                    RightMoveDirOldPos = RightMove.position + RightMove.transform.forward * 0.15f;
                    TopMoveDirOldPos = TopMove.GetChild(0).position;
                    TopMoveDir.position = TopMoveDirOldPos;
                    isLockMove = true;
                }
            }
        }

        //点击弹簧秤解除锁定
        if (phy_zenvano_011_TanHuang.instance.tanHuangDir.gameObject.layer == 8 && Lab3D.mouseState == 1 && isLockMove)
        {
            leftGouMaNum = 0;
            rightGouMaNum = 0;
            isLockTopLine = true;
            AllGoumaReset();
            tanHuangBoard.localPosition = new Vector3(tanHuangBoard.localPosition.x, tanHuangBoard.localPosition.y, -0.025f);
        }

        //弹簧秤复位
        if ((!phy_zenvano_011_TanHuang.instance.fatherisDir && phy_zenvano_011_TanHuang.instance.isCover) || tanHuangF < 0.05f)
        {
            if (leftGouMaNum > 0 || rightGouMaNum > 0 || LeftMoveDirOldPos != LeftMoveDir.position || RightMoveDirOldPos != RightMoveDir.position || TopMoveDirOldPos != TopMoveDir.position)
            {
                arrowTra.gameObject.SetActive(false);
                // The dashed lines go back under their arrows at a local y of -0.0047 and are
                // hidden, with their direction objects placed back at their parents' origin.
                F1VirtualLine.SetParent(F1);
                F1VirtualLine.localPosition = new Vector3(0, -0.0047f, 0);
                F1VirtualLine.gameObject.SetActive(false);
                F2VirtualLine.SetParent(F2);
                F2VirtualLine.localPosition = new Vector3(0, -0.0047f, 0);
                F2VirtualLine.gameObject.SetActive(false);
                F1VirtualLineDir.localPosition = Vector3.zero;
                F2VirtualLineDir.localPosition = Vector3.zero;
                // The scale is reparented under its direction object before that object is moved
                // back, so position and rotation reset together.
                phy_zenvano_011_TanHuang.instance.transform.SetParent(phy_zenvano_011_TanHuang.instance.tanHuangDir);
                phy_zenvano_011_TanHuang.instance.tanHuangDir.rotation = phy_zenvano_011_TanHuang.instance.ResetRotaion;
                phy_zenvano_011_TanHuang.instance.tanHuangDir.position = phy_zenvano_011_TanHuang.instance.ResetPos;
                phy_zenvano_011_TanHuang.instance.transform.localPosition = Vector3.zero;
                phy_zenvano_011_TanHuang.instance.transform.localRotation = Quaternion.identity;
                phy_zenvano_011_TanHuang.instance.tanHuangL.localPosition = new Vector3(0, 0, 0.025f);
                // fatherisDir and isCover are set back, so the checks in this method treat the
                // scale as reset from the next frame on.
                phy_zenvano_011_TanHuang.instance.fatherisDir = true;
                phy_zenvano_011_TanHuang.instance.F0.gameObject.SetActive(false);
                phy_zenvano_011_TanHuang.instance.F3.gameObject.SetActive(false);
                phy_zenvano_011_TanHuang.instance.F0Fixed.gameObject.SetActive(false);
                phy_zenvano_011_TanHuang.instance.F3Fixed.gameObject.SetActive(false);
                phy_zenvano_011_TanHuang.instance.F0NText.gameObject.SetActive(false);
                phy_zenvano_011_TanHuang.instance.F3NText.gameObject.SetActive(false);
                phy_zenvano_011_TanHuang.instance.isCover = false;
                phy_zenvano_011_TanHuang.instance.TextTra.gameObject.SetActive(false);
                // Clearing isLockTopLine lets the clamp block update the reading and board again
                // from the next frame.
                isLockTopLine = false;
            }
        }

        //锁定后显示测力计示数
        if (isLockMove || isLockTopLine)
        {
            if (isShowFriction)
            {
                // The spring label is switched on only above 0.05 N and while the TanHuang scale
                // is not covering; otherwise it keeps its current state.
                if (tanHuangF > 0.05f && !phy_zenvano_011_TanHuang.instance.isCover)
                {
                    F0ShadowNText.gameObject.SetActive(true);
                }
                F1NText.gameObject.SetActive(true);
                F2NText.gameObject.SetActive(true);
            }
            else
            {
                F0ShadowNText.gameObject.SetActive(false);
                F1NText.gameObject.SetActive(false);
                F2NText.gameObject.SetActive(false);
            }
            // The arrow group is only visible from the front side of the setup.
            if (cameraMain.position.z < 0)
            {
                arrowTra.gameObject.SetActive(true);
            }
            else
            {
                arrowTra.gameObject.SetActive(false);
            }
        }
    }
    //将10个钩码都复位
    public void AllGoumaReset()
    {
        // Each weight object must carry phy_zenvano_011_GouMa; otherwise GetComponent gives null
        // and the Reset call throws.
        gouma1.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma2.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma3.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma4.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma5.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma6.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma7.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma8.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma9.GetComponent<phy_zenvano_011_GouMa>().Reset();
        gouma10.GetComponent<phy_zenvano_011_GouMa>().Reset();

    }
    /// <summary>
    /// Shows the success message with 3 as TiShiMess's second argument; both lock branches call it.
    /// </summary>
    public void TiShiSuccess()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_zenvano_011_TiShi_1_1"], 3);
    }

    /// <summary>
    /// Shows the second scene message with 5 as TiShiMess's second argument.
    /// </summary>
    public void TiShiIsLock()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_zenvano_011_TiShi_1_2"], 5);
    }
    /// <summary>
    /// Step prompt methods pair a note text with a step label. Update calls one of them every
    /// frame, so the shown step follows the current state.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Prop_phy_zenvano_011_Note_1"], Lab3D.languagesDic["notes_current_1"]);
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Prop_phy_zenvano_011_Note_2"], Lab3D.languagesDic["notes_current_2"]);
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Prop_phy_zenvano_011_Note_3"], Lab3D.languagesDic["notes_current_3"]);
    }
    /// <summary>
    /// Reset reloads the whole scene, so all fields return to their Start values.
    /// </summary>
    private void RestartScene()
    {
        // Loaded by name, so the scene must be listed in the build settings for the load to
        // succeed.
        SceneManager.LoadScene("phy_zenvano_011");
    }
    /// <summary>
    /// Toggles the force-value display; the button text shows the action the next press performs.
    /// </summary>
    public void ShowFriction()
    {
        // Starting from true, the first press changes the label to showFrictionText2 and clears
        // the flag, and Update then hides the newton labels.
        if (isShowFriction == false)
        {
            showFrictionText.text = Lab3D.languagesDic["showFrictionText"];
            vrshowFrictionText.text = Lab3D.languagesDic["showFrictionText"];
        }
        else if (isShowFriction == true)
        {
            showFrictionText.text = Lab3D.languagesDic["showFrictionText2"];
            vrshowFrictionText.text = Lab3D.languagesDic["showFrictionText2"];
        }
        isShowFriction = !isShowFriction;
    }
    /// <summary>
    /// Same toggle pattern for the angle display.
    /// </summary>
    public void ShowAngle()
    {
        // Starting from true, the first press changes the labels to showAngleText2; a second press
        // changes them back.
        if (isShowAngle == false)
        {
            showAngleText.text = Lab3D.languagesDic["showAngleText"];
            vrshowAngleText.text = Lab3D.languagesDic["showAngleText"];
        }
        else if (isShowAngle == true)
        {
            showAngleText.text = Lab3D.languagesDic["showAngleText2"];
            vrshowAngleText.text = Lab3D.languagesDic["showAngleText2"];
        }
        isShowAngle = !isShowAngle;
    }
    public void OnApplicationQuit()
    {

    }
}
