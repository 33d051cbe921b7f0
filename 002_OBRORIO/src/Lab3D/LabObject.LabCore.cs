using UnityEngine;

/// <summary>
/// The members of Lab3D.LabObject that the labs use and no file declares (issue 5): whether the
/// object is shown and takes part when a run is reset (RunNewton_S puts isVisible/isEnable back to
/// these), and the local pose of a chart object in a lab file of the newer format.
/// </summary>
public static partial class Lab3D
{
    public partial class LabObject
    {
        public bool isInitVisible = true;
        public bool isInitEnable = true;
        public Vector3 localPosition0;
        public Vector3 localEulerAngles0;
    }
}
