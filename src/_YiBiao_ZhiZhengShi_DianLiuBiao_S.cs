/*
 * Models a pointer-type current meter as three resistor cells on a triangle of nodes, and turns
 * the solved current into a damped pointer swing. InitCircuit builds the cells, pushes seven float
 * parameters and one bool into labObj's auxiliary lists, names the instance and sets up its menu.
 * Start reads those values back by the same indices, re-syncs the cells and registers the
 * command-line variables. WriteBLToObj and ApplyPropertyPanel change the resistances from
 * command-line or panel input and flag the circuit as changed. Each AfterCircuitUpdate saves the
 * parameters back, advances the pointer and refreshes the command-line values.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

/* 组装过程中最多可增加18个辅助数据，
 * labObj.boolDates.Add(bool)添加仪表用到的bool型辅助数据
 * labObj.floatDates.Add(float)添加仪表用到的float型辅助数据
 *
 * 在RunElectric中，用户务必记住对应的辅助数据在数组里的下标
 */
public class _YiBiao_ZhiZhengShi_DianLiuBiao_S : ElectricsDevice
{
    #region 自定义变量
    /// <summary>
    /// Pointer child found in InitCircuit; AfterCircuitUpdate only replaces its local z rotation.
    /// </summary>
    private GameObject ZhiZhen;//仪表指针
    /// <summary>
    /// Here only its RangeMin and RangeMax are read, as clamp limits for the pointer angle; the
    /// swing itself is integrated in AfterCircuitUpdate.
    /// </summary>
    DampedVibrationMotion motion = new DampedVibrationMotion();
    float rg;           //内阻
    /// <summary>
    /// Divisor in the pointer target formula; the panel shows and takes it in mA, and it is stored
    /// in A.
    /// </summary>
    float fIMaxg;       //仪表线圈允许的最大电流，单位A
    float r1;           //分流电阻
    float r2;           //分压电阻
    float r3;           //限流电阻
    float over_i;       //仪表将要烧坏时的电流
    /// <summary>
    /// Kept at floatDates[6] but has no panel entry, so it keeps whatever floatDates[6] held when
    /// Start ran.
    /// </summary>
    float offset;       //分压前偏移值
    /// <summary>
    /// Pointer angle in degrees, used as the z Euler angle; integrated every update and clamped.
    /// </summary>
    float angle_current;
    float angle_stable;
    /// <summary>
    /// Angular speed carried between updates; it is also the damping term in the acceleration.
    /// </summary>
    float fSpeed;//指针速度
    #endregion
    /// <summary>
    /// 此函数被Lab3D调用，用户在此添加自己需要的电路单元，并对单元参数赋初值，该函数仅被调用一次
    /// 用户需要声明自己在RunElectric中需要的节点内存
    /// 场景被加载或者仪器被新添加时，该函数在Start函数之前被Lab3D调用，不需要在Start中再次调用
    /// </summary>
    protected override void InitCircuit()
    {
        #region 赋初值
        // 最好使用变量名称获取子物体，而不使用顺序获得，可以增强程序的适应性，便于接口扩增
        ZhiZhen = this.gameObject.transform.Find("Tou_220/ZhiZhen").gameObject;
        // These limits are the clamp bounds applied to angle_current in AfterCircuitUpdate.
        motion.SetRange(-52f, 52f);
        motion.ResetTarget(angle_current, angle_stable);

        // The index order here is a contract: Start reads and AfterCircuitUpdate writes the same
        // positions 0 to 6, so adding an entry means changing all three places.
        labObj.floatDates.Add(rg);//floatDates[0]
        labObj.floatDates.Add(fIMaxg);//floatDates[1]
        labObj.floatDates.Add(r1);//floatDates[2]
        labObj.floatDates.Add(r2);//floatDates[3]
        labObj.floatDates.Add(r3);//floatDates[4]
        labObj.floatDates.Add(over_i);//floatDates[5]
        labObj.floatDates.Add(offset);//floatDates[6]

        labObj.boolDates.Add(isShowParam);//添加仪表用到的bool型辅助数据
        #endregion

        #region 给电路单元赋初值
        // Three nodes form a triangle: Rg and R1 share one cell between nodes 0 and 1, R2 joins
        // nodes 1 and 2, and R3 closes nodes 0 and 2.
        nodes = new CircuitNode[3];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();

        cells = new CircuitCell[3];

        // Built from the fields' values before Start reads floatDates; Start then overwrites r and
        // value on these same objects.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, rg + r1);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0, r2);
        cells[2] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.R, 0, r3);

