/*
 * Models a digital voltmeter as one resistive cell between two circuit nodes. InitCircuit builds
 * the cell, reserves save slots in labObj, picks a unique display name and sets up a two-entry
 * menu. Start then reads the saved values back and registers four named program variables:
 * resistance, current, voltage and power. After each circuit solve, AfterCircuitUpdate saves
 * state, shows the voltage on the four-digit screen, drives the overload lamp and refreshes those
 * variables. WriteBLToObj and the property-panel methods feed user edits back into the resistance
 * and the other settings.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _YiBiao_ShuZiShi_DianYaBiao_S : ElectricsDevice
{

    Common_Digit_4_S Digit_4_S;

    /// <summary>
    /// Display scaling selector read in AfterCircuitUpdate: 2 multiplies the shown voltage by 1000,
    /// 3 divides it by 1000, and any other value leaves it unscaled.
    /// </summary>
    int unit;
    GameObject ZhiShiDeng_GuoZai;
    public GameObject gmePointLight;
    float resistance;//电阻
    float voltage;
    /// <summary>
    /// Current threshold in amperes; a larger absolute cell current lights the overload lamp.
    /// </summary>
    float over_i;//过电流
    protected override void InitCircuit()
    {
        Digit_4_S = transform.Find("Screen").GetComponent<Common_Digit_4_S>();

        ZhiShiDeng_GuoZai = transform.Find("GuoZai").gameObject;

        // The order of these Adds fixes the slot indices: floatDates[0] holds resistance and
        // floatDates[1] holds over_i. Start and AfterCircuitUpdate read and write those same
        // indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // The resistance is passed here and set again into both r and value once Start has loaded
        // the saved figure.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        if (!Lab3D.isLoading)
        {
            var sameNameCount = 0;

            // Example: with ObjNameNO at 5, the first candidate name ends in 4.
            labObj.showName = "电压表" + (Lab3D.ObjNameNO - 1 + sameNameCount);

            for (var index = 0; index < Lab3D.labObjs.Count; index++)
            {
                if (Lab3D.labObjs[index] == labObj) { continue; }//跳过自身

                if (labObj.showName == Lab3D.labObjs[index].showName)
                {
                    sameNameCount++;
                    labObj.showName = "电压表" + (Lab3D.ObjNameNO - 1 + sameNameCount);
                    // After a collision, index = -1 restarts the scan from the first object,
                    // because the new name might match an entry already passed. Example: a clash
                    // on 4 moves to 5, and the whole list is checked again.
                    index = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount and both arrays are sized 2 and must stay the same length.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "设定";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "闭合/打开";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "_CaoZuoZu_DianYaBiao_Des";

        PropertyPanelViewModel.Title = "数字电压表";
    }

    protected override void SetParamText()
    {
        var strParam = "伏特计电阻" + resistance.ToString() + "Ω";
        strParam = strParam + "\n过电流" + over_i.ToString() + "A";
        SetParamText(strParam);
    }

    

    public override void Start()
    {
        base.Start();

        // This needs the slots from InitCircuit, or the ones filled while loading, at the same
        // indices.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        // An empty strType marks a variable that WriteBLToObj may read back. The "B" entries that
        // follow are output-only and are skipped there.
        LabProgram.BL BL = new LabProgram.BL();
        BL.name = labObj.showName + "的电阻";
        BL.strType = "";
        BL.strNote = "Ω";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "的电流";
        BL.strType = "B";
        BL.strNote = "A";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "的电压";
        BL.strType = "B";
        BL.strNote = "V";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "的功率";
        BL.strType = "B";
        BL.strNote = "W";
        // Initial power is i²R from the cell's current at start.
        BL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    /// <summary>
    /// Applies a user-edited resistance from the program variables. It takes only the entry whose
    /// name is exactly this object's showName plus the resistance suffix. float.Parse throws on
    /// text that is not a number.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (var i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "B") { continue; }

            if (LabProgram.BLs[i].name.Contains("的电阻"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("的电阻")) == labObj.showName
                    && LabProgram.BLs[i].name.EndsWith("的电阻"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    // Negative values are clamped to zero, so -3 becomes 0.
                    if (resistance < 0f) {
                        resistance = 0f;
                    }
                    cells[0].r = resistance;
                    cells[0].value = resistance;
                    break;
                }
            }
        }
        // The circuit is marked changed even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }


    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;

        // This is Node2.v minus Node1.v. Example: Node1 at 2 V and Node2 at 5 V give 3 V.
        var voltageNow = -(cells[0].Node1.v - cells[0].Node2.v);

        if (voltage != voltageNow) { voltage = voltageNow; }

        if (unit == 2)
            voltageNow *= 1000;
        else if (unit == 3)
            voltageNow /= 1000;

        Digit_4_S.Value = voltageNow;

        // The check is strict, so a current equal to over_i leaves the lamp off. Example: over_i
        // 0.5 and i = -0.6 give |i| = 0.6, which lights it.
        if (over_i < Mathf.Abs(cells[0].i))
        { //电流大于过电流，点亮过载指示灯
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1, 0, 0));
            gmePointLight.GetComponent<Light>().enabled = true;
        }
        else
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(0.9137255f, 0.9137255f, 0.9137255f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.01f, 0.01f, 0.01f));
            gmePointLight.GetComponent<Light>().enabled = false;
        }

        SetParamText();
        SetShowParam(isShowParam);

        for (var i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("的")) { continue; }

            // Names are split at the last "的", so entries belonging to other objects are skipped.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("的")) != labObj.showName) { continue; }

            if (LabProgram.BLs[i].name.EndsWith("的电阻"))
                LabProgram.BLs[i].strValue = resistance.ToString();
            else if (LabProgram.BLs[i].name.EndsWith("的电流"))
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            else if (LabProgram.BLs[i].name.EndsWith("的电压"))
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            else if (LabProgram.BLs[i].name.EndsWith("的功率"))
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
        }
    }

    void XiuFu()
    {
    }

    /// <summary>
    /// Builds four fields: name, resistance, overload current and show-parameters.
    /// ApplyPropertyPanel reads them back by position, so their order here must match. Both numeric
    /// fields accept values from 0 to float.MaxValue inclusive.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 155f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet PropertySet = new PropertySet();
        PropertySet.strName = "名称";
        PropertySet.strEnd = "";
        PropertySet.strType = "s";
        PropertySet.strPlaceholder = "";
        PropertySet.strProperty = labObj.showName;
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isNameOrder = true;
        Lab3D.propertySets.Add(PropertySet);

        PropertySet = new PropertySet();
        PropertySet.strName = "伏特计电阻";
        PropertySet.strEnd = "Ω";
        PropertySet.strType = "n";
        PropertySet.strPlaceholder = "";
        PropertySet.fProperty = resistance;
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        PropertySet.dmin = 0;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = float.MaxValue;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);

        PropertySet = new PropertySet();
        PropertySet.strName = "过电流";
        PropertySet.strEnd = "A";
        PropertySet.strType = "n";
        PropertySet.strPlaceholder = "";
        PropertySet.fProperty = over_i;
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        PropertySet.dmin = 0;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = float.MaxValue;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);

        PropertySet = new PropertySet();
        PropertySet.strName = "显示参数";
        PropertySet.strType = "b";
        PropertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(PropertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        int BLIndex = 0;

        // BLIndex walks the property sets in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[BLIndex++].strProperty;
        resistance = Lab3D.propertySets[BLIndex++].fProperty;
        over_i = Lab3D.propertySets[BLIndex++].fProperty;
        isShowParam = Lab3D.propertySets[BLIndex++].bProperty;

        if (cells.Length > 0)
        {
            cells[0].value = resistance;
        }

        // Setting hasChanged makes the circuit solve again using the new cell value.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
