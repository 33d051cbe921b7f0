using System;
using Baidu.VR;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.Links
{
    /// <summary>The host's pause (VRXPauseBase over IVRXPause) with its dimming (Brightness) and text (PauseCanvas).</summary>
    [Collection("Unity")]
    public class PauseTests : IDisposable
    {
        public PauseTests()
        {
            Engine.Reset();
        }

        public void Dispose()
        {
            Engine.Reset();
        }

        [Fact]
        public void PausingStopsTimeAndSoundAndDimsTheViewAndResumingBringsThemBack()
        {
            var dim = new GameObject("Brightness").AddComponent<Brightness>();
            var canvas = new GameObject("PauseCanvas").AddComponent<PauseCanvas>();
            var sound = new GameObject("Sound").AddComponent<AudioSource>();
            sound.clip = AudioClip.Create("tone", 44100 * 5, 1, 44100, false);
            var pause = new GameObject("Pause").AddComponent<VRXPauseBase>();
            pause.Brightness = 0.3f;
            pause.Text = "Paused";
            Engine.Run(2);
            Assert.False(dim.gameObject.activeSelf);
            sound.Play();

            Assert.True(pause.TryPause());
            Assert.False(pause.TryPause());
            Assert.Equal(IVRXPause.PauseStatus.Pause, pause.Status);
            Assert.Equal(0f, Time.timeScale);
            Assert.False(sound.isPlaying);
            Assert.True(dim.gameObject.activeSelf);
            Assert.True(canvas.gameObject.activeSelf);

            Assert.True(pause.TryResume());
            Assert.Equal(IVRXPause.PauseStatus.Playing, pause.Status);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(sound.isPlaying);
            Assert.False(dim.gameObject.activeSelf);
            Assert.False(canvas.gameObject.activeSelf);
        }

        [Fact]
        public void ALockHoldsAgainstPauseAndResumeAndUnlockingGoesStraightToPlaying()
        {
            new GameObject("Brightness").AddComponent<Brightness>();
            new GameObject("PauseCanvas").AddComponent<PauseCanvas>();
            var pause = new GameObject("Pause").AddComponent<VRXPauseBase>();
            Engine.Run(2);

            Assert.True(pause.TryLock());
            Assert.Equal(IVRXPause.PauseStatus.Lock, pause.Status);
            Assert.False(pause.TryPause());
            Assert.False(pause.TryResume());
            Assert.Equal(0f, Time.timeScale);

            Assert.True(pause.TryUnlock());
            Assert.Equal(IVRXPause.PauseStatus.Playing, pause.Status);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(pause.TryResume());
        }

        [Fact]
        public void APauseObjectDimsTheViewAndStopsTimeWhileItIsEnabled()
        {
            var dim = new GameObject("Brightness").AddComponent<Brightness>();
            var canvas = new GameObject("PauseCanvas").AddComponent<PauseCanvas>();
            Engine.Run(2);
            var go = new GameObject("Paused");
            go.SetActive(false);
            var pause = go.AddComponent<PauseOnEnable>();
            pause.Brightness = 0.5f;
            pause.Text = "Paused";

            for (int round = 0; round < 2; round++)
            {
                go.SetActive(true);
                Assert.True(dim.gameObject.activeSelf);
                Assert.True(canvas.gameObject.activeSelf);
                Assert.Equal(0f, Time.timeScale);

                go.SetActive(false);
                Assert.False(dim.gameObject.activeSelf);
                Assert.False(canvas.gameObject.activeSelf);
                Assert.Equal(1f, Time.timeScale);
            }
        }
    }
}
