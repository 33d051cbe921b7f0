/*
 * Drives an area object that holds one vector in dNewtonVector[0] and draws it as arrow lines
 * running across the area. Awake builds a LabObjectNewton record and appends it to Lab3D.labObjs.
 * Start publishes the record's values as named entries in LabProgram.BLs. Each Update then syncs
 * the record and the transform in the direction the play state picks, refreshes those entries, and
 * redraws the arrows when visibility or size changed. ReFreshArrow casts rays at six panels on the
 * LabNotVisiable layer to find where each line ends. Values come back in through WriteBLToObj, or
 * through the row list that SetPropertyPanel fills and ApplyPropertyPanel reads.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps two copies of most values in labObj: starting values with a 0 suffix (x0, dLength0,
/// dNewtonVector0) and live values without it. In play state 0, Update resets the live values from
/// the starting ones every frame. In states 1 and 2, the live values follow the transform of the
/// selected object.
/// </summary>
public class _AreaObj_DianChang_S : _CubeArea_S
{
    // Between showName and a variable's key: the mark every field region uses.
    const string strSplitMark = NewtonCommon.bl_mark;
    /// <summary>
    /// The record for this object, created in Awake and appended to Lab3D.labObjs. Every other
    /// method reads or writes through it, so it must be built before Start, which Unity's
    /// Awake-then-Start order gives.
    /// </summary>
    public LabObjectNewton labObj;


    private Vector3 oldGmeBodyScale;
    public GameObject gmeEdgeXY1;
    public GameObject gmeEdgeXY2;
    public GameObject gmeEdgeXY3;
    public GameObject gmeEdgeXY4;
    public GameObject gmeEdgeXY_1;
    public GameObject gmeEdgeXY_2;
    public GameObject gmeEdgeXY_3;
    public GameObject gmeEdgeXY_4;

    public GameObject gmeEdgeYZ1;
    public GameObject gmeEdgeYZ2;
    public GameObject gmeEdgeYZ3;
    public GameObject gmeEdgeYZ4;

    /// <summary>
    /// Twelve edge renderers. ReFreshArrow paints all of them with colorDates[0], and Start and
    /// Update switch them on or off together with isVisible.
    /// </summary>
    public LineRenderer lineRenderEdgeXY1;
    public LineRenderer lineRenderEdgeXY2;
    public LineRenderer lineRenderEdgeXY3;
    public LineRenderer lineRenderEdgeXY4;
    public LineRenderer lineRenderEdgeXY_1;
    public LineRenderer lineRenderEdgeXY_2;
    public LineRenderer lineRenderEdgeXY_3;
    public LineRenderer lineRenderEdgeXY_4;

    public LineRenderer lineRenderEdgeYZ1;
    public LineRenderer lineRenderEdgeYZ2;
    public LineRenderer lineRenderEdgeYZ3;
    public LineRenderer lineRenderEdgeYZ4;

    /// <summary>
    /// Six panels that SetLayerToTestPaper and SetLayerToDefault move between layers together.
    /// While they sit on LabNotVisiable, they are what ReFreshArrow's raycasts hit, which gives the
    /// two end points of each arrow line.
    /// </summary>
    public GameObject gmePanelTest1;
    public GameObject gmePanelTest2;
    public GameObject gmePanelTest3;
    public GameObject gmePanelTest4;
    public GameObject gmePanelTest5;
    public GameObject gmePanelTest6;
    /// <summary>
    /// Its MeshRenderer follows isVisible in Start and in Update.
    /// </summary>
    public GameObject gmeCubeHighLight;


    public bool isNeedRefreshArrow = false;
    /// <summary>
    /// Arrow objects spawned by ReFreshArrow and parented to this object. Each rebuild destroys all
    /// of them and clears the list before spawning new ones, so the list holds only the current
    /// drawing.
    /// </summary>
    public List<GameObject> gmeArrows;

    /// <summary>
    /// Last transform state and field seen by Update. A mismatch with the current values raises
    /// NewtonCommon.isNeedRefreshDCX. These fields start at zero, so the default field of (10,0,0)
    /// differs on the first frame.
    /// </summary>
    private Vector3 vctOldPosition;
    private Vector3 vctOldEulerAngles;
    private Vector3 vctOldLocalScale;
    private Vector3 dOldNewtonVector;
    /// <summary>
    /// Update's record of the visibility used for the last arrow redraw.
    /// </summary>
    private bool bOldVisible;
    /// <summary>
    /// Compared both in Update and inside ReFreshArrow's snapshot check. Callers force a rebuild by
    /// storing the negated body scale, because a negated nonzero scale can never equal the real
    /// one.
    /// </summary>
    private Vector3 VecOldScale;
    /// <summary>
    /// ReFreshArrow's snapshot of the inputs that shape the drawing: color, field, spacing and the
    /// three switches, plus VecOldScale for size. When all of them match, a call only repaints the
    /// edge colors and returns.
    /// </summary>
    private Vector3 VecdNewtonVector;
    private Color colOld;
    private float fOldFloatDates0;
    /// <summary>
    /// These start false while boolDates[0] and boolDates[2] default to true, so the first
    /// ReFreshArrow call can never match the snapshot.
    /// </summary>
    private bool bOldboolDates0 = false;
    private bool bOldboolDates1 = false;
    private bool bOldboolDates2 = false;


    /// <summary>
    /// Builds the record with the fixed defaults for this kind of object and appends it to
    /// Lab3D.labObjs. Start relies on labObj, colorDates, boolDates, floatDates and dNewtonVector
    /// having been filled here.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        fMin_Scale_X = 0.1f;
        fMin_Scale_Y = 0.1f;
        fMin_Scale_Z = 0.1f;

        labObj = new LabObjectNewton();
        labObj.gmeObj = this.gameObject;

        // ObjNameNO is read before it is incremented, so the game object takes the old counter
        // value. For example, a counter of 5 gives DianChangArea5 and leaves the counter at 6.
        this.gameObject.name = "DianChangArea" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        //基础--------------

        int iNameIndex = 0;
        // ObjNameNO - 1 is the number just used in the game object's name, so both names begin
        // with the same number. The loop below raises the suffix until no other record in
        // Lab3D.labObjs has this showName. For example, counter 6 tries suffix 5, then 6 if 5 is
        // taken.
        labObj.showName = "试验仪器" + (Lab3D.ObjNameNO - 1 + iNameIndex);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameIndex++;
                labObj.showName = "试验仪器" + (Lab3D.ObjNameNO - 1 + iNameIndex);
                // Restarts the scan from the first record, because the new suffix may match a
                // record the scan already passed. The loop ends only after one full pass finds no
                // clash.
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "B_3d_AreaObj/_AreaObjects/A_DianChangArea_S";

        // ReFreshArrow treats records whose iNewtonType lies in 801–803 or 901–903 as peers to
        // notify, so this value makes this object one of them.
        labObj.type = "BoxColliderArea";
        labObj.iNewtonType = 801;
        labObj.iSelectOrder = 2;
        // Captures the prefab's current placement and scale as the record's initial transform
        // before InitNewtonObject is called.
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        //限制
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f, 1);
        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0, 0, 0, 1);
        labObj.fEmissionLevel = 0f;

        labObj.InitNewtonObject(this.gameObject);

        // The starting size comes from the body scale: length from x, height from y, width from z.
        // Every conversion between the record and gmeBody in this class uses this axis mapping,
        // multiplying by dScale on the way in and dividing on the way out.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;

        // dNewtonVector0[0] holds the starting field and dNewtonVector[0] the live one.
        // PreparObjDatasForRun copies the first into the second, and both begin at (10,0,0).
        labObj.dNewtonVector0.Add(new Vector3(10f, 0f, 0f));//备份
        labObj.dNewtonVector.Add(new Vector3(10f, 0f, 0f));

        // Settings that ReFreshArrow reads by index. colorDates[0] is the arrow and edge color.
        // boolDates[0] switches arrows on at all, boolDates[1] adds parallel lines and
        // boolDates[2] adds crossing lines. floatDates[0] is the spacing between lines. The lists
        // must hold at least these entries.
        labObj.colorDates.Add(new Color(64 / 255f, 192 / 255f, 1, 1));
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(true);
        labObj.floatDates.Add(1.2f);

        //菜单
        labObj.isMenuEnable = true;
        // iCount is 2, so strMenu and iMenuState each carry two items to match it.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2] { "对象类型菜单", "菜单目录2" };
        labObj.labMenu.iMenuState = new int[2] { 2, 2 };
        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "电场试验仪";

        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Settles the transform and starting values and draws the first arrows. It then registers
    /// fourteen named entries in LabProgram.BLs; RefreshBL keeps them current and WriteBLToObj
    /// applies values to them by key.
    /// </summary>
    public override void Start()
    {
        base.Start();

        oldGmeBodyScale = gmeBody.transform.localScale;
        // PreparObjDatasForRun moves the transform to the stored starting values.
        // DealObjDatasInUpdate_Stop then reads the transform back into them, so both agree, with
        // angles in Unity's 0–360 euler form, before anything is published.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();
        ReFreshArrow();
        // The arrows were just drawn; negating the stored scale makes the first Update's size
        // check fail, so it rebuilds them once more.
        VecOldScale = -gmeBody.transform.localScale;
        bOldVisible = labObj.isVisible;

        // Each entry name is showName, then the split mark, then a fixed key. RefreshBL and
        // WriteBLToObj match on the key part, so a key renamed here must be renamed in both.
        // strInitValue and strValue start equal.
        LabProgram.BL tmpBL;

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "电场x";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "电场强度x分量  单位:N/C";
        // Numbers are stored through ToString(), which formats them in the current culture.
        tmpBL.strInitValue = labObj.dNewtonVector[0].x.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "电场y";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "电场强度y分量  单位:N/C";
        tmpBL.strInitValue = labObj.dNewtonVector[0].y.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "电场z";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "电场强度z分量  单位:N/C";
        tmpBL.strInitValue = labObj.dNewtonVector[0].z.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "位置x";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "X轴坐标  单位:cm";
        tmpBL.strInitValue = labObj.x.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "位置y";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "Y轴坐标  单位:cm";
        tmpBL.strInitValue = labObj.y.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "位置z";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "Z轴坐标  单位:cm";
        tmpBL.strInitValue = labObj.z.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "欧拉角rx";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "旋转:角度";
        tmpBL.strInitValue = labObj.rx.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "欧拉角ry";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "旋转:角度";
        tmpBL.strInitValue = labObj.ry.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "欧拉角rz";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "旋转:角度";
        tmpBL.strInitValue = labObj.rz.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "弹簧伸长d";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "弹簧伸长量  单位:cm";
        tmpBL.strInitValue = labObj.dLength.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "立方体边长/点变异参数";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "测试架长边/短边   单位:cm";
        tmpBL.strInitValue = labObj.dWidth.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "点变异幅度h";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "点变异量  h/cm   一般取负号";
        tmpBL.strInitValue = labObj.dHeight.ToString();
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "使能";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "设置是否启用该三维对象";
        // Booleans are published as "1" or "0"; WriteBLToObj reads any number of at least 0.5 back
        // as true.
        if (labObj.isEnable)
        {
            tmpBL.strInitValue = "1";
        }
        else
        {
            tmpBL.strInitValue = "0";
        }
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        tmpBL = new LabProgram.BL();
        tmpBL.name = labObj.showName + strSplitMark + "可见性";
        tmpBL.strType = string.Empty;
        tmpBL.strNote = "是否可见,意外可能会导致运行结果出现意外";
        if (labObj.isVisible)
        {
            tmpBL.strInitValue = "1";
        }
        else
        {
            tmpBL.strInitValue = "0";
        }
        tmpBL.strValue = tmpBL.strInitValue;
        LabProgram.BLs.Add(tmpBL);

        // Syncs the twelve edge renderers and the highlight mesh with isVisible once at start;
        // Update repeats the same block every frame.
        if (!labObj.isVisible)
        {
            lineRenderEdgeXY1.enabled = false;
            lineRenderEdgeXY2.enabled = false;
            lineRenderEdgeXY3.enabled = false;
            lineRenderEdgeXY4.enabled = false;
            lineRenderEdgeXY_1.enabled = false;
            lineRenderEdgeXY_2.enabled = false;
            lineRenderEdgeXY_3.enabled = false;
            lineRenderEdgeXY_4.enabled = false;

            lineRenderEdgeYZ1.enabled = false;
            lineRenderEdgeYZ2.enabled = false;
            lineRenderEdgeYZ3.enabled = false;
            lineRenderEdgeYZ4.enabled = false;
            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            lineRenderEdgeXY1.enabled = true;
            lineRenderEdgeXY2.enabled = true;
            lineRenderEdgeXY3.enabled = true;
            lineRenderEdgeXY4.enabled = true;
            lineRenderEdgeXY_1.enabled = true;
            lineRenderEdgeXY_2.enabled = true;
            lineRenderEdgeXY_3.enabled = true;
            lineRenderEdgeXY_4.enabled = true;

            lineRenderEdgeYZ1.enabled = true;
            lineRenderEdgeYZ2.enabled = true;
            lineRenderEdgeYZ3.enabled = true;
            lineRenderEdgeYZ4.enabled = true;
            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
        }
    }


    /// <summary>
    /// Per-frame order: first detect changes for the shared refresh flag, then copy the transform
    /// into the record if this object is selected. Next come the live-value reset in state 0,
    /// publishing the values and syncing renderer visibility. Last, the arrows are redrawn if
    /// visibility or size changed.
    /// </summary>
    public override void Update()
    {
        base.Update();

        // Compares world position, euler angles, field and body scale with last frame's copies.
        // Any difference stores the new copies and raises NewtonCommon.isNeedRefreshDCX, the same
        // flag that ApplyPropertyPanel and OnDestroy raise.
        if (vctOldPosition != this.gameObject.transform.position
            || vctOldEulerAngles != this.gameObject.transform.eulerAngles
            || dOldNewtonVector != labObj.dNewtonVector[0]
            || vctOldLocalScale != gmeBody.transform.localScale
           )
        {
            vctOldPosition = this.gameObject.transform.position;
            vctOldEulerAngles = this.gameObject.transform.eulerAngles;
            vctOldLocalScale = gmeBody.transform.localScale;
            dOldNewtonVector = labObj.dNewtonVector[0];
            NewtonCommon.isNeedRefreshDCX = true;
        }

        // Only the selected object copies its transform into the record, so moving it in the scene
        // changes the stored values. In state 0 the copy goes into the starting values, and in
        // states 1 and 2 into the live ones. Any other state copies nothing.
        if (Lab3D.lastSelectedGmeObjName == this.gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // This must run after the capture above. In state 0 it overwrites the live values and the
        // transform from the starting values, so running it first would throw away this frame's
        // move. It runs for every object, selected or not, so in state 0 each transform shows its
        // starting values.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Publishes the live values every frame, whatever the play state.
        RefreshBL();

        if (!labObj.isVisible)
        {
            lineRenderEdgeXY1.enabled = false;
            lineRenderEdgeXY2.enabled = false;
            lineRenderEdgeXY3.enabled = false;
            lineRenderEdgeXY4.enabled = false;
            lineRenderEdgeXY_1.enabled = false;
            lineRenderEdgeXY_2.enabled = false;
            lineRenderEdgeXY_3.enabled = false;
            lineRenderEdgeXY_4.enabled = false;

            lineRenderEdgeYZ1.enabled = false;
            lineRenderEdgeYZ2.enabled = false;
            lineRenderEdgeYZ3.enabled = false;
            lineRenderEdgeYZ4.enabled = false;
            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            lineRenderEdgeXY1.enabled = true;
            lineRenderEdgeXY2.enabled = true;
            lineRenderEdgeXY3.enabled = true;
            lineRenderEdgeXY4.enabled = true;
            lineRenderEdgeXY_1.enabled = true;
            lineRenderEdgeXY_2.enabled = true;
            lineRenderEdgeXY_3.enabled = true;
            lineRenderEdgeXY_4.enabled = true;

            lineRenderEdgeYZ1.enabled = true;
            lineRenderEdgeYZ2.enabled = true;
            lineRenderEdgeYZ3.enabled = true;
            lineRenderEdgeYZ4.enabled = true;
            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
        }

        // Redraws the arrows only when visibility or box size changed. The negation defeats
        // ReFreshArrow's own scale check. The snapshot at the end of Update then stores the real
        // scale, so the next frame does not redraw again.
        if (bOldVisible != labObj.isVisible
            || VecOldScale != gmeBody.transform.localScale
           )
        {
            VecOldScale = -gmeBody.transform.localScale;
            ReFreshArrow();
        }
        else
        {
            // Nothing changed, so the snapshot below already holds the current visibility and
            // scale.
            return;
        }

        bOldVisible = labObj.isVisible;
        VecOldScale = gmeBody.transform.localScale;
    }


    /// <summary>
    /// Walks every entry in LabProgram.BLs and rewrites strValue on the entries this object owns,
    /// using the live record values. Ownership is decided by the text before the first split mark,
    /// which must equal the current showName exactly.
    /// </summary>
    private void RefreshBL()
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            LabProgram.BL tmpBL = LabProgram.BLs[i];

            // Entries without the mark belong to no object and are skipped. Checking first also
            // keeps IndexOf from returning -1 in the Substring below, which would throw.
            if (!tmpBL.name.Contains(strSplitMark))
            {
                continue;
            }
            if (tmpBL.name.Substring(0, tmpBL.name.IndexOf(strSplitMark)) != labObj.showName)
            {
                continue;
            }

            int iSplit = tmpBL.name.IndexOf(strSplitMark);
            // Takes everything from the first mark to the end, mark included. For example,
            // showName + mark + "位置x" gives mark + "位置x", which is why each comparison below puts
            // the mark in front of the key.
            string strSubBL = tmpBL.name.Substring(tmpBL.name.IndexOf(strSplitMark), tmpBL.name.Length - iSplit);
            // The time is stamped before the key is checked, so an owned entry with an unknown key
            // still gets the current time.
            tmpBL.dLabTime = NewtonCommon.dNewtonTimeNow;

            if (strSubBL == strSplitMark + "电场x")
            {
                tmpBL.strValue = labObj.dNewtonVector[0].x.ToString();
            }
            else if (strSubBL == strSplitMark + "电场y")
            {
                tmpBL.strValue = labObj.dNewtonVector[0].y.ToString();
            }
            else if (strSubBL == strSplitMark + "电场z")
            {
                tmpBL.strValue = labObj.dNewtonVector[0].z.ToString();
            }
            else if (strSubBL == strSplitMark + "位置x")
            {
                tmpBL.strValue = labObj.x.ToString();
            }
            else if (strSubBL == strSplitMark + "位置y")
            {
                tmpBL.strValue = labObj.y.ToString();
            }
            else if (strSubBL == strSplitMark + "位置z")
            {
                tmpBL.strValue = labObj.z.ToString();
            }
            else if (strSubBL == strSplitMark + "欧拉角rx")
            {
                tmpBL.strValue = labObj.rx.ToString();
            }
            else if (strSubBL == strSplitMark + "欧拉角ry")
            {
                tmpBL.strValue = labObj.ry.ToString();
            }
            else if (strSubBL == strSplitMark + "欧拉角rz")
            {
                tmpBL.strValue = labObj.rz.ToString();
            }
            else if (strSubBL == strSplitMark + "弹簧伸长d")
            {
                tmpBL.strValue = labObj.dLength.ToString();
            }
            else if (strSubBL == strSplitMark + "立方体边长/点变异参数")
            {
                tmpBL.strValue = labObj.dWidth.ToString();
            }
            else if (strSubBL == strSplitMark + "点变异幅度h")
            {
                tmpBL.strValue = labObj.dHeight.ToString();
            }
            else if (strSubBL == strSplitMark + "使能")
            {
                if (labObj.isEnable)
                {
                    tmpBL.strValue = "1";
                }
                else
                {
                    tmpBL.strValue = "0";
                }
            }
            else if (strSubBL == strSplitMark + "可见性")
            {
                if (labObj.isVisible)
                {
                    tmpBL.strValue = "1";
                }
                else
                {
                    tmpBL.strValue = "0";
                }
            }
        }
    }

    /// <summary>
    /// Applies LabProgram.strValue_tmp, which the caller must set first, to the value named by
    /// strSubBL. strSubBL is the bare key, without showName or mark. Each branch parses before it
    /// assigns, so a non-numeric string throws from float.Parse and leaves the record unchanged. An
    /// unknown key does nothing.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = strSplitMark + strSubBL;

        if (strSubBL == strSplitMark + "使能")
        {
            // Any value of 0.5 or more counts as on. For example, "1" and "0.5" enable the object,
            // and "0.49" disables it.
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
            {
                labObj.isEnable = true;
            }
            else
            {
                labObj.isEnable = false;
            }
        }
        else if (strSubBL == strSplitMark + "可见性")
        {
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
            {
                labObj.isVisible = true;
            }
            else
            {
                labObj.isVisible = false;
            }
        }
        else if (strSubBL == strSplitMark + "电场x")
        {
            // Only one component is replaced; the other two come from the current live vector. In
            // state 0 the starting copy is updated too, because Update resets the live vector from
            // it every frame in that state and would otherwise undo this write.
            labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
            }
            // Called directly because Update redraws only on visibility or size changes.
            // ReFreshArrow sees the new field through its own snapshot check.
            ReFreshArrow();
        }
        else if (strSubBL == strSplitMark + "电场y")
        {
            labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
            }
            ReFreshArrow();
        }
        else if (strSubBL == strSplitMark + "电场z")
        {
            labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
            }
            ReFreshArrow();
        }
        else if (strSubBL == strSplitMark + "位置x")
        {
            // In state 0 both the live and the starting value change, and PreparObjDatasForRun
            // moves the transform. In other states only the live value changes, and Refresh moves
            // the transform, leaving the starting value for the next reset.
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
        }
        else if (strSubBL == strSplitMark + "位置y")
        {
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
        }
        else if (strSubBL == strSplitMark + "位置z")
        {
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
        }
        else if (strSubBL == strSplitMark + "欧拉角rx")
        {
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
        }
        else if (strSubBL == strSplitMark + "欧拉角ry")
        {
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
        }
        else if (strSubBL == strSplitMark + "欧拉角rz")
        {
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
        }
        else if (strSubBL == strSplitMark + "弹簧伸长d")
        {
            labObj.dLength = float.Parse(LabProgram.strValue_tmp);
            // Negative sizes are clamped to zero, so "-3" stores 0. The other two sizes below use
            // the same clamp.
            if (labObj.dLength < 0)
            {
                labObj.dLength = 0;
            }
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dLength0 = labObj.dLength;
                PreparObjDatasForRun();
            }
            else
            {
                Refresh();
            }
        }
        else if (strSubBL == strSplitMark + "立方体边长/点变异参数")
        {
            labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
            if (labObj.dWidth < 0)
            {
                labObj.dWidth = 0;
            }
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dWidth0 = labObj.dWidth;
                PreparObjDatasForRun();
            }
            else
            {
                Refresh();
            }
        }
        else if (strSubBL == strSplitMark + "点变异幅度h")
        {
            labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
            if (labObj.dHeight < 0)
            {
                labObj.dHeight = 0;
            }
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dHeight0 = labObj.dHeight;
                PreparObjDatasForRun();
            }
            else
            {
                Refresh();
            }
        }
    }

    /// <summary>
    /// Rebuilds the arrow drawing: one line through the object's origin along the field, optionally
    /// parallel lines stepped sideways by floatDates[0], and optionally crossing lines stepped
    /// another way from each line. Each line runs between the points where rays along and against
    /// the field hit the panels. Peers are asked to redraw as well. The method is called from
    /// Start, Update, WriteBLToObj and ApplyPropertyPanel, and by name through SendMessage.
    /// </summary>
    private void ReFreshArrow()
    {
        //終点
        lineRenderEdgeXY1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY4.material.color = labObj.colorDates[0];

        //起始点
        lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_4.material.color = labObj.colorDates[0];

        lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ3.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ4.material.color = labObj.colorDates[0];

        // Skips the rebuild when no drawing input changed. Position and rotation are not part of
        // this check, because the arrows are children of this object and move with it.
        if (colOld == labObj.colorDates[0]
            && VecOldScale == gmeBody.transform.localScale
            && VecdNewtonVector == labObj.dNewtonVector[0]
            && fOldFloatDates0 == labObj.floatDates[0]
            && bOldboolDates0 == labObj.boolDates[0]
            && bOldboolDates1 == labObj.boolDates[1]
            && bOldboolDates2 == labObj.boolDates[2]
            )
        {
            return;
        }

        // Moves the panels onto the LabNotVisiable layer so the raycasts below, which are masked
        // to that layer, can hit them.
        SetLayerToTestPaper();

        // The snapshot is stored before the peers are notified, so a peer that asks this object
        // back finds it unchanged. It must be stored before any of the early returns below, so
        // that a hidden or zero field still counts as drawn.
        colOld = labObj.colorDates[0];
        VecOldScale = gmeBody.transform.localScale;
        VecdNewtonVector = labObj.dNewtonVector[0];
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];

        // Peers are picked from NewtonCommon.labObjNewtons by iNewtonType, excluding this record.
        // SendMessage runs each peer's ReFreshArrow right away, before this object's own lines are
        // built, and each peer applies its own snapshot check.
        foreach (LabObjectNewton labObjNewton in NewtonCommon.labObjNewtons)
        {
            if (((labObjNewton.iNewtonType >= 801 && labObjNewton.iNewtonType <= 803)
                || (labObjNewton.iNewtonType >= 901 && labObjNewton.iNewtonType <= 903))
                && labObjNewton != this.labObj)
            {
                labObjNewton.gmeObj.SendMessage("ReFreshArrow");
            }
        }

        // Rays start at the object's world origin. TransformVector turns the field from local into
        // world space, so the ray direction follows the object's rotation.
        Vector3 vctCenter = base.transform.TransformPoint(0, 0, 0);
        Vector3 vctDir = base.transform.TransformVector(labObj.dNewtonVector[0]);
        // Sentinel far beyond any reachable hit; it tells afterwards whether each ray hit
        // anything.
        Vector3 vctNoHit = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
        Vector3 vctHitGrid1 = vctNoHit;
        Vector3 vctHitGrid2 = vctNoHit;
        RaycastHit raycastHit1;
        GameObject gmeArrow;
        _NewtonVector_S naNewtonVector_S;
        float dist;

        int iPos;

        // Bit mask for the single LabNotVisiable layer, so only objects on that layer can be hit,
        // within 10000 units.
        iPos = 1 << LayerMask.NameToLayer("LabNotVisiable");

        // The forward hit gives the line's end point and the backward hit gives its start.
        if (Physics.Raycast(vctCenter, vctDir, out raycastHit1, 10000, iPos))
        {
            vctHitGrid2 = raycastHit1.point;
        }
        if (Physics.Raycast(vctCenter, -vctDir, out raycastHit1, 10000, iPos))
        {
            vctHitGrid1 = raycastHit1.point;
        }

        // Old arrows are destroyed before the early returns below. Turning arrows off, hiding the
        // object, missing a panel or a zero field therefore all leave no lines at all.
        foreach (GameObject arrow in gmeArrows)
        {
            GameObject.DestroyImmediate(arrow);
        }

        gmeArrows.Clear();

        if (!labObj.boolDates[0])
        {
            return;
        }
        if (!labObj.isVisible)
        {
            return;
        }
        if (vctHitGrid1 == vctNoHit)
        {
            return;
        }
        if (vctHitGrid2 == vctNoHit)
        {
            return;
        }
        if (labObj.dNewtonVector[0].magnitude == 0)
        {
            return;
        }

        //中心线
        gmeArrow = Instantiate(Resources.Load("B_3d_AreaObj/_AreaObjects/NewtonVectorGradient"), vctHitGrid1, Quaternion.identity) as GameObject;
        gmeArrow.transform.SetParent(this.gameObject.transform);
        gmeArrow.transform.LookAt(vctHitGrid2);
        dist = Vector3.Distance(vctHitGrid1, vctHitGrid2);
        naNewtonVector_S = gmeArrow.GetComponent<_NewtonVector_S>();
        naNewtonVector_S.SetLength(dist);
        naNewtonVector_S.SetColor(labObj.colorDates[0]);
        gmeArrows.Add(gmeArrow);

        // The center line's midpoint is the base from which parallel lines step out on each side.
        Vector3 vctMiddle = (vctHitGrid1 + vctHitGrid2) / 2;
        Vector3 vctLinePos = vctMiddle;

        // Picks a rotation axis that is not close to the field, so the 90° rotation below gives a
        // sideways direction. A field within 45° of the y axis, either way, uses x; any other
        // field uses y. For example, field (10,0,0) is 90° from y, so it gets type 1 and axis y.
        int iVectorType = 1;
        float fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 1, 0));
        if (fAngle < 45 || fAngle > 135)
        {
            iVectorType = 2;
        }

        // Picks the crossing axis the same way against z, because a cross product with a
        // near-parallel axis would be near zero. For example, field (10,0,0) is 90° from z, so it
        // gets axis z, and Cross((1,0,0),(0,0,1)) is (0,-1,0).
        int iCrossType = 1;
        fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 0, 1));
        if (fAngle < 45 || fAngle > 135)
        {
            iCrossType = 2;
        }

        float fArrowLength = labObj.floatDates[0];
        float fOffset = 0f;
        // A zero spacing would never step out of the area and the loop below would not end, so
        // nothing more is drawn.
        if (fArrowLength == 0f) return;

        // Walks the positive side first, each pass stepping fArrowLength from the last line's
        // midpoint. When a step leaves the area, the side flips to negative, starting again from
        // the center midpoint. Leaving the area on the negative side ends the method. With spacing
        // 1.2 the offsets run 0, 1.2, 2.4 and so on until outside, then -1.2, -2.4 and so on.
        while (true)
        {
            Vector3 vctRotateAxis;
            if (iVectorType == 1)
            {
                vctRotateAxis = new Vector3(0, 1, 0);
            }
            else
            {
                vctRotateAxis = new Vector3(1, 0, 0);
            }
            // Side step: the normalized field rotated 90° about the chosen axis by
            // Math3D.VectorRotateRound, taken into world space and scaled by the signed spacing.
            Vector3 vctStartPos1 = vctLinePos + fArrowLength * base.transform.TransformDirection(Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, vctRotateAxis, 90));

            if (IsInArea_Vector3(vctStartPos1))
            {
                // fOffset is zero only on the very first pass, where the line is the center line,
                // already drawn, so only its crossings are added. After the flip, fOffset becomes
                // minus the spacing before the next pass, so the first negative step is drawn.
                if (fOffset != 0 && labObj.boolDates[1])
                {
                    // Each parallel line gets its own pair of panel hits, and the next step starts
                    // from its midpoint.
                    if (Physics.Raycast(vctStartPos1, vctDir, out raycastHit1, 10000, iPos))
                    {
                        vctHitGrid2 = raycastHit1.point;
                    }
                    if (Physics.Raycast(vctStartPos1, -vctDir, out raycastHit1, 10000, iPos))
                    {
                        vctHitGrid1 = raycastHit1.point;
                    }

                    gmeArrow = Instantiate(Resources.Load("B_3d_AreaObj/_AreaObjects/NewtonVectorGradient"), vctHitGrid1, Quaternion.identity) as GameObject;
                    gmeArrow.transform.SetParent(this.gameObject.transform);
                    gmeArrow.transform.LookAt(vctHitGrid2);
                    dist = Vector3.Distance(vctHitGrid1, vctHitGrid2);
                    naNewtonVector_S = gmeArrow.GetComponent<_NewtonVector_S>();
                    naNewtonVector_S.SetLength(dist);
                    naNewtonVector_S.SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(gmeArrow);

                    vctLinePos = (vctHitGrid1 + vctHitGrid2) / 2;
                }

                // Crossing lines step from the current line's midpoint along the cross direction.
                // They go positive until a step leaves the area, then negative from the same
                // midpoint until a step leaves again, and control then returns to the outer loop.
                if (labObj.boolDates[2])
                {
                    float fCrossLength = labObj.floatDates[0];
                    Vector3 vctCrossPos = vctLinePos;
                    Vector3 vctCrossAxis;
                    if (iCrossType == 1)
                    {
                        vctCrossAxis = new Vector3(0, 0, 1);
                    }
                    else
                    {
                        vctCrossAxis = new Vector3(1, 0, 0);
                    }

                    while (true)
                    {
                        Vector3 vctStartPos2 = vctCrossPos + fCrossLength * base.transform.TransformDirection(Vector3.Cross(labObj.dNewtonVector[0].normalized, vctCrossAxis));

                        if (IsInArea_Vector3(vctStartPos2))
                        {
                            if (Physics.Raycast(vctStartPos2, vctDir, out raycastHit1, 10000, iPos))
                            {
                                vctHitGrid2 = raycastHit1.point;
                            }
                            if (Physics.Raycast(vctStartPos2, -vctDir, out raycastHit1, 10000, iPos))
                            {
                                vctHitGrid1 = raycastHit1.point;
                            }

                            gmeArrow = Instantiate(Resources.Load("B_3d_AreaObj/_AreaObjects/NewtonVectorGradient"), vctHitGrid1, Quaternion.identity) as GameObject;
                            gmeArrow.transform.SetParent(this.gameObject.transform);
                            gmeArrow.transform.LookAt(vctHitGrid2);
                            dist = Vector3.Distance(vctHitGrid1, vctHitGrid2);
                            naNewtonVector_S = gmeArrow.GetComponent<_NewtonVector_S>();
                            naNewtonVector_S.SetLength(dist);
                            naNewtonVector_S.SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(gmeArrow);

                            vctCrossPos = (vctHitGrid1 + vctHitGrid2) / 2;
                        }
                        else if (fCrossLength > 0)
                        {
                            fCrossLength = -labObj.floatDates[0];
                            vctCrossPos = vctLinePos;
                        }
                        else if (fCrossLength < 0)
                        {
                            break;
                        }
                    }
                }
            }
            else if (fArrowLength > 0)
            {
                fArrowLength = -labObj.floatDates[0];
                vctLinePos = vctMiddle;
                fOffset = 0f;
            }
            else if (fArrowLength < 0)
            {
                return;
            }

            // Without parallel lines one pass is enough. If that first step already left the area,
            // the flip branch ran instead and no crossing lines are drawn.
            if (!labObj.boolDates[1])
            {
                return;
            }

            // Above, only whether fOffset is zero matters; its size is never used.
            fOffset += fArrowLength;
        }
    }

    /// <summary>
    /// Resets every live value to its starting copy and moves the transform there, dividing
    /// position and body scale by dScale and applying the angles as euler degrees. Update calls it
    /// every frame in state 0, and it also runs after each write to a starting value.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>
    /// Same transform update as PreparObjDatasForRun, but from the live values as they stand,
    /// without resetting them; used when a value is written outside state 0.
    /// </summary>
    public void Refresh()
    {
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>
    /// Inverse of PreparObjDatasForRun for the starting values: position and body scale are
    /// multiplied by dScale, and angles come from eulerAngles, which Unity returns in 0–360. For
    /// example, an rx0 set to -30 reads back as 330.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;

        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// The same read-back, but into the live values; Update uses it for the selected object in
    /// states 1 and 2 and leaves the starting values alone.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;
        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;

        labObj.rx = this.gameObject.transform.eulerAngles.x;
        labObj.ry = this.gameObject.transform.eulerAngles.y;
        labObj.rz = this.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Fills Lab3D.propertySets with 24 rows in a fixed order: section headers, one blank row, then
    /// editable rows for name, starting field, color, arrow switches and spacing, starting
    /// position, angles and sizes. ApplyPropertyPanel reads the rows back by position, so any row
    /// added, removed or moved here needs the same change there.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet propertySet;

        // Clears the shared list first, so only this object's rows are in it.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "基本信息";
        propertySet.strType = "SplitMark";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象名称显示";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电场强度x";
        propertySet.strEnd = "N/C";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        // Shows the starting field, not the live one, so the panel edits the value a reset returns
        // to.
        propertySet.dProperty = labObj.dNewtonVector0[0].x;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电场强度y";
        propertySet.strEnd = "N/C";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonVector0[0].y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电场强度z";
        propertySet.strEnd = "N/C";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonVector0[0].z;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "blank";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "运行选项";
        propertySet.strType = "SplitMark";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示颜色";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "color";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "可见性";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "bool";
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "示例框";
        propertySet.strEnd = "1/cm";
        propertySet.strType = "float";
        // The spacing is shown as its reciprocal, lines per unit length. For example, a
        // floatDates[0] of 1.2 shows about 0.833, and ApplyPropertyPanel inverts it back.
        propertySet.fProperty = 1f / labObj.floatDates[0];
        propertySet.dmin = 0.1;
        propertySet.dmax = 2;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "可见性";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "bool";
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "可见性";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "bool";
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "SplitMark";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "位置x";
        propertySet.strEnd = "cm";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        // Formats the value with Lab3D.strNumberRule and parses it back, so the panel holds the
        // value rounded to that format. The rounded value is what ApplyPropertyPanel writes back
        // if the row is left as it is.
        propertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "位置y";
        propertySet.strEnd = "cm";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "位置z";
        propertySet.strEnd = "cm";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "旋转";
        propertySet.strType = "SplitMark";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "欧拉角rx";
        propertySet.strEnd = "°";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // The panel allows -360 to 360 here, while reading the transform back always gives 0–360.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "欧拉角ry";
        propertySet.strEnd = "°";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "欧拉角rz";
        propertySet.strEnd = "°";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "尺寸";
        propertySet.strType = "SplitMark";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "弹簧伸长d";
        propertySet.strEnd = "cm";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.dLength0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Sizes may not go below 0, matching the clamp in WriteBLToObj.
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "立方体边长/点变异参数";
        propertySet.strEnd = "cm";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.dWidth0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "点变异幅度h";
        propertySet.strEnd = "cm";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.dHeight0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }
    /// <summary>
    /// Reads the rows from SetPropertyPanel back in the same order; each bare iStart++ steps over a
    /// header or the blank row. Row map: 0 header, 1 name, 2–4 field, 5 blank, 6 header, 7 color,
    /// 8–11 arrow settings, 12 header, 13–15 position, 16 header, 17–19 angles, 20 header, 21–23
    /// length, width, height.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int iStart = 0;
        iStart++;
        labObj.showName = Lab3D.propertySets[iStart++].strProperty;
        double d1 = Lab3D.propertySets[iStart++].dProperty;
        double d2 = Lab3D.propertySets[iStart++].dProperty;
        double d3 = Lab3D.propertySets[iStart++].dProperty;
        // The field goes into both copies, so the change holds in any play state and survives the
        // next reset.
        labObj.dNewtonVector0[0] = new Vector3((float)d1, (float)d2, (float)d3);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        iStart++;
        iStart++;
        labObj.colorDates[0] = Lab3D.propertySets[iStart++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[iStart++].bProperty;
        // Inverts the shown value back into spacing; for example, 0.5 per unit gives a
        // floatDates[0] of 2.
        labObj.floatDates[0] = 1f / Lab3D.propertySets[iStart++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[iStart++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[iStart++].bProperty;
        iStart++;
        labObj.x0 = Lab3D.propertySets[iStart++].dProperty;
        labObj.y0 = Lab3D.propertySets[iStart++].dProperty;
        labObj.z0 = Lab3D.propertySets[iStart++].dProperty;
        iStart++;
        labObj.rx0 = Lab3D.propertySets[iStart++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iStart++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iStart++].dProperty;
        iStart++;
        labObj.dLength0 = Lab3D.propertySets[iStart++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[iStart++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[iStart++].dProperty;

        // Only starting values are written. The transform is moved to them directly, using the
        // same dScale division and axis mapping as PreparObjDatasForRun.
        this.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));

        // Negating the stored scale defeats ReFreshArrow's scale check, so the arrows are rebuilt
        // even when no drawing input changed.
        VecOldScale = -gmeBody.transform.localScale;
        ReFreshArrow();

        NewtonCommon.isNeedRefreshDCX = true;
    }

    /// <summary>
    /// Moves all six panels back to Default, but only when the first panel is on LabNotVisiable.
    /// The first panel's layer stands for all six, so repeated calls do nothing after the first.
    /// </summary>
    public void SetLayerToDefault()
    {
        if (gmePanelTest1.layer != LayerMask.NameToLayer("LabNotVisiable"))
        {
            return;
        }

        gmePanelTest1.layer = LayerMask.NameToLayer("Default");
        gmePanelTest2.layer = LayerMask.NameToLayer("Default");
        gmePanelTest3.layer = LayerMask.NameToLayer("Default");

        gmePanelTest4.layer = LayerMask.NameToLayer("Default");
        gmePanelTest5.layer = LayerMask.NameToLayer("Default");
        gmePanelTest6.layer = LayerMask.NameToLayer("Default");
    }

    /// <summary>
    /// Counterpart that ReFreshArrow calls before its raycasts. It returns at once unless the first
    /// panel is on Default, so repeated calls cost only that check.
    /// </summary>
    public void SetLayerToTestPaper()
    {
        if (gmePanelTest1.layer != LayerMask.NameToLayer("Default"))
        {
            return;
        }

        gmePanelTest1.layer = LayerMask.NameToLayer("LabNotVisiable");
        gmePanelTest2.layer = LayerMask.NameToLayer("LabNotVisiable");
        gmePanelTest3.layer = LayerMask.NameToLayer("LabNotVisiable");

        gmePanelTest4.layer = LayerMask.NameToLayer("LabNotVisiable");
        gmePanelTest5.layer = LayerMask.NameToLayer("LabNotVisiable");
        gmePanelTest6.layer = LayerMask.NameToLayer("LabNotVisiable");
    }

    /// <summary>
    /// Raises the same shared flag that Update raises on a change, so removing this object is
    /// reported like any other change.
    /// </summary>
    public void OnDestroy()
    {
        NewtonCommon.isNeedRefreshDCX = true;
    }
}
