using System;
using System.Collections.Generic;
using System.IO;
using TextToSpeech;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using AudioEventType = AudioContent_internal.AudioEventType;

namespace Tests.Links
{
    [Collection("Unity")]
    public class SpeechTests : IDisposable
    {
        readonly SpeechServer service = new SpeechServer();
        readonly string root = Path.Combine(Path.GetTempPath(), "links-speech-" + Guid.NewGuid().ToString("N"));
        readonly string savedRoot = Application.DataRoot;
        readonly List<AudioEventType> events = new List<AudioEventType>();

        public SpeechTests()
        {
            Engine.Reset();
            Application.DataRoot = root;
            // The setting that points the speech service's host at the stand-in.
            WebHosts.Map("tts.baidu.com", service.Address);
            AudioManager.Instance.currentAudioContent = null;
        }

        public void Dispose()
        {
            WebHosts.Unmap("tts.baidu.com");
            service.Dispose();
            Application.DataRoot = savedRoot;
            Directory.Delete(root, true);
        }

        AudioContent_internal Speaker()
        {
            var go = new GameObject("Speaker");
            go.AddComponent<AudioSource>();
            var speaker = go.AddComponent<AudioContent_internal>();
            speaker.AudioEvent = e => events.Add(e);
            return speaker;
        }

        [Fact]
        public void SpokenTextComesBackAsAClipOfItsRealLengthAndPlaysToTheEnd()
        {
            var speaker = Speaker();
            Assert.True(speaker.Play("你好，欢迎来到物理实验室"));
            Assert.True(Loop.Until(() => events.Contains(AudioEventType.Play), 20000));
            Assert.Equal(new[] { "你好，欢迎来到物理实验室" }, service.Spoken);
            float length = speaker.AudioLength;
            Assert.InRange(length, 1f, 10f);
            float started = Time.time;

            Assert.True(Loop.Until(() => events.Contains(AudioEventType.Complete), 20000));
            Assert.InRange(Time.time - started, length - 0.05f, length + 0.2f);
            Assert.Equal("LoadStart,LoadComplete,Play,Complete", string.Join(",", events));

            // The clip was kept as a WAV file under StreamingAssets, and in the cache: a second play
            // asks the service nothing.
            string saved = Path.Combine(Application.streamingAssetsPath, speaker.AudioPathInStreamingAssets, speaker.GetFlag("你好，欢迎来到物理实验室") + ".wav");
            Assert.True(File.Exists(saved));
            events.Clear();
            speaker.Play("你好，欢迎来到物理实验室");
            Assert.True(Loop.Until(() => events.Contains(AudioEventType.Play), 20000));
            Assert.Single(service.Spoken);
        }

        /// <summary>A speech service that is up but answers every request with an error status.</summary>
        sealed class Unavailable : Loopback.LoopbackHttpServer
        {
            protected override void Answer(System.Net.HttpListenerContext ctx) => Reply(ctx, 503, "text/plain", System.Text.Encoding.UTF8.GetBytes("busy"));
            protected override void Failed(System.Net.HttpListenerContext ctx, Exception e) { }
        }

        [Fact]
        public void AnErrorStatusFromTheServiceIsALoadErrorAndNothingPlays()
        {
            using (var busy = new Unavailable())
            {
                WebHosts.Map("tts.baidu.com", "127.0.0.1:" + busy.Port);
                var speaker = Speaker();
                speaker.Play("你好");
                Assert.True(Loop.Until(() => events.Count >= 2, 20000));
                Engine.Run(5);
                Assert.Empty(Engine.Exceptions);
                Assert.Equal("LoadStart,LoadError", string.Join(",", events));
            }
        }

        [Fact]
        public void PreloadingSavesEachSpokenTextAndCountsEveryInput()
        {
            var speaker = Speaker();
            int saved = -1, total = -1;
            speaker.LoadAudio((ok, all) => { saved = ok; total = all; }, "第一句", "", "第二句");
            Assert.True(Loop.Until(() => total >= 0, 30000));
            Assert.Equal(2, saved);
            Assert.Equal(3, total);
            Assert.Equal(new[] { "第一句", "第二句" }, service.Spoken);
            foreach (var text in service.Spoken)
                Assert.True(File.Exists(Path.Combine(Application.streamingAssetsPath, speaker.AudioPathInStreamingAssets, speaker.GetFlag(text) + ".wav")));
        }

        [Fact]
        public void OnlyOneContentSpeaksAtATimeAndPauseHoldsItsPlace()
        {
            var first = Speaker();
            var secondEvents = new List<AudioEventType>();
            var second = new GameObject("Second");
            second.AddComponent<AudioSource>();
            var other = second.AddComponent<AudioContent_internal>();
            other.AudioEvent = e => secondEvents.Add(e);

            first.Play("第一位同学请回答");
            Assert.True(Loop.Until(() => events.Contains(AudioEventType.Play), 20000));
            Engine.Run(10);
            first.Pause();
            float at = first.AudioTime;
            Engine.Run(10);
            Assert.Equal(at, first.AudioTime);
            first.UnPause();
            Engine.Run(5);
            Assert.True(first.AudioTime > at);

            other.Play("第二位");
            Assert.True(Loop.Until(() => secondEvents.Contains(AudioEventType.Play), 20000));
            Assert.Equal("LoadStart,LoadComplete,Play,Pause,UnPause,Stop", string.Join(",", events));
            Assert.Same(other, AudioManager.Instance.currentAudioContent);
        }
    }
}
