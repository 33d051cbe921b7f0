/*
 * Models a source as one two-node circuit cell of type U whose resistance and source value are six
 * times the per-unit fields, with the voltage term negated. After each circuit update, the cell's
 * current is checked against an over-current limit to set a burnout flag and a red message. The
 * setters reject non-positive input, store the new value, then remove and re-add the cell so the
 * circuit picks it up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Lab.Electrics.Kernel;

public class _DianYuan_XuDianChi_6_S : ElectricsDevice
{
    private float resistance;
    private float voltage;
    private float over_current;
    private bool isBurnout;

    protected override void InitCircuit()
    {
        // The two nodes are the terminals, and the single cell spans nodes[0] to nodes[1].
        nodes = new CircuitNode[2];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        cells = new CircuitCell[1];

        // For example, a resistance of 0.5 gives a cell r of 3.
        cells[0] = new CircuitCell(
                   nodes[0],
                   nodes[1],
                   CircuitCellType.U,
                   resistance * 6f,
                   -voltage * 6f);

        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
    }

    protected override void AfterCircuitUpdate()
    {
        // The absolute value makes current in either direction count, and a current exactly equal
        // to over_current does not mark burnout.
        if (Mathf.Abs(cells[0].i) > over_current)
        {
            isBurnout = true;
            SetMsgText("过高电流,烧毁");
            SetTextColor(Color.red);
            SetShowMsg(true);
        }
        else
        {
            isBurnout = false;
            SetMsgText(string.Empty);
            SetTextColor(Color.white);
            SetShowMsg(false);
        }
    }

    public float GetR()
    {
        return resistance;
    }

    public bool SetR(float r, out string msg)
    {
        // Zero or negative resistance returns false with msg set and leaves the cell unchanged.
        if(r <= 0)
        {
            msg = "电源烧毁";
            return  false;
        }

        resistance = r;

        SetParamText();
        // The cell is taken out and added back so the circuit picks up the new resistance. Note
        // that cells[0].r is scaled by six, as in InitCircuit.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance * 6f;
        RunElectrics.Circuit.AddCell(cells[0]);
        msg = string.Empty;
        return true;
    }

    public float GetOverI()
    {
        return over_current;
    }

    public bool SetOverI(float i, out string msg)
    {
        // A non-positive limit is rejected and the stored limit stays as it was.
        if(i <= 0)
        {
            msg = "过小电流，烧毁";
            return false;
        }

        over_current = i;

        RunElectrics.Circuit.RemoveCell(cells[0]);
        RunElectrics.Circuit.AddCell(cells[0]);
        msg = string.Empty;

        return true;
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    protected override void SetParamText()
    {
        string text = "理想电源\n";
        text += "----------\n";
        // The displayed values are the scaled ones the cell uses, not the raw fields.
        text += "电阻：" + (resistance * 6f).ToString() + " Ω\n";
        text += "电压：" + (voltage * 6f).ToString() + " V\n";
        SetParamText(text);
    }
}
