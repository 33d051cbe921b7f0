/*
 * Models a small fan as one resistor cell between two nodes of the shared circuit. Its resistance
 * and two current thresholds persist in labObj's float list, and its parameter-display flag
 * persists in the bool list. InitCircuit builds the cell, name and menu, and Start reloads the
 * persisted values and registers four named program variables. Each AfterCircuitUpdate then either
 * rotates the blade model or trips the device, which removes its cell from the circuit until XiuFu
 * adds it back. The property panel and WriteBLToObj both push a new resistance into the cell and
 * set ElectricsCommon.hasChanged.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using System;

public class _ShuChu_XiaoFengShan_S : ElectricsDevice {
	private float resistance, rated_current, over_current;
	private bool burnout;
	private GameObject ShanYe;
	private float Ispeed;
	private ElecPropertyItemInputFloat itemI;
	private ElecPropertyItemInputFloat itemr;

	protected override void InitCircuit() {
		ShanYe = transform.Find("ShanYe").gameObject;
		// The order of these Add calls fixes indices 0 to 2 (and bool index 0), which Start and
		// AfterCircuitUpdate read and write by position.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(rated_current);
		labObj.floatDates.Add(over_current);
		labObj.boolDates.Add(isShowParam);
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
		RunElectrics.Circuit.AddCell(cells[0]);
		if (!Lab3D.isLoading) {
			// Picks a unique display name: the suffix starts at ObjNameNO - 1 and is bumped while
			// any other object already uses the name; for example, with ObjNameNO 3 and "小风扇2"
			// taken, the name becomes "小风扇3".
			int nameIndex = 0;
			labObj.showName = "小风扇" + (Lab3D.ObjNameNO - 1 + nameIndex);
			for (int j = 0; j < Lab3D.labObjs.Count; j++) {
				if (Lab3D.labObjs[j] != labObj) {
					if (labObj.showName == Lab3D.labObjs[j].showName) {
						nameIndex++;
						labObj.showName = "小风扇" + (Lab3D.ObjNameNO - 1 + nameIndex);
						// Setting j to -1 restarts the scan at 0, so the bumped name is checked
						// against every object again.
						j = -1;
					}
				}
			}
		}
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj.labMenu.iCount = 3;
		labObj.labMenu.strMenu = new string[3];
		labObj.labMenu.iMenuState = new int[3];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "复位";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "复选";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.strMenu[2] = "参数显示";
		labObj.labMenu.iMenuState[2] = 2;
		labObj.settingDialogName = "WZGX_SZ_3";
	}

	public override void Start() {
		base.Start();
		// Reads back the same indices that InitCircuit added.
		resistance = labObj.floatDates[0];
		rated_current = labObj.floatDates[1];
		over_current = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];
		// Both r and value carry the resistance, and every place that changes resistance sets the
		// pair together.
		cells[0].r = resistance;
		cells[0].value = resistance;
		SetParamText();
		SetShowParam(isShowParam);

		// Variable names are showName plus a suffix. Only ":1.0" is non-output and is read back by
		// WriteBLToObj, while AfterCircuitUpdate refreshes all four.
		LabProgram.BL new_BL;
		new_BL = new LabProgram.BL();
		new_BL.name = labObj.showName + ":1.0";
		new_BL.strType = string.Empty;
		new_BL.strInitValue = resistance.ToString();
		new_BL.strValue = new_BL.strInitValue;
		new_BL.strNote = "电阻";
		LabProgram.BLs.Add(new_BL);

		new_BL = new LabProgram.BL();
		new_BL.name = labObj.showName + ":1.2";
		new_BL.strType = "output";
		new_BL.strInitValue = cells[0].i.ToString();
		new_BL.strValue = new_BL.strInitValue;
		new_BL.strNote = "I";
		LabProgram.BLs.Add(new_BL);

		new_BL = new LabProgram.BL();
		new_BL.name = labObj.showName + ":1.3";
		new_BL.strType = "output";
		new_BL.strInitValue = cells[0].u.ToString();
		new_BL.strValue = new_BL.strInitValue;
		new_BL.strNote = "U";
		LabProgram.BLs.Add(new_BL);

		new_BL = new LabProgram.BL();
		new_BL.name = labObj.showName + ":1.4";
		new_BL.strType = "output";
		new_BL.strInitValue = (cells[0].i*cells[0].i*resistance).ToString();
		new_BL.strValue = new_BL.strInitValue;
		new_BL.strNote = "P";
		LabProgram.BLs.Add(new_BL);
	}


	/// <summary>
	/// Takes the first non-output variable named exactly showName + ":1.0" and parses its value as
	/// the new resistance. float.Parse throws on non-numeric text, and hasChanged is set even when
	/// no variable matches.
	/// </summary>
	public void WriteBLToObj(string strSubBL) {
		for (int j = 0; j < LabProgram.BLs.Count; j++) {
			if (LabProgram.BLs[j].strType == "output") continue;
			if (!LabProgram.BLs[j].name.Contains(":1.0")) continue;
			// IndexOf finds the first ":1.0", so the prefix test uses the first occurrence, and
			// the EndsWith test below also requires it at the end.
			if (LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.IndexOf(":1.0")) != labObj.showName) continue;
			if (!LabProgram.BLs[j].name.EndsWith(":1.0")) continue;
			resistance = float.Parse(LabProgram.BLs[j].strValue);
			cells[0].r = resistance;
			cells[0].value = resistance;
			break;
		}
		ElectricsCommon.hasChanged = true;
	}

	protected override void AfterCircuitUpdate() {
		// Writes the live values back to the persisted slots on every update.
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = rated_current;
		labObj.floatDates[2] = over_current;
		labObj.boolDates[0] = isShowParam;
		Quaternion labangle = ShanYe.transform.localRotation;
		Vector3 labvector = labangle.eulerAngles;
		if (burnout) {
			labObj.labMenu.iMenuState[1] = 2;
		} else {
			labObj.labMenu.iMenuState[1] = 0;
			float c = Mathf.Abs(cells[0].i);
			// The trip is strict: current must exceed over_current. Removing the cell opens the
			// circuit at this device.
			if (c > over_current) {//吹断
				burnout = true;
				RunElectrics.Circuit.RemoveCell(cells[0]);
				SetMsgText("保险丝吹断");
				SetTextColor(Color.yellow);
				SetShowMsg(true);
			} else if (c >= rated_current) {//旋转动画
				SetTextColor(Color.white);
				SetShowMsg(false);
				// The per-frame turn is signed by the current's direction and clamped to ±30
				// degrees; for example, dt 0.02 with I 0.5 gives 10, and I 2 gives 40, which is
				// clamped to 30.
				float angs = Time.deltaTime * 1000f * cells[0].i;
				if (angs < -30f) angs = -30f;
				else if (angs > 30f) angs = 30f;
				ShanYe.transform.localRotation = Quaternion.Euler(labvector.x, labvector.y, labvector.z + angs);
			}
		}
		SetParamText();
		SetShowParam(isShowParam);
		for (int j = 0; j < LabProgram.BLs.Count; j++) {
			// Names without a colon are skipped, and the text before the last colon must equal
			// showName. The output values are written as absolute values.
			if (LabProgram.BLs[j].name.LastIndexOf(':') < 0) continue;
			if (LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.LastIndexOf(':')) != labObj.showName) continue;
			if (LabProgram.BLs[j].name.EndsWith(":1.0")) {
				LabProgram.BLs[j].strValue = resistance.ToString();
			} else if (LabProgram.BLs[j].name.EndsWith(":1.2")) {
				LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].i).ToString();
			} else if (LabProgram.BLs[j].name.EndsWith(":1.3")) {
				LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].u).ToString();
			} else if (LabProgram.BLs[j].name.EndsWith(":1.4")) {
				LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
			}
		}
	}

	/// <summary>
	/// Undoes the trip set in AfterCircuitUpdate by clearing burnout and re-adding the cell that
	/// was removed.
	/// </summary>
	void XiuFu() {//故障恢复
		burnout = false;
		SetShowMsg(false);
		RunElectrics.Circuit.AddCell(cells[0]);
		SetTextColor(Color.white);
	}

	protected override void SetParamText() {
		string showParam = string.Empty;
		showParam = showParam + "R " + resistance.ToString() + " Ω\r\n";
		showParam = showParam + "熔断电流 " + rated_current.ToString() + " A\r\n";
		showParam = showParam + "报警电流 " + over_current.ToString() + " A\r\n";
		SetParamText(showParam);
	}

	protected override void SetPropertyPanel() {
		PropertySet newPS;
		// Entries are added in a fixed order (name, R, two currents, display flag), and
		// ApplyPropertyPanel reads them back by that same index order.
		Lab3D.propertySets.Clear();

		newPS = new PropertySet();
		newPS.strName = "名称";
		newPS.strType = "0";
		newPS.strPlaceholder = string.Empty;
		newPS.strProperty = labObj.showName;
		newPS.strEnd = string.Empty;
		newPS.isStrCannotEmpty = true;
		newPS.isNameOrder = true;
		Lab3D.propertySets.Add(newPS);

		newPS = new PropertySet();
		newPS.strName = "R ";
		newPS.strType = "1";
		newPS.strEnd = "Ω";
		newPS.strPlaceholder = string.Empty;
		newPS.fProperty = resistance;
		newPS.isdMinMax = true;
		newPS.dmin = 0;
		newPS.dmax = float.MaxValue;
		newPS.isdminInclude = true;
		newPS.isdmaxInclude = true;
		newPS.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(newPS);

		newPS = new PropertySet();
		newPS.strName = "额定电流";
		newPS.strType = "1";
		newPS.strEnd = "A";
		newPS.strPlaceholder = string.Empty;
		newPS.fProperty = rated_current;
		newPS.isdMinMax = true;
		newPS.dmin = 0;
		newPS.dmax = float.MaxValue;
		newPS.isdminInclude = true;
		newPS.isdmaxInclude = true;
		newPS.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(newPS);

		newPS = new PropertySet();
		newPS.strName = "报警电流";
		newPS.strType = "1";
		newPS.strEnd = "A";
		newPS.strPlaceholder = string.Empty;
		newPS.fProperty = over_current;
		newPS.isdMinMax = true;
		newPS.dmin = 0;
		newPS.dmax = float.MaxValue;
		newPS.isdminInclude = true;
		newPS.isdmaxInclude = true;
		newPS.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(newPS);

		newPS = new PropertySet();
		newPS.strName = "参数显示";
		newPS.strType = "";
		newPS.bProperty = isShowParam;
		Lab3D.propertySets.Add(newPS);


		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
	}

	protected override void ApplyPropertyPanel() {
		int i = 0;
		// Indices 0 to 4 follow the order of the entries built in SetPropertyPanel.
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		resistance = Lab3D.propertySets[i++].fProperty;
		rated_current = Lab3D.propertySets[i++].fProperty;
		over_current = Lab3D.propertySets[i++].fProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;
		// Resistance is pushed to the cell and the circuit is marked for re-solve.
		cells[0].r = resistance;
		cells[0].value = resistance;
		ElectricsCommon.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
