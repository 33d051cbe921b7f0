// Stand-in for the Curvy splines plug-in: a spline is its list of control points (no curve is
// interpolated and no mesh is built). The wire scripts move, add and delete control points.
using System.Collections.Generic;
using UnityEngine;

public class CurvySplineSegment : MonoBehaviour
{
    public Vector3 Position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }
}

public class CurvySpline : MonoBehaviour
{
    private readonly List<CurvySplineSegment> controlPoints = new List<CurvySplineSegment>();

    public List<CurvySplineSegment> ControlPoints
    {
        get { return controlPoints; }
    }

    public int ControlPointCount
    {
        get { return controlPoints.Count; }
    }

    /// <summary>Rebuilds the spline after its points moved; nothing is interpolated here.</summary>
    public void Refresh()
    {
    }

    /// <summary>Adds a control point at the given world position, at the end of the spline.</summary>
    public CurvySplineSegment Add(Vector3 position)
    {
        GameObject go = new GameObject("CP" + controlPoints.Count);
        go.transform.SetParent(transform);
        CurvySplineSegment segment = go.AddComponent<CurvySplineSegment>();
        segment.Position = position;
        controlPoints.Add(segment);
        return segment;
    }

    /// <summary>Removes a control point from the spline and destroys its object.</summary>
    public void Delete(CurvySplineSegment segment)
    {
        if (segment == null || !controlPoints.Remove(segment))
        {
            return;
        }
        Destroy(segment.gameObject);
    }
}

/// <summary>Builds a mesh along a spline path; no mesh is built here.</summary>
public class SplinePathMeshBuilder : MonoBehaviour
{
    public float CapWidth;

    public void Refresh()
    {
    }
}

/// <summary>Clones objects along a spline path; nothing is cloned here.</summary>
public class SplinePathCloneBuilder : MonoBehaviour
{
    public void Refresh(bool force)
    {
    }
}

// A follower that keeps its object on a spline: it only keeps whether its position changed.
public class SplinePositionCurvy : MonoBehaviour
{
    public bool changed;

    public void Refresh()
    {
    }
}
