/*
 * Rebuilds the vector arrows drawn inside an arc-shaped object whenever its settings change.
 * ReFreshArrow first recolours the twelve edge line renderers. It then compares the lab object's
 * colour, scale, vector, spacing, three flags and arc dimensions with the values cached on the
 * previous call, and stops if they all match. On a change it notifies other lab objects of types
 * 801–803 and 901–903, caches the new values and destroys the old arrows. When display is on, it
 * casts rays both ways along the vector to find where each arrow meets the boundary layer, then
 * lays out a centre arrow, sideways rows and optional crossing columns.
 */
using UnityEngine;
using System;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    #region 弧光的显示与隐藏
    /// <summary>
    /// Builds each arrow from two raycasts from its start point. The backward hit is the tail and
    /// the forward hit is the head; Creat_Sub_Arrow handles start points that fail the full arc
    /// test.
    /// </summary>
    void ReFreshArrow()
    {
        // The edges are recoloured before the change check, so a colour takes effect on every call
        // even when no rebuild follows.
        lineRenderEdgeArc_Front_R.material.color = labObj.colorDates[0];
        lineRenderEdgeArc_Back_R.material.color = labObj.colorDates[0];
        lineRenderEdgeArc_Front_r.material.color = labObj.colorDates[0];
        lineRenderEdgeArc_Back_r.material.color = labObj.colorDates[0];
        lineRenderEdgeStartXY_Front.material.color = labObj.colorDates[0];
        lineRenderEdgeStartXY_Back.material.color = labObj.colorDates[0];
        lineRenderEdgeEndXY_Front.material.color = labObj.colorDates[0];
        lineRenderEdgeEndXY_Back.material.color = labObj.colorDates[0];
        lineRenderEdgeStartZ_R.material.color = labObj.colorDates[0];
        lineRenderEdgeStartZ_r.material.color = labObj.colorDates[0];
        lineRenderEdgeEndZ_R.material.color = labObj.colorDates[0];
        lineRenderEdgeEndZ_r.material.color = labObj.colorDates[0];

        // Every cached value must match for the early return. labObj.isVisible is not part of the
        // comparison, so a visibility change alone does not trigger a rebuild.
        if (colOld == labObj.colorDates[0]
            && _VecOldScale == gmeBody.transform.localScale
            && VecdNewtonVector == labObj.dNewtonVector[0]
            && fOldFloatDates0 == labObj.floatDates[0]
            && bOldboolDates0 == labObj.boolDates[0]
            && bOldboolDates1 == labObj.boolDates[1]
            && bOldboolDates2 == labObj.boolDates[2]
            && _fOldLength == labObj.dLength
            && _fOldR == labObj.dR
            && _fOldWidth == labObj.dWidth
            && _fOldDegLeft == labObj.dLeftDeg
            && _fOldDegRight == labObj.dRightDeg)
        {
            return;
        }

        SetLayerToTestPaper();
        // Both ranges send the same message, and the object running this method is excluded.
        foreach (LabObjectNewton allLabOb in NewtonCommon.labObjNewtons)
        {
            if (allLabOb.iNewtonType >= 801 && allLabOb.iNewtonType <= 803 && allLabOb != labObj)
            {
                allLabOb.gmeObj.SendMessage("UpdatetRiction");
            }
            else if (allLabOb.iNewtonType >= 901 && allLabOb.iNewtonType <= 903 && allLabOb != labObj)
            {
                allLabOb.gmeObj.SendMessage("UpdatetRiction");
            }
        }
        // The cache is written before the hide checks below, so a hidden or zero-vector state also
        // counts as already handled on the next call.
        colOld = labObj.colorDates[0];
        _VecOldScale = gmeBody.transform.localScale;
        VecdNewtonVector = labObj.dNewtonVector[0];
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];
        _fOldLength = labObj.dLength;
        _fOldR = labObj.dR;
        _fOldWidth = labObj.dWidth;
        _fOldDegLeft = labObj.dLeftDeg;
        _fOldDegRight = labObj.dRightDeg;

        // Sentinel meaning "no hit". An arrow is only drawn when both rays replace it.
        Vector3 vecFar = new Vector3(9.99E+09f, 9.99E+09f, 9.99E+09f);
        // The local vector is converted to world space, so the object's rotation and scale affect
        // the ray direction.
        Vector3 vecDirection = base.transform.TransformVector(labObj.dNewtonVector[0]);
        Vector3 vecStart = base.transform.TransformPoint(0f, 0f, 0f) + vecDirection.normalized * 0.001f;
        Vector3 point = vecFar;
        Vector3 point2 = vecFar;
        // A mask holding only the one layer whose name comes from the id lookup.
        int layer = 1 << LayerMask.NameToLayer(utiltyClass.GetParamsLanguageByid(27784));
        RaycastHit hitInfo;
        // The forward hit becomes the arrow head.
        if (Physics.Raycast(vecStart, vecDirection, out hitInfo, 10000f, layer))
        {
            point2 = hitInfo.point;
        }
        // The backward hit becomes the arrow tail.
        if (Physics.Raycast(vecStart, -vecDirection, out hitInfo, 10000f, layer))
        {
            point = hitInfo.point;
        }

        // Old arrows are removed before the display checks, so turning display off or zeroing the
        // vector leaves no arrows behind.
        foreach (GameObject gmeArrow in gmeArrows)
        {
            DestroyImmediate(gmeArrow);
        }
        gmeArrows.Clear();

        if (!labObj.boolDates[0])
        {
            return;
        }
        if (!labObj.isVisible)
        {
            return;
        }
        if (labObj.dNewtonVector[0].magnitude == 0f)
        {
            return;
        }

        // 中心箭头
        if (IsInArc_Vector3(vecStart))
        {
            if (point != vecFar && point2 != vecFar)
            {
                // The prefab sits at the tail, faces the head and is stretched to their distance;
                // hits 2 units behind and 3 units ahead give a length of 5.
                GameObject gmeCenter = UnityEngine.Object.Instantiate(Resources.Load(utiltyClass.GetParamsLanguageByid(28616)), point, Quaternion.identity) as GameObject;
                gmeCenter.transform.SetParent(base.gameObject.transform);
                gmeCenter.transform.LookAt(point2);
                gmeCenter.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(point, point2));
                gmeCenter.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                gmeArrows.Add(gmeCenter);
            }
        }
        else
        {
            Creat_Sub_Arrow(vecStart, vecDirection);
        }

        // This picks a rotation axis that is not near the vector. For (0,1,0) the angle to Y is
        // 0°, so mode 2 rotates about X; rotating about Y would return the vector itself.
        int iRotateMode = 1;
        float fAngleForArrow = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 1f, 0f));
        if (fAngleForArrow < 45f || fAngleForArrow > 135f)
        {
            iRotateMode = 2;
        }
        // For (0,0,1) the cross product with Z would be zero, so mode 2 crosses with X instead.
        int iCrossMode = 1;
        fAngleForArrow = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 0f, 1f));
        if (fAngleForArrow < 45f || fAngleForArrow > 135f)
        {
            iCrossMode = 2;
        }

        float fStep = labObj.floatDates[0];
        // A zero spacing cannot move to another row or column, so only the centre arrow is drawn.
        if (fStep == 0f)
        {
            return;
        }
        // With spacing 0.5 the row offsets run 0, 0.5, 1.0… until a start point leaves the Z/R
        // test. They then restart at -0.5, -1.0… until it fails again.
        float fOffset = 0f;
        while (true)
        {
            Vector3 vecOffset;
            if (iRotateMode == 1)
            {
                vecOffset = fOffset * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0f, 1f, 0f), 90f);
            }
            else
            {
                vecOffset = fOffset * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1f, 0f, 0f), 90f);
            }
            // The offset is added to the world position.
            vecStart = vecOffset + base.gameObject.transform.position;

            // Only the Z/R test decides whether rows continue; the full arc test below chooses
            // between a normal arrow and a sub-arrow.
            if (IsInArc_OnlyWith_Z_R_Vector3(vecStart))
            {
                // Offset 0 is the centre already drawn above. Other rows are drawn only when the
                // rows flag is set.
                if (fOffset != 0f && labObj.boolDates[1])
                {
                    point = vecFar;
                    point2 = vecFar;
                    if (Physics.Raycast(vecStart, vecDirection, out hitInfo, 10000f, layer))
                    {
                        point2 = hitInfo.point;
                    }
                    if (Physics.Raycast(vecStart, -vecDirection, out hitInfo, 10000f, layer))
                    {
                        point = hitInfo.point;
                    }
                    if (IsInArc_Vector3(vecStart))
                    {
                        if (point != vecFar && point2 != vecFar)
                        {
                            GameObject gmeRow = UnityEngine.Object.Instantiate(Resources.Load(utiltyClass.GetParamsLanguageByid(28616)), point, Quaternion.identity) as GameObject;
                            gmeRow.transform.SetParent(base.gameObject.transform);
                            gmeRow.transform.LookAt(point2);
                            gmeRow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(point, point2));
                            gmeRow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(gmeRow);
                        }
                    }
                    else
                    {
                        Creat_Sub_Arrow(vecStart, vecDirection);
                    }
                }

                // Columns follow the cross-product direction through the current row point.
                if (labObj.boolDates[2])
                {
                    float fCrossStep = labObj.floatDates[0];
                    // Starting at one step skips the row point itself, which the row arrow already
                    // covers.
                    float fCross = fCrossStep;
                    while (true)
                    {
                        Vector3 vecCross;
                        if (iCrossMode == 1)
                        {
                            vecCross = vecOffset + fCross * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0f, 0f, 1f));
                        }
                        else
                        {
                            vecCross = vecOffset + fCross * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1f, 0f, 0f));
                        }
                        vecStart = vecCross + base.gameObject.transform.position;

                        if (IsInArc_OnlyWith_Z_R_Vector3(vecStart))
                        {
                            point = vecFar;
                            point2 = vecFar;
                            if (Physics.Raycast(vecStart, vecDirection, out hitInfo, 10000f, layer))
                            {
                                point2 = hitInfo.point;
                            }
                            if (Physics.Raycast(vecStart, -vecDirection, out hitInfo, 10000f, layer))
                            {
                                point = hitInfo.point;
                            }
                            if (IsInArc_Vector3(vecStart))
                            {
                                if (point != vecFar && point2 != vecFar)
                                {
                                    GameObject gmeCol = UnityEngine.Object.Instantiate(Resources.Load(utiltyClass.GetParamsLanguageByid(28616)), point, Quaternion.identity) as GameObject;
                                    gmeCol.transform.SetParent(base.gameObject.transform);
                                    gmeCol.transform.LookAt(point2);
                                    gmeCol.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(point, point2));
                                    gmeCol.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                                    gmeArrows.Add(gmeCol);
                                }
                            }
                            else
                            {
                                Creat_Sub_Arrow(vecStart, vecDirection);
                            }
                        }
                        else if (fCrossStep > 0f)
                        {
                            fCrossStep = -labObj.floatDates[0];
                            fCross = 0f;
                        }
                        else if (fCrossStep < 0f)
                        {
                            break;
                        }
                        fCross += fCrossStep;
                    }
                }
            }
            else if (fStep > 0f)
            {
                fStep = -labObj.floatDates[0];
                fOffset = 0f;
            }
            else if (fStep < 0f)
            {
                return;
            }

            // Without the rows flag only the offset-0 pass runs, so at most the centre line's
            // columns appear.
            if (!labObj.boolDates[1])
            {
                return;
            }
            fOffset += fStep;
        }
    }
    #endregion
}
