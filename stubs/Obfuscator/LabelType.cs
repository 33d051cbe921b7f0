// Compile-only stand-in for the obfuscator's label helper that the scripts reach through
// OBRORIO_Client.instance: it decodes nothing and hands back its number as text (e.g. "#7968").
namespace JLSGUbWRWlHBPFk832
{
    public class LabelTypeHelper
    {
        public string LabelTypeDecrypt(int n) => "#" + n;
    }
}
