using UnityEngine;

/// <summary>
/// The members of Lab3D.LabObject that the labs use and no file declares: whether the
/// object is shown and takes part when a run is reset (RunNewton_S puts isVisible/isEnable back to
/// these), the local pose of a chart object in a lab file of the newer format, and the name a
/// lab file gives its records.
/// </summary>
public static partial class Lab3D
{
    public partial class LabObject
    {
        public bool isInitVisible = true;
        public bool isInitEnable = true;
        public Vector3 localPosition0;
        public Vector3 localEulerAngles0;

        /// <summary>
        /// A lab file names each record by this text and the loaders (RunNewton_S, RunElectrics_S)
        /// look for "LabObject"; the class now sits inside Lab3D, whose default text would be
        /// "Lab3D+LabObject", so the text is the class's own name (subclasses keep theirs).
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
