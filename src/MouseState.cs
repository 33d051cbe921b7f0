// Written for the build: the experiments compare Lab3D.mouseState (0: up, 1: just pressed,
// 2: held, 3: just released, as Lab3D.cs says) with these named states, which no file held.
// (MouseState itself is in LabObjectNames.cs, with the lab objects' names of the same states.)

public static class RotationTouchType
{
    public const int none = MouseState.None;
    public const int left = MouseState.Down;
}

// phy_zenvano_077 starts its motion on Mouse_Also where phy_zenvano_081, the same rule, reads 0.
public static class LabState
{
    public const int Mouse_Also = MouseState.None;
    public const int Mouse_Left = MouseState.Down;
}

public static class LabInput
{
    public const int mouseDown = MouseState.Down;
    public const int mouseUp = MouseState.Up;
}

public static class MouseFSM
{
    public const int MOUSE_STATE_ENTER = MouseState.Down;
}
