/*
 * Models a coil and bar magnet as a single voltage-source cell (type U, with the coil resistance)
 * between two circuit nodes. InitCircuit builds the cell and seeds labObj's float, int and bool
 * lists in a fixed order. Start reads those lists back by index and registers R, I, U and P
 * variables in LabProgram.BLs under the object's show name. After each circuit update,
 * AfterCircuitUpdate turns the magnet's vertical movement into a smoothed induced voltage, feeds
 * it to the cell, and refreshes those variables. SetPropertyPanel and ApplyPropertyPanel edit the
 * settings through a shared, order-dependent list of property rows.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianCi_XianQuanYuCiTie_S : ElectricsDevice
{
    int ci_tie;//=1表示电与线圈同向，0为反向
    int Xq_xa;//=1表示电与线圈同向，0为反向
    float resistance;//电阻
    float quan_shu;//线圈匝数
    float fTPower;//该电阻允许的最大功耗，界面上用百分比数值
    float posmix;//条形磁铁伸进去的最近位置
    float posmax;//条形磁铁伸进去的最远位置
    float pos;//磁铁当前位置
    int a;
    int b;
    Transform tfYuanFuXianQuan;//线圈平面的坐标系
    Transform tfTiaoXingCiTie;//条形磁铁的坐标系
    public GameObject gmeCiTie;
    public GameObject gmeFangXiang;//用来显示电流的方向
    /// <summary>
    /// Running average of the induced voltage. Each update moves it one tenth of the way toward the
    /// newest raw value.
    /// </summary>
    float e;//平均线圈电压
    protected override void InitCircuit()
    {
        // The storage order fixed here is relied on by index in Start and AfterCircuitUpdate:
        // floats are resistance, fTPower, quan_shu, pos; ints are ci_tie, Xq_xa; the bool is
        // isShowParam.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fTPower);
        labObj.floatDates.Add(quan_shu);
        labObj.floatDates.Add(pos);
        labObj.intDates.Add(ci_tie);
        labObj.intDates.Add(Xq_xa);
        labObj.boolDates.Add(isShowParam);
        tfYuanFuXianQuan = transform.Find("圆及线圈平面");
        tfTiaoXingCiTie = transform.Find("条形磁铁");
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The single cell spans nodes[0] to nodes[1] with the coil resistance. Its source value
        // starts at 0 and is set from e in AfterCircuitUpdate.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);
        tfTiaoXingCiTie.localPosition = new Vector3(0, pos, 0);
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();
        // Only freshly placed objects get a generated name. While loading, the stored name is
        // kept.
        if (Lab3D.isLoading == false)
        {
            int c = 0;
            // Example: with ObjNameNO = 3 the first try is "该电阻2". If another object already has
            // that name, c becomes 1 and the try is "该电阻3".
            labObj.showName = "该电阻" + (Lab3D.ObjNameNO - 1 + c);
            for (int g = 0; g < Lab3D.labObjs.Count; g++)
            {
                if (Lab3D.labObjs[g] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[g].showName)
                {
                    c++;
                    labObj.showName = "该电阻" + (Lab3D.ObjNameNO - 1 + c);
                    // Setting g to -1 restarts the scan after each rename, so the new name is
                    // checked against every object, including ones already passed.
                    g = -1;
                }
            }
        }
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "Ammeter";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "Setting_AmmeterOfMutiMeter";
    }
    public override void Start()
    {
        base.Start();
        // Indices must match the order written in InitCircuit: floatDates[1] is fTPower and
        // floatDates[2] is quan_shu, even though they are read out of order here.
        resistance = labObj.floatDates[0];
        quan_shu = labObj.floatDates[2];
        fTPower = labObj.floatDates[1];
        ci_tie = labObj.intDates[0];
        Xq_xa = labObj.intDates[1];
        pos = labObj.floatDates[3];
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = 0;
        // Only the y coordinate is restored. AfterCircuitUpdate measures magnet movement along
        // that axis.
        tfTiaoXingCiTie.localPosition = new Vector3(tfTiaoXingCiTie.localPosition.x, pos, tfTiaoXingCiTie.localPosition.z);
        SetParamText();
        SetShowParam(isShowParam);
        //把物理量加载到程序界面上
        LabProgram.BL addBL;

        addBL = new LabProgram.BL();
        addBL.name = labObj.showName + ".R";
        addBL.strType = "";
        addBL.strNote = "电阻";
        addBL.strInitValue = resistance.ToString();
        addBL.strValue = addBL.strInitValue;
        LabProgram.BLs.Add(addBL);

        addBL = new LabProgram.BL();
        addBL.name = labObj.showName + ".I";
        addBL.strType = "";
        addBL.strNote = "电流";
        addBL.strInitValue = cells[0].i.ToString();
        addBL.strValue = addBL.strInitValue;
        LabProgram.BLs.Add(addBL);

        addBL = new LabProgram.BL();
        addBL.name = labObj.showName + ".U";
        addBL.strType = "";
        addBL.strNote = "电压";
        addBL.strInitValue = cells[0].u.ToString();
        addBL.strValue = addBL.strInitValue;
        LabProgram.BLs.Add(addBL);

        // Power is computed as I²R from the cell's current at start-up.
        float f = cells[0].i * cells[0].i * resistance;

        addBL = new LabProgram.BL();
        addBL.name = labObj.showName + ".P";
        addBL.strType = "";
        addBL.strNote = "功率";
        addBL.strInitValue = f.ToString();
        addBL.strValue = addBL.strInitValue;
        LabProgram.BLs.Add(addBL);
        Debug.Log(labObj.showName);
        //把物理量加载到程序界面上over
    }
    /// <summary>
    /// Scans for the first entry with a non-empty strType whose name before the first dot equals
    /// this object's show name and ends with ".R". It copies that value into the resistance and the
    /// cell, and clamps negative values to 0. float.Parse throws on text that is not a number. The
    /// circuit is flagged as changed whether or not a match was found.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        int i = 0;
        for (; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "")
            {
                continue;
            }
            if (!(LabProgram.BLs[i].name.Contains(".") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName && LabProgram.BLs[i].name.EndsWith(".R")))//字符串比较
            {
                continue;
            }
            resistance = float.Parse(LabProgram.BLs[i].strValue);
            if (resistance < 0)
            {
                resistance = 0;
            }
            cells[0].r = resistance;
            break;
        }
        ElectricsCommon.hasChanged = true;
    }
    protected override void AfterCircuitUpdate()
    {
        // Writes the live state back to the same indices used in InitCircuit, so a save taken at
        // any point holds the current values.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fTPower;
        labObj.floatDates[2] = quan_shu;
        labObj.floatDates[3] = pos;
        labObj.intDates[0] = ci_tie;
        labObj.intDates[1] = Xq_xa;
        labObj.boolDates[0] = isShowParam;

        // Any non-zero ci_tie flips the magnet model 180° about z.
        if (ci_tie != 0)
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 0, 180);
        }
        else
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 0, 0);
        }

        if (Xq_xa != 0)
        {
            // Xq_xa moves the direction indicator to the opposite side and mirrors it through a
            // negative z scale.
            gmeFangXiang.transform.localPosition = new Vector3(0, -0.180315f, 0);
            gmeFangXiang.transform.localScale = new Vector3(1.0375f, 1.0375f, 1);
        }
        else
        {
            gmeFangXiang.transform.localPosition = new Vector3(0, 0.180315f, 0);
            gmeFangXiang.transform.localScale = new Vector3(1.0375f, 1.0375f, -1);
        }

        if (cells[0].value != 0)
        {
            cells[0].value = 0;
            RunElectrics.Circuit.hasChanged = true;
        }

        // The magnet's current height is clamped to [posmix, posmax] before its movement is
        // measured. Only the change since the previous update counts, so a magnet at rest gives a
        // raw value of 0.
        float fPos = tfTiaoXingCiTie.localPosition.y;
        if (fPos < posmix)
        {
            fPos = posmix;
        }
        else if (fPos > posmax)
        {
            fPos = posmax;
        }
        float fMove = fPos - pos;
        pos = fPos;
        // Worked example: fTPower 0.5, quan_shu 0.2, fMove 0.1 over a span of 2, ci_tie 1, Xq_xa 0
        // gives 100·0.5·0.2·0.05·1·1 = 0.5. Each flag flips the sign.
        float fE = 100 * fTPower * quan_shu * (fMove / (posmax - posmix)) * (ci_tie != 0 ? 1 : -1) * (Xq_xa != 0 ? -1 : 1);
        // With e at 0 and fE at 0.5, e becomes 0.05. If fE stays constant, e approaches it
        // geometrically, and it decays toward 0 once movement stops.
        e = (9 * e + 1 * fE) / 10;

        // The sign applied to the cell depends on a and b. When both equal 1, or neither does, the
        // value is -e; otherwise it is +e.
        if (a == 1)
        {
            if (b == 1)
            {
                cells[0].value = -e;
            }
            else
            {
                cells[0].value = e;
            }
        }
        else
        {
            if (b == 1)
            {
                cells[0].value = e;
            }
            else
            {
                cells[0].value = -e;
            }
        }
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes only the variables whose name before the first dot equals the current show
        // name. Each one gets the value matching its suffix.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("." + "R"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("." + "I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("." + "U"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("." + "P"))
            {
                float fPower = cells[0].i * cells[0].i * resistance;
                LabProgram.BLs[i].strValue = fPower.ToString();
            }
        }
    }
    protected override void SetParamText()
    {
    }
    protected override void SetPropertyPanel()
    {
        // The rows added here are read back by position in ApplyPropertyPanel: name, resistance,
        // power percent, turns, insertion choice, orientation choice. Adding or reordering a row
        // means changing both methods.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;//添加这一行以添加物理量
        PropertySet addPropertySet = new PropertySet();//给弹出的设置小Form添加可编辑多个属性
        addPropertySet.strName = "Property";
        addPropertySet.strEnd = "";
        addPropertySet.strType = "DropdownList";
        addPropertySet.strPlaceholder = "";
        addPropertySet.strProperty = labObj.showName;
        addPropertySet.isStrCannotEmpty = true;
        addPropertySet.isNameOrder = true;
        Lab3D.propertySets.Add(addPropertySet);
        #region 电阻属性
        addPropertySet = new PropertySet();
        addPropertySet.strName = "电阻";
        addPropertySet.strEnd = "";
        addPropertySet.strType = "f";
        addPropertySet.strPlaceholder = "";
        addPropertySet.fProperty = resistance;
        addPropertySet.isStrCannotEmpty = true;
        addPropertySet.isdMinMax = true;
        addPropertySet.dmin = 0;
        addPropertySet.isdminInclude = true;
        addPropertySet.dmax = float.MaxValue;
        addPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(addPropertySet);
        #endregion
        #region 该电阻允许的最大功耗百分比
        addPropertySet = new PropertySet();
        addPropertySet.strName = "该电阻允许的最大功耗百分比";
        addPropertySet.strEnd = "";
        addPropertySet.strType = "f";
        addPropertySet.strPlaceholder = "";
        // fTPower is stored as a fraction and shown as a percent. For example, 0.5 appears as 50,
        // within the 0–100 range.
        addPropertySet.fProperty = fTPower * 100;
        addPropertySet.isdMinMax = true;
        addPropertySet.dmin = 0;
        addPropertySet.isdminInclude = true;
        addPropertySet.dmax = 100;
        addPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(addPropertySet);
        #endregion
        #region 线圈匝数属性
        addPropertySet = new PropertySet();
        addPropertySet.strName = "线圈匝数";
        addPropertySet.strEnd = "";
        addPropertySet.strType = "f";
        addPropertySet.strPlaceholder = "";
        // quan_shu is scaled by 100 the same way, so the 0–100 range here keeps the stored value
        // between 0 and 1.
        addPropertySet.fProperty = quan_shu * 100;
        addPropertySet.isdMinMax = true;
        addPropertySet.dmin = 0;
        addPropertySet.isdminInclude = true;
        addPropertySet.dmax = 100;
        addPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(addPropertySet);
        #endregion
        addPropertySet = new PropertySet();
        addPropertySet.strName = "Property";
        addPropertySet.strEnd = "";
        addPropertySet.strType = "DropdownList";
        addPropertySet.strPlaceholder = "";
        addPropertySet.dropdownLists.Add("11条形磁体插入线圈");
        addPropertySet.dropdownLists.Add("10条形磁体离开线圈");
        // A non-zero ci_tie selects the "10" entry and zero selects the "11" entry, the reverse of
        // how ApplyPropertyPanel maps the text back.
        if (ci_tie != 0)
        {
            addPropertySet.strProperty = "10条形磁体离开线圈";
        }
        else
        {
            addPropertySet.strProperty = "11条形磁体插入线圈";
        }
        Lab3D.propertySets.Add(addPropertySet);
        addPropertySet = new PropertySet();
        addPropertySet.strName = "Property";
        addPropertySet.strEnd = "";
        addPropertySet.strType = "DropdownList";
        addPropertySet.strPlaceholder = "";
        addPropertySet.dropdownLists.Add("0条形磁铁N极朝下圆及线圈平面");
        addPropertySet.dropdownLists.Add("4条形磁铁N极朝下圆及线圈平面");
        if (Xq_xa != 0)
        {
            addPropertySet.strProperty = "4条形磁铁N极朝下圆及线圈平面";
        }
        else
        {
            addPropertySet.strProperty = "0条形磁铁N极朝下圆及线圈平面";
        }
        Lab3D.propertySets.Add(addPropertySet);
    }
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // Rows are consumed in the order SetPropertyPanel added them, and i advances once per row.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        // Dividing by 100 turns the percent shown in the panel back into a fraction, for example
        // 50 becomes 0.5.
        fTPower = Lab3D.propertySets[i++].fProperty / 100;//不用小数.
        quan_shu = Lab3D.propertySets[i++].fProperty / 100;//不用小数.
        // Any text other than the exact "11" entry sets ci_tie to 1. The Xq_xa row below works the
        // same way with its "0" entry.
        if (Lab3D.propertySets[i++].strProperty == "11条形磁体插入线圈")
        {
            ci_tie = 0;
        }
        else
        {
            ci_tie = 1;
        }
        if (Lab3D.propertySets[i++].strProperty == "0条形磁铁N极朝下圆及线圈平面")
        {
            Xq_xa = 0;
        }
        else
        {
            Xq_xa = 1;
        }
        // Only the resistance is pushed to the cell here. The induced voltage is set on the next
        // AfterCircuitUpdate.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
        }
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
