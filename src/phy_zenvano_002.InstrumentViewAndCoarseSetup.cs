/*
 * Keeps the two objects yanShiQi and jiShiQi in step with the camera mode each frame, and resets
 * the scene to the FunBuState.CuTiao stage. Update_VRMove reads CameraMain_S.IsChange and
 * state_HuaKuai to retag both objects between "Camera_Ping" and "Camera_Jing", calling
 * Lab3D.UpdatePlayerAndPlayerControl after each retag. While isSelectLookMove is set, it eases
 * both objects toward targetPosYSQ, targetPosJSQ and targetRot. Init_1_1 restores the UI, the
 * go_HuaKuai object, the readouts and the hand hints to their start values, and sets state_HuaKuai
 * to Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_002 : MonoBehaviour
{
    /// <summary>
    /// 状态：VR视角移动
    /// </summary>
    public void Update_VRMove()
    {
        // Everything in this branch runs every frame while IsChange is true, so these settings
        // hold continuously and are not a one-time setup.
        if (CameraMain_S.IsChange)
        {
            if (state_HuaKuai == HuaKuaiState.Init)
            {
                // The tag is only swapped when it differs, so UpdatePlayerAndPlayerControl runs
                // once per mode change and not on every frame.
                if (yanShiQi.tag == "Camera_Jing")
                {
                    yanShiQi.tag = "Camera_Ping";
                    jiShiQi.tag = "Camera_Ping";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else
            {
                // Once state_HuaKuai leaves Init, both objects are retagged and snapped back to
                // their target pose at once, which discards any position they were moved to.
                if (yanShiQi.tag == "Camera_Ping")
                {
                    yanShiQi.tag = "Camera_Jing";
                    jiShiQi.tag = "Camera_Jing";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPosYSQ;
                    yanShiQi.rotation = targetRot;
                    jiShiQi.position = targetPosJSQ;
                    jiShiQi.rotation = targetRot;
                }
            }

            // Lerp by moveSpeed * deltaTime closes a fixed fraction of the gap each frame and
            // never lands exactly; for example, moveSpeed 5 at 60 fps closes about 8% per frame.
            // The easing is paused while mouseState is 1.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPosYSQ, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                jiShiQi.position = Vector3.Lerp(jiShiQi.position, targetPosJSQ, moveSpeed * Time.deltaTime);
                jiShiQi.rotation = Quaternion.Lerp(jiShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                Vector3 offset = yanShiQi.position - targetPosYSQ;
                // Both positions must be within 0.001 before everything is snapped and the move
                // ends. Rotation is not checked and is simply snapped along with position.
                if (offset.magnitude < 0.001f)
                {
                    Vector3 offsetJSQ = jiShiQi.position - targetPosJSQ;
                    if (offsetJSQ.magnitude < 0.001f)
                    {
                        yanShiQi.position = targetPosYSQ;
                        yanShiQi.rotation = targetRot;
                        jiShiQi.position = targetPosJSQ;
                        jiShiQi.rotation = targetRot;
                        isSelectLookMove = false;
                    }
                }
            }

            // On layer 8 with mouseState 1, the flag is re-armed, so the ease back to the targets
            // starts in the first frame where mouseState is no longer 1.
            if (yanShiQi.gameObject.layer == 8 || jiShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                }
            }

            // Each Cp transform copies its Follow transform every frame in this mode.
            guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
            guangDianMenRightCp.position = guangDianMenRightFollow.position;
            jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
            jiShiQiRightCp.position = jiShiQiRightFollow.position;
            jiShiQiMidCp.position = jiShiQiMidFollow.position;
            qiYuanCp.position = qiYuanFollow.position;
        }
        else
        {
            // Runs once on leaving IsChange mode, because the tag check fails after the swap: the
            // pose is restored and the Cp transforms are synced a final time.
            if (yanShiQi.tag == "Camera_Ping")
            {
                yanShiQi.tag = "Camera_Jing";
                jiShiQi.tag = "Camera_Jing";
                Lab3D.UpdatePlayerAndPlayerControl();

                yanShiQi.position = targetPosYSQ;
                yanShiQi.rotation = targetRot;
                jiShiQi.position = targetPosJSQ;
                jiShiQi.rotation = targetRot;

                guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
                guangDianMenRightCp.position = guangDianMenRightFollow.position;
                jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
                jiShiQiRightCp.position = jiShiQiRightFollow.position;
                jiShiQiMidCp.position = jiShiQiMidFollow.position;
                qiYuanCp.position = qiYuanFollow.position;
            }
        }
    }

    IEnumerator CameraMoveFar()
    {

        // Only waits one second and has no further effect.
        yield return new WaitForSeconds(1.0f);
    }
    IEnumerator CameraMoveNear()
    {
        yield return new WaitForSeconds(1.0f);

        // Hides the hint after the one-second delay.
        TiShiCtrl.instance.TiShiSetFalse();
    }
    #region ---
    void Init_1_1()
    {
        state_FenBu = FunBuState.CuTiao;

        if (!slider_KaiGuan.gameObject.activeSelf)
            slider_KaiGuan.gameObject.SetActive(true);
        // The four controls are stacked at x -50 and y = 60, 20, -20, -60, 40 apart, and each VR
        // copy gets the same spot.
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 60f);
        if (!slider_KaiGuanVR.gameObject.activeSelf)
            slider_KaiGuanVR.gameObject.SetActive(true);
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 60f);

        if (!button_HuaKuai.gameObject.activeSelf)
            button_HuaKuai.gameObject.SetActive(true);
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 20f);
        if (!button_HuaKuaiVR.gameObject.activeSelf)
            button_HuaKuaiVR.gameObject.SetActive(true);
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 20f);

        if (!button_XiTiao.gameObject.activeSelf)
            button_XiTiao.gameObject.SetActive(true);
        button_XiTiao.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -20f);
        if (!button_XiTiaoVR.gameObject.activeSelf)
            button_XiTiaoVR.gameObject.SetActive(true);
        button_XiTiaoVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -20f);

        if (!againButton.gameObject.activeSelf)
            againButton.gameObject.SetActive(true);
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -60f);
        if (!vragainButton.gameObject.activeSelf)
            vragainButton.gameObject.SetActive(true);
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, -60f);

        if (slider_HuaKuai.gameObject.activeSelf)
            slider_HuaKuai.gameObject.SetActive(false);
        if (slider_HuaKuaiVR.gameObject.activeSelf)
            slider_HuaKuaiVR.gameObject.SetActive(false);
        if (slider_Play.gameObject.activeSelf)
            slider_Play.gameObject.SetActive(false);
        if (slider_PlayVR.gameObject.activeSelf)
            slider_PlayVR.gameObject.SetActive(false);

        SetButtonText_HuaKuai(s_ShiFang);

        // The flag is cleared first so that it matches the state applied by SetKaiGuan.
        isOn_KaiGuan = false;
        SetKaiGuan(false, true);

        state_HuaKuai = HuaKuaiState.Init;
        StopMoving_HuaKuai();
        // The object is detached first so that initPos_HuaKuai and the zero rotation apply in
        // world space, whatever parent it had.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.position = initPos_HuaKuai;
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        cd_HuaKuai.enabled = true;
        SetSpeed(0.5f);

        // Each reset draws new step sizes, so repeated runs differ slightly.
        deltaDeg_CuTiao = UnityEngine.Random.Range(0.06f, 0.07f);
        deltaDeg_XiTiao = UnityEngine.Random.Range(0.008f, 0.012f);
        doesCuTiao = false;
        doesXiTiao = false;
        if (!tr_TiaoPing.activeSelf)
            tr_TiaoPing.SetActive(true);
        if (!tr_TiaoPingAnNiu.activeSelf)
            tr_TiaoPingAnNiu.SetActive(true);
        SetRange_TiaoPing(maxDeg_DaoGui);
        // The int overload Random.Range(-1, 1) returns -1 or 0, and Mathf.Sign(0) is 1, so the
        // sign is -1 or +1. The magnitude lies between 0.2 and maxDeg_DaoGui; for example, -1 and
        // 0.5 give -0.5.
        curDeg_DaoGui = Mathf.Sign(UnityEngine.Random.Range(-1, 1)) * UnityEngine.Random.Range(0.2f, maxDeg_DaoGui);
        SetTiaoPing(false);
        SetNumber_JiShiQi(0f);

        if (go_ZheGuangPian.activeSelf)
            go_ZheGuangPian.SetActive(false);
        SetZheGuangPian(0, true);
        Data_SetCuTiao();

        go_HandStay.SetActive(false);
        if (ct_HandPush != null)
        {
            // The coroutine is stopped before the child's position is reset, so it cannot move the
            // hand again afterward.
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();
        SetPlay(1f);
        StartStep1();
        TiShiCtrl.instance.TiShiSetFalse();
        // Refreshes player control after all the objects above have been reset.
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    #endregion
}
