/*
 * A Unity microammeter for the lab circuit simulation. It adds one U-type circuit cell between two
 * nodes, with resistance gr, and each circuit update turns a needle toward an angle taken from the
 * cell current. InitCircuit appends four floats and one bool to labObj's lists, Start reads them
 * back into fields, and AfterCircuitUpdate writes them again, all by fixed index. gr, current and
 * voltage are shared as script variables matched by showName. SetPropertyPanel and
 * ApplyPropertyPanel read and write the same five entries by position.
 */
using UnityEngine;
using Lab;
using UnityEngine.UI;
using System;
using Lab.Electrics.Kernel;

/// <summary>
/// 微安
/// </summary>
public class _YiBiao_ZhiZhengShi_WeiAnBiao_S : ElectricsDevice {
    /// <summary>
    /// Needle object under "zhizuo"/"DianMing"; AfterCircuitUpdate checks it exists before rotating
    /// it.
    /// </summary>
    GameObject zhi_zhen;
    /// <summary>
    /// AfterCircuitUpdate uses only this object's RangeMin and RangeMax (-52 to 52) to clamp the
    /// needle; the motion is integrated inline.
    /// </summary>
    private DampedVibrationMotion motion;

    private float gr;                   //内阻
    /// <summary>
    /// Stored in amperes; the panel and the parameter text show it times 1000 as mA.
    /// </summary>
    private float fIMaxg;               //最大电流
    private float over_i;               //过载电流

