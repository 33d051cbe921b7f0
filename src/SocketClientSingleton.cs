using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using LitJson;

public class SocketClientSingleton : Baidu.VR.Singleton<SocketClientSingleton> {
	/// <summary>
	/// 退出标志
	/// </summary>
	public static volatile bool exitFlag = false;

	/// <summary>
	/// 产品ID
	/// </summary>
	private string productId;

	/// <summary>
	/// 动作的回调。
	/// </summary>
	private OnActionNotifyDelegate onActionNotify = null;

	/// <summary>
	/// The socket.
	/// </summary>
	TcpClient socket;

	/// <summary>
	/// Timeout_time limit time
	/// 默认超时时间设置为2秒钟
	/// </summary>
	public int Timeout_milliseconds = 2000;

	/// <summary>
	/// 尝试连接的次数
	/// 默认总共尝试连接5次
	/// </summary>
	public int ConnectTryTime = 5;

	/// <summary>
	/// The remote E.
	/// </summary>
	IPEndPoint remoteEP = null;

	/// <summary>
	/// The target ip.
	/// </summary>
	string targetIp;

	/// <summary>
	/// The target port.
	/// </summary>
	int targetPort;

	/// <summary>
	/// The thread running.
	/// </summary>
	ThreadRunning threadRunning;

	/// <summary>
	/// The target ip.
	/// </summary>
	public string TargetIP {
		get { return targetIp; }
		set { targetIp = value; }
	}

	/// <summary>
	/// The target port.
	/// </summary>
	public int TargetPort {
		get { return targetPort; }
		set { targetPort = value; }
	}
	
	public void SetTarget(string ip,int port)
	{
		targetIp = ip;
		targetPort = port;
	}

	/// <summary>
	/// The basic message info.
	/// </summary>
	private class SocketMesgInfo
	{
		/// <summary>
		/// The info.
		/// </summary>
		public string info;
	}

	/// <summary>
	/// The socket thread.
	/// </summary>
	Thread socketThread;

	/// <summary>
	/// The exiting.
	/// </summary>
	bool exiting = false;

	/// <summary>
	/// The message queue.
	/// </summary>
	Queue<SocketMesgInfo> msgQueue = new Queue<SocketMesgInfo>();

	/// <summary>
	/// The stream.
	/// </summary>
	NetworkStream stream = null;

	/// <summary>
	/// Sockets the is online.
	/// </summary>
	/// <returns><c>true</c>, if is online was sockets ised, <c>false</c> otherwise.</returns>
	/// <param name="c">C.</param>
	bool socketIsOnline(TcpClient c)
	{
		// Poll with SelectRead is true when data is waiting or when the peer has closed, so
		// readable with nothing available means the peer has gone. The Poll timeout is 50
		// microseconds.
		return !((c.Client.Poll(50, SelectMode.SelectRead) && c.Client.Available == 0) || !c.Client.Connected);
	}

	/// <summary>
	/// The socket running.
	/// </summary>
	void SocketRunning()
	{
		ResetSocket();
		//-------------------------------------------------
		if (ConnectTryTime == 0) {
			Debug.Log ("SocketClient.线程，端：IP地址不正确！！" );
			return;
		}

		// targetIp must be a literal IP address, because IPAddress.Parse does not resolve host
		// names.
		IPAddress point = IPAddress.Parse(targetIp);
		remoteEP = new IPEndPoint(point, targetPort);
		//-------------------------------------------------

		Debug.Log ("SocketClient.start socket client! to "+remoteEP.ToString());
        try
		{
			do
			{
				// A negative ConnectTryTime retries forever, and n makes exactly n attempts before
				// throwing. For example, 5 gives 5 tries. The count starts again after each
				// disconnect.
				int tryTime = ConnectTryTime;
				while(socket == null) {
					socket = new TcpClient();
					//初始化一个客户端线程，第一个参数调用的唯一一个共享方法就是Connect，还有就是把开始线程这语句代码改成非异步的，为了更简单一些，确认是Connect方法不是永远阻
					Thread connect = new Thread(new ThreadStart(this.ConnectSocket));
					connect.Start();
					
                    if(Timeout_milliseconds > 0)
					    connect.Join(Timeout_milliseconds);
					else
						connect.Join();

					try{
						if(connect!=null&&connect.IsAlive){
							connect.Abort();
						}
					}catch{}
					
					if (socket == null || !socket.Connected) {
						ResetSocket();
                        
						if (tryTime < 0) {
							continue;
						}else if (tryTime > 1) {
							tryTime --;
							continue;
						}else{
							tryTime = 0;
							throw new Exception ("SocketClient.与Web服务器连接超时");
						}
					}
					break;
				}
		        Debug.Log("SocketClient.Connect " + remoteEP.ToString());
		
				stream = socket.GetStream();
		        
				// The first frame after each connect identifies this client by productId.
				sendConnectedMessage (stream);

				//---------------------
				while(true)
				{
                    if(!socketIsOnline(socket)){
						Debug.Log(" socket is off line");
						break;
					}

					// Incoming frames are drained first, then at most one queued outgoing message
					// is sent every 500 ms.
					while (streamDataAvailable(stream)) {
						solveReadFromStream(stream);
					}

					SocketMesgInfo mesg = getNextMesgInfo();
					if(mesg !=null){
						solveMesgInfo(mesg);
					}else if (exiting){
						SetExitFlag();
					}

					Thread.Sleep (500);
				}
		        //---------------------

		        try{
					// After a disconnect the unsent messages are dropped and the outer loop
					// reconnects.
					clearMessageInfo();
					if(stream !=null){
						stream.Close();
						stream = null;
					}
		            ResetSocket();
				}catch{}
			}while(true);
		}catch (ArgumentNullException ae){
			Debug.LogErrorFormat("SocketClient.ArgumentNullException : {0}", ae.ToString());
		}catch (SocketException se){
			Debug.LogErrorFormat("SocketClient.SocketException : {0}",se.ToString());
			SetExitFlag();
		}catch(Exception e){
			Debug.LogError(e.ToString());
			SetExitFlag();
		}finally{
			SetExitFlag();
		}
		try{
			ResetSocket();
		}catch{}
		return;
	}

