namespace Lab.Electrics.Kernel
{
	/// <summary>
	/// What a cell is, and so which row ElectricsCircuit.FillHLS writes for it: R a resistor
	/// (value ohms), C a capacitor (value farads, r its series resistance), I a current source
	/// (value amperes), D a diode (r forward, value reverse resistance), U a voltage source
	/// (value volts, r its internal resistance), L an inductor (value henries, r its resistance).
	/// </summary>
	public enum CircuitCellType
	{
		R,
		C,
		I,
		D,
		U,
		L
	}
}
