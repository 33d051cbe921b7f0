/*
 * Models a three-phase voltage source as three voltage cells joined in a ring over three circuit
 * nodes. InitCircuit builds the cells, stores the parameters in labObj's float and bool lists,
 * picks a unique display name and sets up the menu. Start reads those list entries back by index,
 * pushes them into the cells and registers named program variables. AfterCircuitUpdate runs each
 * step: it writes the state back to the lists and, while switched on, drives sinusoidal phase
 * values and spins a coil model. WriteBLToObj reads program edits back, and SetPropertyPanel and
 * ApplyPropertyPanel exchange values with Lab3D.propertySets by position.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianYuan_SanXiangSanJiao_S : ElectricsDevice
{
    /// <summary>
    /// Simulation time copied from Lab3D.fTimeUpdate on each update while on. It is the time
    /// argument of all three phase sines and of the coil angle.
    /// </summary>
    float time = 0;
    /// <summary>
    /// Frequency in hertz of the phase sines and the coil spin, stored at floatDates[2]. The
    /// property panel edits it under the knob-position row.
    /// </summary>
    float fHZ = 50;
    /// <summary>
    /// Internal resistance shared by all three cells. It is clamped at zero only when written
    /// through WriteBLToObj.
    /// </summary>
    float resistance = 1;
    float ratedVoltage = 220;

    /// <summary>
    /// Gates the time-varying update. When false, the cells keep whatever value Start or
    /// ApplyPropertyPanel last gave them.
    /// </summary>
    bool isOn = false;
    /// <summary>
    /// Child transform found by name in InitCircuit and rotated about its local y axis while the
    /// source is on.
    /// </summary>
    Transform gmeObjCiTieTF;

    protected override void InitCircuit()
    {
        gmeObjCiTieTF = transform.Find("线圈框架");

        // The index layout is floatDates = resistance, voltage, frequency and boolDates = isOn,
        // isShowParam. Start reads and AfterCircuitUpdate writes these same indices, so all three
        // places must change together.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(ratedVoltage);
        labObj.floatDates.Add(fHZ);
        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        // Three nodes are closed into a ring by cells 0→1, 1→2 and 2→0. Each cell is U-type with
        // the shared resistance and starts at value 0 until Start assigns -ratedVoltage.
        nodes = new CircuitNode[3];

        for (int i = 0; i < 3; i++)
        {
            nodes[i] = new CircuitNode();
        }

        cells = new CircuitCell[3];

        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0f);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.U, resistance, 0f);
        cells[2] = new CircuitCell(nodes[2], nodes[0], CircuitCellType.U, resistance, 0f);
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // Naming runs only when not loading. Any clash with another object's name bumps the offset
        // and resets i to -1, so the scan restarts and ends only once no other object has the
        // name. For example, with ObjNameNO 3 it tries "三相电源2", then "三相电源3" if that is taken.
        if (!Lab3D.isLoading)
        {
            int nameOffset = 0;
            labObj.showName = "三相电源" + (Lab3D.ObjNameNO - 1 + nameOffset);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                LabObject theObj = Lab3D.labObjs[i];
                if (theObj == labObj)
                {
                    continue;
                }
                if (labObj.showName == theObj.showName)
                {
                    nameOffset++;
                    labObj.showName = "三相电源" + (Lab3D.ObjNameNO - 1 + nameOffset);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "导线连接";
        labObj.labMenu.strMenu[1] = "暂仅通电导线";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        labObj.settingDialogName = "DianYuanSetDialog";
    }

    public override void Start()
    {
        base.Start();

        // These reads use the InitCircuit index layout, so values placed in labObj's lists before
        // Start override the field defaults.
        resistance = labObj.floatDates[0];
        ratedVoltage = labObj.floatDates[1];
        fHZ = labObj.floatDates[2];
        isOn = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        // Each cell gets the negated rated voltage, the same sign convention AfterCircuitUpdate
        // uses for its sine values.
        cells[0].r = resistance;
        cells[0].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;

        SetParamText();
        SetShowParam(isShowParam);

        // Registers eleven program variables named showName + "的" + suffix: two writable ones with
        // empty strType and nine read-only ones typed "int". WriteBLToObj skips the "int" entries.
        // AfterCircuitUpdate and WriteBLToObj find entries by the text before the first "的" and by
        // suffix, so these suffixes must stay in step with theirs.
        LabProgram.BL bl;

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的负载电阻";
        bl.strType = "";
        bl.strNote = "负载电阻(Ω)，可读写";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的额定电压";
        bl.strType = "";
        bl.strNote = "额定电压(V)，可读写";
        bl.strInitValue = ratedVoltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第一相电流(A)";
        bl.strType = "int";
        bl.strNote = "第一相电流(A)，只读";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第二相电流(A)";
        bl.strType = "int";
        bl.strNote = "第二相电流(A)，只读";
        bl.strInitValue = cells[1].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第三相电流(A)";
        bl.strType = "int";
        bl.strNote = "第三相电流(A)，只读";
        bl.strInitValue = cells[2].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第一相电压(V)";
        bl.strType = "int";
        bl.strNote = "第一相电压(V)，只读";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第二相电压(V)";
        bl.strType = "int";
        bl.strNote = "第二相电压(V)，只读";
        bl.strInitValue = cells[1].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第三相电压(V)";
        bl.strType = "int";
        bl.strNote = "第三相电压(V)，只读";
        bl.strInitValue = cells[2].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第一相负载平均功率(W)";
        bl.strType = "int";
        bl.strNote = "第一相负载平均功率(W)，只读";
        // Phase power is i²·R using each cell's current as it stands at Start. For example, 2 A
        // through 1 Ω gives 4.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第二相负载平均功率(W)";
        bl.strType = "int";
        bl.strNote = "第二相负载平均功率(W)，只读";
        bl.strInitValue = (cells[1].i * cells[1].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "的第三相负载平均功率(W)";
        bl.strType = "int";
        bl.strNote = "第三相负载平均功率(W)，只读";
        bl.strInitValue = (cells[2].i * cells[2].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    protected override void AfterCircuitUpdate()
    {
        // The fields are mirrored into labObj's lists on every update so the stored values always
        // follow panel and program edits.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = ratedVoltage;
        labObj.floatDates[2] = fHZ;
        labObj.boolDates[0] = isOn;
        labObj.boolDates[1] = isShowParam;

        if (isOn == true)
        {
            time = Lab3D.fTimeUpdate;

            //线圈速度
            Vector3 rotation = gmeObjCiTieTF.localRotation.eulerAngles;
            // Radians the phase advances in this frame, 2π·f·Δt.
            float phaseStep = (fHZ * 2 * Mathf.PI * Lab3D.fdeltaTime * 1);
            float fixedStep = 0;

            // If the coil's phase advances more than 25° in one frame, following the true phase
            // would look jumpy or seem to stand still. In that case the coil turns a fixed 50° per
            // frame instead. At 50 Hz with a 0.02 s frame, phaseStep = 2π·50·0.02 ≈ 6.28 rad, well
            // above 25° (≈0.436 rad), so the fixed step is used. At 0.1 Hz, phaseStep ≈ 0.0126 rad,
            // so the coil angle tracks the phase directly.
            if (phaseStep > 25f * Mathf.Deg2Rad)
            {
                fixedStep = 50;
            }
            else if (phaseStep < -25f * Mathf.Deg2Rad)
            {
                fixedStep = -50;
            }
            else
            {
                // The coil's y angle in degrees is 2π·f·t converted from radians. For example, at
                // 0.1 Hz and t = 2.5 s this is 1.571 rad, which gives 90°.
                gmeObjCiTieTF.localRotation =
                 Quaternion.Euler(rotation.x, fHZ * 2 * Mathf.PI * time * 1 * Mathf.Rad2Deg, rotation.z);
            }
            // fixedStep stays 0 when the coil follows the phase in the branch above, so the fixed
            // step applies only when the frame step was too large.
            if (fixedStep != 0)
            {
                // Adds the fixed step to the current y angle, so the coil keeps turning without
                // tracking the true phase; x and z are preserved.
                gmeObjCiTieTF.localRotation =
                    Quaternion.Euler(rotation.x, fixedStep + gmeObjCiTieTF.localEulerAngles.y, rotation.z);
            }

            // The three phases are 120° apart, with cell 1 offset by 2π/3 and cell 2 by 4π/3. The
            // amplitude is √2·ratedVoltage, so 220 gives a peak of about 311.1.
            // ElectricsCommon.hasChanged is then raised because the source values changed.
            cells[0].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time);
            cells[1].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + 2 * Mathf.PI / 3);
            cells[2].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + 2 * 2 * Mathf.PI / 3);
            ElectricsCommon.hasChanged = true;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this device's program variables. Entries without "的", or whose text before the
        // first "的" differs from showName, belong elsewhere and are skipped.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("的"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("的")) != labObj.showName)
            {
                continue;
            }

            // Each suffix appears once, so at most one branch applies per entry. Currents,
            // voltages and powers come from the cells' latest i and u.
            if (LabProgram.BLs[i].name.EndsWith("的负载电阻"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的额定电压"))
            {
                LabProgram.BLs[i].strValue = ratedVoltage.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第一相电流(A)"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第二相电流(A)"))
            {
                LabProgram.BLs[i].strValue = cells[1].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第三相电流(A)"))
            {
                LabProgram.BLs[i].strValue = cells[2].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第一相电压(V)"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第二相电压(V)"))
            {
                LabProgram.BLs[i].strValue = cells[1].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第三相电压(V)"))
            {
                LabProgram.BLs[i].strValue = cells[2].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第一相负载平均功率(W)"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第二相负载平均功率(W)"))
            {
                LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("的第三相负载平均功率(W)"))
            {
                LabProgram.BLs[i].strValue = (cells[2].i * cells[2].i * resistance).ToString();
            }
        }

    }
    /// <summary>
    /// Copies only this device's writable variables back into the fields. float.Parse throws on
    /// text that is not a number, so strValue must hold one. A new resistance reaches all three
    /// cells at once. A new ratedVoltage reaches the cells only through the next on-state
    /// AfterCircuitUpdate or ApplyPropertyPanel.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "int")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("的"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("的")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的负载电阻"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                // A negative resistance is raised to 0 before it is given to the cells.
                if (resistance < 0)
                    resistance = 0;
                cells[0].r = resistance;
                cells[1].r = resistance;
                cells[2].r = resistance;
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("的额定电压"))
            {
                ratedVoltage = float.Parse(LabProgram.BLs[i].strValue);
                continue;
            }
        }

        ElectricsCommon.hasChanged = true;
    }

    protected override void SetParamText()
    {
        string text = "";

        // Builds a three-line label of voltage, resistance and frequency and hands it to the base
        // SetParamText(string) overload.
        text = string.Concat("额定电压", ratedVoltage, " V");
        text = string.Concat(text, "\n负载电阻", resistance, " Ω");
        text = string.Concat(text, "\n频率", fHZ, " Hz");

        SetParamText(text);
    }

    void XiuFu()
    {
    }

    /// <summary>
    /// Rows are added in the order name, voltage, resistance, frequency, switch, tracking.
    /// ApplyPropertyPanel reads them back purely by this position, so inserting a row here shifts
    /// every read there.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;

        ps = new PropertySet();
        ps.strName = "设备名称";
        ps.strEnd = "";
        ps.strType = PropertySetType.Col1;
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "额定电压";
        ps.strEnd = "V";
        ps.strType = PropertySetType.CInVn;
        ps.strPlaceholder = "";
        ps.fProperty = ratedVoltage;
        ps.isStrCannotEmpty = true;
        // The numeric rows share the inclusive range 0 to float.MaxValue.
        ps.isdMinMax = true;
        ps.dmin = 0; ps.isdminInclude = true;
        ps.dmax = (double)float.MaxValue; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "负载电阻";
        ps.strEnd = "Ω";
        ps.strType = PropertySetType.CInVn;
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0; ps.isdminInclude = true;
        ps.dmax = (double)float.MaxValue; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "调速旋钮位置";
        ps.strEnd = "";
        ps.strType = PropertySetType.CInVn;
        ps.strPlaceholder = "";
        ps.fProperty = fHZ;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = 0; ps.isdminInclude = true;
        ps.dmax = (double)float.MaxValue; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "调速旋钮";
        ps.strEnd = "";
        ps.strType = PropertySetType.Col2;
        ps.strPlaceholder = "";
        // Offers "开启" and "关闭" and preselects the one matching isOn.
        ps.dropdownLists.Add("开启");
        ps.dropdownLists.Add("关闭");
        if (true == isOn)
        {
            ps.strProperty = "开启";
        }
        else
        {
            ps.strProperty = "关闭";
        }
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电压追踪";
        ps.strType = PropertySetType.CBool;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    /// <summary>
    /// Reads the panel rows back in SetPropertyPanel order with a running index. Any switch text
    /// other than "开启" turns the source off.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        string strSwitch;

        labObj.showName = Lab3D.propertySets[i++].strProperty;
        ratedVoltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        fHZ = Lab3D.propertySets[i++].fProperty;

        strSwitch = Lab3D.propertySets[i++].strProperty;
        if ("开启" == strSwitch)
        {
            isOn = true;
        }
        else
        {
            isOn = false;
        }

        isShowParam = Lab3D.propertySets[i++].bProperty;

        // Resets every cell to the constant -ratedVoltage. While on, the next AfterCircuitUpdate
        // replaces this with the sine value. RunElectrics.Circuit.hasChanged is the flag raised
        // here, not ElectricsCommon.hasChanged.
        cells[0].r = resistance;
        cells[0].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }

}
