// Stand-in for the classroom network SDK (Assets.NetService), which no registry serves. It carries
// the messages for real over TCP: the teacher (init(1)) listens on bindIp:port, each student
// (init(2)) connects to ip:port, says who it is (its MAC address) and reconnects when the line
// drops. A frame is a 4-byte length and UTF-8 JSON {"k":kind,"id":n,"p":protocol,"d":parameter}.
// "Call" waits for the reply that the receiver's ServiceCall returns, "Let" does not. Network
// threads only queue what arrives; update() (each frame, on the main thread) hands it on.
// Settings: OBRORIO_NET_PORT and OBRORIO_NET_BIND (environment), or the static fields.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Assets.MessageLib;
using Data;

namespace Assets.NetService
{
    public interface ServiceCall
    {
        JSONObject access(Message msg);
    }

    /// <summary>A student's connection as the teacher sees it, with the roster entry of its machine.</summary>
    public class StudentSession : Session
    {
        readonly StudentBean student;
        internal readonly NetSDKManager.Link link;

        internal StudentSession(string ip, string mac, StudentBean student, NetSDKManager.Link link) : base(ip, mac)
        {
            this.student = student;
            this.link = link;
        }

        public StudentBean getStudent() { return student; }
    }

    public static class NetSDKManager
    {
        /// <summary>The teacher's address that a student connects to.</summary>
        public static string ip = "127.0.0.1";
        /// <summary>The teacher's port; 0 lets the teacher pick a free one and write it here.</summary>
        public static int port = int.TryParse(Environment.GetEnvironmentVariable("OBRORIO_NET_PORT"), out int p) ? p : 17010;
        /// <summary>The address the teacher listens on.</summary>
        public static string bindIp = Environment.GetEnvironmentVariable("OBRORIO_NET_BIND") ?? "127.0.0.1";
        /// <summary>This machine's id that a student sends at login: its first network card's address.</summary>
        public static string mac = LocalMac();
        /// <summary>The student's screenshots, which the teacher lists and fetches.</summary>
        public static string imagePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Screenshot");
        /// <summary>Where the teacher keeps the images fetched from students.</summary>
        public static string downloadPath = Path.Combine(UnityEngine.Application.persistentDataPath, "StudentImages");
        /// <summary>Pause before a student tries again to reach the teacher (milliseconds).</summary>
        public static int retryMilliseconds = 1000;

        const string ThumbnailProtocol = "NetSDK.GetThumbnailList";
        const string ImageProtocol = "NetSDK.GetImage";

        static readonly Dictionary<string, ServiceCall> services = new Dictionary<string, ServiceCall>();
        static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
        static readonly Dictionary<int, Action<Message>> pending = new Dictionary<int, Action<Message>>();
        static readonly List<StudentSession> students = new List<StudentSession>();
        static int nextId;

        static Action<Message> studentConnect, studentDisConnect, myselfConnect, myselfDisConnect;
        static TcpListener listener;
        static Link teacher;
        static Thread clientThread;
        static volatile bool running;

        public static void RegistStudentConnect(Action<Message> call) { studentConnect = call; }
        public static void RegistStudentDisConnect(Action<Message> call) { studentDisConnect = call; }
        public static void RegistMyselfConnect(Action<Message> call) { myselfConnect = call; }
        public static void RegistMyselfDisConnect(Action<Message> call) { myselfDisConnect = call; }

        public static void registCall(string protocol, ServiceCall service)
        {
            lock (services) services[protocol] = service;
        }

        /// <summary>1 starts the teacher's listener, 2 the student's connection to <see cref="ip"/>.</summary>
        public static void init(int type)
        {
            running = true;
            if (type == 1)
            {
                listener = new TcpListener(IPAddress.Parse(bindIp), port);
                listener.Start();
                port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var accept = new Thread(() => Accept(listener)) { IsBackground = true, Name = "NetSDK teacher" };
                accept.Start();
            }
            else if (type == 2)
            {
                string host = ip;
                int to = port;
                clientThread = new Thread(() => Connect(host, to)) { IsBackground = true, Name = "NetSDK student" };
                clientThread.Start();
            }
        }

        /// <summary>Hands on what arrived since the last call: logins, messages, replies.</summary>
        public static void update()
        {
            while (inbox.TryDequeue(out Action a)) a();
        }

        /// <summary>Stops listening, closes every connection and ends the network threads.</summary>
        public static void destroyNetworkThread()
        {
            running = false;
            if (listener != null) { listener.Stop(); listener = null; }
            lock (students)
            {
                foreach (StudentSession s in students) s.link.Close();
                students.Clear();
            }
            if (teacher != null) { teacher.Close(); teacher = null; }
            if (clientThread != null && clientThread != Thread.CurrentThread) clientThread.Join(2000);
            clientThread = null;
            while (inbox.TryDequeue(out _)) { }
            lock (pending) pending.Clear();
        }

