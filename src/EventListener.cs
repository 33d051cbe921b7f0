/*
 * Registers a handler with the VRX singleton, then reacts to its notifications. Pause, resume and
 * start-play set ShowLine.SoftState, which PauseTextCtrl polls to show or hide its panel. A
 * "__load_scene_" command picks physics settings for the target scene and then loads that scene
 * asynchronously. Start-play, exec-param and extra-data tasks are reported back through
 * TaskFinished unless the matching mFinish flag is already set. The other notifications are read
 * and ignored.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EventListener : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The handler is registered before Phy_Zenvano_Labs.init runs.
        Baidu.VR.Singleton2<VRX>.Instance.AddListener(OnActionNotify);
        Phy_Zenvano_Labs.init();
    }

    private void OnActionNotify(VRXNotify notify, uint task)
    {
        Debug.Log("Notify:" + notify + "// Task:" + task);

        switch (notify)
        {
            case VRXNotify.ResetAngle:
                break;
            case VRXNotify.StartPlay:
                {
                    VRXTarget target = Baidu.VR.Singleton2<VRX>.Instance.Target;
                    // State 2 means started. PauseTextCtrl shows its panel for both 1 and 2 and
                    // hides it only at 0.
                    ShowLine.SoftState = 2;
                    if (!Baidu.VR.Singleton2<VRX>.Instance.mFinishStartPlay)
                    {
                        Baidu.VR.Singleton2<VRX>.Instance.TaskFinished(task);
                    }
                }
                break;
            case VRXNotify.ExecParam:
                {
                    VRXExecParam param = Baidu.VR.Singleton2<VRX>.Instance.ExecParam;
                    string cur_cmd = param.param;
                    string script = null;
                    if (cur_cmd.StartsWith("__load_scene_"))
                    {
                        // Takes the text after the last underscore, so "__load_scene_098" loads
                        // scene "phy_zenvano_098".
                        script = "phy_zenvano_" + cur_cmd.Substring(cur_cmd.LastIndexOf('_') + 1, cur_cmd.Length - cur_cmd.LastIndexOf('_') - 1);

                        // Physics settings are global and outlast scene loads. Each specific
                        // branch changes only some fields, so the rest keep their previous values.
                        // For example, loading 098 and then 078 leaves bounceThreshold at 0 and
                        // solver iterations at 7. Only the final branch resets all four fields.
                        if (script == "phy_zenvano_098" || script == "phy_zenvano_100" || script == "phy_zenvano_101")
                        {
                            Physics.bounceThreshold = 0.0f;
                            Physics.sleepThreshold = 0.0f;
                            Physics.defaultContactOffset = 0.0001f;
                            Physics.defaultSolverIterations = 7;
                        }
                        else if (script == "phy_zenvano_078" || script == "phy_zenvano_079")
                        {
                            Physics.sleepThreshold = 0.0f;
                        }
                        else if (script == "phy_zenvano_017" || script == "phy_zenvano_107")
                        {
                            Physics.defaultContactOffset = 0.0001f;
                        }
                        else
                        {
                            Physics.bounceThreshold = 0.0001f;
                            Physics.sleepThreshold = 0.005f;
                            Physics.defaultContactOffset = 0.01f;
                            Physics.defaultSolverIterations = 3;
                        }

                        // The settings are applied before the load starts, so the new scene begins
                        // simulating with them.
                        SceneManager.LoadSceneAsync(script);
                    }

                    // This check runs for every exec-param command, including ones without the
                    // load prefix. The task is reported finished without waiting for the scene
                    // load to complete.
                    if (!Baidu.VR.Singleton2<VRX>.Instance.mFinishExecParam)
                    {
                        Baidu.VR.Singleton2<VRX>.Instance.TaskFinished(task);
                    }
                }
                break;
            case VRXNotify.ExtraData:
                {
                    string cur_extra_data = Baidu.VR.Singleton2<VRX>.Instance.ExtraData;

                    if (!Baidu.VR.Singleton2<VRX>.Instance.mFinishExtraData)
                    {
                        Baidu.VR.Singleton2<VRX>.Instance.TaskFinished(task);
                    }
                }
                break;
            case VRXNotify.SocketClientStarted:
                break;
            case VRXNotify.Pause:
                {
                    // State 1 (paused) makes PauseTextCtrl show its panel.
                    ShowLine.SoftState = 1;
                    
                }
                break;
            case VRXNotify.Resume:
                {
                    // State 0 makes PauseTextCtrl hide its panel.
                    ShowLine.SoftState = 0;
                }
                break;
            case VRXNotify.SetLimitList:
                {
                    VRXLimit[] list = Baidu.VR.Singleton2<VRX>.Instance.LimitList;
                    break;
                }
            case VRXNotify.SetVolume:
                {
                    float volume = Baidu.VR.Singleton2<VRX>.Instance.Volume;
                    break;
                }
            case VRXNotify.HighlightComponent:
                {
                    VRXHighlightComponent hv = Baidu.VR.Singleton2<VRX>.Instance.HighlightComponent;
                    break;
                }
            case VRXNotify.SyncData:
                {
                    VRXSyncData sync_data = Baidu.VR.Singleton2<VRX>.Instance.SyncData;
                    break;
                }
            default:
                break;
        }
    }
}
