// The members of LabScene that the lab core's files (CameraMain_S, RunNewton_S, RunOptics_S,
// RunElectrics_S) use and that no file of the scripts declares.
using UnityEngine;

public partial class LabScene
{
    /// <summary>The lowest the main camera may go (CameraMain_S keeps its y above this).</summary>
    public Vector3 minCameraPosition1;

    // The main camera as a flat (2D) view left it: the origin's screen point and the rotation
    // before the switch, the orthographic size after it (the 3D switch scales the depth by it).
    public Vector3 screenPosition;
    public Quaternion rotation;
    public float fSize;
    public float size;

    // The camera that a loaded lab puts back.
    public bool orthographic1;
    public Vector3 cameraPosition1;
    public float fFieldOfView1;
}
