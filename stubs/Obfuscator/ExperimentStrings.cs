// Compile-only stand-ins for the number-keyed and named string tables that hide the experiment
// scripts' strings (their tables are not in the sources). They decode nothing: each hands back
// its key as text ("#" + number or "#" + name), like the obfuscator's own string helper.
namespace Lab3DNew.kqUlxA04PRrt0CFU87
{
    public static class EudgXLRRS336fdqripK
    {
        public static string td4mt1YXwR5l9AR1Oa(int n) => "#" + n;
    }
}

public static class CommonClass
{
    public static string Get(int n) => "#" + n;
}

public static class FSDebug
{
    public static string getLower(int n) => "#" + n;
}

public sealed class StorageManager
{
    public static readonly StorageManager Instance = new StorageManager();

    public string GetString(int n) => "#" + n;
}

public static class FSpace
{
    public static string Localize(string key) => "#" + key;
}

public static class LocalizationKey215
{
    public const string KEY_225984 = "#KEY_225984";
    public const string KEY_226022 = "#KEY_226022";
    public const string KEY_226054 = "#KEY_226054";
    public const string KEY_226122 = "#KEY_226122";
    public const string KEY_226134 = "#KEY_226134";
    public const string KEY_228922 = "#KEY_228922";
    public const string KEY_228938 = "#KEY_228938";
    public const string KEY_228954 = "#KEY_228954";
    public const string KEY_228970 = "#KEY_228970";
    public const string KEY_228986 = "#KEY_228986";
    public const string KEY_229000 = "#KEY_229000";
    public const string KEY_229014 = "#KEY_229014";
    public const string KEY_229030 = "#KEY_229030";
    public const string KEY_229044 = "#KEY_229044";
    public const string KEY_229058 = "#KEY_229058";
    public const string KEY_229072 = "#KEY_229072";
    public const string KEY_229084 = "#KEY_229084";
    public const string KEY_229100 = "#KEY_229100";
    public const string KEY_229132 = "#KEY_229132";
    public const string KEY_229218 = "#KEY_229218";
}

public static class MultiLanguageTitle
{
    public const string HIDE_MAGNETIC_LINE = "#HIDE_MAGNETIC_LINE";
    public const string SHOW_MAGNETIC_LINE = "#SHOW_MAGNETIC_LINE";
}

public static class AnimationData
{
    public const string 屑公尘片瞎级咏镜灯阶 = "#屑公尘片瞎级咏镜灯阶";
    public const string 此次添加的翻译 = "#此次添加的翻译";
    public const string 虽郑省届因恐女佑灯阶 = "#虽郑省届因恐女佑灯阶";
}

public static class LanguagesStringDefine
{
    public const string MODE_TITLE_1 = "#MODE_TITLE_1";
    public const string MODE_TITLE_2 = "#MODE_TITLE_2";
    public const string PHY_ZENVANO_023_HELP_1 = "#PHY_ZENVANO_023_HELP_1";
    public const string PHY_ZENVANO_023_HELP_2 = "#PHY_ZENVANO_023_HELP_2";
    public const string PHY_ZENVANO_023_HELP_3 = "#PHY_ZENVANO_023_HELP_3";
    public const string PHY_ZENVANO_023_HELP_4 = "#PHY_ZENVANO_023_HELP_4";
    public const string PHY_ZENVANO_023_HELP_TITLE_1 = "#PHY_ZENVANO_023_HELP_TITLE_1";
    public const string PHY_ZENVANO_023_HELP_TITLE_2 = "#PHY_ZENVANO_023_HELP_TITLE_2";
    public const string PHY_ZENVANO_023_HELP_TITLE_3 = "#PHY_ZENVANO_023_HELP_TITLE_3";
    public const string PHY_ZENVANO_023_HELP_TITLE_4 = "#PHY_ZENVANO_023_HELP_TITLE_4";
    public const string PHY_ZENVANO_023_POP_1 = "#PHY_ZENVANO_023_POP_1";
    public const string PHY_ZENVANO_023_POP_2 = "#PHY_ZENVANO_023_POP_2";
    public const string PHY_ZENVANO_023_POP_3 = "#PHY_ZENVANO_023_POP_3";
}

