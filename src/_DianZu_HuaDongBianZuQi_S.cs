/*
 * Models a slide rheostat as two resistor cells whose split follows a draggable slider part, using
 * a zero-resistance cell to join them. InitCircuit builds the nodes and cells, appends the default
 * parameters to labObj's float and bool lists, and sets up the menu. Start reads those lists back,
 * so the order of entries must match. Start also registers named program variables. Each frame,
 * Update keeps the slider and position in step. AfterCircuitUpdate saves the parameters, checks
 * for burnout from the solved currents, and publishes the readings back into those program
 * variables.
 */
using UnityEngine;
using System;
using Lab.Electrics.Kernel;

public class _DianZu_HuaDongBianZuQi_S : ElectricsDevice
{
    /// <summary>
    /// Full resistance across both parts; position splits it as resistance*position and
    /// resistance*(1-position).
    /// </summary>
    float resistance;  // 电阻 ohm
    float max_current;     // 额定电流
    /// <summary>
    /// Fraction from 0 to 1 after clamping in CalculationPostion; the property panel shows it as a
    /// percent.
    /// </summary>
    float position;     // 滑块位置
    bool isBurnout;     // 烧毁
    
    Transform tfHuaKuai;
    /// <summary>
    /// Last slider x seen by CalculationPostion, used to skip recomputing when the slider has not
    /// moved.
    /// </summary>
    float rememberedPosX;
    float fItemPosition = 0f;   // 滑块位置，用于菜单重置
    /// <summary>
    /// While true, Update keeps forcing the slider to fItemPosition until the slider's layer
    /// becomes "Withstand".
    /// </summary>
    bool item_pos_changed = false;  // 在物品菜单中改变了滑块的位置
    protected override void InitCircuit()
    {
        // 根据模型名称设置默认参数
        if (name.StartsWith("变阻器型号A"))
        {
            // Model defaults by name prefix; a name matching no prefix leaves both values at 0.
            resistance = 50f;
            max_current = 20f;
        }
        else if (name.StartsWith("变阻器型号B"))
        {
            resistance = 20f;
            max_current = 10f;
        }
        else if (name.StartsWith("变阻器型号C"))
        {
            resistance = 100f;
            max_current = 25f;
        }

        // Append order defines the indices Start and AfterCircuitUpdate use: floats 0 resistance,
        // 1 max_current, 2 position; bools 0 isShowParam, 1 isBurnout.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(max_current);
        labObj.floatDates.Add(position);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        tfHuaKuai = transform.Find("Pirnt076");

        // 四个节点：nodes[0] ~ nodes[3]
        nodes = new CircuitNode[4];
        for (int i = 0; i < 4; i++)
        {
            nodes[i] = new CircuitNode();
        };

        // Example with resistance 50 and position 0.3: cells[0] gets 15 ohm between nodes 0 and 1,
        // cells[1] gets 35 ohm between nodes 2 and 3, and cells[2] joins nodes 1 and 2 with 0 ohm.
        cells = new CircuitCell[3];   // cells[0]、cells[1]为滑动变阻器的两部分
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance * position);
        cells[1] = new CircuitCell(nodes[2], nodes[3], CircuitCellType.R, 0, resistance * (1 - position));
        cells[2] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0, 0);

        RunElectrics.Circuit.AddCell(cells);

        // ResetHuaKuaiPositon takes a percent, so the 0..1 fraction is scaled by 100.
        ResetHuaKuaiPositon(position * 100);
        SetParamText();

        if (!Lab3D.isLoading)
        {
            // 取一个与其他物品不重复的名称
            int no = 0;
            // Tries "变阻器S" plus ObjNameNO-1, then plus ObjNameNO, and so on. On each clash, i = -1
            // restarts the scan at index 0, so the loop ends only when no other object has the
            // name.
            labObj.showName = "变阻器S" + (Lab3D.ObjNameNO - 1 + no).ToString();
            for (int i = 0; i < Lab3D.labObjs.Count; ++i)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    no++;
                    labObj.showName = "变阻器S" + (Lab3D.ObjNameNO - 1 + no).ToString();
                    i = -1;
                }
            }
        }

        // 初始物品菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;   // 默认不显示菜单

        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "连接1";
        labObj.labMenu.strMenu[1] = "导线";
        labObj.labMenu.strMenu[2] = "参数：显示|隐藏";

        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iMenuState[2] = 2;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        labObj.settingDialogName = "滑动变阻器设置";
    }
    public override void Start()
    {
        // Runs after InitCircuit has appended the data lists, and then overwrites the fields with
        // the stored or loaded values.
        base.Start();

        resistance = labObj.floatDates[0];
        max_current = labObj.floatDates[1];
        position = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance * position;
        cells[0].value = cells[0].r;
        cells[1].r = resistance * (1 - position);
        cells[1].value = cells[1].r;
        // A device saved as burned out starts with both resistor cells taken out of the circuit.
        // UpdateResistance below then returns early, so they stay out.
        if (isBurnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
        }

        fItemPosition = position * 100f;
        // Pins the slider to the stored position until the slider reaches the "Withstand" layer;
        // see Update.
        item_pos_changed = true;
        ResetHuaKuaiPositon(fItemPosition);
        UpdateResistance();
        SetParamText();
        SetShowParam(isShowParam);

        // 变阻器值
        LabProgram.BL bl = new LabProgram.BL();
        // Variable names are showName plus a suffix. WriteBLToObj and AfterCircuitUpdate find this
        // device's entries by the text before the first underscore and by the suffix.
        bl.name = labObj.showName + "_变阻器值";
        bl.strType = string.Empty;
        bl.strNote = "变阻器值/Ω";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 电阻1
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_r1_IV";
        bl.strType = "IV";
        bl.strNote = "电阻1/Ω";
        bl.strInitValue = cells[0].r.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 电阻2
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_r2_IV";
        bl.strType = "IV";
        bl.strNote = "电阻2/Ω";
        bl.strInitValue = cells[1].r.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 电流
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_a_IV";
        bl.strType = "IV";
        bl.strNote = "电流/A";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 电流2
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_a2_IV";
        bl.strType = "IV";
        bl.strNote = "电流2/A";
        bl.strInitValue = cells[1].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 电压1
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_v1_IV";
        bl.strType = "IV";
        bl.strNote = "电压1/V";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 电压
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_v_IV";
        bl.strType = "IV";
        bl.strNote = "电压/V";
        bl.strInitValue = cells[1].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 功率1
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_p1_IV";
        bl.strType = "IV";
        bl.strNote = "功率1/W";
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // Interview元件 功率
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_p_IV";
        bl.strType = "IV";
        bl.strNote = "功率/W";
        bl.strInitValue = (cells[1].i * cells[1].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }
    public void WriteBLToObj(string strSubBL)
    {
        // Only the writable "_变阻器值" entry is applied. "IV" entries are skipped because they carry
        // readings, not inputs.
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (LabProgram.BLs[i].strType == "IV" || !LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_变阻器值"))
                {
                    // A negative value is raised to 0. The cells are recomputed with the current
                    // position, and the loop stops at the first matching entry.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0)
                    {
                        resistance = 0;
                    }
                    cells[0].r = resistance * position;
                    cells[0].value = cells[0].r;
                    cells[1].r = resistance * (1 - position);
                    cells[1].value = cells[1].r;
                    break;
                }
            }
        }
        // Set even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }
    protected override void Update()
    {
        base.Update();

        if (item_pos_changed)
        {
            // Each frame, this overrides any drag while the menu-set position is pinned.
            ResetHuaKuaiPositon(fItemPosition);
        }
        if (this.tfHuaKuai.gameObject.layer == LayerMask.NameToLayer("Withstand"))
        {
            // On the "Withstand" layer, the pin is released and the TranslateControler is enabled
            // so the slider can be dragged. On other layers, dragging stays disabled.
            item_pos_changed = false;
            ((TranslateControler)this.tfHuaKuai.transform.GetComponent("TranslateControler")).enabled = true;
        }
        else
        {
            ((TranslateControler)this.tfHuaKuai.transform.GetComponent("TranslateControler")).enabled = false;
        }
        // Runs after the forced reset, so a pinned slider still feeds its position back into the
        // resistances.
        CalculationPostion();
    }

    protected override void AfterCircuitUpdate()
    {
        // Writes the fields back at the same indices InitCircuit used, so the stored data follows
        // the live state.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = max_current;
        labObj.floatDates[2] = position;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        // Menu item 1 is set from the burnout flag as it stood before the check below, so a
        // burnout found in this pass shows in the menu on the next call.
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
        }

        // 电流超过额定电流的 1.3 倍时烧毁
        if (Mathf.Abs(cells[0].i) > max_current * 1.3f || Mathf.Abs(cells[1].i) > max_current * 1.3f)
        {
            isBurnout = true;
            RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
            SetMsgText("哔哔~! 这货充电速度比较快");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Entries are matched by showName prefix and suffix. Currents and voltages are stored as
        // absolute values, and power is i*i*r of each cell.
        for (int i=0; i< LabProgram.BLs.Count; ++i)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("_变阻器值"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_r1_IV"))
            {
                LabProgram.BLs[i].strValue = cells[0].value.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_r2_IV"))
            {
                LabProgram.BLs[i].strValue = cells[1].value.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_a_IV"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_a2_IV"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[1].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_v1_IV"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_v_IV"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[1].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_p1_IV"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * cells[0].r).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_p_IV"))
            {
                LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * cells[1].r).ToString();
            }
        }
    }
    
    /// <summary>
    /// Maps a percent onto the slider's local x: 0 gives -0.0489, 50 gives 0, and 100 gives 0.0489.
    /// Other axes are kept.
    /// </summary>
    void ResetHuaKuaiPositon(float persent)
    {
        Vector3 localPosition = tfHuaKuai.localPosition;
        localPosition.x = 0.0978f * persent/100 - 0.0489f;
        tfHuaKuai.localPosition = localPosition;
    }
    void CalculationPostion()
    {
        if (tfHuaKuai == null)
        {
            return;
        }
        Vector3 localPosition = tfHuaKuai.localPosition;

        // Movement under 1e-6 is treated as no change, so resistances are not rebuilt every frame.
        if (Mathf.Abs(localPosition.x - rememberedPosX) < 0.000001f)
        {
            return;
        }
        rememberedPosX = tfHuaKuai.localPosition.x;
        // Inverse of ResetHuaKuaiPositon. Example: x = 0.02445 gives t = 0.07335 / 0.0978 = 0.75.
        // Values past either end are clamped to 0 or 1.
        float t = (rememberedPosX + 0.0489f) / 0.0978f;

        if (t < 0)
        {
            t = 0;
        }
        else if (t > 1)
        {
            t = 1;
        }
        position = t;

        fItemPosition = t*100;
        UpdateResistance();
        SetParamText();
    }
    /// <summary>
    /// Does nothing while burned out, so the cells keep their old values and stay out of the
    /// circuit.
    /// </summary>
    void UpdateResistance()
    {
        if (isBurnout)
        {
            return;
        }
        // Removes the cells before the values change and adds them back afterward, so the circuit
        // takes the new resistances.
        RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
        cells[0].r = resistance * position;
        cells[0].value = cells[0].r;
        cells[1].r = resistance * (1 - position);
        cells[1].value = cells[1].r;
        RunElectrics.Circuit.AddCell(cells[0], cells[1]);
    }
    protected override void SetParamText()
     {
         float r1 = resistance * position;  // 与滑块接触部分
         float r2 = resistance * (1 - position);// 残留部分
         string sTemp;
         sTemp = "最大电阻(Ω), 额定电流(A)=" + resistance + ", " + max_current + "\n";
         // Both parts are shown with one decimal, for example 15.0 and 35.0 for 50 ohm at position
         // 0.3.
         sTemp = sTemp + "设置电阻, 残留电阻=" + r1.ToString("0.0") + ", " + r2.ToString("0.0") + "Ω";
         SetParamText(sTemp);
     }
    /// <summary>
    /// Puts both resistor cells back and clears burnout, which reverses the removal made on
    /// overload.
    /// </summary>
    void XiuFu()
    {
        RunElectrics.Circuit.AddCell(cells[0], cells[1]);
        isBurnout = false;
        SetShowMsg(false);
    }

    protected override void SetPropertyPanel()
    {
        // Entries are added in a fixed order: name, maximum resistance, rated current, position
        // percent, show flag. ApplyPropertyPanel reads them back by index in the same order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet set = new PropertySet();
        set.strName = "名称";
        set.strEnd = "";
        set.strType = "string";
        set.strPlaceholder = "";
        set.strProperty = labObj.showName;
        set.isStrCannotEmpty = true;
        set.isNameOrder = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "最大";
        set.strEnd = "ohm";
        set.strType = "float";
        set.strPlaceholder = "";
        set.fProperty = resistance;
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = 0;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "额定电流";
        set.strEnd = "A";
        set.strType = "float";
        set.strPlaceholder = "";
        set.fProperty = max_current;
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = 0;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "位置";
        set.strEnd = "%";
        set.strType = "percent";
        set.strPlaceholder = "";
        // The panel edits position as 0..100; ApplyPropertyPanel scales it back by 0.01.
        set.fProperty = position * 100;// 滑轨原始位置
        set.isdMinMax = true;
        set.dmin = 0;
        set.isdminInclude = true;
        set.dmax = 100;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "显示参数";
        set.strType = "bool";
        set.bProperty = isShowParam;
        Lab3D.propertySets.Add(set);
    }
    
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        {
            // Reads entries by sequential index, so this order must match the order in
            // SetPropertyPanel.
            labObj.showName = Lab3D.propertySets[i++].strProperty;
            resistance = Lab3D.propertySets[i++].fProperty;
            max_current = Lab3D.propertySets[i++].fProperty;
            position = Lab3D.propertySets[i++].fProperty*0.01f;
            isShowParam = Lab3D.propertySets[i++].bProperty;
            fItemPosition = position * 100f;
        }

        // Pins the slider to the new percent so Update holds it there until the "Withstand" layer
        // releases it.
        item_pos_changed = true;

        ResetHuaKuaiPositon(fItemPosition);

        // Skipped while burned out, so new values take effect in the circuit only after XiuFu.
        UpdateResistance();

        SetParamText();
        SetShowParam(isShowParam);
    }
}
