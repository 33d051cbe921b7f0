/*
 * Carries framed binary messages over a WebSocketSharp connection using two VMemoryStream rings. A
 * frame is a two-byte message id and a two-byte payload length, big-endian on a little-endian
 * host, then the payload. StartSendBinaryProtocol and EndSendBinaryProtocol build one frame in the
 * send ring and then flush every pending byte. Binary messages from the socket's callbacks are
 * appended to the receive ring under mReceiveCallbackLock, and ProcessProtocol, run from the
 * owner's Tick, parses frames from it, deserializes them with protobuf-net and invokes the owner's
 * callback. A failed or closed connection rebuilds the socket for the last URL unless Close() was
 * called.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using ProtoBuf;
using UnityEngine;
using WebSocketSharp;

namespace VNetwork.NetCore
{
    class WebsocketClient : IClientSocket
    {
        private WebSocketSharp.WebSocket mSocket;
        /// <summary>
        /// Send and receive rings; their sizes come from Init, and Reset empties both for each new
        /// socket.
        /// </summary>
        private VMemoryStream mSendBufferStream;
        private VMemoryStream mReceiveBufferStream;

        private const int FixedHeadProtocolSize = 2;
        private const int FixedHeadProtocolId = 2;
        private const int FixedHeadSumSize = 4;
        
        /// <summary>
        /// Connect takes these in the order connect, send, receive; the receive lock also guards
        /// the receive ring between OnMessage and ProcessProtocol.
        /// </summary>
        private object mConnectCallbackLock = new object();
        private object mSendCallbackLock = new object();
        private object mReceiveCallbackLock = new object();
        
        private int mCanSend = 1;
        /// <summary>
        /// Cleared by Close() so the close that follows does not rebuild the socket; Close(true),
        /// used by Reset, sets it again.
        /// </summary>
        private bool needReconnect = true;
        /// <summary>
        /// Last URL given to Reset, reused when a failed connection rebuilds the socket.
        /// </summary>
        private string oldUrl = string.Empty;
        private IClientSocketOwner mOwner;
        
        /// <summary>
        /// Invoked with true on open and false on error or close; NetworkManager adds its listeners
        /// here.
        /// </summary>
        public Action<bool> OnConnectedCallback;
        /// <summary>
        /// True from Reset until OnConnected runs; while set, Reset only records the URL and keeps
        /// the current socket.
        /// </summary>
        private bool isConnecting = false;

        internal WebsocketClient(IClientSocketOwner owner)
        {
            mOwner = owner;
        }

        public VMemoryStream GetSendBufferStream()
        {
            return mSendBufferStream;
        }

        public void Init(int receiveBufLength, int sendBufLength, int cacheProtocolNum)
        {
            mSendBufferStream = new VMemoryStream(new byte[sendBufLength]);
            mReceiveBufferStream = new VMemoryStream(new byte[receiveBufLength]);
        }

        private bool ConnectAsync(string ip, int port)
        {
            try
            {
                mSocket.ConnectAsync();
            }
            catch (InvalidOperationException e)
            {
                Debug.LogError(e.Message);
                return false;
            }
            return true;
        }
        
        private void OnMessage(object sender, MessageEventArgs e)
        {
            // Text messages are ignored. A binary message that does not fit is dropped whole,
            // since the ring refuses the write and sets Overflow.
            if (e.IsBinary)
            {
                var data = e.RawData;
                lock (mReceiveCallbackLock)
                {
                    mReceiveBufferStream.Write(data, 0, data.Length);
                }
            }
        }
        
        private void OnOpen(object sender, EventArgs e)
        {
            OnConnected(true);
        }
        
        private void OnSocketClose(object sender, CloseEventArgs e)
        {
            OnConnected(false);
        }

        public void OnWebsocketError(object sender, WebSocketSharp.ErrorEventArgs args)
        {
            OnConnected(false);
            Debug.LogError("连接错误:"+args.Message);
        }

        private void Reset(string url)
        {
            oldUrl = url;
            if (isConnecting)
            {
                return;
            }
            // Handlers come off the old socket before it is closed, so its close event cannot
            // reach OnConnected and start another Reset.
            if (mSocket != null)
            {
                mSocket.OnOpen -= OnOpen;
                mSocket.OnMessage -= OnMessage;
                mSocket.OnError -= OnWebsocketError;
                mSocket.OnClose -= OnSocketClose;
            }
            // Close(true) keeps needReconnect set for the new socket.
            Close(true);
            mSocket = new WebSocket(url);
            mSocket.OnOpen += OnOpen;
            mSocket.OnMessage += OnMessage;
            mSocket.OnError += OnWebsocketError;
            mSocket.OnClose += OnSocketClose;
            // Both rings restart empty, so bytes queued for or received from the old socket are
            // discarded; DeserializeTail -1 removes any read limit.
            if(mSendBufferStream != null)
                mSendBufferStream.Tail = mSendBufferStream.Header = mSendBufferStream.DealedHeader = 0;
            if (mReceiveBufferStream != null)
            {
                mReceiveBufferStream.Tail = mReceiveBufferStream.Header = mReceiveBufferStream.DealedHeader = 0;
                mReceiveBufferStream.DeserializeTail = -1;
            }
            isConnecting = true;
            mCanSend = 1;
            mBeWritingSendTail = false;
        }

        public bool Connect(string ip, int port,bool isAsync = true)
        {
            // Rejects a blank host or a non-positive port before touching the socket.
            if (string.IsNullOrEmpty(ip) || port <= 0)
                return false;

            // All three locks are held while Reset swaps the socket and empties the rings, so
            // OnMessage cannot append to the receive ring while it is emptied.
            lock (mConnectCallbackLock)
            {
                lock (mSendCallbackLock)
                {
                    lock (mReceiveCallbackLock)
                    {
                        Reset("ws://"+ip+":"+port+"/ws");
                    }
                }
            }
            
            // An InvalidOperationException from the library is logged and reported as false; other
            // exceptions propagate to the caller.
            try
            {
                if (isAsync)
                {
                    mSocket.ConnectAsync();
                }
                else
                {
                    mSocket.Connect();
                }
            }
            catch (InvalidOperationException e)
            {
                Debug.Log(e.Message);
                return false;
            }
            return true;
        }

        public void Close()
        {
            // A call with no argument binds to this overload rather than to Close(bool)'s default,
            // so it turns reconnecting off.
            Close(false);
        }

        public void Close(bool needReconn = true)
        {
            try
            {
                if (mSocket != null)
                {
                    Debug.Log("请求断开连接");
                    // Recorded before closing so OnConnected, when the close is reported, knows
                    // whether to rebuild.
                    needReconnect = needReconn;
                    mSocket.Close(CloseStatusCode.Away);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
            
            OnClose();
        }

        private int mStartSendProtocolOffset = 0;
        private bool mBeWritingSendTail = false;
        
        public void StartSendBinaryProtocol(ushort msgId)
        {
            // Blocks SendCacheBuffer until EndSendBinaryProtocol, so a half-built frame is never
            // flushed.
            mBeWritingSendTail = true;
            // An empty ring moves back to position 0, so the next frame starts at the array front.
            if (mSendBufferStream.Header == mSendBufferStream.Tail)
            {
                mSendBufferStream.Tail = mSendBufferStream.Header = 0;
            }
            mStartSendProtocolOffset = mSendBufferStream.Tail;
            // BinaryWriter writes the swapped value little-endian, so on a little-endian host the
            // id goes out big-endian; two blank bytes then hold the length until
            // EndSendBinaryProtocol.
            mSendBufferStream.Writer.Write(IPAddress.HostToNetworkOrder((short)msgId));
            mSendBufferStream.AddBlank(sizeof(ushort));
        }
        
        public void EndSendBinaryProtocol()
        {
            // protocolLen counts the four header bytes plus the payload, corrected for wrap: start
            // 0 and Tail 14 give 14, stored as payload length 10. The field is 16 bits, so only
            // the low 16 bits of a longer length survive.
            ushort protocolLen = (ushort)(mSendBufferStream.Tail - this.mStartSendProtocolOffset);
            if (mSendBufferStream.Tail < this.mStartSendProtocolOffset)
                protocolLen = (ushort)(mSendBufferStream.Length - this.mStartSendProtocolOffset + mSendBufferStream.Tail);

            // Skip the id to reach the reserved length slot; WriteUInt16NotMoveTail writes there
            // without moving Tail.
            this.mStartSendProtocolOffset += sizeof(ushort);
            this.mSendBufferStream.WriteUInt16NotMoveTail((ushort)IPAddress.HostToNetworkOrder((short)(protocolLen - 4)), ref mStartSendProtocolOffset);
            mBeWritingSendTail = false;
            // While the socket is not open, frames stay queued in the ring, and the next Reset
            // empties it.
            if (mSocket != null && mSocket.IsAlive)
                this.SendCacheBuffer();
        }

        private void SendCacheBuffer()
        {
            // Nothing pending, or a frame is still being built.
            if(mSendBufferStream.Header == mSendBufferStream.Tail || mBeWritingSendTail)
                return;
            Send();
        }

        private void Send()
        {
            // Pending bytes run from Header to Tail, wrapping past the array end: Length 100,
            // Header 90, Tail 5 gives 15.
            int tail = mSendBufferStream.Tail;
            int count = 0;
            if (tail >= mSendBufferStream.Header)
            {
                count = tail - mSendBufferStream.Header;
            }
            else
            {
                count = (int)mSendBufferStream.Length - mSendBufferStream.Header + tail;
            }
            // The ring itself goes to SendAsync with that count, so every pending frame leaves in
            // one WebSocket message; reading the stream goes through VMemoryStream.Read, which
            // moves Header past the bytes read.
            mSocket.SendAsync(mSendBufferStream, count, null);
        }

        private void SendCallback(bool isSuccess)
        {
            if (isSuccess)
            {
            }
            else
            {
                throw new Exception("send callback error");
            }
        }

        /// <summary>
        /// On failure it readies a new socket for the last URL unless a deliberate Close(false)
        /// cleared needReconnect; listeners are notified in both cases, and their retry (Connect)
        /// connects that socket.
        /// </summary>
        public void OnConnected(bool success)
        {
            // Cleared first so the Reset below actually replaces the socket instead of returning
            // early.
            isConnecting = false;
            if (success)
            {
                OnConnectedCallback?.Invoke(true);
            }
            else
            {
                if (oldUrl != null && !string.Empty.Equals(oldUrl) && needReconnect)
                {
                    Reset(oldUrl);
                }
                OnConnectedCallback?.Invoke(false);
            }
        }

        public void OnMessage(byte[] data)
        {

        }

        public void OnError(string msg)
        {
        }

        public void OnClose()
        {

        }

        public bool SendProtocol(ushort msgId, object instance)
        {
            return false;
        }

        public void ProcessProtocol()
        {
            // Runs on the thread that calls Tick; each pass parses one frame of two-byte id,
            // two-byte payload length and payload, until Header reaches Tail.
            while (mReceiveBufferStream.Header != mReceiveBufferStream.Tail)
            {
                int offset;
                ushort msgId;
                byte[] data;
                // The lock covers only copying the frame out; Header is not moved yet, so
                // AddBuffer still counts these bytes as occupied while the message is decoded.
                lock (mReceiveCallbackLock)
                {
                    offset = mReceiveBufferStream.Header;
                    // GetUint16 reads in host order and NetworkToHostOrder undoes the big-endian
                    // wire order: on a little-endian host, bytes 00 05 become id 5.
                    msgId = (ushort)IPAddress.NetworkToHostOrder((short)mReceiveBufferStream.GetUint16(ref offset));
                    ushort protocolLen = (ushort)IPAddress.NetworkToHostOrder((short)mReceiveBufferStream.GetUint16(ref offset));
                    // GetBuffer copies no further than Tail, and the new array starts zeroed.
                    data = new byte[protocolLen];
                    mReceiveBufferStream.GetBuffer(ref offset, data, 0, protocolLen);
                }
                var parser = mOwner.GetNetMessageParserById(msgId);
                var msgType = mOwner.GetMessageTypeById(msgId);
                // Ids without a registered type are logged and skipped; their bytes are still
                // consumed below.
                if (msgType != null)
                {
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        // protobuf-net builds an instance of the registered type, and the callback
                        // runs outside the lock on the Tick thread.
                        var msgInstance = Serializer.Deserialize(msgType, ms);
                        var callback = mOwner.GetNetMessageCallbackById(msgId);
                        callback?.Invoke(msgInstance);
                    }
                }
                else
                {
                    Debug.LogError("Unknow message id:"+msgId);
                }
                lock (mReceiveCallbackLock)
                {
                    // Moving Header past the frame frees its space for OnMessage.
                    mReceiveBufferStream.Header = offset;
                }
            }
        }
    }
}
