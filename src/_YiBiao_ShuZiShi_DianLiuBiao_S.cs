/*
 * Models a digital ammeter as one resistor cell between two circuit nodes, and adds an overload
 * lamp, a four-digit display and lab-program variables. InitCircuit builds the cell and reserves
 * the saved-data slots: floatDates[0] holds the resistance, floatDates[1] the range limit and
 * boolDates[0] the parameter-display flag. Start reads those slots back and registers four program
 * variables. AfterCircuitUpdate writes the state back into the slots, scales the cell current onto
 * the display, lights the lamp on overload and refreshes the variables. The property panel builds
 * and reads a list whose order both sides depend on, and WriteBLToObj pulls a resistance edited in
 * the program back into the cell.
 */
using System;
using System.Linq;
using UnityEngine;
using Lab.Electrics.Kernel;

public class _YiBiao_ShuZiShi_DianLiuBiao_S : ElectricsDevice
{
    Common_Digit_4_S Digit_4_S;
    /// <summary>
    /// Picks the display scale in AfterCircuitUpdate: 2 multiplies the current by 1000, 3 by
    /// 1000000, and any other value, including the default 0, leaves it unscaled.
    /// </summary>
    int unit;   //表示当前档位

    GameObject ZhiShiDeng_GuoZai;
    public GameObject gmePointLight;
    float resistance;       //电阻值
    float current;      //电流值：current就是原来显示的值
    /// <summary>
    /// Range upper limit in amperes; the overload lamp lights when the absolute cell current is
    /// strictly greater than this.
    /// </summary>
    float over_i;

   
    protected override void InitCircuit()
    {
        Digit_4_S = transform.Find("电路/ShuZhi_Xianshi_318123_v_2").GetComponent<Common_Digit_4_S>();
        ZhiShiDeng_GuoZai = transform.Find("电路/指示灯_过载").gameObject;

        // The order of these Adds fixes the slot indices that Start and AfterCircuitUpdate use;
        // here both fields still hold their default 0.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);

        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // Starts with the field's current resistance; Start later overwrites both r and value with
        // the saved resistance.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        #region 标准头部
        // Skipped while loading so a loaded name is kept. Otherwise the name gets suffix
        // ObjNameNO-1+iNameNO. On a clash with any other object the suffix goes up by one and i=-1
        // restarts the scan at 0. For example, with ObjNameNO 5 it tries suffix 4, then 5, and
        // keeps checking until no other object shares the name.
        if (!Lab3D.isLoading)
        {
            int iNameNO = 0;
            labObj.showName = "屏幕显示名" + (Lab3D.ObjNameNO - 1 + iNameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;

                if (labObj.showName == Lab3D.labObjs[i].showName) //判断是否唯一
                {
                    iNameNO++;
                    labObj.showName = "屏幕显示名" + (Lab3D.ObjNameNO - 1 + iNameNO); //如果不唯一就重新给其名字赋值
                    i = -1;
                    continue;
                }
            }
        }

        labObj.isMenuEnable = true;     //这个模型对象菜单可用，可以弹出；这个并不关心程序是否运行，只关注旁边用户的操作

        labObj.labMenu = new LabMenu();     //新建菜单
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // Must match the length of the strMenu and iMenuState arrays below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];     //子菜单只有两个
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置量程";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "显示数值";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName =  "SetBL_0023_dianliukekaobingliudianyaqi";
        #endregion
    }



    protected override void SetParamText()
    {
        string mradcA = "电阻阻值 R：" + resistance.ToString() + " Ω\n";

        mradcA = mradcA + "设定量程上限：" + over_i.ToString() + " A\n";

        SetParamText(mradcA);
    }

    /// <summary>
    /// 程序运行时调用次函数，只执行一次
    /// </summary>
    public override void Start()
    {
        LabProgram.BL bl;

        base.Start();

        #region 标准头部
        // Reads the slots in the same order InitCircuit added them.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];

        isShowParam = labObj.boolDates[0];

        #endregion

        #region 将本对象属性，在属性板面上设置的参数，写到电路仿真程序中

        // Both r and value are set, so the cell carries the saved resistance whichever field the
        // solver reads.
        cells[0].r = resistance;
        cells[0].value = resistance;   

        #endregion

        SetParamText();     //显示参数文字

        SetShowParam(isShowParam);

        #region 添加变量到“实验程序”列表里
        bl = new LabProgram.BL();
        // Every variable name is showName followed by an underscore suffix; WriteBLToObj and
        // AfterCircuitUpdate find them by the text before the first underscore and by the suffix.
        bl.name = labObj.showName + "_反串阻值";
        bl.strType = string.Empty;
        bl.strNote = "阻值（欧）";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //电阻电流
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_电阻电流";
        // The three output variables are typed Current, so WriteBLToObj skips them and reads back
        // only the resistance variable, whose type is empty.
        bl.strType = CommonString.Current;
        bl.strNote = "电输出电流（安培）";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //电阻电压
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_R·I";
        bl.strType = CommonString.Current;
        bl.strNote = "电输出电压（伏特）";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //电阻功率
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_I^2_R";
        bl.strType = CommonString.Current;
        bl.strNote = "输出功率（瓦）";
        // Initial power is i·i·R from the current cell current; for example 0.5 A through 4 Ω
        // gives 1.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        #endregion
    }

