/*
 * Models a battery as one circuit cell with an internal resistance, a source voltage and an
 * over-current limit. InitCircuit stores these values into labObj's float and bool lists, builds
 * the cell and sets up the menu. Start reads the stored values back into the fields and registers
 * five named values with LabProgram. WriteBLToObj copies edited values from those entries into the
 * cell, and AfterCircuitUpdate checks for burnout and writes live readings back. The setters and
 * the property panel re-add the cell so the circuit picks up changes.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
public class _DianYuan_GanDianChi_1D5V_1_S : ElectricsDevice
{
	float resistance;
	float voltage;
	float over_current;
	bool isBurnout = false;
    protected override void InitCircuit()
    {
		// The order of these Adds fixes the slots that Start reads and AfterCircuitUpdate writes:
		// floats are 0 resistance, 1 voltage and 2 over_current; bools are 0 isShowParam and 1
		// isBurnout.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(voltage);
		labObj.floatDates.Add(over_current);
		labObj.boolDates.Add(isShowParam);
		labObj.boolDates.Add(isBurnout);

		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

		cells = new CircuitCell[1];
		// The cell's value is always the negated voltage, so 1.5 V is stored as -1.5; every setter
		// keeps this sign.
		cells[0] = new CircuitCell(nodes[0],nodes[1], CircuitCellType.U, resistance, -voltage);
		RunElectrics.Circuit.AddCell(new CircuitCell[]{cells[0]});
		
		SetParamText();
		if (!Lab3D.isLoading)
        {
			// Makes the name unique. The suffix starts at ObjNameNO-1. On any clash, i grows and b
			// = -1 restarts the scan at 0. For example, with ObjNameNO 3 the loop tries suffix 2;
			// if another object has it, it tries 3 and rechecks every object.
			int i = 0;
			labObj.showName = "DianYuan_GanDianChi_1D5V_1_S" + ((Lab3D.ObjNameNO - 1) + i);
			for(int b = 0; b < Lab3D.labObjs.Count; b++)
            {
                if (Lab3D.labObjs[b] == labObj)
                    continue;
                if (labObj.showName != Lab3D.labObjs[b].showName)
                    continue;

				i++;
                labObj.showName = "DianYuan_GanDianChi_1D5V_1_S" + ((Lab3D.ObjNameNO - 1) + i);
				b = -1;
            }
        }
		// All three entries start in state 2. AfterCircuitUpdate switches entry 1 between 2 (burnt
		// out) and 0.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new UnityEngine.Vector3(30,30,0);
		labObj.labMenu.iCount = 3;
		labObj.labMenu.strMenu = new string[3];
		labObj.labMenu.iMenuState = new int[3];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "Sheng";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "Jiang";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.strMenu[2] = "Xiu-Fu";
		labObj.labMenu.iMenuState[2] = 2;
		labObj.settingDialogName = "GanDianChi_Setting";
        labObj.isMenuEnable = true;
	}
	public override void Start()
    {
		base.Start();

		// The values are read back in the same slot order that InitCircuit used to add them.
		resistance = labObj.floatDates[0];
		voltage = labObj.floatDates[1];
		over_current = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];
		isBurnout = labObj.boolDates[1];
		cells[0].r = resistance;
		cells[0].value = -voltage;
		// A stored burnout keeps the cell out of the circuit after it is reloaded.
		if (isBurnout)
			RunElectrics.Circuit.RemoveCell(new CircuitCell[]{cells[0]});
		SetParamText();
		SetShowParam(isShowParam);

		// The -I, -U and -P entries are typed "G". WriteBLToObj skips that type, so only -R and
		// -UVol can be written from outside. Power is i²·R; for example, 0.5 A through 2 Ω gives
		// 0.5.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + "-R";
		bL.strType = string.Empty;
		bL.strNote = "_GanDian1D5V_DZ";
		bL.strValue = resistance.ToString();
		bL.strInitValue = resistance.ToString();
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "-UVol";
		bL.strValue = voltage.ToString();
		bL.strInitValue = voltage.ToString();
		bL.strType = string.Empty;
		bL.strNote = "_GanDian1D5V_DY";
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "-I";
		bL.strValue = cells[0].i.ToString();
		bL.strInitValue = cells[0].i.ToString();
		bL.strType = "G";
		bL.strNote = "_GanDian1D5V_DL";
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "-U";
		bL.strValue = cells[0].u.ToString();
		bL.strInitValue = cells[0].u.ToString();
		bL.strType = "G";
		bL.strNote = "_GanDian1D5V_DYU";
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + "-P";
		float t = cells[0].i * cells[0].i * resistance;
		bL.strValue = t.ToString();
		bL.strInitValue = t.ToString();
		bL.strType = "G";
		bL.strNote = "_GanDian1D5V_GL";
		LabProgram.BLs.Add(bL);
    }

	public void WriteBLToObj(string strSubBL)
    {
		// An entry matches this object when the text before its first '-' equals showName.
		for(int i = 0; i < LabProgram.BLs.Count; i++)
        {
			if (LabProgram.BLs[i].strType == "G")
				continue;
            if (!LabProgram.BLs[i].name.Contains("-"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("-")) != labObj.showName)
                continue;

			if (LabProgram.BLs[i].name.EndsWith("-R"))
            {
				// float.Parse throws on text that is not a number. A negative result is clamped to
				// 0.
				resistance = float.Parse(LabProgram.BLs[i].strValue);
				if (resistance < 0f)
				{
					resistance = 0f;
				}
                cells[0].r = resistance;
                cells[0].value = -voltage;
				RunElectrics.Circuit.hasChanged = true;
            }
			else if(LabProgram.BLs[i].name.EndsWith("-UVol"))
            {
				voltage = float.Parse(LabProgram.BLs[i].strValue);
				cells[0].r = resistance;
				cells[0].value = -voltage;
				RunElectrics.Circuit.hasChanged = true;
			}
		}
		// This flag is set even when no entry matched.
		ElectricsCommon.hasChanged = true;
		return;
	}

    protected override void AfterCircuitUpdate()
    {
		// Mirrors the current state into labObj on every update, so stored data follows edits and
		// burnout.
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = voltage;
		labObj.floatDates[2] = over_current;
		labObj.boolDates[0] = isShowParam;
		labObj.boolDates[1] = isBurnout;
		if (isBurnout)
        {
			labObj.labMenu.iMenuState[1] = 2;
		}
		else
        {
			labObj.labMenu.iMenuState[1] = 0;
			// The limit is strict and ignores direction. With over_current at 0.6, a current of
			// -0.7 A burns the cell, which removes it. It stays removed until XiuFu adds it back.
			if (Mathf.Abs(cells[0].i) > over_current)
			{
				isBurnout = true;
				SetMsgText("guo zai shao huai");
				SetTextColor(Color.yellow);
				RunElectrics.Circuit.RemoveCell(new CircuitCell[]{cells[0]});
				SetShowMsg(true);
			}
		}
		SetParamText();
		SetShowParam(isShowParam);
		for(int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("-"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("-")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("-R"))
            {
				LabProgram.BLs[i].strValue = resistance.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith("-UVol"))
			{
				LabProgram.BLs[i].strValue = voltage.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith("-I"))
            {
				LabProgram.BLs[i].strValue = cells[0].i.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith("-U"))
			{
				// Publishes the negated u, in line with the negated cell value.
				LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith("-P"))
            {
				LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
			}
		}
	}
	/// <summary>
	/// Removing and re-adding the cell makes the circuit take the new r. When burnt out, only r
	/// changes and the cell stays out. No range check is done here.
	/// </summary>
	public bool SetR(float r, out string msg)
    {
		resistance = r;
		SetParamText();
		if (!isBurnout)
			RunElectrics.Circuit.RemoveCell(new CircuitCell[]{cells[0]});
		cells[0].r = resistance;
		if (!isBurnout)
			RunElectrics.Circuit.AddCell(new CircuitCell[]{cells[0]});
		msg = string.Empty;
		return true;
	}
	/// <summary>
	/// Uses the argument, negated, for the cell's value; the voltage field is not assigned here.
	/// ApplyPropertyPanel sets that field before calling.
	/// </summary>
	public bool SetU(float voltage, out string msg)
    {
		SetParamText();
		if (!isBurnout)
			RunElectrics.Circuit.RemoveCell(new CircuitCell[]{cells[0]});
		cells[0].value = -voltage;
		if (!isBurnout)
			RunElectrics.Circuit.AddCell(new CircuitCell[]{cells[0]});
		msg = string.Empty;
		return true;
	}
	public bool SetOverI(float i, out string msg)
    {
		// A limit of zero or less is rejected with a message, and the old limit is kept.
		if(i <= 0)
        {
			msg = "gu jie dian liu ruo yu ling";
			return false;
		}
		over_current = i;
		if (!isBurnout)
		{
			RunElectrics.Circuit.RemoveCell(new CircuitCell[]{cells[0]});
			RunElectrics.Circuit.AddCell(new CircuitCell[]{cells[0]});
		}
		msg = string.Empty;
		return true;
	}
	public bool IsBurnout()
    {
		return isBurnout;
	}
	protected override void SetParamText()
    {
		// Produces text such as "U:1.5V\t\tR:0.5Ω\n".
		string param = "U:" + voltage.ToString() + "V\t\t";
		param = param + "R:" + resistance.ToString() + "Ω\n";
		SetParamText(param);
	}
	/// <summary>
	/// Clears burnout, hides the message, restores white text and puts the cell back in the
	/// circuit.
	/// </summary>
	void XiuFu()
    {
		isBurnout = false;
		SetShowMsg(false);
		SetTextColor(Color.white);
		RunElectrics.Circuit.AddCell(new CircuitCell[]{cells[0]});
	}
    protected override void SetPropertyPanel()
    {
		// The order added here (title, voltage, resistance, overi, show flag) is the index order
		// that ApplyPropertyPanel reads.
		Lab3D.propertySets.Clear();

		PropertySet propertySet = new PropertySet();
		propertySet.strType = "N";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strName = "title";
		propertySet.strEnd = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "R";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strName = "voltage";
		propertySet.fProperty = voltage;
		propertySet.dmin = 0;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.strEnd = "V";
		propertySet.isdMinMax = true;
		propertySet.isdminInclude = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "R";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strName = "resistance";
		propertySet.fProperty = resistance;
		propertySet.dmin = 0;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.strEnd = "R";
		propertySet.isdMinMax = true;
		propertySet.isdminInclude = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "R";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strName = "overi";
		propertySet.fProperty = over_current;
		propertySet.dmin = 0;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.strEnd = "A";
		propertySet.isdMinMax = true;
		propertySet.isdminInclude = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "B";
		propertySet.strName = "showprimeter";
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);

		Lab3D.rectPropertyRect = new Rect(0,0,230,180);
		Lab3D.isPropertySetsFormHasBLButton = true;
	}
    /// <summary>
    /// Reads the sets in the order SetPropertyPanel built them. The setter messages are discarded,
    /// so a rejected over-current limit leaves the old one in place without notice.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
		int i = 0;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		voltage = Lab3D.propertySets[i++].fProperty;
		resistance = Lab3D.propertySets[i++].fProperty;
		float overI = Lab3D.propertySets[i++].fProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;

		string msg;
		SetShowParam(isShowParam);
		SetU(voltage, out msg);
		SetOverI(overI, out msg);
		SetR(resistance, out msg);
		
		return;
	}
}
