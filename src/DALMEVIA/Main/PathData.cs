using UnityEngine;

namespace DALMEVIA.Main
{
    /// <summary>
    /// Where DALMEVIA keeps its files (no file of the scripts holds it). The UI pictures and their
    /// table lie in the project's Resources folder (ResPath + Path_ThisUI*, also read through
    /// Resources.LoadAll), and Path_UI/Path_UIBase are the same folders on disk, so a table that
    /// UIMain saves is the one it loads. DataInv separates the keys and values of a text table.
    /// </summary>
    public class PathData
    {
        private static PathData ins;
        public static PathData Ins
        {
            get
            {
                if (ins == null)
                {
                    ins = new PathData();
                }
                return ins;
            }
        }

        public static string Bias = "/";

        public char[] DataInv = { '\t' };
        public string DataName = "Data";
        public string DataTypePng = ".Png";
        public string PathTXTName_UI = "UIData.txt";
        public string ResPath = Application.dataPath + Bias + "Resources" + Bias;
        public string Path_ThisUIBase = "UIBase";
        public string Path_ThisUI = "UI";
        /// <summary>Resource folder of the language tables (one folder per language, LanguageMain).</summary>
        public string Path_ThisLanguage = "Language";
        public string Path_UIBase;
        public string Path_UI;

        private PathData()
        {
            Path_UIBase = ResPath + Path_ThisUIBase;
            Path_UI = ResPath + Path_ThisUI;
        }
    }
}
