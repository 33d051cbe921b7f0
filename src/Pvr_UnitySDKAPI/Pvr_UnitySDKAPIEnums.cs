/*
 * Declares enums and plain structs for controller models, eyes, foveation, config keys, key codes,
 * swipe and click directions, tracking settings and view frustums. EyeDeviceInfo holds one
 * ViewFrustum per eye, and ViewFrustum keeps six float plane values.
 */
namespace Pvr_UnitySDKAPI
{
    public enum ControllerDevice
    {
        Goblin = 0,
        Neo = 1,
        G2 = 2,
        Neo2 = 3,
        NewController = 4,
    }

    /// <summary>
    /// None is -1, so default(EFoveationLevel) is Low, not None. Turning foveation off takes an
    /// explicit assignment of None.
    /// </summary>
    public enum EFoveationLevel
    {
        None = -1,
        Low = 0,
        Med = 1,
        High = 2,
    }

    public enum Eye
    {
        LeftEye = 0,
        RightEye = 1,
        BothEye = 2,
    }

    public struct EyeDeviceInfo
    {
        public ViewFrustum targetFrustumLeft;
        public ViewFrustum targetFrustumRight;
    }

    public enum GlobalFloatConfigs
    {
        IPD = 0,
        VFOV = 1,
        HFOV = 2,
        NECK_MODEL_X = 3,
        NECK_MODEL_Y = 4,
        NECK_MODEL_Z = 5,
        DISPLAY_REFRESH_RATE = 6,
    }

    public enum GlobalIntConfigs
    {
        EYE_TEXTURE_RESOLUTION0 = 0,
        EYE_TEXTURE_RESOLUTION1 = 1,
        SEENSOR_COUNT = 2,
        ABILITY6DOF = 3,
        PLATFORM_TYPE = 4,
        TRACKING_MODE = 5,
        LOG_LEVEL = 6,
        ENBLE_HAND6DOF_BY_HEAD = 7,
        ENBLE_6DOF_GLOBAL_TRACKING = 8,
        TARGET_FRAME_RATE = 9,
        iShowFPS = 10,
        SensorMode = 11,
        LOGICFLOW = 12,
        EYE_TEXTURE_RES_HIGH = 13,
        EYE_TEXTURE_RES_NORMAL = 14,
        iCtrlModelLoadingPri = 15,
        iPhoneHMDModeEnabled = 16,
        isEnableBoundary = 17,
    }

    /// <summary>
    /// Codes start at 1, so default(Pvr_KeyCode) is 0 and names no key.
    /// </summary>
    public enum Pvr_KeyCode
    {
        APP = 1,
        TOUCHPAD = 2,
        HOME = 3,
        VOLUMEUP = 4,
        VOLUMEDOWN = 5,
        TRIGGER = 6,
        A = 7,
        B = 8,
        X = 9,
        Y = 10,
        Left = 11,
        Right = 12,
    }

    public enum ResUtilsType
    {
        TYPE_TEXTSIZE = 0,
        TYPE_COLOR = 1,
        TYPE_TEXT = 2,
        TYPE_FONT = 3,
        TYPE_VALUE = 4,
        TYPE_DRAWABLE = 5,
        TYPE_OBJECT = 6,
        TYPR_OBJECTARRAY = 7,
    }

    public enum StereoRenderingPathPico
    {
        MultiPass = 0,
        SinglePass = 1,
    }

    /// <summary>
    /// No is 0 and the default. The directions take 1 to 4 in the order up, down, left, right, the
    /// same numbering TouchPadClick uses.
    /// </summary>
    public enum SwipeDirection
    {
        No = 0,
        SwipeUp = 1,
        SwipeDown = 2,
        SwipeLeft = 3,
        SwipeRight = 4,
    }

    public enum TouchPadClick
    {
        No = 0,
        ClickUp = 1,
        ClickDown = 2,
        ClickLeft = 3,
        ClickRight = 4,
    }

    /// <summary>
    /// The values are the distinct bits 1, 2 and 4, so several modes can be held together as their
    /// bitwise OR; rotation plus position gives 3. The value 0 names no mode.
    /// </summary>
    public enum TrackingMode
    {
        PVR_TRACKING_MODE_ROTATION = 1,
        PVR_TRACKING_MODE_POSITION = 2,
        PVR_TRACKING_MODE_EYE = 4,
    }

    public enum TrackingOrigin
    {
        EyeLevel = 0,
        FloorLevel = 1,
    }

    public struct ViewFrustum
    {
        public float left;
        public float right;
        public float top;
        public float bottom;
        public float near;
        public float far;
    }

    /// <summary>
    /// Each status is its own bit from 1 to 16, so a combined status of 3 means both the gaze point
    /// and the gaze vector are valid.
    /// </summary>
    public enum pvrEyePoseStatus
    {
        kGazePointValid = 1,
        kGazeVectorValid = 2,
        kEyeOpennessValid = 4,
        kEyePupilDilationValid = 8,
        kEyePositionGuideValid = 16,
    }
}
