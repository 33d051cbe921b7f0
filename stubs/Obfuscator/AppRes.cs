// Compile-only stand-in for one more of the obfuscator's string helpers (the licence clients'). It
// decodes nothing: AppRes's helpers hand back the resource's number as text ("#37").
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
