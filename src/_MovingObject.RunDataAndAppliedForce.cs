/*
 * Resets and syncs one lab object's simulation state between its stored initial values, its paused
 * values and the Unity transform and rigidbody. PreparObjDatasForRun copies the initial values
 * into the live state, then places, scales and decorates the object. While stopped,
 * DealObjDatasInUpdate_Stop reads the transform back into the initial values. While running or
 * paused, DealObjDatasInUpdate_RuningAndPause reads it back into the live values. Force_ManMade
 * adds an applied force from a matching object to the running force sums and can turn it into
 * torque on the rigidbody.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _MovingObject : MonoBehaviour
{
  /// <summary>
  /// Copies every stored initial (suffix 0) value into its live field and sets the rigidbody mass
  /// from the restored mass.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void PreparObjDatasForRun_BaseData()
  {
    this.labObj.dMass = this.labObj.dMass0;
    this.myRigidbody.mass = (float) this.labObj.dMass;
    this.labObj.dE = this.labObj.dE0;
    this.labObj.dTXXS = this.labObj.dTXXS0;
    this.labObj.dJFC = this.labObj.dJFC0;
    this.labObj.dDFC = this.labObj.dDFC0;
    this.labObj.dR = this.labObj.dR0;
    // Only objects whose names start with the first decoded prefix get a volume, computed as the
    // sphere volume 4/3·π·r³; for example, r = 1 gives about 4.18879.
    if (this.labObj.name.StartsWith(Base64ForNormalString.DecodeBase64("LOD0Cb7Ft")))
      this.labObj.dTiJi = 4.0 / 3.0 * Math.PI * Math.Pow(this.labObj.dR, 3.0);
    this.labObj.x = this.labObj.x0;
    this.labObj.y = this.labObj.y0;
    this.labObj.z = this.labObj.z0;
    // The _old copies start equal to the new position, so the previous and current states match at
    // the start of a run.
    this.labObj.x_old = this.labObj.x;
    this.labObj.y_old = this.labObj.y;
    this.labObj.z_old = this.labObj.z;
    this.labObj.rx = this.labObj.rx0;
    this.labObj.ry = this.labObj.ry0;
    this.labObj.rz = this.labObj.rz0;
    this.labObj.vx = this.labObj.vx0;
    this.labObj.vy = this.labObj.vy0;
    this.labObj.vz = this.labObj.vz0;
    this.labObj.vx_old = this.labObj.vx;
    this.labObj.vy_old = this.labObj.vy;
    this.labObj.vz_old = this.labObj.vz;
    this.labObj.wx = this.labObj.wx0;
    this.labObj.wy = this.labObj.wy0;
    this.labObj.wz = this.labObj.wz0;
    this.labObj.dLength = this.labObj.dLength0;
    this.labObj.dHeight = this.labObj.dHeight0;
    this.labObj.dWidth = this.labObj.dWidth0;
    this.labObj.dLeftDeg = this.labObj.dLeftDeg0;
    this.labObj.dRightDeg = this.labObj.dRightDeg0;
  }

  /// <summary>
  /// Restores position, rotation, velocity and angular velocity from the _pause fields; mass,
  /// radius and size stay as they are.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void PreparObjDatasForPause_BaseData()
  {
    this.labObj.x = this.labObj.x_pause;
    this.labObj.y = this.labObj.y_pause;
    this.labObj.z = this.labObj.z_pause;
    this.labObj.x_old = this.labObj.x;
    this.labObj.y_old = this.labObj.y;
    this.labObj.z_old = this.labObj.z;
    this.labObj.rx = this.labObj.rx_pause;
    this.labObj.ry = this.labObj.ry_pause;
    this.labObj.rz = this.labObj.rz_pause;
    this.labObj.vx = this.labObj.vx_pause;
    this.labObj.vy = this.labObj.vy_pause;
    this.labObj.vz = this.labObj.vz_pause;
    this.labObj.vx_old = this.labObj.vx;
    this.labObj.vy_old = this.labObj.vy;
    this.labObj.vz_old = this.labObj.vz;
    this.labObj.wx = this.labObj.wx_pause;
    this.labObj.wy = this.labObj.wy_pause;
    this.labObj.wz = this.labObj.wz_pause;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void PreparObjDatasForRun()
  {
    this.PreparObjDatasForRun_BaseData();
    // Simulation coordinates are divided by NewtonCommon.dScale to get Unity units; for example, x
    // = 200 with dScale = 100 places the object at 2.
    this.transform.position = new Vector3((float) (this.labObj.x / NewtonCommon.dScale), (float) (this.labObj.y / NewtonCommon.dScale), (float) (this.labObj.z / NewtonCommon.dScale));
    this.transform.eulerAngles = new Vector3((float) this.labObj.rx, (float) this.labObj.ry, (float) this.labObj.rz);
    if (this.labObj.name.StartsWith(Base64ForNormalString.DecodeBase64("LOD0Cb7Ft")))
      this.gmeBody.transform.localScale = new Vector3((float) this.labObj.dR0 / (float) NewtonCommon.dScale * 2f, (float) this.labObj.dR0 / (float) NewtonCommon.dScale * 2f, (float) this.labObj.dR0 / (float) NewtonCommon.dScale * 2f);
    else if (this.labObj.name.Contains(Base64ForNormalString.DecodeBase64("ICDNSef9gHf")))
      this.gmeBody.transform.localScale = new Vector3((float) (this.labObj.dLength / NewtonCommon.dScale), (float) (this.labObj.dHeight / NewtonCommon.dScale), (float) (this.labObj.dWidth / NewtonCommon.dScale));
    this.SetPhysicalMaterial();
    // The trail child is removed when iPlayStation is 0 or tracks are turned off; otherwise an
    // existing trail is reused and its settings are refreshed.
    if (Lab3D.iPlayStation == 0 || !this.labObj.isShowTrack)
    {
      UnityEngine.Object.DestroyImmediate(Lab3D.GetChildGameObjectByName(this.gameObject, Base64ForNormalString.DecodeBase64("ABklTEkTDADBwKD")));
    }
    else
    {
      GameObject gameObject = Lab3D.GetChildGameObjectByName(this.gameObject, Base64ForNormalString.DecodeBase64("ABklTEkTDADBwKD"));
      if (gameObject == null)
      {
        // fTrackTime below this threshold selects the normal trail prefab; at or above it, the
        // always-show prefab is used.
        if (this.labObj.fTrackTime < 2.89999998101558E+08)
          gameObject = UnityEngine.Object.Instantiate(NewtonCommon.gmeTrailRenderer, Vector3.zero, Quaternion.identity);
        else
          gameObject = UnityEngine.Object.Instantiate(NewtonCommon.gmeTrailRendererAlwaysShow, Vector3.zero, Quaternion.identity);
        // Naming the new child with the same decoded name lets the lookup above find it on the
        // next call, so a second trail is not created.
        gameObject.name = Base64ForNormalString.DecodeBase64("ABklTEkTDADBwKD");
        gameObject.transform.SetParent(this.transform);
        gameObject.transform.localPosition = Vector3.zero;
      }
      gameObject.GetComponent<TrailRenderer>().material.SetColor(Base64ForNormalString.DecodeBase64("GA+ct1Ou±FAPI8YGx±"), this.labObj.colTrack);
      gameObject.GetComponent<TrailRenderer>().startWidth = this.labObj.fTrackWidth;
      // The trail tapers to half its start width.
      gameObject.GetComponent<TrailRenderer>().endWidth = this.labObj.fTrackWidth / 2f;
      gameObject.GetComponent<TrailRenderer>().time = this.labObj.fTrackTime;
    }
    this.labObj.dRunFlashStepTime = this.labObj.dFlashStepTime;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void DealObjDatasInUpdate_Stop(int iKey = 0)
  {
    // Other objects have no radius, so dR0 is set to 0.
    if (this.labObj.name.StartsWith(Base64ForNormalString.DecodeBase64("LOD0Cb7Ft")))
      this.labObj.dR0 = this.gmeBody.transform.localScale.x * NewtonCommon.dScale * 0.5;
    else
      this.labObj.dR0 = 0.0;
    // With iKey 0, the live mass, position, rotation and velocities are reset as well; with any
    // other key, only the stored initial values and lock positions are refreshed from the
    // transform.
    if (iKey == 0)
    {
      this.labObj.dMass = this.labObj.dMass0;
      this.myRigidbody.mass = (float) this.labObj.dMass;
    }
    // Reads the transform back into simulation units, the inverse of the division by dScale used
    // when placing the object.
    this.labObj.x0 = this.transform.position.x * NewtonCommon.dScale;
    this.labObj.y0 = this.transform.position.y * NewtonCommon.dScale;
    this.labObj.z0 = this.transform.position.z * NewtonCommon.dScale;
    if (iKey == 0)
    {
      this.labObj.x = this.labObj.x0;
      this.labObj.y = this.labObj.y0;
      this.labObj.z = this.labObj.z0;
    }
    this.dx_lock = this.labObj.x0;
    this.dy_lock = this.labObj.y0;
    this.dz_lock = this.labObj.z0;
    this.labObj.rx0 = this.transform.eulerAngles.x;
    this.labObj.ry0 = this.transform.eulerAngles.y;
    this.labObj.rz0 = this.transform.eulerAngles.z;
    if (iKey == 0)
    {
      this.labObj.rx = this.labObj.rx0;
      this.labObj.ry = this.labObj.ry0;
      this.labObj.rz = this.labObj.rz0;
      this.labObj.vx = this.labObj.vx0;
      this.labObj.vy = this.labObj.vy0;
      this.labObj.vz = this.labObj.vz0;
      this.labObj.wx = this.labObj.wx0;
      this.labObj.wy = this.labObj.wy0;
      this.labObj.wz = this.labObj.wz0;
    }
    // Objects whose names contain the second decoded string keep their length, height and width as
    // the body's scale times dScale.
    if (this.labObj.name.Contains(Base64ForNormalString.DecodeBase64("ICDNSef9gHf")))
    {
      this.labObj.dLength0 = this.gmeBody.transform.localScale.x * NewtonCommon.dScale;
      this.labObj.dHeight0 = this.gmeBody.transform.localScale.y * NewtonCommon.dScale;
      this.labObj.dWidth0 = this.gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }
    this.labObj.dRunFlashStepTime = this.labObj.dFlashStepTime;
  }

  /// <summary>
  /// Makes the transform the source of truth: the rigidbody is moved to it, and the live position,
  /// rotation and size are read back from it.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void DealObjDatasInUpdate_RuningAndPause()
  {
    this.myRigidbody.position = this.transform.position;
    this.labObj.x = this.transform.position.x * NewtonCommon.dScale;
    this.labObj.y = this.transform.position.y * NewtonCommon.dScale;
    this.labObj.z = this.transform.position.z * NewtonCommon.dScale;
    this.dx_lock = this.labObj.x;
    this.dy_lock = this.labObj.y;
    this.dz_lock = this.labObj.z;
    // The lock and pause positions both take the current position.
    this.dx_pause = this.dx_lock;
    this.dy_pause = this.dy_lock;
    this.dz_pause = this.dz_lock;
    // When iPlayStation is 2, the velocity comes from the dv*_pause fields rather than from the
    // current values.
    if (Lab3D.iPlayStation == 2)
    {
      this.labObj.vx = this.dvx_pause;
      this.labObj.vy = this.dvy_pause;
      this.labObj.vz = this.dvz_pause;
    }
    this.labObj.rx = this.transform.eulerAngles.x;
    this.labObj.ry = this.transform.eulerAngles.y;
    this.labObj.rz = this.transform.eulerAngles.z;
    if (this.labObj.name.StartsWith(Base64ForNormalString.DecodeBase64("LOD0Cb7Ft")))
    {
      this.labObj.dR = this.gmeBody.transform.localScale.x * NewtonCommon.dScale * 0.5;
    }
    else if (this.labObj.name.Contains(Base64ForNormalString.DecodeBase64("ICDNSef9gHf")))
    {
      this.labObj.dLength = this.gmeBody.transform.localScale.x * NewtonCommon.dScale;
      this.labObj.dHeight = this.gmeBody.transform.localScale.y * NewtonCommon.dScale;
      this.labObj.dWidth = this.gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }
  }

  /// <summary>
  /// Contributes the applied force of one other object to this object's force sums.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Force_ManMade(LabObjectNewton otherLabObj, int iKey)
  {
    Vector3 vctForce = new Vector3();
    double dMagnitude = 0.0;
    // Only objects of type 200 whose first string entry equals this object's name apply a force
    // here.
    if (otherLabObj == null || otherLabObj.iNewtonType != 200 || otherLabObj.strDates[0] != this.labObj.name)
      return;
    // The force acts in the half-open time window [dNewtonDatas[0], dNewtonDatas[1]), so it stops
    // exactly at the end time.
    if (NewtonCommon.dNewtonTimeNow < otherLabObj.dNewtonDatas[0] || NewtonCommon.dNewtonTimeNow >= otherLabObj.dNewtonDatas[1])
      return;
    vctForce = otherLabObj.dNewtonVector[1];
    vctForce = new Vector3(vctForce.x, vctForce.y, vctForce.z);
    // When the flag is set and vR is nonzero, each velocity component is scaled by magnitude/vR;
    // for example, magnitude 10, vR 5 and v = (3, 4, 0) give a force of (6, 8, 0).
    if (otherLabObj.boolDates[1] && this.labObj.vR != 0.0)
    {
      dMagnitude = (double) vctForce.magnitude;
      vctForce = new Vector3((float) (dMagnitude / this.labObj.vR * this.labObj.vx), (float) (dMagnitude / this.labObj.vR * this.labObj.vy), (float) (dMagnitude / this.labObj.vR * this.labObj.vz));
    }
    // The force adds to the running sums, so forces from several matching objects accumulate.
    this.dNewFx += (double) vctForce.x;
    this.dNewFy += (double) vctForce.y;
    this.dNewFz += (double) vctForce.z;
    this.vctF_RWHWL += new Vector3(vctForce.x, vctForce.y, vctForce.z);
    // Torque is added only when iComputeCount is 1 and iKey is 0, while the force sums above are
    // updated on every accepted call.
    if (this.iComputeCount != 1 || iKey != 0)
      return;
    // The point where the force acts is stored in local space and converted to world space before
    // the lever arm is measured from the object's position.
    Vector3 vctPoint = this.gameObject.transform.TransformPoint(otherLabObj.dNewtonVector[0]);
    Vector3 vctArm = new Vector3((vctPoint.x - this.gameObject.transform.position.x) * (float) this.__NewtonCommon_dScale, (vctPoint.y - this.gameObject.transform.position.y) * (float) this.__NewtonCommon_dScale, (vctPoint.z - this.gameObject.transform.position.z) * (float) this.__NewtonCommon_dScale);
    // The force is scaled by NewtonCommon.dFDTime_TS before the cross product, so the torque is
    // arm × (force·dFDTime_TS).
    vctForce = new Vector3(vctForce.x * (float) NewtonCommon.dFDTime_TS, vctForce.y * (float) NewtonCommon.dFDTime_TS, vctForce.z * (float) NewtonCommon.dFDTime_TS);
    Vector3 vctTorque = Vector3.Cross(vctArm, vctForce);
    this.myRigidbody.AddTorque(vctTorque);
  }
}
