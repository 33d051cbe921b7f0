/*
 * A resistor that joins the circuit only while a water plane object sits at or above a set height.
 * InitCircuit stores resistance, water height and the show flag in the saved data lists, builds a
 * single resistor cell between two new nodes, picks a unique display name and sets up the menu.
 * Start reads those list slots back and publishes four program variables named after the display
 * name. AfterCircuitUpdate then reads the plane's height each time, saves it, connects or
 * disconnects the cell and refreshes those variables. WriteBLToObj and the property panel push
 * edited resistance back into the cell.
 */
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;
///
///class name = _QiTa_ShuiWeiKongZhiQi_S
///
public class _QiTa_ShuiWeiKongZhiQi_S : ElectricsDevice{
    ///
    ///RESISTANCE
    ///
    private float resistance;
    ///
    ///Plane_Y
    ///
    private float posY;
    ///
    ///Mix_Y
    ///
    private float posMixY;
    ///
    ///Max_Y
    ///
    private float posMaxY;
    ///
    ///点亮位置
    ///
    private float posOn;
    ///
    ///plane
    ///
    public GameObject gmeWaterPlane;

    ///
    ///电路初始化函数
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The order of these Add calls fixes the slots read in Start and overwritten in
        // AfterCircuitUpdate: floatDates[0] is resistance, floatDates[1] is water height and
        // boolDates[0] is the show flag.
        this.labObj.floatDates.Add(resistance);

        this.labObj.floatDates.Add(posY);

        this.labObj.boolDates.Add(isShowParam);

        // 初始化电路单元(支路) 节点
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        // 初始化电路单元(支路) 电阻
        cells = new CircuitCell[1];
        // One resistor between the two nodes, with both its value and its r field set to the
        // current resistance.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);

        // 设置参数文本
        SetParamText();

        // -------------------------------------------------------------------
        // Lab3D.isLoading为true说明程序从保存状态加载中，加载中保留原有名称
        if (!Lab3D.isLoading)
        {
            int index = 0;
            // Naming starts at ObjNameNO - 1. On any clash with another object's name, index grows
            // and i = -1 restarts the scan at 0, so the final name differs from every other
            // object's name. Example: ObjNameNO = 5 with "_4" and "_5" taken gives "_6".
            this.labObj.showName = "_1_QiTa_ShuiWeiKongZhiQi_S_" + (Lab3D.ObjNameNO - 1 + index);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == this.labObj)
                {
                    continue;
                }
                else if (this.labObj.showName == Lab3D.labObjs[i].showName)
                {
                    index++;
                    this.labObj.showName = "_1_QiTa_ShuiWeiKongZhiQi_S_" + (Lab3D.ObjNameNO - 1 + index);
                    i = -1;
                }
            }
        }
        // -------------------------------------------------------------------

        // 属性菜单
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.strMenu = new string[2];
        this.labObj.labMenu.strMenu[0] = "交互";
        this.labObj.labMenu.strMenu[1] = "复位";
        this.labObj.labMenu.iCount = 2;
        this.labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        this.labObj.labMenu.iMenuState = new int[2];
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.iMenuState[1] = 2;
        this.labObj.labMenu.isShowing = false;
        this.labObj.isMenuEnable = true;

        this.labObj.settingDialogName = "_1_QiTa_ShuiWeiKongZhiQi_S_Setting";
    }

    ///
    ///加载保存的参数
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // 参数赋值
        resistance = this.labObj.floatDates[0];
        // These indices must match the order of the Add calls in InitCircuit.
        posY = this.labObj.floatDates[1];

        isShowParam = this.labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        // Only the y coordinate is restored; x and z keep the plane's current local values.
        gmeWaterPlane.transform.localPosition = new Vector3(gmeWaterPlane.transform.localPosition.x, posY, gmeWaterPlane.transform.localPosition.z);

        SetParamText();

        SetShowParam(isShowParam);

        // 开始加载器件参数到实验存储
        LabProgram.BL bl = new LabProgram.BL();
        // Each variable is named showName, a space, then a suffix. Later lookups compare the text
        // before the first space with showName, so they only match while the display name itself
        // has no space.
        bl.name = this.labObj.showName + " RESISTANCE";
        // Resistance is the only entry here without type "FLOAT", so it is the only one
        // WriteBLToObj reads back.
        bl.strType = string.Empty;
        bl.strNote = "电阻";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " I";
        bl.strType = "FLOAT";
        bl.strNote = "电流";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " U";
        bl.strType = "FLOAT";
        bl.strNote = "电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " P";
        bl.strType = "FLOAT";
        bl.strNote = "功率";
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    ///
    ///修改BL参数
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // The FLOAT entries (I, U, P) are readouts written by AfterCircuitUpdate and are never
            // read back.
            if (LabProgram.BLs[i].strType == "FLOAT")
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Contains(" "))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(" ")) == this.labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(" RESISTANCE"))
                    {
                        // float.Parse throws if the edited value is not a number.
                        resistance = float.Parse(LabProgram.BLs[i].strValue);
                        cells[0].r = resistance;
                        cells[0].value = resistance;
                        // Only the first matching resistance entry is applied.
                        break;
                    }
                }
            }
        }

        // The shared change flag is set even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    ///
    ///电流改变后参数处理
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // The height comes from the scene object on every update, so moving the plane is what
        // switches the connection.
        posY = gmeWaterPlane.transform.localPosition.y;

        this.labObj.floatDates[0] = resistance;
        this.labObj.floatDates[1] = posY;
        this.labObj.boolDates[0] = isShowParam;

        // 水位到达点亮位置时接入电路
        if (posY >= posOn)
        {
            // The threshold is inclusive. For example, with posY = 0.3 and posOn = 0.3 the cells
            // are added.
            RunElectrics.Circuit.AddCell(cells);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }

        SetParamText();

        SetShowParam(isShowParam);

        for(int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains(" "))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(" ")) == this.labObj.showName)
                {
                    if(LabProgram.BLs[i].name.EndsWith(" RESISTANCE"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if(LabProgram.BLs[i].name.EndsWith(" I"))
                    {
                        // Absolute values are published, so current direction does not change the
                        // sign shown.
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                    }
                    else if(LabProgram.BLs[i].name.EndsWith(" U"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                    }
                    else if(LabProgram.BLs[i].name.EndsWith(" P"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                    }
                }
            }
        }
    }

    ///
    ///水位参数文本设置
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // This uses the posY captured by the latest AfterCircuitUpdate, or the value loaded in
        // Start.
        string str = "水位高度 Y=" + posY.ToString() + " m";

        SetParamText(str);
    }

    ///
    ///属性栏设置面板
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        // The panel rectangle is fixed at 230 by 130 for the three rows added below.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;
        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = "器件名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "String";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电阻";
        propertySet.strEnd = "输入长度单位：米，范围（0,1]";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        // The accepted input runs from 0 inclusive up to float.MaxValue inclusive.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示参数";
        propertySet.strType = "Bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    ///
    ///属性栏应用面板
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // The rows are read by position, so this order must match SetPropertyPanel: name,
        // resistance, show flag.
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetParamText();

        SetShowParam(isShowParam);

        // The cell's r and value are updated only when the cells array is non-empty.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
    }
}
