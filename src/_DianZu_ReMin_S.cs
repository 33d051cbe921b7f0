/*
 * A two-terminal resistor device whose resistance follows the heat it receives from nearby heat
 * sources, and which stops conducting once its current goes past a limit. InitCircuit registers
 * one resistive cell between two nodes and appends the persisted settings to labObj's float and
 * bool lists. Start reads them back by position and publishes five named values to LabProgram.BLs.
 * After each circuit solve, AfterCircuitUpdate writes the settings back, checks for burnout,
 * recomputes resistance from heat and refreshes those values. The property panel methods edit the
 * same settings through Lab3D.propertySets.
 */
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;
using Strings = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ;

public class _DianZu_ReMin_S : ElectricsDevice {
	public GameObject gmeQuad1;
	public GameObject gmeQuad2;
	/// <summary>
	/// Resistance reached at full heat (80), while resistanceMax is the resistance with no heat;
	/// either one may be the larger.
	/// </summary>
	float resistanceMin;
	float resistanceMax;
	/// <summary>
	/// Current magnitude above which the device burns out.
	/// </summary>
	float over_i;
	bool burnout;
	/// <summary>
	/// Last heat value applied, so resistance is only recomputed when heat moves by more than 0.01.
	/// </summary>
	float fOldHot;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void InitCircuit() {
		// Append order fixes the indices Start and AfterCircuitUpdate use: floats 0 min, 1 max, 2
		// limit; bools 0 show flag, 1 burnout.
		labObj.floatDates.Add(resistanceMin);
		labObj.floatDates.Add(resistanceMax);
		labObj.floatDates.Add(over_i);
		labObj.boolDates.Add(isShowParam);
		labObj.boolDates.Add(burnout);
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		// The cell starts at resistanceMax, the resistance at zero heat.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistanceMax);
		RunElectrics.Circuit.AddCell(new CircuitCell[1]
		{
			cells[0]
		});
		SetParamText();
		// Picks the first numbered name, starting at ObjNameNO - 1, that no other lab object uses;
		// with ObjNameNO 5 and number 4 taken, it settles on 5.
		if (!Lab3D.isLoading) {
			bool taken = true;
			for (int number = 0; taken; number++) {
				labObj.showName = Strings.AiVF0Wc6T(38362) + (Lab3D.ObjNameNO - 1 + number);
				taken = false;
				for (int i = 0; i < Lab3D.labObjs.Count; i++) {
					if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName) {
						taken = true;
						break;
					}
				}
			}
		}
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = Strings.AiVF0Wc6T(9948);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = Strings.AiVF0Wc6T(10038);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = Strings.AiVF0Wc6T(23674);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start() {
		base.Start();
		// Reads back the values InitCircuit appended, or that were persisted by
		// AfterCircuitUpdate, at the same indices.
		resistanceMin = labObj.floatDates[0];
		resistanceMax = labObj.floatDates[1];
		over_i = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];
		burnout = labObj.boolDates[1];
		cells[0].r = resistanceMax;
		cells[0].value = resistanceMax;
		// A device saved as burnt out leaves the circuit at once, so it carries no current.
		if (burnout) {
			RunElectrics.Circuit.RemoveCell(new CircuitCell[1] { cells[0] });
		}
		SetParamText();
		SetShowParam(isShowParam);

