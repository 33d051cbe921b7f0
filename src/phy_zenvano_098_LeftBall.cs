/*
 * Reacts when this ball hits the object named "TargetBall" by setting the velocities of the
 * ballOut and ballIn bodies held by the shared phy_zenvano_098 instance. It acts only while
 * isStart is true, isDropRight is false and the slider reads 3. Successive hits alternate on the
 * parity of smallCount.
 */
using UnityEngine;

public class phy_zenvano_098_LeftBall : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
    }
    public void OnCollisionEnter(Collision collision)
    {
        // Only a collider named exactly "TargetBall" goes on.
        if (collision.collider.name != "TargetBall")
        {
            return;
        }
        if (phy_zenvano_098.instance.isStart)
        {
            // Slider value 1 exits here, and only value 3 is handled below, so any other value
            // does nothing.
            if (phy_zenvano_098.instance.mSlider.value == 1)
            {
                return;
            }
            if (phy_zenvano_098.instance.isDropRight)
            {
                return;
            }
            if (phy_zenvano_098.instance.mSlider.value == 3)
            {
                if (phy_zenvano_098.instance.smallCount % 2 == 0)
                {
                    // The slider is 3 here, so the divisor is always 4. For example, maxV 8 gives
                    // each ball 2, in opposite directions.
                    phy_zenvano_098.instance.ballOut.GetComponent<Rigidbody>().velocity = Vector3.left * phy_zenvano_098.instance.maxV / (1 + phy_zenvano_098.instance.mSlider.value);
                    phy_zenvano_098.instance.ballIn.GetComponent<Rigidbody>().velocity = Vector3.right * phy_zenvano_098.instance.maxV / (1 + phy_zenvano_098.instance.mSlider.value);

                    phy_zenvano_098.instance.isPengZhuang = true;
                    phy_zenvano_098.instance.smallCount++;
                }
                else
                {
                    // On odd counts, ballIn's grandparent rotation, its own rotation and its local
                    // position are reset, and it is stopped while ballOut takes the full maxV.
                    phy_zenvano_098.instance.ballIn.parent.parent.localEulerAngles = new Vector3(90, 90, 90);
                    phy_zenvano_098.instance.ballIn.localEulerAngles = new Vector3(-90, 0, 0);

                    phy_zenvano_098.instance.ballIn.localPosition = new Vector3(0, 0, 0.25f);
                    phy_zenvano_098.instance.ballOut.GetComponent<Rigidbody>().velocity = Vector3.left * phy_zenvano_098.instance.maxV;
                    phy_zenvano_098.instance.ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;

                    // Incrementing smallCount flips the parity, so the next hit takes the other
                    // branch.
                    phy_zenvano_098.instance.isPengZhuang = true;
                    phy_zenvano_098.instance.smallCount++;
                }
            }
        }
    }
}
