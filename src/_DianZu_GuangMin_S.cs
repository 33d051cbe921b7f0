/*
 * Models a light-dependent resistor inside the circuit simulation. InitCircuit adds default
 * parameters to labObj's float and bool lists, builds one resistor cell between two nodes,
 * registers it with the circuit and gives the part a unique name. Start reads those lists back by
 * index and publishes five program variables named after the part. After each circuit solve,
 * AfterCircuitUpdate writes the state back into the lists. It then removes the cell once its power
 * exceeds the limit; otherwise it turns nearby light into a resistance and refreshes the
 * variables. SetPropertyPanel and ApplyPropertyPanel exchange settings through Lab3D.propertySets
 * in a fixed order.
 */
using UnityEngine;

/// <summary>
/// 光照强度传感器的渲染器
/// </summary>
public class _DianZu_GuangMin_S: ElectricsDevice
{
    /// <summary>
    /// 最小光照电阻
    /// </summary>
    float resistanceMin = 0;
    /// <summary>
    /// 最大光照电阻
    /// </summary>
    float resistanceMax = 0;
    /// <summary>
    /// 传感器能承受的最大功率
    /// </summary>
    float over_i;
    /// <summary>
    /// 有没有被烧坏
    /// </summary>
    bool burnout = false;
    /// <summary>
    /// Last light value that caused a resistance update. It starts at 0, so the resistance is first
    /// recomputed only once the summed light moves more than 0.01 away from it.
    /// </summary>
    float fOldLux;

    /// <summary>
    /// 初始化电路
    /// 将电路元件取出，然后加入电路管理器中。
    /// </summary>
    protected override void InitCircuit()
    {
        // 初始化设备参数
        labObj.floatDates.Add(resistanceMin);
        // The order of these adds fixes the slot indexes: float 0, 1 and 2 are min, max and power
        // limit, and bool 0 and 1 are the show flag and burnout. Start and AfterCircuitUpdate rely
        // on exactly these indexes.
        labObj.floatDates.Add(resistanceMax);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);

        // 初始化电路原件模拟和渲染器控制变量。
        // 这里的nodes相当于节点，cells相当于原件。
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        // 电阻原件数量
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        // 节点新建
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();

