/*
 * Input module that forwards each event-system Process call to every VRPointer on the same
 * GameObject. The pointer list is fetched on first use and then cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VRInputModule : BaseInputModule
{
    private VRPointer[] _Controllers;
    private VRPointer[] m_Controllers
    {
        get
        {
            if (_Controllers == null)
            {
                // Get the attached controllers.
                _Controllers = GetComponents<VRPointer>();
            }
            return _Controllers;
        }
    }
    public override void Process()
    {
        foreach (VRPointer controller in m_Controllers)
        {
            controller.Process();
        }
    }
}
