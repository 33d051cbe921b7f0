// Stands in for the HTC Wave VR SDK (namespace wvr and the WaveVR_ scripts). No headset is
// present: the native types are plain data, the pointer and beam components do nothing, and the
// GUI provider only keeps the list of canvases registered for the Wave event system.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace wvr
{
    public enum WVR_InputId
    {
        WVR_InputId_Alias1_System = 0,
        WVR_InputId_Alias1_Menu = 1,
        WVR_InputId_Alias1_Grip = 2,
        WVR_InputId_Alias1_Touchpad = 16,
        WVR_InputId_Alias1_Trigger = 17,
    }

    public enum WVR_EventType
    {
        WVR_EventType_Quit = 1000,
    }

    public struct WVR_Vector2f_t
    {
        public float v0;
        public float v1;
    }

    public struct WVR_Matrix4f_t
    {
        public float m0, m1, m2, m3;
        public float m4, m5, m6, m7;
        public float m8, m9, m10, m11;
        public float m12, m13, m14, m15;
    }
}

public interface IPointerHoverHandler : IEventSystemHandler
{
    void OnPointerHover(PointerEventData eventData);
}

public static class WaveVR_EventSystemGUIProvider
{
    static readonly List<GameObject> eventGUIs = new List<GameObject>();

    public static void AddEventGUI(GameObject go)
    {
        if (!eventGUIs.Contains(go))
            eventGUIs.Add(go);
    }

    public static void RemoveEventGUI(GameObject go)
    {
        eventGUIs.Remove(go);
    }
}

public class WaveVR_ControllerPointer : MonoBehaviour
{
}

public class WaveVR_Beam : MonoBehaviour
{
}
