/*
 * Drives a charge-sharing demonstration with two half conductors and a charge collector. Each
 * frame it pushes a charge value to each half's component (the stored charge if it is nonzero,
 * otherwise the induced charge), reads the collector's charge, and measures the collector's
 * distance to each half. It then picks state 0 or 1 from the distance kept by the lab control's
 * ObjectMove component, and updates induced and stored charges from distance.
 * ExchangDianliangRight and ExchangeDianliangLeft share charge between the collector and a half,
 * cap the collector at max_dianliang, and write its new charge back to the collector component.
 */
using UnityEngine;

public class phy_zenvano_023_ExchangeDianliang : MonoBehaviour
{
    /// <summary>
    /// 逻辑控制代码
    /// </summary>
    public GameObject labCtrl;

    /// <summary>
    /// 左半圆的脚本
    /// </summary>
    public GameObject left;

    /// <summary>
    /// 右半圆的脚本
    /// </summary>
    public GameObject right;

    /// <summary>
    /// 取电器脚本
    /// </summary>
    public GameObject qudianqi;

    //左电容器的感应电量
    public float ganying_left=0;
    //右电容器的感应电量
    public float ganying_right = -0;


    //左电容器的电量
    public float current_left = 0;
    //右电容器的电量
    public float current_right = 0;


    //取电器的电量
    private float current_qudianqi;

    /// <summary>
    /// 左半圆初始位置
    /// </summary>
    public Transform leftPosition;
    /// <summary>
    /// 右半圆初始位置
    /// </summary>
    public Transform rightPosition;


    /// <summary>
    /// Straight-line distances from the collector to each half's reference position, refreshed
    /// every Update.
    /// </summary>
    private float distanceLeft;
    private float distanceRight;


    /// <summary>
    /// Signed x offset of the collector from the left reference position; it is computed but only
    /// the right-side offset is tested below.
    /// </summary>
    private float distanceLeftX;

    /// <summary>
    /// 与右半圆中点的距离
    /// </summary>
    private float distanceRightX;

    /// <summary>
    /// 0 while the halves are together (daotiDistance at most 0.0343), 1 once they are apart;
    /// recomputed every frame.
    /// </summary>
    public int state = 0;

    /// <summary>
    /// Set in state 0 when the collector sits near the right half's centre in x, so both halves
    /// take the same sign; it stops the averaging branch and turns on per-half induction in state
    /// 1.
    /// </summary>
    public bool isMiddle=false;

    /// <summary>
    /// Set true in state 1 when a half has neither stored nor induced charge; a nonzero stored
    /// charge clears it again.
    /// </summary>
    public bool isLeftNull = false;

    public bool isRightNull;

    /// <summary>
    /// Marks a polarised induction in state 0, so that separating the halves freezes it into stored
    /// charge.
    /// </summary>
    public bool isganying = false;

    /// <summary>
    /// Snapshot of the last polarised induced charges, copied into current_left and current_right
    /// when state 1 begins.
    /// </summary>
    public float dianliangLeft;
    public float dianliangRight;

    private void Start()
    {

    }

