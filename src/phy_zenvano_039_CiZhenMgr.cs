/*
 * Each frame, turns the first child's rigidbody toward targetDeg with torque proportional to its
 * wrapped Y angle error.
 */
using UnityEngine;

public class phy_zenvano_039_CiZhenMgr : MonoBehaviour {
    public float targetDeg;
    public float normalDeg;
    float offset;
    Transform tr;
    Rigidbody rb;

    public static float k;

    // Use this for initialization
    void Start () {
        tr = transform.GetChild(0);
        rb = tr.GetComponent<Rigidbody>();
    }

	// Update is called once per frame
	void Update () {
        offset = tr.localEulerAngles.y - targetDeg;

        // Wraps the error into (-180, 180), so 350 - 10 = 340 becomes -20, the shorter turn.
        while(offset>= 180f)
        {
            offset -= 360f;
        }
        while (offset <= -180f)
        {
            offset += 360f;
        }

        rb.AddTorque(new Vector3(0, k, 0) * -offset *0.005f);

    }

    /// <summary>
    /// The next Update steers toward normalDeg.
    /// </summary>
    public void SetNormalDeg()
    {
        targetDeg = normalDeg;
    }
}
