/*
 * Simulates an electric circuit in time steps by building and solving one linear system per step,
 * whose unknowns are each cell's current and each node's voltage. AddCell and RemoveCell edit the
 * cell and node lists and flag a rebuild; Update calls Doing, which runs Calculate only when
 * hasChanged is set, the last run was not stable or a rebuild is pending. Calculate first makes
 * the graph connected with Link and numbers the unknowns with AllocationX, then fills A and B with
 * FillHLS, solves them in place with SolveHLS, and copies x back into node voltages and cell
 * currents and voltages. Inductor and capacitor cells keep their previous-step values, so each
 * solve advances them by one step of delta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Lab.Electrics.Kernel
{
    [Serializable]
    public class ElectricsCircuit
    {
        /// <summary>
        /// Gates the matrix dumps in PrintHLS and the cell listing in Update.
        /// </summary>
        private static bool DEBUG;

        public static float ZERO_I = 0.00000001f;
        public static float ZERO_U = 0.000001f;
        /// <summary>
        /// Public flag that makes Doing recalculate; ClearCircuit sets it and Calculate resets it
        /// before solving.
        /// </summary>
        public bool hasChanged = false;
        /// <summary>
        /// Upper bound on unknowns, counting cells, nodes and temporary links; A, B and x are sized
        /// from it in the constructor, so it must not grow after an instance exists, because
        /// ClearCircuit loops up to the current MAX.
        /// </summary>
        public static int MAX = 1000;
        private bool electric;

        /// <summary>
        /// Set whenever the cell or node lists change; Calculate then relinks and renumbers the
        /// unknowns before solving.
        /// </summary>
        private bool needRebuild;
        /// <summary>
        /// Doing recalculates while this is false; Calculate and ClearCircuit set it true.
        /// </summary>
        private bool isStable;
        private bool needRedo;
        private List<CircuitCell> cells;
        private List<CircuitNode> nodes;
        /// <summary>
        /// Number of unknowns in use, cells.Count plus nodes.Count after Link; only the top-left
        /// xCount square of A is filled and solved.
        /// </summary>
        private int xCount;
        /// <summary>
        /// Rows 0 to cells.Count-1 hold one branch equation per cell, the next rows one current
        /// balance per node, and the last row is replaced by the reference-voltage equation.
        /// </summary>
        private double[,] A;
        /// <summary>
        /// B is the right-hand side and x the solution, both indexed by the xID of cells and nodes.
        /// </summary>
        private double[] B, x;

        /// <summary>
        /// An empty circuit; A, B and x have room for MAX unknowns, which ClearCircuit and
        /// Calculate rely on.
        /// </summary>
        public ElectricsCircuit()
        {
            cells = new List<CircuitCell>();
            nodes = new List<CircuitNode>();
            A = new double[MAX, MAX];
            B = new double[MAX];
            x = new double[MAX];
            isStable = true;
            // A new circuit starts with a rebuild pending, so the first Calculate links and
            // numbers it.
            needRebuild = true;
        }

        /// <summary>
        /// Adds each non-null cell once and registers its non-null end nodes once; any addition
        /// flags a rebuild. Afterwards every TempCircuitCell is dropped from the list, even one
        /// passed in here, so Link recreates only the links the new layout still needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCell(params CircuitCell[] cs)
        {
            CircuitCell last;
            int idx, rem;

            if (cs == null || cs.Length == 0)
            {
                return;
            }
            for (idx = 0; idx < cs.Length; idx++)
            {
                last = cs[idx];
                if (last == null)
                {
                    continue;
                }
                if (!cells.Contains(last))
                {
                    cells.Add(last);
                    needRebuild = true;
                }
                if (last.Node1 != null && !nodes.Contains(last.Node1))
                {
                    nodes.Add(last.Node1);
                    needRebuild = true;
                }
                if (last.Node2 != null && !nodes.Contains(last.Node2))
                {
                    nodes.Add(last.Node2);
                    needRebuild = true;
                }
            }
            // Walks backwards so removing an element does not skip the one after it.
            for (rem = cells.Count - 1; rem >= 0; rem--)
            {
                if (cells[rem] is TempCircuitCell)
                {
                    cells.Remove(cells[rem]);
                    needRebuild = true;
                }
            }
        }

        /// <summary>
        /// Zeroes each listed cell's current, voltage and both node voltages before detaching it,
        /// so values left in the removed objects read zero; temporary links are then dropped as in
        /// AddCell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveCell(params CircuitCell[] cs)
        {
            int index, rem;

            if (cs == null || cs.Length == 0)
            {
                return;
            }
            for (index = 0; index < cs.Length; index++)
            {
                CircuitCell cell = cs[index];
                if (cell == null)
                {
                    continue;
                }
                cell.i = 0f;
                cell.u = 0f;
                cell.Node1.v = 0f;
                cell.Node2.v = 0f;
                cells.Remove(cell);
                needRebuild = true;
            }
            for (rem = cells.Count - 1; rem >= 0; rem--)
            {
                if (cells[rem] is TempCircuitCell)
                {
                    cells.Remove(cells[rem]);
                    needRebuild = true;
                }
            }
            // Drops every node that no remaining cell touches, which costs nodes times cells
            // comparisons.
            for (rem = nodes.Count - 1; rem >= 0; rem--)
            {
                bool canRemove = true;
                foreach (CircuitCell other in cells)
                {
                    if (nodes[rem] == other.Node1 || nodes[rem] == other.Node2)
                    {
                        canRemove = false;
                        break;
                    }
                }
                if (canRemove)
                {
                    nodes.RemoveAt(rem);
                    needRebuild = true;
                }
            }
        }

        /// <summary>
        /// Empties the circuit and zeroes the whole MAX by MAX matrix, a million entries at the
        /// default MAX, not only the xCount square; with hasChanged set, the next Doing still calls
        /// Calculate, which returns at once on an empty circuit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearCircuit()
        {
            int row, column;

            hasChanged = true;
            cells.Clear();
            nodes.Clear();
            xCount = 0;
            for (row = 0; row < MAX; row++)
            {
                for (column = 0; column < MAX; column++)
                {
                    A[row, column] = 0.0;
                }
                B[row] = 0.0;
                x[row] = 0.0;
            }
            isStable = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsElectric()
        {
            return electric;
        }

        /// <summary>
        /// A nonzero code from Calculate, 1 for too many unknowns and 2 for a singular system, is
        /// only logged, and x is not copied into the nodes and cells in that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Doing(float delta)
        {
            int free;

            if (hasChanged || !isStable || needRebuild)
            {
                free = Calculate(delta);
                if (free != 0)
                {
                    UnityEngine.Debug.LogError("Circuit calculation failed!");
                }
            }
        }


        /// <summary>
        /// Returns 0 on success or on an empty circuit, 1 when cells plus nodes exceed MAX, and 2
        /// when SolveHLS finds a singular system.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int Calculate(float delta)
        {
            int row, column;

            hasChanged = false;
            isStable = true;
            if (cells.Count == 0 || nodes.Count == 0)
            {
                needRebuild = false;
                return 0;
            }
            if (needRebuild)
            {
                needRebuild = false;
                Link();
                // Counted after Link because it may add temporary cells; e.g., 3 cells and 2 nodes
                // give 5 unknowns, with cells at xID 0 to 2 and nodes at 3 and 4.
                xCount = cells.Count + nodes.Count;
                if (xCount > ElectricsCircuit.MAX)
                {
                    return 1;
                }
                AllocationX();
            }
            do
            {
                // FillHLS assigns only the entries each equation uses, so values from the previous
                // step must be cleared first; only the xCount square is touched.
                for (row = 0; row < xCount; row++)
                {
                    for (column = 0; column < xCount; column++)
                    {
                        A[row, column] = 0.0;
                    }
                    B[row] = 0.0;
                    x[row] = 0.0;
                }
                FillHLS(delta);
                if (SolveHLS() == 1)
                {
                    return 2;
                }
                needRedo = false;
                // Node voltages are copied first because each cell's voltage is then taken as
                // Node1.v minus Node2.v.
                foreach (CircuitNode node in nodes)
                {
                    node.v = Convert.ToSingle(x[node.xID]);
                }
                foreach (CircuitCell cell in cells)
                {
                    cell.i = Convert.ToSingle(x[cell.xID]);
                    cell.u = cell.Node1.v - cell.Node2.v;
                }
                if (!needRedo)
                {
                    return 0;
                }
                UnityEngine.Debug.LogError("Circuit needs recalculation!");
                foreach (CircuitCell cell in cells)
                {
                    switch (cell.Type)
                    {
                        case CircuitCellType.L:
                        case CircuitCellType.C:
                            cell.u = cell.old_u;
                            cell.i = cell.old_i;
                            break;
                    }
                }
            } while (needRedo);
            return 0;
        }

        /// <summary>
        /// Gaussian elimination with partial pivoting on A and B in place, then back substitution
        /// into x; returns 1 for a singular matrix and 0 otherwise. A column whose best pivot is
        /// zero is skipped, leaving a zero on the diagonal that back substitution then reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int SolveHLS()
        {
            int l, i, k, pivot;
            double cache;

            PrintHLS("Before gauss: ");
            for (l = 0; l < xCount; l++)
            {
                pivot = l;
                for (k = l + 1; k < xCount; k++)
                {
                    // Takes the row with the largest magnitude in column l to limit rounding
                    // error.
                    if (Math.Abs(A[k, l]) > Math.Abs(A[pivot, l]))
                    {
                        pivot = k;
                    }
                }
                if (A[pivot, l] == 0.0)
                {
                    continue;
                }
                if (pivot != l)
                {
                    cache = B[l];
                    B[l] = B[pivot];
                    B[pivot] = cache;
                    // Columns left of l are already zero in both rows, so the swap starts at l.
                    for (i = l; i < xCount; i++)
                    {
                        cache = A[l, i];
                        A[l, i] = A[pivot, i];
                        A[pivot, i] = cache;
                    }
                }
                // Scales the pivot row so A[l, l] becomes 1; back substitution relies on this and
                // never divides by the diagonal.
                cache = A[l, l];
                for (i = l; i < xCount; i++)
                {
                    A[l, i] /= cache;
                }
                B[l] /= cache;
                // Clears column l in every lower row; e.g., with pivot row [1, 0.5] and A[k, l] =
                // 4, row k loses 4 and 2 from those two entries.
                for (k = l + 1; k < xCount; k++)
                {
                    cache = A[k, l];
                    for (i = l; i < xCount; i++)
                    {
                        A[k, i] -= A[l, i] * cache;
                    }
                    B[k] -= B[l] * cache;
                }
                PrintHLS("After gauss: " + l);
            }
            PrintHLS("After gauss: ");
            for (k = xCount - 1; k >= 0; k--)
            {
                // A zero diagonal comes from a skipped column, so the system has no unique
                // solution.
                if (A[k, k] == 0.0)
                {
                    x[k] = 0.0;
                    return 1;
                }
                x[k] = B[k];
                for (i = k + 1; i < xCount; i++)
                {
                    x[k] -= x[i] * A[k, i];
                }
            }
            PrintHLS("Result: ");
            return 0;
        }

        /// <summary>
        /// Logs each row of A followed by its B entry, then x, only when DEBUG is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintHLS(string title)
        {
            if (DEBUG)
            {
                UnityEngine.Debug.Log("===== " + title + " =====");
                string output;
                for (int counter = 0; counter < xCount; counter++)
                {
                    output = "[" + counter + "] ";
                    for (int cnt2 = 0; cnt2 < xCount; cnt2++)
                        output = output + A[counter, cnt2] + " ";
                    output = output + B[counter];
                    UnityEngine.Debug.Log(output);
                }
                output = "x: ";
                for (int counter = 0; counter < xCount; counter++)
                {
                    output = output + x[counter] + " ";
                }
                UnityEngine.Debug.Log(output);
                UnityEngine.Debug.Log(string.Empty);
            }
        }

        /// <summary>
        /// Flood-fills from nodes[0]; the first node not reached gets a TempCircuitCell of type R
        /// to nodes[0], and the fill restarts until all nodes are reached. Without this a separate
        /// piece has no voltage reference and the system is singular. A circuit in three separate
        /// pieces gets two links after three passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Link()
        {
            bool allLinked;

            if (nodes.Count != 0)
            {
                do
                {
                    allLinked = true;
                    foreach (CircuitNode node in nodes)
                    {
                        node.isLinked = false;
                    }
                    SetLinked(nodes[0]);
                    foreach (CircuitNode node in nodes)
                    {
                        if (!node.isLinked)
                        {
                            TempCircuitCell temp = new TempCircuitCell(nodes[0], node, CircuitCellType.R, 0f, 0f);
                            cells.Add(temp);
                            allLinked = false;
                            break;
                        }
                    }
                } while (!allLinked);
            }
        }

        /// <summary>
        /// Depth-first marking through cells in either direction; recursion can go as deep as the
        /// number of nodes, and both nodes of every cell must be non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLinked(CircuitNode node)
        {
            node.isLinked = true;
            foreach (CircuitCell cell in cells)
            {
                if (cell.Node1 == node && !cell.Node2.isLinked)
                {
                    SetLinked(cell.Node2);
                }
                else if (cell.Node2 == node && !cell.Node1.isLinked)
                {
                    SetLinked(cell.Node1);
                }
            }
        }

        /// <summary>
        /// Cell currents take xID 0 to cells.Count-1 and node voltages follow, matching the row
        /// layout FillHLS writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AllocationX()
        {
            xCount = 0;
            foreach (CircuitCell cell in cells)
            {
                cell.xID = xCount++;
            }
            foreach (CircuitNode node in nodes)
            {
                node.xID = xCount++;
            }
        }

        /// <summary>
        /// Writes one branch row per cell in list order, then one current balance row per node. The
        /// node rows sum to zero, so one is redundant and the last is overwritten to fix nodes[0]
        /// at voltage 0. Branch rows read v1 - v2 minus a resistance times i equals B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillHLS(float delta)
        {
            int row, column, reference;
            float cache;

            row = 0;
            foreach (CircuitCell cell in cells)
            {
                switch (cell.Type)
                {
                    // Ohm's law v1 - v2 = value * i, so value acts as the resistance.
                    case CircuitCellType.R:
                        A[row, cell.Node1.xID] = 1.0;
                        A[row, cell.Node2.xID] = -1.0;
                        A[row, cell.xID] = -cell.value;
                        B[row] = 0.0;
                        row++;
                        break;

                    // Capacitor with series resistance r: v1 - v2 - r*i = e, where e advances by
                    // the trapezoid rule e = old_e + (i + old_i)/2 * delta / value; e.g., old_e 1,
                    // currents 0.2 and 0.4, delta 0.1 and value 0.5 give e = 1.06.
                    case CircuitCellType.C:
                        A[row, cell.Node1.xID] = 1.0;
                        A[row, cell.Node2.xID] = -1.0;
                        A[row, cell.xID] = -cell.r;
                        cache = cell.old_e + (cell.i + cell.old_i) * 0.5f * delta / cell.value;
                        // If e would move past old_u from one side to the other, e is clamped to
                        // old_u, the row becomes v1 - v2 - i = old_u, and u and i are zeroed
                        // before being saved as the old values.
                        if ((cell.old_u - cell.old_e > 0f && cell.old_u - cache < 0f)
                            || (cell.old_u - cell.old_e < 0f && cell.old_u - cache > 0f))
                        {
                            cache = cell.old_u;
                            A[row, cell.xID] = -1.0;
                            cell.u = 0f;
                            cell.i = 0f;
                        }
                        B[row] = cache;
                        // Saves this step's e, u and i; cell.i here is still the last solved
                        // current, because x is copied back only after solving.
                        cell.old_e = cache;
                        cell.old_u = cell.u;
                        cell.old_i = cell.i;
                        row++;
                        ElectricsCommon.hasChanged = true;
                        break;

                    // Current source: the row reads i = -value, with no node terms.
                    case CircuitCellType.I:
                        A[row, cell.xID] = 1.0;
                        B[row] = -cell.value;
                        row++;
                        break;

                    // Diode as a two-valued resistor chosen from the last solved current: r while
                    // i is positive, value otherwise; B stays 0 from the clearing in Calculate.
                    case CircuitCellType.D:
                        A[row, cell.Node1.xID] = 1.0;
                        A[row, cell.Node2.xID] = -1.0;
                        if (cell.i > 0f)
                        {
                            A[row, cell.xID] = -cell.r;
                        }
                        else
                        {
                            A[row, cell.xID] = -cell.value;
                        }
                        row++;
                        break;

                    // Voltage source with internal resistance r: v1 - v2 - r*i = value.
                    case CircuitCellType.U:
                        A[row, cell.Node1.xID] = 1.0;
                        A[row, cell.Node2.xID] = -1.0;
                        A[row, cell.xID] = -cell.r;
                        B[row] = cell.value;
                        row++;
                        break;

                    // Inductor by backward Euler, v1 - v2 = r*i + value*(i - i_prev)/delta, so
                    // delta must not be zero; e.g., r 1, value 0.5 and delta 0.1 give a
                    // coefficient of -6 and B = -5 * i_prev.
                    case CircuitCellType.L:
                        A[row, cell.Node1.xID] = 1.0;
                        A[row, cell.Node2.xID] = -1.0;
                        A[row, cell.xID] = -cell.r - cell.value / delta;
                        B[row] = -cell.value / delta * cell.i;
                        cell.old_u = cell.u;
                        cell.old_i = cell.i;
                        row++;
                        ElectricsCommon.hasChanged = true;
                        break;
                }
            }
            // Each cell enters a node row with +1 where the node is its Node1 and -1 where it is
            // its Node2, so the row states that the currents balance.
            foreach (CircuitNode node in nodes)
            {
                foreach (CircuitCell cell in cells)
                {
                    if (node == cell.Node1)
                        A[row, cell.xID] = 1.0;
                    else if (node == cell.Node2)
                        A[row, cell.xID] = -1.0;
                }
                row++;
            }
            // Steps back to the last node row and turns it into v(nodes[0]) = 0.
            row--;
            reference = nodes[0].xID;
            A[row, reference] = 1.0;
            for (column = 0; column < xCount; column++)
            {
                if (column != reference)
                {
                    A[row, column] = 0.0;
                }
            }
            B[reference] = 0.0;
        }

        /// <summary>
        /// Makes the next Calculate relink and renumber the unknowns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            needRebuild = true;
        }

        /// <summary>
        /// Advances the circuit by delta, which the inductor equation divides by, then lists every
        /// cell between its nodes when DEBUG is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(float delta)
        {
            int i;
            CircuitCell temp;
            Doing(delta);
            if (DEBUG)
            {
                UnityEngine.Debug.Log("Circuit cells:");
                for (i = 0; i < cells.Count; i++)
                {
                    temp = cells[i];
                    UnityEngine.Debug.Log(i.ToString("00") + " " + temp.Node1.ToString() + " - " + temp.ToString() + " - " + temp.Node2.ToString());
                }
                UnityEngine.Debug.Log(float.MaxValue + " " + float.MinValue);
                UnityEngine.Debug.Log(string.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
        }

    }
}