public static class phy_zenvano_079_LocalizationCtrl
{
    public const string BIAOADD_MAIN = "#BIAOADD_MAIN";
    public const string BIAOCLEAR_MAIN = "#BIAOCLEAR_MAIN";
    public const string BIAODELETE_MAIN = "#BIAODELETE_MAIN";
    public const string BIAOL1_MAIN = "#BIAOL1_MAIN";
    public const string BIAOL2_MAIN = "#BIAOL2_MAIN";
    public const string BIAOL3_MAIN = "#BIAOL3_MAIN";
    public const string BIAOL4_MAIN = "#BIAOL4_MAIN";
    public const string BIAOL5_MAIN = "#BIAOL5_MAIN";
    public const string BIAORECORD_MAIN = "#BIAORECORD_MAIN";
    public const string BIAOTITLE_MAIN = "#BIAOTITLE_MAIN";
    public const string BUNENGGUILING_MAIN = "#BUNENGGUILING_MAIN";
    public const string BUZHOUERER_MAIN = "#BUZHOUERER_MAIN";
    public const string BUZHOUERYI_MAIN = "#BUZHOUERYI_MAIN";
    public const string BUZHOUSANER_MAIN = "#BUZHOUSANER_MAIN";
    public const string BUZHOUSANYI = "#BUZHOUSANYI";
    public const string BUZHOUSIER_MAIN = "#BUZHOUSIER_MAIN";
    public const string BUZHOUSIYI = "#BUZHOUSIYI";
    public const string BUZHOUYIER_MAIN = "#BUZHOUYIER_MAIN";
    public const string BUZHOUYIYI_MAIN = "#BUZHOUYIYI_MAIN";
    public const string CHONGZHI_MAIN = "#CHONGZHI_MAIN";
    public const string DIANJITINGZHI_MAIN = "#DIANJITINGZHI_MAIN";
    public const string INFOL1_MAIN = "#INFOL1_MAIN";
    public const string INFOL2_MAIN = "#INFOL2_MAIN";
    public const string INFOL3_MAIN = "#INFOL3_MAIN";
    public const string INFOTITLE_MAIN = "#INFOTITLE_MAIN";
    public const string JISHI_MAIN = "#JISHI_MAIN";
    public const string JULU_MAIN = "#JULU_MAIN";
    public const string KAISHI_MAIN = "#KAISHI_MAIN";
    public const string MIAOBAIGUILING_MAIN = "#MIAOBAIGUILING_MAIN";
    public const string SHURUZHENGQUEXIANCHANG_MAIN = "#SHURUZHENGQUEXIANCHANG_MAIN";
    public const string TIANXIEWEIZHICUOWU_MAIN = "#TIANXIEWEIZHICUOWU_MAIN";
    public const string TUCHANGE_MAIN = "#TUCHANGE_MAIN";
    public const string TUFIT_MAIN = "#TUFIT_MAIN";
    public const string TUTITLE_MAIN = "#TUTITLE_MAIN";
    public const string WUFANIHE_MAIN = "#WUFANIHE_MAIN";
    public const string WUFASHANCHU_MAIN = "#WUFASHANCHU_MAIN";
    public const string WUXUSHANCHU_MAIN = "#WUXUSHANCHU_MAIN";
    public const string XIANCELIANG_MAIN = "#XIANCELIANG_MAIN";
    public const string XIANCHANGGUDING_MAIN = "#XIANCHANGGUDING_MAIN";
    public const string XIANJIANCHANG_MAIN = "#XIANJIANCHANG_MAIN";
    public const string XIANJILU_MAIN = "#XIANJILU_MAIN";
    public const string XIANXUANZE_MAIN = "#XIANXUANZE_MAIN";
}

