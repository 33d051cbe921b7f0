/*
 * Moves a ball along a track: the user drags it, it is snapped back onto the track when released,
 * and its velocity is shaped while the shared phy_zenvano_006 instance reports a drop. Update
 * reads Lab3D.mouseState, CameraMain_S.IsChange and that instance's dropPosition, isDroping,
 * frictionSlider and move object. A drop runs in two phases, isFirstDroping and then
 * isSecondDroping; the hand-over happens when the ball reverses direction. Yellow marker balls
 * under virtualBallTra record turning and landing points. FixedUpdate drops a trail marker under
 * pictureTra about every 0.1 s of the first phase.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_006_BallCtrl : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public Vector3 originalPosition;
    public Vector3 resetPosition;
    public GameObject virtualYellowBall;
    /// <summary>
    /// Static handle, assigned in Start, so other scripts can reach this ball.
    /// </summary>
    public static phy_zenvano_006_BallCtrl instance;
    public Rigidbody ballRigid;
    public float h, dropTime;
    /// <summary>
    /// ballR is the ball radius; it sets how high the ball sits above raycast hit points and the
    /// threshold for counting the ball as moved.
    /// </summary>
    public float x, y, ballR;//虚拟位置
    public float guidaoMiddleLToR;
    public float guidaoMiddleRToL;
    /// <summary>
    /// Start sets this x value to -0.15. The drop code compares dropPosition.x and the current x
    /// against it to tell which side of the track the ball started on and whether it has crossed
    /// over.
    /// </summary>
    public float guidaoMiddle;
    public bool canUpdateH;
    /// <summary>
    /// isVirtualHide stops the hide-overlapping-marker loop from running again until
    /// SetIsVirtualHide clears it.
    /// </summary>
    public bool isFirstDroping, isSecondDroping, isAddFirstVelocity, isAddSecondVelocity, isVirtualHide;
    public GameObject pictureBall;//小球顶点实例化，用于做记录面板
    public Transform pictureTra, virtualBallTra, moveTra;//小球顶点的父物体
    public float addSpeedLeft, addSpeedRight, moveScale;
    RaycastHit ballHit;
    public float xishu;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        ballRigid = GetComponent<Rigidbody>();
        addSpeedLeft = 0.08f;
        addSpeedRight = 0.12f;
        ballR = 0.018f;
        guidaoMiddleLToR = 0;
        guidaoMiddleRToL = -0.18f;
        guidaoMiddle = -0.15f;
        originalPosition = transform.position;
        resetPosition = transform.position;
        moveScale =0.8f;
    }

    // Update is called once per frame
    void Update()
    {
        //按住鼠标拖动小球时，停止下落并显示虚拟小球
        if (gameObject.layer == 8 && Lab3D.mouseState == RotationTouchType.left)
        {
            // Layer 8 together with a left-mouse press counts as dragging. Gravity and the drop
            // state are turned off so physics does not fight the drag.
            ballRigid.useGravity = false;
            canUpdateH = false;
            h = 0;
            phy_zenvano_006.instance.isDroping = false;
            for (int a = 0; a < virtualBallTra.childCount; a++)
            {
                virtualBallTra.GetChild(a).gameObject.SetActive(true);
                // All markers are shown but their colliders are disabled, so the dragged ball does
                // not collide with them.
                virtualBallTra.GetChild(a).GetComponent<SphereCollider>().enabled = false;
            }
        }

        bool isRelease = false, isCorrect = false;
        // The ball counts as moved once it is more than 0.2·ballR (0.0036) from where it last
        // rested. This test runs before originalPosition is updated below.
        bool isMoved = (transform.position - originalPosition).magnitude > 0.2f * ballR;
        if (CameraMain_S.IsChange)
        {
            // With CameraMain_S.IsChange set, a release means the ball is idle on layer 0 with no
            // mouse input and no drop running, or the ball has fallen below y 0.075. A snap is
            // done only if the ball moved.
            isRelease = (gameObject.layer == 0 && Lab3D.mouseState == RotationTouchType.none && !phy_zenvano_006.instance.isDroping) || transform.position.y < 0.075f;
            isCorrect = isMoved;
        }
        else if (gameObject.layer == 8 && Lab3D.mouseState == RotationTouchType.none)
        {
            isRelease = true;
            // Otherwise, a release is the end of a drag on layer 8. Falling below 0.075 also
            // forces a snap, even if the ball hardly moved.
            isCorrect = isMoved || transform.position.y < 0.075f;
        }
        if (isRelease)
        {
            //松开小球后，将小球修正到轨道上
            if (isCorrect)
            {
                // If an ExpectationPoint lies below, the ball rests on it at one radius above the
                // hit. Otherwise a ray cast upward finds the track from beneath, and the ball sits
                // an extra 0.008 above that hit.
                if (Physics.Raycast(transform.position, Vector3.down, out ballHit) && ballHit.transform.gameObject.name == "ExpectationPoint")
                {
                    transform.position = ballHit.point + Vector3.up * ballR;
                }
                else
                {
                    if (Physics.Raycast(transform.position, Vector3.up, out ballHit))
                        transform.position = ballHit.point + Vector3.up * (ballR + 0.008f);
                }
                // The snapped spot becomes the new rest point for the next isMoved test.
                originalPosition = transform.position;
                ballRigid.useGravity = false;
                ballRigid.velocity = Vector3.zero;
                ballRigid.angularVelocity = Vector3.zero;
            }
            for (int a = 0; a < virtualBallTra.childCount; a++)
            {
                virtualBallTra.GetChild(a).GetComponent<SphereCollider>().enabled = true;
            }
            gameObject.layer = 0;
        }

        if (!phy_zenvano_006.instance.isDroping)
        {
            // Outside a drop, the ball is kept within x [-0.62, 0.4625446] and y [0.05, 0.4], and
            // z is pinned to 0.
            x = Mathf.Clamp(transform.position.x, -0.62f, 0.4625446f);
            y = Mathf.Clamp(transform.position.y, 0.05f, 0.4f);
            transform.position = new Vector3(x, y, 0);
            if (!isVirtualHide)
            {
                //隐藏与小球位置重合的虚拟小球
                for (int a = 0; a < virtualBallTra.childCount; a++)
                {
                    // A marker whose x is within 0.001 of the ball is hidden, so it does not
                    // overlap the real ball.
                    if (Mathf.Abs(transform.position.x - virtualBallTra.GetChild(a).position.x) <= 0.001f)
                    {
                        virtualBallTra.GetChild(a).gameObject.SetActive(false);
                        isVirtualHide = true;
                    }
                }
            }
        }
        else
        {
            //小球开始反向运动时，在该位置留下虚拟小球
            if ((phy_zenvano_006.instance.dropPosition.x < guidaoMiddle && ballRigid.velocity.x <= -0.01f) || (phy_zenvano_006.instance.dropPosition.x > guidaoMiddle && ballRigid.velocity.x >= 0.01f))
            {
                // When velocity points back toward the start side, the first phase ends. A marker
                // is left at the turning point and the second phase begins.
                if (isFirstDroping)
                {
                    GameObject ball = Instantiate(virtualYellowBall);
                    ball.transform.SetParent(virtualBallTra);
                    ball.transform.position = transform.position;
                    isFirstDroping = false;
                    isSecondDroping = true;
                }
            }

            //第一次下落时，小球越过轨道中点后加速
            if (isFirstDroping && !isAddFirstVelocity)
            {
                if (phy_zenvano_006.instance.dropPosition.x < guidaoMiddle)
                {
                    if (transform.position.x > guidaoMiddle)
                    {
                        // This adds a one-time boost after the ball crosses the middle. It scales
                        // with drop height and with the height of moveTra. For example, a
                        // dropPosition.y of 0.2458359 with moveTra at y 0.32 adds exactly 0.08.
                        // With moveTra at y 0.024, the last factor is 1 − 0.8·1 = 0.2.
                        ballRigid.velocity += addSpeedLeft * Vector3.right * phy_zenvano_006.instance.dropPosition.y / 0.2458359f * (1 - moveScale * (0.32f - moveTra.position.y) / 0.296f);
                        isAddFirstVelocity = true;
                    }
                }
                else if (phy_zenvano_006.instance.dropPosition.x > guidaoMiddle)
                {
                    if (transform.position.x < guidaoMiddle)
                    {
                        // This is the mirror case for a drop from the right, using addSpeedRight
                        // and a different height divisor.
                        ballRigid.velocity += addSpeedRight * Vector3.left * phy_zenvano_006.instance.dropPosition.y / 0.3408826f * (1 - moveScale * (0.32f - moveTra.position.y) / 0.296f);
                        isAddFirstVelocity = true;
                    }
                }
            }

            //第二次下落时，小球回到下落一侧后加速
            if (isSecondDroping && phy_zenvano_006.instance.frictionSlider.value == 0)
            {
                if (phy_zenvano_006.instance.dropPosition.x < guidaoMiddle)
                {
                    if (transform.position.x < guidaoMiddle && !isAddSecondVelocity)
                    {
                        // In the second phase with no friction, the ball gets one boost once it is
                        // back on its starting side. The boost scales with drop height; a 0.663
                        // drop adds 0.29.
                        ballRigid.velocity += 0.29f * Vector3.left * phy_zenvano_006.instance.dropPosition.y / 0.663f;
                        isAddSecondVelocity = true;
                    }
                }
                else if (phy_zenvano_006.instance.dropPosition.x > guidaoMiddle)
                {
                    if (transform.position.x > guidaoMiddle && !isAddSecondVelocity)
                    {
                        ballRigid.velocity += 0.29f * Vector3.right * phy_zenvano_006.instance.dropPosition.y / 0.663f;
                        isAddSecondVelocity = true;
                    }
                }
                //回到下落位置时停止
                if (Mathf.Abs(transform.position.x - phy_zenvano_006.instance.dropPosition.x) < 0.01f)
                {
                    // Within 0.01 of the drop x, the ball is frozen and isDroping is cleared. That
                    // returns Update to the clamp-and-hide branch.
                    isSecondDroping = false;
                    phy_zenvano_006.instance.isDroping = false;
                    ballRigid.useGravity = false;
                    ballRigid.velocity = Vector3.zero;
                    ballRigid.angularVelocity = Vector3.zero;
                }
            }

            //如果保持速度不变，则速度 √(h1*19.62)
            if (phy_zenvano_006.instance.frictionSlider.value == 0)
            {
                // With no friction, speed is forced to sqrt(2g·Δh) with g = 9.81, so energy is
                // conserved exactly; e.g. a 0.2 drop gives sqrt(19.62·0.2) ≈ 1.98. If the ball
                // rises above the drop height the speed is held at zero.
                ballRigid.velocity = Mathf.Sqrt(Mathf.Max(0f, 19.62f * (phy_zenvano_006.instance.dropPosition.y - transform.position.y))) * ballRigid.velocity.normalized;
            }
            else if (isFirstDroping)
            {
                float moveH = xishu * (0.32f - phy_zenvano_006.instance.move.transform.position.y) / 0.32f;
                // With friction, the height the ball can reach falls linearly from the full drop
                // height to half of it. For example, dropPosition.y 0.3 with friction 0.4 gives
                // 0.3·(0.5+0.3) = 0.24.
                float targetH = phy_zenvano_006.instance.dropPosition.y * (0.5f + 0.5f * (1f - phy_zenvano_006.instance.frictionSlider.value));
                // The speed is rewritten only after the ball has crossed x = -0.15 and only while
                // it is below targetH. moveH also lowers the available height as the move object
                // sits further below 0.32.
                if ((phy_zenvano_006.instance.dropPosition.x < -0.15f && transform.position.x > -0.15f) || (phy_zenvano_006.instance.dropPosition.x > -0.15f && transform.position.x < -0.15f))
                {
                    if (targetH - transform.position.y > 0)
                    {
                        ballRigid.velocity = Mathf.Sqrt(Mathf.Max(0f, 19.62f * (targetH - transform.position.y - moveH))) * ballRigid.velocity.normalized;
                    }
                }
            }
        }

        if (Lab3D.mouseState == RotationTouchType.none)
        {
            // The layer is reset only after the release check above, so a release on layer 8 is
            // still seen as a release in this frame.
            gameObject.layer = 0;
        }
    }

    private void FixedUpdate()
    {
        if (isFirstDroping && phy_zenvano_006.instance.isDroping)
        {
            dropTime += Time.fixedDeltaTime;
            // This spawns a marker when dropTime is within 0.005 of a multiple of 0.1. Both ends
            // of the remainder are tested because float error can leave 0.1 as 0.0999…. The > 0.05
            // guard skips the start point.
            if ((0.1f - dropTime % 0.1f <= 0.005f || dropTime % 0.1f <= 0.005f) && dropTime > 0.05f)
                Instantiate(pictureBall, transform.position, Quaternion.identity).transform.SetParent(pictureTra, true);
        }
    }
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "MovePoint")
        {
            if (!phy_zenvano_006.instance.isDroping)
            {
                ballRigid.useGravity = false;
                ballRigid.velocity = Vector3.zero;
                ballRigid.angularVelocity = Vector3.zero;
                // Touching a MovePoint while idle snaps the ball onto it and stops it.
                transform.position = other.transform.position;
                StartCoroutine(SetIsVirtualHide());
            }
        }
    }
    IEnumerator SetIsVirtualHide()
    {
        // After 0.1 s the ball has settled, so Update may hide the marker it overlaps again.
        yield return new WaitForSeconds(0.1f);
        isVirtualHide = false;
    }
    public void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name == "ExpectationPoint")
        {
            if (isFirstDroping)
            {
                GameObject ball = Instantiate(virtualYellowBall);
                ball.transform.SetParent(virtualBallTra);
                ball.transform.position = transform.position;
                // Any marker whose x is within 0.001 of the landing spot is deactivated, including
                // the one just created.
                for (int a = 0; a < virtualBallTra.childCount; a++)
                {
                    if (Mathf.Abs(virtualBallTra.GetChild(a).position.x - transform.position.x) <= 0.001f)
                    {
                        virtualBallTra.GetChild(a).gameObject.SetActive(false);
                    }
                }
            }
            if (isFirstDroping)
            {
                // The prompt is shown only when the landing ends a first-phase drop. The ball is
                // then frozen whatever the phase.
                phy_zenvano_006.TiShiXiuGaiWeiZhi();
            }
            isFirstDroping = false;
            ballRigid.useGravity = false;
            ballRigid.velocity = Vector3.zero;
            ballRigid.angularVelocity = Vector3.zero;
        }
    }
}
