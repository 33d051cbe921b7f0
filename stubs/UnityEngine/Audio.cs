// Stand-in for Unity's audio: AudioClip holds real sample data (read from WAV files by
// DownloadHandlerAudioClip) and so has its real length; AudioSource plays a clip against the
// frame loop's clock (unscaled time, as audio ignores timeScale). No sound card: nothing is heard.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

    public sealed class AudioClip : Object
    {
        float[] data = new float[0];

        public int channels { get; private set; }
        public int frequency { get; private set; }
        public int samples => channels == 0 ? 0 : data.Length / channels;
        public float length => frequency == 0 ? 0f : samples / (float)frequency;

        /// <summary>Copies interleaved samples from offsetSamples on (in sample frames).</summary>
        public bool GetData(float[] target, int offsetSamples)
        {
            int from = offsetSamples * channels;
            if (from < 0 || from > data.Length) return false;
            Array.Copy(data, from, target, 0, Math.Min(target.Length, data.Length - from));
            return true;
        }

        /// <summary>
        /// Reads a RIFF/WAVE file: PCM of 8, 16, 24 or 32 bits, or 32-bit float. A data size
        /// larger than the file (as written by streaming encoders) is cut to what is there.
        /// Returns null for anything else.
        /// </summary>
        internal static AudioClip FromWav(byte[] wav, string name)
        {
            if (wav == null || wav.Length < 12 || Encoding.ASCII.GetString(wav, 0, 4) != "RIFF" || Encoding.ASCII.GetString(wav, 8, 4) != "WAVE") return null;
            int format = 0, channels = 0, rate = 0, bits = 0;
            for (int at = 12; at + 8 <= wav.Length;)
            {
                string id = Encoding.ASCII.GetString(wav, at, 4);
                int size = BitConverter.ToInt32(wav, at + 4);
                int body = at + 8;
                if (id == "fmt " && body + 16 <= wav.Length)
                {
                    format = BitConverter.ToInt16(wav, body);
                    channels = BitConverter.ToInt16(wav, body + 2);
                    rate = BitConverter.ToInt32(wav, body + 4);
                    bits = BitConverter.ToInt16(wav, body + 14);
                }
                else if (id == "data")
                {
                    if (channels <= 0 || rate <= 0 || (format != 1 && format != 3 && format != -2)) return null;
                    int bytes = bits / 8;
                    if (bytes == 0 || (format == 3 && bytes != 4)) return null;
                    long available = wav.Length - body;
                    if (size < 0 || size > available) size = (int)available;
                    int count = size / bytes / channels * channels;
                    var samples = new float[count];
                    for (int i = 0; i < count; i++)
                    {
                        int p = body + i * bytes;
                        switch (bytes)
                        {
                            case 1: samples[i] = (wav[p] - 128) / 128f; break;
                            case 2: samples[i] = BitConverter.ToInt16(wav, p) / 32768f; break;
                            case 3: samples[i] = ((wav[p] << 8 | wav[p + 1] << 16 | wav[p + 2] << 24) >> 8) / 8388608f; break;
                            default: samples[i] = format == 3 ? BitConverter.ToSingle(wav, p) : BitConverter.ToInt32(wav, p) / 2147483648f; break;
                        }
                    }
                    return new AudioClip { name = name ?? "", channels = channels, frequency = rate, data = samples };
                }
                if (size < 0) break;
                at = body + size + (size & 1);
            }
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Playing, m_Paused;
        float m_StartedAt, m_Position;
        float m_Volume = 1f;

        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }

        public AudioClip clip
        {
            get => m_Clip;
            set { if (!ReferenceEquals(m_Clip, value)) { Stop(); m_Clip = value; } }
        }

        float Length => m_Clip != null ? m_Clip.length : 0f;
        float Elapsed => Time.unscaledTime - m_StartedAt;

        /// <summary>Playing until the clip's length has passed on the clock (for ever when looping).</summary>
        public bool isPlaying => m_Playing && m_Clip != null && (loop || Elapsed < Length);

        /// <summary>Position in the clip, in seconds.</summary>
        public float time
        {
            get
            {
                if (!m_Playing) return m_Position;
                if (m_Clip == null) return 0f;
                float t = Elapsed;
                if (loop && Length > 0f) return t % Length;
                return t < Length ? t : 0f;
            }
            set
            {
                m_Position = Mathf.Clamp(value, 0f, Length);
                if (m_Playing) m_StartedAt = Time.unscaledTime - m_Position;
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_Paused = false;
            m_Position = 0f;
            m_StartedAt = Time.unscaledTime;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            m_Position = time;
            m_Playing = false;
            m_Paused = true;
        }

        public void UnPause()
        {
            if (!m_Paused) return;
            m_Paused = false;
            m_Playing = true;
            m_StartedAt = Time.unscaledTime - m_Position;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Position = 0f;
        }
    }
}
