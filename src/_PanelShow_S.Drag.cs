using UnityEngine;

public partial class _PanelShow_S
{
    // Mouse position and panel position when a drag or resize began.
    Vector3 v3MouseWhenDown;
    Vector3 v3OldPosition;
}
