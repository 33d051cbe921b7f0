// Compile-only stand-ins for two more of the obfuscator's string helpers. They decode nothing:
// AppRes's helpers hand back the resource's number as text ("#37"), and
// _Global_Data.aescrypto.decrypt hands back the cipher text it was given, marked ("#AwV7uA==").
public static class AppRes
{
    public const int f0 = 0, f1 = 1, f2 = 2, f4 = 4, f5 = 5, f12 = 12, f37 = 37, f63 = 63, f68 = 68;

    public static class eighth
    {
        public static class SRjMr0JuWHGrgdtFiF
        {
            public static string P4cJQHORQSP_b(int n) => "#" + n;
        }
    }

    public static class ninth
    {
        public static class o3WIgJuV5QYbxAv6gW
        {
            public static string P4cJQHORQSP_b(int n) => "#" + n;
        }
    }
}

public static class _Global_Data
{
    public static readonly HiddenText aescrypto = new HiddenText();

    public sealed class HiddenText
    {
        public string decrypt(string cipherText) => "#" + cipherText;
    }
}
