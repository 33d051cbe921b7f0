using UnityEngine;

/// <summary>
/// What lab objects set on their menu beyond LabMenu.cs: where it shows, and the state of an item
/// under the names some objects use for it (2 is the state every other object gives its items).
/// </summary>
public partial class LabMenu
{
    public Vector3 menuPosition;

    public enum MenuState
    {
        MIDDLE = global::Lab.LabMenuState.STATE_NORMAL,
    }

    public enum MenusState
    {
        QUIT = global::Lab.LabMenuState.STATE_NORMAL,
    }
}

public enum MenuState
{
    Size = global::Lab.LabMenuState.STATE_NORMAL,
}

public enum MenuState2
{
    WaitToRun = global::Lab.LabMenuState.STATE_NORMAL,
}

/// <summary>
/// LabObject.limit*Type under the names some optics objects use: 0 leaves the value as it is, 2
/// keeps it between the limits (Lab3D.FixPosition).
/// </summary>
public static class LimitType
{
    public const int EqualCurrent = Lab3D.LimitType.Free;
    public const int Try = Lab3D.LimitType.Limited;
}
