/*
 * Wraps one network manager for a VR client. Wakeup creates it on the first call, registers
 * handlers for video-stream, user-state and common messages (and for login messages when there is
 * no launcher), replays any registrations queued earlier through RegisterNetMessage, and then
 * connects. Later calls only reconnect. Incoming acks are checked against the stored device id and
 * passed on to the public callbacks or to the video listeners. Tick must be called regularly to
 * pump the manager. Login and the Send methods use the manager without a null check, so Wakeup
 * must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using VNetwork;
using Msg;

public partial class VRClientNetProxy
{
    /// <summary>
    /// Null until the first Wakeup; whether it is null decides whether RegisterNetMessage registers
    /// at once or caches.
    /// </summary>
    private INetworkManager mNatworkManager = null;
    /// <summary>
    /// Device id that incoming acks are compared against; set by Wakeup and again by
    /// SendCheckUserStateReq.
    /// </summary>
    private string mDeviceId = "";
    /// <summary>
    /// Stays 0 until a user-state ack arrives whose device id matches; it is sent as netUserId in
    /// every common message.
    /// </summary>
    private int mNetUserId = 0;

    //快速登陆成功后设置登陆老师回调（由统一注册处提供）
    public Action<Msg.NetUserInfo, string> FastLoginCallback;
    public Action<Msg.SdkClientPosInfo[]> GetClientPosInfoListCallback;
    public Action<bool> ConnectedCallback;

    private static VRClientNetProxy _instance = null;
    public static VRClientNetProxy Instance {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // Created on first access and never reset in this class.
            if(_instance == null) _instance = new VRClientNetProxy();
            return _instance;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Wakeup(bool hasLauncher, string deviceId, string ip = "127.0.0.1", int port = 3070)
    {
        // Only the first call builds and connects. Any later call keeps the existing
        // registrations, updates the device id and reconnects, possibly to a different ip and
        // port.
        if(mNatworkManager == null)
        {
            mNatworkManager = VNetwork.Getter.NetworkManager(ip, port, false);

            mNatworkManager.RegisterConnectListeners(ConnectOverListener);

            mNatworkManager.RegisterNetMessage<RequestVideoStream>((uint)NetMessageId.RequestVideoStreamID, null, RequestVideoStreamAck);
            mNatworkManager.RegisterNetMessage<RequestVideoCameraRotAndPos>((uint)NetMessageId.RequestVideoCameraRotAndPosID, null, RequestVideoCameraRotAndPosAck);

            // Registered without a handler because this class only sends this type and never
            // receives it.
            mNatworkManager.RegisterNetMessage<SdkCheckUserStateReq>((uint)NetMessageId.SdkCheckUserStateReqID, null, null);
            mNatworkManager.RegisterNetMessage<SdkCheckUserStateAck>((uint)NetMessageId.SdkCheckUserStateAckID, null, SdkCheckUserStateAckListener);

            mNatworkManager.RegisterNetMessage<SdkCommonMsg>((uint)NetMessageId.SdkCommonMsgID, null, SdkCommonMsgListener);

            mDeviceId = deviceId;

            // With a launcher the login messages are not registered here, so LoginAck is never
            // wired to anything.
            if(!hasLauncher)
            {
                mNatworkManager.RegisterNetMessage<ClientLoginReq>((uint)NetMessageId.ClientLoginReqID, null, null);
                mNatworkManager.RegisterNetMessage<ServerLoginAck>((uint)NetMessageId.ServerLoginAckID, null, LoginAck);
            }

            //网络管理器创建前注册的消息需要缓存起来，创建后再注册
            if(mCachedMsgIdToParserMap.Count > 0)
            {
                // Replays each queued registration with its stored type, parser and callback. The
                // three maps share keys because RegisterNetMessage writes all three together.
                foreach(var msgId in mCachedMsgIdToParserMap.Keys)
                {
                    object parser = mCachedMsgIdToParserMap[msgId];
                    System.Action<object> callback = mCachedMsgIdToCallbackMap[msgId];
                    Type type = mCachedMsgIdToTypeMap[msgId];
                    mNatworkManager.RegisterNetMessage(type, msgId, parser, callback);
                }
            }
            // Emptied after the replay; from now on RegisterNetMessage goes straight to the
            // manager, so these maps stay empty.
            mCachedMsgIdToCallbackMap.Clear();
            mCachedMsgIdToParserMap.Clear();
            mCachedMsgIdToTypeMap.Clear();

            // Connect only once every message is registered: the connect callback logs in at
            // once, and a message of a type not yet registered would not be sent.
            mNatworkManager.Connect(ip, port);
        }
        else
        {
            mDeviceId = deviceId;
            // The device id is updated before reconnecting, so requests sent after the reconnect
            // carry the new id.
            mNatworkManager.ReConnect(ip, port);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterNetMessage<T>(uint msgId, object parser, System.Action<object> callback = null) where T : ProtoBuf.IExtensible
    {
        if(mNatworkManager != null)
        {
            mNatworkManager.RegisterNetMessage<T>(msgId, parser, callback);
        }
        else
        {
            Type type = typeof(T);

            // While caching, the first registration of an id wins: registering id 5 twice keeps
            // the first type, parser and callback and drops the second.
            if(mCachedMsgIdToTypeMap.ContainsKey(msgId)) return;

            mCachedMsgIdToParserMap[msgId] = parser;
            mCachedMsgIdToTypeMap[msgId] = type;
            mCachedMsgIdToCallbackMap[msgId] = callback;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConnectOverListener(bool sucess)
    {
        // Relays the connect result unchanged; nothing happens when no callback is set.
        if(ConnectedCallback != null) ConnectedCallback(sucess);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Login()
    {
        // Builds a teacher login with the stored device id and an empty local token.
        Msg.ClientLoginReq req = new ClientLoginReq();
        req.DeviceId = mDeviceId;
        req.LocalToken = string.Empty;
        req.UserType = (uint)NetUserType.Teacher;

		mNatworkManager.SendNetMessage(req);
    }

    private Dictionary<uint, object> mCachedMsgIdToParserMap = new Dictionary<uint, object>();
    private Dictionary<uint, Type> mCachedMsgIdToTypeMap = new Dictionary<uint, Type>();
    private Dictionary<uint, System.Action<object>> mCachedMsgIdToCallbackMap = new Dictionary<uint, System.Action<object>>();

    private System.Action<bool, int> VideoStreamCaptureListener;
    private System.Action<Vector3, Vector3> VideoStreamRotAndPosListener;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterVideoStreamCaptureListener(System.Action<bool, int> listener)
    {
        VideoStreamCaptureListener = listener;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterVideoStreamRotAndPosListener(System.Action<Vector3, Vector3> listener)
    {
        VideoStreamRotAndPosListener = listener;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RequestVideoStreamAck(object param)
    {
        RequestVideoStream ack = param as RequestVideoStream;
        if(ack != null)
        {
            // A request naming this device turns capture on with the given quality; a request
            // naming any other device calls the listener with false and the same quality.
            if(ack.deviceId == mDeviceId)
            {
                if(VideoStreamCaptureListener != null)
                {
                    VideoStreamCaptureListener(true, ack.Quality);
                }
            }
            else
            {
                if(VideoStreamCaptureListener != null)
                {
                    VideoStreamCaptureListener(false, ack.Quality);
                }
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RequestVideoCameraRotAndPosAck(object param)
    {
        RequestVideoCameraRotAndPos ack = param as RequestVideoCameraRotAndPos;
        if(ack != null)
        {
            // Only offsets aimed at this device are passed on; offsets for other devices are
            // dropped without a callback.
            if(ack.deviceId == mDeviceId)
            {
                if(VideoStreamRotAndPosListener != null)
                {
                    VideoStreamRotAndPosListener(new Vector3(ack.rotateOffsetX, ack.rotateOffsetY, ack.rotateOffsetZ), new Vector3(ack.posOffsetX, ack.posOffsetY, ack.posOffsetZ));
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoginAck(object param)
    {
        ServerLoginAck loginAck = param as ServerLoginAck;
        // ErrorCode 0 marks success: the status is set to FastLogining and a fast login is tried.
        // Any other code, or a message that is not a ServerLoginAck, logs an error and sends Login
        // again at once, with no retry limit.
        if(null != loginAck && loginAck.ErrorCode == 0)
        {
            //登录成功
            VRClient.VRClientProxy.Instance.mNetProxyStatus = VRClient.VRClientProxy.NetProxyStatus.FastLogining;
        }
        else
        {
            Debug.LogError("Login Faild!");
            Login();
            return;
        }
        VRClient.VRClientProxy.Instance.TryFastLogin();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Tick()
    {
        if(mNatworkManager != null)
        {
            // Does nothing before Wakeup, so it is safe to call every frame from the start.
            mNatworkManager.Tick();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Close()
    {
        Getter.Release(mNatworkManager);
    }

    //检验用户状态：断线重连、快速登陆
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendCheckUserStateReq(string deviceId)
    {
        // Stored first so that SdkCheckUserStateAckListener can compare the reply's device id
        // against it.
        mDeviceId = deviceId;
        Msg.SdkCheckUserStateReq req = new SdkCheckUserStateReq();
        req.deviceId = deviceId;

        mNatworkManager.SendNetMessage(req);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendCommonMsg(string content, bool isBroadCast, bool toTeacher)
    {
        Msg.SdkCommonMsg msg = new SdkCommonMsg();
        // Broadcast takes priority over toTeacher: (true, true) gives SCMT_BROADCAST_TO_ALL,
        // (false, true) gives SCMT_HELP, and (false, false) gives SCMT_UNICAST.
        msg.msgType = isBroadCast ?
            (int)SdkCommonMsgType.SCMT_BROADCAST_TO_ALL :
            toTeacher ?
                (int)SdkCommonMsgType.SCMT_HELP : (int)SdkCommonMsgType.SCMT_UNICAST;
        msg.netUserId = mNetUserId;
        msg.Content = content;

        mNatworkManager.SendNetMessage(msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SdkCommonMsgListener(object param)
    {
        Msg.SdkCommonMsg msg = param as Msg.SdkCommonMsg;
        if(msg != null)
        {
            // The content and the sender's id are handed to ParseCommonMsg; messages of any other
            // type are ignored.
            VRClient.CommonMsgUtil.ParseCommonMsg(msg.Content, msg.netUserId);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SdkClientPosGetListener(object param)
    {
        Msg.SdkClientPosGetMsg msg = param as Msg.SdkClientPosGetMsg;
        if(msg != null)
        {
            if(GetClientPosInfoListCallback != null)
            {
                // The list is converted to an array before the callback, so the callback receives
                // an array rather than the message's own list.
                GetClientPosInfoListCallback(msg.clientPosInfoLists.ToArray());
            }
        }
    }

    //检验用户状态返回
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SdkCheckUserStateAckListener(object param)
    {
        Msg.SdkCheckUserStateAck ack = param as Msg.SdkCheckUserStateAck;
        if(ack == null) return;

        // A nonzero error code reports failure as (null, null) and returns before the video check,
        // so the capture state is left unchanged.
        if(ack.ErrorCode != 0)
        {
            if(FastLoginCallback != null) FastLoginCallback(null, null);
            return;
        }

        // A device mismatch reports (null, null) and logs, but execution still falls through to
        // the video check below.
        if(mDeviceId == ack.userInfo.DeviceId)
        {
            uint userId = ack.userInfo.UserId;
            // The uint is cast to int, so an id above int.MaxValue becomes negative in mNetUserId.
            mNetUserId = (int)userId;

            if(FastLoginCallback != null) FastLoginCallback(ack.userInfo, ack.TargetScene);
        }
        else
        {
            if(FastLoginCallback != null) FastLoginCallback(null, null);

            Debug.LogError("SdkCheckUserStateAck == null : deviceId = " + mDeviceId + ",ack.userInof.DeviceId = " + ack.userInfo.DeviceId);
        }

        // Runs whether or not the user matched. Capture is switched on with the ack's quality only
        // when this device is the video device; otherwise it is switched off with quality 0.
        if(mDeviceId == ack.VideoDevice)
        {
            if(VideoStreamCaptureListener != null) VideoStreamCaptureListener(true, (int)ack.VideoQuality);
        }
        else
        {
            if(VideoStreamCaptureListener != null) VideoStreamCaptureListener(false, 0);
        }
    }
}
