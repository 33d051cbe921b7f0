/*
 * Handles a physics collision for a simulated object and syncs the result back into its labObj
 * record. It averages the contact points, stores the impulse and a derived force, and may push
 * this object out of overlap with the other body. It then changes dFC_Adjust on either body based
 * on contact count and type codes. Finally it writes the rigidbody's position, rotation and
 * velocity into labObj in scaled units and calls the two compute methods. Nothing happens while
 * time is paused.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Returning while timeScale is zero means a paused simulation records no impulse, force or
		// state change.
		if (Time.timeScale == 0f)
		{
			return;
		}
		isUnityEngine = true;
		// otherObj is looked up from the root of the hit object's hierarchy and may be null, so
		// each later use of it is guarded.
		LabObjectNewton otherObj = NewtonCommon.FindMovingObjectByGameObject(collision.transform.root.gameObject);

		Vector3 contactCenter = Vector3.zero;
		for (int c = 0; c < collision.contacts.Length; c++)
		{
			contactCenter += collision.contacts[c].point;
		}
		// This is the mean contact point; for example, contacts at (0,0,0) and (2,0,0) give
		// (1,0,0).
		contactCenter /= (float)collision.contacts.Length;

		vctImpulse = collision.impulse;
		if (otherObj != null)
		{
			vctOther_a = new Vector3((float)otherObj.ax, (float)otherObj.ay, (float)otherObj.az);
		}
		if (Lab3D.iPlayStation == 0 && labObj.iNewtonType == 120)
		{
			labObj.gmeObj.transform.LookAt(labObj.gmeObj.transform.position + vctImpulse, new Vector3(0f, 0f, 1f));
		}

		// The impulse divided by the step time (fixedDeltaTime times dFDTime_TS) gives an average
		// force over the step.
		Vector3 collisionForce = collision.impulse / (float)(Time.fixedDeltaTime * NewtonCommon.dFDTime_TS);

		if (labObj.isModifyCollision && labObj.isEnableTranslation_X && labObj.isEnableTranslation_Y && labObj.isEnableTranslation_Z && otherObj != null)
		{
			Vector3 startPoint = contactCenter;
			Vector3 offset = Vector3.zero;
			// Each step is 0.1% of the vector from the contact centre to this object's position,
			// so 99 steps move it at most 9.9% of that distance.
			Vector3 step = (base.transform.position - contactCenter) * 0.001f;
			int newtonType = labObj.iNewtonType;
			int otherType = otherObj.iNewtonType;
			bool useOwnArea = false;
			bool useOtherArea = false;
			// The pair of type codes decides which bodies' IsInArea is probed; if neither flag is
			// set, no separation is done.
			if (newtonType >= 141 && newtonType <= 144)
			{
				useOwnArea = useOtherArea = otherType != 100 && otherType != 120;
			}
			else if (newtonType == 100)
			{
				if (otherType == 130)
				{
					useOtherArea = true;
				}
				else
				{
					useOwnArea = true;
				}
			}
			else if (newtonType == 110)
			{
				useOwnArea = useOtherArea = otherType != 100 && otherType != 120 && otherType != 130;
			}
			else if (newtonType == 120)
			{
				useOwnArea = useOtherArea = otherType != 100;
			}
			else if (newtonType == 130)
			{
				useOwnArea = useOtherArea = otherType != 100 && otherType != 120;
			}

			if (useOwnArea || useOtherArea)
			{
				int steps;
				for (steps = 0; steps < 99; steps++)
				{
					offset += step;
					// The loop stops once every probed point lies outside its body. This object is
					// probed at startPoint minus offset and the other at startPoint plus offset.
					if ((!useOwnArea || !labObj.IsInArea(startPoint - offset)) && (!useOtherArea || !otherObj.IsInArea(startPoint + offset)))
					{
						break;
					}
				}
				// The move is step times the loop counter, which is one step less than the offset
				// that cleared, or 99 steps if none did. The mouse position, rigidbody and
				// transform are all moved together.
				labObj.vctPositionForMouse += step * (float)steps;
				myRigidbody.position += step * (float)steps;
				base.transform.position = myRigidbody.position;
			}
		}

		// Only the first 10 forces are stored while iCount_ZCL stays below 10.
		if (iCount_ZCL < 10)
		{
			vctF_ZCL[iCount_ZCL] = collisionForce;
			float angle = Vector3.Angle(vctF_ZCL[iCount_ZCL], base.gameObject.transform.position - contactCenter);
			// The force is flipped so it points from the contact centre toward this object's
			// position.
			if (angle > 90f)
			{
				vctF_ZCL[iCount_ZCL] = -vctF_ZCL[iCount_ZCL];
			}
			iCount_ZCL++;
			iCount_ZCL_old = iCount_ZCL;
		}

		if (otherObj != null)
		{
			bool needPreCompute = Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2;
			// Contact count and the current dFC_Adjust values pick at most one change of 1, 0.5 or
			// 2 on one body. On play stations 0 and 2, each change also sets
			// iNeedPreComputeByApplyButton to 2.
			if (collision.contacts.Length > 1 && labObj.dFC_Adjust == 1f)
			{
				if (otherObj.dFC_Adjust == 1f)
				{
					labObj.dFC_Adjust = 0.5f;
					if (needPreCompute)
					{
						NewtonCommon.iNeedPreComputeByApplyButton = 2;
					}
					SetPhysicalMaterial();
				}
			}
			else if (collision.contacts.Length > 1 && labObj.dFC_Adjust == 0.5f)
			{
				if (otherObj.dFC_Adjust == 0.5f)
				{
					labObj.dFC_Adjust = 1f;
					if (needPreCompute)
					{
						NewtonCommon.iNeedPreComputeByApplyButton = 2;
					}
					SetPhysicalMaterial();
				}
			}
			else if (collision.contacts.Length == 1 && otherObj.iNewtonType == 100)
			{
				if (labObj.dFC_Adjust == 0.5f && otherObj.dFC_Adjust != 2f)
				{
					otherObj.dFC_Adjust = 2f;
					if (needPreCompute)
					{
						NewtonCommon.iNeedPreComputeByApplyButton = 2;
					}
					otherObj.gmeObj.SendMessage("Mm0QhHlqD14sEgP8Ndd");
				}
			}
			else if (collision.contacts.Length == 1 && labObj.iNewtonType == 100)
			{
				if (otherObj.dFC_Adjust == 1f && labObj.dFC_Adjust != 1f)
				{
					labObj.dFC_Adjust = 1f;
					if (needPreCompute)
					{
						NewtonCommon.iNeedPreComputeByApplyButton = 2;
					}
					SetPhysicalMaterial();
				}
				else if (otherObj.dFC_Adjust == 0.5f && labObj.dFC_Adjust != 2f)
				{
					labObj.dFC_Adjust = 2f;
					if (needPreCompute)
					{
						NewtonCommon.iNeedPreComputeByApplyButton = 2;
					}
					SetPhysicalMaterial();
				}
			}
		}

		float velX = myRigidbody.velocity.x;
		float velY = myRigidbody.velocity.y;
		float velZ = myRigidbody.velocity.z;
		// A locked axis restores the stored coordinate and zeroes that velocity, although the
		// coordinate is overwritten again below from the rigidbody.
		if (!labObj.isEnableTranslation_X)
		{
			labObj.x = dx_lock;
			velX = 0f;
		}
		if (!labObj.isEnableTranslation_Y)
		{
			labObj.y = dy_lock;
			velY = 0f;
		}
		if (!labObj.isEnableTranslation_Z)
		{
			labObj.z = dz_lock;
			velZ = 0f;
		}
		myRigidbody.velocity = new Vector3(velX, velY, velZ);

		labObj.x = myRigidbody.position.x * NewtonCommon.dScale;
		labObj.y = myRigidbody.position.y * NewtonCommon.dScale;
		labObj.z = myRigidbody.position.z * NewtonCommon.dScale;
		labObj.rx = base.transform.eulerAngles.x;
		labObj.ry = base.transform.eulerAngles.y;
		labObj.rz = base.transform.eulerAngles.z;
		// Velocity is scaled by dScale/dTimeScale and then by dNewtonDatas0[0]. For example, 2
		// with dScale 10 and dTimeScale 2 gives 10 before that factor.
		labObj.vx = myRigidbody.velocity.x * NewtonCommon.dScale / NewtonCommon.dTimeScale;
		labObj.vy = myRigidbody.velocity.y * NewtonCommon.dScale / NewtonCommon.dTimeScale;
		labObj.vz = myRigidbody.velocity.z * NewtonCommon.dScale / NewtonCommon.dTimeScale;
		labObj.vx = labObj.vx * labObj.dNewtonDatas0[0];
		labObj.vy = labObj.vy * labObj.dNewtonDatas0[0];
		labObj.vz = labObj.vz * labObj.dNewtonDatas0[0];
		labObj.wx = myRigidbody.angularVelocity.x / NewtonCommon.dTimeScale;
		labObj.wy = myRigidbody.angularVelocity.y / NewtonCommon.dTimeScale;
		labObj.wz = myRigidbody.angularVelocity.z / NewtonCommon.dTimeScale;
		// Both compute calls run after labObj is updated, so they read the new state.
		Compute_Physics_p_v();
		Compute_Physics_a_mc(true);
	}
}
