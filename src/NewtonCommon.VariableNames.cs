/// <summary>
/// What the field and motion objects use of NewtonCommon beyond NewtonCommon.cs: how their program
/// variables are named and what a switch variable reads when on or off, and the folder of the
/// mechanics prefabs.
/// </summary>
public static partial class NewtonCommon
{
    /// <summary>Between an object's showName and the key of one of its variables.</summary>
    public const string bl_mark = "#";

    /// <summary>The keys of a field region's variables, in the order its switch reads them.</summary>
    public static readonly string[] enumBL =
    {
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27314),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27342),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27370),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27420),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27464),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27496),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27528),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27560),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27576),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27592),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27620),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27656),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688),
        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716),
    };

    /// <summary>Value of a switch variable that is on, and of one that is off.</summary>
    public static readonly string Commitee = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
    public static readonly string Nulls = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);

    /// <summary>Resources folder of the mechanics and field prefabs.</summary>
    public const string sWorldPath = "Prefabs/Lab3DPrefabs/NewtonPrefabs/";
}
