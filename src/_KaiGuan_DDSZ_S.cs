/*
 * Models a switch whose middle node 1 joins either node 0 or node 2 through a small resistor, or
 * joins neither. TrunLaGan picks a state from the handle angle and from where gmeDao lies, and
 * OnStateChanged then adds or removes the two cells in the shared RunElectrics circuit.
 * InitCircuit seeds the state and resistance in labObj's data lists, Start reads them back and
 * turns the handle to match, and AfterCircuitUpdate writes them out again.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class _KaiGuan_DDSZ_S : ElectricsDevice
{
    public GameObject gmeDao;
    /// <summary>
    /// State 3 closes nodes 0–1 and state 0 closes nodes 1–2, while 1 or any other value leaves
    /// both open.
    /// </summary>
    private int state = 0;
    private float resistance = 0.1f;    //线路阻值
    public GameObject gmeHandle;

    protected override void InitCircuit()
    {        
        nodes = new CircuitNode[3];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();

        cells = new CircuitCell[2];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0, resistance);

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

        // Keeps the text after the last underscore, so "Obj_2" shows as "Switch2"; a name without
        // an underscore is kept whole, since LastIndexOf then gives -1.
        labObj.showName = "Switch" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);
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

        // A state other than 0, 1 or 3 leaves the handle rotation as it is.
        if (state == 0)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 270);
        }
        else if(state == 1)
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
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = state;
    }

    public override void TrunLaGan(string flag, float angle)
    {
        if (angle < 0.737)
        {
            // The sign of gmeDao's x in this switch's local frame picks which side closes.
            Vector3 localPos = this.gameObject.transform.InverseTransformPoint(gmeDao.transform.position);
            if (localPos.x > 0)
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

    private void OnStateChanged()
    {
        if (state == 3)
        {
            // Each closing adds one cell and drops the other, so going straight from state 0 to
            // state 3 leaves only the new path in the circuit.
            RunElectrics.Circuit.AddCell(cells[0]);

            RunElectrics.Circuit.RemoveCell(cells[1]);
        }
        else if (state == 0)
        {
            RunElectrics.Circuit.AddCell(cells[1]);

            RunElectrics.Circuit.RemoveCell(cells[0]);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }
    }
}
