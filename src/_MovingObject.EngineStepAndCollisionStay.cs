/*
 * Advances one simulated body by one fixed step and mirrors that state onto its Unity rigidbody.
 * The step first copies the simulated position and velocity onto the transform and rigidbody. It
 * then runs a predictor-corrector integration: forces from gravity and every other enabled object
 * are collected at the start state and again at a predicted state. Both passes are averaged to get
 * the final force, velocity and position, and pairwise velocity and position adjustments plus axis
 * locks run last. Contact that persists is passed to the same handler as a new contact.
 */
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EngineA(int iKey = 0)
    {
        // Effective step length for every integration below, scaled by the shared time scale.
        dTmpDataTimeX = NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale;
        vctF_HL = Vector3.zero;
        vctF_ZL = Vector3.zero;
        vctF_DCL = Vector3.zero;
        vctF_LLZ = Vector3.zero;
        vctF_WYYL = Vector3.zero;
        iCount_ZCL = 0;
        iCount_THTL = 0;
        iCount_SZGGL = 0;
        vctF_RWHWL = Vector3.zero;
        dNewFx_all_0 = 0.0;
        dNewFy_all_0 = 0.0;
        dNewFz_all_0 = 0.0;
        dNewFx0 = 0.0;
        dNewFy0 = 0.0;
        dNewFz0 = 0.0;
        dNewFx0_V = 0.0;
        dNewFy0_V = 0.0;
        dNewFz0_V = 0.0;
        dNewFx1 = 0.0;
        dNewFy1 = 0.0;
        dNewFz1 = 0.0;
        dNewFx1_V = 0.0;
        dNewFy1_V = 0.0;
        dNewFz1_V = 0.0;
        iComputeCount = 0;
        // Simulation units are converted to scene units by multiplying by the scale factor;
        // velocities below also get the time scale.
        base.transform.position = new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale));
        myRigidbody.position = base.transform.position;
        myRigidbody.rotation = base.transform.rotation;
        myRigidbody.velocity = new Vector3((float)(labObj.vx * __NewtonCommon_dScale * NewtonCommon.dTimeScale), (float)(labObj.vy * __NewtonCommon_dScale * NewtonCommon.dTimeScale), (float)(labObj.vz * __NewtonCommon_dScale * NewtonCommon.dTimeScale));
        myRigidbody.angularVelocity = new Vector3((float)(labObj.wx * NewtonCommon.dTimeScale), (float)(labObj.wy * NewtonCommon.dTimeScale), (float)(labObj.wz * NewtonCommon.dTimeScale));
        // Keeps the velocity as it was before this step begins.
        labObj.vx_old_mc = labObj.vx;
        labObj.vy_old_mc = labObj.vy;
        labObj.vz_old_mc = labObj.vz;
        // Runs exactly twice. On the first pass iComputeCount is 0, so the state is advanced
        // tentatively and the loop repeats. On the second pass the forces are collected at that
        // predicted state and the loop breaks.
        while (true)
        {
            vctF_HL = Vector3.zero;
            vctF_ZL = Vector3.zero;
            vctF_DCL = Vector3.zero;
            vctF_LLZ = Vector3.zero;
            iCount_ZCL = 0;
            iCount_THTL = 0;
            iCount_SZGGL = 0;
            vctF_RWHWL = Vector3.zero;
            // Each pass rebuilds the net force from zero, so the second pass does not accumulate
            // on top of the first.
            dNewFx = 0.0;
            dNewFy = 0.0;
            dNewFz = 0.0;
            if (NewtonCommon.isG)
            {
                // Weight is the gravity vector times mass; with mass 2 and g.y of -9.8 this adds
                // -19.6 to dNewFy.
                dNewFx += NewtonCommon.vctG.x * labObj.dMass;
                dNewFy += NewtonCommon.vctG.y * labObj.dMass;
                dNewFz += NewtonCommon.vctG.z * labObj.dMass;
                vctF_ZL = new Vector3((float)dNewFx, (float)dNewFy, (float)dNewFz);
            }
            foreach (LabObjectNewton labObjNewton in NewtonCommon.labObjNewtons)
            {
                // An object exerts no force on itself, and disabled objects are ignored.
                if (labObjNewton == labObj)
                {
                    continue;
                }
                if (labObjNewton.isEnable)
                {
                    Force_ManMade(labObjNewton, iKey);
                    Force_Area(labObjNewton);
                    Force_TanHuang(labObjNewton, iKey);
                    Force_ShengZiGangXingGan_Type1(labObjNewton);
                    Force_ShengZiGangXingGan_Type2(labObjNewton);
                }
            }
            if (iComputeCount != 0)
            {
                break;
            }
            iComputeCount = 1;
            dNewFx0 = dNewFx;
            dNewFy0 = dNewFy;
            dNewFz0 = dNewFz;
            dNewFx_all_0 = dNewFx0 + dNewFx0_V;
            dNewFy_all_0 = dNewFy0 + dNewFy0_V;
            dNewFz_all_0 = dNewFz0 + dNewFz0_V;
            // Predictor: velocity from the start-of-step force, then position from the average of
            // the old and new velocities times the step.
            labObj.vx += dNewFx_all_0 / labObj.dMass * dTmpDataTimeX;
            labObj.vy += dNewFy_all_0 / labObj.dMass * dTmpDataTimeX;
            labObj.vz += dNewFz_all_0 / labObj.dMass * dTmpDataTimeX;
            labObj.x += (labObj.vx_old + labObj.vx) * 0.5 * dTmpDataTimeX;
            labObj.y += (labObj.vy_old + labObj.vy) * 0.5 * dTmpDataTimeX;
            labObj.z += (labObj.vz_old + labObj.vz) * 0.5 * dTmpDataTimeX;
        }
        dNewFx1 = dNewFx;
        dNewFy1 = dNewFy;
        dNewFz1 = dNewFz;
        // Corrector force is the mean of both passes. Example: start force 4 and predicted force 6
        // with zero _V terms give (4+6)*0.5 = 5.
        labObj.fx = (dNewFx0 + dNewFx1 + dNewFx0_V + dNewFx1_V) * 0.5;
        labObj.fy = (dNewFy0 + dNewFy1 + dNewFy0_V + dNewFy1_V) * 0.5;
        labObj.fz = (dNewFz0 + dNewFz1 + dNewFz0_V + dNewFz1_V) * 0.5;
        vctF_HL = new Vector3((float)labObj.fx, (float)labObj.fy, (float)labObj.fz);
        // Velocity and position are restored to their stored old values so the averaged force is
        // applied once from the start state, not on top of the prediction. With mass 2 and step
        // 0.02, a force of 5 changes velocity by 0.05.
        labObj.vx = labObj.vx_old;
        labObj.vy = labObj.vy_old;
        labObj.vz = labObj.vz_old;
        labObj.vx += labObj.fx / labObj.dMass * dTmpDataTimeX;
        labObj.vy += labObj.fy / labObj.dMass * dTmpDataTimeX;
        labObj.vz += labObj.fz / labObj.dMass * dTmpDataTimeX;
        labObj.x = labObj.x_old;
        labObj.y = labObj.y_old;
        labObj.z = labObj.z_old;
        labObj.x += (labObj.vx_old + labObj.vx) * 0.5 * dTmpDataTimeX;
        labObj.y += (labObj.vy_old + labObj.vy) * 0.5 * dTmpDataTimeX;
        labObj.z += (labObj.vz_old + labObj.vz) * 0.5 * dTmpDataTimeX;
        // The averaged force, scaled by dFDTime_TS, is also pushed to the rigidbody.
        myRigidbody.AddForce(new Vector3((float)labObj.fx * (float)NewtonCommon.dFDTime_TS, (float)labObj.fy * (float)NewtonCommon.dFDTime_TS, (float)labObj.fz * (float)NewtonCommon.dFDTime_TS));
        // Velocity and position adjustments need the integrated state, so they run only after it
        // is final.
        foreach (LabObjectNewton labObjNewton2 in NewtonCommon.labObjNewtons)
        {
            if (labObjNewton2 == labObj)
            {
                continue;
            }
            if (labObjNewton2.isEnable)
            {
                Velocity_TanHuang(labObjNewton2);
                Velocity_Position_ShengZiGangXingGan_Type2(labObjNewton2);
                Velocity_Position_ShengZiGangXingGan_Type1(labObjNewton2);
            }
        }
        // Locks come last so that they override both the integration and the adjustments: a locked
        // axis returns to its stored coordinate with zero velocity.
        if (!labObj.isEnableTranslation_X)
        {
            labObj.x = dx_lock;
            labObj.vx = 0.0;
        }
        if (!labObj.isEnableTranslation_Y)
        {
            labObj.y = dy_lock;
            labObj.vy = 0.0;
        }
        if (!labObj.isEnableTranslation_Z)
        {
            labObj.z = dz_lock;
            labObj.vz = 0.0;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnCollisionStay(Collision collision)
    {
        OnCollisionEnter(collision);
    }
}
