/*
 * Models an ideal voltage source with internal resistance as one circuit cell of type U between
 * two nodes, with the cell value always set to the negated voltage. InitCircuit builds the device
 * menu, seeds the persisted float and bool lists, registers the cell and picks an unused display
 * name. Start reloads the persisted values and publishes five named entries in LabProgram.BLs: two
 * inputs and three "Z" outputs. WriteBLToObj pulls the inputs into the cell, and
 * AfterCircuitUpdate writes state and results back. The property panel and SetU/SetR change the
 * same two fields.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using Lab;
using Lab.Electrics;

public class _DianYuan_LiXiang_S : ElectricsDevice
{
    /// <summary>
    /// Internal resistance in ohms, persisted as floatDates[0]; kept non-negative by WriteBLToObj
    /// and SetR.
    /// </summary>
    private float resistance;
    /// <summary>
    /// Source voltage, persisted as floatDates[1]; the cell stores its negation.
    /// </summary>
    private float voltage;

    protected override void InitCircuit()
    {
        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState[0] = LabMenuState.STATE_NORMAL;
        labObj.labMenu.strMenu[0] = "可见欧姆计";
        labObj.labMenu.iMenuState[1] = LabMenuState.STATE_NORMAL;
        labObj.labMenu.strMenu[1] = "器件属性";
        labObj.labMenu.isShowing = false;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.isMenuEnable = true;
        labObj.settingDialogName = "SETTING_DIALOG_NAME";
        // The order of these adds fixes the indices: resistance 0, voltage 1, and isShowParam as
        // bool 0. Start and AfterCircuitUpdate read and write these indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.boolDates.Add(isShowParam);
        cells = new CircuitCell[1];
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        // The cell gets -voltage here. Start, WriteBLToObj and SetU also negate it, and the "_显示"
        // output negates cells[0].u back.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        // Name selection runs only when the object is not being loaded, so a loaded object keeps
        // its saved name.
        if (!Lab3D.isLoading)
        {
            int suffix = 0;
            while (true)
            {
                // Tries ObjNameNO-1 first, then counts up. With ObjNameNO 5 and "...4" already
                // taken by another object, the second pass settles on "...5".
                labObj.showName = "DEVICE_NAME_PREFIX" + (Lab3D.ObjNameNO - 1 + suffix);
                bool exists = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    // ReferenceEquals skips this object itself, so its own current name never
                    // counts as a clash.
                    if (!ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    break;
                }
                suffix++;
            }
        }
    }

    public override void Start()
    {
        LabProgram.BL tempBL;
        base.Start();
        // Read after base.Start, so values restored into floatDates and boolDates replace the ones
        // seeded in InitCircuit.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        isShowParam =  labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);
        ///电阻 输入
        tempBL = new LabProgram.BL();
        // Each entry is named showName plus an underscore and a suffix. The other methods match
        // the text before the last underscore, so a showName that contains underscores still
        // matches.
        tempBL.name = labObj.showName + "_电阻";
        tempBL.strType = "";
        tempBL.strNote = "输入器件电阻（非负）";
        tempBL.strValue = resistance.ToString();
        tempBL.strInitValue = resistance.ToString();
        LabProgram.BLs.Add(tempBL);
        ///电压 输入
        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + "_电压";
        tempBL.strType = "";
        tempBL.strNote = "输入器件电压";
        tempBL.strValue = voltage.ToString();
        tempBL.strInitValue = voltage.ToString();
        LabProgram.BLs.Add(tempBL);
        ///电流  输出
        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + "_电流";
        // Type "Z" marks an output entry, which WriteBLToObj skips.
        tempBL.strType = "Z";
        tempBL.strNote = "";
        tempBL.strValue = cells[0].i.ToString();
        tempBL.strInitValue = cells[0].i.ToString();
        LabProgram.BLs.Add(tempBL);
        ///显示 输出
        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + "_显示";
        tempBL.strType = "Z";
        tempBL.strNote = "";
        tempBL.strValue = cells[0].u.ToString();
        tempBL.strInitValue = cells[0].u.ToString();
        LabProgram.BLs.Add(tempBL);
        ///功率 输出
        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + "_功率";
        tempBL.strType = "Z";
        tempBL.strNote = "";
        // Power dissipated in the internal resistance, i²·R; for example, i = 2 and R = 0.5 give
        // 2.
        tempBL.strValue = (cells[0].i * cells[0].i * resistance).ToString();
        tempBL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        LabProgram.BLs.Add(tempBL);
    }

    /// <summary>
    /// Applies only input entries whose name, up to the last underscore, equals showName.
    /// float.Parse throws on text that is not a number.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // Scans every entry, and the last matching entry of each suffix wins. The strSubBL
        // argument is not read.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "Z")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            // Compares the prefix before the last underscore, so "A_1_电阻" belongs to device "A_1".
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_电阻"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0)
                    {
                        // A negative input is clamped rather than rejected; "-3" becomes 0.
                        resistance = 0;
                    }
                    cells[0].r = resistance;
                    // Refreshes both cell fields from the current values, so a new resistance
                    // keeps the voltage set earlier.
                    cells[0].value = -voltage;
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith("_电压"))
                {
                    voltage = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
            }
        }
        // The change flag is raised after the loop even when no entry matched this device.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Mirrors the live values into the persisted lists at the indices set in InitCircuit.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.boolDates[0] = isShowParam;
        SetParamText();
        SetShowParam(isShowParam);
        // Unlike WriteBLToObj, this loop also overwrites the input entries, so they show the
        // values actually in use, such as a clamped resistance.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("_"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
                {
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith("_电阻"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith("_电压"))
                {
                    LabProgram.BLs[i].strValue = voltage.ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith("_电流"))
                {
                    LabProgram.BLs[i].strValue = cells[0].i.ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith("_显示"))
                {
                    // The negation undoes the -voltage sign convention used for the cell.
                    LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith("_功率"))
                {
                    LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    continue;
                }
            }
        }
    }

    public float GetR()
    {
        return resistance;
    }

    /// <summary>
    /// Rejects negative values and changes nothing. Otherwise it removes the cell, updates r and
    /// re-adds it, while leaving the cell value untouched.
    /// </summary>
    public bool SetR(float r, out string msg)
    {
        if (r < 0)
        {
            msg = "电阻不能为负数！";
            return false;
        }
        else
        {
            resistance = r;
        }
        SetParamText();
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        RunElectrics.Circuit.AddCell(cells[0]);
        msg = string.Empty;
        return true;
    }

    /// <summary>
    /// Accepts any voltage, including a negative one, and always returns true. The cell is removed
    /// and re-added around the value change, as in SetR.
    /// </summary>
    public bool SetU(float voltage, out string msg)
    {
        this.voltage = voltage;
        msg = string.Empty;
        SetParamText();
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].value = -voltage;
        RunElectrics.Circuit.AddCell(cells[0]);
        return true;
    }

    protected override void SetParamText()
    {
        string paramText = "电压 U =" + voltage.ToString() + " V";
        paramText = paramText + "电阻 R =" + resistance.ToString() + "Ω";
        SetParamText(paramText);
    }

    //设置属性栏
    protected override void SetPropertyPanel()
    {
        PropertySet prperty;
        Lab3D.propertySets.Clear();
        // Clears any earlier property sets, so the list holds only this device's four entries in a
        // fixed order.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);

        prperty = new PropertySet();
        prperty.strType = "S";
        prperty.strName = "元件名称";
        prperty.strEnd = string.Empty;
        prperty.isNameOrder = true;
        prperty.isStrCannotEmpty = true;
        prperty.strProperty = labObj.showName;
        prperty.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(prperty);

        prperty = new PropertySet();
        prperty.strType = "B";
        prperty.strName = "电压大小";
        prperty.strPlaceholder = string.Empty;
        prperty.isdMinMax = true;
        prperty.isdminInclude = true;
        prperty.isdmaxInclude = true;
        // The voltage field in the panel is bounded below by 0, while SetU itself accepts
        // negatives.
        prperty.dmin = 0;
        prperty.dmax = float.MaxValue;
        prperty.strEnd = "V";
        prperty.fProperty = voltage;
        prperty.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(prperty);

        prperty = new PropertySet();
        prperty.strType = "B";
        prperty.strName = "电阻大小";
        prperty.strPlaceholder = string.Empty;
        prperty.isdMinMax = true;
        prperty.isdminInclude = true;
        prperty.isdmaxInclude = true;
        prperty.dmin = 0;
        prperty.dmax = float.MaxValue;
        prperty.strEnd = "Ω";
        prperty.fProperty = resistance;
        prperty.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(prperty);

        prperty = new PropertySet();
        prperty.strType = "Y";
        prperty.strName = "显示类型";
        prperty.bProperty = isShowParam;
        Lab3D.propertySets.Add(prperty);

        // Shows the button linked to the LabProgram entries in the property form.
        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    //应用属性栏
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        string msg = string.Empty;
        // Reads the entries by position in the order SetPropertyPanel adds them: name, voltage,
        // resistance, then the display flag. Changing one method's order requires changing the
        // other.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetShowParam(isShowParam);
        // Passes through SetU and SetR so the cell is re-registered. The returned messages and
        // success flags are discarded.
        SetU(voltage, out msg);
        SetR(resistance, out msg);
    }
}
