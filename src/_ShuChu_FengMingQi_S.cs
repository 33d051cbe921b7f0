/*
 * A buzzer modeled as a single resistor between two circuit nodes. It sounds while the current
 * magnitude reaches a warning threshold and cuts itself out of the circuit once the current
 * exceeds an overcurrent threshold. InitCircuit seeds the saved parameter lists and registers the
 * cell, then Start reads those values back and publishes R, I, U and P variables named after the
 * object's display name. After each solve, AfterCircuitUpdate saves the parameters, applies the
 * ring and burnout rules and refreshes the published values, while WriteBLToObj and the property
 * panel feed new values in.
 */
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _ShuChu_FengMingQi_S : ElectricsDevice
{
    // 电阻大小
    private float resistance;

    // 电流警戒值（安）
    private float rated_current;

    // 过流阈值值（安）
    private float over_current;

    // 是否熔断
    private bool isBurnout;

    // 是否鸣叫
    private bool isRing;

    /// <summary>
    /// Toggled on while the buzzer is ringing and off otherwise, including at burnout.
    /// </summary>
    private AudioSource audioSrc;

    /// <summary>
    /// Appending here, before Start reads floatDates 0–2 and boolDates 0, fixes the slot order:
    /// resistance, warning current, overcurrent, then the display toggle.
    /// </summary>
    protected override void InitCircuit()
    {
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        audioSrc = GetComponent<AudioSource>();
        // Two nodes joined by one resistive cell of value resistance; the cell array is added to
        // the shared circuit so the solver fills in its current and voltage.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1]
                                , CircuitCellType.R
                                , 0f, resistance);
        RunElectrics.Circuit.AddCell(cells);
        // -----------------------------------------------
        if (!Lab3D.isLoading)
        {
            // Only for a newly placed object: the name starts at ObjNameNO − 1, and the offset
            // grows until no other object shares it. For example, with ObjNameNO 3 and
            // "FengMingQi2" taken, the next candidate is "FengMingQi3".
            int nameOffset = 0;
            labObj.showName = "FengMingQi" + (Lab3D.ObjNameNO - 1 + nameOffset);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    // 出现一样的名字,重新创建名字
                    nameOffset++;
                    labObj.showName = "FengMingQi" + (Lab3D.ObjNameNO - 1 + nameOffset);
                    // Set to -1 so the loop's increment restarts it at 0, checking each new
                    // candidate against every object again, including ones already passed.
                    i = -1;
                    continue;
                }
            }
        }
        // 初始化菜单----------------------------------------
        labObj.isMenuEnable = true;
        // Three entries, each starting in state 2; AfterCircuitUpdate later switches entry 1 to 0
        // while intact and back to 2 after burnout.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "MenuItem0";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "MenuItem1";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "MenuItem2";
        labObj.labMenu.iMenuState[2] = 2;
        // ------------------------------------------------
        labObj.settingDialogName = "FengMingQiSetting";
    }

    /// <summary>
    /// Copies the saved slots back into the fields and the cell, so an object keeps the resistance
    /// and thresholds held in labObj.
    /// </summary>
    public override void Start()
    {
        base.Start();
        // 已经放入gameobject中的就要加道脚本里面
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        // 电阻阻值
        cells[0].r = resistance;
        cells[0].value = resistance;
        SetParamText();
        SetShowParam(isShowParam);

        // 添加属性
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R";
        bl.strType = string.Empty;
        bl.strNote = "电阻(Double),可读可写字段(Variable),物理量电阻值(Resistor)";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I";
        bl.strType = BLType.strReadOnly;
        bl.strNote = "电流(Double),只读字段(ReadOnly)，物理量电流值(Current)";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".U";
        bl.strType = BLType.strReadOnly;
        bl.strNote = "电压(Double),只读字段(ReadOnly),物理量电压值(Voltage)";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".P";
        bl.strType = BLType.strReadOnly;
        bl.strNote = "功率(Double),只读字段(ReadOnly),物理量功率值(Power)";
        // Power is derived as I²R; for example, 0.5 A through 10 Ω gives 2.5.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Takes the first writable entry whose text before the first '.' equals this object's name and
    /// that ends in ".R". It parses that entry with float.Parse, which throws on non-numeric text,
    /// and pushes the result into the cell. The change flag is raised even when nothing matched.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // 显示参数只读
            if (LabProgram.BLs[i].strType == BLType.strReadOnly)
            {
                continue;
            }

            // Names without a dot must be skipped first, since IndexOf would return -1 and
            // Substring would throw.
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('.')) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".R"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// Runs after each circuit solve. It writes the fields back to their saved slots so the stored
    /// state follows any edits.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;

        // 进入过载状态
        if (!isBurnout)
        {
            // 设置菜单状态
            labObj.labMenu.iMenuState[1] = 0;
            // 当电流大于过流阈值时，则熔断报警
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                // Trips when |I| is strictly above over_current, so with a 1 A limit both 1.2 A
                // and −1.2 A burn it out. The cell is removed so the solver no longer includes it,
                // the buzzer is silenced and a yellow message is shown. An overcurrent of 0 trips
                // on any nonzero current.
                isBurnout = true;
                isRing = false;
                audioSrc.enabled = false;
                // 移除组件
                RunElectrics.Circuit.RemoveCell(cells);
                SetMsgText("Sheng.電流が強すぎる！");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                SetShowMsg(false);
                SetTextColor(Color.white);
            }
            // 当电流大于指定电流时蜂鸣器报警
            if (isRing)
            {
                // Ringing stops only when |I| falls strictly below rated_current and starts at |I|
                // ≥ rated_current, so a current exactly at the threshold keeps it ringing. A
                // threshold of 0 makes it ring whenever intact.
                if (Mathf.Abs(cells[0].i) < rated_current)
                {
                    isRing = false;
                    audioSrc.enabled = false;
                }
            }
            else if (!isBurnout && Mathf.Abs(cells[0].i) >= rated_current)
            {
                // The burnout check keeps the buzzer from restarting in the same update that just
                // burned it out.
                isRing = true;
                audioSrc.enabled = true;
            }
        }
        else
        {
            // 设置菜单状态
            labObj.labMenu.iMenuState[1] = 2;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this object's published variables. I, U and P are stored as magnitudes, so the
        // sign of the current is not visible there.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('.')) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".R"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".I"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".U"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".P"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }

    /// <summary>
    /// Clears burnout, hides the message and re-adds the cell. Because isRing was cleared at
    /// burnout, the next update decides afresh whether to ring.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);
        // 恢复电路组件
        RunElectrics.Circuit.AddCell(cells);
    }

    /// <summary>
    /// Builds three tab-separated lines (resistance, warning current, overcurrent) and hands them
    /// to the base text setter.
    /// </summary>
    protected override void SetParamText()
    {
        //功能文本
        string strTemp = string.Empty;
        strTemp = strTemp + "抵抗	:" + resistance.ToString() + "Ω\n";
        strTemp = strTemp + "警戒値	:" + rated_current.ToString() + "A\n";
        strTemp = strTemp + "過電流		:" + over_current.ToString() + "A\n";
        SetParamText(strTemp);
    }
    // --------------------------------------
    protected override void SetPropertyPanel()
    {
        // 设置属性面板参数，可以是关于自己也可以是其他的
        Lab3D.propertySets.Clear();
        // Entries are added in a fixed order (name, resistance, warning current, overcurrent,
        // toggle) that ApplyPropertyPanel reads back by position.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        // 是否开启订阅
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet;
        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = PropertyType.Label;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "抵抗	:";
        propertySet.strEnd = "β";
        propertySet.strType = PropertyType.Input;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Each numeric input accepts 0 through float.MaxValue, both ends inclusive.
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //设置警戒电流值为用户可见的字符串属性
        propertySet = new PropertySet();
        propertySet.strName = "警戒値";
        propertySet.strEnd = "A";
        propertySet.strType = PropertyType.Input;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = rated_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        // 设置过电流值为用户可见的字符串属性
        propertySet = new PropertySet();
        propertySet.strName = "過電流";
        propertySet.strEnd = "A";
        propertySet.strType = PropertyType.Input;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = over_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示屏参数";
        propertySet.strType = PropertyType.Toggle;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        // 应用属性面板改变的值
        int i = 0;
        // Reads entries by an incrementing index, so inserting an entry in SetPropertyPanel
        // without matching it here shifts every later value.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // 交给脚本处理，关于自己部分
        resistance = Lab3D.propertySets[i++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Only resistance feeds the solver, so the change flag is raised here; the thresholds take
        // effect at the next AfterCircuitUpdate.
        ElectricsCommon.hasChanged = true;
        // 参数值发送变化
        rated_current = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        // 部分名字发生变化
        SetParamText();
        // 设置属性显示
        SetShowParam(isShowParam);
    }
}
