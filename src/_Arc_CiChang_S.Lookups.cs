using System.Collections.Generic;

public partial class _Arc_CiChang_S
{
    // Lookup tables from a variable's key to its slot, built on first use by the switch that reads them.
    static Dictionary<string, int> ef;
    static Dictionary<string, int> eg;
}
