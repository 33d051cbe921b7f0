// Compile-only stand-in for one more of the obfuscator's string helpers (Strings.Decrypt of hidden
// text, called by LabroomSet): nothing is decoded; the hidden text is handed back as it stands.
// It lies in the namespace UnityEngine only so that LabroomSet (which imports that namespace)
// reaches it while _DianZu_ReMin_S's alias `Strings` (for the number-keyed helper) still wins in
// that file; a global class Strings would clash with the alias (CS0576).
namespace UnityEngine
{
    public static class Strings
    {
        public static string Decrypt(string hidden) { return hidden; }
    }
}
