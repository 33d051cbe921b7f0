// The members of Lab3D's link and control classes that Lab3D.cs uses and that no file of the
// scripts declares: their vectors, which Copy, Save and Load read and write field by field and
// callers set one axis at a time (so they are fields).
using UnityEngine;

public static partial class Lab3D
{
    public partial class TranslateControl
    {
        public Vector3 position;
        public Vector3 rotate;
        public Vector3 min;
        public Vector3 max;
        public Vector3 lineBegin;
        public Vector3 lineEnd;
    }

    public partial class LinkByProperty
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 scale;
        public Vector3 rangeMin;
        public Vector3 rangeMax;
    }

    public partial class LinkToProperty
    {
        public Vector3 position;
        public Vector3 rangeMin;
        public Vector3 rangeMax;
        public Vector3 _rangeMin;
        public Vector3 _rangeMax;
    }

    public partial class LinkedTo
    {
        public Vector3 relativePosition;
        public Vector3 relativeRotation;
        public Vector3 relativeScale;
    }
}
