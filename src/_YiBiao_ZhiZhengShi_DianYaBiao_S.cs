/*
 * Simulates a two-range dial meter as a circuit device. Two resistive cells share a middle node:
 * the first has resistance rg + r1 between nodes 0 and 1, and the second has r2 between nodes 1
 * and 2. InitCircuit builds the cells and appends six float settings and one bool to labObj's
 * stored lists, and Start reads them back by index, so both must keep the same order. After each
 * circuit update the needle moves toward an angle taken from the first cell's current, and
 * settings and readings are written to program variables in LabProgram.BLs; WriteBLToObj reads the
 * non-measured ones back.
 */
using UnityEngine;
using Lab;
using Lab.Electrics.Kernel;

public class _YiBiao_ZhiZhengShi_DianYaBiao_S : ElectricsDevice 
{
    /// <summary>
    /// Needle transform found under "BiaoPan/ZhiZhen"; only its local z rotation is changed.
    /// </summary>
    GameObject zhi_zhen;
    /// <summary>
    /// Used here only for its range limits, which clamp angle_current.
    /// </summary>
    DampedVibrationMotion motion = new DampedVibrationMotion();
    /// <summary>
    /// Resistance in series with r1 in the first cell; also used as the divider share for the
    /// reported head voltage.
    /// </summary>
    private float rg;
    private float fIMaxg;
    private float r1;
    private float r2;
    private float over_i;
    private float offset;
    /// <summary>
    /// Current needle angle in degrees, integrated each update from fSpeed.
    /// </summary>
    private float angle_current;
    private float angle_stable = 0.01f;

    /// <summary>
    /// Needle angular speed kept between updates, so the needle swings and settles instead of
    /// jumping.
    /// </summary>
    private float fSpeed;

