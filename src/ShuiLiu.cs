/*
 * Shifts the renderer's main and _BumpMap texture offsets to random vertical values on a repeating
 * timer.
 */
using UnityEngine;

public class ShuiLiu : MonoBehaviour
{
    private Vector2 offset_col;

    private Vector2 offset_Nor;

    // Use this for initialization
    void Start()
    {
        // First call after 0.5 s, then every 0.08 s; the string must match the method name.
        InvokeRepeating("ShuiJian", 0.5f, 0.08f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void ShuiJian()
    {
        this.offset_col = new Vector2(0f, Random.Range(0.2f, 0.8f));
        this.offset_Nor = new Vector2(0f, Random.Range(0.2f, 0.8f));
        base.gameObject.GetComponent<Renderer>().material.mainTextureOffset = this.offset_col;
        base.gameObject.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", this.offset_Nor);
    }
}