        // The cells are handed to the solver once; all later code edits r and value on these
        // objects rather than adding new cells.
        RunElectrics.Circuit.AddCell(cells);
        #endregion

        SetParamText();

        // While a scene is loading, the name restored with the scene is kept.
        if (!Lab3D.isLoading)//新添加的仪表，生成场景中不重复的名字
        {
            int n = 0;
            // The suffix starts at ObjNameNO - 1; each clash bumps n and restarts the scan by
            // setting i to -1. For example, with ObjNameNO 5 and another meter already named with
            // suffix 4, the name becomes suffix 5 and the whole list is checked again from index
            // 0.
            labObj.showName = "YiBiao_ZhiZhengShi_DianLiu" + (Lab3D.ObjNameNO - 1 + n).ToString();
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // Its own entry is skipped so its current name does not count as a clash.
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    n++;
                    labObj.showName = "YiBiao_ZhiZhengShi_DianLiu" + (Lab3D.ObjNameNO - 1 + n).ToString();
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2; //一般摆放实验室仪表的时候都把菜单设为"二级菜单"，就是你看到的菜单分为几级，有的仪表点一下才有菜单，一般这样设置
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];//每个菜单的状态，菜单不弹出时为0，弹出一级菜单1，弹出二级菜单2...
        labObj.labMenu.isShowing = false;

