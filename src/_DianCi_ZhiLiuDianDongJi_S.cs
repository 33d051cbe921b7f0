/*
 * Models a device as one resistor in the circuit whose measured current drives a burnout check and
 * the spin of a child object. Its settings are five floats and one bool, kept in labObj.floatDates
 * and labObj.boolDates. They are appended in InitCircuit, read back by index in Start, and
 * rewritten after every circuit update. Program variables named after showName expose resistance,
 * current, voltage and power: WriteBLToObj reads the resistance back, and AfterCircuitUpdate
 * refreshes all four. The property panel rows are built and read back in the same fixed order.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;

using Valve.VR;

public class _DianCi_ZhiLiuDianDongJi_S : ElectricsDevice
{
    /// <summary>
    /// Resistance of the single cell; WriteBLToObj clamps negatives to 0 and the panel enforces a
    /// minimum of 0.
    /// </summary>
    private float resistance;
    /// <summary>
    /// Multiplied with fZaShu and the current to give the per-frame rotation step; the panel limits
    /// it to 1..9.
    /// </summary>
    private float fTpower;
    private float fZaShu;
    /// <summary>
    /// Current magnitude above which the device burns out and leaves the circuit.
    /// </summary>
    private float over_current;
    /// <summary>
    /// Accumulated rotation in degrees, held within [-720, 720] by the wrap in AfterCircuitUpdate.
    /// </summary>
    private float angle;
    /// <summary>
    /// Minimum current magnitude needed before the child object rotates.
    /// </summary>
    private float QiZhuangI;
    /// <summary>
    /// Set when the current exceeds over_current and cleared only by XiuFu; while it is set, the
    /// current is not examined and nothing rotates.
    /// </summary>
    private bool isBurnout;
    private GameObject gmeObjZhuanZi;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        cells = new CircuitCell[1];
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        // One resistor cell between two new nodes; Start later overwrites its r and value with the
        // saved resistance.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(cells);
        if (!Lab3D.isLoading)
        {
            // Picks a name not used by any other lab object. For example, with ObjNameNO = 3 the
            // first try is "ZhiLiuDianDongJi2". If another object already has it, iNameNO becomes
            // 1, the try becomes "...3", and i = -1 restarts the scan at index 0 after the loop
            // increment. Names are left untouched while loading.
            int iNameNO = 0;
            labObj.showName = "ZhiLiuDianDongJi" + (Lab3D.ObjNameNO - 1 + iNameNO).ToString();
            for (int i = 0; i <= Lab3D.labObjs.Count - 1; i++)
            {
                if (ReferenceEquals(Lab3D.labObjs[i], labObj)) continue;
                if (!(labObj.showName == Lab3D.labObjs[i].showName)) continue;
                iNameNO++;
                labObj.showName = "ZhiLiuDianDongJi" + (Lab3D.ObjNameNO - 1 + iNameNO).ToString();
                i = -1;
            }
        }

        //menu
        labObj.labMenu = new LabMenu();
        // Three menu entries, all starting in state 2; AfterCircuitUpdate switches entry 1 between
        // 2 and 0 depending on burnout.
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState[0] = 2;  //set this menu can't be click
        labObj.labMenu.iMenuState[1] = 2;  //set this menu can't be click

        labObj.labMenu.strMenu[0] = "电流";
        labObj.labMenu.strMenu[1] = "电压";
        labObj.labMenu.strMenu[2] = "属性";

        labObj.labMenu.iMenuState[2] = 2;  //set this menu can't be click
        labObj.labMenu.isShowing = false;
        labObj.isMenuEnable = true;
        labObj.settingDialogName = "_DianCi_ZhiLiuDianDongJi_Panel";

        //for data save and load
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fTpower);
        labObj.floatDates.Add(fZaShu);
        labObj.floatDates.Add(QiZhuangI);
        labObj.floatDates.Add(over_current);

        //bool datas
        labObj.boolDates.Add(isShowParam);

        // Throws if the object has no child at this path, because Find then returns null before
        // .gameObject is read.
        gmeObjZhuanZi = transform.Find("FengShanKuangXuanZhuan_A").gameObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        LabProgram.BL gameBLIn;

        base.Start();

        // Reads back the values appended by InitCircuit, or loaded from a save, using the same
        // index order.
        resistance = labObj.floatDates[0];
        fTpower = labObj.floatDates[1];
        fZaShu = labObj.floatDates[2];
        QiZhuangI = labObj.floatDates[3];
        over_current = labObj.floatDates[4];

        isShowParam = labObj.boolDates[0];

        // Pushes the restored resistance into the cell so the solver uses it instead of the value
        // given at construction.
        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();

        SetShowParam(isShowParam);

        // Each variable name is showName plus an underscore suffix; the prefix before the first
        // underscore is how the other methods find this device's entries. Only this entry has a
        // type other than "Float".
        gameBLIn = new LabProgram.BL
        {
            strType = string.Empty,
            strInitValue = resistance.ToString(),
            strValue = resistance.ToString(),
            strNote = "可写"
        };
        gameBLIn.name = labObj.showName + "_电阻值";
        LabProgram.BLs.Add(gameBLIn);

        gameBLIn = new LabProgram.BL
        {
            name = labObj.showName + "_电流",
            strType = "Float",
            strInitValue = cells[0].i.ToString(),
            strValue = cells[0].i.ToString(),
            strNote = "唯一"
        };
        LabProgram.BLs.Add(gameBLIn);

        gameBLIn = new LabProgram.BL
        {
            name = labObj.showName + "_电压",
            strType = "Float",
            strInitValue = cells[0].u.ToString(),
            strValue = cells[0].u.ToString(),
            strNote = "唯一"
        };
        LabProgram.BLs.Add(gameBLIn);

        gameBLIn = new LabProgram.BL
        {
            strType = "Float",
            strInitValue = (cells[0].i * cells[0].i * resistance).ToString(),
            strValue = (cells[0].i * cells[0].i * resistance).ToString(),
            strNote = "唯一"
        };
        gameBLIn.name = labObj.showName + "_功率";
        LabProgram.BLs.Add(gameBLIn);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        int i;

        // Skips "Float" entries, so among this device's four variables only the resistance entry
        // can be written back. Also skips names whose part before the first underscore is not
        // showName.
        for (i = 0; i <= LabProgram.BLs.Count - 1; i++)
        {
            if (LabProgram.BLs[i].strType == "Float") continue;

            if (!LabProgram.BLs[i].name.Contains("_")) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName) continue;

            if (LabProgram.BLs[i].name.EndsWith("_电阻值"))
            {

                // float.Parse throws a FormatException on non-numeric text; negative values are
                // clamped to 0 before reaching the cell. The loop stops at the first matching
                // entry.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                {

                    resistance = 0;
                }

                cells[0].r = resistance;
                cells[0].value = resistance;

                break;
            }
        }

        // Requests a circuit re-solve even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        float bianhuajiao;
        float f_gonglv;
        int i;

        //for data save and load
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fTpower;
        labObj.floatDates[2] = fZaShu;
        labObj.floatDates[3] = QiZhuangI;
        labObj.floatDates[4] = over_current;

        labObj.boolDates[0] = isShowParam;

        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            SetTextColor(Color.white);

            // Uses the absolute current, so either direction trips it; for example, over_current =
            // 2 and i = -2.5 causes a burnout. Removing the cell takes the device out of the
            // circuit until XiuFu adds it back.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                RunElectrics.Circuit.RemoveCell(cells);
                SetMsgText("运行电流大于额定电流的120%");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else if (Mathf.Abs(cells[0].i) >= QiZhuangI && Mathf.Abs(cells[0].i) < over_current)
            {
                // The step's sign follows the current, so reversing the current reverses the spin.
                // For example, fTpower = 5, fZaShu = 2, i = 1 and deltaTime = 0.02 give f_gonglv =
                // 10 and a step of -20 degrees, inside the ±50 clamp.
                f_gonglv = fTpower * fZaShu * cells[0].i;

                bianhuajiao = -f_gonglv * Time.deltaTime * 100;

                if (bianhuajiao < -50) bianhuajiao = -50; if (bianhuajiao > 50) bianhuajiao = 50;

                angle += bianhuajiao;
                while (angle > 720) angle -= 720;
                while (angle < -720) angle += 720;
                gmeObjZhuanZi.transform.localEulerAngles = new Vector3(angle, 0, 0);
            }
        }

        SetParamText();

        SetShowParam(isShowParam);

        // Current and voltage are published with their sign negated; power is reported as |i²·R|.
        for (i = 0; i <= LabProgram.BLs.Count - 1; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_")) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName) continue;

            if (LabProgram.BLs[i].name.EndsWith("_电阻值"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("_电流"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("_电压"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("_功率"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // Hides the burnout message, clears the flag and puts the same cell back into the circuit,
        // so current checks and rotation resume on the next update.
        SetShowMsg(false);

        isBurnout = false;
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // Builds three lines showing resistance, starting current and rated current; the "&"
        // characters are kept as written.
        string strText = string.Empty;

        strText = strText + "电阻值" + resistance.ToString() + "Ω\n";
        strText = strText + "启&电流=" + QiZhuangI.ToString() + ",安&电流\n";
        strText = strText + "额定&电流=" + over_current.ToString() + ",安&电流\n";

        SetParamText(strText);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet gameIn;

        // Rows are added in this order: label, resistance, fTpower, fZaShu, starting current,
        // rated current, toggle. ApplyPropertyPanel reads them back by position.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);

        Lab3D.isPropertySetsFormHasBLButton = true; //添加  配置面板  里的  编程参数  按钮

        //标题
        gameIn = new PropertySet();

        gameIn.strType = "Label";
        gameIn.strName = "标签&文字";
        gameIn.strEnd = string.Empty;
        gameIn.strPlaceholder = string.Empty;
        gameIn.strProperty = labObj.showName;
        gameIn.isStrCannotEmpty = true;
        gameIn.isNameOrder = true;

        Lab3D.propertySets.Add(gameIn);

        //电阻值
        gameIn = new PropertySet();

        gameIn.strType = "InputField";
        gameIn.strName = "电阻值";

        gameIn.fProperty = resistance;
        gameIn.isStrCannotEmpty = true;
        gameIn.isdMinMax = true;
        gameIn.isdminInclude = true;
        gameIn.dmin = 0;
        gameIn.isdmaxInclude = true;
        gameIn.dmax = float.MaxValue;
        gameIn.strEnd = "ΩΩ";
        gameIn.strPlaceholder = string.Empty;

        Lab3D.propertySets.Add(gameIn);

        //Tpower
        gameIn = new PropertySet();

        gameIn.strType = "InputField";
        gameIn.strName = "电源&Tpower";

        gameIn.fProperty = fTpower;
        gameIn.isStrCannotEmpty = true;
        gameIn.isdMinMax = true;
        gameIn.isdminInclude = true;
        gameIn.dmin = 1;
        gameIn.isdmaxInclude = true;
        gameIn.dmax = 9;
        gameIn.strEnd = "/100";
        gameIn.strPlaceholder = string.Empty;

        Lab3D.propertySets.Add(gameIn);

        //复位值
        gameIn = new PropertySet();

        gameIn.strType = "InputField";
        gameIn.strName = "复归&系数";

        gameIn.fProperty = fZaShu;
        gameIn.isStrCannotEmpty = true;
        gameIn.isdMinMax = true;
        gameIn.isdminInclude = true;
        gameIn.dmin = 1;
        gameIn.isdmaxInclude = true;
        gameIn.dmax = 9;
        gameIn.strEnd = "/100";
        gameIn.strPlaceholder = string.Empty;

        Lab3D.propertySets.Add(gameIn);

        //启转电流
        gameIn = new PropertySet();

        gameIn.strType = "InputField";
        gameIn.strName = "启转电流";

        gameIn.fProperty = QiZhuangI;
        gameIn.isStrCannotEmpty = true;
        gameIn.isdMinMax = true;
        gameIn.isdminInclude = true;
        gameIn.dmin = 0;
        gameIn.isdmaxInclude = true;
        gameIn.dmax = 3.40282346638528860e+38f;
        gameIn.strEnd = "安";
        gameIn.strPlaceholder = string.Empty;

        Lab3D.propertySets.Add(gameIn);



        //额定电流 
        gameIn = new PropertySet();

        gameIn.strType = "InputField";
        gameIn.strName = "额定电流";

        gameIn.fProperty = over_current;
        gameIn.isStrCannotEmpty = true;
        gameIn.isdMinMax = true;
        gameIn.isdminInclude = true;
        gameIn.dmin = 0;
        gameIn.isdmaxInclude = true;
        gameIn.dmax = 3.40282346638528860e+38f;
        gameIn.strEnd = "安";
        gameIn.strPlaceholder = string.Empty;

        Lab3D.propertySets.Add(gameIn);



        //是否要在可视化端显示参数
        gameIn = new PropertySet();

        gameIn.strType = "Toggle";
        gameIn.strName = "是否显示参数";

        gameIn.bProperty = isShowParam;

        Lab3D.propertySets.Add(gameIn);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int i = 0;

        // The reading order must match the order in which SetPropertyPanel added the rows. The new
        // resistance is copied to the circuit cell here and a re-solve is requested.
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        ElectricsCommon.hasChanged = true;

        //Tpower
        fTpower = Lab3D.propertySets[i++].fProperty;

        // Unlike resistance, these values are only stored. They take effect through
        // AfterCircuitUpdate's checks and rotation, and are saved on its next run.
        fZaShu = Lab3D.propertySets[i++].fProperty;

        QiZhuangI = Lab3D.propertySets[i++].fProperty;

        over_current = Lab3D.propertySets[i++].fProperty;

        //是否要在可视化端显示参数
        isShowParam = Lab3D.propertySets[i++].bProperty;


        // Refreshes the on-screen parameter text at once, so it does not wait for the next circuit
        // update.
        SetParamText();

        SetShowParam(isShowParam);

    }


}
