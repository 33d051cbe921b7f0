/*
 * Keeps a box-shaped area object's LabObjectNewton record in step with its transform, exposes the
 * record as named program variables, and fills the box with arrow prefabs laid along one stored
 * vector. Awake builds the record and registers it in Lab3D.labObjs. Start aligns the transform
 * with the starting values, draws arrows and adds fourteen variables to LabProgram.BLs. In each
 * Update the selected object copies its transform into the starting values in play state 0, or
 * into the current values in state 1 or 2. Values then flow into the variable table, and arrows
 * are redrawn when visibility or scale changes. WriteBLToObj and ApplyPropertyPanel carry edits
 * back onto the object.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using UnityEngine;

using Valve.VR;

/// <summary>
/// gmeBody, the fMin_Scale fields and IsInArea_Vector3 come from _CubeArea_S. Every position and
/// size kept in labObj is in lab units, which are transform units multiplied by
/// NewtonCommon.dScale.
/// </summary>
public class _AreaObj_CiChang_S : _CubeArea_S
{
    #region 变量设置 界面显示由unity的UI直接驱动
    /// <summary>
    /// Record shared with the rest of the lab through Lab3D.labObjs. x, y, z, the angles and the
    /// sizes hold current values, and the fields ending in 0 hold the starting values that
    /// PreparObjDatasForRun copies back.
    /// </summary>
    public LabObjectNewton labObj; // 物体的各类参数
    private Vector3 oldGmeBodyScale; //物体尺寸

    public GameObject gmeEdgeXY1; //物体的XY轴线
    public GameObject gmeEdgeXY2; //物体的XY轴线
    public GameObject gmeEdgeXY3; //物体的XY轴线
    public GameObject gmeEdgeXY4; //物体的XY轴线
    public GameObject gmeEdgeXY_1; //物体的XY轴线
    public GameObject gmeEdgeXY_2; //物体的XY轴线
    public GameObject gmeEdgeXY_3; //物体的XY轴线
    public GameObject gmeEdgeXY_4; //物体的XY轴线
    public GameObject gmeEdgeYZ1; //物体的XY、XZ、YZ轴线
    public GameObject gmeEdgeYZ2; //物体的XY、XZ、YZ轴线
    public GameObject gmeEdgeYZ3; //物体的XY、XZ、YZ轴线
    public GameObject gmeEdgeYZ4; //物体的XY、XZ、YZ轴线

    /// <summary>
    /// The twelve edge line renderers are switched on or off with labObj.isVisible in Start and in
    /// every Update, and ReFreshArrow paints them in colorDates[0].
    /// </summary>
    public LineRenderer lineRenderEdgeXY1; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY2; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY3; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY4; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY_1; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY_2; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY_3; //物体的XY轴线
    public LineRenderer lineRenderEdgeXY_4; //物体的XY轴线
    public LineRenderer lineRenderEdgeYZ1; //物体的XY、XZ、YZ轴线
    public LineRenderer lineRenderEdgeYZ2; //物体的XY、XZ、YZ轴线
    public LineRenderer lineRenderEdgeYZ3; //物体的XY、XZ、YZ轴线
    public LineRenderer lineRenderEdgeYZ4; //物体的XY、XZ、YZ轴线

    /// <summary>
    /// Six panels that the arrow raycasts hit. They count for hits only while on the layer that
    /// SetLayerToTestPaper assigns, and gmePanelTest1's layer decides whether either layer method
    /// acts at all.
    /// </summary>
    public GameObject gmePanelTest1; //显示测试底板用的
    public GameObject gmePanelTest2; //显示测试底板用的
    public GameObject gmePanelTest3; //显示测试底板用的
    public GameObject gmePanelTest4; //显示测试底板用的
    public GameObject gmePanelTest5; //显示测试底板用的
    public GameObject gmePanelTest6; //显示测试底板用的
    /// <summary>
    /// Its MeshRenderer is switched with labObj.isVisible together with the edge lines.
    /// </summary>
    public GameObject gmeCubeHighLight; //物体选中后的高亮框

    public bool isNeedRefreshArrow; //是否需要刷新箭头

    /// <summary>
    /// Arrows created by ReFreshArrow and parented to this object; each full redraw destroys every
    /// entry and clears the list before building new ones.
    /// </summary>
    public List<GameObject> gmeArrows; //各方向箭头

    /// <summary>
    /// Snapshots from the last redraw. ReFreshArrow returns early while all seven values from
    /// colOld through bOldboolDates2 still match labObj. Update compares bOldVisible and
    /// VecOldScale to decide when to force a redraw.
    /// </summary>
    private bool bOldVisible = false;
    private Vector3 VecOldScale;
    private Vector3 VecdNewtonVector;
    private Color colOld;
    private float fOldFloatDates0;
    private bool bOldboolDates0;
    private bool bOldboolDates1;
    private bool bOldboolDates2;

    /// <summary>
    /// Suffix-to-case tables. They are static, so each is built on its first use and then shared by
    /// every instance. Each switch below numbers its cases by its own table, so the two may order
    /// keys differently, but a new variable needs an entry and a case in both.
    /// </summary>
    private static Dictionary<string, int> name2numberRefresh;
    private static Dictionary<string, int> name2numberWrite;
    #endregion

    public override void Awake()
    {
        // base.Awake runs first; the minimum scale of 0.1 on each axis is set on the inherited
        // limit fields after it returns.
        base.Awake();

        fMin_Scale_X = 0.1f;
        fMin_Scale_Y = 0.1f;
        fMin_Scale_Z = 0.1f;

        labObj = new LabObjectNewton(); // 物体的各类参数

        labObj.gmeObj = this.gameObject;
        // Post-increment: the name uses the counter's current value and Lab3D.ObjNameNO moves on,
        // so ObjNameNO - 1 below refers to the same number.
        name = LanguageLoad.Read(28790) + Lab3D.ObjNameNO++;
        labObj.name = name;

        // Gives the display name the same number as the object name, then raises it until no other
        // record in Lab3D.labObjs shows that name. Example: a counter of 5 gives suffix 5; if
        // another record already shows it, objNum 1 gives 6. Setting i to -1 restarts the scan at
        // index 0, so earlier records are checked against the new name too.
        int objNum = 0;
        labObj.showName = LanguageLoad.Read(28828) + (Lab3D.ObjNameNO - 1 + objNum);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                objNum++;
                labObj.showName = LanguageLoad.Read(28828) + (Lab3D.ObjNameNO - 1 + objNum);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = LanguageLoad.Read(28840);
        labObj.type = LanguageLoad.Read(28958);
        // Type 901 is one of the two types ReFreshArrow notifies, so another instance of this
        // class listed in NewtonCommon.labObjNewtons receives that message.
        labObj.iNewtonType = 901;
        labObj.iSelectOrder = 2; //显示选择框的层级
        // position0, eulerAngles0 and scale0 store the transform as it stands when Awake runs.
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
        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0f, 0f, 0f);
        labObj.fEmissionLevel = 0f;

        labObj.InitNewtonObject(this.gameObject);

        // Sizes are the body's local scale in lab units: x gives length, y gives height and z
        // gives width. With a dScale of 10, a scale of (0.5, 1, 2) would give length 5, height 10
        // and width 20.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;

        // Index 0 of both lists is the single vector this object uses: dNewtonVector0 holds the
        // starting value and dNewtonVector the current one, both (0, 0, 10) here. Every method
        // below reads index 0, so each list needs at least one entry.
        labObj.dNewtonVector0.Add(new Vector3(0f, 0f, 10f));
        labObj.dNewtonVector.Add(new Vector3(0f, 0f, 10f)); // 向量

        // colorDates[0] colors the arrows and edges. boolDates[0] allows any arrows, boolDates[1]
        // adds rows beside the center arrow and boolDates[2] adds columns. floatDates[0] is the
        // spacing between rows and columns, here 1.2. ReFreshArrow indexes all of these, so the
        // one, three and one entries added here are required.
        labObj.colorDates.Add(new Color(64 / 255f, 255 / 255f, 128 / 255f));

        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);

        labObj.floatDates.Add(1.2f);

        labObj.isMenuEnable = true;

        // Menu with two entries, each given state 2; iCount matches the length of both arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = LanguageLoad.Read(10290);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = LanguageLoad.Read(10380);
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = LanguageLoad.Read(27184);

        // Added last, after every field is filled, so the record was not yet in Lab3D.labObjs
        // during the name scan above.
        Lab3D.labObjs.Add(labObj);
    }

    public override void Start()
    {
        #region 变量设置

        LabProgram.BL variableName;

        #endregion

        // base.Start runs before any of this object's own setup.
        base.Start();

        oldGmeBodyScale = gmeBody.transform.localScale;

        // Order matters. PreparObjDatasForRun moves the transform to the stored starting values.
        // DealObjDatasInUpdate_Stop then reads the transform back, so the starting values match
        // what Unity holds, with angles in the 0 to 360 form of eulerAngles. Only then are arrows
        // drawn.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();
        ReFreshArrow();
        // Storing the negated scale makes the first Update see a scale change and redraw once
        // more. bOldVisible starts equal to isVisible, so visibility alone does not trigger that
        // redraw.
        VecOldScale = -gmeBody.transform.localScale;
        bOldVisible = labObj.isVisible;

        // Registers fourteen program variables, each named showName plus a suffix text, in this
        // order: vector x, y and z; position x, y and z; angles x, y and z; length, width and
        // height; then the two flags. The suffixes are the keys of name2numberRefresh and
        // name2numberWrite, which is how RefreshBL and WriteBLToObj find them. Each name is fixed
        // here with the showName this object has at Start.
        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27324);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27314);
        variableName.strInitValue = labObj.dNewtonVector[0].x.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27352);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27342);
        variableName.strInitValue = labObj.dNewtonVector[0].y.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27380);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27370);
        variableName.strInitValue = labObj.dNewtonVector[0].z.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27406);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27398);
        variableName.strInitValue = labObj.x.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27428);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27420);
        variableName.strInitValue = labObj.y.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27450);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27442);
        variableName.strInitValue = labObj.z.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27480);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27464);
        variableName.strInitValue = labObj.rx.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27512);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27496);
        variableName.strInitValue = labObj.ry.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27544);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27528);
        variableName.strInitValue = labObj.rz.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(29010);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(28992);
        variableName.strInitValue = labObj.dLength.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27608);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27592);
        variableName.strInitValue = labObj.dWidth.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(29040);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(29022);
        variableName.strInitValue = labObj.dHeight.ToString();
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27706);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27688);
        // Flags are stored as one of two language texts, Read(3638) for true and Read(4198) for
        // false; RefreshBL writes the same pair.
        if (labObj.isEnable)
            variableName.strInitValue = LanguageLoad.Read(3638);
        else
            variableName.strInitValue = LanguageLoad.Read(4198);
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        variableName = new LabProgram.BL();
        variableName.strNote = LanguageLoad.Read(27736);
        variableName.strType = string.Empty;
        variableName.name = labObj.showName + LanguageLoad.Read(27716);
        if (labObj.isVisible)
            variableName.strInitValue = LanguageLoad.Read(3638);
        else
            variableName.strInitValue = LanguageLoad.Read(4198);
        variableName.strValue = variableName.strInitValue;
        LabProgram.BLs.Add(variableName);

        // Edge lines and the highlight box take the visibility state before the first Update.
        lineRenderEdgeXY1.enabled = labObj.isVisible;
        lineRenderEdgeXY2.enabled = labObj.isVisible;
        lineRenderEdgeXY3.enabled = labObj.isVisible;
        lineRenderEdgeXY4.enabled = labObj.isVisible;
        lineRenderEdgeXY_1.enabled = labObj.isVisible;
        lineRenderEdgeXY_2.enabled = labObj.isVisible;
        lineRenderEdgeXY_3.enabled = labObj.isVisible;
        lineRenderEdgeXY_4.enabled = labObj.isVisible;
        lineRenderEdgeYZ1.enabled = labObj.isVisible;
        lineRenderEdgeYZ2.enabled = labObj.isVisible;
        lineRenderEdgeYZ3.enabled = labObj.isVisible;
        lineRenderEdgeYZ4.enabled = labObj.isVisible;
        gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
    }

    /// <summary>
    /// 每帧同步物体数据、边线显示与箭头
    /// </summary>
    public override void Update()
    {
        // base.Update runs before this object's own synchronisation.
        base.Update();

        // Only the selected object copies its transform into labObj, so moving one object does not
        // rewrite the data of the others. State 0 copies into the starting values and state 1 or 2
        // into the current values; any other state copies nothing.
        if (Lab3D.lastSelectedGmeObjName == transform.gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
                DealObjDatasInUpdate_Stop();
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
                DealObjDatasInUpdate_RuningAndPause();
        }

        // Runs after the capture above. A selected object's new starting values therefore reach
        // the current values and the transform in the same frame, and an unselected object in
        // state 0 is held at its starting values every frame. Reversing the two steps would snap a
        // dragged object back to its old place.
        if (Lab3D.iPlayStation == 0)
            PreparObjDatasForRun();

        // The variable table is refreshed every frame in every play state.
        RefreshBL();

        lineRenderEdgeXY1.enabled = labObj.isVisible;
        lineRenderEdgeXY2.enabled = labObj.isVisible;
        lineRenderEdgeXY3.enabled = labObj.isVisible;
        lineRenderEdgeXY4.enabled = labObj.isVisible;
        lineRenderEdgeXY_1.enabled = labObj.isVisible;
        lineRenderEdgeXY_2.enabled = labObj.isVisible;
        lineRenderEdgeXY_3.enabled = labObj.isVisible;
        lineRenderEdgeXY_4.enabled = labObj.isVisible;
        lineRenderEdgeYZ1.enabled = labObj.isVisible;
        lineRenderEdgeYZ2.enabled = labObj.isVisible;
        lineRenderEdgeYZ3.enabled = labObj.isVisible;
        lineRenderEdgeYZ4.enabled = labObj.isVisible;
        gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = labObj.isVisible;

        // A change in visibility or body scale forces a redraw. VecOldScale is negated first so
        // ReFreshArrow's own unchanged-state check cannot return early. Both snapshots are then
        // set to the current values.
        if (bOldVisible != labObj.isVisible || VecOldScale != gmeBody.transform.localScale)
        {
            VecOldScale = -gmeBody.transform.localScale;
            ReFreshArrow();
            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
        }
    }

    /// <summary>
    /// Scans the whole variable table on each call. It rewrites the value of every entry whose name
    /// is this object's showName exactly, followed by text from the first occurrence of the
    /// separator Read(9514) to the end. That cut suffix includes the separator, so the suffix texts
    /// used as keys must begin with it for a lookup to succeed. Entries of other objects fail the
    /// prefix test and are skipped.
    /// </summary>
    private void RefreshBL()//把物体的当前数据写回变量表
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(LanguageLoad.Read(9514)))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(LanguageLoad.Read(9514))) == labObj.showName)
            {
                string strSubBL = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(LanguageLoad.Read(9514)), LabProgram.BLs[i].name.Length - LabProgram.BLs[i].name.IndexOf(LanguageLoad.Read(9514)));

                // Each matching entry is stamped with the current lab time, even when its suffix
                // is not in the table.
                LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

                // Built on the first call only; the fourteen Add calls would throw
                // ArgumentException if two suffix texts came back equal.
                if (name2numberRefresh == null)
                {
                    #region name2number

                    name2numberRefresh = new Dictionary<string, int>(14);
                    name2numberRefresh.Add(LanguageLoad.Read(27314), 0);
                    name2numberRefresh.Add(LanguageLoad.Read(27342), 1);
                    name2numberRefresh.Add(LanguageLoad.Read(27370), 2);
                    name2numberRefresh.Add(LanguageLoad.Read(27398), 3);
                    name2numberRefresh.Add(LanguageLoad.Read(27420), 4);
                    name2numberRefresh.Add(LanguageLoad.Read(27442), 5);
                    name2numberRefresh.Add(LanguageLoad.Read(27464), 6);
                    name2numberRefresh.Add(LanguageLoad.Read(27496), 7);
                    name2numberRefresh.Add(LanguageLoad.Read(27528), 8);
                    name2numberRefresh.Add(LanguageLoad.Read(28992), 9);
                    name2numberRefresh.Add(LanguageLoad.Read(27592), 10);
                    name2numberRefresh.Add(LanguageLoad.Read(29022), 11);
                    name2numberRefresh.Add(LanguageLoad.Read(27688), 12);
                    name2numberRefresh.Add(LanguageLoad.Read(27716), 13);
                    #endregion
                }

                int number;
                if (name2numberRefresh.TryGetValue(strSubBL, out number))
                {
                    switch (number)
                    {
                        case 0:
                            // These are current values; in state 0 they equal the starting values,
                            // because Update calls PreparObjDatasForRun just before RefreshBL.
                            LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                            break;
                        case 1:
                            LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                            break;
                        case 2:
                            LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                            break;
                        case 3:
                            LabProgram.BLs[i].strValue = labObj.x.ToString();
                            break;
                        case 4:
                            LabProgram.BLs[i].strValue = labObj.y.ToString();
                            break;
                        case 5:
                            LabProgram.BLs[i].strValue = labObj.z.ToString();
                            break;
                        case 6:
                            LabProgram.BLs[i].strValue = labObj.rx.ToString();
                            break;
                        case 7:
                            LabProgram.BLs[i].strValue = labObj.ry.ToString();
                            break;
                        case 8:
                            LabProgram.BLs[i].strValue = labObj.rz.ToString();
                            break;
                        case 9:
                            LabProgram.BLs[i].strValue = labObj.dLength.ToString();
                            break;
                        case 10:
                            LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                            break;
                        case 11:
                            LabProgram.BLs[i].strValue = labObj.dHeight.ToString();
                            break;
                        case 12:
                            if (labObj.isEnable)
                            {
                                LabProgram.BLs[i].strValue = LanguageLoad.Read(3638);
                            }
                            else
                            {
                                LabProgram.BLs[i].strValue = LanguageLoad.Read(4198);
                            }
                            break;
                        case 13:
                            if (labObj.isVisible)
                            {
                                LabProgram.BLs[i].strValue = LanguageLoad.Read(3638);
                            }
                            else
                            {
                                LabProgram.BLs[i].strValue = LanguageLoad.Read(4198);
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 主要是将变量的改动回写到物体上
    /// </summary>
    /// <param name="strSubBL"></param>
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the suffix without the separator; prepending it rebuilds the key form.
        // The new value is read from LabProgram.strValue_tmp, not from an argument, so the caller
        // must set that first.
        strSubBL = LanguageLoad.Read(9514) + strSubBL;

        // Same keys as name2numberRefresh, but numbered with the two flags first; only this
        // method's switch depends on this numbering.
        if (name2numberWrite == null)
        {
            #region name2number

            name2numberWrite = new Dictionary<string, int>(14);
            name2numberWrite.Add(LanguageLoad.Read(27688), 0);
            name2numberWrite.Add(LanguageLoad.Read(27716), 1);
            name2numberWrite.Add(LanguageLoad.Read(27314), 2);
            name2numberWrite.Add(LanguageLoad.Read(27342), 3);
            name2numberWrite.Add(LanguageLoad.Read(27370), 4);
            name2numberWrite.Add(LanguageLoad.Read(27398), 5);
            name2numberWrite.Add(LanguageLoad.Read(27420), 6);
            name2numberWrite.Add(LanguageLoad.Read(27442), 7);
            name2numberWrite.Add(LanguageLoad.Read(27464), 8);
            name2numberWrite.Add(LanguageLoad.Read(27496), 9);
            name2numberWrite.Add(LanguageLoad.Read(27528), 10);
            name2numberWrite.Add(LanguageLoad.Read(28992), 11);
            name2numberWrite.Add(LanguageLoad.Read(27592), 12);
            name2numberWrite.Add(LanguageLoad.Read(29022), 13);
            #endregion
        }

        int number;
        // An unknown suffix matches no case and changes nothing. float.Parse throws
        // FormatException on text that is not a number, and in every case the parse runs before
        // any field is assigned, so a failed parse leaves labObj as it was.
        if (name2numberWrite.TryGetValue(strSubBL, out number))
        {
            switch (number)
            {
                case 0:
                    {
                        // Any number of at least 0.5 means true: 1 and 0.5 turn the flag on, while
                        // 0 and 0.49 turn it off.
                        if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                            labObj.isEnable = true;
                        else
                        {
                            labObj.isEnable = false;
                        }
                        break;
                    }
                case 1:
                    {
                        if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                            labObj.isVisible = true;
                        else
                        {
                            labObj.isVisible = false;
                        }
                        break;
                    }
                case 2:
                    {
                        // Only the x component changes. In state 0 the starting vector is updated
                        // as well, because otherwise the next PreparObjDatasForRun in Update would
                        // restore the old one. During a run only the current vector changes, and
                        // it is replaced by the starting vector once the state returns to 0.
                        // ReFreshArrow redraws at once because the vector snapshot now differs.
                        labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                            labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                        ReFreshArrow();
                        break;
                    }
                case 3:
                    {
                        labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                            labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                        ReFreshArrow();
                        break;
                    }
                case 4:
                    {
                        labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                            labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                        ReFreshArrow();
                        break;
                    }
                case 5:
                    // In state 0 the starting value is set, and PreparObjDatasForRun copies every
                    // starting value into the current values and the transform; setting x alone
                    // would be undone by that copy. In state 1 or 2, Refresh applies the current
                    // values straight to the transform.
                    labObj.x = float.Parse(LabProgram.strValue_tmp);

                    if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                    {
                        labObj.x0 = labObj.x;
                        PreparObjDatasForRun();
                    }
                    else
                        Refresh();
                    break;
                case 6:
                    labObj.y = float.Parse(LabProgram.strValue_tmp);

                    if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                    {
                        labObj.y0 = labObj.y;
                        PreparObjDatasForRun();
                    }
                    else
                        Refresh();
                    break;
                case 7:
                    labObj.z = float.Parse(LabProgram.strValue_tmp);

                    if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                    {
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else
                        Refresh();
                    break;
                case 8:
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);

                    if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                    {
                        labObj.rx0 = labObj.rx;
                        PreparObjDatasForRun();
                    }
                    else
                        Refresh();
                    break;
                case 9:
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);

                    if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                    {
                        labObj.ry0 = labObj.ry;
                        PreparObjDatasForRun();
                    }
                    else
                        Refresh();
                    break;
                case 10:
                    {
                        labObj.rz = float.Parse(LabProgram.strValue_tmp);

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                        {
                            labObj.rz0 = labObj.rz;
                            PreparObjDatasForRun();
                        }
                        else
                            Refresh();
                        break;
                    }
                case 11:
                    {
                        // Negative sizes are clamped to 0: -3 becomes 0 while 4.5 stays 4.5. A
                        // size of 0 gives the body a zero scale on that axis.
                        labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                        if (labObj.dLength < 0d)
                            labObj.dLength = 0d;

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                        {
                            labObj.dLength0 = labObj.dLength;
                            PreparObjDatasForRun();
                        }
                        else
                            Refresh();
                        break;
                    }
                case 12:
                    {
                        labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                        if (labObj.dWidth < 0d)
                            labObj.dWidth = 0d;

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                        {
                            labObj.dWidth0 = labObj.dWidth;
                            PreparObjDatasForRun();
                        }
                        else
                            Refresh();
                        break;
                    }
                case 13:
                    {
                        labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
                        if (labObj.dHeight < 0d)
                            labObj.dHeight = 0d;

                        if (Lab3D.iPlayStation == 0) // 如果物体在未运行的设置中
                        {
                            labObj.dHeight0 = labObj.dHeight;
                            PreparObjDatasForRun();
                        }
                        else
                            Refresh();
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// 按当前数据刷新物体的位置、角度和尺寸
    /// </summary>
    public void Refresh()
    {
        // Divides lab units by NewtonCommon.dScale to get transform units, the inverse of
        // DealObjDatasInUpdate_RuningAndPause, and passes angles through in degrees. Length goes
        // to x, height to y and width to z of the body scale, so with a dScale of 10 a length of 5
        // becomes 0.5.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>
    /// Sets the edge colors on every call, then redraws the arrows only if the color, body scale,
    /// vector, spacing or one of the three arrow flags changed since the last redraw. Each arrow
    /// runs between the points where rays cast from inside the box hit the test panels, so it spans
    /// the box along the vector.
    /// </summary>
    private void ReFreshArrow()//实现界面向量的刷新
    {
        lineRenderEdgeXY1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY4.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_4.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ3.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ4.material.color = labObj.colorDates[0];

        if (colOld == labObj.colorDates[0]
            && VecOldScale == gmeBody.transform.localScale
            && VecdNewtonVector == labObj.dNewtonVector[0]
            && fOldFloatDates0 == labObj.floatDates[0]
            && bOldboolDates0 == labObj.boolDates[0]
            && bOldboolDates1 == labObj.boolDates[1]
            && bOldboolDates2 == labObj.boolDates[2])
            return;

        // The rays below hit only the panel layer, so the panels must be moved onto it before
        // casting.
        SetLayerToTestPaper();

        // Sends the message named by Read(27746) to each other record of type 801 or 901.
        // SendMessage calls a method of that name on the scripts of the receiving GameObject. This
        // object's own record is skipped.
        foreach (LabObjectNewton obj in NewtonCommon.labObjNewtons)
        {
            if ((obj.iNewtonType == 801 || obj.iNewtonType == 901) && obj != labObj)
                obj.gmeObj.SendMessage(LanguageLoad.Read(27746));
        }

        // Snapshots are stored before drawing. A later call with the same state therefore returns
        // early, even when this call ends up drawing nothing because a ray missed or arrows are
        // off.
        colOld = labObj.colorDates[0];
        VecOldScale = gmeBody.transform.localScale;
        VecdNewtonVector = labObj.dNewtonVector[0];
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];

        RaycastHit hit;
        // Rays start at this object's world position and follow the vector taken into world space.
        // TransformVector also applies the transform's scale, which can tilt the ray direction but
        // does not change its reach of 10000.
        Vector3 v3CenterTemp = transform.TransformPoint(0f, 0f, 0f);
        Vector3 v3Temp = transform.TransformVector(labObj.dNewtonVector[0]);
        // v3NoHit marks an end that no ray reached; if either ray misses, a check below returns
        // without drawing.
        Vector3 v3NoHit = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
        Vector3 v3Start = v3NoHit;
        Vector3 v3End = v3NoHit;
        Vector3 v3Middle = Vector3.zero;
        GameObject tempObj = null;

        int iTemp = 1 << LayerMask.NameToLayer(LanguageLoad.Read(27784));

        // The forward hit becomes the arrow's end and the backward hit its start, so the arrow
        // points along the vector.
        if (Physics.Raycast(v3CenterTemp, v3Temp, out hit, 10000f, iTemp))
            v3End = hit.point;
        if (Physics.Raycast(v3CenterTemp, -v3Temp, out hit, 10000f, iTemp))
            v3Start = hit.point;

        // Old arrows are removed before any of the returns below, so turning arrows off, hiding
        // the object or zeroing the vector leaves none behind.
        foreach (GameObject obj_arrow in gmeArrows)
        {
            GameObject.DestroyImmediate(obj_arrow);
        }

        gmeArrows.Clear();

        if (!labObj.boolDates[0] || !labObj.isVisible)
            return;
        if (v3Start == v3NoHit || v3End == v3NoHit)
            return;
        if (labObj.dNewtonVector[0].magnitude == 0f)
            return;

        //中心箭头
        tempObj = Instantiate(Resources.Load(LanguageLoad.Read(27806)), v3Start, Quaternion.identity) as GameObject;
        // Each arrow is parented to this object, so it moves with it between redraws.
        tempObj.transform.SetParent(gameObject.transform);
        tempObj.transform.LookAt(v3End);
        tempObj.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(v3Start, v3End)); //改长度的顺序很重要不能调换
        tempObj.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
        gmeArrows.Add(tempObj);

        // The center arrow's midpoint is where rows start on both sides.
        v3Middle = (v3Start + v3End) / 2f;
        Vector3 v3RowCenter = v3Middle;

        // Chooses the turning axis for the row step: Y, unless the vector lies within 45 degrees
        // of the Y line (an angle below 45 or above 135), in which case X. For the starting vector
        // (0, 0, 10) the angle to Y is 90, so Y is used.
        Vector3 v3AxisRotate = new Vector3(0f, 1f, 0f);
        float fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 1f, 0f));
        if (fAngle < 45f || fAngle > 135f)
            v3AxisRotate = new Vector3(1f, 0f, 0f);

        // Chooses the axis crossed with the vector for the column step: Z, unless the vector lies
        // within 45 degrees of the Z line, in which case X. The angle to the chosen axis then lies
        // between 45 and 135, so the cross product has a length between about 0.71 and 1 and is
        // never zero. For (0, 0, 10) the angle to Z is 0, so X is used, the cross product is (0,
        // 1, 0) and columns step along local Y.
        Vector3 v3AxisCross = new Vector3(0f, 0f, 1f);
        fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 0f, 1f));
        if (fAngle < 45f || fAngle > 135f)
            v3AxisCross = new Vector3(1f, 0f, 0f);

        // fHLength is the signed row step and fOffset the signed distance walked. fOffset is 0
        // only on the first pass, which grows the center column from v3Middle without adding a row
        // arrow, because the center arrow already sits there.
        float fHLength = labObj.floatDates[0];
        float fOffset = 0f;
        if (fHLength == 0f) return;

        // The outer loop walks rows to one side first with a positive step. When it leaves the
        // box, it restarts from the middle with a negative step, and it ends when that side also
        // leaves the box. A zero spacing would never move the point, so it returns before the loop.
        while (true)
        {
            // Next row point: one step from the last row's midpoint along the turned vector.
            // TransformDirection applies this object's rotation but not its scale. The row
            // continues only while this point is inside the box.
            v3CenterTemp = v3RowCenter + fHLength * transform.TransformDirection(Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, v3AxisRotate, 90f));

            if (IsInArea_Vector3(v3CenterTemp))
            {
                //第一方向的一排箭头
                if (fOffset != 0f && labObj.boolDates[1])
                {
                    // Rays from the row point find this row's own ends. The new midpoint becomes
                    // the base for the next row and for this row's columns.
                    if (Physics.Raycast(v3CenterTemp, v3Temp, out hit, 10000f, iTemp))
                        v3End = hit.point;
                    if (Physics.Raycast(v3CenterTemp, -v3Temp, out hit, 10000f, iTemp))
                        v3Start = hit.point;

                    tempObj = Instantiate(Resources.Load(LanguageLoad.Read(27806)), v3Start, Quaternion.identity) as GameObject;
                    tempObj.transform.SetParent(gameObject.transform);
                    tempObj.transform.LookAt(v3End);
                    tempObj.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(v3Start, v3End)); //改长度的顺序很重要不能调换
                    tempObj.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(tempObj);

                    v3RowCenter = (v3Start + v3End) / 2f;
                }

                //第二方向的一列箭头
                if (labObj.boolDates[2])
                {
                    // Columns grow from the current row's midpoint with a positive step until a
                    // point leaves the box, then restart from that midpoint with a negative step
                    // until that side leaves too. Every column point inside the box gets an arrow,
                    // since the row arrow already sits at the base.
                    float fVLength = labObj.floatDates[0];
                    Vector3 v3ColumnCenter = v3RowCenter;

                    while (true)
                    {
                        // With spacing 1.2 and vector (0, 0, 10), points move 1.2 along local Y on
                        // each pass, each from the midpoint of the arrow just made.
                        v3CenterTemp = v3ColumnCenter + fVLength * transform.TransformDirection(Vector3.Cross(labObj.dNewtonVector[0].normalized, v3AxisCross));

                        if (IsInArea_Vector3(v3CenterTemp))
                        {
                            if (Physics.Raycast(v3CenterTemp, v3Temp, out hit, 10000f, iTemp))
                                v3End = hit.point;
                            if (Physics.Raycast(v3CenterTemp, -v3Temp, out hit, 10000f, iTemp))
                                v3Start = hit.point;

                            tempObj = Instantiate(Resources.Load(LanguageLoad.Read(27806)), v3Start, Quaternion.identity) as GameObject;
                            tempObj.transform.SetParent(gameObject.transform);
                            tempObj.transform.LookAt(v3End);
                            tempObj.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(v3Start, v3End)); //改长度的顺序很重要不能调换
                            tempObj.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(tempObj);

                            v3ColumnCenter = (v3Start + v3End) / 2f;
                        }
                        else if (fVLength > 0f)
                        {
                            fVLength = -labObj.floatDates[0];
                            v3ColumnCenter = v3RowCenter;
                        }
                        else if (fVLength < 0f)
                        {
                            break;
                        }
                    }
                }
            }
            else if (fHLength > 0f)
            {
                // First side done: switch to the negative step and restart from the center
                // midpoint. fOffset is reset here, but the step added below makes it negative
                // before the next pass, so the next row point does get an arrow.
                fHLength = -labObj.floatDates[0];
                v3RowCenter = v3Middle;
                fOffset = 0f;
            }
            else if (fHLength < 0f)
            {
                return;
            }

            // With rows off, the loop ends after one pass, leaving the center arrow and its
            // column.
            if (!labObj.boolDates[1])
                return;

            fOffset += fHLength;
        }
    }

    /// <summary>
    /// 第一遍初始化，
    /// </summary>
    public void PreparObjDatasForRun()
    {
        // Copies every starting value into its current value, the vector included, then applies
        // them to the transform the same way Refresh does. Update calls this every frame in state
        // 0, and WriteBLToObj calls it after editing a starting value.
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

        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>
    /// Reads the transform into the starting values in lab units, the reverse of
    /// PreparObjDatasForRun. Angles come from eulerAngles, which Unity reports between 0 and 360,
    /// so a starting angle of -30 reads back as 330.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }

    /// <summary>
    /// 运行或暂停时用物体的当前状态更新labobject的内容
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Same conversion as DealObjDatasInUpdate_Stop but into the current values, leaving the
        // starting values for PreparObjDatasForRun to restore later.
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;
        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;
        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }

    /// <summary>
    /// 填写属性面板
    /// </summary>
    private void SetPropertyPanel()
    {
        // Rebuilds Lab3D.propertySets from scratch as 24 entries in a fixed order: header, name,
        // vector x, y and z, one Read(7950) entry, header, color, boolDates[0], density,
        // boolDates[1], boolDates[2], header, position x, y and z, header, angles x, y and z,
        // header, then length, width and height. ApplyPropertyPanel reads them back by position
        // alone, so inserting or moving an entry here needs the same change there.
        PropertySet propertySet;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LanguageLoad.Read(27910);
        propertySet.strType = LanguageLoad.Read(6726);
        Lab3D.propertySets.Add(propertySet);

        //名称
        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(27930);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LanguageLoad.Read(7964);
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        //向量
        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(27944);
        propertySet.strEnd = LanguageLoad.Read(27964);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        // The panel shows the starting vector, not the current one.
        propertySet.dProperty = labObj.dNewtonVector0[0].x;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(27970);
        propertySet.strEnd = LanguageLoad.Read(27964);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonVector0[0].y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(27990);
        propertySet.strEnd = LanguageLoad.Read(27964);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonVector0[0].z;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = LanguageLoad.Read(7950);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LanguageLoad.Read(28010);
        propertySet.strType = LanguageLoad.Read(6726);
        Lab3D.propertySets.Add(propertySet);

        //颜色
        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28030);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LanguageLoad.Read(8094);
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28044);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LanguageLoad.Read(8020);
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        //箭头密度
        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28058);
        propertySet.strEnd = LanguageLoad.Read(28072);
        propertySet.strType = LanguageLoad.Read(8052);
        // The panel shows density, the inverse of spacing, so a spacing of 1.2 shows as about
        // 0.833. If the panel keeps density between dmin and dmax, spacing ranges from 10 down to
        // 0.5.
        propertySet.fProperty = 1f / labObj.floatDates[0];
        propertySet.dmin = 0.1;
        propertySet.dmax = 2d;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28086);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LanguageLoad.Read(8020);
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28104);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LanguageLoad.Read(8020);
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LanguageLoad.Read(28122);
        propertySet.strType = LanguageLoad.Read(6726);
        Lab3D.propertySets.Add(propertySet);

        //位置
        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28142);
        propertySet.strEnd = LanguageLoad.Read(28158);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        // Passing the value through the Lab3D.strNumberRule format and back gives the panel the
        // formatted number rather than the raw double.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28164);
        propertySet.strEnd = LanguageLoad.Read(28158);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28180);
        propertySet.strEnd = LanguageLoad.Read(28158);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LanguageLoad.Read(28196);
        propertySet.strType = LanguageLoad.Read(6726);
        Lab3D.propertySets.Add(propertySet);

        //角度
        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28216);
        propertySet.strEnd = LanguageLoad.Read(28230);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Angles are accepted from -360 to 360, which covers the 0 to 360 values read from
        // eulerAngles as well as negative entries.
        propertySet.dmin = -360d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360d;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28236);
        propertySet.strEnd = LanguageLoad.Read(28230);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360d;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28250);
        propertySet.strEnd = LanguageLoad.Read(28230);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360d;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LanguageLoad.Read(28264);
        propertySet.strType = LanguageLoad.Read(6726);
        Lab3D.propertySets.Add(propertySet);

        //尺寸
        propertySet = new PropertySet();
        // Sizes appear here as length, width and height, the order ApplyPropertyPanel reads them
        // in; the transform itself maps them to x, z and y.
        propertySet.strName = LanguageLoad.Read(29052);
        propertySet.strEnd = LanguageLoad.Read(28158);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(28304);
        propertySet.strEnd = LanguageLoad.Read(28158);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = LanguageLoad.Read(29066);
        propertySet.strEnd = LanguageLoad.Read(28158);
        propertySet.strType = LanguageLoad.Read(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// 把属性面板的内容写回物体
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // index walks the 24 entries in SetPropertyPanel's order, and each bare index++ skips a
        // header or the Read(7950) entry.
        int index = 0;

        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;

        double dVectorX = Lab3D.propertySets[index++].dProperty;
        double dVectorY = Lab3D.propertySets[index++].dProperty;
        double dVectorZ = Lab3D.propertySets[index++].dProperty;
        // Both the starting and the current vector take the panel value, so the change shows at
        // once in any play state.
        labObj.dNewtonVector0[0] = new Vector3((float)dVectorX, (float)dVectorY, (float)dVectorZ);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        index++;
        index++;
        labObj.colorDates[0] = Lab3D.propertySets[index++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[index++].bProperty;
        // Converts density back to spacing, so a density of 2 gives 0.5. A density of 0 would give
        // float infinity rather than throw.
        labObj.floatDates[0] = 1f / Lab3D.propertySets[index++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[index++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[index++].bProperty;

        index++;
        // Only starting values are set here. The transform is placed from them below, and in state
        // 0 the next Update copies them into the current values.
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;

        index++;
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        index++;
        labObj.dLength0 = Lab3D.propertySets[index++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[index++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[index++].dProperty;

        gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));
        // Negating the stored scale makes ReFreshArrow see a change and redraw even when only
        // position or angles changed, since neither is in its snapshots.
        VecOldScale = -gmeBody.transform.localScale;

        ReFreshArrow();
    }

    /// <summary>
    /// 把测试底板恢复到默认层
    /// </summary>
    public void SetLayerToDefault()
    {
        // gmePanelTest1 stands for all six panels. The method acts only when that panel is on the
        // panel layer, then moves all six to the layer named by Read(532). If the first panel sits
        // on any third layer, neither this method nor SetLayerToTestPaper changes anything.
        if (gmePanelTest1.layer != LayerMask.NameToLayer(LanguageLoad.Read(27784)))
            return;

        gmePanelTest1.layer = LayerMask.NameToLayer(LanguageLoad.Read(532));
        gmePanelTest2.layer = LayerMask.NameToLayer(LanguageLoad.Read(532));
        gmePanelTest3.layer = LayerMask.NameToLayer(LanguageLoad.Read(532));
        gmePanelTest4.layer = LayerMask.NameToLayer(LanguageLoad.Read(532));
        gmePanelTest5.layer = LayerMask.NameToLayer(LanguageLoad.Read(532));
        gmePanelTest6.layer = LayerMask.NameToLayer(LanguageLoad.Read(532));
    }

    /// <summary>
    /// 把测试底板设到射线检测用的层
    /// </summary>
    public void SetLayerToTestPaper()
    {
        // Mirror of SetLayerToDefault: it acts only when gmePanelTest1 is on the Read(532) layer,
        // then moves all six panels onto the layer the arrow raycasts use. ReFreshArrow calls it
        // before casting so the rays can hit the panels.
        if (gmePanelTest1.layer != LayerMask.NameToLayer(LanguageLoad.Read(532)))
            return;

        gmePanelTest1.layer = LayerMask.NameToLayer(LanguageLoad.Read(27784));
        gmePanelTest2.layer = LayerMask.NameToLayer(LanguageLoad.Read(27784));
        gmePanelTest3.layer = LayerMask.NameToLayer(LanguageLoad.Read(27784));
        gmePanelTest4.layer = LayerMask.NameToLayer(LanguageLoad.Read(27784));
        gmePanelTest5.layer = LayerMask.NameToLayer(LanguageLoad.Read(27784));
        gmePanelTest6.layer = LayerMask.NameToLayer(LanguageLoad.Read(27784));
    }
}
