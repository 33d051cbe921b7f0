/*
 * Models a pointer galvanometer as two circuit cells in series: a U-type cell holding the internal
 * resistance g0r and an R-type cell holding g1r, joined at a shared middle node. InitCircuit
 * builds the cells, reserves five float slots and one bool slot in labObj, picks an unused display
 * name and sets up the menu. Start reads those slots back into the fields and cells and registers
 * six LabProgram variables. After each circuit solve, AfterCircuitUpdate saves the fields to the
 * slots, drives the needle with a spring-damper step and refreshes the observed variables.
 * WriteBLToObj and ApplyPropertyPanel push edited values back into the cells.
 */
using UnityEngine;
using System.Linq;
using Lab.Electrics.Kernel;


/// <summary>
/// 知正式电流计S
/// </summary>
public class _YiBiao_ZhiZhengShi_DianLiuJi_S : ElectricsDevice
{
  
    /// <summary>
    /// Needle object whose local Z Euler angle is set to angle_current; the X and Y angles are kept
    /// as they are.
    /// </summary>
    GameObject zhi_zhen;//指针
    /// <summary>
    /// Supplies the clamping range used in AfterCircuitUpdate and the damped swing used by Movepos
    /// when no current flows.
    /// </summary>
    DampedVibrationMotion motion;     // 阻尼震动运动
    /// <summary>
    /// Stored in floatDates[0] and used as cells[0].r; it is clamped to at least 0 when set through
    /// a program variable.
    /// </summary>
    float g0r;                     // 创建外部变量lab3d.globlefloat[0], 内阻
    /// <summary>
    /// Full-scale current in amperes, stored in floatDates[1]; the property panel shows and accepts
    /// milliamps, so 0.3 mA is stored as 0.0003.
    /// </summary>
    float fIMaxg;                  // fIMax的倍数

    /// <summary>
    /// Stored in floatDates[2] and used as cells[1].r.
    /// </summary>
    float g1r;                     // 创建外部变量lab3d.globlefloat[2], 电阻
    /// <summary>
    /// Stored in floatDates[3]; in this class it only feeds the parameter text and the property
    /// panel.
    /// </summary>
    float over_i;                  // 创建外部变量lab3d.globlefloat[3], 总电压

    /// <summary>
    /// Persisted in floatDates[4].
    /// </summary>
    float offset;                  // 指针修正量
    /// <summary>
    /// Needle angle in degrees. It is integrated in AfterCircuitUpdate and overwritten by Movepos.
    /// </summary>
    float angle_current;           // 指针的设定量
    /// <summary>
    /// Target angle passed to motion in Movepos.
    /// </summary>
    float angle_stable;            // 指针的目标量
    /// <summary>
    /// Needle angular velocity, carried from one AfterCircuitUpdate call to the next.
    /// </summary>
    float fSpeed;                  // 指针切向速度

    /// <summary>
    /// newPos, oldPos and cha track the device's world position between Movepos calls; cha holds
    /// the last nonzero-sample movement.
    /// </summary>
    public Vector3 newPos;
    public Vector3 oldPos;
    public Vector3 cha;



