/*
 * Makes its GameObject act as a point charge in the lab scene. Awake builds and registers a
 * LabObjectNewton with a unique display name, a default charge, a text colour, a field-line flag
 * and a two-entry menu. Start publishes the charge, position, enable and visibility values as
 * program variables in LabProgram.BLs. Each frame, Update copies positions between the transform
 * and labObj according to Lab3D.iPlayStation, raises the global refresh flags when position or
 * charge changes, and rewrites this object's program variables. Refresh places the object, sets
 * the sign text and colours, and has RefreshDLX rebuild the child field-line objects when the
 * global line settings change.
 */
using UnityEngine;
using System.Collections.Generic;

public class _DianDianHe_S:MonoBehaviour {

    /// <summary>
    /// Shared state for every method below; it is created in Awake, so Start, Update and the panel
    /// methods depend on Awake having run first.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Needs both a TextMesh and a MeshRenderer, and must be assigned before Start, since both
    /// Start and Refresh call GetComponent on it without a null check.
    /// </summary>
    public GameObject gme3DText;

    /// <summary>
    /// Field-line objects owned by this charge; RefreshDLX destroys and clears them before each
    /// rebuild. The list is not created here, so it must already exist when RefreshDLX runs.
    /// </summary>
    public List<GameObject> gmeDCXs;

    /// <summary>
    /// Last seen position and charge, compared each frame in Update; they start at the zero vector
    /// and 0, so the first frame with a non-zero position or charge raises the refresh flags.
    /// </summary>
    private Vector3 vctOldPosition;
    private double dOldNewtonDatas;

    /// <summary>
    /// Copies of the NewtonCommon step angles and line colour that the current field lines were
    /// built with; RefreshDLX rebuilds only when these differ from the global values.
    /// </summary>
    private float fFuYang_Step ;
    private float fFangWei_Step;
    private Color colDCX;

