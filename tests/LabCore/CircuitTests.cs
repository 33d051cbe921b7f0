using Lab.Electrics.Kernel;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The electric-circuit solver (Lab.Electrics.Kernel), driven as RunElectrics_S drives it.</summary>
    [Collection("Unity")]
    public class CircuitTests
    {
        /// <summary>What RunElectrics_S.LateUpdate does each frame: hand on the shared change flag, then solve.</summary>
        static void Frame(ElectricsCircuit circuit, float dt)
        {
            if (ElectricsCommon.hasChanged)
            {
                circuit.hasChanged = true;
                ElectricsCommon.hasChanged = false;
            }
            circuit.Update(dt);
        }

        static CircuitNode[] Nodes(int n)
        {
            var nodes = new CircuitNode[n];
            for (int i = 0; i < n; i++) nodes[i] = new CircuitNode();
            return nodes;
        }

        // A cell as _DianYuan_LiXiang_S makes it: value -E, so node2 is the plus terminal.
        static CircuitCell Battery(CircuitNode minus, CircuitNode plus, float e, float r)
            => new CircuitCell(minus, plus, CircuitCellType.U, r, -e);

        [Fact]
        public void CellWithInternalResistanceDrivesResistor()
        {
            var n = Nodes(2);
            var circuit = new ElectricsCircuit();
            var cell = Battery(n[0], n[1], 1.5f, 0.5f);
            var resistor = new CircuitCell(n[1], n[0], CircuitCellType.R, 0f, 2.5f);
            circuit.AddCell(cell, resistor);
            circuit.Start();
            Frame(circuit, 0.02f);

            Assert.Equal(0.5f, resistor.i, 4);             // E/(R+r)
            Assert.Equal(1.25f, resistor.u, 4);            // terminal voltage E - I r
            Assert.Equal(0.5f, cell.i, 4);
        }

        [Fact]
        public void SeriesAndParallelResistorsShareCurrentAndVoltage()
        {
            var n = Nodes(3);
            var series = new ElectricsCircuit();
            var r1 = new CircuitCell(n[1], n[2], CircuitCellType.R, 0f, 1f);
            var r2 = new CircuitCell(n[2], n[0], CircuitCellType.R, 0f, 2f);
            series.AddCell(Battery(n[0], n[1], 6f, 0f), r1, r2);
            Frame(series, 0.02f);
            Assert.Equal(2f, r1.i, 4);
            Assert.Equal(2f, r2.i, 4);
            Assert.Equal(2f, r1.u, 4);
            Assert.Equal(4f, r2.u, 4);

            var m = Nodes(2);
            var parallel = new ElectricsCircuit();
            var battery = Battery(m[0], m[1], 6f, 0f);
            var p1 = new CircuitCell(m[1], m[0], CircuitCellType.R, 0f, 3f);
            var p2 = new CircuitCell(m[1], m[0], CircuitCellType.R, 0f, 6f);
            parallel.AddCell(battery, p1, p2);
            Frame(parallel, 0.02f);
            Assert.Equal(2f, p1.i, 4);
            Assert.Equal(1f, p2.i, 4);
            Assert.Equal(3f, battery.i, 4);
        }

        [Fact]
        public void CapacitorChargesWithTimeConstantRC()
        {
            var n = Nodes(3);
            var circuit = new ElectricsCircuit();
            var resistor = new CircuitCell(n[1], n[2], CircuitCellType.R, 0f, 1000f);
            var capacitor = new CircuitCell(n[2], n[0], CircuitCellType.C, 0f, 0.001f);  // RC = 1 s
            circuit.AddCell(Battery(n[0], n[1], 1.5f, 0f), resistor, capacitor);

            Frame(circuit, 0.01f);
            Assert.Equal(0.0015f, capacitor.i, 6);          // uncharged: all of E across R
            for (int k = 1; k < 100; k++) Frame(circuit, 0.01f);
            Assert.InRange(capacitor.u, 0.92f, 0.97f);      // 1.5 (1 - 1/e) after one RC
            for (int k = 0; k < 900; k++) Frame(circuit, 0.01f);
            Assert.InRange(capacitor.u, 1.49f, 1.5f);
            Assert.InRange(resistor.i, 0f, 0.00002f);
        }

        [Fact]
        public void InductorCurrentRisesWithTimeConstantLOverR()
        {
            var n = Nodes(2);
            var circuit = new ElectricsCircuit();
            var coil = new CircuitCell(n[1], n[0], CircuitCellType.L, 1f, 1f);   // 1 ohm, 1 H: L/R = 1 s
            circuit.AddCell(Battery(n[0], n[1], 1f, 0f), coil);

            Frame(circuit, 0.01f);
            Assert.InRange(coil.i, 0f, 0.011f);
            for (int k = 1; k < 100; k++) Frame(circuit, 0.01f);
            Assert.InRange(coil.i, 0.61f, 0.65f);           // 1 - 1/e
            for (int k = 0; k < 900; k++) Frame(circuit, 0.01f);
            Assert.Equal(1f, coil.i, 3);
        }

        [Fact]
        public void DiodeConductsOnlyForward()
        {
            foreach (bool forward in new[] { true, false })
            {
                var n = Nodes(3);
                var circuit = new ElectricsCircuit();
                var diode = forward
                    ? new CircuitCell(n[1], n[2], CircuitCellType.D, 1f, 1e6f)
                    : new CircuitCell(n[2], n[1], CircuitCellType.D, 1f, 1e6f);
                var lamp = new CircuitCell(n[2], n[0], CircuitCellType.R, 0f, 1f);
                circuit.AddCell(Battery(n[0], n[1], 1f, 0f), diode, lamp);
                Frame(circuit, 0.02f);
                circuit.hasChanged = true;                  // the next solve follows the diode's state
                Frame(circuit, 0.02f);

                if (forward) Assert.Equal(0.5f, lamp.i, 4);
                else Assert.InRange(lamp.i, 0f, 0.000002f);
            }
        }

        [Fact]
        public void CurrentSourceDrivesItsValueThroughTheLoad()
        {
            var n = Nodes(2);
            var circuit = new ElectricsCircuit();
            var load = new CircuitCell(n[0], n[1], CircuitCellType.R, 0f, 4f);
            circuit.AddCell(new CircuitCell(n[1], n[0], CircuitCellType.I, 0f, 0.5f), load);
            Frame(circuit, 0.02f);
            Assert.Equal(0.5f, System.Math.Abs(load.i), 4);
            Assert.Equal(2f, System.Math.Abs(load.u), 4);
        }

        [Fact]
        public void OpeningASwitchStopsTheCurrentAndClosingRestoresIt()
        {
            var n = Nodes(3);
            var circuit = new ElectricsCircuit();
            var lever = new CircuitCell(n[1], n[2], CircuitCellType.R, 0f, 0f);   // as _KaiGuan_DDDZ_S
            var lamp = new CircuitCell(n[2], n[0], CircuitCellType.R, 0f, 10f);
            circuit.AddCell(Battery(n[0], n[1], 5f, 0f), lever, lamp);
            Frame(circuit, 0.02f);
            Assert.Equal(0.5f, lamp.i, 4);

            circuit.RemoveCell(lever);
            Frame(circuit, 0.02f);
            Assert.Equal(0f, lamp.i, 6);
            Assert.Equal(0f, lamp.u, 6);

            circuit.AddCell(lever);
            Frame(circuit, 0.02f);
            Assert.Equal(0.5f, lamp.i, 4);
        }

        [Fact]
        public void SeparateCircuitsSolveEachOnItsOwn()
        {
            var n = Nodes(4);
            var circuit = new ElectricsCircuit();
            var lamp1 = new CircuitCell(n[1], n[0], CircuitCellType.R, 0f, 2f);
            var lamp2 = new CircuitCell(n[3], n[2], CircuitCellType.R, 0f, 3f);
            circuit.AddCell(Battery(n[0], n[1], 4f, 0f), lamp1);
            circuit.AddCell(Battery(n[2], n[3], 9f, 0f), lamp2);
            Frame(circuit, 0.02f);
            Assert.Equal(2f, lamp1.i, 4);
            Assert.Equal(3f, lamp2.i, 4);
        }

        [Fact]
        public void ClearedCircuitSolvesANewLayout()
        {
            var circuit = new ElectricsCircuit();
            var n = Nodes(2);
            circuit.AddCell(Battery(n[0], n[1], 3f, 0f), new CircuitCell(n[1], n[0], CircuitCellType.R, 0f, 1f));
            Frame(circuit, 0.02f);
            circuit.ClearCircuit();

            var m = Nodes(2);
            var lamp = new CircuitCell(m[1], m[0], CircuitCellType.R, 0f, 6f);
            circuit.AddCell(Battery(m[0], m[1], 3f, 0f), lamp);
            Frame(circuit, 0.02f);
            Assert.Equal(0.5f, lamp.i, 4);
        }
    }
}
