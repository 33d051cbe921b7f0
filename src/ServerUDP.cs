/*
 * Announces this machine over UDP. Start defers to a coroutine that binds a UdpClient to LocalPort
 * after the first frame ends. Only if that bind succeeds does it send one announcement at once and
 * then repeat it every 500 ms from a timer. Each datagram is the text myNetwordID + ":" + the
 * announced address, sent to BroadcastIP:BroadcastPort. OnDestroy stops the timer and closes the
 * socket.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using UnityEngine;

public class ServerUDP : MonoBehaviour
{
    private UdpClient myUDP;

    private string myIPString;
    private byte[] myBroadcastBytes;
    private IPEndPoint myIPEndPoint;
    private System.Timers.Timer timer1;
    public static string myNetwordID = "WPTD_Network";
    // Settings: the address announced and the address and port announced to. Every run points them
    // at this machine (127.0.0.1) unless OBRORIO_ANNOUNCE_IP / OBRORIO_BROADCAST_IP name others; the
    // code named 203.0.113.1 and the broadcast 255.255.255.255. LocalPort 0 takes a free port.
    public static string AnnouncedIP = Environment.GetEnvironmentVariable("OBRORIO_ANNOUNCE_IP") ?? "127.0.0.1";
    public static string BroadcastIP = Environment.GetEnvironmentVariable("OBRORIO_BROADCAST_IP") ?? "127.0.0.1";
    public static int LocalPort = 15000;
    public static int BroadcastPort = 15000;

    void Start()
    {
        StartCoroutine(TryStartUDP());
    }

    IEnumerator TryStartUDP()
    {
        yield return new WaitForEndOfFrame();
        if (CheckOpenUDP())
        {
            StartUDP();
        }
    }

    /// <summary>
    /// Returns false when LocalPort cannot be bound, for example when another instance already
    /// holds 15000; then no announcement or timer is ever started.
    /// </summary>
    private bool CheckOpenUDP()
    {
        try
        {
            if (myUDP == null) myUDP = new UdpClient(LocalPort);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private void StartUDP()
    {
        string[] strTemp;
        myIPString = AnnouncedIP;
        strTemp = myIPString.Split('.');

        myIPEndPoint = new IPEndPoint(IPAddress.Parse(BroadcastIP), BroadcastPort);
        try
        {
            if (myUDP == null) myUDP = new UdpClient(LocalPort);
            if (myIPEndPoint == null) myIPEndPoint = new IPEndPoint(IPAddress.Parse(BroadcastIP), BroadcastPort);
            if (myUDP != null)
            {
                // With the default ID the payload is "WPTD_Network:" followed by AnnouncedIP, and
                // Encoding.Default makes the bytes depend on the platform's default encoding.
                myBroadcastBytes = Encoding.Default.GetBytes(myNetwordID + ":" + myIPString);
                myUDP.Send(myBroadcastBytes, myBroadcastBytes.Length, myIPEndPoint);
            }
        }
        catch (Exception)
        {
        }

        // AutoReset keeps the 500 ms timer firing until Stop, and its Elapsed handler runs on a
        // thread-pool thread rather than Unity's main thread.
        timer1 = new System.Timers.Timer(500);
        timer1.Elapsed += new ElapsedEventHandler(OnTimer1);
        timer1.AutoReset = true;
        timer1.Start();
    }

    void StopBroadcast()
    {
        if (timer1 != null) timer1.Stop();
        if (myUDP != null) myUDP.Close();
    }

    /// <summary>
    /// 循环广播
    /// </summary>
    private void OnTimer1(object sender, System.Timers.ElapsedEventArgs e)
    {
        // A failure in one tick is only logged, and the timer still calls this again on the next
        // tick.
        try
        {
            if (myUDP == null) myUDP = new UdpClient(LocalPort);
            if (myIPEndPoint == null) myIPEndPoint = new IPEndPoint(IPAddress.Parse(BroadcastIP), BroadcastPort);
            if (myUDP != null)
            {
                myBroadcastBytes = Encoding.Default.GetBytes(myNetwordID + ":" + myIPString);
                myUDP.Send(myBroadcastBytes, myBroadcastBytes.Length, myIPEndPoint);
            }

        }
        catch (System.Exception ex) { Debuger.Log("广播出错：" + ex.Message); }

    }

    /// <summary>
    /// Stopping the timer before closing the socket keeps later ticks from sending on a closed
    /// client.
    /// </summary>
    void OnDestroy()
    {
        if (timer1 != null) timer1.Stop();
        if (myUDP != null) myUDP.Close();
    }

}
