/*
 * Holds static fields for the lab's asset bundles and pairs of methods that scramble a byte array
 * in place. Each lock method XORs bytes with a repeating key, then swaps bytes within fixed-size
 * groups. Each unlock method undoes the swap first and then applies the same XOR, so unlocking
 * with the same length and key restores the input. _len must not exceed the array length.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

#region 数据
/// <summary>
/// 定义在实验中需要的一些数据
/// </summary>
public static class LabData
{
    //实验AB包标识
    public static string fileHead;

    //用于区分多个实验资源包
    public static AssetBundle[] labAssetBundles = new AssetBundle[1];

    //加个密函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PasswordLock(byte[] _data, int _len)
    {
        byte[] _pw = { (byte)'P', (byte)'L', (byte)'A', (byte)'C', (byte)'E', (byte)'H', (byte)'O', (byte)'L', (byte)'D' };

        byte _str;
        // The 9-byte key repeats by i % 9, so byte 10 is XORed with key byte 1.
        for (int i = 0; i < _len; i++)
            _data[i] ^= _pw[i % 9];

        //数据字节序转移
        for (int i = 0; i < _len - 1; i += 2)
        {
            // Swaps adjacent pairs; with _len 5, pairs (0,1) and (2,3) swap and byte 4 stays.
            _str = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _str;
        }
    }
    //加个解密函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PasswordUNLock(byte[] _data, int _len)
    {
        byte[] _pw = { (byte)'P', (byte)'L', (byte)'A', (byte)'C', (byte)'E', (byte)'H', (byte)'O', (byte)'L', (byte)'D' };

        byte _str;
        // The pair swap is its own inverse, so running it before the XOR reverses PasswordLock's
        // order exactly.
        for (int i = 0; i < _len - 1; i += 2)
        {
            _str = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _str;
        }

        for (int i = 0; i < _len; i++)
            _data[i] ^= _pw[i % 9];
    }

    //加个字符串密码加密函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte _str;
        for (int i = 0, j = 0; i < _len; i++, j++)
        {
            // The key index wraps at _pwLen, so _pwLen sets how much of _pw is used.
            if (j >= _pwLen)
                j = 0;

            _data[i] ^= _pw[j];
        }

        // Swaps the first and third byte of each group of three; trailing bytes that don't fill a
        // group stay put.
        for (int i = 0; i < _len - 2; i += 3)
        {
            _str = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _str;
        }
    }
    //加个字符串密码解密函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte _str;
        // The three-byte swap is undone before the XOR, the reverse of BytesLock's order.
        for (int i = 0; i < _len - 2; i += 3)
        {
            _str = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _str;
        }

        for (int i = 0, j = 0; i < _len; i++, j++)
        {
            if (j >= _pwLen)
                j = 0;

            _data[i] ^= _pw[j];
        }
    }
    //加个字符串密码加密函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte _str;
        int _time = 100; int _surplus = 3;
        for (int i = 0, j = 0; i < _len; i++)
        {
            if (j >= _pwLen)
                j = 0;

            // Only indices 3, 103, 203 and so on are XORed. j advances only on those, so key byte
            // 0 goes to index 3 and key byte 1 to index 103.
            if ((i % _time) != _surplus)
                continue;

            _data[i] ^= _pw[j++];
        }

        for (int k = 0; k < _len - 2; k += 3)
        {
            _str = _data[k];
            _data[k] = _data[k + 2];
            _data[k + 2] = _str;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesUNLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte _str;
        int _time = 100; int _surplus = 3;
        for (int k = 0; k < _len - 2; k += 3)
        {
            _str = _data[k];
            _data[k] = _data[k + 2];
            _data[k + 2] = _str;
        }

        // Must use the same key and length as BytesLockAssets so the same positions get the same
        // key bytes.
        for (int i = 0, j = 0; i < _len; i++)
        {
            if (j >= _pwLen)
                j = 0;

            if ((i % _time) != _surplus)
                continue;

            _data[i] ^= _pw[j++];
        }
    }
}
#endregion；
