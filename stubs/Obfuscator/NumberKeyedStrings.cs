// Compile-only stand-ins for the number-keyed string helpers that hide the lab objects' string
// literals (string tables, language files, encrypted text). They decode nothing: each hands back
// its key as text ("#" + number, or "#" + the key it was given).
using System.Globalization;

/// <summary>The string table; _F_S named the obfuscator's helper by this name (AiVF0Wc6T).</summary>
public static class StringTable
{
    public static string Get(int n) { return "#" + n; }
    public static string AiVF0Wc6T(int n) { return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(n); }
}

public static class LanguageLoad
{
    public static string Read(int n) { return "#" + n; }
}

public static class LabStrings
{
    public static string Get(int n) { return "#" + n; }
}

public static class UnityString
{
    public static string Get(int n) { return "#" + n; }
}

public static class MshLib
{
    public static string GetString(int n) { return "#" + n; }
}

public static class utiltyClass
{
    public static string GetParamsLanguageByid(int n) { return "#" + n; }
}

public static class TCHelper
{
    public static string DecryptString(double n, string hidden) { return "#" + n.ToString(CultureInfo.InvariantCulture); }
}

public static class MyString
{
    public static string getString(string key) { return "#" + key; }
}

public static class _AnHe_S_Class
{
    public const string _AnHe_S_ = "_AnHe_S_";
    public const string _AnHe_Stil = "_AnHe_Stil";
    public const string _AnHe__S_ = "_AnHe__S_";
    public const string _Color = "_Color";
}

public static class SecurePlayerPrefs
{
    public const string STR_KEY_Rebel = "STR_KEY_Rebel";
    public static string GetString(string key) { return "#" + key; }
}

public static class _Global_Data
{
    public static class aescrypto
    {
        public static string decrypt(string hidden) { return "#" + hidden; }
    }
}

public static class RingUtils
{
    public static string Sun(int n) { return "#" + n; }
}

/// <summary>The lab's language table, read by key name; hands back "#name".</summary>
public static class Lab3DLanguage
{
    public static string false_ { get { return "#false_"; } }
    public static string iniBLAngleWJ { get { return "#iniBLAngleWJ"; } }
    public static string iniBLAngleYJ { get { return "#iniBLAngleYJ"; } }
    public static string iniBLAssistance0 { get { return "#iniBLAssistance0"; } }
    public static string iniBLAssistance1 { get { return "#iniBLAssistance1"; } }
    public static string iniBLAssistance2 { get { return "#iniBLAssistance2"; } }
    public static string iniBLAttribute { get { return "#iniBLAttribute"; } }
    public static string iniBLColor { get { return "#iniBLColor"; } }
    public static string iniBLDatValue0 { get { return "#iniBLDatValue0"; } }
    public static string iniBLDatValue1 { get { return "#iniBLDatValue1"; } }
    public static string iniBLForce { get { return "#iniBLForce"; } }
    public static string iniBLMenu { get { return "#iniBLMenu"; } }
    public static string iniBLNtC { get { return "#iniBLNtC"; } }
    public static string iniBLPosition { get { return "#iniBLPosition"; } }
    public static string iniBLRefer { get { return "#iniBLRefer"; } }
    public static string iniBLReferOne { get { return "#iniBLReferOne"; } }
    public static string iniBLTmp0 { get { return "#iniBLTmp0"; } }
    public static string iniBLTmp1 { get { return "#iniBLTmp1"; } }
    public static string iniBLTmp3 { get { return "#iniBLTmp3"; } }
    public static string iniBLTmp4 { get { return "#iniBLTmp4"; } }
    public static string iniBLTmp5 { get { return "#iniBLTmp5"; } }
    public static string iniBLVectorValue0 { get { return "#iniBLVectorValue0"; } }
    public static string iniBLVectorValue1 { get { return "#iniBLVectorValue1"; } }
    public static string iniBLVectorValue2 { get { return "#iniBLVectorValue2"; } }
    public static string iniBLXDat { get { return "#iniBLXDat"; } }
    public static string iniBLXV { get { return "#iniBLXV"; } }
    public static string iniBLYV { get { return "#iniBLYV"; } }
    public static string iniBLZV { get { return "#iniBLZV"; } }
    public static string iniBool { get { return "#iniBool"; } }
    public static string iniColor { get { return "#iniColor"; } }
    public static string iniDotted { get { return "#iniDotted"; } }
    public static string iniGARTERIADat { get { return "#iniGARTERIADat"; } }
    public static string iniLength { get { return "#iniLength"; } }
    public static string iniList { get { return "#iniList"; } }
    public static string iniName { get { return "#iniName"; } }
    public static string iniNewton { get { return "#iniNewton"; } }
    public static string iniNumber { get { return "#iniNumber"; } }
    public static string iniSecond { get { return "#iniSecond"; } }
    public static string iniSpace { get { return "#iniSpace"; } }
    public static string iniString { get { return "#iniString"; } }
    public static string iniTitle { get { return "#iniTitle"; } }
    public static string true_ { get { return "#true_"; } }
}

