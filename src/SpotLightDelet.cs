/*
 * Fades the green emission of the child Planes mesh from full to zero over two seconds, then hides
 * the object and restores the colour so the next activation starts over.
 */
using UnityEngine;

public class SpotLightDelet : MonoBehaviour {

    public float LiveTime;
    Material SelfMaterial;
	
	// Use this for initialization
	void Start () {
        LiveTime = 2;
        SelfMaterial = transform.Find("Planes").GetComponent<MeshRenderer>().material;
        SelfMaterial.EnableKeyword("_EMISSION");
	}
    private float g;

    void FixedUpdate () {

        LiveTime -= Time.deltaTime;
        // g falls linearly with LiveTime, so 1 second left gives 0.5.
        g = LiveTime / 2;
        SelfMaterial.SetColor("_EmissionColor", new Color(0, g, 0.13f));

        if (LiveTime<=0)
        {
            LiveTime = 2;
            gameObject.SetActive(false);
            SelfMaterial.SetColor("_EmissionColor", new Color(0, 1, 0.13f));
            g = 1;
        }
    }
}
