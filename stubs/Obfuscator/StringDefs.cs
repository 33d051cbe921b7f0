// Compile-only stand-in for the number-keyed helper that hides the strings of Canvas_S, LaZhuXu_S
// and ZSLSphere (object names). It decodes nothing: it hands back its number as text ("#36802").
namespace StringDefs
{
    public static class StringDefSetA
    {
        public static string ReadLine(int n) => "#" + n;
    }
}
