// Stand-in for the Garnozo mirror render plug-in (real-time reflections on mirror surfaces).
// Nothing is rendered; the components only exist so mirrors can hold them.
using UnityEngine;

public class GarnozoMirror : MonoBehaviour
{
}

public class GarnozoMirrorPlane : MonoBehaviour
{
}
