/*
 * Samples quadratic Bézier curves into line renderers: Subline_R reads controlPoints_R and
 * Subline_F reads controlPoints_F, and each writes LineSize + 1 points into the renderer at index
 * FZXNumber. FZXOFF_ON only toggles FZXBool.
 */
using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour
{
    void Subline_R()
    {
        int pointIndex;
        // Indices run from 0 to LineSize inclusive, so the target renderer needs at least LineSize
        // + 1 positions.
        for (pointIndex = 0; pointIndex <= LineSize; pointIndex++)
        {
            // The float cast avoids integer division; with LineSize 10, pointIndex 5 gives t =
            // 0.5.
            float t = (float)pointIndex / LineSize;
            int controlIndex = 0;
            Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints_R[controlIndex], controlPoints_R[controlIndex + 1], controlPoints_R[controlIndex + 2]);
            AngleLineRenderer_R[FZXNumber].SetPosition(pointIndex, point);
        }
    }

    void Subline_F()
    {
        int pointIndex;
        for (pointIndex = 0; pointIndex <= LineSize; pointIndex++)
        {
            float t = (float)pointIndex / LineSize;
            int controlIndex = 0;
            Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints_F[controlIndex], controlPoints_F[controlIndex + 1], controlPoints_F[controlIndex + 2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(pointIndex, point);
        }
    }

    Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u;
        u = 1 - t;
        // Computes (1-t)²p0 + 2(1-t)t·p1 + t²p2; at t = 0.5 this is 0.25p0 + 0.5p1 + 0.25p2.
        Vector3 result = u * u * p0;
        result += 2 * u * t * p1;
        float tt = t * t;
        result += tt * p2;
        return result;
    }
    public void FZXOFF_ON()
    {
        FZXBool = !FZXBool;
    }
}