    private void Update()
    {
        // A nonzero stored charge on the left decides for both halves while joined; when apart,
        // each half chooses independently.
        if (state == 0)
        {
            if (current_left == 0)
            {
                left.GetComponent<phy_zenvano_023_LeftDaoti>().current_dianliang_left = ganying_left;
                right.GetComponent<phy_zenvano_023_RightDaoti>().current_dianliang_right = ganying_right;
            }
            else
            {
                left.GetComponent<phy_zenvano_023_LeftDaoti>().current_dianliang_left = current_left;
                right.GetComponent<phy_zenvano_023_RightDaoti>().current_dianliang_right = current_right;
            }
        }
        else
        {
            if (current_left != 0)
            {
                left.GetComponent<phy_zenvano_023_LeftDaoti>().current_dianliang_left = current_left;
            }
            else
            {
                left.GetComponent<phy_zenvano_023_LeftDaoti>().current_dianliang_left = ganying_left;
            }
            if (current_right != 0)
            {
                right.GetComponent<phy_zenvano_023_RightDaoti>().current_dianliang_right = current_right;
            }
            else
            {
                right.GetComponent<phy_zenvano_023_RightDaoti>().current_dianliang_right = ganying_right;
            }
        }
        // The collector's charge is read again each frame, so the distance-based induction below
        // always uses its current value.
        current_qudianqi = qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian;


        //计算取电器与左半圆的距离
        distanceLeft = Vector3.Distance(qudianqi.transform.position, leftPosition.position);
        //计算取电器与右半圆的距离
        distanceRight = Vector3.Distance(qudianqi.transform.position, rightPosition.position);

        //计算左半圆极板的中点与取电器中的距离 
        distanceLeftX = qudianqi.transform.position.x - leftPosition.position.x;
        //计算右半圆极板的中点与取电器中的距离
        distanceRightX = qudianqi.transform.position.x - rightPosition.position.x;

        if (labCtrl.GetComponent<phy_zenvano_023_ObjectMove>().daotiDistance <= 0.0343f)
        {
            state = 0;
        }
        else
        {
            state = 1;
        }

        if (state == 0)
        {
            if (current_left == 0 && current_right == 0)
            {
                // Reach grows with the collector's charge, from 0.1 at zero charge to 0.25 at
                // max_dianliang.
                float range = Mathf.Lerp(0.1f, 0.25f, Mathf.Abs(current_qudianqi) / qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang);
                // An x offset outside -0.02 to 0.03 means the collector is off the right half's
                // centre, giving opposite charges on the two halves.
                if (distanceRightX < -0.02f || distanceRightX > 0.03f)
                {
                    //当取电器在右半极板范围内
                    if (distanceRight <= range && distanceRight >= 0.075f)
                    {
                        // Induced charge falls linearly from full at distance 0.075 to zero at
                        // range; for example, with charge at max, range is 0.25, and a distance of
                        // 0.15 gives -q*0.1/0.175, about -0.57q on the right and +0.57q on the
                        // left.
                        ganying_right = -current_qudianqi / (range - 0.075f) * (range - distanceRight);
                        ganying_left = -ganying_right;
                        isganying = true;
                        dianliangLeft = ganying_left;
                        dianliangRight = ganying_right;
                    }
                    //取电器脱离扇区范围
                    if (distanceRight > range)
                    {
                        ganying_left = 0;
                        ganying_right = 0;
                        isganying = false;
                    }
                    // Closer than 0.075 the induction is full: the left takes the collector's
                    // charge and the right takes its negative.
                    if (distanceRight < 0.075f)
                    {
                        ganying_left = current_qudianqi;
                        ganying_right = -current_qudianqi;
                        isganying = true;
                        dianliangLeft = ganying_left;
                        dianliangRight = ganying_right;
                    }
                    isMiddle = false;
                }
                else
                {
                    // Near the centre both halves get the same sign and ramp as above, and
                    // isganying stays false, so nothing is frozen on separation.
                    if (distanceRight <= range && distanceRight >= 0.075f)
                    {
                        ganying_left = current_qudianqi / (range - 0.075f) * (range - distanceRight);
                        ganying_right = ganying_left;
                    }
                    if (distanceRight > range)
                    {
                        ganying_left = 0;
                        ganying_right = 0;
                    }
                    if (distanceRight < 0.075f)
                    {
                        ganying_left = current_qudianqi;
                        ganying_right = current_qudianqi;
                    }
                    isganying = false;
                    isMiddle = true;
                }
                isLeftNull = false;
                isRightNull = false;
            }
            else if (!isMiddle)
            {
                // A stored charge on joined halves is spread equally over both, for example 6 and
                // 0 become 3 and 3.
                float average = (current_left + current_right) / 2;
                current_left = average;
                current_right = average;
                isLeftNull = false;
                isRightNull = false;
            }
        }

        if (state == 1)
        {
            if (current_left != 0)
            {
                isLeftNull = false;
            }
            if (current_right != 0)
            {
                isRightNull = false;
            }
            // Separating the halves right after a polarised induction keeps that induction as real
            // stored charge, once.
            if (isganying)
            {
                current_left = dianliangLeft;
                current_right = dianliangRight;
                isganying = false;
            }
            if (isMiddle)
            {
                // Apart, each half ramps on its own distance, with a smaller reach of 0.1 to 0.15.
                float range = Mathf.Lerp(0.1f, 0.15f, Mathf.Abs(current_qudianqi) / qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang);
                if (distanceRight <= range && distanceRight >= 0.075f)
                {
                    ganying_right = current_qudianqi / (range - 0.075f) * (range - distanceRight);
                }
                if (distanceLeft <= range && distanceLeft >= 0.075f)
                {
                    ganying_left = current_qudianqi / (range - 0.075f) * (range - distanceLeft);
                }
                if (distanceRight > range)
                {
                    ganying_right = 0;
                }
                if (distanceLeft > range)
                {
                    ganying_left = 0;
                }
                if (distanceRight < 0.075f)
                {
                    ganying_right = current_qudianqi;
                }
                if (distanceLeft < 0.075f)
                {
                    ganying_left = current_qudianqi;
                }
            }
            // A half counts as empty only when both its stored and its induced charge are exactly
            // zero.
            if (current_left == 0 && ganying_left == 0)
            {
                isLeftNull = true;
            }
            if (current_right == 0 && ganying_right == 0)
            {
                isRightNull = true;
            }
            if (isRightNull)//右半圆中没有电
            {
                // An empty right half takes a charge of opposite sign, ramped over 0.075 to
                // rangeRight.
                float rangeRight = Mathf.Lerp(0.1f, 0.15f, Mathf.Abs(current_qudianqi) / qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang);
                //当取电器在右半极板范围内，半板间的距离小于规定距离
                if (distanceRight <= rangeRight && distanceRight >= 0.075f)
                {
                    ganying_right = -current_qudianqi / (rangeRight - 0.075f) * (rangeRight - distanceRight);
                }
                if (distanceRight > rangeRight)
                {
                    ganying_right = 0;
                }
                if (distanceRight < 0.075f)
                {
                    ganying_right = -current_qudianqi;
                }
            }
        }
    }

