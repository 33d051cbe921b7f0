using UnityEngine;

/// <summary>
/// The drag limits that TCControler hands to its Lab3D.TranslateControl entry (set in the
/// inspector or by the lab objects before Refresh), and the local position it holds the object at.
/// </summary>
public partial class TCControler
{
    public Vector3 tcPosition;
    public Vector3 tcRotate;
    public Vector3 lineBegin;
    public Vector3 lineEnd;
    public Vector3 min;
    public Vector3 max;
    public Vector3 localPosition;
}
