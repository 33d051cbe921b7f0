// Stand-in for the text-to-speech web service that AudioContent_internal fetches its speech from
// (GET text2audio?tex=...&lan=..&per=..&spd=..&aue=6, answered with a WAV file); that service is
// not part of this project. A small HTTP server on 127.0.0.1 that really speaks the text: Debian's
// espeak-ng does the synthesis, and its WAV output is the answer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Loopback;

namespace TextToSpeech
{
    public sealed class SpeechServer : LoopbackHttpServer
    {
        readonly object gate = new object();
        readonly List<string> texts = new List<string>();

        /// <summary>"127.0.0.1:port", the address to point the service's host at.</summary>
        public string Address => "127.0.0.1:" + Port;

        /// <summary>The texts spoken so far, in order.</summary>
        public List<string> Spoken
        {
            get { lock (gate) return new List<string>(texts); }
        }

        protected override void Failed(HttpListenerContext ctx, Exception e)
        {
            Console.Error.WriteLine("SpeechServer: " + e.Message);
        }

        protected override void Answer(HttpListenerContext ctx)
        {
            var query = ctx.Request.QueryString;
            string text = query["tex"];
            if (string.IsNullOrEmpty(text))
            {
                Reply(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("no text"));
                return;
            }
            lock (gate) texts.Add(text);
            Reply(ctx, 200, "audio/wav", Speak(text, query["lan"], query["per"], query["spd"]));
        }

        /// <summary>
        /// Speaker 1, 3 and 106 are male voices, the others female; speed 0..15 (5 is normal)
        /// becomes 80..380 words a minute.
        /// </summary>
        static byte[] Speak(string text, string lan, string per, string spd)
        {
            string voice = lan == "zh" || string.IsNullOrEmpty(lan) ? "cmn" : lan;
            voice += per == "1" || per == "3" || per == "106" ? "+m3" : "+f3";
            float speed;
            if (!float.TryParse(spd, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out speed)) speed = 5;
            int wpm = 80 + (int)(Math.Max(0, Math.Min(15, speed)) * 20);
            var psi = new ProcessStartInfo("espeak-ng", "--stdout -b 1 -v " + voice + " -s " + wpm)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(psi))
            using (var wav = new MemoryStream())
            {
                var input = new StreamWriter(p.StandardInput.BaseStream, new UTF8Encoding(false));
                input.Write(text);
                input.Close();
                p.StandardOutput.BaseStream.CopyTo(wav);
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return FixSizes(wav.ToArray());
            }
        }

        /// <summary>
        /// espeak-ng writes to a pipe without knowing the length, so the RIFF and data sizes in its
        /// header are placeholders; the whole file is at hand here, so the real sizes go in.
        /// </summary>
        static byte[] FixSizes(byte[] wav)
        {
            if (wav.Length < 12) return wav;
            PutInt(wav, 4, wav.Length - 8);
            int at = 12;
            while (at + 8 <= wav.Length)
            {
                int size = BitConverter.ToInt32(wav, at + 4);
                if (Encoding.ASCII.GetString(wav, at, 4) == "data")
                {
                    PutInt(wav, at + 4, wav.Length - at - 8);
                    break;
                }
                at += 8 + size;
            }
            return wav;
        }

        static void PutInt(byte[] buf, int at, int value)
        {
            buf[at] = (byte)value; buf[at + 1] = (byte)(value >> 8);
            buf[at + 2] = (byte)(value >> 16); buf[at + 3] = (byte)(value >> 24);
        }
    }
}
