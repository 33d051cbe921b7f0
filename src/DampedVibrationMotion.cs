/*
 * Moves Current toward Balance in a swinging, shrinking oscillation kept inside [RangeMin,
 * RangeMax]. Call SetRange and SetK before ResetTarget, then call Move once per frame; its steps
 * scale with Time.deltaTime. The private sta and dst fields hold the start and turning point of
 * the current swing. Each time Current reaches dst, the next turning point is placed past Balance
 * at (2 - K) times the remaining gap, so every swing is (1 - K) times the previous one. Once a
 * swing is shorter than 0.001, Current snaps to Balance.
 */
using UnityEngine;

public class DampedVibrationMotion
{
    public float Balance
    {
        get;
        private set;
    }
    public float Current
    {
        get;
        private set;
    }
    public float RangeMin
    {
        get;
        private set;
    }
    public float RangeMax
    {
        get;
        private set;
    }
    public float K
    {
        get;
        private set;
    }
    public float Speed
    {
        get;
        private set;
    }

    /// <summary>
    /// 设置阻尼振动的活动范围
    /// </summary>
    public void SetRange(float a, float b)
    {
        this.RangeMin = Mathf.Min(a, b);
        this.RangeMax = Mathf.Max(a, b);
    }

    /// <summary>
    /// 获得关键值是否已经达成
    /// </summary>
    public bool IsStable()
    {
        // This is an exact float comparison. It becomes true after Move snaps Current to Balance,
        // or when ResetTarget is given equal values.
        return this.Balance == this.Current;
    }

    /// <summary>
    /// 设置K值
    /// </summary>
    public void SetK(float k)
    {
        // K is kept within [0, 1]. With K = 1 the first turning point is Balance itself, so there
        // is no overshoot. With K = 0.5, Current 0 and Balance 10, dst is 15.
        if (k <= 0f)
        {
            k = 0f;
        }
        if (k > 1f)
        {
            k = 1f;
        }
        this.K = k;
    }

    /// <summary>
    /// 设置新的关键值
    /// </summary>
    public void ResetTarget(float cur, float bal)
    {
        if (cur < this.RangeMin)
        {
            cur = this.RangeMin;
        }
        else
        {
            if (cur > this.RangeMax)
            {
                cur = this.RangeMax;
            }
        }
        if (bal < this.RangeMin)
        {
            bal = this.RangeMin;
        }
        else
        {
            if (bal > this.RangeMax)
            {
                bal = this.RangeMax;
            }
        }
        this.Current = cur;
        this.Balance = bal;
        this.sta = this.Current;
        // The first turning point overshoots Balance by (1 - K) of the gap. If the range clips it,
        // Move uses the plain approach branch instead.
        this.dst = this.Current + (this.Balance - this.Current) * (2f - this.K);
        if (this.dst < this.RangeMin)
        {
            this.dst = this.RangeMin;
        }
        else
        {
            if (this.dst > this.RangeMax)
            {
                this.dst = this.RangeMax;
            }
        }
    }

    /// <summary>
    /// 触发关键值变化
    /// </summary>
    public float Move()
    {
        if (this.dst == this.RangeMax || this.dst == this.RangeMin)
        {
            // Here Current closes a fraction min(1, (2 - K) / 2 * 100 * deltaTime) of the gap each
            // frame. For example, K = 1 and deltaTime 0.01 give 0.5, which halves the gap every
            // frame.
            this.Current += (this.Balance - this.Current) * Mathf.Min(1f, (2f - this.K) / 2f * 100f * Time.deltaTime);
            if (this.Current > this.RangeMax)
            {
                this.Current = this.RangeMax;
            }
            else
            {
                if (this.Current < this.RangeMin)
                {
                    this.Current = this.RangeMin;
                }
            }
            return this.Current;
        }
        if (this.sta < this.dst)
        {
            // Before passing Balance, the step grows with the distance already travelled from sta.
            // After passing it, the step shrinks with the distance left to dst. The 0.05 keeps the
            // step nonzero at both ends.
            if (this.Current < this.Balance)
            {
                this.Current += (this.Current - this.sta + 0.05f) * this.Speed * 100f * Time.deltaTime;
            }
            else
            {
                this.Current += (this.dst - this.Current + 0.05f) * this.Speed * 100f * Time.deltaTime;
            }
            if (this.Current >= this.dst)
            {
                // Reaching dst ends this swing. The old turning point becomes sta, and the new dst
                // lies on the far side of Balance.
                this.Current = this.dst;
                this.sta = this.Current;
                this.dst = this.Current + (this.Balance - this.Current) * (2f - this.K);
            }
        }
        else
        {
            // When sta equals dst, neither branch changes Current.
            if (this.sta > this.dst)
            {
                if (this.Current > this.Balance)
                {
                    this.Current += -(this.sta - this.Current + 0.05f) * this.Speed * 100f * Time.deltaTime;
                }
                else
                {
                    this.Current += -(this.Current - this.dst + 0.05f) * this.Speed * 100f * Time.deltaTime;
                }
                if (this.Current <= this.dst)
                {
                    this.Current = this.dst;
                    this.sta = this.Current;
                    this.dst = this.Current + (this.Balance - this.Current) * (2f - this.K);
                }
            }
        }
        // A swing shorter than 0.001 ends the motion. Setting all three values to Balance makes
        // IsStable true.
        if (Mathf.Abs(this.dst - this.sta) < 0.001)
        {
            this.Current = this.Balance;
            this.sta = this.Balance;
            this.dst = this.Balance;
        }
        return this.Current;
    }

    private float sta;
    private float dst;
}
