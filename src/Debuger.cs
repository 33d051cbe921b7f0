using UnityEngine;

/// <summary>
/// The scripts' own log helper (no file of them holds it): passes a message on to Unity's log.
/// </summary>
public static class Debuger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
