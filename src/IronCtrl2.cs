/*
 * Runs the same hand-driven fall as IronCtrl for a second ring, with its own static isOnGround
 * flag. It reads airCoeSlider2 instead of airCoeSlider1, and that slider value is doubled, so the
 * drag factor can drop further below full gravity. Each frame it clamps x and z, honours inversion
 * and start/stop, steps the vertical speed while airborne, and stops the ring at two height
 * limits. Ground collisions do the same when collisions are permitted and the ring is not
 * inverting.
 */
using UnityEngine;

public class IronCtrl2 : MonoBehaviour
{
    public static IronCtrl2 instance;
    //铁圈速度
    public float ironSpeed;
    //铁圈初速度
    public float v0;

    public float g;
    //空气阻力大小
    public float airForceNum;
    //空气阻力与重力的比值系数
    public float dragIndex;

    public float y;
    //铁圈x和z坐标
    public float posX;
    public float posZ;
    //铁圈刚体
    public Rigidbody ironRigid;

    /// <summary>
    /// This flag is separate from IronCtrl.isOnGround, so one ring can land while the other keeps
    /// falling.
    /// </summary>
    public static bool isOnGround;

    // Use this for initialization
    void Start()
    {
        ironRigid = transform.GetComponent<Rigidbody>();
        v0 = 0;
        instance = this;
        g = 9.8f;
        airForceNum = 0.95f;
    }

    void Update()
    {
        //位置约束
        //横坐标约束
        posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
        //纵坐标约束
        posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);

        // The clamped x and z are applied before any early return.
        transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);

        if (InversionButton.instance.isInversion)
        {
            return;
        }

        //没有开始实验开关被关闭时铁圈不受影响
        if (!StartStopButton.instance.isStart)
        {
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
            return;
        }

        if (!isOnGround)
        {
            // Because the slider value is doubled, 0 gives 1.0, 0.5 gives 0.95 (the same as
            // IronCtrl at 1), and 1 gives 0.9.
            dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider2.value * 2) * (1 - airForceNum);

            v0 = ironRigid.velocity.y;

            // At dragIndex 0.9 and a 0.02 s frame, -1.0 becomes -1.1764.
            ironSpeed = v0 - g * dragIndex * Time.deltaTime;

            //铁圈不在地上且实验在进行时速度不为零
            ironRigid.velocity = new Vector3(0, ironSpeed, 0);
        }
        else if (ironRigid.velocity != Vector3.zero)
        {
            //速度为零
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
        }

        //铁圈高度约束
        if (transform.localPosition.y < -0.57f)
        {
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
            // The snap target sits above the -0.57 trigger, so the branch fires only once.
            transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            isOnGround = true;
        }
        else if (transform.localPosition.y > 0.665f)
        {
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
            transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
            isOnGround = true;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        //铁圈与地面碰撞
        if (collision.gameObject.name == "Ground" || collision.gameObject.name == "SecondGround")
        {
            // The nested check has the same effect as IronCtrl's early return: without permission
            // the hit is ignored.
            if (InversionButton.canCollision)
            {
                if (InversionButton.instance.isInversion)
                {
                    return;
                }
                ironRigid.velocity = Vector3.zero;
                ironRigid.angularVelocity = Vector3.zero;
                isOnGround = true;
                // At y exactly 0 the ring is stopped but not moved.
                if (transform.localPosition.y > 0)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
                }
                else if (transform.localPosition.y < 0)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
                }
            }         
        }
    }
}
