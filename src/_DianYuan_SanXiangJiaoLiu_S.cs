/*
 * Models a three-phase AC source as three voltage-source cells, each with its own node pair and
 * the same internal resistance, and keeps them in step with the scene, the property panel and the
 * LabProgram.BLs variable list. InitCircuit seeds labObj's float and bool lists with the current
 * field values and builds the cells. Start then reads those lists back, so stored values win over
 * the fields, and registers one BL entry per readout. Each AfterCircuitUpdate writes the fields
 * back to the lists, drives the sine values and spins the "CiTie" child while on, and refreshes
 * the BL entries. SetPropertyPanel and ApplyPropertyPanel share one fixed entry order.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using UnityEngine.UI;

public class _DianYuan_SanXiangJiaoLiu_S : ElectricsDevice
{
    /// <summary>
    /// Last sample of Lab3D.fTimeUpdate, taken only while on; the sine phase and the "CiTie" angle
    /// are computed from it.
    /// </summary>
    float time;
    float fHZ;
    float resistance;
    float ratedVoltage;
    bool isOn;
    /// <summary>
    /// Child transform found by the name "CiTie" in InitCircuit and rotated each update while the
    /// source is on.
    /// </summary>
    Transform gmeObjCiTieTF;

    protected override void InitCircuit()
    {
        int nameNO;

        gmeObjCiTieTF = transform.Find("CiTie");

        // Index order matters: floatDates[0..2] are resistance, rated voltage and frequency, and
        // boolDates[0..1] are isOn and isShowParam, read back in Start and written back in
        // AfterCircuitUpdate.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(ratedVoltage);
        labObj.floatDates.Add(fHZ);

        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        // Six nodes give each of the three cells its own pair: cell k spans nodes 2k and 2k+1.
        nodes = new CircuitNode[6];
        for (int i = 0; i < 6; i++)
        {
            nodes[i] = new CircuitNode();
        }

        cells = new CircuitCell[3];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0f);
        cells[1] = new CircuitCell(nodes[2], nodes[3], CircuitCellType.U, resistance, 0f);
        cells[2] = new CircuitCell(nodes[4], nodes[5], CircuitCellType.U, resistance, 0f);

        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // A unique name is picked only for freshly placed objects; loaded objects keep their
        // stored name.
        if (!Lab3D.isLoading)
        {
            nameNO = 0;
            labObj.showName = "电源三相交流" + (Lab3D.ObjNameNO - 1 + nameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // On a clash the suffix is bumped and i is reset to -1, so the scan restarts and
                // the new name is checked against every object again. Example: with ObjNameNO 3
                // the first try ends in 2; if another object already has that name, the next try
                // ends in 3, and the list is scanned from the start.
                if (labObj != Lab3D.labObjs[i] && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameNO++;
                    labObj.showName = "电源三相交流" + (Lab3D.ObjNameNO - 1 + nameNO);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // Two menu entries; iCount and both arrays must agree in length.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "闭合";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "断开";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "SETTING_DIALOG_NAME";
    }

    public override void Start()
    {
        LabProgram.BL bl;

        base.Start();

        // Overwrites the fields with the values stored in labObj, so whatever InitCircuit seeded,
        // or a loaded save holds, becomes the live state.
        resistance = labObj.floatDates[0];
        ratedVoltage = labObj.floatDates[1];
        fHZ = labObj.floatDates[2];
        isOn = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        cells[0].r = resistance;
        // Each cell is set to a steady -ratedVoltage with the same sign used in
        // ApplyPropertyPanel; it only changes to the sine form once AfterCircuitUpdate runs with
        // isOn set.
        cells[0].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;

        SetParamText();
        SetShowParam(isShowParam);

        // The first two entries have strType "" and are the only ones WriteBLToObj reads back; the
        // rest have strType "a" and are readouts refreshed in AfterCircuitUpdate. Each name is
        // showName plus "." plus a suffix, which is how both loops find this object's entries.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电阻";
        bl.strNote = "Ω";
        bl.strType = "";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".额定电压";
        bl.strNote = "V";
        bl.strType = "";
        bl.strInitValue = ratedVoltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流1";
        bl.strNote = "A";
        bl.strType = "a";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流2";
        bl.strNote = "A";
        bl.strType = "a";
        bl.strInitValue = cells[1].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流3";
        bl.strNote = "A";
        bl.strType = "a";
        bl.strInitValue = cells[2].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电压1";
        bl.strNote = "V";
        bl.strType = "a";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电压2";
        bl.strNote = "V";
        bl.strType = "a";
        bl.strInitValue = cells[1].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电压3";
        bl.strNote = "V";
        bl.strType = "a";
        bl.strInitValue = cells[2].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".热功率1";
        bl.strNote = "W";
        bl.strType = "a";
        // Heat power is i²·R per phase. Example: i = 2 A and R = 5 Ω give 20 W.
        float heatPower = cells[0].i * cells[0].i * resistance; bl.strInitValue = heatPower.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".热功率2";
        bl.strNote = "W";
        bl.strType = "a";
        heatPower = cells[1].i * cells[1].i * resistance; bl.strInitValue = heatPower.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".热功率3";
        bl.strNote = "W";
        bl.strType = "a";
        heatPower = cells[2].i * cells[2].i * resistance; bl.strInitValue = heatPower.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    public void WriteBLToObj(string strSubBL)
    {
        // Pulls edited values from non-readout BL entries back into the device. The owner is the
        // text before the first dot, so only entries whose prefix equals showName are taken.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType != "a")
            {
                if (LabProgram.BLs[i].name.Contains("."))
                {
                    if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
                    {
                        if (LabProgram.BLs[i].name.EndsWith(".电阻"))
                        {
                            // float.Parse throws on text that is not a number. A negative result
                            // is clamped to 0 before being copied to all three cells.
                            resistance = float.Parse(LabProgram.BLs[i].strValue);
                            if (resistance < 0f)
                            {
                                resistance = 0f;
                            }

                            cells[0].r = resistance;
                            cells[1].r = resistance;
                            cells[2].r = resistance;
                        }
                        else if (LabProgram.BLs[i].name.EndsWith(".额定电压"))
                        {
                            // Only the field changes here. The cells pick up the new amplitude on
                            // the next AfterCircuitUpdate while on.
                            ratedVoltage = float.Parse(LabProgram.BLs[i].strValue);
                        }
                    }
                }
            }
        }

        // Marks the circuit for re-solving so the new resistance takes effect.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        Vector3 v3habpinglv;
        Quaternion qua1;
        float fhj;
        float fAngle;
        int i;

        // Writes the live state back every update so labObj always holds current values for saving
        // and for Start.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = ratedVoltage;
        labObj.floatDates[2] = fHZ;
        labObj.boolDates[0] = isOn;
        labObj.boolDates[1] = isShowParam;

        if (isOn)
        {
            time = Lab3D.fTimeUpdate;

            qua1 = gmeObjCiTieTF.localRotation;
            v3habpinglv = qua1.eulerAngles;

            // Phase step for this frame in radians, 2π·f·dt. Example: f = 50 Hz and dt = 0.02 s
            // give 2π rad, a full turn per frame.
            fhj = fHZ * 2 * Mathf.PI * Lab3D.fdeltaTime * 1f;

            fAngle = 0f;
            // If the step exceeds 25° the magnet turns a fixed 50° per frame instead of following
            // the true phase. A very small step (for example f = 50 Hz with dt = 0.0002 s) falls
            // through to the else branch. The negative branch is reached only if the step is
            // negative.
            if (fhj > 25.0f * Mathf.Deg2Rad)
            {
                fAngle = 50f;
                gmeObjCiTieTF.localRotation = Quaternion.Euler(v3habpinglv.x, gmeObjCiTieTF.localEulerAngles.y + fAngle, v3habpinglv.z);
            }
            else if (fhj < -25.0f * Mathf.Deg2Rad)
            {
                fAngle = -50f;
                gmeObjCiTieTF.localRotation = Quaternion.Euler(v3habpinglv.x, gmeObjCiTieTF.localEulerAngles.y + fAngle, v3habpinglv.z);
            }
            else
            {
                // Sets the y angle directly from the absolute phase in degrees. Example: f = 1 Hz
                // and time = 0.25 s give 90°.
                gmeObjCiTieTF.localRotation = Quaternion.Euler(v3habpinglv.x, fHZ * 2 * Mathf.PI * time * 1f * Mathf.Rad2Deg, v3habpinglv.z);
            }

            // The peak is ratedVoltage·√2, so the rated value acts as RMS. Example: 220 V gives a
            // peak of about 311.1 V. Phases 2 and 3 lead by 2π/3 and 4π/3 (120° and 240°). When
            // off, this block is skipped and the cell values stay as last set.
            cells[0].value = -ratedVoltage * Mathf.Sqrt(2f) * Mathf.Sin(fHZ * 2 * Mathf.PI * time);
            cells[1].value = -ratedVoltage * Mathf.Sqrt(2f) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + 2 * Mathf.PI / 3f);
            cells[2].value = -ratedVoltage * Mathf.Sqrt(2f) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + 4 * Mathf.PI / 3f);

            // Flags the circuit as changed each frame while on, so the time-varying sources are
            // re-solved.
            ElectricsCommon.hasChanged = true;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop ignores strType and rewrites every entry of this object,
        // including the editable resistance and voltage entries, with the current values.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("."))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(".电阻"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".额定电压"))
                    {
                        LabProgram.BLs[i].strValue = ratedVoltage.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".电流1"))
                    {
                        LabProgram.BLs[i].strValue = cells[0].i.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".电流2"))
                    {
                        LabProgram.BLs[i].strValue = cells[1].i.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".电流3"))
                    {
                        LabProgram.BLs[i].strValue = cells[2].i.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".电压1"))
                    {
                        // Voltage 1 is published as read, the same as voltages 2 and 3.
                        LabProgram.BLs[i].strValue = cells[0].u.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".电压2"))
                    {
                        LabProgram.BLs[i].strValue = cells[1].u.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".电压3"))
                    {
                        LabProgram.BLs[i].strValue = cells[2].u.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".热功率1"))
                    {
                        LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".热功率2"))
                    {
                        LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(".热功率3"))
                    {
                        LabProgram.BLs[i].strValue = (cells[2].i * cells[2].i * resistance).ToString();
                    }
                }
            }
        }
    }

    protected override void SetParamText()
    {
        string strParam;
        strParam = "";

        // Builds three lines (rated voltage, resistance, frequency) and hands them to the base
        // overload that takes the finished string.
        strParam = strParam + "额定电压" + ratedVoltage + "V" + "\n";

        strParam = strParam + "阻值: " + resistance + "Ω" + "\n";

        strParam = strParam + "频率: " + fHZ + "Hz" + "\n";

        SetParamText(strParam);
    }

    void XiuFu()
    {
    }

    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // Rebuilds the shared panel list from scratch. ApplyPropertyPanel reads it back by
        // position, so entries must keep this order: name, rated voltage, resistance, frequency,
        // on/off, parameter-text flag.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);

        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "名称"; propertySet.strEnd = ""; propertySet.strType = "i"; propertySet.strPlaceholder = ""; propertySet.strProperty = labObj.showName; propertySet.isStrCannotEmpty = true; propertySet.isNameOrder = true; Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        // Each numeric entry accepts 0 through float.MaxValue, both ends included.
        propertySet.strName = "额定电压"; propertySet.strEnd = "V"; propertySet.strType = "f"; propertySet.strPlaceholder = ""; propertySet.fProperty = ratedVoltage; propertySet.isStrCannotEmpty = true; propertySet.isdMinMax = true; propertySet.dmin = 0; propertySet.isdminInclude = true; propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true; Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电阻"; propertySet.strEnd = "Ω"; propertySet.strType = "f"; propertySet.strPlaceholder = ""; propertySet.fProperty = resistance; propertySet.isStrCannotEmpty = true; propertySet.isdMinMax = true; propertySet.dmin = 0; propertySet.isdminInclude = true; propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true; Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "频率"; propertySet.strEnd = "Hz"; propertySet.strType = "f"; propertySet.strPlaceholder = ""; propertySet.fProperty = fHZ; propertySet.isStrCannotEmpty = true; propertySet.isdMinMax = true; propertySet.dmin = 0; propertySet.isdminInclude = true; propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true; Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        // The option strings must match the literal ApplyPropertyPanel compares against; any other
        // selection reads as off.
        propertySet.strName = "打开"; propertySet.strEnd = ""; propertySet.strType = "v"; propertySet.strPlaceholder = ""; propertySet.dropdownLists.Add("开启"); propertySet.dropdownLists.Add("断开");
        if (isOn)
        {
            propertySet.strProperty = "开启";
        }
        else
        {
            propertySet.strProperty = "断开";
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "隐藏参数文字"; propertySet.strType = "b"; propertySet.bProperty = isShowParam; Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        int i; string strdd;

        i = 0;

        // Reads entries in the order SetPropertyPanel added them, using i as a running index.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        ratedVoltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        fHZ = Lab3D.propertySets[i++].fProperty;
        strdd = Lab3D.propertySets[i++].strProperty;
        if (strdd == "开启")
        {
            isOn = true;
        }
        else
        {
            isOn = false;
        }
        isShowParam = Lab3D.propertySets[i++].bProperty;

        // Resets every cell to a steady -ratedVoltage, as in Start; the sine form resumes at the
        // next AfterCircuitUpdate while on.
        cells[0].r = resistance;
        cells[0].value = -ratedVoltage;

        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;

        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;

        // Requests a re-solve so the new resistance and voltage are used.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }
}
