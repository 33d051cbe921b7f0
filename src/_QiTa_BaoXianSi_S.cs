/*
 * Models a fuse as one resistor cell between two nodes in the shared circuit. InitCircuit stores
 * resistance, blow current, burnout flag and display flag in labObj's float and bool lists. Start
 * and AfterCircuitUpdate read and write those values at the same fixed indices, so the three
 * methods must agree on that order. After each circuit update, the fuse checks the magnitude of
 * its cell current against over_current. If the current is higher, it marks itself burnt, takes
 * its cell out of the circuit and switches its meshes to a melted look. It then refreshes the
 * displayed parameters and the named entries in BLs.
 */
using UnityEngine;

using static LabProgram;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;

/// <summary>
/// 保险丝
/// trfSi1,trfSi2是保险丝上下两节
/// gmeGlass是玻璃
/// </summary>
public class _QiTa_BaoXianSi_S : ElectricsDevice
{
  // Variable names are "showName NameHead quantity"; shown names have no prefix.
  private const string NameHead = " ";
  private const string ObjShowNameHead = "";
  /// <summary>
  /// Used as both r and value of the circuit cell, and kept in step wherever it changes.
  /// </summary>
  private float resistance;       //电阻(欧姆)
  private float over_current;     //熔断电流(安培)                                  
  /// <summary>
  /// While true, the cell stays out of the circuit, so the fuse behaves as an open branch.
  /// </summary>
  private bool isBurnout = false; //是否是熔断状态

  public Transform trfSi1;
  public Transform trfSi2;
  public GameObject gmeGlass;


  /// <summary>
  /// 初始化电路模型
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void InitCircuit()
  {
    // Index order matters: float 0 is resistance, float 1 is blow current, bool 0 is burnout, bool
    // 1 is the display flag.
    labObj.floatDates.Add(resistance);
    labObj.floatDates.Add(over_current);
    labObj.boolDates.Add(isBurnout);
    labObj.boolDates.Add(isShowParam);

    //初始化节点
    nodes = new CircuitNode[2];
    nodes[0] = new CircuitNode();
    nodes[1] = new CircuitNode();

    //初始化电路模型
    cells = new CircuitCell[1];
    // Start and ApplyPropertyPanel later overwrite r and value once the stored resistance is
    // known.
    cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, resistance, resistance);

    //将电路模型加入电路中
    RunElectrics.Circuit.AddCell(cells[0]);

    SetParamText();

    // Picks a name no other object uses, restarting the scan after each clash. For example, with
    // ObjNameNO 3 and "保险丝2" taken, it tries "保险丝3" and rescans from the first object, because i =
    // -1 becomes 0 after the loop increment.
    if (!Lab3D.isLoading)
    {
      int iNo = 0;

      labObj.showName = ObjShowNameHead + "保险丝" + (Lab3D.ObjNameNO - 1 + iNo);
      for (int i = 0; i < Lab3D.labObjs.Count; i++)
        if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
        {
          iNo++;
          labObj.showName = ObjShowNameHead + "保险丝" + (Lab3D.ObjNameNO - 1 + iNo);
          i = -1;
        }
    }

    labObj.isMenuEnable = true;
    labObj.labMenu = new LabMenu();
    labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
    // iCount must match the length of both arrays below, three here.
    labObj.labMenu.iCount = 3;
    labObj.labMenu.strMenu = new string[3];
    labObj.labMenu.iMenuState = new int[3];
    labObj.labMenu.isShowing = false;
    labObj.labMenu.strMenu[0] = "显示参数";
    labObj.labMenu.iMenuState[0] = 2;
    labObj.labMenu.strMenu[1] = "设置";
    labObj.labMenu.iMenuState[1] = 2;
    labObj.labMenu.strMenu[2] = "帮助";
    labObj.labMenu.iMenuState[2] = 2;

