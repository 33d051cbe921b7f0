/*
 * Drives the glass rigidbody for the experiment. Update keeps it on the z=0 plane and at or above
 * y=0.348, with different rules for mouseState 0 and 1. FixedUpdate runs a one-second flip when
 * isInversion is set, then snaps the rotation and resets both this body and the Block. While
 * started, glassState selects the motion: state 0 holds still, state 1 moves at a constant speed
 * and state 2 accelerates. boxCollider is off while moving and back on past an x limit from
 * CoordinateSystem.
 */
using DG.Tweening;
using UnityEngine;

public partial class phy_zenvano_014_Glass : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 oldPos;
    /// <summary>
    /// Assigned in Start and read by phy_zenvano_014_Block each physics step.
    /// </summary>
    public static phy_zenvano_014_Glass instance;
    /// <summary>
    /// Unscaled seconds since the current flip began.
    /// </summary>
    public float inversionTime;
    public float moveTime;
    public Rigidbody rigid;
    public BoxCollider boxCollider;
    public Transform jiantouF;


    void Start () {
        instance = this;
        moveTime = 0;
        inversionTime = 0;
        rigid = GetComponent<Rigidbody>();
        oldPos = Vector3.zero;

    }

    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            // When not dragging, any z offset triggers a rotation reset before the glass is
            // flattened onto z=0. Upside-down is chosen when isShiGuanUp is set.
            if (transform.position.z != 0)
            {
                if (phy_zenvano_014.instance.isShiGuanUp)
                {
                    transform.localEulerAngles = new Vector3(180, 0, 0);
                }
                else
                {
                    transform.localEulerAngles = Vector3.zero;
                }
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            }
            // 0.348 is the lowest y allowed.
            if (transform.position.y < 0.348f)
            {
                transform.position = new Vector3(transform.position.x, 0.348f, transform.position.z);
            }
        }
        else if (Lab3D.mouseState == 1)
        {
            // During a drag, only an object on the Glass layer is clamped, and only a positive z
            // is pulled back to 0.
            if (transform.gameObject.layer == LayerMask.NameToLayer("Glass"))
            {
                if (transform.position.z > 0)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                }
                if (transform.position.y < 0.348f)
                {
                    transform.position = new Vector3(transform.position.x, 0.348f, transform.position.z);
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (phy_zenvano_014.instance.isInversion)
        {
            // This turns at 180 degrees per unscaled second, so one second gives about a half turn
            // even if timeScale changes.
            transform.rotation *= Quaternion.Euler(new Vector3(180f * Time.unscaledDeltaTime, 0, 0));
            inversionTime += Time.unscaledDeltaTime;
            phy_zenvano_014_Block.instance.jiantouV.gameObject.SetActive(false);
            if (inversionTime - 1 >= 0)
            {
                inversionTime = 0;
                // Small leftover angles with isShiGuanUp false count as upright. Every other case
                // snaps to 180 degrees.
                if (transform.localEulerAngles.x < 10 && !phy_zenvano_014.instance.isShiGuanUp)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    base.transform.rotation = Quaternion.Euler(180f, 0, 0);
                }
                phy_zenvano_014.instance.isInversion = false;
                // Both velocities and both moveTime values are cleared so the next run starts from
                // rest.
                phy_zenvano_014.instance.canDeleteVirtual = true;
                moveTime = 0;
                phy_zenvano_014_Block.instance.moveTime = 0;
                phy_zenvano_014_Block.instance.rigid.velocity = Vector3.zero;
                rigid.velocity = Vector3.zero;
            }
        }
        if (phy_zenvano_014.instance.isStart && !phy_zenvano_014.instance.isInversion)
        {
            // A glass being dragged on the Glass layer is held still whatever glassState is.
            if (phy_zenvano_014.instance.glassState == 0 || (base.gameObject.layer == LayerMask.NameToLayer("Glass") && Lab3D.mouseState == 1))
            {
                jiantouF.gameObject.SetActive(false);
                rigid.velocity = Vector3.zero;
            }
            else if (phy_zenvano_014.instance.glassState == 1)
            {
                jiantouF.gameObject.SetActive(false);
                // This is set to a fixed 0.1253 units/s rightward each step, not accumulated.
                rigid.velocity = Vector3.right * 0.1253f;
                if (rigid.velocity.magnitude > 0.001f)
                {
                    boxCollider.enabled = false;
                }
            }
            else if (phy_zenvano_014.instance.glassState == 2)
            {
                jiantouF.gameObject.SetActive(true);
                // The acceleration is 0.0254478 units/s², so after 2 seconds the speed is about
                // 0.0509 units/s.
                rigid.velocity += Vector3.right * 0.0254478f * Time.fixedDeltaTime;
                if (rigid.velocity.magnitude > 0.001f)
                {
                    boxCollider.enabled = false;
                }
            }
            if (phy_zenvano_014.instance.glassState != 0)
            {
                Vector3 pos = phy_zenvano_014.instance.CoordinateSystem.position;
                // This runs after the glassState branch in the same step, so past x+1.27 it
                // overrides the velocity just set and re-enables the collider. The glass therefore
                // stays stopped there.
                if (transform.position.x > pos.x + 1.27f)
                {
                    boxCollider.enabled = true;
                    rigid.velocity = Vector3.zero;
                }
            }
        }
        else if (!phy_zenvano_014.instance.isStart)
        {
            // When not started, the glass is frozen and its arrow is hidden.
            rigid.velocity = Vector3.zero;
            moveTime = 0;
            jiantouF.gameObject.SetActive(false);
        }
    }
}
