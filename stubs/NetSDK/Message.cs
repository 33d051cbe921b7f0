// Stand-in for the classroom network SDK's message types (Assets.MessageLib), which no registry
// serves: a message carries its protocol name, its JSON parameter and the session it came from.
namespace Assets.MessageLib
{
    public class Message
    {
        public string protocol;
        public JSONObject parameter;
        public Session session;
    }

    /// <summary>One end of a classroom connection: the peer's address and machine (MAC) id.</summary>
    public class Session
    {
        readonly string ip;
        readonly string mac;

        public Session(string ip, string mac)
        {
            this.ip = ip;
            this.mac = mac;
        }

        public string getIpAddress() { return ip; }
        public string getMacAddress() { return mac; }
    }
}
