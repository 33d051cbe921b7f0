/*
 * Models a small incandescent bulb as one resistive cell between two circuit nodes. Its filament
 * resistance follows the recent average voltage, unless the fixed-resistance model is selected.
 * InitCircuit takes default ratings from the object's name prefix and stores them in
 * labObj.floatDates and boolDates, and Start reads them back, so saved values win over the
 * defaults. Each physics step, FixedUpdate records voltage, current and power into 1000-slot ring
 * buffers and averages the last 0.1 s, then either removes the cell on overload or pushes a new
 * resistance to the solver. AfterCircuitUpdate turns the same history into light, filament and
 * glass visuals and publishes values to program variables.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using Lab;

public class _ShuChu_XiaoDengPao_S : ElectricsDevice
{
    /// <summary>
    /// 是否烧了
    /// </summary>
    bool burnout = false;
    /// <summary>
    /// 默认运行电压
    /// </summary>
    float rated_voltage;
    /// <summary>
    /// 默认运行功率
    /// </summary>
    float rated_power;
    /// <summary>
    /// 额定电阻
    /// </summary>
    float rated_r;
    /// <summary>
    /// Coefficient chosen so that rated_r / 5 + sqrt(U / fParameterA) equals rated_r at the rated
    /// voltage, because sqrt(V / fParameterA) works out to 4/5 of rated_r.
    /// </summary>
    float fParameterA;
    /// <summary>
    /// 考虑灯丝电阻变化
    /// </summary>
    bool isLiXiang = false;
    /// <summary>
    /// 电流过大将烧灯泡
    /// </summary>
    float over_i;
    /// <summary>
    /// 电阻
    /// </summary>
    float resistance;
    /// <summary>
    /// 烧灯泡时间计时
    /// </summary>
    float burnouto_current;
    /// <summary>
    /// 灯玻璃
    /// </summary>
    public GameObject gmeObjGlass;
    /// <summary>
    /// 是否亮灯
    /// </summary>
    public Light PointLight;
    /// <summary>
    /// 是否显示灯丝亮
    /// </summary>
    public GameObject gmeObjDengSi;
    /// <summary>
    /// 灯丝断了
    /// </summary>
    public GameObject gmeObjDengSiBreak;
    ElecPropertyItemInputFloat itemV, itemW;

    // 最大/小光亮
    Color minColor = new Color(43 / 255f, 12 / 255f, 0 / 255f);
    /// <summary>
    /// Low end of the power-to-light mapping in AfterCircuitUpdate; with minPow at 0, any average
    /// power that is a number lights the bulb.
    /// </summary>
    float minPow = 0f;
    float minIntensity = 0.5f;

    /// <summary>
    /// High end of the mapping: at maxPow the colour fraction is only 0.75, so maxColor itself is
    /// reached only at about 1.33 W.
    /// </summary>
    Color maxColor = new Color(255 / 255f, 249 / 255f, 181 / 255f);
    float maxPow = 1f;
    float maxIntensity = 6f;

    /// <summary>
    /// Ring buffers with one slot per FixedUpdate: absolute voltage, absolute current, signed power
    /// u*i and the sample's fixed time. A time of 0 marks a slot never written, and the averaging
    /// loops stop there.
    /// </summary>
    float[] fUs = new float[1000];
    float[] fIs = new float[1000];
    float[] fPowers = new float[1000];
    float[] fPowerTimes = new float[1000];
    /// <summary>
    /// Slot of the newest sample; it is advanced before writing, so the first sample lands in slot
    /// 1, and it wraps from 999 back to 0.
    /// </summary>
    int index = 0;
    /// <summary>
    /// Set by FixedUpdate on overload; the next AfterCircuitUpdate turns it into burnout, and while
    /// it is set resistance updates stop.
    /// </summary>
    bool isSetToBurnOut = false;
    Color col;

    /// <summary>
    /// 初始化电路
    /// </summary>
    protected override void InitCircuit()
    {
        // A name matching none of the three prefixes leaves rated_voltage and rated_power at their
        // previous values.
        if (base.name.StartsWith("ShuChu_XiaoDengPao_S"))
        {
            rated_voltage = 2.5F;
            rated_power = 0.75F;
        }
        else if (base.name.StartsWith("ShuChu_XiaoDengPao_M"))
        {
            rated_voltage = 3.8F;
            rated_power = 1.14F;
        }
        else if (base.name.StartsWith("ShuChu_XiaoDengPao_L"))
        {
            rated_voltage = 6.3F;
            rated_power = 0.95F;
        }

        // For the S variant: R = 2.5² / 0.75 ≈ 8.33 Ω, and over_i = 0.75 / 2.5 × 1.5 = 0.45 A
        // after rounding to two decimals through string formatting.
        rated_r = rated_voltage * rated_voltage / rated_power;
        resistance = rated_r;
        fParameterA = rated_voltage * 25F / (rated_r * rated_r * 16);
        this.over_i = float.Parse((rated_power / rated_voltage * 1.5F).ToString("0.00"));

        // The order in floatDates (voltage, power, over-current) and boolDates (show flag, model
        // flag) is the index layout that Start reads and AfterCircuitUpdate writes.
        labObj.floatDates.Add(rated_voltage);
        labObj.floatDates.Add(rated_power);
        labObj.floatDates.Add(over_i);

        labObj.boolDates.Add(isShowParam);
        //是否显示原理图文字
        labObj.boolDates.Add(isLiXiang);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        SetParamText();

        // Only newly placed objects get a generated name; objects being loaded keep their saved
        // name.
        if (!Lab3D.isLoading)
        {
            int ObjNameNO = 0;
            labObj.showName = "T2" + (Lab3D.ObjNameNO - 1 + ObjNameNO);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    ObjNameNO++;
                    labObj.showName = "T2" + (Lab3D.ObjNameNO - 1 + ObjNameNO);
                    // On a collision the suffix number rises and the scan restarts from the first
                    // object, since i++ turns -1 into 0. The final name therefore differs from
                    // every other object's. Example: with ObjNameNO 3, T22 is tried first; if it
                    // is taken, T23 follows and the whole list is rescanned.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30f, 0);
        // Three menu entries, all starting in state 2; AfterCircuitUpdate later switches entry 1
        // between 2 and 0 depending on burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "变量计数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "设备功率";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "过流保护";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "Assets/Resources/AssetBundles/ElectricsSource/Gauge/_ShuChu_XiaoDengPao_S_T2Loading.prefab";
    }

    /// <summary>
    /// 程序启动
    /// </summary>
    public override void Start()
    {
        LabProgram.BL bl;

        gmeObjGlass.GetComponent<MeshRenderer>().material.SetFloat("_GlassParamA", 0.625f);
        gmeObjGlass.GetComponent<MeshRenderer>().material.SetFloat("_GlassParamB", 0.833f);

        base.Start();

        // Values in labObj replace the name-based defaults from InitCircuit, which is how edited
        // or saved ratings persist.
        rated_voltage = labObj.floatDates[0];
        rated_power = labObj.floatDates[1];
        over_i = labObj.floatDates[2];

        isShowParam = labObj.boolDates[0];
        // Data holding only the show flag gets the model flag appended, so index 1 exists here and
        // in AfterCircuitUpdate.
        if (labObj.boolDates.Count == 1)
        {
            labObj.boolDates.Add(isLiXiang);
        }
        isLiXiang = labObj.boolDates[1];

        rated_r = rated_voltage * rated_voltage / rated_power;
        fParameterA = rated_voltage * 25F / (rated_r * rated_r * 16);

        // Near zero voltage the formula would divide by almost nothing, so rated resistance is
        // used. Otherwise R/5 + |u|/sqrt(|u|·A) equals R/5 + sqrt(|u|/A). For S at 1 V: 1.667 +
        // sqrt(1 / 0.05625) ≈ 1.667 + 4.216 = 5.88 Ω.
        if (isLiXiang)
        {
            resistance = rated_r;
        }
        else if (Mathf.Abs(cells[0].u) < 1E-07)
        {
            resistance = rated_r;
        }
        else
        {
            resistance = rated_r / 5 + Mathf.Abs(cells[0].u) / Mathf.Sqrt(Mathf.Abs(cells[0].u) * fParameterA);
        }

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        #region 程序参数面板
        // Five program variables named showName plus a space and a suffix. AfterCircuitUpdate
        // finds them by that prefix, so a later change of showName leaves these entries unmatched.
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " 等效电阻";
        bl.strType = "Float";
        bl.strNote = "(Ω)";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " 等效电导";
        bl.strType = "Float";
        bl.strNote = "(Ʊ)";
        bl.strInitValue = (1 / resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " 阴.阳极间电流";
        bl.strType = "Float";
        bl.strNote = "(A)";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " 阴.阳极间电压";
        bl.strType = "Float";
        bl.strNote = "(V)";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + " 放光功率";
        bl.strType = "Float";
        bl.strNote = "(W)";
        bl.strInitValue = Mathf.Abs(cells[0].i * cells[0].u).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        #endregion
    }

    /// <summary>
    /// Clears the message and both burnout flags and adds the cell back to the circuit, undoing the
    /// overload branch of FixedUpdate. The filament visuals revert on the next AfterCircuitUpdate,
    /// because gmeObjDengSiBreak is still active.
    /// </summary>
    void XiuFu()
    {
        SetShowMsg(false);
        burnout = false;
        isSetToBurnOut = false;
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    /// <summary>
    /// 电路更新
    /// </summary>
    protected virtual void FixedUpdate()
    {
        index++;
        if (index == 1000)
        {
            index = 0;
        }

        fUs[index] = Mathf.Abs(cells[0].u);
        fIs[index] = Mathf.Abs(cells[0].i);
        fPowers[index] = cells[0].i * cells[0].u;
        fPowerTimes[index] = Time.fixedTime;

        // After an overload, samples are still recorded, but resistance stays frozen and no
        // further overload check runs.
        if (isSetToBurnOut)
        {
            return;
        }

        // lastR lets the end of the method notify the solver only when resistance actually
        // changed.
        float lastR = resistance;
        float sumI = 0;
        float sumP = 0;
        float pTime = fPowerTimes[index];
        int sumCount = 0;
        int h = index;
        // Walks back from the newest slot, wrapping -1 to 999, and sums samples within 0.1 s of
        // the newest. It stops at an unwritten slot or after at most 1001 slots; with a 0.02 s
        // step this is about six samples.
        for (int i = 0; i <= 1000; i++)
        {
            if (h == -1)
            {
                h = 999;
            }

            if (fPowerTimes[h] == 0)      //防止一开始的关键点识别不到
            {
                break;
            }
            else if ((pTime - fPowerTimes[h]) > 0.1f)
            {
                break;
            }

            sumI += fIs[h];
            sumP += fPowers[h];
            sumCount++;
            h--;
        }

        float aveI = sumI / sumCount;
        float aveP = sumP / sumCount;

        // Overload means average signed power above twice the rating or average current above
        // over_i; for S, above 1.5 W or 0.45 A. While the shared ElectricsCommon.hasObjBurnout
        // flag is set, no device takes this branch.
        if ((aveP > rated_power * 2 || aveI > over_i) && !ElectricsCommon.hasObjBurnout)
        {
            isSetToBurnOut = true;
            ElectricsCommon.hasObjBurnout = true;
            // Removing the cell opens the circuit at this bulb, and zeroing i clears the current
            // that the published values read.
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            cells[0].i = 0;
        }
        else
        {
            // Voltage is averaged over the same 0.1 s window, so the resistance follows the recent
            // mean voltage rather than a single step's value.
            float sumU = 0;
            float fUTime = fPowerTimes[index];
            int uCount = 0;
            int BeginP = index;
            for (int t = 0; t <= 1000; t++)
            {
                if (BeginP == -1)
                {
                    BeginP = 999;
                }

                if (fPowerTimes[BeginP] == 0) //防止一开始的关键点识别不到
                {
                    break;
                }
                else if ((fUTime - fPowerTimes[BeginP]) > 0.1f)
                {
                    break;
                }

                sumU += fUs[BeginP];
                uCount++;
                BeginP--;
            }
            float aveU = sumU / uCount;

            // With the model flag set, resistance stays fixed at rated_r whatever the voltage.
            if (isLiXiang)
            {
                resistance = rated_r;
            }
            else if (aveU < 1E-07)
            {
                resistance = rated_r;
            }
            else
            {
                resistance = rated_r / 5 + aveU / Mathf.Sqrt(aveU * fParameterA);
            }
        }

        // hasChanged asks the solver to run again with the new resistance; when the value is
        // unchanged the flag is left alone.
        if (lastR != resistance)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
            RunElectrics.Circuit.hasChanged = true;
        }
    }

    /// <summary>
    /// 电路更新之后
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        //结果保存到界面，解决其他人参数覆盖
        labObj.floatDates[0] = rated_voltage;
        labObj.floatDates[1] = rated_power;
        labObj.floatDates[2] = over_i;

        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isLiXiang;

        // burnout trails isSetToBurnOut by one call: the first call after an overload sets burnout
        // in the else branch, and the next one swaps in the broken filament. The enabled check
        // makes that swap run once.
        if (burnout)
        {
            labObj.labMenu.iMenuState[1] = 2;

            if (gmeObjDengSi.GetComponent<MeshRenderer>().enabled)
            {
                gmeObjDengSi.GetComponent<MeshRenderer>().enabled = false;
                gmeObjDengSiBreak.SetActive(true);
                gmeObjGlass.GetComponent<MeshRenderer>().material.color = new Color(0.3F, 0.3F, 0.3F, 0.015686F);
                gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0, 0, 0));
            }
        }
        else
        {
            // A working bulb enables menu entry 1; a burnt one sets it back to state 2.
            labObj.labMenu.iMenuState[1] = 0;

            if (gmeObjDengSiBreak.activeSelf)
            {
                gmeObjDengSi.GetComponent<MeshRenderer>().enabled = true;
                gmeObjDengSiBreak.SetActive(false);
                gmeObjGlass.GetComponent<MeshRenderer>().material.color = new Color(0.788235F, 0.788235F, 0.788235F, 0.015686F);
            }

            if (isSetToBurnOut)
            {
                burnout = true;
                PointLight.enabled = false;
                PointLight.intensity = 0;
                gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;
                SetMsgText("实验设备烧了");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                SetTextColor(Color.white);

                // Same 0.1 s window as in FixedUpdate, but with absolute power, so reversed
                // polarity lights the bulb the same way.
                float sumP = 0;
                float pTime = fPowerTimes[index];
                int count = 0;
                int h = index;
                for (int i = 0; i <= 1000; i++)
                {
                    if (h == -1)
                    {
                        h = 999;
                    }

                    if (fPowerTimes[h] == 0)
                    {
                        break;
                    }
                    else if ((pTime - fPowerTimes[h]) > 0.1f)
                    {
                        break;
                    }

                    sumP += Mathf.Abs(fPowers[h]);
                    count++;
                    h--;
                }

                float aveP = sumP / count;

                if (aveP >= minPow)
                {
                    PointLight.enabled = true;//亮灯

                    // Power maps linearly: color = aveP × 0.75, intensity = 0.5 + color × 5.5,
                    // then ×4.5, capped at 6. Example: 0.1 W gives color 0.075 and intensity ≈
                    // 4.11. From about 0.2 W the cap is reached, so more power only shifts the
                    // colour.
                    float color = (aveP - minPow) / (maxPow - minPow) * 0.75f;
                    float newIn = minIntensity + color * (maxIntensity - minIntensity);
                    newIn *= 4.5f;
                    if (newIn >= 6)
                    {
                        newIn = 6;
                    }
                    PointLight.intensity = newIn;

                    // The colour fraction is not clamped, so above about 1.33 W the components go
                    // past maxColor.
                    float newR = minColor.r + color * (maxColor.r - minColor.r);
                    float newG = minColor.g + color * (maxColor.g - minColor.g);
                    float newB = minColor.b + color * (maxColor.b - minColor.b);

                    //光照程度
                    Color newCO = new Color(newR, newG, newB);

                    PointLight.color = newCO;

                    gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.red;
                    gmeObjDengSi.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.red);

                    // Glass emission is the light colour scaled by intensity / 12, which is half
                    // the light colour at full intensity.
                    gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(PointLight.color.r * newIn / 12, PointLight.color.g * newIn / 12, PointLight.color.b * newIn / 12));
                }
                else
                {
                    // Reached when aveP is NaN, such as an empty window giving 0 / 0, because the
                    // comparison above is then false.
                    PointLight.enabled = false;
                    gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;
                    gmeObjDengSi.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.black);
                    gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0, 0, 0));
                }
            }
        }

        SetParamText();
        //显示名称
        SetShowParam(isShowParam);

        //循环属性，依次设置参数数值
        for (int j = 0; j < LabProgram.BLs.Count; j++)
        {
            // Matches entries whose text before the first space equals showName, so a showName
            // that contains a space is never matched.
            if (LabProgram.BLs[j].name.Contains(" "))
            {
                if (LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.IndexOf(" ")) == labObj.showName)
                {
                    if (LabProgram.BLs[j].name.EndsWith(" 等效电阻"))
                    {
                        LabProgram.BLs[j].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[j].name.EndsWith(" 等效电导"))
                    {
                        LabProgram.BLs[j].strValue = (1 / resistance).ToString();
                    }
                    else if (LabProgram.BLs[j].name.EndsWith(" 阴.阳极间电流"))
                    {
                        // Current, voltage and power are published here as absolute values.
                        LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].i).ToString();
                    }
                    else if (LabProgram.BLs[j].name.EndsWith(" 阴.阳极间电压"))
                    {
                        LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].u).ToString();
                    }
                    else if (LabProgram.BLs[j].name.EndsWith(" 放光功率"))
                    {
                        LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 参数发生变化
    /// </summary>
    protected override void SetParamText()
    {
        //设置文本
        string strText = "额定电压" + rated_voltage + "V";
        // Builds a three-line summary of the ratings and passes it to the base SetParamText
        // overload.
        strText = strText + "\n额定功率" + rated_power + "W";
        strText = strText + "\n过载电流" + over_i + "A";
        SetParamText(strText);
    }

    /// <summary>
    /// 显示属性面板
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // Entry order sets the indices ApplyPropertyPanel reads: name, model, voltage, power,
        // over-current, show flag. Adding or moving an entry needs the same change there.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);

        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = "String";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "设备型号";
        propertySet.strEnd = "";
        propertySet.strType = "Dropdown";
        propertySet.strPlaceholder = "";
        // The first option keeps the voltage-dependent resistance; the second sets isLiXiang,
        // which fixes resistance at rated_r.
        propertySet.dropdownLists.Add("标准型");
        propertySet.dropdownLists.Add("原理型");
        if (isLiXiang)
        {
            propertySet.strProperty = "原理型";
        }
        else
        {
            propertySet.strProperty = "标准型";
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "额定电压";
        propertySet.strEnd = "V";
        propertySet.strType = "Double";
        propertySet.strPlaceholder = "";
        propertySet.fProperty = rated_voltage;
        propertySet.isStrCannotEmpty = true;
        // The allowed range runs from 0 to float.MaxValue, both ends inclusive.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "额定功率";
        propertySet.strEnd = "W";
        propertySet.strType = "Double";
        propertySet.strPlaceholder = "";
        propertySet.fProperty = rated_power;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "过载电流";
        propertySet.strEnd = "A";
        propertySet.strType = "Double";
        propertySet.strPlaceholder = "";
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示变量";
        propertySet.strType = "Bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// 修改参数
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        //名称
        int iPropertyRecord = 0;

        // Entries are read back by position, in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[iPropertyRecord++].strProperty;

        if (Lab3D.propertySets[iPropertyRecord++].strProperty == "原理型")
        {
            isLiXiang = true;
        }
        else
        {
            isLiXiang = false;
        }

        rated_voltage = Lab3D.propertySets[iPropertyRecord++].fProperty;
        rated_power = Lab3D.propertySets[iPropertyRecord++].fProperty;
        // over_i is taken as entered and is not recomputed from the new ratings, unlike in
        // InitCircuit.
        over_i = Lab3D.propertySets[iPropertyRecord++].fProperty;

        isShowParam = Lab3D.propertySets[iPropertyRecord++].bProperty;

        rated_r = rated_voltage * rated_voltage / rated_power;

        resistance = rated_r;

        fParameterA = rated_voltage * 25F / (rated_r * rated_r * 16);

        // Applies the same resistance rule as Start, using the cell's last solved voltage.
        if (cells.Length > 0)
        {
            if (isLiXiang)
            {
                resistance = rated_r;
            }
            else if (Mathf.Abs(cells[0].u) < 1E-07)
            {
                resistance = rated_r;
            }
            else
            {
                resistance = rated_r / 5 + Mathf.Abs(cells[0].u) / Mathf.Sqrt(Mathf.Abs(cells[0].u) * fParameterA);
            }
            cells[0].r = resistance;
            cells[0].value = resistance;
        }

        // Forces the solver to run again, so the new ratings and resistance take effect.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
