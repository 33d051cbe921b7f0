/// <summary>
/// The states of Lab3D.iPlayStation as RunNewton_S sets them: 0 stopped, 1 running, 2 paused,
/// 3 pausing (running until the next fixed step pauses it).
/// </summary>
public static class LabNewton
{
    public static class PlayStation
    {
        public const int Stop = 0;
        public const int Runing = 1;
        public const int Pause = 2;
    }

    /// <summary>Lab3D.mouseState: 1 is the frame the button went down (an object is picked).</summary>
    public static class MouseState
    {
        public const int Pick = global::MouseState.Down;
    }
}

public static class LabPro3D
{
    public enum PlayStation
    {
        STOP = LabNewton.PlayStation.Stop,
        RUNING = LabNewton.PlayStation.Runing,
        PAUSE = LabNewton.PlayStation.Pause,
        STEP = 3,
        RESET = 4,
    }
}

/// <summary>LabObjectNewton.iNewtonType of a spring: to a fixed point (501) or between two bodies (502).</summary>
public enum EClassType
{
    eTanHuangAndT = 501,
    eTanHuangOAndO = 502,
}

/// <summary>LabObject.limit*Type: 0 puts no limit on the value.</summary>
public enum EVariableLimitType
{
    none = Lab3D.LimitType.Free,
}
