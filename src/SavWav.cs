using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Writes an AudioClip as a 16-bit PCM WAV file, making the folder when it is missing.
/// </summary>
public static class SavWav
{
    const int HeaderSize = 44;

    public static bool Save(string filename, AudioClip clip)
    {
        if (clip == null)
        {
            return false;
        }
        if (!filename.ToLower().EndsWith(".wav"))
        {
            filename += ".wav";
        }
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            float[] samples = new float[clip.samples * clip.channels];
            clip.GetData(samples, 0);
            using (var writer = new BinaryWriter(new FileStream(filename, FileMode.Create)))
            {
                int dataSize = samples.Length * 2;
                writer.Write(new[] { 'R', 'I', 'F', 'F' });
                writer.Write(HeaderSize - 8 + dataSize);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)clip.channels);
                writer.Write(clip.frequency);
                writer.Write(clip.frequency * clip.channels * 2);
                writer.Write((short)(clip.channels * 2));
                writer.Write((short)16);
                writer.Write(new[] { 'd', 'a', 't', 'a' });
                writer.Write(dataSize);
                foreach (float sample in samples)
                {
                    writer.Write((short)(Mathf.Clamp(sample, -1f, 1f) * short.MaxValue));
                }
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("SavWav: " + filename + ": " + e.Message);
            return false;
        }
    }
}
