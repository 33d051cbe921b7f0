// Compile-only stand-in for another of the obfuscator's string helpers (HCah7ZAt.LdH04IoSfL):
// nothing is decoded; the hidden text is handed back as it stands.
public static class HCah7ZAt
{
    public static string LdH04IoSfL(string hidden) { return hidden; }
}
