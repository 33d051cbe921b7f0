/*
 * Adds to this object's accumulated force (dNewFx, dNewFy, dNewFz) the force from a linked object
 * whose iNewtonType is 601 or 701 and whose strDates[0] names this object. For 601 the force is
 * one-sided: it acts only when the distance to the chosen anchor point exceeds the remaining
 * length, and it pulls toward that point. For 701 it acts both ways, pulling when stretched and
 * pushing when compressed. Stiffness grows with the square root of the force already accumulated
 * along the link, so the result depends on what was added before this call. Each applied force is
 * also logged, up to ten entries, in the parallel _SZGGL arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Reads and updates the shared dNewFx/dNewFy/dNewFz totals. It does nothing for a null
    /// argument, for any type other than 601 or 701, or when strDates[0] differs from labObj.name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Force_ShengZiGangXingGan_Type1(LabObjectNewton labObjNewtonOther)
    {
        if (labObjNewtonOther == null)
            return;

        if (labObjNewtonOther.iNewtonType == 601)
        {
            // Only the object named in the other's strDates[0] is acted on; every other object
            // returns without any force.
            if (labObjNewtonOther.strDates[0] != labObj.name)
                return;

            // Float copy of this object's position, used later for the direction from the anchor
            // point; dDist itself is computed in double.
            Vector3 vctSelf = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
            double dDist, dLen;
            double dDirX, dDirY, dDirZ;
            double dPointX, dPointY, dPointZ;

            // Chooses the anchor point and the length left for the last segment. The path runs
            // from the other object through labObjHuaLun1, then labObjHuaLun2, to this object, and
            // each segment before the last is subtracted from dNewtonDatas[0].
            if (labObjNewtonOther.labObjHuaLun1 == null && labObjNewtonOther.labObjHuaLun2 == null)
            {
                dDist = Math.Sqrt((labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x) +
                   (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y) +
                   (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z));
                dDirX = labObjNewtonOther.x - labObj.x;
                dDirY = labObjNewtonOther.y - labObj.y;
                dDirZ = labObjNewtonOther.z - labObj.z;
                dLen = labObjNewtonOther.dNewtonDatas[0];
                dPointX = labObjNewtonOther.x;
                dPointY = labObjNewtonOther.y;
                dPointZ = labObjNewtonOther.z;
            }
            else if (labObjNewtonOther.labObjHuaLun1 != null && labObjNewtonOther.labObjHuaLun2 == null)
            {
                dDist = Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun1.x) * (labObj.x - labObjNewtonOther.labObjHuaLun1.x) +
                   (labObj.y - labObjNewtonOther.labObjHuaLun1.y) * (labObj.y - labObjNewtonOther.labObjHuaLun1.y) +
                   (labObj.z - labObjNewtonOther.labObjHuaLun1.z) * (labObj.z - labObjNewtonOther.labObjHuaLun1.z));
                double dOtherToPulley = Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) +
                   (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) +
                   (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z));
                // Example: dNewtonDatas[0] = 5 with the other object 2 away from labObjHuaLun1
                // leaves dLen = 3; at dDist = 3.5 the stretch is 0.5.
                dLen = labObjNewtonOther.dNewtonDatas[0] - dOtherToPulley;
                dDirX = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                dDirY = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                dDirZ = labObjNewtonOther.labObjHuaLun1.z - labObj.z;
                dPointX = labObjNewtonOther.labObjHuaLun1.x;
                dPointY = labObjNewtonOther.labObjHuaLun1.y;
                dPointZ = labObjNewtonOther.labObjHuaLun1.z;
            }
            else if (labObjNewtonOther.labObjHuaLun1 == null)
            {
                // Same as the previous case, with labObjHuaLun2 as the only anchor.
                dDist = Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x) +
                   (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y) +
                   (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z));
                double dOtherToPulley = Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) +
                   (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) +
                   (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z));
                dLen = labObjNewtonOther.dNewtonDatas[0] - dOtherToPulley;
                dDirX = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                dDirY = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                dDirZ = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                dPointX = labObjNewtonOther.labObjHuaLun2.x;
                dPointY = labObjNewtonOther.labObjHuaLun2.y;
                dPointZ = labObjNewtonOther.labObjHuaLun2.z;
            }
            else
            {
                dDist = Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x) +
                   (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y) +
                   (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z));
                double dPulleyToPulley = Math.Sqrt((labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) +
                   (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) +
                   (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z));
                double dOtherToPulley = Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) +
                   (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) +
                   (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z));
                // With both set, labObjHuaLun1 is the middle point and labObjHuaLun2 is the anchor
                // nearest this object, so two segments are deducted.
                dLen = labObjNewtonOther.dNewtonDatas[0] - dPulleyToPulley - dOtherToPulley;
                dDirX = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                dDirY = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                dDirZ = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                dPointX = labObjNewtonOther.labObjHuaLun2.x;
                dPointY = labObjNewtonOther.labObjHuaLun2.y;
                dPointZ = labObjNewtonOther.labObjHuaLun2.z;
            }

            // One-sided: there is no force while the distance is at or below the allowed length. A
            // NaN distance also returns here, because the comparison is false.
            if (!(dDist > dLen))
                return;

            double dProjX, dProjY, dProjZ;
            // Projects the force accumulated so far onto the link direction, so stiffness depends
            // on forces added before this call.
            Math3D.ProjectionAinB(out dProjX, out dProjY, out dProjZ, dNewFx, dNewFy, dNewFz, dDirX, dDirY, dDirZ);
            double dProj = Math.Sqrt(dProjX * dProjX + dProjY * dProjY + dProjZ * dProjZ);
            // Second square root, so dProj is the root of the projected magnitude. Any magnitude
            // below 100 hits the floor of 10; a magnitude of 400 gives dProj = 20.
            dProj = Math.Sqrt(dProj);
            if (dProj < 10d)
                dProj = 10d;

            // Example: dProj 20, mass 2 and dTimeScale 1 give 200000, so a stretch of 0.5 yields a
            // force of magnitude 100000.
            double dStiffness = dProj * 5000d / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * labObj.dMass;
            // The negated stretch times the unit vector from the anchor to this object points the
            // force at the anchor.
            double dForce = -(dDist - dLen) * dStiffness;
            double dFx = dForce / dDist * (vctSelf.x - dPointX);
            double dFy = dForce / dDist * (vctSelf.y - dPointY);
            double dFz = dForce / dDist * (vctSelf.z - dPointZ);

            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;

            // The force has already been applied; after ten entries it is simply not logged.
            if (iCount_SZGGL >= 10)
                return;

            // Log entry for this force: the vector, the link type and the other object's name
            // share the index iCount_SZGGL.
            vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
            iType_F_SZGGL[iCount_SZGGL] = 601;
            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
            iCount_SZGGL++;
        }
        else if (labObjNewtonOther.iNewtonType == 701)
        {
            if (labObjNewtonOther.strDates[0] != labObj.name)
                return;

            // Type 701 uses the other object's position directly and ignores labObjHuaLun1/2.
            double dDirX = labObjNewtonOther.x - labObj.x;
            double dDirY = labObjNewtonOther.y - labObj.y;
            double dDirZ = labObjNewtonOther.z - labObj.z;
            double dDist = Math.Sqrt(dDirX * dDirX + dDirY * dDirY + dDirZ * dDirZ);
            double dLen = labObjNewtonOther.dNewtonDatas[0];

            double dProjX, dProjY, dProjZ;
            Math3D.ProjectionAinB(out dProjX, out dProjY, out dProjZ, dNewFx, dNewFy, dNewFz, dDirX, dDirY, dDirZ);
            double dProj = Math.Sqrt(dProjX * dProjX + dProjY * dProjY + dProjZ * dProjZ);
            dProj = Math.Sqrt(dProj);
            if (dProj < 10d)
                dProj = 10d;

            double dStiffness = dProj * 5000d / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * labObj.dMass;
            // There is no slack check here. A stretched link gives a positive force along dDir
            // toward the other object; a link shorter than dLen gives a negative one, pushing
            // away.
            double dForce = (dDist - dLen) * dStiffness;
            double dFx = dForce / dDist * dDirX;
            double dFy = dForce / dDist * dDirY;
            double dFz = dForce / dDist * dDirZ;

            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;

            if (iCount_SZGGL >= 10)
                return;

            // Logged the same way as type 601, with 701 as the type.
            vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
            iType_F_SZGGL[iCount_SZGGL] = 701;
            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
            iCount_SZGGL++;
        }
    }
}
