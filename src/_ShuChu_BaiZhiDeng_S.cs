/*
 * Models a lamp as one resistor cell between two nodes. After each circuit update it compares the
 * cell current with 1.1 times the rated current. If the current is too high, the lamp burns out:
 * the cell is removed and the light is switched off. Otherwise the resistance is rewritten and the
 * light intensity follows the current. XiuFu re-adds the cell and clears the burnout.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _ShuChu_BaiZhiDeng_S : ElectricsDevice
{
    /// <summary>
    /// While true, AfterCircuitUpdate returns at once, until XiuFu clears it.
    /// </summary>
    private bool burnout = false;
    float rated_voltage;
    float rated_power;
    float rated_current;
    float resistance;
    Light PointLight;
    protected override void InitCircuit()
    {
        PropertyPanelViewModel.Title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39460);
        PointLight = transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39394)).GetComponent<Light>();

        // Derived from P = V²/R: for example, 220 V and 40 W give 1210 ohms.
        resistance = rated_voltage * rated_voltage / rated_power;
        var itemV = new ElecPropertyItemInputFloat(rated_voltage, 0f, true, 1000f, true);
        itemV.Name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39440);
        itemV.Editable = true;
        var itemw = new ElecPropertyItemInputFloat(rated_power, 0f, true, 1000f, true);
        itemw.Name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39420);
        itemw.Editable = true;
        PropertyPanelViewModel.AddPropertyItems(new ElecPropertyItem[] { itemV, itemw });

         // These handlers only store the new values; resistance and rated current are recomputed
         // in AfterCircuitUpdate.
         itemw.OnValueChanged += () => { rated_power = itemw.Value; };
         itemV.OnValueChanged += () => { rated_voltage = itemV.Value; };
     

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0], });

    }

    protected override void AfterCircuitUpdate()
    {
        if (burnout)
        {
            return;
        }
        // For example, 40 W / 220 V ≈ 0.182 A, so burnout trips above about 0.2 A.
        rated_current = rated_power / rated_voltage;
        if (Mathf.Abs(cells[0].i ) > 1.1* rated_current )
        {
            SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37160));
            SetShowMsg(true);
            SetTextColor(Color.yellow);
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            // Zeroing the current means XiuFu sets intensity 0 when it restores the lamp.
            cells[0].i = 0;
            PointLight.intensity = 0;
            PointLight.enabled = false;
            burnout = true;
        }
        else
        {
            var i = Mathf.Abs(cells[0].i);
            var voltage = rated_voltage * rated_voltage / rated_power;
            // Writes V²/R from the current ratings, so panel edits reach the circuit here.
            cells[0].value = voltage;
            RunElectrics.Circuit.hasChanged = true;

            // Intensity is 1 at exactly the rated current.
            float m = i / rated_current;
            PointLight.enabled = true;
            PointLight.intensity = m;
        }


    }


    void XiuFu()
    {
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        SetShowMsg(false);

        SetTextColor(Color.white);

        burnout = false;

        PointLight.enabled = true;

        var i = Mathf.Abs(cells[0].i);
        // Uses the cell current as it stands, which is zero after a burnout.
        var m = i / rated_current;
        PointLight.intensity = m;
    }
}
