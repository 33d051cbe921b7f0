/*
 * Adds the contribution of one other object to this moving object's force sums, with the formula
 * chosen by the other object's iNewtonType code. Region types (801-803, 901-903, 1001) act only
 * when this object's x, y and z, each multiplied by __NewtonCommon_dScale, pass the region test of
 * a component on the other object's GameObject. Point types (1100, 1200, 100-130) use
 * inverse-square laws of distance. Field-like forces go to dNewFx/dNewFy/dNewFz and the vctF_
 * vectors. Velocity-dependent forces go to the dNewF...0_V or dNewF...1_V set, chosen by
 * iComputeCount. Every path only adds, never resets, and an unlisted type code adds nothing.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Handles exactly one other object per call, so totals build up over repeated calls. A failed
    /// region test returns early with every sum untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Force_Area(LabObjectNewton labObjNewtonOther)
    {
        // Types 801, 802 and 803 differ only in the region component they test: area, triangle or
        // arc. Each then adds dE times the world field vector, so the force scales linearly with
        // dE and keeps the field's direction when dE is positive.
        if (labObjNewtonOther.iNewtonType == 801)
        {
            // The region test takes the scaled position, while the force below uses unscaled dE
            // and field values.
            if (!labObjNewtonOther.gmeObj.GetComponent<_AreaObj_DianChang_S>().IsInArea((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale)))
            {
                return;
            }
            // TransformVector maps the stored field vector from the other GameObject's local space
            // to world space, applying rotation and scale but not position. For example, local
            // (1,0,0) on an object rotated 90 degrees about y becomes about (0,0,-1).
            Vector3 fieldVector = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
            // Worked example: dE = 2 and a world field of (0,3,0) give a force of (0,6,0).
            double forceX = this.labObj.dE * fieldVector.x;
            double forceY = this.labObj.dE * fieldVector.y;
            double forceZ = this.labObj.dE * fieldVector.z;
            this.dNewFx += forceX;
            this.dNewFy += forceY;
            this.dNewFz += forceZ;
            // vctF_DCL receives the same force as a float vector, kept apart from the double sums.
            this.vctF_DCL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
        }
        else if (labObjNewtonOther.iNewtonType == 802)
        {
            // Same as the 801 branch, except the triangle component's test takes the scaled
            // position as a Vector3.
            if (!labObjNewtonOther.gmeObj.GetComponent<_Triangle_DianChang_S>().IsInTriangle_Vector3(new Vector3((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale))))
            {
                return;
            }
            Vector3 fieldVector = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
            double forceX = this.labObj.dE * fieldVector.x;
            double forceY = this.labObj.dE * fieldVector.y;
            double forceZ = this.labObj.dE * fieldVector.z;
            this.dNewFx += forceX;
            this.dNewFy += forceY;
            this.dNewFz += forceZ;
            this.vctF_DCL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
        }
        else if (labObjNewtonOther.iNewtonType == 803)
        {
            // Same again, using the arc component's test.
            if (!labObjNewtonOther.gmeObj.GetComponent<_Arc_DianChang_S>().IsInArc_Vector3(new Vector3((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale))))
            {
                return;
            }
            Vector3 fieldVector = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
            double forceX = this.labObj.dE * fieldVector.x;
            double forceY = this.labObj.dE * fieldVector.y;
            double forceZ = this.labObj.dE * fieldVector.z;
            this.dNewFx += forceX;
            this.dNewFy += forceY;
            this.dNewFz += forceZ;
            this.vctF_DCL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
        }
        else if (labObjNewtonOther.iNewtonType == 901)
        {
            // Types 901-903 compute a velocity-dependent force and, unlike the 80x branches, never
            // touch dNewFx/dNewFy/dNewFz.
            if (!labObjNewtonOther.gmeObj.GetComponent<_AreaObj_CiChang_S>().IsInArea((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale)))
            {
                return;
            }
            // The field vector is converted to world space exactly as in the 80x branches.
            Vector3 fieldVector = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
            Vector3 velocity;
            // A nonzero Lab3D.iPlayStation selects the current vx, vy, vz; zero selects the vx0,
            // vy0, vz0 values instead.
            if (Lab3D.iPlayStation != 0)
            {
                velocity = new Vector3((float)this.labObj.vx, (float)this.labObj.vy, (float)this.labObj.vz);
            }
            else
            {
                velocity = new Vector3((float)this.labObj.vx0, (float)this.labObj.vy0, (float)this.labObj.vz0);
            }
            // The cross product is computed in float, so both velocity and field lose double
            // precision at this point.
            Vector3 cross = Vector3.Cross(velocity, fieldVector);
            // iComputeCount picks which of the two accumulator sets receives the force, and only
            // the nonzero case also adds to vctF_LLZ.
            if (this.iComputeCount != 0)
            {
                // The force is -dE times (v x B). Example: dE = 1, velocity (1,0,0) and field
                // (0,0,1) give a cross of (0,-1,0), so the force is (0,1,0).
                double forceX = -this.labObj.dE * cross.x;
                double forceY = -this.labObj.dE * cross.y;
                double forceZ = -this.labObj.dE * cross.z;
                this.dNewFx1_V += forceX;
                this.dNewFy1_V += forceY;
                this.dNewFz1_V += forceZ;
                this.vctF_LLZ += new Vector3((float)forceX, (float)forceY, (float)forceZ);
            }
            else
            {
                // Same values as the nonzero branch, but vctF_LLZ is left unchanged.
                this.dNewFx0_V += -this.labObj.dE * cross.x;
                this.dNewFy0_V += -this.labObj.dE * cross.y;
                this.dNewFz0_V += -this.labObj.dE * cross.z;
            }
        }
        else if (labObjNewtonOther.iNewtonType == 902)
        {
            // Triangle variant of the 901 logic.
            if (!labObjNewtonOther.gmeObj.GetComponent<_Triangle_CiChang_S>().IsInTriangle_Vector3(new Vector3((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale))))
            {
                return;
            }
            Vector3 fieldVector = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
            Vector3 velocity;
            if (Lab3D.iPlayStation != 0)
            {
                velocity = new Vector3((float)this.labObj.vx, (float)this.labObj.vy, (float)this.labObj.vz);
            }
            else
            {
                velocity = new Vector3((float)this.labObj.vx0, (float)this.labObj.vy0, (float)this.labObj.vz0);
            }
            Vector3 cross = Vector3.Cross(velocity, fieldVector);
            if (this.iComputeCount != 0)
            {
                double forceX = -this.labObj.dE * cross.x;
                double forceY = -this.labObj.dE * cross.y;
                double forceZ = -this.labObj.dE * cross.z;
                this.dNewFx1_V += forceX;
                this.dNewFy1_V += forceY;
                this.dNewFz1_V += forceZ;
                this.vctF_LLZ += new Vector3((float)forceX, (float)forceY, (float)forceZ);
            }
            else
            {
                this.dNewFx0_V += -this.labObj.dE * cross.x;
                this.dNewFy0_V += -this.labObj.dE * cross.y;
                this.dNewFz0_V += -this.labObj.dE * cross.z;
            }
        }
        else if (labObjNewtonOther.iNewtonType == 903)
        {
            // Arc variant of the 901 logic.
            if (!labObjNewtonOther.gmeObj.GetComponent<_Arc_CiChang_S>().IsInArc_Vector3(new Vector3((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale))))
            {
                return;
            }
            Vector3 fieldVector = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
            Vector3 velocity;
            if (Lab3D.iPlayStation != 0)
            {
                velocity = new Vector3((float)this.labObj.vx, (float)this.labObj.vy, (float)this.labObj.vz);
            }
            else
            {
                velocity = new Vector3((float)this.labObj.vx0, (float)this.labObj.vy0, (float)this.labObj.vz0);
            }
            Vector3 cross = Vector3.Cross(velocity, fieldVector);
            if (this.iComputeCount != 0)
            {
                double forceX = -this.labObj.dE * cross.x;
                double forceY = -this.labObj.dE * cross.y;
                double forceZ = -this.labObj.dE * cross.z;
                this.dNewFx1_V += forceX;
                this.dNewFy1_V += forceY;
                this.dNewFz1_V += forceZ;
                this.vctF_LLZ += new Vector3((float)forceX, (float)forceY, (float)forceZ);
            }
            else
            {
                this.dNewFx0_V += -this.labObj.dE * cross.x;
                this.dNewFy0_V += -this.labObj.dE * cross.y;
                this.dNewFz0_V += -this.labObj.dE * cross.z;
            }
        }
        else if (labObjNewtonOther.iNewtonType == 1001)
        {
            // Type 1001 applies a drag that opposes each velocity axis separately. Its magnitude
            // is dNewtonDatas[0] times the mode scale times |v| raised to dNewtonDatas[1].
            if (!labObjNewtonOther.gmeObj.GetComponent<_AreaObj_ZuNiJieZhi_S>().IsInArea((float)(this.labObj.x * this.__NewtonCommon_dScale), (float)(this.labObj.y * this.__NewtonCommon_dScale), (float)(this.labObj.z * this.__NewtonCommon_dScale)))
            {
                return;
            }
            double dragCoefficient = labObjNewtonOther.dNewtonDatas[0];
            double dragExponent = labObjNewtonOther.dNewtonDatas[1];
            // Unlike the 90x branches, drag always reads the current vx, vy, vz, whatever
            // Lab3D.iPlayStation holds.
            double velocityX = this.labObj.vx;
            double velocityY = this.labObj.vy;
            double velocityZ = this.labObj.vz;
            double dragX = 0.0;
            double dragY = 0.0;
            double dragZ = 0.0;
            // knownMode stays true unless strDates[0] matches none of the three compared strings.
            bool knownMode = true;
            double dragScale = 1.0;
            // strDates[0] picks the scale: 1 for the first match, this object's dMass for the
            // second, and its dTiJi for the third.
            if (labObjNewtonOther.strDates[0] == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29524))
            {
                dragScale = 1.0;
            }
            else if (labObjNewtonOther.strDates[0] == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29640))
            {
                dragScale = this.labObj.dMass;
            }
            else if (labObjNewtonOther.strDates[0] == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29658))
            {
                dragScale = this.labObj.dTiJi;
            }
            else
            {
                // An unmatched mode logs an error and leaves all three drag components at zero,
                // but the stop checks below still run.
                knownMode = false;
                Debug.LogError((object)JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50030));
            }
            if (knownMode)
            {
                // A zero component gets no drag, a positive one gets negative drag, and a negative
                // one gets positive drag. Example: coefficient 0.5, exponent 2, scale 1 and vx =
                // -3 give dragX = 0.5 * 9 = 4.5.
                if (velocityX > 0.0)
                {
                    dragX = -dragCoefficient * dragScale * Math.Pow(Math.Abs(velocityX), dragExponent);
                }
                else if (velocityX < 0.0)
                {
                    dragX = dragCoefficient * dragScale * Math.Pow(Math.Abs(velocityX), dragExponent);
                }
                if (velocityY > 0.0)
                {
                    dragY = -dragCoefficient * dragScale * Math.Pow(Math.Abs(velocityY), dragExponent);
                }
                else if (velocityY < 0.0)
                {
                    dragY = dragCoefficient * dragScale * Math.Pow(Math.Abs(velocityY), dragExponent);
                }
                if (velocityZ > 0.0)
                {
                    dragZ = -dragCoefficient * dragScale * Math.Pow(Math.Abs(velocityZ), dragExponent);
                }
                else if (velocityZ < 0.0)
                {
                    dragZ = dragCoefficient * dragScale * Math.Pow(Math.Abs(velocityZ), dragExponent);
                }
            }
            // Predicts the next x velocity as vx + dragX / dMass * dTmpDataTimeX. If the product
            // with vx is at most zero, drag would stop or reverse the motion, so the axis is
            // halted and dragX is dropped. Example: vx = 2, dragX = -10, dMass = 1 and
            // dTmpDataTimeX = 0.5 give 2 - 5 = -3 and a product of -6, so the axis stops. An axis
            // already at 0 gives a product of 0 and stays at 0.
            if ((this.labObj.vx + dragX / this.labObj.dMass * this.dTmpDataTimeX) * this.labObj.vx <= 0.0)
            {
                // This branch alone writes labObj's state, clearing both the current and old x
                // velocity rather than only adding a force.
                this.labObj.vx = 0.0;
                this.labObj.vx_old = 0.0;
                dragX = 0.0;
            }
            // Same stop check for the y axis.
            if ((this.labObj.vy + dragY / this.labObj.dMass * this.dTmpDataTimeX) * this.labObj.vy <= 0.0)
            {
                this.labObj.vy = 0.0;
                this.labObj.vy_old = 0.0;
                dragY = 0.0;
            }
            // Same stop check for the z axis.
            if ((this.labObj.vz + dragZ / this.labObj.dMass * this.dTmpDataTimeX) * this.labObj.vz <= 0.0)
            {
                this.labObj.vz = 0.0;
                this.labObj.vz_old = 0.0;
                dragZ = 0.0;
            }
            // Drag joins the same accumulator set as the 90x forces, chosen by iComputeCount, and
            // is added to no vctF_ vector.
            if (this.iComputeCount != 0)
            {
                this.dNewFx1_V += dragX;
                this.dNewFy1_V += dragY;
                this.dNewFz1_V += dragZ;
            }
            else
            {
                this.dNewFx0_V += dragX;
                this.dNewFy0_V += dragY;
                this.dNewFz0_V += dragZ;
            }
        }
        else if (labObjNewtonOther.iNewtonType == 1100)
        {
            // Type 1100 multiplies NewtonCommon.dK, this object's dE and the other object's
            // dNewtonDatas[0], then divides by the squared distance.
            double dx2 = (this.labObj.x - labObjNewtonOther.x) * (this.labObj.x - labObjNewtonOther.x);
            double dy2 = (this.labObj.y - labObjNewtonOther.y) * (this.labObj.y - labObjNewtonOther.y);
            double dz2 = (this.labObj.z - labObjNewtonOther.z) * (this.labObj.z - labObjNewtonOther.z);
            double distance2 = dx2 + dy2 + dz2;
            // The square roots give absolute per-axis offsets, so the signs are lost here and
            // restored below by comparing positions.
            double dx = Math.Sqrt(dx2);
            double dy = Math.Sqrt(dy2);
            double dz = Math.Sqrt(dz2);
            double distance = Math.Sqrt(distance2);
            double force = NewtonCommon.dK * this.labObj.dE * labObjNewtonOther.dNewtonDatas[0] / distance2;
            // Each component is the force times |offset| / distance. For example, offsets of 3 on
            // x and 4 on y give a distance of 5, so a force of 10 splits into 6 and 8.
            double forceX = force * dx / distance;
            double forceY = force * dy / distance;
            double forceZ = force * dz / distance;
            // A positive product points each component away from the other object, positive where
            // this object's value on that axis is greater. A negative product points it toward the
            // other object. Example: this x = 2, other x = 0 and force ±10 along x give +10 or
            // -10. An equal coordinate already yields a zero component.
            if (force > 0.0)
            {
                forceX = this.labObj.x > labObjNewtonOther.x ? Math.Abs(forceX) : -Math.Abs(forceX);
                forceY = this.labObj.y > labObjNewtonOther.y ? Math.Abs(forceY) : -Math.Abs(forceY);
                forceZ = this.labObj.z > labObjNewtonOther.z ? Math.Abs(forceZ) : -Math.Abs(forceZ);
            }
            else if (force < 0.0)
            {
                forceX = this.labObj.x > labObjNewtonOther.x ? -Math.Abs(forceX) : Math.Abs(forceX);
                forceY = this.labObj.y > labObjNewtonOther.y ? -Math.Abs(forceY) : Math.Abs(forceY);
                forceZ = this.labObj.z > labObjNewtonOther.z ? -Math.Abs(forceZ) : Math.Abs(forceZ);
            }
            else
            {
                forceX = 0.0;
                forceY = 0.0;
                forceZ = 0.0;
            }
            this.dNewFx += forceX;
            this.dNewFy += forceY;
            this.dNewFz += forceZ;
            // Adds to the same vctF_DCL vector as the 80x branches.
            this.vctF_DCL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
        }
        else if (labObjNewtonOther.iNewtonType == 1200)
        {
            // Type 1200 multiplies NewtonCommon.dG, this object's dMass and the other object's
            // dNewtonDatas[0], then divides by the squared distance.
            double dx2 = (this.labObj.x - labObjNewtonOther.x) * (this.labObj.x - labObjNewtonOther.x);
            double dy2 = (this.labObj.y - labObjNewtonOther.y) * (this.labObj.y - labObjNewtonOther.y);
            double dz2 = (this.labObj.z - labObjNewtonOther.z) * (this.labObj.z - labObjNewtonOther.z);
            double distance2 = dx2 + dy2 + dz2;
            double dx = Math.Sqrt(dx2);
            double dy = Math.Sqrt(dy2);
            double dz = Math.Sqrt(dz2);
            double distance = Math.Sqrt(distance2);
            double force = NewtonCommon.dG * this.labObj.dMass * labObjNewtonOther.dNewtonDatas[0] / distance2;
            double forceX = force * dx / distance;
            double forceY = force * dy / distance;
            double forceZ = force * dz / distance;
            // Components keep the sign of force and are negated on each axis where this object's
            // value is greater, so a positive force points toward the other object. Example: this
            // x = 5, other x = 1 and a positive force give a negative forceX. A negative force is
            // not handled separately; its sign carries through.
            if (this.labObj.x > labObjNewtonOther.x)
            {
                forceX = -forceX;
            }
            if (this.labObj.y > labObjNewtonOther.y)
            {
                forceY = -forceY;
            }
            if (this.labObj.z > labObjNewtonOther.z)
            {
                forceZ = -forceZ;
            }
            this.dNewFx += forceX;
            this.dNewFy += forceY;
            this.dNewFz += forceZ;
            // Adds to vctF_WYYL rather than vctF_DCL.
            this.vctF_WYYL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
        }
        else if (labObjNewtonOther.iNewtonType >= 100 && labObjNewtonOther.iNewtonType <= 130)
        {
            if (NewtonCommon.isE)
            {
                double dx2 = (this.labObj.x - labObjNewtonOther.x) * (this.labObj.x - labObjNewtonOther.x);
                double dy2 = (this.labObj.y - labObjNewtonOther.y) * (this.labObj.y - labObjNewtonOther.y);
                double dz2 = (this.labObj.z - labObjNewtonOther.z) * (this.labObj.z - labObjNewtonOther.z);
                double distance2 = dx2 + dy2 + dz2;
                double dx = Math.Sqrt(dx2);
                double dy = Math.Sqrt(dy2);
                double dz = Math.Sqrt(dz2);
                double distance = Math.Sqrt(distance2);
                // Same sign handling as type 1100, but using the other object's dE in place of
                // dNewtonDatas[0].
                double force = NewtonCommon.dK * this.labObj.dE * labObjNewtonOther.dE / distance2;
                double forceX = force * dx / distance;
                double forceY = force * dy / distance;
                double forceZ = force * dz / distance;
                if (force > 0.0)
                {
                    forceX = this.labObj.x > labObjNewtonOther.x ? Math.Abs(forceX) : -Math.Abs(forceX);
                    forceY = this.labObj.y > labObjNewtonOther.y ? Math.Abs(forceY) : -Math.Abs(forceY);
                    forceZ = this.labObj.z > labObjNewtonOther.z ? Math.Abs(forceZ) : -Math.Abs(forceZ);
                }
                else if (force < 0.0)
                {
                    forceX = this.labObj.x > labObjNewtonOther.x ? -Math.Abs(forceX) : Math.Abs(forceX);
                    forceY = this.labObj.y > labObjNewtonOther.y ? -Math.Abs(forceY) : Math.Abs(forceY);
                    forceZ = this.labObj.z > labObjNewtonOther.z ? -Math.Abs(forceZ) : Math.Abs(forceZ);
                }
                else
                {
                    forceX = 0.0;
                    forceY = 0.0;
                    forceZ = 0.0;
                }
                this.dNewFx += forceX;
                this.dNewFy += forceY;
                this.dNewFz += forceZ;
                this.vctF_DCL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
            }
            if (NewtonCommon.isM)
            {
                double dx2 = (this.labObj.x - labObjNewtonOther.x) * (this.labObj.x - labObjNewtonOther.x);
                double dy2 = (this.labObj.y - labObjNewtonOther.y) * (this.labObj.y - labObjNewtonOther.y);
                double dz2 = (this.labObj.z - labObjNewtonOther.z) * (this.labObj.z - labObjNewtonOther.z);
                double distance2 = dx2 + dy2 + dz2;
                double dx = Math.Sqrt(dx2);
                double dy = Math.Sqrt(dy2);
                double dz = Math.Sqrt(dz2);
                double distance = Math.Sqrt(distance2);
                // Same as type 1200, but using the other object's dMass in place of
                // dNewtonDatas[0].
                double force = NewtonCommon.dG * this.labObj.dMass * labObjNewtonOther.dMass / distance2;
                double forceX = force * dx / distance;
                double forceY = force * dy / distance;
                double forceZ = force * dz / distance;
                if (this.labObj.x > labObjNewtonOther.x)
                {
                    forceX = -forceX;
                }
                if (this.labObj.y > labObjNewtonOther.y)
                {
                    forceY = -forceY;
                }
                if (this.labObj.z > labObjNewtonOther.z)
                {
                    forceZ = -forceZ;
                }
                this.dNewFx += forceX;
                this.dNewFy += forceY;
                this.dNewFz += forceZ;
                this.vctF_WYYL += new Vector3((float)forceX, (float)forceY, (float)forceZ);
            }
        }
    }
}
