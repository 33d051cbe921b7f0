// Stands in for MegaFiers' MegaModifiers: only its switch for multi-core (threaded) modifying.
using UnityEngine;

public class MegaModifiers : MonoBehaviour
{
    public static bool ThreadingOn;
}
