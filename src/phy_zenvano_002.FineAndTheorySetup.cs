/*
 * Two setup routines put the scene into a known state before a lab step starts: Init_1_2 enters
 * the XiTiao phase and Init_2 the YuanLi phase. Each one stacks the switch, slider button and
 * again button, plus their VR copies, in a column at x = -50, and hides the controls its phase
 * does not use. Each then sends go_HuaKuai back to its start through a coroutine, sets the counter
 * to 0, resets the HandPush animation and loads its phase data. Only after all of this does it
 * start its step, hide the prompts through TiShiCtrl and refresh the player through Lab3D.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_002 : MonoBehaviour
{
    #region ===================== 按钮方法
    /// <summary>
    /// Prepares the XiTiao phase and finishes by starting step 3.
    /// </summary>
    private void Init_1_2()
    {
        #region 实验分步
        state_FenBu = FunBuState.XiTiao;
        #endregion

        #region 引导按钮
        #region 开关
        // The three guide controls sit 40 units apart on y (40, 0, -40), and each VR copy gets the
        // same anchored position, so both layouts match.
        if (!slider_KaiGuan.gameObject.activeSelf)
            slider_KaiGuan.gameObject.SetActive(true);
        ((RectTransform)(slider_KaiGuan.transform)).anchoredPosition = new Vector2(-50, 40);
        if (!slider_KaiGuanVR.gameObject.activeSelf)
            slider_KaiGuanVR.gameObject.SetActive(true);
        ((RectTransform)(slider_KaiGuanVR.transform)).anchoredPosition = new Vector2(-50, 40);
        #endregion
        #region 滑块
        if (!button_HuaKuai.gameObject.activeSelf)
            button_HuaKuai.gameObject.SetActive(true);
        ((RectTransform)(button_HuaKuai.transform)).anchoredPosition = new Vector2(-50, 0);
        if (!button_HuaKuaiVR.gameObject.activeSelf)
            button_HuaKuaiVR.gameObject.SetActive(true);
        ((RectTransform)(button_HuaKuaiVR.transform)).anchoredPosition = new Vector2(-50, 0);
        #endregion
        #region 再次
        if (!againButton.gameObject.activeSelf)
            againButton.gameObject.SetActive(true);
        ((RectTransform)(againButton.transform)).anchoredPosition = new Vector2(-50, -40);
        if (!vragainButton.gameObject.activeSelf)
            vragainButton.gameObject.SetActive(true);
        ((RectTransform)(vragainButton.transform)).anchoredPosition = new Vector2(-50, -40);
        #endregion
        #endregion

        #region 隐藏的控件
        // These controls are hidden whenever this phase opens, whatever the previous phase left
        // visible.
        if (button_XiTiao.gameObject.activeSelf)
            button_XiTiao.gameObject.SetActive(false);
        if (button_XiTiaoVR.gameObject.activeSelf)
            button_XiTiaoVR.gameObject.SetActive(false);
        if (slider_HuaKuai.gameObject.activeSelf)
            slider_HuaKuai.gameObject.SetActive(false);
        if (slider_HuaKuaiVR.gameObject.activeSelf)
            slider_HuaKuaiVR.gameObject.SetActive(false);
        // slider_Play is hidden only here; Init_2 leaves it alone and sets play to 1 instead.
        if (slider_Play.gameObject.activeSelf)
            slider_Play.gameObject.SetActive(false);
        if (slider_PlayVR.gameObject.activeSelf)
            slider_PlayVR.gameObject.SetActive(false);
        #endregion

        SetButtonText_HuaKuai(s_TuiDong);

        #region 滑块
        state_HuaKuai = HuaKuaiState.Hand;
        // StopMoving_HuaKuai runs while ct_HuaKuai still holds the earlier handle, before the
        // field is overwritten with the new coroutine.
        StopMoving_HuaKuai();
        // Unparenting and zeroing the rotation make the return to start begin from an upright pose
        // in world space, not from wherever a carrier left the slider.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());
        // The slider's collider stays disabled after this reset.
        cd_HuaKuai.enabled = false;
        // This phase starts the slider at speed 0.5, while Init_2 uses 0.
        SetSpeed(0.5f);
        #endregion

        #region 刀柜 调平
        // The leveling range is half of maxDeg_DaoGui; with maxDeg_DaoGui = 10, the value passed
        // is 5.
        SetRange_TiaoPing(maxDeg_DaoGui * 0.5f);
        #endregion

        #region 计数器
        SetNumber_JiShiQi(0);
        #endregion

        #region 数据
        Data_SetXiTiao();
        #endregion

        #region HandStay
        if (go_HandStay.activeSelf)
            go_HandStay.SetActive(false);
        #endregion

        #region HandPush
        // The handle is set to null after stopping, so a later null check reads HandPush as idle.
        // The first child is moved back to posLocal_PushStart before hiding, so the next show
        // begins at the start pose.
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);
        #endregion

        #region 实验分步
        // The step starts only after every control, object and data reset above has been done.
        StartStep3();
        #endregion

        #region 脚本
        TiShiCtrl.instance.TiShiSetFalse();
        Lab3D.UpdatePlayerAndPlayerControl();
        #endregion
    }
    /// <summary>
    /// Prepares the YuanLi phase and finishes by starting step 4. Unlike Init_1_2, it also restores
    /// the switch, the leveling tilt, the shading piece, the lines, playback and the VR formula
    /// texts.
    /// </summary>
    private void Init_2()
    {
        #region 实验分步
        state_FenBu = FunBuState.YuanLi;
        #endregion

        #region 面板按钮
        #region 开关
        if (!slider_KaiGuan.gameObject.activeSelf)
            slider_KaiGuan.gameObject.SetActive(true);
        ((RectTransform)(slider_KaiGuan.transform)).anchoredPosition = new Vector2(-50, 40);
        if (!slider_KaiGuanVR.gameObject.activeSelf)
            slider_KaiGuanVR.gameObject.SetActive(true);
        ((RectTransform)(slider_KaiGuanVR.transform)).anchoredPosition = new Vector2(-50, 40);
        #endregion
        #region 滑块
        if (!button_HuaKuai.gameObject.activeSelf)
            button_HuaKuai.gameObject.SetActive(true);
        ((RectTransform)(button_HuaKuai.transform)).anchoredPosition = new Vector2(-50, 0);
        if (!button_HuaKuaiVR.gameObject.activeSelf)
            button_HuaKuaiVR.gameObject.SetActive(true);
        ((RectTransform)(button_HuaKuaiVR.transform)).anchoredPosition = new Vector2(-50, 0);
        #endregion
        #region 再次
        if (!againButton.gameObject.activeSelf)
            againButton.gameObject.SetActive(true);
        ((RectTransform)(againButton.transform)).anchoredPosition = new Vector2(-50, -40);
        if (!vragainButton.gameObject.activeSelf)
            vragainButton.gameObject.SetActive(true);
        ((RectTransform)(vragainButton.transform)).anchoredPosition = new Vector2(-50, -40);
        #endregion
        #endregion

        #region 隐藏的控件
        if (button_XiTiao.gameObject.activeSelf)
            button_XiTiao.gameObject.SetActive(false);
        if (button_XiTiaoVR.gameObject.activeSelf)
            button_XiTiaoVR.gameObject.SetActive(false);
        if (slider_HuaKuai.gameObject.activeSelf)
            slider_HuaKuai.gameObject.SetActive(false);
        if (slider_HuaKuaiVR.gameObject.activeSelf)
            slider_HuaKuaiVR.gameObject.SetActive(false);
        #endregion

        SetButtonText_HuaKuai(s_TuiDong);

        #region 还原可能多次点击的状态
        // The flag is set directly and also through SetKaiGuan, so the switch is on no matter how
        // many times it was toggled before.
        isOn_KaiGuan = true;
        SetKaiGuan(true, true);
        StopMoving_HuaKuai();
        #endregion

        #region 场景展示
        #region 滑块
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        state_HuaKuai = HuaKuaiState.Hand;
        ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());
        cd_HuaKuai.enabled = false;
        // Speed 0 leaves the slider still once it is back at the start.
        SetSpeed(0);
        #endregion

        #region 默认模式
        // Both modes are enabled by default in this phase.
        doesCuTiao = true;
        doesXiTiao = true;
        #endregion

        #region 刀柜 调平
        if (tr_TiaoPing.activeSelf)
            tr_TiaoPing.SetActive(false);
        if (tr_TiaoPingAnNiu.activeSelf)
            tr_TiaoPingAnNiu.SetActive(false);
        // The tilt is set to 0 before SetTiaoPing(false) is applied, and both leveling objects are
        // hidden first.
        curDeg_DaoGui = 0;
        SetTiaoPing(false);
        #endregion

        #region 数控小秒表
        SetNumber_JiShiQi(0);
        #endregion

        #region 遮光片
        if (go_ZheGuangPian.activeSelf)
            go_ZheGuangPian.SetActive(false);
        // Option 2 is set on the shading piece while its object stays hidden.
        SetZheGuangPian(2, true);
        #endregion

        #region 数据
        Data_SetYuanLi();
        #endregion

        #region HandStay
        if (go_HandStay.activeSelf)
            go_HandStay.SetActive(false);
        #endregion

        #region HandPush
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);
        #endregion

        Lines_Hide();
        #endregion

        #region 播放控制
        // Playback is set to 1 and marked as playing.
        SetPlay(1f);
        isPlaying = true;
        #endregion

        #region 公式
        // The five Text children at even indices 2 through 10 of the VR formula panel each get the
        // string returned for their numeric key.
        panel_GongShiVR.GetChild(2).GetComponent<Text>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227610);
        panel_GongShiVR.GetChild(4).GetComponent<Text>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227670);
        panel_GongShiVR.GetChild(6).GetComponent<Text>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227728);
        panel_GongShiVR.GetChild(8).GetComponent<Text>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227742);
        panel_GongShiVR.GetChild(10).GetComponent<Text>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227754);
        #endregion

        #region 实验分步
        // Step 4 starts after the formula texts are filled.
        StartStep4();
        #endregion

        #region 脚本
        TiShiCtrl.instance.TiShiSetFalse();
        Lab3D.UpdatePlayerAndPlayerControl();
        #endregion
    }
    #endregion
}
