namespace Lab.Electrics.Kernel
{
	public partial class CircuitCell
	{
		/// <summary>
		/// A cell between node1 and node2; its current i counts from node1 to node2 and its voltage
		/// u is node1's minus node2's. What r and value mean depends on the type (CircuitCellType).
		/// </summary>
		public CircuitCell(CircuitNode node1, CircuitNode node2, CircuitCellType type, float r, float value)
		{
			this.Node1 = node1;
			this.Node2 = node2;
			this.Type = type;
			this.r = r;
			this.value = value;
		}
	}
}
