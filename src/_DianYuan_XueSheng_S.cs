/*
 * Simulates a bench power supply with a DC output and a 50 Hz AC output, each modeled as a voltage
 * cell with internal resistance between its own pair of circuit nodes. InitCircuit allocates the
 * storage slots, nodes, cells and property controls. Start reads the slots back and registers
 * program variables. AfterCircuitUpdate runs after each circuit solve to save state, drive the AC
 * waveform, detect and recover from overload, and publish readings. An eight-position gear
 * selector sets both output levels, and the on/off toggle adds the cells to the running circuit or
 * removes them; source values are kept as negated voltages throughout.
 */
using Lab.Electrics.Kernel;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// GEARS holds the eight selector labels. A label's position is the gear index that sets the output
/// level, the knob angle and TrunXuanNiu's range check.
/// </summary>
public class _DianYuan_XueSheng_S : ElectricsDevice
{
    // strings in class _DianYuan_XueSheng_S
    static private string[] GEARS = new string[] { StringTable.Get(35170), StringTable.Get(35890), StringTable.Get(35898), StringTable.Get(35906), StringTable.Get(35914), StringTable.Get(35924), StringTable.Get(35934), StringTable.Get(35944) };

    /// <summary>
    /// Set when either output's current exceeds its limit while on. While it is set, the DC source
    /// is throttled each frame until it recovers, and switching off clears it.
    /// </summary>
    private bool isOverload = false;

    // game objects
    private GameObject gmeObjZhiShiDengDianYuan;
    private GameObject gmeObjZhiShiDengGuoZai;
    private GameObject gmeObjAnNiu000;
    private GameObject gmeObjXuanNiu000;
    public GameObject gmePointLightGreen;
    public GameObject gmePointLightRed;

    // variables
    private float overloadT = 0;
    /// <summary>
    /// Seconds accumulated since the supply was last switched on or off. It is the time argument of
    /// the AC sine, so resetting it restarts the waveform at phase zero.
    /// </summary>
    private float time = 0;
    // Angular frequency of the AC output, 2π · 50 Hz, the default of the three-phase sources.
    private float w = 2 * Mathf.PI * 50;
    // variables
    private float dcu;
    /// <summary>
    /// Current limit of the DC output, compared against the absolute value of cells[0].i;
    /// ApplyPropertyPanel sets it equal to dcOverA.
    /// </summary>
    private float dci;
    /// <summary>
    /// Internal resistance of the sources. WriteBLToObj and ApplyPropertyPanel always set it and
    /// resistance_acr to the same value.
    /// </summary>
    private float resistance_dcr;
    /// <summary>
    /// Overload threshold entered in the property panel (at least 1). On apply it is copied into
    /// dci, acOverA and aci.
    /// </summary>
    private float dcOverA;
    // variables
    private float acu;
    /// <summary>
    /// Current limit of the AC output, compared against the instantaneous absolute value of
    /// cells[1].i, not an RMS value.
    /// </summary>
    private float aci;
    private float resistance_acr;
    private float acOverA;
    // variables
    private float userValue;

    // controls
    private ElecPropertyItemDropdown itemGear;
    /// <summary>
    /// Power switch. Its change handler calls UpdateIsOn, which adds both cells to the circuit or
    /// removes them.
    /// </summary>
    private ElecPropertyItemToggle itemOn;

