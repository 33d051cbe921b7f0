/*
 * Subclass of SocketClient with three overrides: IsDebug returns the debug field,
 * destroyCurrentProcess does nothing, and getPackageName reports the name of the running
 * operating-system process.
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
    public class BaiDuClient : SocketClient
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

            // The empty-string default is always overwritten here, so the result is whatever name
            // the operating system gives the current process.
            packName = Process.GetCurrentProcess().ProcessName;

            return packName;
        }
    }
}
