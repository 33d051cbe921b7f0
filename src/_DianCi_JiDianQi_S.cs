/*
 * Simulates a relay as a coil plus a switch contact inside the RunElectrics circuit. InitCircuit
 * builds the cells and registers default saved values. Start then reads the saved values back,
 * restores the contact state and exposes four named program variables. After each circuit solve,
 * AfterCircuitUpdate compares the coil current with the rated and over-current limits. It then
 * swaps which contact cell is in the circuit, turns the armature and refreshes the saved values
 * and variables. The property panel methods write the same fields in a fixed order.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianCi_JiDianQi_S : ElectricsDevice
{
    /// <summary>
    /// Coil resistance; it is copied into cells[0].r and cells[0].value whenever it changes.
    /// </summary>
    private float resistance;
    /// <summary>
    /// Pull-in threshold: the contact closes at |coil current| &gt;= this value and opens again
    /// below it.
    /// </summary>
    private float rated_current;
    /// <summary>
    /// Burnout threshold, checked before the pull-in logic: a coil current strictly above it burns
    /// the relay out.
    /// </summary>
    private float over_current;
    private bool isBurnout;
    private bool isOn;

    /// <summary>
    /// Child "Xiantie", whose local z rotation shows the contact state.
    /// </summary>
    private GameObject gmeObjXianTie;



    /// <summary>
    /// Runs before Start, so the fields still hold their default values here. The Add calls fix the
    /// slot order that Start and AfterCircuitUpdate index: floats are resistance, rated, over;
    /// bools are burnout, on, show-param.
    /// </summary>
    protected override void InitCircuit()
    {
        labObj.isMenuEnable = true;
        labObj.settingDialogName = "settingDialogElecBasicQrqCommon";
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "关闭";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "参数";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "归位";
        labObj.labMenu.iMenuState[2] = 2;
        labObj.labMenu.isShowing = false;

        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);

        labObj.boolDates.Add(isBurnout);
        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        gmeObjXianTie = transform.Find("Xiantie").gameObject;

        // Node 0–1 is the coil, node 4 is the common terminal, node 2 is the contact closed when
        // energized and node 3 is the contact closed at rest.
        nodes = new CircuitNode[5];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        cells = new CircuitCell[3];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        // Both contacts are zero-resistance R cells, and only one is in the circuit at a time.
        cells[1] = new CircuitCell(nodes[2], nodes[4], CircuitCellType.R, 0, 0);
        cells[2] = new CircuitCell(nodes[3], nodes[4], CircuitCellType.R, 0, 0);
        // Starts de-energized: the coil and the at-rest contact cells[2] are added, and cells[1]
        // stays out.
        RunElectrics.Circuit.AddCell(cells[0], cells[2]);
        SetParamText();

        // Finds a free display name by counting up from ObjNameNO - 1. For example, if ObjNameNO
        // is 3 and another object already has suffix 2, it tries suffix 3 and rescans.
        if (!Lab3D.isLoading)
        {
            int k2 = 0;
            labObj.showName = "继电器" + (Lab3D.ObjNameNO - 1 + k2);
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (Lab3D.labObjs[j] != labObj)
                {
                    if (labObj.showName == Lab3D.labObjs[j].showName)
                    {
                        k2++;
                        labObj.showName = "继电器" + (Lab3D.ObjNameNO - 1 + k2);
                        // Setting j to -1 restarts the scan from index 0 after the loop's j++, so
                        // the new name is checked against every object.
                        j = -1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads back the values that InitCircuit registered, which may hold loaded data, before
    /// touching the cells.
    /// </summary>
    public override void Start()
    {
        base.Start();
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isBurnout = labObj.boolDates[0];
        isOn = labObj.boolDates[1];
        isShowParam = labObj.boolDates[2];
        cells[0].r = resistance;
        cells[0].value = resistance;
        // A burnt relay loses its coil and the energized contact and keeps only cells[2]. An
        // energized relay swaps cells[2] for cells[1].
        if (isBurnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
            RunElectrics.Circuit.AddCell(cells[2]);
        }
        else if (isOn)
        {
            RunElectrics.Circuit.RemoveCell(cells[2]);
            RunElectrics.Circuit.AddCell(cells[1]);
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Resistance gets an empty strType, so WriteBLToObj, which skips "Float" entries, can
        // write it. The three Float variables are read-only measurements.
        LabProgram.BL bl1 = new LabProgram.BL();
        bl1.name = labObj.showName + "-Resistance";
        bl1.strType = string.Empty;
        bl1.strNote = "请设置继电器的电阻";
        bl1.strInitValue = resistance.ToString();
        bl1.strValue = bl1.strInitValue;
        LabProgram.BLs.Add(bl1);

        LabProgram.BL bl2 = new LabProgram.BL();
        bl2.name = labObj.showName + "-BranchCurrent";
        bl2.strType = "Float";
        bl2.strNote = "该变量只能作为测量对象，不能设置值";
        bl2.strInitValue = cells[0].i.ToString();
        bl2.strValue = bl2.strInitValue;
        LabProgram.BLs.Add(bl2);

        LabProgram.BL bl3 = new LabProgram.BL();
        bl3.name = labObj.showName + "-Current";
        bl3.strType = "Float";
        bl3.strNote = "该变量只能作为测量对象，不能设置值";
        bl3.strInitValue = cells[0].i.ToString();
        bl3.strValue = bl3.strInitValue;
        LabProgram.BLs.Add(bl3);


        LabProgram.BL bl4 = new LabProgram.BL();
        bl4.name = labObj.showName + "-Voltage";
        bl4.strType = "Float";
        bl4.strNote = "该变量只能作为测量对象，不能设置值";
        bl4.strInitValue = cells[0].u.ToString();
        bl4.strValue = bl4.strInitValue;
        LabProgram.BLs.Add(bl4);
    }

    /// <summary>
    /// strSubBL is not read. The method scans for this relay's writable Resistance variable and
    /// stops at the first match.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType != "Float")
            {
                if (LabProgram.BLs[i].name.StartsWith(labObj.showName))
                {
                    // Requires the last '-' to sit right after the name. For "继电器1-Resistance" the
                    // '-' is at index 4, equal to the name length, so it matches.
                    // "继电器10-Resistance" also starts with "继电器1", but its '-' is at index 5, so it
                    // is rejected.
                    if (LabProgram.BLs[i].name.LastIndexOf("-") == labObj.showName.Length)
                    {
                        if (LabProgram.BLs[i].name.EndsWith("-Resistance"))
                        {
                            // float.Parse throws if strValue is not a number.
                            resistance = float.Parse(LabProgram.BLs[i].strValue);
                            cells[0].r = resistance;
                            cells[0].value = resistance;
                            break;
                        }
                    }
                }
            }
        }

        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// Saves the fields into the slots first, so a save reflects the current state before any
    /// changes below.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isBurnout;
        labObj.boolDates[1] = isOn;
        labObj.boolDates[2] = isShowParam;

        // Menu item 1 is set to state 2 while burnt out and to 0 otherwise.
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // Burnout is checked on the absolute current, so either coil polarity counts. It moves
            // the relay to the at-rest contact only.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                //线圈烧坏
                isBurnout = true;
                isOn = false;
                SetMsgText("继电器已烧坏！");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
                RunElectrics.Circuit.AddCell(cells[2]);
            }
            else if (!isOn)
            {
                // With no gap between pull-in and release, a current that hovers at rated_current
                // can flip the contact on successive updates.
                if (Mathf.Abs(cells[0].i) >= rated_current)
                {
                    //线圈吸合
                    isOn = true;
                    RunElectrics.Circuit.RemoveCell(cells[2]);
                    RunElectrics.Circuit.AddCell(cells[1]);
                }
            }
            else
            {
                if (Mathf.Abs(cells[0].i) < rated_current)
                {
                    isOn = false;
                    RunElectrics.Circuit.RemoveCell(cells[1]);
                    RunElectrics.Circuit.AddCell(cells[2]);
                }
            }

            // Closed shows the armature at z = 0, and open shows it at 356.3 degrees. The x and y
            // angles are kept.
            if (!isOn)
            {
                Quaternion qtn = gmeObjXianTie.transform.localRotation;
                Vector3 vtr = qtn.eulerAngles;
                gmeObjXianTie.transform.localRotation = Quaternion.Euler(vtr.x, vtr.y, 356.3f);
            }
            else
            {
                Quaternion qtn = gmeObjXianTie.transform.localRotation;
                Vector3 vtr = qtn.eulerAngles;
                gmeObjXianTie.transform.localRotation = Quaternion.Euler(vtr.x, vtr.y, 0);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Only variables whose name starts with this part's showName, followed by "-", are
        // refreshed.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            LabProgram.BL bl = LabProgram.BLs[i];
            if (LabProgram.BLs[i].name.StartsWith(labObj.showName) && LabProgram.BLs[i].name.LastIndexOf("-") == labObj.showName.Length)
            {
                if (LabProgram.BLs[i].name.EndsWith("-Resistance"))
                {
                    bl.strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("-BranchCurrent"))
                {
                    // BranchCurrent and Current both report |cells[0].i|. The "-Current" test does
                    // not catch "-BranchCurrent", because that name has "h" before "Current".
                    bl.strValue = Mathf.Abs(cells[0].i).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("-Current"))
                {
                    bl.strValue = Mathf.Abs(cells[0].i).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("-Voltage"))
                {
                    bl.strValue = Mathf.Abs(cells[0].u).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Builds two lines, resistance and rated current, and passes them to the base SetParamText
    /// overload.
    /// </summary>
    protected override void SetParamText()
    {
        // 设置参数文本
        string str = "";
        str = str + "平衡电阻 : " + resistance.ToString() + " Ω\n";

        str += "额定电流 : " + rated_current.ToString() + " A\n";
        SetParamText(str);
    }

    /// <summary>
    /// Restores the coil and the at-rest contact and clears the burnout flag and message.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0], cells[2]);
        SetShowMsg(false);
    }

    /// <summary>
    /// The order in which entries are added here must match the index order read back in
    /// ApplyPropertyPanel.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        PropertySet ps;
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);

        ps = new PropertySet();
        ps.strType = "InputField";
        ps.strName = "继电器名称";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        // Each slider accepts any value from 0 to float.MaxValue, both ends included.
        ps = new PropertySet();
        ps.strType = "Slider";
        ps.strName = "平衡电阻 : ";
        ps.strEnd = "兆欧";
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = float.MaxValue;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Slider";
        ps.strName = "额定电流";
        ps.strEnd = "安培";
        ps.strPlaceholder = "";
        ps.fProperty = rated_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = float.MaxValue;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Slider";
        ps.strName = "触发电流范围";
        ps.strEnd = "安培";
        ps.strPlaceholder = "";
        ps.fProperty = over_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = float.MaxValue;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Toggle";
        ps.strName = "显示该挂件参数";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);

        Lab3D.isPropertySetsFormHasBLButton = true;
    }
    /// <summary>
    /// Reads the entries in the order SetPropertyPanel added them: name, resistance, rated,
    /// over-current, toggle.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int k = 0;
        labObj.showName = Lab3D.propertySets[k++].strProperty;
        resistance = Lab3D.propertySets[k++].fProperty;
        rated_current = Lab3D.propertySets[k++].fProperty;
        over_current = Lab3D.propertySets[k++].fProperty;
        isShowParam = Lab3D.propertySets[k++].bProperty;
        // After the coil cell is updated, the circuit's changed flag is raised.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }

}
