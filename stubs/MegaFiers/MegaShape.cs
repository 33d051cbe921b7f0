// Stands in for MegaFiers' MegaShape: shapes made of splines, here straight lines between the
// knots (no Bezier handles), in the shape's local space. Only what the scripts call: the nearest
// point on the shape and the point at a fraction of a spline's length.
using System.Collections.Generic;
using UnityEngine;

public class MegaKnot
{
    public Vector3 p;
}

public class MegaSpline
{
    public List<MegaKnot> knots = new List<MegaKnot>();

    float Length()
    {
        float length = 0f;
        for (int i = 1; i < knots.Count; i++)
            length += Vector3.Distance(knots[i - 1].p, knots[i].p);
        return length;
    }

    // The point at alpha (0..1) of the spline's length; k is set to the segment it lies on.
    public Vector3 InterpCurve3D(float alpha, bool type, ref int k)
    {
        k = 0;
        if (knots.Count == 0)
            return Vector3.zero;
        float left = Mathf.Clamp01(alpha) * Length();
        for (int i = 1; i < knots.Count; i++)
        {
            float segment = Vector3.Distance(knots[i - 1].p, knots[i].p);
            if (left <= segment || i == knots.Count - 1)
            {
                k = i - 1;
                return Vector3.Lerp(knots[i - 1].p, knots[i].p, segment > 0f ? Mathf.Clamp01(left / segment) : 0f);
            }
            left -= segment;
        }
        return knots[0].p;
    }
}

public class MegaShape : MonoBehaviour
{
    public List<MegaSpline> splines = new List<MegaSpline>();

    // The point of the first spline nearest to p (world space); kn is its segment, tangent the
    // segment's direction and alpha its fraction of the spline's length.
    public Vector3 FindNearestPointWorld(Vector3 p, int iterations, ref int kn, ref Vector3 tangent, ref float alpha)
    {
        if (splines.Count == 0 || splines[0].knots.Count == 0)
            return p;
        List<MegaKnot> knots = splines[0].knots;
        Vector3 local = transform.InverseTransformPoint(p);
        Vector3 best = knots[0].p;
        float bestDistance = float.MaxValue, travelled = 0f, bestTravelled = 0f;
        for (int i = 1; i < knots.Count; i++)
        {
            Vector3 a = knots[i - 1].p, b = knots[i].p;
            float segment = Vector3.Distance(a, b);
            float t = segment > 0f ? Mathf.Clamp01(Vector3.Dot(local - a, b - a) / (segment * segment)) : 0f;
            Vector3 q = a + (b - a) * t;
            float d = Vector3.Distance(q, local);
            if (d < bestDistance)
            {
                bestDistance = d;
                best = q;
                kn = i - 1;
                tangent = (b - a).normalized;
                bestTravelled = travelled + segment * t;
            }
            travelled += segment;
        }
        alpha = travelled > 0f ? bestTravelled / travelled : 0f;
        return transform.TransformPoint(best);
    }
}
