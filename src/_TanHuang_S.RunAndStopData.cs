/*
 * Keeps a lab object's simulation data (labObj) and its Unity transform in step across three
 * phases: resetting to saved start values before a run, reading the live pose back each frame
 * while running or paused, and recording the current pose as the new start values while stopped.
 * Positions in labObj are in simulation units, which are scene units multiplied by
 * NewtonCommon.dScale, so every write to the transform divides by it and every read multiplies. An
 * iType 1 object follows its own transform. An iType 2 object hangs from one or two other objects
 * (labObjOther1, labObjOther2) at local anchor points held in dNewtonVector and dNewtonVector0.
 */
using UnityEngine;
public partial class _TanHuang_S : MonoBehaviour
{
    /// <summary>
    /// Copies each saved "0" value into its working field so a run starts from the pose captured
    /// while stopped. Rotation is restored in labObj only, because the transform's rotation is not
    /// set here.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        // iType 1 restores only anchor 0 and iType 2 restores both anchors; any other iType
        // restores none.
        if(iType == 1)
        {
            labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        }
        else if(iType == 2)
        {
            labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
            labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
        }
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        // Example: with dScale 100 and x = 250, the scene x becomes 2.5.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    }
    /// <summary>
    /// Called per frame while running or paused. An iType 1 object, or an unlinked iType 2 object,
    /// reports where it is; a linked iType 2 object is moved to follow its anchors.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        if(iType == 1)
        {
            labObj.x = transform.position.x * NewtonCommon.dScale;
            labObj.y = transform.position.y * NewtonCommon.dScale;
            labObj.z = transform.position.z * NewtonCommon.dScale;

            labObj.rx = gameObject.transform.eulerAngles.x;
            labObj.ry = gameObject.transform.eulerAngles.y;
            labObj.rz = gameObject.transform.eulerAngles.z;

        }
        else if(iType == 2)
        {
            if(labObjOther1 != null && labObjOther2 != null)
            {
                // TransformPoint turns an anchor stored in the other object's local space into a
                // world point. The anchor is scaled down first, so with dScale 100 an anchor of
                // (50,0,0) becomes local (0.5,0,0).
                var p0 = labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector[0].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z/NewtonCommon.dScale)));
                var p1 = labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector[1].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].z/NewtonCommon.dScale)));
                // Midpoint of the two world anchors. For example, p0.x = 1 and p1.x = 3 give
                // (1+3)*dScale*0.5, which is 2 scene units in simulation units.
                labObj.x = (p0.x + p1.x) * NewtonCommon.dScale*0.5;
                labObj.y = (p0.y + p1.y) * NewtonCommon.dScale*0.5;
                labObj.z = (p0.z + p1.z) * NewtonCommon.dScale*0.5;
                transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
            }
            else if(labObjOther1 != null)
            {
                var p = labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector[0].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z/NewtonCommon.dScale)));
                labObj.x = p.x*NewtonCommon.dScale;
                // With a single anchor, the object sits one scene unit below it. The 1 is
                // subtracted before scaling, so it equals dScale in simulation units.
                labObj.y = (p.y-1) * NewtonCommon.dScale;
                labObj.z = p.z * NewtonCommon.dScale;
                transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
            }
            else if(labObjOther2 != null)
            {
                var p = labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector[1].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector[1].z/NewtonCommon.dScale)));
                labObj.x = p.x * NewtonCommon.dScale;
                labObj.y = (p.y-1) * NewtonCommon.dScale;
                labObj.z = p.z * NewtonCommon.dScale;
                transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
            }
            else
            {
                // With no links left, an iType 2 object behaves like iType 1 and reads back its
                // own pose.
                labObj.x = transform.position.x * NewtonCommon.dScale;
                labObj.y = transform.position.y * NewtonCommon.dScale;
                labObj.z = transform.position.z * NewtonCommon.dScale;
                labObj.rx = gameObject.transform.eulerAngles.x;
                labObj.ry = gameObject.transform.eulerAngles.y;
                labObj.rz = gameObject.transform.eulerAngles.z;
            }
        }
    }
    /// <summary>
    /// Called per frame while stopped; the current pose becomes the start values that
    /// PreparObjDatasForRun restores.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        if(iType == 1)
        {
            // Unity's bool conversion of a UnityEngine.Object is false once it is destroyed. A
            // deleted partner is therefore dropped, and its strDates entry is emptied on the next
            // line.
            if(labObjOther1 != null && !labObjOther1.gmeObj) labObjOther1 = null;
            if(labObjOther1 == null) labObj.strDates[0] = string.Empty;

            // Compares the string with the previous frame's value. isNeedRefresh is only ever set
            // here, never cleared.
            if(stringOld0 != labObj.strDates[0]) isNeedRefresh = true;

            stringOld0 = labObj.strDates[0];

            labObj.x0 = transform.position.x * NewtonCommon.dScale;
            labObj.y0 = transform.position.y * NewtonCommon.dScale;
            labObj.z0 = transform.position.z * NewtonCommon.dScale;

            labObj.rx0 = gameObject.transform.eulerAngles.x;
            labObj.ry0 = gameObject.transform.eulerAngles.y;
            labObj.rz0 = gameObject.transform.eulerAngles.z;

        }
        else if(iType == 2)
        {
            if(labObjOther1 != null && !labObjOther1.gmeObj) labObjOther1 = null;
            if(labObjOther1 == null) labObj.strDates[0] = string.Empty;
            if(labObjOther2 != null && !labObjOther2.gmeObj) labObjOther2 = null;
            if(labObjOther2 == null) labObj.strDates[1] = string.Empty;

            if(stringOld0 != labObj.strDates[0]) isNeedRefresh = true;

            if(stringOld1 != labObj.strDates[1]) isNeedRefresh = true;

            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];

            // The saved dNewtonVector0 anchors are used, not the working ones, so the stopped
            // placement matches the pose a run will start from.
            if(labObjOther1 != null && labObjOther2 != null)
            {
                var p0 = labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector0[0].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector0[0].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector0[0].z/NewtonCommon.dScale)));
                var p1 = labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector0[1].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector0[1].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector0[1].z/NewtonCommon.dScale)));
                labObj.x0 = (p0.x + p1.x) * NewtonCommon.dScale*0.5;
                labObj.y0 = (p0.y + p1.y) * NewtonCommon.dScale*0.5;
                labObj.z0 = (p0.z + p1.z) * NewtonCommon.dScale*0.5;
                transform.position = new Vector3((float)(labObj.x0/NewtonCommon.dScale), (float)(labObj.y0/NewtonCommon.dScale), (float)(labObj.z0/NewtonCommon.dScale));
            }
            else if(labObjOther1 != null)
            {
                var p = labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector0[0].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector0[0].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector0[0].z/NewtonCommon.dScale)));
                labObj.x0 = p.x*NewtonCommon.dScale;
                labObj.y0 = (p.y-1) * NewtonCommon.dScale;
                labObj.z0 = p.z * NewtonCommon.dScale;
                transform.position = new Vector3((float)(labObj.x0/NewtonCommon.dScale), (float)(labObj.y0/NewtonCommon.dScale), (float)(labObj.z0/NewtonCommon.dScale));
            }
            else if(labObjOther2 != null)
            {
                var p = labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector0[1].x /NewtonCommon.dScale), (float)(labObj.dNewtonVector0[1].y/NewtonCommon.dScale), (float)(labObj.dNewtonVector0[1].z/NewtonCommon.dScale)));
                labObj.x0 = p.x * NewtonCommon.dScale;
                labObj.y0 = (p.y-1) * NewtonCommon.dScale;
                labObj.z0 = p.z * NewtonCommon.dScale;
                transform.position = new Vector3((float)(labObj.x0/NewtonCommon.dScale), (float)(labObj.y0/NewtonCommon.dScale), (float)(labObj.z0/NewtonCommon.dScale));
            }
            else
            {
                // Rotation is recorded only in this unlinked case; linked objects keep their
                // previous rx0, ry0 and rz0.
                labObj.x0 = transform.position.x * NewtonCommon.dScale;
                labObj.y0 = transform.position.y * NewtonCommon.dScale;
                labObj.z0 = transform.position.z * NewtonCommon.dScale;
                labObj.rx0 = gameObject.transform.eulerAngles.x;
                labObj.ry0 = gameObject.transform.eulerAngles.y;
                labObj.rz0 = gameObject.transform.eulerAngles.z;
            }
            // For iType 2 only, the working dNewtonDatas are reset to their saved values on every
            // stopped frame.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
            labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        }
    }
}
