/*
 * A context-menu action fills the LineRenderer with 101 points of a circle of radius ridus. The
 * circle lies in the XY plane, centred 50 units along x from the object. With 100 steps of 3.6
 * degrees, point 100 lands on point 0 and closes the loop.
 */
using UnityEngine;

public class phy_zenvano_045_LineRender : MonoBehaviour
{
    public float ridus;
    LineRenderer lr;
    [ContextMenu("LineRender")]
    void TestLineRender()
    {
        lr = transform.GetComponent<LineRenderer>();
        Vector3[] Positions = new Vector3[101];

        float totalAngle = 360f / (Positions.Length - 1);

        for (int i = 0; i < Positions.Length; i++)
        {
            Debug.Log($"i * totalAngle {i * totalAngle}");
            float angle = i * totalAngle * Mathf.Deg2Rad;

            Positions[i] = transform.position + ridus * new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) + new Vector3(50, 0, 0);
        }
        lr.positionCount = Positions.Length;
        lr.SetPositions(Positions);
    }
}
