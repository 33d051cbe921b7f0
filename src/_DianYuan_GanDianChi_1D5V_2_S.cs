/*
 * Models a 1.5 V dry cell as one voltage-source cell with internal resistance between two circuit
 * nodes. Its state lives in three places: its own fields, the labObj float and bool lists used for
 * saving, and named script variables in LabProgram.BLs. InitCircuit builds the cell and menu and
 * seeds the lists, and Start reads the lists back into the fields and registers the variables, so
 * the order written in InitCircuit must match the indices read later. After each circuit solve,
 * AfterCircuitUpdate checks the current against the overcurrent limit, removes the cell when it is
 * exceeded, and republishes values. Script writes arrive through WriteBLToObj and panel edits
 * through ApplyPropertyPanel.
 */
using System;
using System.Linq;
using UnityEngine;
using Lab.Electrics.Kernel;

/// <summary>
/// 干电池_1.5V
/// </summary>
public class _DianYuan_GanDianChi_1D5V_2_S : ElectricsDevice
{
    float resistance;
    float voltage;
    /// <summary>
    /// Current limit in amperes; a cell current whose magnitude exceeds it trips burnout in
    /// AfterCircuitUpdate.
    /// </summary>
    float over_current;

    /// <summary>
    /// While true the cell is kept out of the circuit; SetR, SetU and SetOverI re-add the cell only
    /// when this is false.
    /// </summary>
    bool isBurnout = false;

