/*
 * A networked Unity behaviour whose serialization writes nothing and reports no change and whose
 * deserialization reads nothing, plus two static helpers that return fixed booleans.
 */
using System.Runtime.CompilerServices;
using UnityEngine.Networking;

public class Test : NetworkBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Test()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UNetVersion() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        // default(bool) is false, so OnSerialize always reports that nothing changed.
        bool changed = default(bool);
        return changed;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
    }
    internal static bool AlwaysTrue()
    {
        return true;
    }
    internal static bool AlwaysFalse()
    {
        return false;
    }
}
