/*
 * Models a variable capacitor as a single capacitor cell between two circuit nodes, with
 * capacitance interpolated linearly between a minimum and a maximum by a slide fraction.
 * InitCircuit seeds the saved float and bool lists, registers the cell, picks a display name no
 * other lab object uses and builds a two-entry menu. Start restores the saved values and publishes
 * three program variables for capacitance, current and voltage. After each circuit update, the
 * slider value in labObj.fSwitch1 drives the knob rotation, the cell value, the saved lists and
 * the matching variables, while the property panel edits name, bounds, percent and the show flag
 * in a fixed order.
 */
using Lab.Electrics.Kernel;
using Lab;
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using static LabProgram;
using UnityEngine.UI;
using static RunElectrics;

using static System.Math;

public class _DianRong_KeBian_S : ElectricsDevice
{
    bool isBreak = false;
    /// <summary>
    /// Series resistance handed to the cell; Start replaces whatever was restored with 1e-08.
    /// </summary>
    float resistance = 0.0F;
    float capacity_min = 0.0F;
    float capacity_max = 0.0F;
    /// <summary>
    /// Slide fraction from 0 to 1; capacitance is min + (max - min) * percent, so min 1, max 3,
    /// percent 0.25 gives 1.5.
    /// </summary>
    float percent = 0.0F;
    float angle = 0.0F;

    /// <summary>
    /// Only carried through floatDates slot 4; nothing else in this class reads it.
    /// </summary>
    float over_U = 0.0f;
    /// <summary>
    /// Rotated about Z to 90 + 180 * percent degrees, so percent 0 to 1 sweeps the knob from 90 to
    /// 270.
    /// </summary>
    public GameObject gmeZhuanZhou;

