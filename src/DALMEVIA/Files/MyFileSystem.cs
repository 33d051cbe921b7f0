/*
 * Static helpers for reading and writing files under a directory, joining each directory and file
 * name with Bias between them. Most methods catch every exception, send its text through Log, and
 * return null, false or an empty string instead of throwing. Texture files are read into a
 * Texture2D, which the sprite readers wrap. Text files are read whole or by line, and written
 * whole, by line, or as delimited key/value pairs. LanData parses that same delimited form back
 * into a dictionary, splitting on PathData.Ins.DataInv, the same delimiter source the key/value
 * writer uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DALMEVIA.Files
{
    /// <summary>
    /// 本地文件系统 File Directory
    /// </summary>
    public class MyFileSystem
    {
        /// <summary>
        /// Placed between every directory and file name by the two-argument methods. Because it is
        /// a public static field, changing it changes every path these methods build.
        /// </summary>
        public static string Bias = "<unreadable>";
        public static string sNull = string.Empty;
        /// <summary>
        /// When set, Log shows errors in this UI Text instead of the debug log. Each message
        /// replaces the previous one.
        /// </summary>
        public static Text text;

        #region WriteAndRead

        /// <summary>
        /// 写入 Texture2D
        /// </summary>
        /// <param name="path">目录
        /// Url Directory</param>
        /// <param name="fName">文件名
        /// fileName</param>
        /// <param name="t">Texture2D</param>
        public static void WriteImage(string path, string fName, Texture2D t)
        {
            try
            {
                // The directory must exist before FileInfo.Create can make a file in it.
                CreateFile(path);
                // FileInfo.Create overwrites an existing file of the same name, so the image
                // replaces any earlier contents.
                FileInfo fInfo = new FileInfo(path + Bias + fName);
                FileStream BaseFileStream = fInfo.Create();
                // Pixels are always stored as JPEG, whatever extension fName has.
                byte[] bytes = t.EncodeToJPG();
                BaseFileStream.Write(bytes, 0, bytes.Length);
                BaseFileStream.Close();
                BaseFileStream.Dispose();
            }
            catch (Exception E)
            {
                Log(E.ToString());
            }
        }
        /// <summary>
        /// 读取本地 Texture
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static Texture2D ReadTexture2D(string pathName, int width, int height)
        {
            Texture2D fTexture2D = null;
            byte[] bytes;

            FileStream BaseFileStream = null;
            try
            {
                // If the file is missing, the constructor throws and the method falls through to
                // return null.
                BaseFileStream = new FileStream(pathName, FileMode.Open, FileAccess.Read);
                BaseFileStream.Seek(0, SeekOrigin.Begin);
                bytes = new byte[BaseFileStream.Length];
                BaseFileStream.Read(bytes, 0, (int)BaseFileStream.Length);
                BaseFileStream.Close();
                BaseFileStream.Dispose();
                // The given size only sets the starting size. LoadImage resizes the texture to
                // match the decoded image, so width and height do not limit the result.
                fTexture2D = new Texture2D(width, height);
                fTexture2D.LoadImage(bytes);
                return fTexture2D;
            }
            catch (Exception E)
            {
                Log("ReadTexture2D 加载本地 2D 出错 " + E.ToString());
            }
            return null;
        }



        /// <summary>
        /// 读取Texture
        /// </summary>
        /// <param name="path">目录</param>
        /// <param name="fName">文件名</param>
        /// <returns></returns>
        public static Texture2D ReadTexture2D(string path, string fName, int width, int height)
        {
            try
            {
                // Delegates to the full-path overload, which already logs and returns null on
                // failure, so a missing file is logged twice.
                Texture2D t = ReadTexture2D(path + Bias + fName, width, height);
                if (t == null)
                {
                    Log("<unreadable>");
                    return null;
                }
                return t;
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
            return null;
        }
        /// <summary>
        /// 读取Sprite
        /// </summary>
        /// <param name="path">目录</param>
        /// <param name="fName">文件名</param>
        /// <returns></returns>
        public static Sprite ReadSprite(string path, string fName, int width, int height)
        {
            try
            {
                Texture2D t = ReadTexture2D(path + Bias + fName, width, height);
                if (t == null)
                {
                    Log("<unreadable>");
                    return null;
                }
                // The rect covers the whole loaded texture, and the pivot (0.5, 0.5) is its
                // centre.
                return Sprite.Create(t, new UnityEngine.Rect(0, 0, t.width, t.height), Vector2.one * 0.5f);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
            return null;
        }
        /// <summary>
        /// Same as the overload above, but takes a path that already includes the file name, so
        /// Bias is not inserted.
        /// </summary>
        public static Sprite ReadSprite(string pathName, int width, int height)
        {
            try
            {
                Texture2D t = ReadTexture2D(pathName, width, height);
                if (t == null)
                {
                    Log("<unreadable>");
                    return null;
                }
                return Sprite.Create(t, new UnityEngine.Rect(0, 0, t.width, t.height), Vector2.one * 0.5f);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
            return null;
        }
        /// <summary>
        /// 读取本地的 Sprite Url 字符串集合 
        /// * 后缀为* 的 Sprite
        /// </summary>
        /// <param name="_path">路径</param>
        /// <returns></returns>
        public static List<string> ReadSpriteList(string _path)
        {
            // Returns null when the directory does not exist and an empty list when no file
            // matches, so callers must handle both cases. Unlike the other methods, nothing here
            // is wrapped in a try block.
            List<string> nameList = new List<string>();
            if (System.IO.Directory.Exists(_path))
            {
                DirectoryInfo root = new DirectoryInfo(_path);
                foreach (FileInfo file in root.GetFiles("<unreadable>"))
                {
                    // FullName gives absolute paths, which can be passed straight to
                    // ReadSprite(pathName, …).
                    nameList.Add(file.FullName);
                }
            }
            else
                nameList = null;
            return nameList;
        }

        /// <summary>
        /// 文件self Is Exist
        /// </summary>
        /// <param name="path">Url</param>
        /// <param name="fName">fileName</param>
        /// <returns></returns>
        public static bool IsExist(string path, string fName)
        {
            try
            {
                return File.Exists(path + Bias + fName);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
            return false;
        }
        /// <summary>
        /// Returns the whole file as one string. A read error also yields an empty string, so
        /// callers cannot tell a failed read from an empty file.
        /// </summary>
        public static string ReadFile(string path, string fName)
        {
            StreamReader reader = null;
            string str;
            try
            {
                reader = File.OpenText(path + Bias + fName);
                StringBuilder SBtr = new StringBuilder();
                SBtr.Append(reader.ReadToEnd());
                reader.Close();
                reader.Dispose();
                if (SBtr.ToString().Equals(sNull))
                    str = string.Empty;
                else
                    str = SBtr.ToString();
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
                str = string.Empty;
            }
            return str;
        }
        /// <summary>
        /// 按行读取
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="fName">文件名</param>
        /// <returns></returns>
        public static List<string> ReadFileLine(string path, string fName)
        {
            StreamReader reader = null;
            List<string> retData = new List<string>();
            try
            {
                reader = File.OpenText(path + Bias + fName);
                // ReadLine drops the line terminators, so each entry is one line's text.
                while (!reader.EndOfStream)
                {
                    retData.Add(reader.ReadLine());
                }
                reader.Close();
                reader.Dispose();
                // An empty file gives an empty list, while an error gives null, so the two cases
                // stay distinguishable.
                return retData;
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
                return null;
            }
        }
        /// <summary>
        /// 按行写入
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="fName">文件名</param>
        /// <param name="value">value</param>
        /// <param name="isAdd">是否添加</param>
        /// <returns></returns>
        public static bool WriteFileLine(string path, string fName, string[] value, bool isAdd = false)
        {
            StreamWriter writer = null;
            try
            {
                CreateFile(path);
                FileInfo file = new FileInfo(path + Bias + fName);
                // CreateText truncates an existing file. Only isAdd on an existing file keeps its
                // contents and appends.
                if (!file.Exists)
                    writer = file.CreateText();
                else if (isAdd)
                    writer = file.AppendText();
                else
                    writer = file.CreateText();
                // Every element is followed by a line terminator, so appending a second batch
                // starts on a new line.
                for (int i = 0; i < value.Length; i++)
                {
                    writer.WriteLine(value[i]);
                }
                writer.Close();
                writer.Dispose();
                return true;
            }
            catch (Exception E)
            {
                Log(E.ToString());
                return false;
            }
        }
        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="fName">文件名</param>
        /// <param name="value">values</param>
        /// <param name="isAdd">是否添加</param>
        /// <returns></returns>
        public static bool WriteFile(string path, string fName, string value, bool isAdd = false)
        {
            StreamWriter BaseStreamWriter = null;
            try
            {
                CreateFile(path);
                FileInfo f = new FileInfo(path + Bias + fName);
                // Unlike WriteFileLine, Write adds no terminator. Appending joins the new text
                // directly onto the end of the old.
                if (f.Exists)
                {
                    if (isAdd)
                        BaseStreamWriter = f.AppendText();
                    else
                        BaseStreamWriter = f.CreateText();
                }
                else
                    BaseStreamWriter = f.CreateText();
                BaseStreamWriter.Write(value);
                BaseStreamWriter.Close();
                BaseStreamWriter.Dispose();
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
                return false;
            }
            // Also returns true when value is null or empty, which leaves an empty or unchanged
            // file.
            return true;
        }

        /// <summary>
        /// 根据目录 获取所有文件名
        /// </summary>
        /// <param name="path">Url</param>
        /// <param name="isSuffix">是否包含后缀</param>
        /// <returns></returns>
        public static string[] GetFileAllName(string path, bool isSuffix = false)
        {
            try
            {
                // A missing directory falls through to return null, the same result as an
                // exception.
                if (Directory.Exists(path))
                {
                    string[] ret = Directory.GetFiles(path);
                    for (int i = 0; i < ret.Length; i++)
                    {
                        // Splitting on separators and the dot, then taking the second-to-last
                        // piece, drops the extension. For "dir/a.txt" the pieces are dir, a, txt,
                        // giving "a". With isSuffix the dot is kept as text and the last piece
                        // "a.txt" is taken.
                        string[] strs = ret[i].Split(!isSuffix ? splitChar : splitChar1);
                        ret[i] = strs[strs.Length - (!isSuffix ? 2 : 1)];
                    }
                    return ret;
                }
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }

            return null;
        }
        /// <summary>
        /// Used by GetFileAllName. Without the dot, only folder separators split the path.
        /// </summary>
        static char[] splitChar = { '/', '\\', '.' };
        static char[] splitChar1 = { '/', '\\' };
        /// <summary>
        /// 写入文件 建议只写入 IO 文本
        /// </summary>
        /// <param name="path">文件目录</param>
        /// <param name="fName">文件名</param>
        /// <param name="keys">Keys</param>
        /// <param name="values">values</param>
        public static bool WriteFile(string path, string fName, string[] keys, string[] values)
        {
            try
            {
                CreateFile(path);
                // The pairs are joined with the first DataInv character and always overwrite the
                // file (isAdd false). LanData.Init splits on the same DataInv set, so the file can
                // be read back as a dictionary.
                return WriteFile(path, fName, AppendString(keys, values, DALMEVIA.Main.PathData.Ins.DataInv[0].ToString()), false);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
            return false;
        }
        /// <summary>
        /// Interleaves keys and values with Inv into one string. With delimiter D, keys [a, b] and
        /// values [1, 2] give "aD1DbD2". If values is null or shorter than keys, the missing values
        /// add nothing, so keys [a, b] with values [1] give "aD1DbD".
        /// </summary>
        private static string AppendString(string[] keys, string[] values, string Inv)
        {
            StringBuilder SBtr = new StringBuilder();
            for (int i = 0; i < keys.Length; i++)
            {
                // Pairs are written as key, delimiter, value, with a delimiter between pairs; a
                // missing value appends nothing after the delimiter.
                SBtr.Append((i > 0 ? Inv : null) + keys[i] + Inv + (values != null && i < values.Length ? values[i] : null));
            }
            return SBtr.ToString();
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="path"></param>
        public static void CreateFile(string path)
        {
            try
            {
                // CreateDirectory also creates any missing parent folders, so one call handles a
                // nested path.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path">目录</param>
        /// <param name="sName">文件名</param>
        public static void DeleteFile(string path, string sName)
        {
            try
            {
                // File.Delete does not throw for a file that is absent, so only real failures,
                // such as a locked file or a bad path, reach Log.
                File.Delete(path + Bias + sName);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="pathName"></param>
        public static void DeleteFileOne(string pathName)
        {
            try
            {
                File.Delete(pathName);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
        }
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="path">目录</param>
        public static void DeleteFile(string path)
        {
            try
            {
                // Deletes recursively, including all files and subfolders. A missing directory
                // throws and is only logged.
                Directory.Delete(path, true);
            }
            catch (System.Exception E)
            {
                Log(E.ToString());
            }
        }

        /// <summary>
        /// The cast assumes a string, which is what every call in this class passes.
        /// </summary>
        static void Log(object str)
        {
            if (text != null)
                text.text = (string)str;
            else
                Debuger.Log(str);
        }

        #endregion

    }
}

namespace DALMEVIA.Language
{
    /// <summary>
    /// Holds one set of string pairs parsed from delimited text, such as the output of
    /// MyFileSystem.WriteFile(path, fName, keys, values), and answers lookups by key.
    /// </summary>
    [Serializable]
    public class LanData
    {
        
        /// <summary>
        /// Key to text. It is cleared and refilled by Init and extended by AddData.
        /// </summary>
        Dictionary<string, string> list = new Dictionary<string, string>();
        public string name;
        private bool isInit;
        private bool isAlter;
        public const string enter = "\r\n";
        /// <summary>
        /// Set only after Init parses at least one pair. It is never reset to false.
        /// </summary>
        public bool IsInit { get { return isInit; } }

        public void Init(string value)
        {
            // The dictionary is cleared before the length check. Input with fewer than two pieces
            // therefore leaves it empty, while IsInit keeps its earlier value.
            list.Clear();
            // Turning CRLF into the delimiter lets both line breaks and delimiters separate
            // pieces. "k1Dv1\r\nk2Dv2" becomes the pieces k1, v1, k2, v2.
            value = value.Replace("\r\n", DALMEVIA.Main.PathData.Ins.DataInv[0].ToString());
            // Split breaks on any character in DataInv, not just the first. Adjacent delimiters
            // produce empty pieces, which shift the key/value pairing.
            string[] collection = value.Split(DALMEVIA.Main.PathData.Ins.DataInv);
            if (collection.Length < 2)
                return;
            // i advances by two per pair; a trailing unpaired piece is ignored.
            int i = 0;
            while (i + 1 < collection.Length)
            {
                // A duplicate key keeps the later value and logs a warning instead of throwing.
                // Here i is read left to right, so the key uses i and the value i+1.
                if (list.ContainsKey(collection[i]))
                {
                    list[collection[i++]] = collection[i++];
                    Debug.LogWarning("<unreadable>");
                }
                else
                    list.Add(collection[i++], collection[i++]);
            }
            isInit = true;
        }



        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void AddData(string name,string value)
        {
            // Dictionary.Add throws on a key already present, so check IsContainsKey first.
            // isAlter is set even when Add then throws.
            isAlter = true;
            list.Add(name, value);
        }

        

        /// <summary>
        /// contains
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsContainsKey(string name)
        {
            return list.ContainsKey(name);
        }

        /// <summary>
        /// Returns null for an unknown key rather than throwing, so callers can test the result.
        /// </summary>
        public string GetData(string value)
        {
            if (list.ContainsKey(value))
                return list[value];
            else
                return null;
        }
        /// <summary>
        /// GetKayes
        /// </summary>
        /// <returns></returns>
        public string[] GetKey()
        {
            // The keys are copied into a new array, so changing it does not affect the dictionary.
            // The order matches GetValue when nothing changes between the two calls.
            string[] str = new string[list.Keys.Count];
            list.Keys.CopyTo(str, 0);
            return str;
        }
        /// <summary>
        /// GetValues
        /// </summary>
        /// <returns></returns>
        public string[] GetValue()
        {
            string[] str = new string[list.Values.Count];
            list.Values.CopyTo(str, 0);
            return str;
        }
    }
}
