/// <summary>The state of the eye (fade) effect of DA_GLEye: open, closed, or fading.</summary>
public enum EyeType
{
    open,
    close,
    run
}
