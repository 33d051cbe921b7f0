/*
 * Models a battery as one voltage-source cell between two nodes that blows out when its current
 * gets too high. InitCircuit registers the cell, picks a free display name and builds the context
 * menu. Start reloads the stored values from labObj and publishes five program variables, named
 * after the display name. After each circuit solve, AfterCircuitUpdate saves the state back, runs
 * the overcurrent check and refreshes those variables. Property-panel edits and program writes
 * change the cell's r and value. A burnout removes the cell from the circuit, and XiuFu adds it
 * back.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianYuan_GanDianChi_1D5V_4_S : ElectricsDevice
{

    /// <summary>
    /// Stored at floatDates index 0; WriteBLToObj clamps program-written values below zero to 0.
    /// </summary>
    private float resistance;
    private float voltage;
    private float over_current;//电池电流指标
    /// <summary>
    /// Once true, the cell is kept out of the circuit; only XiuFu clears it.
    /// </summary>
    private bool isBurnout = false;
    protected override void InitCircuit()
    {
        // The Add order fixes the layout that Start and AfterCircuitUpdate use: floats 0–2 are
        // resistance, voltage and over_current, and bools 0–1 are isShowParam and isBurnout.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The source value is the negated voltage. Start later overwrites r and value from the
        // stored data.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // Picks a name suffix no other object uses. For example, if ObjNameNO is 3 and suffixes 2
        // and 3 are taken, n goes 0→1→2 and the name ends in 4.
        if (Lab3D.isLoading == false)
        {
            int n = 0;
            labObj.showName = LabLanguage.generalTxt[209] + (Lab3D.ObjNameNO - 1 + n);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {//统计出序号没被占用的电源
                    n++;
                    labObj.showName = LabLanguage.generalTxt[209] + (Lab3D.ObjNameNO - 1 + n);
                    // Restarts the scan from index 0 after the loop's i++, so a new name is
                    // checked against every object again.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30);//默认位置
        // Menu slot 1 is switched between states 2 and 0 by AfterCircuitUpdate, depending on
        // burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "参数设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "封装";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "恢复电路";
        labObj.labMenu.iMenuState[2] = 2;
        labObj.settingDialogName = "SettingDialog";
    }

    public override void Start()
    {
        base.Start();

        // Reads back the values saved through floatDates and boolDates, which AfterCircuitUpdate
        // keeps up to date.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance;
        cells[0].value = -voltage;
        // A battery saved as burned out is taken out of the solve straight away.
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(cells[0]);

        SetParamText();
        SetShowParam(isShowParam);

        // The first two variables (resistance, voltage) have an empty strType, so WriteBLToObj may
        // write them. The three typed generalTxt[19] are outputs that only AfterCircuitUpdate
        // refreshes.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + LabLanguage.generalTxt[223];
        bl.strType = "";
        bl.strNote = LabLanguage.generalTxt[233];
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + LabLanguage.generalTxt[224];
        bl.strType = "";
        bl.strNote = LabLanguage.generalTxt[234];
        bl.strInitValue = voltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + LabLanguage.generalTxt[226];
        bl.strType = LabLanguage.generalTxt[19];
        bl.strNote = LabLanguage.generalTxt[236];
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + LabLanguage.generalTxt[225];
        bl.strType = LabLanguage.generalTxt[19];
        bl.strNote = LabLanguage.generalTxt[235];
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + LabLanguage.generalTxt[227];
        bl.strType = LabLanguage.generalTxt[19];
        bl.strNote = LabLanguage.generalTxt[237];
        // Power is i² times the internal resistance, e.g. i = 0.5 and R = 2 give 0.5.
        float p = cells[0].i * cells[0].i * resistance;
        bl.strInitValue = p.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Copies program-edited resistance and voltage into the cell. A variable matches only when the
    /// text before its first '_' equals showName.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType != LabLanguage.generalTxt[19])
            {
                if (LabProgram.BLs[i].name.Contains("_") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[223]))
                    {
                        // float.Parse throws on text that is not a number.
                        resistance = float.Parse((LabProgram.BLs[i].strValue));
                        if (resistance < 0)
                        {
                            resistance = 0;
                        }
                        // Unlike SetR, the cell is changed in place without being removed and
                        // re-added.
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[224]))
                    {
                        voltage = float.Parse((LabProgram.BLs[i].strValue));
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                    }
                }
            }
        }
        // Set after the loop whether or not any variable matched.
        ElectricsCommon.hasChanged = true;//避免刚打开项目的时候无法刷新表格
    }

    protected override void AfterCircuitUpdate()
    {
        // Mirrors the fields into the stored lists so that a save, and a later Start, see the
        // current state.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // The test is strict and uses the absolute value. With over_current 2, a current of
            // -2.5 trips it, but 2 does not. With over_current at 0, any nonzero current trips it.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText(LabLanguage.generalTxt[279]);
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                // Removing the cell takes the battery out of the next solve, and the isBurnout
                // branch above then sets menu slot 1 to 2.
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        { //方便表格实时显示
            // Same name matching as WriteBLToObj, but outputs are included, so the table shows
            // live values.
            if (LabProgram.BLs[i].name.Contains("_") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[223]))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[224]))
                {
                    LabProgram.BLs[i].strValue = voltage.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[226]))
                {
                    LabProgram.BLs[i].strValue = cells[0].i.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[225]))
                {
                    // Publishes the negated u, mirroring the negated source value in the cell.
                    LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(LabLanguage.generalTxt[227]))
                {
                    LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                }
            }
        }
    }
    /// <summary>
    /// Removes and re-adds the cell so the circuit takes the new r. It is re-added only if the
    /// battery is not burned out.
    /// </summary>
    public bool SetR(float r, out string msg)
    {
        resistance = r;
        SetParamText();
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        msg = "";
        return true;
    }
    /// <summary>
    /// The parameter shadows the field and only sets the cell's value. SetParamText reads the
    /// voltage field, which ApplyPropertyPanel assigns before calling this.
    /// </summary>
    public bool SetU(float voltage, out string msg)
    {
        SetParamText();
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        msg = "";
        return true;
    }
    public bool SetOverI(float i, out string msg)
    {
        // Zero or negative thresholds are refused, and over_current is left unchanged.
        if (i <= 0)
        {
            msg = LabLanguage.generalTxt[289];
            return false;
        }
        else
        {
            over_current = i;
            // Remove and re-add follow the same pattern as SetR; a burned-out cell stays out.
            RunElectrics.Circuit.RemoveCell(cells[0]);
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);
            msg = "";
            return true;
        }
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    protected override void SetParamText()
    {

        string strValue;
        // Builds a two-line label with voltage and resistance plus their unit strings.
        strValue = "U:" + voltage.ToString() + OtherFormula.OtherFormula.unit_V;
        strValue = strValue + " \nR:" + resistance.ToString() + OtherFormula.OtherFormula.unit_i;
        SetParamText(strValue);
    }

    /// <summary>
    /// Reverses a burnout: clears the flag and message, restores the text color and returns the
    /// cell to the circuit.
    /// </summary>
    void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    protected override void SetPropertyPanel()
    {
        // The entries are added in a fixed order (name, U, R, over-current limit, show flag) that
        // ApplyPropertyPanel reads back by position.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet pset = new PropertySet();
        pset.strName = "表格命名";
        pset.strEnd = "";
        pset.strType = LabLanguage.generalTxt[20];
        pset.strPlaceholder = "";
        pset.strProperty = labObj.showName;
        pset.isStrCannotEmpty = true;
        pset.isNameOrder = true;
        Lab3D.propertySets.Add(pset);

        pset = new PropertySet();
        pset.strName = "U";
        pset.strEnd = LabLanguage.generalTxt[252];
        pset.strType = LabLanguage.generalTxt[19];
        pset.strPlaceholder = "";
        pset.fProperty = voltage;
        pset.isStrCannotEmpty = true;
        pset.isdMinMax = true;
        pset.dmin = 0;
        pset.isdminInclude = true;
        pset.dmax = float.MaxValue;
        pset.isdmaxInclude = true;
        Lab3D.propertySets.Add(pset);

        pset = new PropertySet();
        pset.strName = "R";
        pset.strEnd = LabLanguage.generalTxt[251];
        pset.strType = LabLanguage.generalTxt[19];
        pset.strPlaceholder = "";
        pset.fProperty = resistance;
        pset.isStrCannotEmpty = true;
        pset.isdMinMax = true;
        pset.dmin = 0;
        pset.isdminInclude = true;
        pset.dmax = float.MaxValue;
        pset.isdmaxInclude = true;
        Lab3D.propertySets.Add(pset);

        pset = new PropertySet();
        pset.strName = LabLanguage.generalTxt[255];
        pset.strEnd = LabLanguage.generalTxt[271];
        pset.strType = LabLanguage.generalTxt[19];
        pset.strPlaceholder = "";
        pset.fProperty = over_current;
        pset.isStrCannotEmpty = true;
        pset.isdMinMax = true;
        pset.dmin = 0;
        pset.isdminInclude = true;
        pset.dmax = float.MaxValue;
        pset.isdmaxInclude = true;
        Lab3D.propertySets.Add(pset);

        pset = new PropertySet();
        pset.strName = LabLanguage.generalTxt[254];
        pset.strType = LabLanguage.generalTxt[21];
        pset.bProperty = isShowParam;
        Lab3D.propertySets.Add(pset);
    }
    protected override void ApplyPropertyPanel()
    {

        // Reads the panel entries by the positions SetPropertyPanel gave them, so the two methods
        // must change together.
        int i = 0;
        string msg = "";

        labObj.showName = Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        float overI = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetShowParam(isShowParam);
        // The return values and messages are ignored, so a refused over-current limit keeps the
        // old value without notice.
        SetU(voltage, out msg);
        SetOverI(overI, out msg);
        SetR(resistance, out msg);
    }
}