    protected override void InitCircuit()
    {
        zhi_zhen = transform.Find("BiaoPan").Find("ZhiZhen").gameObject;//调用摄影模型--变形--指针--组件变换

        motion.SetRange(-52f, 52f);//规定旋转角度范围
        motion.ResetTarget(angle_current, angle_stable);//给动画设定起始值和目标值

        // The order of these Adds fixes the indices 0–5 and 0 that Start and AfterCircuitUpdate
        // use.
        labObj.floatDates.Add(rg);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(r1);
        labObj.floatDates.Add(r2);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[3];
        nodes[0] = new CircuitNode();//通用节点
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();
        cells = new CircuitCell[2];
        // The first cell carries rg and r1 in series; Start and the apply methods overwrite its r
        // and value whenever either changes.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, rg + r1);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0f, r2);

        RunElectrics.Circuit.AddCell(cells[0]);
        RunElectrics.Circuit.AddCell(cells[1]);

        SetParamText();

        // Gives a new meter a unique label. The number starts at ObjNameNO - 1, and each clash
        // raises it by one. Setting i to -1 restarts the scan, so the final name differs from
        // every other object. Example: ObjNameNO 5 with another object already named "...4" gives
        // "...5". This is skipped while loading, so loaded names are kept.
        if (!Lab3D.isLoading)
        {
            int no = 0;
            labObj.showName = "仪表_大小指针表_4" + (Lab3D.ObjNameNO - 1 + no);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj != Lab3D.labObjs[i] && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    no++;
                    labObj.showName = "仪表_大小指针表_4" + (Lab3D.ObjNameNO - 1 + no);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "Menu1";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Menu2";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "Dialog-Ampere-Voltage-DirectCurrent";
    }

    public override void Start()
    {
        base.Start();

        // Restores settings in the same index order InitCircuit used to add them, then pushes the
        // resistances into both cells.
        rg = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        r1 = labObj.floatDates[2];
        r2 = labObj.floatDates[3];
        over_i = labObj.floatDates[4];
        offset = labObj.floatDates[5];
        isShowParam = labObj.boolDates[0];

        cells[0].r = rg + r1;
        cells[0].value = cells[0].r;
        cells[1].r = r2;
        cells[1].value = cells[1].r;

        SetParamText();
        SetShowParam(isShowParam);

        // Registers nine program variables named showName + "_" + suffix. Entries with strType
        // "测量" are readings that WriteBLToObj ignores; the others can be edited. If rg and r1 are
        // both 0, the divider terms below are 0/0 and give NaN.
        LabProgram.BL oneBL = new LabProgram.BL();

        oneBL.name = labObj.showName + "_大量程大小指针表量程";
        oneBL.strType = "";
        oneBL.strNote = "大量程大小指针表量程";
        oneBL.strValue = rg.ToString();
        oneBL.strInitValue = rg.ToString();
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_大指针偏转角度";
        oneBL.strType = "测量";
        oneBL.strNote = "大指针偏转角度";
        oneBL.strValue = cells[0].i.ToString();
        oneBL.strInitValue = cells[0].i.ToString();
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_表头电压";
        oneBL.strType = "测量";
        oneBL.strNote = "表头电压";
        oneBL.strValue = (cells[0].u * rg / (rg + r1)).ToString();
        oneBL.strInitValue = oneBL.strValue;
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_大量程设置电阻值";
        oneBL.strType = "";
        oneBL.strNote = "大量程设置电阻值";
        oneBL.strValue = r1.ToString();
        oneBL.strInitValue = r1.ToString();
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_大量程电阻电流";
        oneBL.strType = "测量";
        oneBL.strNote = "大量程电阻电流";
        oneBL.strValue = cells[0].i.ToString();
        oneBL.strInitValue = cells[0].i.ToString();
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_大量程电阻电压";
        oneBL.strType = "测量";
        oneBL.strNote = "大量程电阻电压";
        oneBL.strValue = (cells[0].u * r1 / (rg + r1)).ToString();
        oneBL.strInitValue = oneBL.strValue;
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_小量程大小指针表量程";
        oneBL.strType = "";
        oneBL.strNote = "小量程大小指针表量程";
        oneBL.strValue = r2.ToString();
        oneBL.strInitValue = r2.ToString();
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_小指针偏转角度";
        oneBL.strType = "测量";
        oneBL.strNote = "小指针偏转角度";
        oneBL.strValue = cells[1].i.ToString();
        oneBL.strInitValue = cells[1].i.ToString();
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.name = labObj.showName + "_小量程电阻电压";
        oneBL.strType = "测量";
        oneBL.strNote = "小量程电阻电压";
        oneBL.strValue = cells[1].u.ToString();
        oneBL.strInitValue = cells[1].u.ToString();
        LabProgram.BLs.Add(oneBL);
    }

    /// <summary>
    /// Applies edited program variables to this meter. An entry is used only when the text before
    /// its last '_' equals showName and its type is not "测量". Negative values are raised to 0.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Readings are output only; only settings entries are applied.
            if (LabProgram.BLs[i].strType == "测量")
                continue;

            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            // The prefix is cut at the last '_' because showName itself may contain underscores.
            // For example, "仪表_大小指针表_45_大量程设置电阻值" yields the prefix "仪表_大小指针表_45".
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_大量程大小指针表量程"))
            {
                // float.Parse throws on text that is not a number, which ends the loop with
                // earlier entries already applied.
                rg = float.Parse(LabProgram.BLs[i].strValue);
                if (rg < 0f)
                    rg = 0f;

                // The first cell's resistance is rebuilt from both of its parts, so a change to
                // either rg or r1 needs this recomputation.
                cells[0].r = rg + r1;
                cells[0].value = cells[0].r;
            }
            else if (LabProgram.BLs[i].name.EndsWith("_大量程设置电阻值"))
            {
                r1 = float.Parse(LabProgram.BLs[i].strValue);
                if (r1 < 0f)
                    r1 = 0f;

                cells[0].r = rg + r1;
                cells[0].value = cells[0].r;
            }
            else if (LabProgram.BLs[i].name.EndsWith("_小量程大小指针表量程"))
            {
                r2 = float.Parse(LabProgram.BLs[i].strValue);
                if (r2 < 0f)
                    r2 = 0f;

                cells[1].r = r2;
                cells[1].value = cells[1].r;
            }
        }

        // Set after the loop even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Copies the live fields back into the stored lists on every update, so saved data follows
        // panel and program edits.
        labObj.floatDates[0] = rg;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = r1;
        labObj.floatDates[3] = r2;
        labObj.floatDates[4] = over_i;
        labObj.floatDates[5] = offset;
        labObj.boolDates[0] = isShowParam;

        float v = -cells[0].i;//获得电流值

