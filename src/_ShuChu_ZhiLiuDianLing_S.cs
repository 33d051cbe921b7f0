/*
 * Models a two-terminal resistive device that rings while enough current flows through it and
 * burns out when the current is too high. InitCircuit builds the scene object's menu, its
 * saved-value slots and a single resistor cell, and Start then reloads the fields from those slots
 * and publishes four program variables. After each circuit solve, AfterCircuitUpdate compares the
 * cell current with the two thresholds and sets the burnout and ringing state, while FixedUpdate
 * animates the tfTieChui transform from isRing. Property-panel edits and WriteBLToObj change the
 * resistance in both the field and the cell, and raise ElectricsCommon.hasChanged.
 */
using Lab;
using Lab.Electrics.Kernel;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _ShuChu_ZhiLiuDianLing_S : ElectricsDevice
{
    //电阻値
    private float resistance;
    //额定电流
    private float rated_current;
    //过流
    private float over_current;
    /// <summary>
    /// Once set, this stays true until XiuFu clears it, and the cell stays out of the circuit until
    /// then.
    /// </summary>
    private bool isBurnout;

    /// <summary>
    /// Written only in AfterCircuitUpdate and read every physics step by FixedUpdate.
    /// </summary>
    private bool isRing;
    private AudioSource audioSrc;

    private Transform tfTieChui;
    private ElecPropertyItemInputFloat itemI;

    protected override void InitCircuit()
    {
        // +++++++++智能插入代码开始+++++++++
        if (!Lab3D.isLoading)
        {
            // Picks a display name with a unique number: it starts from Lab3D.ObjNameNO - 1 and
            // counts up while another object already uses the name. For example, with ObjNameNO 5
            // it tries 4, and if 4 is taken it tries 5.
            int ObjNameNO = 0;
            labObj.showName = "直流电铃" + (Lab3D.ObjNameNO - 1 + ObjNameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj != Lab3D.labObjs[i] && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    ObjNameNO++;
                    labObj.showName = "直流电铃" + (Lab3D.ObjNameNO - 1 + ObjNameNO);
                    // Setting i to -1 restarts the scan, so every object is checked again against
                    // the new name, not only those after the clash.
                    i = -1;
                }
            }
        }
        // +++++++++++++插入代码++++++++++++
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // Three entries, all starting in state 2. AfterCircuitUpdate later switches entry 1
        // between 0 and 2 according to burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "运行";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "属性";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "ZhiLiuDianLingS";
        // Slot order is a contract: floatDates 0, 1 and 2 hold resistance, rated_current and
        // over_current, and Start and AfterCircuitUpdate read and write them by those indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        this.audioSrc = GetComponent<AudioSource>();

        //取得铁锤的Transform
        tfTieChui = transform.Find("SM_Prop_Hammer_01");
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // The device is one resistor cell between the two nodes, and its resistance is taken from
        // the field.
        cells[0] = new CircuitCell(nodes[0], nodes[1],
                CircuitCellType.R, 0.0f, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);
    }

    public override void Start()
    {
        base.Start();

        // Reloads the fields from the object's slots, then copies resistance into both r and value
        // on the cell so the two stay equal.
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = resistance;
        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl = new LabProgram.BL();
        // Variable names are showName, a dot, then a suffix. WriteBLToObj and AfterCircuitUpdate
        // match on the text before the first dot and on the suffix.
        bl.name = labObj.showName + ".电阻";
        // Only this variable has an empty type. The other three are marked "显示", and WriteBLToObj
        // skips those, so only the resistance can be written from a program.
        bl.strType = string.Empty;
        bl.strNote = "Ω";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流";
        bl.strType = "显示";
        bl.strNote = "A";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电压";
        bl.strType = "显示";
        bl.strNote = "V";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电功率";
        bl.strType = "显示";
        bl.strNote = "W";
        // Power is i²R. For example, 0.5 A through 10 Ω gives 2.5 W.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /**
     * 实现逻辑读取电路接口
     */
    public void WriteBLToObj(string strSubBL)
    {
        // Applies the first matching resistance variable from the program list and then stops,
        // because of the break.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "显示")
            {
                continue;
            }

            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            /**
             * 根据BL找到并修改参数
             */
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".电阻"))
                {
                    // float.Parse uses the current culture and throws if the stored text is not a
                    // number.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = resistance;
                    break;
                }
            }
        }

        // The flag is raised even when no variable matched.
        ElectricsCommon.hasChanged = true;
    }

    protected virtual void FixedUpdate()
    {
        Vector3 rot = tfTieChui.localEulerAngles;
        // While ringing, z flips between 0 and the fixed offset on each physics step, which makes
        // the hammer shake. Any nonzero z is treated as "offset" and snapped back to 0.
        if (isRing == true)
        {
            if (rot.z != 0)
            {
                tfTieChui.localEulerAngles = new Vector3(rot.x, rot.y, 0);
            }
            else
            {
                tfTieChui.localEulerAngles = new Vector3(rot.x, rot.y, -1.8922f);
            }
        }
        else
        {
            tfTieChui.localEulerAngles = new Vector3(rot.x, rot.y, 0);
        }
    }

    protected override void AfterCircuitUpdate()
    {
        //保存数据
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;

        if (isBurnout == true)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            // Burnout needs a current strictly greater than over_current. The cell is then removed
            // from the circuit and the ringing stops.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                isRing = false;
                audioSrc.enabled = false;
                RunElectrics.Circuit.RemoveCell(cells);

                SetMsgText("烧坏");
                SetTextColor(Color.yellow);//设置颜色
                SetShowMsg(true);
            }
            else
            {
                SetShowMsg(false);
                SetTextColor(Color.white);
            }

            // Ringing starts when the current is at least rated_current and stops once it falls
            // below it. For example, with rated 0.2 A and over-current 1.0 A, 0.5 A rings and 1.2
            // A burns the device out.
            if (isRing == true)
            {
                if (Mathf.Abs(cells[0].i) < rated_current)
                {
                    isRing = false;
                    audioSrc.enabled = false;
                }
            }
            else if (isBurnout == false && Mathf.Abs(cells[0].i) >= rated_current)
            {
                isRing = true;
                audioSrc.enabled = true;
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        /**
         * 逻辑检查电路接口
         */
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            /**
             * 根据BL找到并修改参数
             */
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".电阻"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".电流"))
                {
                    LabProgram.BLs[i].strValue = Math.Abs(cells[0].i).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".电压"))
                {
                    LabProgram.BLs[i].strValue = Math.Abs(cells[0].u).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".电功率"))
                {
                    LabProgram.BLs[i].strValue = Math.Abs((cells[0].i) * cells[0].i * resistance).ToString();
                }
            }
        }
    }

    /**
     * 烧开了后修复过程
     */
    private void XiuFu()
    {
        // Reverses a burnout by clearing the flag, hiding the message and adding the cell back to
        // the circuit.
        isBurnout = false;
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    /**
     * 获取参数字符串
     */
    protected override void SetParamText()
    {
        string str = string.Empty;

        // Builds one status string from the three values, each followed by its unit.
        str = str + "电阻" + resistance.ToString() + "Ω";
        str = str + "额定电流: " + rated_current.ToString() + "A";
        str = str + "过流: " + over_current.ToString() + "A";

        SetParamText(str);
    }


    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        // Rebuilds the shared property list in a fixed order: name, resistance, rated current,
        // over-current, show parameters. ApplyPropertyPanel reads the entries back by that same
        // index.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = PropertySet.PT_INPUT;
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电阻";
        ps.strEnd = "Ω";
        ps.strType = PropertySet.PT_INPUT;
        ps.strPlaceholder = string.Empty;
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        // Resistance and over-current are limited to the range from 0 to float.MaxValue, with both
        // ends allowed.
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "额定电流";
        ps.strEnd = "A";
        ps.strType = PropertySet.PT_INPUT;
        ps.strPlaceholder = string.Empty;
        ps.fProperty = rated_current;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "过流";
        ps.strEnd = "A";
        ps.strType = PropertySet.PT_INPUT;
        ps.strPlaceholder = string.Empty;
        ps.fProperty = over_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "显示参数";
        ps.strType = PropertySet.PT_POPUPLIST;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }


    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // The index advances in the same order that SetPropertyPanel added the entries, so
        // reordering either method would assign values to the wrong fields.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Flags the circuit as changed because the cell's resistance was just updated.
        ElectricsCommon.hasChanged = true;
        rated_current = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);
    }

}
