/*
 * Provides static routines to scramble, encrypt and hash data, held in a MonoBehaviour whose Start
 * and Update do nothing. BytesLock and BytesUNLock are an in-place pair: one XORs with a repeating
 * password and then rotates 3-byte groups, and the other undoes both in reverse order. The DES,
 * AES and MD5 helpers work on strings and carry Base64 or hex text in and out. No method depends
 * on instance state, so they can be called without a scene object.
 */
using System.Security.Cryptography;
using System.Text;
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// 应该是社交游戏的模块 现在主要是用它来加密数据 和校验？
/// </summary>
public class SNClient_S : MonoBehaviour
{
    public delegate void Fun();
    public event Fun evt_CreateDialog;
    private bool isCanCheckFromServerInBackgound = false;

    //SNUserTCPClient.cs组件
    public GameObject gmeSNUserTCPClient;

    // Start is called before the first frame update
    void Start()
    {

    }
    bool isFirstUpdate = false;
    // Update is called once per frame
    void Update()
    {

    }



    #region 字节加密算法
    /// <summary>
    /// 加密
    /// </summary>
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // _pos walks the data and _at walks the password, which restarts at 0 when it runs out, so
        // the password repeats across the data.
        int _pos = 0;
        int _at = 0;
        byte _ch;

        while (_pos < _len)
        {
            if (_at >= _pwLen)
                _at = 0;
            _data[_pos] ^= _pw[_at++];
            _pos++;
        }

        // The rotation runs after the XOR, so BytesUNLock must undo the rotation first and the XOR
        // second.
        _pos = 0;
        // The bound keeps _pos + 2 inside the data, so only whole 3-byte groups rotate. For _len 7
        // the groups start at 0 and 3, and byte 6 keeps only its XOR.
        while (_pos < _len - 2)
        {
            // Rotates a group left by one: bytes [a,b,c] become [b,c,a].
            _ch = _data[_pos];
            _data[_pos] = _data[_pos + 1];
            _data[_pos + 1] = _data[_pos + 2];
            _data[_pos + 2] = _ch;

            _pos += 3;
        }

        return;
    }

    /// <summary>
    /// 解密
    /// </summary>
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int _pos;
        int _at;
        byte _ch;
        // Rotates each whole group right by one, turning [b,c,a] back into [a,b,c], with the same
        // group bounds as BytesLock.
        for (_pos = 0; _pos < _len - 2; _pos += 3)
        {
            _ch = _data[_pos];
            _data[_pos] = _data[_pos + 2];
            _data[_pos + 2] = _data[_pos + 1];
            _data[_pos + 1] = _ch;
        }
        // The password index starts at 0 again, so each byte meets the same password byte it was
        // XORed with during locking.
        _at = 0;
        for (_pos = 0; _pos < _len; _pos++)
        {
            if (_at >= _pwLen)
                _at = 0;
            _data[_pos] ^= _pw[_at++];
        }
    }
    #endregion

    #region 可逆加密算法
    public static string DESEncrypt(string sourceString, string key)
    {

        // A failure outside the stream write, such as a key that is not valid Base64, makes the
        // method return null.
        try
        {
            // The key string is Base64-decoded, and its first 8 bytes become the DES key. The IV
            // comes from the reversed bytes: for decoded bytes b0..b15 the key is b0..b7 and the
            // IV is b15..b8.
            byte[] key1 = Convert.FromBase64String(key).Take(8).ToArray();
            byte[] IV = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream mStream = new MemoryStream())
            {
                byte[] byt = Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    using (CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(key1, IV), CryptoStreamMode.Write))
                    {

                        cStream.Write(byt, 0, byt.Length);
                        // FlushFinalBlock writes the padded last block, so the stream holds the
                        // full ciphertext before it is read.
                        cStream.FlushFinalBlock();

                    }
                    return Convert.ToBase64String(mStream.ToArray());
                }
                catch (Exception ex)
                {
                    // If the encryption stream fails, the caller gets the plaintext back unchanged
                    // instead of an exception.
                    return sourceString;
                }
            }
        }
        catch (Exception ex)
        {
            return null;
        }


    }

    public static string DESDecrypt(string encryptedString, string key)
    {
        // Null input or a null key gives null. Other failures in decoding the key or the input are
        // not caught here and propagate to the caller.
        if (encryptedString == null)
            return null;
        if (key == null)
            return null;
        byte[] key1 = Convert.FromBase64String(key).Take(8).ToArray();
        byte[] IV = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        using (MemoryStream msStream = new MemoryStream())
        {
            byte[] byt = Convert.FromBase64String(encryptedString);
            try
            {
                using (CryptoStream csStream = new CryptoStream(msStream, des.CreateDecryptor(key1, IV), CryptoStreamMode.Write))
                {
                    csStream.Write(byt, 0, byt.Length);
                    csStream.FlushFinalBlock();
                }
                return Encoding.UTF8.GetString(msStream.ToArray());
            }
            catch(Exception ex)
            {
                // If decryption fails, for example with the wrong key or bad padding, the method
                // returns its input unchanged.
                return encryptedString;
            }
        }
    }



    /// <summary>
    /// AES加密
    /// </summary>
    /// <param name="text">待加密字符串</param>
    /// <param name="key">密钥</param>
    /// <param name="iv">初始向量</param>
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        // The key and IV are the raw UTF-8 bytes of the strings. The key must encode to 16, 24 or
        // 32 bytes and the IV to 16, or setting them throws.
        byte[] bKey = Encoding.UTF8.GetBytes(key);
        byte[] bIV = Encoding.UTF8.GetBytes(iv);
        byte[] byteArray = Encoding.UTF8.GetBytes(text);

        RijndaelManaged aes = new RijndaelManaged();
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;
        aes.Key = bKey;
        aes.IV = bIV;

        ICryptoTransform cTransform = aes.CreateEncryptor();
        // TransformFinalBlock processes the whole buffer in one call and adds PKCS7 padding, so
        // the output length is the next multiple of 16 bytes.
        byte[] resultArray = cTransform.TransformFinalBlock(byteArray, 0, byteArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }



    /// <summary>
    /// AES解密
    /// </summary>
    /// <param name="text">密态字符串</param> 
    /// <param name="key">密钥</param>
    /// <param name="iv">初始向量</param>
    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        byte[] bKey = Encoding.UTF8.GetBytes(key);
        byte[] bIV = Encoding.UTF8.GetBytes(iv);
        // The input must be Base64 made by AESEncrypt with the same key and IV. Nothing is caught,
        // so a bad input or key raises an exception.
        byte[] byteArray = Convert.FromBase64String(text);

        RijndaelManaged aes = new RijndaelManaged();
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;
        aes.Key = bKey;
        aes.IV = bIV;


        ICryptoTransform cTransform = aes.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(byteArray, 0, byteArray.Length);
        return Encoding.UTF8.GetString(resultArray);
    }
    #endregion

    //MD5加密
    public static string MD5(string code)
    {
        System.Security.Cryptography.MD5 mD5 = System.Security.Cryptography.MD5.Create();
        byte[] md5byte = Encoding.UTF8.GetBytes(code);
        byte[] md5Hash = mD5.ComputeHash(md5byte);
        StringBuilder sb = new StringBuilder();
        foreach (byte item in md5Hash)
        {
            // X2 gives two uppercase hex digits per byte, so the 16-byte hash becomes a
            // 32-character string.
            sb.Append(item.ToString("X2"));
        }
        return sb.ToString();
    }

}
