/*
 * Controls an object that hangs from the hinge held by phy_zenvano_009_HangUp. Start caches
 * components and the starting pose, and Update runs every frame, switching gravity and motion by
 * isHang. Update detaches the object after mouseState 1 is held for over 0.5 seconds in one camera
 * mode, or after a mouse drag of more than 10 pixels in the other. Detaching reconnects the hinge
 * to the empty's Rigidbody, clears canXiFu for 0.1 seconds and calls phy_zenvano_009.BuZhouYi.
 * Update also writes a min value to the parent's TCControler according to isBeHanged, and Reset
 * restores the pose and flags.
 */
using System.Collections;
using UnityEngine;

public partial class phy_zenvano_009_TanHuang : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 downPos;
    Vector3 resetPosition;
    Vector3 upPos;
    public float posX;
    public float posY;

    public bool isHang = false;
    public bool isBeHanged = false;
    public bool firstReset = false;

    public Transform empty;
    public Transform dir;

    Animator anim;
    TCControler tc;

    Quaternion resetRotation;
    Rigidbody rigid;
    Rigidbody emptyRigid;
    public Transform originalParent;
    public float time = 0;
    /// <summary>
    /// Needs a parent and an assigned empty, because tc, originalParent and emptyRigid are read
    /// from them here.
    /// </summary>
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.speed = 1;

        rigid = GetComponent<Rigidbody>();

        resetRotation = transform.rotation;

        resetPosition = transform.position;

        isHang = false;

        isBeHanged = false;

        tc = this.transform.parent.GetComponent<TCControler>();

        originalParent = this.transform.parent;

        firstReset = false;

        emptyRigid = empty.GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (!phy_zenvano_009_HangUp.instance.isHange)
        {
            if (transform.parent.name == "" || transform.parent.name == "")
                transform.localPosition = Vector3.zero;
        }

        // While the parent is on layer 8 and the object is not hung, rotation is forced to
        // identity and gravity kept off every frame.
        if (transform.parent.gameObject.layer == 8 && !isHang)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
            rigid.useGravity = false;
        }

        if (isHang)
        {
            if (Lab3D.mouseState == 0)
            {
                rigid.useGravity = true;
                // firstReset makes the rotation and velocity zeroing happen once per hang; Reset
                // clears it so the next hang zeroes again.
                if (!firstReset)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    firstReset = true;
                }
            }

            if (CameraMain_S.IsChange)
            {
                if (transform.parent.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    // Any frame that fails either condition resets time to 0, so holding 0.3
                    // seconds, letting go, then holding 0.3 seconds again does not detach.
                    time += Time.deltaTime;
                    if (time > 0.5f)
                    {
                        isHang = false;
                        phy_zenvano_009_HangUp.instance.canXiFu = false;
                        StartCoroutine(TanHuangCanXiFuTrue());
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        phy_zenvano_009_HangUp.instance.hinge.connectedBody = emptyRigid;
                        phy_zenvano_009_HangUp.instance.isHange = false;
                        phy_zenvano_009.BuZhouYi();
                    }
                }
                else
                {
                    time = 0;
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0) && gameObject.layer == 8 && !Lab3D.isMouseCtrlButton)
                {
                    // The press position is kept so later held frames can measure how far the
                    // pointer moved.
                    downPos = Input.mousePosition;
                }
                else if (Input.GetMouseButton(0) && gameObject.layer == 8 && !Lab3D.isMouseCtrlButton)
                {
                    upPos = Input.mousePosition;
                    Vector3 offset = upPos - downPos;
                    // A zero downPos means no press is recorded, and it is cleared after detaching
                    // so one drag fires once; pressing at (100,100) and dragging to (106,108)
                    // gives exactly 10 and does nothing, while (107,108) gives about 10.6 and
                    // detaches.
                    if (offset.magnitude > 10f && downPos != Vector3.zero)
                    {
                        isHang = false;
                        phy_zenvano_009_HangUp.instance.canXiFu = false;
                        StartCoroutine(TanHuangCanXiFuTrue());
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        phy_zenvano_009_HangUp.instance.hinge.connectedBody = emptyRigid;
                        downPos = Vector3.zero;
                        phy_zenvano_009_HangUp.instance.isHange = false;
                        phy_zenvano_009.BuZhouYi();
                    }
                }
            }
        }
        else
        {
            time = 0;
            rigid.useGravity = false;
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;

            GetComponent<Animator>().SetFloat("Index", 0);

            // Replaying from time 0 every frame holds the animation on its first frame.
            if (!isBeHanged)
                anim.Play("youhuanghe_Bool", 0, 0f);
        }

        if (isBeHanged)
        {
            // Checking before assigning means Refresh runs only when isBeHanged flips, not every
            // frame.
            if (tc.min != new Vector3(-1, 0.22f, 0))
            {
                tc.min = new Vector3(-1, 0.22f, 0);
                tc.Refresh();
            }
        }
        else
        {
            if (tc.min != new Vector3(-1, 0.02f, 0))
            {
                tc.min = new Vector3(-1, 0.02f, 0);
                tc.Refresh();
            }
        }
    }

    public void Reset()
    {
        ResetPos();
        isBeHanged = false;
        isHang = false;

        anim.Play("youhuanghe_Bool", 0, 0f);
        downPos = Vector3.zero;
        phy_zenvano_009_HangUp.instance.hinge.connectedBody = emptyRigid;
        firstReset = false;
    }

    /// <summary>
    /// Zeroing the local position first puts the object at its parent's origin, so moving the
    /// parent to resetPosition puts the object there too.
    /// </summary>
    public void ResetPos()
    {
        transform.localPosition = Vector3.zero;

        transform.parent.position = resetPosition;

        transform.parent.rotation = Quaternion.identity;

        transform.rotation = resetRotation;
    }

    /// <summary>
    /// 延时恢复喜夫功能
    /// </summary>
    IEnumerator TanHuangCanXiFuTrue()
    {
        yield return new WaitForSeconds(0.1f);
        {
            phy_zenvano_009_HangUp.instance.canXiFu = true;
        }
    }
}