	/// <summary>
	/// Gets the info.
	/// </summary>
	/// <returns>The info.</returns>
	SocketMesgInfo getNextMesgInfo(){
		SocketMesgInfo mesg = null;
		
		//multithreading   
		lock (msgQueue) {  
			if (msgQueue.Count > 0)
			{
				mesg = msgQueue.Dequeue();
            }
        }
		return mesg;
	}

	/// <summary>
	/// Clears the message info.
	/// </summary>
	void clearMessageInfo(){
		msgQueue.Clear ();
	}

	/// <summary>
	/// Solves the read from stream.
	/// </summary>
	/// <returns><c>true</c>, if read from stream was solved, <c>false</c> otherwise.</returns>
	/// <param name="stream">Stream.</param>
	bool solveReadFromStream(NetworkStream stream){
		bool result = false;
		do{
			string json = readFromStream (stream);

			if (json == null) {
				// A null read means the stream ended, so the exit flag is raised and true is
				// returned.
				result = true;
				SetExitFlag();
				break;
			}
			if (string.IsNullOrEmpty (json))
				break;
			
			try{
				SocketData m = JsonMapper.ToObject<SocketData>(json);

				if (m.command != null) {
					if (m.command == "mesg") {
						Debug.Log("SocketClient.receive mesg command");
						result = true;
						// Callbacks are run on the Unity main thread through Loom, never on the
						// socket thread.
						Loom.QueueOnMainThread (()=>{
							this.ActionNotify("exit", string.Empty, string.Empty);
							this.PrepareToExit();
						});
					}
				} else if (m.action != null) {
					JsonData data = JsonMapper.ToObject(json);

					string mesgData;
                    // The key is checked before indexing so that a message without "data" passes
                    // an empty string.
                    if (((System.Collections.IDictionary)data).Contains("data") && data["data"] != null)
                    {
                        mesgData = data["data"].ToJson();
                    }
                    else
                    {
                        mesgData = string.Empty;
                    }

					//电脑端向Unity客户端发送消息
					Loom.QueueOnMainThread (()=>{
						this.ActionNotify(m.action,json,mesgData);
					});
				}
			}catch(Exception e){
				Debug.LogError (e);
			}
		}while(false);
		return result;
	}

	/// <summary>
	/// Solves the message info.
	/// </summary>
	/// <param name="mesgInfo">Mesg info.</param>
	void solveMesgInfo(SocketMesgInfo mesgInfo){
		writeToStream (stream, mesgInfo.info);
	}

	/// <summary>
	/// Sends the connected message.
	/// </summary>
	/// <param name="stream">Stream.</param>
	void sendConnectedMessage(NetworkStream stream){
		JsonData data = new JsonData();
		data["command"] = "connected";
		data["productId"] = this.productId;
		writeToStream (stream, data.ToJson());
		data.Clear();
	}

	/// <summary>
	/// Writes to stream.
	/// </summary>
	/// <param name="stream">Stream.</param>
	/// <param name="message">Message.</param>
	private void writeToStream(NetworkStream stream,string message){
        int length;
		int a,b,c,d;
		byte[] sendbytes;		
        sendbytes = System.Text.Encoding.UTF8.GetBytes(message);
        length = sendbytes.Length;

        d = (length & 0xff);
        c = ((length & 0xff00) >> 8);
        b = ((length & 0xff0000) >> 16);
        // The top byte is masked with 0x7f, so the high bit of the header is always clear. For
        // example, a length of 300 is sent as 00 00 01 2C.
        a = ((length & 0x7f000000) >> 24);

        stream.WriteByte((byte)a);
        stream.WriteByte((byte)b);
        stream.WriteByte((byte)c);
        stream.WriteByte((byte)d);

        stream.Write(sendbytes, 0, length);
	}

	/// <summary>
	/// Streams the data available.
	/// </summary>
	/// <returns><c>true</c>, if data available was streamed, <c>false</c> otherwise.</returns>
	/// <param name="stream">Stream.</param>
	bool streamDataAvailable(NetworkStream stream){
		return stream.DataAvailable;
	}