    public void Awake() {
        //一般要设置的参数
        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;

        //不要用中文、特殊字符等
        (base.gameObject).name = LabStrings.Get(30028) + (Lab3D.ObjNameNO++);
        labObj.name = (base.gameObject).name;

        // Starts from the number just used in the object name and raises it until no registered
        // object has the same showName. Example: the counter was 3, so the suffix is 3; if another
        // object already uses suffix 3, iNumber becomes 1, suffix 4 is tried, and i = -1 restarts
        // the scan from index 0 so that every object is checked again.
        int iNumber = 0;
        labObj.showName = LabStrings.Get(30056) + ((Lab3D.ObjNameNO - 1) + iNumber);
        for (int i = 0; i < Lab3D.labObjs.Count; i++) {
            if (Lab3D.labObjs[i] == labObj) {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName) {
                iNumber++;
                labObj.showName = LabStrings.Get(30056) + ((Lab3D.ObjNameNO - 1) + iNumber);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = LabStrings.Get(30066);
        labObj.type = LabStrings.Get(30164);
        labObj.iNewtonType = 1100;

        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        //
        labObj.limitPYType = 0;
        //
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;
        //
        labObj.limitEYType = 0;
        //
        labObj.limitEZType = 0;

        labObj.limitVXType = 0;
        //
        labObj.limitVYType = 0;
        //
        labObj.limitVZType = 0;

        labObj.colObject = new Color(0.0f, 107.0f / 255.0f, 159.0f / 255.0f);
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;

        //基本不用改
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);
        labObj.fEmissionLevel = 0.0f;

        // Later code reads index 0 of dNewtonDatas0, dNewtonDatas, colorDates and boolDates as the
        // charge, text colour and field-line flag added below.
        labObj.InitNewtonObject(base.gameObject);

        //点电荷电量
        labObj.dNewtonDatas0.Add(1e-9);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        //3D文字颜色
        labObj.colorDates.Add(new Color(196.0f / 255.0f, 196.0f / 255.0f, 196.0f / 255.0f, 1.0f));
        //是否显示电场线
        labObj.boolDates.Add(false);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new UnityEngine.Vector3(30, 30, 0);
        // iCount has to agree with the length of both arrays, which each get one entry per menu
        // item.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = LabStrings.Get(10290);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = LabStrings.Get(10380);
        labObj.labMenu.iMenuState[1] = 2;

        //参数对话框
        labObj.settingDialogName = LabStrings.Get(27184);

        // Registered only after the name scan, so the scan never meets this object.
        Lab3D.labObjs.Add(labObj);
    }

    void Start() {
        // Puts the transform, position and charge back to their stored starting values before the
        // variables below read them.
        PreparObjDatasForRun();
        Refresh();

        //程序块
        //点电荷电量
        LabProgram.BL BL_dDianDianHe = new LabProgram.BL();
        BL_dDianDianHe.name = labObj.showName + LabStrings.Get(30188);
        BL_dDianDianHe.strType = string.Empty;
        BL_dDianDianHe.strNote = LabStrings.Get(30196);
        //
        double dNew = labObj.dNewtonDatas[0];
        BL_dDianDianHe.strInitValue = dNew.ToString();
        BL_dDianDianHe.strValue = BL_dDianDianHe.strInitValue;
        //
        LabProgram.BLs.Add(BL_dDianDianHe);
        /*-------------END-------------*/

        //状态/坐标X
        LabProgram.BL BL_p_X = new LabProgram.BL();
        BL_p_X.name = labObj.showName + LabStrings.Get(27398);
        BL_p_X.strType = string.Empty;
        BL_p_X.strNote = LabStrings.Get(27406);
        BL_p_X.strInitValue = labObj.x.ToString();
        BL_p_X.strValue = BL_p_X.strInitValue;
        //
        LabProgram.BLs.Add(BL_p_X);
        /*-------------END-------------*/

        //状态/坐标Y
        LabProgram.BL BL_p_Y = new LabProgram.BL();
        BL_p_Y.name = labObj.showName + LabStrings.Get(27420);
        BL_p_Y.strType = string.Empty;
        BL_p_Y.strNote = LabStrings.Get(27428);
        BL_p_Y.strInitValue = labObj.y.ToString();
        BL_p_Y.strValue = BL_p_Y.strInitValue;
        //
        LabProgram.BLs.Add(BL_p_Y);
        /*-------------END-------------*/

        //状态/坐标Z
        LabProgram.BL BL_p_Z = new LabProgram.BL();
        BL_p_Z.name = labObj.showName + LabStrings.Get(27442);
        BL_p_Z.strType = string.Empty;
        BL_p_Z.strNote = LabStrings.Get(27450);
        BL_p_Z.strInitValue = labObj.z.ToString();
        BL_p_Z.strValue = BL_p_Z.strInitValue;
        //
        LabProgram.BLs.Add(BL_p_Z);
        /*-------------END-------------*/

        //状态/脚本是否可用
        LabProgram.BL BL_e = new LabProgram.BL();
        BL_e.name = labObj.showName + LabStrings.Get(27688);
        BL_e.strType = string.Empty;
        BL_e.strNote = LabStrings.Get(27706);
        // Boolean state is stored as one of two localized strings, and RefreshBL writes it the
        // same way.
        BL_e.strInitValue = labObj.isEnable ? LabStrings.Get(3638) : LabStrings.Get(4198);
        BL_e.strValue = BL_e.strInitValue;
        //
        LabProgram.BLs.Add(BL_e);
        /*-------------END-------------*/

        //状态/是否可见
        LabProgram.BL BL_v = new LabProgram.BL();
        BL_v.name = labObj.showName + LabStrings.Get(27716);
        BL_v.strType = string.Empty;
        BL_v.strNote = LabStrings.Get(27736);
        BL_v.strInitValue = labObj.isVisible ? LabStrings.Get(3638) : LabStrings.Get(4198);
        BL_v.strValue = BL_v.strInitValue;
        //
        LabProgram.BLs.Add(BL_v);
        /*-------------END-------------*/

        //可见性-是
        if (labObj.isVisible) {
            ((MeshRenderer)(base.gameObject).GetComponent(typeof(MeshRenderer))).enabled = true;
            ((MeshRenderer)gme3DText.GetComponent(typeof(MeshRenderer))).enabled = true;
        }
        //可见性-否
        else {
            ((MeshRenderer)(base.gameObject).GetComponent(typeof(MeshRenderer))).enabled = false;
            ((MeshRenderer)gme3DText.GetComponent(typeof(MeshRenderer))).enabled = false;
        }
    }

    // Update is called once per frame
    void Update() {

        // Uses exact comparisons, so any movement or charge change, however small, sets both
        // global flags for other code to rebuild.
        if ((vctOldPosition != base.gameObject.transform.position) || (dOldNewtonDatas != labObj.dNewtonDatas[0])) {
            vctOldPosition = base.gameObject.transform.position;
            dOldNewtonDatas = labObj.dNewtonDatas[0];
            NewtonCommon.isNeedRefreshDCX = true;
            NewtonCommon.isNeedRefreshDSM = true;
        }

        //选中的物体
        if (Lab3D.lastSelectedGmeObjName == (base.gameObject).name) {
            //开始时
            if ((Lab3D.iPlayStation == 0) || (Lab3D.iPlayStation == 4)) {
                // While selected in state 0 or 4, dragging the object changes its starting
                // position, because the transform is written into x0, y0, z0.
                DealObjDatasInUpdate_Stop();
            }
            //运行中或暂停时
            else if ((Lab3D.iPlayStation == 1) || (Lab3D.iPlayStation == 2) || (Lab3D.iPlayStation == 6)) {
                // In states 1, 2 and 6 only the current values follow the transform, so the
                // starting values stay put for the next reset.
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // Runs after the transform was read, so for the selected object the position round-trips
        // unchanged, while other objects are moved to match labObj.
        Refresh();

        if (Lab3D.iPlayStation == 0) {
            // In state 0 this runs every frame, so current position and charge always revert to
            // their starting values; a change survives only if the starting value was changed too,
            // as WriteBLToObj and ApplyPropertyPanel do.
            PreparObjDatasForRun();
        }
        //程序块
        RefreshBL();

        //可见性-是
        if (labObj.isVisible) {
            ((MeshRenderer)(base.gameObject).GetComponent(typeof(MeshRenderer))).enabled = true;
            ((MeshRenderer)gme3DText.GetComponent(typeof(MeshRenderer))).enabled = true;
        }
        //可见性-否
        else {
            ((MeshRenderer)(base.gameObject).GetComponent(typeof(MeshRenderer))).enabled = false;
            ((MeshRenderer)gme3DText.GetComponent(typeof(MeshRenderer))).enabled = false;
        }

    }

    /// <summary>
    /// Scans the variables of all objects and updates only those whose name prefix equals this
    /// showName.
    /// </summary>
    private void RefreshBL() {
        //程序块，所有物体
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            //不是我的程序块
            if (!LabProgram.BLs[i].name.Contains(LabStrings.Get(9514))) {
                continue;
            }
            // Takes the tail of the name from the first separator onward. Example: name "A" + S +
            // "T", where S is the separator text, gives strSubBL = S + "T" and prefix "A"; the
            // comparisons below match only when the suffix strings begin with S.
            string strSubBL = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(LabStrings.Get(9514)), LabProgram.BLs[i].name.Length - LabProgram.BLs[i].name.IndexOf(LabStrings.Get(9514)));
            //不是我的程序块
            if ((LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(LabStrings.Get(9514))) != labObj.showName)) {
                continue;
            }
            //标记时间
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            //点电荷电量
            if (strSubBL == LabStrings.Get(30188)) {
                LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
            }
            //状态/位置X
            else if (strSubBL == LabStrings.Get(27398)) {
                LabProgram.BLs[i].strValue = labObj.x.ToString();
            }
            //状态/位置Y
            else if (strSubBL == LabStrings.Get(27420)) {
                LabProgram.BLs[i].strValue = labObj.y.ToString();
            }
            //状态/位置Z
            else if (strSubBL == LabStrings.Get(27442)) {
                LabProgram.BLs[i].strValue = labObj.z.ToString();
            }
            //状态/脚本是否可用
            else if (strSubBL == LabStrings.Get(27688)) {
                LabProgram.BLs[i].strValue = (labObj.isEnable) ? LabStrings.Get(3638) : LabStrings.Get(4198);
            }
            //状态/是否可见
            else if (strSubBL == LabStrings.Get(27716)) {
                LabProgram.BLs[i].strValue = (labObj.isVisible) ? LabStrings.Get(3638) : LabStrings.Get(4198);
            }
        }

    }

