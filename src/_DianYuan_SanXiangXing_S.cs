/*
 * Models a three-output alternating source for the lab circuit: three voltage-source cells share
 * node 0, and each one drives one of nodes 1 to 3. InitCircuit builds the nodes, cells, menu and a
 * unique display name, and seeds the labObj float and bool lists. Start restores values from those
 * lists and registers named variables for the parameters and for the measured currents, voltages
 * and powers. After each circuit solve, AfterCircuitUpdate saves state back into the lists; while
 * the source is on, it also drives the cells with sine waves 120° apart, turns a model part and
 * refreshes the variables. Parameters change through the property panel (SetPropertyPanel, then
 * ApplyPropertyPanel, in the same item order) or through WriteBLToObj, which reads edited
 * variables back.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

/// <summary>
/// Node 0 is the common terminal of all three cells; nodes 1, 2 and 3 are the separate outputs
/// wired in InitCircuit.
/// </summary>
public class _DianYuan_SanXiangXing_S : ElectricsDevice
{
    // Variables are named showName + "." + quantity; read-only ones have the type "Float".
    private const string splitBLCode = ".";
    private const string physicalQuantityBLCode = "Float";
    #region 私有字段

    /// <summary>
    /// Time taken from Lab3D.fTimeUpdate on each switched-on update; it sets the phase of all three
    /// waveforms and, for small steps, the model's rotation angle.
    /// </summary>
    private float time = 0;

    #endregion 私有字段

    #region 属性参数

    /// <summary>
    /// Frequency in hertz, saved at floatDates index 2; the property panel limits it to 0 or more.
    /// </summary>
    private float fHZ = 50;

    #endregion 属性参数

    #region 属性声明

    /// <summary>
    /// Internal resistance shared by all three cells, saved at floatDates index 0; WriteBLToObj
    /// clamps negative values to 0.
    /// </summary>
    private float resistance = 0f;
    /// <summary>
    /// RMS value of each output: AfterCircuitUpdate multiplies it by √2 for the sine peak, so 220
    /// gives a peak of about 311.1. Saved at floatDates index 1.
    /// </summary>
    private float ratedVoltage = 220;

    /// <summary>
    /// While false, AfterCircuitUpdate skips the rotation and leaves the cell values as they were
    /// last set.
    /// </summary>
    private bool isOn = false;

    /// <summary>
    /// Child transform that turns about its local Y axis while the source is on; InitCircuit finds
    /// it by path.
    /// </summary>
    private Transform gmeObjCiTieTF;

    #endregion 属性声明

    protected override void InitCircuit()
    {
        nodes = new CircuitNode[4];

        for (int i = 0; i < 4; i++)
            nodes[i] = new CircuitNode();

        // Two menu entries, both given state 2; their texts come from the language table.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = LabProgram.cLang.xmlLang["reset"];
        labObj.labMenu.strMenu[1] = LabProgram.cLang.xmlLang["toggle"];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "setting_dc";

        // The order of these five adds fixes the indices that Start reads and AfterCircuitUpdate
        // writes: floats are resistance, ratedVoltage, fHZ; bools are isOn, isShowParam.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(ratedVoltage);
        labObj.floatDates.Add(fHZ);
        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        gmeObjCiTieTF = transform.Find("Model/Transformer/Lamination_001");

        // Each cell is a voltage source from the shared node 0 to its own output node, with
        // resistance as its internal resistance and a zero value until Start sets it.
        cells = new CircuitCell[3];
        cells[0] = new CircuitCell(nodes[0], nodes[1],
            CircuitCellType.U, resistance, 0);
        cells[1] = new CircuitCell(nodes[0], nodes[2],
            CircuitCellType.U, resistance, 0);
        cells[2] = new CircuitCell(nodes[0], nodes[3],
            CircuitCellType.U, resistance, 0);

        // A unique display name is generated only for newly placed objects; while loading, the
        // saved name is kept.
        if (!Lab3D.isLoading)
        {
            int k = 0;
            // The suffix starts at ObjNameNO - 1. For example, with ObjNameNO 3 the first try ends
            // in 2, and each clash with another object raises it by one.
            labObj.showName = "单相分相交流电源" + (Lab3D.ObjNameNO - 1 + k);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    k++;
                    labObj.showName = "单相分相交流电源" + (Lab3D.ObjNameNO - 1 + k);

                    // Setting i to -1 restarts the loop at 0 after the increment, so the new name
                    // is checked against every object again, not only the ones after the clash.
                    i = -1;
                }
            }
        }

        // The cells must be registered with the shared circuit before it can solve for their
        // currents and voltages.
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();
    }

    public override void Start()
    {
        LabProgram.BL bl;

        base.Start();

        // Values are read back in the same index order InitCircuit used, so values saved with the
        // lab replace the field defaults.
        resistance = labObj.floatDates[0];
        ratedVoltage = labObj.floatDates[1];
        fHZ = labObj.floatDates[2];
        isOn = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        // Until the first switched-on update, each cell holds a constant -ratedVoltage, the same
        // sign AfterCircuitUpdate uses for its sine values.
        cells[0].r = resistance;
        cells[0].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;

        SetParamText();
        SetShowParam(isShowParam);

        // Each variable name is showName, then ".", then a localized suffix. WriteBLToObj and
        // AfterCircuitUpdate find their entries by comparing the text before the first "." with
        // showName and the end of the name with the suffix.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2001"];
        bl.strValue = resistance.ToString();
        bl.strInitValue = bl.strValue;
        // An empty strType marks resistance and rated voltage as the entries WriteBLToObj reads
        // back; the measured entries are tagged with physicalQuantityBLCode and skipped there.
        bl.strType = "";
        bl.strNote = LabProgram.cLang.xmlLang["bln_2001"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2002"];
        bl.strValue = ratedVoltage.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = "";
        bl.strNote = LabProgram.cLang.xmlLang["bln_2002"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2004"];
        // Measured values start from whatever the cells hold at Start and are refreshed after
        // every solve.
        bl.strValue = cells[0].i.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_2004"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2009"];
        bl.strValue = cells[1].i.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_2007"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_200c"];
        bl.strValue = cells[2].i.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_200a"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2008"];
        bl.strValue = cells[0].u.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_2006"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_200b"];
        bl.strValue = cells[1].u.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_2009"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2200"];
        bl.strValue = cells[2].u.ToString();
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_200c"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_2005"];
        // Power in the internal resistance, i² × r; for i = 2 and r = 0.5 this gives 2.
        // Concatenating "" turns the float into a string.
        bl.strValue = cells[0].i * cells[0].i * resistance + "";
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_2005"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_200a"];
        bl.strValue = cells[1].i * cells[1].i * resistance + "";
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_2008"];
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + splitBLCode + LabProgram.cLang.xmlLang["bl_200d"];
        bl.strValue = cells[2].i * cells[2].i * resistance + "";
        bl.strInitValue = bl.strValue;
        bl.strType = physicalQuantityBLCode;
        bl.strNote = LabProgram.cLang.xmlLang["bln_200b"];
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Copies edited variable values into this device, matching entries by showName prefix and
    /// suffix. Resistance is clamped at 0 and pushed to all three cells; rated voltage is only
    /// stored, and reaches the cells on the next switched-on AfterCircuitUpdate. float.Parse throws
    /// on text that is not a number, which ends the loop.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == physicalQuantityBLCode)
                continue;

            if (LabProgram.BLs[i].name.Contains(splitBLCode))
            {
                // Only the text before the first "." is compared, which separates the device name
                // from the quantity suffix.
                string strObjName = LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(splitBLCode));
                if (strObjName != labObj.showName)
                    continue;

                if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2001"]))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);

                    if (resistance < 0)
                    {
                        resistance = 0;
                    }

                    cells[0].r = resistance;
                    cells[1].r = resistance;
                    cells[2].r = resistance;
                }
                else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2002"]))
                {
                    ratedVoltage = float.Parse(LabProgram.BLs[i].strValue);
                }
            }
        }

        // Flags the circuit for another solve so the new values take effect.
        ElectricsCommon.hasChanged = true;
    }

    #region 刷新

    /// <summary>
    /// Runs after each circuit solve. It saves the fields into labObj, advances the waveforms while
    /// on, refreshes the label, and then rewrites this device's variables from the solved cell
    /// values.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        int i = 0;

        // Writing to the same indices as InitCircuit keeps the saved lab in step with panel and
        // variable edits.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = ratedVoltage;
        labObj.floatDates[2] = fHZ;
        labObj.boolDates[0] = isOn;
        labObj.boolDates[1] = isShowParam;

        if (isOn)
        {
            // Uses absolute time rather than an accumulated sum, so the phase depends only on the
            // current Lab3D time.
            time = Lab3D.fTimeUpdate;

            Vector3 angles = gmeObjCiTieTF.localRotation.eulerAngles;

            //弧度
            float phaseStep = fHZ * 2 * Mathf.PI * Lab3D.fdeltaTime * 1;

            // phaseStep is the phase change in radians over one frame. Past the threshold in
            // either direction, the model turns a fixed 50 degrees per frame; otherwise its angle
            // follows the phase directly. For example, 50 Hz with a 0.02 s frame gives a step of
            // 2π ≈ 6.28, so the fixed turn applies; 1 Hz gives about 0.126, so the angle becomes
            // 2π·f·time in degrees.
            if (phaseStep > 0.43633235f)
            {
                gmeObjCiTieTF.localRotation = Quaternion.Euler(angles.x,
                    gmeObjCiTieTF.localEulerAngles.y + 50, angles.z);
            }
            else if (phaseStep < -0.43633235f)
            {
                gmeObjCiTieTF.localRotation = Quaternion.Euler(angles.x,
                    gmeObjCiTieTF.localEulerAngles.y - 50, angles.z);
            }
            else
            {
                gmeObjCiTieTF.localRotation = Quaternion.Euler(angles.x,
                    fHZ * 2 * Mathf.PI * time * 1 * Mathf.Rad2Deg, angles.z);
            }

            // The three outputs are sines with peak √2·ratedVoltage and phase offsets 0, 2π/3 and
            // 4π/3. At 50 Hz and time = 0.005 s, the first is -220·√2·sin(π/2) ≈ -311.1.
            cells[0].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time);
            cells[1].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + Mathf.PI * 2 / 3);
            cells[2].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + Mathf.PI * 4 / 3);

            // The source values changed, so the circuit must be solved again.
            ElectricsCommon.hasChanged = true;
        }

        SetParamText();
        SetShowParam(isShowParam);

        #region 写入BL

        // Only entries whose text before the first "." equals showName are updated; among those,
        // the first matching suffix in this chain wins.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(splitBLCode))
                continue;

            string strObjName = LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(splitBLCode));
            if (strObjName != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2001"]))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2002"]))
            {
                LabProgram.BLs[i].strValue = ratedVoltage.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2004"]))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2009"]))
            {
                LabProgram.BLs[i].strValue = cells[1].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_200c"]))
            {
                LabProgram.BLs[i].strValue = cells[2].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2008"]))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_200b"]))
            {
                LabProgram.BLs[i].strValue = cells[1].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2200"]))
            {
                LabProgram.BLs[i].strValue = cells[2].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_2005"]))
            {
                // Power in the internal resistance, recomputed from the latest solved current.
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance) + "";
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_200a"]))
            {
                LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance) + "";
            }
            else if (LabProgram.BLs[i].name.EndsWith(LabProgram.cLang.xmlLang["bl_200d"]))
            {
                LabProgram.BLs[i].strValue = (cells[2].i * cells[2].i * resistance) + "";
            }
        }

        #endregion 写入BL
    }

    #endregion

    #region 参数显示、参数面板

    /// <summary>
    /// Builds a three-line label of rated voltage, internal resistance and frequency and passes it
    /// to the base overload for display.
    /// </summary>
    protected override void SetParamText()
    {
        string param = "";
        param += "额定电压:" + ratedVoltage + "V\n";
        param += "额定内阻:" + resistance + "Ω\n";
        param += "频率:" + fHZ + "Hz\n";
        SetParamText(param);
    }

    /// <summary>
    /// Fills the shared Lab3D.propertySets list with six items in a fixed order: name, rated
    /// voltage, resistance, frequency, on/off choice, show-parameters. ApplyPropertyPanel reads
    /// them back by position, so the two methods must change together.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet item;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;

        item = new PropertySet();
        item.strType = PropertySetType.String;
        item.strName = LabProgram.cLang.xmlLang["name"];
        item.strProperty = labObj.showName;
        item.isStrCannotEmpty = true;
        item.strPlaceholder = "";
        item.isNameOrder = true;
        item.strEnd = "";
        Lab3D.propertySets.Add(item);

        item = new PropertySet();
        item.strType = PropertySetType.Int;
        item.strName = LabProgram.cLang.xmlLang["rated_voltage"];
        item.fProperty = ratedVoltage;
        item.isStrCannotEmpty = true;
        // Numeric entries accept 0 up to float.MaxValue, with both ends included.
        item.dmin = 0;
        item.isdMinMax = true;
        item.isdminInclude = true;
        item.dmax = float.MaxValue;
        item.isdmaxInclude = true;
        item.strPlaceholder = "";
        item.strEnd = LabProgram.cLang.xmlLang["v"];
        Lab3D.propertySets.Add(item);

        item = new PropertySet();
        item.strType = PropertySetType.Int;
        item.strName = LabProgram.cLang.xmlLang["resistance"];
        item.fProperty = resistance;
        item.isStrCannotEmpty = true;
        item.dmin = 0;
        item.isdMinMax = true;
        item.isdminInclude = true;
        item.dmax = float.MaxValue;
        item.isdmaxInclude = true;
        item.strPlaceholder = "";
        item.strEnd = LabProgram.cLang.xmlLang["a"];
        Lab3D.propertySets.Add(item);

        item = new PropertySet();
        item.strType = PropertySetType.Int;
        item.strName = LabProgram.cLang.xmlLang["frequency"];
        item.fProperty = fHZ;
        item.isStrCannotEmpty = true;
        item.dmin = 0;
        item.isdMinMax = true;
        item.isdminInclude = true;
        item.dmax = float.MaxValue;
        item.isdmaxInclude = true;
        item.strPlaceholder = "";
        item.strEnd = LabProgram.cLang.xmlLang["hz"];
        Lab3D.propertySets.Add(item);

        item = new PropertySet();
        item.strType = PropertySetType.Tag;
        item.strName = LabProgram.cLang.xmlLang["toggle"];
        item.strPlaceholder = "";
        item.strEnd = "";
        item.dropdownLists.Add(LabProgram.cLang.xmlLang["on"]);
        item.dropdownLists.Add(LabProgram.cLang.xmlLang["off"]);
        // The current state is shown as the localized on or off text; ApplyPropertyPanel compares
        // against the same on text.
        item.strProperty = isOn ? LabProgram.cLang.xmlLang["on"] : LabProgram.cLang.xmlLang["off"];
        Lab3D.propertySets.Add(item);

        item = new PropertySet();
        item.strType = PropertySetType.Bool;
        item.strName = LabProgram.cLang.xmlLang["is_show"];
        item.bProperty = isShowParam;
        Lab3D.propertySets.Add(item);
    }


    /// <summary>
    /// Reads the panel back by position, in SetPropertyPanel's order. Any toggle text other than
    /// the localized on text switches the source off.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        string otherCommand;

        labObj.showName = Lab3D.propertySets[i++].strProperty;
        ratedVoltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        fHZ = Lab3D.propertySets[i++].fProperty;
        otherCommand = Lab3D.propertySets[i++].strProperty;

        if (otherCommand == LabProgram.cLang.xmlLang["on"])
        {
            isOn = true;
        }
        else
        {
            isOn = false;
        }

        isShowParam = Lab3D.propertySets[i++].bProperty;

        // The cells return to a constant -ratedVoltage with the new resistance; while the source
        // is on, the next AfterCircuitUpdate replaces that constant with the sine value.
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
    #endregion 参数显示、参数面板

    private void XiuFu()
    {
    }
}
