// Stands in for MegaFiers' soft-body modifier MegaSoft2D (the plug-in is not in the sources; its
// pieces Mass2D and Spring2D are, in Mass2D.cs). It lies beside them because it holds Mass2D, which
// the stand-ins' project cannot reach. Only what Spring2D uses: the masses its springs join.
using System;
using System.Collections.Generic;

[Serializable]
public class MegaSoft2D
{
    public List<Mass2D> masses = new List<Mass2D>();
}
