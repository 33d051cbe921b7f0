// The members of LabScene that LabScene.cs and Lab3D.cs use and that no file of the scripts
// declares: the camera and desk vectors, which Load reads one axis at a time (so they are fields).
using UnityEngine;

public partial class LabScene
{
    public Vector3 initCameraPosition1;
    public Vector3 initCameraPosition2;
    public Vector3 initLookAtPosition1;
    public Vector3 initLookAtPosition2;
    public Vector3 lookAtPositionNow1;
    public Vector3 desktopPosition;
    public Vector3 desktopScale;
    public Vector3 desktopMin;
    public Vector3 desktopMax;
}
