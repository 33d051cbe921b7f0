/*
 * Keeps labObj and the GameObject's transform in step each frame while running or paused. Type 1
 * objects, and type 2 objects with neither linked object set, copy the scaled transform position
 * and Euler rotation into labObj. Other type 2 objects get their position from labObjOther1 and
 * labObjOther2 and then move the transform there.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        if (this.iType == 1 || (this.iType == 2 && labObjOther1 == null && labObjOther2 == null))
        {
            // Scene units are multiplied by dScale; the transform.position write-back below
            // divides by it again.
            labObj.x = (transform.position.x) * NewtonCommon.dScale;

            labObj.y = (transform.position.y) * NewtonCommon.dScale;

            labObj.z = (transform.position.z) * NewtonCommon.dScale;

            labObj.rx = gameObject.transform.eulerAngles.x;

            labObj.ry = gameObject.transform.eulerAngles.y;

            labObj.rz = gameObject.transform.eulerAngles.z;
        }
        else if (this.iType == 2)
        {
            if (labObjOther1 == null)
            {
                // With a single link, the object sits directly below it, one scene unit (dScale)
                // lower in y.
                labObj.x = (labObjOther2.x);

                labObj.y = labObjOther2.y - 1 * NewtonCommon.dScale;

                labObj.z = labObjOther2.z;
            }
            else if (labObjOther2 == null)
            {
                labObj.x = (labObjOther1.x);

                labObj.y = labObjOther1.y - 1 * NewtonCommon.dScale;

                labObj.z = labObjOther1.z;
            }
            else
            {
                // With both links, it takes their midpoint, e.g. y values 0 and 4 give 2.
                labObj.x = (labObjOther1.x + labObjOther2.x)/2;

                labObj.y = (labObjOther1.y + labObjOther2.y)/2;

                labObj.z = (labObjOther1.z + labObjOther2.z) / 2;
            }
            // Rotation is left unchanged on this path.
            transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        }
    }
}
