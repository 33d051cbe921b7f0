/*
 * Keeps a lazily created shared instance that collects save data as "key:value" text lines and
 * writes plain text files. A save session starts with StartSave or LoadSave, which give DataList a
 * list. AddInfo appends lines to that list, and the GetInfo methods and CheckProperty look keys up
 * in it through FindInFo. EndSave writes the list to save.txt under OBRORIO_Utility.L_PathConfig,
 * then drops the list and clears the shared instance. LoadSave reads its lines from the Unity
 * Resources asset OBRORIO_Data/save, while the static CreateFileConfig writes a one-line file
 * whose name prefix depends on its flag.
 */
using System.IO;
using System.Collections;
using UnityEngine;
/*
 * OBRORIO 配置文件
 * 
 */

namespace OBRORIO
{
    public class OBRORIO_Config
    {
        //IEL框架配置文件
        private static OBRORIO_Config l_Config;
        private ArrayList config;

        /// <summary>
        /// 存储相关信息
        /// </summary>
        private ArrayList DataList;

        public OBRORIO_Config()
        {

        }

        /// <summary>
        /// The instance is created on first access and created again after OBRORIO_Destroy or
        /// EndSave.
        /// </summary>
        public static OBRORIO_Config Inl
        {
            get
            {
                if (l_Config == null)
                {
                    l_Config = new OBRORIO_Config();
                }
                return l_Config;
            }
        }

        /// <summary>
        /// 创建文件，无配置存储
        /// </summary>
        public void OBRORIO_CreateFile(string path, string name, string info)
        {
            StreamWriter sw = null; FileInfo t;

            try
            {
                //创建文件，首先把之前存在的文件清除
                OBRORIO_DeleteFile(path, name);

                //创建本地文件
                t = new FileInfo(path + "//" + name);
                // Because the old file was just deleted, this check normally fails and CreateText
                // starts an empty file; AppendText is reached only if a file is still there.
                if (!t.Exists)
                {
                    sw = t.CreateText();
                }
                else
                {
                    sw = t.AppendText();

                }

                //以行的形式写入信息
                sw.WriteLine(info);

                //关闭流
                sw.Close();

                //销毁流
                sw.Dispose();
            }
            catch (System.Exception e)
            {
                // Errors from deleting, opening or writing are logged with OBRORIO_ID.Error_1001
                // and not rethrown, so the caller gets no sign of failure.
                Debug.Log(OBRORIO_ID.Error_1001 + e);
            }
        }
        /// <summary>
        /// 创建文件，并配置第一个标志位,a代表标志位检测是否存在
        /// ture代表不存在，仅删除config标志位文件
        /// false代表存在，仅删除要创建config存储文件
        /// </summary>
        public static void OBRORIO_CreateFileConfig(string path, string name, string info, bool a = true)
        {
            StreamWriter sw = null; FileInfo t;

            try
            {
                //创建文件，首先把之前存在的文件清除
                OBRORIO_DeleteFileConfig(path, name, a);

                //创建本地文件
                if (a == true)
                {
                    // With a true the file name gets a "configCFG_" prefix, and with false a
                    // "CFG_" prefix. OBRORIO_DeleteFileConfig builds the same two names, so each
                    // call replaces its own file.
                    t = new FileInfo(path + "//config" + "CFG_" + name);
                    if (!t.Exists)
                    {
                        sw = t.CreateText();
                    }
                    else
                    {
                        sw = t.AppendText();

                    }

                }
                else
                {

                    t = new FileInfo(path + "//CFG_" + name);
                    if (!t.Exists)
                    {
                        sw = t.CreateText();
                    }
                    else
                    {
                        sw = t.AppendText();

                    }

                }


                //以行的形式写入信息
                sw.WriteLine(info);

                //关闭流
                sw.Close();

                //销毁流
                sw.Dispose();
            }
            catch (System.Exception e)
            {
                Debug.Log(OBRORIO_ID.Error_1001 + e);
            }
        }


        /// <summary>
        /// 绘制文件
        /// </summary>
        private void OBRORIO_CreateFile(string path, string name, ArrayList info)
        {
            StreamWriter sw = null;
            FileInfo t;

            // A null list returns before the delete, so nothing is written and any existing file
            // is left as it is.
            if (info == null)
            {
                sw = null;
                return;
            }

            try
            {
                OBRORIO_DeleteFile(path, name);
                t = new FileInfo(path + "//" + name);

                if (!t.Exists)
                {
                    sw = t.CreateText();
                }
                else
                {
                    sw = t.AppendText();

                }
                // For a list of "a:1" and "b:2" this writes "a:1\r\nb:2\r\n" plus the line
                // terminator WriteLine adds, so the file ends with an empty line; FindInFo skips
                // that line because it has no ':'.
                sw.WriteLine(ArrayListToString(info));
                sw.Close();
                sw.Dispose();
            }
            catch (System.Exception e)
            {
                // Unlike the public overload, this one closes a stream left open by a failed write
                // before logging.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                Debug.Log(OBRORIO_ID.Error_1001 + e);
            }
        }

        /// <summary>
        /// 转换
        /// </summary>
        private string ArrayListToString(ArrayList _info)
        {
            // Because str starts as null, an empty list returns null, and WriteLine then writes
            // only a line terminator.
            string str = null;
            int i = 0;
            for (; i < _info.Count; i++)
            {
                str += _info[i] + "\r\n";
            }
            return str;
        }




