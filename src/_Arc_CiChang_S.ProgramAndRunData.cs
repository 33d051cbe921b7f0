/*
 * Keeps a lab object's editable values in step with this component's Unity transform. WriteBLToObj
 * takes a property name and the pending text in LabProgram.strValue_tmp and writes that value into
 * labObj. When Lab3D.iPlayStation is 0, the value is also stored in the matching baseline field
 * (the name ending in 0) and the object is rebuilt from its baselines by PreparObjDatasForRun.
 * Otherwise only the live value changes and the object is redrawn. The two DealObjDatasInUpdate
 * methods copy the transform back, into the baselines or into the live fields. Positions are
 * divided by NewtonCommon.dScale going out to the transform and multiplied by it coming back.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
    /// <summary>
    /// Does nothing for a name that matches neither form in the table. float.Parse throws on text
    /// that is not a number, so any unparseable value leaves labObj untouched.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = "d" + strSubBL;//以字母开头的变量名合法，以数字开头则非法。

        // The name-to-case table is filled once, on the first call, and reused afterwards. It has
        // 16 entries, which matches the initial capacity.
        if (eg == null)
        {
            eg = new Dictionary<string, int>(16);

            eg.Add("isEnable", 0);
            eg.Add("isVisible", 1);
            eg.Add("dxz", 2);
            eg.Add("dy", 3);
            eg.Add("dNewtonVector", 4);
            eg.Add("x", 5);
            eg.Add("y", 6);
            eg.Add("z", 7);
            eg.Add("rx", 8);
            eg.Add("ry", 9);
            eg.Add("rz", 10);
            eg.Add("dLength", 11);
            eg.Add("dR", 12);
            eg.Add("dWidth", 13);
            eg.Add("dLeftDeg", 14);
            eg.Add("dRightDeg", 15);

        }

        // The prefixed name is tried first and the name as given second. Example: "xz" becomes
        // "dxz", which gives case 2. "x" becomes "dx", which is absent, so "x" itself gives case
        // 5. "y" becomes "dy", which is found first and gives case 3, not case 6. A name already
        // starting with "d", such as "dLength", falls through to the second lookup.
        if (eg.TryGetValue(strSubBL, out int iCode) || eg.TryGetValue(strSubBL.Substring(1), out iCode))
        {
            switch (iCode)
            {
                // Flags are read as numbers with a 0.5 threshold, so "0.7" or "1" sets them true
                // and "0.3" or "0" sets them false.
                case 0: if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isEnable = true; } else { labObj.isEnable = false; } break;
                case 1: if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isVisible = true; } else { labObj.isVisible = false; } break;

                case 2:
                    // Only one component of the first vector is replaced; the other two are copied
                    // from its current value. The baseline vector is updated directly here instead
                    // of through PreparObjDatasForRun, and the arrow is redrawn in every case.
                    labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    }
                    ReFreshArrow();
                    break;
                case 3:
                    labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    }
                    ReFreshArrow();
                    break;
                case 4:
                    labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    }
                    ReFreshArrow();
                    break;
                case 5:
                    // When iPlayStation is 0, the new value becomes the baseline and
                    // PreparObjDatasForRun moves the transform to it. In any other state only the
                    // live field changes and Refresh redraws the object.
                    labObj.x = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.x0 = labObj.x;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                case 6:
                    labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.y0 = labObj.y;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                case 7:
                    labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                case 8:
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rx0 = labObj.rx;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                case 9:
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.ry0 = labObj.ry;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                case 10:
                    labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rz0 = labObj.rz;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                case 11:
                    labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                    // Negative sizes are clamped to 0 before being stored anywhere, so a baseline
                    // is never negative either.
                    if (labObj.dLength < 0) labObj.dLength = 0;
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dLength0 = labObj.dLength;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                        ReFreshArrow();
                    }
                    break;
                case 12:
                    labObj.dR = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dR < 0) labObj.dR = 0;
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dR0 = labObj.dR;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                        ReFreshArrow();
                    }
                    break;
                case 13:
                    labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dWidth < 0) labObj.dWidth = 0;
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dWidth0 = labObj.dWidth;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                        ReFreshArrow();
                    }
                    break;
                case 14:
                    labObj.dLeftDeg = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dLeftDeg < 0) labObj.dLeftDeg = 0;
                    // Angles are held to the range 0 to 180: an input of -5 is stored as 0 and 200
                    // as 180.
                    if (labObj.dLeftDeg > 180) labObj.dLeftDeg = 180;
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dLeftDeg0 = labObj.dLeftDeg;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                        ReFreshArrow();
                    }
                    break;
                case 15:
                    labObj.dRightDeg = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dRightDeg < 0) labObj.dRightDeg = 0;
                    if (labObj.dRightDeg > 180) labObj.dRightDeg = 180;
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dRightDeg0 = labObj.dRightDeg;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                        ReFreshArrow();
                    }

                    break;
            }

        }

    }

    /// <summary>
    /// Overwrites every live field from its baseline, dHeight included, then places and rotates the
    /// transform. Any change made only to live values since the last baseline write is discarded.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        labObj.dR = labObj.dR0;
        labObj.dLength = labObj.dLength0;
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;


        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        // Lab units are divided by dScale to get scene units. For example, with a scale of 10, x0
        // = 25 puts the object at 2.5.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        // The rotation is applied as Euler angles in degrees, taken straight from rx, ry and rz.
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    /// <summary>
    /// Reverses the mapping in PreparObjDatasForRun and writes the result into the baselines, so
    /// the transform's current pose becomes the starting pose.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        
        // Unity reports Euler angles in the range 0 to 360, so a rotation entered as -30 comes
        // back as 330.
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    /// <summary>
    /// Same read-back as DealObjDatasInUpdate_Stop, but into the live fields only, leaving the
    /// baselines as they were.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;

        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;
    }
}
