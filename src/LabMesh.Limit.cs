using UnityEngine;

/// <summary>
/// The piece of LabMesh that UpdateSolidMesh calls for each vertex (no file of the scripts holds
/// it; written from that caller, CreatSolidMesh's heap and CreatMesh's profile rows).
/// </summary>
public static partial class LabMesh
{
    /// <summary>
    /// Moves a vertex of the heap built for fInitHeight (CreatSolidMesh: units of 0.02, base ring
    /// at y 0, surface (1 + H) - sqrt(1 + r^2/b2) for height H) onto the heap of fHeight, whose
    /// base radius is topR: its radius grows by topR over the first base radius and it keeps its
    /// roughness above the surface. Then it keeps the vertex fixedWide inside the vessel's wall:
    /// HRStep's (height, radius) rows, lowest first, in world units, the heap standing on the
    /// lowest row with its axis xPianYi along x from the vessel's. Returns false when the vertex had
    /// to be pulled in. randomWide, isQingDao and iType change nothing here: no caller says how.
    /// </summary>
    static bool LimitSolidMeshByHR(ref Vector3 vertex, int HRCount, float[,] HRStep, float fInitHeight, float fHeight, float randomWide, float fixedWide, float topR, float xPianYi, bool isQingDao, float b2, int iType)
    {
        float unit = 0.02f;
        float initHeight = fInitHeight / unit;
        float height = fHeight / unit;
        float initTopR = Mathf.Sqrt(((initHeight + 1f) * (initHeight + 1f) - 1f) * b2);
        float k = topR / initTopR;
        float r0 = Mathf.Sqrt(vertex.x * vertex.x + vertex.z * vertex.z);
        float r = r0 * k;
        float y = vertex.y - (1f + initHeight - Mathf.Sqrt(1f + r0 * r0 / b2)) + (1f + height - Mathf.Sqrt(1f + r * r / b2));
        vertex = new Vector3(vertex.x * k, y, vertex.z * k);

        float h = HRStep[0, 0] + y * unit;
        float wallR = h <= HRStep[0, 0] ? HRStep[0, 1] : HRStep[HRCount - 1, 1];
        for (int i = 0; i < HRCount - 1; i++)
        {
            if (h > HRStep[i, 0] && h <= HRStep[i + 1, 0])
            {
                wallR = HRStep[i, 1] + (h - HRStep[i, 0]) / (HRStep[i + 1, 0] - HRStep[i, 0]) * (HRStep[i + 1, 1] - HRStep[i, 1]);
                break;
            }
        }

        float limit = (wallR - fixedWide) / unit;
        float dx = vertex.x + xPianYi / unit;
        float d = Mathf.Sqrt(dx * dx + vertex.z * vertex.z);
        if (d <= limit)
        {
            return true;
        }
        vertex.x = dx * limit / d - xPianYi / unit;
        vertex.z = vertex.z * limit / d;
        return false;
    }
}
