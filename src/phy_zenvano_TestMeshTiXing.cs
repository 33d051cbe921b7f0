/*
 * At Start, replaces the mesh on this object's MeshFilter with three stacked trapezoids, each
 * mapped to one third of the texture, and sets the renderer's material. The object needs both a
 * MeshFilter and a MeshRenderer.
 */
using UnityEngine;

public class phy_zenvano_TestMeshTiXing : MonoBehaviour {

    public Material mat;

    // Use this for initialization
    void Start () {
        Test();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void Test()
    {
       
        Mesh mesh = base.GetComponent<MeshFilter>().mesh;

        mesh.Clear();

        // There are three quads of four vertices each, and each quad drops 1.5 on the right edge
        // and 1 on the left. Shared edges are repeated so that each quad can carry its own UVs.
        mesh.vertices = new Vector3[]
   {
               new Vector3(0, 0, 0),
               new Vector3(3, 0, 0),
               new Vector3(3, -1.5f, 0),
               new Vector3(0, -1, 0),

               new Vector3(0, -1, 0),
               new Vector3(3, -1.5f, 0),
               new Vector3(3, -3, 0),
               new Vector3(0, -2, 0),

               new Vector3(0, -2, 0),
               new Vector3(3, -3, 0),
               new Vector3(3, -4.5f, 0),
               new Vector3(0, -3, 0)
   };


        // Each quad covers one third of the texture's width and its full height.
        Vector2[] uvs = new Vector2[]
        {
                    new Vector2(0, 1f),
                    new Vector2(0.333f, 1),
                    new Vector2(0.333f, 0),
                    new Vector2(0, 0),

                    new Vector2(0.333f, 1),
                    new Vector2(0.666f, 1),
                    new Vector2(0.666f, 0),
                    new Vector2(0.333f, 0),

                    new Vector2(0.666f, 1),
                    new Vector2(1, 1),
                    new Vector2(1, 0),
                    new Vector2(0.666f, 0f),
        };



        // Each quad is split into two triangles along the diagonal from its first vertex to its
        // third; each quad's indices are offset by 4 from the previous one.
        mesh.triangles = new int[]{
                    0,1,2,
                    0,2,3,
                    4,5,6,
                    4,6,7,
                    8,9,10,
                    8,10,11,
    
        };


        // uv needs one entry per vertex, which is 12 here.
        mesh.uv = uvs;
        gameObject.GetComponent<MeshRenderer>().material = mat;



    }
}