    labObj.settingDialogName = "SettingRes_L_S";
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Start()
  {
    BL bl;//临时变情

    base.Start();

    // Restores saved state. A fuse saved as burnt has its cell removed again, so it still breaks
    // the circuit after loading.
    resistance = labObj.floatDates[0];
    over_current = labObj.floatDates[1];
    isBurnout = labObj.boolDates[0];
    isShowParam = labObj.boolDates[1];

    cells[0].r = resistance;
    cells[0].value = resistance;
    if (isBurnout)
    {
      RunElectrics.Circuit.RemoveCell(cells[0]);
    }

    SetParamText();
    SetShowParam(isShowParam);

    // Each entry's name is showName, a space, then the quantity. WriteBLToObj and
    // AfterCircuitUpdate find entries by splitting at the first space and matching the suffix.
    bl = new BL();
    bl.name = labObj.showName + " 电阻";
    // The empty type, unlike the Double entries, is what WriteBLToObj uses to pick out the
    // resistance entry.
    bl.strType = "";
    bl.strNote = BLNotes.ObjNoEdit;
    bl.strInitValue = resistance.ToString();
    bl.strValue = bl.strInitValue;
    BLs.Add(bl);

    bl = new BL();
    bl.name = labObj.showName + " 电流";
    bl.strType = BLTypes.Double;
    bl.strNote = BLNotes.ObjNoEdit;
    bl.strInitValue = cells[0].i.ToString();
    bl.strValue = bl.strInitValue;
    BLs.Add(bl);

    bl = new BL();
    bl.name = labObj.showName + " 电压";
    bl.strType = BLTypes.Double;
    bl.strNote = BLNotes.ObjNoEdit;
    bl.strInitValue = cells[0].u.ToString();
    bl.strValue = bl.strInitValue;
    BLs.Add(bl);

    bl = new BL();
    bl.name = labObj.showName + " 功率";
    bl.strType = BLTypes.Double;
    bl.strNote = BLNotes.ObjNoEdit;
    // Power is i squared times R. For example, 0.5 A through 10 Ω gives 2.5.
    float gonglv = cells[0].i * cells[0].i * resistance;
    bl.strInitValue = gonglv.ToString();
    bl.strValue = bl.strInitValue;
    BLs.Add(bl);
  }

