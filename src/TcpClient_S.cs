/*
 * Connects to a TCP server on a worker thread and sets the Lab3D flags from the server's replies.
 * Awake may replace the inspector's address and port with values from a file. Start then calls
 * InitSocket, which starts a thread running SocketReceive. That thread connects, reads a greeting,
 * and then loops: it reverses BytesLock on each reply using the key in strPW and checks the text.
 * iState and the Lab3D fields are written from that worker thread. OnDestroy and OnApplicationQuit
 * stop the thread and close the socket.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;
using System.Linq;
using System.Net;

public class TcpClient_S : MonoBehaviour {
	Socket clientSocket;

	IPAddress ip;
	IPEndPoint ipEnd;

	string recvStr;
	string sendStr;
	byte[] recvData = new byte[1024];
	byte[] sendData;

	string strPW;

	int recvLen;

	Thread connectThread;

	public string strIP;
	public string strPort;

	public float fTimeInitSocket;
	public float fTimeSocketConneted;

	/// <summary>
	/// In this class, SocketConnet sets 1, SocketReceive sets 3 or 4, and SocketQuit sets 0; the
	/// value 2 is not assigned here.
	/// </summary>
	public int iState = 0;	//0:没打开,1:网络打开,2:初始化成功,3.登陆成功,4.关闭或卸载
	public bool bSocketConnected = false;

	float fSource;

	bool isModuleOpened = false;

	bool isCloseQJX = false;

	public delegate void Fun();
	public event Fun evt_CreateDialog;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitSocket()
	{
		// SocketConnet clears this message only if it still holds the same string, so any message
		// written in the meantime is kept.
		Lab3D.strDebug = AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f0);

		fTimeInitSocket = Time.realtimeSinceStartup;

		// IPAddress.Parse and int.Parse throw on bad input, and they do so here on the main
		// thread, before any thread starts.
		ip = IPAddress.Parse(strIP);

		//定义ip
		ipEnd = new IPEndPoint(ip, int.Parse(strPort));

		//开启一个线程连接，必须的，否则主线程卡死
		connectThread = new Thread(new ThreadStart(SocketReceive));
		connectThread.Start();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SocketConnet()
	{
		// On a reconnect, the old socket is closed before a new one replaces it.
		if (clientSocket != null)
		{
			clientSocket.Close();
		}

		clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);//define socket type, must be defined in thread

		clientSocket.Connect(ipEnd);

		// The first packet is a greeting; it is decoded as plain UTF-8, is not run through
		// BytesUNLock, and is not checked.
		recvLen = clientSocket.Receive(recvData);
		recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

		bSocketConnected = true;
		iState = 1;

		if (Lab3D.strDebug == AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f0))
		{
			Lab3D.strDebug = string.Empty;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SocketSend(string sendStr)
	{
		string sendString = sendStr.Trim();
		byte[] src_data = Encoding.UTF8.GetBytes(sendString);
		// The frame is a zero byte followed by the trimmed UTF-8 text; for example, "ab" is sent
		// as 00 61 62.
		byte[] send_data = new byte[src_data.Length + 1];
		send_data[0] = (byte)0;
		System.Buffer.BlockCopy(src_data, 0, send_data, 1, src_data.Length);

		clientSocket.Send(send_data);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SocketReceive()
	{
		SocketConnet();

		byte[] recvData_UnLock;
		while (true)
		{
			// Each read takes at most 1024 bytes, and the check below treats each read as one
			// whole reply.
			recvData = new byte[1024];
			recvLen = clientSocket.Receive(recvData);

			// Receive returns 0 when the server has closed the connection, so the loop reconnects
			// and waits again.
			if (recvLen == 0)
			{
				SocketConnet();
				continue;
			}

			float fQJX_JaoDu;
			string QJX_JaoDuTmp;

			float fHuoJian;

			DateTime nowtime;
			string strtime;

			recvData_UnLock = Encoding.UTF8.GetBytes(strPW);

			BytesUNLock( recvData, recvLen, recvData_UnLock, recvData_UnLock.Length );

			recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

			if (recvStr.Contains(AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f1)))			//已挂载初始化,加载插件及脚本
			{
				iState = 3;
				Lab3D.isUnlocked = true;

				// Takes the text after the last marker. If the marker is missing, LastIndexOf
				// gives -1, so the start is 0 and the length is Length - (-1) - 1 = Length, which
				// yields the whole string.
				QJX_JaoDuTmp = recvStr.Substring(recvStr.LastIndexOf(AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f2)) + 1, recvStr.Length - recvStr.LastIndexOf(AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f2)) - 1);

				nowtime = DateTime.Now;
				strtime = nowtime.ToString(AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f4));

				// Takes the characters at index 7 and 8 of the formatted time; Substring throws if
				// the text is shorter than 9 characters.
				strtime = strtime.Substring(7, 2);

				if (float.TryParse(strtime, out fHuoJian) && float.TryParse(QJX_JaoDuTmp, out fQJX_JaoDu))
				{
					// The reply passes when it is within 1e-5 of sin(fHuoJian / 38 × fSource). For
					// example, with fHuoJian 19 and fSource 2, the expected value is sin(1) ≈
					// 0.84147.
					if (Mathf.Abs(fQJX_JaoDu - Mathf.Sin(fHuoJian / 38 * fSource)) < 0.00001)				//正确
					{
						isModuleOpened = true;
						Lab3D.isNetPassed = true;
					}
					else if (fQJX_JaoDu == -10002f)
					{
						Lab3D.strDebug = AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f12);
						isModuleOpened = false;
						Lab3D.isUnlocked = false;
						isCloseQJX = true;
					}
					else
					{
						Lab3D.strDebug = AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f37);
						isModuleOpened = false;
						Lab3D.isUnlocked = false;
						isCloseQJX = true;
					}
				}
				else
				{
					Lab3D.strDebug = AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f5);
					isModuleOpened = false;
					Lab3D.isUnlocked = false;
					isCloseQJX = true;
				}
			}
			else
			{
				// A reply without the marker locks the lab and sets state 4, but the loop keeps
				// reading.
				iState = 4;
				Lab3D.strDebug = AppRes.eighth.SRjMr0JuWHGrgdtFiF.P4cJQHORQSP_b(AppRes.f37);
				isModuleOpened = false;
				Lab3D.isUnlocked = false;
				isCloseQJX = true;
			}
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SocketQuit()
	{
		if (connectThread != null)
		{
			// The worker would otherwise stay blocked in Receive, so it is stopped before the
			// socket is closed.
			connectThread.Interrupt();
			connectThread.Abort();
		}
		if (clientSocket != null)
		{
			clientSocket.Close();
			clientSocket = null;
		}

		iState = 0;
	}

	#region MonoBehaviour functions
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		// The address and port that _IP_Port_Setting_S saved, one a line, replace the inspector's.
		string strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "\\Lab3D_Ip_Port.ini";
		// With no file, the inspector values stay. A file with fewer than two lines makes the
		// index throw.
		if (File.Exists(strPath))
		{
			string[] lines = File.ReadAllLines(strPath);
			strIP = lines[0];
			strPort = lines[1];
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		InitSocket();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnDestroy()
	{
		SocketQuit();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnApplicationQuit()
	{
		SocketQuit();
	}
	#endregion


#region byteXOR
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BytesLock(byte[] _data,int _len, byte[] _pw, int _pwLen)
	{
		int pw_index = 0;

		// The key repeats across the data; with a 3-byte key and 5 bytes of data, the key indexes
		// used are 0, 1, 2, 0, 1.
		for (int j = 0; j < _len; j++)
		{
			if (pw_index >= _pwLen)
			{
				pw_index = 0;
			}

			_data[j] ^= _pw[pw_index++];
		}

		// Each full triple rotates left, so (a, b, c) becomes (b, c, a); 1 or 2 trailing bytes are
		// left as they are. With a length of 5, only bytes 0 to 2 move.
		for (int i = 0; i < _len - 2; i += 3)
		{
			byte t = _data[i];
			_data[i] = _data[i + 1];
			_data[i + 1] = _data[i + 2];
			_data[i + 2] = t;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
	{
		byte t = 0;
		// Undoes BytesLock in reverse order. First it rotates each triple back, so (b, c, a)
		// becomes (a, b, c). Then it XORs with the same key, since XOR with the same byte undoes
		// itself.
		for (int j = 0; j < _len - 2; j = j + 3)
		{
			t = _data[j];
			_data[j] = _data[j + 2];
			_data[j + 2] = _data[j + 1];
			_data[j + 1] = t;
		}

		int pw_index = 0;
		for (int i = 0; i < _len; i++)
		{
			if (pw_index >= _pwLen)
			{
				pw_index = 0;
			}
			_data[i] ^= _pw[pw_index++];
		}
	}
#endregion

}
