using System.Runtime.CompilerServices;
using UnityEngine;

namespace OBRORIO.NetWork
{
    /// <summary>
    /// 继承 OBRORIO_CS_InEditor 类，提供服务端的在线人数、课程、教师、班级、当前监视对象和场景模式等信息
    /// </summary>
    public class OBRORIO_S_InEditorInfo : OBRORIO_CS_InEditor
    {
        /// <summary>
        /// 缓存的服务端信息实例。
        /// </summary>
        private OBRORIO_ServerInfo serverInfo;

        /// <summary>
        /// 获取在线设备数量。
        /// </summary>
        public int OnLineCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Goes through the caching getter, so the first check may trigger the fetch from
                // OBRORIO_Server.
                if (ServerInfo != null)
                    return ServerInfo.OnLineCount;
                // -1 marks "no server info", distinct from a real count of zero.
                return -1;
            }
        }

        /// <summary>
        /// 获取离线设备数量。
        /// </summary>
        public int OffLineCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ServerInfo != null)
                    return ServerInfo.OffLineCount;
                // -1 again means server info is unavailable, not zero stations offline.
                return -1;
            }
        }

        /// <summary>
        /// 获取当前课程名称。
        /// </summary>
        public string LessonName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ServerInfo != null)
                   return ServerInfo.LessonName; 
                // Null means no server info; an empty lesson name would come back from the info
                // itself.
                return null;
            }
        }

        /// <summary>
        /// 获取当前教师名称。
        /// </summary>
        public string TeacherName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ServerInfo != null) 
                    return ServerInfo.TeacherName; 
                return null;
            }
        }

        /// <summary>
        /// 获取年级信息。
        /// </summary>
        public string GradeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ServerInfo != null) 
                    return ServerInfo.GradeName; 
                return null;
            }
        }

        /// <summary>
        /// 获取班级名称。
        /// </summary>
        public string ClassName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ServerInfo  != null) 
                    return ServerInfo.ClassName; 
                return null;
            }
        }

        /// <summary>
        /// 获取当前监视的客户端名称，如果当前没有监视对象，则返回 <c>null</c>
        /// </summary>
        public string CurMonitor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The second test uses Unity's object truth check, so a destroyed monitor object
                // counts as none and the name is not read.
                if (ServerInfo != null && ServerInfo.CurrentMonitor)
                    return ServerInfo.CurrentMonitor.ClientInfo.ClientName;
                return null;
            }
        }

        /// <summary>
        /// 获取或设置场景模式。
        /// </summary>
        public SceneMode _SceneMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ServerInfo != null)
                    return ServerInfo.CurrentSceneMode;
                // Without server info the getter reports Freedom as the default mode.
                return SceneMode.Freedom;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => ServerInfo.CurrentSceneMode = value;
        }

        /// <summary>
        /// 获取缓存的服务端信息实例，首次访问时从 OBRORIO_Server 获取
        /// </summary>
        private OBRORIO_ServerInfo ServerInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Caches the first non-null instance; while OBRORIO_Server.ServerInfo is null it
                // is fetched again on each access, and after caching a later replacement on the
                // server is not seen.
                if (serverInfo == null)
                {
                    serverInfo = OBRORIO_Server.ServerInfo;
                }
                return serverInfo;
            }
        }

        /// <summary>
        /// 启动时销毁此脚本组件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Start()
        {
            // The component removes itself on the first frame, so these properties are only usable
            // before play starts, such as in the editor.
            Destroy(this);
        }
    }
}