    /// <summary>
    /// 进行电量的重新分配  取电器在右边获得电时
    /// </summary>
    public void ExchangDianliangRight()
    {
        // The collector's charge is reread from its component before sharing, not taken from the
        // field.
        isganying = false;
        current_qudianqi = qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian;
        if (state == 0)
        {
            // Joined: the total is halved, the collector keeps the halved total and each half gets
            // a quarter of the total; for example, collector 4 with empty halves gives collector 2
            // and 1 on each half, so the total of 4 is kept.
            float temp = (current_qudianqi + current_right + current_left) / 2;
            if (temp > qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang)
            {
                float over = temp - qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
                // Over the cap, each half gets (temp + over)/2; for example, collector 12, empty
                // halves and max 5 give temp 6 and over 1, so each half gets 3.5 and the collector
                // 5, for 12 in all.
                current_right = (temp + over) / 2;
                current_left = (temp + over) / 2;
                current_qudianqi = qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = current_qudianqi;
            }
            else
            {
                current_right = temp / 2;
                current_left = current_right;
                current_qudianqi = temp;
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = current_qudianqi;
            }
            ganying_left = 0;
            ganying_right = 0;
        }
        else if (state == 1)//从右半圆进入到左半圆时
        {
            // Apart, the collector and the right half average their charges; any excess above
            // max_dianliang goes back to the half.
            float temp = (current_qudianqi + current_right) / 2;
            if (temp > qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang)
            {
                // Example: collector 8, right 4 and max 5 give temp 6 and excess 1, so the right
                // half gets 7 and the collector 5, keeping the total of 12.
                float qudianqi_right = temp - qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
                current_right = temp + qudianqi_right;
                current_qudianqi = qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
            }
            else
            {
                current_right = temp;
                current_qudianqi = temp;
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = temp;
            }
            ganying_right = 0;
        }
    }

    /// <summary> 
    /// 进行电量的重新分配  取电器在左侧获得电时
    /// </summary>
    public void ExchangeDianliangLeft()
    {
        // Unlike the right-side exchange, this uses current_qudianqi as last stored by Update and
        // does not reread it from the component.
        isganying = false;
        // While touching, the two halves act as one conductor, so the later sharing uses their
        // combined charge as the left value.
        if (state == 0)
        {
            float total = current_right + current_left;
            current_left = total;
        }
        if (state == 1)
        {
            ganying_left = 0;
        }
        // The collector and the left value average; for example, joined halves of 2 and 2 merge to
        // 4, and a collector of 4 gives an average of 4, so 2 goes back to each half.
        float current_qudianqi_last = (current_qudianqi + current_left) / 2;
        if (current_qudianqi_last > qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang)
        {
            // The excess above max_dianliang is added to the left value, so the charge taken from
            // the collector by the cap is not lost.
            float qudianqi_left = current_qudianqi_last - qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
            current_left = current_qudianqi_last + qudianqi_left;
            // While joined, the pair's share is split evenly between both halves.
            if (state == 0)
            {
                current_left = current_left / 2;
                current_right = current_left;
            }
            current_qudianqi = qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().max_dianliang;
        }
        else
        {
            current_left = current_qudianqi_last;
            if (state == 0)
            {
                current_left = current_left / 2;
                current_right = current_left;
            }
            current_qudianqi = current_qudianqi_last;
        }
        // The shared result becomes the collector's charge, used from the next frame on.
        qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = current_qudianqi;
    }
}
