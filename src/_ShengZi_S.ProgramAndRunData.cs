/*
 * Applies a named value, parsed from LabProgram.strValue_tmp, to the fields of labObj, and resets
 * labObj to its saved starting values. WriteBLToObj prepends a looked-up prefix to the incoming
 * name and compares the result with other looked-up keys to choose a field. Objects with iType 1
 * accept two flags and the x, y and z coordinates, while iType 2 objects accept only the two
 * flags. Flags become true when the value is at least 0.5. A coordinate change made while
 * Lab3D.iPlayStation is nonzero moves the transform directly. When iPlayStation is zero, the new
 * coordinate also becomes the starting value and PreparObjDatasForRun rebuilds the object's state
 * from it.
 */
using UnityEngine;

public partial class  _ShengZi_S : MonoBehaviour
{
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes only the suffix of the key, so the prefix is prepended before the
        // comparisons below.
        strSubBL = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9514) + strSubBL;
        if (iType == 1)
        {
            if (strSubBL == null)
            {
                return;
            }
            if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688)))
            {
                // float.Parse throws on non-numeric text. With the 0.5 threshold, "1" sets the
                // flag and "0" or "0.4" clears it.
                if ((float.Parse(LabProgram.strValue_tmp) >= 0.5f))
                {
                    labObj.isEnable=true;
                }
                else
                {
                    labObj.isEnable=false;
                }
            }
            else if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716)))
            {
                if ((float.Parse(LabProgram.strValue_tmp) >= 0.5f))
                {
                    labObj.isVisible=true;
                }
                else
                {
                    labObj.isVisible=false;
                }
            }
            else if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398)))
            {
                labObj.x= float.Parse(LabProgram.strValue_tmp);
                // With a nonzero iPlayStation, only the current x changes, and the transform
                // follows at world scale: x = 200 with dScale = 100 gives 2 units.
                if (Lab3D.iPlayStation != 0)
                {
                    base.transform.position=new UnityEngine.Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }
                else
                {
                    // x0 must be written first, because PreparObjDatasForRun copies x0 back into x
                    // and would otherwise discard the new value.
                    labObj.x0=labObj.x;
                    PreparObjDatasForRun();
                    DealObjDatasInUpdate_Stop();
                }
                isNeedRefresh=true;
                Refresh();
            }
            else if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27420)))
            {
                labObj.y= float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    base.transform.position=new UnityEngine.Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }
                else
                {
                    labObj.y0=labObj.y;
                    PreparObjDatasForRun();
                    DealObjDatasInUpdate_Stop();
                }
                isNeedRefresh=true;
                Refresh();
            }
            else if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442)))
            {
                labObj.z= float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    base.transform.position=new UnityEngine.Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }
                else
                {
                    labObj.z0=labObj.z;
                    PreparObjDatasForRun();
                    DealObjDatasInUpdate_Stop();
                }
                isNeedRefresh=true;
                Refresh();
            }
        }
        else if (iType == 2)
        {
            // iType 2 objects handle only the two flag keys, so any other name leaves labObj
            // unchanged.
            if (strSubBL == null)
            {
                return;
            }
            if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688)))
            {
                if ((float.Parse(LabProgram.strValue_tmp) >= 0.5f))
                {
                    labObj.isEnable=true;
                }
                else
                {
                    labObj.isEnable=false;
                }
            }
            else if ((strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716)))
            {
                if ((float.Parse(LabProgram.strValue_tmp) >= 0.5f))
                {
                    labObj.isVisible=true;
                }
                else
                {
                    labObj.isVisible=false;
                }
            }
        }
    }
    public void PreparObjDatasForRun()//这个函数在run之前调用，目的是给obj运行前相关的数据赋新值
    {
        // Restores the pose from the saved fields ending in 0. For iType 1, only the first element
        // of dNewtonVector is reset. For every type, only the first element of dNewtonDatas is
        // reset.
        labObj.x=labObj.x0;
        labObj.y=labObj.y0;
        labObj.z=labObj.z0;
        labObj.rx=labObj.rx0;
        labObj.ry=labObj.ry0;
        labObj.rz=labObj.rz0;
        if((iType == 1))
        {
            labObj.dNewtonVector[0]=labObj.dNewtonVector0[0];
        }
        labObj.dNewtonDatas[0]=labObj.dNewtonDatas0[0];
        // Syncs the transform to the restored coordinates, divided by NewtonCommon.dScale, so the
        // displayed position matches labObj.
        base.transform.position=new UnityEngine.Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    }
}
