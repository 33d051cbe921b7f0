/*
 * Pressing T flips a flag and copies it into the static MegaModifiers.ThreadingOn, so the setting
 * is global; Start copies the initial true so both agree from the first frame.
 */
using UnityEngine;

public class MegaToggleMultiCore : MonoBehaviour
{
    bool    Enabled = true;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        MegaModifiers.ThreadingOn = Enabled;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            Enabled = !Enabled;

            MegaModifiers.ThreadingOn = Enabled;
        }
    }
}
