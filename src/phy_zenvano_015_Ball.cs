/*
 * Pulls the ball toward ciTie once it comes within offset, and freezes it while it is held. A held
 * ball loses gravity and velocity; once released, its layer returns to 0 and gravity comes back
 * unless isSelectLookMove is set. Other scripts reach it through instance and ballRigid.
 */
using UnityEngine;

public partial class phy_zenvano_015_Ball : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    public static phy_zenvano_015_Ball instance;
    public float speedNum;
    public float offset;

    public Rigidbody ballRigid;

    public Transform ciTie;

    public bool isSelectLookMove;
    public float moveSpeed;
    void Start()
    {
        instance = this;
        ballRigid = transform.GetComponent<Rigidbody>();
        offset = 0.22f;
        speedNum = 0.3f;
        targetPos = new Vector3(0, 0.02f, 0);
    }

    void Update()
    {
        Vector3 xiangliang = ciTie.position - transform.position;
        if (xiangliang.magnitude <= offset)
        {
            if (!(transform.gameObject.layer == 8 && Lab3D.mouseState == 1))
            {
                float juLi = (ciTie.position - transform.position).magnitude;
                // The pull shrinks linearly to zero at offset. At 0.11 units away, the velocity
                // change is 0.11 × 0.3 × (0.11/0.22) ≈ 0.0165 per frame.
                ballRigid.AddForce((ciTie.position - transform.position) * speedNum * (offset - juLi) / offset, ForceMode.VelocityChange);
            }
        }

        if (transform.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            ballRigid.velocity = Vector3.zero;
            ballRigid.drag = 0.2f;
            ballRigid.useGravity = false;
        }
        else
        {
            // The layer is cleared whenever the ball is not held, so it counts as held only while
            // both conditions hold.
            transform.gameObject.layer = 0;
            if (!isSelectLookMove)
            {
                ballRigid.useGravity = true;
            }
        }

        if (ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            ballRigid.drag = 0.2f;
        }
    }

    /// <summary>
    /// Touching the object with this name raises drag to 2 on every frame of contact.
    /// </summary>
    public void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.name == "zhengmei_left_view")
        {
            ballRigid.drag = 2;
        }
    }



}
