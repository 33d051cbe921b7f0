/// <summary>
/// One localised text: the key it is looked up by and its text.
/// </summary>
public class LanguageItem
{
    public string key;
    public string text;
}

/// <summary>
/// Holds the one Language object. (A class cannot declare a member under its own name, so the
/// Language.Language() accessor that callers use lives here and is reached through Language.)
/// </summary>
public class LanguageAccess
{
    static Language instance;

    public static Language Language()
    {
        if (instance == null)
        {
            instance = new Language();
        }
        return instance;
    }
}

/// <summary>
/// Localised texts by key, from the lab's language table (Lab3D.languagesDic, loaded for the
/// language Lab3D.languageStr names). A key the table lacks comes back as its own text.
/// </summary>
public class Language : LanguageAccess
{
    public LanguageItem Getlanguage(string language, string key)
    {
        string text;
        if (language != Lab3D.languageStr || !Lab3D.languagesDic.TryGetValue(key, out text))
        {
            text = key;
        }
        return new LanguageItem { key = key, text = text };
    }
}

/// <summary>Holds the one UserSetting object, reached as UserSetting.UserSetting().</summary>
public class UserSettingAccess
{
    static UserSetting instance;

    public static UserSetting UserSetting()
    {
        if (instance == null)
        {
            instance = new UserSetting();
        }
        return instance;
    }
}

/// <summary>
/// The user's settings; the language is the lab's current one (Lab3D.languageStr, the suffix of
/// its language tables).
/// </summary>
public class UserSetting : UserSettingAccess
{
    public string GetLanguage()
    {
        return Lab3D.languageStr;
    }
}

/// <summary>
/// Patterns for the texts of the dialogs: the row separator written in a localised text, and the
/// pattern an e-mail address must match.
/// </summary>
public static class XmlParser
{
    public static readonly string _spRowTag = @"\n";
    public static readonly string _regWord = @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$";
}
