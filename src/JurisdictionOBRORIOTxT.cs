/*
 * Converts permission words to and from decimal strings stored through XMLInterface. It also
 * offers text-file helpers that build the file location as directory, Bias, then file name.
 */
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 权限：文件存储
/// </summary>
public class JurisdictionOBRORIOTxT
{
    /// <summary>
    /// 路径
    /// </summary>
    public const string path = "/sdcard/VALRAREL/IEM/VALRARELConfig/";
    /// <summary>
    /// 生成的文件名
    /// </summary>
    public const string txtName = "Jurisdiction.txt";

    /// <summary>
    /// 路径分隔符
    /// </summary>
    public static string Bias = "/";

    public static string sNull = string.Empty;


    /// <summary>
    /// 加载权限
    /// </summary>
    /// <returns></returns>
    public static long[] LoadJurisdiction()
    {
        // Each string is parsed as one 64-bit permission word, kept in the same order. A
        // non-numeric entry makes long.Parse throw, and nothing here catches it.
        long[] val;

        string[] ss = XMLInterface.ins().GetJurisdiction(10);

        val = new long[ss.Length];

        for (int i = 0; i < ss.Length; i++)
        {
            string ssn = ss[i];

            long jieGuo = long.Parse(ssn);

            val[i] = jieGuo;

            Debug.Log("权限ID" + jieGuo);
        }

        return val;
    }

    /// <summary>
    /// 保存权限
    /// </summary>
    /// <param name="value"></param>
    public static void SaveJurisdiction(long[] value)
    {
        // Each word becomes its decimal string, in the order LoadJurisdiction reads them back.
        int n = value.Length;

        string[] shuzu = new string[n];

        for (int i = 0; i < value.Length; i++)
        {
            shuzu[i] = value[i] + string.Empty;
        }

        XMLInterface.ins().SetJurisdiction(shuzu, 10);
    }

    /// <summary>
    /// 将字符串写入到txt文档
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <param name="fName">文件名</param>
    /// <param name="value">要写入的字符串</param>
    /// <param name="isAdd">新增 查找最后加入   不新增 从头开始创建</param>
    public static bool WriteFile(string path, string fName, string value,bool isAdd=false)
    {
        try
        {
            // CreateFile swallows its own errors, so a missing directory surfaces as an exception
            // below and the method returns false.
            CreateFile(path);

            FileInfo file = new FileInfo(path + Bias + fName);

            StreamWriter sw;
            if (file.Exists)
            {
                // For an existing file, isAdd appends and otherwise CreateText empties it first. A
                // missing file is created in both cases.
                if (isAdd)
                {
                    sw = file.AppendText();
                }
                else
                {
                    sw = file.CreateText();
                }
            }
            else
            {
                sw = file.CreateText();
            }

            sw.Write(value);

            sw.Close();
            sw.Dispose();
            return true;
        }
        catch (System.Exception)
        {
            // Any I/O error is reported only as false, with no detail.
            return false;
        }
    }

    public static void CreateFile(string path)
    {
        try
        {
            if (!Directory.Exists(path))
            {

                Directory.CreateDirectory(path);
            }
        }
        catch (System.Exception)
        {

        }
    }

    /// <summary>
    /// 从txt文档读取
    /// </summary>
    /// <param name="path"></param>
    /// <param name="fName"></param>
    public static string ReadFile(string path, string fName)
    {

        StreamReader sr = null;

        try
        {
            sr = File.OpenText(path + Bias + fName);

            StringBuilder builder = new StringBuilder();

            builder.Append(sr.ReadToEnd());

            sr.Close();

            sr.Dispose();

            // Empty content and a failed read both return an empty string, so callers cannot tell
            // a missing file from an empty one.
            return builder.ToString().Equals(sNull) ? sNull : builder.ToString();
        }
        catch (System.Exception)
        {
            return string.Empty;
        }
    }
}
