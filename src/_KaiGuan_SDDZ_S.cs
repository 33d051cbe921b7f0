/*
 * Models a switch with two separate resistive cells, one on nodes 0–1 and one on nodes 2–3, that
 * open and close together. TrunLaGan turns the handle angle into a state, and OnStateChanged adds
 * or removes both cells in the shared RunElectrics circuit. InitCircuit seeds the state and
 * resistance in labObj's data lists, Start reads them back and sets the handle, and
 * AfterCircuitUpdate writes them out.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class _KaiGuan_SDDZ_S : ElectricsDevice
{
    /// <summary>
    /// State 0 closes both cells; any other value opens both.
    /// </summary>
    private int state = 0;
    private float resistance = 0.1f;    //线路阻值
    public GameObject gmeHandle;

    protected override void InitCircuit()
    {        
        nodes = new CircuitNode[4];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();
        nodes[3] = new CircuitNode();

        cells = new CircuitCell[2];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        // The two cells share no node, so the two paths stay isolated from each other.
        cells[1] = new CircuitCell(nodes[2], nodes[3], CircuitCellType.R, 0, resistance);

        OnStateChanged();

        labObj.floatDates.Add(resistance);
        labObj.intDates.Add(state);

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "Advanced setting of power plant";

        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.iCount = 1;
        labObj.isMenuEnable = true;

        labObj.labMenu.isShowing = false;

        // Keeps the suffix after the last underscore, as the other switches do, so "Obj_4" shows
        // as "DoubleSwitch4".
        labObj.showName = "DoubleSwitch" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);
    }

    public override void Start()
    {
        base.Start();

        resistance = labObj.floatDates[0];
        state = labObj.intDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;
        cells[1].r = resistance;
        cells[1].value = resistance;

        // The closed state 0 turns the handle to 90°, and every other state turns it to 150°.
        if (state == 0)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        else
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
        }

        OnStateChanged();

        SetParamText();
        SetShowParam(isShowParam);
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = state;
    }

    public override void TrunLaGan(string flag, float angle)
    {

        // Angles below 0.737 close both paths, and 0.737 or above opens them.
        if (angle < 0.737)
        {
            state = 0;
        }
        else
        {
            state = 1;
        }

        OnStateChanged();
    }

    private void OnStateChanged()
    {
        if (state == 0)
        {
            RunElectrics.Circuit.AddCell(cells[0]);

            RunElectrics.Circuit.AddCell(cells[1]);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);

            RunElectrics.Circuit.RemoveCell(cells[1]);
        }
    }
}
