/*
 * Two coroutines move the slider along x from 0 to 1.3555 and drive a millisecond timer display as
 * it passes the two light gates. The first is a stepped diagram playback: it pauses at each
 * shutter edge, steps area_ZheGuangPian from 0 to 4, and when curSpeed_Play is negative works out
 * the area from position alone. The second runs without pausing and records time_Left and
 * time_Right along with the speeds derived from them. Both set state_HuaKuai to Moving at the
 * start, then clear ct_HuaKuai, set Stop and re-enable cd_HuaKuai when the slider reaches the end.
 */
using System.Collections;
using UnityEngine;

public partial class phy_zenvano_002 : MonoBehaviour {

    IEnumerator Enumerator_ShiYiTu_Play () {
        state_HuaKuai = HuaKuaiState.Moving;
        Transform curT_HuaKuai = go_HuaKuai.transform;

        float startPos = 0f;
        float curSpeed = curSpeed_HuaKuai;
        float curLength = 0f;
        // The loop ends once curLength reaches this distance.
        float endLength = 1.3555f;
        float Dis_Yu_1 = 0.1f;

        Vector3 curV = curT_HuaKuai.position;

        // Gate positions are taken relative to startPos so they compare directly with curLength.
        float leftGuangDian_x2 = go_LeftGuangDian.position.x - startPos;
        float rightGuangDian_x2 = go_RightGuangDian.position.x - startPos;

        // The shutter blocks a gate from half its length before the gate's x to half its length
        // after it. For example, a gate at 0.5 with length 0.02 gives an In edge of 0.49 and an
        // Out edge of 0.51.
        float l_In = leftGuangDian_x2 - 0.5f * length_ZheGuangPian;
        float l_Out = leftGuangDian_x2 + 0.5f * length_ZheGuangPian;
        float r_In = rightGuangDian_x2 - 0.5f * length_ZheGuangPian;
        float r_Out = rightGuangDian_x2 + 0.5f * length_ZheGuangPian;

        // The full pass time is length / speed in milliseconds, plus jitter within ±0.1. For
        // example, 0.02 / 0.5 * 1000 = 40, shown as 39.9 to 40.1. It is computed once, so every
        // later display of a finished pass shows the same value.
        float time_LeftPass = length_ZheGuangPian / curSpeed * 1000 + Random.Range (-Dis_Yu_1, Dis_Yu_1);
        float time_RightPass = length_ZheGuangPian / curSpeed * 1000 + Random.Range (-Dis_Yu_1, Dis_Yu_1);

        ShiYiTu_Clear ();
        area_ZheGuangPian = 0;
        isPlaying = true;
        image_ButtonPlay.sprite = sprite_Wait;

        do {
            // While paused, continue jumps to the while test, which still holds because curLength
            // is unchanged, so the loop idles frame by frame until isPlaying is set again.
            yield return new WaitForEndOfFrame ();
            if (!isPlaying)
                continue;

            // curSpeed_Play scales the step and sets its direction; a negative value moves the
            // slider back toward the start.
            curLength += curSpeed * Time.deltaTime * curSpeed_Play;
            // The lower bound stops reverse play at the start. The upper bound sits just past
            // endLength so forward motion can meet the exit test.
            curLength = Mathf.Clamp (curLength, 0f, endLength + 0.001f);
            curV.x = startPos + curLength;
            curT_HuaKuai.position = curV;
            ShiYiTu_SetPos (curV.x);

            // Going forward, each case waits only for the next edge in order. When the slider
            // reaches that edge, curLength is snapped back onto it, so a large frame step cannot
            // skip a stop. Play then pauses and the diagram node is marked.
            if (curSpeed_Play > 0) {
                switch (area_ZheGuangPian) {
                    case 0:
                        //车到达左光电
                        if (curLength >= l_In) {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 1;
                            curLength = l_In;
                            curV.x = startPos + curLength;
                            curT_HuaKuai.position = curV;
                            ShiYiTu_SetPos (curV.x);
                            ShiYiTu_JieDian (1);
                        }
                        break;

                    case 1:
                        if (curLength >= l_Out) {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 2;
                            curLength = l_Out;
                            curV.x = startPos + curLength;
                            curT_HuaKuai.position = curV;
                            ShiYiTu_SetPos (curV.x);
                            ShiYiTu_JieDian (2);
                            SetNumber_JiShiQi (time_LeftPass);
                        } else {
                            // Inside the left gate the timer shows the milliseconds since the
                            // slider entered, with fresh jitter each frame.
                            SetNumber_JiShiQi ((curLength - l_In) / curSpeed * 1000 + Random.Range (-Dis_Yu_1, Dis_Yu_1));
                        }
                        break;

                    case 2:
                        //车到达右光电
                        if (curLength >= r_In) {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 3;
                            curLength = r_In;
                            curV.x = startPos + curLength;
                            curT_HuaKuai.position = curV;
                            ShiYiTu_SetPos (curV.x);
                            ShiYiTu_JieDian (3);
                            // Entering the right gate restarts the timer from zero.
                            SetNumber_JiShiQi (0);
                        }
                        break;

                    case 3:
                        if (curLength >= r_Out) {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 4;
                            curLength = r_Out;
                            curV.x = startPos + curLength;
                            curT_HuaKuai.position = curV;
                            ShiYiTu_SetPos (curV.x);
                            ShiYiTu_JieDian (4);
                            SetNumber_JiShiQi (time_RightPass);
                        } else {
                            SetNumber_JiShiQi ((curLength - r_In) / curSpeed * 1000 + Random.Range (-Dis_Yu_1, Dis_Yu_1));
                        }
                        break;
                }
            } else if (curSpeed_Play < 0) {
                if (curLength >= r_Out) {
                    if (area_ZheGuangPian != 4) {
                        ShiYiTu_SetLine (image_LineL, false);
                        ShiYiTu_SetLine (image_LineR, false);
                        SetNumber_JiShiQi (time_RightPass);
                    }
                    area_ZheGuangPian = 4;
                } else if (curLength >= r_In) {
                    if (area_ZheGuangPian != 3) {
                        ShiYiTu_SetLine (image_LineL, false);
                        ShiYiTu_SetLine (image_LineR, true);
                    }
                    SetNumber_JiShiQi ((curLength - r_In) / curSpeed * 1000);
                    area_ZheGuangPian = 3;
                } else if (curLength >= l_Out) {
                    if (area_ZheGuangPian != 2) {
                        ShiYiTu_SetLine (image_LineL, false);
                        ShiYiTu_SetLine (image_LineR, false);
                        SetNumber_JiShiQi (time_LeftPass);
                    }
                    area_ZheGuangPian = 2;
                } else if (curLength >= l_In) {
                    if (area_ZheGuangPian != 1) {
                        ShiYiTu_SetLine (image_LineL, true);
                        ShiYiTu_SetLine (image_LineR, false);
                    }
                    SetNumber_JiShiQi ((curLength - l_In) / curSpeed * 1000);
                    area_ZheGuangPian = 1;
                } else {
                    if (area_ZheGuangPian != 0) {
                        ShiYiTu_SetLine (image_LineL, false);
                        ShiYiTu_SetLine (image_LineR, false);
                        SetNumber_JiShiQi (0);
                    }
                    area_ZheGuangPian = 0;
                }
            }
        } while (curLength < endLength);

        // The final step can overshoot, so the slider is placed exactly at the end.
        curV.x = endLength;
        curT_HuaKuai.position = curV;

        ct_HuaKuai = null;
        state_HuaKuai = HuaKuaiState.Stop;
        cd_HuaKuai.enabled = true;
    }

