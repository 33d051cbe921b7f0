/*
 * Models a circuit device with a single cell between two nodes, whose cell values come from
 * resistance and the negated voltage. Its settings are kept in labObj.floatDates and
 * labObj.boolDates by fixed index, so they survive between InitCircuit, Start and each update.
 * Start registers five named entries in LabProgram.BLs. WriteBLToObj reads the first two of these
 * back into the cell, and AfterCircuitUpdate writes results out to all five. After every circuit
 * update the device latches isBurnout once the absolute value of cells[0].i exceeds over_current,
 * and then drops its cell from RunElectrics.Circuit. The property panel builds its rows in a fixed
 * order, and ApplyPropertyPanel reads them back by position.
 */
using JLSGUbWRWlHBPFk832;
using Lab;
using Lab.Electrics.Kernel;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Valve.VR;

public class _DianYuan_XuDianChi_3_S : ElectricsDevice
{
    float resistance;
    float voltage;
    float over_current;
    bool isBurnout;
    protected override void InitCircuit()
    {
        // The order of these appends fixes the indices that Start and AfterCircuitUpdate use:
        // floats 0 resistance, 1 voltage, 2 over_current; bools 0 isShowParam, 1 isBurnout.
        labObj.floatDates.Add (resistance);
        labObj.floatDates.Add (voltage);
        labObj.floatDates.Add (over_current);
        labObj.boolDates.Add (isShowParam);
        labObj.boolDates.Add (isBurnout);

		//设置 nodes 的值
        nodes = new CircuitNode[2];
        nodes [0] = new CircuitNode ();
        nodes [1] = new CircuitNode ();

		//设置 cells 的值	
        cells = new CircuitCell[1];
        // The cell value is always set to the negated voltage, here and in Start, WriteBLToObj and
        // SetU, so the sign convention must stay the same in all of them.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(new CircuitCell[]{ cells[0]});
        this.SetParamText();

		if(!Lab3D.isLoading){
            int j=0;
            // Gives the object a name made of a fixed prefix and a number, starting at
            // Lab3D.ObjNameNO-1. For example, with ObjNameNO 3 it starts at prefix+2. If any other
            // object already uses that name, j grows to give prefix+3.
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35070) + (Lab3D.ObjNameNO-1+j);
            for (int i=0; i<Lab3D.labObjs.Count; i++) {
                if (this.labObj !=Lab3D.labObjs[i])
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName) {
                        j+=1;
                        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35070) + (Lab3D.ObjNameNO-1+j);
                        // Setting i to -1 makes the loop's i++ restart the scan at 0, so every
                        // earlier object is checked again against the new name. The loop ends only
                        // once no other object shares the name.
                        i = -1;
                    }
                }
            }
		}

		//设置labObj的属性
		labObj.isMenuEnable =true;
		// The menu has three entries, all set to state 2. AfterCircuitUpdate later switches entry
		// 1 between 2 and 0 according to isBurnout.
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (30,30,0);
		labObj.labMenu.iCount = 3;
		labObj.labMenu.strMenu = new string[3];
		labObj.labMenu.iMenuState = new int[3];
		labObj.labMenu.isShowing =false;
		labObj.labMenu.strMenu [0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9948);
        this.labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu [1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32434);
        this.labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.strMenu [2] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10038);
        this.labObj.labMenu.iMenuState[2] = 2;
		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23674);
    }
    public override void Start()
    {
        base.Start();
        // Reloads the settings from the labObj stores by the indices fixed in InitCircuit,
        // overwriting the field values. The cell is then updated to match.
        resistance = this.labObj.floatDates[0];
        voltage = this.labObj.floatDates[1];
        over_current = this.labObj.floatDates[2];
        isShowParam = this.labObj.boolDates [0];
        isBurnout=this.labObj.boolDates[1];
        cells [0].r = resistance;
        cells [0].value = -voltage;
        // A device stored as burned out keeps its cell out of the circuit from the start.
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(new CircuitCell[]{ cells[0]});
        SetParamText();
        SetShowParam(isShowParam);
        SetParamText();
        SetShowParam(isShowParam);
        LabProgram.BL lb=null;

        // Each entry is named showName followed by a fixed suffix. WriteBLToObj and
        // AfterCircuitUpdate find entries by that prefix and suffix.
        lb=new LabProgram.BL();
        lb.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522);
        lb.strType=string.Empty;
        lb.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35082);
        lb.strValue=resistance.ToString();
        lb.strInitValue=resistance.ToString();
        LabProgram.BLs.Add(lb);

        lb=new LabProgram.BL();
        lb.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33770);
        lb.strType=string.Empty;
        lb.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35100);
        lb.strValue=voltage.ToString();
        lb.strInitValue=voltage.ToString();
        LabProgram.BLs.Add(lb);

        // This entry and the next two get the strType that WriteBLToObj skips, so they are only
        // ever written by this device. The first two entries have an empty type and can be read
        // back.
        lb=new LabProgram.BL();
        lb.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32544);
        lb.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        lb.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32552);
        lb.strValue=cells[0].i.ToString();
        lb.strInitValue=cells[0].i.ToString();
        LabProgram.BLs.Add(lb);

        lb=new LabProgram.BL();
        lb.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32560);
        lb.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        lb.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32568);
        lb.strValue=cells[0].u.ToString();
        lb.strInitValue=cells[0].u.ToString();
        LabProgram.BLs.Add(lb);

        lb=new LabProgram.BL();
        lb.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32576);
        lb.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490);
        lb.strNote=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34228);
        // Computed as cells[0].i squared times resistance. For example, i = 2 and resistance = 3
        // gives 12.
        lb.strValue=(cells[0].i*cells[0].i*resistance).ToString();
        lb.strInitValue=(cells[0].i*cells[0].i*resistance).ToString();
        LabProgram.BLs.Add(lb);
    }
    public void WriteBLToObj(string strSubBL)
    {
        // Copies edited entry values into the device. Entries whose strType matches the skipped
        // type are ignored. Of the rest, only those named with this object's showName before the
        // first separator are used.
        for(int i=0;i<LabProgram.BLs.Count;i++)
        {
            if (LabProgram.BLs [i].strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12490))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Contains (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846)))
            {
                if (LabProgram.BLs [i].name.Substring (0, LabProgram.BLs [i].name.IndexOf (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846))) == labObj.showName) {
                    if (LabProgram.BLs[i].name.EndsWith (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522)))
                    {
                        // float.Parse throws on text that is not a number. A negative result is
                        // clamped to 0, so "-5" becomes resistance 0.
                        resistance = float.Parse (LabProgram.BLs [i].strValue);
                        if (resistance < 0) {
                            resistance = 0;
                        }
                        cells [0].r = resistance;
                        cells[0].value = -voltage;
                    }
                    else if(LabProgram.BLs [i].name.EndsWith ( JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33770) ))
                    {
                        voltage =float.Parse(LabProgram.BLs [i].strValue);
                        cells [0].r = resistance;
                        cells [0].value = -voltage;
                    }
                }
            }
        }
        // Set after the loop whether or not any entry matched.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Mirrors the current settings into the stores at the same indices InitCircuit used, so
        // Start restores them on the next load.
        labObj.floatDates[0]=resistance;
        labObj.floatDates[1]=voltage;
        labObj.floatDates[2]=over_current;
        labObj.boolDates[0]=isShowParam;
        labObj.boolDates[1]=isBurnout;

        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // Trips once the magnitude passes the limit. With over_current 2, a value of -2.5
            // trips, but exactly 2 does not. The flag stays set, because only XiuFu clears it.
            if (Mathf.Abs(cells[0].i) > this.over_current)
            {
                isBurnout = true;
                this.SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34250));
                this.SetTextColor(Color.yellow);
                SetShowMsg(true);
                // Removing the cell takes the device out of later circuit solutions until XiuFu
                // adds it back.
                RunElectrics.Circuit.RemoveCell(new CircuitCell[]{ cells[0]});
            }
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Pushes the latest values into every entry named with this showName, including the three
        // typed entries that WriteBLToObj skips.
        for(int i=0;i<LabProgram.BLs.Count;i++)
        {
            if (LabProgram.BLs[i].name.Contains (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846)))
            {
                if (LabProgram.BLs [i].name.Substring (0, LabProgram.BLs [i].name.IndexOf (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846))) == labObj.showName) {
                    if (LabProgram.BLs [i].name.EndsWith (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32522)))
                    {
                        LabProgram.BLs [i].strValue =resistance.ToString();
                    }
                    else if (LabProgram.BLs [i].name.EndsWith (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33770)))
                    {
                        LabProgram.BLs [i].strValue = voltage.ToString();
                    }
                    else if (LabProgram.BLs [i].name.EndsWith ( JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32544)))
                    {
                        LabProgram.BLs [i].strValue =cells[0].i.ToString();
                    }
                    else if (LabProgram.BLs [i].name.EndsWith ( JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32560)))
                    {
                        LabProgram.BLs [i].strValue =(-cells[0].u).ToString();
                    }
                    else if (LabProgram.BLs [i].name.EndsWith ( JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32576)))
                    {
                        LabProgram.BLs [i].strValue =(cells[0].i*cells[0].i*resistance).ToString();
                    }
                }
            }
        }
    }
    public float GetR()
    {
        return resistance;
    }
    /// <summary>
    /// Removing and re-adding the cell lets the circuit pick up the new r. The re-add is skipped
    /// while burned out, so the cell stays out. There is no range check here, and the method always
    /// returns true with an empty msg.
    /// </summary>
    public bool SetR(float r,out string msg)
    {
        resistance =r;
        SetParamText();
        RunElectrics.Circuit.RemoveCell(new CircuitCell[]{ cells[0]});
        cells [0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(new CircuitCell[]{ cells[0]});
        msg = string.Empty;
        return true;
    }
    /// <summary>
    /// Follows the same remove and re-add pattern as SetR, storing the negated voltage in the cell
    /// value.
    /// </summary>
    public bool SetU(float voltage,out string msg)
    {
        this.voltage = voltage;
        SetParamText();
        RunElectrics.Circuit.RemoveCell(new CircuitCell[]{ cells[0]});
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(new CircuitCell[]{ cells[0]});
        msg = string.Empty;
        return true;
    }
    public bool SetOverI(float i,out string msg)
    {
        // A limit of zero or less is refused with a message and returns false, leaving
        // over_current unchanged.
        if (i <= 0)
        {
            msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34268);
            return false;
        }
        over_current = i;
        RunElectrics.Circuit.RemoveCell(new CircuitCell[]{ cells[0]});
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(new CircuitCell[]{ cells[0]});
        msg = string.Empty;
        return true;
    }
    public bool IsBurnout()
    {
        return isBurnout;
    }
    protected override void SetParamText()
    {
        string strParam=string.Empty;

        // Builds the label text with voltage first and resistance second, each placed between
        // fixed strings.
        strParam = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34290) + voltage.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34302);
        strParam = strParam + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34310) + resistance.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32866);

        SetParamText(strParam);
    }
    /// <summary>
    /// Reverses the burnout step in AfterCircuitUpdate. It clears the flag, hides the message,
    /// restores the white text colour and puts the cell back into the circuit.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(new CircuitCell[]{ cells[0]});
    }
    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        // Rows are added in this order: name, voltage, resistance, over_current, show flag.
        // ApplyPropertyPanel reads them back by position, so the two methods must keep the same
        // order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect=new Rect(0,0,230,180);
        Lab3D.isPropertySetsFormHasBLButton=true;

        //设置属性板属性										
        ps=new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32642);
        ps.strEnd=string.Empty;
        ps.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7302);
        ps.strPlaceholder=string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty=true;
        ps.isNameOrder=true;
        Lab3D.propertySets.Add(ps);

        ps=new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34326);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34336);
        ps.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
        ps.strPlaceholder=string.Empty;
        ps.fProperty = voltage;
        ps.isStrCannotEmpty=true;
        ps.isdMinMax=true;
        // Each numeric row accepts values from 0 up to float.MaxValue, both ends included.
        ps.dmin=0;
        ps.isdminInclude=true;
        ps.dmax=float.MaxValue;
        ps.isdmaxInclude=true;
        Lab3D.propertySets.Add(ps);

        ps=new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34344);
        ps.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32656);
        ps.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
        ps.strPlaceholder=string.Empty;
        ps.fProperty=resistance;
        ps.isStrCannotEmpty=true;
        ps.isdMinMax=true;
        ps.dmin=0;
        ps.isdminInclude=true;
        ps.dmax=float.MaxValue;
        ps.isdmaxInclude=true;
        Lab3D.propertySets.Add(ps);

        ps=new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34354);
        ps.strEnd=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32678);
        ps.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7318);
        ps.strPlaceholder=string.Empty;
        ps.fProperty=over_current;
        ps.isStrCannotEmpty=true;
        ps.isdMinMax=true;
        ps.dmin=0;
        ps.isdminInclude=true;
        ps.dmax=float.MaxValue;
        ps.isdmaxInclude=true;
        Lab3D.propertySets.Add(ps);

        ps=new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32700);
        ps.strType=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7358);
        ps.bProperty=isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    //必须重载ApplyPropertyPanel()这个函数
    protected override void ApplyPropertyPanel()
    {
        int i=0;

        string msg;
        msg = string.Empty;
        // The running index i follows the row order set in SetPropertyPanel.
        labObj.showName=Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance=Lab3D.propertySets[i++].fProperty;
        float overI =Lab3D.propertySets[i++].fProperty;
        this.isShowParam = Lab3D.propertySets[i++].bProperty;
        SetShowParam(isShowParam);
        SetU(voltage, out msg);
        // A panel value of 0 passes the panel's range, but SetOverI returns false and keeps the
        // old limit. Its msg is not shown anywhere. Each setter removes the cell and re-adds it
        // unless the device is burned out.
        SetOverI(overI,out msg);
        SetR(resistance,out msg);
    }
}
