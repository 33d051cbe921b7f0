/*
 * Damps the relative motion between this object and a link described by another LabObjectNewton,
 * acting only on velocity components along the line between attachment points. Velocity_TanHuang
 * reads the settings from the passed object, converts local attachment offsets into
 * simulation-unit world points, and compares their separation with the length in dNewtonDatas[1];
 * intDates[0] can skip the stretched case (2) or the compressed case (1). Type 501 only slows this
 * object's motion toward the other object's position. Type 502 looks up a partner by name and lets
 * Velocity_TanHuang_Sub1 pull both objects' axial speeds toward a shared mass-weighted speed.
 */
using System;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
	// ==============================
	//	変更可能メンバ変数
	// ------------------------------


	// ==============================
	//	プライベートメンバ変数
	// ============================== 


#region 速度関連
	//		速度
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Velocity_TanHuang_Sub1( double dZuNiXiShu,
								LabObjectNewton labObjFarAway,
								double dDistance,
								double dDistance_x,
								double dDistance_y,
								double dDistance_z )
	{
		double vx = labObj.vx;
		double vy = labObj.vy;
		double vz = labObj.vz;
		double vv1;
		double vv1_x;
		double vv1_y;
		double vv1_z;
		double vv2;
		double vv2_x;
		double vv2_y;
		double vv2_z;

		//		射影ベクトル計算
		Math3D.ProjectionAinB( out vv1_x, out vv1_y, out vv1_z, vx, vy, vz, dDistance_x, dDistance_y, dDistance_z );

		double vt1_x = vx - vv1_x;
		double vt1_y = vy - vv1_y;
		double vt1_z = vz - vv1_z;

		// vv1 becomes a signed axial speed: positive when the projection points the same way as
		// the separation vector, negative when the cosine helper reports the opposite direction.
		vv1 = Math.Sqrt( vv1_x * vv1_x + vv1_y * vv1_y + vv1_z * vv1_z );
		if ( Math3D.CosWithProjectionAB( dDistance_x, dDistance_y, dDistance_z, vv1_x, vv1_y, vv1_z ) < 0 )
		{
			vv1 = -vv1;
		}

		// The partner's velocity goes through the same split, giving vv2_* along the axis, vt2_*
		// across it and the signed speed vv2.
		double vx2 = labObjFarAway.vx;
		double vy2 = labObjFarAway.vy;
		double vz2 = labObjFarAway.vz;

		Math3D.ProjectionAinB( out vv2_x, out vv2_y, out vv2_z, vx2, vy2, vz2, dDistance_x, dDistance_y, dDistance_z );

		double vt2_x = vx2 - vv2_x;
		double vt2_y = vy2 - vv2_y;
		double vt2_z = vz2 - vv2_z;

		vv2 = Math.Sqrt( vv2_x * vv2_x + vv2_y * vv2_y + vv2_z * vv2_z );
		if ( Math3D.CosWithProjectionAB( dDistance_x, dDistance_y, dDistance_z, vv2_x, vv2_y, vv2_z ) < 0 )
		{
			vv2 = -vv2;
		}

		// Mass-weighted mean of the signed axial speeds. For example, masses 1 and 3 with vv1 = 4
		// and vv2 = 0 give (4 + 0) / 4 = 1.
		double dSumMass = ( labObj.dMass * vv1 + labObjFarAway.dMass * vv2 ) / ( labObj.dMass + labObjFarAway.dMass );

		// dV is that mean speed laid along the unit separation axis. Below, each axial component
		// moves the fraction dZuNiXiShu of the way toward dV, and the tangential part is added
		// back. With the numbers above and a coefficient of 0.1, 4 becomes 3.7 and 0 becomes 0.1;
		// 1·3.7 + 3·0.1 = 4, so the mass-weighted axial momentum stays unchanged.
		double dV_x = dSumMass * dDistance_x / dDistance;
		double dV_y = dSumMass * dDistance_y / dDistance;
		double dV_z = dSumMass * dDistance_z / dDistance;

		// 最終っぽい式
		labObj.vx = vv1_x + ( dV_x - vv1_x ) * dZuNiXiShu + vt1_x;
		labObj.vy = vv1_y + ( dV_y - vv1_y ) * dZuNiXiShu + vt1_y;
		labObj.vz = vv1_z + ( dV_z - vv1_z ) * dZuNiXiShu + vt1_z;

		labObjFarAway.vx = vv2_x + ( dV_x - vv2_x ) * dZuNiXiShu + vt2_x;
		labObjFarAway.vy = vv2_y + ( dV_y - vv2_y ) * dZuNiXiShu + vt2_y;
		labObjFarAway.vz = vv2_z + ( dV_z - vv2_z ) * dZuNiXiShu + vt2_z;

		// Only the partner's rigidbody velocity is set here, converted back to scene units by
		// __NewtonCommon_dScale; this object's new velocity is left in labObj.
		labObjFarAway.rigidbody.velocity = new Vector3( (float)( labObjFarAway.vx * __NewtonCommon_dScale ),
														(float)( labObjFarAway.vy * __NewtonCommon_dScale ),
														(float)( labObjFarAway.vz * __NewtonCommon_dScale ) );
	}

	//	速度
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public void Velocity_TanHuang( LabObjectNewton labObjNewtonOther )
	{
		if ( labObjNewtonOther == null )
			return;

		// Type 501: a single object linked to the position of labObjNewtonOther itself.
		if ( labObjNewtonOther.iNewtonType == 501 )
		{
			// dNewtonDatas[2] is cleared on every call, even when a later check returns early.
			labObjNewtonOther.dNewtonDatas[2] = 0;

			double dZuNiXiShu = labObjNewtonOther.dNewtonDatas[3];
			// The stored coefficient is scaled by the time scale. For example, 5 × 0.02 × 1
			// removes 10% of the inward component per call.
			dZuNiXiShu = dZuNiXiShu * 0.02f * NewtonCommon.dTimeScale;

			// Only the object named in strDates[0] is affected by a 501 link.
			if ( labObjNewtonOther.strDates[0] != labObj.name )
				return;

			// The local offset is scaled into scene units, transformed by this object's transform,
			// and then scaled back into simulation units so it can be compared with
			// labObjNewtonOther.x/y/z.
			Vector3 vLocal = labObjNewtonOther.dNewtonVector[0];
			Vector3 v1 = gameObject.transform.TransformPoint( new Vector3( (float)( vLocal.x * __NewtonCommon_dScale ),
																			(float)( vLocal.y * __NewtonCommon_dScale ),
																			(float)( vLocal.z * __NewtonCommon_dScale ) ) );
			Vector3 v2 = new Vector3( (float)( v1.x * NewtonCommon.dScale ),
									(float)( v1.y * NewtonCommon.dScale ),
									(float)( v1.z * NewtonCommon.dScale ) );

			double dDistance_x = v2.x - labObjNewtonOther.x;
			double dDistance_y = v2.y - labObjNewtonOther.y;
			double dDistance_z = v2.z - labObjNewtonOther.z;
			double dDistance = Math.Sqrt( dDistance_x * dDistance_x + dDistance_y * dDistance_y + dDistance_z * dDistance_z );
			double dLength = labObjNewtonOther.dNewtonDatas[1];

			// Exactly at the length nothing happens. When stretched, intDates[0] == 2 skips the
			// damping; when compressed, intDates[0] == 1 skips it.
			if ( dDistance > dLength )
			{
				if ( labObjNewtonOther.intDates[0] == 2 )
					return;
			}
			else if ( dDistance < dLength )
			{
				if ( labObjNewtonOther.intDates[0] == 1 )
					return;
			}
			else
				return;

			double vv1_x;
			double vv1_y;
			double vv1_z;

			//		射影ベクトル計算
			Math3D.ProjectionAinB( out vv1_x, out vv1_y, out vv1_z, labObj.vx, labObj.vy, labObj.vz, dDistance_x, dDistance_y, dDistance_z );

			Vector3 v3 = new Vector3( (float)vv1_x, (float)vv1_y, (float)vv1_z );
			Vector3 v4 = new Vector3( (float)dDistance_x, (float)dDistance_y, (float)dDistance_z );

			// An angle above 90° means the axial velocity points from the attachment point toward
			// the other object. Only then is that component reduced. A zero projection gives an
			// angle of 0, so nothing changes.
			if ( Vector3.Angle( v3, v4 ) > 90f )
			{
				labObj.vx = labObj.vx - vv1_x * dZuNiXiShu;
				labObj.vy = labObj.vy - vv1_y * dZuNiXiShu;
				labObj.vz = labObj.vz - vv1_z * dZuNiXiShu;
			}
		}
		else if ( labObjNewtonOther.iNewtonType == 502 )
		{
			// Type 502: two named objects linked by attachment points. Their coefficient uses 0.01
			// instead of 0.02.
			labObjNewtonOther.dNewtonDatas[2] = 0;

			double dZuNiXiShu = labObjNewtonOther.dNewtonDatas[3];
			dZuNiXiShu = dZuNiXiShu * 0.01f * NewtonCommon.dTimeScale;

			LabObjectNewton labObjFarAway;		// 相手側のラボオブジェクト
			Vector3 vLocal;
			Vector3 vWorld;
			Vector3 v1;
			Vector3 v2;

			// This object's role is decided by which name slot it matches: its own attachment
			// offset is dNewtonVector[0] when it is strDates[0], and dNewtonVector[1] when it is
			// strDates[1]. The partner uses the other slot.
			if ( labObjNewtonOther.strDates[0] == labObj.name )
			{
				labObjFarAway = Lab3D.FindLabObjectByName( labObjNewtonOther.strDates[1] ) as LabObjectNewton;		// 検索
				if ( labObjFarAway == null )
					return;

				// Both transforms are moved to the simulated positions so that TransformPoint
				// works from the simulation state rather than the displayed one. The saved
				// positions are restored afterwards.
				Vector3 vFarAwayPosition = labObjFarAway.gmeObj.transform.position;
				labObjFarAway.gmeObj.transform.position = new Vector3( (float)( labObjFarAway.x * __NewtonCommon_dScale ),
																	(float)( labObjFarAway.y * __NewtonCommon_dScale ),
																	(float)( labObjFarAway.z * __NewtonCommon_dScale ) );
				Vector3 vPosition = labObj.gmeObj.transform.position;
				gameObject.transform.position = new Vector3( (float)( labObj.x * __NewtonCommon_dScale ),
															(float)( labObj.y * __NewtonCommon_dScale ),
															(float)( labObj.z * __NewtonCommon_dScale ) );

				vLocal = labObjNewtonOther.dNewtonVector[0];
				vWorld = gameObject.transform.TransformPoint( new Vector3( (float)( vLocal.x * __NewtonCommon_dScale ),
																		(float)( vLocal.y * __NewtonCommon_dScale ),
																		(float)( vLocal.z * __NewtonCommon_dScale ) ) );
				v1 = new Vector3( (float)( vWorld.x * NewtonCommon.dScale ),
								(float)( vWorld.y * NewtonCommon.dScale ),
								(float)( vWorld.z * NewtonCommon.dScale ) );

				vLocal = labObjNewtonOther.dNewtonVector[1];
				vWorld = labObjFarAway.gmeObj.transform.TransformPoint( new Vector3( (float)( vLocal.x * __NewtonCommon_dScale ),
																					(float)( vLocal.y * __NewtonCommon_dScale ),
																					(float)( vLocal.z * __NewtonCommon_dScale ) ) );
				v2 = new Vector3( (float)( vWorld.x * NewtonCommon.dScale ),
								(float)( vWorld.y * NewtonCommon.dScale ),
								(float)( vWorld.z * NewtonCommon.dScale ) );

				labObjFarAway.gmeObj.transform.position = vFarAwayPosition;
				gameObject.transform.position = vPosition;
			}
			else if ( labObjNewtonOther.strDates[1] == labObj.name )
			{
				labObjFarAway = Lab3D.FindLabObjectByName( labObjNewtonOther.strDates[0] ) as LabObjectNewton;		// 検索
				if ( labObjFarAway == null )
					return;

				Vector3 vFarAwayPosition = labObjFarAway.gmeObj.transform.position;
				labObjFarAway.gmeObj.transform.position = new Vector3( (float)( labObjFarAway.x * __NewtonCommon_dScale ),
																	(float)( labObjFarAway.y * __NewtonCommon_dScale ),
																	(float)( labObjFarAway.z * __NewtonCommon_dScale ) );
				Vector3 vPosition = labObj.gmeObj.transform.position;
				gameObject.transform.position = new Vector3( (float)( labObj.x * __NewtonCommon_dScale ),
															(float)( labObj.y * __NewtonCommon_dScale ),
															(float)( labObj.z * __NewtonCommon_dScale ) );

				vLocal = labObjNewtonOther.dNewtonVector[1];
				vWorld = gameObject.transform.TransformPoint( new Vector3( (float)( vLocal.x * __NewtonCommon_dScale ),
																		(float)( vLocal.y * __NewtonCommon_dScale ),
																		(float)( vLocal.z * __NewtonCommon_dScale ) ) );
				v1 = new Vector3( (float)( vWorld.x * NewtonCommon.dScale ),
								(float)( vWorld.y * NewtonCommon.dScale ),
								(float)( vWorld.z * NewtonCommon.dScale ) );

				vLocal = labObjNewtonOther.dNewtonVector[0];
				vWorld = labObjFarAway.gmeObj.transform.TransformPoint( new Vector3( (float)( vLocal.x * __NewtonCommon_dScale ),
																					(float)( vLocal.y * __NewtonCommon_dScale ),
																					(float)( vLocal.z * __NewtonCommon_dScale ) ) );
				v2 = new Vector3( (float)( vWorld.x * NewtonCommon.dScale ),
								(float)( vWorld.y * NewtonCommon.dScale ),
								(float)( vWorld.z * NewtonCommon.dScale ) );

				labObjFarAway.gmeObj.transform.position = vFarAwayPosition;
				gameObject.transform.position = vPosition;
			}
			else
				return;

			// The separation vector runs from the partner's attachment point to this one's, which
			// is the axis Velocity_TanHuang_Sub1 projects onto.
			double dDistance_x = (double)v1.x - v2.x;
			double dDistance_y = (double)v1.y - v2.y;
			double dDistance_z = (double)v1.z - v2.z;
			double dDistance = Math.Sqrt( dDistance_x * dDistance_x + dDistance_y * dDistance_y + dDistance_z * dDistance_z );
			double dLength = labObjNewtonOther.dNewtonDatas[1];

			// The same length and intDates[0] rules as type 501 apply, but both objects'
			// velocities are adjusted together through Velocity_TanHuang_Sub1.
			if ( dDistance > dLength )
			{
				if ( labObjNewtonOther.intDates[0] != 2 )
				{
					Velocity_TanHuang_Sub1( dZuNiXiShu, labObjFarAway, dDistance, dDistance_x, dDistance_y, dDistance_z );
				}
			}
			else if ( dDistance < dLength )
			{
				if ( labObjNewtonOther.intDates[0] != 1 )
				{
					Velocity_TanHuang_Sub1( dZuNiXiShu, labObjFarAway, dDistance, dDistance_x, dDistance_y, dDistance_z );
				}
			}
		}
	}
#endregion
}
