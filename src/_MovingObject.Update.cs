/*
 * Keeps one lab object's simulated state in labObj in step with its Unity transform, rigidbody,
 * colliders and visuals on every frame. Update moves eight corner markers when the body's scale
 * changes and raises shared NewtonCommon refresh flags when the object moves or dE changes. It
 * then branches on Lab3D.iPlayStation: it saves position and velocity while that is 1 and restores
 * them around a physics recompute while it is 2. At the end of Update, labObj's position and
 * velocity are written into the transform and rigidbody. LateUpdate runs after every Update in the
 * frame and calls RefreshDLX.
 */
using System;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        isSelecting = false;
        // The reciprocal is cached so later conversions can multiply. For example, dScale 100
        // gives 0.01, so labObj.x = 250 becomes Unity x 2.5.
        __NewtonCommon_dScale = 1.0 / NewtonCommon.dScale;

        // This runs only when the body's scale differs from the last recorded scale. Each corner
        // sits at half the scale, with signs flipped per axis; scale (2,4,6) puts Top_Right_Back
        // at (1,2,-3).
        if (labObj.name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49534)) && vctOldLocalScale != gmeBody.transform.localScale)
        {
            Vector3 localScale = gmeBody.transform.localScale;
            gmeTop_Right_Front.transform.localPosition = localScale / 2f;
            gmeTop_Right_Back.transform.localPosition = new Vector3(localScale.x, localScale.y, 0f - localScale.z) / 2f;
            gmeTop_Left_Front.transform.localPosition = new Vector3(0f - localScale.x, localScale.y, localScale.z) / 2f;
            gmeTop_Left_Back.transform.localPosition = new Vector3(0f - localScale.x, localScale.y, 0f - localScale.z) / 2f;
            gmeBottom_Right_Front.transform.localPosition = new Vector3(localScale.x, 0f - localScale.y, localScale.z) / 2f;
            gmeBottom_Right_Back.transform.localPosition = new Vector3(localScale.x, 0f - localScale.y, 0f - localScale.z) / 2f;
            gmeBottom_Left_Front.transform.localPosition = new Vector3(0f - localScale.x, 0f - localScale.y, localScale.z) / 2f;
            gmeBottom_Left_Back.transform.localPosition = new Vector3(0f - localScale.x, 0f - localScale.y, 0f - localScale.z) / 2f;
            // Recording the scale stops the corners being recomputed until the scale changes
            // again.
            vctOldLocalScale = gmeBody.transform.localScale;
        }

        // Movement alone triggers the refresh only while dE is nonzero. A change in dE itself
        // always triggers it.
        if ((labObj.dE != 0.0 && vctOldPosition != base.gameObject.transform.position) || dOldE != labObj.dE)
        {
            vctOldPosition = base.gameObject.transform.position;
            dOldE = labObj.dE;
            NewtonCommon.isNeedRefreshDCX = true;
            NewtonCommon.isNeedRefreshDSM = true;
        }

        // Every object except the last selected one is put back on this layer each frame.
        if (Lab3D.lastSelectedGmeObjName != base.gameObject.name)
        {
            base.gameObject.layer = LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(364));
        }

        if (Lab3D.iPlayStation == 0)
        {
            // DealObjDatasInUpdate_Stop gets 1 only when a precompute is pending and isUnityEngine
            // is set.
            if (NewtonCommon.iNeedPreCompute != 0 && isUnityEngine)
            {
                DealObjDatasInUpdate_Stop(1);
            }
            else
            {
                DealObjDatasInUpdate_Stop(0);
            }
        }
        else if ((Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
            && base.gameObject.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))
            && Lab3D.mouseState == 1
            && !Lab3D.isMouseCtrlButton)
        {
            isSelecting = true;
            // In state 1, dragging clears both the lab and the rigidbody velocities first, so the
            // object does not carry momentum while it is moved.
            if (Lab3D.iPlayStation == 1)
            {
                labObj.vx = 0.0;
                labObj.vy = 0.0;
                labObj.vz = 0.0;
                labObj.wx = 0.0;
                labObj.wy = 0.0;
                labObj.wz = 0.0;
                myRigidbody.velocity = Vector3.zero;
                myRigidbody.angularVelocity = Vector3.zero;
            }
            DealObjDatasInUpdate_RuningAndPause();
        }

        if (Lab3D.iPlayStation == 1)
        {
            // This snapshot is what state 2 restores below.
            dx_pause = labObj.x;
            dy_pause = labObj.y;
            dz_pause = labObj.z;
            dvx_pause = labObj.vx;
            dvy_pause = labObj.vy;
            dvz_pause = labObj.vz;
        }

        if (labObj.isVisible)
        {
            // The active state of gme3DText stands for the current visibility, so the components
            // are toggled only when visibility actually changes.
            if (!gme3DText.activeSelf)
            {
                gmeBody.GetComponent<MeshRenderer>().enabled = true;
                gme3DText.SetActive(true);
                gmePointLight.SetActive(true);
            }
        }
        else if (gme3DText.activeSelf)
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = false;
            gme3DText.SetActive(false);
            gmePointLight.SetActive(false);
        }

        if (labObj.isEnable)
        {
            if (myRigidbody.IsSleeping())
            {
                myRigidbody.WakeUp();
            }
            // Colliders become solid only when collision is enabled. Otherwise they keep their
            // current trigger setting.
            if (labObj.iNewtonType == 100 && labObj.isEnableCollision)
            {
                gmeBody.GetComponent<SphereCollider>().isTrigger = false;
            }
            else if ((labObj.iNewtonType == 110 || labObj.iNewtonType == 120) && labObj.isEnableCollision)
            {
                gmeBody.GetComponent<BoxCollider>().isTrigger = false;
            }
            else if (labObj.iNewtonType == 130 && labObj.isEnableCollision && gmeBody.GetComponent<MeshCollider>() != null)
            {
                gmeBody.GetComponent<MeshCollider>().isTrigger = false;
            }
        }
        else
        {
            // A disabled object loses all motion, its collider becomes a trigger whatever
            // isEnableCollision says, and its rigidbody is put to sleep.
            myRigidbody.velocity = Vector3.zero;
            myRigidbody.angularVelocity = Vector3.zero;
            labObj.vx = 0.0;
            labObj.vy = 0.0;
            labObj.vz = 0.0;
            labObj.wx = 0.0;
            labObj.wy = 0.0;
            labObj.wz = 0.0;
            if (labObj.iNewtonType == 100)
            {
                gmeBody.GetComponent<SphereCollider>().isTrigger = true;
            }
            else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
            {
                gmeBody.GetComponent<BoxCollider>().isTrigger = true;
            }
            else if (labObj.iNewtonType == 130 && gmeBody.GetComponent<MeshCollider>() != null)
            {
                gmeBody.GetComponent<MeshCollider>().isTrigger = true;
            }
            myRigidbody.Sleep();
        }

        if (Lab3D.iPlayStation == 2)
        {
            // State 2 restores the snapshot and clears external acceleration, impulse and others'
            // mass before calling EngineA and the compute methods. Position and velocity are then
            // restored again, so only fields other than these six can keep the results of those
            // calls.
            labObj.x = dx_pause;
            labObj.y = dy_pause;
            labObj.z = dz_pause;
            labObj.vx = dvx_pause;
            labObj.vy = dvy_pause;
            labObj.vz = dvz_pause;
            vctOther_a = Vector3.zero;
            vctImpulse = Vector3.zero;
            labObj.dOthersMass = 0.0;
            EngineA(0);
            Compute_Physics_p_v();
            Compute_Physics_a_mc(false);
            labObj.x = dx_pause;
            labObj.y = dy_pause;
            labObj.z = dz_pause;
            labObj.vx = dvx_pause;
            labObj.vy = dvy_pause;
            labObj.vz = dvz_pause;
        }

        // Linear velocity is also multiplied by dTimeScale. For example, vx 50 with dScale 100 and
        // dTimeScale 2 gives 50 × 0.01 × 2 = 1.0. Angular velocity is scaled by time only.
        base.transform.position = new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale));
        // Copying the transform makes the rigidbody start each physics step from the lab state
        // rather than its own integration.
        myRigidbody.position = base.transform.position;
        myRigidbody.rotation = base.transform.rotation;
        myRigidbody.velocity = new Vector3((float)(labObj.vx * __NewtonCommon_dScale * NewtonCommon.dTimeScale), (float)(labObj.vy * __NewtonCommon_dScale * NewtonCommon.dTimeScale), (float)(labObj.vz * __NewtonCommon_dScale * NewtonCommon.dTimeScale));
        myRigidbody.angularVelocity = new Vector3((float)(labObj.wx * NewtonCommon.dTimeScale), (float)(labObj.wy * NewtonCommon.dTimeScale), (float)(labObj.wz * NewtonCommon.dTimeScale));
        RefreshBL();

        // Notes and vectors are drawn only for visible objects and only while no apply-button
        // precompute is pending.
        if (labObj.isVisible && NewtonCommon.iNeedPreComputeByApplyButton == 0)
        {
            ShowTextNotes();
            ShowVectors();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        RefreshDLX();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPropertyPanel()
    {
    }
}
