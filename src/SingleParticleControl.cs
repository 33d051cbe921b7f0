using UnityEngine;

public class SingleParticleControl : MonoBehaviour
{
    public ParticleSystem.Particle[] parry;
    public ParticleSystem pars;

    private Vector3[] vertices;
    // Use this for initialization
    void Start()
    {
        Mesh tempmesh = GetComponent<MeshFilter>().mesh;
        // Requires an object named "Meshs_Point_Small3" with a MeshFilter in the scene. Its
        // vertices are copied here, and its triangles are copied into this object's own mesh.
        vertices = GameObject.Find("Meshs_Point_Small3").GetComponent<MeshFilter>().mesh.vertices;
        int[] triagle = GameObject.Find("Meshs_Point_Small3").GetComponent<MeshFilter>().mesh.triangles;

        tempmesh.vertices = vertices;
        tempmesh.triangles = triagle;
        tempmesh.RecalculateNormals();
        return;
    }

    // Update is called once per frame
    void Update()
    {
        parry = new ParticleSystem.Particle[pars.maxParticles];

        int particleCount = pars.GetParticles(parry), index ;

        // Moves each live particle onto the matching vertex, scaled out by 10%. If there are more
        // particles than vertices, the extra particles are left where they are.
        for (index = 0; index < Mathf.Min(particleCount, vertices.Length); index++)
        {
            parry[index].position = vertices[index] * 1.1f;
        }
        pars.SetParticles(parry, parry.Length);

    }
}
