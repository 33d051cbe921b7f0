using UnityEngine;
using System;
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.SDK;

/// <summary>
/// Student-side base to inherit from. It adds login, offline, monitor-update and sync hooks, plus
/// static send wrappers, on top of OBRORIO_SDK.
/// </summary>
public class OBRORIO_SDKClient : OBRORIO_SDK
{

    protected override void Awake()
    {
        // Destroy is deferred to the end of the frame, so the rest of Awake still subscribes.
        // OnDestroy then removes those handlers again.
        if (OBRORIO_Utility.L_UseType != OBRORIO_Utility.UserType.Client) { Destroy(this); }
        base.Awake();
        OBRORIO_Client.OnClientLogin += OnLogin;
        OBRORIO_Client.OnLoginSync += OnLoginSync;
        OBRORIO_Client.OnClientOffLine += OnOffLine;

        OBRORIO_Client.OnUpdate_Monitor += OnMonitorUpdate;

        OBRORIO_CSBase.OnSyncData += OnSync;
    }

    protected override void OnDestroy()
    {
        // This replaces the base cleanup entirely. OnDestroyAction unsubscribes every hook
        // regardless of IsDestroyAction.
        OnDestroyAction();
    }

    /// <summary>
    /// Public, so handlers can be detached early. Removing a handler that is not subscribed does
    /// nothing in C#, so calling this twice is harmless.
    /// </summary>
    public void OnDestroyAction()
    {
        OBRORIO_CSBase.OnOpen_Monitor -= OnMonitorEnter;
        OBRORIO_CSBase.OnClose_Monitor -= OnMonitorExit;

        OBRORIO_Client.OnClientLogin -= OnLogin;
        OBRORIO_Client.OnLoginSync -= OnLoginSync;
        OBRORIO_Client.OnClientOffLine -= OnOffLine;

        OBRORIO_Client.OnUpdate_Monitor -= OnMonitorUpdate;

        OBRORIO_CSBase.OnOpen_BlankScreen -= OnOpen_BlankScreen;
        OBRORIO_CSBase.OnClose_BlankScreen -= OnClose_BlankScreen;

        OBRORIO_CSBase.OnOpen_Screenshot -= OnOpen_Screenshot;
        OBRORIO_CSBase.OnClose_Screenshot -= OnClose_Screenshot;

        OBRORIO_CSBase.OnSyncData -= OnSync;

        OBRORIO_CSBase.OnReceiveData -= OnReceiveData;
        OBRORIO_CSBase.OnLoadScene -= OnLoadScene;

        OBRORIO_CSBase.OnChangeSceneMode -= OnChangeSceneMode;
    }
    #region 事件

    /// <summary>
    /// Fill _setData with the state to report while the teacher is monitoring.
    /// </summary>
    protected virtual void OnMonitorUpdate(ref OBRORIO_Data _setData)
    {
    }
    /// <summary>
    /// Same reply rule as OnReceiveData: leave _setData empty to answer with nothing.
    /// </summary>
    protected virtual void OnSync(OBRORIO_Data _getData, ref OBRORIO_Data _setData)
    {
    }

    protected virtual void OnLogin()
    {

    }

    protected virtual void OnLoginSync(OBRORIO_Data _data)
    {

    }

    protected virtual void OnOffLine()
    {

    }
    #endregion

    /// <summary>
    /// 获取客户端登录信息
    /// </summary>
    public static OBRORIO_ClientInfo Info
    {
        get { return OBRORIO_Client.ClientInfo; }
    }

    /// <summary>
    /// 给教师端发送Let
    /// </summary>
    /// <param name="_data"></param>
    public static void SendToServer(OBRORIO_Data _data)
    {
        OBRORIO_Client.SendToServer(_data);
    }

    /// <summary>
    /// 给教师端发送Call
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_call"></param>
    public static void SendToServer(OBRORIO_Data _data, Action<OBRORIO_Data> _call)
    {
        // Same null and id/name stamping rules as OBRORIO_Client.SendToServer. The reply callback
        // runs only for byte-array replies.
        OBRORIO_Client.SendToServer(_data, _call);
    }

    /// <summary>
    /// 学生端走组播let发送给教师
    /// </summary>
    /// <param name="_Protocol"></param>
    /// <param name="_data"></param>
    public static void SendToServer(string _Protocol, OBRORIO_Data _data)
    {
        // Uses the given protocol name instead of the fixed "OBRORIO_Protocol" channel.
        OBRORIO_Client.SendToServer(_Protocol, _data);
    }

    /// <summary>
    /// 学生端走组播call发送给教师
    /// </summary>
    /// <param name="_Protocol"></param>
    /// <param name="_data"></param>
    /// <param name="_call"></param>
    public static void SendToServer(string _Protocol, OBRORIO_Data _data, Action<OBRORIO_Data> _call)
    {
        OBRORIO_Client.SendToServer(_Protocol, _data, _call);
    }
}
