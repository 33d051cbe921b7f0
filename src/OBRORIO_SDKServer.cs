using OBRORIO;
using OBRORIO.NetWork;
using System;
using UnityEngine;

/// <summary>
/// 服务端IEL_SDK
/// </summary>
public class OBRORIO_SDKServer : OBRORIO.SDK.OBRORIO_SDK
{
    /// <summary>
    /// 有关服务器的发送信息
    /// </summary>
    static public OBRORIO_ServerInfo Info { get { return OBRORIO_Server.ServerInfo; } }

    /// <summary>
    /// 服务器初始化函数
    /// </summary>
    protected override void Awake()
    {
        //判断当前是否为服务端
        if (OBRORIO_Utility.L_UseType != OBRORIO_Utility.UserType.Server)
        {
            // Destroy is deferred to the end of the frame, so Awake keeps going on a non-server
            // too: base.Awake runs and the handlers below are attached until OnDestroy detaches
            // them.
            Destroy(this);
        }
        base.Awake();

        // These are static events, so every live instance adds its own handlers and each one
        // receives every event. Each += here must have a matching -= in OnDestroyAction.
        OBRORIO_Server.OnClientLogin += OnLogin;
        OBRORIO_Server.OnClientOffLine += OnOffLine;
        OBRORIO_CSBase.OnSyncData += OnSync_Set;
        OBRORIO_Server.OnSync_Call += OnSync_Call;
        OBRORIO_Server.OnUpdate_Monitor += OnMonitorUpdate;
        OBRORIO_Server.OnLoginSync += OnLoginSync;
    }

    /// <summary>
    /// 服务器销毁函数
    /// </summary>
    protected override void OnDestroy()
    {
        // All detaching lives in the public OnDestroyAction so it can also be called without
        // destroying the component.
        OnDestroyAction();
    }

    /// <summary>
    /// 销毁数据
    /// </summary>
    public void OnDestroyAction()
    {
        // Removing a handler that was never attached has no effect in C#, so this method can run
        // more than once and can list events this class never subscribes to.
        OBRORIO_CSBase.OnOpen_BlankScreen -= OnOpen_BlankScreen;
        OBRORIO_CSBase.OnClose_BlankScreen -= OnClose_BlankScreen;
        OBRORIO_CSBase.OnOpen_Screenshot -= OnOpen_Screenshot;
        OBRORIO_CSBase.OnClose_Screenshot -= OnClose_Screenshot;
        OBRORIO_CSBase.OnOpen_Monitor -= OnMonitorEnter;
        OBRORIO_CSBase.OnClose_Monitor -= OnMonitorExit;
        OBRORIO_CSBase.OnReceiveData -= OnReceiveData;
        OBRORIO_CSBase.OnLoadScene -= OnLoadScene;
        OBRORIO_CSBase.OnChangeSceneMode -= OnChangeSceneMode;

        // These mirror the subscriptions made in Awake. If one is left out, the static event keeps
        // a reference to this component and its handler still runs after the object is destroyed.
        OBRORIO_Server.OnClientLogin -= OnLogin;
        OBRORIO_Server.OnClientOffLine -= OnOffLine;
        OBRORIO_CSBase.OnSyncData -= OnSync_Set;
        OBRORIO_Server.OnSync_Call -= OnSync_Call;
        OBRORIO_Server.OnUpdate_Monitor -= OnMonitorUpdate;
        OBRORIO_Server.OnLoginSync -= OnLoginSync;
    }


    #region 函数内容填充 
    /// <summary>
    /// The incoming _get data is dropped. Subclasses only see _set, passed by ref so that assigning
    /// a new object in OnSync reaches the event's caller.
    /// </summary>
    private void OnSync_Set(OBRORIO_Data _get, ref OBRORIO_Data _set)
    {
        // An override of OnSync that replaces _setData changes what the raising side receives, not
        // just a local copy.
        OnSync(ref _set);
    }

    /// <summary>
    ///        AUTO -> OnSync(ref _setData)
    /// 
    ///        HANDLE -> 服务器的CSbase中OnSync事件会在接收完毕数据后立即自动调用，并且得到的 _set 参数不为空
    /// </summary>
    /// <param name="_setData">重写函数中传进来的实参对象，是调用该函数时对应传进来的引用</param>
    virtual protected void OnSync(ref OBRORIO_Data _setData)
    {

    }

    /// <summary>
    ///        AUTO -> OnSync_Call( OBRORIO_Data _data )
    /// 
    ///        HANDLE -> 函数会在使用函数Sync同步数据传输完毕后自动触发
    /// </summary>
    /// <param name="_data">从客户端传向服务端的同步数据 以及 服务端是否同步成功的返回值（bool）</param>
    virtual protected void OnSync_Call(OBRORIO_Data _data)
    {
 
    }

    /// <summary>
    ///        AUTO -> OnClientLogin( OBRORIO_ClientInfo _info )
    /// 
    ///        HANDLE -> 当有客户端接入时会自动调用，可发送自定义数据给客户端
    /// </summary>
    /// <param name="_info">登录的客户端信息</param>
    virtual protected void OnLogin(OBRORIO_ClientInfo _info)
    {
    }

