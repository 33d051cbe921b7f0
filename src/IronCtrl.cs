/*
 * Moves a ring's rigidbody by hand each frame. Update first clamps local x and z to ±0.05. While
 * the experiment runs and the ring is airborne, it rewrites the vertical velocity with a gravity
 * step scaled by a drag factor read from a UI slider. Height limits and ground collisions stop the
 * ring, snap it to a rest height and set the static isOnGround flag; nothing here sets that flag
 * back to false. Inversion mode skips all motion control after the clamp, and a stopped experiment
 * freezes the body.
 */
using UnityEngine;

public class IronCtrl : MonoBehaviour {

    public static IronCtrl instance;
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
    /// Static, so every IronCtrl shares one flag; while it is true Update applies no gravity step.
    /// </summary>
    public static bool isOnGround;

    // Use this for initialization
    void Start () {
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

        // The clamp is written back before the early returns, so the ring stays on its vertical
        // line even while inverting or stopped.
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

        // With airForceNum 0.95 the factor below is 0.95 + (1 - slider) * 0.05: a slider value of
        // 0 gives 1.0 (full g), and 1 gives 0.95.
        if (!isOnGround)
        {
            //空气阻力系数
            dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider1.value) * (1 - airForceNum);

            v0 = ironRigid.velocity.y;

            // This is a single explicit step on vertical speed: at dragIndex 1 and a 0.02 s frame,
            // -1.0 becomes -1.196. The next assignment also drops any x and z velocity.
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
            // The ring snaps to -0.565, just above the -0.57 trigger, so this branch does not fire
            // again on the next frame.
            transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            isOnGround = true;
        }
        else if (transform.localPosition.y > 0.665f)
        {
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
            // This is the upper rest height, kept below the 0.665 trigger for the same reason.
            transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
            isOnGround = true;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        //铁圈与地面碰撞
        if (collision.gameObject.name == "Ground" || collision.gameObject.name == "SecondGround")
        {
            // Either guard leaves the ring moving; only a permitted hit outside inversion stops
            // it.
            if (!InversionButton.canCollision)
            {
                return;
            }
            if (InversionButton.instance.isInversion)
            {
                return;
            }
            ironRigid.velocity = Vector3.zero;
            ironRigid.angularVelocity = Vector3.zero;
            isOnGround = true;
            // The sign of y picks the rest height to snap to; at exactly 0 the position is left as
            // it is.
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
