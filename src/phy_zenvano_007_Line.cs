/*
 * Swings a hinge-jointed line, aims a child transform at a point on a hung board, and highlights
 * holes the line passes over. While the hinge motor is on, Update reverses it on a timer, then
 * shuts it off and stops the board's rigidbody. While the board hangs, Update turns lineUp toward
 * a point between the board's first child and its hang point; otherwise it resets the parent's
 * rotation each frame. The trigger callbacks share the static
 * phy_zenvano_007_Kong.isAlreadyGaoliang flag, so a new highlight is applied only while no other
 * is flagged.
 */
using UnityEngine;

public partial class phy_zenvano_007_Line : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 centerLocalPos;
    Vector3 centerPos;
    Vector3 finalPos;
    Vector3 kongLocalPos;
    Vector3 kongcenterLocalPos;
    Vector3 zhuanHuanPos;
    /// <summary>
    /// JointMotor is a struct, so this holds a copy; edits reach the joint only when it is assigned
    /// back to hingeJoint.motor.
    /// </summary>
    private JointMotor hingeJointMotor;
    private HingeJoint hingeJoint;
    private float motorTime;
    private int count;
    public float biLi;
    public Transform lineUp;

    private void Start()
    {
        hingeJointMotor = GetComponent<HingeJoint>().motor;
        hingeJoint = GetComponent<HingeJoint>();
        // Start overwrites any value set in the Inspector, so the aim point always begins 55% of
        // the way from the board's center child toward the hang point.
        biLi = .55f;
    }


    private void Update()
    {
        if (hingeJoint.useMotor)
        {
            motorTime += Time.deltaTime;
            // Every 3 s of motor time the target velocity flips sign. At 3 s count becomes 1 and
            // the swing reverses; at 6 s count becomes 2, so it flips again and the motor turns
            // off.
            if (motorTime >= 3)
            {
                count++;
                hingeJointMotor.targetVelocity *= -1;
                // Reassigning the copy is what pushes the reversed velocity into the joint.
                hingeJoint.motor = hingeJointMotor;
                motorTime = 0;
                if (count >= 2)
                {
                    count = 0;
                    hingeJoint.useMotor = false;
                    // Zeroing both velocities stops the board from coasting once the motor no
                    // longer drives it.
                    phy_zenvano_007_Board.instance.rigid.velocity = Vector3.zero;
                    phy_zenvano_007_Board.instance.rigid.angularVelocity = Vector3.zero;
                }
            }
        }
        if (phy_zenvano_007_Board.instance.isHang)
        {
            centerPos = phy_zenvano_007.instance.boardTra.GetChild(0).position;
            centerLocalPos = phy_zenvano_007.instance.boardTra.GetChild(0).localPosition;
            kongLocalPos = phy_zenvano_007_Board.instance.hangKongTra.localPosition;//空挂载点的localPosition
            kongcenterLocalPos = phy_zenvano_007_Board.instance.hangKongTra.localPosition - phy_zenvano_007.instance.boardTra.GetChild(0).localPosition;
            zhuanHuanPos = phy_zenvano_007.instance.boardTra.TransformDirection(phy_zenvano_007_Board.instance.hangKongTra.localPosition - phy_zenvano_007.instance.boardTra.GetChild(0).localPosition);//点的坐标
            // The hang point's offset from child 0 is taken in board-local space, turned into a
            // world direction, scaled by biLi and added to child 0's world position. With identity
            // rotation and a local offset of (0, 0.2, 0), finalPos is child 0's position plus (0,
            // 0.11, 0).
            finalPos = phy_zenvano_007.instance.boardTra.GetChild(0).position + biLi * phy_zenvano_007.instance.boardTra.TransformDirection(phy_zenvano_007_Board.instance.hangKongTra.localPosition - phy_zenvano_007.instance.boardTra.GetChild(0).localPosition);
            // localEulerAngles.y lies in 0–360, so this skips aiming when the board's yaw is at or
            // below 80 or at or above 300.
            if (phy_zenvano_007_Board.instance.transform.localEulerAngles.y < 300 && phy_zenvano_007_Board.instance.transform.localEulerAngles.y > 80)
            {
                // Keeping lineUp's own z makes it turn only in its x–y plane, with world forward
                // as the up hint.
                lineUp.LookAt(new Vector3(finalPos.x, finalPos.y, lineUp.position.z), Vector3.forward);
            }
        }
        else
        {
            // While nothing hangs, the parent is forced back to a 90° x rotation every frame.
            transform.parent.transform.rotation = Quaternion.Euler(90, 0, 0);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only the x part of this offset is used, as a horizontal alignment test between line and
        // hole.
        Vector3 a = this.transform.position - other.transform.position;
        // Holes are found by tag and the board's A1 piece by name; both only react while visible,
        // not hung and isDaKong is false.
        if (other.tag == "phy_zenvano_007_Kong" && other.GetComponent<MeshRenderer>().enabled && !phy_zenvano_007_Board.instance.isHang && !phy_zenvano_007.instance.isDaKong)
        {
            // Aligned means within 0.008 in x with the hole's height between 0.5 and 0.54.
            if (a.x > -0.008f && a.x < 0.008f && other.transform.position.y > .5f && other.transform.position.y < .54f)
            {
                // Another lit hole keeps this one from lighting until that flag is cleared.
                if (!phy_zenvano_007_Kong.isAlreadyGaoliang)
                {
                    other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.gaoliangKong;
                    other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = true;
                    phy_zenvano_007_Kong.isAlreadyGaoliang = true;
                }
            }
            else if (other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang)
            {
                // Leaving the window restores the black material and releases the shared flag so
                // another hole can light.
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.blackKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;
                phy_zenvano_007_Kong.isAlreadyGaoliang = false;
            }
        }
        else if (other.name == "phy_zenvano_007_BoardA1" && other.GetComponent<MeshRenderer>().enabled && !phy_zenvano_007_Board.instance.isHang && !phy_zenvano_007.instance.isDaKong)
        {
            // A1 uses a narrower x tolerance of 0.005 but a wider height band, 0.47 to 0.57, and
            // restores red instead of black.
            if (a.x > -0.005f && a.x < 0.005f && other.transform.position.y > .47f && other.transform.position.y < .57f)
            {
                if (!phy_zenvano_007_Kong.isAlreadyGaoliang)
                {
                    other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.gaoliangKong;
                    other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = true;
                    phy_zenvano_007_Kong.isAlreadyGaoliang = true;
                }
            }
            else if (other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.redKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;
                phy_zenvano_007_Kong.isAlreadyGaoliang = false;
            }
        }
    }
    public void OnTriggerStay(Collider other)
    {
        Vector3 a = this.transform.position - other.transform.position;
        if (other.tag == "phy_zenvano_007_Kong" && other.GetComponent<MeshRenderer>().enabled && !phy_zenvano_007_Board.instance.isHang && !phy_zenvano_007.instance.isDaKong)
        {
            Vector3 b = other.transform.position;
            if (a.x > -0.008f && a.x < 0.008f && b.y > .5f && b.y < .54f)
            {
                // The early return stops this callback, which runs on every physics step while
                // overlapping, from reapplying the material once a highlight is set.
                if (phy_zenvano_007_Kong.isAlreadyGaoliang)
                    return;
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.gaoliangKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = true;
                phy_zenvano_007_Kong.isAlreadyGaoliang = true;
            }
            else if (other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.blackKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;
                phy_zenvano_007_Kong.isAlreadyGaoliang = false;
            }
        }
        else if (other.name == "phy_zenvano_007_BoardA1" && other.GetComponent<MeshRenderer>().enabled && !phy_zenvano_007_Board.instance.isHang && !phy_zenvano_007.instance.isDaKong)
        {
            Vector3 b = other.transform.position;
            if (a.x > -0.005f && a.x < 0.005f && b.y > .47f && b.y < .57f)
            {
                if (phy_zenvano_007_Kong.isAlreadyGaoliang)
                    return;
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.gaoliangKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = true;
                phy_zenvano_007_Kong.isAlreadyGaoliang = true;
            }
            else if (other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.redKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;
                phy_zenvano_007_Kong.isAlreadyGaoliang = false;
            }
        }
    }
    public void OnTriggerExit(Collider other)
    {
        Vector3 a = this.transform.position - other.transform.position;
        if (other.tag == "phy_zenvano_007_Kong" && other.GetComponent<MeshRenderer>().enabled && !phy_zenvano_007_Board.instance.isHang && !phy_zenvano_007.instance.isDaKong)
        {
            Vector3 position = other.transform.position;
            // Exit keeps the highlight only inside a tighter height band, 0.51 to 0.53, than Enter
            // and Stay use; anything outside it clears.
            if (a.x > -0.008f && a.x < 0.008f && position.y > .51f && position.y < .53f)
            {
                return;
            }
            if (other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.blackKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;
                phy_zenvano_007_Kong.isAlreadyGaoliang = false;
            }
        }
        else if (other.name == "phy_zenvano_007_BoardA1" && other.GetComponent<MeshRenderer>().enabled && !phy_zenvano_007_Board.instance.isHang && !phy_zenvano_007.instance.isDaKong)
        {
            // For A1, leaving the trigger clears a lit state with no position check.
            if (other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_zenvano_007.instance.redKong;
                other.GetComponent<phy_zenvano_007_Kong>().isZenvanoLiang = false;
                phy_zenvano_007_Kong.isAlreadyGaoliang = false;
            }
        }
    }
}
