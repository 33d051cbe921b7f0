/*
 * Drives timed motions as Unity coroutines, each stepping once per frame after WaitForEndOfFrame.
 * HandPush_Move slides the hand out, calls StopMoving_HuaKuai, starts one slide coroutine chosen
 * by state_FenBu and stores it in ct_HuaKuai, then slides the hand back. HuaKuai_MoveFaMa
 * accelerates the slider at a constant rate, fills the timer and speed readouts as it crosses two
 * gates, and resets ct_HuaKuai and state_HuaKuai at the end position. The FenBuPanel coroutines
 * slide a UI panel between its up and down anchored positions and update the shared doesXiaLa and
 * isMoving_FenBu flags.
 */
using System.Collections;
using UnityEngine;

public partial class phy_zenvano_002 : MonoBehaviour
{
    #region 滑块参数
    /// <summary>
    /// 协程_砝码拉动滑块
    /// </summary>
    IEnumerator HuaKuai_MoveFaMa()
    {
        // The slider stays marked as moving for the whole run and returns to Stop only at the end
        // position.
        state_HuaKuai = HuaKuaiState.Moving;
        Transform tempTrans = go_HuaKuai.transform;
        go_HandStay.SetActive(false);

        //数值部分
        float startX = 0f;
        float startSpeed = 0f;
        // Integer arguments select the int overload, so m_FaMa is 15 to 19. accSpeed is m_FaMa
        // over its sum with m_HuaKuai; for example, 15 with 5 gives 0.75.
        m_FaMa = Random.Range(15, 20);
        float accSpeed = m_FaMa / (m_FaMa + m_HuaKuai);
        float moveTime = 0f;
        float moveLength = 0f;
        float endLength = 1.3555f;
        float deltaError = 0.08f;

        //动作数值部分
        Vector2 tempPosScale = tempTrans.localPosition;

        #region 计算时间
        // Each gate's entry and exit times come from Calculate_Time with the motion's
        // coefficients. They are scaled by 1000 and each gets its own jitter of up to deltaError,
        // so readouts differ between runs.
        float leftPos = go_LeftGuangDian.position.x - startX;
        float leftStart = Calculate_Time(0.5f * accSpeed, startSpeed, -leftPos + 0.5f * length_ZheGuangPian)
            * 1000 + Random.Range(-deltaError, deltaError);
        float leftEnd = Calculate_Time(0.5f * accSpeed, startSpeed, -leftPos - 0.5f * length_ZheGuangPian)
            * 1000 + Random.Range(-deltaError, deltaError);
        float leftTime = leftEnd - leftStart;
        // The 1000 factor cancels the scaling in leftTime, giving gate width over passing time as
        // the average speed through that gate.
        float leftSpeed = length_ZheGuangPian * 1000f / leftTime;
        bool isPassed_Left = false;

        float rightPos = go_RightGuangDian.position.x - startX;
        float rightStart = Calculate_Time(0.5f * accSpeed, startSpeed, -rightPos + 0.5f * length_ZheGuangPian)
            * 1000 + Random.Range(-deltaError, deltaError);
        float rightEnd = Calculate_Time(0.5f * accSpeed, startSpeed, -rightPos - 0.5f * length_ZheGuangPian)
            * 1000 + Random.Range(-deltaError, deltaError);
        float rightTime = rightEnd - rightStart;
        float rightSpeed = length_ZheGuangPian * 1000f / rightTime;
        bool isPassed_Right = false;
        #endregion

        // Every readout is reset to 0 with the false flag before motion starts; the gate branches
        // later set them again with true.
        Data_ShowValue(DataType.left, 0, false);
        Data_ShowValue(DataType.right, 0, false);
        Data_ShowValue(DataType.RL, 0, false);
        PanelInfo_ShowValue(DataType.v1, 0, false);
        PanelInfo_ShowValue(DataType.v2, 0, false);
        PanelInfo_ShowValue(DataType.a, 0, false);

        #region 运动部分
        while (true)
        {
            yield return new WaitForEndOfFrame();
            moveTime += Time.deltaTime;
            // Uses s = v0·t + a·t²/2 with frame-accumulated time; with startSpeed 0 and accSpeed
            // 0.75, one second gives 0.375.
            moveLength = startSpeed * moveTime + 0.5f * accSpeed * moveTime * moveTime;
            tempPosScale.x = startX + moveLength;
            tempTrans.position = tempPosScale;
            Lines_Follow(moveLength);

            //左光电
            if (!isPassed_Left && moveLength >= leftPos - 0.5f * length_ZheGuangPian)
            {
                // While moveLength lies within the gate band, the timer shows live time since
                // leftStart. Past the far edge, the final time and speed are set once, and
                // isPassed_Left blocks further updates.
                if (moveLength >= leftPos + 0.5f * length_ZheGuangPian)
                {
                    isPassed_Left = true;
                    time_Left = leftTime;
                    Data_ShowValue(DataType.left, time_Left, true);
                    PanelInfo_ShowValue(DataType.v1, leftSpeed, true);
                }
                else
                {
                    time_Left = Calculate_Time(0.5f * accSpeed, startSpeed, -moveLength) * 1000f - leftStart;
                }
                SetNumber_JiShiQi(time_Left);
            }

            //右光电
            if (!isPassed_Right && moveLength >= rightPos - 0.5f * length_ZheGuangPian)
            {
                if (moveLength >= rightPos + 0.5f * length_ZheGuangPian)
                {
                    isPassed_Right = true;
                    time_Right = rightTime;
                    // Gap between the two gates' midpoint times: with left 100 and 140 and right
                    // 300 and 330, 0.5·(630−240) gives 195.
                    time_RL = 0.5f * (rightEnd + rightStart - leftEnd - leftStart);
                    Data_ShowValue(DataType.right, time_Right, true);
                    Data_ShowValue(DataType.RL, time_RL, true);
                    PanelInfo_ShowValue(DataType.v2, rightSpeed, true);
                    // Speed change between gates divided by the midpoint gap, with the 1000 factor
                    // matching time_RL's scaling.
                    PanelInfo_ShowValue(DataType.a, (rightSpeed - leftSpeed) * 1000f / time_RL, true);
                }
                else
                {
                    time_Right = Calculate_Time(0.5f * accSpeed, startSpeed, -moveLength) * 1000f - rightStart;
                }
                SetNumber_JiShiQi(time_Right);
            }

            //到达终点
            if (moveLength >= endLength)
            {
                // Clamps the last frame's overshoot to endLength. Then it clears ct_HuaKuai and
                // re-enables cd_HuaKuai before the coroutine ends.
                tempPosScale.x = endLength;
                tempTrans.position = tempPosScale;
                go_LineLeft.position = go_LeftFollow.position;
                ct_HuaKuai = null;
                state_HuaKuai = HuaKuaiState.Stop;
                cd_HuaKuai.enabled = true;
                yield break;
            }
        }
        #endregion
    }

