namespace GarveTec
{
    /// <summary>
    /// The hash and cipher helpers WebGL_Mgr uses; they are SNClient_S's (MD5 as upper-case hex,
    /// AES-CBC with PKCS7 and UTF-8 key and IV, Base64 text).
    /// </summary>
    public static class EncryptHelper
    {
        public static string MD5(string code) => SNClient_S.MD5(code);

        public static string AESEncrypt(string text, string key, string iv) => SNClient_S.AESEncrypt(text, key, iv);

        public static string AESDecrypt(string text, string key, string iv) => SNClient_S.AESDecrypt(text, key, iv);
    }
}
