// The members of Lab3D.LabObject that its callers use and that no file of the scripts declares:
// the pose and limit vectors that Copy, Save and Load read and write field by field, and a
// constructor that makes the lists (callers do `new LabObject()` and then Add to them).
// LabObject is nested in the static class Lab3D (as Lab3D.cs uses it), while some 80 scripts
// name it without the prefix; the alias below lets them find it.
global using LabObject = Lab3D.LabObject;

using System.Collections.Generic;
using UnityEngine;

public static partial class Lab3D
{
    public partial class LabObject
    {
        public Vector3 position0;
        public Vector3 eulerAngles0;
        public Vector3 scale0;
        public Vector3 centerOfMass;
        public Vector3 limitMinPosition;
        public Vector3 limitMaxPosition;
        public Vector3 limitMinEulerAngles;
        public Vector3 limitMaxEulerAngles;
        public Vector3 limitMinVelocity;
        public Vector3 limitMaxVelocity;
        public Vector3 limitMinAngleVelocity;
        public Vector3 limitMaxAngleVelocity;

        public LabObject()
        {
            // Links name the object they join by this id (Lab3D's links), so each object gets its own.
            guid = System.Guid.NewGuid().ToString();
            linkByPropertys = new List<LinkByProperty>();
            linkToPropertys = new List<LinkToProperty>();
            linkedTos = new List<LinkedTo>();
            linkedBys = new List<LinkedBy>();
            gmeLinkByColliders = new List<GameObject>();
            intDates = new List<int>();
            floatDates = new List<float>();
            strDates = new List<string>();
            boolDates = new List<bool>();
            colorDates = new List<Color>();
        }
    }
}
