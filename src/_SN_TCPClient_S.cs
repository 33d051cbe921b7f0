using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Activation client of the registration dialog (_SN_User_Setting_S): sends the serial, e-mail,
/// user and unit name that the dialog stored in Lab3D to the activation server at strIP:strPort,
/// framed like TcpClient_S's messages (a 0 byte, then UTF-8 text), and keeps the server's answer
/// in Lab3D.strDebug. It unlocks nothing itself: the answer is only shown.
/// </summary>
public class _SN_TCPClient_S : MonoBehaviour
{
    public string strIP;
    public string strPort;

    /// <summary>0: not started, 1: connected, 2: answered, 4: failed.</summary>
    public int iState = 0;

    Socket clientSocket;
    Thread connectThread;
    IPEndPoint ipEnd;

    public void InitSocket()
    {
        ipEnd = new IPEndPoint(IPAddress.Parse(strIP), int.Parse(strPort));
        connectThread = new Thread(SocketReceive);
        connectThread.IsBackground = true;
        connectThread.Start();
    }

    void SocketReceive()
    {
        try
        {
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.Connect(ipEnd);
            iState = 1;

            string request = Lab3D.strUserSn + ";" + Lab3D.strUserEmail + ";" + Lab3D.strUserName + ";" + Lab3D.strUserUnitName;
            byte[] text = Encoding.UTF8.GetBytes(request);
            byte[] packet = new byte[text.Length + 1];
            System.Buffer.BlockCopy(text, 0, packet, 1, text.Length);
            clientSocket.Send(packet);

            byte[] recvData = new byte[1024];
            int recvLen = clientSocket.Receive(recvData);
            Lab3D.strDebug = Encoding.UTF8.GetString(recvData, 0, recvLen);
            iState = 2;
        }
        catch (System.Exception e) when (e is SocketException || e is System.ObjectDisposedException)
        {
            Lab3D.strDebug = e.Message;
            iState = 4;
        }
    }

    void OnDestroy()
    {
        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }
    }
}
