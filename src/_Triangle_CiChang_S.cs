/*
 * Maintains a triangular-prism test region that fills itself with arrows along one force vector,
 * and publishes its parameters to the BL variable list and to a property panel. Awake registers a
 * LabObjectNewton that holds most parameters twice, as a base value (suffix 0) and a current
 * value. Start copies base to current, reads the transform back into the base, builds the geometry
 * and registers fifteen BL entries. Each Update moves the selected object's transform into the
 * parameters, writes current values to the BL strings, and rebuilds geometry and arrows when
 * visibility, body scale or NewtonCommon.dScale change. Refresh must run before ReFreshArrow and
 * IsInTriangle_Vector3, because it sets the vertex fields and face colliders they use, while
 * SetPropertyPanel and ApplyPropertyPanel must agree on one fixed row order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The GameObject, LineRenderer and MeshFilter fields are dereferenced without null checks from
/// Start onward, so each must be assigned on the prefab.
/// </summary>
public class _Triangle_CiChang_S : MonoBehaviour
{
    /// <summary>
    /// Replaced in Awake by a new LabObjectNewton, so any value set in the inspector is discarded;
    /// positions and lengths in it are scene units multiplied by NewtonCommon.dScale.
    /// </summary>
    public LabObjectNewton labObj;

    Vector3 oldGmeBodyScale;
	/// <summary>
	/// Only its localScale is read, as a change trigger in Update and ReFreshArrow; the prism is
	/// sized from labObj, not from this scale.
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
    /// XY1 and XY_1 are the base edge on the -Z and +Z faces, XY2/XY_2 run from left vertex to top
    /// and XY3/XY_3 from right vertex to top, and YZ1..3 join the two faces at the left, right and
    /// top vertices.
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
	/// Five prism faces whose meshes Refresh rewrites; their MeshColliders are what the arrow rays
	/// hit once SetLayerToTestPaper puts them on the ray layer.
	/// </summary>
	public GameObject gmeTestBottom;
	public GameObject gmeTestLeft;
    public GameObject gmeTestRight;
    public GameObject gmeTestFront;
    public GameObject gmeTestBack;
    /// <summary>
    /// Outline mesh whose collider Refresh rebuilds as a convex trigger; the two layer-switch
    /// methods never change this object's layer.
    /// </summary>
    public GameObject gmeTriangleHighLight;
    public MeshFilter meshFilterTestBottom;
    public MeshFilter meshFilterTestLeft;
    public MeshFilter meshFilterTestRight;
    public MeshFilter meshFilterTestFront;
    public MeshFilter meshFilterTestBack;
    public MeshFilter meshFilterTriangleHighLight;
    public bool isNeedRefreshArrow;
    /// <summary>
    /// Each rebuild in ReFreshArrow destroys every arrow in this list and clears it before placing
    /// new ones, so the list holds only the current set.
    /// </summary>
    public List<GameObject> gmeArrows;//箭头的物体集合

    #region 定义全局临时变量
    /// <summary>
    /// Starts at 0, so the first Update refreshes unless NewtonCommon.dScale is 0.
    /// </summary>
    double oldNewtonScale;
    /// <summary>
    /// Body scale seen at the last Update refresh; storing its negation makes the next comparison
    /// fail and forces a rebuild, for any nonzero scale, since a zero vector negated equals itself.
    /// </summary>
    Vector3 VecOldScale;
    Vector3 vctOldPosition;
    Vector3 vctOldEulerAngles;
    double fOldLength = 0;
    double fOldWidth = 0;
    double fOldDegLeft = 0;
    double fOldDegRight = 0;
    Vector3 dOldNewtonVector = Vector3.zero;
    /// <summary>
    /// Visibility seen at the last Update refresh; a toggle triggers a rebuild so the arrows can be
    /// cleared or recreated.
    /// </summary>
    bool bOldVisible = false;
    /// <summary>
    /// Read only by the no-change test in ReFreshArrow; Start, Update and ApplyPropertyPanel negate
    /// it so that test fails and the arrows are rebuilt.
    /// </summary>
    Vector3 _VecOldScale;//记录上一次 gmeBody.transform.localScale 的值
    /// <summary>
    /// With colOld through _fOldDegRight, this forms the snapshot of arrow inputs taken at the last
    /// rebuild.
    /// </summary>
    Vector3 VecdNewtonVector;
    Color colOld = Color.white;
    float fOldFloatDates0 = 1f;//记录上一次的 箭头间距
    /// <summary>
    /// Mirror boolDates[0..2] from the last rebuild; they start true, matching the defaults Awake
    /// adds.
    /// </summary>
    bool bOldboolDates0 = true;
    bool bOldboolDates1 = true;
    bool bOldboolDates2 = true;
    double _fOldLength = 0;//记录上一次的 长度
    double _fOldWidth = 0;//记录上一次的 宽度 
    double _fOldDegLeft = 0;//记录上一次的 左偏
    double _fOldDegRight = 0;//记录上一次的 右偏

    /// <summary>
    /// Triangle vertices in local scene units with the centroid as origin, written by Refresh and
    /// read by IsInTriangle_Vector3; they stay 0 until Refresh runs, so inside tests need Refresh
    /// first.
    /// </summary>
    float xLeft;
    float yLeft;
    float xRight;
    float yRight;
    float xTop;
    float yTop;

    /// <summary>
    /// Suffix-to-case tables built on first use and shared by every instance; the read and write
    /// tables number the same suffixes in different orders, so each switch must stay paired with
    /// its own table.
    /// </summary>
    static Dictionary<string, int> dicBLRead;
    static Dictionary<string, int> dicBLWrite;
    #endregion

    #region 类内部方法
    /// <summary>
    /// Fills every default on the record and appends it to Lab3D.labObjs only as the last step;
    /// Start later builds BL names from the showName settled here.
    /// </summary>
    void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = this.gameObject;
        // Post-increment names the object with the current counter and then advances it, so
        // showName below starts from the same number: with ObjNameNO at 5, the name ends in 5, the
        // counter becomes 6, and showName starts as ObjNamePrex + 5.
        this.gameObject.name = Lab3D.showNamePrex + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        int iNameOffset = 0;
        labObj.showName = Lab3D.ObjNamePrex + (Lab3D.ObjNameNO - 1 + iNameOffset);
        // Increases iNameOffset until no other registered record has the same showName; setting b
        // to -1 restarts the scan at index 0 after each increase, so a clash with a record already
        // checked is still caught. If numbers 5 and 6 are both taken, the result is ObjNamePrex +
        // 7.
        for (int b = 0; b < Lab3D.labObjs.Count; b++)
        {
            if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
            {
                iNameOffset++;
                labObj.showName = Lab3D.ObjNamePrex + (Lab3D.ObjNameNO - 1 + iNameOffset);
                b = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "Prefab簡単単体";
        labObj.type = "簡単単体";
        // 902 lies in the 901-903 range that ReFreshArrow treats as a test area when it moves
        // other objects' faces off the ray layer.
        labObj.iNewtonType = 902;
        labObj.iSelectOrder = 2;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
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
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0.0f;
        labObj.InitNewtonObject(this.gameObject);
        // Because Refresh divides by NewtonCommon.dScale, the default prism is 8 by 4 scene units
        // whatever dScale is, and 45° base angles give it a height of 4.
        labObj.dLength0 = 8 * NewtonCommon.dScale;
        labObj.dWidth0 = 4 * NewtonCommon.dScale;
        labObj.dLeftDeg0 = 45 ;
        labObj.dRightDeg0 = 45 ;
        // One force vector is stored as base and current copies; index 0 is the only entry this
        // class reads.
        labObj.dNewtonVector0.Add(new Vector3(0, 0, 10));
        labObj.dNewtonVector.Add(new Vector3(0, 0, 10));
        // colorDates[0] colours edges and arrows, boolDates[0] switches arrows on, boolDates[1]
        // allows rows beyond the centre, boolDates[2] allows side columns, and floatDates[0] is
        // the arrow spacing, shown inverted as Density in the panel.
        labObj.colorDates.Add(new Color(0.2509804f, 1f, 0.5019608f, 1f));
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.floatDates.Add(1.2f);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "編集";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "再生";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "LabDialogRigidbodyCube";
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Builds the initial state in a fixed order, then registers the BL entries using the showName
    /// that Awake chose.
    /// </summary>
    void Start()
    {
        // Copies base values into the current ones and moves the transform, then reads the
        // transform straight back into the base values, so base angles become what eulerAngles
        // reports: an rx0 of -30 returns as 330.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();
        // Geometry has to exist before ReFreshArrow, whose rays hit the face colliders Refresh
        // creates.
        Refresh();
        ReFreshArrow();
        // Negated scales make the next visibility/scale check in Update fail on the first frame,
        // and make ReFreshArrow's no-change test fail on its next call.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        bOldVisible = labObj.isVisible;

        #region 初始化菜单项
        {
            //顶点2 x
            LabProgram.BL bs = new LabProgram.BL();
            // Each BL is named showName, a space and a suffix; RefreshBL and WriteBLToObj find
            // entries by that suffix, so the text here must match their dictionary keys exactly,
            // leading space included.
            bs.name = labObj.showName + " 頂点2のx";
            bs.strType = "";
            bs.strNote = "方向x";
            // The three 頂点2 entries carry the force vector's components, not a point.
            bs.strInitValue = labObj.dNewtonVector[0].x.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //顶点2 y 
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 頂点2のy";
            bs.strType = "";
            bs.strNote = "方向y";
            bs.strInitValue = labObj.dNewtonVector[0].y.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //顶点2 z 
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 頂点2のz";
            bs.strType = "";
            bs.strNote = "方向z";
            bs.strInitValue = labObj.dNewtonVector[0].z.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //顶点1 x
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 頂点1のx";
            bs.strType = "";
            bs.strNote = "x座標値";
            // The 頂点1 entries hold the current position in dScale units, which Start has just made
            // equal to the base position.
            bs.strInitValue = labObj.x.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //顶点1 y
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 頂点1のy";
            bs.strType = "";
            bs.strNote = "y座標値";
            bs.strInitValue = labObj.y.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //顶点1 z
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 頂点1のz";
            bs.strType = "";
            bs.strNote = "z座標値";
            bs.strInitValue = labObj.z.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //x 旋转角
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 回転角x";
            bs.strType = "";
            bs.strNote = "x軸回転角度";
            bs.strInitValue = labObj.rx.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //y 旋转角
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 回転角y";
            bs.strType = "";
            bs.strNote = "y軸回転角度";
            bs.strInitValue = labObj.ry.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //z 旋转角
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 回転角z";
            bs.strType = "";
            bs.strNote = "z軸回転角度";
            bs.strInitValue = labObj.rz.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //长度
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 箱の長さ";
            bs.strType = "";
            bs.strNote = "箱の長さ";
            // This entry carries dLength, the triangle's base edge, even though it is labelled as
            // a box length.
            bs.strInitValue = labObj.dLength.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //宽度
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 幅";
            bs.strType = "";
            bs.strNote = "幅";
            bs.strInitValue = labObj.dWidth.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //左偏
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 左方偏";
            bs.strType = "";
            bs.strNote = "左傾ぎ 0~180";
            bs.strInitValue = labObj.dLeftDeg.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //右偏
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 右方偏";
            bs.strType = "";
            bs.strNote = "右傾ぎ 0~180";
            bs.strInitValue = labObj.dRightDeg.ToString();
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //是否有效
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 有効";
            bs.strType = "";
            bs.strNote = "0:無効 1:有効";
            // Booleans start as 是 or 否 here, while WriteBLToObj reads a number for them and treats
            // 0.5 or more as true.
            if (labObj.isEnable)
            {
                bs.strInitValue = "是";
            }
            else
            {
                bs.strInitValue = "否";
            }
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);

            //是否显示
            bs = new LabProgram.BL();
            bs.name = labObj.showName + " 可視";
            bs.strType = "";
            bs.strNote = "0:否 1:是";
            if (labObj.isVisible)
            {
                bs.strInitValue = "是";
            }
            else
            {
                bs.strInitValue = "否";
            }
            bs.strValue = bs.strInitValue;
            LabProgram.BLs.Add(bs);
        }
        #endregion

        // Same toggle as in Update, applied here so the edges match visibility before the first
        // frame is drawn.
        if (labObj.isVisible)
        {
            lineRenderEdgeXY1.enabled = true;
            lineRenderEdgeXY2.enabled = true;
            lineRenderEdgeXY3.enabled = true;
            lineRenderEdgeXY_1.enabled = true;
            lineRenderEdgeXY_2.enabled = true;
            lineRenderEdgeXY_3.enabled = true;
            lineRenderEdgeYZ1.enabled = true;
            lineRenderEdgeYZ2.enabled = true;
            lineRenderEdgeYZ3.enabled = true;
        }
        else
        {
            lineRenderEdgeXY1.enabled = false;
            lineRenderEdgeXY2.enabled = false;
            lineRenderEdgeXY3.enabled = false;
            lineRenderEdgeXY_1.enabled = false;
            lineRenderEdgeXY_2.enabled = false;
            lineRenderEdgeXY_3.enabled = false;
            lineRenderEdgeYZ1.enabled = false;
            lineRenderEdgeYZ2.enabled = false;
            lineRenderEdgeYZ3.enabled = false;
        }
    }

    /// <summary>
    /// Each frame: sync the transform into parameters, reset from base while stopped, publish BL
    /// strings, toggle the edges, then rebuild on a visibility or scale change.
    /// </summary>
    void Update()
    {
        if (Lab3D.lastSelectedGmeObjName == this.gameObject.name)//被选中时，把物体的位置和角度同步到数学参数
        {
            // In state 0 dragging the selected object edits the base values; in states 1 and 2 it
            // edits only the current ones, which are replaced from the base once the state returns
            // to 0.
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // While stopped, current values are reset from the base every frame and the transform is
        // moved to them, so an unselected object's transform is pulled back to its base pose; for
        // the selected one the base was just read from the transform, so nothing jumps.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }
        // Runs every frame, so the BL strings always show the latest current values.
        RefreshBL();

        if (labObj.isVisible)
        {
            lineRenderEdgeXY1.enabled = true;
            lineRenderEdgeXY2.enabled = true;
            lineRenderEdgeXY3.enabled = true;
            lineRenderEdgeXY_1.enabled = true;
            lineRenderEdgeXY_2.enabled = true;
            lineRenderEdgeXY_3.enabled = true;
            lineRenderEdgeYZ1.enabled = true;
            lineRenderEdgeYZ2.enabled = true;
            lineRenderEdgeYZ3.enabled = true;
        }
        else
        {
            lineRenderEdgeXY1.enabled = false;
            lineRenderEdgeXY2.enabled = false;
            lineRenderEdgeXY3.enabled = false;
            lineRenderEdgeXY_1.enabled = false;
            lineRenderEdgeXY_2.enabled = false;
            lineRenderEdgeXY_3.enabled = false;
            lineRenderEdgeYZ1.enabled = false;
            lineRenderEdgeYZ2.enabled = false;
            lineRenderEdgeYZ3.enabled = false;
        }

        // Only these three changes trigger a rebuild here; shape, force and display edits are
        // rebuilt by the write paths that make them.
        if (bOldVisible != labObj.isVisible || VecOldScale != gmeBody.transform.localScale || oldNewtonScale != NewtonCommon.dScale)
        {
            // Scales are negated before Refresh so ReFreshArrow cannot take its no-change exit,
            // then stored for real afterwards together with dScale, so this block runs once per
            // change.
            VecOldScale = -gmeBody.transform.localScale;
            _VecOldScale = -gmeBody.transform.localScale;
            Refresh();
            ReFreshArrow();
            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
            _VecOldScale = gmeBody.transform.localScale;
            oldNewtonScale = NewtonCommon.dScale;
        }
    }

    /// <summary>
    /// Rebuilds everything that depends on shape from the current labObj values: the transform, the
    /// vertex fields, nine edges, five face meshes with colliders, and the highlight mesh; lab
    /// values are divided by NewtonCommon.dScale to get scene units.
    /// </summary>
    void Refresh()
    {
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));

        // The base lies on local X from -L/2 to +L/2 at y = 0, with interior angle dLeftDeg at the
        // left end and dRightDeg at the right end.
        float fLength = (float)(labObj.dLength / NewtonCommon.dScale);
        float fBottomLeft = -fLength / 2f;
        float fBottomRight = fLength / 2f;
        float fRadLeft = (float)labObj.dLeftDeg * Mathf.Deg2Rad;
        float fRadRight = (float)labObj.dRightDeg * Mathf.Deg2Rad;
        // Intersects the two sloping sides: with cL and cR the cotangents of the left and right
        // angles, the apex is at x = (left·cR + right·cL)/(cL + cR). For L = 8 and 45°/45°, cL =
        // cR = 1, so x = (-4 + 4)/2 = 0.
        float fTopX = (fBottomLeft * Mathf.Cos(fRadRight) / Mathf.Sin(fRadRight) + fBottomRight * Mathf.Cos(fRadLeft) / Mathf.Sin(fRadLeft)) / (Mathf.Cos(fRadLeft) / Mathf.Sin(fRadLeft) + Mathf.Cos(fRadRight) / Mathf.Sin(fRadRight));
        // Height is the base length over cL + cR, 8/(1 + 1) = 4 for the default; if the angles add
        // to more than 180° that sum is negative and the apex falls below the base, and at 0° the
        // sine is 0 so the cotangent is not finite.
        float fHeight = (fBottomRight - fBottomLeft) / (Mathf.Cos(fRadLeft) / Mathf.Sin(fRadLeft) + Mathf.Cos(fRadRight) / Mathf.Sin(fRadRight));//高度
        // Stored as an absolute value in dScale units; PreparObjDatasForRun copies dHeight0 over
        // it, and the next Refresh derives it again.
        labObj.dHeight = Mathf.Abs(fHeight) * NewtonCommon.dScale;
        // The centroid is the mean of the three vertices; its y is height/3 because the base sits
        // at y = 0, giving (0, 4/3) for the default.
        float fCentroidX = (fBottomLeft + fBottomRight + fTopX) / 3f;//重心
        float fCentroidY = fHeight / 3f;

        //以重心为原点的三个顶点
        xLeft = fBottomLeft - fCentroidX;
        yLeft = -fCentroidY;
        xRight = fBottomRight - fCentroidX;
        yRight = -fCentroidY;
        xTop = fTopX - fCentroidX;
        yTop = fHeight - fCentroidY;

        // Width is the prism depth along local Z; the faces sit at z = ±width/2, so the default of
        // 4 gives ±2.
        float fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);

        //三角柱的边框
        lineRenderEdgeXY1.SetPosition(0, new Vector3(xLeft, yLeft, -0.5f * fWidth));
        lineRenderEdgeXY1.SetPosition(1, new Vector3(xRight, yRight, -0.5f * fWidth));
        lineRenderEdgeXY_1.SetPosition(0, new Vector3(xLeft, yLeft, 0.5f * fWidth));
        lineRenderEdgeXY_1.SetPosition(1, new Vector3(xRight, yRight, 0.5f * fWidth));
        lineRenderEdgeXY2.SetPosition(0, new Vector3(xLeft, yLeft, -0.5f * fWidth));
        lineRenderEdgeXY2.SetPosition(1, new Vector3(xTop, yTop, -0.5f * fWidth));
        lineRenderEdgeXY_2.SetPosition(0, new Vector3(xLeft, yLeft, 0.5f * fWidth));
        lineRenderEdgeXY_2.SetPosition(1, new Vector3(xTop, yTop, 0.5f * fWidth));
        lineRenderEdgeXY3.SetPosition(0, new Vector3(xRight, yRight, -0.5f * fWidth));
        lineRenderEdgeXY3.SetPosition(1, new Vector3(xTop, yTop, -0.5f * fWidth));
        lineRenderEdgeXY_3.SetPosition(0, new Vector3(xRight, yRight, 0.5f * fWidth));
        lineRenderEdgeXY_3.SetPosition(1, new Vector3(xTop, yTop, 0.5f * fWidth));
        lineRenderEdgeYZ1.SetPosition(0, new Vector3(xLeft, yLeft, -0.5f * fWidth));
        lineRenderEdgeYZ1.SetPosition(1, new Vector3(xLeft, yLeft, 0.5f * fWidth));
        lineRenderEdgeYZ2.SetPosition(0, new Vector3(xRight, yRight, -0.5f * fWidth));
        lineRenderEdgeYZ2.SetPosition(1, new Vector3(xRight, yRight, 0.5f * fWidth));
        lineRenderEdgeYZ3.SetPosition(0, new Vector3(xTop, yTop, -0.5f * fWidth));
        lineRenderEdgeYZ3.SetPosition(1, new Vector3(xTop, yTop, 0.5f * fWidth));

        //底面
        Vector3[] vs = meshFilterTestBottom.mesh.vertices;
        vs[0] = new Vector3(xLeft, yLeft, -0.5f * fWidth);
        vs[1] = new Vector3(xRight, yRight, 0.5f * fWidth);
        vs[2] = new Vector3(xRight, yRight, -0.5f * fWidth);
        vs[3] = new Vector3(xLeft, yLeft, 0.5f * fWidth);
        meshFilterTestBottom.mesh.vertices = vs;
        meshFilterTestBottom.mesh.RecalculateBounds();
        meshFilterTestBottom.mesh.RecalculateNormals();
        Mesh meshTestBottom = meshFilterTestBottom.mesh;
        // DestroyImmediate removes the old collider at once, so exactly one MeshCollider exists
        // after AddComponent; Destroy would wait until the end of the frame and leave two for a
        // while.
        if (gmeTestBottom.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestBottom.GetComponent<MeshCollider>());
        }
        // The new collider is created after the vertices change, so it follows the edited face;
        // non-convex keeps it to the flat face instead of a hull.
        gmeTestBottom.AddComponent<MeshCollider>().convex = false;

        //左侧面
        vs = meshFilterTestLeft.mesh.vertices;
        vs[0] = new Vector3(xLeft, yLeft, -0.5f * fWidth);
        vs[1] = new Vector3(xTop, yTop, 0.5f * fWidth);
        vs[2] = new Vector3(xLeft, yLeft, 0.5f * fWidth);
        vs[3] = new Vector3(xTop, yTop, -0.5f * fWidth);
        meshFilterTestLeft.mesh.vertices = vs;
        meshFilterTestLeft.mesh.RecalculateBounds();
        meshFilterTestLeft.mesh.RecalculateNormals();
        Mesh meshTestLeft = meshFilterTestLeft.mesh;
        if (gmeTestLeft.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestLeft.GetComponent<MeshCollider>());
        }
        gmeTestLeft.AddComponent<MeshCollider>().convex = false;

        //右侧面
        vs = meshFilterTestRight.mesh.vertices;
        vs[0] = new Vector3(xRight, yRight, 0.5f * fWidth);
        vs[1] = new Vector3(xTop, yTop, -0.5f * fWidth);
        vs[2] = new Vector3(xRight, yRight, -0.5f * fWidth);
        vs[3] = new Vector3(xTop, yTop, 0.5f * fWidth);
        meshFilterTestRight.mesh.vertices = vs;
        meshFilterTestRight.mesh.RecalculateBounds();
        meshFilterTestRight.mesh.RecalculateNormals();
        Mesh meshTestRight = meshFilterTestRight.mesh;
        if (gmeTestRight.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestRight.GetComponent<MeshCollider>());
        }
        gmeTestRight.AddComponent<MeshCollider>().convex = false;

        //前面
        vs = meshFilterTestFront.mesh.vertices;
        vs[0] = new Vector3(xLeft, yLeft, 0.5f * fWidth);
        vs[1] = new Vector3(xTop, yTop, 0.5f * fWidth);
        vs[2] = new Vector3(xRight, yRight, 0.5f * fWidth);
        // The front face is a triangle held in a four-vertex mesh, so the fourth slot repeats the
        // right vertex; the back face does the same on the -Z side.
        vs[3] = new Vector3(xRight, yRight, 0.5f * fWidth);
        meshFilterTestFront.mesh.vertices = vs;
        meshFilterTestFront.mesh.RecalculateBounds();
        meshFilterTestFront.mesh.RecalculateNormals();
        Mesh meshTestFront = meshFilterTestFront.mesh;
        if (gmeTestFront.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestFront.GetComponent<MeshCollider>());
        }
        gmeTestFront.AddComponent<MeshCollider>().convex = false;

        //后面
        vs = meshFilterTestBack.mesh.vertices;
        vs[0] = new Vector3(xLeft, yLeft, -0.5f * fWidth);
        vs[1] = new Vector3(xTop, yTop, -0.5f * fWidth);
        vs[2] = new Vector3(xRight, yRight, -0.5f * fWidth);
        vs[3] = new Vector3(xRight, yRight, -0.5f * fWidth);
        meshFilterTestBack.mesh.vertices = vs;
        meshFilterTestBack.mesh.RecalculateBounds();
        meshFilterTestBack.mesh.RecalculateNormals();
        Mesh meshTestBack = meshFilterTestBack.mesh;
        if (gmeTestBack.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTestBack.GetComponent<MeshCollider>());
        }
        gmeTestBack.AddComponent<MeshCollider>().convex = false;

        //三角形高亮框
        Vector3[] vs3 = meshFilterTriangleHighLight.mesh.vertices;
        // Slots 0-5 are the six prism corners at ±0.501·width, just outside the ±0.5 faces; slots
        // 6-17 repeat those corners for further triangles, so the mesh must already hold at least
        // 18 vertices.
        vs3[0] = new Vector3(xRight, yRight, 0.501f * fWidth);
        vs3[1] = new Vector3(xTop, yTop, 0.501f * fWidth);
        vs3[2] = new Vector3(xLeft, yLeft, 0.501f * fWidth);
        vs3[3] = new Vector3(xTop, yTop, -0.501f * fWidth);
        vs3[4] = new Vector3(xRight, yRight, -0.501f * fWidth);
        vs3[5] = new Vector3(xLeft, yLeft, -0.501f * fWidth);
        vs3[6] = vs3[5];
        vs3[7] = vs3[0];
        vs3[8] = vs3[2];
        vs3[9] = vs3[4];
        vs3[10] = vs3[3];
        vs3[11] = vs3[2];
        vs3[12] = vs3[1];
        vs3[13] = vs3[5];
        vs3[14] = vs3[4];
        vs3[15] = vs3[1];
        vs3[16] = vs3[0];
        vs3[17] = vs3[3];
        meshFilterTriangleHighLight.mesh.vertices = vs3;
        meshFilterTriangleHighLight.mesh.RecalculateBounds();
        meshFilterTriangleHighLight.mesh.RecalculateNormals();
        Mesh meshHighLight = meshFilterTriangleHighLight.mesh;
        if (gmeTriangleHighLight.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTriangleHighLight.GetComponent<MeshCollider>());
        }
        // Unity supports trigger MeshColliders only when convex, so convex is set before
        // isTrigger.
        gmeTriangleHighLight.AddComponent<MeshCollider>().convex = true;
        gmeTriangleHighLight.GetComponent<MeshCollider>().isTrigger = true;
    }

    /// <summary>
    /// Casts rays through the prism along the force and places one arrow on each chord from the
    /// first face hit backward to the first face hit forward. It starts with the chord through the
    /// centroid, walks rows at right angles to the force and, within each row, side columns, ending
    /// each walk when a probe leaves the prism according to IsInTriangle_Vector3.
    /// </summary>
    void ReFreshArrow()//参数变化时 重新生成三角区域内的箭头
    {
        // Edge colours are set on every call, including calls that then return at the no-change
        // test.
        lineRenderEdgeXY1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_3.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ3.material.color = labObj.colorDates[0];

        // When all eleven inputs match the last rebuild, the current arrows are kept; visibility
        // is not among them, which is why Update negates _VecOldScale on a visibility change.
        if (colOld == labObj.colorDates[0]
            && _VecOldScale == gmeBody.transform.localScale
            && VecdNewtonVector == labObj.dNewtonVector[0]
            && fOldFloatDates0 == labObj.floatDates[0]
            && bOldboolDates0 == labObj.boolDates[0]
            && bOldboolDates1 == labObj.boolDates[1]
            && bOldboolDates2 == labObj.boolDates[2]
            && _fOldLength == labObj.dLength
            && _fOldWidth == labObj.dWidth
            && _fOldDegLeft == labObj.dLeftDeg
            && _fOldDegRight == labObj.dRightDeg)
        {
            return;//没有变化 不需要刷新
        }

        //本物体的测试面放到射线层，其它测试区域的测试面恢复默认层
        SetLayerToTestPaper();
        foreach (LabObjectNewton labObjOther in NewtonCommon.labObjNewtons)
        {
            bool isTestArea = (labObjOther.iNewtonType >= 801 && labObjOther.iNewtonType <= 803) || (labObjOther.iNewtonType >= 901 && labObjOther.iNewtonType <= 903);
            if (isTestArea && labObjOther != labObj)
            {
                // SendMessage invokes a method named SetLayerToDefault on that object's
                // components; with no receiver, Unity logs an error by default.
                labObjOther.gmeObj.SendMessage("SetLayerToDefault");
            }
        }

        // The snapshot is saved before the early returns below, so a call that finds arrows off or
        // a ray missing will not try again until one of these inputs changes.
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

        //从中心沿力的方向 正反两次射线
        Vector3 vctNone = new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f);
        // The origin is the centroid in world space; TransformVector applies rotation and scale to
        // the force, and only its direction matters to Raycast.
        Vector3 vctOrigin = transform.TransformPoint(0, 0, 0);
        Vector3 vctDirection = transform.TransformVector(labObj.dNewtonVector[0]);
        Vector3 vctFrom = vctNone;
        Vector3 vctTo = vctNone;
        Vector3 vctMid = Vector3.zero;
        int layerMask = 0;
        layerMask = 1 << LayerMask.NameToLayer("mask測試平面");
        RaycastHit rhit;
        // The first face hit along +force becomes vctTo and the first hit along -force becomes
        // vctFrom, within 10000 units and only on the ray layer; for the default force (0,0,10)
        // the chord spans the full 4-unit width.
        if (Physics.Raycast(vctOrigin, vctDirection, out rhit, 10000, layerMask))
        {
            vctTo = rhit.point;
        }
        if (Physics.Raycast(vctOrigin, -vctDirection, out rhit, 10000, layerMask))
        {
            vctFrom = rhit.point;
        }

        // Old arrows go before any exit below, so turning arrows off, hiding the object or zeroing
        // the force leaves none.
        foreach (GameObject gmeArrow in gmeArrows)
        {
            DestroyImmediate(gmeArrow);
        }
        gmeArrows.Clear();

        // No arrows are placed when they are switched off, the object is hidden, either ray
        // missed, or the force is zero.
        if (!labObj.boolDates[0])
        {
            return;
        }
        if (!labObj.isVisible)
        {
            return;
        }
        if (vctFrom == vctNone)
        {
            return;
        }
        if (vctTo == vctNone)
        {
            return;
        }
        if (labObj.dNewtonVector[0].magnitude == 0)
        {
            return;
        }

        //中心的箭头
        GameObject gmeArrowCenter = Instantiate(Resources.Load("_NewtonVector"), vctFrom, Quaternion.identity) as GameObject;
        gmeArrowCenter.transform.SetParent(gameObject.transform);
        gmeArrowCenter.transform.LookAt(vctTo);
        gmeArrowCenter.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vctFrom, vctTo));
        gmeArrowCenter.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
        gmeArrows.Add(gmeArrowCenter);
        // The centre chord's midpoint is where the row walk starts in each direction.
        vctMid = (vctFrom + vctTo) / 2f;
        Vector3 vctStepCenter = vctMid;

        //力的方向接近y轴时 改为绕x轴转向
        int iStepAxis = 1;
        // Rows step at right angles to the force; the step comes from turning the force about Y
        // unless it lies within 45° of ±Y (angle under 45 or over 135), where turning about Y
        // would barely move it. The default (0,0,10) is 90° from Y, so Y is used.
        float angle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 1, 0));
        if (angle < 45 || angle > 135)
        {
            iStepAxis = 2;
        }
        //力的方向接近z轴时 改为与x轴叉乘
        int iSideAxis = 1;
        // Columns use the cross product with local Z, or with local X when the force lies within
        // 45° of ±Z. The default force is 0° from Z, so X is used: (0,0,1)×(1,0,0) = (0,1,0), and
        // columns run along local Y.
        angle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 0, 1));
        if (angle < 45 || angle > 135)
        {
            iSideAxis = 2;
        }

        // Spacing defaults to 1.2; a spacing of 0 would never carry a probe out of the prism, so
        // the method stops here instead.
        float fStep = labObj.floatDates[0];
        float fStepSum = 0f;
        if (fStep == 0f) return;
        // Walks one way until a probe leaves the prism, reverses fStep and walks back from vctMid,
        // and returns when the reversed walk leaves. fStepSum is 0 only on the first pass: that
        // pass places no row arrow but runs the columns through the centre chord, and since
        // vctStepCenter is unchanged the next pass tests the same probe and places its arrow.
        while (true)
        {
            Vector3 vctProbe;
            if (iStepAxis == 1)
            {
                // The probe is one spacing from the current row centre in world space;
                // TransformDirection rotates without scaling, so spacing is in world units while
                // the inside test works in local units.
                vctProbe = vctStepCenter + fStep * transform.TransformDirection(Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0, 1, 0), 90f));
            }
            else
            {
                vctProbe = vctStepCenter + fStep * transform.TransformDirection(Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1, 0, 0), 90f));
            }

            if (IsInTriangle_Vector3(vctProbe))
            {
                // Each new row arrow recentres vctStepCenter on the midpoint of its own chord, so
                // the next probe starts from the middle of the prism along the force.
                if (fStepSum != 0 && labObj.boolDates[1])
                {
                    if (Physics.Raycast(vctProbe, vctDirection, out rhit, 10000, layerMask))
                    {
                        vctTo = rhit.point;
                    }
                    if (Physics.Raycast(vctProbe, -vctDirection, out rhit, 10000, layerMask))
                    {
                        vctFrom = rhit.point;
                    }
                    GameObject gmeArrowStep = Instantiate(Resources.Load("_NewtonVector"), vctFrom, Quaternion.identity) as GameObject;
                    gmeArrowStep.transform.SetParent(gameObject.transform);
                    gmeArrowStep.transform.LookAt(vctTo);
                    gmeArrowStep.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vctFrom, vctTo));
                    gmeArrowStep.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(gmeArrowStep);
                    vctStepCenter = (vctFrom + vctTo) / 2f;
                }

                // Columns walk both ways from the row centre with the same spacing; they have no
                // first-pass skip, so every probe found inside gets an arrow.
                if (labObj.boolDates[2])
                {
                    float fSideStep = labObj.floatDates[0];
                    Vector3 vctSideCenter = vctStepCenter;
                    while (true)
                    {
                        Vector3 vctSideProbe;
                        if (iSideAxis == 1)
                        {
                            vctSideProbe = vctSideCenter + fSideStep * transform.TransformDirection(Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0, 0, 1)));
                        }
                        else
                        {
                            vctSideProbe = vctSideCenter + fSideStep * transform.TransformDirection(Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1, 0, 0)));
                        }

                        if (IsInTriangle_Vector3(vctSideProbe))
                        {
                            if (Physics.Raycast(vctSideProbe, vctDirection, out rhit, 10000, layerMask))
                            {
                                vctTo = rhit.point;
                            }
                            if (Physics.Raycast(vctSideProbe, -vctDirection, out rhit, 10000, layerMask))
                            {
                                vctFrom = rhit.point;
                            }
                            GameObject gmeArrowSide = Instantiate(Resources.Load("_NewtonVector"), vctFrom, Quaternion.identity) as GameObject;
                            gmeArrowSide.transform.SetParent(gameObject.transform);
                            gmeArrowSide.transform.LookAt(vctTo);
                            gmeArrowSide.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vctFrom, vctTo));
                            gmeArrowSide.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(gmeArrowSide);
                            vctSideCenter = (vctFrom + vctTo) / 2f;
                        }
                        else if (fSideStep > 0)
                        {
                            //一侧走完 换另一侧
                            fSideStep = -labObj.floatDates[0];
                            vctSideCenter = vctStepCenter;
                        }
                        else if (fSideStep < 0)
                        {
                            break;
                        }
                    }
                }
            }
            else if (fStep > 0)
            {
                //一个方向走完 换反方向
                fStep = -labObj.floatDates[0];
                vctStepCenter = vctMid;
                fStepSum = 0f;
            }
            else if (fStep < 0)
            {
                // A miss while walking backward means both directions are done.
                return;
            }

            // With rows off the method returns after the first pass, leaving only the centre arrow
            // and, if the first probe fell inside, the columns through the centre.
            if (!labObj.boolDates[1])
            {
                return;
            }
            fStepSum += fStep;
        }
    }

    /// <summary>
    /// 刷新BL ： 把本物体的当前参数写回对应的BL变量
    /// </summary>
    void RefreshBL()
    {
        // Scans the whole shared BL list on each call, updating only entries that belong to this
        // object.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // An entry belongs here only if its name contains a space and the text before the
            // first space equals showName, so a showName that itself contains a space never
            // matches.
            if (!LabProgram.BLs[i].name.Contains(" "))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(" ")) != labObj.showName)
                continue;

            int iSplit = LabProgram.BLs[i].name.IndexOf(" ");
            // strtest keeps the leading space, such as " 幅", to match the dictionary keys; taking
            // Length minus the space index from that index yields the rest of the name.
            string strtest = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(" "), LabProgram.BLs[i].name.Length - iSplit);
            // Every matching entry is stamped with the current Newton time, even one whose suffix
            // is not in the table.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (dicBLRead == null)
            {
                Dictionary<string, int> hashBLData = new Dictionary<string, int>(15);
                hashBLData.Add(" 頂点2のx", 0);
                hashBLData.Add(" 頂点2のy", 1);
                hashBLData.Add(" 頂点2のz", 2);
                hashBLData.Add(" 頂点1のx", 3);
                hashBLData.Add(" 頂点1のy", 4);
                hashBLData.Add(" 頂点1のz", 5);
                hashBLData.Add(" 回転角x", 6);
                hashBLData.Add(" 回転角y", 7);
                hashBLData.Add(" 回転角z", 8);
                hashBLData.Add(" 箱の長さ", 9);
                hashBLData.Add(" 幅", 10);
                hashBLData.Add(" 左方偏", 11);
                hashBLData.Add(" 右方偏", 12);
                hashBLData.Add(" 有効", 13);
                hashBLData.Add(" 可視", 14);
                dicBLRead = hashBLData;
            }

            int key;
            // Suffixes not in the table are skipped, so other entries sharing this prefix are left
            // unchanged.
            if (!dicBLRead.TryGetValue(strtest, out key))
                continue;

            switch (key)
            {
                case 0:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case 1:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case 2:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case 3:
                    LabProgram.BLs[i].strValue = (labObj.x).ToString();
                    break;
                case 4:
                    LabProgram.BLs[i].strValue = (labObj.y).ToString();
                    break;
                case 5:
                    LabProgram.BLs[i].strValue = (labObj.z).ToString();
                    break;
                case 6:
                    LabProgram.BLs[i].strValue = (labObj.rx).ToString();
                    break;
                case 7:
                    LabProgram.BLs[i].strValue = (labObj.ry).ToString();
                    break;
                case 8:
                    LabProgram.BLs[i].strValue = (labObj.rz).ToString();
                    break;
                case 9:
                    LabProgram.BLs[i].strValue = (labObj.dLength).ToString();
                    break;
                case 10:
                    LabProgram.BLs[i].strValue = (labObj.dWidth).ToString();
                    break;
                case 11:
                    LabProgram.BLs[i].strValue = (labObj.dLeftDeg).ToString();
                    break;
                case 12:
                    LabProgram.BLs[i].strValue = (labObj.dRightDeg).ToString();
                    break;
                case 13:
                    // Booleans are written as 是 or 否, the same strings Start used for the initial
                    // values.
                    LabProgram.BLs[i].strValue = labObj.isEnable ? "是" : "否";
                    break;
                case 14:
                    LabProgram.BLs[i].strValue = labObj.isVisible ? "是" : "否";
                    break;
            }
        }
    }

    /// <summary>
    /// Applies LabProgram.strValue_tmp to the parameter named by strSubBL, a BL suffix without its
    /// leading space. While stopped the base value changes too, so the edit survives the per-frame
    /// reset in Update; while running or paused only the current value changes and is replaced from
    /// the base once the state returns to 0.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // Restores the leading space that BL names carry, so "幅" becomes " 幅" and matches the key.
        strSubBL = " " + strSubBL;

        if (dicBLWrite == null)
        {
            Dictionary<string, int> hashBLData = new Dictionary<string, int>(15);
            hashBLData.Add(" 有効", 0);
            hashBLData.Add(" 可視", 1);
            hashBLData.Add(" 頂点2のx", 2);
            hashBLData.Add(" 頂点2のy", 3);
            hashBLData.Add(" 頂点2のz", 4);
            hashBLData.Add(" 頂点1のx", 5);
            hashBLData.Add(" 頂点1のy", 6);
            hashBLData.Add(" 頂点1のz", 7);
            hashBLData.Add(" 回転角x", 8);
            hashBLData.Add(" 回転角y", 9);
            hashBLData.Add(" 回転角z", 10);
            hashBLData.Add(" 箱の長さ", 11);
            hashBLData.Add(" 幅", 12);
            hashBLData.Add(" 左方偏", 13);
            hashBLData.Add(" 右方偏", 14);
            dicBLWrite = hashBLData;
        }

        int key;
        // Unknown suffixes are ignored.
        if (!dicBLWrite.TryGetValue(strSubBL, out key))
            return;

        switch (key)
        {
            case 0:
                // float.Parse throws FormatException on text that is not a number and reads it
                // with the current culture; 0.5 or more means true, so "0.7" enables and "0.4"
                // disables.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isEnable = true;
                else
                    labObj.isEnable = false;
                break;
            case 1:
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isVisible = true;
                else
                    labObj.isVisible = false;
                break;
            case 2:
                labObj.dNewtonVector[0] = new Vector3(
                    float.Parse(LabProgram.strValue_tmp),
                    labObj.dNewtonVector[0].y,
                    labObj.dNewtonVector[0].z);
                // The base force follows only while stopped; ReFreshArrow sees the new vector
                // through its snapshot and rebuilds.
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case 3:
                labObj.dNewtonVector[0] = new Vector3(
                    labObj.dNewtonVector[0].x,
                    float.Parse(LabProgram.strValue_tmp),
                    labObj.dNewtonVector[0].z
                    );
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case 4:
                labObj.dNewtonVector[0] = new Vector3(
                    labObj.dNewtonVector[0].x,
                    labObj.dNewtonVector[0].y,
                    float.Parse(LabProgram.strValue_tmp)
                    );
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case 5:
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                // While stopped, PreparObjDatasForRun copies every base value to current and moves
                // the transform, which is how the new position shows; meshes are not rebuilt
                // because position does not change the shape.
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                else
                {
                    // Refresh also places the transform from the current values, besides
                    // rebuilding the meshes.
                    Refresh();
                }
                break;
            case 6:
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
            case 7:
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
            case 8:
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
            case 9:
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
            case 10:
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
            case 11:
                labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                // Negative lengths become 0; a length of 0 puts all three vertices at the origin.
                if (labObj.dLength < 0)
                {
                    labObj.dLength = 0;
                }
                // A stopped-state length change also rebuilds the geometry here, because Update
                // notices only visibility, scale or dScale changes.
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
            case 12:
                labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dWidth < 0)
                {
                    labObj.dWidth = 0;//保证不为负数
                }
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
            case 13:
                labObj.dLeftDeg = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dLeftDeg < 0)
                {
                    labObj.dLeftDeg = 0;
                }
                // Angles are clamped to 0-180 inclusive, whereas the property panel excludes both
                // ends.
                if (labObj.dLeftDeg > 180)
                {
                    labObj.dLeftDeg = 180;
                }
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
            case 14:
                labObj.dRightDeg = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dRightDeg < 0)
                {
                    labObj.dRightDeg = 0;
                }
                if (labObj.dRightDeg > 180)
                {
                    labObj.dRightDeg = 180;
                }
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

    //准备运行 变量赋初始值
    public void PreparObjDatasForRun()
    {
        // Copies each base (…0) value into its current counterpart and places the transform; it
        // rebuilds neither meshes nor arrows, so callers that change shape call Refresh afterward.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        // Stored positions are in dScale units and divided back to scene units: with dScale 10, x
        // = 20 places the object at 2.
        gameObject.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));//坐标位置
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    //停止时，将物体位置，转换为牛顿工厂坐标参数 
    public void DealObjDatasInUpdate_Stop()
    {
        // Scene position is multiplied by NewtonCommon.dScale, so x = 2 with dScale 10 stores x0 =
        // 20; angles come from eulerAngles, which Unity reports in 0-360.
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    //运行状态下的转换
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Same conversion into the current values, so the base values stay as set while running or
        // paused.
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;
        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;
    }

    void SetPropertyPanel()	//--------------------------------------物件属性设定        
    {
        // Fills Lab3D.propertySets with 26 rows in a fixed order that ApplyPropertyPanel reads
        // back by position, so adding, removing or moving a row needs the same change to its index
        // steps; base values are shown, not current ones.
        Lab3D.propertySets.Clear();
        //--------属性面板Size
        Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 450, 381);
        Lab3D.PropertyContentHeight = 325f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        PropertySet propertySet;
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "基本";
        // Rows of type T and - carry no value; ApplyPropertyPanel steps over them.
        propertySet.strType = "T";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Name";
        propertySet.strEnd = "";
        propertySet.strType = "OBJ";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "XYZ0";
        propertySet.strEnd = "N";
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        // XYZ0-2 show the base force components, in newtons per strEnd.
        propertySet.dProperty = labObj.dNewtonVector0[0].x;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "XYZ1";
        propertySet.strEnd = "N";
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = labObj.dNewtonVector0[0].y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "XYZ2";
        propertySet.strEnd = "N";
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = labObj.dNewtonVector0[0].z;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "-";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "表示";
        propertySet.strType = "T";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Color";
        propertySet.strEnd = "";
        propertySet.strType = "COL";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Visible";
        propertySet.strEnd = "";
        propertySet.strType = "B";
        // This Visible row is boolDates[0], the arrow switch, not the object's isVisible.
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Density";
        propertySet.strEnd = "/m";
        propertySet.strType = "F";
        // Density is the inverse of spacing: the default 1.2 shows as about 0.83 per metre, and
        // the 0.1-2 range corresponds to spacing from 10 down to 0.5.
        propertySet.fProperty = 1f / labObj.floatDates[0];
        propertySet.dmin = 0.1;
        propertySet.dmax = 2;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "IsTestAreaed";
        propertySet.strEnd = "";
        propertySet.strType = "B";
        // IsTestAreaed holds boolDates[1], which ReFreshArrow uses for rows beyond the centre, and
        // IsReverseForce holds boolDates[2], which it uses for side columns.
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "IsReverseForce";
        propertySet.strEnd = "";
        propertySet.strType = "B";
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "-";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "位置";
        propertySet.strType = "T";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X0";
        propertySet.strEnd = Lab3D.strm;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty =
            double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)); //数学点 
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y0";
        propertySet.strEnd = Lab3D.strm;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty =
            double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)); //数学点 
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Z0";
        propertySet.strEnd = Lab3D.strm;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty =
            double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)); //数学点 
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "回転";
        propertySet.strType = "T";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RotationX";
        propertySet.strEnd = Lab3D.strDeg;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Rotation rows accept -360 to 360 inclusive.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RotationY";
        propertySet.strEnd = Lab3D.strDeg;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RotationZ";
        propertySet.strEnd = Lab3D.strDeg;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "形状";
        propertySet.strType = "T";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Length0";
        propertySet.strEnd = Lab3D.strm;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty =
            double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule)); //数学长度
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Width0";
        propertySet.strEnd = Lab3D.strm;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "LeftDeg0";
        propertySet.strEnd = Lab3D.strDeg;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty =
            double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Angles must lie strictly between 0 and 180, which keeps the cotangent terms in Refresh
        // finite.
        propertySet.dmin = 0;
        propertySet.isdminInclude = false;
        propertySet.dmax = 180;
        propertySet.isdmaxInclude = false;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RightDeg0";
        propertySet.strEnd = Lab3D.strDeg;
        propertySet.strType = "R";
        propertySet.strPlaceholder = "";
        propertySet.dProperty =
            double.Parse(labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = false;
        propertySet.dmax = 180;
        propertySet.isdmaxInclude = false;
        Lab3D.propertySets.Add(propertySet);
    }

    void ApplyPropertyPanel() //--------------------------------------物件属性变更
    {
        // 游标 walks the rows in SetPropertyPanel's order: 1 name, 2-4 force, 7-11 display, 14-16
        // position, 18-20 rotation, 22-25 shape, with plain increments stepping over headers and
        // separators; a mismatch shifts every later field.
        int 游标 = 0;
        游标++;
        labObj.showName = Lab3D.propertySets[游标++].strProperty;
        labObj.dNewtonVector0[0] = new Vector3(
            (float)Lab3D.propertySets[游标++].dProperty,
            (float)Lab3D.propertySets[游标++].dProperty,
            (float)Lab3D.propertySets[游标++].dProperty);
        // Current values follow base values throughout, so the panel edit applies at once whatever
        // the play state.
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        游标++;
        游标++;
        labObj.colorDates[0] = Lab3D.propertySets[游标++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[游标++].bProperty;
        // Spacing is 1 over Density, so a density of 2 gives 0.5.
        labObj.floatDates[0] = 1f / Lab3D.propertySets[游标++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[游标++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[游标++].bProperty;
        游标++;
        游标++;
        labObj.x0 = Lab3D.propertySets[游标++].dProperty;
        labObj.y0 = Lab3D.propertySets[游标++].dProperty;
        labObj.z0 = Lab3D.propertySets[游标++].dProperty;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        游标++;
        labObj.rx0 = Lab3D.propertySets[游标++].dProperty;
        labObj.ry0 = Lab3D.propertySets[游标++].dProperty;
        labObj.rz0 = Lab3D.propertySets[游标++].dProperty;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        游标++;
        labObj.dLength0 = Lab3D.propertySets[游标++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[游标++].dProperty;
        labObj.dLeftDeg0 = Lab3D.propertySets[游标++].dProperty;
        labObj.dRightDeg0 = Lab3D.propertySets[游标++].dProperty;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
        gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        gameObject.transform.eulerAngles =
            new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        // Negating both stored scales makes ReFreshArrow below rebuild now and Update refresh
        // again on the next frame.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        Refresh();
        ReFreshArrow();
        // Raises the shared NewtonCommon.isNeedRefreshDCX flag after the change, the same flag
        // OnDestroy raises.
        NewtonCommon.isNeedRefreshDCX = true;
    }

    /// <summary>
    /// Receives the SendMessage in ReFreshArrow sent by another test area. The bottom face's layer
    /// stands for all five: they move only when it is on the ray layer, and the highlight object is
    /// not touched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetLayerToDefault()
    {
        if (gmeTestBottom.layer == LayerMask.NameToLayer("mask測試平面"))
        {
            gmeTestBottom.layer = LayerMask.NameToLayer("Default");
            gmeTestLeft.layer = LayerMask.NameToLayer("Default");
            gmeTestFront.layer = LayerMask.NameToLayer("Default");
            gmeTestRight.layer = LayerMask.NameToLayer("Default");
            gmeTestBack.layer = LayerMask.NameToLayer("Default");
        }
    }

    /// <summary>
    /// Puts all five faces on the ray layer, keyed on the bottom face alone, so it acts only when
    /// the bottom face is on Default.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetLayerToTestPaper()
    {
        if (gmeTestBottom.layer == LayerMask.NameToLayer("Default"))
        {
            gmeTestLeft.layer = LayerMask.NameToLayer("mask測試平面");
            gmeTestBack.layer = LayerMask.NameToLayer("mask測試平面");
            gmeTestBottom.layer = LayerMask.NameToLayer("mask測試平面");
            gmeTestFront.layer = LayerMask.NameToLayer("mask測試平面");
            gmeTestRight.layer = LayerMask.NameToLayer("mask測試平面");
        }
    }

    /// <summary>
    /// Converts a world point to local space, checks depth and then the triangle cross-section,
    /// using the vertex fields from the last Refresh. Local z is scaled by dScale to compare with
    /// dWidth: with dScale 10 and dWidth 40, local z from -2 to 2 passes, matching the ±width/2
    /// faces, and points exactly on a face count as inside.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsInTriangle_Vector3(Vector3 worldPosition)//射线检测
    {
		Vector3 v = base.transform.InverseTransformPoint(worldPosition);
		if (Mathf.Abs(v.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5)
		{
			Vector2 a = new Vector2(xLeft, yLeft);
			Vector2 b = new Vector2(v.x, v.y);
			Vector2 c = new Vector2(xRight, yRight);
			Vector2 d = new Vector2(xTop, yTop);
			// Math3D.IsInTriangle2D gets the point first, then the left, right and top vertices,
			// all in local units.
			return Math3D.IsInTriangle2D(b, a, c, d);//射线检测
		}
        return false;
    }
    /// <summary>
    /// Takes world coordinates as three floats and applies the same test as IsInTriangle_Vector3.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsInArea(float x, float y, float z)//上层方法
    {
        Vector3 posWorld = new Vector3(x, y, z);
        return IsInTriangle_Vector3(posWorld);
    }
    #endregion

    /// <summary>
    /// Unity calls this when the object is destroyed; its only action is raising the shared refresh
    /// flag also raised by ApplyPropertyPanel.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        NewtonCommon.isNeedRefreshDCX = true;//删除物体时 更新物体链接
    }

}
