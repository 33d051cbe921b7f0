// Compile-only stand-in for one more of the obfuscator's string helpers:
// ConvertData.ServicesUpLoadResults(n) hands back "#n". Nothing is decoded.
public static class ConvertData
{
    public static string ServicesUpLoadResults(int n) { return "#" + n; }
}
