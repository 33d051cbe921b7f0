using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine.StandIn;

namespace Tests.Links
{
    static class Loop
    {
        /// <summary>
        /// Runs frames (with a short real pause each, so sockets and worker threads get their
        /// turn) until the condition holds or the real-time limit has passed.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 8000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds) return condition();
                Engine.Run(1);
                Thread.Sleep(5);
            }
            return true;
        }
    }
}
