using System;
using UnityEngine;

/// <summary>
/// The vector helpers the lab objects call beyond Math3D.cs (projections, the angle between two
/// vectors, rotation of a point about an axis, a point-in-triangle test), written from their callers.
/// </summary>
public static partial class Math3D
{
    /// <summary>The projection (px, py, pz) of vector A onto the direction of vector B (zero when B is zero).</summary>
    public static void ProjectionAinB(out double px, out double py, out double pz,
                                      double ax, double ay, double az, double bx, double by, double bz)
    {
        double bb = bx * bx + by * by + bz * bz;
        if (bb == 0)
        {
            px = py = pz = 0;
            return;
        }
        double k = (ax * bx + ay * by + az * bz) / bb;
        px = k * bx;
        py = k * by;
        pz = k * bz;
    }

    /// <summary>Cosine of the angle between vectors A and B (0 when either is zero).</summary>
    public static double CosWithProjectionAB(double ax, double ay, double az, double bx, double by, double bz)
    {
        double la = Math.Sqrt(ax * ax + ay * ay + az * az);
        double lb = Math.Sqrt(bx * bx + by * by + bz * bz);
        if (la == 0 || lb == 0)
            return 0;
        return (ax * bx + ay * by + az * bz) / (la * lb);
    }

    /// <summary>Point v rotated by angle degrees about the axis through center.</summary>
    public static Vector3 VectorRotateRound(Vector3 v, Vector3 center, Vector3 axis, float angle)
    {
        return Quaternion.AngleAxis(angle, axis) * (v - center) + center;
    }

    /// <summary>Whether point p lies in the triangle (a, b, c), edges included.</summary>
    public static bool IsInTriangle2D(Vector2 p, Vector2 a, Vector2 b, Vector2 c)
    {
        float d1 = Cross2D(a, b, p);
        float d2 = Cross2D(b, c, p);
        float d3 = Cross2D(c, a, p);
        bool hasNeg = d1 < 0 || d2 < 0 || d3 < 0;
        bool hasPos = d1 > 0 || d2 > 0 || d3 > 0;
        return !(hasNeg && hasPos);
    }

    static float Cross2D(Vector2 a, Vector2 b, Vector2 p)
    {
        return (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
    }

    /// <summary>XYToRad in double: the direction of (x, y) in [0, 2π).</summary>
    public static double XYToRad_double(double x, double y)
    {
        double k;
        if (Math.Abs(x) < 1e-6)
        {
            if (Math.Abs(y) < 1e-6)
                k = 0;
            else if (y > 0)
                k = Math.PI / 2.0;
            else
                k = Math.PI * 3.0 / 2.0;
        }
        else
        {
            k = Math.Atan(y / x);
            if (x < 0)
                k += Math.PI;
        }
        if (k < 0)
            k += 2 * Math.PI;
        return k;
    }
}
