/*
 * Each physics step, FixedUpdate skips paused frames, saves the transform for mouse handling when
 * iPlayStation is 0, clears the per-step accumulators, and runs EngineA(0) when labObj is enabled.
 * Compute_Physics_a_mc finds acceleration by differencing velocities over the scaled fixed step.
 * On request, it also computes a residual force vctF_MCL: mass times acceleration, minus vctF_HL,
 * minus the summed vctF_ZCL entries. It then gives the acceleration as a magnitude plus elevation
 * and azimuth angles in degrees. Compute_Physics_p_v does the same polar conversion for position
 * and velocity, and adds momentum and kinetic and potential energy. All results are written into
 * labObj fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class _MovingObject : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void FixedUpdate()
    {
		// When timeScale is zero nothing is reset, so the accumulators keep their values until the
		// next unpaused step.
		if (Time.timeScale == 0)
		{
			return;
		}

		isUnityEngine = false;
		if (Lab3D.iPlayStation == 0)
		{
			labObj.vctPositionForMouse = transform.position;
			labObj.vctEularAnglesForMouse = transform.eulerAngles;
		}

		// These are cleared before EngineA runs, so contributions made during this step accumulate
		// from zero.
		vctOther_a = Vector3.zero;
		vctImpulse = Vector3.zero;

		labObj.dOthersMass = 0.0;

		if (labObj.isEnable)
		{
			EngineA(0);
		}

		// iCount_ZCL_old is zeroed on every unpaused step, whether or not labObj is enabled.
		iCount_ZCL_old = 0;
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Compute_Physics_a_mc(bool bCompute_MC)
	{
		double tmpB = 0, tmpC = 0, tmpG = 0;
		Vector3 vctEE = Vector3.zero;
		int i = 0;
		float tmpX = 0, tmpY = 0, tmpZ = 0;
		double r = 0;

		// This is the reciprocal of the scaled fixed step: fixedDeltaTime 0.02 and dTimeScale 1
		// give 50, so a velocity change of 0.1 yields an acceleration of 5.
		double dTmpDataTimeX2 = 1.0 / (Time.fixedDeltaTime * NewtonCommon.dTimeScale);

		// This acceleration uses the *_old_mc velocities and feeds only the force calculation
		// below; it is overwritten from the *_old velocities afterwards.
		labObj.ax = (labObj.vx - labObj.vx_old_mc) * dTmpDataTimeX2;
		labObj.ay = (labObj.vy - labObj.vy_old_mc) * dTmpDataTimeX2;
		labObj.az = (labObj.vz - labObj.vz_old_mc) * dTmpDataTimeX2;

		if (bCompute_MC)
		{
			tmpB = labObj.ax * labObj.dMass;
			tmpC = labObj.ay * labObj.dMass;
			tmpG = labObj.az * labObj.dMass;

			// Only the first iCount_ZCL entries of vctF_ZCL are summed.
			for (i = 0; i < iCount_ZCL; i++)
			{
				vctEE += vctF_ZCL[i];
			}

			bool isHeldByMouse = Lab3D.iPlayStation == 1
				&& gameObject.layer == LayerMask.NameToLayer(SecurePlayerPrefs.GetString(SecurePlayerPrefs.STR_KEY_Rebel))
				&& Lab3D.mouseState == 1
				&& !Lab3D.isMouseCtrlButton;

			// A residual component stays zero in three cases: while the object is held by the
			// mouse, when the summed vctF_ZCL has zero magnitude, or on an axis whose translation
			// is disabled.
			if (!isHeldByMouse && vctEE.magnitude > 0)
			{
				if (labObj.isEnableTranslation_X) tmpX = (float)tmpB - vctF_HL.x - vctEE.x;
				if (labObj.isEnableTranslation_Y) tmpY = (float)tmpC - vctF_HL.y - vctEE.y;
				if (labObj.isEnableTranslation_Z) tmpZ = (float)tmpG - vctF_HL.z - vctEE.z;
			}

			vctF_MCL = new Vector3(tmpX, tmpY, tmpZ);
		}

		labObj.ax = (labObj.vx - labObj.vx_old) * dTmpDataTimeX2;
		labObj.ay = (labObj.vy - labObj.vy_old) * dTmpDataTimeX2;
		labObj.az = (labObj.vz - labObj.vz_old) * dTmpDataTimeX2;

		labObj.aR = Math.Sqrt(labObj.ax * labObj.ax + labObj.ay * labObj.ay + labObj.az * labObj.az);

		r = Math.Sqrt(labObj.ax * labObj.ax + labObj.az * labObj.az);
		// Elevation is atan2 of the vertical component over the horizontal length. When the
		// horizontal length is zero, atan2 cannot be used, so the angle is set to ±90 or 0 by the
		// sign of ay.
		if (r != 0.0) labObj.aFYJ = Math.Atan2(labObj.ay, r) * 180 / Math.PI;
		else
		{
			if (labObj.ay > 0.0) labObj.aFYJ = 90.0;
			else if (labObj.ay < 0.0) labObj.aFYJ = -90.0;
			else labObj.aFYJ = 0.0;
		}

		if (r != 0.0)
		{
			// acos gives 0 to 180 degrees, and a negative az flips the sign, so the azimuth spans
			// -180 to 180. For example, ax 0 and az -2 give r 2 and acos(0) = 90, which becomes
			// -90.
			labObj.aFWJ = Math.Acos(labObj.ax / r) * 180 / Math.PI;
			if (labObj.az < 0) labObj.aFWJ = -labObj.aFWJ;
		}
		else labObj.aFWJ = 0.0;
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Compute_Physics_p_v()
	{
		double tmpB = 0, tmpC = 0;
		Vector3 tmpV;

		// Only when iPlayStation is 0 are the initial-state values (x0, vx0, dMass0) converted as
		// well.
		if (Lab3D.iPlayStation == 0)
		{
			labObj.pR0 = System.Math.Sqrt(labObj.x0 * labObj.x0 + labObj.y0 * labObj.y0 + labObj.z0 * labObj.z0);

			tmpB = Math.Sqrt(labObj.x0 * labObj.x0 + labObj.z0 * labObj.z0);
			if (tmpB != 0.0) labObj.pFYJ0 = Math.Atan2(labObj.y0, tmpB) * 180 / Math.PI;
			else
			{
				if (labObj.y0 > 0.0) labObj.pFYJ0 = 90.0;//고도자세 플러스*
				else if (labObj.y0 < 0.0) labObj.pFYJ0 = -90.0;//고도자세 마이너스*
				else labObj.pFYJ0 = 0.0;//고도자세 제로*
			}

			if (tmpB != 0.0)
			{
				labObj.pFWJ0 = Math.Acos(labObj.x0 / tmpB) * 180 / Math.PI;
				if (labObj.z0 < 0) labObj.pFWJ0 = -labObj.pFWJ0;
			}
			else labObj.pFWJ0 = 0.0;

			labObj.vR0 = System.Math.Sqrt(labObj.vx0 * labObj.vx0 + labObj.vy0 * labObj.vy0 + labObj.vz0 * labObj.vz0);

			tmpB = Math.Sqrt(labObj.vx0 * labObj.vx0 + labObj.vz0 * labObj.vz0);
			if (tmpB != 0.0) labObj.vFYJ0 = Math.Atan2(labObj.vy0, tmpB) * 180 / Math.PI;
			else
			{
				if (labObj.vy0 > 0.0) labObj.vFYJ0 = 90.0;
				else if (labObj.vy0 < 0.0) labObj.vFYJ0 = -90.0;
				else labObj.vFYJ0 = 0.0;
			}

			if (tmpB != 0.0)
			{
				labObj.vFWJ0 = Math.Acos(labObj.vx0 / tmpB) * 180 / Math.PI;
				if (labObj.vz0 < 0.0) labObj.vFWJ0 = -labObj.vFWJ0;
			}
			else labObj.vFWJ0 = 0.0;

			labObj.mvx0 = labObj.dMass0 * labObj.vx0;
			labObj.mvy0 = labObj.dMass0 * labObj.vy0;
			labObj.mvz0 = labObj.dMass0 * labObj.vz0;
			labObj.mvR0 = labObj.dMass0 * labObj.vR0;
			labObj.mvFYJ0 = labObj.vFYJ0;
			labObj.mvFWJ0 = labObj.vFWJ0;
			// mvR times vR equals mass times speed squared, so this is half m v².
			labObj.dEk0 = 0.5 * labObj.mvR0 * labObj.vR0;
			tmpV = new Vector3((float)labObj.x0, (float)labObj.y0, (float)labObj.z0);
			// Potential energy is minus the mass times the dot product of gravity and position.
			// With a gravity vector of (0, -9.8, 0), y0 of 2 and mass 1, this gives 19.6.
			labObj.dEp0 = -labObj.dMass0 * Vector3.Dot(NewtonCommon.vctG, tmpV);
		}

		labObj.pR = Math.Sqrt(labObj.x * labObj.x + labObj.y * labObj.y + labObj.z * labObj.z);

		tmpC = Math.Sqrt(labObj.x * labObj.x + labObj.z * labObj.z);
		if (tmpC != 0.0) labObj.pFYJ = Math.Atan2(labObj.y, tmpC) * 180 / Math.PI;
		else
		{
			if (labObj.y > 0.0) labObj.pFYJ = 90.0;//고도자세 플러스*
			else if (labObj.y < 0.0) labObj.pFYJ = -90.0;//고도자세 마이너스*
			else labObj.pFYJ = 0.0;//고도자세 제로*
		}

		if (tmpC != 0.0)
		{
			labObj.pFWJ = Math.Acos(labObj.x / tmpC) * 180 / Math.PI;
			if (labObj.z < 0) labObj.pFWJ = -labObj.pFWJ;
		}
		else labObj.pFWJ = 0.0;

		labObj.vR = System.Math.Sqrt(labObj.vx * labObj.vx + labObj.vy * labObj.vy + labObj.vz * labObj.vz);

		tmpC = Math.Sqrt(labObj.vx * labObj.vx + labObj.vz * labObj.vz);
		if (tmpC != 0.0) labObj.vFYJ = Math.Atan2(labObj.vy, tmpC) * 180 / Math.PI;
		else
		{
			if (labObj.vy > 0.0) labObj.vFYJ = 90;
			else if (labObj.vy < 0.0) labObj.vFYJ = -90;
			else labObj.vFYJ = 0.0;
		}

		if (tmpC != 0.0)
		{
			labObj.vFWJ = Math.Acos(labObj.vx / tmpC) * 180 / Math.PI;
			if (labObj.vz < 0.0) labObj.vFWJ = -labObj.vFWJ;
		}
		else labObj.vFWJ = 0.0;

		labObj.mvx = labObj.dMass * labObj.vx;
		labObj.mvy = labObj.dMass * labObj.vy;
		labObj.mvz = labObj.dMass * labObj.vz;
		labObj.mvR = labObj.dMass * labObj.vR;
		labObj.mvFYJ = labObj.vFYJ;
		labObj.mvFWJ = labObj.vFWJ;
		labObj.dEk = 0.5 * labObj.mvR * labObj.vR;
		// The position is cast to float for Vector3.Dot, so dEp is computed in single precision.
		tmpV = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		labObj.dEp = -labObj.dMass * Vector3.Dot(NewtonCommon.vctG, tmpV);
	}

}