	/// <summary>
	/// Reads from stream.
	/// </summary>
	/// <returns>The from stream.</returns>
	/// <param name="stream">Stream.</param>
	private string readFromStream(NetworkStream stream){		
		string result = string.Empty;
        int value;
        int bytes = 0;
		int headerIndex = 0;
		while (headerIndex < 4)
		{
			value = stream.ReadByte();
			// End of stream inside the header returns null, which the caller treats as a
			// disconnect.
			if (value == -1)
				return null;
			// The header is read big-endian, the opposite of how writeToStream builds it. For
			// example, 00 00 01 2C gives 300.
			bytes = (bytes << 8) + value;
			headerIndex++;
		}
		// A zero-length frame, or a header with the high bit set, gives an empty string, which the
		// caller skips.
		if (bytes <= 0)
			return result;

		int blockSize = 1024;
		byte[] block = new byte[blockSize];
		int read_bytes = 0;
		//接收的剩余总字节数
		int recv_left = bytes;

		using (System.IO.MemoryStream read_buf_ = new System.IO.MemoryStream(Math.Min(bytes, blockSize)))
		{
			while (recv_left > 0)
			{
				int recv_bytes = stream.Read(block, 0, Math.Min(blockSize, recv_left));
				if (recv_bytes <= 0)
				{
					break;
				}
				read_buf_.Write(block, 0, recv_bytes);
				read_bytes += recv_bytes;
				recv_left -= recv_bytes;
			}
			// A body cut short by end of stream also gives an empty string. GetBuffer may be
			// longer than the data, so only read_bytes bytes are decoded.
			if (read_bytes == bytes)
			{
				result = System.Text.Encoding.UTF8.GetString(read_buf_.GetBuffer(), 0, read_bytes);
			}
		}
		return result;
	}

	void ConnectSocket() {
		lock (socket) {
			try {
				// This only connects an unconnected client with an endpoint set. Failures are
				// logged, so the caller sees the socket as not connected.
				if (socket != null && !socket.Connected && remoteEP != null) {
					socket.Connect (remoteEP);
				}
			} catch (Exception e) {
                Debug.LogError (e);
			}
		}
	}

	/// <summary>
	/// Resets the socket.
	/// </summary>
	void ResetSocket() {
		if(socket != null){
			socket.Close();
			socket = null;
		}
	}
	/// <summary>
	/// Starts the connect.
	/// </summary>
	/// <param name="action">Action.</param>
	public void Start(string name,OnActionNotifyDelegate action,int SocketConnectTryTime, int ConnectingTimeout){
		this.ConnectTryTime = SocketConnectTryTime;
		this.Timeout_milliseconds = ConnectingTimeout;
		Start (name, action);
	}
	/// <summary>
	/// Starts the connect.
	/// </summary>
	/// <param name="action">Action.</param>
	public void Start(string name,OnActionNotifyDelegate action){
		productId = name;
		onActionNotify = action;
		socket = new TcpClient();
		threadRunning += SocketRunning;
		socketThread = new Thread(new ThreadStart(threadRunning.Invoke));
		socketThread.IsBackground = true;
		socketThread.Start();

		Debug.Log("socket Start!");
	}

	/// <summary>
	/// Closes the socket.
	/// </summary>
	public void closeSocket(){
		try{
			if(socketThread!=null){
				socketThread.Abort();
				socketThread = null;
			}
		}catch(Exception e){
			Debug.LogError(e);
		}

		try{
			ResetSocket();
		}catch(Exception e){
			Debug.LogError(e);
		}
	}

	public void reportStatus(string status){
		lock (msgQueue) {
			SocketMesgInfo mesg = new SocketMesgInfo();
			mesg.info = status;
			// The socket thread picks this up and sends it on a later cycle.
			msgQueue.Enqueue (mesg);
		}
	}

	/// <summary>
	/// Sets the exit flag.
	/// </summary>
	void SetExitFlag(){
		// exitFlag is static and volatile because it is set on the socket thread and read by other
		// threads.
		exitFlag = true;
	}

	/// <summary>
	/// Prepares to exit.
	/// </summary>
	void PrepareToExit(){
		// While the socket thread is alive, exit is deferred until the outgoing queue drains.
		if (socketThread != null && socketThread.IsAlive) {
			exiting = true;
		} else {
			SetExitFlag();
		}
	}

	/// <summary>
	/// Actions the notify.
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="json">Json.</param>
	/// <param name="data">Data.</param>
	void ActionNotify(string action,string json , string data){
		if (onActionNotify != null) {
			onActionNotify (action, json, data);
		}
		Debug.Log ("action:" + action + ";data:" + data);
	}

	/// <summary>
	/// Raises the action notify event.
	/// </summary>
	/// <param name="action">Action.</param>
	/// <param name="json">Json.</param>
	/// <param name="data">Data.</param>
	public delegate void OnActionNotifyDelegate(string action,string json,string data);

	delegate void ThreadRunning();
}
