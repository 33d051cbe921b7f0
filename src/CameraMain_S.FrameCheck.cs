/*
 * Watches the frame rate through a rolling window of samples and lowers rendering quality in two
 * stages, reporting each new stage through OnQualityChanged; it also switches the XR device and
 * spawns a VR head. Check_Frame fills list_fps until it holds updateCount_Frame samples. After
 * that it overwrites the oldest sample, using curCount_Frame as a ring index, and averages the
 * window. Each downgrade clears isCheck_Frame, and only the first downgrade sets it again after a
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.XR;
using System;
using System.Runtime.CompilerServices;
using zSpace.Core;
using UnityEngine.Rendering;
using Valve.VR;

public partial class CameraMain_S : MonoBehaviour
{
    public delegate void ChangeQuality(int i);

    /// <summary>
    /// 帧数变化监听
    /// </summary>
    public delegate void ChangeFrame(float fps);

    private delegate void Fun();

    /// <summary>
    /// 检测帧率
    /// </summary>
    /// <param name="curFPS"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Check_Frame(float curFPS)
    {
        // While the window is still filling, no average is computed, so no quality change can
        // happen until updateCount_Frame samples exist.
        if (list_fps.Count < updateCount_Frame)
        {
            list_fps.Add(curFPS);
        }
        else
        {
            // Ring-buffer overwrite: with updateCount_Frame of 10, curCount_Frame runs 0 to 9 and
            // then wraps to 0, replacing the oldest sample each time.
            list_fps[curCount_Frame] = curFPS;
            curCount_Frame++;
            if (curCount_Frame >= updateCount_Frame)
            {
                curCount_Frame = 0;
            }
            float curNum = 0;
            for (int i = 0; i < list_fps.Count; i++)
            {
                curNum += list_fps[i];
            }
            // Dividing by updateCount_Frame matches list_fps.Count once the window is full; ten
            // samples summing to 280 give 28, which moves state 0 to state 1.
            float curRealFPS = curNum / updateCount_Frame;
            // State 0 drops to 1 at an average of 30 or below, and state 1 drops to 2 at 20 or
            // below; state 2 has no case, so it never changes again.
            switch (curState_Frame)
            {
                case 0:
                    if (curRealFPS <= 30)
                    {
                        isCheck_Frame = false;
                        curState_Frame = 1;
                        QualitySettings.SetQualityLevel(2);
                        QualitySettings.antiAliasing = 2;
                        if (OnQualityChanged != null) OnQualityChanged(curState_Frame);
                        // Sets isCheck_Frame again after five seconds, so the new quality level
                        // gets time to settle before the next sample window is judged.
                        StartCoroutine(WaitForSeconds(5, () =>
                        {
                            isCheck_Frame = true;
                        }));
                    }
                    break;
                case 1:
                    if (curRealFPS <= 20)
                    {
                        isCheck_Frame = false;
                        // Unlike state 1, no timer sets isCheck_Frame again here.
                        curState_Frame = 2;
                        if (OnQualityChanged != null) OnQualityChanged(curState_Frame);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// 等待
    /// </summary>
    /// <param name="time"></param>
    /// <param name="function"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator WaitForSeconds(float time, Fun function)
    {
        yield return new WaitForSeconds(time);
        if (function != null)
            function();
    }

    /// <summary>
    ///更换屏幕投影模式
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator ChangeVRSDK(string name)
    {
        XRSettings.LoadDeviceByName(name);
        // Waits one frame because the loaded XR device takes effect on the next frame, before XR
        // is enabled.
        yield return null;
        XRSettings.enabled = true;
        GameObject vrHead = Instantiate(Resources.Load("System/VR_Head"), new Vector3(0, -0.8587947f, -0.3f), Quaternion.identity) as GameObject;
        // Only direct children are searched; if several are named LeftEyeAnchor, the last one
        // wins.
        foreach (Transform item in vrHead.transform)
        {
            if (item.name == "LeftEyeAnchor")
            {
                ShowLine.VR_Head = item.gameObject;
            }
        }
        Lab3D.mouseState = 0;
        isFirstMouseDown = false;
        ChangeLEDShow(Lab3D.showModel);
    }

    private struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
