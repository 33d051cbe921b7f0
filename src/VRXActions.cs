/// <summary>
/// The actions the VR classroom host names in its messages ({"action": ..., "data": ...}), as
/// SocketClient passes them to its listeners.
/// </summary>
public static class VRXAction
{
    public const string SocketClientStarted = "SocketClientStarted";
    public const string LessonClose = "LessonClose";
    public const string SetLimitList = "SetLimitList";
    public const string StartPlay = "StartPlay";
    public const string Pause = "Pause";
    public const string Resume = "Resume";
    public const string SetVolume = "SetVolume";
    public const string SyncData = "SyncData";
    public const string HighlightComponent = "HighlightComponent";
    public const string ResetAngle = "ResetAngle";
    public const string ExtraData = "ExtraData";
    public const string ExecParam = "ExecParam";
    public const string LoginInfo = "LoginInfo";
    public const string Logout = "Logout";
}

/// <summary>
/// Usage states reported to the host as a status number: a lesson paused part way, or played on
/// to the end.
/// </summary>
public static class UsageType
{
    public const int PlayPartially = 1;
    public const int PlayCompletely = 2;
}
