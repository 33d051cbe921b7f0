/*
 * Each frame, Update tests a chain of mode flags on the shared phy_zenvano_027.instance in a fixed
 * order, and only the first true flag's branch runs; when none is set, the last branch acts on the
 * sign of quDianQiQ. Each branch takes this object's world distance to faLaDiSmallBall or
 * yanDianQiBall and turns it into a ratio. That ratio scales the value passed to SetZhengFu with
 * the matching maximum, and also sets the local X angle of the leaf transforms. Branches also show
 * or hide marker objects. The trigger callbacks and the isJinduqiTuotuche branch change quDianQiQ
 * and faLaDiQ, and Update reads those values back. Start must run first, because one branch writes
 * to the Rigidbody that Start caches.
 */
using UnityEngine;

/// <summary>
/// Drives the displayed charges and leaf angles from the probe ball's distance to the cup and the
/// electroscope, and transfers charge on touch; all state lives on phy_zenvano_027.instance.
/// </summary>
public class phy_zenvano_027_QuDianQi : MonoBehaviour
{
    /// <summary>
    /// Start overwrites any value set in the Inspector with the parent's Rigidbody. Only the
    /// isFalaquXiahou branch of Update uses it, to zero the velocity.
    /// </summary>
    public Rigidbody quDianQiRigid;

