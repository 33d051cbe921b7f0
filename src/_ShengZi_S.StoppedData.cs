/*
 * Keeps a linked record, labObj, in step with this object while it is stopped, in one of two
 * layouts picked by iType. Each call first drops any link whose gmeObj has gone null and blanks
 * that link's strDates slot. It then sets isNeedRefresh if any slot differs from the copy saved on
 * the previous call. Next it sets labObj's position, either read from this transform or derived
 * from the linked objects and written back to it. Last, it stores the length of a path through the
 * linked objects in dNewtonDatas0[0] and mirrors it into dNewtonDatas[0]; labObj positions are
 * transform units multiplied by NewtonCommon.dScale.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
    /// <summary>
    /// Expected once per frame. Any iType other than 1 or 2 makes the call a no-op. Within each
    /// branch the link checks must run before any distance is measured, so that a link whose gmeObj
    /// has gone is nulled here and its stale x0/y0/z0 are never read.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        // Layout 1 uses strDates slot 0 for labObjOther1, slot 1 for labObjHuaLun1 and slot 2 for
        // labObjHuaLun2. Position comes from this object's own transform.
        if (iType == 1)
        {
            // A missing link and a link that has just lost its gmeObj both end with an empty slot
            // string. Only a live link keeps the string that other code put there.
            if (labObjOther1 != null)
            {
                if (labObjOther1.gmeObj == null)
                {
                    labObjOther1 = null;
                    labObj.strDates[0] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }

            if (labObjHuaLun1 != null)
            {
                if (labObjHuaLun1.gmeObj == null)
                {
                    labObjHuaLun1 = null;
                    labObj.strDates[1] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[1] = string.Empty;
            }

            if (labObjHuaLun2 != null)
            {
                if (labObjHuaLun2.gmeObj == null)
                {
                    labObjHuaLun2 = null;
                    labObj.strDates[2] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[2] = string.Empty;
            }

            // Any change in a slot since the last call sets the flag, whether it was blanked above
            // or rewritten elsewhere. The flag is only set here, never cleared, so whoever
            // consumes it must reset it.
            if (stringOld0 != labObj.strDates[0] || stringOld1 != labObj.strDates[1] || stringOld2 != labObj.strDates[2])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];
            stringOld2 = labObj.strDates[2];

            // Scaling into labObj units lets the distances below be compared with the linked
            // objects' x0/y0/z0, which are in the same units.
            labObj.x0 = this.transform.position.x * NewtonCommon.dScale;
            labObj.y0 = this.transform.position.y * NewtonCommon.dScale;
            labObj.z0 = this.transform.position.z * NewtonCommon.dScale;

            // Rotation is stored as Unity euler angles in degrees, without the dScale factor.
            labObj.rx0 = this.gameObject.transform.eulerAngles.x;
            labObj.ry0 = this.gameObject.transform.eulerAngles.y;
            labObj.rz0 = this.gameObject.transform.eulerAngles.z;

            // The path runs from this object through whichever HuaLun links exist, ending at
            // labObjOther1. For example, with self at (0,0,0), HuaLun1 at (3,4,0) and labObjOther1
            // at (3,4,12), the two legs are 5 and 12, giving 17.
            if (labObjOther1 != null)
            {
                if (labObjHuaLun1 != null || labObjHuaLun2 != null)
                {
                    if (labObjHuaLun1 != null && labObjHuaLun2 == null)
                    {
                        labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObj.x0 - labObjHuaLun1.x0) * (labObj.x0 - labObjHuaLun1.x0) +
                            (labObj.y0 - labObjHuaLun1.y0) * (labObj.y0 - labObjHuaLun1.y0) + (labObj.z0 - labObjHuaLun1.z0) * (labObj.z0 - labObjHuaLun1.z0));

                        labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjOther1.x0 - labObjHuaLun1.x0) * (labObjOther1.x0 - labObjHuaLun1.x0) +
                            (labObjOther1.y0 - labObjHuaLun1.y0) * (labObjOther1.y0 - labObjHuaLun1.y0) + (labObjOther1.z0 - labObjHuaLun1.z0) * (labObjOther1.z0 - labObjHuaLun1.z0));
                    }
                    else if (labObjHuaLun1 == null && labObjHuaLun2 != null)
                    {
                        labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObj.x0 - labObjHuaLun2.x0) * (labObj.x0 - labObjHuaLun2.x0) +
                            (labObj.y0 - labObjHuaLun2.y0) * (labObj.y0 - labObjHuaLun2.y0) + (labObj.z0 - labObjHuaLun2.z0) * (labObj.z0 - labObjHuaLun2.z0));

                        labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjOther1.x0 - labObjHuaLun2.x0) * (labObjOther1.x0 - labObjHuaLun2.x0) +
                            (labObjOther1.y0 - labObjHuaLun2.y0) * (labObjOther1.y0 - labObjHuaLun2.y0) + (labObjOther1.z0 - labObjHuaLun2.z0) * (labObjOther1.z0 - labObjHuaLun2.z0));
                    }
                    else
                    {
                        labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObj.x0 - labObjHuaLun1.x0) * (labObj.x0 - labObjHuaLun1.x0) +
                            (labObj.y0 - labObjHuaLun1.y0) * (labObj.y0 - labObjHuaLun1.y0) + (labObj.z0 - labObjHuaLun1.z0) * (labObj.z0 - labObjHuaLun1.z0));

                        labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjHuaLun1.x0 - labObjHuaLun2.x0) * (labObjHuaLun1.x0 - labObjHuaLun2.x0) +
                            (labObjHuaLun1.y0 - labObjHuaLun2.y0) * (labObjHuaLun1.y0 - labObjHuaLun2.y0) + (labObjHuaLun1.z0 - labObjHuaLun2.z0) * (labObjHuaLun1.z0 - labObjHuaLun2.z0));

                        labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjOther1.x0 - labObjHuaLun2.x0) * (labObjOther1.x0 - labObjHuaLun2.x0) +
                            (labObjOther1.y0 - labObjHuaLun2.y0) * (labObjOther1.y0 - labObjHuaLun2.y0) + (labObjOther1.z0 - labObjHuaLun2.z0) * (labObjOther1.z0 - labObjHuaLun2.z0));
                    }
                }
                else
                {
                    // With no HuaLun link, the length is the straight distance to labObjOther1.
                    labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObj.x0 - labObjOther1.x0) * (labObj.x0 - labObjOther1.x0) +
                        (labObj.y0 - labObjOther1.y0) * (labObj.y0 - labObjOther1.y0) + (labObj.z0 - labObjOther1.z0) * (labObj.z0 - labObjOther1.z0));
                }
            }
            else
            {
                // With no end link, the length falls back to a constant of 2 × dScale, which is 2
                // transform units.
                labObj.dNewtonDatas0[0] = 2 * NewtonCommon.dScale;
            }

            // Both arrays hold the same length after every layout-1 call.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
        else if (iType == 2)
        {
            // Layout 2 uses slot 0 for labObjOther1, slot 1 for labObjOther2, slot 2 for
            // labObjHuaLun1 and slot 3 for labObjHuaLun2. Position is derived from the two ends
            // instead of being read from the transform.
            if (labObjOther1 != null)
            {
                if (labObjOther1.gmeObj == null)
                {
                    labObjOther1 = null;
                    labObj.strDates[0] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }

            if (labObjOther2 != null)
            {
                if (labObjOther2.gmeObj == null)
                {
                    labObjOther2 = null;
                    labObj.strDates[1] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[1] = string.Empty;
            }

            if (labObjHuaLun1 != null)
            {
                if (labObjHuaLun1.gmeObj == null)
                {
                    labObjHuaLun1 = null;
                    labObj.strDates[2] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[2] = string.Empty;
            }

            if (labObjHuaLun2 != null)
            {
                if (labObjHuaLun2.gmeObj == null)
                {
                    labObjHuaLun2 = null;
                    labObj.strDates[3] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[3] = string.Empty;
            }

            // Same change detection as layout 1, extended to the fourth slot.
            if (stringOld0 != labObj.strDates[0] || stringOld1 != labObj.strDates[1] || stringOld2 != labObj.strDates[2] || stringOld3 != labObj.strDates[3])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];
            stringOld2 = labObj.strDates[2];
            stringOld3 = labObj.strDates[3];

            // Three cases follow: both ends linked, one end linked, or none.
            if (labObjOther1 != null || labObjOther2 != null)
            {
                if (labObjOther1 != null && labObjOther2 != null)
                {
                    // The position becomes the midpoint of the two ends, for example x0 = (2 + 6)
                    // / 2 = 4. The rotation fields are left as they were.
                    labObj.x0 = (labObjOther1.x0 + labObjOther2.x0) / 2;
                    labObj.y0 = (labObjOther1.y0 + labObjOther2.y0) / 2;
                    labObj.z0 = (labObjOther1.z0 + labObjOther2.z0) / 2;
                    // The midpoint is divided by dScale and written back to the transform, so the
                    // object follows its ends every call.
                    this.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

                    if (labObjHuaLun1 != null || labObjHuaLun2 != null)
                    {
                        // The path runs from labObjOther1 through the HuaLun links to
                        // labObjOther2, with the same case split as layout 1.
                        if (labObjHuaLun1 != null && labObjHuaLun2 == null)
                        {
                            labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObjOther1.x0 - labObjHuaLun1.x0) * (labObjOther1.x0 - labObjHuaLun1.x0) +
                                (labObjOther1.y0 - labObjHuaLun1.y0) * (labObjOther1.y0 - labObjHuaLun1.y0) + (labObjOther1.z0 - labObjHuaLun1.z0) * (labObjOther1.z0 - labObjHuaLun1.z0));

                            labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjOther2.x0 - labObjHuaLun1.x0) * (labObjOther2.x0 - labObjHuaLun1.x0) +
                                (labObjOther2.y0 - labObjHuaLun1.y0) * (labObjOther2.y0 - labObjHuaLun1.y0) + (labObjOther2.z0 - labObjHuaLun1.z0) * (labObjOther2.z0 - labObjHuaLun1.z0));
                        }
                        else if (labObjHuaLun1 == null && labObjHuaLun2 != null)
                        {
                            labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObjOther1.x0 - labObjHuaLun2.x0) * (labObjOther1.x0 - labObjHuaLun2.x0) +
                                (labObjOther1.y0 - labObjHuaLun2.y0) * (labObjOther1.y0 - labObjHuaLun2.y0) + (labObjOther1.z0 - labObjHuaLun2.z0) * (labObjOther1.z0 - labObjHuaLun2.z0));

                            labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjOther2.x0 - labObjHuaLun2.x0) * (labObjOther2.x0 - labObjHuaLun2.x0) +
                                (labObjOther2.y0 - labObjHuaLun2.y0) * (labObjOther2.y0 - labObjHuaLun2.y0) + (labObjOther2.z0 - labObjHuaLun2.z0) * (labObjOther2.z0 - labObjHuaLun2.z0));
                        }
                        else
                        {
                            labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObjOther1.x0 - labObjHuaLun1.x0) * (labObjOther1.x0 - labObjHuaLun1.x0) +
                                (labObjOther1.y0 - labObjHuaLun1.y0) * (labObjOther1.y0 - labObjHuaLun1.y0) + (labObjOther1.z0 - labObjHuaLun1.z0) * (labObjOther1.z0 - labObjHuaLun1.z0));

                            labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjHuaLun1.x0 - labObjHuaLun2.x0) * (labObjHuaLun1.x0 - labObjHuaLun2.x0) +
                                (labObjHuaLun1.y0 - labObjHuaLun2.y0) * (labObjHuaLun1.y0 - labObjHuaLun2.y0) + (labObjHuaLun1.z0 - labObjHuaLun2.z0) * (labObjHuaLun1.z0 - labObjHuaLun2.z0));

                            labObj.dNewtonDatas0[0] += System.Math.Sqrt((labObjOther2.x0 - labObjHuaLun2.x0) * (labObjOther2.x0 - labObjHuaLun2.x0) +
                                (labObjOther2.y0 - labObjHuaLun2.y0) * (labObjOther2.y0 - labObjHuaLun2.y0) + (labObjOther2.z0 - labObjHuaLun2.z0) * (labObjOther2.z0 - labObjHuaLun2.z0));
                        }
                    }
                    else
                    {
                        // With no HuaLun link, the length is the straight distance between the two
                        // ends.
                        labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObjOther2.x0 - labObjOther1.x0) * (labObjOther2.x0 - labObjOther1.x0) +
                            (labObjOther2.y0 - labObjOther1.y0) * (labObjOther2.y0 - labObjOther1.y0) + (labObjOther2.z0 - labObjOther1.z0) * (labObjOther2.z0 - labObjOther1.z0));
                    }
                }
                else if (labObjOther1 != null)
                {
                    labObj.x0 = labObjOther1.x0;
                    labObj.y0 = labObjOther1.y0 - 1 * NewtonCommon.dScale;
                    labObj.z0 = labObjOther1.z0;
                    this.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
                }
                else
                {
                    labObj.x0 = labObjOther2.x0;
                    labObj.y0 = labObjOther2.y0 - 1 * NewtonCommon.dScale;
                    labObj.z0 = labObjOther2.z0;
                    this.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
                }
            }
            else
            {
                // With no end linked, position and rotation are read from the transform as in
                // layout 1, and the length again keeps its previous value.
                labObj.x0 = this.transform.position.x * NewtonCommon.dScale;
                labObj.y0 = this.transform.position.y * NewtonCommon.dScale;
                labObj.z0 = this.transform.position.z * NewtonCommon.dScale;

                labObj.rx0 = this.gameObject.transform.eulerAngles.x;
                labObj.ry0 = this.gameObject.transform.eulerAngles.y;
                labObj.rz0 = this.gameObject.transform.eulerAngles.z;
            }

            // In the one-end and no-end cases this copies the unchanged, older length.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
    }

}