        // Target angle falls linearly with current: 0 A gives 22.2°, fIMaxg gives 22.2 - 66.6 =
        // -44.4°, and the -52° limit is reached at about 1.11 × fIMaxg. A zero range keeps the
        // needle at rest at 22.2°.
        float a = fIMaxg != 0f ? 22.2f - v / fIMaxg * 22.2f * 3f : 22.2f;//计算出偏移角度

        float dif_angle = a - angle_current;

        float friction = fSpeed * 1f;

        float targetspeed = 0f;

        // In every branch this works out to dif_angle - fSpeed, a spring pull toward the target
        // minus a damping term proportional to speed.
        if (fSpeed > 0f)
        {
            targetspeed = dif_angle - Mathf.Abs(friction);
        }
        else if (fSpeed < 0f)
        {
            targetspeed = dif_angle + Mathf.Abs(friction);
        }
        else
        {
            targetspeed = dif_angle;
        }

        float lastSpeed = fSpeed;

        // Speed and angle are both scaled by 13 × deltaTime, and the angle uses the mean of the
        // old and new speeds. Example: dif 10, speed 0, dt 0.02 gives speed 2.6 and an angle step
        // of 2.6 × 0.5 × 0.26 = 0.338°.
        fSpeed += targetspeed * Time.deltaTime * 13f;

        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;

        // Clamps the angle to the motion's limits, set to ±52 in InitCircuit. fSpeed is left as it
        // is.
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        if (zhi_zhen)
        {
            Vector3 q = zhi_zhen.transform.localRotation.eulerAngles;

            // Keeps the existing x and y Euler angles and replaces only z.
            zhi_zhen.transform.localRotation = Quaternion.Euler(q.x, q.y, angle_current);//控制表针角度
        }