        // Two menu entries, each given state 2.
        labObj.labMenu.strMenu[0] = "更改量程";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "损坏仪表";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "YiBiaoZhiZhengShiDianLiuBiaoSetting";
    }

    /// <summary>
    /// 此函数被Lab3D调用，参考手册的命令行编程部分可知道程序的步骤和意图，该函数仅被调用一次
    /// </summary>
    public override void Start()
    {
        // The base runs first, then the saved parameters are read back.
        base.Start();

        #region 读取辅助数据
        // Read in the same order InitCircuit added them; boolDates[0] is the only bool this meter
        // uses.
        rg = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        r1 = labObj.floatDates[2];
        r2 = labObj.floatDates[3];
        r3 = labObj.floatDates[4];
        over_i = labObj.floatDates[5];
        offset = labObj.floatDates[6];
        isShowParam = labObj.boolDates[0];

        // The cells were built before these values were known, so r and value are re-applied;
        // value is kept equal to r wherever a resistance changes.
        cells[0].r = rg + r1;
        cells[0].value = cells[0].r;
        cells[1].r = r2;
        cells[1].value = cells[1].r;
        cells[2].r = r3;
        cells[2].value = cells[2].r;

        SetParamText();
        SetShowParam(isShowParam);
        #endregion

        #region 创建命令行参数
        LabProgram.BL bl;

        // Each variable is named "showName.suffix" and matched by EndsWith in WriteBLToObj and
        // AfterCircuitUpdate. Entries with strType "" are writable; WriteBLToObj skips entries
        // typed "BL 禁用".
        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".Rg";
        bl.strType = "";
        bl.strValue = rg.ToString();
        bl.strInitValue = rg.ToString();
        bl.strNote = "仪表内阻，单位Ω";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I_Rg";
        bl.strType = "BL 禁用";
        bl.strValue = cells[0].i.ToString();
        bl.strInitValue = cells[0].i.ToString();
        bl.strNote = "流经表头电流，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I_AB";
        bl.strType = "BL 禁用";
        // Splits the combined cell's voltage by resistance ratio, e.g. u 0.75, rg 10, r1 65 gives
        // 0.75 × 10 / 75 = 0.1; with rg and r1 both 0 the float division yields NaN rather than
        // throwing.
        bl.strValue = (cells[0].u * rg / (rg + r1)).ToString();
        bl.strInitValue = (cells[0].u * rg / (rg + r1)).ToString();
        bl.strNote = "流经表头电流，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R1";
        bl.strType = "";
        bl.strValue = r1.ToString();
        bl.strInitValue = r1.ToString();
        bl.strNote = "分流电阻，单位Ω";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I_AC";
        bl.strType = "BL 禁用";
        bl.strValue = cells[0].i.ToString();
        bl.strInitValue = cells[0].i.ToString();
        bl.strNote = "a点流入电阻AC，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I_BA";
        bl.strType = "BL 禁用";
        bl.strValue = (cells[0].u * r1 / (rg + r1)).ToString();
        bl.strInitValue = (cells[0].u * r1 / (rg + r1)).ToString();
        bl.strNote = "流经分流电阻电流，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R2";
        bl.strType = "";
        bl.strValue = r2.ToString();
        bl.strInitValue = r2.ToString();
        bl.strNote = "分压电阻，单位Ω";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I_BC";
        bl.strType = "BL 禁用";
        bl.strValue = cells[1].i.ToString();
        bl.strInitValue = cells[1].i.ToString();
        bl.strNote = "流入分压电阻电流，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".UBC";
        bl.strType = "BL 禁用";
        bl.strValue = cells[1].u.ToString();
        bl.strInitValue = cells[1].u.ToString();
        bl.strNote = "分压电压，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R3";
        bl.strType = "";
        bl.strValue = r3.ToString();
        bl.strInitValue = r3.ToString();
        bl.strNote = "限流电阻，单位Ω";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".i2";
        bl.strType = "BL 禁用";
        bl.strValue = cells[2].i.ToString();
        bl.strInitValue = cells[2].i.ToString();
        bl.strNote = "流经分压电阻电流，禁写";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".UAC";
        bl.strType = "BL 禁用";
        bl.strValue = cells[2].u.ToString();
        bl.strInitValue = cells[2].u.ToString();
        bl.strNote = "UAC电压，禁写";
        LabProgram.BLs.Add(bl);
        #endregion
    }

    /// <summary>
    /// 将命令行中可写参数的值写入仪表
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // Scans the global list, keeping only writable entries whose prefix names this instance.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "BL 禁用")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            // The text before the first dot must equal showName exactly.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }

            // Matched by suffix; read-only suffixes never reach this chain because of the strType
            // check above.
            if (LabProgram.BLs[i].name.EndsWith(".Rg"))//内阻
            {
                // float.Parse throws on text that is not a number, which ends the loop with
                // earlier entries already applied; negative values are raised to 0.
                rg = float.Parse(LabProgram.BLs[i].strValue);
                if (rg < 0)
                {
                    rg = 0;
                }
                // Rg and R1 are re-summed into the one cell whichever of them changed.
                cells[0].r = rg + r1;
                cells[0].value = cells[0].r;
            }
            else if (LabProgram.BLs[i].name.EndsWith(".R1"))//分流电阻
            {
                r1 = float.Parse(LabProgram.BLs[i].strValue);
                if (r1 < 0)
                {
                    r1 = 0;
                }
                cells[0].r = rg + r1;
                cells[0].value = cells[0].r;
            }
            else if (LabProgram.BLs[i].name.EndsWith(".R2"))//分压电阻
            {
                r2 = float.Parse(LabProgram.BLs[i].strValue);
                if (r2 < 0)
                {
                    r2 = 0;
                }
                cells[1].r = r2;
                cells[1].value = cells[1].r;
            }
            else if (LabProgram.BLs[i].name.EndsWith(".R3"))//限流电阻
            {
                r3 = float.Parse(LabProgram.BLs[i].strValue);
                if (r3 < 0)
                {
                    r3 = 0;
                }
                cells[2].r = r3;
                cells[2].value = cells[2].r;
            }
        }
        // Set after the loop, even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// 此函数在RunElectric之后运行，根据电路中电路单元的运行结果，表现出用户想要的效果
    /// 在此处的所有赋值语句都将不参与电路的运算
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // The parameters are written back every update at the same indices, so the auxiliary lists
        // always hold the current values.
        labObj.floatDates[0] = rg;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = r1;
        labObj.floatDates[3] = r2;
        labObj.floatDates[4] = r3;
        labObj.floatDates[5] = over_i;
        labObj.floatDates[6] = offset;
        labObj.boolDates[0] = isShowParam;

        #region 指针运动
        // The sign of the solved cell current is flipped before use.
        float current = -cells[0].i;
        // Example with fIMaxg 0.005: current 0 gives 22.25; current 0.005 gives 22.25 − 66.75 =
        // −44.5. A zero range returns 22.25, avoiding a division by zero.
        float target = fIMaxg != 0 ? 22.25f - current / fIMaxg * 22.25f * 3f : 22.25f;
        float delta = target - angle_current;
        float damping = fSpeed * 1f;
        // Both non-zero branches reduce to delta − fSpeed, as does the zero branch, so the speed
        // is pulled toward the target and damped by itself.
        float acceleration;
        if (fSpeed > 0)
        {
            acceleration = delta - Mathf.Abs(damping);
        }
        else if (fSpeed < 0)
        {
            acceleration = delta + Mathf.Abs(damping);
        }
        else
        {
            acceleration = delta;
        }
        float lastSpeed = fSpeed;
        // The speed step is scaled by deltaTime × 13; the angle then advances by the average of
        // the old and new speed under the same scale (trapezoid rule).
        fSpeed += acceleration * Time.deltaTime * 13f;
        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;

        // Only the angle is clamped; fSpeed keeps its value while the pointer rests at a limit.
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        if (ZhiZhen)
        {
            // The x and y angles are kept; only z follows angle_current.
            Vector3 rotation = ZhiZhen.transform.localRotation.eulerAngles;
            ZhiZhen.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, angle_current);
        }
        #endregion

        SetParamText();
        SetShowParam(isShowParam);

        #region 更新命令行参数
        // Every entry of this instance is refreshed each update, including the writable ones, so a
        // typed value must be applied through WriteBLToObj before this loop runs again or it is
        // overwritten.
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

            if (LabProgram.BLs[i].name.EndsWith(".Rg"))//内阻
            {
                LabProgram.BLs[i].strValue = rg.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I_Rg"))//表头电流
            {
                // Read-only currents and voltages use the same flipped sign as the pointer
                // current.
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I_AB"))
            {
                // Same rg / (rg + r1) split of the combined cell's voltage as in Start.
                LabProgram.BLs[i].strValue = (-cells[0].u * rg / (rg + r1)).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".R1"))//分流电阻
            {
                LabProgram.BLs[i].strValue = r1.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I_AC"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I_BA"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u * r1 / (rg + r1)).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".R2"))//分压电阻
            {
                LabProgram.BLs[i].strValue = r2.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I_BC"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".UBC"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".R3"))//限流电阻
            {
                LabProgram.BLs[i].strValue = r3.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".i2"))
            {
                LabProgram.BLs[i].strValue = (-cells[2].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".UAC"))
            {
                LabProgram.BLs[i].strValue = (-cells[2].u).ToString();
            }
        }
        #endregion
    }

    /// <summary>
    /// 根据labObg.ShowName参数在界面上显示仪表内和电路相关的变化的参数
    /// </summary>
    protected override void SetParamText()
    {
        string paramText = "";
        // Lines are joined with CRLF; the range is shown in mA, e.g. 0.005 A shows as 5mA.
        paramText += "满偏电流Ig：" + (fIMaxg * 1000) + "mA \r\n";
        paramText += "内阻Rg：" + rg.ToString() + "Ω\r\n";
        paramText += "分流电阻R1：" + r1.ToString() + "Ω\r\n";
        paramText += "分压电阻R2：" + r2.ToString() + "Ω\r\n";
        paramText += "流经Rg电流Ig：" + r3.ToString() + "Ω\r\n";
        paramText += "仪表损坏电流：" + over_i + "A \r\n";
        // The assembled text goes to the base overload for display.
        SetParamText(paramText);
    }

    void XiuFu()
    {
    }

    #region 设置仪表参数传送框架
    /// <summary>
    /// 设置面板参数传送框架
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // The list is rebuilt from scratch; the order of the Add calls below is the index order
        // ApplyPropertyPanel reads.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 255);//根据文档说明，此设置控制参数透出窗口的大小和位置
        Lab3D.isPropertySetsFormHasBLButton = true;//当此项设置为true时，参数展示界面显示“输入命令行”按钮
        Lab3D.isPropertySetsFormHasInitButton = true;//文档说明：当此设置为true时，参数展示界面显示“初始化固有参数”按钮

        PropertySet ps;//用于暂时储存面板上需要显示的一个参数

        #region 系统自动检测物体名字赋予
        // Index 0: the instance name, which may not be empty.
        ps = new PropertySet();
        ps.strName = "设置名称：";
        ps.strEnd = "";
        ps.strType = "STR";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 使用量程
        ps = new PropertySet();
        ps.strName = "电流表量程：";
        ps.strEnd = "mA";
        ps.strType = "F";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        // The init button restores fInitProperty; the stored A value is shown multiplied by 1000
        // to match the mA unit.
        ps.fInitProperty = 4.367968f;
        ps.fProperty = fIMaxg * 1000;
        ps.isStrCannotEmpty = true;
        // Every numeric entry is limited to the range 0 to float.MaxValue inclusive.
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 仪表内阻
        ps = new PropertySet();
        ps.strName = "仪表内阻：";
        ps.strEnd = "Ω";
        ps.strType = "F";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 10;
        ps.fProperty = rg;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 分流电阻
        ps = new PropertySet();
        ps.strName = "分流电阻：";
        ps.strEnd = "Ω";
        ps.strType = "F";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 65;
        ps.fProperty = r1;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 分压电阻
        ps = new PropertySet();
        ps.strName = "分压电阻：";
        ps.strEnd = "Ω";
        ps.strType = "F";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 0.44f;
        ps.fProperty = r2;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 限流电阻
        ps = new PropertySet();
        ps.strName = "限流电阻：";
        ps.strEnd = "Ω";
        ps.strType = "F";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 0.11f;
        ps.fProperty = r3;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 损坏电流
        ps = new PropertySet();
        ps.strName = "损坏电流：";
        ps.strEnd = "A";
        ps.strType = "F";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 0.009f;
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 是否显示参数
        // Index 7, the last entry, read with bProperty rather than fProperty.
        ps = new PropertySet();
        ps.strName = "是否显示读数：";
        ps.strType = "BOOL";
        ps.isCanInit = true;
        ps.bInitProperty = false;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
        #endregion
    }
    #endregion

    #region 应用仪表参数传送框架
    /// <summary>
    /// 应用面板参数传送框架，读取面板中的赋值
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        // Advanced in the order SetPropertyPanel added its entries: 0 is the name, 1 the range, 2
        // to 5 the resistances, 6 the damage current and 7 the bool.
        int iPropertyIndex = 0;//用于依次读取面板上显示的参数 0,1,2,3,4,5...
        #region 依次读取参数并应用
        labObj.showName = Lab3D.propertySets[iPropertyIndex++].strProperty;

        // Converted from the panel's mA back to A, e.g. 5 becomes 0.005.
        fIMaxg = Lab3D.propertySets[iPropertyIndex++].fProperty / 1000;

        rg = Lab3D.propertySets[iPropertyIndex++].fProperty;

        r1 = Lab3D.propertySets[iPropertyIndex++].fProperty;
        r2 = Lab3D.propertySets[iPropertyIndex++].fProperty;
        r3 = Lab3D.propertySets[iPropertyIndex++].fProperty;
        over_i = Lab3D.propertySets[iPropertyIndex++].fProperty;
        isShowParam = Lab3D.propertySets[iPropertyIndex++].bProperty;

        // Cells are updated only once they exist; Rg and R1 again go into the one cell.
        if (cells.Length > 0)
        {
            cells[0].r = rg + r1;
            cells[0].value = cells[0].r;
            cells[1].r = r2;
            cells[1].value = cells[1].r;
            cells[2].r = r3;
            cells[2].value = cells[2].r;
        }
        // Flags the circuit so it is solved again with the new resistances.
        RunElectrics.Circuit.hasChanged = true;
        #endregion

        #region 重新设置仪表显示参数
        // Text and visibility are refreshed from the newly applied values.
        SetParamText();
        SetShowParam(isShowParam);
        #endregion
    }
    #endregion
}
