/*
 * Server-side Unity component that answers requests from student clients, pushes data to one
 * student or to all of them through NetSDKManager, and exposes classroom and student lookups.
 * Incoming data goes through OBRORIO_access, where the legacy handler and then OnReceiveData build
 * the reply. Each send method turns an OBRORIO_Data into a payload with GetData and wraps any
 * reply back into an OBRORIO_Data for the caller. The static rate properties read and write the
 * inspector fields of the single scene instance, which is found lazily. Classroom names come from
 * XMLInterface, and student and client records come from DataManager maps that are read by keys
 * counting up from 1.
 */
using System;
using System.Collections.Generic;
using Assets.NetService;
using Data;
using Assets.MessageLib;
using OBRORIO.NetWork;
using UnityEngine;
using OBRORIO.UI;

namespace OBRORIO
{
    /// <summary>
    /// 功能:整体的思路是
    /// 学生退出班级时, 只需要删除该客户信息
    /// 由于键是ID所以就算是删掉ID在插入
    /// 依然会在原先的位置
    /// </summary>
    public class OBRORIO_Server : OBRORIO_CSBase
    {
        /// <summary>
        /// 持续同步数据的频率
        /// </summary>
        [SerializeField][Header("持续同步数据的频率<默认0.0f/秒>:")]
        private float sendRate;
        /// <summary>
        /// 当客户端登录时,持续同步数据的频率
        /// </summary>
        [SerializeField][Header("当客户端登录时,指定同步数据的频率")]
        private float loginSync_SendRate;
        /// <summary>
        /// 当客户端登录时,持续同步数据持续的时长
        /// </summary>
        [SerializeField][Header("当客户端登录时,指定同步数据的时长")]
        private float loginSync_Duration;
        /// <summary>
        /// 当客户端上线
        /// </summary>
        public static System.Action<OBRORIO_ClientInfo> OnClientLogin;
        /// <summary>
        /// 当客户端下线
        /// </summary>
        public static System.Action<OBRORIO_ClientInfo> OnClientOffLine;
        /// <summary>
        /// [警告:请注意==>该事件是为过渡阶段而使用，</br>
        /// 在新API中请使用:OnReceiveData]
        /// 客户端发来数据响应
        /// </summary>
        [Obsolete("请使用最新事件:OnReceiveData")]
        public static Func<OBRORIO_Data, OBRORIO_Data> OnClientData;
        /// <summary>
        /// [警告:请注意==>该事件是为过渡阶段而使用，</br>
        /// 在新API中请使用:OnOpen_BlankScreen,OnClose_BlankScreen]
        /// 接收到打开/关闭黑屏指令
        /// </summary>
        [Obsolete("请使用最新事件:OnOpen_BlankScreen,OnClose_BlankScreen")]
        public static System.Action OnBlankScreen;
        /// <summary>
        /// [警告:请注意==>该事件是为过渡阶段而使用，</br>
        /// 在新API中请使用:OnOpen_Monitor]
        /// 进入监看模式
        /// </summary>
        [Obsolete("请使用最新事件:OnOpen_Monitor")]
        public static System.Action<OBRORIO_ClientInfo> OnMonitorEnter;
        /// <summary>
        /// 传递监控数据
        /// 5项:IP/MAC/截图/监控状态/学生姓名
        /// </summary>
        public static System.Action<OBRORIO_Data> OnUpdate_Monitor;
        /// <summary>
        /// [警告:请注意==>该事件是为过渡阶段而使用，</br>
        /// 在新API中请使用:OnClose_Monitor]
        /// 退出监看模式
        /// </summary>
       [Obsolete("请使用最新事件:OnClose_Monitor")]
        public static System.Action<OBRORIO_ClientInfo> OnMonitorExit;
        /// <summary>
        /// 当同步应用数据时
        /// </summary>
        public static System.Action<OBRORIO_Data> OnSync_Call;
        /// <summary>
        /// [这是特殊API一般用户不该调用此方法]
        /// 用于紧急同步服务端与客户端数据
        /// </summary>
        public static System.Action OnPromptlySync;
        /// <summary>
        /// 服务端和客户端通信相关的启动参数
        /// </summary>
        public static OBRORIO_ServerInfo ServerInfo
        {
            get
            {
                // The first read creates the info object and runs OnInit before returning it, so
                // callers never get an uninitialised instance; every later read returns that same
                // object.
                if (serverInfo == null)
                {
                    serverInfo = new OBRORIO_ServerInfo();
                    serverInfo.OnInit();
                }
                return serverInfo;
            }
            private set { serverInfo = value; }
        }
        /// <summary>
        /// 当与客户端同步应用数据完毕时
        /// </summary>
        public static OBRORIO_Action_Set OnLoginSync;
        /// <summary>
        /// 服务端和客户端通信相关的启动参数
        /// </summary>
        private static OBRORIO_ServerInfo serverInfo;


