/*
 * Models the device as a single R-type cell with both parameters zero, joining two new nodes, and
 * registers it with RunElectrics.Circuit; AfterCircuitUpdate only calls the base implementation.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _QiTa_JingShuSiReXiaoYing_S : ElectricsDevice
{
    protected override void InitCircuit()
    {
        this.nodes = new CircuitNode[2];
        for (int i = 0; i < this.nodes.Length; i++)
        {
            this.nodes[i] = new CircuitNode();
        }
        this.cells = new CircuitCell[1];
        this.cells[0] = new CircuitCell(this.nodes[0], this.nodes[1], CircuitCellType.R, 0f, 0f);
        RunElectrics.Circuit.AddCell(this.cells);
    }

    protected override void AfterCircuitUpdate()
    {
        base.AfterCircuitUpdate();
    }
}
