/*
 * Models a resistor whose value is set by five digit knobs and which burns out above a current
 * limit. InitCircuit wires one resistor cell between two nodes and stores r, over_i, isShowParam
 * and burnout in labObj's float and bool lists. Start restores them from those lists and registers
 * five program variables named after the object. After each circuit solve, AfterCircuitUpdate
 * writes state back to the lists, checks for burnout and refreshes the variables. The next
 * FixedUpdate then reads the resistance variable back into r. Knob turns (Trun) and the property
 * panel change r. UpdateRToModel sets each knob to one decimal digit of r.
 */
using UnityEngine;
using System;
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;

public class _DianZu_DianZuXiang_S : ElectricsDevice
{
    /// <summary>
    /// r is the resistance given to the cell. over_i is the current magnitude above which the part
    /// burns out.
    /// </summary>
    float r, over_i;
    /// <summary>
    /// Once set, the cell stays out of the circuit. Only XiuFu clears the flag and adds the cell
    /// back.
    /// </summary>
    bool burnout;
    /// <summary>
    /// Set by AfterCircuitUpdate so that the next FixedUpdate reads the resistance variable back
    /// once, then clears it.
    /// </summary>
    bool isFirstFixedUpdate;
    /// <summary>
    /// Gates UpdateRToModel so the knob children are only re-posed after r has been set from data,
    /// not on every Update.
    /// </summary>
    bool needUpdateToModel;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The order of these Adds fixes the list indexes used by Start and AfterCircuitUpdate:
        // floatDates[0]=r, [1]=over_i, boolDates[0]=isShowParam, [1]=burnout.
        labObj.floatDates.Add(r);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // A single resistor cell joins the two terminals, with r passed as its resistance.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, r);
        RunElectrics.Circuit.AddCell(cells[0]);
        needUpdateToModel = true;
        UpdateRToModel();
        SetParamText();

        // A display name is only generated for a freshly placed object, not while the lab is
        // loading.
        if (!Lab3D.isLoading)
        {
            int index = 0;
            bool nameTaken = true;
            // The loop tries counter ObjNameNO-1, then ObjNameNO, and so on, until no other lab
            // object has the same showName. For example, if the candidate with counter 4 is taken,
            // the next try uses counter 5.
            while (nameTaken)
            {
                labObj.showName = string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37110), Lab3D.ObjNameNO - 1 + index);
                nameTaken = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    // Reference comparison skips this object itself, so its own current name never
                    // counts as a clash.
                    if (!object.ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        index++;
                        nameTaken = true;
                        break;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // There are two menu entries, and both are given state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9948);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10038);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23674);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // These indexes match the order of the Adds in InitCircuit.
        r = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];
        cells[0].r = r;
        cells[0].value = r;
        // A part saved as burnt out is taken straight back out of the circuit, with zero current.
        if (burnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            cells[0].i = 0f;
        }
        needUpdateToModel = true;
        UpdateRToModel();
        SetParamText();
        SetShowParam(isShowParam);

