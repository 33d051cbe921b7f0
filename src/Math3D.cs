/*
 * Static 3D geometry helpers that work on raw Vector3 components and keep no state between calls.
 * They find the foot of a perpendicular to a plane or to a line or segment, intersect a line with
 * a plane, and give the angle of (x, y) in [0, 2π).
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public static partial class Math3D
{
    public static int intVar1 = 0;

    //Point从方程pp，vp作垂线的垂足
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfPlane3D(Vector3 point, Vector3 vp, Vector3 pp)
    {
        float a, b, c, d, e;
        a = vp.x;
        b = vp.y;
        c = vp.z;
        d = -a*pp.x - b*pp.y - c*pp.z;
        // e is the point's signed plane value divided by |vp|², so stepping back by e*vp lands on
        // the plane; vp (0,0,2), pp (0,0,1), point (3,4,7) gives d -2, e 3, foot (3,4,1).
        e = (a*point.x + b*point.y + c*point.z + d)/(a*a + b*b + c*c);
        return new Vector3(point.x - a * e, point.y - b * e, point.z - c * e);
    }

    //求线面交点	m，l分别为线上一点及方向向量， n，p分别为面上一点及法线方向
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 CrossPointOfLineAndPlane(Vector3 m, Vector3 vl, Vector3 n, Vector3 vp)
    {
        float t, v;
        Vector3 p = new Vector3(1e20f, 1e20f, 1e20f);

        v = vp.x*vl.x + vp.y*vl.y + vp.z*vl.z;
        // A line parallel to the plane makes v near zero, and the 1e20 sentinel in p is returned
        // instead of a point.
        if (Mathf.Abs(v) < 1e-10)
            return p;

        // m (0,0,0), vl (0,0,1), n (0,0,5), vp (0,0,1) gives v 1, t 5 and p (0,0,5).
        t = ((n.x - m.x)*vp.x + (n.y - m.y)*vp.y + (n.z - m.z)*vp.z) / v;
        p.x = m.x + vl.x*t;
        p.y = m.y + vl.y*t;
        p.z = m.z + vl.z*t;

        return p;
    }

    //Point从线段或无限的直线Begin-End作垂线的垂足
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfLine3D(Vector3 point, Vector3 begin, Vector3 end, bool IsIn)
    {
        Vector3 foot = Vector3.zero;
        float k, v1x, v2y, v2z, dis1, dis2, dis;
        v1x = begin.x - end.x;
        v2y = begin.y - end.y;
        v2z = begin.z - end.z;
        if (Mathf.Abs(v1x) < 1e-6 && Mathf.Abs(v2y) < 1e-6 && Mathf.Abs(v2z) < 1e-6)
            return begin;

        // Projects point-begin onto begin-end; begin (0,0,0), end (2,0,0), point (1,5,0) gives k
        // -0.5 and foot (1,0,0).
        k = (point.x - begin.x)*(begin.x - end.x) + (point.y - begin.y)*(begin.y - end.y) + (point.z - begin.z)*(begin.z - end.z);
        k /= v1x*v1x + v2y*v2y + v2z*v2z;
        foot.x = begin.x + k*v1x;
        foot.y = begin.y + k*v2y;
        foot.z = begin.z + k*v2z;
        if (!IsIn)
            return foot;

        dis = Vector3.Distance(begin, end);
        dis1 = Vector3.Distance(foot, begin);
        dis2 = Vector3.Distance(foot, end);
        // The foot lies on the segment when its distances to both ends add up to the length within
        // a relative tolerance; otherwise the nearer endpoint is returned.
        if (dis1 + dis2 - dis <= dis * 1e-6)
            return foot;
        if (dis1 < dis2)
            return begin;
        return end;
    }

    //求(X,Y)的绝对方向
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float XYToRad(float x, float y)
    {
        float k;
        if (Mathf.Abs(x) < 1e-6)
        {
            if (Mathf.Abs(y) < 1e-6)
                k = 0;
            else if (y > 0)
                k = (float)Math.PI/2.0f;
            else
                k = (float)Math.PI*3.0f/2.0f;
        }
        else
        {
            // Atan gives (-π/2, π/2), so x < 0 adds π and a negative result wraps by 2π; (-1,-1)
            // gives 5π/4 and (1,-1) gives 7π/4.
            k = Mathf.Atan(y/x);
            if (x < 0)
                k += (float)Math.PI;
        }
        if (k < 0)
            k += 2*(float)Math.PI;
        return k;
    }
}
