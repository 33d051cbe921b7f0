// Stand-in for Unity's UnityEngine.Time: the clock that StandIn.Engine's frame loop drives; and the
// play position (StandIn.Playhead) that sound, video and particle systems keep on it.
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
        public static float realtimeSinceStartup => Engine.RealTime ? Engine.RealNow : Engine.unscaledTime;
        public static int frameCount => Engine.frameCount;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
        public static float fixedDeltaTime { get => Engine.fixedDeltaTime; set => Engine.fixedDeltaTime = value; }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>Where a clip, video or particle system stands: when it started and when it was paused, on the
    /// frame clock (Time.time, or Time.unscaledTime for sound, which timeScale does not slow).</summary>
    sealed class Playhead
    {
        readonly bool m_Unscaled;
        float m_Start = float.NaN, m_PausedAt = float.NaN;
        internal Playhead(bool unscaled) { m_Unscaled = unscaled; }
        float Now => m_Unscaled ? Time.unscaledTime : Time.time;
        float At => IsPaused ? m_PausedAt : Now;
        internal bool IsStarted => !float.IsNaN(m_Start);
        internal bool IsPaused => !float.IsNaN(m_PausedAt);
        /// <summary>Seconds played since the start, pauses left out (NaN when stopped).</summary>
        internal float Elapsed => At - m_Start;
        internal void Seek(float elapsed) => m_Start = At - elapsed;
        internal void Restart(float delay) { m_Start = Now + delay; m_PausedAt = float.NaN; }
        internal void Play() { if (!IsStarted) m_Start = Now; Resume(); }
        internal void Resume() { if (IsPaused) { m_Start += Now - m_PausedAt; m_PausedAt = float.NaN; } }
        internal void Pause() { if (IsStarted && !IsPaused) m_PausedAt = Now; }
        internal void Stop() { m_Start = m_PausedAt = float.NaN; }
    }
}
