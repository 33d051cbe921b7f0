/*
 * Moves this object's pivot to the centre of the box marked by the CubLine objects without
 * shifting them in the world. The face objects, CubLine markers and ForSelect are parked under
 * EmptyGam, this object is moved, all of them are reparented back, and the faces and ForSelect are
 * snapped to the new centre.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{

    public void ResetZhongXin()
    {
        // SetParent keeps each child's world position by default, so moving this object next does
        // not drag these children along.
        Lift.transform.SetParent(EmptyGam.transform);
        Right.transform.SetParent(EmptyGam.transform);
        Hou.transform.SetParent(EmptyGam.transform);
        Qian.transform.SetParent(EmptyGam.transform);
        Top.transform.SetParent(EmptyGam.transform);
        Down.transform.SetParent(EmptyGam.transform);

        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);

        // Each axis is the midpoint of two markers: x from CubLine_0 and CubLine_6, y from
        // CubLine_0 and CubLine_2, z from CubLine_0 and CubLine_1. For example, with x at 1 and 5,
        // the centre's x is 3.
        base.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2, (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // Back under this object, the markers keep their world positions, so their local offsets
        // are now measured from the new centre.
        Lift.transform.SetParent(base.gameObject.transform);
        Right.transform.SetParent(base.gameObject.transform);
        Hou.transform.SetParent(base.gameObject.transform);
        Qian.transform.SetParent(base.gameObject.transform);
        Top.transform.SetParent(base.gameObject.transform);
        Down.transform.SetParent(base.gameObject.transform);

        CubLine_0.transform.SetParent(base.gameObject.transform);
        CubLine_1.transform.SetParent(base.gameObject.transform);
        CubLine_2.transform.SetParent(base.gameObject.transform);
        CubLine_3.transform.SetParent(base.gameObject.transform);
        CubLine_4.transform.SetParent(base.gameObject.transform);
        CubLine_5.transform.SetParent(base.gameObject.transform);
        CubLine_6.transform.SetParent(base.gameObject.transform);
        CubLine_7.transform.SetParent(base.gameObject.transform);
        ForSelect.transform.SetParent(base.gameObject.transform);

        // Unlike the CubLine markers, the faces and ForSelect are placed on the centre itself.
        Lift.transform.localPosition = new Vector3(0, 0, 0);
        Right.transform.localPosition = new Vector3(0, 0, 0);
        Hou.transform.localPosition = new Vector3(0, 0, 0);
        Qian.transform.localPosition = new Vector3(0, 0, 0);
        Top.transform.localPosition = new Vector3(0, 0, 0);
        Down.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);
    }
}
