// Stand-in for Unity's UnityEngine.ImageConversion: the PNG encoding of Texture2D.EncodeToPNG and
// the header reading of Texture2D.LoadImage.
namespace UnityEngine
{
    public static class ImageConversion
    {
        public static byte[] EncodeToPNG(this Texture2D tex) => tex.EncodeToPNG();
        public static bool LoadImage(this Texture2D tex, byte[] data) => tex.LoadImage(data);
    }
}
