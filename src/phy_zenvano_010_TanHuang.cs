/*
 * When the object named "CrashCar" hits this body, it stops the body and calls the controller's
 * average-velocity handler. If the car is then in average-velocity mode and the curve recorder's
 * state is 1, data collection restarts 0.3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_zenvano_010_TanHuang : MonoBehaviour
{
    public Rigidbody rigid;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Rigidbody assigned in the Inspector with the one on this GameObject.
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "CrashCar")
        {
            phy_zenvano_010.instance.AverageVelocityButton();
            rigid.velocity = Vector3.zero;
            if (phy_zenvano_010_Car.instance.isAverageVelocity == true)
            {
                if (phy_zenvano_010_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
                {
                    StartCoroutine(ReFresh());
                }
            }

        }
    }
    IEnumerator ReFresh()
    {
        yield return new WaitForSeconds(0.3f);
        phy_zenvano_010.instance.DataStartOnClick();
    }
}
