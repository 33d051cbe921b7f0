/*
 * Contract for a framed client socket: Init sizes its buffers, each outgoing binary frame is
 * bracketed by StartSendBinaryProtocol and EndSendBinaryProtocol, and ProcessProtocol dispatches
 * received frames.
 */
using System.Net.Sockets;

namespace VNetwork.NetCore
{
    internal interface IClientSocket
    {
        void Init(int receiveBufLength, int sendBufLength, int cacheProtocolNum);
        bool Connect(string ip, int port, bool isAsync = true);
        void Close();

        void StartSendBinaryProtocol(ushort msgId);
        void EndSendBinaryProtocol();
        
        void OnConnected(bool success);
        void OnMessage(byte[] data);
        void OnError(string msg);
        void OnClose();

        bool SendProtocol(ushort msgId, object instance);
        void ProcessProtocol();
    }
}
