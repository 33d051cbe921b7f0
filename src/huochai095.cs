// Written for the build: the match lying in huochaihe095's box (phy_zenvano_095), which no file
// held. The box watches isCopy to lay a fresh match in once this one is taken; the match raises it
// the first time it is grabbed (on layer 8 while the mouse is down, as the experiments test a grab).
using UnityEngine;

public class huochai095 : MonoBehaviour
{
    public bool isCopy;
    bool taken;

    void Update()
    {
        if (!taken && gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            taken = true;
            isCopy = true;
        }
    }
}
