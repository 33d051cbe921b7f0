/*
 * Listens on a UDP port for a server announcement, takes the server IP from it, and passes the IP
 * to subscribers through the static MyEvent. Start binds the port and starts a foreground receive
 * thread, plus a coroutine that polls the IsGetIP flag the thread sets. The thread accepts a
 * datagram of at least eight characters that splits on colons into exactly two parts, and keeps
 * the second part as the IP. The coroutine raises MyEvent once the flag is set, or closes the
 * socket and thread after two seconds without it; in both cases it waits two more seconds and
 * calls Start again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class ClientUDP : MonoBehaviour
{
    /// <summary>
    /// When false, Start only reschedules itself every 0.1 seconds until this becomes true.
    /// </summary>
    public static bool IsRecBroadcast = true;

    private UdpClient myUDP;//这里是客户端的UDP，用来发送数据给服务器端
    /// <summary>
    /// Copied from HelloPort when the component is constructed, so later changes to HelloPort don't
    /// reach an existing instance.
    /// </summary>
    private int helloPort = HelloPort;//这里是服务端的端口号
    // Setting: the port the teacher announces to (ServerUDP.BroadcastPort).
    public static int HelloPort = 15000;
    // Setting: the teacher's address used without an announcement; the code named 192.168.31.102.
    public static string DefaultServerIP = Environment.GetEnvironmentVariable("OBRORIO_SERVER_IP") ?? "127.0.0.1";
    /// <summary>
    /// Receive fills this with the sender's endpoint.
    /// </summary>
    private System.Net.IPEndPoint theServer;
    private Thread rcvThread;
    private byte[] receivedBytes;//接收的字节
    private string receivedString;//接收的字符串

    private string ServerIP;//获取的对象服务器IP
    public static string myNetwordID = "";//本机网络号

    /// <summary>
    /// 获取地址
    /// </summary>
    /// <param name="ServerIP"></param>
    public delegate void MyDelegate(string ServerIP);
    public static event MyDelegate MyEvent;
    /// <summary>
    /// Set by the receive thread and read by the coroutine on the main thread; it is the only
    /// handoff between them.
    /// </summary>
    bool IsGetIP = false;
    void Start()
    {
        if (IsRecBroadcast)//表示可以接收
        {
            try
            {
                // Closing any earlier client releases the port before it is bound again on a
                // restart.
                if (myUDP != null) myUDP.Close();
                myUDP = new UdpClient(helloPort);

                // A Thread can be started only once, so a new one is made whenever the old one is
                // missing or finished.
                if (rcvThread==null || !rcvThread.IsAlive)
                {
                    rcvThread = new Thread(new ThreadStart(receiveForever));
                }
                rcvThread.Priority = System.Threading.ThreadPriority.Highest;
                rcvThread.IsBackground = false;
                rcvThread.Start();
                StartCoroutine(PCCallBackMyEvent());
            }
            catch (System.Exception e)
            {
                Debug.Log(e.ToString());
                // Any failure here, such as the port already being bound, retries Start after 0.1
                // seconds.
                Invoke("Start", 0.1f);
            }
        }
        else
        {
            Invoke("Start", 0.1f);
            return;
        }
    }
    void StartClient()//成功获取Ip 自动登入
    {
        this.ServerIP = DefaultServerIP;
        if (MyEvent!=null)
        {
            MyEvent(this.ServerIP);
        }
    }


    /// <summary>
    /// 待启动时间
    /// </summary>
    private float StartTime;
    /// <summary>
    /// 目标时间
    /// </summary>
    private float TargetTime = 2;
    /// <summary>
    /// 偏移时间
    /// </summary>
    private float offsetTime = 0;

    IEnumerator CallBackMyEvent()
    {
        StartTime = Time.time;
        // 等待获取IP
        do
        {
            yield return new WaitForEndOfFrame();
        }
        while (IsGetIP == false);
        if (MyEvent != null)
        {
            // 通知获取IP
            MyEvent(this.ServerIP);
        }
    }
    IEnumerator PCCallBackMyEvent()
    {
        StartTime = Time.time;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (IsGetIP)
            {
                if (MyEvent != null)
                {
                    // 通知获取IP
                    MyEvent(this.ServerIP);
                }
                break;
            }
            // Example: with StartTime 10.0, the first frame after 12.0 with no IP closes the
            // socket and thread.
            offsetTime = Time.time - StartTime;
            if (offsetTime > TargetTime)
            {
                // 超时没有获取到直接 关闭接收
                OnDestroy();
                break;
            }
        }
        // Reached after both success and timeout, so listening restarts two seconds later either
        // way.
        yield return new WaitForSeconds(2f);
        Start();
    }

    /// <summary>
    /// 开启接收线程
    /// </summary>
    void receiveForever()
    {
        while (true)
        {
            try
            {
                Debug.Log("准备接收数据");
                // Blocks until a datagram arrives on the hello port.
                receivedBytes = myUDP.Receive(ref theServer);
                receivedString = System.Text.Encoding.Default.GetString(receivedBytes, 0, receivedBytes.Length);
                Debug.Log(receivedString);
                if (receivedString.Length >= 8)
                {
                    string[] arry = receivedString.Split(':');
                    if (arry.Length==2)
                    {
                        ServerIP = arry[1];
                        IsGetIP = true;
                        //关闭线程
                        rcvThread.Abort();
                    }
                }
            }
            catch (System.Exception err)
            {
                Debuger.Log(DateTime.Now + "获取IP失败" + err.Message + "重试中...");
            }
            // After each datagram or error the loop pauses one second before receiving again.
            Thread.Sleep(1000);
        }
    }

    /// <summary>
    /// 尝试开启监听
    /// </summary>
    /// <returns></returns>
    private bool TryOpenUDP()
    {
        try
        {
            if (myUDP == null)
            {
                myUDP = new UdpClient(helloPort);
            }
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// 当退出的时候关闭线程
    /// </summary>
    private void OnDestroy()
    {
        // Runs both when Unity destroys the component and on the coroutine's timeout.
        if (myUDP != null)
        {
            if (rcvThread!=null)
            {
                rcvThread.Abort();
            }
            myUDP.Close();
        }
    }
}
