/*
 * Creates arrow objects that span an arc region and copies the lab object's values into named
 * program variables. Creat_Sub_Arrow moves a probe point away from a position, first forward and
 * then backward along a line, until the point enters the region tested by IsInArc_Vector3. It then
 * raycasts against CollisionLayer to find the two boundary hits and stretches an arrow prefab
 * between them, adding each arrow to gmeArrows. RefreshBL finds entries in LabProgram.BLs named
 * with this object's showName before a '#', stamps them with the current time, and writes the
 * labObj value chosen by the text after the '#' into strValue.
 */
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Makes at most two arrows, one per direction. Each walk stops once it makes an arrow attempt
    /// or once the probe leaves the area tested by IsInArc_OnlyWith_Z_R_Vector3.
    /// </summary>
    void Creat_Sub_Arrow(Vector3 worldPosition, Vector3 worldDirection)
    {
        Vector3 planeStart = worldPosition; // 计算圆弧和矢量箭头的交点需要的点
        RaycastHit hit;
        int layerMask;
        // A far-away sentinel that marks a raycast with no hit, so that an arrow is built only
        // when both rays hit something.
        Vector3 noHit = new Vector3(9000000000, 9000000000, 9000000000);
        Vector3 Arc_hit1_Vector3;
        Vector3 Arc_hit2_Vector3;
        Vector3 Arc_hit3_Vector3;
        Vector3 Arc_hit4_Vector3;

        GameObject go_ArrowArc_Creat;
        GameObject arrow;

        layerMask = 0;
        // Raycasts see only colliders on the layer named CollisionLayer.
        layerMask = 1 << LayerMask.NameToLayer("CollisionLayer");

        while (true)
        {
            // The probe moves in 0.1-unit steps. A start 0.35 units before the region enters it on
            // the fourth step, at 0.4.
            planeStart += worldDirection.normalized * 0.1f;
            if (IsInArc_Vector3(planeStart))
            {
                Arc_hit1_Vector3 = noHit;
                Arc_hit2_Vector3 = noHit;
                // The ray starts a tiny way further along the walk direction. One ray is cast
                // forward and one backward to find the region's far and near boundaries on this
                // line.
                if (Physics.Raycast(planeStart + worldDirection.normalized * 0.001230f, worldDirection, out hit, 10000f, layerMask))
                {
                    Arc_hit1_Vector3 = hit.point;
                }
                if (Physics.Raycast(planeStart + worldDirection.normalized * 0.001230f, -worldDirection, out hit, 10000f, layerMask))
                {
                    Arc_hit2_Vector3 = hit.point;
                }

                if (Arc_hit2_Vector3 != noHit && Arc_hit1_Vector3 != noHit)
                {
                    // The prefab is placed at the backward hit and turned toward the forward hit.
                    // Its length is set to the distance between them, so the arrow spans the
                    // region along the walk direction.
                    go_ArrowArc_Creat = Instantiate(Resources.Load("AllLab/MyLong/PreFbas/_NewtonVector"), Arc_hit2_Vector3, Quaternion.identity) as GameObject;
                    go_ArrowArc_Creat.transform.SetParent(this.gameObject.transform);
                    go_ArrowArc_Creat.transform.LookAt(Arc_hit1_Vector3);
                    go_ArrowArc_Creat.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(Arc_hit2_Vector3, Arc_hit1_Vector3));
                    go_ArrowArc_Creat.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(go_ArrowArc_Creat);
                }
                // The forward walk ends after its first entry into the region, whether or not an
                // arrow was made.
                break;
            }
            // Leaving this wider test area stops a walk that never reaches the region.
            if (!IsInArc_OnlyWith_Z_R_Vector3(planeStart))
            {
                break;
            }
        }

        // The backward walk starts again from the original position, not from where the forward
        // walk stopped.
        planeStart = worldPosition;
        while (true)
        {
            planeStart -= worldDirection.normalized * 0.1f;
            if (IsInArc_Vector3(planeStart))
            {
                Arc_hit3_Vector3 = noHit;
                Arc_hit4_Vector3 = noHit;
                // The ray starts offset in the backward walk's own direction, which mirrors the
                // forward case.
                if (Physics.Raycast(planeStart - worldDirection.normalized * 0.001230f, worldDirection, out hit, 10000f, layerMask))
                {
                    Arc_hit3_Vector3 = hit.point;
                }
                if (Physics.Raycast(planeStart - worldDirection.normalized * 0.001230f, -worldDirection, out hit, 10000f, layerMask))
                {
                    Arc_hit4_Vector3 = hit.point;
                }

                if (Arc_hit4_Vector3 != noHit && Arc_hit3_Vector3 != noHit)
                {
                    arrow = Instantiate(Resources.Load("AllLab/MyLong/PreFbas/_NewtonVector"), Arc_hit4_Vector3, Quaternion.identity) as GameObject;
                    arrow.transform.SetParent(this.gameObject.transform);
                    arrow.transform.LookAt(Arc_hit3_Vector3);
                    arrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(Arc_hit4_Vector3, Arc_hit3_Vector3));
                    arrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(arrow);
                }
                // Returning here ends the whole method, because the forward walk has already run.
                return;
            }
            if (!IsInArc_OnlyWith_Z_R_Vector3(planeStart))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Called without arguments. It reads only labObj, LabProgram.BLs and
    /// NewtonCommon.dNewtonTimeNow.
    /// </summary>
    void RefreshBL()
    {
        int hashIndex;
        string name;

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("#"))
            {
                continue;
            }
            // Only names whose text before the first '#' equals labObj.showName belong to this
            // object. For example, with showName "Arc1", the entry "Arc1#Circle_R" is kept.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("#")) != labObj.showName)
            {
                continue;
            }

            hashIndex = LabProgram.BLs[i].name.IndexOf("#");
            // The substring drops the '#' itself. It runs from just after the '#' to the end of the name.
            name = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("#") + 1, LabProgram.BLs[i].name.Length - hashIndex - 1);
            // The timestamp is set for every matching entry, even when the suffix matches no case
            // below and strValue stays as it was.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (name == null)
            {
                continue;
            }

            // Each case writes one labObj value as a string. With the example above, "Circle_R"
            // writes labObj.z.
            switch (name)
            {
                case "ArcX":
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case "Arc弧长":
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case "isEnable":
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case "ArcZ":
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case "Ax":
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case "Circle_R":
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case "End_AngleR":
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case "Start_AngleR":
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case "GrabOrWithOtherRigid":
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case "ArcY":
                    LabProgram.BLs[i].strValue = labObj.dLength.ToString();
                    break;
                case "Center_R":
                    LabProgram.BLs[i].strValue = labObj.dR.ToString();
                    break;
                case "Circle_X":
                    LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                    break;
                case "LeftDeg":
                    LabProgram.BLs[i].strValue = labObj.dLeftDeg.ToString();
                    break;
                case "DeltaDeg":
                    LabProgram.BLs[i].strValue = labObj.dRightDeg.ToString();
                    break;
                // The two boolean cases write lowercase "true" and "false" strings.
                case "Circle_Z":
                    if (labObj.isEnable)
                    {
                        LabProgram.BLs[i].strValue = "true";
                    }
                    else
                    {
                        LabProgram.BLs[i].strValue = "false";
                    }
                    break;
                case "E":
                    if (labObj.isVisible)
                    {
                        LabProgram.BLs[i].strValue = "true";
                    }
                    else
                    {
                        LabProgram.BLs[i].strValue = "false";
                    }
                    break;
            }
        }
    }
}
