using UnityEngine;

public partial class _JDUIWorldCanvas
{
    // The canvas's offset from its parent, its full scale (it opens from zero to this), and the
    // parent's position when it was last clicked.
    Vector3 offsetWorld;
    Vector3 localScale;
    Vector3 beforeClickPos;
}
