using UnityEngine;

// CameraMain_S's fields that its pieces use and that no file declares.
public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>Set to write the current view to rotation_&lt;scene&gt;_..._Mouse.txt on the next Update.</summary>
    public bool isRun;

    /// <summary>Where the ray hit the picked object, from the object's position (labels follow it).</summary>
    private Vector3 hitoffset;

    /// <summary>The world-space canvas's bottom-left corner, set when the canvas turns 3D.</summary>
    public Vector3 LefeLow;

    /// <summary>The VR pop-up menu of the selected object (its delete button hides it).</summary>
    public GameObject gmePanelPopMenu_VR;

    // The mouse drag of an object on its control plane: the grabbed point, its offset from the
    // object, and the object's position after the last move.
    private Vector3 RayCastPoint;
    private Vector3 RayCastPointToPosition;
    private Vector3 oldPositionUsedByMove;
}
