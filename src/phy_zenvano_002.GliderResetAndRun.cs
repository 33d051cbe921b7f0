/*
 * Drives a sliding block on a track through two coroutines that share state_HuaKuai and each set
 * ct_HuaKuai to null when they finish. IE_HuaKuai_FuWei lifts the block, pauses, lowers it to
 * startPos_HuaKuai, then shows the push hand or the stay hand depending on state_FenBu.
 * IE_HuaKuai_YunDong moves the block under constant acceleration taken from the track angle, times
 * it through a left and a right light gate, and stops it at either end of the track.
 */
using UnityEngine;
using System.Collections;

public partial class phy_zenvano_002 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 initCameraPosition1;
    Vector3 initLookAtPosition1;
    Vector3 initPos_HuaKuai;
    Vector3 posLocal_PushEnd;
    Vector3 posLocal_PushStart;
    Vector3 startPos_Fama;
    Vector3 startPos_HuaKuai;
    Vector3 targetPosJSQ;
    Vector3 targetPosYSQ;
    public float[] value_HuaKuaiDeg_JiaSu;
    public float[] value_HuaKuaiDeg_YunSu;
    Vector3 waitPos_HuaKuai;
    #region 滑块复位
    //滑块复位：先抬起，再放回起始位置
    IEnumerator IE_HuaKuai_FuWei()
    {
        // Hand lasts for the whole reset; Wait is set only after the block has been placed and the
        // hands updated.
        state_HuaKuai = HuaKuaiState.Hand;
        //抬起位置
        Vector3 pos_TaiQi = startPos_HuaKuai + new Vector3(0f, 0.15f, 0f);
        Transform tf_HuaKuai = go_HuaKuai.transform;
        do
        {
            yield return new WaitForEndOfFrame();
            // At 1 unit per second the lift ends once the block is within 0.02 units of the
            // target, since 0.02 squared is 0.0004.
            tf_HuaKuai.position = Vector3.MoveTowards(tf_HuaKuai.position, pos_TaiQi, Time.deltaTime * 1f);
            // In the YuanLi step the diagram follows the block's x while it rises.
            if (state_FenBu == FunBuState.YuanLi)
            {
                ShiYiTu_SetPos(tf_HuaKuai.position.x);
            }
        } while ((tf_HuaKuai.position - pos_TaiQi).sqrMagnitude > 0.0004f);

        if (state_FenBu == FunBuState.YuanLi)
        {
            ShiYiTu_SetPos(0f);
        }
        yield return new WaitForSeconds(0.2f);

        //放回起始位置
        do
        {
            yield return new WaitForEndOfFrame();
            // The lowering runs at 0.3 units per second, slower than the lift.
            tf_HuaKuai.position = Vector3.MoveTowards(tf_HuaKuai.position, startPos_HuaKuai, Time.deltaTime * 0.3f);
        } while ((tf_HuaKuai.position - startPos_HuaKuai).sqrMagnitude >= 0.0004f);
        // The block is snapped exactly onto the start because the loop may stop up to 0.02 units
        // short.
        tf_HuaKuai.position = startPos_HuaKuai;

        if (state_FenBu == FunBuState.XiTiao || state_FenBu == FunBuState.YunSu || state_FenBu == FunBuState.YuanLi)
        {
            if (go_HandStay.activeSelf)
            {
                go_HandStay.SetActive(false);
            }
            // The push hand is placed on the block's final position so it matches where the block
            // came to rest.
            go_HandPush.SetActive(true);
            go_HandPush.transform.position = tf_HuaKuai.position;
            Lab3D.UpdatePlayerAndPlayerControl();
            if (state_FenBu == FunBuState.YuanLi)
            {
                ShiYiTu_SetPos(0f);
                ShiYiTu_JieDian(0);
                isPlaying = true;
                image_ButtonPlay.sprite = sprite_Play;
            }
        }
        else if (state_FenBu == FunBuState.JiaSu)
        {
            if (!go_HandStay.activeSelf)
            {
                go_HandStay.SetActive(true);
            }
            go_HandStay.transform.position = tf_HuaKuai.position;
            Lab3D.UpdatePlayerAndPlayerControl();
            if (go_HandPush.activeSelf)
            {
                go_HandPush.SetActive(false);
            }
            // Lines_Init runs only in the JiaSu step.
            Lines_Init();
        }
        state_HuaKuai = HuaKuaiState.Wait;
        ct_HuaKuai = null;
    }
    #endregion

    #region 滑块运动
    //滑块沿导轨运动，经过左右光电门计时
    IEnumerator IE_HuaKuai_YunDong()
    {
        state_HuaKuai = HuaKuaiState.Moving;
        Transform tf_HuaKuai = go_HuaKuai.transform;
        // Parenting to go_PosLeft and zeroing the local pose makes s below a distance along that
        // anchor's local x axis.
        tf_HuaKuai.SetParent(go_PosLeft);
        tf_HuaKuai.localPosition = Vector3.zero;
        tf_HuaKuai.localEulerAngles = Vector3.zero;

        float pos_Start = 0f;
        //初速度
        float v0 = curSpeed_HuaKuai;
        //导轨方向加速度
        float acceleration = g * Mathf.Sin(-curDeg_DaoGui * Mathf.Deg2Rad);
        float time_YunDong = 0f;
        float s = 0f;
        //导轨两端
        float pos_Min = -0.0541f;
        float pos_Max = 1.3555f;
        //随机误差
        float interval_WuCha = 0.1f;
        Vector3 localPos = tf_HuaKuai.localPosition;

        //左光电门
        float x_Left = go_LeftGuangDian.position.x - pos_Start;
        // The entry and exit times use the distances x − L/2 and x + L/2, where L is
        // length_ZheGuangPian. They are passed as a/2, v0 and −distance, matching the motion
        // formula used in the loop. Each result is scaled by 1000 and jittered by up to ±0.1.
        float time_Left_In = Calculate_Time(0.5f * acceleration, v0, -x_Left + 0.5f * length_ZheGuangPian) * 1000f + Random.Range(-interval_WuCha, interval_WuCha);
        float time_Left_Out = Calculate_Time(0.5f * acceleration, v0, -x_Left - 0.5f * length_ZheGuangPian) * 1000f + Random.Range(-interval_WuCha, interval_WuCha);
        float time_Left_Final = time_Left_Out - time_Left_In;
        bool isPassed_Left = false;

        //右光电门
        float x_Right = go_RightGuangDian.position.x - pos_Start;
        float time_Right_In = Calculate_Time(0.5f * acceleration, v0, -x_Right + 0.5f * length_ZheGuangPian) * 1000f + Random.Range(-interval_WuCha, interval_WuCha);
        float time_Right_Out = Calculate_Time(0.5f * acceleration, v0, -x_Right - 0.5f * length_ZheGuangPian) * 1000f + Random.Range(-interval_WuCha, interval_WuCha);
        float time_Right_Final = time_Right_Out - time_Right_In;
        bool isPassed_Right = false;

        Data_ShowValue(DataType.left, 0f, false);
        Data_ShowValue(DataType.right, 0f, false);
        Data_ShowValue(DataType.delta, 0f, false);

        while (true)
        {
            yield return new WaitForEndOfFrame();
            time_YunDong += Time.deltaTime;
            // Position is recomputed from total elapsed time rather than added per frame, so
            // uneven frame times do not accumulate drift.
            s = v0 * time_YunDong + 0.5f * acceleration * time_YunDong * time_YunDong;
            localPos.x = pos_Start + s;
            tf_HuaKuai.localPosition = localPos;

            // While the shield is inside the gate, the timer shows the time since entry. Once past
            // the far edge, it shows the precomputed final value.
            if (!isPassed_Left && s >= x_Left - 0.5f * length_ZheGuangPian)
            {
                if (s >= x_Left + 0.5f * length_ZheGuangPian)
                {
                    isPassed_Left = true;
                    time_Left = time_Left_Final;
                    Data_ShowValue(DataType.left, time_Left, true);
                }
                else
                {
                    time_Left = Calculate_Time(0.5f * acceleration, v0, -s) * 1000f - time_Left_In;
                }
                SetNumber_JiShiQi(time_Left);
            }

            if (!isPassed_Right && s >= x_Right - 0.5f * length_ZheGuangPian)
            {
                if (s >= x_Right + 0.5f * length_ZheGuangPian)
                {
                    isPassed_Right = true;
                    time_Right = time_Right_Final;
                    time_DeltaLR = time_Right - time_Left;
                    //两次挡光时间接近，导轨已调平
                    if (Mathf.Abs(time_DeltaLR) < 0.5f)
                    {
                        doesXiTiao = true;
                        TiShiYiWanChengXiTiao();
                    }
                    Data_ShowValue(DataType.right, time_Right, true);
                    Data_ShowValue(DataType.delta, time_DeltaLR, true);
                }
                else
                {
                    time_Right = Calculate_Time(0.5f * acceleration, v0, -s) * 1000f - time_Right_In;
                }
                SetNumber_JiShiQi(time_Right);
            }

            // The upper bound stops forward motion. The lower bound stops a block that rolls back
            // when acceleration or v0 is negative.
            if (s >= pos_Max || s < pos_Min)
            {
                break;
            }
        }

        // The block is snapped to whichever end matches the sign of s.
        localPos.x = s > 0f ? pos_Max : pos_Min;
        tf_HuaKuai.localPosition = localPos;
        ct_HuaKuai = null;
        state_HuaKuai = HuaKuaiState.Stop;
        // The collider is re-enabled and the block unparented only after it has stopped.
        cd_HuaKuai.enabled = true;
        tf_HuaKuai.SetParent(null);
    }
    #endregion
}
