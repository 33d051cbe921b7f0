// Compile-only stand-ins for the number-keyed string helpers that hide the experiment scripts'
// strings (their tables are not in the sources). They decode nothing: each hands back its key as
// text ("#" + key), like the obfuscator's own string helper.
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
