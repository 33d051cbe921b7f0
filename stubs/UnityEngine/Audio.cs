// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener): there is no sound card; a
// source "plays" its clip against the frame clock (unscaled time: timeScale does not slow sound), so
// isPlaying and time follow the clip's length.
using System;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public sealed class AudioClip : Object
    {
        float[] m_Data;
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency == 0 ? 0f : (float)samples / frequency;
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback) => Create(name, lengthSamples, channels, frequency, stream);
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback) => Create(name, lengthSamples, channels, frequency, stream);
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data == null) return false;
            Array.Copy(data, 0, m_Data, offsetSamples * channels, Math.Min(data.Length, m_Data.Length - offsetSamples * channels));
            return true;
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data == null) return false;
            Array.Copy(m_Data, offsetSamples * channels, data, 0, Math.Min(data.Length, m_Data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        public static void GetOutputData(float[] samples, int channel) => Array.Clear(samples, 0, samples.Length);
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
    }

    public class AudioSource : Behaviour
    {
        readonly StandIn.Playhead m_Clock = new StandIn.Playhead(true);
        float m_OneShotEnd = float.NegativeInfinity;
        AudioClip m_Clip;
        float m_Volume = 1f;
        public AudioClip clip { get => m_Clip; set { if (!ReferenceEquals(m_Clip, value)) { Stop(); m_Clip = value; } } }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float spread { get; set; }
        float Elapsed => m_Clock.Elapsed;
        float Length => clip == null ? 0f : clip.length / Math.Max(Math.Abs(pitch), 1E-6f);
        public bool isPlaying =>
            (m_Clock.IsStarted && !m_Clock.IsPaused && clip != null && (loop || Elapsed < Length)) || Time.unscaledTime < m_OneShotEnd;
        public float time
        {
            get { if (!m_Clock.IsStarted || clip == null) return 0f; float t = Elapsed * pitch; return loop && clip.length > 0f ? t % clip.length : Math.Min(t, clip.length); }
            set => m_Clock.Seek(value / Math.Max(Math.Abs(pitch), 1E-6f));
        }
        public void Play() => m_Clock.Restart(0f);
        public void Play(ulong delay) => Play();
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) m_OneShotEnd = Math.Max(m_OneShotEnd, Time.unscaledTime + clip.length); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
        public void Stop() { m_Clock.Stop(); m_OneShotEnd = float.NegativeInfinity; }
        public void Pause() => m_Clock.Pause();
        public void UnPause() => m_Clock.Resume();
        public void GetOutputData(float[] samples, int channel) => Array.Clear(samples, 0, samples.Length);
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
    public class AudioMixer : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> values = new System.Collections.Generic.Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
