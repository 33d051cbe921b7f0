/*
 * Draws a water stream along a quadratic Bezier curve from V0 to V1, bent by A0, using clones of
 * the water object. drawwater creates one clone per curve step and switches on the per-frame
 * update. Each Update then places every clone back on the curve and nudges V1 and A0, so the arc
 * stretches. DelWater hides the parent, destroys the clones and stops the update.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawWater : MonoBehaviour
{
    public GameObject V0;
    public GameObject V1;
    public GameObject A0;
    public GameObject water;
    public GameObject waterParent;
    /// <summary>
    /// Clones in curve order; index i holds the segment that starts at t = i * jianxi.
    /// </summary>
    private List<GameObject> waterlist = new List<GameObject>();
    public bool isdrawwater;
    private float perTime;
    private float MoveSpeed;
    /// <summary>
    /// Step in t between segment points; 0.01 cuts the curve into about 100 pieces.
    /// </summary>
    private float jianxi;
    private int List_int;

    // Start is called before the first frame update
    void Start()
    {
        perTime = 0.01f;
        jianxi = perTime;
        isdrawwater = false;
    }

    // Update is called once per frame
    void Update()
    {
        float t;
        if (!isdrawwater)
            return;
        // Restart at the first clone each frame; this loop must take the same steps as drawwater,
        // or waterlist is indexed past its end.
        List_int = 0;
        for (t = 0; t < 1; t += jianxi)
        {
            Debug.DrawLine(po(t, V0, V1, A0), po(t + jianxi, V0, V1, A0), Color.black);
            Debug.DrawLine(V0.transform.position, A0.transform.position, Color.green);
            Debug.DrawLine(A0.transform.position, V1.transform.position, Color.green);
            waterlist[List_int].transform.position = po(t, V0, V1, A0);
            waterlist[List_int].transform.forward = po(t + jianxi, V0, V1, A0) - po(t, V0, V1, A0);
            // Z scale is the segment length times 150, so each clone spans the gap to the next
            // point.
            waterlist[List_int].transform.localScale = new Vector3(0.6f, 0.6f,
                Vector3.Distance(po(t + jianxi, V0, V1, A0), po(t, V0, V1, A0)) * 150);
            List_int++;
        }
        // V1 drifts right at 15 and A0 at 11 times MoveSpeed per second, and A0 also sinks slowly,
        // reshaping the arc every frame.
        V1.transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed * 15);
        A0.transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed * 11);
        A0.transform.Translate(Vector3.down * Time.deltaTime * 0.002f);
    }

    /// <summary>
    /// Per axis this is t²(V1 − 2A0 + V0) + 2t(A0 − V0) + V0: t = 0 gives V0, t = 1 gives V1, and t
    /// = 0.5 gives 0.25 V0 + 0.5 A0 + 0.25 V1.
    /// </summary>
    Vector3 po(float t, GameObject v0, GameObject v1, GameObject a0)
    {
        Vector3 point;
        point.x = t * t * (v1.transform.position.x - 2 * a0.transform.position.x + v0.transform.position.x) +
                    v0.transform.position.x + 2 * t * (a0.transform.position.x - v0.transform.position.x);
        point.y = t * t * (v1.transform.position.y - 2 * a0.transform.position.y + v0.transform.position.y) +
                    v0.transform.position.y + 2 * t * (a0.transform.position.y - v0.transform.position.y);
        point.z = t * t * (v1.transform.position.z - 2 * a0.transform.position.z + v0.transform.position.z) +
                    v0.transform.position.z + 2 * t * (a0.transform.position.z - v0.transform.position.z);
        return point;
    }

    public void drawwater(float speedtime)
    {
        float t;
        GameObject temp;
        for (t = 0; t < 1; t += jianxi)
        {
            // Activating the template makes every Instantiate copy start active.
            water.SetActive(true);
            temp = Instantiate(water);
            temp.transform.localScale = new Vector3(0.6f, 0.6f,
                Vector3.Distance(po(t + jianxi, V0, V1, A0), po(t, V0, V1, A0)) * 110);
            temp.transform.position = po(t, V0, V1, A0);
            temp.transform.forward = po(t + jianxi, V0, V1, A0) - po(t, V0, V1, A0);
            temp.transform.SetParent(waterParent.transform);
            temp.name = "water";
            waterlist.Add(temp);
            List_int++;
        }

        isdrawwater = true;
        // speedtime must be nonzero; for example 2 gives MoveSpeed 0.15, so V1 moves 2.25 units
        // per second.
        MoveSpeed = 0.3f / speedtime;
    }

    public void DelWater()
    {
        waterParent.SetActive(false);
        for (int i = 0; i < waterlist.Count; i++)
        {
            Destroy(waterlist[i]);
        }

        // An empty list lets the next drawwater refill from index 0.
        waterlist.Clear();
        isdrawwater = false;
    }
}
