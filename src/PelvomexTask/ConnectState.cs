/*
 * Integer codes for connection states, zero through three, with minus one marking an error.
 */
using System.Timers;

namespace PelvomexTask
{
    public class ConnectState
    {
        public static int CONNECTED = 0;
        public static int DISCONNECTED = 1;
        public static int CONNECTING = 2;
        public static int DISCONNECTING = 3;
        public static int ERROR = -1;
    }
}
