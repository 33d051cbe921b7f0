/*
 * Models an adjustable inductor in the circuit simulation as one L-type cell between two nodes.
 * Its inductance is interpolated linearly between a minimum and a maximum by a fraction from 0 to
 * 1. InitCircuit writes the parameters into the lab object's float and bool lists in a fixed
 * order, and Start reads them back by the same indices, then registers three program variables for
 * the device. After each circuit update, the fraction is taken from fSwitch1, which moves
 * gmeTieXin, refreshes the cell and the saved lists, and updates the device's program variables.
 * The property panel's five entries are read back by position in ApplyPropertyPanel.
 */
using JLSGUbWRWlHBPFk832;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianGan_KeBian_S : ElectricsDevice
{
	private bool isBreak;

	private float resistance;

	private float henry_min;

	private float henry_max;

	private float percent;

	private float over_i;

	public GameObject gmeTieXin;

	/// <summary>
	/// The order of the Adds fixes the indices used everywhere else: 0 is the minimum, 1 the
	/// maximum, 2 the fraction, 3 the resistance and 4 over_i; reordering them breaks reading saved
	/// data.
	/// </summary>
	protected override void InitCircuit()
	{
		labObj.floatDates.Add(henry_min);
		labObj.floatDates.Add(henry_max);
		labObj.floatDates.Add(percent);
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(over_i);
		labObj.boolDates.Add(isShowParam);
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		// Worked example: with a minimum of 0.1, a maximum of 0.5 and a percent of 0.25, the value
		// is 0.1 + 0.4 × 0.25 = 0.2.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.L, resistance, henry_min + (henry_max - henry_min) * percent);
		RunElectrics.Circuit.AddCell(cells);
		SetParamText();
		// A numbered display name is generated only when the object is placed fresh; while
		// loading, the saved name is kept.
		if (!Lab3D.isLoading)
		{
			int i = 0;
			labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33978) + (Lab3D.ObjNameNO - 1 + i);
			for (int j = 0; j < Lab3D.labObjs.Count; j++)
			{
				if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
				{
					i++;
					labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33978) + (Lab3D.ObjNameNO - 1 + i);
					// Resetting j to -1 makes the loop's j++ restart the scan at 0, so each new
					// candidate is checked against every object again. If suffixes N-1 and N are
					// both taken, the loop ends at N+1.
					j = -1;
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
		labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9948);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10038);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23674);
		// fSwitch1 carries the fraction, and AfterCircuitUpdate reads it back on every update.
		labObj.fSwitch1 = percent;
	}

	public override void Start()
	{
		base.Start();
		// The values are read with the same indices InitCircuit used to write them.
		henry_min = labObj.floatDates[0];
		henry_max = labObj.floatDates[1];
		percent = labObj.floatDates[2];
		resistance = labObj.floatDates[3];
		over_i = labObj.floatDates[4];
		isShowParam = labObj.boolDates[0];
		// This overwrites the resistance just read from index 3, so the cell always gets 1E-08 as
		// its resistance.
		resistance = 1E-08f;
		cells[0].r = resistance;
		cells[0].value = henry_min + (henry_max - henry_min) * percent;
		SetParamText();
		SetShowParam(isShowParam);
		labObj.fSwitch1 = percent;
		// Each variable name is showName plus a suffix. AfterCircuitUpdate matches these same
		// suffixes with EndsWith, so the two must stay in step.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32828);
		bL.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33934);
		bL.strInitValue = cells[0].value.ToString();
		bL.strValue = bL.strInitValue.ToString();
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32544);
		bL.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32552);
		bL.strInitValue = cells[0].i.ToString();
		bL.strValue = resistance.ToString();
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32560);
		bL.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32568);
		bL.strInitValue = cells[0].u.ToString();
		bL.strValue = resistance.ToString();
		LabProgram.BLs.Add(bL);
	}

	protected override void AfterCircuitUpdate()
	{
		percent = labObj.fSwitch1;
		// The model moves linearly with the fraction: 0 puts it at y = 0.05 and 1 puts it at y =
		// 0.031.
		gmeTieXin.transform.localPosition = new Vector3(0f, 0.05f - 0.019f * percent, 0f);
		cells[0].value = henry_min + (henry_max - henry_min) * percent;
		// The parameters are written back every update so the saved lists always match the current
		// state.
		labObj.floatDates[0] = henry_min;
		labObj.floatDates[1] = henry_max;
		labObj.floatDates[2] = percent;
		labObj.floatDates[3] = resistance;
		labObj.floatDates[4] = over_i;
		labObj.boolDates[0] = isShowParam;
		SetParamText();
		SetShowParam(isShowParam);
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			// Variables of other devices are skipped. The text before the first separator must
			// equal showName exactly, so a device whose name is a prefix of another's does not
			// match that one.
			if (!LabProgram.BLs[i].name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846)) || !(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846))) == labObj.showName))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32828)))
			{
				// This recomputes the same value given to cells[0].value above.
				float inductance = henry_min + (henry_max - henry_min) * percent;
				LabProgram.BLs[i].strValue = inductance.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32544)))
			{
				LabProgram.BLs[i].strValue = cells[0].i.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32560)))
			{
				LabProgram.BLs[i].strValue = cells[0].u.ToString();
			}
		}
	}

	protected override void SetParamText()
	{
		// It uses the same interpolation as the cell, so the label shows the live inductance.
		float inductance = henry_min + (henry_max - henry_min) * percent;
		string paramText = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33950) + inductance.ToString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7252)) + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33990);
		SetParamText(paramText);
	}

	private void XiuFu()
	{
	}

	/// <summary>
	/// The five entries are built in a fixed order that ApplyPropertyPanel reads by index, so both
	/// methods must change together.
	/// </summary>
	protected override void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32642);
		propertySet.strEnd = string.Empty;
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7302);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34000);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33970);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = henry_min;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34016);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33970);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = henry_max;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34032);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34046);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7390);
		propertySet.strPlaceholder = string.Empty;
		// The fraction is shown as a percentage, for example 0.25 as 25; ApplyPropertyPanel
		// multiplies by 0.01 to convert it back.
		propertySet.fProperty = percent * 100f;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 100.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32700);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7358);
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	protected override void ApplyPropertyPanel()
	{
		int index = 0;
		// Each index position follows the order of the entries in SetPropertyPanel.
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		henry_min = Lab3D.propertySets[index++].fProperty;
		henry_max = Lab3D.propertySets[index++].fProperty;
		percent = Lab3D.propertySets[index++].fProperty * 0.01f;
		isShowParam = Lab3D.propertySets[index++].bProperty;
		// The swap keeps the minimum no larger than the maximum, so entering 2 and 1 stores a
		// minimum of 1 and a maximum of 2.
		if (henry_min > henry_max)
		{
			float oldMax = henry_max;
			henry_max = henry_min;
			henry_min = oldMax;
		}
		labObj.fSwitch1 = percent;
		gmeTieXin.transform.localPosition = new Vector3(0f, 0.05f - 0.019f * percent, 0f);
		// The guard skips the cell update when the cells array is empty.
		if (cells.Length > 0)
		{
			cells[0].value = henry_min + (henry_max - henry_min) * percent;
		}
		// Setting hasChanged makes the circuit recompute with the new inductance.
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
