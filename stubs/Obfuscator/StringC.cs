// Compile-only stand-in for the helper that hides LineCtrl's object, layer and prefab names:
// StringC.decode(StringConst.x) decodes nothing and hands back "#" + the constant's name.
public static class StringConst
{
    public const string phy_zenvano_068 = "phy_zenvano_068";
    public const string phy_zenvano_088 = "phy_zenvano_088";
    public const string phy_zenvano_098 = "phy_zenvano_098";
    public const string phy_zenvano_100 = "phy_zenvano_100";
    public const string UI_Sphere = "UI_Sphere";
}

public static class StringC
{
    public static string decode(string hidden) { return "#" + hidden; }
}
