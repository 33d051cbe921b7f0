/*
 * Simulates a DC generator as one voltage-source branch with internal resistance between two
 * circuit nodes. Each update sets its EMF from flux times angular speed times the sine of a rotor
 * angle. InitCircuit builds the nodes, branch, menu and a unique display name, and seeds
 * labObj.floatDates/boolDates. Start reads those values back by index and registers seven script
 * variables named after showName. AfterCircuitUpdate advances the angles, feeds EMF and resistance
 * to the branch, removes the branch when the current exceeds the burnout limit, rotates the models
 * and mirrors values into the script variables. WriteBLToObj and the property panel methods write
 * values back into the fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class _DianCi_ZhiLiuFaDianJi_S : ElectricsDevice
{ //直流发电机
    /// <summary>
    /// Set when the branch current magnitude exceeds over_i; while true the branch is out of the
    /// circuit and the current check is skipped.
    /// </summary>
    private bool isBurnout; //											中途烧毁
    private float resistance; //										内阻
    private float over_i; //											烧毁电流
    private float fTPower; //										磁通量
    /// <summary>
    /// Stored speed; the panel slider shows it as speed*5+50 and the parameter text shows it as
    /// speed*10.
    /// </summary>
    private float fAngleSpeed; //									角速度
    private float fE; //												电动势
    /// <summary>
    /// In radians; it advances ten times faster than fAngleDa, and its sine scales the EMF.
    /// </summary>
    private float fAngleXiao; //										小磁场与水平夹角                             
    private float fAngleDa; //										大磁极角度
    private GameObject gmeObjZhuanZi; //								转子
    private GameObject gmeObjZhuanLun; //							转轮
    /// <summary>
    /// Holds "ZhiLiuFaDianJi" or "GuDING", chosen from the object name; it selects how the sign of
    /// the EMF is formed.
    /// </summary>
    private string strType; //										类型
    private int i;

#region 实现父类必须重载的方法	
    //初始化接线
    protected override void InitCircuit()
    {
        // "GV" is tested first, so a name with both markers gets the first type; a name with
        // neither leaves strType null, and AfterCircuitUpdate then takes the signed-EMF branch.
        if (gameObject.name.Contains("GV"))
        {
            strType = "ZhiLiuFaDianJi";
        }
        else if (gameObject.name.Contains("Fix"))
        {
            strType = "GuDING";
        }
        else
        {
            Debug.LogError("直流发电机类型错误");
        }
        // The order of these adds fixes the indices Start reads (floatDates 0..3, boolDates 0..1),
        // so any change here must be matched there.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(fTPower);
        labObj.floatDates.Add(fAngleSpeed);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        //找到角度显示物体
        gmeObjZhuanLun = transform.Find("Base/Agl/Ani/Zhuanlun").gameObject;
        gmeObjZhuanZi = transform.Find("Top/Ani/Zhuanzi").gameObject;

        //生成回路中的节点
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];//节点数
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        //生成回路中的支路
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        // The branch's value is its EMF, which starts at 0f and is overwritten on every update.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(
            nodes[0], nodes[1],
            Lab.Electrics.Kernel.CircuitCellType.U,
            resistance, 0f);
        //根据上面的支路生成回路
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // Tries suffix ObjNameNO-1, then +1, +2… until no other lab object has the same showName;
        // e.g. with ObjNameNO 5 and names ending 4 and 5 taken, 4 and 5 clash and 6 is kept.
        if (!Lab3D.isLoading)
        {
            int iNo = 0;
            bool isRepeat = true;
            while (isRepeat)
            {
                isRepeat = false;
                if (strType == "ZhiLiuFaDianJi")
                {
                    labObj.showName = "实验物理室1" + "DianCi_ZhiLiuFaDianJi_S" + (Lab3D.ObjNameNO - 1 + iNo);
                }
                else
                {
                    labObj.showName = "实验物理室1" + "DianCi_ZhiLiuFaDianJi_Fix" + (Lab3D.ObjNameNO - 1 + iNo);
                }

                foreach (var item in Lab3D.labObjs)
                {
                    // The object's own entry is skipped so it never clashes with itself.
                    if (item == labObj)
                    {
                        continue;
                    }

                    if (labObj.showName == item.showName)
                    {
                        iNo++;
                        isRepeat = true;
                        break;
                    }
                }
            }
        }

        //开启菜单
        labObj.isMenuEnable = true;

        //初始化菜单选项
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // Three slots are allocated but only 0 and 2 are filled; slot 1 keeps a null label and
        // state 0.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[2] = "参数";
        labObj.labMenu.iMenuState[2] = 2;

        //对话框名字
        labObj.settingDialogName = "ZhiLiuFaDianJi_S";
    }

    //Update调用的设置变化，而改变电路的方法
    protected override void AfterCircuitUpdate()
    {
        //电源电动势
        if (strType == "ZhiLiuFaDianJi")
        {
            // For this type the EMF has constant polarity, opposite to the sign of the speed; e.g.
            // flux 2, speed 1, sin -0.5 gives -1, and speed -1 gives +1.
            fE = -Mathf.Abs(fTPower * fAngleSpeed * Mathf.Sin(fAngleXiao));
            if (fAngleSpeed < 0) { fE = -fE; }//产生负电流
        }
        else
        {
            // This type keeps the sign of the sine, so the EMF alternates as the angle turns; flux
            // 2, speed 1 gives +1 at sin 0.5 and -1 at sin -0.5.
            fE = fTPower * fAngleSpeed * Mathf.Sin(fAngleXiao);
        }
        //角度变化速度
        fAngleDa += fAngleSpeed * Lab3D.fdeltaTime;
        // E.g. speed 1 and fdeltaTime 0.02 add 0.02 rad to fAngleDa and 0.2 rad to fAngleXiao.
        fAngleXiao += fAngleSpeed * 10 * Lab3D.fdeltaTime;

        if (cells.Length > 0)
        {
            //变化电阻
            cells[0].r = resistance;
            cells[0].value = fE;
        }
        RunElectrics.Circuit.hasChanged = true;

        if (isBurnout == false)
        { //烧毁电流
            // Uses the branch current from the last solve; after a burnout this is not checked
            // again until XiuFu resets the flag.
            if (Mathf.Abs(cells[0].i) > over_i)
            {
                isBurnout = true;
                SetMsgText("中途烧毁");
                SetTextColor(Color.yellow);
                RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
                SetShowMsg(true);
            }
        }

        //旋转中心角度
        gmeObjZhuanZi.transform.localEulerAngles = new Vector3(0, 0, fAngleXiao * Mathf.Rad2Deg);
        //旋转大角度
        gmeObjZhuanLun.transform.localEulerAngles = new Vector3(0, 0, fAngleDa * Mathf.Rad2Deg);

        SetParamText();
        SetShowParam(isShowParam);

        // Script variables belong to this device when the name is showName, then "_", then a
        // suffix with no further "_". The same rule is used in WriteBLToObj.
        foreach (var item in LabProgram.BLs)
        {
            if (!item.name.Contains("_"))
            {
                continue;
            }
            // E.g. with showName "A", "A_初始内阻外变引" matches, but "A_B_初始内阻外变引" is skipped because
            // its remainder after "A_" still contains "_".
            if (!item.name.StartsWith(labObj.showName + "_", System.StringComparison.Ordinal) || item.name.Substring(labObj.showName.Length + 1).Contains("_"))
            {
                continue;
            }

            if (item.name.EndsWith("_初始内阻外变引"))
            {
                item.strValue = resistance.ToString();
            }
            else if (item.name.EndsWith("_初始磁场磁通量外变引"))
            {
                item.strValue = fTPower.ToString();
            }
            else if (item.name.EndsWith("_初始角速度外变引"))
            {
                item.strValue = fAngleSpeed.ToString();
            }
            else if (item.name.EndsWith("_初始电动势外变引"))
            {
                item.strValue = fE.ToString();
            }
            else if (item.name.EndsWith("_初始电流外变引"))
            {
                item.strValue = cells[0].i.ToString();
            }
            else if (item.name.EndsWith("_初始电压外变引"))
            {
                item.strValue = cells[0].u.ToString();
            }
            else if (item.name.EndsWith("_初始功率外变引"))
            {
                // Power is the current squared times the internal resistance.
                item.strValue = (cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }

    //屏幕左上角改变参数
    protected override void SetParamText()
    {
        string strTemp = "";
        strTemp += "内阻\nR=      " + resistance.ToString() + "     Ω\n";
        strTemp += "磁通量\nTϕ=   " + fTPower.ToString() + "    WB\n";
        // Shown multiplied by 10, the same factor that drives fAngleXiao, with two decimals.
        strTemp += "角速度\nω=    " + (fAngleSpeed * 10).ToString("f2") + "    RAD/S\n";
        //设置显示文字
        SetParamText(strTemp);
    }

    //当读取到保存的数据时用读到的出理对应变量
    public override void Start()
    {
        //重载继承的方法
        base.Start();

        // Indices follow the add order in InitCircuit.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        fTPower = labObj.floatDates[2];
        fAngleSpeed = labObj.floatDates[3];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance;
        // The EMF stays zero until the first AfterCircuitUpdate computes it.
        cells[0].value = 0f;
        // A device saved as burned is loaded with its branch already out of the circuit.
        if (isBurnout)
        {
            RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
        }
        SetParamText();
        SetShowParam(isShowParam);

        // The first three variables have an empty strType and can be written back by WriteBLToObj;
        // the last four are marked "只读" and are only filled in.
        LabProgram.BL bl;

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始内阻外变引";
        bl.strType = string.Empty;
        bl.strNote = "初始内阻外变引";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始磁场磁通量外变引";
        bl.strType = string.Empty;
        bl.strNote = "初始磁场磁通量外变引";
        bl.strInitValue = fTPower.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始角速度外变引";
        bl.strType = string.Empty;
        bl.strNote = "初始角速度外变引";
        bl.strInitValue = fAngleSpeed.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始电动势外变引";
        bl.strType = "只读";
        bl.strNote = "初始电动势外变引";
        bl.strInitValue = fE.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始电流外变引";
        bl.strType = "只读";
        bl.strNote = "初始电流外变引";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始电压外变引";
        bl.strType = "只读";
        bl.strNote = "初始电压外变引";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_初始功率外变引";
        bl.strType = "只读";
        bl.strNote = "初始功率外变引";
        // The initial power is computed by the same i*i*r rule used on each update.
        bl.strInitValue = (cells[0].i * cells[0].i * cells[0].r).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

    }

    public void WriteBLToObj(string strSubBL)
    {
        foreach (var item in LabProgram.BLs)
        {
            // Read-only variables are never parsed back into the device.
            if (item.strType == "只读")
            {
                continue;
            }
            if (!item.name.Contains("_"))
            {
                continue;
            }
            if (!item.name.StartsWith(labObj.showName + "_", System.StringComparison.Ordinal) || item.name.Substring(labObj.showName.Length + 1).Contains("_"))
            {
                continue;
            }

            if (item.name.EndsWith("_初始内阻外变引"))
            {
                // float.Parse throws on text that is not a number; negative values are clamped to
                // 0 before reaching the branch.
                resistance = float.Parse(item.strValue);
                if (resistance < 0)
                {
                    resistance = 0;
                }
                cells[0].r = resistance;
            }
            else if (item.name.EndsWith("_初始磁场磁通量外变引"))
            {
                // Flux and speed are taken as parsed with no clamping; they reach the EMF on the
                // next AfterCircuitUpdate.
                fTPower = float.Parse(item.strValue);
            }
            else if (item.name.EndsWith("_初始角速度外变引"))
            {
                fAngleSpeed = float.Parse(item.strValue);
            }
        }
        ElectricsCommon.hasChanged = true;
    }

    //继承基类后否必须重写的方法-用于添加新的属性
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // The list is rebuilt from scratch, and the order of its five entries is the order
        // ApplyPropertyPanel reads by index.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "内阻\nR=      "; //阻值
        propertySet.strEnd = "Ω";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0f;
        propertySet.isdminInclude = true;
        // Resistance and flux both accept 0 up to float.MaxValue.
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "磁通量\nT ";	//磁通量
        propertySet.strEnd = "WB";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = fTPower;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "角速度 \nω";	//角速度
        propertySet.strEnd = string.Empty;
        propertySet.strType = "slider";
        propertySet.strPlaceholder = string.Empty;
        // Maps speed -10..10 onto slider 0..100: speed 0 is 50, and speed 2 is 60.
        propertySet.fProperty = fAngleSpeed * 5 + 50;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 100f;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "实验参数";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);

    }

    //当属性面板属性变化时到相应方法中改变对应变量的值
    protected override void ApplyPropertyPanel()
    {
        int state = 0;

        // Entries are consumed in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[state++].strProperty;
        resistance = Lab3D.propertySets[state++].fProperty;
        fTPower = Lab3D.propertySets[state++].fProperty;
        // Inverse of the slider mapping: 70 gives (70-50)/5 = 4.
        fAngleSpeed = (Lab3D.propertySets[state++].fProperty - 50) / 5;
        isShowParam = Lab3D.propertySets[state++].bProperty;

        if (cells.Length > 0)
        {
            // Only resistance goes to the branch here; the new flux and speed enter the EMF on the
            // next update.
            cells[0].r = resistance;
        }

        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
#endregion

    //修复烧毁
    private void XiuFu()
    {
        // Hides the burnout message, adds the same branch back to the circuit and clears the flag
        // so the current check resumes.
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
        isBurnout = false;
        SetTextColor(Color.white);
    }
}
