using DALMEVIA.Language;
using DALMEVIA.UI;

namespace DALMEVIA.Main
{
    /// <summary>
    /// DALMEVIA's start (no file of the scripts holds it; written from its caller, UnityMain): it
    /// loads the project's texts in the given language, which the language elements then show,
    /// and the UI table and pictures, which the UI elements then take.
    /// </summary>
    public class WDMain
    {
        private static WDMain ins;
        public static WDMain Ins
        {
            get
            {
                if (ins == null)
                {
                    ins = new WDMain();
                }
                return ins;
            }
        }

        public void Init(string lanName, string projectName)
        {
            LanguageMain.Ins.Load(lanName, projectName);
            UIMain.Ins.Load();
        }
    }
}