    /// <summary>
    /// Creates the needle motion, the two circuit cells and the persisted slots, then assigns a
    /// unique name and a menu.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // 获取初始的指针
        zhi_zhen = transform.Find("zhizhen").Find("zhizhen").gameObject;
        // The range must be set before ResetTarget. Both angles still hold their default of 0
        // here.
        motion = new DampedVibrationMotion();
        // 设置指针摆动范围
        motion.SetRange(-50, 50);
        // 初始化指针位置
        motion.ResetTarget(angle_current, angle_stable);
        // 状态数量
        labObj.floatDates.Add(g0r);//0
        // The slot order 0 to 4 is the layout that Start and AfterCircuitUpdate index by position,
        // so adding, removing or reordering slots shifts every later index.
        labObj.floatDates.Add(fIMaxg);//1
        labObj.floatDates.Add(g1r);//2
        labObj.floatDates.Add(over_i);//3
        labObj.floatDates.Add(offset);//4
        // 状态数量
        labObj.boolDates.Add(isShowParam);
        // 所有nodes的数量
        nodes = new CircuitNode[3]
        {
            new CircuitNode(),
            new CircuitNode(),
            new CircuitNode()
        };
        // 所有cells的类型，数量
        cells = new CircuitCell[2]
        {
            new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, g0r, 0f),
            new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0f, g1r)
        };
        // cells[0] (type U, nodes 0 to 1) and cells[1] (type R, nodes 1 to 2) share node 1, so the
        // same current flows through both. Start overwrites their r and value with the saved
        // fields.
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();
        // Names are only generated for new objects, so objects restored while loading keep their
        // saved showName.
        if (!Lab3D.isLoading)
        {
            // 检查名字是否与其他实验对象重复，重复则顺延编号
            for (int i = 0; ; i++)
            {
                // 名字初始化
                labObj.showName = "电流计" + (Lab3D.ObjNameNO - 1 + i);
                // Tries the number ObjNameNO - 1 + i for i = 0, 1, and so on, skipping this
                // object's own entry. For example, with ObjNameNO 3 and another object already
                // named 电流计2, i = 0 collides and i = 1 yields 电流计3. The loop has no upper bound
                // and ends at the first free name.
                bool isRepeated = false;
                // 遍历实验室中
                for (int o = 0; o < Lab3D.labObjs.Count; o++)
                {
                    // 如果遍历中的对象和labobj不一样
                    if (Lab3D.labObjs[o] != labObj)
                    {
                        // 查看标签名是不是和obj一样
                        if (labObj.showName == Lab3D.labObjs[o].showName)
                        {
                            isRepeated = true;
                            // 判断后退出
                            break;
                        }
                    }
                }
                // Only a name that no other lab object uses ends the outer search.
                if (!isRepeated)
                {
                    break;
                }
            }
        }
        // 开启菜单功能
        labObj.isMenuEnable = true;
        // 初始化菜单参数
        labObj.labMenu = new LabMenu();
        // 确定菜单位置
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // 确定菜单数量
        labObj.labMenu.iCount = 2;
        // 确定菜单内容
        labObj.labMenu.strMenu = new string[2];
        // 确定菜单状态
        labObj.labMenu.iMenuState = new int[2];
        // 菜单关闭
        labObj.labMenu.isShowing = false;
        // The two entries match iCount and the array lengths of 2, and both use menu state 2.
        labObj.labMenu.strMenu[0] = "菜单项1";
        // 确定菜单状态
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "菜单项2";
        // 确定菜单状态
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "SettingDialog";
    }



    /// <summary>
    /// Requires InitCircuit to have filled at least five floatDates and one boolDates entry,
    /// because the fields are restored by the fixed slot positions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        g0r = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        g1r = labObj.floatDates[2];
        over_i = labObj.floatDates[3];
        offset = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        // The same r/value pattern is used in WriteBLToObj and ApplyPropertyPanel: cells[0] gets
        // resistance g0r with value 0, and cells[1] gets its resistance as its value.
        cells[0].r = g0r;
        cells[0].value = 0;
        cells[1].r = g1r;
        cells[1].value = cells[1].r;

        SetParamText();
        SetShowParam(isShowParam);

        // Each variable is named showName plus a suffix. Entries typed "S" are observation-only:
        // WriteBLToObj skips them and AfterCircuitUpdate rewrites them. The untyped _r and _U_R
        // entries are writable. Later matching uses the current labObj.showName, so the prefix
        // must still equal it.
        LabProgram. BL bL = new LabProgram.BL();
        bL.name = labObj.showName + "_r";
        bL.strType = string.Empty;
        bL.strNote = "内阻";
        bL.strInitValue = g0r.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_U_i";
        bL.strType = "S";
        bL.strNote = "内阻两端电流";
        bL.strInitValue = cells[0].i.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_U_u";
        bL.strType = "S";
        bL.strNote = "内阻两端电压";
        bL.strInitValue = cells[0].u.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_U_R";
        bL.strType = string.Empty;
        bL.strNote = "电阻";
        bL.strInitValue = g1r.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_I";
        bL.strType = "S";
        bL.strNote = "总电流";
        bL.strInitValue = cells[1].i.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_U";
        bL.strType = "S";
        bL.strNote = "电阻两端电压";
        bL.strInitValue = cells[1].u.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }

    /// <summary>
    /// 将labprogram中对整个电流计的赋值写入obj中
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Only writable entries whose text before the first "_" equals this object's showName are
        // applied. A showName that itself contains "_" can never match.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // 观察量不写回
            if (LabProgram.BLs[i].strType == "S")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            // 对当前的实验仪器数值赋值
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
            {
                // 内阻
                if (LabProgram.BLs[i].name.EndsWith("_r"))
                {
                    // float.Parse throws on text that is not a number. Negative input is clamped,
                    // so "-5" becomes 0 ohms.
                    g0r = float.Parse(LabProgram.BLs[i].strValue);
                    if (g0r < 0)
                    {
                        g0r = 0;
                    }
                    cells[0].r = g0r;
                    // cells[0].value is kept at 0 here, as in Start and ApplyPropertyPanel.
                    cells[0].value = 0;
                }
                // 电阻
                else if (LabProgram.BLs[i].name.EndsWith("_U_R"))
                {
                    g1r = float.Parse(LabProgram.BLs[i].strValue);
                    if (g1r < 0)
                    {
                        g1r = 0;
                    }
                    cells[1].r = g1r;
                    // cells[1].value is taken from cells[1].r here, as in Start and
                    // ApplyPropertyPanel.
                    cells[1].value = cells[1].r;
                }
            }
        }
        // 告诉电路元件更新了
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// 对像电表这样的物体来说需要一定时间来响应元件值的变化
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // The fields are mirrored into the slots on every update so that saved state follows panel
        // and program edits.
        labObj.floatDates[0] = g0r;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = g1r;
        labObj.floatDates[3] = over_i;
        labObj.floatDates[4] = offset;
        labObj.boolDates[0] = isShowParam;

        // 计算电流计的指针偏转角
        float fCurrent = cells[0].i;
        // Full scale maps to 14.8 * 3 = 44.4 degrees, inside the ±50 range set in InitCircuit.
        // Example: fIMaxg = 0.0003 A and a current of 0.00015 A gives 22.2 degrees. A zero fIMaxg
        // gives a target of 0.
        float fTarget = fIMaxg != 0 ? fCurrent / fIMaxg * 14.8f * 3 : 0;
        // fDamping equals fSpeed, so all three branches below work out to fForce = fDelta -
        // fSpeed: a spring pull toward the target minus a velocity-proportional drag.
        float fDelta = fTarget - angle_current;
        float fDamping = fSpeed * 1;
        float fForce = 0;
        if (fSpeed > 0)
        {
            fForce = fDelta - Mathf.Abs(fDamping);
        }
        else if (fSpeed < 0)
        {
            fForce = fDelta + Mathf.Abs(fDamping);
        }
        else
        {
            fForce = fDelta;
        }
        float fLastSpeed = fSpeed;
        // The speed is updated first, then the angle advances by the average of the old and new
        // speeds, both scaled by 13. For example, with dt 0.02, speed 0, angle 0 and target 22.2,
        // the speed becomes 5.772 and the angle becomes about 0.750.
        fSpeed += fForce * Time.deltaTime * 13;
        angle_current += (fLastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13;
        // The angle is clamped to the range set in InitCircuit, so a large current pins the needle
        // at the end stop.
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        // Only the Z rotation changes; the existing X and Y Euler angles are preserved.
        if (zhi_zhen)
        {
            Vector3 qu = zhi_zhen.transform.localRotation.eulerAngles;
            
            zhi_zhen.transform.localRotation = Quaternion.Euler(qu.x, qu.y, angle_current);
        }

        // 无电流时指针随仪器移动摆动
        if (Mathf.Abs(fCurrent) < 0.000001f)
        {
            // A swing caused by moving the device only applies while the magnitude of the current
            // is below 1e-6 A.
            Movepos();
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this object's variables. The suffix checks are ordinal and case-sensitive, so
        // _r, _U_i, _U_u, _U_R, _I and _U never match each other's entries.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
            {
                continue;
            }
            // 全部开放，不然屏蔽的同时意味着无法观察BL值
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("_r"))
            {
                LabProgram.BLs[i].strValue = g0r.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_U_i"))
            {
                // Currents and voltages are reported with the opposite sign to the cell's solved i
                // and u.
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_U_u"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_U_R"))
            {
                LabProgram.BLs[i].strValue = g1r.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_I"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_U"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
            }
        }
    }

    /// <summary>
    /// 指针左右仿真摆动
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Movepos()
    {
        // On the first call oldPos is zero, so cha keeps its initial zero and the method returns
        // at the cha.x check.
        newPos = transform.position;
        //最终位置和最初位置做差
        if (oldPos != Vector3.zero)
        {
            cha = newPos - oldPos;
        }
        //新的点做为老的点
        oldPos = newPos;
        //向量的值
        float fSpeedg = Mathf.Sqrt(Mathf.Pow(cha.x, 2) + Mathf.Pow(cha.z, 2));
        // Only the X and Z movement counts toward the swing size, and movement without any X
        // change produces no swing.
        if (cha.x == 0)
        {
            return;
        }
        float fStableg;
        float fCurrentg;
        if (cha.x > 0)
        {
            // The start angle and the target angle are mirror images, scaled by 1480. For example,
            // cha.x = 0.02 with no Z change gives 29.6 degrees, so the needle starts at 29.6 and
            // swings toward -29.6 when the device moves along +X.
            fStableg = -fSpeedg * 14.8f * 100;
            fCurrentg = fSpeedg * 14.8f * 100;
        }
        else
        {
            fStableg = fSpeedg * 14.8f * 100;
            fCurrentg = -fSpeedg * 14.8f * 100;
        }
        // Moves of 0.01 units or less per call produce at most 14.8 degrees and are ignored.
        if (Mathf.Abs(fStableg) <= 14.8f && Mathf.Abs(fCurrentg) <= 14.8f)
        {
            return;
        }
        angle_stable = fStableg;
        angle_current = fCurrentg;
        // The motion is only retargeted when the target changes, so repeated equal moves continue
        // the current swing.
        if (motion.Balance != angle_stable)
        {
            motion.ResetTarget(angle_current, angle_stable);
        }
        if (!motion.IsStable())
        {
            angle_current = motion.Move();
        }
        if (zhi_zhen)
        {
            Vector3 qu = zhi_zhen.transform.localRotation.eulerAngles;
            zhi_zhen.transform.localRotation = Quaternion.Euler(qu.x, qu.y, angle_current);
        }
    }

    /// <summary>
    /// 设置描述参数的文本，内容参考上面的参数名和各种状态
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // 基本格式是基类负责的，所以这里只管填参数值
        string strProgram = string.Empty;
        // The values are concatenated with default float formatting, and the base class adds the
        // surrounding layout.
        strProgram =
            "U = " +
            fIMaxg*1000 +
            "(mV)" +
            "\n" +
            "U = " +
            over_i.ToString() +
            "\n" +
            "R = " +
            g1r.ToString() +
            "\n" +
            "U<sub>r</sub> = " +
            over_i.ToString() +
            "(V)" +
            "\n";
        base.SetParamText(strProgram);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void XiuFu()
    {
    }

    /// <summary>
    /// Rebuilds the shared Lab3D.propertySets list with six entries. ApplyPropertyPanel reads them
    /// back purely by position, so the order here is a contract between the two methods.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasInitButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "实验对象名";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "text_type";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "满量程时的电流/mA";
        propertySet.strEnd = "mA";
        propertySet.strType = "number_type";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 0.3f;
        // The panel shows milliamps, so a stored 0.0003 displays as 0.3, which matches the init
        // value.
        propertySet.fProperty = fIMaxg*1000;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Zero is an accepted minimum; AfterCircuitUpdate handles a zero full-scale current by
        // using a target of 0.
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
         
        propertySet = new PropertySet();
        propertySet.strName = "内阻r/Ω";
        propertySet.strEnd = "Ω";
        propertySet.strType = "number_type";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 100f;
        propertySet.fProperty = g0r;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "循环的干路电阻";
        propertySet.strEnd = "Ω";
        propertySet.strType = "number_type";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 2400;
        propertySet.fProperty = g1r;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电压";
        propertySet.strEnd = "V";
        propertySet.strType = "number_type";
        propertySet.strPlaceholder = string.Empty;
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 0.0006f;
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "是否显示属性值";
        propertySet.strType = "bool_type";
        propertySet.isCanInit = true;
        propertySet.bInitProperty = false;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Reads back the six panel entries in the order SetPropertyPanel added them, then updates the
    /// cells and marks the circuit for re-solving.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // 从属性面板上重设数值参数
        // 基础信息
        int index = 0;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        // Converts the milliamp panel value back to amperes, so 0.3 becomes 0.0003.
        fIMaxg = Lab3D.propertySets[index++].fProperty / 1000;
        g0r = Lab3D.propertySets[index++].fProperty;
        g1r = Lab3D.propertySets[index++].fProperty;
        over_i = Lab3D.propertySets[index++].fProperty;
        isShowParam = Lab3D.propertySets[index++].bProperty;

        if (cells.Length > 0)
        {
            // 使用“属性面板”设置的参数
            cells[0].r = g0r;
            // This keeps the same cell convention as Start and WriteBLToObj.
            cells[0].value = 0;
            cells[1].r = g1r;
            cells[1].value = cells[1].r;
        }
        // 重设最值时别忘了tell元件数值发生了变化
        RunElectrics.Circuit.hasChanged = true;

        // 重新设置描述参数的文本，内容参考上面的参数名和各种状态
        SetParamText();
        // 重新刷新控制量、观察量的面板属性
        SetShowParam(isShowParam);
    }
}
