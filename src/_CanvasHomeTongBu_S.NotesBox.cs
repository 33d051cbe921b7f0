// Gap: _NotesBox_S reads the home canvas's current experiment (prefabname, a key of
// Lab3D.languagesDic and part of its layout resource's path) and its notes text, which no piece
// of _CanvasHomeTongBu_S declares or sets. Declared from those uses; nothing in the code assigns
// them, so they stay empty until something does.
public partial class _CanvasHomeTongBu_S
{
    public static string prefabname = string.Empty;
    public static string notes = string.Empty;
}
