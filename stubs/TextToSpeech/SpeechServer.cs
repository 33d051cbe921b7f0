// Stand-in for the text-to-speech web service that AudioContent_internal fetches its speech from
// (GET text2audio?tex=...&lan=..&per=..&spd=..&aue=6, answered with a WAV file); that service is
// not part of this project. A small HTTP server on 127.0.0.1 that really speaks the text: Debian's
// espeak-ng does the synthesis, and its WAV output is the answer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TextToSpeech
{
    public sealed class SpeechServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Thread thread;
        readonly object gate = new object();
        readonly List<string> texts = new List<string>();

        public int Port { get; private set; }
        /// <summary>"127.0.0.1:port", the address to point the service's host at.</summary>
        public string Address => "127.0.0.1:" + Port;

        public SpeechServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        /// <summary>The texts spoken so far, in order.</summary>
        public List<string> Spoken
        {
            get { lock (gate) return new List<string>(texts); }
        }

        void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Console.Error.WriteLine("SpeechServer: " + e.Message); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var query = Query(ctx.Request.Url.Query);
            string text;
            query.TryGetValue("tex", out text);
            if (string.IsNullOrEmpty(text))
            {
                Reply(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("no text"));
                return;
            }
            lock (gate) texts.Add(text);
            string lan, per, spd;
            query.TryGetValue("lan", out lan);
            query.TryGetValue("per", out per);
            query.TryGetValue("spd", out spd);
            Reply(ctx, 200, "audio/wav", Speak(text, lan, per, spd));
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

        static Dictionary<string, string> Query(string query)
        {
            var result = new Dictionary<string, string>();
            foreach (var part in query.TrimStart('?').Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                result[part.Substring(0, eq)] = Uri.UnescapeDataString(part.Substring(eq + 1).Replace('+', ' '));
            }
            return result;
        }

        static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.OutputStream.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
