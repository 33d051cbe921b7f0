/*
 * Holds per-particle state and two-particle springs for a 2D soft body; each spring finds its
 * masses by index p1 and p2 in mod.masses and adds equal and opposite forces to their force
 * fields, so forces from several springs add up on a shared mass.
 */
using UnityEngine;
using System;

//  http://en.wikipedia.org/wiki/Verlet_integration
[Serializable]
public class Mass2D
{
    public Vector2 pos;
    public Vector2 last;
    public Vector2 force;
    public Vector2 vel;

    public Vector2 posc;    // collapsed pos
    public Vector2 velc;    // collapsed velc
    public Vector2 forcec;  // corrolaed force
    public Vector2 coef1;
    public Vector2 coef2;

    public float   mass;
    public float   oneovermass;
}

[Serializable]
public class Spring2D
{
    public int      p1;
    public int      p2;
    public float    restLen;
    public float    ks;
    public float    kd;
    public float    len;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void doCalculateSpringForce(MegaSoft2D mod)
    {
        Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
        float dist = delta.magnitude;
        // Stretch times stiffness, e.g. restLen 1, dist 1.5 and ks 10 give 5; the negation below
        // turns a positive value into a pull of p1 toward p2.
        float springForceMag = (dist - restLen) * ks;
        Vector2 dv = mod.masses[p1].vel - mod.masses[p2].vel;
        delta *= 1.0f / dist;
        // Damping uses the relative velocity projected onto the spring's unit direction.
        float dampingForceMag = Vector2.Dot(dv, delta) * kd / dist;
        delta *= -(springForceMag + dampingForceMag);
        mod.masses[p1].force += delta;
        mod.masses[p2].force -= delta;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void doCalculateSpringForce1(MegaSoft2D mod)
    {
        Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
        if (delta == Vector2.zero)
            return;
        float dist = delta.magnitude;
        // The saved length is what doCalculateSpringForce2 reads as the previous length.
        len = dist;
        delta = delta.normalized;

        Vector2 force = -ks * ((dist - restLen) * delta);
        mod.masses[p1].force += force;
        mod.masses[p2].force -= force;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void doCalculateSpringForce2(MegaSoft2D mod)
    {
        Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
        float dist = delta.magnitude;
        float springForceMag = (dist - restLen) * ks;
        // The change in length since len was stored stands in for the closing speed.
        float dv = dist - len;
        delta *= 1.0f / dist;
        float dampingForceMag = dv * kd / dist;
        delta *= -(springForceMag + dampingForceMag);
        mod.masses[p1].force += delta;
        mod.masses[p2].force -= delta;
    }
}
