/*
 * Keeps one lab object's values in step with this GameObject's transform, holding a live copy in
 * labObj and a baseline copy in the fields ending in 0. WriteBLToObj takes a text value from
 * LabProgram.strValue_tmp and writes it into the field chosen by a keyed lookup, clamping sizes
 * and angles. When Lab3D.iPlayStation is 0, the value also goes into the baseline, and
 * PreparObjDatasForRun then copies every baseline back to the live fields and places the
 * transform. Otherwise only the live field changes and the display is refreshed. The two
 * DealObjDatasInUpdate methods read the transform back into the live or the baseline fields,
 * multiplying by NewtonCommon.dScale where placement divides by it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Applies one value to labObj: the key picks the field, and LabProgram.strValue_tmp, read here
    /// as text, gives the value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // The lookup below uses this prefixed string, so the caller passes the bare key. A string
        // with no matching entry makes the method return without changing anything.
        strSubBL = "[PREFIX]" + strSubBL;

        // The table is built once, on the first call, and reused afterwards. The capacity of 16
        // matches its 16 entries, and each index picks one case of the switch below.
        if (ei == null)
        {
            Dictionary<string, int> dicTmp = new Dictionary<string, int>(16);
            dicTmp.Add("[0B86244AEB23FBFD50BB4B672DC8A25F]", 0);
            dicTmp.Add("[CE26D56CD323DA9E4A7C2E9F9F51A8E3]", 1);
            dicTmp.Add("[E1016353ECD525005831C8682F6CB36A]", 2);
            dicTmp.Add("[D58376E3F3D0ABE5D30F17B322B9A496]", 3);
            dicTmp.Add("[EA5F259C4F65CE557419AA68C2A5F941]", 4);
            dicTmp.Add("[96A7B70FB276D7C29CBA36A8C721FDA5]", 5);
            dicTmp.Add("[674414F9EC0D5E2C8CA55747DBB2437C]", 6);
            dicTmp.Add("[80309E0D4EC2B1EEA3D94F61C254F4C7]", 7);
            dicTmp.Add("[3CBCB830FAC3C5B92437BC56B671DDBE]", 8);
            dicTmp.Add("[97A0ED56873B6261FE144FBCDA411C8F]", 9);
            dicTmp.Add("[3B253EED9DF2DAABE707AAB5E54852DB]", 10);
            dicTmp.Add("[BAB9DB33A1CD826DDD5A2546F4DEDAC8]", 11);
            dicTmp.Add("[CC175989CE917117899085EA3654F577]", 12);
            dicTmp.Add("[7DC48059B44AF6104E1C575A75C68E66]", 13);
            dicTmp.Add("[1E0C8658BF400621F0DC47690592A66C]", 14);
            dicTmp.Add("[5EE1B95EE5258307C425B32D3AB17663]", 15);
            ei = dicTmp;
        }

        if (!ei.TryGetValue(strSubBL, out int Index))
        {
            return;
        }

        switch (Index)
        {
            case 0:
                // Any value of 0.5 or more counts as on, so "1" enables and "0" or "0.4" disables.
                // float.Parse reads the text with the current culture's number format and throws
                // on text it cannot read.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isEnable = true;
                else
                    labObj.isEnable = false;
                break;
            case 1:
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isVisible = true;
                else
                    labObj.isVisible = false;
                break;
            case 2:
                // Only the x component is replaced, and y and z are copied from the old vector.
                // The baseline vector follows only when Lab3D.iPlayStation is 0, while the arrow
                // is redrawn in either case.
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
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                // With Lab3D.iPlayStation at 0, the new value becomes the baseline, and
                // PreparObjDatasForRun then resets every live field from its baseline and moves
                // the transform. Any live value whose baseline was not updated is replaced at that
                // point. Otherwise only the live value changes and Refresh redraws it.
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
                //尺寸换算
                if (labObj.dLength < 0)
                {
                    // A negative length is stored as 0, so "-2" gives 0, while any positive value
                    // is kept as it is. dR and dWidth below follow the same rule.
                    labObj.dLength = 0;
                }
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dLength0 = labObj.dLength;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                    // Size changes outside Lab3D.iPlayStation 0 also redraw the arrow, which
                    // position and rotation changes do not.
                    ReFreshArrow();
                }
                break;
            case 12:
                labObj.dR = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dR < 0)
                {
                    labObj.dR = 0;
                }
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
                if (labObj.dWidth < 0)
                {
                    labObj.dWidth = 0;
                }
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
                //转角换算
                if (labObj.dLeftDeg < 0)
                {
                    // The angle is held between 0 and 180: "-10" gives 0, "200" gives 180 and "90"
                    // stays 90. dRightDeg below uses the same bounds.
                    labObj.dLeftDeg = 0;
                }
                else if (labObj.dLeftDeg > 180)
                {
                    labObj.dLeftDeg = 180;
                }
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
                if (labObj.dRightDeg < 0)
                {
                    labObj.dRightDeg = 0;
                }
                else if (labObj.dRightDeg > 180)
                {
                    labObj.dRightDeg = 180;
                }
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


    /// <summary>
    /// Restores every live field from its baseline, dHeight included even though WriteBLToObj has
    /// no case for it, then places the transform from the restored values. Positions are divided by
    /// NewtonCommon.dScale, so with a scale of 100 an x of 150 puts the object at 1.5. Rotation is
    /// set directly as Euler angles in degrees.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        //变量
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
        labObj.dR = labObj.dR0;

        // Only element 0 of the vector arrays is restored.
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];


        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }


    /// <summary>
    /// Reads the transform back into the live fields, the inverse of PreparObjDatasForRun: a
    /// position x of 1.5 with a scale of 100 gives 150. Unity reports Euler angles in the range 0
    /// to 360, so a rotation set as -30 reads back as 330.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        //物理
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;
        
        labObj.rx = base.gameObject.transform.eulerAngles.x;
        labObj.ry = base.gameObject.transform.eulerAngles.y;
        labObj.rz = base.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Does the same reading as the method above, but into the baseline fields, so the next
    /// PreparObjDatasForRun puts the object where the transform is now. The live fields are left
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }
}
