/*
 * Times two sliders passing through two light gates on every physics step, once before a collision
 * and once after it, and writes the four readings to text fields. For each slider and phase, a
 * timer grows by half a physics step while the slider's x lies inside either gate's window. When
 * the slider leaves, the shown value becomes the shutter width divided by the slider's speed, and
 * a flag stops further updates. Speeds come from v1Slider and v2Slider before the collision and
 * from v1Late and v2Late after it. Every shown value is also passed to SetNumber, and nothing here
 * clears the flags or timers.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_100 : MonoBehaviour {

    private void FixedUpdate()
    {
        // Nothing is timed until isStart is set. isPengZhuang then picks the phase, so once it
        // turns true the t11 and t21 readings stop changing, finished or not.
        if (isStart)
        {
            if (!isPengZhuang)
            {
                if (!isRecordT11)
                {
                    // A gate's window is open at both ends, zheGuangPian wide and centred on the
                    // gate's x. For example, a gate at 3 with zheGuangPian 0.1 covers 2.95 < x <
                    // 3.05. Either gate counts, and the flag set on leaving means only the first
                    // gate passed gives the reading.
                    if ((left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))//左滑块正在通过光幕
                    {
                        // Each step inside adds half the fixed step, for example 0.01 for a 0.02 s
                        // step, and the running total is shown to two decimals.
                        t11 += Time.fixedDeltaTime / 2;
                        leftText1.text = string.Format(@"{0:F2}", t11);
                        leftText1.gameObject.SetActive(true);
                        SetNumber(t11);
                    }
                    else if (t11 > 0)//左滑块已通过光幕
                    {
                        // t11 > 0 means the slider was inside on an earlier step. The final figure
                        // is recomputed from width over the set speed rather than the running
                        // total: 0.1 / -0.5 gives 0.20, and Abs drops the sign of leftward motion.
                        isRecordT11 = true;
                        leftText1.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v1Slider.value));
                        leftText1.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v1Slider.value));
                    }
                }

                if (!isRecordT21)
                {
                    // The right slider runs the same check against both gates with its own timer
                    // and flag, so the two readings finish independently.
                    if ((right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))//右滑块正在通过光幕
                    {
                        t21 += Time.fixedDeltaTime / 2;
                        rightText1.text = string.Format(@"{0:F2}", t21);
                        rightText1.gameObject.SetActive(true);
                        SetNumber(t21);
                    }
                    else if (t21 > 0)//右滑块已通过光幕
                    {
                        isRecordT21 = true;
                        rightText1.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v2Slider.value));
                        rightText1.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v2Slider.value));
                    }
                }
            }
            else
            {
                if (!isRecordT12)
                {
                    if ((left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))//碰撞后左滑块正在通过光幕
                    {
                        // With zero post-collision speed the timer does not advance, so a slider
                        // that stops inside a gate shows nothing new.
                        if (v1Late != 0)
                        {
                            t12 += Time.fixedDeltaTime / 2;
                            leftText2.text = string.Format(@"{0:F2}", t12);
                            leftText2.gameObject.SetActive(true);
                            SetNumber(t12);
                        }
                    }
                    else if (t12 > 0)
                    {
                        // This branch is reached when t12 is positive while v1Late is zero. The
                        // flag stays unset, so the undefined text and a zero are written again on
                        // every later step.
                        if (v1Late == 0)
                        {
                            leftText2.text = string.Format(@"t1无定义");
                            SetNumber(0);
                        }
                        else
                        {
                            isRecordT12 = true;
                            leftText2.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v1Late));
                            leftText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                        }
                    }
                    else if (leftRigid.velocity.x > 0.0001f)//左滑块向右运动
                    {
                        // This branch is reached only when the slider is outside both gates and
                        // was never timed, as when one step carries it across a whole window.
                        // Moving right, it counts as crossed if at the collision it was left of
                        // the left gate and is now right of it. It also counts if it was between
                        // the gates and is now right of the right gate. The 0.0001 threshold
                        // leaves a nearly still slider alone.
                        if ((leftPengZhuangBackPosX < leftJiGuang.position.x - 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x + 0.5f * zheGuangPian)
                            || (leftPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian && leftPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x + 0.5f * zheGuangPian))
                        {
                            isRecordT12 = true;
                            leftText2.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v1Late));
                            leftText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                        }
                    }
                    else if (leftRigid.velocity.x < -0.0001f)//左滑块向左运动
                    {
                        // Moving left mirrors this: from right of the right gate to left of it, or
                        // from between the gates to left of the left gate.
                        if ((leftPengZhuangBackPosX > rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x < rightJiGuang.position.x - 0.5f * zheGuangPian)
                            || (leftPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian && leftPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian && left.position.x < leftJiGuang.position.x - 0.5f * zheGuangPian))
                        {
                            isRecordT12 = true;
                            leftText2.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v1Late));
                            leftText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                        }
                    }
                }

                if (!isRecordT22)
                {
                    // The right slider's post-collision reading follows the same steps, using
                    // v2Late and rightPengZhuangBackPosX.
                    if ((right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))//碰撞后右滑块正在通过光幕
                    {
                        if (v2Late != 0)
                        {
                            t22 += Time.fixedDeltaTime / 2;
                            rightText2.text = string.Format(@"{0:F2}", t22);
                            rightText2.gameObject.SetActive(true);
                            SetNumber(t22);
                        }
                    }
                    else if (t22 > 0)
                    {
                        // As on the left, a zero speed leaves the flag unset, so this text repeats
                        // each step.
                        if (v2Late == 0)
                        {
                            rightText2.text = string.Format(@"t2无定义");
                            SetNumber(0);
                        }
                        else
                        {
                            isRecordT22 = true;
                            rightText2.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v2Late));
                            rightText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                        }
                    }
                    else if (rightRigid.velocity.x > 0.0001f)//右滑块向右运动
                    {
                        // Here too the crossing test only runs while t22 is still zero, catching a
                        // window jumped over in a single step.
                        if ((rightPengZhuangBackPosX < leftJiGuang.position.x - 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x + 0.5f * zheGuangPian)
                            || (rightPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian && rightPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x + 0.5f * zheGuangPian))
                        {
                            isRecordT22 = true;
                            rightText2.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v2Late));
                            rightText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                        }
                    }
                    else if (rightRigid.velocity.x < -0.0001f)//右滑块向左运动
                    {
                        if ((rightPengZhuangBackPosX > rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x < rightJiGuang.position.x - 0.5f * zheGuangPian)
                            || (rightPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian && rightPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian && right.position.x < leftJiGuang.position.x - 0.5f * zheGuangPian))
                        {
                            isRecordT22 = true;
                            rightText2.text = string.Format(@"{0:F2}", Mathf.Abs(zheGuangPian / v2Late));
                            rightText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                        }
                    }
                }
            }
        }
    }
}