    /// <summary>
    /// The order of the Adds below fixes floatDates slots 0 to 4 (min, max, percent, resistance,
    /// over_U) and boolDates slot 0; Start and AfterCircuitUpdate index them by these positions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        #region 记录属性和参数
        //属性
        labObj.floatDates.Add(capacity_min);
        labObj.floatDates.Add(capacity_max);
        labObj.floatDates.Add(percent);
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_U);

        labObj.boolDates.Add(isShowParam);
        #endregion

        //初始化节点
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        //初始化回路    
        cells = new CircuitCell[1];
        // Fields still hold their zero initializers here, so the cell starts with value 0 until
        // Start restores the saved bounds.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.C, resistance, capacity_min + (capacity_max - capacity_min) * percent);

        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // Naming is skipped while loading so restored parts keep their saved names.
        if (!Lab3D.isLoading)
        {
            // Each collision raises nameOffset and resets i to -1, which restarts the scan from
            // the first object so the new name is checked against all of them; if
            // "VariableCapacitor 3" is taken, 4 is tried and the whole list is checked again.
            int nameOffset = 0;
            labObj.showName = "VariableCapacitor " + (Lab3D.ObjNameNO - 1 + nameOffset);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj) //找自己
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameOffset++;
                    labObj.showName = "VariableCapacitor " + (Lab3D.ObjNameNO - 1 + nameOffset);
                    i = -1;
                }
            }
        }

        //设置Menu
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f); //左上角
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        //设置菜单内容
        labObj.labMenu.strMenu[0] = strDIANZHAO;
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.strMenu[1] = strSHEZHI;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = strElectricLabMenu;

        // fSwitch1 carries the slide fraction; AfterCircuitUpdate reads it back into percent every
        // update.
        labObj.fSwitch1 = percent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // Reads the slots in the same order InitCircuit added them, so both lists must already
        // hold at least five floats and one bool.
        capacity_min = labObj.floatDates[0];
        capacity_max = labObj.floatDates[1];
        percent = labObj.floatDates[2];
        resistance = labObj.floatDates[3];
        over_U = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        // Set after restoring, so the saved slot 3 never reaches the cell.
        resistance = 1e-08f;
        cells[0].r = resistance;
        cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;

        SetParamText();
        SetShowParam(isShowParam);
        labObj.fSwitch1 = percent;

        //电容
        LabProgram.BL bl = new LabProgram.BL();
        // Names are showName plus a one-word suffix; AfterCircuitUpdate finds these entries again
        // by that prefix and suffix.
        bl.name = labObj.showName + " " + "Capacity";
        bl.strType = LabProgram.strCAP;
        bl.strNote = " _";
        bl.strInitValue = cells[0].value.ToString();
        bl.strValue = bl.strInitValue;

        LabProgram.BLs.Add(bl);

        //电流
        LabProgram.BL bl2 = new LabProgram.BL();
        bl2.name = labObj.showName + " " + "Ic";
        bl2.strType = LabProgram.strCAP;
        bl2.strNote = " + - ";
        bl2.strInitValue = cells[0].i.ToString();
        bl2.strValue = bl2.strInitValue;

        LabProgram.BLs.Add(bl2);

        //电压
        LabProgram.BL bl3 = new LabProgram.BL();
        bl3.name = labObj.showName + " " + "Uc";
        bl3.strType = LabProgram.strCAP;
        bl3.strNote = " - + ";
        bl3.strInitValue = cells[0].u.ToString();
        bl3.strValue = bl3.strInitValue;

        LabProgram.BLs.Add(bl3);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Pulling percent from fSwitch1 here is how slider moves reach the formula below.
        percent = labObj.fSwitch1;

        #region 可变电容公式
        gmeZhuanZhou.transform.eulerAngles = new Vector3(0, 0, 90 + 180 * percent);
        cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;
        #endregion

        // Writing the fields back keeps the saved slots in step with the current state.
        labObj.floatDates[0] = capacity_min;
        labObj.floatDates[1] = capacity_max;
        labObj.floatDates[2] = percent;
        labObj.floatDates[3] = resistance;
        labObj.floatDates[4] = over_U;
        labObj.boolDates[0] = isShowParam;

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Names without a space cannot carry the showName prefix, and skipping them keeps
            // LastIndexOf from returning -1 in the Substring below.
            if (!LabProgram.BLs[i].name.Contains(" "))
            {
                continue;
            }

            // Only variables whose name prefix before the last space equals this part's showName
            // belong to it. The suffixes contain no space, so a showName with spaces still matches.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf(" ")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("Capacity"))
            {
                // Recomputed with the same formula used for cells[0].value, so it matches the cell
                // value.
                float capacity = capacity_min + (capacity_max - capacity_min) * percent;
                LabProgram.BLs[i].strValue = capacity.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("Ic"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("Uc"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        //记录参数
        float value = capacity_min + (capacity_max - capacity_min) * percent;
        // The format gives three decimals in scientific form, for example 0.0015 becomes "1.500E-3
        // F".
        string s = "Current value: " + value.ToString("0.000E+0") + " F";
        SetParamText(s);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The panel entries are added in a fixed order that ApplyPropertyPanel reads back by
        // position.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;
        PropertySet ps;

        //名称
        ps = new PropertySet();
        ps.strName = strNAME;
        ps.strEnd = string.Empty;
        ps.strType = LabProgram.strSTRING;
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        //最小电容
        ps = new PropertySet();
        ps.strName = "Minimum Capacitance ";
        ps.strEnd = "e-03 F";
        ps.strType = LabProgram.strDOUBLE;
        ps.strPlaceholder = string.Empty;
        ps.fProperty = capacity_min;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //最大电容
        ps = new PropertySet();
        ps.strName = "Maximum Capacitance ";
        ps.strEnd = "e-03 F";
        ps.strType = LabProgram.strDOUBLE;
        ps.strPlaceholder = string.Empty;
        ps.fProperty = capacity_max;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Slide Percent ";
        ps.strEnd = "% ";
        ps.strType = LabProgram.strDOUBLE;
        ps.strPlaceholder = string.Empty;
        // Shown as a percentage; ApplyPropertyPanel multiplies by 0.01, so 0.25 appears as 25 and
        // returns as 0.25.
        ps.fProperty = percent * 100;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 100;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = strSHIFOUXIANSHI;
        ps.strType = LabProgram.strBOOL;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // ii walks propertySets in the order SetPropertyPanel added them; inserting or reordering
        // an entry in either method shifts every later read.
        int ii = 0;

        //属性
        labObj.showName = Lab3D.propertySets[ii++].strProperty;
        capacity_min = Lab3D.propertySets[ii++].fProperty;
        capacity_max = Lab3D.propertySets[ii++].fProperty;
        percent = Lab3D.propertySets[ii++].fProperty * 0.01F;
        isShowParam = Lab3D.propertySets[ii++].bProperty;

        // Swapping keeps min <= max so the interpolation stays between the bounds; entering min 5
        // and max 2 stores min 2 and max 5.
        if (capacity_min > capacity_max)
        {
            float tempR;
            tempR = capacity_max;
            capacity_max = capacity_min;
            capacity_min = tempR;
        }

        // Without this, the next AfterCircuitUpdate would replace percent with the old slider
        // value.
        labObj.fSwitch1 = percent;
        gmeZhuanZhou.transform.eulerAngles = new Vector3(0, 0, 90 + 180 * percent);

        // Guards against an empty cells array before writing the new capacitance.
        if (cells.Length > 0)
        {
            cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;
        }

        // Sets the shared change flag after the cell value has been edited.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
