/*
 * Declares callback signatures for setting up a language, saving it into a StringBuilder and
 * loading UI data, plus a two-value language enum.
 */
using System.Collections.Generic;
using System.Text;

namespace DALMEVIA.Language
{
    public delegate void InitLanguage();
    public delegate void SaveLanguage(StringBuilder sb);
}

namespace DALMEVIA.Main
{
    public enum LanguageState
    {
        Chinese = 0,
        English = 1,
    }
}

namespace DALMEVIA.UI
{
    public delegate void LoadData(Dictionary<string, UIData> data);
}