        public static void SendToStudentCall(string protocol, JSONObject data, string studentIp, Action<Message> back)
        {
            foreach (StudentSession s in Students(studentIp)) Send(s.link, "call", protocol, data, back);
        }
        public static void SendToStudentLet(string protocol, JSONObject data, string studentIp)
        {
            foreach (StudentSession s in Students(studentIp)) Send(s.link, "let", protocol, data, null);
        }
        public static void SendToAllStudentCall(string protocol, JSONObject data, Action<Message> back)
        {
            foreach (StudentSession s in Students(null)) Send(s.link, "call", protocol, data, back);
        }
        public static void SendToAllStudentLet(string protocol, JSONObject data)
        {
            foreach (StudentSession s in Students(null)) Send(s.link, "let", protocol, data, null);
        }
        public static void SendToTeacherCall(string protocol, JSONObject data, Action<Message> back)
        {
            if (teacher != null) Send(teacher, "call", protocol, data, back);
        }
        public static void SendToTeacherLet(string protocol, JSONObject data)
        {
            if (teacher != null) Send(teacher, "let", protocol, data, null);
        }

        /// <summary>Asks a student for the names of its screenshots ("File.Names", "Count").</summary>
        public static void GetThumbnailList(string studentIp, Action<Message> back)
        {
            SendToStudentCall(ThumbnailProtocol, new JSONObject(JSONObject.Type.OBJECT), studentIp, back);
        }

        /// <summary>
        /// Fetches one screenshot of a student and keeps it under <see cref="downloadPath"/>; the
        /// reply names it ("File.Name", "File.Path", "IsSource").
        /// </summary>
        public static void GetImage(string studentIp, string name, Action<Message> back)
        {
            var ask = new JSONObject(JSONObject.Type.OBJECT);
            ask.SetField("File.Name", name);
            SendToStudentCall(ImageProtocol, ask, studentIp, msg =>
            {
                JSONObject d = msg.parameter;
                if (d != null && d.HasField("File.Data"))
                {
                    Directory.CreateDirectory(downloadPath);
                    string file = Path.Combine(downloadPath, Path.GetFileName(d.GetField("File.Name").str));
                    File.WriteAllBytes(file, Convert.FromBase64String(d.GetField("File.Data").str));
                    var got = new JSONObject(JSONObject.Type.OBJECT);
                    got.SetField("File.Name", d.GetField("File.Name").str);
                    got.SetField("File.Path", file);
                    got.SetField("IsSource", true);
                    msg.parameter = got;
                }
                if (back != null) back(msg);
            });
        }

        static List<StudentSession> Students(string studentIp)
        {
            lock (students) return students.FindAll(s => studentIp == null || s.getIpAddress() == studentIp);
        }

        static void Send(Link link, string kind, string protocol, JSONObject data, Action<Message> back)
        {
            int id = Interlocked.Increment(ref nextId);
            if (back != null) lock (pending) pending[id] = back;
            link.Write(Frame(kind, id, protocol, data));
        }

        static JSONObject Frame(string kind, int id, string protocol, JSONObject data)
        {
            var f = new JSONObject(JSONObject.Type.OBJECT);
            f.SetField("k", kind);
            f.SetField("id", id);
            f.SetField("p", protocol ?? string.Empty);
            if (data != null) f.SetField("d", data);
            return f;
        }

        static void Accept(TcpListener on)
        {
            while (running)
            {
                TcpClient c;
                try { c = on.AcceptTcpClient(); }
                catch (Exception) { return; }
                var link = new Link(c);
                var t = new Thread(() => Serve(link)) { IsBackground = true, Name = "NetSDK student link" };
                t.Start();
            }
        }

        /// <summary>The teacher's side of one student: the first frame names the machine.</summary>
        static void Serve(Link link)
        {
            StudentSession session = null;
            try
            {
                JSONObject hello = link.Read();
                if (hello == null || hello.GetField("k").str != "hello") { link.Close(); return; }
                string studentMac = hello.GetField("mac").str;
                string peer = ((IPEndPoint)link.client.Client.RemoteEndPoint).Address.ToString();
                session = new StudentSession(peer, studentMac, DataManager.getInstance().FindByMac(studentMac), link);
                lock (students) students.Add(session);
                StudentSession s = session;
                inbox.Enqueue(() => { if (studentConnect != null) studentConnect(new Message { session = s }); });
                Pump(link, session);
            }
            catch (Exception) { }
            finally
            {
                link.Close();
                if (session != null)
                {
                    bool was;
                    lock (students) was = students.Remove(session);
                    StudentSession s = session;
                    if (was && running) inbox.Enqueue(() => { if (studentDisConnect != null) studentDisConnect(new Message { session = s }); });
                }
            }
        }

