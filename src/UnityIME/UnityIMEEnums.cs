/*
 * Declares keyboard languages and the layouts for each one: one phonetic layout, two alphabet
 * layouts (plain and capital) and two punctuation layouts (plain and shift).
 */
namespace UnityIME
{
    public enum KeyboardLanguage
    {
        English = 0,
        TraditionalChinese = 1,
        Symbol = 2,
    }

    public enum Type_CHT
    {
        PhoneticKeyboard = 0,
    }

    public enum Type_ENG
    {
        AlphabetKeyboard = 0,
        AlphabetKeyboardCapital = 1,
    }

    public enum Type_SYM
    {
        PunctuationKeyboard = 0,
        PunctuationKeyboardShift = 1,
    }
}
