// Compile-only stand-ins for the named string tables that hide the drawing board's
// (PanelForDrawingBoard_S: ZString) and the home menu's (TextTongBuShiYanName_S: Lab3DString)
// strings. They decode nothing: each entry is its own name.
public static class ZString
{
    public const string DPenQuanDian = "DPenQuanDian";
    public const string DLines = "DLines";
    public const string DJianTouL = "DJianTouL";
    public const string DJuXing = "DJuXing";
    public const string DYuan = "DYuan";
    public const string DText = "DText";
    public const string DInputField = "DInputField";
    public const string DLineParent = "DLineParent";
    public const string DShiXin = "DShiXin";
    public const string DXuXian = "DXuXian";
}

public static class Lab3DString
{
    public const string strTextName = "strTextName";
    public const string strIcon = "strIcon";
}
