/*
 * Moves a rigidbody block, and the objects tied to it, in step with the experiment flags on
 * phy_zenvano_014.instance. Each physics step keeps black under the block and hides it outside a
 * window measured from CoordinateSystem, and moves jiantouV and jiantouF with the block. While
 * started and allowed to move, the block is pushed upward for about a second and stopped at a
 * height above shiguan. Once both the block and the Glass body are at rest, it calls
 * StartButtonOnClick. A trigger hook snaps the parent onto CoordinateSystem.
 */
using UnityEngine;

public class phy_zenvano_014_Block : MonoBehaviour
{
    /// <summary>
    /// Set in Start and read by other scripts such as phy_zenvano_014_Glass, so only one block
    /// should be active.
    /// </summary>
    public static phy_zenvano_014_Block instance;
    /// <summary>
    /// Seconds of upward push so far. It is cleared when the block may not move, and also by the
    /// Glass script after an inversion.
    /// </summary>
    public float moveTime;
    public float moveTotalTime;

    public Rigidbody rigid;
    public Transform jiantouV, jiantouF, shiguan, black;
    void Start()
    {
        instance = this;
        moveTime = 0;
        moveTotalTime = 0;
        rigid= GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
        // Only x and y follow the block. black keeps its own z.
        black.position = new Vector3(transform.position.x, transform.position.y, black.position.z);
        Vector3 pos = phy_zenvano_014.instance.CoordinateSystem.position;
        // black is visible only for x in [pos.x-0.01, pos.x+1.4] and y in [pos.y-0.01, pos.y+1].
        // For example, with pos at (0,0), a block at x=1.5 hides it.
        if (black.position.x > pos.x + 1.4f || black.position.x < pos.x - 0.01f || black.position.y < pos.y - 0.01f || black.position.y > pos.y + 1f)
        {
            black.gameObject.SetActive(false);
        }
        else
        {
            black.gameObject.SetActive(true);
        }
        jiantouV.position = transform.position + Vector3.forward*0.01f;
        jiantouF.position = transform.position;
        if (phy_zenvano_014.instance.isStart)
        {
            if (phy_zenvano_014.instance.blockCanMove)
            {
                // Each step adds 0.1*dt upward. After one second of steps the push has added about
                // 0.1 units/s, and then it stops.
                if (moveTime <= 1)
                {
                    moveTime += Time.fixedDeltaTime;
                    rigid.velocity += Vector3.up * 0.1f* Time.fixedDeltaTime;
                    phy_zenvano_014_Glass.instance.boxCollider.enabled = false;
                }
                // Velocity is zeroed once the block is more than 0.474 above shiguan, and this
                // check repeats every step.
                if (transform.position.y > shiguan.position.y + 0.474f)
                {
                    rigid.velocity = Vector3.zero;
                }
                if (rigid.velocity.magnitude > 0.001f)
                {
                    phy_zenvano_014_Glass.instance.boxCollider.enabled = false;
                }
            }
            else
            {
                rigid.velocity = Vector3.zero;
                moveTime = 0;
            }
            if (phy_zenvano_014.instance.glassState != 0 || phy_zenvano_014.instance.blockCanMove)
            {
                // This reads the velocity written earlier in the same step. On a first push step,
                // 0.1*0.02=0.002 is above 0.0001, so the call does not fire immediately.
                if (instance.rigid.velocity.magnitude < 0.0001f && phy_zenvano_014_Glass.instance.rigid.velocity.magnitude < 0.0001f)
                {
                    phy_zenvano_014.instance.StartButtonOnClick();
                }
            }
        }
        else
        {
            rigid.velocity = Vector3.zero;
            moveTime = 0;
        }
    }

    /// <summary>
    /// This fires only for the collider named like CoordinateSystem, and only while the parent is
    /// on the Glass layer and Lab3D.mouseState is 1.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {

        float disZ = 0;
        Vector3 otherpos = new Vector3();
        if (other.name == phy_zenvano_014.instance.CoordinateSystem.name)
        {
            if (transform.parent.gameObject.layer == LayerMask.NameToLayer("Glass"))
            {
                if (Lab3D.mouseState == 1)
                {
                    transform.parent.position = other.transform.position;
                    otherpos = transform.parent.position;
                    // After the parent is placed at P, disZ is the gap from this object up to P.y.
                    // If this object sits 0.2 below its parent, disZ is 0.2. Raising the parent by
                    // that amount puts this object exactly at P.y.
                    disZ = otherpos.y - transform.position.y;
                    transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y + disZ, transform.parent.position.z);
                    // Leaving the Glass layer stops the check above from snapping the parent
                    // again.
                    transform.parent.gameObject.layer = LayerMask.NameToLayer("Default");
                    ShowLine.IsResUse = true;
                }
            }
        }
    }
}
