using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The members of Lab3D.LabObject that the lab objects use and no file declares: saved points
/// (vector3Dates, as intDates/floatDates hold numbers), whether the object is shown and takes
/// part, its order when several objects are under the mouse, and a device's slider value.
/// </summary>
public static partial class Lab3D
{
    public partial class LabObject
    {
        public List<Vector3> vector3Dates = new List<Vector3>();
        public bool isVisible = true;
        public bool isEnable = true;
        public int iSelectOrder;
        public float fSwitch1;
    }
}