  /// <summary>
  /// 将指定的BL赋值给对应的对象
  /// </summary>
  /// <param name="strSubBL">指定的对象的子参数名</param>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void WriteBLToObj(string strSubBL)
  {
    int i;

    // Takes the first non-Double entry that belongs to this object and ends in " 电阻". float.Parse
    // throws on text that is not a number, and a negative value such as -5 is clamped to 0.
    for (i = 0; i < BLs.Count; i++)
      if ((BLs[i].strType != BLTypes.Double)
          && (BLs[i].name.Contains(NameHead))
          && (BLs[i].name.Substring(0, BLs[i].name.IndexOf(NameHead)) == labObj.showName)
          && (BLs[i].name.EndsWith(" 电阻")))
      {
        resistance = float.Parse(BLs[i].strValue);
        if (resistance < 0)
          resistance = 0;
        cells[0].r = resistance;
        cells[0].value = resistance;
        break;
      }

    //当模拟实验中改变参数后，实验结果会自动因为改变的参数而作相应的调整
    //解决办法：参数改变后，此模拟实验重新进行一次实验

    ElectricsCommon.hasChanged = true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void AfterCircuitUpdate()
  {
    int i;

    // Copies live state back at the fixed indices, so saved data reflects the latest burnout and
    // settings.
    labObj.floatDates[0] = resistance;
    labObj.floatDates[1] = over_current;
    labObj.boolDates[0] = isBurnout;
    labObj.boolDates[1] = isShowParam;

    if (isBurnout)
    {
      labObj.labMenu.iMenuState[1] = 2;

      // The two positions and colours give the burnt and intact looks. The intact branch below
      // resets them each update.
      trfSi1.localPosition = new Vector3(-0.00226f, 0.0301f, -0.0001f);
      trfSi2.localEulerAngles = new Vector3(15f, 90f, -90f);
      gmeGlass.GetComponent<MeshRenderer>().material.color = new Color(60 / 255f, 60 / 255f, 60 / 255f, 60 / 255f);
    }
    else
    {
      labObj.labMenu.iMenuState[1] = 0;//不可设置

      trfSi1.localPosition = new Vector3(-0.00075f, 0.0301f, -0.0001f);
      trfSi2.localEulerAngles = new Vector3(0f, 90f, -90f);
      gmeGlass.GetComponent<MeshRenderer>().material.color = new Color(201 / 255f, 201 / 255f, 201 / 255f, 4 / 255f);

      // Uses the current's magnitude, so -1.2 A with over_current 1 still blows the fuse. The
      // shared hasObjBurnout flag stops this fuse from blowing once any object has already set it.
      if ((Mathf.Abs(cells[0].i) > over_current) && (!ElectricsCommon.hasObjBurnout))
      {
        ElectricsCommon.hasObjBurnout = true;

        isBurnout = true;

        SetMsgText("保险丝已熔断");
        SetTextColor(Color.yellow);
        // Removing the cell opens this branch, and later solves run without it.
        RunElectrics.Circuit.RemoveCell(cells[0]);

        SetShowMsg(true);
      }
    }

    SetParamText();
    SetShowParam(isShowParam);

    // Current and voltage are shown as magnitudes. Power uses i squared, so its sign does not
    // depend on current direction.
    for (i = 0; i < BLs.Count; i++)
      if ((BLs[i].name.Contains(NameHead))
          && (BLs[i].name.Substring(0, BLs[i].name.IndexOf(NameHead)) == labObj.showName))
        if (BLs[i].name.EndsWith(" 电阻"))
        {
          BLs[i].strValue = resistance.ToString();
        }
        else if (BLs[i].name.EndsWith(" 电流"))
        {
          BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
        }
        else if (BLs[i].name.EndsWith(" 电压"))
        {
          BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
        }
        else if (BLs[i].name.EndsWith(" 功率"))
        {
          BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
        }
  }

  /// <summary>
  /// 设置参数文本
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void SetParamText()
  {
    string strTemp = "";

    // For example, resistance 10 and blow current 1 give "电阻：10Ω", a newline, then "过流：1A".
    strTemp = "电阻：" + resistance.ToString() + "Ω";
    strTemp = strTemp + System.Environment.NewLine
        + "过流：" + over_current.ToString() + "A";

    SetParamText(strTemp);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void XiuFu()
  {
    isBurnout = false;

    SetShowMsg(false);

    SetTextColor(Color.white);
    RunElectrics.Circuit.AddCell(cells[0]);
  }

  /// <summary>
  /// 设置物体的属性面板的属性
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void SetPropertyPanel()
  {
    PropertySet propertySet;

    // The panel is rebuilt from scratch, and its four entries must stay in the order
    // ApplyPropertyPanel reads them back.
    Lab3D.propertySets.Clear();

    Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);

    Lab3D.isPropertySetsFormHasBLButton = true;

    propertySet = new PropertySet();
    propertySet.strName = "显示参数";
    propertySet.strEnd = "";
    propertySet.strType = PropertyTypes.InputField;
    propertySet.strPlaceholder = "";
    propertySet.strProperty = labObj.showName;
    propertySet.isStrCannotEmpty = true;
    propertySet.isNameOrder = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = "电阻";
    propertySet.strEnd = "(欧姆)";
    propertySet.strType = PropertyTypes.InputField;
    propertySet.strPlaceholder = "";
    propertySet.fProperty = resistance;
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    // Resistance and blow current are both declared as ranging from 0 to float.MaxValue, with both
    // ends included.
    propertySet.dmin = 0;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = "过流";
    propertySet.strEnd = "(安培)";
    propertySet.strType = PropertyTypes.InputField;
    propertySet.strPlaceholder = "";
    propertySet.fProperty = over_current;
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0;
    propertySet.isdminInclude = true;
    propertySet.dmax = float.MaxValue;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = "是否显示参数";
    propertySet.strType = PropertyTypes.InputField;
    propertySet.bProperty = isShowParam;
    Lab3D.propertySets.Add(propertySet);
  }

  /// <summary>
  /// 应用物体的属性面板的属性
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void ApplyPropertyPanel()
  {
    int i = 0;

    // Reads the entries by position in the order SetPropertyPanel added them: name, resistance,
    // blow current, display flag.
    labObj.showName = Lab3D.propertySets[i++].strProperty;
    resistance = Lab3D.propertySets[i++].fProperty;
    over_current = Lab3D.propertySets[i++].fProperty;
    isShowParam = Lab3D.propertySets[i++].bProperty;

    SetParamText();
    SetShowParam(isShowParam);

    // Only the cell's resistance changes here. Burnout state is left as it is.
    if (cells.Length > 0)
    {
      cells[0].r = resistance;
      cells[0].value = resistance;
    }
  }
}
