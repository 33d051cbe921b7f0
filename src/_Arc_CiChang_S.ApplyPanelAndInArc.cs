/*
 * Copies values from the shared property panel into the arc object's data, places the object in
 * the scene, and tests whether a world point lies inside the arc. ApplyPropertyPanel reads
 * Lab3D.propertySets in a fixed order and writes both the initial (…0) fields and the current
 * fields. It then moves the transform and calls Refresh and ReFreshArrow. The containment tests
 * convert the point to local space, check its scaled depth against half of dWidth, then check its
 * planar radius and angle.
 */
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
	private static string LayerNameDefault
	{
		get
		{
			return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(532);
		}
	}

	private static string LayerNameTestPaper
	{
		get
		{
			return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784);
		}
	}

	private void ApplyPropertyPanel()
	{
		// Each read advances index by one, and bare increments skip panel entries. The order of
		// reads must match the panel layout exactly, or every later field shifts.
		int index = 0;
		index++;
		this.labObj.showName = Lab3D.propertySets[index++].strProperty;
		double dProperty = Lab3D.propertySets[index++].dProperty;
		double dProperty2 = Lab3D.propertySets[index++].dProperty;
		double dProperty3 = Lab3D.propertySets[index++].dProperty;
		this.labObj.dNewtonVector0[0] = new Vector3((float)dProperty, (float)dProperty2, (float)dProperty3);
		this.labObj.dNewtonVector[0] = this.labObj.dNewtonVector0[0];
		index++;
		index++;
		this.labObj.colorDates[0] = Lab3D.propertySets[index++].colProperty;
		this.labObj.boolDates[0] = Lab3D.propertySets[index++].bProperty;
		// Stores the reciprocal of the panel value, so a panel value of 4 gives 0.25; a panel
		// value of zero gives float infinity rather than an exception.
		this.labObj.floatDates[0] = 1f / Lab3D.propertySets[index++].fProperty;
		this.labObj.boolDates[1] = Lab3D.propertySets[index++].bProperty;
		this.labObj.boolDates[2] = Lab3D.propertySets[index++].bProperty;
		index++;
		index++;
		index++;
		this.labObj.x0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.y0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.z0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		index++;
		this.labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.rz0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
		index++;
		this.labObj.dLength0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.dR0 = Lab3D.propertySets[index++].dProperty;
		// Keeps dR0 no larger than dLength0 by swapping them, so R 5 with length 2 becomes R 2
		// with length 5.
		if (this.labObj.dR0 > this.labObj.dLength0)
		{
			double dR = this.labObj.dR0;
			this.labObj.dR0 = this.labObj.dLength0;
			this.labObj.dLength0 = dR;
		}
		// Equal values push dLength0 about 0.1% above dR0, so 2 becomes about 2.002 and the two
		// stay strictly different.
		if (this.labObj.dR0 == this.labObj.dLength0)
		{
			this.labObj.dLength0 = this.labObj.dR0 * 1.0010000467300415;
		}
		this.labObj.dWidth0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.dLeftDeg0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.dRightDeg0 = Lab3D.propertySets[index++].dProperty;
		this.labObj.dLength = this.labObj.dLength0;
		this.labObj.dR = this.labObj.dR0;
		this.labObj.dWidth = this.labObj.dWidth0;
		this.labObj.dLeftDeg = this.labObj.dLeftDeg0;
		this.labObj.dRightDeg = this.labObj.dRightDeg0;
		// Panel coordinates are divided by NewtonCommon.dScale to get scene units; the containment
		// tests multiply by dScale to go back.
		base.gameObject.transform.position = new Vector3((float)(this.labObj.x0 / NewtonCommon.dScale), (float)(this.labObj.y0 / NewtonCommon.dScale), (float)(this.labObj.z0 / NewtonCommon.dScale));
		base.gameObject.transform.eulerAngles = new Vector3((float)this.labObj.rx0, (float)this.labObj.ry0, (float)this.labObj.rz0);
		this.VecOldScale = -this.gmeBody.transform.localScale;
		this._VecOldScale = -this.gmeBody.transform.localScale;
		this.Refresh();
		this.ReFreshArrow();
		NewtonCommon.isNeedRefreshDCX = true;
	}

	public void SetLayerToDefault()
	{
		// Only gmeTest_R's layer is checked, so the other five objects are expected to be on the
		// same layer as it.
		if (this.gmeTest_R.layer != LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper))
		{
			return;
		}
		this.gmeTest_R.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault);
		this.gmeTest_r.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault);
		this.gmeTest_Front.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault);
		this.gmeTest_Back.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault);
		this.gmeTest_Start.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault);
		this.gmeTest_End.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault);
	}

	public void SetLayerToTestPaper()
	{
		if (this.gmeTest_R.layer != LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameDefault))
		{
			return;
		}
		this.gmeTest_R.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper);
		this.gmeTest_r.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper);
		this.gmeTest_Front.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper);
		this.gmeTest_Back.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper);
		this.gmeTest_Start.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper);
		this.gmeTest_End.layer = LayerMask.NameToLayer(_Arc_CiChang_S.LayerNameTestPaper);
	}

	public bool IsInArc_Vector3(Vector3 worldPosition)
	{
		Vector3 localPoint = base.transform.InverseTransformPoint(worldPosition);
		// Depth is local z scaled by dScale against half the width: with dWidth 4, |z·dScale| must
		// be at most 2. The negated comparison also rejects NaN.
		if (!(Mathf.Abs(localPoint.z * (float)NewtonCommon.dScale) <= this.labObj.dWidth * 0.5))
		{
			return false;
		}
		float radius = Mathf.Sqrt(localPoint.x * localPoint.x + localPoint.y * localPoint.y);
		// The radius is compared in local units without dScale, unlike the depth check above.
		if (!(radius >= this.fr))
		{
			return false;
		}
		if (!(radius <= this.fR))
		{
			return false;
		}
		// A span of 360 degrees or more counts as a full ring, so the angle is not checked.
		if (Mathf.Abs((float)this.labObj.dLeftDeg - (float)this.labObj.dRightDeg) >= 360f)
		{
			return true;
		}
		// The branches below compare either angle or angle − 360 with the bounds, so negative
		// bounds are matched by shifting the angle down one turn.
		float angle = Math3D.XYToRad(localPoint.x, localPoint.y) * Mathf.Rad2Deg;
		if (this.labObj.dRightDeg > this.labObj.dLeftDeg)
		{
			if (this.labObj.dLeftDeg >= 0.0)
			{
				return angle >= this.labObj.dLeftDeg && angle <= this.labObj.dRightDeg;
			}
			if (this.labObj.dRightDeg < 0.0)
			{
				return angle - 360f >= this.labObj.dLeftDeg && angle - 360f <= this.labObj.dRightDeg;
			}
			// Here the range crosses zero: with left −30 and right 40, angle 350 passes because
			// −10 ≥ −30, and angle 20 passes because 20 < 40.
			if (angle - 360f >= this.labObj.dLeftDeg)
			{
				return true;
			}
			return angle < this.labObj.dRightDeg;
		}
		else
		{
			// The same cases with the roles swapped, for when dLeftDeg is not below dRightDeg.
			if (this.labObj.dRightDeg >= 0.0)
			{
				return angle >= this.labObj.dRightDeg && angle <= this.labObj.dLeftDeg;
			}
			if (this.labObj.dLeftDeg < 0.0)
			{
				return angle - 360f <= this.labObj.dLeftDeg && angle - 360f >= this.labObj.dRightDeg;
			}
			if (angle - 360f >= this.labObj.dRightDeg)
			{
				return true;
			}
			return angle < this.labObj.dLeftDeg;
		}
	}

	/// <summary>
	/// Same depth test, but it checks only the outer radius fR, so the area is a full disc with no
	/// inner radius and no angle limits.
	/// </summary>
	public bool IsInArc_OnlyWith_Z_R_Vector3(Vector3 worldPosition)
	{
		Vector3 localPoint = base.transform.InverseTransformPoint(worldPosition);
		if (!(Mathf.Abs(localPoint.z * (float)NewtonCommon.dScale) <= this.labObj.dWidth * 0.5))
		{
			return false;
		}
		float radius = Mathf.Sqrt(localPoint.x * localPoint.x + localPoint.y * localPoint.y);
		return radius <= this.fR;
	}

	public bool IsInArea(float x, float y, float z)
	{
		// The coordinates are treated as a world position.
		return this.IsInArc_Vector3(new Vector3(x, y, z));
	}

	public void OnDestroy()
	{
		// Raises the same refresh flag that ApplyPropertyPanel sets, so removing the object also
		// triggers that refresh.
		NewtonCommon.isNeedRefreshDCX = true;
	}
}
