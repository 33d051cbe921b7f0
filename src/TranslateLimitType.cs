/// <summary>
/// How a TranslateControler limits dragging; the value is Lab3D.TranslateControl.type, and 0 is
/// free movement (see CameraMain_S's drag code).
/// </summary>
public enum TranslateLimitType
{
    FREE = 0,
}
