/*
 * Each frame moves every axis of this object's scale toward 0.15 by at most 0.01, so a scale of 0
 * takes 15 frames. Gravity turns on when x reaches 0.15. Once the object falls to local height
 * -0.135 it removes itself and raises Water's y scale by 0.0025.
 */
using UnityEngine;

public class ShuiDiCtrl074 : MonoBehaviour
{
    public Rigidbody SDrigid;

    private float ShuiDiScale;

    public GameObject Water;
    // Start is called before the first frame update
    void Start()
    {
        ShuiDiScale = 0.15f;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = new Vector3(Mathf.MoveTowards(transform.localScale.x, ShuiDiScale, 0.01f), Mathf.MoveTowards(transform.localScale.y, ShuiDiScale, 0.01f), Mathf.MoveTowards(transform.localScale.z, ShuiDiScale, 0.01f));
        Vector3 Scale = transform.localScale;

        if (Mathf.Approximately(Scale.x, 0.15f))
        {
            SDrigid.useGravity = true;
        }

        if (SDrigid.useGravity)
        {
            if (transform.localPosition.y <= -0.135f)
            {
                GameObject.DestroyImmediate(gameObject);

                // Each removed object adds 0.0025 to Water's y scale and resets its x and z to
                // 1.4.
                Water.transform.localScale = new Vector3(1.4f, Water.transform.localScale.y + 0.0025f, 1.4f);
            }
        }
    }
}
