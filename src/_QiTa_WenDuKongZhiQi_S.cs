/*
 * Models a single resistor that a circuit update switches on or off according to a smoothed value,
 * fWendu. That value is driven by the nearest light source in ElectricsCommon.QiTa_ReYuans.
 * InitCircuit appends resistance, fWendu and isShowParam to labObj's data lists, and Start then
 * reads them back by fixed index, so InitCircuit must run first. Every AfterCircuitUpdate writes
 * the state back to those lists, eases fWendu toward a target, and scales gmeShuiZhu to match. It
 * then publishes R, I, U and P to the named BLs entries. Editing the R entry or the property panel
 * feeds a new resistance into the cell.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using static LabProgram;

/// <summary>
/// Owns two nodes and one resistor cell; the cell joins the circuit only while fWendu is at least
/// 41.
/// </summary>
public class _QiTa_WenDuKongZhiQi_S : ElectricsDevice
{
    // Type of the read-only program variables (current, voltage...) and of the name property.
    const string dianYuan = "Float";
    const string nameStr = "string";
    float resistance = 22;
    float fWendu, fTarget;

    public GameObject gmeShuiZhu;

    protected override void InitCircuit()
    {
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fWendu);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] =new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        SetParamText();

        // The name counter restarts at zero and climbs until no other lab object has the same
        // showName.
        if (!Lab3D.isLoading)
        {
            int iNO=0;
            labObj.showName = "调温控制器" + (Lab3D.ObjNameNO - 1 + iNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNO++;
                    labObj.showName = "调温控制器" + (Lab3D.ObjNameNO - 1 + iNO);
                    // Resetting i to -1 rescans every object against the bumped name, so a later
                    // clash also moves it on.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "装配元件";
        labObj.labMenu.strMenu[1] = "特性显示";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.isShowing = false;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.settingDialogName = "调温控制器";
    }

    public override void Start()
    {
        base.Start();
        // Indices 0 and 1 of floatDates and index 0 of boolDates follow the Add order in
        // InitCircuit.
        resistance = labObj.floatDates[0];
        fWendu = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Same scale formula as AfterCircuitUpdate; for example, fWendu 20 gives a Y scale of
        // (20+10)*16.85/60 = 8.425.
        gmeShuiZhu.transform.localScale = new Vector3(1, (fWendu + 10) * 16.85f / 60, 1);
        SetParamText();
        SetShowParam(isShowParam);

        BL bl;
        bl = new BL();
        // An empty strType keeps this R entry writable through WriteBLToObj; the I, U and P
        // entries use dianYuan and are only outputs.
        bl.strType = string.Empty;
        bl.strNote = $"电阻/Ω";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        bl.name = (labObj.showName + $".R");
        BLs.Add(bl);

        bl = new BL();
        bl.strType = dianYuan;
        bl.strNote = "I/A";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        bl.name = labObj.showName + $".I";
        BLs.Add(bl);

        bl = new BL();
        bl.strType = dianYuan;
        bl.strNote = "U/V";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        bl.name = (labObj.showName + $".U");
        BLs.Add(bl);

        bl = new BL();
        bl.strType = dianYuan;
        bl.strNote = "功率P/W";
        bl.strInitValue = ((cells[0].i * cells[0].i) * resistance).ToString();
        bl.strValue = bl.strInitValue;
        bl.name = (labObj.showName + $".P");
        BLs.Add(bl);
    }

    public void WriteBLToObj(string strSubBL)
    {
        // Entries typed dianYuan are skipped. The first matching R entry is parsed with
        // float.Parse, which throws on non-numeric text, and is copied into the cell before
        // stopping.
        for (int i = 0; i < BLs.Count; i++)
        {
            if (BLs[i].strType == dianYuan)
            {
                continue;
            }
            if (BLs[i].name.Contains("") && BLs[i].name.Substring(0, BLs[i].name.IndexOf("")) == labObj.showName && BLs[i].name.EndsWith($".R"))
            {
                resistance = float.Parse(BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Writing the current state back first keeps the stored lists in step with the live
        // fields.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fWendu;
        labObj.boolDates[0] = isShowParam;

        // The strip checked below caps the distance near 0.304, so starting fR at 100 means any
        // accepted source wins.
        float fR = 100, fDistence = 0;
        int iReYuan = -1;
        Vector3 vecDevice = transform.position, vecReyuan;

        for (int i = 0; i < ElectricsCommon.QiTa_ReYuans.Count; i++)
        {
            if (ElectricsCommon.QiTa_ReYuans[i] == null)
            {
                // Dead entries are removed in place; i-- keeps the next entry from being skipped.
                ElectricsCommon.QiTa_ReYuans.RemoveAt(i);
                i--;
                continue;
            }
            vecReyuan = ElectricsCommon.QiTa_ReYuans[i].transform.position;
            // Only sources within 0.05 in x and up to 0.3 ahead in +z count; the closest of these
            // is picked.
            if (Mathf.Abs(vecDevice.x - vecReyuan.x) < 0.05f && vecDevice.z < vecReyuan.z && vecReyuan.z - vecDevice.z < 0.3f)
            {
                float fDis = Mathf.Sqrt((vecDevice.x - vecReyuan.x) * (vecDevice.x - vecReyuan.x) + (vecDevice.z - vecReyuan.z) * (vecDevice.z - vecReyuan.z));
                if (fDis < fR)
                {
                    fR = fDis;
                    iReYuan = i;
                }
            }
        }
        if (iReYuan != -1)
        {
            // Worked example: intensity 2 at distance 0.1 gives 2*0.064/0.1 = 1.28, which becomes
            // about 28.4 after scaling.
            fDistence = ElectricsCommon.QiTa_ReYuans[iReYuan].GetComponent<_QiTa_ReYuan_S>().Spotlight.intensity * 0.064f / fR;
        }
        if (fDistence > 4.5f)
        {
            fDistence = 4.5f;
        }
        // The cap and floor keep the target between 20 and 100. With no source in range it stays
        // at 0 and is raised to 20.
        fDistence = fDistence / 4.5f * 100;
        if (fDistence < 20)
        {
            fDistence = 20;
        }

        // Eases fWendu toward the target at a rate scaled by frame time; from 20 toward 100 with
        // deltaTime 0.02, it gains 0.533.
        fWendu += (fDistence - fWendu) * 0.333f * Time.deltaTime;
        gmeShuiZhu.transform.localScale = new Vector3(1, (fWendu + 10) * 16.85f / 60, 1);

        // Runs every update, so the cell is re-added or removed each time on the 41 threshold.
        if (fWendu >= 41)
        {
            RunElectrics.Circuit.AddCell(cells);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < BLs.Count; i++)
        {
            if (BLs[i].name.Contains("") && BLs[i].name.Substring(0, BLs[i].name.IndexOf("")) == labObj.showName)
            {
                if (BLs[i].name.EndsWith($".R"))
                {
                    BLs[i].strValue = resistance.ToString();
                }
                else if (BLs[i].name.EndsWith($".I"))
                {
                    // I, U and P are published as magnitudes, with P = I²·R.
                    BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                }
                else if (BLs[i].name.EndsWith($".U"))
                {
                    BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                }
                else if (BLs[i].name.EndsWith($".P"))
                {
                    BLs[i].strValue = Mathf.Abs((cells[0].i * cells[0].i) * resistance).ToString();
                }
            }
        }
    }

    protected override void SetParamText()
    {
        string strText = $"R={resistance.ToString()}" + "Ω";
        SetParamText(strText);
    }

    protected override void SetPropertyPanel()
    {
        PropertySet p;

        // The order of these three entries must match the order in which ApplyPropertyPanel reads
        // them back.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;
        p = new PropertySet();
        p.strType = $"{nameStr}";
        p.strName = $"名称";
        p.strEnd = "";
        p.strProperty = labObj.showName;
        p.strPlaceholder = "";
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = $"参数";
        p.strName = $"电阻";
        p.strEnd = $"Ω";
        p.strPlaceholder = "";
        p.fProperty = resistance;
        p.isStrCannotEmpty = true;
        // Accepts any resistance from 0 upward, both bounds inclusive.
        p.dmin = 0;
        p.dmax = float.MaxValue;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.isdMinMax = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = $"末端属性";
        p.strName = $"显示参数";
        p.bProperty = isShowParam;
        Lab3D.propertySets.Add(p);
    }

    protected override void ApplyPropertyPanel()
    {
        int iProperty = 0;
        labObj.showName = Lab3D.propertySets[iProperty++].strProperty;
        resistance = Lab3D.propertySets[iProperty++].fProperty;
        isShowParam = Lab3D.propertySets[iProperty++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);

        // Pushes the new resistance into the existing cell without re-adding it to the circuit.
        if(cells.Length > 0)
        {
            cells[0].value = resistance;
            cells[0].r = resistance;
        }
    }
}
