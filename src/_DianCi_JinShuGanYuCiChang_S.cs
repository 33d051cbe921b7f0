/*
 * Models a single resistive element in the electrics circuit whose child object "JinShuBang"
 * slides along its local x axis with acceleration cells[0].i · fTPower · length / fMass. The sign
 * of that acceleration is flipped when ci_tie is 1. InitCircuit seeds the labObj value lists and
 * builds the one-cell circuit, and Start reads those lists back and registers six program
 * variables. Each AfterCircuitUpdate then saves state back into the lists, moves the bar, places
 * the arrows and refreshes the variables. The property panel and WriteBLToObj are the two ways
 * edits flow back into the fields, and both mark the circuit for recomputation.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianCi_JinShuGanYuCiChang_S : ElectricsDevice
{
	/// <summary>
	/// Either 0 or 1, as set by the dropdown in ApplyPropertyPanel. It picks the CiTie child's
	/// rotation (0° or 180° about x), the sign of fA and the side the force arrow is drawn on.
	/// </summary>
	private int ci_tie;

	private float resistance;

	private float fTPower;

	private float over_i;

	private float length;

	private float fMass;

	/// <summary>
	/// Velocity of the bar along local x, integrated once per AfterCircuitUpdate. It is reset to 0
	/// while the bar is selected or when it hits minPosX or maxPosX.
	/// </summary>
	private float speed;

	private float minPosX;

	private float maxPosX;

	private float curPosX;

	/// <summary>
	/// Last computed acceleration, shown in the parameter text. It is set to 0 while the bar is
	/// past the drop threshold.
	/// </summary>
	private float fA;

	private bool isShowCurrentArrow;

	private bool isShowForceArrow;

	private GameObject gmeObjCiTie;

	private GameObject gmeObjJinShuBang;

	public GameObject gmeArrowCurrent;

	public GameObject gmeArrowForce;

	private bool _BeSelected;

	/// <summary>
	/// True while the bar's local x is at or below -0.09. In that state the cell is taken out of
	/// the circuit and no motion is integrated.
	/// </summary>
	private bool _diaoluo;

	/// <summary>
	/// The order of these Add calls fixes the slot indices that Start and AfterCircuitUpdate use.
	/// floatDates 0–4 hold resistance, over_i, fTPower, length and fMass, intDates 0 holds ci_tie,
	/// and boolDates 0–2 hold the two arrow flags and isShowParam. Reordering one of these lists
	/// means changing all three methods.
	/// </summary>
	protected override void InitCircuit()
	{
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(over_i);
		labObj.floatDates.Add(fTPower);
		labObj.floatDates.Add(length);
		labObj.floatDates.Add(fMass);
		labObj.intDates.Add(ci_tie);
		labObj.boolDates.Add(isShowCurrentArrow);
		labObj.boolDates.Add(isShowForceArrow);
		labObj.boolDates.Add(isShowParam);
		gmeObjCiTie = base.transform.Find("CiTie").gameObject;
		gmeObjJinShuBang = base.transform.Find("JinShuBang").gameObject;
		nodes = new Lab.Electrics.Kernel.CircuitNode[2];
		nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
		nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
		cells = new Lab.Electrics.Kernel.CircuitCell[1];
		// One cell of type U joins the two new nodes, with resistance r and a value of 0.
		cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0f);
		RunElectrics.Circuit.AddCell(cells);
		SetParamText();
		// The name is made unique only when an object is placed, not while loading. If the base
		// name already belongs to another object, clashCount rises and the next number is tried.
		if (!Lab3D.isLoading)
		{
			int clashCount = 0;
			labObj.showName = Lab3D.labObjNl + (Lab3D.ObjNameNO - 1 + clashCount);
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
				{
					clashCount++;
					labObj.showName = Lab3D.labObjNl + (Lab3D.ObjNameNO - 1 + clashCount);
					// Setting i to -1 makes the loop restart at 0 after i++. The new name is then
					// checked against every object again, including ones that were already passed.
					// For example, if numbers 3 and 4 are taken, the name goes 3 → 4 → 5.
					i = -1;
				}
			}
		}
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2] { Lab3D.LabMenuDel, Lab3D.LabMenuSetting };
		labObj.labMenu.iMenuState = new int[2] { 2, 2 };
		labObj.labMenu.isShowing = false;
		labObj.settingDialogName = Lab3D.LabSettingDialog;
	}

	public override void Start()
	{
		base.Start();
		gmeArrowCurrent.SetActive(value: false);
		gmeArrowForce.SetActive(value: false);
		// Reads back the slots written by InitCircuit or restored on load. This is why Start must
		// run after InitCircuit has filled the lists.
		resistance = labObj.floatDates[0];
		over_i = labObj.floatDates[1];
		fTPower = labObj.floatDates[2];
		length = labObj.floatDates[3];
		fMass = labObj.floatDates[4];
		ci_tie = labObj.intDates[0];
		isShowCurrentArrow = labObj.boolDates[0];
		isShowForceArrow = labObj.boolDates[1];
		isShowParam = labObj.boolDates[2];
		cells[0].r = resistance;
		cells[0].value = 0f;
		SetParamText();
		SetShowParam(isShowParam);
		// Registers six variables named showName + suffix. The first three have an empty strType
		// and are editable inputs that WriteBLToObj reads back. The last three are Type_Number
		// readouts of current, voltage and power, which only AfterCircuitUpdate writes.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + Lab3D.BL_ZhuShuShi;
		bL.strInitValue = resistance.ToString();
		bL.strValue = bL.strInitValue;
		bL.strType = string.Empty;
		bL.strNote = Lab3D.BLNote_32;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + Lab3D.BL_GaiBian_CiGanYingQiangDu;
		bL.strInitValue = fTPower.ToString();
		bL.strValue = bL.strInitValue;
		bL.strType = string.Empty;
		bL.strNote = Lab3D.BLNote_11;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + Lab3D.BL_GanZenvanoChangDu;
		bL.strInitValue = length.ToString();
		bL.strValue = bL.strInitValue;
		bL.strType = string.Empty;
		bL.strNote = Lab3D.BLNote_1;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + Lab3D.BL_I;
		bL.strInitValue = cells[0].i.ToString();
		bL.strValue = bL.strInitValue;
		bL.strType = Lab3D.Type_Number;
		bL.strNote = Lab3D.BLNote_8;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + Lab3D.BL_U;
		bL.strInitValue = cells[0].u.ToString();
		bL.strValue = bL.strInitValue;
		bL.strType = Lab3D.Type_Number;
		bL.strNote = Lab3D.BLNote_33;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + Lab3D.BL_P;
		// Power is |i·u|, so it stays non-negative whichever way the current flows.
		bL.strInitValue = Mathf.Abs(cells[0].i * cells[0].u).ToString();
		bL.strValue = bL.strInitValue;
		bL.strType = Lab3D.Type_Number;
		bL.strNote = Lab3D.BLNote_5;
		LabProgram.BLs.Add(bL);
	}

	public void WriteBLToObj(string strSubBL)
	{
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			// An entry is skipped if it is a Type_Number readout or has no separator. It is also
			// skipped if its text before the first separator differs from this object's showName,
			// so only this object's editable variables are applied.
			if (LabProgram.BLs[i].strType == Lab3D.Type_Number || !LabProgram.BLs[i].name.Contains(Lab3D.BL_Separator) || LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(Lab3D.BL_Separator)) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_ZhuShuShi))
			{
				resistance = float.Parse(LabProgram.BLs[i].strValue);
				// Only the resistance is clamped, with negative values becoming 0. The other two
				// values are taken as parsed.
				if (resistance < 0f)
				{
					resistance = 0f;
				}
				cells[0].r = resistance;
				// The scan goes on after the resistance entry, so field and length entries that
				// come later in the list are read in the same call.
				continue;
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_GaiBian_CiGanYingQiangDu))
			{
				fTPower = float.Parse(LabProgram.BLs[i].strValue);
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_GanZenvanoChangDu))
			{
				length = float.Parse(LabProgram.BLs[i].strValue);
			}
		}
		// Marks the circuit as changed so that the new resistance takes effect on the next solve.
		ElectricsCommon.hasChanged = true;
	}

	protected override void AfterCircuitUpdate()
	{
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = over_i;
		labObj.floatDates[2] = fTPower;
		labObj.floatDates[3] = length;
		labObj.floatDates[4] = fMass;
		labObj.intDates[0] = ci_tie;
		labObj.boolDates[0] = isShowCurrentArrow;
		labObj.boolDates[1] = isShowForceArrow;
		labObj.boolDates[2] = isShowParam;
		if (ci_tie == 0)
		{
			gmeObjCiTie.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		else
		{
			gmeObjCiTie.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
		}
		// The bar can be dragged through TranslateControler only while it sits on the default
		// layer.
		if (gmeObjJinShuBang.layer != LayerMask.NameToLayer(Lab3D.LabLayerDefault))
		{
			gmeObjJinShuBang.transform.GetComponent<TranslateControler>().enabled = false;
		}
		else
		{
			gmeObjJinShuBang.transform.GetComponent<TranslateControler>().enabled = true;
		}
		// The bar counts as held when mouseState is 1 and the bar is on the default layer. While
		// held, motion is frozen below.
		if (Lab3D.mouseState == 1 && gmeObjJinShuBang.layer == LayerMask.NameToLayer(Lab3D.LabLayerDefault))
		{
			_BeSelected = true;
		}
		else
		{
			_BeSelected = false;
		}
		Vector3 localPosition = gmeObjJinShuBang.transform.localPosition;
		// Once past the threshold, the bar is snapped to a fixed rest position and its cell is
		// removed from the circuit. Zeroing i keeps the readouts and arrows at zero. Otherwise the
		// cell is added back, so the circuit again includes it.
		if (localPosition.x <= -0.09f)
		{
			_diaoluo = true;
			gmeObjJinShuBang.transform.localPosition = new Vector3(-0.1013f, 0.016f, 0f);
			RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[0] });
			cells[0].i = 0f;
		}
		else
		{
			_diaoluo = false;
			RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[0] });
		}
		if (!_diaoluo)
		{
			// Acceleration a = I·B·L/m. For example, I = 2 A, B = 0.5 T, L = 0.2 m and m = 0.1 kg
			// give a = 2 m/s². If fMass is 0, which the panel allows, the acceleration is taken
			// as 0.
			fA = (fMass > 0f) ? (cells[0].i * fTPower * length / fMass) : 0f;
			// Reverses the direction of acceleration for the second ci_tie setting, matching the
			// 180° rotation of CiTie above.
			if (ci_tie == 1)
			{
				fA = -fA;
			}
			// Near-zero results are snapped to exactly 0 so that float residue does not slowly
			// drift the bar.
			if (Mathf.Abs(fA) < 1E-13)
			{
				fA = 0f;
			}
		}
		if (_BeSelected)
		{
			// The Rigidbody velocity is cleared as well as speed, so the bar starts from rest when
			// released.
			speed = 0f;
			gmeObjJinShuBang.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		}
		else if (!_diaoluo)
		{
			// Trapezoidal step: the position advances by the average of the old and new speed
			// times deltaTime. For example, speed 0, fA = 2 and dt = 0.02 give a new speed of 0.04
			// and a move of (0 + 0.04)/2 · 0.02 = 0.0004.
			float oldSpeed = speed;
			speed += fA * Time.deltaTime;
			float x = gmeObjJinShuBang.transform.localPosition.x;
			x += (oldSpeed + speed) / 2f * Time.deltaTime;
			// Hitting either bound stops the bar there and zeroes speed, so it does not push past
			// the limit on the next step.
			if (x < minPosX)
			{
				speed = 0f;
				x = minPosX;
			}
			else if (x > maxPosX)
			{
				speed = 0f;
				x = maxPosX;
			}
			// y and z are fixed here, so the bar moves only along x.
			gmeObjJinShuBang.transform.localPosition = new Vector3(x, 0.0762f, 0f);
		}
		// Arrows are hidden by both moving them far away and deactivating them, whether both flags
		// are off or the bar has fallen.
		if ((!isShowCurrentArrow && !isShowForceArrow) || _diaoluo)
		{
			gmeArrowCurrent.transform.position = new Vector3(10000f, 10000f, 10000f);
			gmeArrowCurrent.SetActive(value: false);
			gmeArrowForce.transform.position = new Vector3(10000f, 10000f, 10000f);
			gmeArrowForce.SetActive(value: false);
		}
		else
		{
			if (isShowCurrentArrow && !gmeArrowCurrent.activeSelf)
			{
				gmeArrowCurrent.SetActive(value: true);
			}
			if (isShowForceArrow && !gmeArrowForce.activeSelf)
			{
				gmeArrowForce.SetActive(value: true);
			}
			// The current's sign, with a dead band of ±1e-10, picks the arrow layout. For positive
			// current the current arrow sits at y = 0.35, and the force arrow points to +x when
			// ci_tie is 0 or to −x when it is 1. Negative current mirrors both arrows. Current
			// inside the dead band hides both arrows.
			if (cells[0].i > 1E-10f)
			{
				if (isShowCurrentArrow)
				{
					gmeArrowCurrent.transform.localPosition = new Vector3(0.2f, 0.35f, -1.96f);
					gmeArrowCurrent.transform.localEulerAngles = new Vector3(0f, 90f, -90f);
				}
				if (isShowForceArrow)
				{
					if (ci_tie == 0)
					{
						gmeArrowForce.transform.localPosition = new Vector3(2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
					}
					else
					{
						gmeArrowForce.transform.localPosition = new Vector3(-2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 180f);
					}
				}
			}
			else if (cells[0].i < -1E-10f)
			{
				if (isShowCurrentArrow)
				{
					gmeArrowCurrent.transform.localPosition = new Vector3(0.2f, -0.35f, -1.96f);
					gmeArrowCurrent.transform.localEulerAngles = new Vector3(0f, 90f, 90f);
				}
				if (isShowForceArrow)
				{
					if (ci_tie == 0)
					{
						gmeArrowForce.transform.localPosition = new Vector3(-2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 180f);
					}
					else
					{
						gmeArrowForce.transform.localPosition = new Vector3(2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
					}
				}
			}
			else
			{
				gmeArrowCurrent.transform.position = new Vector3(10000f, 10000f, 10000f);
				gmeArrowCurrent.SetActive(value: false);
				gmeArrowForce.transform.position = new Vector3(10000f, 10000f, 10000f);
				gmeArrowForce.SetActive(value: false);
			}
		}
		// Keeps the displayed acceleration at 0 while the bar is out of the circuit.
		if (_diaoluo)
		{
			fA = 0f;
		}
		SetParamText();
		SetShowParam(isShowParam);
		// Unlike WriteBLToObj, this pass includes the Type_Number readouts. It writes the current
		// field and cell values into this object's variables after every update.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains(Lab3D.BL_Separator) || LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(Lab3D.BL_Separator)) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_ZhuShuShi))
			{
				LabProgram.BLs[i].strValue = resistance.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_GaiBian_CiGanYingQiangDu))
			{
				LabProgram.BLs[i].strValue = fTPower.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_GanZenvanoChangDu))
			{
				LabProgram.BLs[i].strValue = length.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_I))
			{
				LabProgram.BLs[i].strValue = cells[0].i.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_U))
			{
				LabProgram.BLs[i].strValue = cells[0].u.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(Lab3D.BL_P))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
			}
		}
	}

	protected override void SetParamText()
	{
		// Lists resistance, fTPower, length and fMass, followed by fA formatted with
		// strNumberRule.
		string text = Lab3D.strAttribute[3, 4] + resistance + " \u6b27\u59c6\n\n";
		text = text + "\u3000 \u78c1\u52a0\u901f\u5668\u7684\u78c1\u573a\u5f3a\u5ea6 = " + fTPower + " T\n\n";
		text = text + "\n\u3000\u3000\u3000\u3000 \u4f4d\u5728\u78c1\u573a\u4e2d\u5bfc\u4f53\u68d2\u7684\u957f\u5ea6 = " + length + " m\n\n";
		text = text + "\u3000\u3000\u3000 \u4e0a\u90e8\u5bfc\u4f53\u68d2\u7684\u8d28\u91cf = " + fMass + " kg\n\n";
		text += $"   I.Acc = {fA.ToString(Lab3D.strNumberRule)} m/s2\n\n";
		SetParamText(text);
	}

	/// <summary>
	/// Builds nine entries in a fixed order: name, resistance, fTPower, length, fMass, ci_tie
	/// dropdown, and the three display flags. ApplyPropertyPanel reads them back by the same
	/// positions, so both methods must change together. Each numeric entry is limited to the
	/// inclusive range [0, float.MaxValue].
	/// </summary>
	protected override void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 230f);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 3];
		propertySet.strEnd = string.Empty;
		propertySet.strType = Lab3D.Type_StringInput;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 4];
		propertySet.strEnd = Lab3D.strAttribute[3, 11];
		propertySet.strType = Lab3D.Type_Number;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = resistance;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 5];
		propertySet.strEnd = Lab3D.strAttribute[3, 12];
		propertySet.strType = Lab3D.Type_Number;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = fTPower;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 6];
		propertySet.strEnd = Lab3D.strAttribute[3, 13];
		propertySet.strType = Lab3D.Type_Number;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = length;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.LabPropertySetZenvanoMass;
		propertySet.strEnd = Lab3D.strAttribute[3, 13];
		propertySet.strType = Lab3D.Type_Number;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = fMass;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.LabPropertySetZenvanoBian;
		propertySet.strEnd = string.Empty;
		propertySet.strType = Lab3D.Type_Dropdown;
		propertySet.strPlaceholder = string.Empty;
		// The first option maps to ci_tie 0 and the second to ci_tie 1, both here and in
		// ApplyPropertyPanel.
		propertySet.dropdownLists.Add(Lab3D.strAttribute[3, 7]);
		propertySet.dropdownLists.Add(Lab3D.strAttribute[3, 8]);
		if (ci_tie == 0)
		{
			propertySet.strProperty = Lab3D.strAttribute[3, 7];
		}
		else
		{
			propertySet.strProperty = Lab3D.strAttribute[3, 8];
		}
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 0];
		propertySet.strType = Lab3D.Type_Bool;
		propertySet.bProperty = isShowCurrentArrow;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 1];
		propertySet.strType = Lab3D.Type_Bool;
		propertySet.bProperty = isShowForceArrow;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = Lab3D.strAttribute[3, 2];
		propertySet.strType = Lab3D.Type_Bool;
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	protected override void ApplyPropertyPanel()
	{
		// index advances once per entry in the order SetPropertyPanel added them.
		int index = 0;
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		resistance = Lab3D.propertySets[index++].fProperty;
		fTPower = Lab3D.propertySets[index++].fProperty;
		length = Lab3D.propertySets[index++].fProperty;
		fMass = Lab3D.propertySets[index++].fProperty;
		// Any value other than the first dropdown option sets ci_tie to 1.
		if (Lab3D.propertySets[index++].strProperty == Lab3D.strAttribute[3, 7])
		{
			ci_tie = 0;
		}
		else
		{
			ci_tie = 1;
		}
		isShowCurrentArrow = Lab3D.propertySets[index++].bProperty;
		isShowForceArrow = Lab3D.propertySets[index++].bProperty;
		isShowParam = Lab3D.propertySets[index++].bProperty;
		// Pushes the new resistance into the cell and flags the circuit so that it is solved again
		// with the edited values.
		if (cells.Length > 0)
		{
			cells[0].r = resistance;
		}
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
