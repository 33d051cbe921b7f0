// Compile-only stand-in for the number-keyed helper that hides Phy_Zenvano_Labs' strings (lab
// names and sections). It decodes nothing: it hands back its number as text ("#213560").
namespace TextResources
{
    public static class LanguageHelper
    {
        public static string Get(int n) => "#" + n;
    }
}
