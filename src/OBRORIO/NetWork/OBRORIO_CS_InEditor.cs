/*
 * Exposes monitor, blank-screen, screenshot, start-scene and current-scene state as properties on
 * a MonoBehaviour without storing any of it itself. Each getter and setter switches on
 * OBRORIO_Utility.L_UseType and forwards the call to OBRORIO_Client.ClientInfo or
 * OBRORIO_Server.ServerInfo. Only the Client and Server roles are handled: other roles read as
 * false or null, and writes under them are ignored. Subclasses inherit this routing, so they see
 * the same values as the active side.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace OBRORIO.NetWork
{
    /// <summary>
    /// 提供服务端和客户端中共享逻辑的基类，用于处理场景管理、监视状态、截屏和屏幕状态等功能。
    /// </summary>
    public abstract class OBRORIO_CS_InEditor : MonoBehaviour
    {
        /// <summary>
        /// 初始化 <see cref="OBRORIO_CS_InEditor"/> 类的新实例。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OBRORIO_CS_InEditor()
        {
        }

        /// <summary>
        /// 获取或设置一个值，指示当前实例是否处于监视模式。
        /// </summary>
        /// <remarks>
        /// 此属性通过检查用户是客户端还是服务端来确定合适的监视状态，
        /// 并分别路由到客户端或服务端逻辑进行处理。
        /// </remarks>
        public bool IsMonitor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The role is read again on every access and never cached, so changing
                // OBRORIO_Utility.L_UseType at runtime sends later reads and writes to the other
                // side's info object.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        return OBRORIO_Client.ClientInfo.IsMonitor;
                    case OBRORIO_Utility.UserType.Server:
                        return OBRORIO_Server.ServerInfo.IsMonitor;
                    // Any role other than Client or Server reports that it is not monitoring,
                    // rather than throwing.
                    default:
                        return false;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setters have no default branch, so under any other role the assigned value
                // is dropped and the getter keeps returning false.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        // Precondition: OBRORIO_Client.ClientInfo must already be assigned when
                        // the role is Client, because it is dereferenced here with no null check;
                        // the same holds for the server instance below.
                        OBRORIO_Client.ClientInfo.IsMonitor = value;
                        break;
                    case OBRORIO_Utility.UserType.Server:
                        OBRORIO_Server.ServerInfo.IsMonitor = value;
                        break;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，指示是否启用屏幕消隐（黑屏）功能。
        /// </summary>
        /// <remarks>
        /// 此属性根据当前的使用模式（服务端或客户端）来操作相应的 <see cref="OBRORIO_Server"/> 或 <see cref="OBRORIO_Client"/> 实例。
        /// </remarks>
        public bool IsBlankScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same routing as IsMonitor: the blank-screen flag lives only in the client or
                // server info object, never in this component.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        return OBRORIO_Client.ClientInfo.IsBlankScreen;
                    case OBRORIO_Utility.UserType.Server:
                        return OBRORIO_Server.ServerInfo.IsBlankScreen;
                    default:
                        return false;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A value written here is not kept locally, so reading it back returns whatever
                // the routed info object now reports.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        OBRORIO_Client.ClientInfo.IsBlankScreen = value;
                        break;
                    case OBRORIO_Utility.UserType.Server:
                        OBRORIO_Server.ServerInfo.IsBlankScreen = value;
                        break;
                }
            }
        }

        /// <summary>
        /// 获取或设置一个值，指示当前是否允许截屏操作。
        /// </summary>
        /// <remarks>
        /// 此属性会根据当前的 <see cref="OBRORIO_Utility.L_UseType"/> 值，
        /// 来获取或设置服务端或客户端的截屏状态。
        /// </remarks>
        public bool IsScreenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // For example, with L_UseType set to Server, reading IsScreenshot returns
                // OBRORIO_Server.ServerInfo.IsScreenshot, and setting it writes that same
                // property.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        return OBRORIO_Client.ClientInfo.IsScreenshot;
                    case OBRORIO_Utility.UserType.Server:
                        return OBRORIO_Server.ServerInfo.IsScreenshot;
                    default:
                        return false;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        OBRORIO_Client.ClientInfo.IsScreenshot = value;
                        break;
                    case OBRORIO_Utility.UserType.Server:
                        OBRORIO_Server.ServerInfo.IsScreenshot = value;
                        break;
                }
            }
        }

        /// <summary>
        /// 获取应用程序启动时加载的初始场景名称。
        /// </summary>
        /// <remarks>
        /// 如果设备是客户端，返回客户端记录的启动场景；
        /// 如果设备是服务端，则返回服务端记录的启动场景；否则返回 <c>null</c>。
        /// </remarks>
        public string StartScene
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // There is no setter, so the start scene can only be changed on the client or
                // server info object itself, never through this component.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        return OBRORIO_Client.ClientInfo.StartScene;
                    case OBRORIO_Utility.UserType.Server:
                        return OBRORIO_Server.ServerInfo.StartScene;
                    // Unknown roles give null, so callers comparing scene names must handle a
                    // missing start scene.
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// 获取或设置当前场景的名称。
        /// </summary>
        /// <remarks>
        /// 该属性根据当前的使用模式（客户端或服务端）来获取或设置场景名称，
        /// 操作的是 <see cref="OBRORIO_Client.ClientInfo"/> 或 <see cref="OBRORIO_Server.ServerInfo"/> 实例的 <c>CurrentScene</c> 字段。
        /// </remarks>
        public string CurrentScene
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Mirrors StartScene but can also be written; unknown roles again read as null.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        return OBRORIO_Client.ClientInfo.CurrentScene;
                    case OBRORIO_Utility.UserType.Server:
                        return OBRORIO_Server.ServerInfo.CurrentScene;
                    default:
                        return null;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A name set here replaces the stored value on the chosen info object and is not
                // checked against the scene that is actually active.
                switch (OBRORIO_Utility.L_UseType)
                {
                    case OBRORIO_Utility.UserType.Client:
                        OBRORIO_Client.ClientInfo.CurrentScene = value;
                        break;
                    case OBRORIO_Utility.UserType.Server:
                        OBRORIO_Server.ServerInfo.CurrentScene = value;
                        break;
                }
            }
        }
    }
}
