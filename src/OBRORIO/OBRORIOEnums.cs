/*
 * Declares input-event flags, playback, scene, time, update and wrap modes, network action
 * delegates, sync flags and UI button states for the OBRORIO namespaces.
 */
namespace OBRORIO
{
    /// <summary>
    /// Each member is a distinct power of two from 1 to 16384, so events combine by bitwise OR and
    /// the next free bit is 32768. None is 0, and HasFlag(None) is true for every value.
    /// </summary>
    [System.Flags]
    public enum InputEventType
    {
        None = 0,
        OnClick = 1,
        OnDown = 2,
        OnDownStay = 4,
        OnUp = 8,
        OnCancelDown = 16,
        OnMoveUp = 32,
        OnMoveDown = 64,
        OnMoveLeft = 128,
        OnMoveRight = 256,
        OnMoveUpOnce = 512,
        OnMoveDownOnce = 1024,
        OnMoveLeftOnce = 2048,
        OnMoveRightOnce = 4096,
        OnCancel = 8192,
        OnCancelUp = 16384,
    }

    public enum PlayType
    {
        PlayForever = 0,
        StopWhenForwardToEnding = 1,
        StopWhenBackToBeginning = 2,
        BothStop = 3,
    }

    public enum SceneMode
    {
        Freedom = 0,
        Guidance = 1,
        Click = 2,
    }

    public enum TimeType
    {
        Normal = 0,
        Unscaled = 1,
    }

    /// <summary>
    /// Numbering starts at 1, so default(UpdateType) is 0 and matches no member.
    /// </summary>
    public enum UpdateType
    {
        Update = 1,
        LateUpdate = 2,
        FixedUpdate = 3,
    }

    public enum WrapType
    {
        Clamp = 0,
        Loop = 1,
        PingPong = 2,
    }
}

namespace OBRORIO.NetWork
{
    /// <summary>
    /// The handler reads _getData and can assign to _setData, because ref writes back to the
    /// caller's variable.
    /// </summary>
    public delegate void OBRORIO_Action(OBRORIO_Data _getData, ref OBRORIO_Data _setData);
    public delegate void OBRORIO_Action_Set(ref OBRORIO_Data _setData);
}

namespace OBRORIO.OX
{
    [System.Flags]
    public enum SyncType
    {
        Transform = 1,
        Animator = 2,
    }
}

namespace OBRORIO.OX.NetWork
{
    public enum FuncRange
    {
        OnMonitor = 1,
        OnSync = 2,
    }
}

namespace OBRORIO.UI
{
    public enum BMDirection
    {
        NONE = 0,
        Up = 1,
        Down = 2,
        Left = 3,
        Right = 4,
    }

    public enum ButtonState
    {
        Normal = 0,
        Down = 1,
        Up = 2,
        Click = 3,
        Disabled = 4,
        Monitor = 5,
    }
}
