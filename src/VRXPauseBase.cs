/*
 * Pauses and resumes gameplay by overriding the status hooks of IVRXPause. Moving up to pause sets
 * Time.timeScale to 0, pauses every playing AudioSource and records it in playingList. Moving down
 * from pause restores time, unpauses the recorded sources and removes the dim overlay and text.
 * Entering pause or lock dims the view and shows optional canvas text, and usage is reported on
 * pause entry and on return to playing. OnStartPlay maps a target scene to a lock, unlock or keep
 * decision.
 */
using System.Collections.Generic;
using UnityEngine;
using Baidu.VR;

public class VRXPauseBase : IVRXPause
{
    public float Brightness = 0;
    public string Text;
    public string TextWhileStoped;

    bool _existLockScene = false;
    bool _checkedLockScene = false;
    /// <summary>
    /// Checks the build settings for a scene named LockScene only on first read, then returns the
    /// cached answer.
    /// </summary>
    bool ExistLockScene
    {
        get
        {
            if (!_checkedLockScene)
            {
                _existLockScene = SceneSwitch.IsSceneInBuildSetting("LockScene");
                _checkedLockScene = true;
            }
            return _existLockScene;
        }
    }

    /// <summary>
    /// Outside Playing, re-pauses any source from the pause-time snapshot that is playing again, so
    /// resume still restores it.
    /// </summary>
    void Update()
    {
        if (Status == PauseStatus.Playing)
        {
            return;
        }
        if (currAudios != null && currAudios.Length > 0)
        {
            foreach (var audio in currAudios)
            {
                if (audio != null && audio.isPlaying)
                {
                    audio.Pause();
                    playingList.Add(audio);
                }
            }
        }
    }
    /// <summary>
    /// Only sources this class paused are unpaused later.
    /// </summary>
    protected List<AudioSource> playingList = new List<AudioSource>();
    protected AudioSource[] currAudios;
    protected override void OnPlayingEnter()
    {
        // PlayCompletely is reported only when returning directly from Pause.
        if (_lastStatus == PauseStatus.Pause)
        {
            Report(UsageType.PlayCompletely);
        }
    }
    protected override void OnPauseEnter()
    {
        SetBrightnessAndText(Brightness, Text);
        Report(UsageType.PlayPartially);
    }
    protected override void OnLockEnter()
    {
        // Lock forces full dimming, brightness 0, with the stopped text.
        SetBrightnessAndText(0, TextWhileStoped);
    }
    protected override void OnStatusUpToPause()
    {
        Time.timeScale = 0;
        playingList.Clear();
        // Snapshot of the sources that exist now, which Update rechecks later.
        currAudios = Object.FindObjectsOfType<AudioSource>();

        if (currAudios.Length <= 0)
        {
            return;
        }

        foreach (var audio in currAudios)
        {
            if (audio.isPlaying)
            {
                audio.Pause();
                playingList.Add(audio);
            }
        }
    }
    protected override void OnStatusDownFromPause()
    {
        // Resets to 1, not to whatever scale was set before pausing.
        Time.timeScale = 1;
        if (playingList != null && playingList.Count > 0)
        {
            foreach (var audio in playingList)
            {
                if (audio != null)
                {
                    audio.UnPause();
                }
            }
            playingList.Clear();
        }
        ClearBrightnessAndText();
    }

    void SetBrightnessAndText(float brightness, string text)
    {
        // The first call builds the controller at this brightness, and later calls reuse it.
        if (brightnessCtrl == null)
        {
            brightnessCtrl = new Brightness.Controller(brightness);
        }
        else
        {
            brightnessCtrl.Show(brightness);
        }
        // A null or empty text hides the canvas instead of showing it.
        if (!string.IsNullOrEmpty(text))
        {
            Singleton2<PauseCanvas>.Instance.SetText(text);
            PauseCanvasShowing = true;
        }
        else
        {
            PauseCanvasShowing = false;
        }
    }
    void ClearBrightnessAndText()
    {
        if (brightnessCtrl != null)
        {
            brightnessCtrl.Hide();
            // Dropping the controller makes the next SetBrightnessAndText create a fresh one.
            brightnessCtrl = null;
        }
        PauseCanvasShowing = false;
    }

    protected Brightness.Controller brightnessCtrl;
    bool _pauseCanvasShowing = false;
    bool PauseCanvasShowing
    {
        get
        {
            return _pauseCanvasShowing;
        }
        set
        {
            // Acts only on a change, and hides only if the canvas instance is still valid.
            if (_pauseCanvasShowing != value)
            {
                _pauseCanvasShowing = value;
                if (_pauseCanvasShowing)
                {
                    Singleton2<PauseCanvas>.Instance.Show();
                }
                else if (Singleton2<PauseCanvas>.IsInstanceValid)
                {
                    Singleton2<PauseCanvas>.Instance.Hide();
                }
            }
        }
    }

    public override SolveStartPlayerResult OnStartPlay(VRXTarget target)
    {
        if (target.sceneName == "LockScene")
        {
            // When LockScene is in the build, nothing is locked here: the result is Keep if
            // paused, otherwise None.
            if (ExistLockScene)
                return mPaused ? SolveStartPlayerResult.Keep : SolveStartPlayerResult.None;

            // The paused state is captured before TryLock, so an already paused player gets Keep
            // rather than Lock.
            bool paused = mPaused;
            if (TryLock())
                return paused ? SolveStartPlayerResult.Keep : SolveStartPlayerResult.Lock;

            return SolveStartPlayerResult.Keep;
        }
        else
        {
            if (TryUnlock())
                return SolveStartPlayerResult.UnLock;
        }

        return SolveStartPlayerResult.None;
    }
}