    /// <summary>
    /// Runs before Start and builds storage, scene references, circuit topology and the property
    /// panel. The storage order is fixed: Start and AfterCircuitUpdate address floatDates[0..7],
    /// strDates[0] and boolDates[0..1] by position, so reordering or inserting an Add here shifts
    /// every saved value.
    /// </summary>
    protected override void InitCircuit()
    {
        // used for data saving
        labObj.floatDates.Add(dcu);
        labObj.floatDates.Add(dci);
        labObj.floatDates.Add(resistance_dcr);
        labObj.floatDates.Add(dcOverA);
        labObj.floatDates.Add(acu);
        labObj.floatDates.Add(aci);
        labObj.floatDates.Add(resistance_acr);
        labObj.floatDates.Add(acOverA);
        // strDates[0] holds the gear label, boolDates[0] the power state and boolDates[1] the
        // parameter-display flag, matching the reads in Start.
        labObj.strDates.Add(StringTable.Get(35170));
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(isShowParam);

        // Children are looked up by name. transform.Find returns null for a missing child, and
        // .gameObject then throws.
        gmeObjZhiShiDengDianYuan = transform.Find(StringTable.Get(35178)).gameObject;
        gmeObjZhiShiDengGuoZai = transform.Find(StringTable.Get(35218)).gameObject;
        gmeObjAnNiu000 = transform.Find(StringTable.Get(35254)).gameObject;
        gmeObjXuanNiu000 = transform.Find(StringTable.Get(35274)).gameObject;

        gmePointLightGreen.GetComponent<Light>().enabled = false;
        gmePointLightRed.GetComponent<Light>().enabled = false;

        // initialization for circuit elements
        nodes = new CircuitNode[4];

        // Nodes 0 and 1 belong to the DC output and nodes 2 and 3 to the AC output; the two
        // outputs share no node.
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        cells = new CircuitCell[2];

        // input
        cells[0] = new CircuitCell(nodes[1], nodes[0], CircuitCellType.U, resistance_dcr, 0);
        // Both cells start with value 0 and with whatever resistances are stored at this point.
        // Start and UpdateGearChanged later overwrite r and value.
        cells[1] = new CircuitCell(nodes[3], nodes[2], CircuitCellType.U, resistance_acr, 0);

        itemGear = new ElecPropertyItemDropdown(GEARS[0], GEARS);
        itemGear.Name = StringTable.Get(35298);
        itemGear.Editable = true;
        // The selected label is mapped back to its position in GEARS so the knob component shows
        // the same gear; IndexOf returns -1 for a label not in GEARS.
        itemGear.OnValueChanged += delegate ()
        {
            gmeObjXuanNiu000.GetComponent<ElectricsDeviceXuanNiu_S>().Gear = Array.IndexOf(GEARS, itemGear.Value);
            UpdateGearChanged();
        };

        itemOn = new ElecPropertyItemToggle(false);
        itemOn.Name = StringTable.Get(35318);
        itemOn.Editable = true;
        itemOn.OnValueChanged += delegate ()
        {
            UpdateIsOn();
        };

        var itemShowParam = new ElecPropertyItemToggle(false);
        itemShowParam.Name = StringTable.Get(35332);
        itemShowParam.Editable = true;
        itemShowParam.OnValueChanged += delegate ()
        {
            SetShowParam(itemShowParam.Value);
        };

        PropertyPanelViewModel.Title = StringTable.Get(35346);

        PropertyPanelViewModel.AddPropertyItems(new ElecPropertyItem[]{
            itemGear,
            itemOn,
            itemShowParam
        });

        // itemOn is still false here, so this runs the off branch: the indicator is dimmed, the
        // button is rotated, and the cells are zeroed and removed from the circuit.
        UpdateIsOn();
        SetParamText();

        if (!Lab3D.isLoading)
        {
            // The display name is the title plus a number starting at ObjNameNO - 1. Whenever
            // another object already has that name, the number goes up and i = -1 restarts the
            // scan from the first object, so the final name is checked against every object.
            // Example: with ObjNameNO = 3 and the name ending in 2 already taken, the name ending
            // in 3 is tried and the scan starts over.
            int nameOffset = 0;
            labObj.showName = StringTable.Get(35346) + (Lab3D.ObjNameNO - 1 + nameOffset);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if ((Lab3D.labObjs[i] != labObj) && (labObj.showName == Lab3D.labObjs[i].showName))
                {
                    nameOffset++;
                    labObj.showName = StringTable.Get(35346) + (Lab3D.ObjNameNO - 1 + nameOffset);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = StringTable.Get(9948);
        labObj.labMenu.strMenu[1] = StringTable.Get(10038);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;

        labObj.settingDialogName = StringTable.Get(23674);
    }

    /// <summary>
    /// Runs after InitCircuit. It restores saved values from the storage slots, reapplies them to
    /// the cells and controls, then registers eight program variables for this device.
    /// </summary>
    public override void Start()
    {
        base.Start();

        // 视图、属性设置读取
        dcu = labObj.floatDates[0];
        dci = labObj.floatDates[1];
        resistance_dcr = labObj.floatDates[2];
        dcOverA = labObj.floatDates[3];
        acu = labObj.floatDates[4];
        aci = labObj.floatDates[5];
        resistance_acr = labObj.floatDates[6];
        acOverA = labObj.floatDates[7];

        // These assignments restore the controls. The UpdateGearChanged call below then recomputes
        // dcu, acu and userValue from the gear, so the voltages stored in slots 0 and 4 are
        // replaced by the gear's level.
        itemGear.Value = labObj.strDates[0];
        itemOn.Value = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        // Source values are the negated voltages. AfterCircuitUpdate negates the cell voltages
        // again when it reports them.
        cells[0].r = resistance_dcr;
        cells[0].value = -dcu;
        cells[1].r = resistance_acr;
        cells[1].value = -acu;

        UpdateGearChanged();
        SetParamText();
        SetShowParam(isShowParam);

        // handle LabProgram.BLs adding
        LabProgram.BL BL;

        // Each variable is named showName plus a fixed suffix; WriteBLToObj and AfterCircuitUpdate
        // find it again by that prefix and suffix. Only this first entry has an empty type, so it
        // is the only one WriteBLToObj accepts. The other seven carry the type WriteBLToObj skips.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(32522);
        BL.strType = string.Empty;
        BL.strNote = StringTable.Get(35358);
        BL.strInitValue = resistance_dcr.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(33770);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35372);
        BL.strInitValue = dcu.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(35386);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35400);
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(35414);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35428);
        BL.strInitValue = cells[1].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(35442);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35456);
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(35470);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35484);
        BL.strInitValue = cells[1].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(35498);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35512);
        // Power dissipated in the internal resistance, i² · r. For example, a current of 0.5
        // through a resistance of 2 gives 0.5.
        BL.strInitValue = (cells[0].i * cells[0].i * resistance_dcr).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringTable.Get(35536);
        BL.strType = StringTable.Get(12490);
        BL.strNote = StringTable.Get(35550);
        BL.strInitValue = (cells[1].i * cells[1].i * resistance_acr).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    /// <summary>
    /// Copies a resistance edited by a program back into the device. An entry qualifies only if its
    /// type is not the skipped type, the text before the first separator equals showName, and the
    /// name ends with the resistance suffix. float.Parse throws on non-numeric text. Negative
    /// values become 0, and the result is applied to both resistances and both cells.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == StringTable.Get(12490)) continue;

            if (!LabProgram.BLs[i].name.Contains(StringTable.Get(8846))) continue;

            if ((LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(StringTable.Get(8846))) == labObj.showName) == false)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(32522)) == false) continue;

            resistance_acr = resistance_dcr = float.Parse(LabProgram.BLs[i].strValue);
            if (resistance_dcr < 0)
            {
                resistance_acr = resistance_dcr = 0;
            }
            cells[0].r = resistance_dcr;
            cells[1].r = resistance_acr;
        }

        // This is set even when no entry matched, so every call flags the circuit for re-solving.
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// Order of work: persist state into the slots, advance the AC waveform, check and handle
    /// overload, refresh the text, then push readings to this device's program variables.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = dcu;
        labObj.floatDates[1] = dci;
        labObj.floatDates[2] = resistance_dcr;
        labObj.floatDates[3] = dcOverA;

        labObj.floatDates[4] = acu;
        labObj.floatDates[5] = aci;
        labObj.floatDates[6] = resistance_acr;
        labObj.floatDates[7] = acOverA;

        labObj.strDates[0] = itemGear.Value;
        labObj.boolDates[0] = itemOn.Value;
        labObj.boolDates[1] = isShowParam;

        if (itemOn.Value == true)
        {
            time += Time.deltaTime;
            // acu is treated as an RMS value, so the peak is acu·√2, negated like the DC source.
            // Example: with acu = 4 the peak is about 5.657; at time = 0.005 s, w·t = π/2 and the
            // value is about -5.657.
            cells[1].value = -acu * Mathf.Sqrt(2) * Mathf.Sin(w * time);

            // The AC value changes every frame, so the circuit is marked changed for as long as
            // the supply is on.
            RunElectrics.Circuit.hasChanged = true;
        }

        if (itemOn.Value == true && isOverload == false)
        {
            // Each output is checked against its own limit. Overload can start only from the
            // normal state, and with a limit of 0 any nonzero current trips it.
            if (Mathf.Abs(cells[0].i) > dci || Mathf.Abs(cells[1].i) > aci)
            {
                isOverload = true;
                overloadT = 0;
                Debug.Log(StringTable.Get(35574));
            }
        }

        if (isOverload == true)
        {
            gmePointLightRed.GetComponent<Light>().enabled = true;
            gmeObjZhiShiDengGuoZai.GetComponent<Renderer>().material.color = new Color(1, 0.2f, 0.2f);
            gmeObjZhiShiDengGuoZai.GetComponent<MeshRenderer>().material.SetColor(StringTable.Get(35596), new Color(0.7f, 0, 0));

            // Throttling acts on the DC source only, since the AC value is recomputed from acu
            // each frame above. While the DC current is over its limit the source shrinks by 10%
            // per frame, for example -8, then -7.2, then -6.48.
            if (Mathf.Abs(cells[0].i) > dci)
            {
                cells[0].value = cells[0].value * 0.9f;
            }
            else if (Mathf.Abs(cells[0].i) <= dci - 0.5f)
            {
                // Once the current is at least 0.5 below the limit, the source eases back toward
                // -userValue, closing 10% of the gap scaled by deltaTime·130. At 60 frames per
                // second that is about 22% of the gap per frame. Between dci - 0.5 and dci the
                // value is held.
                cells[0].value += ((-userValue - cells[0].value) * 0.1f) * (Time.deltaTime * 130);
            }

            // Overload ends only when the DC current is within its limit and the source is within
            // 1% of -userValue. For example, userValue = 8 needs a value between -8.08 and -7.92,
            // after which it snaps to exactly -8. The AC current is not part of this test.
            if (Mathf.Abs(cells[0].i) <= dci && Mathf.Abs(cells[0].value - -userValue) < Mathf.Abs(-userValue * 0.01f))
            {
                isOverload = false;
                cells[0].value = -userValue;
                Debug.Log(StringTable.Get(35628));
            }
        }
        else
        {
            gmePointLightRed.GetComponent<Light>().enabled = false;
            gmeObjZhiShiDengGuoZai.GetComponent<Renderer>().material.color = new Color(0.50980395f, 0, 0);
            gmeObjZhiShiDengGuoZai.GetComponent<MeshRenderer>().material.SetColor(StringTable.Get(35596), new Color(0, 0, 0));
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop ignores the entry type. Every variable of this device,
        // including the writable resistance, is overwritten with the current reading on each
        // update.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(StringTable.Get(8846))) continue;

            if ((LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(StringTable.Get(8846))) == labObj.showName) == false)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(32522)))
            {
                LabProgram.BLs[i].strValue = resistance_dcr.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(33770)))
            {
                LabProgram.BLs[i].strValue = dcu.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(35386)))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(35414)))
            {
                LabProgram.BLs[i].strValue = cells[1].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(35442)))
            {
                // The cell voltage is negated to undo the sign convention of the source values.
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(35470)))
            {
                LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(35498)))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance_dcr).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringTable.Get(35536)))
            {
                LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance_acr).ToString();
            }
        }
    }

    /// <summary>
    /// Handles a turn of the selector knob. Only the flag naming the knob child found in
    /// InitCircuit is accepted, and only indexes 0 to 7, one per GEARS entry; anything else is
    /// logged and ignored.
    /// </summary>
    public override void TrunXuanNiu(string flag, int index, bool low)
    {
        if (flag != StringTable.Get(35274))
        {
            Debug.Log(StringTable.Get(35652) + flag + StringTable.Get(35736));
            return;
        }

        if (index > 7 || index < 0)
        {
            Debug.Log(StringTable.Get(35744) + index + StringTable.Get(35736));
            return;
        }

        itemGear.Value = GEARS[index];
    }

    /// <summary>
    /// Derives both output levels from the gear as (index + 1) · 2, so the eight gears give 2, 4, …
    /// 16; index 3 gives 8. A label missing from GEARS gives index -1 and level 0, and then no
    /// angle branch matches, so the knob keeps its rotation.
    /// </summary>
    private void UpdateGearChanged()
    {
        Debug.Log(StringTable.Get(35828));

        int iGear = Array.IndexOf(GEARS, itemGear.Value);
        // userValue is also the target that overload recovery in AfterCircuitUpdate returns the DC
        // source to.
        userValue = (iGear + 1) * 2;
        acu = dcu = userValue;

        cells[0].r = resistance_dcr;
        cells[0].value = -dcu;
        cells[1].r = resistance_acr;
        cells[1].value = -acu;

        // A re-solve is requested only while on, since UpdateIsOn adds the cells to the circuit
        // only then.
        if (itemOn.Value == true)
        {
            RunElectrics.Circuit.hasChanged = true;
        }

        if (iGear == 0)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (iGear == 1)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, -25.3513f);
        }
        else if (iGear == 2)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 307.1582f);
        }
        else if (iGear == 3)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 281.7472f);
        }
        else if (iGear == 4)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 252.6715f);
        }
        else if (iGear == 5)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 229.3949f);
        }
        else if (iGear == 6)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 207.0062f);
        }
        else if (iGear == 7)
        {
            gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 180.7095f);
        }

        SetParamText();
    }

    /// <summary>
    /// Returns without effect while a modal is open or a click is already claimed. Otherwise it
    /// claims the click before checking the part name, so clicks on other parts are consumed too;
    /// only the power button toggles itemOn.
    /// </summary>
    private void OnMouseDownHandle(string flag)
    {
        if (Lab3D.iShowModalLevel > 0) return;

        if (Lab3D.isMouseCtrlButton) return;

        Lab3D.isMouseCtrlButton = true;

        if (flag != StringTable.Get(35254)) return;

        itemOn.Value = !itemOn.Value;
    }

    /// <summary>
    /// Switching on starts the DC source at -dcu and the AC value at 0, which matches sin 0 at the
    /// reset time. It clears both currents and adds both cells to the running circuit. The button's
    /// z rotation is set to 0 when on and 24 when off.
    /// </summary>
    private void UpdateIsOn()
    {
        if (itemOn.Value == true)
        {
            gmeObjZhiShiDengDianYuan.GetComponent<Renderer>().material.color = new Color(0.03137255f, 0.9529412f, 0);
            gmePointLightGreen.GetComponent<Light>().enabled = true;

            Vector3 euler = gmeObjAnNiu000.transform.localRotation.eulerAngles;
            gmeObjAnNiu000.transform.localRotation = Quaternion.Euler(euler.x, euler.y, 0);

            time = 0;

            cells[0].r = resistance_dcr;
            cells[0].value = -dcu;
            cells[0].i = 0;
            cells[1].r = resistance_acr;
            cells[1].value = 0;
            cells[1].i = 0;

            RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0], cells[1] });
        }
        else
        {
            // Switching off clears any overload, zeroes values and currents, and removes both
            // cells from the circuit.
            isOverload = false;

            gmeObjZhiShiDengDianYuan.GetComponent<Renderer>().material.color = new Color(0, 0.3137255f, 0);
            gmePointLightGreen.GetComponent<Light>().enabled = false;

            Vector3 euler = gmeObjAnNiu000.transform.localRotation.eulerAngles;
            gmeObjAnNiu000.transform.localRotation = Quaternion.Euler(euler.x, euler.y, 24);

            time = 0;

            cells[0].value = 0;
            cells[1].value = 0;
            cells[0].i = 0;
            cells[1].i = 0;

            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0], cells[1] });
        }
    }

    /// <summary>
    /// The text shows only the DC level, the resistance and the overload threshold; AC values are
    /// not included.
    /// </summary>
    protected override void SetParamText()
    {
        string strParamText = string.Empty;

        strParamText = strParamText + StringTable.Get(34326) + dcu.ToString() + StringTable.Get(34302);
        strParamText = strParamText + StringTable.Get(35836) + resistance_dcr + StringTable.Get(32866);
        strParamText = strParamText + StringTable.Get(35850) + dcOverA + StringTable.Get(35868);

        SetParamText(strParamText);
    }

    private void XiuFu()
    {
    }

    /// <summary>
    /// Fills the shared property list with six entries in a fixed order: name, gear, power,
    /// resistance (0 or more), overload threshold (1 or more) and the show-parameters flag.
    /// ApplyPropertyPanel reads them back by the same positions, so the two methods must change
    /// together.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet _propertySet;

        _propertySet = new PropertySet();
        _propertySet.strName = StringTable.Get(32642);
        _propertySet.strEnd = string.Empty;
        _propertySet.strType = StringTable.Get(7302);
        _propertySet.strPlaceholder = string.Empty;
        _propertySet.strProperty = labObj.showName;
        _propertySet.isStrCannotEmpty = true;
        _propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(_propertySet);

        _propertySet = new PropertySet();
        _propertySet.strName = StringTable.Get(35876);
        _propertySet.strEnd = string.Empty;
        _propertySet.strType = StringTable.Get(7370);
        _propertySet.strPlaceholder = string.Empty;
        // These are the same eight strings, in the same order, as GEARS, so UpdateGearChanged can
        // find the chosen text with Array.IndexOf.
        _propertySet.dropdownLists.Add(StringTable.Get(35170));
        _propertySet.dropdownLists.Add(StringTable.Get(35890));
        _propertySet.dropdownLists.Add(StringTable.Get(35898));
        _propertySet.dropdownLists.Add(StringTable.Get(35906));
        _propertySet.dropdownLists.Add(StringTable.Get(35914));
        _propertySet.dropdownLists.Add(StringTable.Get(35924));
        _propertySet.dropdownLists.Add(StringTable.Get(35934));
        _propertySet.dropdownLists.Add(StringTable.Get(35944));
        _propertySet.strProperty = itemGear.Value;
        Lab3D.propertySets.Add(_propertySet);

        _propertySet = new PropertySet();
        _propertySet.strName = StringTable.Get(34958);
        _propertySet.strEnd = string.Empty;
        _propertySet.strType = StringTable.Get(7370);
        _propertySet.strPlaceholder = string.Empty;
        _propertySet.dropdownLists.Add(StringTable.Get(34972));
        _propertySet.dropdownLists.Add(StringTable.Get(34978));
        // The first option stands for on and the second for off; ApplyPropertyPanel uses the same
        // mapping.
        if (itemOn.Value == false)
        {
            _propertySet.strProperty = StringTable.Get(34978);
        }
        else
        {
            _propertySet.strProperty = StringTable.Get(34972);
        }
        Lab3D.propertySets.Add(_propertySet);

        _propertySet = new PropertySet();
        _propertySet.strName = StringTable.Get(34344);
        _propertySet.strEnd = StringTable.Get(32656);
        _propertySet.strType = StringTable.Get(7318);
        _propertySet.strPlaceholder = string.Empty;
        _propertySet.fProperty = resistance_dcr;
        _propertySet.isStrCannotEmpty = true;
        _propertySet.isdMinMax = true;
        _propertySet.dmin = 0;
        _propertySet.isdminInclude = true;
        _propertySet.dmax = float.MaxValue;
        _propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(_propertySet);

        _propertySet = new PropertySet();
        _propertySet.strName = StringTable.Get(34354);
        _propertySet.strEnd = StringTable.Get(32678);
        _propertySet.strType = StringTable.Get(7318);
        _propertySet.strPlaceholder = string.Empty;
        _propertySet.fProperty = dcOverA;
        _propertySet.isStrCannotEmpty = true;
        _propertySet.isdMinMax = true;
        _propertySet.dmin = 1;
        _propertySet.isdminInclude = true;
        _propertySet.dmax = float.MaxValue;
        _propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(_propertySet);

        _propertySet = new PropertySet();
        _propertySet.strName = StringTable.Get(32700);
        _propertySet.strType = StringTable.Get(7358);
        _propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(_propertySet);
    }

    /// <summary>
    /// Reads the six entries by position. One resistance and one threshold apply to both outputs,
    /// and the threshold becomes both the stored overload value and the live current limits.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int j = 0;

        labObj.showName = Lab3D.propertySets[j++].strProperty;
        string strGear = Lab3D.propertySets[j++].strProperty;
        string strOn = Lab3D.propertySets[j++].strProperty;

        resistance_dcr = Lab3D.propertySets[j++].fProperty;
        resistance_acr = resistance_dcr;

        dcOverA = Lab3D.propertySets[j++].fProperty;
        acOverA = dcOverA;
        dci = dcOverA;
        aci = acOverA;

        isShowParam = Lab3D.propertySets[j++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);

        itemGear.Value = strGear;
        if (strOn == StringTable.Get(34972))
        {
            itemOn.Value = true;
        }
        else
        {
            itemOn.Value = false;
        }

        // These calls run after the assignments, so the new resistance reaches the cells and the
        // power state is reapplied even if gear and power did not change. Reapplying the power
        // state also resets time and both cell currents.
        UpdateGearChanged();
        UpdateIsOn();
    }
}