    //写程序块到物体
    public void WriteBLToObj(string strSubBL) {

        // Callers pass the suffix without the separator; prepending it makes it comparable with
        // the full suffix strings. The new value comes from the shared LabProgram.strValue_tmp,
        // which the caller must set first.
        strSubBL = LabStrings.Get(9514) + strSubBL;

        //状态/脚本是否可用
        if (strSubBL == LabStrings.Get(27688)) {
            // Any value of 0.5 or more counts as true: "1" enables, "0.3" disables. A non-numeric
            // string makes float.Parse throw.
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) {
                labObj.isEnable = true;
            } else {
                labObj.isEnable = false;
            }
        }
        //状态/是否可见
        else if (strSubBL == LabStrings.Get(27716)) {
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) {
                labObj.isVisible = true;
            } else {
                labObj.isVisible = false;
            }
        }
        //点电荷电量
        else if (strSubBL == LabStrings.Get(30188)) {
            // Parsed as float before widening, so the stored charge carries only float precision.
            labObj.dNewtonDatas[0] = (double)float.Parse(LabProgram.strValue_tmp);
            // While stopped, the starting charge must change as well, or Update's per-frame
            // PreparObjDatasForRun would restore the old value.
            if (Lab3D.iPlayStation == 0) {
                labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
            }
        }
        //位置X
        else if (strSubBL == LabStrings.Get(27398)) {
            labObj.x = float.Parse(LabProgram.strValue_tmp);
            //停止状态下有效
            if (Lab3D.iPlayStation == 0) {
                // While stopped, the starting position is changed and the object reset to it;
                // while running, only the current position changes and Refresh moves the
                // transform.
                labObj.x0 = labObj.x;
                PreparObjDatasForRun();
            } else {
                Refresh();
            }
        }
        //位置Y
        else if (strSubBL == LabStrings.Get(27420)) {
            labObj.y = float.Parse(LabProgram.strValue_tmp);
            //停止状态下有效
            if (Lab3D.iPlayStation == 0) {
                labObj.y0 = labObj.y;
                PreparObjDatasForRun();
            } else {
                Refresh();
            }
        }
        //位置Z
        else if (strSubBL == LabStrings.Get(27442)) {
            labObj.z = float.Parse(LabProgram.strValue_tmp);
            //停止状态下有效
            if (Lab3D.iPlayStation == 0) {
                labObj.z0 = labObj.z;
                PreparObjDatasForRun();
            } else {
                Refresh();
            }
        }

    }

    //物体恢复到初始状态
    public void PreparObjDatasForRun() {
        //恢复GameObject到初始状态
        base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        // Scene position is physical position divided by NewtonCommon.dScale, the inverse of the
        // two DealObjDatasInUpdate methods; if dScale were 10, x0 = 5 would place the transform at
        // 0.5.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        // Only the stored rotation values are reset; the transform's rotation is left as it is.
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

    }

    //停止时，用物体GameObject的位置和角度更新labObj的初始值
    public void DealObjDatasInUpdate_Stop() {
        //保存x0, y0...
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        // Unity returns Euler angles in degrees from 0 to 360.
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
    }

    //运行或暂停时，用物体GameObject的位置和角度更新labObj的值
    public void DealObjDatasInUpdate_RuningAndPause() {
        //保存x, y...
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        // Starting values are left untouched, so a later reset returns the object to where it was
        // before running.
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;

        labObj.rx = base.gameObject.transform.eulerAngles.x;
        labObj.ry = base.gameObject.transform.eulerAngles.y;
        labObj.rz = base.gameObject.transform.eulerAngles.z;
    }

    private void SetPropertyPanel() {
        PropertySet propertySet;

        // Entries are added in a fixed order that ApplyPropertyPanel reads back by index: 0 title,
        // 1 name, 2 charge, 3 object colour, 4 text colour, 5 field-line flag, 6 position title, 7
        // X, 8 Y, 9 Z.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 206f);
        Lab3D.PropertyContentHeight = 150f;
        //
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        //标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LabStrings.Get(27910);
        propertySet.strType = LabStrings.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        //物体名称
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(27930);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LabStrings.Get(7964);
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        //点电荷电量
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(30212);
        propertySet.strEnd = LabStrings.Get(30228);
        propertySet.strType = LabStrings.Get(7994);
        propertySet.strPlaceholder = string.Empty;
        // Panel shows and edits the starting charge, not the current one.
        propertySet.dProperty = labObj.dNewtonDatas0[0];
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //物体颜色
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(30234);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LabStrings.Get(8094);
        propertySet.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(propertySet);

        //3D文字颜色
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(30248);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LabStrings.Get(8094);
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        //是否显示电场线
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(30262);
        propertySet.strEnd = string.Empty;
        propertySet.strType = LabStrings.Get(8020);
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        //位置-标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = LabStrings.Get(28122);
        propertySet.strType = LabStrings.Get(6726);
        Lab3D.propertySets.Add(propertySet);

        //X
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(28142);
        propertySet.strEnd = LabStrings.Get(28158);
        propertySet.strType = LabStrings.Get(7994);
        propertySet.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
        // number format.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //Y
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(28164);
        propertySet.strEnd = LabStrings.Get(28158);
        propertySet.strType = LabStrings.Get(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //Z
        propertySet = new PropertySet();
        propertySet.strName = LabStrings.Get(28180);
        propertySet.strEnd = LabStrings.Get(28158);
        propertySet.strType = LabStrings.Get(7994);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    //参数对话框点击“设置”时修改物体属性
    private void ApplyPropertyPanel() {
        // Index walk must match the entry order built in SetPropertyPanel; adding, removing or
        // reordering an entry in one method without the other reads the wrong fields.
        int i = 0;

        //标题
        i++;

        //名称
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        //点电荷电量
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
        // Current charge is reset to the new starting charge at once, in every play state.
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

        //颜色设置
        labObj.colObject = Lab3D.propertySets[i++].colProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;

        //是否显示电场线
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;

        //位置-标题
        i++;

        // Panel values become starting positions only; the current positions change just in the
        // stopped state below.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;

        labObj.y0 = Lab3D.propertySets[i++].dProperty;

        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        //后处理
        base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        //停止状态
        if (Lab3D.iPlayStation == 0) {
            // While running, x, y, z keep their runtime values, so the Refresh call below moves
            // the transform back to them rather than to the new starting position.
            labObj.x = labObj.x0;
            labObj.y = labObj.y0;
            labObj.z = labObj.z0;
        }
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;

        Refresh();
    }

    /// 当物体销毁时
    public void OnDestroy() {
        // Sets both flags so other code rebuilds without this charge.
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;
    }

    /// <summary>
    /// Runs each frame from Update. A positive charge shows the LabStrings.Get(9454) text at the
    /// local origin, a negative one shows LabStrings.Get(9460) raised 0.1 on local Y, and zero
    /// shows no text; the text is also turned to the main camera's angles.
    /// </summary>
    public void Refresh() {
        //物体
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));

        //显示3D文字
        if (labObj.dNewtonDatas[0] > 0) {
            gme3DText.GetComponent<TextMesh>().text = LabStrings.Get(9454);
            //设置3D文字位置
            gme3DText.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        } else if (labObj.dNewtonDatas[0] < 0) {
            gme3DText.GetComponent<TextMesh>().text = LabStrings.Get(9460);
            //设置3D文字位置
            gme3DText.transform.localPosition = new Vector3(0.0f, 0.1f, 0.0f);
        } else {
            gme3DText.GetComponent<TextMesh>().text = string.Empty;
        }
        //
        gme3DText.GetComponent<TextMesh>().color = labObj.colorDates[0];
        //
        gme3DText.transform.eulerAngles = Camera.main.transform.eulerAngles;

        ((MeshRenderer)(base.gameObject).GetComponent(typeof(MeshRenderer))).material.color = labObj.colObject;
        // RefreshDLX returns early unless its settings changed, so calling it every frame does not
        // rebuild the lines every frame.
        RefreshDLX();
    }

    /// <summary>
    /// 按点电荷，创建电场线
    /// </summary>
    public void RefreshDLX() {
        // Position changes and changes of charge sign do not trigger a rebuild here; the lines are
        // children, so they move with the object.
        bool isNeedRestDLX = false;

        //不显示电场线或电量为0
        if (!labObj.boolDates[0] || (labObj.dNewtonDatas[0] == 0)) {
            // Resetting the cached steps to 0 means the next enable rebuilds the lines, as long as
            // a global step is non-zero.
            foreach(GameObject gme in gmeDCXs ) {
                UnityEngine.Object.DestroyImmediate(gme);
            }
            gmeDCXs.Clear();
            fFuYang_Step = 0.0f;
            fFangWei_Step = 0.0f;
            return;
        }
        if (fFuYang_Step != NewtonCommon.fFuYang_Step ) {
            isNeedRestDLX = true;
        }
        if (fFangWei_Step != NewtonCommon.fFangWei_Step ) {
            isNeedRestDLX = true;
        }
        // Colours are compared channel by channel, so any change to r, g, b or a rebuilds the
        // lines.
        if ((colDCX.r != NewtonCommon.colDCX.r) || (colDCX.g != NewtonCommon.colDCX.g) || (colDCX.b != NewtonCommon.colDCX.b) || (colDCX.a != NewtonCommon.colDCX.a)) {
            isNeedRestDLX = true;
        }
        if (!isNeedRestDLX) {
            return;
        }

        foreach(GameObject gme in gmeDCXs ) {
            UnityEngine.Object.DestroyImmediate(gme);
        }
        gmeDCXs.Clear();

        // Raises the global flag so that the newly built lines can be handled by other code.
        NewtonCommon.isNeedRefreshDCX = true;
        fFuYang_Step = NewtonCommon.fFuYang_Step;
        fFangWei_Step = NewtonCommon.fFangWei_Step;
        colDCX = NewtonCommon.colDCX;

        // Half-step offsets stagger the lines away from angle 0; a step of at least 6.2830853,
        // just under 2π, starts at 0 so that a single line is made in that direction.
        float fFuYangStart = fFuYang_Step / 2;
        float fFangWeiStart = fFangWei_Step / 2;
        if (fFangWei_Step >= 6.2830853f) {
            fFangWeiStart = 0.0f;
        }
        if (fFuYang_Step >= 6.2830853f) {
            fFuYangStart = 0.0f;
        }

        float fFuYang = 0.0f;
        float fFangWei = 0.0f;
        float r, y, z;
        GameObject gameObjectNew;
        // Each loop covers one turn from its start angle; the 0.0001 margin keeps float
        // accumulation from adding a repeat at start + 2π. Example: step π/2 gives start π/4 and
        // angles π/4, 3π/4, 5π/4, 7π/4, so both loops together make 16 lines.
        for (fFangWei = fFangWeiStart; fFangWei < Mathf.PI * 2 + fFangWeiStart - 0.0001f; fFangWei += NewtonCommon.fFangWei_Step) {
            for (fFuYang = fFuYangStart; fFuYang < Mathf.PI * 2 + fFuYangStart - 0.0001f; fFuYang += NewtonCommon.fFuYang_Step) {
                // Point on a sphere of radius 0.25 in local space: x =
                // 0.25·cos(elevation)·cos(azimuth), y = 0.25·sin(elevation), z =
                // 0.25·cos(elevation)·sin(azimuth); TransformPoint applies the object's position,
                // rotation and scale.
                r = 0.25f * Mathf.Cos(fFuYang) ;
                z = r * Mathf.Cos(fFangWei);
                y = 0.25f * Mathf.Sin(fFuYang);
                Vector3 vct=base.gameObject.transform.TransformPoint(new Vector3(z, y, r*Mathf.Sin(fFangWei)));
                // Prefab is loaded from Resources by the LabStrings.Get(30278) name and cast with
                // as, so the next lines rely on it being a GameObject.
                gameObjectNew = UnityEngine.Object.Instantiate(Resources.Load(LabStrings.Get(30278)), vct, Quaternion.identity) as GameObject;

                // Parenting makes each line follow the charge and be destroyed along with it.
                gameObjectNew.transform.SetParent(base.gameObject.transform);

                //设置DCX数据
                gameObjectNew.GetComponent<_DianChangXian_S>().Refresh();
                gmeDCXs.Add(gameObjectNew);
            }
        }

    }

}
