/*
 * Plays speech for a text on the attached AudioSource. The clip is looked up first in an in-memory
 * cache, then in WAV files in local folders, and last from a text-to-speech HTTP endpoint whose
 * URL is built from the text, a device id and speaker/speed parameters. Each text is keyed by a
 * flag: a Base64 MD5 hash of the trimmed text, stripped of characters invalid in file names and
 * optionally suffixed with the speaker config. The public Play overloads cancel any pending load,
 * store the text and start LoadAudioAndPlay. That coroutine makes this component the
 * AudioManager's current content, stopping the previous one, runs a LoadAudio coroutine and calls
 * Play when no error occurred; PlayCompleteListener then raises Complete at clip end. The batch
 * LoadAudio/LoadAudio2 methods download many texts, save them as WAV files under the save
 * directory and log each saved file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

[RequireComponent(typeof(AudioSource))]
public class AudioContent_internal : MonoBehaviour
{
    /// <summary>
    /// Text used by Start when autoPlay is set and by PlayCurText; the text-based Play overloads
    /// overwrite it with the transcoded text before loading.
    /// </summary>
    public string text = "我就是我，不一样的焰火";
    public bool autoPlay = false;

    /// <summary>
    /// Sent as the per parameter. A value missing from CorrectSpeakerID falls back to that array's
    /// first entry, so SpeakerID 2 produces per=0.
    /// </summary>
    public int SpeakerID = 4;
    /// <summary>
    /// Whitelist checked with Array.IndexOf by SpeakConfigUrl and GetSpeakConfigUrl; only its first
    /// entry matters as the fallback.
    /// </summary>
    private readonly int[] CorrectSpeakerID = { 0, 1, 3, 4, 5, 100, 103, 106 };
    /// <summary>
    /// The Range attribute only limits the inspector; SpeakConfigUrl clamps again to 0..15, so a
    /// value of 20 set from code is sent as spd=15.
    /// </summary>
    [Range(0, 15)]
    public float SpeakSpeed = 5f;
    /// <summary>
    /// When true, UrlEncode turns every UTF-8 byte of the text into a %xx escape before it is
    /// appended to the URL; when false the text is inserted as is.
    /// </summary>
    public bool UseUrlEnCode = true;
    [Space]
    public bool UseSpeakConfigInFlag = false;

    // 音频变形转换组件，使用时有些还需根据实际音频进行参数调整，达到想要的音频输出效果。
    public List<AudioTranscoder> Transcoders = new List<AudioTranscoder>();

    /// <summary>
    /// Receives every state change of this component; each raise site checks for null first, so no
    /// listener is required.
    /// </summary>
    public UnityAction<AudioEventType> AudioEvent;

    /// <summary>
    /// Current playback position in seconds, or 0 when there is no AudioSource.
    /// </summary>
    public float AudioTime
    {
        get
        {
            if ((bool)source)
            {
                return source.time;
            }
            else
            {
                return 0;
            }
        }
    }
    public float AudioLength
    {
        get
        {
            if ((bool)source && (bool)source.clip)
            {
                return source.clip.length;
            }
            else
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Seconds left in the clip, for example 2.5 for a 4.0 s clip at time 1.5; 0 without a source
    /// or clip.
    /// </summary>
    public float AudioRemainTime
    {
        get
        {
            if ((bool)source && (bool)source.clip)
            {
                return source.clip.length - source.time;
            }
            else
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Reads 0 without a source; the setter clamps to 0..1, so 1.4 becomes 1, and it is ignored
    /// when there is no source.
    /// </summary>
    public float AudioVolume
    {
        get
        {
            if (source)
            {
                return source.volume;
            }
            else
            {
                return 0;
            }
        }
        set
        {
            if (source)
            {
                source.volume = Mathf.Clamp01(value);
            }
        }
    }

    /// <summary>
    /// Device id sent as cuid. GetUrl replaces it with SystemInfo.deviceUniqueIdentifier the first
    /// time it builds the suffix, and this value stays if that call throws.
    /// </summary>
    private string cuid = "baidutts";

    private string urlPrefix = "http://tts.baidu.com/text2audio?tex=";
    private const string pdt = "251";
    private const string key = "YOUR_TTS_KEY";
    /// <summary>
    /// Built lazily by the first GetUrl call and reused afterwards, so cuid, pdt and key are fixed
    /// into it from then on.
    /// </summary>
    private string urlSuffix;

    private AudioSource source;
    /// <summary>
    /// Written by the LoadAudio coroutines and read by LoadAudioAndPlay after the load, to decide
    /// whether to call Play.
    /// </summary>
    private bool LoadError = false;

    /// <summary>
    /// 资源是以File or HTTP的方式获得的，无法确定隐藏对象后资源有没有加载好。
    /// 为了在对象被隐藏后中断加载，使用固定的协程启动方式。
    /// </summary>
    private Coroutine LoadSourceCoroutine = null;

    /// <summary>
    /// Lazily built character class of every character the platform forbids in file names. Base64
    /// output can contain '/', and GetFlag strips such characters with it.
    /// </summary>
    private static Regex IllegalInFileName
    {
        get
        {
            if (_illegalInFileName == null)
            {
                _illegalInFileName = new Regex(string.Format(@"[{0}]", Regex.Escape(new String(Path.GetInvalidFileNameChars()))));
            }
            return _illegalInFileName;
        }
    }
    private static Regex _illegalInFileName;

    /// <summary>
    /// Maps a flag to its clip and is created on first store. Clips from local folders, network
    /// loads and batch loads are all stored here, with later stores replacing earlier ones under
    /// the same flag.
    /// </summary>
    private Dictionary<string, AudioClip> AudioCache;

    private AudioClip _MyAudioClip;
    /// <summary>
    /// The setter pushes the clip to the AudioSource only when it differs from the stored one, so
    /// assigning the same clip again leaves source.clip untouched.
    /// </summary>
    private AudioClip MyAudioClip
    {
        get
        {
            return _MyAudioClip;
        }
        set
        {
            if (_MyAudioClip != value)
            {
                _MyAudioClip = value;
                if (source != null)
                {
                    source.clip = value;
                }
            }
        }
    }

    /// <summary>
    /// Turning off playOnAwake keeps the source silent until a load finishes and Play is called;
    /// RequireComponent guarantees an AudioSource exists to find.
    /// </summary>
    void Awake()
    {
        source = GetComponent<AudioSource>();
        if (source != null)
        {
            source.playOnAwake = false;
        }
    }

    /// <summary>
    /// Start runs after Awake, so source is already set. The coroutine handle is stored so later
    /// Play calls or Stop can cancel this load.
    /// </summary>
    void Start()
    {
        if (autoPlay && source != null && !source.isPlaying)
        {
            LoadSourceCoroutine = StartCoroutine(LoadAudioAndPlay());
        }
    }

    /// <summary>
    /// 默认获取/加载音频的时候，使用由text组成的Url来从网络获取音频
    /// 使用的是默认的语速以及说话人
    /// </summary>
    IEnumerator LoadAudio(string text, bool useLocal = true)
    {
        // Lookup order: cache by flag, then each folder of LocalAudiosLoadPath when useLocal is
        // true, then the network. A cache hit skips the folder loop because localClip is already
        // non-null.
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.LoadStart);
        }
        string textFlag = GetFlag(text);

        AudioClip localClip = GetLocalAudioClipByFlag(textFlag);
        if (localClip == null && useLocal)
        {
            foreach (string fold in LocalAudiosLoadPath)
            {
                if (!string.IsNullOrEmpty(fold))
                {
                    string fileName = Path.Combine(fold, textFlag + ".wav");
                    using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(fileName, AudioType.WAV))
                    {
                        yield return www.SendWebRequest();
                        // Only a network error is checked here; on error, or when no clip comes
                        // back, the loop moves on to the next folder.
                        if (www.isNetworkError)
                        {
                            www.Dispose();
                        }
                        else
                        {
                            localClip = DownloadHandlerAudioClip.GetContent(www);
                            if (localClip != null)
                            {
                                // A zero-length clip is destroyed rather than cached, and the
                                // search continues with the next folder.
                                if (localClip.length > 0)
                                {
                                    if (AudioCache == null)
                                    {
                                        AudioCache = new Dictionary<string, AudioClip>();
                                    }
                                    AudioCache[textFlag] = localClip;
                                    Debug.Log("Load audio from " + fileName);
                                    www.Dispose();
                                    // The first folder with a non-empty clip wins, and later
                                    // folders are not tried.
                                    break;
                                }
                                else
                                {
                                    // 空音频，不存储不播放
                                    Destroy(localClip);
                                    localClip = null;
                                    www.Dispose();
                                }
                            }
                            else
                            {
                                www.Dispose();
                            }
                        }
                    }
                }
            }
        }

        // Reached when neither the cache nor any folder produced a clip, so the service URL built
        // from text plus the inspector speaker config is requested.
        if (localClip == null)
        {
            using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(GetUrl(text), AudioType.WAV))
            {
                yield return www.SendWebRequest();
                // On failure, LoadError makes LoadAudioAndPlay skip Play; MyAudioClip keeps
                // whatever clip it held before.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                    LoadError = true;
                    if (AudioEvent != null)
                    {
                        AudioEvent(AudioEventType.LoadError);
                    }
                }
                else
                {
                    // Assigning through the property also sets source.clip.
                    MyAudioClip = DownloadHandlerAudioClip.GetContent(www);
                    LoadError = false;
                    if (MyAudioClip != null)
                    {
                        if (AudioCache == null)
                        {
                            AudioCache = new Dictionary<string, AudioClip>();
                        }
                        // The clip is cached under the flag. When saving is on and useLocal is
                        // true, a WAV named after the flag is written to LocalAudioSaveDirectory
                        // so the folder probe can find it next time; a log entry is added only
                        // when SavWav.Save reports success.
                        AudioCache[textFlag] = MyAudioClip;
                        //保存到Wav
                        if (SaveAudioAfterLoad && useLocal && SavWav.Save(Path.Combine(LocalAudioSaveDirectory, textFlag + ".wav"), MyAudioClip))
                        {
                            //记录操作
                            StreamWriter logsw = GetLogStreamWriter();
                            if (logsw != null)
                            {
                                logsw.WriteLine("");
                                // Each log entry is a blank line, a timestamp with the file name,
                                // then the text it was made from.
                                logsw.WriteLine(DateTime.Now.ToString() + ": " + textFlag + ".wav");
                                logsw.WriteLine("Text: " + text);
                                logsw.Close();
                            }
                        }
                    }
                    if (AudioEvent != null)
                    {
                        AudioEvent(AudioEventType.LoadComplete);
                    }
                }
                www.Dispose();
            }
        }
        else
        {
            // Waits one frame so that even a cache hit raises LoadComplete at least one frame
            // after LoadStart.
            yield return null;
            MyAudioClip = localClip;
            LoadError = false;
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.LoadComplete);
            }
        }
    }

    /// <summary>
    /// 使用SpeakConfigUrl来从网络获取音频
    /// 可以指定语速以及说话人
    /// </summary>
    IEnumerator LoadAudio(string text, string speakConfigUrl, bool useLocal = true)
    {
        // Same flow as the other LoadAudio, but the flag always includes speakConfigUrl when it is
        // non-empty, whatever UseSpeakConfigInFlag says. The URL also uses this config instead of
        // the inspector fields.
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.LoadStart);
        }
        // With speaker 4 and speed 5 this is the hash followed by "&per=4&spd=5", so each voice is
        // cached and saved separately.
        string textFlag = GetFlag(text, speakConfigUrl);
        AudioClip localClip = null;
        localClip = GetLocalAudioClipByFlag(textFlag);
        if (localClip == null && useLocal)
        {
            foreach (string fold in LocalAudiosLoadPath)
            {
                if (!string.IsNullOrEmpty(fold))
                {
                    string fileName = Path.Combine(fold, textFlag + ".wav");
                    using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(fileName, AudioType.WAV))
                    {
                        yield return www.SendWebRequest();
                        if (www.isNetworkError)
                        {
                            www.Dispose();
                        }
                        else
                        {
                            localClip = DownloadHandlerAudioClip.GetContent(www);
                            if (localClip != null)
                            {
                                if (localClip.length > 0)
                                {
                                    if (AudioCache == null)
                                    {
                                        AudioCache = new Dictionary<string, AudioClip>();
                                    }
                                    AudioCache[textFlag] = localClip;
                                    Debug.Log("Load audio from " + fileName);
                                    www.Dispose();
                                    break;
                                }
                                else
                                {
                                    // 空音频，不存储不播放
                                    Destroy(localClip);
                                    localClip = null;
                                    www.Dispose();
                                }
                            }
                            else
                            {
                                www.Dispose();
                            }
                        }
                    }
                }
            }
        }

        if (localClip == null)
        {
            using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(GetUrl(text, speakConfigUrl), AudioType.WAV))
            {
                yield return www.SendWebRequest();
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log(www.error);
                    LoadError = true;
                    if (AudioEvent != null)
                    {
                        AudioEvent(AudioEventType.LoadError);
                    }
                }
                else
                {
                    MyAudioClip = DownloadHandlerAudioClip.GetContent(www);
                    LoadError = false;
                    if (MyAudioClip != null)
                    {
                        if (AudioCache == null)
                        {
                            AudioCache = new Dictionary<string, AudioClip>();
                        }
                        AudioCache[textFlag] = MyAudioClip;
                        //保存到Wav
                        if (SaveAudioAfterLoad && useLocal && SavWav.Save(Path.Combine(LocalAudioSaveDirectory, textFlag + ".wav"), MyAudioClip))
                        {
                            //记录操作
                            StreamWriter logsw = GetLogStreamWriter();
                            if (logsw != null)
                            {
                                logsw.WriteLine("");
                                logsw.WriteLine(DateTime.Now.ToString() + ": " + textFlag + ".wav");
                                logsw.WriteLine("Text: " + text);
                                logsw.Close();
                            }
                        }
                    }
                    if (AudioEvent != null)
                    {
                        AudioEvent(AudioEventType.LoadComplete);
                    }
                }
                www.Dispose();
            }
        }
        else
        {
            yield return null;
            MyAudioClip = localClip;
            LoadError = false;
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.LoadComplete);
            }
        }
    }

    IEnumerator LoadAudioAndPlay()
    {
        //停止管理器内播放中的音频
        if (AudioManager.Instance.currentAudioContent != null)
        {
            // Stops the previous current content when it is another component, or when it is this
            // one and still playing. Stop clears the manager's pointer, so it is set back to this
            // component right after.
            if (AudioManager.Instance.currentAudioContent != this || source.isPlaying)
            {
                AudioManager.Instance.currentAudioContent.Stop();
                AudioManager.Instance.currentAudioContent = this;
            }
        }
        // Claims the manager in every case, because Play returns early unless this component is
        // the current content.
        AudioManager.Instance.currentAudioContent = this;

        // Empty text sends no request: the clip is cleared and, when there are listeners,
        // LoadStart, LoadComplete, Play and Complete are raised at once so they see a finished
        // cycle.
        if (text == null || text == "")
        {
            if (AudioEvent != null)
            {
                //资源加载开始
                AudioEvent(AudioEventType.LoadStart);
                //资源加载完成
                MyAudioClip = null;
                LoadError = false;
                AudioEvent(AudioEventType.LoadComplete);
                //播放
                AudioManager.Instance.currentAudioContent = this;
                AudioEvent(AudioEventType.Play);
                AudioEvent(AudioEventType.Complete);
            }
            else
            {
                MyAudioClip = null;
                LoadError = false;
                AudioManager.Instance.currentAudioContent = this;
            }
            yield break;
        }

        // The inner coroutine is driven by hand inside this one, so stopping LoadSourceCoroutine
        // also stops the load.
        IEnumerator load = LoadAudio(text);
        while (load.MoveNext())
        {
            yield return load.Current;
        }
        if (LoadError == false)
        {
            // Reclaims the manager right before Play, which ignores the call unless this component
            // is current.
            AudioManager.Instance.currentAudioContent = this;
            Play();
        }
        // Cleared on both success and error, so Stop and the Play overloads no longer treat a load
        // as pending.
        LoadSourceCoroutine = null;
    }

    /// <summary>
    /// Same as the parameterless version, except the load uses GetSpeakConfigUrl(speakerId,
    /// speakSpeed) and honours useLocal for both the folder lookup and saving.
    /// </summary>
    IEnumerator LoadAudioAndPlay(int speakerId, float speakSpeed, bool useLocal)
    {
        //停止管理器内播放中的音频
        if (AudioManager.Instance.currentAudioContent != null)
        {
            if (AudioManager.Instance.currentAudioContent != this || source.isPlaying)
            {
                AudioManager.Instance.currentAudioContent.Stop();
                AudioManager.Instance.currentAudioContent = this;
            }
        }
        AudioManager.Instance.currentAudioContent = this;

        if (text == null || text == "")
        {
            if (AudioEvent != null)
            {
                //资源加载开始
                AudioEvent(AudioEventType.LoadStart);
                //资源加载完成
                MyAudioClip = null;
                LoadError = false;
                AudioEvent(AudioEventType.LoadComplete);
                //播放
                AudioManager.Instance.currentAudioContent = this;
                AudioEvent(AudioEventType.Play);
                AudioEvent(AudioEventType.Complete);
            }
            else
            {
                MyAudioClip = null;
                LoadError = false;
                AudioManager.Instance.currentAudioContent = this;
            }
            yield break;
        }

        IEnumerator load = LoadAudio(text, GetSpeakConfigUrl(speakerId, speakSpeed), useLocal);
        while (load.MoveNext())
        {
            yield return load.Current;
        }
        if (LoadError == false)
        {
            AudioManager.Instance.currentAudioContent = this;
            Play();
        }
        LoadSourceCoroutine = null;
    }

    /// <summary>
    /// Waits the remaining clip time in scaled seconds, then polls each frame until the source
    /// stops and raises Complete. A 3 s clip started at 0.5 s first waits 2.5 s. It is started and
    /// stopped by name, so StopCoroutine("PlayCompleteListener") finds it.
    /// </summary>
    IEnumerator PlayCompleteListener()
    {
        if (source == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(source.clip.length - source.time);
        while (source != null && source.isPlaying)
        {
            yield return null;
        }
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.Complete);
        }
    }

    const int MaxPreLength = 10;

    /// <summary>
    /// 把文本转换成合成器可以识别的文本
    /// </summary>
    public string TranscodingText(string text)
    {
        // Applies each non-null transcoder in list order, each one receiving the previous one's
        // output; with no transcoders the text is returned unchanged.
        if (Transcoders != null && Transcoders.Count > 0)
        {
            foreach (AudioTranscoder transcoding in Transcoders)
            {
                if (transcoding != null)
                {
                    text = transcoding.TranscodingText(text);
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Escapes every UTF-8 byte, ASCII letters included, as % plus two lowercase hex digits. For
    /// example "A" becomes "%41" and "中" becomes "%e4%b8%ad"; PadLeft turns byte 10 into "%0a".
    /// </summary>
    public static string UrlEncode(string value)
    {
        StringBuilder builder = new StringBuilder();
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        for (int i = 0; i < bytes.Length; i++)
        {
            builder.Append("%" + Convert.ToString(bytes[i], 16).PadLeft(2, '0'));
        }

        return builder.ToString();
    }
    private static string GetMacAddress()
    {
        var macAddress = "";
        NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
        foreach (NetworkInterface ni in nis)
        {
        }
        return macAddress;
    }

    /// <summary>
    /// The URL is the prefix, the text (encoded or raw), the cached suffix, then the current
    /// SpeakConfigUrl from the inspector fields. The suffix carries language, cuid, ctp, pdt, key
    /// and aue and is built only once.
    /// </summary>
    public string GetUrl(string text)
    {
        if (string.IsNullOrEmpty(urlSuffix))
        {
            try
            {
                cuid = SystemInfo.deviceUniqueIdentifier;
            }
            catch (Exception ex)
            {
                Debug.Log("GetCuidError:" + ex.Message);
            }
            urlSuffix = "&lan=zh&cuid=" + cuid + "&ctp=1&pdt=" + pdt + "&key=" + key + "&aue=6";
        }
        return urlPrefix + (UseUrlEnCode ? UrlEncode(text) : text) + urlSuffix + SpeakConfigUrl;
    }

    /// <summary>
    /// Same as the public GetUrl, but appends the given speaker config instead of the inspector
    /// one.
    /// </summary>
    private string GetUrl(string text, string speakConfigUrl)
    {
        if (string.IsNullOrEmpty(urlSuffix))
        {
            try
            {
                cuid = SystemInfo.deviceUniqueIdentifier;
            }
            catch (Exception ex)
            {
                Debug.Log("GetCuidError:" + ex.Message);
            }
            urlSuffix = "&lan=zh&cuid=" + cuid + "&ctp=1&pdt=" + pdt + "&key=" + key + "&aue=6";
        }
        return urlPrefix + (UseUrlEnCode ? UrlEncode(text) : text) + urlSuffix + speakConfigUrl;
    }

    /// <summary>
    /// For example SpeakerID 106 with SpeakSpeed 5.5 gives "&amp;per=106&amp;spd=5.5", and
    /// SpeakerID 7 gives per=0.
    /// </summary>
    public string SpeakConfigUrl
    {
        get
        {
            return string.Format("&per={0}&spd={1}", (Array.IndexOf(CorrectSpeakerID, SpeakerID) == -1 ? CorrectSpeakerID[0] : SpeakerID), Mathf.Clamp(SpeakSpeed, 0f, 15f));
        }
    }

    /// <summary>
    /// Applies the same whitelist fallback and 0..15 clamp as SpeakConfigUrl, but to the
    /// parameters.
    /// </summary>
    private string GetSpeakConfigUrl(int speakId, float speakSpeed)
    {
        return string.Format("&per={0}&spd={1}", (Array.IndexOf(CorrectSpeakerID, speakId) == -1 ? CorrectSpeakerID[0] : speakId), Mathf.Clamp(speakSpeed, 0f, 15f));
    }

    /// <summary>
    /// Ignored unless this component is the manager's current content. The listener is stopped
    /// before playing so only one instance waits for the new playback.
    /// </summary>
    public void Play()
    {
        if (AudioManager.Instance.currentAudioContent != this)
        {
            return;
        }
        StopCoroutine("PlayCompleteListener");
        source.Play();
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.Play);
        }
        StartCoroutine("PlayCompleteListener");
    }
    /// <summary>
    /// Acts only when this component is current and playing. The listener must stop, because after
    /// its wait it would see isPlaying false and raise Complete while paused.
    /// </summary>
    public void Pause()
    {
        if (AudioManager.Instance.currentAudioContent != this || source.isPlaying == false)
        {
            return;
        }
        StopCoroutine("PlayCompleteListener");
        source.Pause();
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.Pause);
        }
    }
    /// <summary>
    /// Acts only when this component is current and not playing. The restarted listener recomputes
    /// its wait from the resumed position.
    /// </summary>
    public void UnPause()
    {
        if (AudioManager.Instance.currentAudioContent != this || source.isPlaying == true)
        {
            return;
        }
        source.UnPause();
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.UnPause);
        }
        StartCoroutine("PlayCompleteListener");
    }
    /// <summary>
    /// Only the current content reacts. A playing clip is stopped with a Stop event; otherwise a
    /// pending load is cancelled with LoadSuspend. In both cases the manager is released.
    /// </summary>
    public void Stop()
    {
        if (AudioManager.Instance.currentAudioContent == this)
        {
            StopCoroutine("PlayCompleteListener");
            if (source.isPlaying)
            {
                source.Stop();
                //发送停止事件，通知播放器
                if (AudioEvent != null)
                {
                    AudioEvent(AudioEventType.Stop);
                }
            }
            else
            {
                //如果是正在加载的互斥会话停止了加载，要发送事件通知播放器，重置状态。
                if (LoadSourceCoroutine != null)
                {
                    StopCoroutine(LoadSourceCoroutine);
                    LoadSourceCoroutine = null;
                    if (AudioEvent != null)
                    {
                        AudioEvent(AudioEventType.LoadSuspend);
                    }
                }
            }
            AudioManager.Instance.currentAudioContent = null;
        }
    }
    /// <summary>
    /// 以默认语速与说话人，加载音频。如果相同text的音频已经加载过，不会重新加载，直接调用播放。
    /// </summary>
    public bool Play(string text)
    {
        // Returns false only when there is no AudioSource. The text is transcoded and any pending
        // load is cancelled before the new one starts. A cached text still goes through the
        // coroutine and starts a frame later.
        if (source == null)
        {
            return false;
        }
        text = TranscodingText(text);

        StopCoroutine("PlayCompleteListener");
        //互斥加载，关闭掉播放线程
        if (LoadSourceCoroutine != null)
        {
            StopCoroutine(LoadSourceCoroutine);
            LoadSourceCoroutine = null;
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.LoadSuspend);
            }
            // Releasing the manager here means the new LoadAudioAndPlay finds no current content
            // and simply claims it.
            if (AudioManager.Instance.currentAudioContent == this)
            {
                AudioManager.Instance.currentAudioContent = null;
            }
        }

        this.text = text;
        LoadSourceCoroutine = StartCoroutine(LoadAudioAndPlay());
        return true;
    }

    /// <summary>
    /// The speaker and speed are validated later by GetSpeakConfigUrl: an unknown speaker falls
    /// back to the first whitelist entry and the speed is clamped to 0..15.
    /// </summary>
    public bool Play(string text, int speakerId, float speakSpeed, bool useLocal = true)
    {
        if (source == null)
        {
            return false;
        }
        text = TranscodingText(text);

        StopCoroutine("PlayCompleteListener");
        //互斥加载，关闭掉播放线程
        if (LoadSourceCoroutine != null)
        {
            StopCoroutine(LoadSourceCoroutine);
            LoadSourceCoroutine = null;
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.LoadSuspend);
            }
            if (AudioManager.Instance.currentAudioContent == this)
            {
                AudioManager.Instance.currentAudioContent = null;
            }
        }

        this.text = text;
        LoadSourceCoroutine = StartCoroutine(LoadAudioAndPlay(speakerId, speakSpeed, useLocal));
        return true;
    }

    /// <summary>
    /// Takes the speed from the SpeakSpeed field.
    /// </summary>
    public bool Play(string text, int speakerId, bool useLocal = true)
    {
        return Play(text, speakerId, SpeakSpeed, useLocal);
    }

    /// <summary>
    /// Takes the speaker from the SpeakerID field.
    /// </summary>
    public bool Play(string text, float speakSpeed, bool useLocal = true)
    {
        return Play(text, SpeakerID, speakSpeed, useLocal);
    }

    /// <summary>
    /// Works synchronously without a coroutine. It applies the same cancellation and manager
    /// takeover as LoadAudioAndPlay, then raises LoadStart and LoadComplete in the same call and
    /// plays. A null clip gives the same instant empty cycle as empty text.
    /// </summary>
    public bool Play(AudioClip clip)
    {
        if (source == null)
        {
            return false;
        }
        StopCoroutine("PlayCompleteListener");
        //互斥加载，关闭掉播放线程
        if (LoadSourceCoroutine != null)
        {
            StopCoroutine(LoadSourceCoroutine);
            LoadSourceCoroutine = null;
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.LoadSuspend);
            }
            if (AudioManager.Instance.currentAudioContent == this)
            {
                AudioManager.Instance.currentAudioContent = null;
            }
        }

        //停止管理器内播放中的音频
        if (AudioManager.Instance.currentAudioContent != null)
        {
            if (AudioManager.Instance.currentAudioContent != this || source.isPlaying)
            {
                AudioManager.Instance.currentAudioContent.Stop();
                AudioManager.Instance.currentAudioContent = this;
            }
        }

        if (clip == null)
        {
            if (AudioEvent != null)
            {
                //资源加载开始
                AudioEvent(AudioEventType.LoadStart);
                //资源加载完成
                MyAudioClip = null;
                LoadError = false;
                AudioEvent(AudioEventType.LoadComplete);
                //播放
                AudioManager.Instance.currentAudioContent = this;
                AudioEvent(AudioEventType.Play);
                AudioEvent(AudioEventType.Complete);
            }
            else
            {
                MyAudioClip = null;
                LoadError = false;
                AudioManager.Instance.currentAudioContent = this;
            }
            return true;
        }

        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.LoadStart);
        }
        MyAudioClip = clip;
        LoadError = false;
        if (AudioEvent != null)
        {
            AudioEvent(AudioEventType.LoadComplete);
        }
        AudioManager.Instance.currentAudioContent = this;
        Play();
        return true;
    }

    /// <summary>
    /// Replays the stored text without transcoding it again, since the Play overloads stored it
    /// already transcoded.
    /// </summary>
    public bool PlayCurText()
    {
        if (source == null)
        {
            return false;
        }
        StopCoroutine("PlayCompleteListener");

        //互斥加载，关闭掉播放线程
        if (LoadSourceCoroutine != null)
        {
            StopCoroutine(LoadSourceCoroutine);
            LoadSourceCoroutine = null;
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.LoadSuspend);
            }
            if (AudioManager.Instance.currentAudioContent == this)
            {
                AudioManager.Instance.currentAudioContent = null;
            }
        }
        LoadSourceCoroutine = StartCoroutine(LoadAudioAndPlay());
        return true;
    }

    /// <summary>
    /// Stops playback but raises Complete instead of Stop. It does nothing when not playing and
    /// does not check or release the manager.
    /// </summary>
    public void CompleteImmediately()
    {
        if (source != null && source.isPlaying)
        {
            StopCoroutine("PlayCompleteListener");
            source.Stop();
            if (AudioEvent != null)
            {
                AudioEvent(AudioEventType.Complete);
            }
        }
    }

    #region 音频库

    /// <summary>
    /// Returns null when the cache was never created or the flag is null or empty.
    /// </summary>
    public AudioClip GetLocalAudioClipByFlag(string Flag)
    {
        AudioClip clip = null;
        if (AudioCache != null && !string.IsNullOrEmpty(Flag))
        {
            AudioCache.TryGetValue(Flag, out clip);
        }
        return clip;
    }

    /// <summary>
    /// 获取当前参数下text转Wav音频文件对应的AudioClip
    /// </summary>
    /// <param name="text">音频对应的文本</param>
    /// <returns>null if the audio not loaded in the AudioCache; The AudioClip of the audio file.</returns>
    public AudioClip GetLocalAudioClip(string text)
    {
        // Uses GetFlag(string), so it honours UseSpeakConfigInFlag with the inspector config.
        // Clips cached by the speaker-specific LoadAudio are found only when the flags match.
        return GetLocalAudioClipByFlag(GetFlag(text));
    }

    #endregion

    #region 获取文本哈希值

    /// <summary>
    /// 获取文件记录文件
    /// </summary>
    /// <returns></returns>
    private StreamWriter GetLogStreamWriter()
    {
        // Creates the directory and an empty log file when the log is missing. The returned writer
        // appends, and the caller must close it.
        string path = LocalAudioSaveDirectory;
        string logPath = Path.Combine(path, "LocalAudioLog.txt");
        if (!File.Exists(logPath))
        {
            Directory.CreateDirectory(path);
            File.Create(logPath).Close();
        }
        return new StreamWriter(logPath, true);
    }

    /// <summary>
    /// 获取输入字符串的Hash值
    /// </summary>
    /// <param name="res">输入的字符串</param>
    /// <returns>返回输入字符串以及默认语速和说话设置的唯一标识哈希字符串</returns>
    public string GetFlag(string res)
    {
        // Trimming makes " abc " and "abc" share a flag; blank text returns an empty flag.
        res = res.Trim();
        if (string.IsNullOrEmpty(res))
        {
            return string.Empty;
        }

        string hashString;
        MD5 hash = MD5.Create();
        byte[] textHashBytes = hash.ComputeHash(Encoding.UTF8.GetBytes(res));
        // A 16-byte MD5 gives 24 Base64 characters ending in "==". Removing invalid characters
        // such as '/' can shorten it, and two texts differing only in a removed character position
        // would still differ elsewhere in the hash.
        hashString = Convert.ToBase64String(textHashBytes);
        hashString = IllegalInFileName.Replace(hashString, "");
        if (UseSpeakConfigInFlag)
        {
            hashString += SpeakConfigUrl;
        }
        return hashString;
    }

    private string GetFlag(string res, string speakConfigUrl)
    {
        res = res.Trim();
        if (string.IsNullOrEmpty(res))
        {
            return string.Empty;
        }

        string hashString;
        MD5 hash = MD5.Create();
        byte[] textHashBytes = hash.ComputeHash(Encoding.UTF8.GetBytes(res));
        hashString = Convert.ToBase64String(textHashBytes);
        hashString = IllegalInFileName.Replace(hashString, "");
        // Unlike GetFlag(string), this one ignores UseSpeakConfigInFlag and appends any non-empty
        // config.
        if (!string.IsNullOrEmpty(speakConfigUrl))
        {
            hashString += speakConfigUrl;
        }
        return hashString;
    }

    #endregion

    #region 加载音频到本地后重新赋值Self.AudioCache之前调用

    /// <summary>
    /// 清除音频缓存库
    /// </summary>
    /// <param name="dict">清除的词典</param>
    private static void ClearAudioDict(Dictionary<string, AudioClip> dict)
    {
        // Destroys every non-null clip in the dictionary before clearing it, so the clips are
        // released and not just dropped.
        if (dict == null)
        {
            return;
        }
        var allClips = dict.Values;
        if (allClips != null)
        {
            foreach (AudioClip clip in allClips)
            {
                if (clip != null)
                {
                    Destroy(clip);
                }
            }
        }
        dict.Clear();
    }

    #endregion

    #region 加载音频到本地

    /// <summary>
    /// SuccessNum counts WAV files saved successfully; TextCount is the full input length, skipped
    /// entries included.
    /// </summary>
    public delegate void LoadAudioCompleteEvent(int SuccessNum, int TextCount);

    /// <summary>
    /// Load 文本 和 音频（播放时发音） 就是同一个意思一样时使用。
    /// </summary>
    /// <param name="texts">音频转文本（音频网络路径的后部分）</param>
    /// <param name="OnLocalAudioLoadComplete">加载本地音频预备完成触发的事件</param>
    public void LoadAudio(LoadAudioCompleteEvent OnLocalAudioLoadComplete, params string[] texts)
    {
        // Works only in play mode, because it needs a coroutine on this component; otherwise it
        // just logs an error.
        if (Application.isPlaying)
        {
            StartCoroutine(LoadAudioCoroutine(OnLocalAudioLoadComplete, texts));
        }
        else
        {
            Debug.LogError("Function \"LoadAudio\" can only called while playing. Use \"EditorAudioLoader.LoadAudio\" instead.");
        }
    }

    /// <summary>
    /// 加载本地音频
    /// </summary>
    /// <param name="OnLocalAudioLoadComplete">加载本地音频预备完成触发的事件</param>
    /// <param name="texts">音频转文本（音频网络路径的后部分）</param>
    /// <returns></returns>
    private IEnumerator LoadAudioCoroutine(LoadAudioCompleteEvent OnLocalAudioLoadComplete, params string[] texts)
    {
        // Empty or null input reports (0, 0) at once.
        if (texts == null || texts.Length == 0)
        {
            if (OnLocalAudioLoadComplete != null)
            {
                OnLocalAudioLoadComplete(0, 0);
            }
            yield break;
        }
        int SuccessNum = 0;

        string StreamingAssetsFoldPath = LocalAudioSaveDirectory;
        // One log writer serves the whole batch and is closed after the loop.
        StreamWriter sw = GetLogStreamWriter();
        foreach (string text in texts)
        {
            // Entries that are blank after transcoding are skipped but still counted in TextCount.
            string AudioText = TranscodingText(text);
            if (string.IsNullOrEmpty(AudioText))
            {
                continue;
            }
            // Uses GetUrl(string) and GetFlag(string), so the inspector speaker config sets both
            // the voice and the file name.
            string url = GetUrl(AudioText);

            using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.WAV))
            {
                // The request is not awaited directly. Instead isDone is polled each frame so the
                // entry can be given up after LoadAudioTimeOut real seconds: with 15, a request
                // still running at 15.1 s is logged as a timeout and disposed.
                www.SendWebRequest();
                float StartTime = Time.realtimeSinceStartup;
                bool TimeOut = false;
                while (!www.isDone)
                {
                    if (Time.realtimeSinceStartup - StartTime > LoadAudioTimeOut)
                    {
                        TimeOut = true;
                        break;
                    }
                    yield return null;
                }
                if (TimeOut)
                {
                    Debug.Log("LoadTimeOut!");
                }
                else
                {
                    if (www.isHttpError || www.isNetworkError)
                    {
                        Debug.Log(www.error);
                        // The continue leaves the using block, which disposes the request.
                        continue;
                    }
                    // Holds each entry until at least one real second has passed since its request
                    // started, so consecutive requests start at least one second apart.
                    while (Time.realtimeSinceStartup - StartTime < 1)
                    {
                        yield return null;
                    }
                    AudioClip clip = DownloadHandlerAudioClip.GetContent(www);
                    if (clip != null)
                    {
                        string Flag = GetFlag(AudioText);
                        string fileName = Flag + ".wav";
                        // Only a successful save counts toward SuccessNum and writes a log entry.
                        if (SavWav.Save(Path.Combine(StreamingAssetsFoldPath, fileName), clip))
                        {
                            ++SuccessNum;
                            if (sw != null)
                            {
                                sw.WriteLine("");
                                sw.WriteLine(DateTime.Now.ToString() + ": " + fileName);
                                sw.WriteLine("Text: " + AudioText);
                            }
                        }
                        // The clip is kept only when the cache already exists; otherwise it is
                        // destroyed, using DestroyImmediate outside play mode.
                        if (AudioCache != null)
                        {
                            AudioCache[Flag] = clip;
                        }
                        else
                        {
                            if (Application.isPlaying)
                            {
                                Destroy(clip);
                            }
                            else
                            {
                                DestroyImmediate(clip);
                            }
                        }
                    }
                }
                www.Dispose();
            }
        }
        if (sw != null)
        {
            sw.Close();
        }
        if (OnLocalAudioLoadComplete != null)
        {
            OnLocalAudioLoadComplete(SuccessNum, texts.Length);
        }
    }

    /// <summary>
    /// Load 文本 和 音频（播放时发音） 不一致时可以使用。见LoadAudio方法。
    /// </summary>
    public void LoadAudio2(LoadAudioCompleteEvent OnLocalAudioLoadComplete, params KeyValuePair<string, string>[] texts)
    {
        if (Application.isPlaying)
        {
            StartCoroutine(LoadAudioCoroutine2(OnLocalAudioLoadComplete, texts));
        }
        else
        {
            Debug.LogError("Function \"LoadAudio2\" can only called while playing. Use \"EditorAudioLoader.LoadAudio2\" instead.");
        }
    }

    /// <summary>
    /// The Key is transcoded to name the file and the log entry through its flag, while the
    /// transcoded Value is the text sent to the service. A blank Key skips the entry; the Value is
    /// not checked.
    /// </summary>
    private IEnumerator LoadAudioCoroutine2(LoadAudioCompleteEvent OnLocalAudioLoadComplete, params KeyValuePair<string, string>[] texts)
    {
        if (texts == null || texts.Length == 0)
        {
            if (OnLocalAudioLoadComplete != null)
            {
                OnLocalAudioLoadComplete(0, 0);
            }
            yield break;
        }
        int SuccessNum = 0;

        string StreamingAssetsFoldPath = LocalAudioSaveDirectory;
        StreamWriter sw = GetLogStreamWriter();
        foreach (KeyValuePair<string, string> text in texts)
        {
            string FileText = TranscodingText(text.Key);
            if (string.IsNullOrEmpty(FileText))
            {
                continue;
            }
            string AudioText = TranscodingText(text.Value);
            string url = GetUrl(AudioText);

            using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.WAV))
            {
                www.SendWebRequest();
                float StartTime = Time.realtimeSinceStartup;
                bool TimeOut = false;
                while (!www.isDone)
                {
                    if (Time.realtimeSinceStartup - StartTime > LoadAudioTimeOut)
                    {
                        TimeOut = true;
                        break;
                    }
                    yield return null;
                }
                if (TimeOut)
                {
                    Debug.Log("LoadTimeOut!");
                }
                else
                {
                    if (www.isHttpError || www.isNetworkError)
                    {
                        Debug.Log(www.error);
                        continue;
                    }
                    while (Time.realtimeSinceStartup - StartTime < 1)
                    {
                        yield return null;
                    }
                    AudioClip clip = DownloadHandlerAudioClip.GetContent(www);
                    if (clip != null)
                    {
                        string Flag = GetFlag(FileText);
                        string fileName = Flag + ".wav";
                        if (SavWav.Save(Path.Combine(StreamingAssetsFoldPath, fileName), clip))
                        {
                            ++SuccessNum;
                            if (sw != null)
                            {
                                sw.WriteLine("");
                                sw.WriteLine(DateTime.Now.ToString() + ": " + fileName);
                                sw.WriteLine("Text: " + FileText);
                                sw.WriteLine("AudioText: " + AudioText);
                            }
                        }
                        if (AudioCache != null)
                        {
                            AudioCache[Flag] = clip;
                        }
                        else
                        {
                            if (Application.isPlaying)
                            {
                                Destroy(clip);
                            }
                            else
                            {
                                DestroyImmediate(clip);
                            }
                        }
                    }
                }
                www.Dispose();
            }
        }
        if (sw != null)
        {
            sw.Close();
        }
        if (OnLocalAudioLoadComplete != null)
        {
            OnLocalAudioLoadComplete(SuccessNum, texts.Length);
        }
    }
    #endregion

    #region 音频加载设置与一些仅与加载有关的函数
    protected static List<string> GetAllWavInDirectory(string path)
    {
        var resultList = new List<string>();
        var path_dir = new DirectoryInfo(path);
        if (path_dir != null && path_dir.Exists)
        {
            var allWavFile = path_dir.GetFiles("*.wav", SearchOption.TopDirectoryOnly);
            foreach (FileInfo file in allWavFile)
            {
                resultList.Add("file://" + file.FullName);
            }
        }
        return resultList;
    }

    /// <summary>
    /// 本地缓存路径
    /// </summary>
    [Header("LocalAudioLoad")]
    [Tooltip("本地音频文件在StreamAsset下的保存目录。")]
    public string AudioPathInStreamingAssets = "DumiAudio";

    /// <summary>
    /// 加载后是否把文本和音频存储到StreamAsset/DumiAudio目录下
    /// </summary>
    [NonSerialized]
    public bool SaveAudioAfterLoad = true;

    /// <summary>
    /// Timeout in real seconds, used only by the batch load coroutines.
    /// </summary>
    public float LoadAudioTimeOut = 15f;
    /// <summary>
    /// 从多个加载路径加载
    /// </summary>
    protected virtual string[] LocalAudiosLoadPath
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return new string[] {
                        Path.Combine("file://" + Application.persistentDataPath, AudioPathInStreamingAssets),
                        "jar:file://" + Application.dataPath + "!/assets/" + AudioPathInStreamingAssets,
                    };
                default:
                    return new string[] { "file://" + Path.Combine(Application.streamingAssetsPath, AudioPathInStreamingAssets) };
            }
        }
    }
    /// <summary>
    /// On Android this is the persistent data folder, which is also the first load path, so saved
    /// files are found by later loads. Elsewhere it is the StreamingAssets folder that
    /// LocalAudiosLoadPath reads from.
    /// </summary>
    protected virtual string LocalAudioSaveDirectory
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return Path.Combine(Application.persistentDataPath, AudioPathInStreamingAssets);
                default:
                    return Path.Combine(Application.streamingAssetsPath, AudioPathInStreamingAssets);
            }
        }
    }
    #endregion

    /// <summary>
    /// Events raised through AudioEvent. A load ends with LoadComplete, LoadError or LoadSuspend,
    /// and playback ends with Stop or Complete.
    /// </summary>
    public enum AudioEventType
    {
        None = 0,
        LoadStart = 1,
        LoadError = 2,
        LoadSuspend = 3,
        LoadComplete = 4,
        Play = 5,
        Pause = 6,
        UnPause = 7,
        Stop = 8,
        Complete = 9,
    }
}
