/*
 * Drives the right conductor's electroscope. Each frame, Update turns the stored charge into a
 * leaf angle, rotates two leaves in opposite directions, and plays a pointer-hand animation that
 * ShouMove starts to the right of the conductor. A collision with the object named daoti_right
 * sets a flag.
 */
using UnityEngine;

public class phy_zenvano_023_RightDaoti : MonoBehaviour
{
    public phy_zenvano_023_RightDaoti instance;

    public GameObject rightGold01;
    public GameObject rightGold02;
    public Transform rightPosition;
    public float current_dianliang_right;
    public float angle_right;
    public GameObject shou;
    private bool isTrue;
    private bool isDisappear;

    private bool isExchangeDianhe;

    public GameObject qudianqi;
    public GameObject daotiRight;
    private float distanceDQudianqi;

    public GameObject labCtrl;

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        // The angle is 0.8 degrees per unit of charge: a charge of 10 gives 8, so the leaves sit
        // at +8 and -8 degrees about x.
        angle_right = 0.8f * current_dianliang_right;
        rightGold01.transform.localEulerAngles = new Vector3(angle_right, 0, 0);
        rightGold02.transform.localEulerAngles = new Vector3(-angle_right, 0, 0);
        distanceDQudianqi = qudianqi.transform.position.x - daotiRight.transform.position.x;

        if (isTrue == true)
        {
            // This mirrors the carrier's hand: it moves left and down from the +0.237 offset until
            // within 0.08, then back out to 0.2, where it is hidden.
            shou.transform.Translate(-0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            Vector3 a = shou.transform.position;
            if (a.x - transform.position.x <= 0.08f)
            {
                isTrue = false;
                isDisappear = true;
            }
        }

        if (isDisappear == true)
        {
            shou.transform.Translate(0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            Vector3 a = shou.transform.position;
            if (a.x - transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
    }
    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = true;
        shou.transform.position = new Vector3(this.transform.position.x + 0.237f, this.transform.position.y + 0.141f, this.transform.position.z);
    }

    void OnCollisionEnter(Collision collision)
    {
        switch (collision.gameObject.name)
        {
            case "daoti_right":
                // No exit handler here clears this flag.
                isExchangeDianhe = true;
                break;
        }


    }
}
