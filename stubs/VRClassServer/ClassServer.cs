// Stand-in for the classroom server that the headset client (VRClient / VNetwork) talks to; that
// server is not part of this project. A plain websocket server on 127.0.0.1 at ws://127.0.0.1:port/ws
// speaking the client's framing (2-byte id and 2-byte body length, network byte order, then a
// protobuf body): it answers the login and the user-state check, answers heartbeats, and passes
// the other messages on to the other connected users.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Loopback;
using ProtoBuf;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace VRClassServer
{
    public sealed class ClassServer : IDisposable
    {
        // Message ids on the wire (the client's Msg.NetMessageId).
        public const ushort LoginReq = 0, LoginAck = 1, HeartBeatReq = 1001, HeartBeatAck = 1002;
        public const ushort CheckUserStateReq = 2001, CheckUserStateAck = 2002, CommonMsg = 3001;
        const int Unicast = 0, Broadcast = 1, Help = 2, Teacher = 1;

        readonly WebSocketServer server;
        readonly object gate = new object();
        readonly List<Session> sessions = new List<Session>();
        uint nextUserId = 1;

        public int Port { get; private set; }
        /// <summary>Scene named in the user-state answer.</summary>
        public string TargetScene = "";
        /// <summary>Device asked to stream video in the user-state answer, and its quality.</summary>
        public string VideoDevice = "";
        public uint VideoQuality;
        /// <summary>Every message received, as (user id, message id), in order.</summary>
        public readonly List<KeyValuePair<uint, ushort>> Received = new List<KeyValuePair<uint, ushort>>();

        public ClassServer()
        {
            Port = LoopbackPort.Free();
            server = new WebSocketServer(IPAddress.Loopback, Port, false);
            server.AddWebSocketService<Session>("/ws", () => new Session(this));
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>Sends one message to every logged-in user.</summary>
        public void Push(ushort msgId, byte[] body)
        {
            foreach (var s in Snapshot())
                if (s.UserId != 0) s.SendFrame(msgId, body);
        }

        List<Session> Snapshot()
        {
            lock (gate) return new List<Session>(sessions);
        }

        void OnFrame(Session from, ushort id, byte[] body)
        {
            lock (gate) Received.Add(new KeyValuePair<uint, ushort>(from.UserId, id));
            switch (id)
            {
                case LoginReq:
                {
                    var req = Read<LoginRequest>(body);
                    lock (gate)
                    {
                        if (from.UserId == 0) from.UserId = nextUserId++;
                    }
                    from.DeviceId = req.DeviceId ?? "";
                    from.UserType = req.UserType;
                    from.SendFrame(LoginAck, Write(new LoginAnswer { UserInfo = from.Info(from.DeviceId) }));
                    break;
                }
                case CheckUserStateReq:
                {
                    var req = Read<CheckRequest>(body);
                    var ack = new CheckAnswer { ErrorCode = from.UserId == 0 ? 1u : 0u, TargetScene = TargetScene, VideoDevice = VideoDevice, VideoQuality = VideoQuality };
                    if (from.UserId != 0) ack.UserInfo = from.Info(req.DeviceId ?? "");
                    from.SendFrame(CheckUserStateAck, Write(ack));
                    break;
                }
                case HeartBeatReq:
                    from.SendFrame(HeartBeatAck, new byte[0]);
                    break;
                case CommonMsg:
                {
                    var msg = Read<Common>(body);
                    int target = msg.NetUserId;
                    // Receivers read netUserId as the sender.
                    msg.NetUserId = (int)from.UserId;
                    var relayed = Write(msg);
                    foreach (var s in Snapshot())
                    {
                        if (s == from || s.UserId == 0) continue;
                        if (msg.MsgType == Broadcast || (msg.MsgType == Help && s.UserType == Teacher) || (msg.MsgType == Unicast && s.UserId == target))
                            s.SendFrame(CommonMsg, relayed);
                    }
                    break;
                }
                default:
                    // Video requests, camera offsets and the rest name their device themselves.
                    foreach (var s in Snapshot())
                        if (s != from && s.UserId != 0) s.SendFrame(id, body);
                    break;
            }
        }

        static T Read<T>(byte[] body)
        {
            using (var ms = new MemoryStream(body)) return Serializer.Deserialize<T>(ms);
        }

        static byte[] Write<T>(T msg)
        {
            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, msg);
                return ms.ToArray();
            }
        }

        class Session : WebSocketBehavior
        {
            readonly ClassServer owner;
            readonly MemoryStream pending = new MemoryStream();
            public uint UserId;
            public uint UserType;
            public string DeviceId = "";

            public Session(ClassServer owner) { this.owner = owner; }

            public UserInfo Info(string deviceId) => new UserInfo { UserId = UserId, UserType = UserType, DeviceId = deviceId };

            public void SendFrame(ushort id, byte[] body)
            {
                var frame = new byte[4 + body.Length];
                frame[0] = (byte)(id >> 8); frame[1] = (byte)id;
                frame[2] = (byte)(body.Length >> 8); frame[3] = (byte)body.Length;
                Buffer.BlockCopy(body, 0, frame, 4, body.Length);
                if (State == WebSocketState.Open) Send(frame);
            }

            protected override void OnOpen()
            {
                lock (owner.gate) owner.sessions.Add(this);
            }

            protected override void OnClose(CloseEventArgs e)
            {
                lock (owner.gate) owner.sessions.Remove(this);
            }

            // One websocket message may hold several frames, and a frame may span messages.
            protected override void OnMessage(MessageEventArgs e)
            {
                if (!e.IsBinary) return;
                pending.Write(e.RawData, 0, e.RawData.Length);
                var buf = pending.ToArray();
                int at = 0;
                while (buf.Length - at >= 4)
                {
                    int id = (buf[at] << 8) | buf[at + 1];
                    int len = (buf[at + 2] << 8) | buf[at + 3];
                    if (buf.Length - at - 4 < len) break;
                    var body = new byte[len];
                    Buffer.BlockCopy(buf, at + 4, body, 0, len);
                    at += 4 + len;
                    owner.OnFrame(this, (ushort)id, body);
                }
                pending.SetLength(0);
                pending.Write(buf, at, buf.Length - at);
            }
        }

        [ProtoContract] public class UserInfo
        {
            [ProtoMember(1)] public uint UserId;
            [ProtoMember(2)] public uint UserType;
            [ProtoMember(3)] public string DeviceId;
        }
        [ProtoContract] public class LoginRequest
        {
            [ProtoMember(1)] public string DeviceId;
            [ProtoMember(2)] public uint UserType;
        }
        [ProtoContract] public class LoginAnswer
        {
            [ProtoMember(1)] public uint ErrorCode;
            [ProtoMember(3)] public UserInfo UserInfo;
        }
        [ProtoContract] public class CheckRequest
        {
            [ProtoMember(1)] public string DeviceId;
        }
        [ProtoContract] public class CheckAnswer
        {
            [ProtoMember(1)] public uint ErrorCode;
            [ProtoMember(2)] public UserInfo UserInfo;
            [ProtoMember(3)] public string TargetScene;
            [ProtoMember(4)] public string VideoDevice;
            [ProtoMember(5)] public uint VideoQuality;
        }
        [ProtoContract] public class Common
        {
            [ProtoMember(1)] public int MsgType;
            [ProtoMember(2)] public int NetUserId;
            [ProtoMember(4)] public string Content;
        }
    }
}
