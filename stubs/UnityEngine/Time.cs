// Stand-in for Unity's UnityEngine.Time: the clock that StandIn.Engine's frame loop drives.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => Engine.time;
        public static float deltaTime => Engine.deltaTime;
        public static float unscaledTime => Engine.unscaledTime;
        public static float unscaledDeltaTime => Engine.unscaledDeltaTime;
        public static float fixedTime => Engine.fixedTime;
        public static float fixedUnscaledTime => Engine.fixedTime;
        public static float realtimeSinceStartup => Engine.RealTime ? Engine.RealNow : Engine.unscaledTime;
        public static float timeSinceLevelLoad => Engine.time - Engine.timeSinceLevelLoad0;
        public static float smoothDeltaTime => Engine.deltaTime;
        public static int frameCount => Engine.frameCount;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
        public static float fixedDeltaTime { get => Engine.fixedDeltaTime; set => Engine.fixedDeltaTime = value; }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int captureFramerate { get; set; }
    }
}
