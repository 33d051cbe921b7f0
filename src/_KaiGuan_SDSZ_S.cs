/*
 * Models a two-pole switch as two chains of resistive cells whose circuit membership follows an
 * integer state. InitCircuit builds the nodes and cells, sets up the menu and appends state and
 * resistance to the saved-data lists. Start then restores both from those lists, applies the
 * resistance to every cell, turns the handle and applies the cell set. TrunLaGan derives a new
 * state from the handle angle and the blade position, OnStateChanged swaps cells in the shared
 * circuit, and AfterCircuitUpdate writes the values back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _KaiGuan_SDSZ_S:ElectricsDevice  {

    public GameObject gmeDao;//目标刀

    /// <summary>
    /// 0表示合上，1表示断开。尽量不用bool因为要存储
    /// </summary>
    private int state;
    private float resistance;  //电阻

    public GameObject gmeHandle;//手操作杆

    #region MyRegion

    protected override void InitCircuit()
    {

        // The six nodes form two chains, 0-1-2 and 3-4-5, and each chain has two cells that share
        // its middle node.
        nodes = new CircuitNode[6];
        for(int i=0;i < 6;i++)
        {
           
            nodes[i] = new CircuitNode();
        }
        cells = new Lab.Electrics.Kernel.CircuitCell[4];
        // Cells 0 and 2 are the pair connected in state 3, and cells 1 and 3 are the pair
        // connected in state 0.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R,   0, resistance);
        cells[1] = new Lab.Electrics.Kernel.CircuitCell(nodes[1], nodes[2], Lab.Electrics.Kernel.CircuitCellType.R,   0, resistance);
        cells[2] = new Lab.Electrics.Kernel.CircuitCell(nodes[3], nodes[4], Lab.Electrics.Kernel.CircuitCellType.R,   0, resistance);
        cells[3] = new Lab.Electrics.Kernel.CircuitCell(nodes[4], nodes[5], Lab.Electrics.Kernel.CircuitCellType.R,   0, resistance);
        #region menu
        labObj.isMenuEnable = true; //启用菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount= 1;
        labObj.labMenu.strMenu = new string[1];
       
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "菜单";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        #endregion
        // Start and AfterCircuitUpdate use index 0, which holds these values only if both lists
        // were empty before this call.
        labObj.intDates.Add(state);
        labObj.floatDates.Add(resistance);
        OnStateChanged();
        // For a name "X_3", LastIndexOf gives 1, so the substring starts at 2 with length 3-1-1=1,
        // giving "3". Without an underscore, LastIndexOf gives -1 and the whole name is used.
        labObj.showName = "刀闸S" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1 ,  labObj.name.Length - labObj.name.LastIndexOf("_") -1);//设置被测名字
    }

    public override void Start()
    {
        base.Start();
        // The saved values replace the ones that were used when the cells were built.
        state = labObj.intDates[0];
        resistance = labObj.floatDates[0];
        //根据初始参数设置电阻
        cells[0].r = resistance;
        cells[0].value = resistance;
        cells[1].r = resistance;
        cells[1].value = resistance;
        cells[2].r = resistance;
        cells[2].value = resistance;
        cells[3].r = resistance;
        cells[3].value = resistance;
        // Handle rotation about z is 270 for state 0, 150 for state 1 and 90 for state 3. Any
        // other value leaves the rotation as it is.
        if (state == 0)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 270);
        }
        else if (state == 1)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
        }
        else if (state == 3)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        OnStateChanged();
        SetParamText();
        SetShowParam(isShowParam);
    }

    protected override void AfterCircuitUpdate()
    {
        // This runs after each circuit update, so the saved data keeps the current values.
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = state;
    }

    public override void TrunLaGan(string flag, float angle)//改变状态方法
    {
        //angle是拉杆旋转的角度
        Vector3 localPos = gameObject.transform.InverseTransformPoint(gmeDao.transform.position);
        // For example, an angle of 0.5 gives state 3 with the blade at local x 0.2, or state 0 at
        // x -0.2. An x of exactly 0 also gives state 0, and an angle of 0.8 gives state 1.
        if (angle < 0.737)
        {
            if(localPos.x > 0)
            {
                state = 3;
            }
            else
            {
                state = 0;
            }


        }
        else
        {
            state = 1;
        }
       
        OnStateChanged();
    }


    /// <summary>
    /// In each branch the cells are added before the others are removed. Any state other than 0 or
    /// 3 removes all four cells.
    /// </summary>
    private void OnStateChanged()
    {
        if (state == 0)
        {          
            
            {
                RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[1] });
                RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[3] });
                RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
                RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[2] });
            }
        }
        else
        {
            
            if (state != 3)
            {
                
                {
                    RunElectrics.Circuit.RemoveCell(cells);
                }
                
            }
            else
            {
                
                {
                    RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
                    RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[2] });
                    RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[1] });

                    RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[3] });

                }
                
            }
            
            
        }
    }

    private void XiuFu()
    {
    }

    #endregion
}
