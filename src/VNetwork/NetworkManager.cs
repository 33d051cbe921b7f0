/*
 * Implements INetworkManager on top of one WebsocketClient and serves as that client's
 * IClientSocketOwner. Four maps link message ids, protobuf types, parsers and callbacks:
 * registration fills them, SendNetMessage looks a type up to get its id, and ProcessProtocol,
 * driven by Tick, looks an id up to get the type to deserialize and the callback to run. Every
 * send holds one lock, so each frame is built in the send ring without another sender's bytes in
 * between.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using VNetwork.NetCore;
using UnityEngine;

namespace VNetwork
{
    class NetworkManager : INetworkManager, IClientSocketOwner
    {
        private WebsocketClient mClient;
        
        private Dictionary<uint, object> mMsgIdToParserMap = new Dictionary<uint, object>();
        private Dictionary<uint, Action<object>> mMsgIdToCallbackMap = new Dictionary<uint, Action<object>>();
        private Dictionary<Type, uint> mMsgTypeToIdMap = new Dictionary<Type, uint>();
        private Dictionary<uint, Type> mMsgIdToTypeMap = new Dictionary<uint, Type>();

        public NetworkManager()
        {
            mClient = new WebsocketClient(this);
            // 512 * 1000 = 512000-byte send and receive rings.
            mClient.Init(512 * 1000, 512 * 1000, 40000);
        }
        
        public void RegisterConnectListeners(Action<bool> callback)
        {
            if (callback != null)
            {
                mClient.OnConnectedCallback += callback;
            }
        }

        public void ReConnect(string ip, int port)
        {
            mClient.Connect(ip, port);
        }

        public void Connect(string ip, int port)
        {
            mClient.Connect(ip, port);
        }

        public void Tick()
        {
            mClient.ProcessProtocol();
        }

        public void Release()
        {
            // Close() rather than Close(true), so the client does not rebuild its socket
            // afterwards.
            mClient.Close();
            
        }
        
        public void RegisterNetMessage(Type t,uint msgId, object parser, Action<object> callback = null)
        {
            // The first registration wins: a repeated id or a repeated type is ignored without
            // error, leaving all four maps as they were.
            if (mMsgIdToParserMap.ContainsKey(msgId))
                return;
            if (mMsgTypeToIdMap.ContainsKey(t))
                return;
            mMsgIdToParserMap[msgId] = parser;
            mMsgTypeToIdMap[t] = msgId;
            mMsgIdToTypeMap[msgId] = t;
            // Without a callback, messages with this id are still deserialized, but nothing
            // receives them.
            if (callback != null)
            {
                mMsgIdToCallbackMap[msgId] = callback;
            }
        }
        public void RegisterNetMessage<T>(uint msgId, object parser, Action<object> callback = null) where T : IExtensible
        {
            var t = typeof(T);
            RegisterNetMessage(t,msgId,parser,callback);
        }
        
        public void SendNetMessage(IExtensible msgData)
        {
            // Keys on the runtime type, so each concrete type needs its own registration;
            // unregistered types are dropped without error.
            var type = msgData.GetType();
            if (mMsgTypeToIdMap.ContainsKey(type))
            {
                var msgId = mMsgTypeToIdMap[type];
                
                // Start, serialize and End must run as one unit under locka; protobuf-net writes
                // into the send ring through VMemoryStream.Write, and the id is cast to ushort,
                // keeping its low 16 bits.
                lock (locka)
                {
                    mClient.StartSendBinaryProtocol((ushort) msgId);
                    Serializer.Serialize(mClient.GetSendBufferStream(), msgData);
                    mClient.EndSendBinaryProtocol();
                }
            }
        }
        
        private object locka = new object();
        
        public void SendVideoMessage(uint id, uint netUserId, long videoFrameIndex, int format, byte[] content)
        {
            // 分片参数
            int sliceLength = 1 * 10 * 1000;
            // E.g. 25000 bytes gives 3 slices of 10000, 10000 and 5000; an exact multiple such as
            // 20000 also gives 3, the last carrying no content.
            int packCount = content.Length / sliceLength + 1;
            
            lock (locka)
            {
                for (int i = 0; i < packCount; i++)
                {
                    mClient.StartSendBinaryProtocol((ushort) id);
                    // Each slice frame starts with a 24-byte little-endian header of user id,
                    // total length, frame index, slice index and format, so at most 10024 bytes
                    // fit well within the 16-bit length field.
                    mClient.GetSendBufferStream().Writer.Write(netUserId);
                    mClient.GetSendBufferStream().Writer.Write(content.Length);
                    mClient.GetSendBufferStream().Writer.Write(videoFrameIndex);
                    mClient.GetSendBufferStream().Writer.Write(i);
                    mClient.GetSendBufferStream().Writer.Write(format);
                    mClient.GetSendBufferStream().Writer.Write(content, i * sliceLength, Mathf.Min(sliceLength, content.Length - i * sliceLength));
                    mClient.EndSendBinaryProtocol();
                }
            }
        }

        public object GetNetMessageParserById(uint id)
        {
            object parser = null;
            mMsgIdToParserMap.TryGetValue(id, out parser);
            return parser;
        }

        public Type GetMessageTypeById(uint id)
        {
            Type type;
            mMsgIdToTypeMap.TryGetValue(id, out type);
            return type;
        }

        public Action<object> GetNetMessageCallbackById(uint msgId)
        {
            Action<object> act = null;
            mMsgIdToCallbackMap.TryGetValue(msgId, out act);
            return act;
        }
    }
}
