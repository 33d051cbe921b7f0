/*
 * Starts a stereo camera rig and fades it to or from black. Initiate calls Init, which publishes
 * the rig's cameras and root into static fields and makes sure each camera carries a DA_GLEye.
 * SetBlackScreen then drives every DA_GLEye under VRMain's parent, and ScreenShot reads
 * currentCamera, so both need Init to have run first.
 */
using System;
using DeviceAdaption;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

public class DA_CameraManager : MonoBehaviour
{
    public GameObject vrmain;
    public Camera leftCamera;
    public Camera rightCamera;
    /// <summary>
    /// These statics are filled only by Init, so they point at the most recently initialised
    /// manager and stay unset until then.
    /// </summary>
    public static DA_CameraManager Inl;
    public static bool IsShowHandUI;
    public static GameObject IES;
    public static GameObject currentCamera;
    public static Camera LCamera;
    public static Camera RCamera;
    public static GameObject VRMain;
    private float time;
    private float invtime;
    public Action ConfirmClick;
    public Action SensorFar;
    public Action SensorNear;
    public Action DoubleClick;
    public Action ConfirmDown;
    public Action ConfirmUp;
    public Action ConfirmStay;
    public Action CloseUI;

    public static void Initiate(GameObject obrorio, Action action)
    {
        obrorio.GetComponent<DA_CameraManager>().Init();

        if (action != null)
        {
            action();
        }
    }
    
    /// <summary>
    /// 设置全屏黑幕
    /// </summary>
    public bool SetBlackScreen(Action callback,bool isShow,float duration = 2f)
    {
        // DA_GLEye.ins is the eye whose Start ran last, so at least one eye must have started; a
        // fade already running there makes the call return false.
        if (DA_GLEye.ins.GetEyeType == EyeType.run)
        {
            return false;
        }

        if (leftCamera == null)
        {
            return false;
        }

        var es = VRMain.transform.parent.GetComponentsInChildren<DA_GLEye>();

        for (var i = 0; i < es.Length; i++)
        {
            var e = es[i];
            if (isShow)
            {
                e.UpdateTime = duration;
                // An eye already in the asked state runs the callback now; otherwise it queues it
                // for the end of its fade, so the callback fires once per eye found, for example
                // twice when only the two camera eyes are found.
                if (e.GetEyeType == EyeType.close)
                {
                    if (callback != null) callback();
                }
                else
                {
                    e.AddEvent(callback);
                    e.CloseEye();
                }
            }
            else
            {
                e.UpdateTime = duration;
                if (e.GetEyeType == EyeType.open)
                {
                    if (callback != null) callback();
                }
                else
                {
                    e.AddEvent(callback);
                    e.OpenEye();
                }
            }
        }
        return true;
    }

    public Texture2D ScreenShot()
    {
        var camera = currentCamera.GetComponent<Camera>();
        Screenshot.ScreenshotThumbnailSave(camera);
        return Screenshot.ScreenshotImageSave(camera);
    }

    public void Init()
    {
        Inl = this;
        IsShowHandUI = true;

        IES = gameObject;

        currentCamera = leftCamera.gameObject;
        LCamera = leftCamera;
        RCamera = rightCamera;

        VRMain = vrmain;
        // Only the left camera is checked; the right one gets an eye whenever the left lacks one.
        if (leftCamera.GetComponent<DA_GLEye>() == null)
        {
            leftCamera.gameObject.AddComponent<DA_GLEye>();
            rightCamera.gameObject.AddComponent<DA_GLEye>();
        }
    }

    protected virtual void Update()
    {
    }
}
