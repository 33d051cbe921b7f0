using UnityEngine;

public partial class _YiDong_S
{
    // Where the ray hit the object when the drag began, and the mouse's world point then.
    Vector3 hitPosition;
    Vector3 mouseOldPosition;
}
