/*
 * Declares the client networking surface: register protobuf message types by id with optional
 * callbacks, send messages or sliced video frames, connect or reconnect, hear connection results,
 * and call Tick to dispatch received messages.
 */
using System;
using ProtoBuf;

namespace VNetwork
{
    public interface INetworkManager
    {
        void Tick();
        
        void RegisterNetMessage<T>(uint msgId, object parser, Action<object> callback = null) where T : IExtensible;
        void RegisterNetMessage(Type t,uint msgId, object parser, Action<object> callback = null);
        void SendNetMessage(IExtensible msgData);
        
        void SendVideoMessage(uint id,uint netUserId, long videoFrameIndex,int format,byte[] content);

        void RegisterConnectListeners(Action<bool> callback);
        
        void ReConnect(string ip, int port);
        void Connect(string ip, int port);
    }
}
