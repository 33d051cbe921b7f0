/*
 * Rebuilds a rope's LineRenderer and its box colliders from the positions of the objects it is
 * tied to. Type 1 hangs from this object toward an optional second object. Type 2 runs between one
 * or two other objects. Both types cache the previous end points in oldPosition1 and oldPosition2
 * and rebuild only when an end moves or a wheel is attached. Each layout draws a straight span, a
 * 61-point sag curve, or a doubled path over one or two wheels. It then resizes the matching
 * colliders and collapses the unused ones to zero scale.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // NewtonCommon.dScale converts between rope data units and scene units. Every length and
        // width read from labObj is divided by it before it is drawn.
        float scale = (float)NewtonCommon.dScale;

        // Type 1 has this object's own position as the fixed start. The far end comes from
        // labObjOther1, or stays at the origin when there is none.
        if (this.iType == 1)
        {
            Vector3 start = base.transform.position;
            Vector3 end = Vector3.zero;
            if (this.labObjOther1 != null)
            {
                end = this.labObjOther1.gmeObj.transform.position;
            }
            // The components are compared exactly, so any tiny movement triggers a rebuild. While
            // either wheel is set the flag is raised on every call, so wheel layouts rebuild each
            // frame.
            if (start.x != this.oldPosition1.x || start.y != this.oldPosition1.y || start.z != this.oldPosition1.z
                || end.x != this.oldPosition2.x || end.y != this.oldPosition2.y || end.z != this.oldPosition2.z
                || this.labObjHuaLun1 != null || this.labObjHuaLun2 != null)
            {
                this.isNeedRefresh = true;
            }
            if (!this.isNeedRefresh)
            {
                return;
            }
            // The cache is stored before the geometry is built, so the next call compares against
            // these end points.
            this.oldPosition1 = start;
            this.oldPosition2 = end;
            this.isNeedRefresh = false;

            LineRenderer line = this.gmeLine.GetComponent<LineRenderer>();
            // The same width is used at both ends, so the rope has constant thickness. For
            // example, floatDates[0] = 0.2 with dScale 2 gives 0.1.
            line.SetWidth(this.labObj.floatDates[0] / scale, this.labObj.floatDates[0] / scale);

            // With no second object the rope hangs free at its full data length dNewtonDatas[0],
            // drawn in the line's local space along +z.
            if (this.labObjOther1 == null)
            {
                float length = (float)this.labObj.dNewtonDatas[0];
                line.useWorldSpace = false;
                line.SetVertexCount(2);
                line.SetPosition(0, new Vector3(0f, 0f, 0f));
                line.SetPosition(1, new Vector3(0f, 0f, length / scale));
                // Turning the line object toward a point one unit below this object aims its local
                // +z straight down, so the local line hangs vertically.
                this.gmeLine.transform.LookAt(base.transform.position + new Vector3(0f, -1f, 0f), Vector3.forward);
                // The main collider is stretched to the rope length and centred at half of it. For
                // example, length 4 and scale 2 give a z scale of 2 at local z 1.
                this.gmeCollider.transform.localScale = new Vector3(0.15f, 0.15f, length / scale);
                this.gmeCollider.transform.localPosition = new Vector3(0f, 0f, length * 0.5f / scale);
                this.gmeColliderB.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderB.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localPosition = new Vector3(0f, 0f, 0f);
                // Indices 1 to 59 are shrunk to zero size, so only the main collider stays active.
                // Index 0 is not touched by this loop.
                for (int i = 1; i < 60; i++)
                {
                    this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                    this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
                }
            }
            else if (this.labObjHuaLun1 != null && this.labObjHuaLun2 != null)
            {
                Vector3 wheel1 = this.labObjHuaLun1.gmeObj.transform.position;
                Vector3 wheel2 = this.labObjHuaLun2.gmeObj.transform.position;
                float startToWheel1 = Vector3.Distance(start, wheel1);
                float wheel1ToWheel2 = Vector3.Distance(wheel1, wheel2);
                float endToWheel2 = Vector3.Distance(end, wheel2);
                line.useWorldSpace = true;
                line.SetVertexCount(7);
                line.SetPosition(0, start);
                line.SetPosition(1, wheel1);
                line.SetPosition(2, wheel2);
                line.SetPosition(3, end);
                line.SetPosition(4, wheel2);
                line.SetPosition(5, wheel1);
                line.SetPosition(6, start);
                // All segment colliders are cleared first. Then three of them are refitted, one
                // for each straight leg of the path.
                for (int i = 1; i < 60; i++)
                {
                    this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                    this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
                }
                // Each leg collider takes its world length as z scale and is placed at the leg
                // midpoint. LookAt one end then lines its z axis up with the leg.
                this.tFLineColliders[1].localScale = new Vector3(0.15f, 0.15f, startToWheel1);
                this.tFLineColliders[1].position = (start + wheel1) / 2f;
                this.tFLineColliders[1].LookAt(start, Vector3.forward);
                this.tFLineColliders[2].localScale = new Vector3(0.15f, 0.15f, wheel1ToWheel2);
                this.tFLineColliders[2].position = (wheel1 + wheel2) / 2f;
                this.tFLineColliders[2].LookAt(wheel1, Vector3.forward);
                this.tFLineColliders[3].localScale = new Vector3(0.15f, 0.15f, endToWheel2);
                this.tFLineColliders[3].position = (end + wheel2) / 2f;
                this.tFLineColliders[3].LookAt(end, Vector3.forward);
                // The single straight collider and colliders B and C are shrunk to zero size,
                // because the leg colliders replace them.
                this.gmeCollider.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeCollider.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.gmeColliderB.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderB.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else if (this.labObjHuaLun1 != null || this.labObjHuaLun2 != null)
            {
                // Only one wheel is set here, so whichever one is non-null becomes the single
                // turning point.
                Vector3 wheel = this.labObjHuaLun1 != null
                    ? this.labObjHuaLun1.gmeObj.transform.position
                    : this.labObjHuaLun2.gmeObj.transform.position;
                float startToWheel = Vector3.Distance(start, wheel);
                float endToWheel = Vector3.Distance(end, wheel);
                line.useWorldSpace = true;
                // Five vertices describe start, wheel, end, then back over wheel to start. This
                // gives two legs, each covered by one collider.
                line.SetVertexCount(5);
                line.SetPosition(0, start);
                line.SetPosition(1, wheel);
                line.SetPosition(2, end);
                line.SetPosition(3, wheel);
                line.SetPosition(4, start);
                for (int i = 1; i < 60; i++)
                {
                    this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                    this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
                }
                this.tFLineColliders[1].localScale = new Vector3(0.15f, 0.15f, startToWheel);
                this.tFLineColliders[1].position = (start + wheel) / 2f;
                this.tFLineColliders[1].LookAt(start, Vector3.forward);
                this.tFLineColliders[2].localScale = new Vector3(0.15f, 0.15f, endToWheel);
                this.tFLineColliders[2].position = (end + wheel) / 2f;
                this.tFLineColliders[2].LookAt(end, Vector3.forward);
                this.gmeCollider.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeCollider.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.gmeColliderB.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderB.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else
            {
                // Both ends are attached and there is no wheel, so the rope is taut or sags
                // depending on how its data length compares with the gap.
                float distance = Vector3.Distance(start, end);
                line.useWorldSpace = false;
                // The 1% tolerance treats a nearly stretched rope as straight. For example, a
                // length of 5 with a gap of 4.96 in data units passes, since 4.96 >= 4.95.
                if (distance * NewtonCommon.dScale >= this.labObj.dNewtonDatas[0] * 0.99f)
                {
                    line.SetVertexCount(2);
                    line.SetPosition(0, new Vector3(0f, 0f, 0f));
                    // The taut rope is drawn in local space along +z for exactly the gap. LookAt
                    // later in this branch points that axis at the end object.
                    line.SetPosition(1, new Vector3(0f, 0f, distance));
                    for (int i = 1; i < 60; i++)
                    {
                        this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                        this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
                    }
                    this.gmeCollider.transform.localScale = new Vector3(0.15f, 0.15f, distance);
                    this.gmeCollider.transform.localPosition = new Vector3(0f, 0f, distance * 0.5f);
                }
                else
                {
                    // The sag depth is one third of the slack, converted to scene units. For
                    // example, a length of 6 with a 3-unit gap gives (6 - 3) / 3 = 1 data unit,
                    // which is then divided by dScale.
                    float sag = (float)((this.labObj.dNewtonDatas[0] - distance * NewtonCommon.dScale) / 3d) / scale;
                    // The angle step is pi/30. It is added before each point is built, so the
                    // angle runs from pi/30 at the first vertex to 61*pi/30 at the last.
                    float angleStep = 0.10471976f;
                    // With 61 vertices along z there are 60 equal segments, one for each collider
                    // from index 0 to 59.
                    float segment = distance / 60f;
                    float angle = 0f;
                    Vector3 previous = Vector3.zero;
                    line.SetVertexCount(61);
                    for (int s = 0; s < 61; s++)
                    {
                        angle += angleStep;
                        // The y offset follows sin(angle) and the x offset follows sin(angle/2),
                        // both scaled by the sag depth, while z advances evenly toward the end.
                        Vector3 point = new Vector3(sag * Mathf.Sin(angle / 2f), sag * Mathf.Sin(angle), s * segment);
                        line.SetPosition(s, point);
                        if (s > 0)
                        {
                            // Each segment collider sits midway between consecutive points and is
                            // stretched to their distance. Its rotation is left as it was.
                            this.tFLineColliders[s - 1].localPosition = (point + previous) / 2f;
                            this.tFLineColliders[s - 1].localScale = new Vector3(0.15f, 0.15f, Vector3.Distance(point, previous));
                        }
                        previous = point;
                    }
                }
                this.gmeColliderB.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderB.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localScale = new Vector3(0f, 0f, 0f);
                this.gmeColliderC.transform.localPosition = new Vector3(0f, 0f, 0f);
                // Aiming the line object at the end maps the local +z path onto the real direction
                // between the two objects.
                this.gmeLine.transform.LookAt(end, Vector3.forward);
            }

            // The line colour comes from colObject and the cube colour from colorDates[0]. In type
            // 1 both are set after every rebuild.
            this.gmeLine.GetComponent<LineRenderer>().material.color = this.labObj.colObject;
            this.gmeCube.GetComponent<MeshRenderer>().material.color = this.labObj.colorDates[0];
            return;
        }

        // Only types 1 and 2 are handled; any other value leaves the rope as it is.
        if (this.iType != 2)
        {
            return;
        }

        // bothEnds is true only when both other objects are present. It decides whether a slack
        // rope may sag and whether wheels are used.
        bool bothEnds = false;
        Vector3 top;
        Vector3 bottom;
        if (this.labObjOther1 != null && this.labObjOther2 != null)
        {
            top = this.labObjOther1.gmeObj.transform.position;
            bottom = this.labObjOther2.gmeObj.transform.position;
            bothEnds = true;
        }
        else if (this.labObjOther1 != null)
        {
            top = this.labObjOther1.gmeObj.transform.position;
            // With only one object attached, the free end is placed two scale units straight below
            // it, so a one-sided rope always hangs vertically.
            bottom = top + new Vector3(0f, -2f * scale, 0f);
        }
        else if (this.labObjOther2 != null)
        {
            top = this.labObjOther2.gmeObj.transform.position;
            bottom = top + new Vector3(0f, -2f * scale, 0f);
        }
        else
        {
            // With nothing attached, the top sits one scale unit below this object and the bottom
            // two further down. This makes a fixed vertical rope.
            top = base.transform.position - new Vector3(0f, 1f * scale, 0f);
            bottom = top + new Vector3(0f, -2f * scale, 0f);
        }

        // This uses the same exact-change test as type 1, applied to top and bottom. Any wheel
        // again forces a rebuild on every call.
        if (top.x != this.oldPosition1.x || top.y != this.oldPosition1.y || top.z != this.oldPosition1.z
            || bottom.x != this.oldPosition2.x || bottom.y != this.oldPosition2.y || bottom.z != this.oldPosition2.z
            || this.labObjHuaLun1 != null || this.labObjHuaLun2 != null)
        {
            this.isNeedRefresh = true;
        }
        if (!this.isNeedRefresh)
        {
            return;
        }
        this.oldPosition1 = top;
        this.oldPosition2 = bottom;
        this.isNeedRefresh = false;

        // Wheel routing is used only when both ends are attached. With one end, wheel references
        // still force rebuilds but the straight layout below is drawn.
        if (bothEnds && (this.labObjHuaLun1 != null || this.labObjHuaLun2 != null))
        {
            LineRenderer pulleyLine = this.gmeLine.GetComponent<LineRenderer>();
            pulleyLine.SetWidth(this.labObj.floatDates[0] / scale, this.labObj.floatDates[0] / scale);
            pulleyLine.useWorldSpace = true;

            if (this.labObjHuaLun1 != null && this.labObjHuaLun2 != null)
            {
                Vector3 wheel1 = this.labObjHuaLun1.gmeObj.transform.position;
                Vector3 wheel2 = this.labObjHuaLun2.gmeObj.transform.position;
                float topToWheel1 = Vector3.Distance(top, wheel1);
                float wheel1ToWheel2 = Vector3.Distance(wheel1, wheel2);
                float bottomToWheel2 = Vector3.Distance(bottom, wheel2);
                // This is the same seven-point out-and-back path as type 1, with top and bottom in
                // place of start and end.
                pulleyLine.SetVertexCount(7);
                pulleyLine.SetPosition(0, top);
                pulleyLine.SetPosition(1, wheel1);
                pulleyLine.SetPosition(2, wheel2);
                pulleyLine.SetPosition(3, bottom);
                pulleyLine.SetPosition(4, wheel2);
                pulleyLine.SetPosition(5, wheel1);
                pulleyLine.SetPosition(6, top);
                for (int i = 1; i < 60; i++)
                {
                    this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                    this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
                }
                this.tFLineColliders[1].localScale = new Vector3(0.15f, 0.15f, topToWheel1);
                this.tFLineColliders[1].position = (top + wheel1) / 2f;
                this.tFLineColliders[1].LookAt(top, Vector3.forward);
                this.tFLineColliders[2].localScale = new Vector3(0.15f, 0.15f, wheel1ToWheel2);
                this.tFLineColliders[2].position = (wheel1 + wheel2) / 2f;
                this.tFLineColliders[2].LookAt(wheel1, Vector3.forward);
                this.tFLineColliders[3].localScale = new Vector3(0.15f, 0.15f, bottomToWheel2);
                this.tFLineColliders[3].position = (bottom + wheel2) / 2f;
                this.tFLineColliders[3].LookAt(bottom, Vector3.forward);
            }
            else
            {
                // When exactly one wheel is present, the five-point path wraps over it.
                // labObjHuaLun2 is used when labObjHuaLun1 is null.
                Vector3 wheel = this.labObjHuaLun1 != null
                    ? this.labObjHuaLun1.gmeObj.transform.position
                    : this.labObjHuaLun2.gmeObj.transform.position;
                float topToWheel = Vector3.Distance(top, wheel);
                float bottomToWheel = Vector3.Distance(bottom, wheel);
                pulleyLine.SetVertexCount(5);
                pulleyLine.SetPosition(0, top);
                pulleyLine.SetPosition(1, wheel);
                pulleyLine.SetPosition(2, bottom);
                pulleyLine.SetPosition(3, wheel);
                pulleyLine.SetPosition(4, top);
                for (int i = 1; i < 60; i++)
                {
                    this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                    this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
                }
                this.tFLineColliders[1].localScale = new Vector3(0.15f, 0.15f, topToWheel);
                this.tFLineColliders[1].position = (top + wheel) / 2f;
                this.tFLineColliders[1].LookAt(top, Vector3.forward);
                this.tFLineColliders[2].localScale = new Vector3(0.15f, 0.15f, bottomToWheel);
                this.tFLineColliders[2].position = (bottom + wheel) / 2f;
                this.tFLineColliders[2].LookAt(bottom, Vector3.forward);
            }
            // Unlike type 1, this branch sets only the line colour and leaves gmeCube untouched.
            this.gmeCollider.transform.localScale = new Vector3(0f, 0f, 0f);
            this.gmeCollider.transform.localPosition = new Vector3(0f, 0f, 0f);
            this.gmeColliderB.transform.localScale = new Vector3(0f, 0f, 0f);
            this.gmeColliderB.transform.localPosition = new Vector3(0f, 0f, 0f);
            this.gmeColliderC.transform.localScale = new Vector3(0f, 0f, 0f);
            this.gmeColliderC.transform.localPosition = new Vector3(0f, 0f, 0f);
            this.gmeLine.GetComponent<LineRenderer>().material.color = this.labObj.colObject;
            return;
        }

        // The rope is drawn centred on the line object's origin, from -span/2 to +span/2 along
        // local z.
        float span = Vector3.Distance(top, bottom);
        LineRenderer ropeLine = this.gmeLine.GetComponent<LineRenderer>();
        ropeLine.SetWidth(this.labObj.floatDates[0] / scale, this.labObj.floatDates[0] / scale);
        ropeLine.useWorldSpace = false;

        // A rope with one loose end is always drawn straight, whatever its slack. Otherwise the
        // same 99% length test as type 1 decides whether it sags.
        if (span * NewtonCommon.dScale >= this.labObj.dNewtonDatas[0] * 0.99f || !bothEnds)
        {
            ropeLine.SetVertexCount(2);
            ropeLine.SetPosition(0, new Vector3(0f, 0f, -span / 2f));
            ropeLine.SetPosition(1, new Vector3(0f, 0f, span / 2f));
            for (int i = 1; i < 60; i++)
            {
                this.tFLineColliders[i].localScale = new Vector3(0f, 0f, 0f);
                this.tFLineColliders[i].localPosition = new Vector3(0f, 0f, 0f);
            }
            // In this case only the main collider's z scale is set to the span; its local position
            // is not changed.
            this.gmeCollider.transform.localScale = new Vector3(0.15f, 0.15f, span);
        }
        else
        {
            // The sag formula and the pi/30 angle step match type 1. The z values are shifted by
            // -span/2, so the curve runs from the top half-span to the bottom half-span.
            float sag = (float)((this.labObj.dNewtonDatas[0] - span * NewtonCommon.dScale) / 3d) / scale;
            float angleStep = 0.10471976f;
            float segment = span / 60f;
            float angle = 0f;
            Vector3 previous = Vector3.zero;
            ropeLine.SetVertexCount(61);
            for (int s = 0; s < 61; s++)
            {
                angle += angleStep;
                Vector3 point = new Vector3(sag * Mathf.Sin(angle / 2f), sag * Mathf.Sin(angle), s * segment - span / 2f);
                ropeLine.SetPosition(s, point);
                if (s > 0)
                {
                    this.tFLineColliders[s - 1].localPosition = (point + previous) / 2f;
                    this.tFLineColliders[s - 1].localScale = new Vector3(0.15f, 0.15f, Vector3.Distance(point, previous));
                }
                previous = point;
            }
        }
        // Aiming the line object at the bottom orients the centred local z path along the real
        // direction between top and bottom.
        this.gmeLine.transform.LookAt(bottom, Vector3.forward);
        this.gmeLine.GetComponent<LineRenderer>().material.color = this.labObj.colObject;
    }
}
