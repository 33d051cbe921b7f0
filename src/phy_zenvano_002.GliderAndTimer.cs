/*
 * Animates a slider on a tiltable rail and shows the experiment's timer and data readouts. Button
 * handlers check state_HuaKuai, change it, and start one movement coroutine, stored in ct_HuaKuai
 * or, for the hand push, in ct_HandPush. Each reset handler stops the running coroutine before
 * starting HuaKuai_Move2Start, so only one routine moves the slider transform at a time. The
 * movement coroutines step once per fixed update and pick between rotating the slider and shifting
 * it vertically from state_FenBu and the rail angle curDeg_DaoGui. The rail tilt and its leveling
 * pad are positioned from length_DaoGui·tan(angle). Timer values are drawn digit by digit on four
 * seven-segment displays, and measured values are written into four TextMesh labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_002 : MonoBehaviour
{
    #region 封装_滑块
    /// <summary>
    /// 情况
    /// fuWei,yuanLi,cuTiao
    /// shiFang,xiTiao
    /// </summary>
    void FuWei_YuanLi()
    {
        // A reset only runs while the slider is Moving or Stop. It sets Hand first, so a second
        // reset or a release ignores clicks until the state changes again.
        if ((state_HuaKuai is HuaKuaiState.Moving) || (state_HuaKuai is HuaKuaiState.Stop))
        {
            state_HuaKuai = HuaKuaiState.Hand;
            cd_HuaKuai.enabled = false;
            // Detaching the slider means a parent moved later no longer carries it, and its world
            // rotation is cleared before the return animation reads it.
            go_HuaKuai.transform.SetParent(null);
            go_HuaKuai.transform.eulerAngles = Vector3.zero;
            // The old coroutine must stop before ct_HuaKuai is overwritten, or it would keep
            // driving the transform with no handle left to stop it.
            StopMoving_HuaKuai();
            ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());
            ShiYiTu_Init();
            SetButtonText_HuaKuai(s_TuiDong);
        }
    }

    /// <summary>
    /// A release works only from Wait. It moves the state to Moving and starts the hand-push
    /// sequence.
    /// </summary>
    void ShiFang_YunSu()
    {
        if (state_HuaKuai is HuaKuaiState.Wait)
        {
            state_HuaKuai = HuaKuaiState.Moving;
            // Any push already running is stopped first, so two pushes never set the rigidbody
            // velocity at the same time.
            if (!(ct_HandPush is null))
            {
                StopCoroutine(ct_HandPush);
                ct_HandPush = null;
            }
            ct_HandPush = StartCoroutine(HandPush_PushHuaKuai());
            SetButtonText_HuaKuai(s_FuWei);
        }
    }

    void FuWei_YunSu()
    {
        if ((state_HuaKuai is HuaKuaiState.Moving) || (state_HuaKuai is HuaKuaiState.Stop))
        {
            state_HuaKuai = HuaKuaiState.Hand;
            cd_HuaKuai.enabled = false;
            go_HuaKuai.transform.SetParent(null);
            go_HuaKuai.transform.eulerAngles = Vector3.zero;
            // The push coroutine is also stopped here because it keeps writing velocity and moving
            // the slider to the gates, which would fight the return animation.
            if (!(ct_HandPush is null))
            {
                StopCoroutine(ct_HandPush);
                ct_HandPush = null;
            }
            StopMoving_HuaKuai();
            ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());
            SetButtonText_HuaKuai(s_TuiDong);
        }
    }

    void ShiFang_JiaSu()
    {
        if (state_HuaKuai is HuaKuaiState.Wait)
        {
            state_HuaKuai = HuaKuaiState.Moving;
            // The accelerated release reuses ct_HuaKuai, so a pending return animation is
            // cancelled before the accelerated motion starts.
            StopMoving_HuaKuai();
            ct_HuaKuai = StartCoroutine(HuaKuai_MoveJiaSu());
            SetButtonText_HuaKuai(s_FuWei);
        }
    }

    void FuWei_JiaSu()
    {
        if (state_HuaKuai is HuaKuaiState.Moving || state_HuaKuai is HuaKuaiState.Stop)
        {
            state_HuaKuai = HuaKuaiState.Hand;
            cd_HuaKuai.enabled = false;
            go_HuaKuai.transform.SetParent(null);
            go_HuaKuai.transform.eulerAngles = Vector3.zero;
            StopMoving_HuaKuai();
            ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());
            // This reset also hides go_Lines if it is shown, and it sets the button back to
            // s_ShiFang instead of s_TuiDong.
            if (go_Lines.gameObject.activeSelf)
            {
                go_Lines.gameObject.SetActive(false);
            }
            SetButtonText_HuaKuai(s_ShiFang);
        }
    }
    #endregion

    #region 1_封装_滑块_共用
    /// <summary>
    /// 停止滑块移动协程
    /// </summary>
    void StopMoving_HuaKuai()
    {
        // The handle is cleared as well, so a later call finds nothing to stop. The coroutines
        // clear it themselves when they finish normally.
        if (!(ct_HuaKuai is null))
        {
            StopCoroutine(ct_HuaKuai);
            ct_HuaKuai = null;
        }
    }
    #endregion

    #region 1_滑块实验
    /// <summary>
    /// 移动至中点
    /// </summary>
    IEnumerator HuaKuai_Move2Mid()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        // eulerAngles.z is reported in [0, 360). Values above 180 are shifted into a signed range,
        // so a reading of 350 becomes -10.
        if (curDeg > 180f)
        {
            curDeg -= 360f;
        }
        //
        float x, deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.1f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * 1.1f * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg -= (deg * 2);
            // The rail tilt turns into a vertical offset of length_DaoGui·tan(angle). For example,
            // with length_DaoGui = 1 and 2°, x ≈ 0.0349, so y ≈ 1.0887.
            x = length_DaoGui * Mathf.Tan(curDeg * Mathf.Deg2Rad);
            go_HuaKuai.transform.position = new Vector3(0.666f, 1.1236f - x, 0);
            //
            yield return new WaitForFixedUpdate();
        }
        //结束
        go_HuaKuai.transform.position = new Vector3(0.666f, 1.1236f, 0);
        // After the loop, the slider is snapped to the exact rest pose, because the stepped values
        // stop short of zero.
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        //
        ct_HuaKuai = null;
    }

    /// <summary>
    /// 粗调移动至中点
    /// </summary>
    IEnumerator HuaKuai_MoveCuTiao()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        if (curDeg > 180f)
        {
            curDeg -= 360f;
        }
        //
        float x, deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.1f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * 1.1f * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg -= (deg * 2);
            x = length_DaoGui * Mathf.Tan(curDeg * Mathf.Deg2Rad);
            // This routine is the same as HuaKuai_Move2Mid except for the fixed x of 0.678 instead
            // of 0.666.
            go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f - x, 0);
            //
            yield return new WaitForFixedUpdate();
        }
        //结束
        go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f, 0);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        //
        ct_HuaKuai = null;
    }

    /// <summary>
    /// 垂直移动至中点
    /// </summary>
    IEnumerator HuaKuai_Move2Start()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        if (curDeg > 180f)
        {
            curDeg -= 360f;
        }
        //
        float deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.1f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * 1.1f * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg += (deg * 2);
            // Each step the slider rotates by deg while the tracked angle changes by 2·deg. With
            // fixedDeltaTime 0.02 and a start of 10°, the first step rotates -0.22° and the
            // tracked angle drops to 9.56°. The end assignment snaps whatever tilt remains to
            // zero.
            go_HuaKuai.transform.Rotate(0, 0, deg);
            //
            yield return new WaitForFixedUpdate();
        }
        //结束
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        //
        ct_HuaKuai = null;
    }

    /// <summary>
    /// 细调移动至中点
    /// </summary>
    IEnumerator HuaKuai_MoveXiTiao()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        // The angle is measured around 180°. Readings above 178 or below 12 have 180 subtracted,
        // so 179 becomes -1 and 5 becomes -175, and other readings are left as they are.
        if (curDeg > 178f || curDeg < 12f)
        {
            curDeg -= 180f;
        }
        //
        float deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.01f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * 1.1f * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg -= (deg * 2);
            // The rotation sign here is the opposite of the other rotate loops, and the final pose
            // is fixed at 180° instead of 0.
            go_HuaKuai.transform.Rotate(0, 0, -deg);
            //
            yield return new WaitForFixedUpdate();
        }
        //结束
        go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 180);
        //
        ct_HuaKuai = null;
    }

    /// <summary>
    /// 移动至指定角度
    /// </summary>
    IEnumerator HuaKuai_MoveYuanLi()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        // For YuanLi and CuTiao the remaining angle is measured from the rail angle curDeg_DaoGui.
        // For XiTiao it is measured from 180°.
        if (state_FenBu is FunBuState.YuanLi)
        {
            curDeg -= curDeg_DaoGui;
        }
        else if (state_FenBu is FunBuState.CuTiao)
        {
            curDeg -= curDeg_DaoGui;
        }
        else if (state_FenBu is FunBuState.XiTiao)
        {
            curDeg -= 180;
        }
        //
        float x, deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.1f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * 1.1f * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg -= (deg * 2);
            // The mode picks the kind of motion: YuanLi and XiTiao rotate the slider, while CuTiao
            // keeps it upright and moves it vertically by the tan offset.
            if (state_FenBu is FunBuState.YuanLi)
            {
                go_HuaKuai.transform.Rotate(0, 0, deg);
            }
            else if (state_FenBu is FunBuState.CuTiao)
            {
                x = length_DaoGui * Mathf.Tan(curDeg * Mathf.Deg2Rad);
                go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f - x, 0);
            }
            else if (state_FenBu is FunBuState.XiTiao)
            {
                go_HuaKuai.transform.Rotate(0, 0, deg);
            }
            //
            yield return new WaitForFixedUpdate();
        }
        //结束
        if (state_FenBu is FunBuState.YuanLi)
        {
            // Each mode snaps to its own rest pose. XiTiao keeps its position and only has its
            // rotation set to 180°.
            go_HuaKuai.transform.position = new Vector3(0.666f, 1.1236f, 0);
            go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (state_FenBu is FunBuState.CuTiao)
        {
            go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f, 0);
            go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (state_FenBu is FunBuState.XiTiao)
        {
            go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        //
        ct_HuaKuai = null;
    }

    /// <summary>
    /// 移动至指定角度 => 匀速运动
    /// </summary>
    IEnumerator HuaKuai_MoveYunSu()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        // This body matches HuaKuai_MoveYuanLi step for step, with the same offsets, gains,
        // per-mode motion and final poses.
        if (state_FenBu is FunBuState.YuanLi)
        {
            curDeg -= curDeg_DaoGui;
        }
        else if (state_FenBu is FunBuState.CuTiao)
        {
            curDeg -= curDeg_DaoGui;
        }
        else if (state_FenBu is FunBuState.XiTiao)
        {
            curDeg -= 180;
        }
        //
        float x, deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.1f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * 1.1f * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg -= (deg * 2);
            if (state_FenBu is FunBuState.YuanLi)
            {
                go_HuaKuai.transform.Rotate(0, 0, deg);
            }
            else if (state_FenBu is FunBuState.CuTiao)
            {
                x = length_DaoGui * Mathf.Tan(curDeg * Mathf.Deg2Rad);
                go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f - x, 0);
            }
            else if (state_FenBu is FunBuState.XiTiao)
            {
                go_HuaKuai.transform.Rotate(0, 0, deg);
            }
            //
            yield return new WaitForFixedUpdate();
        }
        //结束
        if (state_FenBu is FunBuState.YuanLi)
        {
            go_HuaKuai.transform.position = new Vector3(0.666f, 1.1236f, 0);
            go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (state_FenBu is FunBuState.CuTiao)
        {
            go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f, 0);
            go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (state_FenBu is FunBuState.XiTiao)
        {
            go_HuaKuai.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        //
        ct_HuaKuai = null;
    }

    /// <summary>
    /// 移动至指定角度 => 加速运动
    /// </summary>
    IEnumerator HuaKuai_MoveJiaSu()
    {
        //回拉滑块角度
        float curDeg = go_HuaKuai.transform.eulerAngles.z;
        // deg_divideS is the per-second gain in the stepping formula. It is 1.1 when the slider is
        // tilted more than one degree past the rail angle and 0.65 otherwise.
        float deg_divideS;
        if (state_FenBu is FunBuState.YuanLi)
        {
            // For example, with curDeg_DaoGui = 2 and a reading of 5, 5 > 3, so the remaining
            // angle becomes 2 and the fast gain is used. With a reading of 3 the raw reading stays
            // as the remaining angle.
            if (curDeg > curDeg_DaoGui + 1)
            {
                curDeg -= curDeg_DaoGui + 1f;
                // curDeg_DaoGui is overwritten here with a per-mode table entry (index 0, 1 or 2
                // for YuanLi, CuTiao, XiTiao). Later readers of the rail angle, such as
                // SetTiaoPing, see the new value.
                curDeg_DaoGui = value_HuaKuaiDeg_YunSu[0];
                deg_divideS = 1.1f;
            }
            else
            {
                curDeg_DaoGui = value_HuaKuaiDeg_JiaSu[0];
                deg_divideS = 0.65f;
            }
        }
        else if (state_FenBu is FunBuState.CuTiao)
        {
            if (curDeg > curDeg_DaoGui + 1)
            {
                curDeg -= curDeg_DaoGui + 1f;
                curDeg_DaoGui = value_HuaKuaiDeg_YunSu[1];
                deg_divideS = 1.1f;
            }
            else
            {
                curDeg_DaoGui = value_HuaKuaiDeg_JiaSu[1];
                deg_divideS = 0.65f;
            }
        }
        else if (state_FenBu is FunBuState.XiTiao)
        {
            if (curDeg > 180 - (curDeg_DaoGui + 1))
            {
                curDeg -= 180 - (curDeg_DaoGui + 1f);
                curDeg_DaoGui = value_HuaKuaiDeg_YunSu[2];
                deg_divideS = 1.1f;
            }
            else
            {
                curDeg_DaoGui = value_HuaKuaiDeg_JiaSu[2];
                deg_divideS = 0.65f;
            }
        }
        else
        {
            // When no mode matches, the gain is zero, so deg is zero and each step moves nothing.
            deg_divideS = 0;//占位符
        }
        //
        float x, deg;
        //运动到中点
        while (Mathf.Abs(curDeg) >= 0.1f)
        {
            //已偏转角度+分割角度
            deg = -curDeg * deg_divideS * Time.fixedDeltaTime;
            //计算滑块移动距离 => 修改tan(sX)的函数
            curDeg -= (deg * 2);
            if (state_FenBu is FunBuState.YuanLi)
            {
                go_HuaKuai.transform.Rotate(0, 0, deg);
            }
            else if (state_FenBu is FunBuState.CuTiao)
            {
                x = length_DaoGui * Mathf.Tan(curDeg * Mathf.Deg2Rad);
                go_HuaKuai.transform.position = new Vector3(0.678f, 1.1236f - x, 0);
            }
            else if (state_FenBu is FunBuState.XiTiao)
            {
                go_HuaKuai.transform.Rotate(0, 0, deg);
            }
            //
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion

    #region 2_气垫导轨
    /// <summary>
    /// 1级调平
    /// </summary>
    /// <param name="isDrag"></param>
    void SetTiaoPing(bool isDrag)
    {
        //导轨角度
        tr_RotateDaoGui.transform.localEulerAngles = new Vector3(0, 0, curDeg_DaoGui);
        //调平垫片
        if (!isDrag)
        {
            // The pad rises by length_DaoGui·tan(rail angle) above its base height of 0.057. For
            // example, with length_DaoGui = 1 and 1°, tempY ≈ 0.0175 and y ≈ 0.0745.
            float tempY = length_DaoGui * Mathf.Tan(curDeg_DaoGui * Mathf.Deg2Rad);
            tr_TiaoPing.transform.localPosition = new Vector3(0.666f, 0.057f + tempY, 0);
            // The same position is copied into the TCControler component. While a drag is in
            // progress, neither the pad nor the controller is moved here.
            tr_TiaoPing.GetComponent<TCControler>().localPosition = new Vector3(0.666f, 0.057f + tempY, 0);
        }
        // After the rail changes, the CuTiao and XiTiao steps are reset through their own reset
        // methods.
        if (state_FenBu is FunBuState.CuTiao)
        {
            FuWei_CuTiao();
        }
        else if (state_FenBu is FunBuState.XiTiao)
        {
            FuWei_XiTiao();
        }
        // The gate line markers are moved to the gate anchor transforms, so they follow the rail's
        // new tilt.
        go_MenLineLeft.position = pos_MenLeft.position;
        go_MenLineRight.position = pos_MenRight.position;
    }

    void SetRange_TiaoPing(float deg)
    {
        // The allowed pad travel is a band centred on y = 0.057, at fixed x 0.666, that extends
        // length_DaoGui·tan(deg) both ways. With length_DaoGui = 1 and 3°, that is about 0.0524 to
        // 0.1094.
        float distanceY = length_DaoGui * Mathf.Tan(deg * Mathf.Deg2Rad);
        SetTC(tr_TiaoPing.GetComponent<TCControler>(), 0.666f, 0.057f - distanceY, 0.666f, 0.057f + distanceY);
    }
    #endregion

    #region 3_手动推动滑块
    /// <summary>
    /// 手动推动滑块
    /// </summary>
    /// <returns></returns>
    IEnumerator HandPush_PushHuaKuai()
    {
        //滑块加碰撞体
        cd_HuaKuai.enabled = true;
        // The collider is enabled so the physics body can move, and the slider is launched right
        // at 0.3. The loop below waits until physics has slowed it to below 0.004 in x.
        cd_HuaKuai.attachedRigidbody.velocity = 0.3f * Vector3.right;
        //等待停止
        while (Mathf.Abs(cd_HuaKuai.attachedRigidbody.velocity.x) >= 0.004f)
        {
            yield return new WaitForFixedUpdate();
        }
        cd_HuaKuai.enabled = false;
        go_HuaKuai.transform.position = new Vector3(0.666f, 1.1236f, 0);
        // The state becomes Stop before the rest of the sequence, so a reset is accepted from here
        // on. FuWei_YunSu stops this coroutine through ct_HandPush.
        state_HuaKuai = HuaKuaiState.Stop;
        SetButtonText_HuaKuai(s_ShiFang);
        float length = 1.27f - (go_HuaKuai.transform.position - pos_MenLeft.position).x;
        // time is the distance still to cover to 1.27 past the left gate, divided by half of the
        // 0.3 launch speed. For example, an offset of 0.37 gives length 0.9 and time 6 s.
        float time = (length / (0.3f / 2)) * 1f;
        //手动推动滑块
        float timer = 0.3f;
        // Velocity ramps down from 0.3 by 0.01 per fixed step, which takes about 30 steps.
        while (timer > 0)
        {
            cd_HuaKuai.attachedRigidbody.velocity = timer * Vector3.right;
            yield return new WaitForFixedUpdate();
            timer -= 0.01f;
        }
        yield return new WaitForSeconds(time);
        //循环二次,核对起点位置
        while ((go_HuaKuai.transform.position - pos_MenLeft.position).x <= 1.27f)
        {
            // This polls until the slider is more than 1.27 right of the left gate.
            // WaitForSeconds(0.001) resumes on the next frame at the earliest.
            yield return new WaitForSeconds(0.001f);
        }
        //滑块至左光门
        while ((go_HuaKuai.transform.position - pos_MenLeft.position).x >= 0)
        {
            // The slider is driven back left at 0.6 until it reaches or passes the left gate, then
            // it is placed exactly on the gate.
            cd_HuaKuai.attachedRigidbody.velocity = -0.6f * Vector3.right;
            yield return new WaitForFixedUpdate();
        }
        //
        cd_HuaKuai.enabled = false;
        go_HuaKuai.transform.position = pos_MenLeft.position;
        SetButtonText_HuaKuai(s_ShiFang);
        //滑块数据归零
        if (phy_zenvano_001.instance.transform.localPosition.x > 0)
        {
            // Child 1 of the slider is hidden only when phy_zenvano_001.instance has a positive
            // local x.
            ComTools.SetActive_Batch(false, go_HuaKuai.transform.GetChild(1));
        }
    }
    #endregion

    #region 3_数字计时器显示
    void SetNumber_JiShiQi(float value)
    {
        //设置数字计时器数字
        char[] numbers;
        int wholePart;
        // Each branch fills four digits and lights at most one decimal point, chosen by magnitude.
        // Every character read must be a digit, or int.Parse throws.
        if (value > 999.9f)
        {
            // Values above 999.9 are truncated to an integer and padded to four places. For
            // example, 1234.7 shows 1,2,3,4 with all points off.
            wholePart = (int)value;
            numbers = wholePart.ToString("0000").ToCharArray();
            ShowNumber(0, int.Parse(numbers[0].ToString()));
            ShowNumber(1, int.Parse(numbers[1].ToString()));
            ShowNumber(2, int.Parse(numbers[2].ToString()));
            ShowNumber(3, int.Parse(numbers[3].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
        else if (value > 99.99f)
        {
            // In this branch, characters 0, 1, 2 and 4 are read, skipping position 3, and the
            // third point is lit.
            numbers = value.ToString(FSpace.Localize("12000002")).ToCharArray();
            ShowNumber(0, int.Parse(numbers[0].ToString()));
            ShowNumber(1, int.Parse(numbers[1].ToString()));
            ShowNumber(2, int.Parse(numbers[2].ToString()));
            ShowNumber(3, int.Parse(numbers[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(true);
        }
        else if (value > 9.999f)
        {
            // Here characters 0, 1, 3 and 4 are read, skipping position 2, and the second point is
            // lit.
            numbers = value.ToString(FSpace.Localize("12000003")).ToCharArray();
            ShowNumber(0, int.Parse(numbers[0].ToString()));
            ShowNumber(1, int.Parse(numbers[1].ToString()));
            ShowNumber(2, int.Parse(numbers[3].ToString()));
            ShowNumber(3, int.Parse(numbers[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(true);
            point3.gameObject.SetActive(false);
        }
        else
        {
            // All remaining values, 9.999 and below, read characters 0, 2, 3 and 4, skipping
            // position 1, and light the first point.
            numbers = value.ToString(FSpace.Localize("12000004")).ToCharArray();
            ShowNumber(0, int.Parse(numbers[0].ToString()));
            ShowNumber(1, int.Parse(numbers[2].ToString()));
            ShowNumber(2, int.Parse(numbers[3].ToString()));
            ShowNumber(3, int.Parse(numbers[4].ToString()));
            point1.gameObject.SetActive(true);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
    }

    void ShowNumber(int digitIndex, int number)
    {
        // Child digitIndex of go_Num_JiShi is one digit, and its first seven children are its
        // segments in record_Numbers order. number must be a valid row of that table.
        var parent = go_Num_JiShi.transform.GetChild(digitIndex);
        GameObject segment;
        for (int i = 0; i <= 6; i++)
        {
            segment = parent.GetChild(i).gameObject;
            if (record_Numbers[number, i])
            {
                // Only segments whose active state differs are toggled, so repeated calls with the
                // same digit change nothing.
                if (!segment.activeSelf)
                {
                    segment.SetActive(true);
                }
            }
            else
            {
                if (segment.activeSelf)
                {
                    segment.SetActive(false);
                }
            }
        }
    }
    #endregion

    #region 3_数据_Data
    /// <summary>
    /// type 数据显示位置
    ///   0_左
    ///   1_右
    ///   2_中
    ///   3_差
    /// </summary>
    void Data_ShowValue(DataType type, float value, bool hasValue)
    {
        // The first switch builds the text and the second writes it. Left goes to child 0, right
        // to 1, delta to 2 and RL to 3.
        string valueString;
        switch (type)
        {
            case DataType.left:
                if (hasValue)
                {
                    valueString = string.Format(FSpace.Localize("13000001"), value);
                }
                else
                {
                    valueString = FSpace.Localize("13000005");
                }
                break;
            case DataType.RL:
                if (hasValue)
                {
                    // RL is divided by 1000 before formatting, so a value of 2500 is formatted as
                    // 2.5.
                    valueString = string.Format(FSpace.Localize("13000003"), value / 1000f);
                }
                else
                {
                    valueString = FSpace.Localize("13000008");
                }
                break;
            case DataType.delta:
                if (hasValue)
                {
                    valueString = string.Format(FSpace.Localize("13000004"), value);
                }
                else
                {
                    valueString = FSpace.Localize("13000007");
                }
                break;
            case DataType.right:
                if (hasValue)
                {
                    valueString = string.Format(FSpace.Localize("13000002"), value);
                }
                else
                {
                    valueString = FSpace.Localize("13000006");
                }
                break;
            default:
                // An unknown type gets an empty string, and the second switch then writes it
                // nowhere.
                valueString = string.Empty;
                break;
        }
        switch (type)
        {
            case DataType.left:
                go_Data.GetChild(0).GetComponent<TextMesh>().text = valueString;
                break;
            case DataType.right:
                go_Data.GetChild(1).GetComponent<TextMesh>().text = valueString;
                break;
            case DataType.delta:
                go_Data.GetChild(2).GetComponent<TextMesh>().text = valueString;
                break;
            case DataType.RL:
                go_Data.GetChild(3).GetComponent<TextMesh>().text = valueString;
                break;
            default:
                break;
        }
    }
    #endregion
}
