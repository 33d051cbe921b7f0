/*
 * Static helpers return constant boolean values, true and false respectively, without any state.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour {
    internal static bool AlwaysTrue()
    {
        return true;
    }

    internal static bool AlwaysFalse()
    {
        return false;
    }
}
