/*
 * Defines serializable circuit data: CircuitNode carries a voltage, and CircuitCell links two
 * nodes and carries resistance, current, voltage and value fields. TempCircuitCell passes its
 * constructor arguments unchanged to the base CircuitCell constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace Lab.Electrics.Kernel
{
	[Serializable]
	public class CircuitNode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// For example, xID 3 and v 1.5 give "Id:3 CircuitNode voltage:1.5".
			return "Id:" + this.xID + " CircuitNode voltage:" + this.v;
		}

		public float v;

		internal bool isLinked;

		internal int xID;
	}
}

namespace Lab.Electrics.Kernel
{
	[Serializable]
	public partial class CircuitCell
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The type name and xID are joined with no separator between them.
			return string.Concat(new object[]
			{
				"CircuitCell:",
				this.Type.ToString(),
				this.xID,
				" R:",
				this.r,
				" I:",
				this.i,
				" U:",
				this.u,
				",value:",
				this.value
			});
		}

		internal CircuitCellType Type;

		public CircuitNode Node1;

		public CircuitNode Node2;

		public float r;

		public float e;

		public float old_e;

		public float value;

		public float i;

		public float u;

		internal float old_u;

		internal float old_i;

		internal int xID;
	}
}

namespace Lab.Electrics.Kernel
{
	internal class TempCircuitCell : CircuitCell
	{
		/// <summary>
		/// Adds no state; all five arguments go straight to the base constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TempCircuitCell(CircuitNode node1, CircuitNode node2, CircuitCellType type, float r, float arg) : base(node1, node2, type, r, arg)
		{
		}
	}
}
