// Compile-only stand-in for the obfuscator's helpers. The string helper hides the scripts' string
// literals; it decodes nothing here and hands back its number as text (e.g. "#190084"). The
// start-up hooks do nothing.
namespace JLSGUbWRWlHBPFk832
{
    public static class sIUofD4GjFdvBpIyHZ
    {
        public static string AiVF0Wc6T(int n) => "#" + n;
    }
}

namespace mVjiDBJbRPt2wl7USA
{
    public static class UNrqlvEiaD5r6WCLZt
    {
        public static void AJIMOCozol95Q() { }
        public static void akTd24UzdXQUS() { }
        public static void cKfhfCkzdTWdq() { }
    }
}