    // Start is called before the first frame update
    void Start()
    {
        // Throws NullReferenceException if this object has no parent. If the parent has no
        // Rigidbody, the field holds no component, and the velocity write in Update fails once
        // that branch reaches it.
        quDianQiRigid = transform.parent.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // The flags are tested in this order and only the first true one runs, so any branch below
        // is skipped whenever an earlier flag is also set.
        if (phy_zenvano_027.instance.isJinduqiTuotuche)
        {
            // The cup ratio (0.08 - d) / 0.07 is 1 at d = 0.01, 0.5 at d = 0.045 and 0 at d =
            // 0.08, and it goes negative beyond 0.08. It scales quDianQiQMax into the value given
            // to SetZhengFu.
            phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightFu, (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
            // Reads the current X angle back and subtracts (|quDianQiQ| + 1) times the cup ratio,
            // so the leaf keeps turning on every frame this branch runs. It turns faster when the
            // probe is nearer and reverses past 0.08. For quDianQiQ = 10 at d = 0.045, it takes
            // 5.5 degrees off per frame, so the turn rate follows the frame rate.
            phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles.x - (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f, 90, -90);
            // The electroscope ratio (0.13 - d) / 0.1 is 1 at d = 0.03 and 0 at d = 0.13, and it
            // scales yanDianQiQMax.
            phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiLeftZheng, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
            phy_zenvano_027.instance.faLaDiRightFu.gameObject.SetActive(false);
            // This is an exact float comparison. While the probe's charge is anything but exactly
            // full in size, faLaDiQ moves 30 per frame toward the probe's sign. A quDianQiQ of
            // zero takes the else path and lowers faLaDiQ.
            if (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ)!= phy_zenvano_027.instance.quDianQiQMax)
            {
                if (phy_zenvano_027.instance.quDianQiQ > 0)
                {
                    phy_zenvano_027.instance.faLaDiQ += 30;
                }
                else
                {
                    phy_zenvano_027.instance.faLaDiQ -= 30;
                }
            }
            // Both bounds are clamped here, so the cup charge stays within -90 to 90.
            if (phy_zenvano_027.instance.faLaDiQ < -90)
            {
                phy_zenvano_027.instance.faLaDiQ = -90;
            }
            if (phy_zenvano_027.instance.faLaDiQ > 90)
            {
                phy_zenvano_027.instance.faLaDiQ = 90;
            }
            // Mixes the two charges on every frame. Trace, with quDianQiQMax taken as 10,
            // quDianQiQ = 10 and faLaDiQ = 0: the charge is full, so faLaDiQ stays 0 and quDianQiQ
            // becomes 1. On later frames faLaDiQ goes 30, 60, 90 while quDianQiQ goes 3.1, 6.31,
            // 9.631. With faLaDiQ then held at 90 by the clamp, quDianQiQ keeps approaching 10,
            // where (q + 90) * 0.1 = q.
            phy_zenvano_027.instance.quDianQiQ = (phy_zenvano_027.instance.quDianQiQ + phy_zenvano_027.instance.faLaDiQ) * 0.1f;
        }
        else if(phy_zenvano_027.instance.isFalaquXiahou)
        {
            // In this branch the only cup marker that can show is faLaDiRightFu, and only while
            // the probe is within 0.06 of faLaDiSmallBall.
            phy_zenvano_027.instance.faLaDiRightZheng.gameObject.SetActive(false);
            phy_zenvano_027.instance.faLaDiLeftFu.gameObject.SetActive(false);

            // 0.06 is the near/far split used across Update. Here it is measured to
            // faLaDiSmallBall.
            if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.06f)
            {
                phy_zenvano_027.instance.faLaDiRightFu.gameObject.SetActive(false);
            }
            else 
            {
                phy_zenvano_027.instance.faLaDiRightFu.gameObject.SetActive(true);
                // 0.28571427 gives a value that does not depend on distance. Numerically it equals
                // (0.08 - 0.06) / 0.07, the cup ratio at the 0.06 split.
                phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightFu, 0.28571427f* phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                // Zeroes the parent body's velocity on every frame the probe stays within 0.06,
                // not just once on arrival.
                quDianQiRigid.velocity = Vector3.zero;
            }
        }
        else if (phy_zenvano_027.instance.isYandiquFalaqu)
        {
            phy_zenvano_027.instance.faLaDiRightFu.gameObject.SetActive(true);
            phy_zenvano_027.instance.faLaDiZheng.gameObject.SetActive(true);
            phy_zenvano_027.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f, -90, 90);
            phy_zenvano_027.instance.faLaDiRightZheng.gameObject.SetActive(false);
            // Past 0.06 from the electroscope ball, the sign of quDianQiQ picks which markers get
            // values. A charge of zero takes the else path with the fixed values.
            if ((transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude > 0.06f)
            {
                phy_zenvano_027.instance.yanDianQiZheng.gameObject.SetActive(false);
                phy_zenvano_027.instance.faLaDiRightFu.gameObject.SetActive(true);
                if (phy_zenvano_027.instance.quDianQiQ < 0)
                {
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightZheng, (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiFu, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                }
                else
                {
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiLeftZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
                // Leaf angle is -90 + 2 * (|quDianQiQ| + 1) * ratio. With quDianQiQ = 10 and a cup
                // ratio of 0.5 (d = 0.045), this gives -79. A ratio of 0 leaves the leaf at -90,
                // and a negative ratio turns it below -90.
                phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f, 90, -90);
                // This right leaf uses the cup's 0.08/0.07 scale against the electroscope
                // distance, unlike its angle at the start of this branch, so the angle set there
                // is overwritten in this frame.
                phy_zenvano_027.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.07f, -90, 90);
            }
            else
            {
                // Within 0.06 of the electroscope ball, a positive charge shows faLaDiZheng and
                // hides faLaDiRightZheng. Zero or negative does the reverse, so the pair is
                // toggled together.
                if (phy_zenvano_027.instance.quDianQiQ > 0)
                {
                    phy_zenvano_027.instance.faLaDiRightZheng.gameObject.SetActive(false);
                    phy_zenvano_027.instance.faLaDiZheng.gameObject.SetActive(true);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiLeftFu, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                }
                else
                {
                    phy_zenvano_027.instance.faLaDiRightZheng.gameObject.SetActive(true);
                    phy_zenvano_027.instance.faLaDiZheng.gameObject.SetActive(false);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiLeftZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
                // These two angles use (0.16 - d) / 0.1, which is 1 at d = 0.06 and 1.6 at d = 0.
                // Each is measured to its own ball. With quDianQiQ = 10 and a ratio of 1, the
                // angle is -90 + 22 = -68.
                phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.16f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.1f, 90, -90);
                phy_zenvano_027.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.16f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f, -90, 90);
            }
        }
        else if(phy_zenvano_027.instance.isYandianquDalaqu)
        {
            // Only the electroscope distance picks the sub-branch here. Beyond 0.06 with quDianQiQ
            // zero or positive, the only change is that yanDianQiRightFu is hidden.
            if ((transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude > 0.06f)
            {
                phy_zenvano_027.instance.yanDianQiRightFu.gameObject.SetActive(false);
                if (phy_zenvano_027.instance.quDianQiQ < 0)
                {
                    // The angle object faLaDiBoxRight is passed to SetZhengFu here, while the else
                    // below (probe within 0.06) sets its rotation directly.
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiBoxRight, (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
            }
            else
            {
                phy_zenvano_027.instance.yanDianQiRightFu.gameObject.SetActive(true);
                // Zero counts with the positive case, so yanDianQiLeftZheng gets the value when
                // the probe is uncharged.
                if (phy_zenvano_027.instance.quDianQiQ < 0)
                {
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiRightZheng, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                }
                else
                {
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiLeftZheng, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                }
                // The electroscope distance chose this sub-branch, but the angle uses the cup-ball
                // distance on the 0.16 scale. At d = 0.16 the ratio is 0 and the leaf sits at -90.
                phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.16f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.1f, -90, 90);
            }
        }
        else if (phy_zenvano_027.instance.isQuDianDaYan)
        {
            // Beyond 0.06 from the cup ball, the leaf angles are stepped each frame by a fixed
            // (|quDianQiQ| + 1) * 0.02 / 0.07 rather than set. For quDianQiQ = 10 that is about
            // 3.14 degrees per frame, and the turning continues for as long as the probe stays
            // away.
            if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.06f)
            {
                phy_zenvano_027.instance.faLaDiLeftZheng.gameObject.SetActive(false);
                phy_zenvano_027.instance.faLaDiFu.gameObject.SetActive(false);
                // A negative charge turns faLaDiBoxRight down. Zero or positive turns
                // faLaDiBoxLeft up.
                if (phy_zenvano_027.instance.quDianQiQ < 0)
                {
                    phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles = new Vector3(phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles.x - (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * 0.02f / 0.07f, -90, 90);
                }
                else
                {
                    phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles.x + (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * 0.02f / 0.07f, 90, -90);
                }
            }
            else
            {
                // Within 0.06, both cases give faLaDiZheng the fixed value and yanDianQiFu its
                // distance value. They differ only in which cup marker is shown and which marker
                // gets the 0.16-scale value.
                if (phy_zenvano_027.instance.quDianQiQ > 0)
                {
                    phy_zenvano_027.instance.faLaDiLeftZheng.gameObject.SetActive(true);
                    phy_zenvano_027.instance.faLaDiRightZheng.gameObject.SetActive(false);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiFu, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightFu, (0.16f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
                else
                {
                    phy_zenvano_027.instance.faLaDiLeftZheng.gameObject.SetActive(false);
                    phy_zenvano_027.instance.faLaDiRightZheng.gameObject.SetActive(true);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiFu, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiLeftFu, (0.16f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
                // In the near case all three angles are written on every frame. The two cup leaves
                // get the same X value, with the Y and Z signs swapped.
                phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f, -90, 90);
                phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f, 90, -90);
                phy_zenvano_027.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f, 90, -90);
            }
        }

        else if (phy_zenvano_027.instance.isQuDianYisheng)
        {
            // Past 0.06 the left leaf gets a fixed angle rather than a stepped one. With quDianQiQ
            // = 10 it is -90 + 22 * 0.2857, about -83.71.
            if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.06f)
            {
                phy_zenvano_027.instance.faLaDiZheng.gameObject.SetActive(false);
                phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * 0.02f / 0.07f, 90, -90);
            }
            else
            {
                // Within 0.06 the cup ratio runs from about 0.29 at d = 0.06 up to about 1.14 at d
                // = 0. The value therefore passes quDianQiQMax when d is under 0.01.
                phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiZheng, (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
            }
        }    
        else
        {

            // Reached when no flag is set. A quDianQiQ of exactly zero matches neither test, so
            // this branch changes nothing while the probe is uncharged.
            if (phy_zenvano_027.instance.quDianQiQ > 0)
            {
                // Far from the cup ball, the X angle of faLaDiBoxRight grows by (|quDianQiQ| + 1)
                // * 0.02 / 0.07 each frame. Near it, faLaDiRightZheng takes the distance value
                // instead, and the angle keeps whatever it had.
                if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.06f)
                {
                    phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles = new Vector3(phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles.x + (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * 0.02f / 0.07f, -90, 90);
                }
                else
                {
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightZheng, (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
                // With a positive charge, yanDianQiFu always gets its distance value and
                // faLaDiLeftZheng the fixed value, at any distance.
                phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiFu, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiLeftZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                // Runs only beyond 0.08, where the cup ratio is negative, so the left leaf goes
                // below -90. At d = 0.10 with quDianQiQ = 10, the angle is -90 + 22 * (-0.02 /
                // 0.07), about -96.29. Inside 0.08 the angle keeps its value from earlier frames.
                if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.08f)
                {
                    phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f, 90, -90);
                }
                // The electroscope leaf is set on every frame at any distance. At d = 0.08 with
                // quDianQiQ = 10, the ratio is 0.5 and the angle is -79.
                phy_zenvano_027.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f, 90, -90);
                phy_zenvano_027.instance.faLaDiZheng.gameObject.SetActive(false);
            }
            else if (phy_zenvano_027.instance.quDianQiQ < 0)
            {
                // Mirrors the positive case with left and right swapped and the step subtracted
                // rather than added, so opposite charges turn the leaves in opposite directions.
                if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.06f)
                {
                    phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles = new Vector3(phy_zenvano_027.instance.faLaDiBoxLeft.localEulerAngles.x - (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * 0.02f / 0.07f, 90, -90);
                }
                else
                {
                    phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiLeftZheng, (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                }
                phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.yanDianQiZheng, (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f * phy_zenvano_027.instance.yanDianQiQMax, phy_zenvano_027.instance.yanDianQiQMax);
                phy_zenvano_027.instance.SetZhengFu(phy_zenvano_027.instance.faLaDiRightZheng, 0.28571427f * phy_zenvano_027.instance.quDianQiQMax, phy_zenvano_027.instance.quDianQiQMax);
                // Same beyond-0.08 rule as the positive case, applied here to faLaDiBoxRight.
                if ((transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude > 0.08f)
                {
                    phy_zenvano_027.instance.faLaDiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.08f - (transform.position - phy_zenvano_027.instance.faLaDiSmallBall.position).magnitude) / 0.07f, -90, 90);
                }
                phy_zenvano_027.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + 2 * (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) + 1) * (0.13f - (transform.position - phy_zenvano_027.instance.yanDianQiBall.position).magnitude) / 0.1f, -90, 90);

            }
        }

    }

    //触发进入后调用一次  
    public void OnTriggerEnter(Collider other)
    {
        // Only a collider named exactly FaLaDiCollSmallZheng is handled. Entering any other
        // trigger does nothing.
        switch (other.gameObject.name)
        {
            case "FaLaDiCollSmallZheng":
                if (phy_zenvano_027.instance.buZhouNum == 1)
                {
                    // Charge is added only when the probe holds its full charge, so a partly
                    // discharged probe transfers nothing here, though the sharing after this
                    // check still applies.
                    if (Mathf.Abs(phy_zenvano_027.instance.quDianQiQ) == phy_zenvano_027.instance.quDianQiQMax)
                    {
                        if (phy_zenvano_027.instance.quDianQiQ > 0)
                        {
                            // Each clamp guards only the side its step can cross, which keeps
                            // faLaDiQ within -90 to 90 after a full-charge touch.
                            phy_zenvano_027.instance.faLaDiQ += 30;
                            if (phy_zenvano_027.instance.faLaDiQ > 90)
                            {
                                phy_zenvano_027.instance.faLaDiQ = 90;
                            }
                        }
                        else
                        {
                            phy_zenvano_027.instance.faLaDiQ -= 30;
                            if (phy_zenvano_027.instance.faLaDiQ < -90)
                            {
                                phy_zenvano_027.instance.faLaDiQ = -90;
                            }
                        }
                    }
                    // Example with quDianQiQMax taken as 10: quDianQiQ = 10 and faLaDiQ = 0 give
                    // faLaDiQ = 30 and then quDianQiQ = 4. A second touch finds 4, which is not
                    // full, so faLaDiQ stays 30 and quDianQiQ becomes 3.4.
                    phy_zenvano_027.instance.quDianQiQ = (phy_zenvano_027.instance.quDianQiQ + phy_zenvano_027.instance.faLaDiQ) * 0.1f;
                }
                else
                {
                    // The probe keeps a tenth of the combined charge.
                    phy_zenvano_027.instance.quDianQiQ = (phy_zenvano_027.instance.quDianQiQ + phy_zenvano_027.instance.faLaDiQ) * 0.1f;
                    // faLaDiQ becomes (old quDianQiQ + old faLaDiQ) * 0.9, so the sum of the two
                    // is kept. Starting from 10 and 0 gives 1 and 9, and a repeat touch gives 1
                    // and 9 again.
                    phy_zenvano_027.instance.faLaDiQ = phy_zenvano_027.instance.quDianQiQ / 0.1f * 0.9f;
                }

                break;
        }
    }

    //触发停留内调用  
    public void OnTriggerStay(Collider collision)
    {
        // Runs on every physics step while the overlap lasts, so the values below are reapplied
        // for as long as the contact continues.
        switch (collision.gameObject.name)
        {
            case "YanDianQiDaBall":
                // Contact charging happens only while speedSlider.value is above zero; otherwise
                // the probe keeps its charge. The fixed 10 does not read quDianQiQMax.
                if (phy_zenvano_027.instance.speedSlider.value > 0)
                {
                    phy_zenvano_027.instance.quDianQiQ = 10;
                }

                break;
            case "YanDianQiSmallBall":
                if (phy_zenvano_027.instance.speedSlider.value > 0)
                {
                    phy_zenvano_027.instance.quDianQiQ = -10;
                }

                break;
            // Moves all of the probe's charge into faLaDiQ and empties the probe. Because this
            // repeats on each step of contact, only the first step adds anything: quDianQiQ = 4
            // and faLaDiQ = 30 become 0 and 34. No -90 to 90 clamp is applied on this path.
            case "FaLaDiCollSmallXia":
                phy_zenvano_027.instance.faLaDiQ += phy_zenvano_027.instance.quDianQiQ;
                phy_zenvano_027.instance.quDianQiQ = 0;

                break;
        }
    }
}
