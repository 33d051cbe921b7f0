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

    void Start()
    {
        StartCoroutine(TryStartUDP());
    }

    IEnumerator TryStartUDP()
    {
        // Socket setup waits one frame end, so it never runs inside Start itself.
        yield return new WaitForEndOfFrame();
        if (CheckOpenUDP())
        {
            StartUDP();
        }
    }

    private bool CheckOpenUDP()
    {
        try
        {
            // Binding port 15000 throws if the port is taken; returning false then skips
            // broadcasting and the timer entirely.
            if (myUDP == null) myUDP = new UdpClient(15000);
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
        myIPString = "203.0.113.1";
        strTemp = myIPString.Split('.');

        myIPEndPoint = new IPEndPoint(IPAddress.Parse("255.255.255.255"), 15000);
        try
        {
            if (myUDP == null) myUDP = new UdpClient(15000);
            if (myIPEndPoint == null) myIPEndPoint = new IPEndPoint(IPAddress.Parse("255.255.255.255"), 15000);
            if (myUDP != null)
            {
                myBroadcastBytes = Encoding.Default.GetBytes(myNetwordID + ":" + myIPString);
                myUDP.Send(myBroadcastBytes, myBroadcastBytes.Length, myIPEndPoint);
            }
        }
        catch (Exception)
        {
        }

        // Elapsed runs on a thread-pool thread, not Unity's main thread, so OnTimer1 must avoid
        // Unity APIs other than logging.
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
        try
        {
            if (myUDP == null) myUDP = new UdpClient(15000);
            if (myIPEndPoint == null) myIPEndPoint = new IPEndPoint(IPAddress.Parse("255.255.255.255"), 15000);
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
