/*
 * Turns the DianChi object 90 degrees about its local Y axis when this object is clicked. It adds
 * 90 when this object is named Dianchi and subtracts 90 when it is named Dianchijixiang, while any
 * other name only logs.
 */
using UnityEngine;

public class GanDianChiTurn : MonoBehaviour
{
    public GameObject DianChi;
    private float turny;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Caches the Y angle every frame, although OnMouseDown reads it again before turning.
        turny = DianChi.transform.localEulerAngles.y;
    }

    void OnMouseDown()
    {
        Debug.Log("类型错误");

        if (transform.name == "Dianchi")
        {
            turny = DianChi.transform.localEulerAngles.y;
            turny += 90;
            // X and Z are written back unchanged, so only the Y rotation moves; for example, 270
            // becomes 360.
            DianChi.transform.localEulerAngles = new Vector3(DianChi.transform.localEulerAngles.x, turny, DianChi.transform.localEulerAngles.z);
        }
        else if (transform.name == "Dianchijixiang")
        {
            turny = DianChi.transform.localEulerAngles.y;
            turny -= 90;
            DianChi.transform.localEulerAngles = new Vector3(DianChi.transform.localEulerAngles.x, turny, DianChi.transform.localEulerAngles.z);
        }

        Debug.Log(turny);
    }
}
