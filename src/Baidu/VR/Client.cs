/*
 * Gives the socket client its process-specific answers: the debug flag comes from the inherited
 * debug field, and the package name is the name of the running OS process.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Baidu.VR
{
    public class Client : SocketClient
    {
        public override bool IsDebug()
        {
            return debug;
        }

        public override void destroyCurrentProcess()
        {

        }

        public override string getPackageName()
        {
            string name = string.Empty;
            name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            return name;
        }
    }
}
