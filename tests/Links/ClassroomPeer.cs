using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ProtoBuf;
using WebSocketSharp;

namespace Tests.Links
{
    /// <summary>
    /// A second user of the classroom server in tests (the teacher's side): speaks the client's
    /// framing (2-byte id, 2-byte length, protobuf body) over its own websocket.
    /// </summary>
    public sealed class ClassroomPeer : IDisposable
    {
        readonly WebSocket socket;
        readonly List<KeyValuePair<ushort, byte[]>> frames = new List<KeyValuePair<ushort, byte[]>>();

        public ClassroomPeer(int port)
        {
            socket = new WebSocket("ws://127.0.0.1:" + port + "/ws");
            socket.OnMessage += (s, e) =>
            {
                var d = e.RawData;
                for (int at = 0; at + 4 <= d.Length;)
                {
                    int len = (d[at + 2] << 8) | d[at + 3];
                    var body = new byte[len];
                    Buffer.BlockCopy(d, at + 4, body, 0, len);
                    lock (frames) frames.Add(new KeyValuePair<ushort, byte[]>((ushort)((d[at] << 8) | d[at + 1]), body));
                    at += 4 + len;
                }
            };
            socket.Connect();
        }

        public void Send(Msg.NetMessageId id, IExtensible msg)
        {
            byte[] body;
            using (var ms = new MemoryStream()) { Serializer.Serialize(ms, msg); body = ms.ToArray(); }
            var frame = new byte[4 + body.Length];
            frame[0] = (byte)((int)id >> 8); frame[1] = (byte)id;
            frame[2] = (byte)(body.Length >> 8); frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            socket.Send(frame);
        }

        /// <summary>Waits (at most 5 s) for a message with this id and reads it.</summary>
        public T Receive<T>(Msg.NetMessageId id)
        {
            for (int i = 0; i < 500; i++)
            {
                lock (frames)
                {
                    int k = frames.FindIndex(f => f.Key == (ushort)id);
                    if (k >= 0)
                    {
                        var body = frames[k].Value;
                        frames.RemoveAt(k);
                        using (var ms = new MemoryStream(body)) return Serializer.Deserialize<T>(ms);
                    }
                }
                Thread.Sleep(10);
            }
            throw new TimeoutException("no message " + id);
        }

        public void Dispose() => socket.Close();
    }
}
