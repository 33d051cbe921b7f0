/*
 * Keeps a lazily created UI store with two tables: sprites keyed by file name, and layout records
 * (UIData) keyed by the string each record's Init returns. Load rebuilds the records from scratch.
 * It first reads base and then Chinese sprites, taken from the file system when a listing exists
 * and from Resources otherwise. It then builds records from the JSON table and raises the load
 * event, so registered objects bind to their records. Save raises the save event, so objects
 * rewrite their records in place, and then serializes every record to the table file. Empty drops
 * the instance, so the next Ins call starts with empty tables and no subscribers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DALMEVIA.Files;
using DALMEVIA.Main;
namespace DALMEVIA.UI
{
    public class UIMain
    {
        private static UIMain ins;
        public static UIMain Ins
        {
            get
            {
                if (ins != null)
                {
                   
                    return ins;
                }
                return ins = new UIMain();
            }
        }
        /// <summary>
        /// Later Ins calls build a fresh store; handlers registered on the old instance are not
        /// carried over.
        /// </summary>
        public static void Empty()
        {
            ins = null;
        }
        private JSONObject json;
        private Dictionary<string, UIData> images = new Dictionary<string, UIData>();
        private Dictionary<string, Sprite> imageList = new Dictionary<string, Sprite>();
        /// <summary>
        /// Keys include the image extension, so a sprite named btn is looked up as btn followed by
        /// DataTypePng.
        /// </summary>
        public Sprite GetImage(string id)
        {
            if (imageList.ContainsKey(id))
            {
                return imageList[id];
            }
            return null;
        }
        private event LoadData load;
        /// <summary>
        /// Removing before adding keeps each handler registered at most once, even if an object's
        /// Awake runs again.
        /// </summary>
        public void Event_Load(LoadData l)
        {
            load -= l;
            load += l;
        }
        private event LoadData save;
        public void Event_Save(LoadData s)
        {
            save -= s;
            save += s;
        }
        /// <summary>
        /// Raises the load event against the current records without reading any files.
        /// </summary>
        public void Init()
        {
            if(load!=null) load(images);
        }
        /// <summary>
        /// Writes an empty table file, so a later save or load starts from no records.
        /// </summary>
        public void CreateThisUIPath()
        {
            MyFileSystem.CreateFile(PathData.Ins.ResPath + PathData.Ins.Path_ThisUIBase);
            MyFileSystem.CreateFile(PathData.Ins.ResPath + PathData.Ins.Path_ThisUI + PathData.Bias + LanguageState.Chinese.ToString());
            MyFileSystem.CreateFile(PathData.Ins.ResPath + PathData.Ins.Path_ThisUI + PathData.Bias + LanguageState.English.ToString());
            MyFileSystem.WriteFile(PathData.Ins.ResPath + PathData.Ins.Path_ThisUI, PathData.Ins.PathTXTName_UI, string.Empty, false);
        }
        /// <summary>
        /// Objects write straight into the record table, and a repeated key replaces the earlier
        /// record. The whole table is then written out.
        /// </summary>
        public void SaveUITxt(UIObject[] q)
        {
            for (int i = 0; i < q.Length; i++)
            {
                q[i].SaveData(images);
            }
            SaveImageTableData();
        }
        public void LoadUITxt(UIObject[] q)
        {
            // Load already raises the load event, so registered objects bind before the passed
            // objects bind again.
            Load();
            for(int i=0;i<q.Length;i++)
            {
                q[i].LoadData(images);
            }
        }
        public void Load()
        {
            // Only the records are cleared; sprites stay in imageList and same-named ones are
            // overwritten below.
            images.Clear();
            LoadBaseImage();
            // Language sprites load after the base ones, so a same-named language image replaces
            // the base image.
            LoadImage(LanguageState.Chinese.ToString());
            // Must run after the sprites load, because each record's Init resolves its images from
            // imageList.
            LoadImageTableData();
            if (load != null)
            {
                load(images);
            }
        }
        public void Save()
        {
                // Subscribers update their own record objects, which the table holds by reference,
                // so the write below sees their changes.
                if(save!=null) save(images);
                SaveImageTableData();
        }
        private void LoadBaseImage()
        {
            LoadPathImage(PathData.Ins.Path_UIBase, PathData.Ins.Path_ThisUIBase);
        }
        /// <summary>
        /// When the folder listing exists, only listed files are read and Resources is skipped
        /// entirely; a null listing falls back to thisPath.
        /// </summary>
        private void LoadPathImage(string path, string thisPath)
        {
            string[] atlNames = MyFileSystem.GetFileAllName(path, true);
            if (atlNames != null)
            {
                for (int i = 0; i < atlNames.Length; i++)
                {
                    var atlName = atlNames[i];
                    if (MyFileSystem.IsExist(path, atlName) == false)
                    {

                        continue;
                    }
                    Sprite s = MyFileSystem.ReadSprite(path, atlName, 1024, 1024);
                    // The dictionary key keeps the extension, while the sprite's own name has it
                    // stripped.
                    s.name = atlName.Replace(PathData.Ins.DataTypePng, string.Empty);
                    imageList[atlName] = s;
                }
                return;
            }
            Sprite[] rImages = Resources.LoadAll<Sprite>(thisPath);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < rImages.Length; i++)
            {
                sb.Remove(0, sb.Length);
                sb.Append(rImages[i].name);
                sb.Append(PathData.Ins.DataTypePng);
                if (imageList.ContainsKey(sb.ToString()))
                {
                    imageList[sb.ToString()] = rImages[i];
                }
                else
                {
                    imageList.Add(sb.ToString(), rImages[i]);
                }
            }
        }
        private void LoadImage(string lanName)
        {
            LoadPathImage(PathData.Ins.Path_UI + PathData.Bias + lanName, PathData.Ins.Path_ThisUI + PathData.Bias + lanName);
        }
        private void LoadImageTableData()
        {
            // Without a table file the json stays empty and no records are added.
            json = new JSONObject();
            if (MyFileSystem.IsExist(PathData.Ins.Path_UI, PathData.Ins.PathTXTName_UI))
            {
                json = new JSONObject(MyFileSystem.ReadFile(PathData.Ins.Path_UI, PathData.Ins.PathTXTName_UI));
                // Field names are type names and list entries are their values at the same index,
                // so l[i] pairs with j[i].
                List<string> l = json.GetField(PathData.Ins.DataName).keys;
                List<JSONObject> j;
                int i;
                Type ty;
                for (i = 0; i < l.Count; i++)
                {
                    j = json.GetField(PathData.Ins.DataName).list;
                    // Each name must resolve through Type.GetType to a UIData subtype that has a
                    // parameterless constructor.
                    ty = Type.GetType(l[i]);
                    UIData s = (UIData)Activator.CreateInstance(ty);
                    string key = s.Init(imageList, j[i], 0);
                    if(key == null)
                    {
                        Debug.Log("异常项："+j[i]);
                        continue;
                    }
                    // Add throws if two entries produce the same key.
                    images.Add(key, s);
                }
            }

        }
        private void SaveImageTableData()
        {
            json = new JSONObject();
            JSONObject j = new JSONObject();
            string[] ss;
            List<string> q;
            int i;
            JSONObject j2;
            ss = new string[images.Count];
            images.Keys.CopyTo(ss, 0);
            q = new List<string>();
            for (i = 0; i < ss.Length; i++)
            {
               
                    if (!images.ContainsKey(ss[i]))
                    {
                        continue;
                    }
                if (images[ss[i]] == null)
                    continue;
                // Each record is stored under its runtime type name, which is what loading feeds
                // back to Type.GetType.
                j.AddField(images[ss[i]].GetType().ToString(), j2 = new JSONObject());
               // The same list q is passed to every record's Save.
               images[ss[i]].Save(j2,q);
            }

            if (j.Count == -1) return;
            json.AddField(PathData.Ins.DataName, j);
            // Writes under ResPath plus Path_ThisUI, whereas loading reads from Path_UI.
            MyFileSystem.WriteFile(PathData.Ins.ResPath + PathData.Ins.Path_ThisUI, PathData.Ins.PathTXTName_UI, json.ToString(), false);
        }
    }
}