		// Each value is named showName plus a suffix; AfterCircuitUpdate finds them again by that
		// prefix and suffix.
		LabProgram.BL bl = new LabProgram.BL();
		bl.name = labObj.showName + Strings.AiVF0Wc6T(32522);
		bl.strType = Strings.AiVF0Wc6T(12490);
		bl.strNote = Strings.AiVF0Wc6T(38374);
		bl.strInitValue = resistanceMax.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Strings.AiVF0Wc6T(37132);
		bl.strType = Strings.AiVF0Wc6T(12490);
		bl.strNote = Strings.AiVF0Wc6T(37724);
		bl.strInitValue = (1f / cells[0].r).ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Strings.AiVF0Wc6T(32544);
		bl.strType = Strings.AiVF0Wc6T(12490);
		bl.strNote = Strings.AiVF0Wc6T(32552);
		bl.strInitValue = cells[0].i.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Strings.AiVF0Wc6T(32560);
		bl.strType = Strings.AiVF0Wc6T(12490);
		bl.strNote = Strings.AiVF0Wc6T(32568);
		bl.strInitValue = cells[0].u.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Strings.AiVF0Wc6T(32576);
		bl.strType = Strings.AiVF0Wc6T(12490);
		bl.strNote = Strings.AiVF0Wc6T(32584);
		// The starting power uses resistanceMax, while later updates use the current cell
		// resistance.
		bl.strInitValue = (cells[0].i * cells[0].i * resistanceMax).ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetParamText() {
		string text = "";
		text = Strings.AiVF0Wc6T(38392) + resistanceMin.ToString() + Strings.AiVF0Wc6T(32866);
		text = text + Strings.AiVF0Wc6T(38410) + resistanceMax.ToString() + Strings.AiVF0Wc6T(32866);
		SetParamText(text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate() {
		// Mirrors the settings into the persisted lists on every update so saving captures current
		// state.
		labObj.floatDates[0] = resistanceMin;
		labObj.floatDates[1] = resistanceMax;
		labObj.floatDates[2] = over_i;
		labObj.boolDates[0] = isShowParam;
		labObj.boolDates[1] = burnout;
		if (!burnout) {
			// Burnout is one-way here; only XiuFu clears it and returns the cell to the circuit.
			if (Mathf.Abs(cells[0].i) > over_i) {
				burnout = true;
				RunElectrics.Circuit.RemoveCell(new CircuitCell[1]
				{
					cells[0]
				});
				// Current is zeroed so the published current and power read 0 after removal.
				cells[0].i = 0f;
				SetMsgText(Strings.AiVF0Wc6T(33382));
				SetTextColor(Color.yellow);
				SetShowMsg(true);
			} else {
				float heat = 0f;
				float nearest = 100f;
				int source = -1;
				// Finds the nearest heat source lying in a thin band in front of the device: |dx|
				// under 0.05 and the source 0 to 0.3 ahead in z.
				for (int e = 0; e < ElectricsCommon.QiTa_ReYuans.Count; e++) {
					// Null entries are removed in place and the index stepped back, so the entry
					// that shifted into this slot is still visited.
					if (ElectricsCommon.QiTa_ReYuans[e] == null) {
						ElectricsCommon.QiTa_ReYuans.RemoveAt(e);
						e--;
						if (e < 0) {
							continue;
						}
					}
					Vector3 pos = transform.position;
					Vector3 sourcePos = ElectricsCommon.QiTa_ReYuans[e].transform.position;
					if (Mathf.Abs(pos.x - sourcePos.x) < 0.05f && pos.z < sourcePos.z && sourcePos.z - pos.z < 0.3f) {
						float distance = Mathf.Sqrt((pos.x - sourcePos.x) * (pos.x - sourcePos.x) + (pos.z - sourcePos.z) * (pos.z - sourcePos.z));
						if (distance < nearest) {
							nearest = distance;
							source = e;
						}
					}
				}
				if (source != -1) {
					// Heat falls off as the inverse of distance; nearest is above zero because the
					// source must be strictly ahead in z.
					heat = 0.064f / nearest * ElectricsCommon.QiTa_ReYuans[source].GetComponent<_QiTa_ReYuan_S>().Spotlight.intensity;
				}
				if (heat > 4.5f) {
					heat = 4.5f;
				}
				// Maps the clamped 0..4.5 range onto 0..80; e.g. distance 0.128 and intensity 3
				// give 1.5, which becomes 26.67.
				heat = heat / 4.5f * 80f;
				if (Mathf.Abs(heat - fOldHot) > 0.01f) {
					fOldHot = heat;
					if (resistanceMax > resistanceMin) {
						// Hyperbolic curve from resistanceMax at heat 0 to resistanceMin at heat
						// 80; with max 10 and min 2, scale 200 and offset 20 give 10, 5 at heat
						// 20, and 2.
						float scale = 80f * resistanceMin * resistanceMax / (resistanceMax - resistanceMin);
						float offset = 80f * resistanceMin / (resistanceMax - resistanceMin);
						cells[0].r = scale / (heat + offset);
					} else {
						// Linear curve over the same ends; with max 2 and min 10 the slope is 0.1,
						// so heat 40 gives 6, and equal ends give a constant.
						float slope = (resistanceMin - resistanceMax) / 80f;
						cells[0].r = slope * heat + resistanceMax;
					}
					cells[0].value = cells[0].r;
					// Flags the change so the circuit is solved again with the new resistance.
					ElectricsCommon.hasChanged = true;
				}
				// Shows gmeQuad1 when resistance falls or stays level with heat and gmeQuad2 when
				// it rises.
				if (resistanceMax >= resistanceMin) {
					if (!gmeQuad1.activeSelf) {
						gmeQuad1.SetActive(true);
					}
					if (gmeQuad2.activeSelf) {
						gmeQuad2.SetActive(false);
					}
				} else {
					if (gmeQuad1.activeSelf) {
						gmeQuad1.SetActive(false);
					}
					if (!gmeQuad2.activeSelf) {
						gmeQuad2.SetActive(true);
					}
				}
			}
		}
		SetParamText();
		SetShowParam(isShowParam);
		// Only entries whose text before the first separator equals this device's showName are
		// updated, so devices sharing a suffix don't overwrite each other.
		for (int i = 0; i < LabProgram.BLs.Count; i++) {
			string name = LabProgram.BLs[i].name;
			if (!name.Contains(Strings.AiVF0Wc6T(8846))) {
				continue;
			}
			if (name.Substring(0, name.IndexOf(Strings.AiVF0Wc6T(8846))) != labObj.showName) {
				continue;
			}
			if (name.EndsWith(Strings.AiVF0Wc6T(32522))) {
				LabProgram.BLs[i].strValue = cells[0].r.ToString();
			} else if (name.EndsWith(Strings.AiVF0Wc6T(37132))) {
				LabProgram.BLs[i].strValue = (1f / cells[0].r).ToString();
			} else if (name.EndsWith(Strings.AiVF0Wc6T(32544))) {
				LabProgram.BLs[i].strValue = cells[0].i.ToString();
			} else if (name.EndsWith(Strings.AiVF0Wc6T(32560))) {
				LabProgram.BLs[i].strValue = cells[0].u.ToString();
			} else if (name.EndsWith(Strings.AiVF0Wc6T(32576))) {
				// Power is i squared times the present resistance, taken as a magnitude.
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * cells[0].r).ToString();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void XiuFu() {
		// Reverses burnout: clears the flag and message, restores the text color and returns the
		// cell to the circuit.
		burnout = false;
		SetTextColor(Color.white);
		SetShowMsg(false);
		RunElectrics.Circuit.AddCell(new CircuitCell[1]
		{
			cells[0]
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel() {
		// Entries are added in the order ApplyPropertyPanel reads them back by index; the three
		// numbers accept 0 up to float.MaxValue inclusive.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
		Lab3D.isPropertySetsFormHasBLButton = true;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = Strings.AiVF0Wc6T(32642);
		propertySet.strEnd = string.Empty;
		propertySet.strType = Strings.AiVF0Wc6T(7302);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = Strings.AiVF0Wc6T(38434);
		propertySet.strEnd = Strings.AiVF0Wc6T(32656);
		propertySet.strType = Strings.AiVF0Wc6T(7318);
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = resistanceMax;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = Strings.AiVF0Wc6T(38450);
		propertySet.strEnd = Strings.AiVF0Wc6T(32656);
		propertySet.strType = Strings.AiVF0Wc6T(7318);
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = resistanceMin;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = Strings.AiVF0Wc6T(33472);
		propertySet.strEnd = Strings.AiVF0Wc6T(32678);
		propertySet.strType = Strings.AiVF0Wc6T(7318);
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = over_i;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = Strings.AiVF0Wc6T(32700);
		propertySet.strType = Strings.AiVF0Wc6T(7358);
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel() {
		int i = 0;
		// Index order must match SetPropertyPanel: name, resistanceMax, resistanceMin, limit, show
		// flag.
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		resistanceMax = Lab3D.propertySets[i++].fProperty;
		resistanceMin = Lab3D.propertySets[i++].fProperty;
		over_i = Lab3D.propertySets[i++].fProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;
		// Resets to the zero-heat resistance and clears fOldHot, so the next update recomputes
		// resistance from the new ends whenever heat is nonzero.
		if (cells.Length > 0) {
			cells[0].r = resistanceMax;
			cells[0].value = resistanceMax;
			fOldHot = 0f;
		}
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
