/// <summary>
/// On every collision contact (the first frame and each frame it persists), this component runs
/// three passes over the shared NewtonCommon.labObjNewtons list. When Lab3D.iPlayStation is 0, it
/// first puts objects whose iNewtonType lies between 100 and 144 back at their stored position and
/// angles. It then pairs force entries of type 602 or 702 on different "_MovingObject" entries by
/// equal name, gives both the mean of their two magnitudes, and clears both types to 0. Last, each
/// enabled moving object recomputes through Compute_Physics_p_v and then
/// Compute_Physics_a_mc(false), and visible ones also call CreatFlash.
/// </summary>
public class RunNewtonLast_S : UnityEngine.MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RunNewtonLast_S()
    {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.akTd24UzdXQUS();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnCollisionEnter(UnityEngine.Collision collision)
    {
        // Both bounds are exclusive, so types 99 and 145 are left where they are.
        if(Lab3D.iPlayStation == 0)
        {
            for(int i=0; i<NewtonCommon.labObjNewtons.Count; i++)
            {
                if(NewtonCommon.labObjNewtons[i].iNewtonType > 99 && NewtonCommon.labObjNewtons[i].iNewtonType < 145)
                {
                    NewtonCommon.labObjNewtons[i].gmeObj.transform.position = NewtonCommon.labObjNewtons[i].vctPositionForMouse;
                    NewtonCommon.labObjNewtons[i].gmeObj.transform.eulerAngles = NewtonCommon.labObjNewtons[i].vctEularAnglesForMouse;
                }
            }
        }
        foreach(LabObjectNewton labObjectNewton in NewtonCommon.labObjNewtons)
        {
            if(!labObjectNewton.name.StartsWith("_MovingObject"))
            {
                continue;
            }
            _MovingObject script_MovingObject = labObjectNewton.script_MovingObject;
            for(int j=0; j<script_MovingObject.iCount_SZGGL; j++)
            {
                // Entries already paired in an earlier step were set to 0, so they are skipped
                // here and never paired twice in one call.
                if(script_MovingObject.iType_F_SZGGL[j] != 602 && script_MovingObject.iType_F_SZGGL[j] != 702)
                {
                    continue;
                }
                bool isMatched = false;
                foreach(LabObjectNewton labObjectNewton2 in NewtonCommon.labObjNewtons)
                {
                    // Skipping the same record means an entry can only pair with a force on
                    // another moving object.
                    if(labObjectNewton2 == labObjectNewton)
                    {
                        continue;
                    }
                    if(!labObjectNewton2.name.StartsWith("_MovingObject"))
                    {
                        continue;
                    }
                    _MovingObject script_MovingObject2 = labObjectNewton2.script_MovingObject;
                    for(int k=0; k<script_MovingObject2.iCount_SZGGL; k++)
                    {
                        // The match is by name alone; the partner's type is not checked, and the
                        // first equal name found wins.
                        if(script_MovingObject.strName_F_SZGGL[j] == script_MovingObject2.strName_F_SZGGL[k])
                        {
                            float magnitude = script_MovingObject.vctF_SZGGL[j].magnitude;
                            float partnerMagnitude = script_MovingObject2.vctF_SZGGL[k].magnitude;
                            // Example: magnitudes 3 and 5 give a mean of 4, and each side becomes
                            // its own vctDirect entry scaled by 4.
                            float meanMagnitude = (magnitude + partnerMagnitude) * 0.5f;
                            script_MovingObject.vctF_SZGGL[j] = script_MovingObject.vctDirect_SZGGL[j] * meanMagnitude;
                            script_MovingObject2.vctF_SZGGL[k] = script_MovingObject2.vctDirect_SZGGL[k] * meanMagnitude;
                            script_MovingObject.iType_F_SZGGL[j] = 0;
                            script_MovingObject2.iType_F_SZGGL[k] = 0;
                            isMatched = true;
                            break;
                        }
                    }
                    // This ends the search over other objects after the first pair, and the outer
                    // loop moves on to the next j.
                    if(isMatched)
                    {
                        break;
                    }
                }
            }
        }
        foreach(LabObjectNewton labObjectNewton3 in NewtonCommon.labObjNewtons)
        {
            if(!labObjectNewton3.name.StartsWith("_MovingObject"))
            {
                continue;
            }
            if(!labObjectNewton3.isEnable)
            {
                continue;
            }
            _MovingObject script_MovingObject3 = labObjectNewton3.script_MovingObject;
            // The velocity and position step runs before the acceleration step for each object.
            script_MovingObject3.Compute_Physics_p_v();
            script_MovingObject3.Compute_Physics_a_mc(false);
            if(labObjectNewton3.isVisible)
            {
                script_MovingObject3.CreatFlash();
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnCollisionStay(UnityEngine.Collision collision)
    {
        // Because this reruns the whole collision pass, the recompute and flash happen on every
        // frame of contact, not only the first.
        this.OnCollisionEnter(collision);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // Both refresh flags are cleared after the frame's Update calls, so a true value set
        // during a frame lasts only until this point.
        NewtonCommon.isNeedRefreshDCX = false;
        NewtonCommon.isNeedRefreshDSM = false;
    }
}
