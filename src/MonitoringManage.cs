using OBRORIO;
using OBRORIO.NetWork;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class MonitoringManage : MonoBehaviour
{
    private MonitoringData md;
    public MonitoringServerData msd;

    private UdpClient net;
    private Thread thread;
    private byte[] receivedBytes;

    private OBRORIO_C_Login cLogin;

    private IPEndPoint serverIpEndPoint;
    private IPEndPoint sendPla;

    void Start()
    {
        if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Server)
        {
            InitServerUDP();
        }
    }
    private OBRORIO_C_Login CLogin
    {
        get
        {
            if (!cLogin)
            {
                cLogin = GameObject.Find(OBRORIO_Client.instance.LabelTypeDecrypt(130348))
                    .GetComponent<OBRORIO_C_Login>();
            }
            return cLogin;
        }
    }
    private void InitCleintUDP()
    {
        try
        {
            if (net == null)
            {
                net = new UdpClient();
                serverIpEndPoint = new IPEndPoint(IPAddress.Parse(CLogin.ServerIP), 15010);
                StartMonitoring();
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }
    private void ClientToServerSend(byte[] bytes)
    {
        try
        {
            if (net != null)
            {
                net.Send(bytes, bytes.Length, serverIpEndPoint);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    void Update()
    {
        if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Client)
        {
            MonitoringDataUpdate();
            MonitroingStaticUpdate();
        }
    }

    void SendTextureEvent(byte[] bytes)
    {
        ClientToServerSend(bytes);
    }

    void MonitoringDataUpdate()
    {
        if (md == null)
        {
            md = OBRORIO_OBRORIO.LCamera.gameObject.AddComponent<MonitoringData>();
            md.eves += SendTextureEvent;
        }
    }
    void MonitroingStaticUpdate()
    {
        if (OBRORIO_Client.ClientInfo.IsMonitor)
        {
            Connect();
        }
        else
        {
            ConnectBack();
        }
    }
    private void Connect()
    {
        InitCleintUDP();
    }
    private void ConnectBack()
    {
        try
        {
            if (net != null)
            {
                EndMonitoring();
                net.Close();
                net = null;
            }
        } catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }
    public void StartMonitoring()
    {
        if (md != null)
        {
            md.isStart = true;
        }
    }
    public void EndMonitoring()
    {
        if (md != null)
        {
            md.isStart = false;
        }
    }

    private void InitServerUDP()
    {
        try
        {
            net = new UdpClient(15010);
            thread = new Thread(new ThreadStart(ReceiveData));
            thread.Priority = ThreadPriority.Highest;
            thread.IsBackground = false;
            thread.Start();
        } catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
            throw;
        }
    }

    private void ReceiveData()
    {
        while (true)
        {
            try
            {
                receivedBytes = net.Receive(ref sendPla);
                if (receivedBytes.Length > 1000)
                {
                    msd.AddImage(receivedBytes);
                }
                Thread.Sleep(0);
            }
            catch (System.ObjectDisposedException)
            {
                return;
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
    }

    public void OnDestroy()
    {
        try
        {
            if (net != null)
            {
                net.Close();
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }
}
