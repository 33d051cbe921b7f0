/*
 * Moves a glass object vertically when a run is started, with a drag set by the first
 * air-resistance slider, and stops it at fixed upper and lower local heights. Update limits the
 * local x and z position, resets rotation, rebuilds the vertical velocity each frame while
 * airborne, and snaps to a bound when one is overshot. OnCollisionEnter does a similar snap when
 * the object hits either trigger object. The static isOnGround flag is shared with the feather's
 * collision check.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlassCtrl : MonoBehaviour
{
    public static GlassCtrl instance;
    public float glassSpeed;
    public float v0;
    public float g;
    public float airForceNum;
    public float dragIndex;
    public float posX;
    public float posZ;
    /// <summary>
    /// Read by FeatherCtrl2, which lets the feather land on the glass only while this is true.
    /// </summary>
    public static bool isOnGround;
    private Rigidbody glassRigid;

    // Use this for initialization
    void Start()
    {
        g = 9.8f;
        v0 = 0;
        glassRigid = transform.GetComponent<Rigidbody>();

        instance = this;

        airForceNum = 0.95f;
    }

    // Update is called once per frame
    void Update()
    {
        //位置移动范围
        posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
        posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
        // This clamp runs before the inversion check, so x and z stay within ±0.05 even during
        // inversion.
        transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);

        if (InversionButton.instance.isInversion)
        {
            return;
        }

        transform.rotation = Quaternion.identity;

        if (!StartStopButton.instance.isStart)
        {
            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
            return;
        }

        // While airborne, dragIndex = 0.95 + (1 − slider) × 0.05. So slider 0 gives 1.0 and slider
        // 1 gives 0.95, which scales the gravity subtracted this frame.
        if (!isOnGround)
        {
            //空气阻力环境
            dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider1.value) * (1 - airForceNum);

            v0 = glassRigid.velocity.y;

            glassSpeed = v0 - g * dragIndex * Time.deltaTime;
            glassRigid.velocity = new Vector3(0, glassSpeed, 0);
        }
        else if (glassRigid.velocity != Vector3.zero)
        {
            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
        }

        // Below −0.57 the glass is placed back at −0.565 and grounded. Above 0.665 it is placed at
        // 0.6575249.
        if (transform.localPosition.y < -0.57f)
        {
            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
            transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
            isOnGround = true;
        }

        if (transform.localPosition.y > 0.665f)
        {
            glassRigid.velocity = Vector3.zero;
            glassRigid.angularVelocity = Vector3.zero;
            transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
            isOnGround = true;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Only the two trigger objects count as a landing, and only when collisions are allowed
        // and inversion is off.
        if (collision.gameObject.name != "yuTrigger_A_01_00" && collision.gameObject.name != "yuTrigger_B_01_00")
        {
            return;
        }

        if (!InversionButton.canCollision)
        {
            return;
        }

        if (InversionButton.instance.isInversion)
        {
            return;
        }

        //反弹重力消除
        glassRigid.velocity = Vector3.zero;
        glassRigid.angularVelocity = Vector3.zero;

        isOnGround = true;

        // The sign of the local height picks the top or bottom rest height. At exactly 0, the
        // glass is grounded but not moved.
        if (transform.localPosition.y > 0)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f,
                transform.localPosition.z);
        }
        else if (transform.localPosition.y < 0)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -0.565f,
                transform.localPosition.z);
        }
    }
}
