/*
 * Drives an electrometer needle from which wire ends touch the meter and from where two plates and
 * a dielectric sit. A separate trigger object forwards collider events to TriggerEnter and
 * TriggerExit, which fill an upper and a lower contact slot and update the wire displays.
 * Connecting the left wire up and the right wire down, in either order, calls CheckState, which
 * can start lesson step 3. Each frame Update recomputes the reading through CalculateValue, which
 * eases the needle via ShowValue, and then rewrites the x limits on the TCControler through SetTC.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 静电计
/// </summary>
public class phy_zenvano_029_JingDianQi : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public Vector3 posFu;
    public Vector3 posZheng;
    public Vector3 rotFu;
    public Vector3 rotZheng;
    /// <summary>
    /// 电荷与线路的触发状态
    /// </summary>
    private enum State
    {
        /// <summary>
        /// 没在任何一条线路
        /// </summary>
        none,
        /// <summary>
        /// 碰撞到检流计所在的线路
        /// </summary>
        line1,
        /// <summary>
        /// 不在检流计所在的线路
        /// </summary>
        line2
    }

    /// <summary>
    /// 上线路状态
    /// </summary>
    private State up = State.none;
    /// <summary>
    /// 下线路状态
    /// </summary>
    private State down = State.none;

    /// <summary>
    /// 极板间已有电荷量
    /// </summary>
    public float a1 = 15;
    /// <summary>
    /// Reduction from the horizontal gap between the plates, 0 to 15, subtracted from the reading.
    /// </summary>
    private float a2;
    /// <summary>
    /// 平行板间距离计算的电荷量
    /// </summary>
    private float a3;
    /// <summary>
    /// Term from the right plate's rotation, 0 to 10, added to the reading.
    /// </summary>
    private float a4;
    /// <summary>
    /// Term from the dielectric's height away from the plates, 0 to 15, subtracted from the
    /// reading.
    /// </summary>
    private float a5 = 0;

    /// <summary>
    /// 仪表显示的电荷量
    /// </summary>
    private float value = 0;

    /// <summary>
    /// 表针
    /// </summary>
    public Transform zhiZhen;
    /// <summary>
    /// 是否在移动中
    /// </summary>
    private bool isMoving = false;
    /// <summary>
    /// Component whose min.x and max.x limits SetTC rewrites every frame.
    /// </summary>
    private TCControler tc;
    private Rigidbody rb;

    public phy_zenvano_029_LineMgr1 line1;                      //上导线显示控制
    public phy_zenvano_029_LineMgr1 line2;                      //下导线显示控制

    public phy_zenvano_029_DianRongQiRight dianRongQiRight;     //下极板
    public phy_zenvano_029_DianRongQiLeft dianRongQiLeft;       //上极板
    public phy_zenvano_029_DianJieZhi dianJieZhi;               //电介质

    private float min;      //电介质可移动的最小值

    private float max;      //电介质可移动的最大值

    private bool doesChange_TC;     //是否需要修改电介质移动的范围

    void Start()
    {
        zhiZhen.localEulerAngles = Vector3.zero;
        up = down = State.none;
        rb = GetComponent<Rigidbody>();
        tc = GetComponent<TCControler>();

        isMoving = false;

        value = 0;
        min = 0;
        max = 0;
    }

    void Update()
    {
        // Clears velocity every frame so physics cannot keep the meter moving between frames.
        rb.velocity = Vector3.zero;
        CalculateValue();

        // Mouse state 1 with layer 8 counts as dragging; on release the layer goes back to 0 and
        // ShowLine.UseObj is cleared.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            isMoving = true;
        }
        else if (isMoving)
        {
            isMoving = false;
            gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        // With the dielectric above 0.4, only the upper limit follows the left plate: a left plate
        // at x = -0.2 gives max -0.25, and 0 is the ceiling.
        if (dianJieZhi.transform.position.y > 0.4f)
        {
            max = Mathf.Min(0, dianRongQiLeft.transform.position.x - 0.05f);
            SetTC(-1, max);
        }
        else
        {
            Vector3 t = dianJieZhi.transform.position;
            // With the dielectric to the left, min stays 0.1 right of it but not below -0.87; a
            // dielectric at x = -0.5 gives min -0.4.
            if (t.x < transform.position.x)
            {
                min = Mathf.Max(-0.87f, dianJieZhi.transform.position.x + 0.1f);
                max = Mathf.Min(0, dianRongQiLeft.transform.position.x - 0.05f);
                SetTC(min, max);
            }
            else
            {
                // With the dielectric to the right, max stays 0.1 left of it and 0.05 left of the
                // left plate, and never above 0.
                max = Mathf.Min(0, dianJieZhi.transform.position.x - 0.1f, dianRongQiLeft.transform.position.x - 0.05f);
                SetTC(-1, max);
            }
        }
    }

    /// <summary>
    /// 计算当前指针应该显示的值
    /// </summary>
    public void CalculateValue()
    {
        // Every term is reset on each call, so a1's inspector value is overwritten and the reading
        // is 0 unless a branch below sets it.
        a1 = a2 = a3 = a4 = a5 = 0;

        if (up == State.line1 && dianRongQiRight.doesDaiDian)
        {
            a1 = 45;

            // Horizontal gap between the plates; the terms below apply only when the lower slot
            // holds line2 and the gap is at most 0.2.
            var t = dianRongQiRight.transform.position.x - dianRongQiLeft.transform.position.x;
            if (down == State.line2 && t <= 0.2f)
            {
                // a2 is 15 - 75t: t = 0 gives 15, t = 0.1 gives 7.5, t = 0.2 gives 0; a negative
                // gap clamps to 15.
                a2 = 15 - t * 5 * 15;
                a2 = Mathf.Clamp(a2, 0, 15);

                //平行板之间距离计算电荷 a3
                a3 = Mathf.Abs(dianRongQiRight.transform.position.y - dianRongQiLeft.transform.position.y) * 6.25f * 15;
                // Adds the right plate's depth offset: |z| = 0.07 gives 7.5. A vertical offset of
                // 0.08 gives another 7.5, and the sum is capped at 30.
                a3 += Mathf.Abs(dianRongQiRight.transform.position.z) / 0.14f * 15;
                a3 = Mathf.Clamp(a3, 0, 30);

                // Guards the division; a rotation of half of maxDeg gives a4 = 5.
                if (dianRongQiRight.maxDeg != 0)
                {
                    a4 = Mathf.Abs(dianRongQiRight.deg) / dianRongQiRight.maxDeg * 10f;
                }
                else
                {
                    a4 = 0;
                }
                a4 = Mathf.Clamp(a4, 0, 10);

                if (dianJieZhi.isBetween)
                {
                    // h is the plates' mid-height plus 0.4; a5 rises with the dielectric's
                    // vertical distance from h and reaches 15 at 0.27 away.
                    var h = (dianRongQiLeft.transform.position.y + dianRongQiRight.transform.position.y) * 0.5f + 0.4f;
                    Vector3 ps = dianJieZhi.transform.position;
                    a5 = Mathf.Abs(ps.y - h) / 0.27f * 15f;
                    a5 = Mathf.Clamp(a5, 0, 15);
                }
            }
        }
        else if (up == State.line2 && dianRongQiLeft.doesDaiDian)
        {
            // Through the right wire the reading is simply the left plate's fuValue.
            a1 = dianRongQiLeft.fuValue;
        }

        // Worked example: 45 - 7.5 + 10 + 5 - 0 = 52.5, used as the needle's z angle.
        value = (a1 - a2) + a3 + a4 - a5;

        //显示仪表
        ShowValue();
    }

    /// <summary>
    /// 表盘显示
    /// </summary>
    public void ShowValue()
    {
        Vector3 euler = zhiZhen.localEulerAngles;

        // The 0.1 tolerance stops endless tiny updates once the needle is close.
        if (Mathf.Abs(euler.z - value) > 0.1f)
        {
            // Moves 3% of the remaining gap each frame, so the needle's speed depends on frame
            // rate.
            zhiZhen.localEulerAngles = Vector3.Lerp(euler, new Vector3(0, 0, value), 0.03f);
        }
    }

    /// <summary>
    /// 设置电介质可移动的范围
    /// </summary>
    /// <param name="xMin"></param>
    /// <param name="xMax"></param>
    private void SetTC(float xMin, float xMax)
    {
        doesChange_TC = false;
        // The 0.01 tolerance means Refresh runs only when a limit really changes.
        if (Mathf.Abs(tc.min.x - xMin) > 0.01f)
        {
            doesChange_TC = true;
            tc.min.x = xMin;
        }
        if (Mathf.Abs(tc.max.x - xMax) > 0.01f)
        {
            doesChange_TC = true;
            tc.max.x = xMax;
        }
        if (doesChange_TC)
        {
            tc.Refresh();
        }
    }

    /// <summary>
    /// 在重新充电的过程中，解除两个电荷与导线的连接状态
    /// </summary>
    public void ChuMo()
    {
        // Forwards to whichever plate the upper slot's wire belongs to.
        if (up == State.line1)
        {
            dianRongQiRight.ChuMo();
        }
        if (up == State.line2)
        {
            dianRongQiLeft.ChuMo();
        }
    }

    /// <summary>
    /// 检测触发状态
    /// </summary>
    /// <param name="other"></param>
    public void TriggerEnter(Collider other)
    {
        // Contacts are ignored while the meter is being dragged.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            return;
        }

        // The contact's height picks the slot; TriggerExit uses the same 0.244 split.
        Vector3 ps = other.transform.position;
        // The entry height threshold (0.244) matches the exit threshold, so a contact exits from
        // the same wire it entered on.
        if (ps.y > 0.244f)
        {
            // A slot keeps its first contact; others are ignored until that one exits.
            if (up != State.none)
            {
                return;
            }

            if (other.name == "LeftCharge_Up")
            {
                up = State.line1;
                line1.EnterUp();
                CheckState();
            }
            else if (other.name == "RightCharge_Up")
            {
                up = State.line2;
                line2.EnterUp();
                value = 10;
            }
        }
        else
        {
            if (down != State.none)
            {
                return;
            }

            // Touching the left wire in the lower slot discharges a charged right plate and shows
            // the recharge prompt.
            if (other.name == "LeftCharge_Up")
            {
                down = State.line1;
                line1.EnterDown();
                if (dianRongQiRight.doesDaiDian)
                {
                    dianRongQiRight.QuDian();
                    phy_zenvano_029.TiShiChongXinChongDian();
                }
            }
            else if (other.name == "RightCharge_Up")
            {
                down = State.line2;
                line2.EnterDown();
                CheckState();
            }
        }
    }

    /// <summary>
    /// 取消触发状态
    /// </summary>
    /// <param name="other"></param>
    public void TriggerExit(Collider other)
    {
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            return;
        }

        Vector3 ps = other.transform.position;
        if (ps.y > 0.244f)
        {
            // A slot is cleared only by the exit of the same wire that filled it.
            if (other.name == "LeftCharge_Up")
            {
                if (up == State.line1)
                {
                    up = State.none;
                    line1.ExitUpDown();
                }
            }
            else if (other.name == "RightCharge_Up")
            {
                if (up == State.line2)
                {
                    up = State.none;
                    line2.ExitUpDown();
                    value = 0;
                }
            }
        }
        else
        {
            if (other.name == "LeftCharge_Up")
            {
                if (down == State.line1)
                {
                    down = State.none;
                    line1.ExitUpDown();
                }
            }
            else if (other.name == "RightCharge_Up")
            {
                if (down == State.line2)
                {
                    down = State.none;
                    line2.ExitUpDown();
                }
            }
        }
    }

    //检测当前所有接触状态
    public void CheckState()
    {
        // Both entry paths call this, so the connection order does not matter; the step advances
        // only from step2.
        if (up == State.line1 && down == State.line2)
        {
            if (phy_zenvano_029.instance.step == phy_zenvano_029.Step.step2)
            {
                phy_zenvano_029.instance.StartStep3();
            }
        }
    }
}