        SetParamText();

        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop does not skip "测量" entries, so readings are refreshed
        // each update. Currents and voltages are reported with their sign flipped.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_大量程大小指针表量程"))
            {
                LabProgram.BLs[i].strValue = rg.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_大指针偏转角度"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_表头电压"))
            {
                // Splits the first cell's voltage by resistance share. Example: u = -3, rg = 100,
                // r1 = 2900 gives 3 × 100 / 3000 = 0.1.
                LabProgram.BLs[i].strValue = (-cells[0].u * rg / (rg + r1)).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_大量程设置电阻值"))
            {
                LabProgram.BLs[i].strValue = r1.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_大量程电阻电流"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_大量程电阻电压"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u * r1 / (rg + r1)).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_小量程大小指针表量程"))
            {
                LabProgram.BLs[i].strValue = r2.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_小指针偏转角度"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_小量程电阻电压"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
            }
        }
    }

    protected override void SetParamText()
    {
        string param = "";

        // fIMaxg is held in amperes and shown in milliamperes, so 0.001 prints as "1毫安".
        param += "最大电流值:" + (fIMaxg * 1000f).ToString() + "毫安";
        param += "\n";

        param += "大量程  量程: " + rg.ToString() + "欧姆";
        param += "\n";

        param += "大量程  设置电阻值:" + r1.ToString() + "欧姆";
        param += "\n";

        param += "小量程  设置电阻值:" + r2.ToString() + "欧姆";
        param += "\n";

        param += "过载系数:" + over_i.ToString();
        param += "\n";

        SetParamText(param);
    }

    private void XiuFu()
    {
    }

    /// <summary>
    /// Rebuilds the shared property list with seven entries. ApplyPropertyPanel reads them back by
    /// position, so adding or reordering entries here needs the same change there.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 230f);
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasInitButton = true;

        PropertySet oneProperty;

        oneProperty = new PropertySet();
        oneProperty.strName = "标签";
        oneProperty.strEnd = "";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTString;
        oneProperty.strPlaceholder = "";
        oneProperty.strProperty = labObj.showName;
        oneProperty.isStrCannotEmpty = true;
        oneProperty.isNameOrder = true;
        Lab3D.propertySets.Add(oneProperty);

        oneProperty = new PropertySet();
        oneProperty.strName = "电流量程";
        oneProperty.strEnd = "mA";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTFloat;
        oneProperty.strPlaceholder = "";
        oneProperty.isCanInit = true;
        oneProperty.fInitProperty = 1f;
        // The panel edits the range in mA. Its reset value of 1 corresponds to fIMaxg = 0.001
        // after ApplyPropertyPanel divides by 1000.
        oneProperty.fProperty = fIMaxg * 1000f;
        oneProperty.isStrCannotEmpty = true;
        // Each numeric entry accepts 0 up to float.MaxValue, both inclusive, so negative values
        // are kept out here, as WriteBLToObj does by raising them to 0.
        oneProperty.isdMinMax = true;
        oneProperty.dmin = 0;
        oneProperty.isdminInclude = true;
        oneProperty.dmax = float.MaxValue;
        oneProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(oneProperty);

        oneProperty = new PropertySet();
        oneProperty.strName = "大量程量程";
        oneProperty.strEnd = "Ω";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTFloat;
        oneProperty.strPlaceholder = "";
        oneProperty.isCanInit = true;
        oneProperty.fInitProperty = 100f;
        oneProperty.fProperty = rg;
        oneProperty.isStrCannotEmpty = true;
        oneProperty.isdMinMax = true;
        oneProperty.dmin = 0;
        oneProperty.isdminInclude = true;
        oneProperty.dmax = float.MaxValue;
        oneProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(oneProperty);

        oneProperty = new PropertySet();
        oneProperty.strName = "大量程设置电阻值";
        oneProperty.strEnd = "Ω";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTFloat;
        oneProperty.strPlaceholder = "";
        oneProperty.isCanInit = true;
        oneProperty.fInitProperty = 2900f;
        oneProperty.fProperty = r1;
        oneProperty.isStrCannotEmpty = true;
        oneProperty.isdMinMax = true;
        oneProperty.dmin = 0;
        oneProperty.isdminInclude = true;
        oneProperty.dmax = float.MaxValue;
        oneProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(oneProperty);

        oneProperty = new PropertySet();
        oneProperty.strName = "小量程设置电阻值";
        oneProperty.strEnd = "Ω";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTFloat;
        oneProperty.strPlaceholder = "";
        oneProperty.isCanInit = true;
        oneProperty.fInitProperty = 12000f;
        oneProperty.fProperty = r2;
        oneProperty.isStrCannotEmpty = true;
        oneProperty.isdMinMax = true;
        oneProperty.dmin = 0;
        oneProperty.isdminInclude = true;
        oneProperty.dmax = float.MaxValue;
        oneProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(oneProperty);

        oneProperty = new PropertySet();
        oneProperty.strName = "过载系数";
        oneProperty.strEnd = "";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTFloat;
        oneProperty.strPlaceholder = "";
        oneProperty.isCanInit = true;
        oneProperty.fInitProperty = 0.002f;
        oneProperty.fProperty = over_i;
        oneProperty.isStrCannotEmpty = true;
        oneProperty.isdMinMax = true;
        oneProperty.dmin = 0;
        oneProperty.isdminInclude = true;
        oneProperty.dmax = float.MaxValue;
        oneProperty.isdmaxInclude = true;
        Lab3D.propertySets.Add(oneProperty);

        oneProperty = new PropertySet();
        oneProperty.strName = "显示参数";
        oneProperty.strType = Lab.GraphEditor.PropertySettingWindow.PTBool;
        oneProperty.isCanInit = true;
        oneProperty.bInitProperty = false;
        oneProperty.bProperty = isShowParam;
        Lab3D.propertySets.Add(oneProperty);
    }

    /// <summary>
    /// Reads the panel in the same order SetPropertyPanel built it, using the running index n.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int n = 0;

        labObj.showName = Lab3D.propertySets[n++].strProperty;

        // Converts the panel's mA back to amperes; 1 mA gives 0.001.
        fIMaxg = Lab3D.propertySets[n++].fProperty / 1000f;

        rg = Lab3D.propertySets[n++].fProperty;

        r1 = Lab3D.propertySets[n++].fProperty;

        r2 = Lab3D.propertySets[n++].fProperty;

        over_i = Lab3D.propertySets[n++].fProperty;

        isShowParam = Lab3D.propertySets[n++].bProperty;

        if (cells.Length > 0)
        {
            cells[0].r = rg + r1;
            cells[0].value = cells[0].r;
            cells[1].r = r2;
            cells[1].value = cells[1].r;
        }

        // Flags the circuit as changed after the new resistances are written into the cells.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }
}
