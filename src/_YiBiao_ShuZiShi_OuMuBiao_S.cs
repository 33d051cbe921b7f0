/*
 * Models a digital meter component in the circuit simulation as one U-type cell between two nodes,
 * carrying a configurable resistance and voltage. InitCircuit builds the cell and the object's
 * slots in labObj.floatDates and labObj.boolDates. Start reads those slots back and registers four
 * named entries in LabProgram.BLs. AfterCircuitUpdate then writes the slots again, drives the
 * four-digit display and overload lamp, and refreshes those entries. The property panel and
 * WriteBLToObj are the two ways to change parameters, and both copy them into the cell and flag
 * the circuit as changed.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _YiBiao_ShuZiShi_OuMuBiao_S : ElectricsDevice {

	private Common_Digit_4_S Digit_4_S;
	/// <summary>
	/// Selects display scaling in AfterCircuitUpdate: 2 divides by 1000, 3 by 1000000, and any
	/// other value shows the raw ratio.
	/// </summary>
	private int unit;
	private GameObject ZhiShiDeng_GuoZai;
	private float resistance;
	private float voltage;
	/// <summary>
	/// Last cell current seen in AfterCircuitUpdate; it is only stored here.
	/// </summary>
	private float current;
	private float over_i;

	//设置插口
	protected override void InitCircuit()
	{
		Digit_4_S = transform.Find(Str.f40556).GetComponent<Common_Digit_4_S>();
		
		ZhiShiDeng_GuoZai = transform.Find(Str.欧姆表指示灯过载).gameObject;

		Debug.Log(Str.f40676 + labObj.name);

		// Slot order (resistance, voltage, over_i at float indices 0, 1, 2; isShowParam at bool
		// index 0) is relied on by Start and AfterCircuitUpdate, which index the slots directly.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(voltage);
		labObj.floatDates.Add(over_i);
		labObj.boolDates.Add(isShowParam);

		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		// The cell gets whatever the fields hold before Start reads the saved slots, so Start,
		// WriteBLToObj and ApplyPropertyPanel each copy r and value into it again.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, voltage);
		RunElectrics.Circuit.AddCell(cells[0]); 

		// Skipped while Lab3D.isLoading is set, leaving showName as it is.
		if (!Lab3D.isLoading)
		{
			//NO表示这是对应元件类的第几个物体
			int NO = 0;
			labObj.showName = Str.OuMuBiao + (Lab3D.ObjNameNO - 1 + NO);//标签内显示的物体名字
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (Lab3D.labObjs[i] == labObj)
				{
					continue;
				}
				//名字与已经生成的物体相同时，换下一个编号并重新检查
				if (Lab3D.labObjs[i].showName == labObj.showName)
				{
					NO++;
					labObj.showName = Str.OuMuBiao + (Lab3D.ObjNameNO - 1 + NO);
					// Setting i to -1 restarts the scan, so every new number is checked against
					// all objects again; with ObjNameNO 4 and names ending in 3 and 4 already
					// taken, NO rises to 2 and the suffix becomes 5.
					i = -1;
				}
			}
		}

		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30,30,0);
		labObj.labMenu.iCount = 2;//右键菜单显示2行
		
		
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		//右键菜单都关闭
		labObj.labMenu.isShowing = false;
		//右键菜单第一行为删除自己
		labObj.labMenu.strMenu[0] = Str.MenuDelete; //删除物体
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = Str.f10038;
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = Str.YiBiao_ShuZiShi_OuMuBiao_S;
		PropertyPanelViewModel.Title = Str.f40714;
	}

	protected override void SetParamText()
	{
		string paramText = Str.f40730 + voltage.ToString() + Str.f34302;
		paramText = paramText + Str.f40744 + resistance.ToString() + Str.f32866;
		paramText = paramText + Str.f35850 + over_i.ToString() + Str.f35868;
		SetParamText(paramText);
	}

	public override void Start()
	{
		base.Start();
		Debug.Log(Str.f40762 + labObj.name);

		// Reads the slots back in the order InitCircuit added them and pushes them into the cell
		// before any entries are built from it.
		resistance = labObj.floatDates[0];
		voltage = labObj.floatDates[1];
		over_i = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];

		cells[0].r = resistance;
		cells[0].value = voltage;

		SetParamText();
		SetShowParam(isShowParam);

		LabProgram.BL bl;

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Str.f32522;
		// Only this first entry has an empty strType, and WriteBLToObj skips entries of type
		// Str.f12490, so this resistance entry is the only one of the four that can be written
		// back.
		bl.strType = string.Empty;
		bl.strNote = Str.f40636;
		bl.strInitValue = resistance.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Str.f32544;
		bl.strType = Str.f12490;
		bl.strNote = Str.f32552;
		bl.strInitValue = cells[0].i.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Str.f32560;
		bl.strType = Str.f12490;
		bl.strNote = Str.f32568;
		bl.strInitValue = cells[0].u.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + Str.f32576;
		bl.strType = Str.f12490;
		bl.strNote = Str.f32584;
		// The fourth entry starts as current squared times resistance, using the cell current at
		// this moment.
		bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

	/// <summary>
	/// Takes resistance from the first entry whose strType is not Str.f12490, whose name before the
	/// first Str.f8846 equals showName and which ends with Str.f32522; strSubBL is not read, and
	/// hasChanged is set even when no entry matches.
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			LabProgram.BL bl = LabProgram.BLs[i];
			if (bl.strType == Str.f12490)
			{
				continue;
			}
			if (!bl.name.Contains(Str.f8846))
			{
				continue;
			}
			if (bl.name.Substring(0, bl.name.IndexOf(Str.f8846)) != labObj.showName)
			{
				continue;
			}
			if (!bl.name.EndsWith(Str.f32522))
			{
				continue;
			}
			// float.Parse throws on text that is not a number, and negative results are clamped,
			// so -5 becomes 0.
			resistance = float.Parse(bl.strValue);
			if (resistance < 0)
			{
				resistance = 0;
			}
			cells[0].r = resistance;
			cells[0].value = voltage;
			break;
		}
		ElectricsCommon.hasChanged = true;
	}
	
	protected override void AfterCircuitUpdate()
	{
        // Writes the fields back to the slots on each update so they stay in step with panel or
        // program edits.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_i;
		labObj.boolDates[0] = isShowParam;

		if (current != cells[0].i)
		{
			current = cells[0].i;
		}

		// The displayed value is the voltage across the nodes divided by the cell current, so a
		// 4.7 V difference at 0.001 A gives 4700; with zero current it shows float.MaxValue.
		float show_f = 0f;
		if (cells[0].i == 0)
		{
			show_f = float.MaxValue;
		}
		else
		{ 
			show_f = Mathf.Abs( (nodes[0].v - nodes[1].v) / cells[0].i);
		}

		//显示值
		if (unit == 2)
		{
			show_f /= 1000;
		}else if (unit == 3)
		{
			show_f /= 1000000;
		}
		
		Digit_4_S.Value = show_f;

		// over_i is in milliamps and is converted to amperes before comparing with the cell current;
		// the lamp is red above it and white otherwise.
		if (over_i / 1000f < Mathf.Abs(cells[0].i))
		{
			ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1, 0, 0);
		}
		else
		{
			ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1, 1, 1);
		}

		SetParamText();
		SetShowParam(isShowParam);
		
		//显示参数
		foreach (LabProgram.BL bl in LabProgram.BLs)
		{
			//显示相应物体的参数值
			if (bl.name.Contains(Str.f8846) && bl.name.Substring(0, bl.name.IndexOf(Str.f8846)) == labObj.showName)
			{

				if (bl.name.EndsWith(Str.f32522))
				{
					bl.strValue = resistance.ToString();
				}
				else if (bl.name.EndsWith(Str.f32544))
				{
					bl.strValue = Mathf.Abs(cells[0].i).ToString();
				}
				else if (bl.name.EndsWith(Str.f32560))
				{
					bl.strValue = Mathf.Abs(cells[0].u).ToString();
				}
				else if (bl.name.EndsWith(Str.f32576))
				{
					bl.strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
				}
			}
		}
    }

    protected override void SetPropertyPanel()
    {
		// Rows are added in a fixed order (name, voltage, resistance, over_i, isShowParam) that
		// ApplyPropertyPanel reads back by index.
		Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

		PropertySet propertySet;

	   	propertySet = new PropertySet();
		propertySet.strName = Str.f32642;
		propertySet.strEnd = string.Empty;
		propertySet.strType = Str.StringString;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = Str.f40730;
		propertySet.strEnd = Str.V;
		propertySet.strType = Str.PhysicString;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = voltage;
		propertySet.isStrCannotEmpty = true;
		// Each numeric row accepts 0 up to float.MaxValue, with both ends included.
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
        propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = Str.f40622;
		propertySet.strEnd = Str.Om;
		propertySet.strType = Str.PhysicString;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = resistance;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
        propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

       	propertySet = new PropertySet();
		propertySet.strName = Str.f34354;
		propertySet.strEnd = Str.mA;
		propertySet.strType = Str.PhysicString;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = over_i;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
        propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

        //参数显示
       	propertySet = new PropertySet();
		propertySet.strName = Str.f32700;
		propertySet.strType = Str.BooleanString;
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
		int index = 0;

		// Index order must match the rows built in SetPropertyPanel, or values land in the wrong
		// fields.
		labObj.showName = Lab3D.propertySets[index++].strProperty;
        voltage = Lab3D.propertySets[index++].fProperty;
		resistance = Lab3D.propertySets[index++].fProperty;
        over_i = Lab3D.propertySets[index++].fProperty;
        isShowParam = Lab3D.propertySets[index++].bProperty;
		
		if (cells.Length > 0)
		{
			cells[0].r = resistance;
			cells[0].value = voltage;
		}
		// Flags the circuit as changed after the new r and value are set on the cell.
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
        SetShowParam(isShowParam);
    }
}
