/*
 * Builds a flat grid mesh on a new GameObject at Start, then animates it every frame as a wave.
 * creatMesh stores the grid size and cell counts in fields and allocates the triangle index array.
 * computeVertexes then rebuilds the vertex heights from time, and DrawMesh uploads vertices and
 * indices to the shared mesh. creatMesh has to run before the first Update, because
 * computeVertexes and GetTriangles read size, segment and triangles.
 */
using UnityEngine;

public partial class phy_zenvano_TestMeshEdior : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3[] vertexes;

    private GameObject go_Mesh;
    private Mesh mesh;
    private Vector2 size;
    private Vector2 segment;
    private Vector2 uvs;
    private int[] triangles;
    public Material mat;
    public int height;
    public float speed;

    void Start () {
        if (go_Mesh != null)
            Destroy(go_Mesh);

        go_Mesh = new GameObject();
        go_Mesh.name = "Mesh";
        // Keeps the filter's mesh so DrawMesh can overwrite its data each frame.
        mesh = go_Mesh.AddComponent<MeshFilter>().mesh;
        go_Mesh.AddComponent<MeshRenderer>();
        go_Mesh.GetComponent<Renderer>().material = mat;

        creatMesh(100f, 100f, 100, 100);
    }

    void Update () {
        computeVertexes();
        DrawMesh();
    }

    void creatMesh(float width, float height, uint segmentX, uint segmentY)
    {
        size = new Vector2(width, height);
        segment = new Vector2(segmentX, segmentY);

        // Two triangles per cell, three indices each, so 100×100 cells give 60000 indices.
        int triangleCount = Mathf.FloorToInt(segment.x * segment.y * 6f);
        triangles = new int[triangleCount];

        computeVertexes();
        DrawMesh();
    }

    void computeVertexes()
    {
        // There is one more vertex than cells along each axis, so the default grid has 101×101 =
        // 10201 vertices.
        int vertexCount = Mathf.FloorToInt((segment.x + 1f) * (segment.y + 1f));
        float stepX = size.x / segment.x;
        float stepY = size.y / segment.y;

        // Refills the shared triangles array in place.
        GetTriangles();

        int index = 0;
        vertexes = new Vector3[vertexCount];
        float y = 0f;

        for (int row = 0; row < segment.y + 1f; row++)
        {
            for (int col = 0; col < segment.x + 1f; col++)
            {
                // Height depends only on the row and repeats every 20 rows; at time 0 with speed
                // 0, row 5 gives phase 5/20·2π = π/2, so y equals height.
                y = height * Mathf.Sin(row % 20 / 20f * 2f * Mathf.PI + speed * Time.time);
                // Vertices are laid out row by row along X, so vertex (col,row) sits at index col
                // + row*(segmentX+1), the layout GetTriangles assumes.
                vertexes[index] = new Vector3(col * stepX, y, row * stepY);
                index++;
            }
        }
    }

    int[] GetTriangles()
    {
        uint index = 0;
        for (int row = 0; row < segment.y; row++)
        {
            for (int col = 0; col < segment.x; col++)
            {
                int rowLength = Mathf.FloorToInt(segment.x) + 1;
                int current = col + row * rowLength;
                int next = col + (row + 1) * rowLength;

                // For the cell at col 0, row 0 with rowLength 101, these give triangles (0,102,1)
                // and (0,101,102).
                triangles[index] = current;
                triangles[index + 1] = next + 1;
                triangles[index + 2] = current + 1;
                triangles[index + 3] = current;
                triangles[index + 4] = next;
                triangles[index + 5] = next + 1;

                index += 6;
            }
        }
        return triangles;
    }

    void DrawMesh()
    {
        // Clearing first stops the old triangle indices from referring past the end of a new
        // vertex array.
        mesh.Clear();
        mesh.vertices = vertexes;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }
}