        /// <summary>
        /// 持续同步数据的频率
        /// </summary>
        public static float SendRate { get => Ins.sendRate; set => Ins.sendRate = value; }
        /// <summary>
        /// 当客户端登录时,持续同步数据的频率
        /// </summary>
        public static float LoginSync_SendRate { get => Ins.loginSync_SendRate; set => Ins.loginSync_SendRate = value; }
        /// <summary>
        /// 当客户端登录时,持续同步数据持续的时长
        /// </summary>
        public static float LoginSync_Duration { get => Ins.loginSync_Duration; set => Ins.loginSync_Duration = value; }
        /// <summary>
        /// UI管理器
        /// </summary>
        public static OBRORIO_UIManager UIManager => OBRORIO_UIManager.Ins;

        /// <summary>
        /// 内部自身实例
        /// </summary>
        private static OBRORIO_Server ins;
        /// <summary>
        /// Lazily finds the scene instance on first use. If no OBRORIO_Server exists in the scene, this
        /// stays null, so the static rate properties throw NullReferenceException.
        /// </summary>
        private static OBRORIO_Server Ins
        {
            get
            {
                if (ins == null)
                {
                    // The result is cached in ins, so the scene is searched only while it is null.
                    // Unity's overloaded null check also treats a destroyed component as null,
                    // which triggers a new search.
                    ins = UnityEngine.Object.FindObjectOfType<OBRORIO_Server>();
                }
                return ins;
            }
        }

        private void Awake()
        {
            // Registers this component under the students' default channel. Registration happens
            // in Awake so it runs before any Start that might send.
            base.OBRORIO_Register("OBRORIO_Protocol", this);
        }

        /// <summary>
        /// Reply pipeline: the legacy OnClientData handler runs first, then OnReceiveData, which
        /// gets the reply built so far by ref and may fill or replace it. A reply that CheckIsNull
        /// reports as empty goes back as null, so empty payloads are never returned to the client.
        /// </summary>
        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            // The reply starts out empty, so OnReceiveData has an object to fill even when no
            // legacy handler is subscribed.
            OBRORIO_Data sendData = new OBRORIO_Data();
            if (OnClientData != null)
            {
                sendData = OnClientData(_data);
            }
            // A legacy handler may return null; replacing that with an empty object keeps the ref
            // argument passed below non-null.
            if (sendData == null)
            {
                sendData = new OBRORIO_Data();
            }
            // Each subscriber gets the reply built so far by ref.
            if (OnReceiveData != null)
            {
                OnReceiveData(_data, ref sendData);
            }
            if (sendData.CheckIsNull())
            {
                sendData = null;
            }
            return sendData;
        }

