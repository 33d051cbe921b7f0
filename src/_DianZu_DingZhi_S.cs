/*
 * Models a fixed resistor with an overcurrent fuse in the lab circuit. InitCircuit builds a
 * two-node R cell and seeds the labObj float and bool lists. Start restores state from those lists
 * and publishes five named parameter entries to LabProgram.BLs. AfterCircuitUpdate saves state
 * back, trips the fuse and refreshes those entries. The float lists hold resistance then fuse
 * current, and the bool lists hold parameter visibility then burnout; every reader and writer here
 * relies on those indices.
 */
using Lab.Electrics;
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class _DianZu_DingZhi_S : ElectricsDevice
{
    /// <summary>
    /// Ohms. Fed to the cell as both r and value; clamped to zero from below only when read back
    /// from a parameter entry.
    /// </summary>
    private float resistance;

    /// <summary>
    /// Current magnitude limit in amperes; once the cell's absolute current exceeds it,
    /// AfterCircuitUpdate sets burnout and removes the cell.
    /// </summary>
    private float over_i;
    
    /// <summary>
    /// True while the cell is out of the circuit after tripping; persisted in boolDates[1] and
    /// cleared only by XiuFu.
    /// </summary>
    private bool burnout;

    protected override void InitCircuit()
    {
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // Three menu entries, each starting at state 2; AfterCircuitUpdate switches entry 1
        // between 0 and 2 with burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iMenuState[2] = 2;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "参数";
        labObj.labMenu.strMenu[1] = "特性曲线";
        labObj.labMenu.strMenu[2] = "保险";
        //显示名称
        if (!Lab3D.isLoading)
        {
            // Skipped while loading, so a saved name is kept. Tries R(ObjNameNO-1), then
            // R(ObjNameNO), and so on until no other object holds the name; e.g. with ObjNameNO 3
            // and R2 taken, it settles on R3. The loop ends only when a free name is found.
            for (var i = 0; ; i++)
            {
                labObj.showName = "R" + (Lab3D.ObjNameNO - 1 + i);

                var isNameTaken = false;
                for (var j = 0; j < Lab3D.labObjs.Count; j++)
                {
                    // The object itself is skipped so its own current name does not count as
                    // taken.
                    if (Lab3D.labObjs[j] == labObj)
                    {
                        continue;
                    }

                    if (labObj.showName == Lab3D.labObjs[j].showName)
                    {
                        isNameTaken = true;
                        break;
                    }
                }

                if (!isNameTaken)
                {
                    break;
                }
            }
        }

        labObj.settingDialogName = "VirtualLab/Component/Panels/BasicPanel";

        //初始化电路
        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // Spans node 0 to node 1 using the resistance field as it stands now; Start later copies
        // the loaded value into the cell.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);
        // Seeds the lists at the fixed indices that Start reads back; for a new object these hold
        // the field defaults.
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        SetParamText();
    }

    public override void Start()
    {
        base.Start();

        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];

        // Both r and value take the resistance; every place that changes resistance here writes
        // both.
        cells[0].r = resistance;
        cells[0].value = resistance;
        // A fuse that tripped before saving stays open after reload, because the cell added in
        // InitCircuit is removed again.
        if (burnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Entries are keyed by showName plus componentParamN. Only param0 has a non-fixed type, so
        // it is the only one WriteBLToObj reads back. The rest are read-only values that
        // AfterCircuitUpdate rewrites.
        LabProgram.BL ohmic_resistance = new LabProgram.BL();
        ohmic_resistance.name = labObj.showName + "componentParam0";
        ohmic_resistance.strType = string.Empty;
        ohmic_resistance.strNote = "电阻器";
        ohmic_resistance.strInitValue = resistance.ToString();
        ohmic_resistance.strValue = ohmic_resistance.strInitValue;
        LabProgram.BLs.Add(ohmic_resistance);

        LabProgram.BL conductance = new LabProgram.BL();
        conductance.name = labObj.showName + "componentParam4";
        conductance.strType = "fixed";
        conductance.strNote = "电导率";
        conductance.strInitValue = (1 / resistance).ToString();
        conductance.strValue = conductance.strInitValue;
        LabProgram.BLs.Add(conductance);

        LabProgram.BL ref_current = new LabProgram.BL();
        ref_current.name = labObj.showName + "componentParam2";
        ref_current.strType = "fixed";
        ref_current.strNote = "电流Io";
        // Holds the cell's current before any update; AfterCircuitUpdate replaces strValue with
        // the magnitude.
        ref_current.strInitValue = cells[0].i.ToString();
        ref_current.strValue = ref_current.strInitValue;
        LabProgram.BLs.Add(ref_current);

        LabProgram.BL reference_voltage = new LabProgram.BL();
        reference_voltage.name = labObj.showName + "componentParam1";
        reference_voltage.strType = "fixed";
        reference_voltage.strNote = "电压Uo";
        reference_voltage.strInitValue = (cells[0].u).ToString();
        reference_voltage.strValue = reference_voltage.strInitValue;
        LabProgram.BLs.Add(reference_voltage);

        LabProgram.BL ref_power = new LabProgram.BL();
        ref_power.name = labObj.showName + "componentParam3";
        ref_power.strType = "fixed";
        ref_power.strNote = "Po";
        // Power as current squared times resistance.
        ref_power.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        ref_power.strValue = ref_power.strInitValue;
        LabProgram.BLs.Add(ref_power);
    }

    public void WriteBLToObj(string strSubBL)
    {
        for (var i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "fixed")
            {
                continue;
            }

            if (!LabProgram.BLs[i].name.Contains("componentParam"))
            {
                continue;
            }

            // The prefix must equal showName exactly, so R1 does not pick up entries belonging to
            // R10.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("componentParam")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("componentParam0"))
            {
                // float.Parse throws on non-numeric text; negative values are clamped to 0 before
                // reaching the cell.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                {
                    resistance = 0;
                }

                cells[0].r = resistance;
                cells[0].value = resistance;

                break;
            }
        }

        // Sets the shared change flag even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    protected override void SetParamText()
    {
        var str = "电阻：" + resistance.ToString("F4") + "(欧姆)";
        SetParamText(str);
    }

    protected override void AfterCircuitUpdate()
    {
        // Saves state into the persisted lists at the same indices Start reads.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;
        if (burnout == true)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // Compares the magnitude, so current in either direction trips. For example, over_i
            // 0.5 with i -0.6 trips. With over_i 0, any non-zero current trips.
            if (Mathf.Abs(cells[0].i) > over_i)
            {
                burnout = true;

                RunElectrics.Circuit.RemoveCell(cells[0]);
                // Zeroing the current makes the current and power entries refreshed below read 0
                // after a trip.
                cells[0].i = 0;

                SetMsgText("开关烧毁!");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes only this object's entries, matched by suffix; current, voltage and power are
        // reported as magnitudes.
        for (var i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("componentParam"))
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("componentParam")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("componentParam0"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("componentParam4"))
            {
                LabProgram.BLs[i].strValue = (1 / resistance).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("componentParam2"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("componentParam1"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("componentParam3"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    /// <summary>
    /// Reverses a trip by re-adding the cell and clearing burnout and the message; the next update
    /// trips again if the current still exceeds over_i.
    /// </summary>
    private void XiuFu()
    {
        RunElectrics.Circuit.AddCell(cells[0]);
        SetTextColor(Color.white);
        burnout = false;
        SetShowMsg(false);
    }

    protected override void SetPropertyPanel()
    {
        // Rows are added in a fixed order (name, resistance, fuse limit, visibility), and
        // ApplyPropertyPanel reads them back by position in that order.
        Lab3D.propertySets.Clear();
        PropertySet ps = new PropertySet();

        ps.strType = "text";
        ps.strName = "文字";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.strPlaceholder = string.Empty;
        ps.strEnd = string.Empty;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "flo";
        ps.strName = "电阻";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.strPlaceholder = string.Empty;
        // Resistance is limited to the range 0 to float.MaxValue, with both ends included; the
        // fuse row uses the same range.
        ps.dmin = 0;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        ps.strEnd = "欧姆";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "flo";
        ps.strName = "过流保险";
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.strPlaceholder = string.Empty;
        ps.dmin = 0;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        ps.strEnd = "安培";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "bool";
        ps.strName = "参数显示";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);

        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    protected override void ApplyPropertyPanel()
    {
        // n walks the rows in the order SetPropertyPanel built them.
        var n = 0;
        labObj.showName = Lab3D.propertySets[n++].strProperty;
        resistance = Lab3D.propertySets[n++].fProperty;
        over_i = Lab3D.propertySets[n++].fProperty;
        isShowParam = Lab3D.propertySets[n++].bProperty;
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
        // Marks the circuit as changed after the new resistance is written; burnout is left as it
        // was.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
