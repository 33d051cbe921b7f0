// Stand-in for the MegaFiers mesh-deformer plug-in: a 2x2x2 free-form-deformation lattice is its
// eight control points (no mesh is deformed). The beaker scripts move the points by grid index.
using UnityEngine;

public class MegaFFD2x2x2 : MonoBehaviour
{
    public Vector3[] pt = new Vector3[8];

    public int GridIndex(int i, int j, int k)
    {
        return (i * 2 + j) * 2 + k;
    }
}
