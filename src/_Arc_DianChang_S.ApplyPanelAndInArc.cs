/*
 * Applies the property panel's values to this arc object and answers whether world points lie
 * inside it. ApplyPropertyPanel reads Lab3D.propertySets in a fixed order into labObj, keeping an
 * initial ("0") and a current copy of each value. It then places the transform, calls Refresh and
 * ReFreshArrow, and raises NewtonCommon.isNeedRefreshDCX. The two layer methods move six test
 * objects between two named layers. The containment tests turn a world point into local
 * coordinates and check its width, radius and angle against labObj.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Reading starts at slot 1, and each bare i += 1 skips one slot, so adding or removing a
        // panel entry shifts every read after it.
        int i = 0;
        i += 1;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        double vx = Lab3D.propertySets[i++].dProperty;
        double vy = Lab3D.propertySets[i++].dProperty;
        double vz = Lab3D.propertySets[i++].dProperty;
        // The velocity goes into the initial vector and is copied into the current one, so both
        // begin equal.
        labObj.dNewtonVector0[0] = new Vector3((float)vx, (float)vy, (float)vz);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        i += 1;
        i += 1;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        // This stores the reciprocal of the panel value; a zero gives infinity, because float
        // division does not throw.
        labObj.floatDates[0] = 1f / Lab3D.propertySets[i++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
        i += 1;
        i += 1;
        i += 1;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // The current position restarts from the panel value, and the rotation below does the
        // same.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        i += 1;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        i += 1;
        labObj.dLength0 = Lab3D.propertySets[i++].dProperty;
        labObj.dR0 = Lab3D.propertySets[i++].dProperty;
        // Swapping keeps dR0 <= dLength0: panel values 5 then 3 end as dR0 = 3, dLength0 = 5.
        if (labObj.dR0 > labObj.dLength0)
        {
            double temp = labObj.dR0;
            labObj.dR0 = labObj.dLength0;
            labObj.dLength0 = temp;
        }
        if (labObj.dR0 == labObj.dLength0)
        {
            // Equal values are pushed apart so the length stays strictly larger: 2 and 2 become
            // dR0 = 2, dLength0 = 2.002.
            labObj.dLength0 = labObj.dR0 * 1.0010000467300415;
        }
        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
        labObj.dLeftDeg0 = Lab3D.propertySets[i++].dProperty;
        labObj.dRightDeg0 = Lab3D.propertySets[i++].dProperty;
        labObj.dLength = labObj.dLength0;
        labObj.dR = labObj.dR0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
        // Panel coordinates are divided by NewtonCommon.dScale to give scene units; the
        // containment tests multiply local z back by the same factor.
        base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        // Both old-scale fields take the negated scale of gmeBody, so they differ from the current
        // scale unless that scale is zero.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        Refresh();
        ReFreshArrow();
        // The flag is raised after both refreshes have run; OnDestroy raises it too.
        NewtonCommon.isNeedRefreshDCX = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLayerToDefault()
    {
        // Only gmeTest_R's layer decides the switch, and then all six objects move. If it is
        // already on the target layer, nothing changes, even where the other five differ.
        if (gmeTest_R.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784)))
        {
            gmeTest_R.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532));
            gmeTest_r.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532));
            gmeTest_Front.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532));
            gmeTest_Back.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532));
            gmeTest_Start.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532));
            gmeTest_End.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLayerToTestPaper()
    {
        // This mirrors SetLayerToDefault, with the two layer names swapped.
        if (gmeTest_R.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532)))
        {
            gmeTest_R.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784));
            gmeTest_r.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784));
            gmeTest_Front.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784));
            gmeTest_Back.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784));
            gmeTest_Start.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784));
            gmeTest_End.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInArc_Vector3(Vector3 worldPosition)
    {
        // In local space, z runs across the width, and x and y span the plane of the arc.
        Vector3 localPosition = transform.InverseTransformPoint(worldPosition);
        if (!(Mathf.Abs(localPosition.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5))
        {
            return false;
        }
        float distxy = Mathf.Sqrt(localPosition.x * localPosition.x + localPosition.y * localPosition.y);

        // The point must lie in the band between fr and fR, both bounds included.
        if (distxy >= fr && distxy <= fR)
        {
            // A span of 360 degrees or more accepts every angle.
            if (Mathf.Abs((float)labObj.dLeftDeg - (float)labObj.dRightDeg) >= 360f)
            {
                return true;
            }

            float deg = Math3D.XYToRad(localPosition.x, localPosition.y) * Mathf.Rad2Deg;

            // Worked case: left = -30, right = 30 takes the last branch here. A point at deg = 350
            // gives 350 - 360 = -10 >= -30, so it is inside; deg = 200 gives -160, and 200 is not
            // below 30, so it is outside.
            if (labObj.dRightDeg > labObj.dLeftDeg)
            {
                if (labObj.dLeftDeg >= 0)
                {
                    return deg >= labObj.dLeftDeg && deg <= labObj.dRightDeg;
                }

                if (labObj.dRightDeg < 0)
                {
                    return deg - 360f >= labObj.dLeftDeg && deg - 360f <= labObj.dRightDeg;
                }

                return deg - 360f >= labObj.dLeftDeg || deg < labObj.dRightDeg;
            }

            // When left is not below right, the same three cases apply with the bounds swapped.
            if (labObj.dRightDeg >= 0)
            {
                return deg >= labObj.dRightDeg && deg <= labObj.dLeftDeg;
            }

            if (labObj.dLeftDeg < 0)
            {
                return deg - 360f <= labObj.dLeftDeg && deg - 360f >= labObj.dRightDeg;
            }

            return deg - 360f >= labObj.dRightDeg || deg < labObj.dLeftDeg;
        }
        else
        {
            return false;
        }

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInArc_OnlyWith_Z_R_Vector3(Vector3 worldPosition)
    {
        Vector3 relativePos = transform.InverseTransformPoint(worldPosition);
        float distxy = Mathf.Sqrt(relativePos.x * relativePos.x + relativePos.y * relativePos.y);
        // Only width and the outer radius fR are checked; no inner radius or angle applies, so the
        // whole disc counts.
        if (!(Mathf.Abs(relativePos.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5))
        {
            return false;
        }
        if (distxy <= fR)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInArea(float x, float y, float z)
    {
        // The three coordinates are treated as a world position and go through the full arc test.
        return IsInArc_Vector3(new Vector3(x, y, z));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        NewtonCommon.isNeedRefreshDCX = true;
    }
}