        // The resistor cell starts at resistanceMax; Start later sets r and value from stored
        // float slot 1.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R
            , 0, resistanceMax);

        // 将该电路元件加入电路模拟器的管理集合中。
        RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
        SetParamText();

        // 给每个电路元件一唯一的名称。
        if (!Lab3D.isLoading)
        {
            // Naming starts at Lab3D.ObjNameNO - 1 and bumps iNo on any clash with another object.
            // For example, with ObjNameNO 3 and an existing "光敏电阻2", the name becomes "光敏电阻3" and
            // all objects are checked again. While Lab3D.isLoading is set, the stored name is left
            // unchanged.
            int iNo = 0;
            labObj.showName = "光敏电阻" + (Lab3D.ObjNameNO - 1 + iNo);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNo++;
                    labObj.showName = "光敏电阻" + (Lab3D.ObjNameNO - 1 + iNo);
                    // Set to -1 so that after the loop's i++ the scan restarts at index 0 with the
                    // new name.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        // 初始化设置面板
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "设置电阻范围";
        labObj.labMenu.strMenu[1] = "用户手册";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        // iCount must match the length of strMenu and iMenuState, which both hold two entries.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.settingDialogName = "光照传感器设置";
    }

    /// <summary>
    /// 初始化程序块
    /// 初始化程序块可以和其他电路元件连通
    /// </summary>
    public override void Start()
    {
        LabProgram.BL bL;

        base.Start();
        // Reads the slots back in the order InitCircuit added them; for a loaded object these hold
        // the saved values.
        resistanceMin = labObj.floatDates[0];
        resistanceMax = labObj.floatDates[1];

        over_i = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];
        cells[0].r = resistanceMax;
        cells[0].value = resistanceMax;
        // A burned-out part stays out of the solver until XiuFu adds the cell back.
        if (burnout)
        {
            RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Each variable is named showName + "的" + a suffix; AfterCircuitUpdate finds them again by
        // that prefix and suffix. The initial readings come from the cell before any solve.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的电阻";
        bL.strType = "浮点";
        bL.strNote = "光照穿置的电阻";
        bL.strInitValue = resistanceMax.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的照度";
        bL.strType = "浮点";
        bL.strNote = "入射光的强度";
        // Initial illumination is taken as 1/r. If resistanceMax is 0, this float division yields
        // Infinity rather than throwing.
        bL.strInitValue = (1/cells[0].r).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的电流";
        bL.strType = "浮点";
        bL.strNote = "流经电阻电路的电流";
        bL.strInitValue = cells[0].i.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的电压";
        bL.strType = "浮点";
        bL.strNote = "电阳两端所加电压";
        bL.strInitValue = cells[0].u.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的功率";
        bL.strType = "浮点";
        bL.strNote = "流经电阻电路的电流";
        // Initial power is i²·resistanceMax, matching the i²·r test used for burnout.
        bL.strInitValue = (cells[0].i * cells[0].i * resistanceMax).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }
    /// <summary>
    /// 设置显示在器件上的参数文字
    /// </summary>
    protected override void SetParamText()
    {
        string strValue = string.Empty;

        // Builds two lines, each ending in CRLF, for the label shown on the device.
        strValue = "最小光照电阻:" + resistanceMin.ToString() + "欧姆" + "\r\n";
        strValue += "最大光照电阻:" + resistanceMax.ToString() + "欧姆" + "\r\n";
        SetParamText(strValue);

    }

    /// <summary>
    /// 电路系统完成模拟运算之后，放回控制器方法。
    /// 可以同时将运算结果输出到控制器的参数列表中。
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // Copies the current fields into their storage slots on every update, so stored state
        // follows panel edits and burnout.
        labObj.floatDates[0] = resistanceMin;
        labObj.floatDates[1] = resistanceMax;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        // Once burnout is set, neither the power test nor the light calculation runs until XiuFu
        // clears it.
        if (!burnout)
        {
            // 电阻烧断
            if (Mathf.Abs(cells[0].i * cells[0].i * cells[0].r) > over_i)
            {
                // Power i²·r above over_i burns the part out. The cell is removed and its current
                // zeroed, so the readings below report 0. For example, i = 0.1 A through r = 200 Ω
                // gives 2 W, which burns out with a limit of 1.5.
                burnout = true;
                RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
                cells[0].i = 0;
                SetMsgText("光照电阻损坏");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                // 根据光源所在位置，求光照强度
                float lux = 0;
                // Walks the shared light-source list and removes null entries in place; i-- keeps
                // the index on the element that shifted down.
                for (int i = 0; i < ElectricsCommon.QiTa_GuangYuans.Count; i++)
                {
                    if (ElectricsCommon.QiTa_GuangYuans[i] == null)
                    {
                        ElectricsCommon.QiTa_GuangYuans.RemoveAt(i);
                        i--;
                        continue;
                    }
                    Vector3 pt = base.transform.position;
                    // Distance is measured in the x–z plane only, so height differences are
                    // ignored.
                    float d = Mathf.Sqrt((pt.x - ElectricsCommon.QiTa_GuangYuans[i].transform.position.x)
                        * (base.transform.position.x - ElectricsCommon.QiTa_GuangYuans[i].transform.position.x)
                        + (base.transform.position.z - ElectricsCommon.QiTa_GuangYuans[i].transform.position.z)
                        * (base.transform.position.z - ElectricsCommon.QiTa_GuangYuans[i].transform.position.z));
                    // 光源在5厘米以内
                    if (d < 0.05f)
                    {
                        // A source within 0.05 adds intensity × (0.05 − d) × 20, falling linearly
                        // from its full intensity at d = 0 to zero at 0.05. For example, intensity
                        // 2 at d = 0.025 adds 2 × 0.025 × 20 = 1.
                        lux += ElectricsCommon.QiTa_GuangYuans[i].GetComponent<_QiTa_GuanYuan_S>().Spotlight.intensity
                            * (0.05f - d) * 20;
                    }
                }
                // Clamps to 2.35, the top of the light range that both resistance formulas below
                // are built for.
                if (lux > 2.35f)
                {
                    lux = 2.35f;
                }
                // Changes of 0.01 or less are ignored, so ElectricsCommon.hasChanged is raised
                // only when the resistance is actually recomputed.
                if (Mathf.Abs(lux - fOldLux) > 0.01f)
                {
                    fOldLux = lux;
                    // 根据光照强度，改变光照电阻的值
                    if (resistanceMax > resistanceMin)
                    {
                        // 光照强度0到2.35
                        // 根据该式计算电阻值:R = 2.35 * Rmin * Rmax / (Rmax - Rmin) / (L + 2.35 * Rmin / (Rmax - Rmin))
                        // 若令:Y = 2.35 * Rmin * Rmax / (Rmax - Rmin)
                        // 若令: X = 2.35 * Rmin / (Rmax - Rmin)
                        // 那么:R = Y / (L + X)， Y，X均为常量
                        float y = 2.35f * resistanceMin * resistanceMax / (resistanceMax - resistanceMin);
                        float x = 2.35f * resistanceMin / (resistanceMax - resistanceMin);
                        // Example with Rmin 100 and Rmax 1000: y ≈ 261.1 and x ≈ 0.2611. At lux 0
                        // this gives 261.1 / 0.2611 = 1000 (Rmax); at lux 2.35 it gives 261.1 /
                        // 2.6111 = 100 (Rmin).
                        cells[0].r = y / (lux + x);
                    }
                    else
                    {
                        // Used when Rmax is not above Rmin, which would make the curve's divisor
                        // zero or negative. Resistance then moves in a straight line from Rmax at
                        // no light to Rmin at lux = 2.35; with equal limits it stays fixed.
                        float t = resistanceMax;
                        float u = (resistanceMin - t) / 2.35f;
                        // Example with Rmin 200 and Rmax 100: u = 100 / 2.35 ≈ 42.55, so lux 2.35
                        // gives 42.55 × 2.35 + 100 = 200.
                        cells[0].r = u * lux + t;
                    }
                    // value is kept equal to r, as Start also does.
                    cells[0].value = cells[0].r;
                    ElectricsCommon.hasChanged = true;
                }
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // This refresh runs even after burnout, so the zeroed current shows up in the program
        // variables.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Names without "的" are skipped first; LastIndexOf would return -1 and Substring(0,
            // -1) would throw.
            if (!LabProgram.BLs[i].name.Contains("的"))
            {
                continue;
            }
            // Only variables whose name starts with this part's name, before the last "的", are
            // updated; then the suffix picks which reading to write.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("的")) != labObj.showName)
            {
                continue;
            }
            // 光照电阻
            if (LabProgram.BLs[i].name.EndsWith("的电阻"))
            {
                LabProgram.BLs[i].strValue = cells[0].r.ToString();
            }
            //光照度
            else if (LabProgram.BLs[i].name.EndsWith("的照度"))
            {
                // The light reading shown is taken as 1/R, not the summed light value lux.
                LabProgram.BLs[i].strValue = (1 / cells[0].r).ToString();
            }
            // 电流
            else if (LabProgram.BLs[i].name.EndsWith("的电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            // 电压
            else if (LabProgram.BLs[i].name.EndsWith("的电压"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            // 功率
            else if (LabProgram.BLs[i].name.EndsWith("的功率"))
            {
                // Power is reported as |i²·r|, the same quantity the burnout test compares with
                // over_i.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }

    
    /// <summary>
    /// 重新启动电路
    /// </summary>
    private void XiuFu()
    {
        // Undoes a burnout: clears the flag, restores the text colour, hides the message and puts
        // the cell back into the circuit.
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
    }

    /// <summary>
    /// 设置属性面板
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // Entries are added as name, min, max, power limit and show flag. ApplyPropertyPanel reads
        // them back by position in this same order, so both methods must change together.
        Lab3D.propertySets.Clear();
        // 窗体大小
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet = new PropertySet();
        propertySet.strName = "光照设置";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "数值调整分栏";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "数值调整分栏";
        propertySet.strName = "最小光照电阻";
        propertySet.strEnd = "欧姆";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistanceMin;
        propertySet.isStrCannotEmpty = true;
        // Bounds are 0 to float.MaxValue inclusive. Nothing here keeps the minimum below the
        // maximum; AfterCircuitUpdate handles that case with its linear branch.
        propertySet.isdMinMax = true;
        propertySet.dmax = float.MaxValue;
        propertySet.dmin = 0;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "数值调整分栏";
        propertySet.strName = "最大光照电阻";
        propertySet.strEnd = "欧姆";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistanceMax;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmax = float.MaxValue;
        propertySet.dmin = 0;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "数值调整分栏";
        propertySet.strName = "能承受的最大功率";
        propertySet.strEnd = "瓦";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmax = float.MaxValue;
        propertySet.dmin = 0;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "是否显示参数";
        propertySet.strName = "显示参数";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// 更改设置面板属性
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // Reads the panel entries by position, matching the order SetPropertyPanel used.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistanceMin = Lab3D.propertySets[i++].fProperty;

        resistanceMax = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        if (cells.Length > 0)
        {
            // Only value is reset to resistanceMax. r keeps its previous value until
            // AfterCircuitUpdate next sees the light change by more than 0.01.
            cells[0].value = resistanceMax;
        }
        // Raises RunElectrics.Circuit.hasChanged, a different flag from the
        // ElectricsCommon.hasChanged set in AfterCircuitUpdate.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
