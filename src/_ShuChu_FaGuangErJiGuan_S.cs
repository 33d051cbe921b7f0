/*
 * Models a two-terminal part as one resistive circuit cell whose resistance is switched every
 * physics step by the sign and size of the voltage across it, and which drops out of the circuit
 * when its current exceeds a limit. InitCircuit picks a type and default resistance from the game
 * object's name, builds the cell, adds it to the shared circuit and seeds labObj.floatDates and
 * boolDates. Start reloads the fields from those lists, and AfterCircuitUpdate writes them back
 * after each solve, so the five float slots must keep the same order in all three places.
 * AfterCircuitUpdate also latches the overload state and drives the lights and emission color.
 * SetPropertyPanel and ApplyPropertyPanel exchange values through Lab3D.propertySets purely by
 * position.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using System;

public class _ShuChu_FaGuangErJiGuan_S : ElectricsDevice
{
    public GameObject gmeSphere;
    public Light lightDot;
    public Light lightMain;
    /// <summary>
    /// Set in InitCircuit to "DC", "HL", "AC" or empty; when empty, AfterCircuitUpdate never
    /// touches the lights or the sphere material.
    /// </summary>
    private string strType;
    /// <summary>
    /// Latched true when an overcurrent removes the cell; in this class only XiuFu clears it.
    /// </summary>
    private bool isBreakdown;
    /// <summary>
    /// Current-magnitude limit for overload; zero or a negative value turns the overload check off
    /// because of the greater-than-zero test.
    /// </summary>
    private float breakdown_current;
    /// <summary>
    /// Held as a negative number: ApplyPropertyPanel negates the entered value and the panel and
    /// text show its absolute value, so it can be compared directly with the negated cell voltage.
    /// </summary>
    private float breakdown_back_V;
    private float resistance;
    private float resistance_fx;
    /// <summary>
    /// Threshold on the negated cell current above which the part lights up.
    /// </summary>
    private float QiLiangDianliu;
    protected override void InitCircuit()
    {
        // The checks run in order, so a name containing both "DC" and "uk_AC" is typed as DC;
        // resistance_fx and the thresholds are still zero here.
        if (this.labObj.gmeObj.name.Contains("DC"))
        {
            this.strType = "DC";
            this.resistance = 220f;
        }
        else if (this.labObj.gmeObj.name.Contains("HL"))
        {
            this.strType = "HL";
            this.resistance = 310f;
        }
        else if (this.labObj.gmeObj.name.Contains("uk_AC"))
        {
            this.strType = "AC";
            this.resistance = 170f;
        }
        else
        {
            this.strType = string.Empty;
            this.resistance = 1f;
        }
        // Slot order 0 to 4 is resistance, resistance_fx, breakdown_current, breakdown_back_V,
        // QiLiangDianliu; Start and AfterCircuitUpdate index the list with the same numbers.
        this.labObj.floatDates.Add(this.resistance);
        this.labObj.floatDates.Add(this.resistance_fx);
        this.labObj.floatDates.Add(this.breakdown_current);
        this.labObj.floatDates.Add(this.breakdown_back_V);
        this.labObj.floatDates.Add(this.QiLiangDianliu);
        // boolDates[0] carries isShowParam.
        this.labObj.boolDates.Add(false);
        this.nodes = new CircuitNode[2];
        this.nodes[0] = new CircuitNode();
        this.nodes[1] = new CircuitNode();
        this.cells = new CircuitCell[1];
        // One R cell between the two nodes, with both r and value starting at the forward
        // resistance; FixedUpdate rewrites both fields each step.
        this.cells[0] = new CircuitCell(this.nodes[0], this.nodes[1], CircuitCellType.R, this.resistance, this.resistance);
        this.RunElectrics.Circuit.AddCell(new CircuitCell[1]
        {
            this.cells[0]
        });
        this.SetParamText();
        // Naming is skipped while Lab3D.isLoading is set, so an existing showName is left as it
        // is.
        if (!Lab3D.isLoading)
        {
            int index = 0;
            bool isNameUsed;
            // Tries the suffix ObjNameNO - 1, then +1, +2 and so on until no other object has the
            // name; with ObjNameNO 3 and suffixes 2 and 3 taken, index 0 and 1 collide and index 2
            // yields suffix 4.
            do
            {
                if (this.labObj.gmeObj.name.Contains("uk_AC"))
                    this.labObj.showName = "耐压测试仪器" + (object)(Lab3D.ObjNameNO - 1 + index);
                else
                    this.labObj.showName = "耐压测试仪器" + (object)(Lab3D.ObjNameNO - 1 + index);
                isNameUsed = false;
                for (int objIndex = 0; objIndex < Lab3D.labObjs.Count; ++objIndex)
                {
                    // The reference comparison excludes this object, so its own current name never
                    // counts as a clash.
                    if ((object)Lab3D.labObjs[objIndex] != (object)this.labObj && this.labObj.showName == Lab3D.labObjs[objIndex].showName)
                    {
                        isNameUsed = true;
                        break;
                    }
                }
                ++index;
            }
            while (isNameUsed);
        }
        this.labObj.isMenuEnable = true;
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0.0f);
        // Three entries; AfterCircuitUpdate toggles the state of entry 1 between 2 and 0 depending
        // on isBreakdown.
        this.labObj.labMenu.iCount = 3;
        this.labObj.labMenu.strMenu = new string[3];
        this.labObj.labMenu.iMenuState = new int[3];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = "属性";
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.strMenu[1] = "设置";
        this.labObj.labMenu.iMenuState[1] = 2;
        this.labObj.labMenu.strMenu[2] = "查看";
        this.labObj.labMenu.iMenuState[2] = 2;
        this.labObj.settingDialogName = "PowerFreqescApparatus_dialog";
    }

    public override void Start()
    {
        base.Start();
        // With fewer than five floats stored, the list is rebuilt from the current field values so
        // that the reads below cannot go out of range.
        if (this.labObj.floatDates.Count < 5)
        {
            this.labObj.floatDates.Clear();
            this.labObj.floatDates.Add(this.resistance);
            this.labObj.floatDates.Add(this.resistance_fx);
            this.labObj.floatDates.Add(this.breakdown_current);
            this.labObj.floatDates.Add(this.breakdown_back_V);
            this.labObj.floatDates.Add(this.QiLiangDianliu);
        }
        if (this.labObj.boolDates.Count == 0)
            this.labObj.boolDates.Add(this.isShowParam);
        // The stored values override the defaults from InitCircuit, so saved settings win.
        this.resistance = this.labObj.floatDates[0];
        this.resistance_fx = this.labObj.floatDates[1];
        this.breakdown_current = this.labObj.floatDates[2];
        this.breakdown_back_V = this.labObj.floatDates[3];
        this.QiLiangDianliu = this.labObj.floatDates[4];
        this.isShowParam = this.labObj.boolDates[0];
        this.SetParamText();
        this.SetShowParam(this.isShowParam);
    }

    private void FixedUpdate()
    {
        // Voltage is negated so that forwardVoltage >= 0 means forward bias; a negative value is
        // reverse bias.
        float forwardVoltage = -this.cells[0].u;
        // Zero voltage counts as forward. Example with breakdown_back_V = -500: a voltage of -300
        // selects resistance_fx, while -600 selects 1E+08. If breakdown_back_V is 0, every reverse
        // voltage takes the 1E+08 branch.
        if (forwardVoltage >= 0.0f)
        {
            this.cells[0].r = this.resistance;
            this.cells[0].value = this.resistance;
        }
        else if (forwardVoltage < this.breakdown_back_V)
        {
            // The message is shown again on every step while the condition holds; only the middle
            // branch hides it, and the forward branch leaves it unchanged.
            this.cells[0].r = 1E+08f;
            this.cells[0].value = 1E+08f;
            this.SetMsgText("绝缘击穿");
            this.SetTextColor(Color.yellow);
            this.SetShowMsg(true);
        }
        else
        {
            this.cells[0].r = this.resistance_fx;
            this.cells[0].value = this.resistance_fx;
            this.SetShowMsg(false);
        }
    }

    protected override void AfterCircuitUpdate()
    {
        // Copying the fields back keeps the lists in step with edits made through the property
        // panel.
        this.labObj.floatDates[0] = this.resistance;
        this.labObj.floatDates[1] = this.resistance_fx;
        this.labObj.floatDates[2] = this.breakdown_current;
        this.labObj.floatDates[3] = this.breakdown_back_V;
        this.labObj.floatDates[4] = this.QiLiangDianliu;
        this.labObj.boolDates[0] = this.isShowParam;
        // Once broken, the lights are turned off, menu entry 1 gets state 2, and the method
        // returns before any current checks, so the state stays frozen until isBreakdown is
        // cleared.
        if (this.isBreakdown)
        {
            if ((UnityEngine.Object)this.lightDot != (UnityEngine.Object)null)
                this.lightDot.enabled = false;
            if ((UnityEngine.Object)this.lightMain != (UnityEngine.Object)null)
                this.lightMain.enabled = false;
            this.labObj.labMenu.iMenuState[1] = 2;
            return;
        }
        this.labObj.labMenu.iMenuState[1] = 0;
        // Abs makes the limit apply to current in either direction; removing the cell takes the
        // part out of later solves, and the latch then makes the lighting check below fail.
        if (this.breakdown_current > 0f && Mathf.Abs(this.cells[0].i) > this.breakdown_current)
        {
            this.isBreakdown = true;
            this.RunElectrics.Circuit.RemoveCell(new CircuitCell[1]
            {
                this.cells[0]
            });
            this.SetMsgText("过载");
            this.SetTextColor(Color.yellow);
            this.SetShowMsg(true);
        }
        // The current is negated to match the sign convention of the voltage in FixedUpdate. With
        // QiLiangDianliu at 0, any positive forward current lights the part.
        if (-this.cells[0].i > this.QiLiangDianliu && !this.isBreakdown)
        {
            if (this.strType != string.Empty)
            {
                // Light intensity scales with current; for example, 0.02 A gives 2, which makes
                // the AC emission red 1.0, the DC emission green about 0.667, and the HL emission
                // blue 1.0.
                float max = Mathf.Abs(this.cells[0].i) * 100f;
                this.lightDot.enabled = true;
                this.lightMain.enabled = true;
                this.lightDot.intensity = max;
                this.lightMain.intensity = max;
                if (this.strType == "AC")
                    this.gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(max * 1.5f / 3f, 0.0f, 0.0f));
                else if (this.strType == "DC")
                    this.gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.0f, max / 3f, 0.0f));
                else if (this.strType == "HL")
                    this.gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.0f, 0.0f, max * 1.5f / 3f));
            }
            this.SetTextColor(Color.white);
            this.SetShowMsg(false);
        }
        else if (this.strType != string.Empty)
        {
            this.lightDot.enabled = false;
            this.lightMain.enabled = false;
            this.lightDot.intensity = 0.0f;
            this.lightMain.intensity = 0.0f;
            this.gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.0f, 0.0f, 0.0f));
        }
    }

    protected override void SetParamText()
    {
        string strText;
        // HL falls into the last branch, the same as an untyped part.
        if (this.strType == "AC")
            strText = "装置类型       :成套\n";
        else if (this.strType == "DC")
            strText = "装置类型       :串接\n";
        else
            strText = "耐压测试仪器";
        strText = strText + "Xj内阻:        " + (object)this.resistance + "        单位:MΩ";
        // The absolute value is shown because the field is stored as a negative number.
        string strText1 = strText + "\n击穿后电压:" + (object)Mathf.Abs(this.breakdown_back_V) + "      单位:V";
        this.SetParamText(strText1);
    }

    /// <summary>
    /// Clears the overload latch, restores the forward resistance and puts the cell back into the
    /// circuit, reversing the removal done in AfterCircuitUpdate.
    /// </summary>
    private void XiuFu()
    {
        this.isBreakdown = false;
        this.SetShowMsg(false);
        this.cells[0].r = this.resistance;
        this.cells[0].value = this.resistance;
        this.RunElectrics.Circuit.AddCell(new CircuitCell[1]
        {
            this.cells[0]
        });
    }

    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;
        // Entries are added as name, then QiLiangDianliu for uk_AC only, then resistance,
        // resistance_fx, breakdown_current, absolute breakdown_back_V and isShowParam;
        // ApplyPropertyPanel reads them back in that order. The uk_AC rectangle is taller to fit
        // the extra row.
        Lab3D.propertySets.Clear();
        if (this.labObj.gmeObj.name.Contains("uk_AC"))
            Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 230f);
        else
            Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 205f);
        Lab3D.isPropertySetsFormHasBLButton = true;
        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "S";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = this.labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        if (this.labObj.gmeObj.name.Contains("uk_AC"))
        {
            propertySet = new PropertySet();
            propertySet.strName = "电流范围";
            propertySet.strEnd = "A";
            propertySet.strType = "F";
            propertySet.strPlaceholder = string.Empty;
            propertySet.fProperty = this.QiLiangDianliu;
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0.0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);
        }
        propertySet = new PropertySet();
        propertySet.strName = "内阻";
        propertySet.strEnd = "kΩ";
        propertySet.strType = "F";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = this.resistance;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "串入内阻";
        propertySet.strEnd = "kΩ";
        propertySet.strType = "F";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = this.resistance_fx;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "直流击穿电压";
        propertySet.strEnd = "A";
        propertySet.strType = "F";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = this.breakdown_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "击穿后电压";
        propertySet.strEnd = "V";
        propertySet.strType = "F";
        propertySet.strPlaceholder = string.Empty;
        // Shown as a positive number; ApplyPropertyPanel negates it back.
        propertySet.fProperty = Mathf.Abs(this.breakdown_back_V);
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "参数是否显示";
        propertySet.strType = "B";
        propertySet.bProperty = this.isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        // index moves forward on each read, so the uk_AC test here must match the one in
        // SetPropertyPanel, or every later field would read the wrong row.
        int index = 0;
        this.labObj.showName = Lab3D.propertySets[index++].strProperty;
        if (this.labObj.gmeObj.name.Contains("uk_AC"))
            this.QiLiangDianliu = Lab3D.propertySets[index++].fProperty;
        this.resistance = Lab3D.propertySets[index++].fProperty;
        this.resistance_fx = Lab3D.propertySets[index++].fProperty;
        this.breakdown_current = Lab3D.propertySets[index++].fProperty;
        // Stored negative so that FixedUpdate can compare it with the negated cell voltage.
        this.breakdown_back_V = -Lab3D.propertySets[index++].fProperty;
        this.isShowParam = Lab3D.propertySets[index++].bProperty;
        // Marks the shared circuit as changed after the resistances and thresholds have been
        // replaced.
        this.RunElectrics.Circuit.hasChanged = true;
        this.SetParamText();
        this.SetShowParam(this.isShowParam);
    }
}
