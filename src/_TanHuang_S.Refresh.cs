/*
 * Draws a spring as a helix in a LineRenderer and keeps it attached to the objects it links.
 * Refresh rebuilds the helix vertices, width, colours and collider size when isNeedRefresh is set
 * or NewtonCommon.dScale has changed since the last call. On every call, when its attachments
 * exist, it re-aims and stretches the spring toward the current end point. iType 1 hangs the
 * spring from this object to an attachment point on labObjOther1; iType 2 runs it between
 * attachment points on labObjOther1 and labObjOther2. Lengths stored in labObj are divided by
 * dScale to get scene units.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using LitJson;

public partial class _TanHuang_S : MonoBehaviour
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // A change of zoom scale forces a rebuild; without this the helix would keep the radius
        // and width from the old scale.
        if (oldScale != NewtonCommon.dScale)
        {
            isNeedRefresh = true;
            oldScale = NewtonCommon.dScale;
        }

        if (iType == 1)
        {
            Vector3 v3End = Vector3.zero;
            if (labObjOther1 != null)
            {
                Transform other = labObjOther1.gmeObj.transform;
                // dNewtonVector[0] is an offset local to labObjOther1, so TransformPoint gives a
                // world point that follows that object as it moves and rotates.
                v3End = other.TransformPoint((float)(labObj.dNewtonVector[0].x / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z / NewtonCommon.dScale));
            }

            float length = Vector3.Distance(this.transform.position, v3End);
            float angleStep = 15;
            // floatDates[0] is the coil radius; from the code below, floatDates[1] is the axial
            // advance per full turn and floatDates[2] the line width.
            float fRadius = labObj.floatDates[0] / (float)NewtonCommon.dScale;

            if (isNeedRefresh)
            {
                // Cleared before rebuilding so the costly vertex pass runs once per trigger, not
                // every call.
                isNeedRefresh = false;
                float delta = angleStep * Mathf.Deg2Rad;
                // Each vertex turns 15 degrees, so one turn is 24 vertices and each vertex
                // advances a 24th of floatDates[1]; for example, 3.6 gives 0.15.
                float fLenPerV = labObj.floatDates[1] * angleStep / 360;

                gmeSpring.transform.localScale = new Vector3(1, 1, 1);
                var lineRenderer = gmeSpring.GetComponent<LineRenderer>();
                lineRenderer.SetWidth(labObj.floatDates[2] / (float)NewtonCommon.dScale, labObj.floatDates[2] / (float)NewtonCommon.dScale);

                // The cast truncates, so the count covers dNewtonDatas[1] in whole steps: length 3
                // at 0.15 per step gives 20 segments, or 19 if float rounding lands just below 20.
                int len = (int)(labObj.dNewtonDatas[1] / fLenPerV);
                lineRenderer.SetVertexCount(len + 1);

                float startAngle = 0;
                float fZ = 0;
                // The type 1 helix starts at the local origin and grows along local +z.
                lineRenderer.SetPosition(0, new Vector3(0, 0, 0));

                int index = 0;
                while (index < len)
                {
                    float fX = fRadius * Mathf.Sin(startAngle);
                    float fY = fRadius * Mathf.Cos(startAngle);
                    // fZ accumulates in unscaled units and is divided by dScale only when written.
                    lineRenderer.SetPosition(index + 1, new Vector3(fX, fY, fZ / (float)NewtonCommon.dScale));
                    startAngle += delta;
                    fZ += fLenPerV;
                    ++index;
                }

                if (labObjOther1 == null)
                {
                    // With nothing attached, local +z is aimed straight down so the spring hangs,
                    // and the collider is centred half a length below this object.
                    gmeSpring.transform.LookAt(this.transform.position + new Vector3(0, -1, 0), Vector3.forward);
                    gmeCollider.transform.localScale = new Vector3(fRadius * 2, fRadius * 2, (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale);
                    gmeCollider.transform.position = this.transform.position + new Vector3(0, -(float)labObj.dNewtonDatas[1] * 0.5f / (float)NewtonCommon.dScale, 0);
                }
                else
                {
                    gmeCollider.transform.localScale = new Vector3(fRadius * 2, fRadius * 2, (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale);
                }

                this.gmeSpring.GetComponent<LineRenderer>().material.color = labObj.colObject;
                gmeCube.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
            }

            if (labObjOther1 != null)
            {
                // Re-aimed on every call so the helix axis, local +z, tracks the moving end point.
                gmeSpring.transform.LookAt(v3End, Vector3.forward);
                if (labObj.dNewtonDatas[1] > 0)
                {
                    // The built helix spans dNewtonDatas[1]/dScale along z, so this factor
                    // stretches it to the current distance; rest length 3, dScale 1 and distance
                    // 4.5 give 1.5.
                    gmeSpring.transform.localScale = new Vector3(1, 1, length / (float)labObj.dNewtonDatas[1] * (float)NewtonCommon.dScale);
                }
                // The collider follows the midpoint of the two ends.
                gmeCollider.transform.position = (this.transform.position + v3End) / 2;
            }
        }
        else if (iType == 2)
        {
            Vector3 v3Start;
            Vector3 v3End;

            // With both attachments, each end follows its own object, using offsets
            // dNewtonVector[0] and dNewtonVector[1].
            if (labObjOther1 != null && labObjOther2 != null)
            {
                Transform other1 = labObjOther1.gmeObj.transform;
                v3Start = other1.TransformPoint((float)(labObj.dNewtonVector[0].x / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z / NewtonCommon.dScale));
                Transform other2 = labObjOther2.gmeObj.transform;
                v3End = other2.TransformPoint((float)(labObj.dNewtonVector[1].x / NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].z / NewtonCommon.dScale));
            }
            else
            {
                if (labObjOther1 != null)
                {
                    Transform other = labObjOther1.gmeObj.transform;
                    v3Start = other.TransformPoint((float)(labObj.dNewtonVector[0].x / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z / NewtonCommon.dScale));
                }
                else if (labObjOther2 != null)
                {
                    Transform other = labObjOther2.gmeObj.transform;
                    v3Start = other.TransformPoint((float)(labObj.dNewtonVector[1].x / NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].z / NewtonCommon.dScale));
                }
                else
                {
                    v3Start = this.transform.position;
                }
                // With one or no attachment, the end sits dNewtonDatas[1] straight below the
                // start, so the spring hangs at its full length.
                v3End = v3Start + new Vector3(0, -(float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale, 0);
            }

            float length = Vector3.Distance(v3Start, v3End);
            float angleStep = 15;
            float fRadius = labObj.floatDates[0] / (float)NewtonCommon.dScale;

            if (isNeedRefresh)
            {
                isNeedRefresh = false;
                float delta = angleStep * Mathf.Deg2Rad;
                float fLenPerV = labObj.floatDates[1] * angleStep / 360;

                gmeSpring.transform.localScale = new Vector3(1, 1, 1);
                var lineRenderer = gmeSpring.GetComponent<LineRenderer>();
                lineRenderer.SetWidth(labObj.floatDates[2] / (float)NewtonCommon.dScale, labObj.floatDates[2] / (float)NewtonCommon.dScale);

                int len = (int)(labObj.dNewtonDatas[1] / fLenPerV);
                lineRenderer.SetVertexCount(len + 1);

                float startAngle = 0;
                float fZ = 0;
                // Unlike type 1, this helix is centred on the local origin, running from minus
                // half to plus half of the length along z.
                lineRenderer.SetPosition(0, new Vector3(0, 0, -(float)labObj.dNewtonDatas[1] * 0.5f / (float)NewtonCommon.dScale));

                int index = 0;
                while (index < len)
                {
                    float fX = fRadius * Mathf.Sin(startAngle);
                    float fY = fRadius * Mathf.Cos(startAngle);
                    lineRenderer.SetPosition(index + 1, new Vector3(fX, fY, (fZ - (float)labObj.dNewtonDatas[1] * 0.5f) / (float)NewtonCommon.dScale));
                    startAngle += delta;
                    fZ += fLenPerV;
                    ++index;
                }

                // Default downward orientation; when both ends are attached, it is replaced on the
                // same call below.
                gmeSpring.transform.LookAt(v3Start + new Vector3(0, -1, 0), Vector3.forward);
                gmeCollider.transform.localScale = new Vector3(fRadius * 2, fRadius * 2, (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale);
                this.gmeSpring.GetComponent<LineRenderer>().material.color = labObj.colObject;
            }

            if (labObjOther1 != null && labObjOther2 != null)
            {
                gmeSpring.transform.LookAt(v3End, Vector3.forward);
                // Same stretch as type 1: the current end-to-end distance over the built length.
                gmeSpring.transform.localScale = new Vector3(1, 1, length / (float)labObj.dNewtonDatas[1] * (float)NewtonCommon.dScale);
                gmeCollider.transform.position = (v3Start + v3End) / 2;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Compute_Ep()
    {
        if (iType == 1)
        {

        }
        else if (iType == 2)
        {
        }
    }
}
