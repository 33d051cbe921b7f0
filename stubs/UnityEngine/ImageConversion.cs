// Stand-in for Unity's UnityEngine.ImageConversion: the PNG encoding of Texture2D.EncodeToPNG.
namespace UnityEngine
{
    public static class ImageConversion
    {
        public static byte[] EncodeToPNG(this Texture2D tex) => tex.EncodeToPNG();
    }
}
