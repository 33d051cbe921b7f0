using System.Collections.Generic;

public partial class _TanHuang_S
{
    // Lookup tables from a variable's key to its slot, built on first use by the switch that reads them.
    static Dictionary<string, int> fe;
    static Dictionary<string, int> ff;
    static Dictionary<string, int> fg;
    static Dictionary<string, int> fh;
}
