/*
 * A MonoBehaviour with no fields or logic; its only member is an empty constructor.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;

public class SellaViaHomeServer_S : MonoBehaviour {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SellaViaHomeServer_S()
    {
        
    }
}