        /// <summary>
        /// 读文件
        /// </summary>
        private ArrayList OBRORIO_ReadResourceTxt(string _file)
        {
            ArrayList list = new ArrayList();
            string temp = null;
            try
            {
                // Resources.Load returns null when no asset exists at the path, and the cast gives
                // null for a non-text asset; reading .text then throws, and the catch returns
                // null, which LoadSave treats as no save.
                temp = (Resources.Load(_file) as TextAsset).text;
                var myresult = temp.Split('\n');
                // The piece after the final '\n' is never added. For "a:1\r\nb:2\r\n" the split
                // gives three pieces and only "a:1" and "b:2" are kept, each without the '\r' that
                // the writer puts before its '\n'.
                for (int i = 0; i < myresult.Length - 1; i++)
                {
                    list.Add(myresult[i].TrimEnd('\r'));
                }
                return list;
            }
            catch
            {
                return null;
            }


        }


        /// <summary>
        /// 删除不存储配置的文件
        /// </summary>
        private void OBRORIO_DeleteFile(string path, string name)
        {
            // File.Delete does not throw when the file is absent, so a first-time write still goes
            // through.
            File.Delete(path + "//" + name);
        }

        /// <summary>
        /// 删除存储配置文件
        /// </summary>
        private static void OBRORIO_DeleteFileConfig(object path, object name, bool a)
        {
            if (a == true)
            {
                // The return keeps the true case from also deleting the "CFG_" file.
                File.Delete(path + "//configCFG_" + name);
                return;
            }
            File.Delete(path + "//CFG_" + name);
        }

        /// <summary>
        /// 销毁单例
        /// </summary>
        public void OBRORIO_Destroy()
        {
            // Only the static reference is cleared; an object a caller still holds keeps its
            // DataList.
            l_Config = null;
        }






        /// <summary>
        /// 开始存储数据
        /// </summary>
        public void StartSave()
        {
            // Creates the list on first use and otherwise empties it, so a session always starts
            // with no entries.
            if (DataList == null)
            {
                DataList = new ArrayList();
            }
            else
            {
                if (DataList != null)
                {
                    if (DataList.Count > 0)
                    {
                        DataList.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 添加键值对
        /// </summary>
        /// <param name="_key">索引</param>
        /// <param name="_value">变量</param>
        public void AddInfo(string _key, string _value)
        {
            // Entries are dropped silently while DataList is null, that is before StartSave or
            // LoadSave and after EndSave. A key or value containing ':' gives an entry that
            // FindInFo will never match.
            if (DataList != null)
            {
                DataList.Add(_key + ":" + _value);
            }
        }
        /// <summary>
        /// Adds a raw line; it can be found later only if it has the form key:value with exactly
        /// one ':'.
        /// </summary>
        public void AddInfo(string _info)
        {
            if (DataList != null)
            {
                DataList.Add(_info);
            }
        }
        public string GetInfo_String(string _key)
        {
            return FindInFo(_key);
        }
        /// <summary>
        /// 判断是否开启了某种属性
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        public bool CheckProperty(string _key)
        {
            // True whenever the key exists, whatever its value, even "false".
            string t = FindInFo(_key);
            if (t == null)
            {
                return false;
            }
            return true;

        }
        public bool GetInfo_Bool(string _key)
        {
            try
            {
                // A missing key gives null, and bool.Parse throws on that and on any text other
                // than true or false in any letter case; both cases end as false.
                return bool.Parse(FindInFo(_key));
            }
            catch
            {
                return false;
            }


        }
        public int GetInfo_Int32(string _key)
        {
            // Unlike GetInfo_Bool, the numeric getters don't catch: a missing key throws
            // ArgumentNullException, and bad text throws FormatException or OverflowException.
            return int.Parse(FindInFo(_key));
        }
        public long GetInfo_Int64(string _key)
        {
            return long.Parse(FindInFo(_key));
        }
        public int GetInfo_Int(string _key)
        {
            return int.Parse(FindInFo(_key));
        }
        public float GetInfo_Float(string _key)
        {
            // float.Parse uses the current culture, so the decimal separator it accepts depends on
            // the device settings.
            return float.Parse(FindInFo(_key));
        }
        /// <summary>
        /// 查找索引
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        private string FindInFo(string _key)
        {
            string inValue = string.Empty;
            string[] v = null;
            // DataList must be set; while it is null, reading Count throws NullReferenceException.
            ArrayList ob = DataList;
            for (int i = 0; i < ob.Count; i++)
            {
                inValue = ob[i].ToString();
                v = inValue.Split(':');
                // Splitting on every ':' means an entry like "t:12:30" gives three parts and is
                // skipped. The first entry whose key matches wins, so a duplicate key resolves to
                // the earliest one added.
                if (v.Length == 2)
                {
                    if (v[0] == _key)
                    {
                        return v[1];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 结束存储数据
        /// </summary>
        public void EndSave()
        {
            if (DataList != null)
            {
                //生成角色文件
                OBRORIO_CreateFile(OBRORIO_Utility.L_PathConfig, "save.txt", DataList);
                // Dropping the list makes later AddInfo calls do nothing until a new StartSave.
                DataList = null;
            }

            // The shared instance is cleared as well, so the next Inl access returns a new object
            // with no DataList, and a GetInfo call on it throws until StartSave or LoadSave runs.
            OBRORIO_Destroy();
        }

        /// <summary>
        /// 读取存档
        /// </summary>
        public bool LoadSave()
        {
            //获取存档数据
            DataList = OBRORIO_ReadResourceTxt("OBRORIO_Data/save");

            // When no save asset can be read, EndSave writes the empty list out and clears
            // DataList and the shared instance, and false tells the caller nothing was loaded.
            if (DataList == null)
            {
                DataList = new ArrayList();
                EndSave();
                return false;
            }

            // On success DataList holds the asset's lines, ready for the GetInfo methods or for
            // more AddInfo calls before EndSave.
            return true;
        }
    }

}
