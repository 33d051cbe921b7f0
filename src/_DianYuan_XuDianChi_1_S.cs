/*
 * Models a two-terminal voltage source with internal resistance and an over-current burnout limit,
 * as one cell between two nodes of the shared circuit. InitCircuit builds the cell, the menu and a
 * unique display name, and seeds labObj's float and bool lists; Start reads those lists back and
 * publishes the parameters and results as named entries in LabProgram.BLs. After each circuit
 * solve, AfterCircuitUpdate writes the state back to the lists, checks the current against the
 * limit and refreshes those entries. The setters and the property panel change parameters by
 * taking the cell out of the circuit and adding it again only while it is not burnt out. The list
 * indices and the showName prefix of each entry are shared keys, so they must stay in step across
 * methods.
 */
using UnityEngine;

public class _DianYuan_XuDianChi_1_S : ElectricsDevice
{
    //电阻
    float resistance;
    //电源电压
    float voltage;
    //过流阈值
    float over_current;
    //是否烧毁
    bool isBurnout;

    /// <summary>
    /// Builds the cell with whatever resistance and voltage the fields hold at this point; Start
    /// later overwrites both from labObj.floatDates.
    /// </summary>
    protected override void InitCircuit()
    {
        //设定Calculator参数
        cells = new Lab.Electrics.Kernel.CircuitCell[1]; //包含电池
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();

        // The source value is stored negated, so every place that changes the voltage writes
        // -voltage to keep this sign convention.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(cells[0]);

        //设置菜单栏
        labObj.labMenu = new LabMenu();
        // Three entries, with their states and labels set by index; AfterCircuitUpdate later
        // switches the state of entry 1 between 0 and 2 depending on burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "菜单";
        labObj.labMenu.strMenu[1] = "重置";
        labObj.labMenu.strMenu[2] = "参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[2] = 2;

        SetParamText();

        labObj.isMenuEnable = true;
        labObj.labMenu.isShowing = false;

        // Picks the first free numbered name, starting from ObjNameNO - 1. For example, with
        // ObjNameNO = 3 and objects already named with suffixes 2 and 3, the first pass hits 2,
        // moves to 3, rescans and hits 3, and ends at 4.
        if (!Lab3D.isLoading)
        {
            //找出名字相同的编号
            int iSameName = 0;
            labObj.showName = "電池" + (Lab3D.ObjNameNO - 1 + iSameName).ToString();
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj != Lab3D.labObjs[i])
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        iSameName++;
                        labObj.showName = "電池" + (Lab3D.ObjNameNO - 1 + iSameName).ToString();
                        // Restarts the scan from the first object, because the new name could
                        // clash with one already passed.
                        i = -1;
                    }
                }
            }
        }

        labObj.settingDialogName = "DianChiSetDialog";

        // Order fixes the indices: boolDates 0 is isShowParam and 1 is isBurnout; floatDates 0, 1,
        // 2 are resistance, voltage and over_current. Start and AfterCircuitUpdate use the same
        // indices.
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
    }

    public override void Start()
    {
        base.Start();

        // Restores saved parameters, so values set in InitCircuit only survive if nothing replaced
        // them in the lists.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance;
        cells[0].value = -voltage;
        // A source saved as burnt out stays out of the circuit, so it carries no current after
        // loading.
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(cells[0]);

        SetParamText();
        SetShowParam(isShowParam);

        //执行程序块
        LabProgram.BL tempBL;

        //初值
        {
            tempBL = new LabProgram.BL();
            tempBL.name = labObj.showName + ":EI";
            tempBL.strType = "";
            tempBL.strNote = "";
            // Each entry is keyed by showName plus a suffix; the two editable ones start with the
            // parameter values.
            tempBL.strInitValue = resistance.ToString();
            tempBL.strValue = tempBL.strInitValue;
            LabProgram.BLs.Add(tempBL);

            tempBL = new LabProgram.BL();
            tempBL.name = labObj.showName + ":PM";
            tempBL.strType = "";
            tempBL.strNote = "";
            tempBL.strInitValue = voltage.ToString();
            tempBL.strValue = tempBL.strInitValue;
            LabProgram.BLs.Add(tempBL);

            tempBL = new LabProgram.BL();
            tempBL.name = labObj.showName + ":烦烛徒";
            // Entries typed a-v are outputs only: WriteBLToObj skips them and AfterCircuitUpdate
            // overwrites them.
            tempBL.strType = "a-v";
            tempBL.strNote = "";
            tempBL.strInitValue = cells[0].i.ToString();
            tempBL.strValue = tempBL.strInitValue;
            LabProgram.BLs.Add(tempBL);

            tempBL = new LabProgram.BL();
            tempBL.name = labObj.showName + ":UI、P";
            tempBL.strType = "a-v";
            tempBL.strNote = "";
            tempBL.strInitValue = cells[0].u.ToString();
            tempBL.strValue = tempBL.strInitValue;
            LabProgram.BLs.Add(tempBL);

            tempBL = new LabProgram.BL();
            tempBL.name = labObj.showName + ":电阻功率";
            tempBL.strType = "a-v";
            tempBL.strNote = "";
            // Power in the internal resistance, i² · r; for example 2 A through 0.5 Ω gives 2.
            tempBL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
            tempBL.strValue = tempBL.strInitValue;
            LabProgram.BLs.Add(tempBL);
        }
    }

    //把执行程序块写入对象
    public void WriteBLToObj(string strSubBL)
    {
        // Pulls edited values back from the program entries for this object, matched by the text
        // before the first colon equalling showName.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "a-v")
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Contains(":"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(":")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(":EI"))
                    {
                        // float.Parse throws on text that is not a number; negative results are
                        // clamped to 0 Ω.
                        resistance = float.Parse(LabProgram.BLs[i].strValue);
                        if (resistance < 0)
                        {
                            resistance = 0;
                        }
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(":PM"))
                    {
                        voltage = float.Parse(LabProgram.BLs[i].strValue);
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                    }
                }
            }
        }
        // Set once after the loop, even when no entry matched, so the circuit is flagged as
        // changed.
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// Copies the fields into labObj's lists at the same indices Start reads from.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;

        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        if (isBurnout)
        {
            // While burnt out, menu entry 1 gets state 2, as at creation; otherwise it gets 0.
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            // Compares the magnitude, so the direction does not matter, and the test is strict:
            // with a 5 A limit, -6 A burns out but exactly 5 A does not.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;

                SetMsgText("短路燒毀!電源損害，電器元件燒毀。");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                // Removing the cell makes the burnout take effect on the next solve; isBurnout
                // stays true until XiuFu clears it.
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes the published values for this object; the editable entries are overwritten
        // with the current fields, so edits not yet applied by WriteBLToObj are replaced.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains(":"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(":")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(":EI"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(":PM"))
                    {
                        LabProgram.BLs[i].strValue = voltage.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(":烦烛徒"))
                    {
                        LabProgram.BLs[i].strValue = cells[0].i.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(":UI、P"))
                    {
                        // The terminal voltage is reported negated, matching the negated sign of
                        // the cell value.
                        LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(":电阻功率"))
                    {
                        LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    }
                }
            }
        }
    }

    //设置电阻数值
    public bool SetR(float r, out string msg)
    {
        // Zero resistance is accepted; negative values are rejected and the cell is left
        // unchanged.
        if (r >= 0)
        {
            msg = "";
            // The cell is removed and added again so the circuit takes up the new resistance; a
            // burnt-out cell stays removed.
            RunElectrics.Circuit.RemoveCell(cells[0]);
            resistance = r;
            cells[0].r = resistance;
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);

            SetParamText();
            return true;
        }
        else
        {
            msg = "不是正数!";
            return false;
        }
    }

    public bool SetU(float voltage, out string msg)
    {
        // Written as two comparisons, so 0 and NaN are both rejected, because every comparison
        // with NaN is false.
        if (voltage < 0 || voltage > 0)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            msg = "";
            this.voltage = voltage;
            cells[0].value = -voltage;
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);

            SetParamText();
            return true;
        }
        else
        {
            msg = "不能设置0V!";
            return false;
        }
    }

    //获取允许的最大电流
    public float GetOverI()
    {
        return over_current;
    }

    //设置允许的最大电流
    public bool SetOverI(float i, out string msg)
    {
        // Zero, negative values and NaN are rejected, and the previous limit stays.
        if (i > 0)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            over_current = i;
            // Only over_current changes. The cell is still removed and, unless burnt out, added
            // again.
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);
            msg = "";
            return true;
        }
        else
        {
            msg = "不是正数!";
            return false;
        }
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    protected override void SetParamText()
    {
        // Builds two lines, for example voltage 1.5 and resistance 0.5 give "U = 1.5V", a line
        // break, then "r = 0.5Ω".
        string strTempText = "U = " + voltage.ToString() + "V\r\nr = " + resistance.ToString() + "\u03A9";
        SetParamText(strTempText);
    }

    void XiuFu()//修复
    {
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0]);

        isBurnout = false;
    }

    protected override void SetPropertyPanel()
    {
        PropertySet tempPS;

        // The panel list is rebuilt in a fixed order: name, voltage, resistance, limit, display
        // flag. ApplyPropertyPanel reads it back by that position.
        Lab3D.propertySets.Clear();

        tempPS = new PropertySet();
        tempPS.strName = "名字";
        tempPS.strEnd = "";
        tempPS.strType = "名字";
        tempPS.strPlaceholder = "";
        tempPS.strProperty = labObj.showName;
        tempPS.isStrCannotEmpty = true;
        tempPS.isNameOrder = true;
        Lab3D.propertySets.Add(tempPS);

        tempPS = new PropertySet();
        tempPS.strName = "电压";
        tempPS.strType = "固定栏(输出)";
        tempPS.strEnd = "V";
        tempPS.fProperty = voltage;
        tempPS.strPlaceholder = "";
        tempPS.isStrCannotEmpty = true;
        // The panel allows 0 inclusive for all three values, while SetU and SetOverI reject 0, so
        // a zero entered there leaves the old value.
        tempPS.isdMinMax = true;
        tempPS.isdminInclude = true;
        tempPS.dmin = 0;
        tempPS.isdmaxInclude = true;
        tempPS.dmax = float.MaxValue;
        Lab3D.propertySets.Add(tempPS);

        tempPS = new PropertySet();
        tempPS.strName = "電阻";
        tempPS.strType = "固定栏(输出)";
        tempPS.strEnd = "\u03A9";
        tempPS.fProperty = resistance;
        tempPS.strPlaceholder = "";
        tempPS.isStrCannotEmpty = true;
        tempPS.isdMinMax = true;
        tempPS.isdminInclude = true;
        tempPS.dmin = 0;
        tempPS.isdmaxInclude = true;
        tempPS.dmax = float.MaxValue;
        Lab3D.propertySets.Add(tempPS);

        tempPS = new PropertySet();
        tempPS.strName = "啥硝";
        tempPS.strType = "固定栏(输出)";
        tempPS.strEnd = "A";
        tempPS.fProperty = over_current;
        tempPS.strPlaceholder = "";
        tempPS.isStrCannotEmpty = true;
        tempPS.isdMinMax = true;
        tempPS.isdminInclude = true;
        tempPS.dmin = 0;
        tempPS.isdmaxInclude = true;
        tempPS.dmax = float.MaxValue;
        Lab3D.propertySets.Add(tempPS);

        //显示数值
        tempPS = new PropertySet();
        tempPS.strName = "顯示數值";
        tempPS.strType = "多选栏(显示值)";
        tempPS.bProperty = isShowParam;
        Lab3D.propertySets.Add(tempPS);

        // The panel size is fixed here, and the panel can show the program-entry button.
        Lab3D.isPropertySetsFormHasBLButton = true;

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
    }

    protected override void ApplyPropertyPanel()
    {
        // iSub walks the entries in the order SetPropertyPanel added them, so both methods must
        // change together.
        int iSub = 0;
        string msg;

        // The display name changes here, before the other values; the program entries created in
        // Start keep the name that was current at that time.
        labObj.showName = Lab3D.propertySets[iSub++].strProperty;

        float u = Lab3D.propertySets[iSub++].fProperty;

        resistance = Lab3D.propertySets[iSub++].fProperty;

        float overI = Lab3D.propertySets[iSub++].fProperty;

        isShowParam = Lab3D.propertySets[iSub++].bProperty;

        SetShowParam(isShowParam);

        // The voltage and the limit reach their fields only through the setters, so a rejected
        // value (0 V, a limit not positive) leaves the previous one, as in the cell.
        SetU(u, out msg);

        // Resistance was already assigned from the panel; this call puts it into the cell and
        // re-registers the cell. The messages from all three setters are discarded.
        SetR(resistance, out msg);

        SetOverI(overI, out msg);
    }

}
