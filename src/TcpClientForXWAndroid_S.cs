/*
 * Runs a TCP client on a background thread that connects to strIP and strPort and reads a first
 * reply. It then keeps receiving replies, descrambles each with BytesUNLock and checks it against
 * expected markers. A reply that also passes a date-based numeric check sets isModuleOpened and
 * the shared Lab3D unlock flags; any other reply clears them and puts a message in Lab3D.strDebug.
 * strIP and strPort must be set before InitSocket is called, and SocketQuit runs on application
 * exit to stop the thread and close the socket.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class TcpClientForXWAndroid_S : MonoBehaviour
{
    /// <summary>  
    /// 客户端Socket  
    /// </summary>  
    Socket clientSocket;
    /// <summary>  
    /// IP  
    /// </summary>  
    IPAddress ip;
    /// <summary>  
    /// IP地址对象  
    /// </summary>  
    IPEndPoint ipEnd;
    /// <summary>  
    /// 从服务器接收到的消息  
    /// </summary>  
    string recvStr;
    /// <summary>  
    /// 发送到服务器的信息  
    /// </summary>  
    string sendStr;
    /// <summary>  
    /// 从服务器中接收的字节  
    /// </summary>  
    byte[] recvData = new byte[1024];
    /// <summary>  
    /// 发送到服务器中的字节  
    /// </summary>  
    byte[] sendData;
    /// <summary>  
    /// 解密密钥  
    /// </summary>  
    string strPW;
    /// <summary>
    /// Byte count of the latest Receive; it is written on the receive thread.
    /// </summary>
    int recvLen;
    /// <summary>  
    /// 接收数据  
    /// </summary>  
    Thread connectThread;
    /// <summary>  
    /// 连接IP地址  
    /// </summary>  
    public string strIP;
    /// <summary>  
    /// 连接端口  
    /// </summary>  
    public string strPort;
    /// <summary>  
    /// 初始Scoket时间  
    /// </summary>  
    public float fTimeInitSocket;
    /// <summary>  
    /// Scoket连接成功时间  
    /// </summary>  
    public float fTimeSocketConneted;
    /// <summary>  
    /// 获取Scoket连接状态  
    /// </summary>  
    public bool bSocketConnected;
    /// <summary>  
    /// 连接状态  
    /// </summary>  
    public int iState = 0;
    /// <summary>
    /// Scale factor in the sine check in SocketReceive. Nothing in this class assigns it after this
    /// initializer.
    /// </summary>
    float fSource = 0;
    /// <summary>  
    /// Tcp模块是否开启  
    /// </summary>  
    public bool isModuleOpened = false;
    /// <summary>  
    /// 是否关闭QJX  
    /// </summary>  
    bool isCloseQJX = false;

    /// <summary>
    /// Records the start time and parses the endpoint before any network work. A malformed strIP or
    /// strPort throws here, before the thread exists. Connecting and receiving run on
    /// connectThread, so this call does not wait for the server.
    /// </summary>
    public void InitSocket() // 初始服务端连接  
    {
        // Marks the debug text as the in-progress message, which SocketConnet later replaces only
        // if it is still unchanged.
        Lab3D.strDebug = _Global_Data.aescrypto.decrypt("AwV7uA==");
        fTimeInitSocket = Time.time;
        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));
        connectThread = new Thread(new ThreadStart(SocketReceive));
        connectThread.Start();
    }

    /// <summary>
    /// Runs on the receive thread. It replaces any existing socket, blocks on Connect, then reads
    /// the first reply as plain UTF-8 without descrambling it.
    /// </summary>
    private void SocketConnet() // 连接服务端
    {
        if (clientSocket != null)
        {
            clientSocket.Close();
        }
        // 定义套接字类型  
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        // 连接  
        clientSocket.Connect(ipEnd);
        // 输出初次连接收到的字符串  
        recvLen = clientSocket.Receive(recvData);
        recvStr = System.Text.Encoding.UTF8.GetString(recvData, 0, recvLen);
        bSocketConnected = true;
        iState = 1;
        // The connected message replaces only the one InitSocket set, so text written elsewhere in
        // between is kept.
        if (Lab3D.strDebug == _Global_Data.aescrypto.decrypt("AwV7uA=="))
        {
            Lab3D.strDebug = _Global_Data.aescrypto.decrypt("L86gFeuxOQ==");
        }
    }

    /// <summary>
    /// Packet layout: one zero type byte, then the trimmed UTF-8 text. For example, "ab" is sent as
    /// 0x00 0x61 0x62.
    /// </summary>
    private void SocketSend(string sendStr) // 发送消息  
    {
        sendStr = sendStr.Trim();
        //数据类型转换
        byte[] data = System.Text.Encoding.UTF8.GetBytes(sendStr);
        //需要发送的数据长度
        byte[] packet = new byte[data.Length + 1];
        //设置字符串数据包
        packet[0] = (byte)0;
        //复制数据
        System.Buffer.BlockCopy(data, 0, packet, 1, data.Length);
        //发送给服务器所有数据
        clientSocket.Send(packet);
    }

    /// <summary>
    /// Body of connectThread: it connects once, then loops forever. iState becomes 3 for a reply
    /// with the expected marker and 4 for any other reply.
    /// </summary>
    private void SocketReceive() // 接收消息  
    {
        byte[] pw = null;
        string strPathQJX;
        float fMaxPointX;
        string year;
        System.DateTime dateTime;
        string year_Message;
        float fValueY;
        SocketConnet();
        while (true)
        {
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-length read is skipped without changing any state.
            if (recvLen == 0)
            {
                continue;
            }
            pw = System.Text.Encoding.UTF8.GetBytes(strPW);
            // Reverses BytesLock in place on only the received bytes, using strPW as the key.
            BytesUNLock(recvData, recvLen, pw, pw.Length);
            recvStr = System.Text.Encoding.UTF8.GetString(recvData, 0, recvLen);
            if (recvStr.Contains(_Global_Data.aescrypto.decrypt("LuqiB6KwQhGzqYE6IXo=")))
            {
                iState = 3; // 返回接收
                Lab3D.isUnlocked = true;
                // Takes the text after the last separator. If there is no separator, LastIndexOf
                // gives -1, so the whole reply is used.
                strPathQJX = recvStr.Substring(recvStr.LastIndexOf(_Global_Data.aescrypto.decrypt("T7CA20Muqw==")) + 1,
                    recvStr.Length - recvStr.LastIndexOf(_Global_Data.aescrypto.decrypt("T7CA20Muqw==")) - 1);
                dateTime = System.DateTime.Now;
                year = dateTime.ToString(_Global_Data.aescrypto.decrypt("lGmOEBgv"));
                // Two characters from offset 8 of the formatted current time become the input
                // value of the sine check.
                year_Message = year.Substring(8, 2);
                // All four conditions must hold: both parts parse, the received number is within
                // 0.00001 of sin(fValueY / 38 * fSource), and a second marker is present.
                if (float.TryParse(year_Message, out fValueY)
                    && float.TryParse(strPathQJX, out fMaxPointX)
                    && Mathf.Abs(fMaxPointX - Mathf.Sin(fValueY / 38.0f * fSource)) < 0.00001
                    && recvStr.Contains(_Global_Data.aescrypto.decrypt("LuqiB6KwQhGzqYE4MGs=")))
                {
                    isModuleOpened = true;
                    Lab3D.isNetPassed = true;
                    Lab3D.strDebug = string.Empty;
                }
                else
                {
                    Lab3D.strDebug = _Global_Data.aescrypto.decrypt("F5LpPN9au0E=");
                    isModuleOpened = false;
                    Lab3D.isUnlocked = false;
                    isCloseQJX = true;
                }
            }
            else
            {
                iState = 4;
                Lab3D.strDebug = _Global_Data.aescrypto.decrypt("F5LpPN9au0E=");
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
            }
        }
    }

    /// <summary>
    /// Stops the thread before closing the socket, then resets iState to 0 and clears clientSocket
    /// so SocketConnet starts from scratch.
    /// </summary>
    private void SocketQuit() // 退出  
    {
        // 杀死子线程
        if (connectThread != null)
        {
            connectThread.Interrupt();
            // 兼容编译器对Abort()函数的警告 SYSLIB0006
            #pragma warning disable 0618
            connectThread.Abort();
            #pragma warning restore 0618
        }
        // 端口下线
        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }
        iState = 0;
    }

    void Awake()
    {

    }

    /// <summary>
    /// Only when no loading message is set, it creates the settings panel once under the found
    /// parent, and only if a child with that name is missing.
    /// </summary>
    void Start()
    {
        if (Lab3D.strLoadingMessage == string.Empty)
        {
            isLoadingMessage = false;
            GameObject parentObject = GameObject.Find(_Global_Data.aescrypto.decrypt("N1b220ec4aNads1p68A="));
            GameObject m_objectIPPortUnlock;
            if (Lab3D.GetChildGameObjectByName(parentObject, _Global_Data.aescrypto.decrypt("eXtDSNyoo5ni6hB/z/A=")) == null)
            {
                m_objectIPPortUnlock = Instantiate(Resources.Load(_Global_Data.aescrypto.decrypt("Y6RydztddcIY5hJzsUhlCm7u1EF+4XgV")), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                m_objectIPPortUnlock.transform.SetParent(parentObject.transform);
                m_objectIPPortUnlock.name = _Global_Data.aescrypto.decrypt("eXtDSNyoo5ni6hB/z/A=");
                // Uses the inverse of the PanelFormScale ratio on all three axes so the panel
                // keeps its base size.
                m_objectIPPortUnlock.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                m_objectIPPortUnlock.GetComponent<RectTransform>().anchoredPosition = 
                    new Vector2(-parentObject.GetComponent<RectTransform>().rect.width / 2.0f, 0);
                // Gives the panel a reference to this GameObject.
                m_objectIPPortUnlock.GetComponent<_IP_Port_Setting_S>().gmeTcpClient = gameObject;
                Lab3D.GetChildGameObjectByName(m_objectIPPortUnlock, _Global_Data.aescrypto.decrypt("Urcp+lK1aqX9KOgE7p32V3Fh8Wo=")).GetComponent<Text>().text = _Global_Data.aescrypto.decrypt("KNr0lGGFsDKRBX4L1+k=");
                Lab3D.isMouseCtrlButton = true;
            }
        }
    }

    bool isLoadingMessage = false;

    void Update()
    {
        // isLoadingMessage is set false in Start, so this returns at once.
        if (!isLoadingMessage)
        {
            return;
        }
    }

    void OnApplicationQuit()
    {
        SocketQuit();
    }// 退出Socket()

    /// <summary>
    /// Scrambles in place. First it XORs each byte with the key, cycling the key. Then it rotates
    /// each full group of three left, so a b c becomes b c a. With _len 5, only bytes 0 to 2 are
    /// rotated and bytes 3 and 4 are only XORed.
    /// </summary>
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i;
        byte c1;
        i = 0;
        int j = 0;
        while (i < _len)
        {
            if (j >= _pwLen)
            {
                j = 0;
            }
            _data[i] ^= _pw[j++];
            i++;
        }
        i = 0;
        while (i < _len - 2)
        {
            c1 = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = c1;
            i += 3;
        }
    }

    /// <summary>
    /// Inverse of BytesLock, with the steps in reverse order. It rotates each triple right, so b c
    /// a becomes a b c, then XORs with the same cycling key.
    /// </summary>
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i;
        byte c1;
        i = 0;
        while (i < _len - 2)
        {
            c1 = _data[i + 0];
            _data[i + 0] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = c1;
            i += 3;
        }
        i = 0;
        int j = 0;
        while (i < _len)
        {
            if (j >= _pwLen)
            {
                j = 0;
            }
            _data[i] ^= _pw[j++];
            i++;
        }
    }
}