public static class LabLanguage
{
    public static readonly NumberedStrings generalTxt = new NumberedStrings();
}

/// <summary>A string table read by number (table[n]); hands back "#n".</summary>
public class NumberedStrings
{
    public string this[int n] { get { return "#" + n; } }
}

/// <summary>A string table read by two numbers (table[row, column]); hands back "#row,column".</summary>
public class NumberedStrings2D
{
    public string this[int row, int column] { get { return "#" + row + "," + column; } }
}

/// <summary>A string table read by key (table["key"]); hands back "#key".</summary>
public class KeyedStrings
{
    public string this[string key] { get { return "#" + key; } }
}

public static class Str
{
    public static string BooleanString { get { return "#BooleanString"; } }
    public static string MenuDelete { get { return "#MenuDelete"; } }
    public static string Om { get { return "#Om"; } }
    public static string OuMuBiao { get { return "#OuMuBiao"; } }
    public static string PhysicString { get { return "#PhysicString"; } }
    public static string StringString { get { return "#StringString"; } }
    public static string V { get { return "#V"; } }
    public static string YiBiao_ShuZiShi_OuMuBiao_S { get { return "#YiBiao_ShuZiShi_OuMuBiao_S"; } }
    public static string mA { get { return "#mA"; } }
    public static string 欧姆表指示灯过载 { get { return "#欧姆表指示灯过载"; } }
    public static string f8846 { get { return "#8846"; } }
    public static string f10038 { get { return "#10038"; } }
    public static string f12490 { get { return "#12490"; } }
    public static string f32522 { get { return "#32522"; } }
    public static string f32544 { get { return "#32544"; } }
    public static string f32552 { get { return "#32552"; } }
    public static string f32560 { get { return "#32560"; } }
    public static string f32568 { get { return "#32568"; } }
    public static string f32576 { get { return "#32576"; } }
    public static string f32584 { get { return "#32584"; } }
    public static string f32642 { get { return "#32642"; } }
    public static string f32700 { get { return "#32700"; } }
    public static string f32866 { get { return "#32866"; } }
    public static string f34302 { get { return "#34302"; } }
    public static string f34354 { get { return "#34354"; } }
    public static string f35850 { get { return "#35850"; } }
    public static string f35868 { get { return "#35868"; } }
    public static string f40556 { get { return "#40556"; } }
    public static string f40622 { get { return "#40622"; } }
    public static string f40636 { get { return "#40636"; } }
    public static string f40676 { get { return "#40676"; } }
    public static string f40714 { get { return "#40714"; } }
    public static string f40730 { get { return "#40730"; } }
    public static string f40744 { get { return "#40744"; } }
    public static string f40762 { get { return "#40762"; } }
}

public static class Base64ForNormalString
{
    public static string DecodeBase64(string hidden) { return "#" + hidden; }
}