    private float offset;               //偏移位置
    private float angle_current;        //当前角度
    private float angle_stable;         //稳定时角度
    /// <summary>
    /// Needle angular speed, kept across frames by the integration in AfterCircuitUpdate.
    /// </summary>
    private float fSpeed;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        // This order (gr, fIMaxg, over_i, offset, then isShowParam) is the index layout that Start
        // and AfterCircuitUpdate rely on.
        labObj.floatDates.Add(gr);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);
        labObj.boolDates.Add(isShowParam);

        zhi_zhen = transform.Find("zhizuo").Find("DianMing").gameObject;

        motion = new DampedVibrationMotion();
        motion.SetRange(-52f, 52f);
        motion.ResetTarget(angle_current, angle_stable);

        //初始化电路
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The cell starts with value 0 and resistance gr; once it is added to the shared circuit,
        // the solver fills its i and u.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, gr, 0); //微安表内阻=gr
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        SetParamText();

        //设置显示名
        if (!Lab3D.isLoading) {
            // Tries the suffix ObjNameNO-1. On any clash with another object it raises no and sets
            // j to -1, so the scan restarts at 0. It stops only when no other object has the name.
            // Example: with ObjNameNO 3 and "…S2" taken, it tries "…S3" and rescans the whole
            // list.
            int no = 0;
            labObj.showName = "WaYiBiao_ZhiZhengShi_WeiAnBiao_S" + (Lab3D.ObjNameNO - 1 + no);
            for (int j = 0; j < Lab3D.labObjs.Count; j++) {
                if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName) {
                    no++;
                    labObj.showName = "WaYiBiao_ZhiZhengShi_WeiAnBiao_S" + (Lab3D.ObjNameNO - 1 + no);
                    j = -1;
                }
            }
        }

        //菜单
        labObj.isMenuEnable = true;
        // Two menu entries, each with state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30.0f, 30f, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "显示参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "限值设定";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "WeiAnBiao";
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void XiuFu()
    {
        
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start() {
        base.Start();

        // Overwrites the field values with the persisted ones, by the indices InitCircuit used.
        gr = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        over_i = labObj.floatDates[2];
        offset = labObj.floatDates[3];
        isShowParam = labObj.boolDates[0];

        // Resyncs the cell with the restored gr and clears its value to 0.
        cells[0].r = gr;
        cells[0].value = 0;

        SetParamText();

        //设置脚本参数
        SetShowParam(isShowParam);

        //编辑拓扑
        #region 编辑拓扑
        //微安表
        LabProgram.BL bl = new LabProgram.BL();
        // Script variables are matched by the showName prefix before the last underscore. A name
        // that itself contains "_" still matches in WriteBLToObj and AfterCircuitUpdate.
        bl.name = labObj.showName + "_gr";
        // An empty type lets WriteBLToObj pick this variable, because it skips "float" entries.
        // The two float variables below are only written by this object.
        bl.strType = string.Empty;
        bl.strNote = "电表量程";
        bl.strInitValue = gr.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ElectrodeCurrent0";
        bl.strType = "float";
        bl.strNote = "最大电流";
        // Only a starting value; AfterCircuitUpdate replaces it with the negated cell current, and
        // the voltage variable likewise with the negated u.
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ElectrodeVoltage0";
        bl.strType = "float";
        bl.strNote = "过载电流";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        #endregion
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL) {
        // Takes the first non-float variable whose text before the last "_" equals showName and
        // that ends in "_gr". float.Parse throws on text that is not a number. A negative result
        // is clamped to 0 and copied into both r and value of the cell.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (LabProgram.BLs[i].strType != "float") {
                if (LabProgram.BLs[i].name.Contains("_")) {
                    if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName) {
                        if (LabProgram.BLs[i].name.EndsWith("_gr")) {
                            gr = float.Parse(LabProgram.BLs[i].strValue);
                            if (gr < 0)
                                gr = 0;
                            cells[0].r = gr;
                            cells[0].value = cells[0].r;
                            break;
                        }
                    }
                }
            }
        }
        // Set whether or not a matching variable was found.
        ElectricsCommon.hasChanged = true;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate() {
        // Written back every update so the saved object holds the current settings.
        labObj.floatDates[0] = gr;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = over_i;
        labObj.floatDates[3] = offset;
        labObj.boolDates[0] = isShowParam;

        // The needle uses the negated cell current, the same sign published to _ElectrodeCurrent0
        // below.
        float current = -cells[0].i;
        float gn;

        // Zero current puts the needle at 44.5 degrees, and full scale (current equal to fIMaxg)
        // moves it by 89 degrees. Example: half scale gives 44.5 - 0.5*89 = 0. A zero fIMaxg
        // leaves the needle at 44.5.
        gn = fIMaxg != 0f ? 44.5f - current / fIMaxg * 22.25f * 4f : 44.5f; //虚拟量程是4倍

        // Both branches reduce to g = diff - fSpeed: a pull toward the target minus a damping
        // term. Speed is integrated with a gain of 13 per second, and the angle by the mean of old
        // and new speed. Example: angle 0, target 44.5, speed 0, dt 0.02 gives speed 11.57 and
        // angle 1.504.
        float diff = gn - angle_current;
        float g = 0;
        if (fSpeed > 0) {
            g = diff - Mathf.Abs(fSpeed);
        } else if (fSpeed < 0) {
            g = diff + Mathf.Abs(fSpeed);
        } else {
            g = diff;
        }

        float pre_speed = fSpeed;
        fSpeed = fSpeed + g * Time.deltaTime * 13f;

        angle_current += (pre_speed + fSpeed) / 2 * Time.deltaTime * 13f;

        // Only the angle is clamped to ±52; fSpeed keeps its value at the limit.
        if (angle_current > motion.RangeMax)
            angle_current = motion.RangeMax;
        if (angle_current < motion.RangeMin)
            angle_current = motion.RangeMin;

        if (zhi_zhen) {
            // Keeps the x and y rotation and replaces only z with the new angle.
            Vector3 vRot = zhi_zhen.transform.localRotation.eulerAngles;
            zhi_zhen.transform.localRotation = Quaternion.Euler(vRot.x, vRot.y, angle_current);
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Publishes values to this object's script variables, found by showName prefix and suffix;
        // current and voltage are negated as above.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (LabProgram.BLs[i].name.Contains("_")) {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName) {
                    if (LabProgram.BLs[i].name.EndsWith("_gr")) {
                        LabProgram.BLs[i].strValue = gr.ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("_ElectrodeCurrent0")) {
                        LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("_ElectrodeVoltage0")) {
                        LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                    }
                }
            }
        }
    }

    //刷新面板显示
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText() {
        string strBefore;
        // fIMaxg is shown in mA by scaling by 1000; gr and over_i are shown unscaled.
        strBefore = "fIMaxg=" + (fIMaxg * 1000).ToString() + "(mA)\n";
        strBefore = strBefore + "gr=" + gr.ToString() + "(V/A)\n";
        strBefore = strBefore + "over_i=" + over_i.ToString() + "(A)";

        SetParamText(strBefore);
    }

    //属性面板更改时更新界面数据和示数
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel() {
        int i = 0;
        // Reads by position in the order SetPropertyPanel adds entries: name, range in mA (divided
        // by 1000 to get A), gr, over_i, display flag. Reordering one method breaks the other.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        fIMaxg = Lab3D.propertySets[i++].fProperty / 1000;
        gr = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        // The cell gets the new resistance before the circuit is flagged for a new solve.
        if (cells.Length > 0)
            cells[0].r = gr;
        RunElectrics.Circuit.hasChanged = true;

        SetParamText(); //显示示数

        SetShowParam(isShowParam);

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel() {
        //属性面板部分
        Lab3D.propertySets.Clear();
        // Size of the property panel window.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasInitButton = true;

        //名称
        PropertySet propertySet = new PropertySet();
        propertySet.strName = "name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        //量程
        propertySet = new PropertySet();
        propertySet.strName = "range";
        propertySet.strEnd = "mA";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        // Default range 0.2 mA, which is 0.0002 A after ApplyPropertyPanel divides by 1000.
        propertySet.fInitProperty = 0.2f;
        propertySet.fProperty = fIMaxg * 1000;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        //内阻
        propertySet = new PropertySet();
        // Edits gr, the cell resistance, which ApplyPropertyPanel reads third.
        propertySet.strName = "microvoltammeter";
        propertySet.strEnd = "V/A";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 100;
        propertySet.fProperty = gr;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        //填入最大电流
        propertySet = new PropertySet();
        // Edits over_i, read fourth in ApplyPropertyPanel, not fIMaxg.
        propertySet.strName = "maximum current";
        propertySet.strEnd = "A";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 0.0005f;
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        //填入ShowParam
        propertySet = new PropertySet();
        // Fifth entry, read back into isShowParam.
        propertySet.strName = "Display Param";
        propertySet.strType = "bool";
        propertySet.isCanInit = true;
        propertySet.bInitProperty = false;
        propertySet.bProperty = isShowParam;

        Lab3D.propertySets.Add(propertySet);
    }
}
