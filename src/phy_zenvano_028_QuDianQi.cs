/*
 * Animates a charge-induction demonstration. Each frame it compares the probe's world position
 * with the electroscope ball, the cage and the zuoChuDian point, then shows, hides and turns the
 * marker transforms and the two electroscope boxes held on phy_zenvano_028.instance. Start
 * publishes this component as instance and caches the parent's Rigidbody, which Update reads from
 * its first frame. Update first runs the electroscope block, gated on the left box's z angle and
 * on the probe being at rest. It then runs the cage block for a probe left of the cage, so both
 * blocks read and overwrite the same shared markers. OnTriggerEnter rewrites the shared charge
 * values on contact, and the next Update draws from those new values.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the induction display for the charge probe. Each frame it reads the charges and
/// transforms held on phy_zenvano_028.instance, shows or hides the charge markers, and turns them and
/// the electroscope boxes to match. OnTriggerEnter is the only place in this class that changes a
/// charge value. Update itself only changes visibility and rotation.
/// </summary>
public class phy_zenvano_028_QuDianQi : MonoBehaviour
{
    /// <summary>
    /// Cached in Start from the parent transform. Update reads its velocity every frame. An object
    /// with no parent throws in Start, and a parent without a Rigidbody leaves this null, so that
    /// read fails.
    /// </summary>
    private Rigidbody rigid;
    /// <summary>
    /// Assigned only in Start. It stays null until the first Start runs, and if several of these
    /// components exist it holds whichever started last.
    /// </summary>
    public static phy_zenvano_028_QuDianQi instance;

    /// <summary>
    /// Unity runs Start once before the first Update of this component, so rigid is ready when
    /// Update first reads it.
    /// </summary>
    void Start()
    {
        instance = this;
        rigid = transform.parent.GetComponent<Rigidbody>();
    }

    /// <summary>
    /// The checks run in a fixed order: box rotation, then the probe at rest, then distance to the
    /// electroscope ball, then which markers are already active, then the signs of the charges.
    /// Many branches read activeSelf of markers that earlier branches set. Reordering these blocks
    /// changes which state the next frame sees. The block at the end, for a probe left of
    /// jinShuKuang on x, runs after the electroscope block every frame, so where both touch the
    /// same marker, its settings win.
    /// </summary>
    void Update()
    {
        // Float equality on an Euler angle. The near-ball logic runs only while the left box's z
        // rotation is exactly 0. The else branch of this test sets z to -90, so once it has run,
        // this test stays false until something elsewhere resets that rotation.
        if(phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles.z == 0)
        {
            // Unity's Vector3 equality is approximate, so a tiny leftover velocity still counts as
            // rest. While the parent body moves, every electroscope branch below is skipped.
            if(rigid.velocity == Vector3.zero)
            {
                // World-space distance from the probe to the electroscope ball. Under 0.118 is the
                // contact zone. The else-if below covers 0.118 up to, but not including, 0.318,
                // and beyond that this block does nothing.
                if ((transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude < 0.118f)
                {
                    // Splits on whether jinShuKuangNeiZheng is shown. This class only reads that
                    // marker and never sets it, so its state comes from the shared object.
                    if (phy_zenvano_028.instance.jinShuKuangNeiZheng.gameObject.activeSelf)
                    {
                        // A zero probe charge matches neither sign test, so contact with an
                        // uncharged probe changes nothing in this branch.
                        if(phy_zenvano_028.instance.quDianQiQ > 0)
                        {
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                            // The x tilt depends only on jinShuKuangQMax: 10 gives -90 + 25 + 3 =
                            // -62. The y turn grows as the probe nears the cage on x. Q = 10 with
                            // a gap of 0.2 gives 10 * 0.2 / 0.1 = 20 degrees, and a gap over 0.4
                            // turns it the other way.
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                            phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(true);
                            // This angle ignores the probe and uses yanDianQiQMax with
                            // zuoChuDian's distance from the ball. A maximum of 10 at a distance
                            // of 0.068 gives 10 * 0.05 / 0.1 = 5 degrees.
                            phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                            // The same angle as jinShuKuangGanYingZheng above, so both induced
                            // markers turn together for a positive probe.
                            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                            phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(true);
                            // The probe charge is negated, so the marker turns against the charge
                            // sign. Q = 10 at 0.068 from the ball gives -10 * 0.05 / 0.1 = -5
                            // degrees.
                            phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                            // The distance here is to jinShuKuangBall, not to the electroscope
                            // ball, so the contact test does not bound it. Past 0.118 the bracket
                            // goes negative: Q = 10 at 0.218 gives 10 * (-0.1) / 0.1 = -10.
                            phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                            // The same magnitude as jinShuQiuZheng with the sign flipped, so in
                            // this branch the pair turns in opposite directions by equal amounts.
                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                            // For a positive probe in contact, this branch leaves the main
                            // electroscope markers with Fu shown and Zheng hidden.
                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                        }
                        else if(phy_zenvano_028.instance.quDianQiQ < 0)
                        {
                            // Both induced cage markers are hidden here, yet their angles are
                            // still written. They therefore carry the current pose if a later
                            // branch or frame shows them without setting a rotation.
                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                            // yanDianQiRightZheng is hidden while RightFu, jinShuQiuFu and
                            // jinShuQiuZheng are shown.
                            phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(true);
                            // Without the negation used for this marker in the positive branch
                            // above, so for a negative probe this marker turns negative: Q = -10
                            // at distance 0.018 gives -10 degrees.
                            phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                            // Q = -10 at 0.068 from jinShuKuangBall gives 10 * 0.05 / 0.1 = 5
                            // degrees here, and jinShuQiuZheng on the next lines gets -5.
                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                            phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                            // Unlike the positive branch, both main electroscope markers are
                            // hidden here.
                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                            // Both main cage markers are hidden only on the negative contact path.
                            // The positive path above leaves them as they were.
                            phy_zenvano_028.instance.jinShuKuangFu.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Either sign hides jinShuKuangNeiFu, and a zero probe charge leaves it as
                        // it was. Hiding it here steers the ring branch in later frames, because
                        // the jinShuKuangNeiFu test there then takes its hidden layout.
                        if(phy_zenvano_028.instance.quDianQiQ > 0)
                        {
                            phy_zenvano_028.instance.jinShuKuangNeiFu.gameObject.SetActive(false);
                        }
                        else if(phy_zenvano_028.instance.quDianQiQ < 0)
                        {
                            phy_zenvano_028.instance.jinShuKuangNeiFu.gameObject.SetActive(false);
                        }
                    }
                }
                else if ((transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude < 0.318f)
                {
                    // A zero electroscope charge skips the whole ring. The markers then keep their
                    // last state until the charge changes, for example through a touch handled by
                    // OnTriggerEnter.
                    if(phy_zenvano_028.instance.yanDianQiQ != 0)
                    {
                        // Both main electroscope markers are cleared first. Some layouts below
                        // show them again, and the last SetActive call in the frame decides what
                        // is drawn.
                        phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                        phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                        // With an uncharged cage, the ring does nothing beyond hiding the two main
                        // markers above.
                        if (phy_zenvano_028.instance.jinShuKuangQ != 0)
                        {
                            // Always true here, because the contact branch above already caught
                            // distances under 0.118. The else of this test cannot be reached from
                            // this path.
                            if (((transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude > 0.018f))
                            {
                                // The contact branch is the only place this class hides
                                // jinShuKuangNeiFu, and this class never shows it. A charged probe
                                // touching while jinShuKuangNeiZheng is hidden therefore switches
                                // this ring to the other layout.
                                if(phy_zenvano_028.instance.jinShuKuangNeiFu.gameObject.activeSelf)
                                {
                                    // The else below takes only a negative electroscope charge,
                                    // since zero was excluded above.
                                    if (phy_zenvano_028.instance.yanDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        // Two divisors give two swing rates for the same distance.
                                        // With yanDianQiQMax = 10 at 0.218, this gives 10 * 0.1 /
                                        // 0.2 = 5 degrees, and yanDianQiRightZheng just below gets
                                        // 10 * 0.1 / 0.3 = 3.33.
                                        phy_zenvano_028.instance.yanDianQiRightFu.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        // yanDianQiLeftZheng uses zuoChuDian's distance rather
                                        // than the probe's, so its angle does not follow the
                                        // probe.
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        // Hidden above and shown again here after setting its
                                        // angle. The net result in the frame is visible.
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(true);
                                        // The left box tilt is driven by the probe charge: Q = 10
                                        // gives -90 + 25 + 3 = -62 degrees. The right box is set
                                        // level. This nonzero x angle on the left box does not
                                        // change z, so the z == 0 gate at the top of Update still
                                        // holds.
                                        phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                        // The right box is levelled to all zeros here as the left
                                        // one tilts. The negative layout below does the reverse.
                                        phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(0, 0, 0);
                                    }
                                    else
                                    {
                                        // The left pair is hidden first and the right pair is
                                        // rotated while hidden. The right pair is then shown with
                                        // its fresh angles, so it ends visible on this path.
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(true);
                                        // In this ring the probe is more than 0.118 from the ball,
                                        // so the bracket is negative and the sign flips. Q = 10 at
                                        // 0.218 gives -10 * (-0.1) / 0.1 = +10 degrees.
                                        phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        // If zuoChuDian sits exactly 0.118 from the ball, this
                                        // angle is zero whatever the probe charge.
                                        phy_zenvano_028.instance.yanDianQiLeftFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        // Shown-then-hidden markers end the frame hidden. Only
                                        // their rotations set above carry over.
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                        // The right box tilts by the electroscope charge here,
                                        // unlike the left box tilt in the yanDianQiQ > 0 branch
                                        // above, which uses the probe charge. The left box is
                                        // levelled.
                                        phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQ * 2.5f) + 3, -90, 90);
                                        phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(0, 0, 0);
                                    }
                                }
                                else
                                {
                                    // This is the path where jinShuKuangNeiFu is hidden. The sign
                                    // of the electroscope charge picks the layout, and a zero
                                    // charge is excluded by the yanDianQiQ != 0 test above.
                                    if(phy_zenvano_028.instance.yanDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        // The bracket uses 0.118 although the probe is in the
                                        // ring, so yanDianQiQ = 10 at 0.218 gives 10 * (-0.1) /
                                        // 0.1 = -10 degrees. The marker is hidden on this path, so
                                        // only the angle is kept.
                                        phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        // The left box tilt here comes from yanDianQiQMax, not the
                                        // live charge: a maximum of 10 gives -62 degrees on x.
                                        // This path does not touch the right box, which keeps its
                                        // last angle.
                                        phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQMax * 2.5f) + 3, 90, -90);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        // The left pair is shown while the right pair and both
                                        // main markers are hidden. The probe-sign split below then
                                        // shows main markers again as needed.
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                                        // The nested probe-sign split. Its else also takes a probe
                                        // charge of 0.
                                        if(phy_zenvano_028.instance.quDianQiQ > 0)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                            // The world y of the cage, not of the probe, decides
                                            // whether the induced Fu marker is shown.
                                            if (phy_zenvano_028.instance.jinShuKuang.position.y < 0.5f)
                                            {
                                                phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                                // Driven by the cage maximum and zuoChuDian's x gap
                                                // from the cage. jinShuKuangQMax = 10 with a gap of
                                                // 0.1 gives 10 * 0.2 / 0.1 = 20 degrees.
                                                phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_zenvano_028.instance.zuoChuDian.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                            }
                                            else
                                            {
                                                phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                            }
                                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                            // Q = 10 at 0.218 from the ball gives -10 * 0.1 / 0.2
                                            // = -5 degrees. yanDianQiZheng below, with
                                            // yanDianQiQMax = 10, gets +5, so the main pair
                                            // spreads symmetrically.
                                            phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.yanDianQiZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                            // A positive probe hides jinShuQiuFu and shows
                                            // jinShuQiuZheng. The else branch shows Fu and ends
                                            // with Zheng hidden.
                                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                                            // Negated probe charge on the Zheng marker here, while
                                            // the positive contact branch above used the positive
                                            // charge. The two paths turn it in opposite directions
                                            // for the same probe.
                                            phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                        }
                                        else
                                        {
                                            // Reached for a negative or zero probe. With a zero
                                            // probe, every probe-scaled angle in this branch is
                                            // zero.
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                            // Negated so that a negative probe gives a positive
                                            // angle, as in the negative contact branch above.
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(true);
                                            // This angle uses zuoChuDian's distance with the 0.318
                                            // bracket and a divisor of 0.3, not the probe distance
                                            // used in the positive branch. The marker is hidden
                                            // again at the end of this branch, so only the angle
                                            // remains.
                                            phy_zenvano_028.instance.yanDianQiZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                            // Divided by 0.3 here against 0.2 in the positive-probe
                                            // branch above, so the negative case swings less. With
                                            // Q = -10 at distance 0.218: -10 * 0.1 / 0.3 = -3.33
                                            // degrees.
                                            phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                            // Set twice in this branch (above and here). The
                                            // rotation below overrides the earlier one, and the
                                            // two have opposite signs.
                                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                        }
                                        // Runs after either probe-sign branch, so
                                        // jinShuKuangGanYingFu always ends visible on this path,
                                        // even when the 0.5 height gate above hid it.
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                    }
                                    else if (phy_zenvano_028.instance.yanDianQiQ < 0)
                                    {
                                        // A negative electroscope hides almost every marker in
                                        // this layout. Of the markers it touches, only jinShuQiuFu
                                        // ends the frame visible, plus jinShuKuangGanYingZheng for
                                        // a positive probe; a zero probe leaves that one as it
                                        // was.
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        // LeftFu and LeftZheng get the same angle: Q = 10 at 0.218
                                        // gives -10 * 0.1 / 0.2 = -5 degrees. Both end the frame
                                        // hidden.
                                        phy_zenvano_028.instance.yanDianQiLeftFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                        phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);

                                        // Visibility set here is overridden just below for
                                        // jinShuKuangGanYingFu, so only jinShuKuangGanYingZheng
                                        // keeps the result of this split.
                                        if(phy_zenvano_028.instance.quDianQiQ > 0)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        }
                                        else if (phy_zenvano_028.instance.quDianQiQ < 0)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        }

                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);

                                        // Tilted by the probe's magnitude, so a probe of 10 or -10
                                        // both give -62. This path leaves the left box at its last
                                        // angle.
                                        phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, -90, 90);

                                        phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);

                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                    }
                                }
                            }
                            else
                            {
                                // This block mirrors the jinShuKuangNeiFu if/else above but
                                // tests jinShuKuangNeiZheng. It is only entered at distances of
                                // 0.018 or less, which the contact branch already takes.
                                if (phy_zenvano_028.instance.jinShuKuangNeiZheng.gameObject.activeSelf)
                                {
                                    // The same sequence as the positive-electroscope layout under
                                    // the jinShuKuangNeiFu test: hide and rotate the right pair,
                                    // show the left pair, tilt the left box by the probe charge
                                    // and level the right box.
                                    if (phy_zenvano_028.instance.yanDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightFu.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(true);
                                        // A probe charge of 10 tilts this box to -62 on x, while y
                                        // and z stay at 90 and -90.
                                        phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                        phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(0, 0, 0);
                                    }
                                    else
                                    {
                                        // The same steps as the negative-electroscope layout under
                                        // the jinShuKuangNeiFu test. The right pair ends shown and
                                        // the left pair hidden, and the right box tilts by the
                                        // electroscope charge while the left one is levelled.
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                        // yanDianQiQ = -4 gives -90 + 10 + 3 = -77 on x.
                                        phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQ * 2.5f) + 3, -90, 90);
                                        phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(0, 0, 0);
                                    }
                                }
                                else
                                {
                                    // The same steps as the jinShuKuangNeiFu-hidden layout, except
                                    // that there is no 0.5 height test here. The induced Fu marker
                                    // is shown for any positive probe.
                                    if (phy_zenvano_028.instance.yanDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        // yanDianQiQ = 10 at a distance of 0.018 gives 10 * 0.1 /
                                        // 0.1 = 10 degrees. The marker is hidden, so only the
                                        // angle carries over.
                                        phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQMax * 2.5f) + 3, 90, -90);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                        phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                                        if (phy_zenvano_028.instance.quDianQiQ > 0)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                            // For a positive probe both induced cage markers are
                                            // shown, GanYingZheng scaled by the probe charge and
                                            // GanYingFu by the cage maximum.
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_zenvano_028.instance.zuoChuDian.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.yanDianQiZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                        }
                                        else
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.yanDianQiZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.3f, 0f);
                                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                        }
                                        // As in the jinShuKuangNeiFu-hidden path above, this
                                        // forces jinShuKuangGanYingFu visible after the probe-sign
                                        // split.
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                    }
                                    else if (phy_zenvano_028.instance.yanDianQiQ < 0)
                                    {
                                        // Matches the negative-electroscope layout above: most
                                        // markers are hidden, jinShuQiuFu is shown, and the right
                                        // box tilts by the probe's magnitude.
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                        phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);

                                        if(phy_zenvano_028.instance.quDianQiQ > 0)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        }
                                        else if (phy_zenvano_028.instance.quDianQiQ < 0)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        }

                                        // As in the jinShuKuangNeiFu-hidden path above, this
                                        // hides jinShuKuangGanYingFu whatever the sign set above.
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);

                                        // A probe charge of -10 gives -90 + 25 + 3 = -62 on x.
                                        phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, -90, 90);

                                        phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);

                                        phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                        phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // The tilt comes from the electroscope charge alone, without the +3 used by the other
            // tilts. yanDianQiQ = 10 or -10 gives -90 + 25 = -65, and zero gives -90.
            phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQ * 2.5f), 90, -90);
            // The right box mirrors the left, with y and z of -90 and 90, so both open by the same
            // amount.
            phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQ * 2.5f), -90, 90);
        }
        // Runs whether or not the probe is at rest. A probe at or right of the cage on x skips it,
        // so the cage markers then keep whatever the electroscope block set.
        if(transform.position.x < phy_zenvano_028.instance.jinShuKuang.position.x)
        {
            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
            // The probe charge is negated here: Q = 10 with an x gap of 0.2 gives -10 * 0.2 / 0.1
            // = -20 degrees. Branches further down this block may overwrite it in the same frame.
            phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
            // Only rotated here, not shown. Its visibility comes from the branches below or from
            // earlier state.
            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_zenvano_028.instance.zuoChuDian.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
            // Written every frame on this side from yanDianQiQMax and zuoChuDian, independent of
            // the probe. Several branches below overwrite it with their own formulas.
            phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
            // The gap here is measured on x only, unlike the 3D distances to the ball used in the
            // nested tests.
            if(Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x) < 0.3f)
            {
                // Requires a charged cage and, on the next line, a charged electroscope. Otherwise
                // only the non-contact path in this test's else (uncharged cage) runs.
                if(phy_zenvano_028.instance.jinShuKuangQ != 0)
                {
                    if(phy_zenvano_028.instance.yanDianQiQ != 0)
                    {
                        // Unlike the ring test in the electroscope block, this test is not nested
                        // under a contact test, so both sides can run. A distance of 0.018 or less
                        // goes to the jinShuKuangNeiZheng layout further down.
                        if(((transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude > 0.018f))
                        {
                            // jinShuKuangNeiFu's visibility, which only the contact branch changes
                            // in this class, chooses between two layout sets.
                            if(phy_zenvano_028.instance.jinShuKuangNeiFu.gameObject.activeSelf)
                            {
                                if(phy_zenvano_028.instance.yanDianQiQ > 0)
                                {
                                    phy_zenvano_028.instance.yanDianQiRightFu.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                    // Tilted by the probe charge rather than the electroscope
                                    // charge. This path leaves the right box unchanged.
                                    phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    // Rotated while hidden; both jinShuQiuZheng hides in this
                                    // branch keep it off at the end.
                                    phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0);
                                    // A probe charge above 1 shows the induced Zheng marker. A
                                    // charge of 1 or less, including zero and negative values,
                                    // takes the else.
                                    if(phy_zenvano_028.instance.quDianQiQ > 1)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                        // The same 0.5 height gate as in the approach zone above.
                                        if (phy_zenvano_028.instance.jinShuKuang.position.y < 0.5f)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        }
                                        else
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        }
                                    }
                                    else
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        // Q = -10 with an x gap of 0.2 gives 10 * 0.2 / 0.1 = 20
                                        // degrees.
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                    }
                                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                    phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                    // Set to visible after being hidden above, so jinShuQiuFu
                                    // ends visible with the rotation set just after that.
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);

                                    // For a positive electroscope on this path, the left Fu marker
                                    // ends hidden and the left Zheng marker visible.
                                    phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);

                                }
                                else if(phy_zenvano_028.instance.yanDianQiQ < 0)
                                {
                                    // Rotated and then hidden later in this branch, so only the
                                    // angle survives. Nothing after this in the cage block changes
                                    // yanDianQiFu's visibility.
                                    phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                    phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                    phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);

                                    // Overridden on the next lines: jinShuKuangGanYingFu is hidden
                                    // right after this split whatever the sign, so only
                                    // jinShuKuangGanYingZheng keeps this result.
                                    if(phy_zenvano_028.instance.quDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                    }
                                    else if (phy_zenvano_028.instance.quDianQiQ < 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                    }
                                    phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                    // On this path both boxes tilt by the probe magnitude, so they
                                    // open by the same amount.
                                    phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, -90, 90);

                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    // Shown then hidden two lines below, so jinShuQiuFu ends hidden
                                    // on this path.
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.jinShuKuangFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                }
                                // Runs after either electroscope sign, since a zero charge cannot
                                // reach here. It resets yanDianQiRightZheng's angle to the
                                // zuoChuDian formula.
                                phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            }
                            else
                            {
                                // This tests the electroscope sign, as the else-if below does.
                                // The sign of the electroscope charge picks the layout.
                                if(phy_zenvano_028.instance.yanDianQiQ > 0)
                                {
                                    // No contact test bounds this block, so the distance can be
                                    // under 0.118 and the sign depends on it. yanDianQiQ = 10
                                    // gives 5 at 0.068 and -10 at 0.218.
                                    phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.yanDianQiQMax * 2.5f) + 3, 90, -90);
                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuZheng.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                    // Hidden here but shown again after the electroscope-sign
                                    // split, so jinShuKuangZheng ends visible on this path.
                                    phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                    // The probe sign picks the induced cage layout; the else below
                                    // takes a probe charge of 0 or less.
                                    if(phy_zenvano_028.instance.quDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                        if (phy_zenvano_028.instance.jinShuKuang.position.y < 0.5f)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        }
                                        else
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        }
                                    
                                    }
                                    else
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        // This rotates jinShuKuangGanYingZheng while hiding it.
                                        // The jinShuKuangGanYingFu shown just above keeps the
                                        // angle set at the top of this cage block in the same
                                        // frame.
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                    }
                                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                    // The distance here is the probe's, not zuoChuDian's as at
                                    // the end of the jinShuKuangNeiFu-visible layout above.
                                    phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                }
                                else if(phy_zenvano_028.instance.yanDianQiQ < 0)
                                {
                                    // For a negative electroscope the layout matches the one under
                                    // a visible jinShuKuangNeiFu: most markers are hidden and both
                                    // boxes tilt by the probe magnitude.
                                    phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                    phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                    phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);

                                    if(phy_zenvano_028.instance.quDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                    }
                                    else if (phy_zenvano_028.instance.quDianQiQ < 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                    }
                                    phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                    phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, -90, 90);

                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.jinShuKuangFu.gameObject.SetActive(false);
                                    // Shown two lines up and hidden here, so jinShuQiuFu ends
                                    // hidden on this path.
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                }

                                phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(true);
                                // Uses the maximum electroscope charge and zuoChuDian's distance
                                // from the ball, the same formula as at the top of this block.
                                phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            }
                            
                            // This tail runs after both layouts. yanDianQiZheng ends hidden
                            // whatever earlier code in the frame set, and jinShuQiuFu's angle is
                            // reset to the negated-probe formula, overriding any angle written
                            // above.
                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                        }
                        else
                        {
                            // Reached only when the probe is within 0.018 of the ball. It mirrors
                            // the jinShuKuangNeiFu if/else in the > 0.018 branch above, keyed on
                            // jinShuKuangNeiZheng.
                            if(phy_zenvano_028.instance.jinShuKuangNeiZheng.gameObject.activeSelf)
                            {
                                if(phy_zenvano_028.instance.yanDianQiQ > 0)
                                {
                                    phy_zenvano_028.instance.yanDianQiRightFu.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                    // The same sequence as the jinShuKuangNeiFu-visible layout in
                                    // the branch above. Here the induced Fu angle is also written
                                    // when the cage is below 0.5, and the probe threshold differs
                                    // as noted below.
                                    phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0);
                                    // Threshold 0 here against 1 in the jinShuKuangNeiFu-visible
                                    // layout above, so a probe charge in (0, 1] lays out
                                    // differently on the two paths.
                                    if(phy_zenvano_028.instance.quDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                        if (phy_zenvano_028.instance.jinShuKuang.position.y < 0.5f)
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_zenvano_028.instance.zuoChuDian.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                        }
                                        else
                                        {
                                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        }
                                    
                                    }
                                    else
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                    }
                                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                    phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);

                                    phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);

                                }
                                else if(phy_zenvano_028.instance.yanDianQiQ < 0)
                                {
                                    // The same steps as the negative-electroscope layout in the
                                    // branch for distances over 0.018.
                                    phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                                    phy_zenvano_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, 90, -90);
                                    phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);

                                    if(phy_zenvano_028.instance.quDianQiQ > 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                    }
                                    else if (phy_zenvano_028.instance.quDianQiQ < 0)
                                    {
                                        phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                        phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                                    }
                                    phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                                    phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, -90, 90);

                                    phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                                    phy_zenvano_028.instance.jinShuKuangFu.gameObject.SetActive(false);
                                    phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                                }

                                // jinShuKuangZheng ends visible after either electroscope sign,
                                // overriding its hide in the positive layout.
                                phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(true);
                                // Uses the maximum electroscope charge and zuoChuDian's distance
                                // from the ball, as the other layout does.
                                phy_zenvano_028.instance.yanDianQiFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            }
                            
                            // The same tail as the branch for distances over 0.018.
                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                            phy_zenvano_028.instance.jinShuQiuFu.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                        }
                        

                    }
                    else
                    {
                        // For an uncharged electroscope, this branch changes markers only when the
                        // probe is positive and jinShuKuangNeiZheng is hidden. It then shows both
                        // induced cage markers.
                        if(!phy_zenvano_028.instance.jinShuKuangNeiZheng.gameObject.activeSelf)
                        {
                            if(phy_zenvano_028.instance.quDianQiQ > 0)
                            {
                                phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                                // The positive probe charge overrides the negated angle set at the
                                // top of this block. Q = 10 with an x gap of 0.2 gives +20 instead
                                // of -20.
                                phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(true);
                                phy_zenvano_028.instance.jinShuKuangGanYingFu.transform.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, phy_zenvano_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_zenvano_028.instance.zuoChuDian.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                                // Only the angle of yanDianQiRightZheng changes here; its
                                // visibility stays as it was.
                                phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQMax * (0.118f - (phy_zenvano_028.instance.zuoChuDian.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            }
                        }
                    }
                }
                else
                {
                    // For an uncharged cage, the probe sign picks one of two layouts. A zero probe
                    // or a visible jinShuKuangNeiZheng changes nothing more here.
                    if (!phy_zenvano_028.instance.jinShuKuangNeiZheng.gameObject.activeSelf)
                    {
                        if (phy_zenvano_028.instance.quDianQiQ > 0)
                        {
                            phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                            // yanDianQiQ = 10 at 0.068 gives 10 * 0.05 / 0.1 = 5 degrees. The
                            // marker is hidden, so only the angle carries over.
                            phy_zenvano_028.instance.yanDianQiRightFu.transform.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.yanDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                            // Rotated while hidden, with the positive probe charge. jinShuQiuFu is
                            // the one shown on this path.
                            phy_zenvano_028.instance.jinShuQiuZheng.localEulerAngles = new Vector3(0f, phy_zenvano_028.instance.quDianQiQ * (0.118f - (transform.position - phy_zenvano_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, 0f);
                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(true);
                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);

                            // Negated probe charge, as at the top of this jinShuKuang block. The
                            // rotation is set before the marker is shown on the next line so it
                            // does not appear with a stale pose.
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.jinShuKuangQMax * 2.5f) + 3, -phy_zenvano_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x - phy_zenvano_028.instance.jinShuKuang.position.x)) / 0.1f, 0);
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(true);
                        }
                        else if (phy_zenvano_028.instance.quDianQiQ < 0)
                        {
                            phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiLeftFu.transform.localEulerAngles = new Vector3(0f, -phy_zenvano_028.instance.quDianQiQ * (0.318f - (transform.position - phy_zenvano_028.instance.yanDianQiBall.position).magnitude) / 0.2f, 0f);
                            // The negative probe clears most markers, then re-shows only
                            // jinShuQiuFu near the end of this branch and tilts the right box.
                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuKuangGanYingZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiFu.gameObject.SetActive(false);

                            phy_zenvano_028.instance.jinShuKuangGanYingFu.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                            // The right box is tilted by the probe magnitude: Q = -10 gives -62 on
                            // x.
                            phy_zenvano_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_zenvano_028.instance.quDianQiQ * 2.5f) + 3, -90, 90);

                            phy_zenvano_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.jinShuQiuFu.gameObject.SetActive(true);

                            phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                            phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);

                            phy_zenvano_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                // Unity reports localEulerAngles in the 0 to 360 range, so this holds only when
                // the y angle is exactly 0. An angle written as -5 reads back as 355 and keeps the
                // right markers visible.
                if(phy_zenvano_028.instance.yanDianQiRightZheng.localEulerAngles.y == 0f)
                {
                    phy_zenvano_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                    phy_zenvano_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this when a trigger contact with another collider begins. The collider's name is
    /// compared with four strings returned by sIUofD4GjFdvBpIyHZ.AiVF0Wc6T. Only the first match
    /// runs, and a name matching none changes nothing.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if(other.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247820))
        {
            // Combines the electroscope and probe charges. yanDianQiQ = 2 with a probe of 10 gives
            // (2 + 10) * 2 / 3 = 8, and the probe then gets 4. A second touch with 8 and 4 gives
            // (8 + 4) * 2 / 3 = 8 again, so the pair settles.
            phy_zenvano_028.instance.yanDianQiQ = (phy_zenvano_028.instance.yanDianQiQ+phy_zenvano_028.instance.quDianQiQ)*2/3;
            // The probe keeps half the new electroscope value, 3.33 in the example above. This
            // line must stay after the one above because it reads the updated value.
            phy_zenvano_028.instance.quDianQiQ = phy_zenvano_028.instance.yanDianQiQ/2;
        }
        else if(other.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247842))
        {
            // The same two-thirds rule as for yanDianQiQ above, applied to the cage charge.
            phy_zenvano_028.instance.jinShuKuangQ = (phy_zenvano_028.instance.jinShuKuangQ+phy_zenvano_028.instance.quDianQiQ)*2/3;
            // jinShuKuangQ = 5 with a probe of 4 gives (5 + 4) * 2 / 3 = 6, so the probe drops to
            // 3. As with the electroscope, the cage value must be written before this line reads
            // it.
            phy_zenvano_028.instance.quDianQiQ = phy_zenvano_028.instance.jinShuKuangQ/2;
        }
        else if(other.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245152))
        {
            // Setting the probe charge needs speedSlider's value above zero; otherwise touching
            // this collider leaves the charge unchanged. The new value replaces the old one
            // outright rather than adding to it.
            if(phy_zenvano_028.instance.speedSlider.value > 0)
            {
                phy_zenvano_028.instance.quDianQiQ = 10;
            }
        }
        else if(other.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245176))
        {
            if(phy_zenvano_028.instance.speedSlider.value > 0)
            {
                // The negative counterpart of the branch above, with the same slider condition.
                phy_zenvano_028.instance.quDianQiQ = -10;
            }
        }
    }
}
