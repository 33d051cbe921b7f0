using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using EchoServer;
using ProtoBuf;
using VNetwork;
using VNetwork.NetCore;
using Xunit;

namespace Tests.Spine
{
    [ProtoContract]
    public class EchoNote : IExtensible
    {
        IExtension extension;

        [ProtoMember(1)] public string Text;
        [ProtoMember(2)] public int Number;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extension, createIfMissing);
        }
    }

    public class VMemoryStreamTests
    {
        [Fact]
        public void WritesThatWrapPastTheEndReadBackInOrder()
        {
            var ring = new VMemoryStream(new byte[8]);
            byte[] first = { 1, 2, 3, 4, 5 };
            ring.Write(first, 0, first.Length);
            var read = new byte[8];
            Assert.Equal(5, ring.Read(read, 0, 8));

            byte[] second = { 6, 7, 8, 9, 10, 11 };
            ring.Write(second, 0, second.Length);
            Assert.Equal(3, ring.Tail);
            Assert.Equal(6, ring.Read(read, 0, 8));
            Assert.Equal(second, read.Take(6).ToArray());
            Assert.Equal(ring.Tail, ring.Header);

            // Nothing is left unread, so the receive path's GetBuffer copies nothing.
            int offset = ring.Header;
            ring.GetBuffer(ref offset, read, 0, 2);
            Assert.Equal(ring.Tail, offset);
        }

        [Fact]
        public void AFullRingRefusesTheWriteAndSaysSo()
        {
            var ring = new VMemoryStream(new byte[8]);
            ring.Write(new byte[] { 1, 2, 3, 4 }, 0, 4);
            // Four bytes are free, but one always stays empty, so four more do not fit.
            ring.Write(new byte[] { 5, 6, 7, 8 }, 0, 4);
            Assert.True(ring.Overflow);
            Assert.Equal(4, ring.Tail);
        }
    }

    [Collection("Unity")]
    public class WebsocketFramingTests
    {
        static void WaitFor(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
                Thread.Sleep(10);
            Assert.True(done());
        }

        [Fact]
        public void AMessageGoesOutFramedAndComesBackToItsCallback()
        {
            using (var server = new WebSocketEchoServer())
            {
                INetworkManager net = Getter.NetworkManager(server.Address, server.Port, false);
                try
                {
                    bool connected = false;
                    EchoNote back = null;
                    net.RegisterConnectListeners(ok => connected = ok);
                    net.RegisterNetMessage<EchoNote>(0x0102, null, msg => back = (EchoNote)msg);
                    net.Connect(server.Address, server.Port);
                    WaitFor(() => connected);

                    var note = new EchoNote { Text = "hello", Number = 300 };
                    net.SendNetMessage(note);
                    WaitFor(() => server.Received.Count == 1);

                    byte[] frame = server.Received[0];
                    var body = new System.IO.MemoryStream();
                    Serializer.Serialize(body, note);
                    // 2-byte id, then 2-byte body length, both high byte first, then the body.
                    Assert.Equal(new byte[] { 0x01, 0x02, 0x00, (byte)body.Length }, frame.Take(4).ToArray());
                    Assert.Equal(body.ToArray(), frame.Skip(4).ToArray());

                    WaitFor(() => { net.Tick(); return back != null; });
                    Assert.Equal("hello", back.Text);
                    Assert.Equal(300, back.Number);
                }
                finally
                {
                    Getter.Release(net);
                }
            }
        }

        [Fact]
        public void ConnectingAgainWhileConnectedReportsNoFailure()
        {
            using (var server = new WebSocketEchoServer())
            {
                INetworkManager net = Getter.NetworkManager(server.Address, server.Port, false);
                try
                {
                    int up = 0, down = 0;
                    net.RegisterConnectListeners(ok => { if (ok) up++; else down++; });
                    net.Connect(server.Address, server.Port);
                    WaitFor(() => up == 1);
                    // What VRClientNetProxy.Wakeup does when called again.
                    net.ReConnect(server.Address, server.Port);
                    WaitFor(() => up == 2);
                    Assert.Equal(0, down);
                }
                finally
                {
                    Getter.Release(net);
                }
            }
        }
    }
}
