using UnityEngine;
using DALMEVIA.Main;

namespace DALMEVIA.Language
{
    /// <summary>
    /// DALMEVIA's language texts (no file of the scripts holds it; written from its callers,
    /// LanguageObject and WDMain): the current language's table (LanData), keyed by an element's
    /// PathName and read from the resource Language/&lt;language&gt;/&lt;project&gt;, and the
    /// elements' init handlers, which run after each load.
    /// </summary>
    public class LanguageMain
    {
        private static LanguageMain ins;
        public static LanguageMain Ins
        {
            get
            {
                if (ins == null)
                {
                    ins = new LanguageMain();
                }
                return ins;
            }
        }

        private LanData data = new LanData();
        private event InitLanguage init;

        /// <summary>Like UIMain's events: a handler added twice is called once.</summary>
        public void AddEventInit(InitLanguage i)
        {
            init -= i;
            init += i;
        }

        /// <summary>Null for a key the table does not hold.</summary>
        public string GetMessage(string key)
        {
            return data.GetData(key);
        }

        /// <summary>
        /// Reads the project's table of the language (none: an empty table), then runs the init
        /// handlers.
        /// </summary>
        public void Load(string lanName, string projectName)
        {
            TextAsset textAsset = Resources.Load<TextAsset>(PathData.Ins.Path_ThisLanguage + PathData.Bias + lanName + PathData.Bias + projectName);
            data.name = lanName;
            data.Init(textAsset != null ? textAsset.text : string.Empty);
            if (init != null) init();
        }
    }
}
