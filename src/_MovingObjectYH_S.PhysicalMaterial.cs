/*
 * Copies the lab object's physical settings onto the box colliders of the left, right, top and
 * bottom cubes and of every cube in gmeSubArcCubes. Each collider gets the same steps in turn:
 * bounciness from dTXXS with NewtonCommon.fTXXS_Min as a floor, static and dynamic friction from
 * dJFC and dDFC times one shared factor, and a trigger flag set by isEnableCollision. Every target
 * reads the same labObj fields, so running it again after those fields change brings all colliders
 * back in line. Each object must carry a BoxCollider, or the material access throws a
 * NullReferenceException.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _MovingObjectYH_S : _MovingObject
{
    // ############################################################################################
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPhysicalMaterial_Subs()
    {
        // One scale factor for both friction kinds on every collider. For example, dJFC 0.5 with
        // dFC_Adjust 2 gives a static friction of 1.0.
        float dAdjust_FC = 1f * labObj.dFC_Adjust;

        // Bounciness is set first and then read back, so the check below tests the value the
        // collider now holds.
        gmeCubeLeft.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
        // A zero or negative dTXXS is swapped for the minimum, so no cube ends up with no bounce
        // at all. For example, a dTXXS of -0.2 gives fTXXS_Min.
        if (gmeCubeLeft.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeCubeLeft.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        // Static and dynamic friction share the factor but come from separate fields, so they can
        // differ.
        gmeCubeLeft.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dJFC * dAdjust_FC;
        gmeCubeLeft.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dDFC * dAdjust_FC;
        // With collisions on, the collider is solid. With them off, it becomes a trigger that
        // other bodies pass through, while its material values above are still stored.
        if (labObj.isEnableCollision)
        {
            gmeCubeLeft.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeCubeLeft.GetComponent<BoxCollider>().isTrigger = true;
        }

        // The right, top and bottom cubes repeat the same steps as the left cube.
        gmeCubeRight.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
        if (gmeCubeRight.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeCubeRight.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        gmeCubeRight.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dJFC * dAdjust_FC;
        gmeCubeRight.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dDFC * dAdjust_FC;
        if (labObj.isEnableCollision)
        {
            gmeCubeRight.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeCubeRight.GetComponent<BoxCollider>().isTrigger = true;
        }

        gmeCubeTop.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
        if (gmeCubeTop.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeCubeTop.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        gmeCubeTop.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dJFC * dAdjust_FC;
        gmeCubeTop.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dDFC * dAdjust_FC;
        if (labObj.isEnableCollision)
        {
            gmeCubeTop.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeCubeTop.GetComponent<BoxCollider>().isTrigger = true;
        }

        gmeCubeBottom.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
        if (gmeCubeBottom.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeCubeBottom.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        gmeCubeBottom.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dJFC * dAdjust_FC;
        gmeCubeBottom.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dDFC * dAdjust_FC;
        if (labObj.isEnableCollision)
        {
            gmeCubeBottom.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeCubeBottom.GetComponent<BoxCollider>().isTrigger = true;
        }

        // The sub-arc cubes get the same settings. If the list is empty, only the four cubes above
        // change.
        for (int i = 0; i < gmeSubArcCubes.Count; i++)
        {
            gmeSubArcCubes[i].GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
            if (gmeSubArcCubes[i].GetComponent<BoxCollider>().material.bounciness <= 0)
            {
                gmeSubArcCubes[i].GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
            }
            gmeSubArcCubes[i].GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dJFC * dAdjust_FC;
            gmeSubArcCubes[i].GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dDFC * dAdjust_FC;
            if (labObj.isEnableCollision)
            {
                gmeSubArcCubes[i].GetComponent<BoxCollider>().isTrigger = false;
            }
            else
            {
                gmeSubArcCubes[i].GetComponent<BoxCollider>().isTrigger = true;
            }
        }

    }

}