        /// <summary>The student's side: connect, say hello, read; again after a drop, until stopped.</summary>
        static void Connect(string host, int to)
        {
            var server = new Session(host, string.Empty);
            while (running)
            {
                Link link = null;
                try
                {
                    var c = new TcpClient();
                    c.Connect(host, to);
                    link = new Link(c);
                    var hello = new JSONObject(JSONObject.Type.OBJECT);
                    hello.SetField("k", "hello");
                    hello.SetField("mac", mac);
                    link.Write(hello);
                    teacher = link;
                    inbox.Enqueue(() => { if (myselfConnect != null) myselfConnect(new Message { session = server }); });
                    Pump(link, server);
                }
                catch (Exception) { }
                if (link != null)
                {
                    link.Close();
                    if (teacher == link) teacher = null;
                    if (running) inbox.Enqueue(() => { if (myselfDisConnect != null) myselfDisConnect(new Message { session = server }); });
                }
                for (int waited = 0; running && waited < retryMilliseconds; waited += 50) Thread.Sleep(50);
            }
        }

        static void Pump(Link link, Session from)
        {
            while (running)
            {
                JSONObject f = link.Read();
                if (f == null) return;
                string kind = f.GetField("k").str;
                int id = (int)f.GetField("id").i;
                string protocol = f.GetField("p").str;
                var msg = new Message { protocol = protocol, parameter = f.GetField("d"), session = from };
                if (kind == "reply")
                {
                    Action<Message> back;
                    lock (pending)
                    {
                        if (pending.TryGetValue(id, out back)) pending.Remove(id);
                    }
                    if (back != null) inbox.Enqueue(() => back(msg));
                }
                else if (kind == "call" || kind == "let")
                {
                    inbox.Enqueue(() =>
                    {
                        JSONObject answer = Answer(msg);
                        if (kind == "call") link.Write(Frame("reply", id, protocol, answer));
                    });
                }
            }
        }

        /// <summary>Runs the service registered for the protocol, or the SDK's own screenshot requests.</summary>
        static JSONObject Answer(Message msg)
        {
            if (msg.protocol == ThumbnailProtocol)
            {
                var list = new JSONObject(JSONObject.Type.OBJECT);
                var names = new JSONObject(JSONObject.Type.ARRAY);
                if (Directory.Exists(imagePath))
                    foreach (string f in Directory.GetFiles(imagePath)) names.Add(Path.GetFileName(f));
                list.SetField("File.Names", names);
                list.SetField("Count", names.count);
                return list;
            }
            if (msg.protocol == ImageProtocol)
            {
                string name = Path.GetFileName(msg.parameter.GetField("File.Name").str);
                string file = Path.Combine(imagePath, name);
                if (!File.Exists(file)) return null;
                var img = new JSONObject(JSONObject.Type.OBJECT);
                img.SetField("File.Name", name);
                img.SetField("File.Data", Convert.ToBase64String(File.ReadAllBytes(file)));
                return img;
            }
            ServiceCall service;
            lock (services) services.TryGetValue(msg.protocol, out service);
            if (service == null)
            {
                UnityEngine.Debug.LogWarning("NetSDK: no service for " + msg.protocol);
                return null;
            }
            return service.access(msg);
        }

        static string LocalMac()
        {
            try
            {
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                {
                    byte[] b = n.GetPhysicalAddress().GetAddressBytes();
                    if (n.NetworkInterfaceType != NetworkInterfaceType.Loopback && b.Length == 6)
                        return BitConverter.ToString(b);
                }
            }
            catch (Exception) { }
            return "00-00-00-00-00-00";
        }

        /// <summary>One TCP connection; writes from any thread, reads on its own thread.</summary>
        internal class Link
        {
            internal readonly TcpClient client;
            readonly Stream stream;

            internal Link(TcpClient client)
            {
                this.client = client;
                stream = client.GetStream();
            }

            internal void Write(JSONObject frame)
            {
                byte[] body = Encoding.UTF8.GetBytes(frame.ToString());
                byte[] head = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(body.Length));
                try
                {
                    lock (this)
                    {
                        stream.Write(head, 0, 4);
                        stream.Write(body, 0, body.Length);
                    }
                }
                catch (Exception) { Close(); }
            }

            /// <summary>The next frame, or null when the connection has ended.</summary>
            internal JSONObject Read()
            {
                byte[] head = ReadBytes(4);
                if (head == null) return null;
                int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0));
                if (length < 0) return null;
                byte[] body = ReadBytes(length);
                return body == null ? null : new JSONObject(Encoding.UTF8.GetString(body));
            }

            byte[] ReadBytes(int count)
            {
                var buffer = new byte[count];
                int got = 0;
                try
                {
                    while (got < count)
                    {
                        int r = stream.Read(buffer, got, count - got);
                        if (r <= 0) return null;
                        got += r;
                    }
                }
                catch (Exception) { return null; }
                return buffer;
            }

            internal void Close()
            {
                try { client.Close(); } catch (Exception) { }
            }
        }
    }
}