    protected override void InitCircuit()
    {
        // Start and AfterCircuitUpdate index these lists by this order: floats are resistance 0,
        // voltage 1 and limit 2; bools are isShowParam 0 and isBurnout 1.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // The source value is stored negated; AfterCircuitUpdate negates the solved u back when it
        // publishes Uout.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0]});
        SetParamText();

        // Naming runs only for new objects, not while loading, so names restored by a load are
        // kept.
        if (!Lab3D.isLoading)
        {
            int iObjNameNO = 0;
            labObj.showName = "干电池_1.5V" + (Lab3D.ObjNameNO - 1 + iObjNameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; ++i)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iObjNameNO++;
                    labObj.showName = "干电池_1.5V" + (Lab3D.ObjNameNO - 1 + iObjNameNO);
                    // On a clash the suffix goes up by one and the scan restarts from index 0,
                    // because the loop's ++i turns -1 into 0, so the final name differs from every
                    // other object's. Example: with ObjNameNO 5 the first try ends in 4; if
                    // another object already has that name it becomes 5, and then the whole list
                    // is checked again.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0);
        // iCount, strMenu and iMenuState must stay the same length; AfterCircuitUpdate switches
        // iMenuState[1] between 0 and 2 depending on burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "打开面板";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "开启按钮";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "显示名字";
        labObj.labMenu.iMenuState[2] = 2;
        labObj.settingDialogName = "cherryDianYuanGanDianChi1D5VDialog";
    }

    public override void Start()
    {
        base.Start();

        // Reads back the values InitCircuit seeded or a load restored and pushes them into
        // cells[0], which InitCircuit created.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        cells[0].r = resistance;
        cells[0].value = -voltage;
        // InitCircuit added the cell, so a cell saved as burnt out is taken back out here.
        if (isBurnout) RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        SetParamText();
        SetShowParam(isShowParam);

        // Script variables are keyed "<showName>.<suffix>". WriteBLToObj and AfterCircuitUpdate
        // match on the text before the last '.', so a showName may itself contain '.'.
        LabProgram.BL a = new LabProgram.BL();
        a.name = labObj.showName + ".R";
        // R and U get an empty strType, which makes WriteBLToObj accept script writes to them; I,
        // Uout and P use CSCS_Float, are skipped there, and only carry readouts.
        a.strType = string.Empty;
        a.strValue = resistance.ToString();
        a.strInitValue = resistance.ToString();
        a.strNote = LabProgram.BL.CSCS_注释_ + ".R:float";
        LabProgram.BLs.Add(a);

        a = new LabProgram.BL();
        a.name = labObj.showName + ".U";
        a.strType = string.Empty;
        a.strValue = voltage.ToString();
        a.strInitValue = voltage.ToString();
        a.strNote = LabProgram.BL.CSCS_注释_ + ".U:float";
        LabProgram.BLs.Add(a);

        a = new LabProgram.BL();
        a.name = labObj.showName + ".I";
        a.strType = LabProgram.BL.CSCS_Float;
        a.strValue = cells[0].i.ToString();
        a.strInitValue = cells[0].i.ToString();
        a.strNote = LabProgram.BL.CSCS_只读_注释_ + "OverI:float";
        LabProgram.BLs.Add(a);

        a = new LabProgram.BL();
        a.name = labObj.showName + ".Uout";
        a.strType = LabProgram.BL.CSCS_Float;
        a.strValue = cells[0].u.ToString();
        a.strInitValue = cells[0].u.ToString();
        a.strNote = LabProgram.BL.CSCS_只读_注释_ + ".Uout:float";
        LabProgram.BLs.Add(a);

        a = new LabProgram.BL();
        a.name = labObj.showName + ".P";
        a.strType = LabProgram.BL.CSCS_Float;
        // Power in the internal resistance, i²·r; for example, 0.5 A through 2 Ω gives 0.5.
        float fTemp = cells[0].i * cells[0].i * resistance;
        a.strValue = fTemp.ToString();
        a.strInitValue = fTemp.ToString();
        a.strNote = LabProgram.BL.CSCS_注释_ + ".P:float";
        LabProgram.BLs.Add(a);
    }
    //CSCS获取到的数值需要设置的，包括Start中设置BL.cs结构体
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count;)
        {
            // Only writable variables whose text before the last '.' equals this object's showName
            // are applied.
            if (LabProgram.BLs[i].strType != LabProgram.BL.CSCS_Float && LabProgram.BLs[i].name.Contains(".")
                && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf('.')) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".R"))
                {
                    // float.Parse throws on text that is not a number. A negative resistance is
                    // clamped to 0, while voltage is taken as given.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0.0f)
                    {
                        resistance = 0.0f;
                    }
                    // The cell is changed in place rather than removed and re-added. hasChanged is
                    // set after the loop on every call, even if no variable matched.
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
                else if (LabProgram.BLs[i].name.EndsWith(".U"))
                {
                    voltage = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
            }
            ++i;
        }
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Copies the current fields into the save lists at the indices set up in InitCircuit.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        if (isBurnout == false)
        {
            labObj.labMenu.iMenuState[1] = 0;
            // Only a magnitude strictly above the limit trips: with a 2 A limit, -2.5 A trips but
            // exactly 2 A does not. Tripping removes the cell, so the flag stays set until XiuFu
            // clears it.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("超载，断开电路");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            }
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (!LabProgram.BLs[i].name.Contains(".")
                || LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf('.')) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".R"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".U"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".Uout"))
            {
                // Negated to undo the negative source value given to the cell.
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".P"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    public bool SetR(float r, out string msg)
    {
        resistance = r;
        cells[0].r = resistance;
        // Removing and then adding re-registers the changed cell. A burnt-out cell is left out,
        // and the call always reports success.
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        msg = string.Empty;
        if (!isBurnout) RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();
        return true;
    }
    public bool SetU(float voltage, out string msg)
    {
        this.voltage = voltage;
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        cells[0].value = -voltage;
        if (!isBurnout) RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        msg = string.Empty;
        SetParamText();
        return true;
    }
    public bool SetOverI(float i, out string msg)
    {
        // Zero and negative limits are refused with a message and leave the old limit. Parameter
        // text is not refreshed here, since it shows only voltage and resistance.
        if(i <= 0)
        {
            msg = "过流保护电流值必须大于0，建议设置成2";
            return false;
        }
        else
        {
            over_current = i;
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            msg = string.Empty;
            if (!isBurnout) RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
            return true;
        }
    }
    public bool IsBurnout()
    {
        return isBurnout;
    }
    protected override void SetParamText()
    {
        string strParam = "电压: " + voltage.ToString() + "V\n";
        strParam = strParam + "内阻: " + resistance.ToString() + "Ω";
        SetParamText(strParam);
    }

    void XiuFu()
    {
        // Undoes the burnout path of AfterCircuitUpdate: clears the flag and message and puts the
        // cell back into the circuit.
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    //可拖动属性框部分
    protected override void SetPropertyPanel()
    {
        // ApplyPropertyPanel reads these entries back by position, so order and count must match:
        // name, voltage, resistance, limit, display flag.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet a = new PropertySet();
        //展示名称为绑定的对象的显示名
        a.strType = "String";
        a.strName = "名称";
        a.strProperty = labObj.showName;
        a.strEnd = string.Empty;
        a.strPlaceholder = string.Empty;
        a.isStrCannotEmpty = true;
        a.isNameOrder = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "电压";
        a.strType = "Float";
        a.fProperty = voltage;
        a.dmin = 0;
        a.dmax = float.MaxValue;
        a.strEnd = "";
        a.strPlaceholder = string.Empty;
        a.isStrCannotEmpty = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isdMinMax = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "电阻";
        a.strType = "Float";
        a.fProperty = resistance;
        a.dmin = 0;
        a.dmax = float.MaxValue;
        a.strEnd = "Ω";
        a.strPlaceholder = string.Empty;
        a.isStrCannotEmpty = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isdMinMax = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "最大允许电流";
        a.strType = "Float";
        a.fProperty = over_current;
        a.dmin = 0;
        a.dmax = float.MaxValue;
        a.strEnd = "A";
        a.strPlaceholder = string.Empty;
        a.isStrCannotEmpty = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isdMinMax = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "数值显示";
        a.bProperty = isShowParam;
        a.strType = "Bool";
        Lab3D.propertySets.Add(a);
    }
    protected override void ApplyPropertyPanel()
    {
        int iIndex = 0;
        string strMsg = string.Empty;
        // Fields are assigned before the setters run, so SetU and SetR, which each refresh the
        // parameter text, both show the new voltage and resistance.
        labObj.showName = Lab3D.propertySets[iIndex++].strProperty;
        voltage = Lab3D.propertySets[iIndex++].fProperty;
        resistance = Lab3D.propertySets[iIndex++].fProperty;
        float fOverI = Lab3D.propertySets[iIndex++].fProperty;
        isShowParam = Lab3D.propertySets[iIndex++].bProperty;

        SetShowParam(isShowParam);
        SetU(voltage, out strMsg);
        // If the limit entered is 0, SetOverI returns false and its message is discarded here. The
        // previous limit is kept.
        SetOverI(fOverI, out strMsg);
        SetR(resistance, out strMsg);
    }
}