    /// <summary>
    /// 协程_推手推出并收回
    /// </summary>
    IEnumerator HandPush_Move()
    {
        state_HuaKuai = HuaKuaiState.Moving;
        Transform tempHand = go_HandPush.transform.GetChild(0);
        tempHand.localPosition = posLocal_PushStart;
        float speed = 0.2f;
        // Compared with the squared distance to avoid a square root; the hand is then snapped
        // exactly onto its target.
        float minSqrDistance = 4.0000004e-06f;

        //推出
        while (true)
        {
            yield return new WaitForEndOfFrame();
            tempHand.localPosition = Vector3.MoveTowards(tempHand.localPosition, posLocal_PushEnd, Time.deltaTime * speed);
            if ((tempHand.localPosition - posLocal_PushEnd).sqrMagnitude <= minSqrDistance)
            {
                break;
            }
        }
        tempHand.localPosition = posLocal_PushEnd;
        // The slide starts at the moment the push reaches its end, and the hand retracts in later
        // frames while the slide runs.
        StopMoving_HuaKuai();
        if (state_FenBu == FunBuState.XiTiao)
        {
            ct_HuaKuai = StartCoroutine(HuaKuai_MoveXiTiao());
        }
        else if (state_FenBu == FunBuState.YuanLi)
        {
            ct_HuaKuai = StartCoroutine(HuaKuai_MoveYuanLi());
        }
        else if (state_FenBu == FunBuState.YunSu)
        {
            ct_HuaKuai = StartCoroutine(HuaKuai_MoveYunSu());
        }

        //收回
        while (true)
        {
            yield return new WaitForEndOfFrame();
            tempHand.localPosition = Vector3.MoveTowards(tempHand.localPosition, posLocal_PushStart, Time.deltaTime * speed);
            if ((tempHand.localPosition - posLocal_PushStart).sqrMagnitude <= minSqrDistance)
            {
                break;
            }
        }
        tempHand.localPosition = posLocal_PushStart;
        // The hand is hidden and ct_HandPush cleared only after it is back at the start.
        go_HandPush.SetActive(false);
        ct_HandPush = null;
    }
    #endregion

    #region 选项参数、样式变换
    /// <summary>
    /// 分部面板下拉
    /// </summary>
    /// <returns></returns>
    IEnumerator FenBuPanel_Down()
    {
        Vector2 trans = upPos_FenBu;
        RectTransform transXiala = panel_FenBuPC.GetComponent<RectTransform>();
        while (true)
        {
            yield return new WaitForEndOfFrame();
            //下拉运动中...
            trans.y -= Time.deltaTime * 184f;
            // Moves 184 anchored units per second, always starting from upPos_FenBu; the loop ends
            // at or below downPos_FenBu, and the panel is then snapped there.
            transXiala.anchoredPosition = trans;
            if (trans.y <= downPos_FenBu.y)
            {
                break;
            }
        }
        // Records the finished lowered state; the triangle turns to 0 degrees here and to 180 when
        // the panel is raised.
        isMoving_FenBu = false;
        doesXiaLa = true;
        transXiala.anchoredPosition = downPos_FenBu;
        image_Trangle.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// 分部面板收起
    /// </summary>
    /// <returns></returns>
    IEnumerator FenBuPanel_Up()
    {
        Vector2 trans = downPos_FenBu;
        RectTransform transShangla = panel_FenBuPC.GetComponent<RectTransform>();
        while (true)
        {
            yield return new WaitForEndOfFrame();
            //收起运动中...
            trans.y += Time.deltaTime * 184f;
            // Mirrors the lowering loop, starting from downPos_FenBu and stopping at or above
            // upPos_FenBu.
            transShangla.anchoredPosition = trans;
            if (trans.y >= upPos_FenBu.y)
            {
                break;
            }
        }
        isMoving_FenBu = false;
        doesXiaLa = false;
        transShangla.anchoredPosition = upPos_FenBu;
        image_Trangle.transform.localEulerAngles = new Vector3(0, 0, 180);
    }
    #endregion
}
