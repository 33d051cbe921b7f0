// Stand-in for Unity's UnityEngine.ParticleSystem (and its legacy start* members and modules):
// play state and settings only; no particle is simulated, so there are no particles.
using System;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get => constantMax; set { constantMin = constantMax = value; } }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }
            public MinMaxCurve(float constant) : this() { this.constant = constant; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) : this() { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; this.curve = curve; }
            public float Evaluate(float time) => mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constantMax;
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get => colorMax; set { colorMin = colorMax = value; } }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Gradient gradient { get; set; }
            public MinMaxGradient(Color color) : this() { this.color = color; }
            public MinMaxGradient(Color min, Color max) : this() { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; }
            public MinMaxGradient(Gradient gradient) : this() { mode = ParticleSystemGradientMode.Gradient; this.gradient = gradient; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startLifetime { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
            public float rotation { get; set; }
        }
        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem s) { this.s = s; }
            public float duration { get => s.duration; set => s.duration = value; }
            public bool loop { get => s.loop; set => s.loop = value; }
            public bool playOnAwake { get => s.playOnAwake; set => s.playOnAwake = value; }
            public MinMaxCurve startDelay { get => s.m_StartDelay; set => s.m_StartDelay = value; }
            public MinMaxCurve startLifetime { get => s.m_StartLifetime; set => s.m_StartLifetime = value; }
            public MinMaxCurve startSpeed { get => s.m_StartSpeed; set => s.m_StartSpeed = value; }
            public MinMaxCurve startSize { get => s.m_StartSize; set => s.m_StartSize = value; }
            public MinMaxCurve startRotation { get => s.m_StartRotation; set => s.m_StartRotation = value; }
            public MinMaxGradient startColor { get => s.m_StartColor; set => s.m_StartColor = value; }
            public MinMaxCurve gravityModifier { get => s.m_Gravity; set => s.m_Gravity = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => s.simulationSpace; set => s.simulationSpace = value; }
            public int maxParticles { get => s.maxParticles; set => s.maxParticles = value; }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem s) { this.s = s; }
            public bool enabled { get => s.enableEmission; set => s.enableEmission = value; }
            public MinMaxCurve rate { get => s.m_Rate; set => s.m_Rate = value; }
        }
        public struct ShapeModule { public bool enabled { get; set; } public float radius { get; set; } public float angle { get; set; } }

        internal MinMaxCurve m_StartDelay, m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_StartRotation, m_Gravity, m_Rate = 10f;
        internal MinMaxGradient m_StartColor = Color.white;
        readonly StandIn.Playhead m_Clock = new StandIn.Playhead(false);
        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule();
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public Color startColor { get => m_StartColor.color; set => m_StartColor = value; }
        public float startSize { get => m_StartSize.constant; set => m_StartSize = value; }
        public float startSpeed { get => m_StartSpeed.constant; set => m_StartSpeed = value; }
        public float startLifetime { get => m_StartLifetime.constant; set => m_StartLifetime = value; }
        public float startDelay { get => m_StartDelay.constant; set => m_StartDelay = value; }
        public float startRotation { get => m_StartRotation.constant; set => m_StartRotation = value; }
        public float gravityModifier { get => m_Gravity.constant; set => m_Gravity = value; }
        float Elapsed => m_Clock.Elapsed * playbackSpeed;
        public bool isPlaying => m_Clock.IsStarted && !m_Clock.IsPaused && (loop || Elapsed < duration + startLifetime);
        public bool isPaused => m_Clock.IsPaused;
        public bool IsAlive() => isPlaying || isPaused;
        public bool IsAlive(bool withChildren) => IsAlive();
        public float time { get => !m_Clock.IsStarted ? 0f : loop ? Elapsed % duration : Math.Min(Elapsed, duration); set => m_Clock.Seek(value / Math.Max(playbackSpeed, 1E-6f)); }
        public void Play() => Play(true);
        public void Play(bool withChildren) { m_Clock.Play(); if (withChildren) foreach (ParticleSystem c in GetComponentsInChildren<ParticleSystem>()) if (c != this) c.Play(false); }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { m_Clock.Stop(); if (withChildren) foreach (ParticleSystem c in GetComponentsInChildren<ParticleSystem>()) if (c != this) c.Stop(false); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) => Stop(withChildren);
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { m_Clock.Pause(); if (withChildren) foreach (ParticleSystem c in GetComponentsInChildren<ParticleSystem>()) if (c != this) c.Pause(false); }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public int GetParticles(Particle[] particles) => 0;
        public int GetCollisionEvents(GameObject go, System.Collections.Generic.List<ParticleCollisionEvent> collisionEvents) { collisionEvents.Clear(); return 0; }
        public int GetCollisionEvents(GameObject go, ParticleCollisionEvent[] collisionEvents) => 0;
        public void SetParticles(Particle[] particles, int size) { }
    }

    public class ParticleSystemRenderer : Renderer { }
    // No physics: a particle system never collides, so it has no collision events.
    public static class ParticlePhysicsExtensions
    {
        public static int GetSafeCollisionEventSize(this ParticleSystem ps) => 0;
    }
    public struct ParticleCollisionEvent { public Vector3 intersection { get; set; } public Vector3 normal { get; set; } public Vector3 velocity { get; set; } public Component colliderComponent { get; set; } }
}

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }
    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }
    public sealed class VideoClip : Object { public double length { get; set; } public ulong frameCount { get; set; } public double frameRate { get; set; } = 30; public uint width { get; set; } public uint height { get; set; } public string originalPath { get; set; } }

    /// <summary>Plays against the frame clock; no picture or sound is decoded.</summary>
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler prepareCompleted, started;
        readonly StandIn.Playhead m_Clock = new StandIn.Playhead(false);
        public VideoSource source { get; set; }
        public VideoClip clip { get; set; }
        public string url { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Texture texture => targetTexture;
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public bool isPrepared { get; private set; }
        public double length => clip != null ? clip.length : 0;
        public ulong frameCount => clip != null ? clip.frameCount : 0;
        public float frameRate => clip != null ? (float)clip.frameRate : 0f;
        public long frame { get => (long)(time * frameRate); set => time = frameRate > 0 ? value / frameRate : 0; }
        public double time
        {
            get { if (!m_Clock.IsStarted) return 0; double t = m_Clock.Elapsed * playbackSpeed; return isLooping && length > 0 ? t % length : Math.Min(t, length > 0 ? length : t); }
            set => m_Clock.Seek((float)value / Math.Max(playbackSpeed, 1E-6f));
        }
        public bool isPlaying => m_Clock.IsStarted && !m_Clock.IsPaused && (isLooping || length <= 0 || time < length);
        public bool isPaused => m_Clock.IsPaused;
        public void Prepare() { isPrepared = true; prepareCompleted?.Invoke(this); }
        public void Play() { if (!isPrepared) Prepare(); m_Clock.Play(); started?.Invoke(this); }
        public void Pause() { if (!m_Clock.IsStarted) m_Clock.Play(); m_Clock.Pause(); }
        public void Stop() { m_Clock.Stop(); isPrepared = false; }
    }
}

namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static bool enabled { get; set; }
        public static string loadedDeviceName { get; private set; } = "";
        public static void LoadDeviceByName(string deviceName) => loadedDeviceName = "";
        public static void LoadDeviceByName(string[] prioritizedDeviceNameList) => loadedDeviceName = "";
    }
}

namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static bool enabled { get; set; }
        public static string loadedDeviceName => "";
        public static void LoadDeviceByName(string deviceName) { }
    }
}
