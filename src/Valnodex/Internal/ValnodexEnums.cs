/*
 * Declares display, frame-rate, gaze, head-control, message, performance, platform, render-event,
 * texture and keyboard enums for Valnodex.Internal. It also holds a pointer event struct with its
 * handler delegate and a static holder for the profile-changed callback.
 */
using UnityEngine;

namespace Valnodex.Internal
{
    public enum DISPLAY_MODE
    {
        MODE_2D = 0,
        MODE_3D = 1,
    }

    /// <summary>
    /// Values equal the frame rate, so (int)FrameRate.FPS_90 is 90. default(FrameRate) is 0 and
    /// matches no member.
    /// </summary>
    public enum FrameRate
    {
        FPS_60 = 60,
        FPS_72 = 72,
        FPS_75 = 75,
        FPS_90 = 90,
    }

    public enum GazeSize
    {
        Original = 0,
        Large = 1,
        Medium = 2,
        Small = 3,
    }

    public enum GazeTag
    {
        Show = 0,
        Hide = 1,
        Set_Distance = 2,
        Set_Size = 3,
        Set_Color = 4,
    }

    public enum HeadControl
    {
        GazeSystem = 0,
        GazeApplication = 1,
        Hover = 2,
    }

    public enum JARVERSION
    {
        JAR_161228 = 161228,
    }

    public enum MSG_ID
    {
        MSG_onServerApiReady = 1013,
        MSG_onSysSleepApiReady = 1014,
        MSG_onInteractionKeyEvent = 1015,
        MSG_onInteractionTouchEvent = 1016,
        MSG_onInteractionDeviceConnectEvent = 1017,
    }

    public static class ValnodexOverrideSettings
    {
        /// <summary>
        /// This is a public delegate field, not an event, so any code can assign, clear or invoke
        /// it. += keeps earlier subscribers while = replaces them. It is null until a handler is
        /// added, so invoking it needs a null check first.
        /// </summary>
        public static OnProfileChangedCallback OnProfileChangedEvent;

        public delegate void OnProfileChangedCallback();
    }

    public enum PERFORMANCE
    {
        LOW = 0,
        NORMAL = 1,
        HIGH = 2,
    }

    public enum PLATFORM
    {
        GENERAL = 0,
        RK_3288_CG = 1,
        ACT_S900 = 2,
        SAMSUNG = 3,
        INTEL_T3 = 4,
        INTEL_T4 = 5,
        MTK_X20 = 6,
        QUALCOMM = 7,
        RK_3399 = 8,
        SAMSUNG_8890VR = 9,
        PLATFORM_SAMSUNG_8895 = 10,
        PLATFORM_VR9 = 11,
    }

    public struct PointerEventArgs
    {
        public uint controllerIndex;
        public uint flags;
        public float distance;
        public Transform target;
    }

    public delegate void PointerEventHandler(object sender, PointerEventArgs e);

    public enum RemindBoxParam
    {
        ELECTRICITY = 0,
        CALIBRATION = 1,
        CLOSE = 2,
        VOLUME = 3,
    }

    /// <summary>
    /// Numbered from 0, unlike the global RenderEventType, which starts at 1024.
    /// </summary>
    public enum RenderEventType
    {
        InitRenderThread = 0,
        Pause = 1,
        Resume = 2,
        LeftEyeEndFrame = 3,
        RightEyeEndFrame = 4,
        TimeWarp = 5,
        PlatformUI = 6,
        PlatformUIConfirmQuit = 7,
        ResetVrModeParms = 8,
        PlatformUITutorial = 9,
        ShutdownRenderThread = 10,
        LeftEyeBeginFrame = 11,
        RightEyeBeginFrame = 12,
        PrepareFrame = 13,
    }

    public enum SOVERSION
    {
        SO_1228 = 161228,
    }

    /// <summary>
    /// Values equal the sample count, so (int)MSAA_4X is 4.
    /// </summary>
    public enum TextureMSAA
    {
        NONE = 0,
        MSAA_2X = 2,
        MSAA_4X = 4,
        MSAA_8X = 8,
    }

    /// <summary>
    /// Good is 0 and so is the default, although Simple is declared first.
    /// </summary>
    public enum TextureQuality
    {
        Simple = 2,
        Good = 0,
        Best = 1,
    }

    /// <summary>
    /// Stored as a byte, so values are limited to 0-255.
    /// </summary>
    public enum m_eKeyBoard : byte
    {
        none = 0,
        Add = 1,
        Delete = 2,
        Space = 3,
        ChangePage = 4,
        ToggleCase = 5,
        Submit = 6,
    }
}
