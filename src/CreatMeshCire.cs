/*
 * Builds a flat disc mesh in the XZ plane when the component starts, in the editor as well. It
 * places a centre vertex at the origin and split rim vertices at radius r, joins them into a
 * triangle fan, and assigns the result to the attached MeshFilter.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
public class CreatMeshCire : MonoBehaviour
{
    public float r;             //半径
    public int split;           // 圆周等分数

    void Start()
    {
        Creatmesh(r, split);
    }
    #region 圆形  

    private void Creatmesh(float radiu, int splitnum)  //传入半径参数
    {
        MeshFilter tempmeshfilt = GetComponent<MeshFilter>();
        int pointnum = 1 + splitnum;  //圆周分的点
        Vector3[] point = new Vector3[pointnum];
        float angle = 360;
        // With split 4 the step is π/2, so the rim points are (r,0,0), (0,0,-r), (-r,0,0) and
        // (0,0,r).
        float angleOfSec = angle * Mathf.Deg2Rad / splitnum;
        int index;
        float radian;
        float x;
        float y;

        Mesh tempmesh = new Mesh();

        point[0] = Vector3.zero;

        radian = 0;
        for (index = 1; index < pointnum; index++)
        {
            x = Mathf.Cos(radian);
            y = Mathf.Sin(radian);

            point[index] = new Vector3(x * radiu, 0, y * radiu);
            // The angle decreases, so every fan triangle keeps the same winding.
            radian -= angleOfSec;
        }
        // The loop fills split-1 triangles. The fixed triple after it closes the fan from the last
        // rim vertex back to vertex 1, for example (0,4,1) when split is 4.
        int[] trivertex = new int[splitnum * 3];
        for (index = 0; index < (pointnum - 2); index++)
        {
            trivertex[index * 3] = 0;
            trivertex[index * 3 + 1] = index + 1;
            trivertex[index * 3 + 2] = index + 2;
        }
        trivertex[(pointnum - 2) * 3] = 0;
        trivertex[(pointnum - 2) * 3 + 1] = pointnum - 1;
        trivertex[(pointnum - 2) * 3 + 2] = 1;

        tempmesh.Clear();
        tempmesh.vertices = point;
        tempmesh.triangles = trivertex;
        tempmeshfilt.mesh = tempmesh;
    }
    #endregion
}
