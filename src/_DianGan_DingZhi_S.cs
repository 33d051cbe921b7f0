/*
 * An inductor device for the circuit lab: one inductance cell between two nodes, with its values
 * saved to and restored from the lab object's float and bool lists. InitCircuit builds the cell
 * and menu and pushes the fields in a fixed order. Start reads them back and registers three
 * program variables keyed by the display name. AfterCircuitUpdate writes the fields back and
 * refreshes those variables from the cell. WriteBLToObj and the property panel feed new inductance
 * values in from outside.
 */
using System;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianGan_DingZhi_S : ElectricsDevice
{
  private bool isBreak;
  private float resistance;
  private float henry;
  private float over_i;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void InitCircuit()
  {
    // Slot order is henry, resistance, over_i at float indexes 0–2, with the show flag at bool
    // index 0; Start and AfterCircuitUpdate index by the same positions.
    this.labObj.floatDates.Add(this.henry);
    this.labObj.floatDates.Add(this.resistance);
    this.labObj.floatDates.Add(this.over_i);
    this.labObj.boolDates.Add(this.isShowParam);
    this.nodes = new Lab.Electrics.Kernel.CircuitNode[2];
    this.nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
    this.nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
    this.cells = new Lab.Electrics.Kernel.CircuitCell[1];
    // The single cell spans node 0 to node 1 and carries the inductance as its value and the
    // resistance as r.
    this.cells[0] = new Lab.Electrics.Kernel.CircuitCell(this.nodes[0], this.nodes[1], CircuitCellType.L, this.resistance, this.henry);
    this.RunElectrics.Circuit.AddCell(this.cells);
    this.SetParamText();
    // Naming runs only for new objects, so a loaded object keeps its saved name.
    if (!Lab3D.isLoading)
    {
      int clashCount = 0;
      bool isDuplicate = true;
      // The suffix rises until no other object shares the name: with ObjNameNO 5 and the name
      // ending in 4 already taken, clashCount becomes 1 and the name ends in 5.
      while (isDuplicate)
      {
        isDuplicate = false;
        this.labObj.showName = "储能器件" + (Lab3D.ObjNameNO - 1 + clashCount);
        for (int i = 0; i < Lab3D.labObjs.Count; ++i)
        {
          if (Lab3D.labObjs[i] != this.labObj && this.labObj.showName == Lab3D.labObjs[i].showName)
          {
            ++clashCount;
            isDuplicate = true;
            break;
          }
        }
      }
    }
    this.labObj.isMenuEnable = true;
    this.labObj.labMenu = new LabMenu();
    this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0.0f);
    // Both menu entries share state 2, matching the two-element arrays allocated below.
    this.labObj.labMenu.iCount = 2;
    this.labObj.labMenu.strMenu = new string[2];
    this.labObj.labMenu.iMenuState = new int[2];
    this.labObj.labMenu.isShowing = false;
    this.labObj.labMenu.strMenu[0] = "开始";
    this.labObj.labMenu.iMenuState[0] = 2;
    this.labObj.labMenu.strMenu[1] = "停止";
    this.labObj.labMenu.iMenuState[1] = 2;
    this.labObj.settingDialogName = "电感特性";
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void Start()
  {
    base.Start();
    // Reads back the values pushed by InitCircuit, which may by now hold values loaded from a
    // save.
    this.henry = this.labObj.floatDates[0];
    this.resistance = this.labObj.floatDates[1];
    this.over_i = this.labObj.floatDates[2];
    this.isShowParam = this.labObj.boolDates[0];
    // The resistance read from slot 1 is replaced by a fixed 1E-08 before it reaches the cell.
    this.resistance = 1E-08f;
    this.cells[0].r = this.resistance;
    this.cells[0].value = this.henry;
    this.SetParamText();
    this.SetShowParam(this.isShowParam);
    LabProgram.BL bl = new LabProgram.BL();
    bl.name = this.labObj.showName + ".IL";
    bl.strType = string.Empty;
    bl.strNote = "电感（H）";
    bl.strInitValue = this.henry.ToString();
    bl.strValue = this.henry.ToString();
    LabProgram.BLs.Add(bl);
    bl = new LabProgram.BL();
    // The .UL and .RL values start as the resistance; AfterCircuitUpdate later sets them to the
    // cell current and voltage.
    bl.name = this.labObj.showName + ".UL";
    bl.strType = "VF";
    bl.strNote = "当前电流（A）";
    bl.strInitValue = this.cells[0].i.ToString();
    bl.strValue = this.resistance.ToString();
    LabProgram.BLs.Add(bl);
    bl = new LabProgram.BL();
    bl.name = this.labObj.showName + ".RL";
    bl.strType = "VF";
    bl.strNote = "重置时间内的线圈两侧端电压";
    bl.strInitValue = this.cells[0].u.ToString();
    bl.strValue = this.resistance.ToString();
    LabProgram.BLs.Add(bl);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void WriteBLToObj(string strSubBL)
  {
    for (int i = 0; i < LabProgram.BLs.Count; ++i)
    {
      // Matches on the text before the first dot, so with show name A the entry A.x.IL also
      // matches; only the first match is used.
      if (LabProgram.BLs[i].name.Contains(".")
          && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == this.labObj.showName
          && LabProgram.BLs[i].name.EndsWith(".IL"))
      {
        // float.Parse throws on text that is not a number; negative results are clamped to zero
        // below.
        this.henry = float.Parse(LabProgram.BLs[i].strValue);
        if ((double) this.henry < 0.0)
          this.henry = 0.0f;
        this.cells[0].value = this.henry;
        break;
      }
    }
    // The changed flag is set even when no .IL entry matched.
    ElectricsCommon.hasChanged = true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void AfterCircuitUpdate()
  {
    // Uses the same slot positions as InitCircuit, so saved data stays aligned with Start's reads.
    this.labObj.floatDates[0] = this.henry;
    this.labObj.floatDates[1] = this.resistance;
    this.labObj.floatDates[2] = this.over_i;
    this.labObj.boolDates[0] = this.isShowParam;
    this.SetParamText();
    this.SetShowParam(this.isShowParam);
    for (int i = 0; i < LabProgram.BLs.Count; ++i)
    {
      if (!LabProgram.BLs[i].name.Contains("."))
        continue;
      if (!(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == this.labObj.showName))
        continue;
      // Only this object's entries are touched: .IL gets the inductance, .UL the cell current and
      // .RL the cell voltage.
      if (LabProgram.BLs[i].name.EndsWith(".IL"))
        LabProgram.BLs[i].strValue = this.henry.ToString();
      else if (LabProgram.BLs[i].name.EndsWith(".UL"))
        LabProgram.BLs[i].strValue = this.cells[0].i.ToString();
      else if (LabProgram.BLs[i].name.EndsWith(".RL"))
        LabProgram.BLs[i].strValue = this.cells[0].u.ToString();
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void SetParamText()
  {
    string strText = "储能器件[L=" + this.henry.ToString() + "Henry]";
    this.SetParamText(strText);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void XiuFu()
  {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void SetPropertyPanel()
  {
    Lab3D.propertySets.Clear();
    Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 230f, 130f);
    Lab3D.isPropertySetsFormHasBLButton = true;
    PropertySet propertySet = new PropertySet();
    propertySet.strName = "储能器件名称";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "String";
    propertySet.strPlaceholder = string.Empty;
    propertySet.strProperty = this.labObj.showName;
    propertySet.isStrCannotEmpty = true;
    propertySet.isNameOrder = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "储能器件[L=";
    propertySet.strEnd = "H";
    propertySet.strType = "Float";
    propertySet.strPlaceholder = string.Empty;
    propertySet.fProperty = this.henry;
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0.0;
    propertySet.isdminInclude = true;
    // This upper bound is float.MaxValue, so any non-negative float is accepted.
    propertySet.dmax = 3.40282346638529E+38;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "是否显示参数";
    propertySet.strType = "DropList";
    propertySet.bProperty = this.isShowParam;
    Lab3D.propertySets.Add(propertySet);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void ApplyPropertyPanel()
  {
    // Reads the panel entries by position in the order SetPropertyPanel added them: name,
    // inductance, then the show flag.
    int index = 0;
    this.labObj.showName = Lab3D.propertySets[index++].strProperty;
    this.henry = Lab3D.propertySets[index++].fProperty;
    this.isShowParam = Lab3D.propertySets[index++].bProperty;
    if (this.cells.Length > 0)
      this.cells[0].value = this.henry;
    // Marks the circuit as changed so the new inductance is picked up.
    this.RunElectrics.Circuit.hasChanged = true;
    this.SetParamText();
    this.SetShowParam(this.isShowParam);
  }
}
