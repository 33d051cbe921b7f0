/*
 * Defines data models that Unity's JsonUtility can serialize, plus a small HTTP helper built on
 * UnityWebRequest. Model classes derive from DataBase<T>, which gives each one static helpers to
 * convert an instance to JSON and back, and to read a top-level JSON array into a list. RetMes<T>
 * and RetMes_Path hold a msg/code/data response envelope. Each HttpTool method sends one request,
 * yields until it finishes, passes the response text or bytes to an optional callback, and then
 * disposes the request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Dynamic;


namespace GarveTec
{
    [Serializable]
    public class DataBase<T>
    {
        public DataBase()
        {
        }

        public static string SaveToString(T obj) {
            return JsonUtility.ToJson(obj);
        }
        public static T CreateModelFromJSON( string jsonString ) {
            return JsonUtility.FromJson<T>( jsonString );
        }
        public static List<T> CreateListFromJSON(string jsonString) {
            // JsonUtility cannot parse a bare top-level array, so the array text is wrapped as the
            // Items field of an object. For example, "[{...},{...}]" becomes
            // {"Items":[{...},{...}]}, which produces a two-element list.
            ListWrapper wrapper = JsonUtility.FromJson<ListWrapper>("{\"Items\":" + jsonString + "}");
            return new List<T>(wrapper.Items);
        }

        [Serializable]
        private class ListWrapper {
            public T[] Items;
        }
    }

    [Serializable]
    public class SyID : DataBase<SyID>
    {
        public int userID;
        public int syID;
        public SyID()
        {
        }
    }

    [Serializable]
    public class SyKey : DataBase<SyKey>
    {
        public string strReady;
        public string titleNameKey;
        public SyKey()
        {
        }
    }

    [Serializable]
    public class SyModel : DataBase<SyModel> {
        public int userID;
        public int syID;
        public byte[] syPicBytes;
        public byte[] syDataBytes;
        public SyModel() {
        }
    }

    [Serializable]
    public class RetMes<T> where T : DataBase<T>
    {
        public string msg;
        public int code;
        public T data;
        public RetMes()
        {
        }
    }

    /// <summary>
    /// This is the same envelope as RetMes&lt;T&gt;, except that data is a plain string rather than
    /// a nested model object.
    /// </summary>
    [Serializable]
    public class RetMes_Path
    {
        public string msg;
        public int code;
        public string data;
        public RetMes_Path()
        {
        }
    }



    [Serializable]
    public class AlertMes
    {
        public string MesTitle;
        public string MesInfo;
        public AlertMes()
        {
        }
    }

    [Serializable]
    public class TongBuMes {
        public string key;
        public int viewWidth;
        public int viewHeight;
        public string config;
        public TongBuMes() {
        }
    }

    [Serializable]
    public class DiscoveryMes {
        public string key;
        public int userID;
        public int syID;
        public string syName;
        public int isStudy;
        public string token;
        public int viewWidth;
        public int viewHeight;
        public string config;
        public DiscoveryMes() {
        }
    }

    [Serializable]
    public class Configuration {
        public uint crc_AB;
        public string url_AB;
        public string url_Key;
        public string url_Download;
        public string url_Upload;
        public bool isTest;
        public string font_Lab;
        public string font_Blackboard;
        public Configuration_Subject config_Phy;
        public Configuration_Subject config_Chm;
        public Configuration_Subject config_Garteria;

        public Configuration() {
        }
        public override string ToString() {
            // The second argument, true, makes JsonUtility pretty-print the output with
            // indentation.
            return JsonUtility.ToJson(this,true);
        }
    }

    [Serializable]
    public class Configuration_Subject {
        public string name_Labroom;
        public Configuration_Subject() {
        }
    }

    [Serializable]
    public class RetDataToken : DataBase<RetDataToken> {
        public string token;
        public RetDataToken() {
        }
    }
    


    

    public class HttpTool
    {
        public delegate void CallBack_Result(string result);
        public delegate void CallBack_Progress(float progress);
        public delegate void CallBack_Bytes(byte[] bytes, string result);
        /// <summary>
        /// Like RetMes&lt;T&gt;, this callback only accepts model types that derive from
        /// DataBase&lt;T&gt;.
        /// </summary>
        public delegate void CallBack_Data<T>(T data) where T : DataBase<T>;




        public HttpTool() {
        }
        public IEnumerator GetWebData(string url, string token , CallBack_Result callBack) {
            using (UnityWebRequest request = UnityWebRequest.Get(url)) {
                // The token is sent unchanged as the Authorization header value, and no scheme
                // prefix is added here.
                request.SetRequestHeader("Authorization", token);

                // Execution resumes here only after the request has completed, so the callback
                // always sees the finished response.
                yield return request.SendWebRequest();

                callBack?.Invoke(request.downloadHandler.text);
            }
        }

        public IEnumerator GetWebFile_Str(string url, CallBack_Result callBack ,CallBack_Progress callBack_Progress) {
            using (UnityWebRequest request = UnityWebRequest.Get(url)) {
                yield return request.SendWebRequest();

                // Progress is reported once, as 1, after completion, and no intermediate values
                // are ever sent.
                callBack_Progress?.Invoke( 1 );
                callBack?.Invoke(request.downloadHandler.text);
            }
        }

        public IEnumerator GetWebFile_Bytes(string url, CallBack_Bytes callBack) {
            using (UnityWebRequest request = UnityWebRequest.Get(url)) {


                yield return request.SendWebRequest();

                byte[] file = request.downloadHandler.data;
                // The callback receives both the raw bytes and their text decoding from the same
                // download buffer.
                callBack?.Invoke( file , request.downloadHandler.text );
            }
        }

        public IEnumerator PostWebData(string url , string token , string postData , CallBack_Result callBack ) {
            using (UnityWebRequest request = new UnityWebRequest(url, "POST")) {
                // Turning off chunked transfer makes the body go out with a Content-Length header
                // instead of in chunks.
                request.chunkedTransfer = false;
                // The body is encoded as UTF-8 to match the charset declared in the Content-Type
                // header; a null postData makes GetBytes throw before any request is sent.
                byte[] postBytes = System.Text.Encoding.UTF8.GetBytes( postData );
                request.uploadHandler = new UploadHandlerRaw( postBytes);
                // Creating the request with a URL and a method attaches no download handler, so a
                // buffer is set here so that the response text can be read afterwards.
                request.downloadHandler = new DownloadHandlerBuffer();
                request.SetRequestHeader("Content-Type", "application/json; charset=utf-8");
                request.SetRequestHeader("Authorization", token);

                yield return request.SendWebRequest();

                callBack?.Invoke( request.downloadHandler.text );
            }
        }


    }
}
