/*
 * Extends SocketClient so that IsDebug reports the debug field, destroyCurrentProcess is a no-op,
 * and getPackageName returns the current process name.
 */
using Baidu.VR;
using UnityEngine;
using UnityEngine.SceneManagement;


using UnityEngine.SceneManagement;
using System.Timers;
using System.Net.Sockets;
using System.Diagnostics;

using System.Runtime.CompilerServices;
namespace Baidu.VR
{
    public class BaiDu_Client : SocketClient
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsDebug()
        {
            return this.debug;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void destroyCurrentProcess()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string getPackageName()
        {
            string packName = string.Empty;

            // The initial empty string never survives; the returned value is the name the
            // operating system reports for the process running this code.
            packName = Process.GetCurrentProcess().ProcessName;

            return packName;
        }
    }
}