    /// <summary>
    /// Scans the program variables, skips Current-typed ones, and takes the first whose prefix is
    /// this object's name and whose suffix is the resistance. A negative value is clamped to 0, so
    /// "-5" becomes 0, and a non-numeric string makes float.Parse throw.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        #region 将每个变量的值，映射到程序中对于的变量中去
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == CommonString.Current)
                continue;

            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_反串阻值"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);

                    if (resistance < 0)
                        resistance = 0;
                    cells[0].r = resistance;

                    cells[0].value = resistance;

                    break;
                }
            }
        }
        #endregion

        // Set even when no matching variable was found, so a solve is still requested.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        float fTempValue;   //临时变量，用于变换显示量符号和单位；

        //由于每次有更改，这里应一直将数据存储到电路系统列表中
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;

        labObj.boolDates[0] = isShowParam;

        // The cell current is negated for the reading; for example a cell current of -0.0123 with
        // unit 2 shows 12.3.
        current = -cells[0].i;

        #region "电流表、电压表、功率表"实验模块电流单位的变化
        fTempValue = current;
        if (unit == 2)       //如果单位等于2，数值乘以1000
        {
            fTempValue *= 1000;
        }

        else if (unit == 3)     //如果单位等于3，数值乘以10的6次方
        {
            fTempValue *= 1000000;
        }

        Digit_4_S.Value = fTempValue;
        #endregion

        #region 判断电流是否过载
        // Uses the absolute value, so current in either direction counts; a current exactly equal
        // to over_i is not an overload, and with over_i at 0 any nonzero current lights the lamp.
        if (over_i < Mathf.Abs(cells[0].i))
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
            gmePointLight.GetComponent<Light>().enabled = true;
        }
        else
        {
            // Non-overload state: grey body, near-black emission and the point light switched off.
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(233f / 255f, 233f / 255f, 233f / 255f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.01f, 0.01f, 0.01f));
            gmePointLight.GetComponent<Light>().enabled = false;
        }
        #endregion

        SetParamText();
        SetShowParam(isShowParam);

        #region 显示电阻电压
        // Unlike WriteBLToObj, this loop does not filter by type, so all four variables of this
        // object are refreshed. Voltage is stored as -u to match the negated current, and power as
        // |i·i·R|.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_反串阻值")) 
            {
                LabProgram.BL bl = LabProgram.BLs[i];
                fTempValue = resistance;
                bl.strValue =fTempValue.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_电阻电流"))
            {
                LabProgram.BL bl = LabProgram.BLs[i];
                fTempValue = -cells[0].i;
                bl.strValue = fTempValue.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_R·I"))
            {
                LabProgram.BL bl = LabProgram.BLs[i];
                fTempValue = -cells[0].u;
                bl.strValue = fTempValue.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_I^2_R"))
            {
                LabProgram.BL bl = LabProgram.BLs[i];
                fTempValue = UnityEngine.Mathf.Abs(cells[0].i * cells[0].i * resistance);
                bl.strValue = fTempValue.ToString();
            }
        }
        #endregion
    }

    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        // Clears the shared list; ApplyPropertyPanel reads entries by position, so the order of
        // the Adds below must match its order of reads.
        Lab3D.propertySets.Clear();

        #region 
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;

            //设置模块可变名称
            ps = new PropertySet();
            ps.strName = "仪表名称";
            ps.strEnd = string.Empty;
            ps.strType = CommonString.String;
            ps.strPlaceholder = "";
            ps.strProperty = labObj.showName;
            ps.isStrCannotEmpty = true;
            ps.isNameOrder = true;

            Lab3D.propertySets.Add(ps);
        
        #endregion


        #region 可调电阻电阻值
        ps = new PropertySet();
        ps.strName = "电阻阻值 R：";
        ps.strEnd = "Ω";
        ps.strType = CommonString.Resistance;
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        // Both limits are inclusive, so any resistance from 0 up to float.MaxValue is accepted.
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);
        #endregion

        #region 仪表量程上限
        ps = new PropertySet();
        ps.strName = "仪表量程上限/格";
        ps.strEnd = "A";
        // Typed as Resistance even though the unit shown is amperes; only its range settings limit
        // the value to 0 or more.
        ps.strType = CommonString.Resistance;
        ps.strPlaceholder = "";
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);
        #endregion

        #region 设置是否显示说明书
        ps = new PropertySet();
        ps.strName = "显示参数";
        ps.strType = CommonString.Bool;
        ps.bProperty = isShowParam;

        Lab3D.propertySets.Add(ps);
        #endregion
    }

    /// <summary>
    /// Reads entries by position in the order SetPropertyPanel added them: name, resistance, range
    /// limit, then the display flag.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int iProperty = 0;

        #region 1.仪表名称
        labObj.showName = Lab3D.propertySets[iProperty++].strProperty;
        #endregion

        #region 2.可调电阻电阻值
        resistance = Lab3D.propertySets[iProperty++].fProperty;
        #endregion

        #region 3.仪表量程上限/格
        over_i = Lab3D.propertySets[iProperty++].fProperty;
        #endregion

        #region 4.显示参数
        isShowParam = Lab3D.propertySets[iProperty++].bProperty;
        #endregion

        //应用参数到电路处理程序中
        if (cells.Length > 0)
        {
            // Only value is updated here; setting hasChanged then asks the circuit to solve again
            // with the new resistance.
            cells[0].value = resistance;
        }

        //执行解算
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
