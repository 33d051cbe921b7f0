/*
 * Models a two-terminal capacitance device as a single circuit cell of type C between two nodes.
 * It stores its values in the lab object's float and bool lists, with capacity at index 0,
 * resistance at 1, over_U at 2 and the show flag at bool 0. InitCircuit fills those lists, and
 * Start reads them back. Start also registers three program variables named after the object's
 * showName. WriteBLToObj pulls an edited _C value into the cell, and AfterCircuitUpdate pushes the
 * current capacity, current and voltage back to those variables. The property panel edits name,
 * capacity and show flag by list position.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using UnityEngine.UI;
using System;
using Lab;
using Vector3 = UnityEngine.Vector3;
using System.Runtime.CompilerServices;

public class _DianRong_DingZhi_S :ElectricsDevice
{
	

    bool isBreak;
    float resistance;//阻流
    /// <summary>
    /// Capacity value that is held in cells[0].value and shown with an F suffix.
    /// </summary>
    float capacity;
    float over_U;

    /// <summary>
    /// 初始设置电路
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The add order fixes the indexes that Start reads and AfterCircuitUpdate overwrites, so
        // all three places must change together.
        labObj.floatDates.Add(capacity);//参数
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_U);
        labObj.boolDates.Add(isShowParam);

        // One cell joins the two nodes, and it is built with the current resistance and capacity
        // before they are loaded in Start.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.C, resistance, capacity);
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();

        // Finds a free name. After each clash n grows and j resets to -1, so the whole list is
        // rescanned. For example, if ObjNameNO is 5 and the suffix 4 is taken, the name moves to
        // suffix 5 and is checked again from the start.
        if (!Lab3D.isLoading)
        {
            int n = 0;
            labObj.showName = "DianRong_DingZhi_S_" + (Lab3D.ObjNameNO - 1 + n).ToString();
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (Lab3D.labObjs[j] != labObj && Lab3D.labObjs[j].showName == labObj.showName)
                {
                    n++;
                    labObj.showName = "DianRong_DingZhi_S_" + (Lab3D.ObjNameNO - 1 + n).ToString();
                    j = -1;
                }
            }
        }

        // Two menu entries, both given state 2.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] ="知识";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] ="卡片";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "_电容_定值器S";
    }

    //初始化
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // Reads the values back using the same indexes as InitCircuit.
        capacity = labObj.floatDates[0];
        resistance = labObj.floatDates[1];
        over_U = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        // The loaded resistance is replaced by 1e-08 before it reaches the cell.
        resistance = 1e-08f;
        cells[0].r = resistance;
        cells[0].value = capacity;
        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl;

        // The _C variable has an empty type, so WriteBLToObj can read it. The _I and _U variables
        // are of type Show, which WriteBLToObj skips.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_C";
        bl.strType = string.Empty;
        bl.strNote = "电容大小";
        bl.strInitValue = capacity.ToString();
        bl.strValue = capacity.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = base.labObj.showName + "_I";
        bl.strType = "Show";
        bl.strNote = "电流";
        bl.strInitValue = base.cells[0].i.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_U";
        bl.strType = "Show";
        bl.strNote = "电容电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);
    }

    //写值
    /// <summary>
    /// 写值
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Only the first non-Show variable whose prefix equals showName and whose name ends in _C
        // is applied. The loop stops there.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "Show")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            // The prefix is the text before the last underscore, so a showName that itself
            // contains underscores still matches.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.EndsWith("_C"))
            {
                continue;
            }

            // float.Parse throws on text that is not a number. Negative results are clamped to 0.
            capacity = float.Parse(LabProgram.BLs[i].strValue);
            if (capacity < 0.0f)
            {
                capacity = 0.0f;
            }
            cells[0].value = capacity;
            break;
        }

        // The change flag is set even when no variable matched.
        ElectricsCommon.hasChanged = true;
    }
    //主循环
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        //labobj数据写到json中
        labObj.floatDates[0] = capacity;
        // Uses the same indexes as InitCircuit, so the saved data follows runtime edits.
        labObj.floatDates[1] = resistance;
        labObj.floatDates[2] = over_U;
        labObj.boolDates[0] = isShowParam;

        //UI显示数据
        SetParamText();
        SetShowParam(isShowParam);

        //电路更新参数
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            // Show variables are included here, so _I and _U receive the cell's present current
            // and voltage, and _C receives capacity.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("_C"))
            {
                LabProgram.BLs[i].strValue = capacity.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_U"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // For a capacity of 0.001 this gives 电容大小=0.001F.
        string str = "电容大小=" + capacity.ToString() + "F";
        SetParamText(str);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void XiuFu()
    {
    }

    //设置输入参数
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // The shared list is rebuilt. The order name, capacity, show flag must match the
        // positional reads in ApplyPropertyPanel.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "电池名称标记";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = this.labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电容大小=";
        propertySet.strEnd = "F";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = this.capacity;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Capacity is accepted from 0 to float.MaxValue, both ends included.
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "是否显示参数";
        propertySet.strType = "bool";
        propertySet.bProperty = this.isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // Reads the panel entries back by position 0, 1, 2, matching the order set in
        // SetPropertyPanel.
        int i = 0;
        this.labObj.showName = Lab3D.propertySets[i++].strProperty;
        this.capacity = Lab3D.propertySets[i++].fProperty;
        this.isShowParam = Lab3D.propertySets[i++].bProperty;

        // Writes to the cell only if it exists.
        if (cells.Length > 0)
        {
            cells[0].value = this.capacity;
        }   
        // Marks the circuit as changed after the new capacity is set.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
