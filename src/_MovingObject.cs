/*
 * Builds a LabObjectNewton record for this GameObject when Awake runs and registers it in
 * Lab3D.labObjs. Later, SetPhysicalMaterial pushes that record's settings back onto the physics
 * components. Awake resolves the body child, snapshots the transform, copies any Rigidbody
 * settings, resets the limit types, places the text notes and builds a two-item menu.
 * SetPhysicalMaterial freezes the axes whose translation or rotation flags are off and sets the
 * mass. It then writes bounciness, friction and trigger state to the collider picked by
 * iNewtonType, so it relies on the fields that Awake sets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using JLSGUbWRWlHBPFk832;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Created in Awake and shared with Lab3D.labObjs; SetPhysicalMaterial reads its translation,
    /// rotation, mass, friction and collision settings.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Awake overwrites this with a child lookup, so an inspector value does not survive; every
    /// collider lookup in SetPhysicalMaterial targets this object.
    /// </summary>
    public GameObject gmeBody;
    public GameObject gme3DText;
    public GameObject gmePointLight;
    /// <summary>
    /// Filled in Awake from gme3DText, so gme3DText must already be assigned in the inspector.
    /// </summary>
    public TextMesh textMesh;
    public GameObject gmeTop_Right_Front;
    public GameObject gmeTop_Right_Back;
    public GameObject gmeTop_Left_Front;
    public GameObject gmeTop_Left_Back;
    public GameObject gmeBottom_Right_Front;
    public GameObject gmeBottom_Right_Back;
    public GameObject gmeBottom_Left_Front;
    public GameObject gmeBottom_Left_Back;
    /// <summary>
    /// Null when the GameObject has no Rigidbody, and in that case SetPhysicalMaterial returns
    /// without changing anything.
    /// </summary>
    private Rigidbody myRigidbody;
    private Vector3 vctOldLocalScale;
    private Vector3 vctF_HL;
    private Vector3 vctF_ZL;
    private Vector3 vctF_DCL;
    private Vector3 vctF_LLZ;
    private Vector3 vctF_WYYL;
    private Vector3[] vctF_ZCL;
    private Vector3[] worldPosition_ZCL;
    private int iCount_ZCL;
    private int iCount_ZCL_old;
    private Vector3 vctF_MCL;
    private Vector3[] vctF_THTL;
    private Vector3[] worldPosition_THTL;
    private int iCount_THTL;
    public Vector3[] vctF_SZGGL;
    public Vector3[] vctDirect_SZGGL;
    public int[] iType_F_SZGGL;
    public string[] strName_F_SZGGL;
    public int iCount_SZGGL;
    private Vector3 vctF_RWHWL;
    public List<GameObject> gmeDCXs;
    private Vector3 vctOldPosition;
    private double dOldE;
    private Color colDCX;
    private bool isUnityEngine;
    private bool isSelecting;
    public double dx_lock;
    public double dy_lock;
    public double dz_lock;
    private double dx_pause;
    private double dy_pause;
    private double dz_pause;
    private double dvx_pause;
    private double dvy_pause;
    private double dvz_pause;
    private double dTmpDataTimeX;
    private double dNewFx_all_0;
    private double dNewFy_all_0;
    private double dNewFz_all_0;
    private double dNewFx0;
    private double dNewFy0;
    private double dNewFz0;
    private double dNewFx0_V;
    private double dNewFy0_V;
    private double dNewFz0_V;
    private double dNewFx1;
    private double dNewFy1;
    private double dNewFz1;
    private double dNewFx1_V;
    private double dNewFy1_V;
    private double dNewFz1_V;
    private int iComputeCount;
    private double dNewFx;
    private double dNewFy;
    private double dNewFz;
    private double __NewtonCommon_dScale;
    private bool isSelected_or_Set_BL_in_iPlayStation2;
    private Vector3 vctOther_a;
    private Vector3 vctImpulse;
    private float fFuYang_Step;
    private float fFangWei_Step;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Awake()
    {
        // Resolves the body child by name under this GameObject; the same reference is then stored
        // in labObj.
        gmeBody = Lab3D.GetChildGameObjectByName(base.gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26696));
        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;
        labObj.gmeBody = gmeBody;
        // GetComponent returns the first _MovingObject on the object, which is this one when only
        // one is attached.
        labObj.script_MovingObject = base.gameObject.GetComponent<_MovingObject>();
        // Objects whose name contains the given substring get select order 2, and every other
        // object gets 0.
        if (base.gameObject.name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47604)))
        {
            labObj.iSelectOrder = 2;
        }
        else
        {
            labObj.iSelectOrder = 0;
        }
        // Snapshots position, rotation and scale as they stand when Awake runs.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isSeparateXZ = true;
        // With a Rigidbody, the record mirrors its gravity, kinematic flag and mass; without one,
        // both flags are false and mass defaults to 1.
        myRigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
        if (myRigidbody != null)
        {
            labObj.isRigidbody = true;
            labObj.isUseGravity = myRigidbody.useGravity;
            labObj.isKinematic = myRigidbody.isKinematic;
            labObj.mass = myRigidbody.mass;
            labObj.rigidbody = myRigidbody;
        }
        else
        {
            labObj.isRigidbody = false;
            labObj.isUseGravity = false;
            labObj.isKinematic = false;
            labObj.rigidbody = null;
            labObj.mass = 1f;
        }
        // All nine position, angle and velocity limit types start at 0.
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;
        // Offsets the note by half of NewtonCommon.dScale along x; a scale of 2 gives (1, 0, 0).
        // The flash note below uses the same offset.
        labObj.textNoteShow.relatePosition = new Vector3((float)NewtonCommon.dScale * 0.5f, 0f, 0f);
        textMesh = gme3DText.GetComponent<TextMesh>();
        labObj.textNoteFlash.relatePosition = new Vector3((float)NewtonCommon.dScale * 0.5f, 0f, 0f);
        // Seeds the first entries of both lists, so later reads of index 0 find a value.
        labObj.dNewtonDatas0.Add(1.0);
        labObj.boolDates.Add(false);
        labObj.isMenuEnable = true;
        // The strMenu and iMenuState arrays are sized to match iCount (2), and both items start in
        // state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10290);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10380);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47612);
        // Registration comes last, so the record is fully populated when other code finds it in
        // the list.
        Lab3D.labObjs.Add(this.labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetPhysicalMaterial()
    {
        // Without a Rigidbody there is nothing to constrain, and the collider settings below are
        // skipped as well.
        if (myRigidbody == null)
        {
            return;
        }
        // Clearing the constraints first and then OR-ing in each frozen axis means a flag switched
        // back on releases an axis that was frozen before.
        myRigidbody.constraints = RigidbodyConstraints.None;
        if (!labObj.isEnableTranslation_X)
        {
            myRigidbody.constraints = myRigidbody.constraints | RigidbodyConstraints.FreezePositionX;
        }
        if (!labObj.isEnableTranslation_Y)
        {
            myRigidbody.constraints = myRigidbody.constraints | RigidbodyConstraints.FreezePositionY;
        }
        if (!labObj.isEnableTranslation_Z)
        {
            myRigidbody.constraints = myRigidbody.constraints | RigidbodyConstraints.FreezePositionZ;
        }
        if (!labObj.isEnableRotate_X)
        {
            myRigidbody.constraints = myRigidbody.constraints | RigidbodyConstraints.FreezeRotationX;
        }
        if (!labObj.isEnableRotate_Y)
        {
            myRigidbody.constraints = myRigidbody.constraints | RigidbodyConstraints.FreezeRotationY;
        }
        if (!labObj.isEnableRotate_Z)
        {
            myRigidbody.constraints = myRigidbody.constraints | RigidbodyConstraints.FreezeRotationZ;
        }
        // The body turns kinematic only when all six flags are off; enabling just rotation about
        // Y, for example, keeps it dynamic with the other five axes frozen.
        if (labObj.isEnableTranslation_X || labObj.isEnableTranslation_Y || labObj.isEnableTranslation_Z
            || labObj.isEnableRotate_X || labObj.isEnableRotate_Y || labObj.isEnableRotate_Z)
        {
            myRigidbody.isKinematic = false;
        }
        else
        {
            myRigidbody.isKinematic = true;
        }
        // Uses dMass, not the mass field that Awake copied from the Rigidbody.
        myRigidbody.mass = (float)labObj.dMass;
        // Scales both friction values; dJFC 0.4 with an adjustment of 0.5 gives a static friction
        // of 0.2.
        float fFrictionScale = 1f * labObj.dFC_Adjust;
        if (labObj.iNewtonType == 100)
        {
            // Zero or negative bounciness is raised to NewtonCommon.fTXXS_Min, so dTXXS = -0.1
            // ends up as that minimum.
            gmeBody.GetComponent<SphereCollider>().material.bounciness = (float)labObj.dTXXS;
            if (gmeBody.GetComponent<SphereCollider>().material.bounciness <= 0f)
            {
                gmeBody.GetComponent<SphereCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
            }
            gmeBody.GetComponent<SphereCollider>().material.staticFriction = (float)labObj.dJFC * fFrictionScale;
            gmeBody.GetComponent<SphereCollider>().material.dynamicFriction = (float)labObj.dDFC * fFrictionScale;
            // A trigger collider reports overlaps but produces no contact response, which is how a
            // disabled collision takes effect.
            if (!labObj.isEnableCollision)
            {
                gmeBody.GetComponent<SphereCollider>().isTrigger = true;
            }
            else
            {
                gmeBody.GetComponent<SphereCollider>().isTrigger = false;
            }
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            // Types 110 and 120 apply the same bounciness, friction and trigger rules to a
            // BoxCollider.
            gmeBody.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
            if (gmeBody.GetComponent<BoxCollider>().material.bounciness <= 0f)
            {
                gmeBody.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
            }
            gmeBody.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dJFC * fFrictionScale;
            gmeBody.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dDFC * fFrictionScale;
            if (!labObj.isEnableCollision)
            {
                gmeBody.GetComponent<BoxCollider>().isTrigger = true;
            }
            else
            {
                gmeBody.GetComponent<BoxCollider>().isTrigger = false;
            }
        }
        else if (labObj.iNewtonType == 130)
        {
            // The mesh collider is optional here; when it is missing, the material is left alone
            // and the method still sets maxAngularVelocity.
            if (gmeBody.GetComponent<MeshCollider>() != null)
            {
                gmeBody.GetComponent<MeshCollider>().material.bounciness = (float)labObj.dTXXS;
                if (gmeBody.GetComponent<MeshCollider>().material.bounciness <= 0f)
                {
                    gmeBody.GetComponent<MeshCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
                }
                gmeBody.GetComponent<MeshCollider>().material.staticFriction = (float)labObj.dJFC * fFrictionScale;
                gmeBody.GetComponent<MeshCollider>().material.dynamicFriction = (float)labObj.dDFC * fFrictionScale;
                if (!labObj.isEnableCollision)
                {
                    gmeBody.GetComponent<MeshCollider>().isTrigger = true;
                }
                else
                {
                    gmeBody.GetComponent<MeshCollider>().isTrigger = false;
                }
            }
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142
            || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
        {
            // Types 140 to 144 hand the material work to a _MovingObjectYH_S component, which must
            // be on the same GameObject; any other type code leaves the colliders unchanged.
            base.gameObject.GetComponent<_MovingObjectYH_S>().SetPhysicalMaterial_Subs();
        }
        // Lifts Unity's default angular speed cap so that spin is effectively unlimited.
        myRigidbody.maxAngularVelocity = 1E+30f;
    }
}