        // resistance
        LabProgram.BL variable = new LabProgram.BL();
        // Each variable's name is showName plus a suffix. FixedUpdate and AfterCircuitUpdate find
        // a variable by splitting the name at a looked-up separator and matching the part before
        // it to showName.
        variable.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522);
        // The empty type is what lets FixedUpdate treat this variable as writable. The other four
        // get the type string that FixedUpdate skips.
        variable.strType = string.Empty;
        variable.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37120);
        variable.strInitValue = r.ToString();
        variable.strValue = variable.strInitValue;
        LabProgram.BLs.Add(variable);

        // conductance
        variable = new LabProgram.BL();
        variable.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37132);
        variable.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        variable.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37142);
        variable.strInitValue = (1f / r).ToString();
        variable.strValue = variable.strInitValue;
        LabProgram.BLs.Add(variable);

        // current
        variable = new LabProgram.BL();
        variable.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32544);
        variable.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        variable.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32552);
        variable.strInitValue = cells[0].i.ToString();
        variable.strValue = variable.strInitValue;
        LabProgram.BLs.Add(variable);

        // voltage
        variable = new LabProgram.BL();
        variable.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32560);
        variable.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        variable.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32568);
        variable.strInitValue = cells[0].u.ToString();
        variable.strValue = variable.strInitValue;
        LabProgram.BLs.Add(variable);

        // power
        variable = new LabProgram.BL();
        variable.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32576);
        variable.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        variable.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32584);
        // Power starts as i²·r, taken from the cell's current before any solve.
        variable.strInitValue = (cells[0].i * cells[0].i * r).ToString();
        variable.strValue = variable.strInitValue;
        LabProgram.BLs.Add(variable);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void FixedUpdate()
    {
        // This returns at once unless a circuit update has happened since the last read, so the
        // parse below runs at most once per solve.
        if (!isFirstFixedUpdate)
        {
            return;
        }
        isFirstFixedUpdate = false;

        string separator = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846);
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            LabProgram.BL variable = LabProgram.BLs[i];
            // The read-outs registered in Start (conductance, current, voltage, power) carry this
            // type and are skipped. Only the resistance variable, of empty type, writes into r here.
            if (variable.strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490))
            {
                continue;
            }
            if (!variable.name.Contains(separator))
            {
                continue;
            }
            // The part before the first separator must equal this object's showName exactly. A
            // different object whose name only shares a prefix does not match.
            if (variable.name.Substring(0, variable.name.IndexOf(separator)) != labObj.showName)
            {
                continue;
            }
            if (!variable.name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522)))
            {
                continue;
            }
            // float.Parse throws if the variable holds text that is not a number. The new value
            // goes to both the cell's r and its value fields.
            r = float.Parse(variable.strValue);
            cells[0].r = r;
            cells[0].value = r;
            break;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void Update()
    {
        base.Update();
        // Each frame this is a no-op unless needUpdateToModel was set.
        UpdateRToModel();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // This arms the single read-back of the resistance variable in the next FixedUpdate.
        isFirstFixedUpdate = true;
        // State is written back on every solve, so the saved lists always hold the latest values.
        labObj.floatDates[0] = r;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        // The test uses the absolute value, so current in either direction counts. With over_i of
        // 0, any nonzero current burns the part out.
        if (!burnout && Mathf.Abs(cells[0].i) > over_i)
        {
            burnout = true;
            // The cell is removed and its current zeroed, so later readouts report 0 A until XiuFu
            // adds the cell back.
            RunElectrics.Circuit.RemoveCell(cells[0]);
            cells[0].i = 0f;
            SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37160));
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }

        SetParamText();
        SetShowParam(isShowParam);

        string separator = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846);
        for (int h = 0; h < LabProgram.BLs.Count; h++)
        {
            LabProgram.BL variable = LabProgram.BLs[h];
            if (!variable.name.Contains(separator))
            {
                continue;
            }
            if (variable.name.Substring(0, variable.name.IndexOf(separator)) != labObj.showName)
            {
                continue;
            }

            // Each of this object's variables is matched by its suffix and overwritten with the
            // live value. Variables of other objects are skipped by the prefix test above.
            if (variable.name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522)))
            {
                variable.strValue = r.ToString();
            }
            else if (variable.name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37132)))
            {
                variable.strValue = (1f / r).ToString();
            }
            else if (variable.name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32544)))
            {
                variable.strValue = cells[0].i.ToString();
            }
            else if (variable.name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32560)))
            {
                variable.strValue = cells[0].u.ToString();
            }
            else if (variable.name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32576)))
            {
                // The absolute value keeps the power readout non-negative, though i² and a
                // non-negative r already give that.
                variable.strValue = (Mathf.Abs(cells[0].i * cells[0].i * r)).ToString();
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The parameter label is r wrapped between two looked-up strings.
        string text = string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37174), r, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30870));
        SetParamText(text);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void TrunXuanNiu(string flag, int gear, bool low)
    {
        // gear is only range-checked here; the step size comes from flag alone.
        if (gear < 0 || gear > 9)
        {
            UnityEngine.Debug.Log(string.Concat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37184), gear, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37262)));
            return;
        }

        // The flag strings are the same keys that UpdateRToModel uses to find the knob children.
        // Each one selects the decimal place that knob steps: 0.1, 1, 10, 100 or 1000.
        if (flag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35274))
        {
            Trun(0.1f, low);
        }
        else if (flag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37284))
        {
            Trun(1f, low);
        }
        else if (flag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37308))
        {
            Trun(10f, low);
        }
        else if (flag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37332))
        {
            Trun(100f, low);
        }
        else if (flag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37356))
        {
            Trun(1000f, low);
        }
        else
        {
            UnityEngine.Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37380) + flag + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8828));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Trun(float gear, bool left)
    {
        // digit is the current value of the decimal place being turned. For r=1234.5 and gear=10:
        // tenths=12345, step=100, 12345/100=123, 123%10=3.
        int tenths = Mathf.RoundToInt(r * 10f);
        int step = Mathf.RoundToInt(gear * 10f);
        int digit = tenths / step % 10;

        // Wrapping a knob past 0 or 9 must not change the next higher digit.
        if (left)
        {
            // Turning a knob left from 0 first adds one unit of the next higher place, so the step
            // wraps 0 to 9 within that digit. For r=10.0 and gear=1: digit 0, so r becomes 20,
            // then 20-1 gives 19.0, and the tens digit stays 1.
            if (digit == 0)
            {
                r += NextDigitStep(gear);
            }
        }
        else
        {
            // Turning right from 9 first subtracts one unit of the next place. For r=19.0 and
            // gear=1: r becomes 9, then 9+1 gives 10.0, and the tens digit is kept.
            if (digit == 9)
            {
                r -= NextDigitStep(gear);
            }
        }

        r = left ? r - gear : r + gear;
        // r is formatted with a looked-up format string and parsed back before it reaches the
        // cell. Only cells[0].value is updated here.
        r = float.Parse(r.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37460)));
        cells[0].value = r;
        // Marking the circuit changed makes it be solved again with the new value.
        RunElectrics.Circuit.hasChanged = true;
        UpdateRToUI();
        SetParamText();
    }

    /// <summary>
    /// This gives the size of the digit place above the one a knob turns, as used by Trun's
    /// wraparound. Any gear not in the five listed values gives 0, and then no wrap correction is
    /// made.
    /// </summary>
    private float NextDigitStep(float gear)
    {
        if (gear == 1000f)
        {
            return 10000f;
        }
        if (gear == 100f)
        {
            return 1000f;
        }
        if (gear == 10f)
        {
            return 100f;
        }
        if (gear == 1f)
        {
            return 10f;
        }
        if (gear == 0.1f)
        {
            return 1f;
        }
        return 0f;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateRToModel()
    {
        if (!needUpdateToModel)
        {
            return;
        }

        // r is split into five decimal digits, one per knob. For r=1234.5: tenths=12345,
        // thousands=1, hundreds=2345/1000=2, tens=345/100=3, ones=45/10=4, tenthDigit=5. Values at
        // or above 10000 would put more than 9 in thousands.
        int tenths = Mathf.RoundToInt(r * 10f);
        int thousands = tenths / 10000;
        int hundreds = tenths % 10000 / 1000;
        int tens = tenths % 1000 / 100;
        int ones = tenths % 100 / 10;
        int tenthDigit = tenths % 10;

        // Each knob child is found by name, and its gear is set to the matching digit, from tenths
        // up to thousands.
        transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35274)).GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(tenthDigit);
        transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37284)).GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(ones);
        transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37308)).GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(tens);
        transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37332)).GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(hundreds);
        transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37356)).GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(thousands);
        needUpdateToModel = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateRToUI()
    {
        int tenths = Mathf.RoundToInt(r * 10f);
        int thousands = tenths / 10000;
        int hundreds = tenths % 10000 / 1000;
        int tens = tenths % 1000 / 100;
        int ones = tenths % 100 / 10;
        int tenthDigit = tenths % 10;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // This undoes a burnout: it clears the flag, resets the message styling and puts the cell
        // back into the circuit.
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The panel's entries are added in a fixed order: name, resistance, over-current limit,
        // show-parameter flag. ApplyPropertyPanel reads them back by position, so both methods
        // must keep the same order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 155f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet property = new PropertySet();
        property.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32642);
        property.strEnd = string.Empty;
        property.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7302);
        property.strPlaceholder = string.Empty;
        property.strProperty = labObj.showName;
        property.isStrCannotEmpty = true;
        property.isNameOrder = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37468);
        property.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32656);
        property.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
        property.strPlaceholder = string.Empty;
        property.fProperty = r;
        property.isStrCannotEmpty = true;
        // The resistance is limited to 0–9999.9 inclusive, which is the largest value five decimal
        // knobs can show.
        property.isdMinMax = true;
        property.dmin = 0d;
        property.isdminInclude = true;
        property.dmax = 9999.9f;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33472);
        property.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32678);
        property.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
        property.strPlaceholder = string.Empty;
        property.fProperty = over_i;
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0d;
        property.isdminInclude = true;
        // The over-current limit only needs to be non-negative; the top of the range is
        // float.MaxValue.
        property.dmax = float.MaxValue;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32700);
        property.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7358);
        property.bProperty = isShowParam;
        Lab3D.propertySets.Add(property);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int index = 0;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        // The entries are read back by position, in the order SetPropertyPanel added them.
        r = Lab3D.propertySets[index++].fProperty;
        over_i = Lab3D.propertySets[index++].fProperty;
        isShowParam = Lab3D.propertySets[index++].bProperty;

        // Splitting r into digits and rebuilding it rounds r to one decimal place. For example,
        // 3.14 gives tenths=31 and is rebuilt as 3+0.1=3.1.
        int tenths = Mathf.RoundToInt(r * 10f);
        int thousands = tenths / 10000;
        int hundreds = tenths % 10000 / 1000;
        int tens = tenths % 1000 / 100;
        int ones = tenths % 100 / 10;
        int tenthDigit = tenths % 10;
        r = thousands * 1000f + hundreds * 100f + tens * 10f + ones + tenthDigit * 0.1f;

        // The flag is forced so that UpdateRToModel really re-poses the knobs to the new value,
        // instead of returning at once.
        needUpdateToModel = true;
        UpdateRToModel();
        // This guard keeps the cell update from failing when the cells array is empty.
        if (cells.Length > 0)
        {
            cells[0].value = r;
        }
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
