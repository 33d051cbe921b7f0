/*
 * Resets the scene for two stages and keeps canvas input in step with a camera switch. Init_3 and
 * Init_4 run the same sequence. They lay out the paired PC and VR controls, turn the switch on,
 * detach go_HuaKuai and start HuaKuai_Move2Start, and clear the counters, the hand push and the
 * lines. Each then loads its stage data and starts its step. Update_VR compares the cached isVR
 * with CameraMain_S.IsChange so the raycaster swap runs only when the mode changes.
 * Update_ClickKaiGuan uses isClick_KaiGuan and the switch's layer to toggle the switch once per
 * click.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_002 : MonoBehaviour {

    /// <summary>
    /// Every PC control and its VR copy get the same anchored position, stacked at y 70, 25, -20
    /// and -60. Unlike Init_4, slider_HuaKuai stays visible here and the button text is s_TuiDong.
    /// </summary>
    void Init_3()
    {
        state_FenBu = FunBuState.YunSu;

        if (!slider_KaiGuan.gameObject.activeSelf)
            slider_KaiGuan.gameObject.SetActive(true);
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 70f);

        if (!slider_KaiGuanVR.gameObject.activeSelf)
            slider_KaiGuanVR.gameObject.SetActive(true);
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 70f);

        if (!slider_HuaKuai.gameObject.activeSelf)
            slider_HuaKuai.gameObject.SetActive(true);
        slider_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 25f);

        if (!slider_HuaKuaiVR.gameObject.activeSelf)
            slider_HuaKuaiVR.gameObject.SetActive(true);
        slider_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 25f);

        if (!button_HuaKuai.gameObject.activeSelf)
            button_HuaKuai.gameObject.SetActive(true);
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -20f);

        if (!button_HuaKuaiVR.gameObject.activeSelf)
            button_HuaKuaiVR.gameObject.SetActive(true);
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -20f);

        if (!againButton.gameObject.activeSelf)
            againButton.gameObject.SetActive(true);
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -60f);

        if (!vragainButton.gameObject.activeSelf)
            vragainButton.gameObject.SetActive(true);
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -60f);

        if (button_XiTiao.gameObject.activeSelf)
            button_XiTiao.gameObject.SetActive(false);
        if (button_XiTiaoVR.gameObject.activeSelf)
            button_XiTiaoVR.gameObject.SetActive(false);
        if (slider_Play.gameObject.activeSelf)
            slider_Play.gameObject.SetActive(false);
        if (slider_PlayVR.gameObject.activeSelf)
            slider_PlayVR.gameObject.SetActive(false);

        SetButtonText_HuaKuai(s_TuiDong);

        // The flag is set before SetKaiGuan so both the stored state and the call agree on "on".
        // The second argument is true here and false on a user click.
        isOn_KaiGuan = true;
        SetKaiGuan(true, true);

        // This runs before ct_HuaKuai is overwritten with the new coroutine handle below.
        StopMoving_HuaKuai();

        // Detaching first means the zero rotation is a world rotation, and go_HuaKuai no longer
        // follows any former parent.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;

        state_HuaKuai = HuaKuaiState.Hand;

        ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());

        // cd_HuaKuai stays disabled after a reset.
        cd_HuaKuai.enabled = false;

        // The speed is picked uniformly from 0.48 to 0.52 on each reset. Init_4 uses a fixed 0.5.
        SetSpeed(UnityEngine.Random.Range(0.48f, 0.52f));

        doesCuTiao = true;
        doesXiTiao = true;

        if (tr_TiaoPing.activeSelf)
            tr_TiaoPing.SetActive(false);
        if (tr_TiaoPingAnNiu.activeSelf)
            tr_TiaoPingAnNiu.SetActive(false);

        curDeg_DaoGui = 0;

        SetTiaoPing(false);
        SetNumber_JiShiQi(0);

        // go_ZheGuangPian is shown in this stage and hidden in Init_4. Both then reset it with
        // SetZheGuangPian(0, true).
        if (!go_ZheGuangPian.activeSelf)
            go_ZheGuangPian.SetActive(true);
        SetZheGuangPian(0, true);

        Data_SetYunSu();

        if (go_HandStay.activeSelf)
            go_HandStay.SetActive(false);

        // Stopping the coroutine and nulling the handle lets this null check work on the next
        // reset. Without it, an old push could keep moving the hand after reset.
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }

        // GetChild(0) requires go_HandPush to have at least one child. That child goes back to
        // posLocal_PushStart before the object is hidden.
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();

        SetPlay(1);

        // The stage step starts only after every control and object above has been reset.
        StartStep5();

        TiShiCtrl.instance.TiShiSetFalse();

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    
    /// <summary>
    /// Sets up the JiaSu stage in the same order as Init_3. The layout is shorter, at y 40, 0 and
    /// -40, because slider_HuaKuai is hidden. The button text is s_ShiFang and the speed is fixed.
    /// </summary>
    void Init_4()
    {
        state_FenBu = FunBuState.JiaSu;

        if (!slider_KaiGuan.gameObject.activeSelf)
            slider_KaiGuan.gameObject.SetActive(true);
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 40f);

        if (!slider_KaiGuanVR.gameObject.activeSelf)
            slider_KaiGuanVR.gameObject.SetActive(true);
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 40f);

        if (!button_HuaKuai.gameObject.activeSelf)
            button_HuaKuai.gameObject.SetActive(true);
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 0f);

        if (!button_HuaKuaiVR.gameObject.activeSelf)
            button_HuaKuaiVR.gameObject.SetActive(true);
        // The integer literals convert to the same float values used on the other controls.
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);

        if (!againButton.gameObject.activeSelf)
            againButton.gameObject.SetActive(true);
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -40f);

        if (!vragainButton.gameObject.activeSelf)
            vragainButton.gameObject.SetActive(true);
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -40f);

        if (slider_HuaKuai.gameObject.activeSelf)
            slider_HuaKuai.gameObject.SetActive(false);
        if (slider_HuaKuaiVR.gameObject.activeSelf)
            slider_HuaKuaiVR.gameObject.SetActive(false);
        if (slider_Play.gameObject.activeSelf)
            slider_Play.gameObject.SetActive(false);
        if (slider_PlayVR.gameObject.activeSelf)
            slider_PlayVR.gameObject.SetActive(false);
        if (button_XiTiao.gameObject.activeSelf)
            button_XiTiao.gameObject.SetActive(false);
        if (button_XiTiaoVR.gameObject.activeSelf)
            button_XiTiaoVR.gameObject.SetActive(false);

        SetButtonText_HuaKuai(s_ShiFang);

        isOn_KaiGuan = true;
        SetKaiGuan(true, true);

        StopMoving_HuaKuai();

        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;

        state_HuaKuai = HuaKuaiState.Hand;

        ct_HuaKuai = StartCoroutine(HuaKuai_Move2Start());

        cd_HuaKuai.enabled = false;

        SetSpeed(0.5f);

        doesCuTiao = true;
        doesXiTiao = true;

        if (tr_TiaoPing.activeSelf)
            tr_TiaoPing.SetActive(false);
        if (tr_TiaoPingAnNiu.activeSelf)
            tr_TiaoPingAnNiu.SetActive(false);

        curDeg_DaoGui = 0;

        SetTiaoPing(false);
        SetNumber_JiShiQi(0);

        if (go_ZheGuangPian.activeSelf)
            go_ZheGuangPian.SetActive(false);
        SetZheGuangPian(0, true);

        Data_SetJiaSu();

        if (go_HandStay.activeSelf)
            go_HandStay.SetActive(false);

        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }

        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();

        SetPlay(1);

        StartStep6();

        TiShiCtrl.instance.TiShiSetFalse();

        Lab3D.UpdatePlayerAndPlayerControl();
    }



    /// <summary>
    /// isVR caches the last mode, so Switch2VR or Switch2PC runs once per change rather than every
    /// frame.
    /// </summary>
    void Update_VR()
    {
        #region VR
        if (CameraMain_S.IsChange)
        {
            if (!isVR)
            {
                isVR = true;
                Switch2VR();
            }
            // This raycaster is set on every call in both branches, whether or not the mode
            // changed.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            if (isVR)
            {
                isVR = false;
                Switch2PC();
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        #endregion
    }

    /// <summary>
    /// Each canvas carries both raycasters, and exactly one is enabled after either switch method.
    /// Switch2VR sets the opposite pair.
    /// </summary>
    void Switch2PC()
    {
        canvas_ZheGuangPian.GetComponent<WorldCanvasRaycast>().enabled = false;
        canvas_ZheGuangPian.GetComponent<GraphicRaycaster>().enabled = true;
        canvas_ShiYiTu.GetComponent<GraphicRaycaster>().enabled = true;
        canvas_ShiYiTu.GetComponent<WorldCanvasRaycast>().enabled = false;
    }
    void Switch2VR()
    {
        canvas_ZheGuangPian.GetComponent<GraphicRaycaster>().enabled = false;
        canvas_ZheGuangPian.GetComponent<WorldCanvasRaycast>().enabled = true;
        canvas_ShiYiTu.GetComponent<WorldCanvasRaycast>().enabled = true;
        canvas_ShiYiTu.GetComponent<GraphicRaycaster>().enabled = false;
    }


    /// <summary>
    /// Example: the mouse is pressed while tr_KaiGuan is on layer 8. On that frame the switch
    /// toggles and the layer becomes 0. On the next frame the layer test fails, so the else branch
    /// clears isClick_KaiGuan. No further toggle happens until something sets the layer back to 8.
    /// </summary>
    void Update_ClickKaiGuan()
    {
        #region 点击开关
        if (Lab3D.mouseState == 1 && tr_KaiGuan.layer == 8)
        {
            if (!isClick_KaiGuan)
            {
                isClick_KaiGuan = true;
                tr_KaiGuan.layer = 0;
                // Clearing ShowLine.UseObj together with the layer change is the same on both the
                // click path and the release path.
                ShowLine.UseObj = null;
                SetKaiGuan(!isOn_KaiGuan, false);
            }
        }
        else if (isClick_KaiGuan)
        {
            isClick_KaiGuan = false;
            tr_KaiGuan.layer = 0;
            ShowLine.UseObj = null;
        }
        #endregion
    }

}
