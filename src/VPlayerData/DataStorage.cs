using System;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using VPlayerData;

using Newtonsoft.Json;

namespace VPlayerData
{
    public class DataStorage
    {

        private static readonly string SavingLocation = Application.persistentDataPath;

        #region Serialization

        // ************SERIALIZATION/save AND deserialization/load METHODS************************ 

        //save datatostore object to fname(eg. playerdata.dat) in filepath
        public static void SaveToFile<T>(T dataToStore, StorageMethod method, string fName, string fPath = "")
        {   //Get saving location as defult; if empty use default saving location
            if (string.IsNullOrEmpty(fPath))
                fPath = SavingLocation;

            //fPath can be assumed as "SavingLocation"
            string path = fPath + "/" + fName + "." + method.ToString().ToLower();

            //save to file in method type
            try
            {
                switch (method)
                {
                    #region XML
                    case StorageMethod.XML:

                        // XmlSerializer needs T to be public with a parameterless constructor.
                        XmlSerializer serializer = new XmlSerializer(typeof(T));//data type
                        using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                        {
                            serializer.Serialize(file, dataToStore);//Serialize object(instance of the class ) and write it to file
                            file.Close();
                            file.Dispose();
                        }

                        break;
                    #endregion
                    #region Binary
                    case StorageMethod.Binary:

                        // BinaryFormatter needs T and its fields to be marked serializable.
                        BinaryFormatter bf = new BinaryFormatter();
                        using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                        {
                            bf.Serialize(file, dataToStore);//Serialize object(instance of the class ) and write it to file
                            file.Close();
                            file.Dispose();
                        }

                        break;
                    #endregion

                    #region JSON
                    case StorageMethod.JSON:

                        string dataAsJson = JsonConvert.SerializeObject(dataToStore,Formatting.Indented);
                        File.WriteAllText(path, dataAsJson);
                        break;
                    #endregion

                    // Reached only by a value cast outside the enum; nothing is written.
                    default://never here!
                        break;
                }

            }
            catch (Exception e) // Avoid crashing and log the error
            {
                // A failed save is only logged; callers get no signal that nothing, or only part,
                // was written.
                UnityEngine.Debug.LogWarning("File writing error:" + e.Message);
            }

        }

        //Load from file and return deserialized data like player's data
        public static T LoadFromFile<T>(StorageMethod method, string fName, string fPath = "")
        {
            T loadedData = default(T);

            //Get saving location as defult; if empty use default saving location
            if (string.IsNullOrEmpty(fPath))
                fPath = SavingLocation;




            //fPath can be assumed as "SavingLocation"
            string path = fPath + "/" + fName + "." + method.ToString().ToLower();

            //load from file
            try
            {
                switch (method)
                {
                    #region Binary
                    case StorageMethod.Binary:
                        // FileMode.Open throws when the file does not exist; the catch below turns
                        // that into a default(T) result.
                        using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            BinaryFormatter deserializer = new BinaryFormatter();
                            loadedData = (T)deserializer.Deserialize(stream);
                            stream.Close();
                            stream.Dispose();
                        }
                        break;
                    #endregion
                    #region XML
                    case StorageMethod.XML:
                        // load from file
                        using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            XmlSerializer deserializer = new XmlSerializer(typeof(T));
                            loadedData = (T)deserializer.Deserialize(file);
                            file.Close();
                            file.Dispose();
                        }
                        break;
                    #endregion

                    #region JSON
                    case StorageMethod.JSON:
                        string dataAsJson = File.ReadAllText(path);
                        loadedData = JsonConvert.DeserializeObject<T>(dataAsJson);
                        break;
                    #endregion

                }
            }
            catch (Exception e) // Avoid crashing and log the error
            {
                UnityEngine.Debug.LogWarning("File reading error: " + e.Message);
            }

            // On any failure (missing file, bad content, wrong type) this is default(T), null for
            // reference types, so callers cannot tell a failed load from stored default data.
            return loadedData;
        }

        //remove all saved data (mostly the older format data)
        public static void RemoveData()
        {
            for (int i = 0; i < Enum.GetNames(typeof(StorageMethod)).Length; i++)
            {
                // Only the file-name part "*.<ext>" is used, as the search pattern for GetFiles
                // below.
                string path = SavingLocation + "/*." + ((StorageMethod)i).ToString().ToLower();

                try
                {
                    // Deletes every file with that extension in the saving location, whatever its
                    // name, not only files written by SaveToFile.
                    foreach (string file in Directory.GetFiles(SavingLocation, Path.GetFileName(path)))
                        File.Delete(file);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogWarning(path + " deleting error: " + e.Message);
                }


            }
        }
    }
    #endregion





    #region //Defining storage methods

    public enum StorageMethod
    {
        /// <summary>
        /// Member names become lowercased file extensions, and RemoveData casts 0..n-1 back to this
        /// enum, so renaming or reordering members or giving them explicit values changes which
        /// files are saved, loaded or deleted.
        /// </summary>
        XML, Binary, JSON
    }

    #endregion

}
