/*
 * Turns mouse presses on the scene's pickable objects into actions on the phy_zenvano_002 setup,
 * through polling methods that each test Lab3D.mouseState == 1 together with an object sitting on
 * layer 8. A press is latched in an isClick_* flag; the object is put back on layer 0 and
 * ShowLine.UseObj is cleared, and once the test fails the flag is released so a later press can
 * act again. Which routine runs depends on state_FenBu, and each ShiFang_* or FuWei_* routine is
 * further gated by state_HuaKuai. Motion runs in coroutines kept in ct_HuaKuai and ct_HandPush.
 */
using UnityEngine;

public partial class phy_zenvano_002 : MonoBehaviour
{
    #region 滑块
    void Update_ClickHuaKuai()
    {
        if (Lab3D.mouseState == 1 && go_HuaKuai.layer == 8)
        {
            if (isClick_HuaKuai)
            {
                return;
            }
            isClick_HuaKuai = true;
            // In the default state, the press only acts when isOn_KaiGuan is set; otherwise the
            // TiShiQiYuanWeiDaKai prompt runs and state_HuaKuai stays at default.
            if (state_HuaKuai == default(HuaKuaiState))
            {
                if (isOn_KaiGuan)
                {
                    cd_HuaKuai.enabled = false;
                    state_HuaKuai = HuaKuaiState.Hand;
                    // Only one ct_HuaKuai coroutine is tracked, so a running one is stopped before
                    // HuaKuai_Move2Mid replaces it.
                    if (ct_HuaKuai != null)
                    {
                        StopCoroutine(ct_HuaKuai);
                        ct_HuaKuai = null;
                    }
                    ct_HuaKuai = StartCoroutine(HuaKuai_Move2Mid());
                    StartStep2();
                }
                else
                {
                    TiShiQiYuanWeiDaKai();
                }
            }
            else if (state_HuaKuai == HuaKuaiState.Stop)
            {
                switch (state_FenBu)
                {
                    case FunBuState.JiaSu:
                        FuWei_JiaSu();
                        break;
                    case FunBuState.YunSu:
                        FuWei_YunSu();
                        break;
                    case FunBuState.YuanLi:
                        FuWei_YunSu();
                        break;
                    case FunBuState.CuTiao:
                        FuWei_CuTiao();
                        break;
                    case FunBuState.XiTiao:
                        FuWei_XiTiao();
                        break;
                    default:
                        break;
                }
                cd_HuaKuai.enabled = false;
            }
            go_HuaKuai.layer = 0;
            ShowLine.UseObj = null;
        }
        else if (isClick_HuaKuai)
        {
            isClick_HuaKuai = false;
            go_HuaKuai.layer = 0;
            ShowLine.UseObj = null;
        }
    }
    //---------
    /// <summary>实时动作 粗条</summary>
    void ShiFang_CuTiao()
    {
        // Acts only from Wait, moving to Moving before the coroutine starts. A second call while
        // Moving or Stop does nothing, so the motion cannot be started twice.
        switch (state_HuaKuai)
        {
            case HuaKuaiState.Wait:
                state_HuaKuai = HuaKuaiState.Moving;
                StopMoving_HuaKuai();
                ct_HuaKuai = StartCoroutine(HuaKuai_MoveCuTiao());
                SetButtonText_HuaKuai(s_FuWei);
                break;
            default:
                break;
        }
    }
    /// <summary>复位 粗条</summary>
    void FuWei_CuTiao()
    {
        // Reset is allowed only from Stop or Moving; from Wait, Hand or default it returns without
        // changes.
        switch (state_HuaKuai)
        {
            case HuaKuaiState.Stop:
            case HuaKuaiState.Moving:
                break;
            default:
                return;
        }
        state_HuaKuai = HuaKuaiState.Hand;
        cd_HuaKuai.enabled = false;
        // Detaching from any parent and zeroing the world rotation means HuaKuai_Move2Mid starts
        // from an unrotated object in world space.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        StopMoving_HuaKuai();
        // The ct_HuaKuai handle is passed through StopMoving_HuaKuai before it is overwritten by
        // the new coroutine.
        ct_HuaKuai = StartCoroutine(HuaKuai_Move2Mid());
        SetButtonText_HuaKuai(s_ShiFang);
    }
    //---------
    /// <summary>实时动作 细条</summary>
    void ShiFang_XiTiao()
    {
        switch (state_HuaKuai)
        {
            case HuaKuaiState.Wait:
                state_HuaKuai = HuaKuaiState.Moving;
                break;
            default:
                return;
        }
        // This starts ct_HandPush rather than ct_HuaKuai, and any previous push coroutine is
        // stopped first.
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        ct_HandPush = StartCoroutine(HandPush_PushHuaKuai());
        SetButtonText_HuaKuai(s_FuWei);
    }
    /// <summary>复位 细条</summary>
    void FuWei_XiTiao()
    {
        switch (state_HuaKuai)
        {
            case HuaKuaiState.Stop:
            case HuaKuaiState.Moving:
                break;
            default:
                return;
        }
        // Same gating and detach-and-unrotate steps as FuWei_CuTiao. Here the object returns
        // through HuaKuai_Move2Start, and the button text goes to s_TuiDong instead of s_ShiFang.
        state_HuaKuai = HuaKuaiState.Hand;
        cd_HuaKuai.enabled = false;
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        StopMoving_HuaKuai();
        ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());
        SetButtonText_HuaKuai(s_TuiDong);
    }
    //---------
    /// <summary>实时动作 推动</summary>
    void ShiFang_YuanLi()
    {
        // Follows the same path as ShiFang_XiTiao: Wait becomes Moving and the hand-push coroutine
        // restarts. Any other state returns without changes.
        switch (state_HuaKuai)
        {
            case HuaKuaiState.Wait:
                state_HuaKuai = HuaKuaiState.Moving;
                break;
            default:
                return;
        }
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        ct_HandPush = StartCoroutine(HandPush_PushHuaKuai());
        SetButtonText_HuaKuai(s_FuWei);
    }
    #endregion


    #region 调频
    void Update_ClickUpDown()
    {
        if (Lab3D.mouseState == 1 && tr_TiaoPing.layer == 8)//指针端点 抓取
        {
            // The grab frame only latches. Every later frame of the press recomputes the angle,
            // because this branch never drops tr_TiaoPing's layer, so dragging updates
            // continuously until release.
            if (isClick_TiaoPing)
            {
                Vector3 v3_TiaoPing = tr_TiaoPing.transform.localPosition;
                // Angle of the point's local height above 0.057 over the run length_DaoGui. For
                // example, y = 0.057 gives 0°, and y − 0.057 equal to length_DaoGui gives 45°.
                // This path applies no clamp to maxDeg_DaoGui.
                curDeg_DaoGui = Mathf.Atan2(v3_TiaoPing.y - 0.057f, length_DaoGui) * Mathf.Rad2Deg;
                SetTiaoPing(true);
            }
            else
            {
                isClick_TiaoPing = true;
            }
        }
        else if (isClick_TiaoPing)
        {
            isClick_TiaoPing = false;
            tr_TiaoPing.layer = 0;
            ShowLine.UseObj = null;
        }

        if (Lab3D.mouseState == 1 && tr_TiaoPingUp.layer == 8)
        {
            // The up button steps once per press. It drops its own layer at once, so holding the
            // press gives no repeat.
            if (!isClick_TiaoPingUp)
            {
                isClick_TiaoPingUp = true;
                tr_TiaoPingUp.layer = 0;
                ShowLine.UseObj = null;
                // The default state steps by deltaDeg_CuTiao within ±maxDeg_DaoGui. XiTiao steps
                // by deltaDeg_XiTiao within half that range; for example, with max 10 and a step
                // of 1, 4.5 becomes 5.5 and is clamped to 5. In any other state the angle is
                // unchanged, but SetTiaoPing(false) still runs.
                if (state_FenBu == default(FunBuState))
                {
                    curDeg_DaoGui += deltaDeg_CuTiao;
                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui, maxDeg_DaoGui);
                }
                else if (state_FenBu == FunBuState.XiTiao)
                {
                    curDeg_DaoGui += deltaDeg_XiTiao;
                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui * 0.5f, maxDeg_DaoGui * 0.5f);
                }
                SetTiaoPing(false);
            }
        }
        else if (isClick_TiaoPingUp)
        {
            isClick_TiaoPingUp = false;
            tr_TiaoPingUp.layer = 0;
            ShowLine.UseObj = null;
        }

        if (Lab3D.mouseState == 1 && tr_TiaoPingDown.layer == 8)
        {
            if (!isClick_TiaoPingDown)
            {
                isClick_TiaoPingDown = true;
                tr_TiaoPingDown.layer = 0;
                ShowLine.UseObj = null;
                // Mirrors the up button: the same per-state step sizes and clamp ranges,
                // subtracted instead of added.
                if (state_FenBu == default(FunBuState))
                {
                    curDeg_DaoGui -= deltaDeg_CuTiao;
                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui, maxDeg_DaoGui);
                }
                else if (state_FenBu == FunBuState.XiTiao)
                {
                    curDeg_DaoGui -= deltaDeg_XiTiao;
                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui * 0.5f, maxDeg_DaoGui * 0.5f);
                }
                SetTiaoPing(false);
            }
        }
        else if (isClick_TiaoPingDown)
        {
            isClick_TiaoPingDown = false;
            tr_TiaoPingDown.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    void Update_ClickZheGuangPian()
    {
        // Each of the three objects has its own latch and its own index (0, 1 or 2) passed to
        // SetZheGuangPian with false. A press on one does not affect the others' flags.
        if (Lab3D.mouseState == 1 && go_ZheGuang0.layer == 8)
        {
            if (!isClick_Zhe0)
            {
                isClick_Zhe0 = true;
                go_ZheGuang0.layer = 0;
                ShowLine.UseObj = null;
                SetZheGuangPian(0, false);
            }
        }
        else if (isClick_Zhe0)
        {
            isClick_Zhe0 = false;
            go_ZheGuang0.layer = 0;
            ShowLine.UseObj = null;
        }

        if (Lab3D.mouseState == 1 && go_ZheGuang1.layer == 8)
        {
            if (!isClick_Zhe1)
            {
                isClick_Zhe1 = true;
                go_ZheGuang1.layer = 0;
                ShowLine.UseObj = null;
                SetZheGuangPian(1, false);
            }
        }
        else if (isClick_Zhe1)
        {
            isClick_Zhe1 = false;
            go_ZheGuang1.layer = 0;
            ShowLine.UseObj = null;
        }

        if (Lab3D.mouseState == 1 && go_ZheGuang2.layer == 8)
        {
            if (!isClick_Zhe2)
            {
                isClick_Zhe2 = true;
                go_ZheGuang2.layer = 0;
                ShowLine.UseObj = null;
                SetZheGuangPian(2, false);
            }
        }
        else if (isClick_Zhe2)
        {
            isClick_Zhe2 = false;
            go_ZheGuang2.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    void Update_ClickHand()
    {
        if (Lab3D.mouseState == 1 && go_HandStay.layer == 8)
        {
            if (!isClick_HandStay)
            {
                isClick_HandStay = true;
                go_HandStay.layer = 0;
                ShowLine.UseObj = null;
                // Rotation is zeroed before dispatch. The default state runs ShiFang_CuTiao and
                // JiaSu runs ShiFang_JiaSu; any other state only consumes the press.
                go_HandStay.transform.eulerAngles = Vector3.zero;
                if (state_FenBu == default(FunBuState))
                {
                    ShiFang_CuTiao();
                }
                else if (state_FenBu == FunBuState.JiaSu)
                {
                    ShiFang_JiaSu();
                }
            }
        }
        else if (isClick_HandStay)
        {
            isClick_HandStay = false;
            go_HandStay.layer = 0;
            ShowLine.UseObj = null;
        }

        if (Lab3D.mouseState == 1 && go_HandPush.layer == 8)
        {
            if (!isClick_HandPush)
            {
                isClick_HandPush = true;
                go_HandPush.layer = 0;
                ShowLine.UseObj = null;
                // Dispatch covers XiTiao, YuanLi and YunSu only. In any other state, including
                // default, the press is consumed with no action.
                go_HandPush.transform.eulerAngles = Vector3.zero;
                switch (state_FenBu)
                {
                    case FunBuState.XiTiao:
                        ShiFang_XiTiao();
                        break;
                    case FunBuState.YuanLi:
                        ShiFang_YuanLi();
                        break;
                    case FunBuState.YunSu:
                        ShiFang_YunSu();
                        break;
                    default:
                        break;
                }
            }
        }
        else if (isClick_HandPush)
        {
            isClick_HandPush = false;
            go_HandPush.layer = 0;
            ShowLine.UseObj = null;
        }
    }
    #endregion
}
