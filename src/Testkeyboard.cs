using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Testkeyboard for test and demo the featrue of keyboard
/// </summary>
public class Testkeyboard : NetworkBehaviour
{
}
