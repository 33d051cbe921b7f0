/*
 * Registers this GameObject with WaveVR_EventSystemGUIProvider on enable when it has a Canvas, and
 * removes it on disable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;

public class WaveVR_AddEventSystemGUI : MonoBehaviour
{
    private bool added = false;

    void OnEnable()
    {
        Canvas canvas = (Canvas)gameObject.GetComponent (typeof (Canvas));
        if (canvas != null)
        {
            // Remembered so OnDisable only removes objects that were actually added.
            added = true;
            WaveVR_EventSystemGUIProvider.AddEventGUI (gameObject);
        }
    }

    void OnDisable()
    {
        if (added)
        {
            added = false;
            WaveVR_EventSystemGUIProvider.RemoveEventGUI (gameObject);
        }
    }
}