namespace Key
{
    public static class Key
    {
        public const string chushihua = "#chushihua";
        public const string datueryuan = "#datueryuan";
        public const string name = "#name";
        public const string next = "#next";
        public const string options = "#options";
        public const string options1 = "#options1";
        public const string options2 = "#options2";
        public const string py = "#py";
        public const string scenename1 = "#scenename1";
        public const string suofang = "#suofang";
        public const string sysm = "#sysm";
        public const string tuichuyundong = "#tuichuyundong";
        public const string yundong = "#yundong";
    }
}

public static class XZW
{
    public static class FIELD
    {
        public const string Field0 = "#Field0";
        public const string Field10 = "#Field10";
        public const string Field11 = "#Field11";
        public const string Field12 = "#Field12";
        public const string Field13 = "#Field13";
        public const string Field15 = "#Field15";
        public const string Field16 = "#Field16";
        public const string Field17 = "#Field17";
        public const string Field18 = "#Field18";
        public const string Field19 = "#Field19";
        public const string Field20 = "#Field20";
        public const string Field21 = "#Field21";
        public const string Field22 = "#Field22";
        public const string Field23 = "#Field23";
        public const string Field24 = "#Field24";
        public const string Field25 = "#Field25";
        public const string Field26 = "#Field26";
        public const string Field27 = "#Field27";
        public const string Field28 = "#Field28";
        public const string Field30 = "#Field30";
        public const string Field31 = "#Field31";
        public const string Field32 = "#Field32";
        public const string Field33 = "#Field33";
        public const string Field34 = "#Field34";
        public const string Field35 = "#Field35";
        public const string Field36 = "#Field36";
        public const string Field37 = "#Field37";
        public const string Field38 = "#Field38";
        public const string Field39 = "#Field39";
        public const string Field40 = "#Field40";
        public const string Field41 = "#Field41";
        public const string Field42 = "#Field42";
        public const string Field43 = "#Field43";
        public const string Field44 = "#Field44";
        public const string Field45 = "#Field45";
        public const string Field46 = "#Field46";
        public const string Field47 = "#Field47";
        public const string Field48 = "#Field48";
        public const string Field50 = "#Field50";
        public const string Field7 = "#Field7";
        public const string Field9 = "#Field9";
    }
}

public static class LanguageDic
{
    public static class LanguageId
    {
        public const string _21009 = "#_21009";
        public const string _21010 = "#_21010";
        public const string _21012 = "#_21012";
        public const string _21013 = "#_21013";
        public const string _21014 = "#_21014";
        public const string _21015 = "#_21015";
        public const string _21016 = "#_21016";
    }
}

public static class LanguageKeyTable
{
    public static string[] GetKeys()
    {
        string[] keys = new string[57];
        for (int i = 0; i < keys.Length; i++) keys[i] = "#" + i;
        return keys;
    }
}

public static class KeyNameLib
{
    public static readonly HiddenStringTable fileNames2 = new HiddenStringTable();

    public sealed class HiddenStringTable
    {
        public HiddenStringFile this[int n] => new HiddenStringFile();
    }

    public sealed class HiddenStringFile
    {
        public string DecryptString(int n) => "#" + n;
    }
}

public sealed class LanguageManager
{
    public static readonly LanguageManager instance = new LanguageManager();

    public string GetString(int n) => "#" + n;
}

public static class CheckUsedTag
{
    public static string AiVF0Wc6T(int n) => "#" + n;
}

public static class Instance
{
    public static string Get(int n) => "#" + n;
}

// The names of the two clips' objects that JieXianZhuColliderCtrl finds (hidden like the others).
public static class Lab3DStatic
{
    public const string CP2child0 = "#CP2child0";
    public const string CP1child0 = "#CP1child0";
}