    /// <summary>
    /// Distance here is speed times accumulated time, so the run has no pause and no reverse.
    /// </summary>
    IEnumerator ShiYiTu_PlayIE () {
        state_HuaKuai = HuaKuaiState.Moving;
        Transform curT_HuaKuai = go_HuaKuai.transform;

        float startPos = 0f;
        float curSpeed = curSpeed_HuaKuai;
        float curTime = 0f;
        float curLength = 0f;
        float endLength = 1.3555f;
        float Dis_Yu_1 = 0.15f;

        Vector3 curV = curT_HuaKuai.position;

        float leftGuangDian_x2 = go_LeftGuangDian.position.x - startPos;
        float rightGuangDian_x2 = go_RightGuangDian.position.x - startPos;

        bool isLeftPassed = false;
        bool isRightPassed = false;

        // Clears both gate times and both speeds before the run starts.
        Data_ShowValue (DataType.left, 0, false);
        Data_ShowValue (DataType.right, 0, false);
        PanelInfo_ShowValue (DataType.v1, 0, false);
        PanelInfo_ShowValue (DataType.v2, 0, false);

        do {
            yield return new WaitForEndOfFrame ();

            curTime += Time.deltaTime;
            curLength = curSpeed * curTime;
            curV.x = startPos + curLength;
            curT_HuaKuai.position = curV;

            //左光电
            if (!isLeftPassed && curLength >= leftGuangDian_x2 - 0.5f * length_ZheGuangPian) {
                if (curLength >= leftGuangDian_x2 + 0.5f * length_ZheGuangPian) {
                    isLeftPassed = true;
                    time_Left = length_ZheGuangPian / curSpeed * 1000 + Random.Range (-Dis_Yu_1, Dis_Yu_1);
                    Data_ShowValue (DataType.left, time_Left, true);
                    PanelInfo_ShowValue (DataType.v1, length_ZheGuangPian * 1000 / time_Left, true);
                } else {
                    time_Left = (curLength - (leftGuangDian_x2 - 0.5f * length_ZheGuangPian)) / curSpeed * 1000;
                }
                SetNumber_JiShiQi (time_Left);
            }

            //右光电
            if (!isRightPassed && curLength >= rightGuangDian_x2 - 0.5f * length_ZheGuangPian) {
                if (curLength >= rightGuangDian_x2 + 0.5f * length_ZheGuangPian) {
                    isRightPassed = true;
                    time_Right = length_ZheGuangPian / curSpeed * 1000 + Random.Range (-Dis_Yu_1, Dis_Yu_1);
                    Data_ShowValue (DataType.right, time_Right, true);
                    PanelInfo_ShowValue (DataType.v2, length_ZheGuangPian * 1000 / time_Right, true);
                } else {
                    time_Right = (curLength - (rightGuangDian_x2 - 0.5f * length_ZheGuangPian)) / curSpeed * 1000;
                }
                SetNumber_JiShiQi (time_Right);
            }
        } while (curLength < endLength);

        // Places the slider exactly at the end, since the last frame's travel can carry it past.
        curV.x = endLength;
        curT_HuaKuai.position = curV;

        ct_HuaKuai = null;
        state_HuaKuai = HuaKuaiState.Stop;
        cd_HuaKuai.enabled = true;
    }
}
