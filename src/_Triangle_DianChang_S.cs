/*
 * Turns this object into an editable triangular-prism region in the lab scene, registers it with
 * the shared Lab3D registry, and fills it with arrows along the vector in labObj.dNewtonVector[0].
 * Awake creates the LabObjectNewton with defaults. Start puts the object in place, builds the
 * geometry and arrows, and publishes "<showName>.<field>" entries to LabProgram.BLs. Update
 * watches for changes, syncs the transform and labObj according to Lab3D.iPlayStation, and keeps
 * the BL values current. Refresh must run before IsInTriangle_Vector3 or ReFreshArrow, because it
 * writes the centroid-relative corner fields they both read. WriteBLToObj and ApplyPropertyPanel
 * write outside edits back, and ApplyPropertyPanel reads rows by position, so it depends on the
 * exact row order that SetPropertyPanel writes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Every serialized GameObject, LineRenderer and MeshFilter field below is used directly by
/// Refresh, ReFreshArrow and the layer methods with no null checks, so all of them must be set on
/// the prefab.
/// </summary>
public class _Triangle_DianChang_S : MonoBehaviour
{

    /// <summary>
    /// Awake replaces this with a new instance, so any value assigned in the inspector is discarded
    /// before Start runs.
    /// </summary>
    public LabObjectNewton labObj;
    Vector3 oldGmeBodyScale = new Vector3(.2f, .2f, .2f);
    /// <summary>
    /// Its localScale is one of the triggers Update and ReFreshArrow compare against, so changing
    /// this child's scale forces a full rebuild.
    /// </summary>
    public GameObject gmeBody;

    public GameObject gmeEdgeXY1;
    public GameObject gmeEdgeXY2;
    public GameObject gmeEdgeXY3;
    public GameObject gmeEdgeXY_1;
    public GameObject gmeEdgeXY_2;
    public GameObject gmeEdgeXY_3;
    public GameObject gmeEdgeYZ1;
    public GameObject gmeEdgeYZ2;
    public GameObject gmeEdgeYZ3;

    /// <summary>
    /// XY1 and XY_1 draw the base on the -z and +z faces, XY2 and XY_2 draw left corner to apex,
    /// XY3 and XY_3 draw right corner to apex, and YZ1 to YZ3 join the two faces at the left, right
    /// and top corners.
    /// </summary>
    public LineRenderer lineRenderEdgeXY1;
    public LineRenderer lineRenderEdgeXY2;
    public LineRenderer lineRenderEdgeXY3;
    public LineRenderer lineRenderEdgeXY_1;
    public LineRenderer lineRenderEdgeXY_2;
    public LineRenderer lineRenderEdgeXY_3;
    public LineRenderer lineRenderEdgeYZ1;
    public LineRenderer lineRenderEdgeYZ2;
    public LineRenderer lineRenderEdgeYZ3;

    /// <summary>
    /// These five panels take their vertices from Refresh, and SetLayerToTestPaper moves them onto
    /// the TestPaper layer, which is the layer ReFreshArrow's raycasts are masked to.
    /// </summary>
    public GameObject gmeTestBottom;
    public GameObject gmeTestLeft;
    public GameObject gmeTestRight;
    public GameObject gmeTestFront;
    public GameObject gmeTestBack;
    /// <summary>
    /// Gets an 18-vertex prism mesh and a convex trigger collider in Refresh, drawn slightly wider
    /// than the panels.
    /// </summary>
    public GameObject gmeTriangleHighLight;

    /// <summary>
    /// Refresh overwrites vertex indices 0 to 3 of each panel mesh and 0 to 17 of the highlight
    /// mesh, so the assigned meshes need at least that many vertices or the array writes throw.
    /// </summary>
    public MeshFilter meshFilterTestBottom;
    public MeshFilter meshFilterTestLeft;
    public MeshFilter meshFilterTestRight;
    public MeshFilter meshFilterTestFront;
    public MeshFilter meshFilterTestBack;
    public MeshFilter meshFilterTriangleHighLight;
    /// <summary>
    /// 是否需要刷新箭头
    /// </summary>
    public bool isNeedRefreshArrow = false;

    /// <summary>
    /// 箭头
    /// </summary>
    public List<GameObject> gmeArrows = new List<GameObject>();

    /// <summary>
    /// 上次的牛顿单位
    /// </summary>
    double oldNewtonScale = 0.1D;

    /// <summary>
    /// 记录更新前的缩放大小
    /// </summary>
    Vector3 VecOldScale = new Vector3(.2f, .2f, .2f);
    /// <summary>
    /// 记录更新前的坐标
    /// </summary>
    Vector3 vctOldPosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// 记录更新前的角度
    /// </summary>
    Vector3 vctOldEulerAngles = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// 记录更新前的长度
    /// </summary>
    double fOldLength = -1D;
    /// <summary>
    /// 记录更新前的宽度
    /// </summary>
    double fOldWidth = -1D;
    /// <summary>
    /// 记录更新前的左角
    /// </summary>
    double fOldDegLeft = -1D;
    /// <summary>
    /// 记录更新前的右角
    /// </summary>
    double fOldDegRight = -1D;
    /// <summary>
    /// 记录更新前的向量
    /// </summary>
    Vector3 dOldNewtonVector = new Vector3(10, 0, 0);
    /// <summary>
    /// The visibility seen at the last rebuild in Update, so that toggling isVisible triggers
    /// Refresh and ReFreshArrow exactly once.
    /// </summary>
    bool bOldVisible = false;

    /// <summary>
    /// 记录更新前的的缩放大小
    /// </summary>
    Vector3 _VecOldScale = new Vector3(.2f, .2f, .2f);
    /// <summary>
    /// This field, colOld, _VecOldScale and the fields through _fOldDegRight form ReFreshArrow's
    /// own snapshot; it returns early only when all eleven values it compares still match.
    /// </summary>
    Vector3 VecdNewtonVector = new Vector3(10, 0, 0);
    /// <summary>
    /// Starts as the all-zero Color, which differs from the default colour set in Awake, so the
    /// first ReFreshArrow call gets past the early return.
    /// </summary>
    Color colOld;
    /// <summary>
    /// Starts at 10 while Awake sets floatDates[0] to 1.2, so this comparison also fails on the
    /// first call.
    /// </summary>
    float fOldFloatDates0 = 10;
    bool bOldboolDates0 = false;
    bool bOldboolDates1 = false;
    bool bOldboolDates2 = false;
    /// <summary>
    /// -1 differs from every default set in Awake, so ReFreshArrow's first comparison always sees a
    /// change in size and angles.
    /// </summary>
    double _fOldLength = -1D;
    double _fOldWidth = -1D;
    double _fOldDegLeft = -1D;
    double _fOldDegRight = -1D;

    /// <summary>
    /// Triangle corners in local units, shifted so the centroid is the local origin. Refresh writes
    /// them and IsInTriangle_Vector3 reads them; until the first Refresh they are all zero.
    /// </summary>
    float xLeft;
    float yLeft;
    float xRight;
    float yRight;
    float xTop;
    float yTop;

    /// <summary>
    /// Must finish before Start, because everything later assumes labObj, its lists and its
    /// registry entry already exist.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        int iNameNo;

        labObj = new LabObjectNewton();

        #region Lab3D 公共部分

        labObj.gmeObj = this.gameObject;
        // The post-increment gives every spawned instance a fresh GameObject name. For example,
        // with ObjNameNO at 5 the name becomes "Triangle_DianChang_S5" and the counter moves to 6.
        this.gameObject.name = "Triangle_DianChang_S" + (Lab3D.ObjNameNO++).ToString();
        labObj.name = this.gameObject.name;

        iNameNo = 0;
        // showName starts from the same number the GameObject name used (ObjNameNO - 1) and is
        // only raised by the loop if another registered object already uses it.
        labObj.showName = "Triangle_DianChang_S" + (Lab3D.ObjNameNO - 1 + iNameNo).ToString();
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // labObj is not added to Lab3D.labObjs until the end of Awake, so this skip only
            // matters if the same instance is already registered.
            if (Lab3D.labObjs[i] == this.labObj) continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNo++;
                labObj.showName = "Triangle_DianChang_S" + (Lab3D.ObjNameNO - 1 + iNameNo).ToString();
                // Setting i to -1 restarts the scan at index 0 after each bump, because the new
                // name may match an entry that was already passed. For example, with S6 at index 0
                // and S5 at index 1, S5 is bumped to S6, the rescan finds index 0 and bumps again
                // to S7.
                i = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "Triangle_DianChang_Steam";
        labObj.type = "";
        #endregion

        #region Lab3DScripts

        // ReFreshArrow in other instances of this class sends ReFreshParameter to objects of types
        // 801 to 803 and 901 to 903, and 802 is in the first range.
        labObj.iNewtonType = 802;
        labObj.iSelectOrder = 2;
        // Records the transform the prefab was spawned with, before any saved or edited values
        // move it.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = "";
        labObj.strNormalMap = "";
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);
        labObj.fEmissionLevel = 0;

        labObj.InitNewtonObject(this.gameObject);

        // Lengths are kept in lab units scaled by dScale; Refresh divides by dScale again, so by
        // default the base spans 8 local units and the prism is 4 deep. With both angles at 45 the
        // apex sits above the middle of the base.
        labObj.dLength0 = 8 * NewtonCommon.dScale;
        labObj.dWidth0 = 4 * NewtonCommon.dScale;
        labObj.dLeftDeg0 = 45;
        labObj.dRightDeg0 = 45;
        // Both vector lists get one entry, and only index 0 is read anywhere. dNewtonVector0 holds
        // the value that PreparObjDatasForRun restores each frame while stopped.
        labObj.dNewtonVector0.Add(new Vector3(10, 0, 0));
        labObj.dNewtonVector.Add(new Vector3(10, 0, 0));

        // In the code, colorDates[0] is the edge and arrow colour, boolDates[0] allows arrows at
        // all, boolDates[1] allows lines beyond the first pass, boolDates[2] adds columns, and
        // floatDates[0] is the arrow spacing.
        labObj.colorDates.Add(new Color(0.2509804f, 0.7529412f, 1f, 1.0f));
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(true);
        labObj.floatDates.Add(1.2f);

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount has to match the length of both arrays allocated on the next two lines; here both
        // are 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "复制";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "Setting_TriangleDianChangS";

        // Registering last keeps this object out of the name-uniqueness scan above.
        Lab3D.labObjs.Add(this.labObj);
        #endregion
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {

        #region Lab3D 公共部分
        // PreparObjDatasForRun places the transform from the stored x0..rz0, then
        // DealObjDatasInUpdate_Stop reads the transform back into those fields. This round trip
        // brings the angles into Unity's 0 to 360 range before Refresh and ReFreshArrow first
        // draw.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();

        Refresh();
        ReFreshArrow();
        #endregion

        #region Lab3DScripts
        // The negated scale cannot equal the real one unless the scale is zero, so the next Update
        // rebuilds again. Negating _VecOldScale as well sends that rebuild past ReFreshArrow's
        // early return.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        bOldVisible = labObj.isVisible;

        #region 
        // Each entry is named "<showName>.<field>". RefreshBL finds them by matching the text
        // before the first dot with the current showName, so they keep updating only while
        // showName stays the same.
        LabProgram.BL iReader;

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".vx";
        iReader.strType = "float";
        iReader.strNote = "";
        // The vector entries start from dNewtonVector[0], which PreparObjDatasForRun has just set
        // to the initial dNewtonVector0 value.
        iReader.strInitValue = labObj.dNewtonVector[0].x.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".vy";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.dNewtonVector[0].y.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".vz";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.dNewtonVector[0].z.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".x";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.x.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".y";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.y.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".z";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.z.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".rx";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.rx.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".ry";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.ry.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".rz";
        iReader.strType = "float";
        iReader.strNote = "";
        iReader.strInitValue = labObj.rz.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".Length";
        iReader.strType = "double";
        iReader.strNote = "[厘米]";
        iReader.strInitValue = labObj.dLength.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".Width";
        iReader.strType = "double";
        // Width is the prism depth along local z: Refresh uses half of it on each side of the
        // triangle plane.
        iReader.strNote = "官方定义：高度=两个角点的和。工程定义更实用：这里height为顶点到宽度中点的垂直距离. [厘米]";
        iReader.strInitValue = labObj.dWidth.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".LeftDeg";
        iReader.strType = "double";
        iReader.strNote = "[度(0<=LeftDeg<=180)]";
        iReader.strInitValue = labObj.dLeftDeg.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".RightDeg";
        iReader.strType = "double";
        iReader.strNote = "[度(0<=RightDeg<=180)]";
        iReader.strInitValue = labObj.dRightDeg.ToString();
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".Enable";
        iReader.strType = "bool";
        iReader.strNote = "";
        // Bool entries are published as the words "true" or "false". WriteBLToObj reads incoming
        // values for these names with float.Parse and a 0.5 threshold.
        if (labObj.isEnable)
        {
            iReader.strInitValue = "true";
        }
        else
        {
            iReader.strInitValue = "false";
        }
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        iReader = new LabProgram.BL();
        iReader.name = labObj.showName + ".Visible";
        iReader.strType = "bool";
        iReader.strNote = "";
        if (labObj.isVisible)
        {
            iReader.strInitValue = "true";
        }
        else
        {
            iReader.strInitValue = "false";
        }
        iReader.strValue = iReader.strInitValue;
        LabProgram.BLs.Add(iReader);

        #endregion

        // This sets the edge visibility once here; Update sets it again every frame.
        lineRenderEdgeXY1.enabled = labObj.isVisible;
        lineRenderEdgeXY2.enabled = labObj.isVisible;
        lineRenderEdgeXY3.enabled = labObj.isVisible;
        lineRenderEdgeXY_1.enabled = labObj.isVisible;
        lineRenderEdgeXY_2.enabled = labObj.isVisible;
        lineRenderEdgeXY_3.enabled = labObj.isVisible;
        lineRenderEdgeYZ1.enabled = labObj.isVisible;
        lineRenderEdgeYZ2.enabled = labObj.isVisible;
        lineRenderEdgeYZ3.enabled = labObj.isVisible;
        #endregion
    }

    /// <summary>
    /// 核心函数Update()
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        #region Lab3DScripts

        //判断并记录物体改变
        if ((fOldLength != labObj.dLength) ||
            (fOldWidth != labObj.dWidth) ||
            (fOldDegLeft != labObj.dLeftDeg) ||
            (fOldDegRight != labObj.dRightDeg) ||
            (vctOldPosition != gameObject.transform.position) ||
            (vctOldEulerAngles != gameObject.transform.eulerAngles) ||
            (dOldNewtonVector != labObj.dNewtonVector[0]))
        {
            // Any change to size, angles, position, rotation or vector raises the shared
            // NewtonCommon.isNeedRefreshDCX flag. This class only ever sets the flag and never
            // clears it; the snapshot is refreshed so the flag is raised once per change.
            fOldLength = labObj.dLength;
            fOldWidth = labObj.dWidth;
            fOldDegLeft = labObj.dLeftDeg;
            fOldDegRight = labObj.dRightDeg;
            vctOldPosition = gameObject.transform.position;
            vctOldEulerAngles = gmeBody.transform.eulerAngles;
            dOldNewtonVector = labObj.dNewtonVector[0];
            NewtonCommon.isNeedRefreshDCX = true;
        }
        #endregion

        #region Lab3D 公共部分

        // Only the selected object syncs. While stopped (state 0) its transform is saved into the
        // x0..rz0 fields; in states 1 and 2 it is saved into x..rz. Any other state does nothing
        // here.
        if (Lab3D.lastSelectedGmeObjName == gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if ((Lab3D.iPlayStation == 1) || (Lab3D.iPlayStation == 2))
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // While stopped, every object's current values are reset from the *0 fields every frame.
        // For the selected object the Stop step above has just captured any drag into those
        // fields, so the order matters: swapping the two would snap a dragged object back.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        //刷新BLS
        RefreshBL();
        #endregion

        #region Lab3DScripts

        // Edge visibility follows isVisible every frame, whether or not a rebuild happens below.
        lineRenderEdgeXY1.enabled = labObj.isVisible;
        lineRenderEdgeXY2.enabled = labObj.isVisible;
        lineRenderEdgeXY3.enabled = labObj.isVisible;
        lineRenderEdgeXY_1.enabled = labObj.isVisible;
        lineRenderEdgeXY_2.enabled = labObj.isVisible;
        lineRenderEdgeXY_3.enabled = labObj.isVisible;
        lineRenderEdgeYZ1.enabled = labObj.isVisible;
        lineRenderEdgeYZ2.enabled = labObj.isVisible;
        lineRenderEdgeYZ3.enabled = labObj.isVisible;

        // Visibility and dScale are not in ReFreshArrow's own snapshot, so this block is what
        // rebuilds the arrows when either of them changes.
        if ((bOldVisible != labObj.isVisible) ||
            (VecOldScale != gmeBody.transform.localScale) ||
            (oldNewtonScale != NewtonCommon.dScale))
        {
            // Negating _VecOldScale before the call makes ReFreshArrow's scale comparison fail, so
            // the arrows are always rebuilt here. The real values are then stored after the
            // rebuild.
            VecOldScale = -gmeBody.transform.localScale;
            _VecOldScale = -gmeBody.transform.localScale;

            Refresh();
            ReFreshArrow();

            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
            _VecOldScale = gmeBody.transform.localScale;
            oldNewtonScale = NewtonCommon.dScale;
        }

        #endregion

    }

    /// <summary>
    /// Places the transform from labObj (lab units divided by dScale) and solves the triangle from
    /// base length and the two base angles. It stores the height in labObj.dHeight, then rewrites
    /// the edges, panel meshes, highlight mesh and their colliders.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Refresh()
    {
        float side;//底边长度
        float xBottomLeft;
        float xBottomRight;
        float degLeft;
        float degRight;
        float xApex;
        float height;
        float xCenter;//重心x
        float yCenter;//重心y偏移量
        float halfWidth;
        float halfWidthHighLight;

        Vector3[] vertices1;
        Vector3[] verticesHighLight;

        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        #region 用三角形绘制的方式，只需要给出底边长度和两个底角，即可绘制。
        // The base is centred on x = 0 at y = 0, so only its length and the two angles are needed.
        side = (float)(labObj.dLength / NewtonCommon.dScale);
        xBottomLeft = -side / 2f;
        xBottomRight = side / 2f;
        degLeft = (float)labObj.dLeftDeg * Mathf.Deg2Rad;
        degRight = (float)labObj.dRightDeg * Mathf.Deg2Rad;

        // Each base side satisfies x = corner + y·cot(angle). Solving the two lines together gives
        // height = base / (cotL + cotR) and apex x = (xL·cotR + xR·cotL) / (cotL + cotR). For
        // example, base 8 with 45° and 45° gives height 4 and apex x 0. If the angles sum to 180
        // the denominator is 0, and above 180 the height turns negative.
        xApex = (xBottomLeft * Mathf.Cos(degRight) / Mathf.Sin(degRight) + xBottomRight * Mathf.Cos(degLeft) / Mathf.Sin(degLeft)) /
                (Mathf.Cos(degLeft) / Mathf.Sin(degLeft) + Mathf.Cos(degRight) / Mathf.Sin(degRight));
        height = (xBottomRight - xBottomLeft) /
                 (Mathf.Cos(degLeft) / Mathf.Sin(degLeft) + Mathf.Cos(degRight) / Mathf.Sin(degRight));
        // Abs keeps dHeight non-negative even when the angles sum past 180 and the apex falls
        // below the base.
        labObj.dHeight = Mathf.Abs(height) * NewtonCommon.dScale;

        //以重心为原点
        xCenter = (xBottomLeft + xBottomRight + xApex) / 3f;
        // The base lies on y = 0, so the centroid's y is height / 3. In the 8, 45°, 45° case the
        // centroid is (0, 1.33), giving corners (-4, -1.33), (4, -1.33) and (0, 2.67).
        yCenter = height / 3f;

        // After this shift the local origin is the centroid. ReFreshArrow casts its first rays
        // from TransformPoint(0,0,0), so the centre arrow passes through the centroid.
        xLeft = xBottomLeft - xCenter;
        yLeft = -yCenter;
        xRight = xBottomRight - xCenter;
        yRight = -yCenter;
        xTop = xApex - xCenter;
        yTop = height - yCenter;

        // Half the depth on each side of z = 0. The highlight uses 0.501 so its faces sit just
        // outside the panels; for example, depth 4 gives 2 and 2.004.
        halfWidth = 0.5f * (float)(labObj.dWidth / NewtonCommon.dScale);
        halfWidthHighLight = 0.501f * (float)(labObj.dWidth / NewtonCommon.dScale);
        #endregion

        #region 边线
        // Each XY edge is drawn twice, once on each face, and the YZ edges join matching corners
        // across the depth.
        lineRenderEdgeXY1.SetPosition(0, new Vector3(xLeft, yLeft, -halfWidth));
        lineRenderEdgeXY1.SetPosition(1, new Vector3(xRight, yRight, -halfWidth));
        lineRenderEdgeXY_1.SetPosition(0, new Vector3(xLeft, yLeft, halfWidth));
        lineRenderEdgeXY_1.SetPosition(1, new Vector3(xRight, yRight, halfWidth));
        lineRenderEdgeXY2.SetPosition(0, new Vector3(xLeft, yLeft, -halfWidth));
        lineRenderEdgeXY2.SetPosition(1, new Vector3(xTop, yTop, -halfWidth));
        lineRenderEdgeXY_2.SetPosition(0, new Vector3(xLeft, yLeft, halfWidth));
        lineRenderEdgeXY_2.SetPosition(1, new Vector3(xTop, yTop, halfWidth));
        lineRenderEdgeXY3.SetPosition(0, new Vector3(xRight, yRight, -halfWidth));
        lineRenderEdgeXY3.SetPosition(1, new Vector3(xTop, yTop, -halfWidth));
        lineRenderEdgeXY_3.SetPosition(0, new Vector3(xRight, yRight, halfWidth));
        lineRenderEdgeXY_3.SetPosition(1, new Vector3(xTop, yTop, halfWidth));

        lineRenderEdgeYZ1.SetPosition(0, new Vector3(xLeft, yLeft, -halfWidth));
        lineRenderEdgeYZ1.SetPosition(1, new Vector3(xLeft, yLeft, halfWidth));
        lineRenderEdgeYZ2.SetPosition(0, new Vector3(xRight, yRight, -halfWidth));
        lineRenderEdgeYZ2.SetPosition(1, new Vector3(xRight, yRight, halfWidth));
        lineRenderEdgeYZ3.SetPosition(0, new Vector3(xTop, yTop, -halfWidth));
        lineRenderEdgeYZ3.SetPosition(1, new Vector3(xTop, yTop, halfWidth));
        #endregion

        #region 底面板
        // Each panel copies the mesh's vertex array, overwrites four entries and assigns it back;
        // editing the array alone would not change the mesh. The bounds and normals are then
        // recomputed for the new shape.
        vertices1 = meshFilterTestBottom.mesh.vertices;
        vertices1[0] = new Vector3(xLeft, yLeft, -halfWidth);
        vertices1[1] = new Vector3(xRight, yRight, halfWidth);
        vertices1[2] = new Vector3(xRight, yRight, -halfWidth);
        vertices1[3] = new Vector3(xLeft, yLeft, halfWidth);

        meshFilterTestBottom.mesh.vertices = vertices1;
        meshFilterTestBottom.mesh.RecalculateBounds();
        meshFilterTestBottom.mesh.RecalculateNormals();
        // The old collider is removed at once and a new one is added, which takes the updated
        // mesh. With a deferred Destroy the old shape could still be hit by ReFreshArrow's
        // raycasts later in the same frame.
        if (gmeTestBottom.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestBottom.GetComponent<MeshCollider>());
        }
        gmeTestBottom.AddComponent<MeshCollider>().convex = false;
        #endregion

        #region 左面板
        vertices1 = meshFilterTestLeft.mesh.vertices;
        vertices1[0] = new Vector3(xLeft, yLeft, -halfWidth);
        vertices1[1] = new Vector3(xTop, yTop, halfWidth);
        vertices1[2] = new Vector3(xLeft, yLeft, halfWidth);
        vertices1[3] = new Vector3(xTop, yTop, -halfWidth);

        meshFilterTestLeft.mesh.vertices = vertices1;
        meshFilterTestLeft.mesh.RecalculateBounds();
        meshFilterTestLeft.mesh.RecalculateNormals();
        if (gmeTestLeft.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestLeft.GetComponent<MeshCollider>());
        }
        gmeTestLeft.AddComponent<MeshCollider>().convex = false;
        #endregion

        #region 右面板
        vertices1 = meshFilterTestRight.mesh.vertices;
        vertices1[0] = new Vector3(xRight, yRight, halfWidth);
        vertices1[1] = new Vector3(xTop, yTop, -halfWidth);
        vertices1[2] = new Vector3(xRight, yRight, -halfWidth);
        vertices1[3] = new Vector3(xTop, yTop, halfWidth);

        meshFilterTestRight.mesh.vertices = vertices1;
        meshFilterTestRight.mesh.RecalculateBounds();
        meshFilterTestRight.mesh.RecalculateNormals();
        if (gmeTestRight.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestRight.GetComponent<MeshCollider>());
        }
        gmeTestRight.AddComponent<MeshCollider>().convex = false;
        #endregion

        #region 前面板
        // The front and back panels repeat the right corner in their fourth vertex, so each
        // four-vertex mesh covers just the triangle face.
        vertices1 = meshFilterTestFront.mesh.vertices;
        vertices1[0] = new Vector3(xLeft, yLeft, halfWidth);
        vertices1[1] = new Vector3(xTop, yTop, halfWidth);
        vertices1[2] = new Vector3(xRight, yRight, halfWidth);
        vertices1[3] = new Vector3(xRight, yRight, halfWidth);

        meshFilterTestFront.mesh.vertices = vertices1;
        meshFilterTestFront.mesh.RecalculateBounds();
        meshFilterTestFront.mesh.RecalculateNormals();
        if (gmeTestFront.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestFront.GetComponent<MeshCollider>());
        }
        gmeTestFront.AddComponent<MeshCollider>().convex = false;
        #endregion

        #region 后面板
        vertices1 = meshFilterTestBack.mesh.vertices;
        vertices1[0] = new Vector3(xLeft, yLeft, -halfWidth);
        vertices1[1] = new Vector3(xTop, yTop, -halfWidth);
        vertices1[2] = new Vector3(xRight, yRight, -halfWidth);
        vertices1[3] = new Vector3(xRight, yRight, -halfWidth);

        meshFilterTestBack.mesh.vertices = vertices1;
        meshFilterTestBack.mesh.RecalculateBounds();
        meshFilterTestBack.mesh.RecalculateNormals();
        if (gmeTestBack.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestBack.GetComponent<MeshCollider>());
        }
        gmeTestBack.AddComponent<MeshCollider>().convex = false;
        #endregion

        #region 高亮三角形
        // Entries 0 to 5 are the six prism corners (0 to 2 on +z, 3 to 5 on -z). Entries 6 to 17
        // copy those corners to form the three side faces.
        verticesHighLight = meshFilterTriangleHighLight.mesh.vertices;
        verticesHighLight[0] = new Vector3(xRight, yRight, halfWidthHighLight);
        verticesHighLight[1] = new Vector3(xTop, yTop, halfWidthHighLight);
        verticesHighLight[2] = new Vector3(xLeft, yLeft, halfWidthHighLight);
        verticesHighLight[3] = new Vector3(xTop, yTop, -halfWidthHighLight);
        verticesHighLight[4] = new Vector3(xRight, yRight, -halfWidthHighLight);
        verticesHighLight[5] = new Vector3(xLeft, yLeft, -halfWidthHighLight);
        verticesHighLight[6] = verticesHighLight[5];
        verticesHighLight[7] = verticesHighLight[0];
        verticesHighLight[8] = verticesHighLight[2];
        verticesHighLight[9] = verticesHighLight[4];
        verticesHighLight[10] = verticesHighLight[3];
        verticesHighLight[11] = verticesHighLight[2];
        verticesHighLight[12] = verticesHighLight[1];
        verticesHighLight[13] = verticesHighLight[5];
        verticesHighLight[14] = verticesHighLight[4];
        verticesHighLight[15] = verticesHighLight[1];
        verticesHighLight[16] = verticesHighLight[0];
        verticesHighLight[17] = verticesHighLight[3];

        meshFilterTriangleHighLight.mesh.vertices = verticesHighLight;
        meshFilterTriangleHighLight.mesh.RecalculateBounds();
        meshFilterTriangleHighLight.mesh.RecalculateNormals();
        if (gmeTriangleHighLight.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTriangleHighLight.GetComponent<MeshCollider>());
        }
        // Unity only lets a convex MeshCollider act as a trigger, so convex is set before
        // isTrigger.
        gmeTriangleHighLight.AddComponent<MeshCollider>().convex = true;
        gmeTriangleHighLight.GetComponent<MeshCollider>().isTrigger = true;
        #endregion
    }

    /// <summary>
    /// Recolours the edges and returns early if nothing in its snapshot changed. Otherwise it
    /// notifies related objects and raycasts from the centroid along and against the vector to find
    /// where the centre line meets the panels. It then replaces all arrows with a centre arrow and,
    /// depending on boolDates[1] and boolDates[2], a grid of parallel arrows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshArrow()
    {
        Vector3 rayOriginal;
        Vector3 rayDirection;
        Vector3 p0;//反方向命中点，箭头起点
        Vector3 p1;//正方向命中点，箭头终点
        Vector3 vctCenter;
        Vector3 vctLineCenter;
        Vector3 vctColumnCenter;
        Vector3 vctStart;
        // A sentinel meaning "no hit"; if either ray misses, no arrows are drawn.
        Vector3 vctInvalid = new Vector3(9.99E+09f, 9.99E+09f, 9.99E+09f);
        RaycastHit hit;
        GameObject gmeArrow;
        float degC;
        float fLineStep;
        float fLineOffset;
        float fColumnStep;
        int iLineAxis;
        int iColumnAxis;
        int layerMask;

        // The colour is applied on every call, even when the early return below skips the arrow
        // rebuild.
        lineRenderEdgeXY1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_3.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ3.material.color = labObj.colorDates[0];

        if ((colOld == labObj.colorDates[0]) &&
            (_VecOldScale == gmeBody.transform.localScale) &&
            (VecdNewtonVector == labObj.dNewtonVector[0]) &&
            (fOldFloatDates0 == labObj.floatDates[0]) &&
            (bOldboolDates0 == labObj.boolDates[0]) &&
            (bOldboolDates1 == labObj.boolDates[1]) &&
            (bOldboolDates2 == labObj.boolDates[2]) &&
            (_fOldLength == labObj.dLength) &&
            (_fOldWidth == labObj.dWidth) &&
            (_fOldDegLeft == labObj.dLeftDeg) &&
            (_fOldDegRight == labObj.dRightDeg))
        {
            return;
        }

        // Only the panels' move to the TestPaper layer makes them visible to the masked raycasts
        // below.
        SetLayerToTestPaper();

        foreach (LabObjectNewton obj in NewtonCommon.labObjNewtons)
        {
            if (obj == labObj) continue;

            // SendMessage uses Unity's default RequireReceiver option, so a matching object
            // without a ReFreshParameter method logs an error.
            if (((obj.iNewtonType >= 801) && (obj.iNewtonType <= 803)) ||
                ((obj.iNewtonType >= 901) && (obj.iNewtonType <= 903)))
            {
                obj.gmeObj.SendMessage("ReFreshParameter");
            }
        }

        // The snapshot is stored before any of the early returns below, so repeating the call with
        // the same values skips the rebuild even if no arrows were drawn.
        colOld = labObj.colorDates[0];
        _VecOldScale = gmeBody.transform.localScale;
        VecdNewtonVector = labObj.dNewtonVector[0];
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];
        _fOldLength = labObj.dLength;
        _fOldWidth = labObj.dWidth;
        _fOldDegLeft = labObj.dLeftDeg;
        _fOldDegRight = labObj.dRightDeg;

        rayOriginal = this.transform.TransformPoint(0f, 0f, 0f);
        // TransformVector applies rotation and scale, so the stored vector is taken in local axes.
        // The forward hit becomes the arrow head p1 and the backward hit the tail p0.
        rayDirection = this.transform.TransformVector(labObj.dNewtonVector[0]);
        p0 = vctInvalid;
        p1 = vctInvalid;
        layerMask = 1 << LayerMask.NameToLayer("TestPaper");

        if (Physics.Raycast(rayOriginal, rayDirection, out hit, 10000.0F, layerMask))
        {
            p1 = hit.point;
        }
        if (Physics.Raycast(rayOriginal, -rayDirection, out hit, 10000.0F, layerMask))
        {
            p0 = hit.point;
        }

        // Old arrows are always destroyed once past the snapshot check, so hiding arrows or having
        // no hits leaves the region empty.
        foreach (GameObject item in gmeArrows)
        {
            DestroyImmediate(item);
        }
        gmeArrows.Clear();

        if (!labObj.boolDates[0]) return;
        if (!labObj.isVisible) return;
        if ((p0 == vctInvalid) || (p1 == vctInvalid)) return;
        // A zero vector gives no direction to cast or draw, so nothing is drawn.
        if (labObj.dNewtonVector[0].magnitude == 0) return;

        // An arrow spans p0 to p1: it spawns at p0, turns to face p1 and is set to their distance.
        // For example, p0 (0,-2,0) and p1 (0,3,0) give length 5 with midpoint (0,0.5,0).
        gmeArrow = Instantiate(Resources.Load("_Die_Part/Arrow_01"), p0, Quaternion.identity) as GameObject;
        gmeArrow.transform.SetParent(this.gameObject.transform);
        gmeArrow.transform.LookAt(p1);//让箭头朝向点位置
        gmeArrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(p0, p1));
        gmeArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
        gmeArrows.Add(gmeArrow);

        vctCenter = (p0 + p1) / 2f;
        vctLineCenter = vctCenter;

        // Lines are offset by rotating the vector about Y, unless the vector is within 45° of Y
        // (angle under 45 or over 135), in which case X is used. For example, the default (10,0,0)
        // is 90° from Y and stays on axis 1.
        iLineAxis = 1;
        degC = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 1, 0));
        if ((degC < 45) || (degC > 135))
        {
            iLineAxis = 2;
        }

        // Columns step along Cross(vector, Z), switching to X when the vector is within 45° of Z,
        // where the cross product would shrink toward zero. For (10,0,0) the cross with Z is
        // (0,-1,0), so columns step down along local -Y.
        iColumnAxis = 1;
        degC = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 0, 1));
        if ((degC < 45) || (degC > 135))
        {
            iColumnAxis = 2;
        }

        fLineStep = labObj.floatDates[0];
        fLineOffset = 0f;
        if (fLineStep == 0) return;

        // Steps outward from the centre line in +spacing until a start point leaves the triangle,
        // then restarts from the centre with -spacing, and returns on the second exit. A zero
        // spacing never changes sign and never leaves the triangle, so it returns before the loop
        // and only the centre line is drawn.
        while (true)
        {
            // The offset is taken from vctLineCenter, which moves to each drawn arrow's midpoint,
            // so lines chain outward one step at a time instead of all being measured from the
            // centre.
            if (iLineAxis == 1)
            {
                vctStart = vctLineCenter + fLineStep * transform.TransformDirection(Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized,
                                                                                  Vector3.zero,
                                                                                  new Vector3(0, 1, 0),
                                                                                  90f));
            }
            else
            {
                vctStart = vctLineCenter + fLineStep * transform.TransformDirection(Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized,
                                                                                  Vector3.zero,
                                                                                  new Vector3(1, 0, 0),
                                                                                  90f));
            }

            if (IsInTriangle_Vector3(vctStart))
            {
                // On the first pass fLineOffset is 0, so only the centre line's columns are drawn
                // (its arrow already exists). The next pass reaches the same start point with a
                // nonzero offset and draws the first side arrow.
                if ((fLineOffset != 0f) && labObj.boolDates[1])
                {
                    if (Physics.Raycast(vctStart, rayDirection, out hit, 10000.0F, layerMask))
                    {
                        p1 = hit.point;
                    }
                    if (Physics.Raycast(vctStart, -rayDirection, out hit, 10000.0F, layerMask))
                    {
                        p0 = hit.point;
                    }

                    gmeArrow = Instantiate(Resources.Load("_Die_Part/Arrow_01"), p0, Quaternion.identity) as GameObject;
                    gmeArrow.transform.SetParent(this.gameObject.transform);
                    gmeArrow.transform.LookAt(p1);
                    gmeArrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(p0, p1));
                    gmeArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(gmeArrow);

                    vctLineCenter = (p0 + p1) / 2f;
                }

                // Columns use the same pattern as lines: step with +spacing from the current line
                // centre until the start point leaves the triangle, restart from that centre with
                // -spacing, and break on the second exit.
                if (labObj.boolDates[2])
                {
                    fColumnStep = labObj.floatDates[0];
                    vctColumnCenter = vctLineCenter;

                    while (true)
                    {
                        if (iColumnAxis == 1)
                        {
                            vctStart = vctColumnCenter + fColumnStep * transform.TransformDirection(Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0, 0, 1)));
                        }
                        else
                        {
                            vctStart = vctColumnCenter + fColumnStep * transform.TransformDirection(Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1, 0, 0)));
                        }

                        if (IsInTriangle_Vector3(vctStart))
                        {
                            if (Physics.Raycast(vctStart, rayDirection, out hit, 10000.0F, layerMask))
                            {
                                p1 = hit.point;
                            }
                            if (Physics.Raycast(vctStart, -rayDirection, out hit, 10000.0F, layerMask))
                            {
                                p0 = hit.point;
                            }

                            gmeArrow = Instantiate(Resources.Load("_Die_Part/Arrow_01"), p0, Quaternion.identity) as GameObject;
                            gmeArrow.transform.SetParent(this.gameObject.transform);
                            gmeArrow.transform.LookAt(p1);
                            gmeArrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(p0, p1));
                            gmeArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(gmeArrow);

                            // Each column arrow's midpoint becomes the base for the next step, in
                            // the same way vctLineCenter chains lines.
                            vctColumnCenter = (p0 + p1) / 2f;
                        }
                        else if (fColumnStep > 0)
                        {
                            fColumnStep = -labObj.floatDates[0];
                            vctColumnCenter = vctLineCenter;
                        }
                        else if (fColumnStep < 0)
                        {
                            break;
                        }
                    }
                }
            }
            else if (fLineStep > 0)
            {
                // On the first exit the walk restarts from the centre chord with negative spacing.
                // The reset offset becomes nonzero after the += below, so the first negative-side
                // line is drawn on the next pass.
                fLineStep = -labObj.floatDates[0];
                vctLineCenter = vctCenter;
                fLineOffset = 0f;
            }
            else if (fLineStep < 0)
            {
                return;
            }

            // When boolDates[1] is false, only the first pass runs: the centre arrow plus, if
            // enabled, its columns.
            if (!labObj.boolDates[1])
            {
                return;
            }
            // The offset is read only for its "not zero" test, which separates the first pass from
            // later ones.
            fLineOffset += fLineStep;
        }
    }

    /// <summary>
    /// For every BL entry whose text before the first dot equals showName, sets the timestamp and
    /// rewrites the value from labObj. For example, "Triangle_DianChang_S3.Length" gives the key
    /// ".Length". A showName that itself contains a dot can never match.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshBL()
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            LabProgram.BL item = LabProgram.BLs[i];
            string strName;

            if (!item.name.Contains(".")) continue;
            if (item.name.Substring(0, item.name.IndexOf(".")) != labObj.showName) continue;

            int index = item.name.IndexOf(".");
            // The substring starts at the dot and runs to the end (Length - index characters), so
            // the keys keep their leading dot.
            strName = item.name.Substring(item.name.IndexOf("."), item.name.Length - index);

            // Every matching entry gets the current lab time on every frame, even when its value
            // has not changed.
            item.dLabTime = NewtonCommon.dNewtonTimeNow;

            switch (strName)
            {
                case ".vx":
                    item.strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case ".vy":
                    item.strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case ".vz":
                    item.strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case ".x":
                    item.strValue = labObj.x.ToString();
                    break;
                case ".y":
                    item.strValue = labObj.y.ToString();
                    break;
                case ".z":
                    item.strValue = labObj.z.ToString();
                    break;
                case ".rx":
                    item.strValue = labObj.rx.ToString();
                    break;
                case ".ry":
                    item.strValue = labObj.ry.ToString();
                    break;
                case ".rz":
                    item.strValue = labObj.rz.ToString();
                    break;
                case ".Length":
                    item.strValue = labObj.dLength.ToString();
                    break;
                case ".Width":
                    item.strValue = labObj.dWidth.ToString();
                    break;
                case ".LeftDeg":
                    item.strValue = labObj.dLeftDeg.ToString();
                    break;
                case ".RightDeg":
                    item.strValue = labObj.dRightDeg.ToString();
                    break;
                case ".Enable":
                    if (labObj.isEnable)
                    {
                        item.strValue = "true";
                    }
                    else
                    {
                        item.strValue = "false";
                    }
                    break;
                case ".Visible":
                    if (labObj.isVisible)
                    {
                        item.strValue = "true";
                    }
                    else
                    {
                        item.strValue = "false";
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 写入一个BL参数到物体
    /// </summary>
    /// <param name="strSubBL">参数的justName</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the field name without the object prefix and puts the new value in
        // LabProgram.strValue_tmp. The dot is added to match RefreshBL's keys. Every branch uses
        // float.Parse, which throws on text that is not a number.
        strSubBL = "." + strSubBL;

        switch (strSubBL)
        {
            case ".Enable":
                // Numbers at or above 0.5 count as true; for example 1 gives true and 0.3 gives
                // false.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
                break;
            case ".Visible":
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
                break;
            //===========================
            case ".vx":
                // Only the x component is replaced; y and z are kept. While stopped the initial
                // vector is updated too, or the next Update's PreparObjDatasForRun would copy the
                // old dNewtonVector0 back.
                labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp),
                    labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
                if (Lab3D.iPlayStation == 0) labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case ".vy":
                labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x,
                    float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
                if (Lab3D.iPlayStation == 0) labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case ".vz":
                labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x,
                    labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
                if (Lab3D.iPlayStation == 0) labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            //===========================
            case ".x":
                // While stopped, the new value also goes to x0, and PreparObjDatasForRun places
                // the transform from it. While running, Refresh places the transform directly from
                // labObj.x.
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case ".y":
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case ".z":
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case ".rx":
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case ".ry":
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case ".rz":
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            //===========================
            case ".Length":
                labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                // Negative lengths become 0. While stopped, the new value is written to dLength0
                // before PreparObjDatasForRun copies every *0 field into the current ones.
                if (labObj.dLength < 0) labObj.dLength = 0;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dLength0 = labObj.dLength;
                    PreparObjDatasForRun();
                    Refresh();
                    ReFreshArrow();
                }
                else
                {
                    Refresh();
                    ReFreshArrow();
                }
                break;
            case ".Width":
                labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dWidth < 0) labObj.dWidth = 0;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dWidth0 = labObj.dWidth;
                    PreparObjDatasForRun();
                    Refresh();
                    ReFreshArrow();
                }
                else
                {
                    Refresh();
                    ReFreshArrow();
                }
                break;
            case ".LeftDeg":
                labObj.dLeftDeg = float.Parse(LabProgram.strValue_tmp);
                // The angle is clamped to the inclusive range 0 to 180; at either end sin is 0
                // where Refresh divides by it for the cotangent.
                if (labObj.dLeftDeg < 0) labObj.dLeftDeg = 0;
                if (labObj.dLeftDeg > 180) labObj.dLeftDeg = 180;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dLeftDeg0 = labObj.dLeftDeg;
                    PreparObjDatasForRun();
                    Refresh();
                    ReFreshArrow();
                }
                else
                {
                    Refresh();
                    ReFreshArrow();
                }
                break;
            case ".RightDeg":
                labObj.dRightDeg = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dRightDeg < 0) labObj.dRightDeg = 0;
                if (labObj.dRightDeg > 180) labObj.dRightDeg = 180;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dRightDeg0 = labObj.dRightDeg;
                    PreparObjDatasForRun();
                    Refresh();
                    ReFreshArrow();
                }
                else
                {
                    Refresh();
                    ReFreshArrow();
                }
                break;
        }
    }

    /// <summary>
    /// 把labObj中记录的初始状态写回当前状态，并据此放置物体
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        // Copies every initial (*0) field into the current one, then places the transform from it.
        // Update calls this every frame while stopped, so an edit to a current field that is not
        // also written to its *0 field is undone on the next frame.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        // Lab units are divided by dScale to get world units; for example, with dScale 2, x0 = 10
        // puts the object at world x 5.
        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    /// <summary>
    /// 把物体当前的位置和角度记录为labObj中的初始参数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        // The reverse of PreparObjDatasForRun: world position times dScale. The angles come from
        // eulerAngles in Unity's 0 to 360 range, so a stored -30 comes back as 330.
        labObj.x0 = this.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = this.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = this.transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// 处理运行中或者暂停的labObj中参数，收集物体当前的参数状态
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Same conversion as the Stop version, but into the current fields, so the initial values
        // survive a run and can be restored afterwards.
        labObj.x = this.transform.position.x * NewtonCommon.dScale;
        labObj.y = this.transform.position.y * NewtonCommon.dScale;
        labObj.z = this.transform.position.z * NewtonCommon.dScale;
        labObj.rx = this.gameObject.transform.eulerAngles.x;
        labObj.ry = this.gameObject.transform.eulerAngles.y;
        labObj.rz = this.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds the shared property list. ApplyPropertyPanel reads the rows back purely by index
    /// (26 rows, with title and space rows skipped by i++), so adding, removing or reordering a row
    /// here needs the same change there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        PropertySet ps;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 381);
        Lab3D.PropertyContentHeight = 325;  //面板高度
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "电场";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = "";
        ps.strType = "string";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电场强度X";
        ps.strEnd = "N/C";
        ps.strType = "float";
        ps.strPlaceholder = "";
        // The editor shows the initial vector, not the current one, so opening the panel during a
        // run shows the starting field.
        ps.dProperty = labObj.dNewtonVector0[0].x;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -float.MaxValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电场强度Y";
        ps.strEnd = "N/C";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = labObj.dNewtonVector0[0].y;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -float.MaxValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电场强度Z";
        ps.strEnd = "N/C";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = labObj.dNewtonVector0[0].z;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -float.MaxValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "显示";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "颜色";
        ps.strEnd = "";
        ps.strType = "color";
        ps.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "属性面板显示(true或者false)";
        ps.strEnd = "";
        ps.strType = "bool";
        ps.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电场线密度";
        ps.strEnd = "条/厘米";
        ps.strType = "fslider";
        // The slider shows density as 1 / spacing; the default spacing 1.2 shows as about 0.83.
        // The slider range 0.1 to 2 maps back to spacings from 10 down to 0.5.
        ps.fProperty = 1f / labObj.floatDates[0];
        ps.dmin = 0.1D;
        ps.dmax = 2;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "冻结执行(true或者false)";
        ps.strEnd = "";
        ps.strType = "bool";
        ps.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "在BL中显示为CM作为计量单位(true或者false)";
        ps.strEnd = "";
        ps.strType = "bool";
        ps.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "位置";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "坐标X";
        ps.strEnd = "厘米";
        ps.strType = "float";
        ps.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back rounds the displayed value to that
        // rule's precision.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -float.MaxValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "坐标Y";
        ps.strEnd = "厘米";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -float.MaxValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "坐标Z";
        ps.strEnd = "厘米";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -float.MaxValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "角度";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "角度(度)-X";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "角度(度)-Y";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "角度(度)-Z";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "尺寸";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Length 长度(厘米)";
        ps.strEnd = "厘米";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Width 宽度(厘米)";
        ps.strEnd = "厘米";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "LeftDeg 左角度(度)";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // The angle rows use an open range (both ends excluded), while WriteBLToObj accepts
        // exactly 0 and 180.
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = 180;
        ps.isdmaxInclude = false;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "RightDeg 右角度(度)";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = 180;
        ps.isdmaxInclude = false;
        Lab3D.propertySets.Add(ps);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        double px, py, pz;
        int i;

        // Row 0 is the first title. Name is row 1, the vector rows 2 to 4, display rows 7 to 11,
        // position rows 14 to 16, angle rows 18 to 20 and size rows 22 to 25; every extra i++
        // skips a title or space row.
        i = 0;
        i++;
        // Renaming here does not rename the BL entries created in Start, and RefreshBL only
        // updates entries whose prefix matches the current showName.
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        px = Lab3D.propertySets[i++].dProperty;
        py = Lab3D.propertySets[i++].dProperty;
        pz = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonVector0[0] = new Vector3((float)px, (float)py, (float)pz);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        i++;
        i++;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        // Turns the slider's density back into spacing; for example, density 0.5 gives spacing 2.
        labObj.floatDates[0] = 1f / Lab3D.propertySets[i++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;

        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // Both the initial and the current values are set, so the per-frame reset while stopped
        // keeps the edited pose.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        i++;
        labObj.dLength0 = Lab3D.propertySets[i++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
        labObj.dLeftDeg0 = Lab3D.propertySets[i++].dProperty;
        labObj.dRightDeg0 = Lab3D.propertySets[i++].dProperty;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;

        this.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        this.gameObject.transform.eulerAngles = new Vector3((float)(labObj.rx0), (float)(labObj.ry0), (float)(labObj.rz0));

        // The negated snapshots send the ReFreshArrow call below past its early return and make
        // the next Update rebuild once more.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;

        Refresh();
        ReFreshArrow();
        // Tells whatever reads the shared flag that this region changed, just as Update does for
        // edits made elsewhere.
        NewtonCommon.isNeedRefreshDCX = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLayerToDefault()
    {
        // The bottom panel's layer stands for all five panels: the switch only runs when the
        // bottom panel is on TestPaper, and the highlight object is never moved.
        if (gmeTestBottom.layer != LayerMask.NameToLayer("TestPaper")) return;

        gmeTestBottom.layer = LayerMask.NameToLayer("Default");
        gmeTestLeft.layer = LayerMask.NameToLayer("Default");
        gmeTestRight.layer = LayerMask.NameToLayer("Default");
        gmeTestFront.layer = LayerMask.NameToLayer("Default");
        gmeTestBack.layer = LayerMask.NameToLayer("Default");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLayerToTestPaper()
    {
        // Only switches when the bottom panel is on Default, so a panel on any third layer leaves
        // all five unchanged.
        if (gmeTestBottom.layer != LayerMask.NameToLayer("Default")) return;

        gmeTestBottom.layer = LayerMask.NameToLayer("TestPaper");
        gmeTestLeft.layer = LayerMask.NameToLayer("TestPaper");
        gmeTestRight.layer = LayerMask.NameToLayer("TestPaper");
        gmeTestFront.layer = LayerMask.NameToLayer("TestPaper");
        gmeTestBack.layer = LayerMask.NameToLayer("TestPaper");
    }

    /// <summary>
    /// 判断世界坐标是否在三角形区域内
    /// </summary>
    /// <param name="worldPosition"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInTriangle_Vector3(Vector3 worldPosition)
    {
        // InverseTransformPoint removes position, rotation and scale, which gives the same
        // centroid-based local frame that Refresh used for the corner fields.
        Vector3 local = transform.InverseTransformPoint(worldPosition);
        // Depth is checked in lab units: |z|·dScale ≤ dWidth/2 is the same as |z| ≤ halfWidth from
        // Refresh. For example, with dWidth 8 and dScale 2, local z = 1.5 gives 3 ≤ 4, which is
        // inside.
        if (Mathf.Abs(local.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5f)
        {
            Vector2 p1 = new Vector2(local.x, local.y);
            Vector2 p2 = new Vector2(xLeft, yLeft);
            Vector2 p3 = new Vector2(xRight, yRight);
            Vector2 p4 = new Vector2(xTop, yTop);

            // The 2D test uses the corners from the last Refresh, so it is only accurate when
            // called after a Refresh with the current size and angles.
            return Math3D.IsInTriangle2D(p1, p2, p3, p4);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 判断世界坐标是否在三角形区域内
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInArea(float x, float y, float z)
    {
        // Takes world coordinates as three floats and gives the same answer as
        // IsInTriangle_Vector3.
        Vector3 worldPosition = new Vector3(x, y, z);
        return IsInTriangle_Vector3(worldPosition);
    }

    /// <summary>
    /// 当object被销毁的时候，各种相关的参数都要resert,以免影响下一次其他物体的创建.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        // Raises the shared refresh flag so that whatever reads it sees this region is gone. The
        // arrows, being children of this object, are destroyed along with it.
        NewtonCommon.isNeedRefreshDCX = true;
    }
}