        /// <summary>
        /// Call form: sends _data under _Protocol to the single client at _info.IP and handles its
        /// reply. A null _data sends nothing, so the callback never fires; _info must be non-null
        /// because its IP is read.
        /// </summary>
        public static void SendToTargetClient(string _Protocol, OBRORIO_ClientInfo _info, OBRORIO_Data _data, Action<OBRORIO_Data> _callback)
        {
            if (_data != null)
            {
                NetSDKManager.SendToStudentCall(_Protocol, _data.GetData(), _info.IP, (_msg) =>
                {
                    if (_callback != null)
                    {
                        // The callback runs only when a callback was given and the reply parameter
                        // casts to true; in that case the same parameter is wrapped as an
                        // OBRORIO_Data. Any other reply is dropped silently.
                        if ((bool)_msg.parameter)
                        {
                            _callback(new OBRORIO_Data(_msg.parameter));
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Let form: fire-and-forget to one client, with no reply handling. A null _data sends
        /// nothing.
        /// </summary>
        public static void SendToTargetClient(string _Protocol, OBRORIO_ClientInfo _info, OBRORIO_Data _data)
        {
            if (_data != null)
            {
                NetSDKManager.SendToStudentLet(_Protocol, _data.GetData(), _info.IP);
            }
        }

        /// <summary>
        /// Same as the call form above, but always on the fixed "SendStudent" protocol.
        /// </summary>
        public static void SendToTargetClient(OBRORIO_ClientInfo _info, OBRORIO_Data _data, Action<OBRORIO_Data> _callback)
        {
            if (_data != null)
            {
                NetSDKManager.SendToStudentCall("SendStudent", _data.GetData(), _info.IP, (_msg) =>
                {
                    if (_callback != null)
                    {
                        if ((bool)_msg.parameter)
                        {
                            _callback(new OBRORIO_Data(_msg.parameter));
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Fire-and-forget to one client on the fixed "SendStudent" protocol.
        /// </summary>
        public static void SendToTargetClient(OBRORIO_ClientInfo _info, OBRORIO_Data _data)
        {
            if (_data != null)
            {
                NetSDKManager.SendToStudentLet("SendStudent", _data.GetData(), _info.IP);
            }
        }

        /// <summary>
        /// Broadcast call form: sends to every student and runs the callback filter once for each
        /// reply the SDK delivers.
        /// </summary>
        public static void SendToClients(string _Protocol, OBRORIO_Data _data, Action<OBRORIO_Data> _callback)
        {
            if (_data != null)
            {
                NetSDKManager.SendToAllStudentCall(_Protocol, _data.GetData(), (_msg) =>
                {
                    if (_callback != null)
                    {
                        if ((bool)_msg.parameter)
                        {
                            _callback(new OBRORIO_Data(_msg.parameter));
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Broadcast without reply handling on the given protocol.
        /// </summary>
        public static void SendToClients(string _Protocol, OBRORIO_Data _data)
        {
            if (_data != null)
            {
                NetSDKManager.SendToAllStudentLet(_Protocol, _data.GetData());
            }
        }

        /// <summary>
        /// Broadcast call form on the fixed "SendStudent" protocol; replies are filtered the same
        /// way as in the single-client versions.
        /// </summary>
        public static void SendToClients(OBRORIO_Data _data, Action<OBRORIO_Data> _callback)
        {
            if (_data != null)
            {
                NetSDKManager.SendToAllStudentCall("SendStudent", _data.GetData(), (_msg) =>
                {
                    if (_callback != null)
                    {
                        if ((bool)_msg.parameter)
                        {
                            _callback(new OBRORIO_Data(_msg.parameter));
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Broadcast fire-and-forget on the fixed "SendStudent" protocol.
        /// </summary>
        public static void SendToClients(OBRORIO_Data _data)
        {
            if (_data != null)
            {
                NetSDKManager.SendToAllStudentLet("SendStudent", _data.GetData());
            }
        }

        /// <summary>
        /// 当前只用于图像捕获界面
        /// </summary>
        public static void SendSync() {
            // Runs every subscriber synchronously on the caller's thread; with no subscribers,
            // nothing happens.
            if (OnPromptlySync != null) {
                OnPromptlySync();
            }
        }

        #region >> 课堂数据
        /// <summary>
        /// 获取老师姓名
        /// </summary>
        /// <returns></returns>
        public static string GetTeacherName()
        {
            // When there is no XMLInterface instance, an empty string is returned instead of an
            // exception being thrown. The same guard is used by the grade, class and lesson
            // getters below.
            if (XMLInterface.ins() == null) {
                return string.Empty;
            }
            return XMLInterface.ins().Teacher;
        }

        /// <summary>
        /// 获取年级名称
        /// </summary>
        /// <returns></returns>
        public static string GetGridName()
        {
            if (XMLInterface.ins() == null) {
                return string.Empty;
            }
            return XMLInterface.ins().Grade;
        }

        /// <summary>
        /// 获取班级名称
        /// </summary>
        /// <returns></returns>
        public static string GetClassName()
        {
            if (XMLInterface.ins() == null) {
                return string.Empty;
            }
            return XMLInterface.ins().ClassNumber;
        }

        /// <summary>
        /// 获取科目名称
        /// </summary>
        /// <returns></returns>
        public static string GetLessonName()
        {
            if (XMLInterface.ins() == null) {
                return string.Empty;
            }
            return XMLInterface.ins().Course;
        }

        /// <summary>
        /// 获取班级学生
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, OBRORIO_ClientInfo> GetClassStudents()
        {
            // Builds a new dictionary on each call. The student map must hold consecutive keys
            // from 1 to Count: with Count 3 the loop reads keys 1, 2 and 3, and a gap in the keys
            // makes the indexer throw KeyNotFoundException.
            Dictionary<int, StudentBean> map = DataManager.getInstance().GetStudentMap();
            Dictionary<int, OBRORIO_ClientInfo> infoPairs = new Dictionary<int, OBRORIO_ClientInfo>();
            if (map.ContainsKey(0))
            {
                Debug.Log(infoPairs.Count);
            }
            for (int i = 1; i < map.Count + 1; i++)
            {
                OBRORIO_ClientInfo info = new OBRORIO_ClientInfo();
                // Here ID holds the student number and the dictionary key is the map position.
                // GetAllClient instead uses the position as ID.
                info.ID = map[i].getStudentNo();
                info.GradeName = map[i].getGradeName();
                info.ClassName = map[i].getClassName();
                info.ClientName = map[i].getStudentName();
                // The result keeps the same key as the source map, so an entry's position in the
                // class is preserved.
                infoPairs.Add(i, info);
            }
            return infoPairs;
        }

        /// <summary>
        /// 获取所有客户端的MAC地址
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, OBRORIO_ClientInfo> GetAllClient()
        {
            Dictionary<int, OBRORIO_ClientInfo> map = new Dictionary<int, OBRORIO_ClientInfo>();
            // When no MAC info exists, the method returns null rather than an empty dictionary, so
            // callers must check for null before iterating.
            if (DataManager.getInstance().GetStudentMacInfo() == null)
            {
                Debug.Log("客户端未接入");
                return null;
            }
            // GetStudentMacInfo is called again on each access, and its keys must also run from 1
            // to Count with no gaps.
            for (int i = 1; i <= DataManager.getInstance().GetStudentMacInfo().Count; i++)
            {
                OBRORIO_ClientInfo info = new OBRORIO_ClientInfo();
                info.Mac = DataManager.getInstance().GetStudentMacInfo()[i].getMac();
                info.StudentNo = DataManager.getInstance().GetStudentMacInfo()[i].getStudentEndNo();
                // ID is the loop position i. The same value is passed to FindStudent as a student
                // number, so client position 2 is paired with the student whose number is 2.
                info.ID = i;

                StudentBean studentBean = FindStudent(info.ID);
                if (studentBean != null)
                {
                    info.ClassName = studentBean.getClassName();
                    info.ClientName = studentBean.getStudentName();
                    info.GradeName = studentBean.getGradeName();
                }
                else
                {
                    // A client with no matching student gets only this placeholder name, and its
                    // grade and class stay unset.
                    info.ClientName = "客户端";
                }
                // Keys come from the loop counter, so they are unique and Add cannot throw on a
                // duplicate.
                map.Add(info.ID, info);
            }
            return map;
        }

        /// <summary>
        /// 根据学生编号,查找学生
        /// </summary>
        /// <param name="_StudentNo"></param>
        /// <returns></returns>
        public static StudentBean FindStudent(int _StudentNo)
        {
            // A null map returns null. Otherwise the method scans keys 1 to Count in order and
            // returns the first student whose number equals _StudentNo, or null when none does.
            // The scan is linear, and GetAllClient runs it once per client.
            Dictionary<int, StudentBean> map = DataManager.getInstance().GetStudentMap();
            if (map == null)
            {
                return null;
            }
            for (int i = 1; i <= map.Count; i++)
            {
                // Equals on two ints compares their values, the same as ==.
                int studentNo = map[i].getStudentNo();
                if (studentNo.Equals(_StudentNo))
                {
                    return map[i];
                }
            }
            return null;
        }
        #endregion

        #region >> 加载缩略图&图片
        /// <summary>
        /// 启动加载缩略图
        /// </summary>
        ///攻略:加载缩略图+加载图片
        /// <param name="_studentIp"></param>
        /// <param name="_isFinishCall"></param>
        public static void StartLoadThumbs(string _studentIp, Action<OBRORIO_Data> _isFinishCall)
        {
            // The thumbnail list reply is wrapped whole as an OBRORIO_Data; reading its fields is
            // left to the callback. A null callback means the reply is ignored.
            NetSDKManager.GetThumbnailList(_studentIp, (Message _msg) =>
            {
                if (_isFinishCall != null)
                {
                    _isFinishCall(new OBRORIO_Data(_msg.parameter));
                }
            });
        }

        /// <summary>
        /// 启动加载图片
        /// </summary>
        /// <param name="_studentIp"></param>
        /// <param name="_name"></param>
        /// <param name="_isFinishCall">参数1:图片名/参数2:文件路径/参数3:是否原图</param>
        public static void StartLoadImage(string _studentIp, string _name, Action<string, string, bool> _isFinishCall)
        {
            // Requests one image by name from the student at _studentIp. The reply is unpacked
            // into three values before the callback runs.
            NetSDKManager.GetImage(_studentIp, _name, (Message _msg) =>
            {
                if (_isFinishCall != null)
                {
                    // Exceptions from unpacking the reply or from the callback itself are logged
                    // and swallowed here, so they never propagate back into the network callback.
                    try
                    {
                        OBRORIO_Data data = new OBRORIO_Data(_msg.parameter);
                        bool isSource;
                        string filePath;
                        string fileName;
                        // Each field is checked with CheckData before it is read. A missing name
                        // or path becomes string.Empty, and a missing IsSource becomes false, so a
                        // reply with none of the three fields still calls back with ("", "",
                        // false).
                        if (data.CheckData("File.Name"))
                        {
                            fileName = data.GetString("File.Name", false);
                        }
                        else
                        {
                            fileName = string.Empty;
                        }
                        if (data.CheckData("IsSource"))
                        {
                            isSource = data.GetBool("IsSource", true);
                        }
                        else
                        {
                            isSource = false;
                        }
                        if (data.CheckData("File.Path"))
                        {
                            filePath = data.GetString("File.Path", false);
                        }
                        else
                        {
                            filePath = string.Empty;
                        }
                        _isFinishCall(fileName, filePath, isSource);
                    }
                    catch (System.Exception _ex)
                    {
                        Debug.Log(_ex);
                    }
                }
            });
        }
        #endregion
    }
}
