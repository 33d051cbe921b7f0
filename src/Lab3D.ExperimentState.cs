// Written for the build: the members of Lab3D that the experiments use and no file held.
using UnityEngine;

public static partial class Lab3D
{
    // The layer an object is on while the pointer is over it (the scripts compare with 8).
    public const int PLAYER_LAYERS_8 = 8;

    // The language of the lesson texts; phy_zenvano_023 picks its title for 1 or 2.
    public static int LANGUAGE;

    // The chapter of the scene that is open (cleared with the scene's other names).
    public static string currentSceneChapterName;

    // The curve panel of phy_zenvano_087: the source of the curves the experiment program feeds,
    // the name of the time axis, and the pause button's two texts (as its comments name them).
    public static string strBLPmBase = "程序传递数据";
    public static string strCurveDataDefault = "时间";
    public static string strPause = "暂停";
    public static string strContinue = "继续记录";

    // The curve settings panel (_PanelCurveObjectSetting_S): the first, empty choice of its link
    // lists (as the other settings panels name it), and the mark between a table's name and its
    // column's name.
    public static string strNothing = "None";
    public static string strID_Colon_Sign = ":";

    // 0 for a screen narrower than 16:9, 1 otherwise (the layouts differ, as RunNewton_S reads it).
    public static int ScreenRatioMode()
    {
        return (float)Screen.width / Screen.height < 16.0f / 9.0f ? 0 : 1;
    }

    // A number-keyed string helper that hides the scripts' strings (no table is in the sources):
    // a compile-only stand-in that hands back its number, decoding nothing.
    public static class Module
    {
        public static string Method(int n) => "#" + n;
    }
}