    /// <summary>
    ///        AUTO -> OnLoginSync( ref OBRORIO_Data _data )
    /// 
    ///        HANDLE -> 当有客户端接入时会自动调用，_data 为客户端接入时发送的Json消息（第一次）
    /// </summary>
    /// <param name="_data">_data 为客户端接入时发送的Json消息（第一次消息与后续的消息无关）</param>
    virtual protected void OnLoginSync(ref OBRORIO_Data _data)
    {

    }

    /// <summary>
    ///        AUTO -> OnOffLine( OBRORIO_ClientInfo _info )
    /// 
    ///        HANDLE -> 当有客户端断开连接主动调用，参数为断开连接的客户端信息
    /// </summary>
    /// <param name="_info">_info中包含了该客户端的信息</param>
    virtual protected void OnOffLine(OBRORIO_ClientInfo _info)
    {
    }

    /// <summary>
    /// 当客户端中有显示监视画面调用主动调用，参数为需要监视的数据
    /// </summary>
    virtual protected void OnMonitorUpdate(OBRORIO_Data _getData)
    {

    }
    #endregion


    #region 方法
    /// <summary>
    /// 发送给全部客户端
    /// </summary>
    /// <param name="_data">需要发送的信息</param>
    static public void SendClients(OBRORIO_Data _data)
    {
        // The static send helpers only forward to OBRORIO_Server, so they can be called without an
        // instance and also on a client, where this component destroys itself.
        OBRORIO_Server.SendToClients(_data);
    }

    /// <summary>
    /// 发送给全部客户端
    /// </summary>
    /// <param name="_Protocol">需要发送的协议名</param>
    /// <param name="_data">需要发送的信息</param>
    static public void SendClients(string _Protocol, OBRORIO_Data _data)
    {
        OBRORIO_Server.SendToClients(_Protocol, _data);
    }

    /// <summary>
    /// 发送给全部客户端
    /// </summary>
    /// <param name="_data">需要发送的信息</param>
    /// <param name="_call">接收到客户端返回的信息后触发的事件</param>
    static public void SendClients(OBRORIO_Data _data, Action<OBRORIO_Data> _call)
    {
        OBRORIO_Server.SendToClients(_data, _call);
    }

    /// <summary>
    /// 发送给全部客户端
    /// </summary>
    /// <param name="_Protocol">需要发送的协议名</param>
    /// <param name="_data">需要发送的信息</param>
    /// <param name="_call">接收到客户端返回的信息后触发的事件</param>
    static public void SendClients(string _Protocol, OBRORIO_Data _data, Action<OBRORIO_Data> _call)
    {
        OBRORIO_Server.SendToClients(_Protocol, _data, _call);
    }

    /// <summary>
    /// 发送给指定的客户端
    /// </summary>
    /// <param name="_info">需要发送的客户端</param>
    /// <param name="_data">需要发送的信息</param>
    static public void SendToTargetClient(OBRORIO_ClientInfo _info, OBRORIO_Data _data)
    {
        OBRORIO_Server.SendToTargetClient(_info, _data);
    }

    /// <summary>
    /// 发送给指定的客户端
    /// </summary>
    /// <param name="_info">需要发送的客户端</param>
    /// <param name="_data">需要发送的信息</param>
    /// <param name="_call">接收到客户端返回的信息后触发的事件</param>
    static public void SendToTargetClient(OBRORIO_ClientInfo _info, OBRORIO_Data _data, Action<OBRORIO_Data> _call)
    {
        OBRORIO_Server.SendToTargetClient(_info, _data, _call);
    }

    /// <summary>
    /// 发送给指定的客户端
    /// </summary>
    /// <param name="_Protocol">需要发送的协议名</param>
    /// <param name="_info">需要发送的客户端</param>
    /// <param name="_data">需要发送的信息</param>
    static public void SendToTargetClient(string _Protocol, OBRORIO_ClientInfo _info, OBRORIO_Data _data)
    {
        OBRORIO_Server.SendToTargetClient(_Protocol, _info, _data);
    }

    /// <summary>
    /// 发送给指定的客户端
    /// </summary>
    /// <param name="_Protocol">需要发送的协议名</param>
    /// <param name="_info">需要发送的客户端</param>
    /// <param name="_data">需要发送的信息</param>
    /// <param name="_call">接收到客户端返回的信息后触发的事件</param>
    static public void SendToTargetClient(string _Protocol, OBRORIO_ClientInfo _info, OBRORIO_Data _data, Action<OBRORIO_Data> _call)
    {
        OBRORIO_Server.SendToTargetClient(_Protocol, _info, _data, _call);
    }

    /// <summary>
    /// 发送同步数据
    /// </summary>
    static public void SendSync()
    {
        // Sends the server's sync data, and is static like the other send helpers.
        OBRORIO_Server.SendSync();
    }

    #endregion
}
