/*
 * Computes the spring-like pull of a rope (Newton type 602) or the push and pull of a rigid rod
 * (type 702) on this object, and adds it to the running force sums dNewFx, dNewFy and dNewFz. The
 * connector names its two ends in strDates[0] and strDates[1], and its rest length is
 * dNewtonDatas[0]. The partner end is looked up by name through Lab3D.FindLabObjectByName.
 * Stiffness is scaled by the lighter end's mass and by the square of NewtonCommon.dTimeScale. Each
 * computed force is also logged, with its direction, connector type and connector name, into the
 * shared SZGGL arrays, up to ten entries.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    // Rope (602) or rigid rod (702) force acting on this object, with optional pulleys for the rope.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Force_ShengZiGangXingGan_Type2(LabObjectNewton labObjNewtonOther)
    {
        // A null connector contributes no force and no log entry.
        if (labObjNewtonOther == null)
        {
            return;
        }

        // Holds the object at the opposite end of the connector. It stays null for a rod that does
        // not name this object, and that null causes the early return further down.
        LabObjectNewton labObjNewton2 = null;

        // Only types 602 and 702 are handled here. Any other connector type falls through both
        // branches and does nothing.
        if (labObjNewtonOther.iNewtonType == 602)
        {
            // This object is the first end of the rope
            if (labObjNewtonOther.strDates[0] == labObj.name)
            {
                // When the partner name does not resolve to a LabObjectNewton, this block is
                // skipped. Unlike the second-end block below, it does not return, so the
                // second-end check still runs.
                labObjNewton2 = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;
                if (labObjNewton2 != null)
                {
                    // Stiffness uses the smaller of the two masses. For example, with masses 2 and
                    // 3 the value 2 is used.
                    double dMass = labObj.dMass;
                    double dMass2 = labObjNewton2.dMass;
                    if (dMass2 < dMass)
                    {
                        dMass = dMass2;
                    }

                    // With no pulleys the rope runs straight between the two ends. Otherwise its
                    // length is measured along the path through one or two pulleys.
                    if (labObjNewtonOther.labObjHuaLun1 == null && labObjNewtonOther.labObjHuaLun2 == null)
                    {
                        // The vector points from the partner to this object. The force along it is
                        // negated below, so a taut rope pulls this object toward the partner.
                        double dx = labObj.x - labObjNewton2.x;
                        double dy = labObj.y - labObjNewton2.y;
                        double dz = labObj.z - labObjNewton2.z;
                        double dLen = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                        double dRest = labObjNewtonOther.dNewtonDatas[0];

                        // The rope only pulls when stretched past its rest length. At or below
                        // that length it exerts nothing, but a zero entry is still logged.
                        if (dLen > labObjNewtonOther.dNewtonDatas[0])
                        {
                            // Example: with dTimeScale 1 and dMass 2, dK is 50000 / 1 * 2, which
                            // is 100000. A larger time scale weakens the spring by its square.
                            double dK = 50000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * dMass;
                            // Example: with a length of 1.01 and a rest length of 1, the stretch
                            // is 0.01, so dF is -1000 when dK is 100000. Dividing by dLen below
                            // turns (dx, dy, dz) into a unit direction.
                            double dF = -(dLen - dRest) * dK;
                            double dFx = dF / dLen * dx;
                            double dFy = dF / dLen * dy;
                            double dFz = dF / dLen * dz;
                            dNewFx += dFx;
                            dNewFy += dFy;
                            dNewFz += dFz;

                            // iCount_SZGGL is only incremented in this method and never reset
                            // here. Once it reaches 10, forces are still added to the sums but are
                            // no longer logged.
                            if (iCount_SZGGL < 10)
                            {
                                vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                                // The logged direction points from this object toward the partner,
                                // which is the way the rope pulls.
                                vctDirect_SZGGL[iCount_SZGGL] = -new Vector3((float)dx, (float)dy, (float)dz).normalized;
                                iType_F_SZGGL[iCount_SZGGL] = 602;
                                strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                                iCount_SZGGL++;
                            }
                        }
                        else if (iCount_SZGGL < 10)
                        {
                            // A slack rope records a zero force but keeps the direction toward the
                            // partner, so the entry still identifies the connector.
                            vctF_SZGGL[iCount_SZGGL] = Vector3.zero;
                            vctDirect_SZGGL[iCount_SZGGL] = -new Vector3((float)dx, (float)dy, (float)dz).normalized;
                            iType_F_SZGGL[iCount_SZGGL] = 602;
                            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                            iCount_SZGGL++;
                        }
                    }
                    else
                    {
                        double dx;
                        double dy;
                        double dz;
                        double dLen1;
                        double dOtherX;
                        double dOtherY;
                        double dOtherZ;
                        double dLen2;
                        double dTotal;

                        // Exactly one of the two pulleys is set in this case and the next one. The
                        // rope runs from this object to that pulley and on to the partner.
                        if (labObjNewtonOther.labObjHuaLun1 != null && labObjNewtonOther.labObjHuaLun2 == null)
                        {
                            dx = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                            dy = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                            dz = labObjNewtonOther.labObjHuaLun1.z - labObj.z;
                            dLen1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                            // Only the length of this negated vector is used, so the sign does not
                            // change dLen2.
                            dOtherX = -(labObjNewtonOther.labObjHuaLun1.x - labObjNewton2.x);
                            dOtherY = -(labObjNewtonOther.labObjHuaLun1.y - labObjNewton2.y);
                            dOtherZ = -(labObjNewtonOther.labObjHuaLun1.z - labObjNewton2.z);
                            dLen2 = Math.Sqrt(dOtherX * dOtherX + dOtherY * dOtherY + dOtherZ * dOtherZ);
                            dTotal = dLen1 + dLen2;
                        }
                        else if (labObjNewtonOther.labObjHuaLun1 == null)
                        {
                            // Reaching this case means labObjHuaLun1 is null and, because the
                            // both-null case was handled above, labObjHuaLun2 is set.
                            dx = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                            dy = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                            dz = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                            dLen1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                            dOtherX = -(labObjNewtonOther.labObjHuaLun2.x - labObjNewton2.x);
                            dOtherY = -(labObjNewtonOther.labObjHuaLun2.y - labObjNewton2.y);
                            dOtherZ = -(labObjNewtonOther.labObjHuaLun2.z - labObjNewton2.z);
                            dLen2 = Math.Sqrt(dOtherX * dOtherX + dOtherY * dOtherY + dOtherZ * dOtherZ);
                            dTotal = dLen1 + dLen2;
                        }
                        else
                        {
                            // With two pulleys, the first end runs to labObjHuaLun1 and the
                            // partner runs to labObjHuaLun2. The second-end block below mirrors
                            // this pairing, so the pulley order follows the rope from strDates[0]
                            // to strDates[1].
                            dx = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                            dy = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                            dz = labObjNewtonOther.labObjHuaLun1.z - labObj.z;
                            dLen1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                            dOtherX = -(labObjNewtonOther.labObjHuaLun2.x - labObjNewton2.x);
                            dOtherY = -(labObjNewtonOther.labObjHuaLun2.y - labObjNewton2.y);
                            dOtherZ = -(labObjNewtonOther.labObjHuaLun2.z - labObjNewton2.z);
                            dLen2 = Math.Sqrt(dOtherX * dOtherX + dOtherY * dOtherY + dOtherZ * dOtherZ);
                            // The rope segment between the two pulleys counts toward the total
                            // length.
                            double dPulleyX = labObjNewtonOther.labObjHuaLun2.x - labObjNewtonOther.labObjHuaLun1.x;
                            double dPulleyY = labObjNewtonOther.labObjHuaLun2.y - labObjNewtonOther.labObjHuaLun1.y;
                            double dPulleyZ = labObjNewtonOther.labObjHuaLun2.z - labObjNewtonOther.labObjHuaLun1.z;
                            double dPulleyLen = Math.Sqrt(dPulleyX * dPulleyX + dPulleyY * dPulleyY + dPulleyZ * dPulleyZ);
                            dTotal = dLen1 + dLen2 + dPulleyLen;
                        }

                        // Example: with this object at (0,0,0), one pulley at (0,3,0) and the
                        // partner at (4,3,0), dLen1 is 3 and dLen2 is 4, so dTotal is 7. With a
                        // rest length of 6 the stretch is 1.
                        if (dTotal > labObjNewtonOther.dNewtonDatas[0])
                        {
                            double dK = 50000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * dMass;
                            // Here dF is positive because (dx, dy, dz) already points from this
                            // object toward its nearest pulley. In the example above the force is
                            // (0, dK, 0), pulling straight up toward the pulley.
                            double dF = (dTotal - labObjNewtonOther.dNewtonDatas[0]) * dK;
                            // Only the segment next to this object sets the direction. The whole
                            // stretch of the rope acts along that segment.
                            double dFx = dF / dLen1 * dx;
                            double dFy = dF / dLen1 * dy;
                            double dFz = dF / dLen1 * dz;
                            dNewFx += dFx;
                            dNewFy += dFy;
                            dNewFz += dFz;

                            if (iCount_SZGGL < 10)
                            {
                                vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                                // For pulley ropes, the logged direction points toward the nearest
                                // pulley rather than toward the partner.
                                vctDirect_SZGGL[iCount_SZGGL] = new Vector3((float)dx, (float)dy, (float)dz).normalized;
                                iType_F_SZGGL[iCount_SZGGL] = 602;
                                strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                                iCount_SZGGL++;
                            }
                        }
                        else if (iCount_SZGGL < 10)
                        {
                            // A slack pulley rope logs zero force, directed toward the nearest
                            // pulley.
                            vctF_SZGGL[iCount_SZGGL] = Vector3.zero;
                            vctDirect_SZGGL[iCount_SZGGL] = new Vector3((float)dx, (float)dy, (float)dz).normalized;
                            iType_F_SZGGL[iCount_SZGGL] = 602;
                            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                            iCount_SZGGL++;
                        }
                    }
                }
            }

            // This object is the second end of the rope
            if (labObjNewtonOther.strDates[1] == labObj.name)
            {
                // This block can also run after the first-end block, if both names in strDates
                // match this object. In that case the force is added twice.
                labObjNewton2 = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;
                if (labObjNewton2 == null)
                {
                    // The return is safe here because nothing follows for type 602.
                    return;
                }

                double dMass = labObj.dMass;
                double dMass2 = labObjNewton2.dMass;
                if (dMass2 < dMass)
                {
                    dMass = dMass2;
                }

                // Same straight-rope computation as for the first end. Because the force direction
                // comes from positions, it is symmetric between the two ends.
                if (labObjNewtonOther.labObjHuaLun1 == null && labObjNewtonOther.labObjHuaLun2 == null)
                {
                    double dx = labObj.x - labObjNewton2.x;
                    double dy = labObj.y - labObjNewton2.y;
                    double dz = labObj.z - labObjNewton2.z;
                    double dLen = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    double dRest = labObjNewtonOther.dNewtonDatas[0];

                    if (dLen > labObjNewtonOther.dNewtonDatas[0])
                    {
                        double dK = 50000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * dMass;
                        double dF = -(dLen - dRest) * dK;
                        double dFx = dF / dLen * dx;
                        double dFy = dF / dLen * dy;
                        double dFz = dF / dLen * dz;
                        dNewFx += dFx;
                        dNewFy += dFy;
                        dNewFz += dFz;

                        if (iCount_SZGGL < 10)
                        {
                            vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                            vctDirect_SZGGL[iCount_SZGGL] = -new Vector3((float)dx, (float)dy, (float)dz).normalized;
                            iType_F_SZGGL[iCount_SZGGL] = 602;
                            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                            iCount_SZGGL++;
                        }
                    }
                    else if (iCount_SZGGL < 10)
                    {
                        vctF_SZGGL[iCount_SZGGL] = Vector3.zero;
                        vctDirect_SZGGL[iCount_SZGGL] = -new Vector3((float)dx, (float)dy, (float)dz).normalized;
                        iType_F_SZGGL[iCount_SZGGL] = 602;
                        strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                        iCount_SZGGL++;
                    }
                }
                else
                {
                    double dx;
                    double dy;
                    double dz;
                    double dLen1;
                    double dOtherX;
                    double dOtherY;
                    double dOtherZ;
                    double dLen2;
                    double dTotal;

                    if (labObjNewtonOther.labObjHuaLun1 != null && labObjNewtonOther.labObjHuaLun2 == null)
                    {
                        // With one pulley, both ends measure to the same pulley, so the total
                        // length is identical from either side.
                        dx = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                        dy = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                        dz = labObjNewtonOther.labObjHuaLun1.z - labObj.z;
                        dLen1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                        dOtherX = -(labObjNewtonOther.labObjHuaLun1.x - labObjNewton2.x);
                        dOtherY = -(labObjNewtonOther.labObjHuaLun1.y - labObjNewton2.y);
                        dOtherZ = -(labObjNewtonOther.labObjHuaLun1.z - labObjNewton2.z);
                        dLen2 = Math.Sqrt(dOtherX * dOtherX + dOtherY * dOtherY + dOtherZ * dOtherZ);
                        dTotal = dLen1 + dLen2;
                    }
                    else if (labObjNewtonOther.labObjHuaLun1 == null)
                    {
                        dx = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                        dy = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                        dz = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                        dLen1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                        dOtherX = -(labObjNewtonOther.labObjHuaLun2.x - labObjNewton2.x);
                        dOtherY = -(labObjNewtonOther.labObjHuaLun2.y - labObjNewton2.y);
                        dOtherZ = -(labObjNewtonOther.labObjHuaLun2.z - labObjNewton2.z);
                        dLen2 = Math.Sqrt(dOtherX * dOtherX + dOtherY * dOtherY + dOtherZ * dOtherZ);
                        dTotal = dLen1 + dLen2;
                    }
                    else
                    {
                        // For the second end, the pulley nearest this object is labObjHuaLun2, and
                        // the partner's segment goes to labObjHuaLun1.
                        dx = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                        dy = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                        dz = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                        dLen1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                        // This pairing must stay the reverse of the first-end block. Otherwise the
                        // two ends would compute different total lengths.
                        dOtherX = -(labObjNewtonOther.labObjHuaLun1.x - labObjNewton2.x);
                        dOtherY = -(labObjNewtonOther.labObjHuaLun1.y - labObjNewton2.y);
                        dOtherZ = -(labObjNewtonOther.labObjHuaLun1.z - labObjNewton2.z);
                        dLen2 = Math.Sqrt(dOtherX * dOtherX + dOtherY * dOtherY + dOtherZ * dOtherZ);
                        double dPulleyX = labObjNewtonOther.labObjHuaLun2.x - labObjNewtonOther.labObjHuaLun1.x;
                        double dPulleyY = labObjNewtonOther.labObjHuaLun2.y - labObjNewtonOther.labObjHuaLun1.y;
                        double dPulleyZ = labObjNewtonOther.labObjHuaLun2.z - labObjNewtonOther.labObjHuaLun1.z;
                        double dPulleyLen = Math.Sqrt(dPulleyX * dPulleyX + dPulleyY * dPulleyY + dPulleyZ * dPulleyZ);
                        dTotal = dLen1 + dLen2 + dPulleyLen;
                    }

                    // Same taut-only rule as for the first end. dTotal matches the first end's
                    // total, so both ends feel the same tension magnitude.
                    if (dTotal > labObjNewtonOther.dNewtonDatas[0])
                    {
                        double dK = 50000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * dMass;
                        double dF = (dTotal - labObjNewtonOther.dNewtonDatas[0]) * dK;
                        double dFx = dF / dLen1 * dx;
                        double dFy = dF / dLen1 * dy;
                        double dFz = dF / dLen1 * dz;
                        dNewFx += dFx;
                        dNewFy += dFy;
                        dNewFz += dFz;

                        if (iCount_SZGGL < 10)
                        {
                            vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                            vctDirect_SZGGL[iCount_SZGGL] = new Vector3((float)dx, (float)dy, (float)dz).normalized;
                            iType_F_SZGGL[iCount_SZGGL] = 602;
                            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                            iCount_SZGGL++;
                        }
                    }
                    else if (iCount_SZGGL < 10)
                    {
                        vctF_SZGGL[iCount_SZGGL] = Vector3.zero;
                        vctDirect_SZGGL[iCount_SZGGL] = new Vector3((float)dx, (float)dy, (float)dz).normalized;
                        iType_F_SZGGL[iCount_SZGGL] = 602;
                        strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                        iCount_SZGGL++;
                    }
                }
            }
        }
        else if (labObjNewtonOther.iNewtonType == 702)
        {
            // Rigid rod: pushes and pulls towards its rest length
            if (labObjNewtonOther.strDates[0] == labObj.name)
            {
                // The rod identifies its partner from whichever name in strDates matches this
                // object. strDates[0] is checked first.
                labObjNewton2 = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;
            }
            else if (labObjNewtonOther.strDates[1] == labObj.name)
            {
                labObjNewton2 = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;
            }

            // A rod that names neither end as this object, or whose partner cannot be found,
            // contributes nothing.
            if (labObjNewton2 == null)
            {
                return;
            }

            // As with the rope, stiffness uses the lighter end's mass.
            double dMass = labObj.dMass;
            double dMass2 = labObjNewton2.dMass;
            if (dMass2 < dMass)
            {
                dMass = dMass2;
            }

            double dx = labObj.x - labObjNewton2.x;
            double dy = labObj.y - labObjNewton2.y;
            double dz = labObj.z - labObjNewton2.z;
            double dLen = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            double dRest = labObjNewtonOther.dNewtonDatas[0];
            // Unlike the rope, the rod has no slack state. It acts whenever its length differs
            // from the rest length.
            double dK = 50000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * dMass;
            // Example: with a rest length of 1 and a length of 0.8, dF is 0.2 times dK. That is
            // positive along (dx, dy, dz), which points away from the partner, so a compressed rod
            // pushes the ends apart. A stretched rod pulls them together.
            double dF = -(dLen - dRest) * dK;
            double dFx = dF / dLen * dx;
            double dFy = dF / dLen * dy;
            double dFz = dF / dLen * dz;
            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;

            // The force has already been added above, so a full log only skips the record.
            if (iCount_SZGGL >= 10)
            {
                return;
            }
            vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
            vctDirect_SZGGL[iCount_SZGGL] = -new Vector3((float)dx, (float)dy, (float)dz).normalized;
            // The rod's entry is tagged 702, so readers of the log can tell it apart from rope
            // entries.
            iType_F_SZGGL[iCount_SZGGL] = 702;
            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
            iCount_SZGGL++;
        }
    }
}
