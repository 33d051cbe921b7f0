/*
 * Drives asynchronous scene changes for a VR app and reports them back to the VRX singleton.
 * Requests come from the public navigation methods or from VRX StartPlay notifications, and they
 * all pass through SwitchScene. SwitchScene checks the VRX limit list, the build settings and the
 * Switching flag before it starts the SwitchSceneByName coroutine. That coroutine calls the
 * optional mSceneSwitch hooks in a fixed order (before, loading progress, loaded, after). When a
 * load started by VRX finishes, OnAfterSceneSwitch reports the stored task id as finished.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Baidu.VR;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class SceneSwitch : Singleton2<SceneSwitch>
{
    /// <summary>
    /// Optional receiver for the switch hooks; every hook is skipped when it tests false.
    /// </summary>
    public ISceneSwitch mSceneSwitch = null;
    public bool Switching { get; private set; } = false;

    /// <summary>
    /// Non-zero only while a VRX-started load should report TaskFinished once the scene has loaded.
    /// </summary>
    private uint mTaskId = 0;
    string LockSceneName = null;
    /// <summary>
    /// While true, SwitchScene refuses every request; ExecParam or the next StartPlay clears it.
    /// </summary>
    bool fakeLockScene = false;

#region Event
    void Awake()
    {
        // Reads Instance early so it is resolved before Start and OnDestroy compare it with this
        // object.
        SceneSwitch instance = Singleton2<SceneSwitch>.Instance;
    }

    void Start()
    {
        if(Singleton2<SceneSwitch>.Instance == this)
        {
            Singleton2<VRX>.Instance.AddListener(OnActionNotify);
        }
    }

    void OnDestroy()
    {
        if(Singleton2<SceneSwitch>.Instance == this)
        {
            if (Singleton2<VRX>.IsInstanceValid)
            {
                Singleton2<VRX>.Instance.RemoveListener(OnActionNotify);
            }
            // Only the instance that registered the listener removes it and tears down the
            // singleton.
            base.Destroy();
        }
    }

    IEnumerator OnBeforeSceneSwitch()
    {
        if (mSceneSwitch)
        {
            yield return mSceneSwitch.OnBeforeSceneSwitch();
        }
        yield return null;
    }

    void OnSceneLoading(float progress)
    {
        if (mSceneSwitch)
            mSceneSwitch.OnSceneLoading(progress);
    }

    IEnumerator OnSceneLoaded()
    {
        if (mSceneSwitch)
        {
            yield return mSceneSwitch.OnSceneLoaded();
        }
        yield return null;
    }
    
    void OnAfterSceneSwitch()
    {
        if(mSceneSwitch)
        {
            mSceneSwitch.OnAfterSceneSwitch();
        }

        // Resetting to 0 after the report keeps a later switch from finishing the same task twice.
        if(mTaskId != 0)
        {
            Singleton2<VRX>.Instance.TaskFinished(mTaskId);
            mTaskId = 0;
        }
    }

    #region SwitchScene
    IEnumerator SwitchSceneByName(string SceneName)
    {
        // Second guard after SwitchScene, for the case where the coroutine is started directly by
        // name.
        if (Switching)
            yield break;

        // Set before the first yield so a request made during the before-hook is rejected.
        Switching = true;
        yield return OnBeforeSceneSwitch();

        AsyncOperation async = SceneManager.LoadSceneAsync(SceneName);

        // The progress value passed to OnSceneLoading comes straight from AsyncOperation.progress
        // on every frame until isDone.
        while(!async.isDone)
        {
            OnSceneLoading(async.progress);
            yield return null;
        }

        yield return OnSceneLoaded();
        OnAfterSceneSwitch();
        Switching = false;
    }
    #endregion

    public void OnActionNotify(VRXNotify notify, uint taskid)
    {
        if (notify == VRXNotify.StartPlay)
        {
            bool finishNow = true;
            VRXTarget target = Singleton2<VRX>.Instance.Target;
            // A set fakeLockScene forces a retry even when the target is already the active scene.
            if (target.sceneName != GetCurSceneName() || fakeLockScene)
            {
                // Cleared before SwitchScene, because SwitchScene rejects every request while it
                // is set.
                fakeLockScene = false;
                if (SwitchScene(target.sceneName))
                {
                    // When a step is given, it is saved to PlayerPrefs and mTaskId stays 0, so
                    // OnAfterSceneSwitch reports nothing for this task.
                    if (target.step != null)
                    {
                        PlayerPrefs.SetInt("CurStep", target.step.currentStep);
                        PlayerPrefs.SetInt("CurSubStep", target.step.subStep);
                        PlayerPrefs.SetInt("LockSceneId", (int)taskid);
                        PlayerPrefs.SetInt("LockTaskMode", 1);
                        mTaskId = 0;
                    }
                    else
                    {
                        // Without a step, the task is reported only after the new scene has
                        // loaded.
                        mTaskId = taskid;
                    }
                    finishNow = false;
                }
                else if (target.sceneName == LockSceneName)
                {
                    //强制设置场景ID
                    fakeLockScene = true;
                }
            }

            // Reached when no load started: the scene was already active or the switch was
            // refused, so the task is reported at once.
            if (finishNow)
            {
                //模拟完成任务
                mTaskId = 0;
                Singleton2<VRX>.Instance.TaskFinished(taskid);
            }
        }
        else if (notify == VRXNotify.ExecParam)
        {
            fakeLockScene = false;
        }
    }

#endregion

#region 静态场景数据
    private static List<string> _sceneNameInBuildSetting = null;

    #region Propertype
    /// <summary>
    /// Built once on first use from the build settings, skipping entries whose file name is empty;
    /// the cache is static and shared by all instances.
    /// </summary>
    private static List<string> sceneNameInBuildSetting
    {
        get
        {
            if (_sceneNameInBuildSetting == null)
            {
                _sceneNameInBuildSetting = new List<string>();
                for (int index = 0, initCount = SceneManager.sceneCountInBuildSettings; index < initCount; index++)
                {
                    string pScenePath = SceneUtility.GetScenePathByBuildIndex(index);
                    string pSceneName = Path.GetFileNameWithoutExtension(pScenePath);

                    if (!string.IsNullOrEmpty(pSceneName))
                    {
                        _sceneNameInBuildSetting.Add(pSceneName);
                    }
                }
            }
            return _sceneNameInBuildSetting;
        }
    }

    public static ReadOnlyCollection<string> SceneNameInBuildSetting
    {
        // Each call wraps the same cached list in a new read-only view.
        get { return sceneNameInBuildSetting.AsReadOnly(); }
    }
#endregion

    string GetSceneNameByBuildIndex(int buildIndex)
    {
        // Out-of-range indices, such as the one after the last scene, give null, which
        // IsSceneInBuildSetting then rejects.
        if (buildIndex < 0 || buildIndex >= SceneManager.sceneCountInBuildSettings)
            return null;

        string pScenePath = SceneUtility.GetScenePathByBuildIndex(buildIndex);

        //去掉'/'，文件后缀
        int pStartIndex = pScenePath.LastIndexOf('/') + 1;
        // For "Assets/Scenes/Lab.unity" the start is 14 and the length is 17 - 14 = 3, which gives
        // "Lab".
        int pLenth = pScenePath.LastIndexOf('.') - pStartIndex;
        string pSceneName = pScenePath.Substring(pStartIndex, pLenth);
        return pSceneName;
    }
    #endregion

    #region 外部接口
    [ContextMenu("GoNextScene")]
    public void GoNextScene()
    {
        int pSceneBuildIndex = SceneManager.GetActiveScene().buildIndex;
        // A negative index means the active scene has no build index, so there is no neighbour to
        // move to.
        if (pSceneBuildIndex >= 0)
        {
            SwitchScene(GetSceneNameByBuildIndex(pSceneBuildIndex + 1));
        }
    }

    public void GoPreScene()
    {
        int pSceneBuildIndex = SceneManager.GetActiveScene().buildIndex;
        if (pSceneBuildIndex > 0)
        {
            SwitchScene(GetSceneNameByBuildIndex(pSceneBuildIndex - 1));
        }
    }

    /**
    * 顺序切换下一场景，需要先指定限制列表
    */
    [ContextMenu("GoNextSceneEx")]
    public void GoNextSceneEx()
    {
        string curSceneName = GetCurSceneName();

        VRXLimit[] mLimitList = Singleton2<VRX>.Instance.LimitList;
        bool SwitchNextFlag = false;
        if (mLimitList == null || mLimitList.Length <= 0)
        {
            return;
        }

        // With the list [A, B, C], current B loads C. Current C sets the flag but finds no next
        // entry, so nothing loads.
        for (int i = 0; i < mLimitList.Length; ++i)
        {
            string sceneName = mLimitList[i].sceneName;
            if (SwitchNextFlag == false)
            {
                if (sceneName == curSceneName)
                {
                    SwitchNextFlag = true;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                SwitchScene(sceneName);
                break;
            }
        }

        // A current scene that is missing from the limit list falls back to the first entry.
        if (!SwitchNextFlag)
        {
            SwitchScene(mLimitList[0].sceneName);
        }
    }

    public void GoPreSceneEx()
    {
        string curSceneName = GetCurSceneName();

        VRXLimit[] mLimitList = Singleton2<VRX>.Instance.LimitList;
        bool found = false;
        if (mLimitList == null || mLimitList.Length <= 0)
        {
            return;
        }

        // Walks backwards, so the entry loaded is the one just before the last match of the
        // current scene. With the list [A, B, C], current B loads A, while current A or an
        // unlisted scene loads nothing.
        for (int curSceneIndex = mLimitList.Length - 1; curSceneIndex >= 0; --curSceneIndex)
        {
            string sceneName = mLimitList[curSceneIndex].sceneName;

            if (found)
            {
                SwitchScene(sceneName);
                return;
            }

            //找出当前场景所在索引
            if (sceneName == curSceneName)
            {
                found = true;
            }
        }
    }

    [ContextMenu("ReStartScene")]
    public void ReStartScene()
    {
        string curSceneName = GetCurSceneName();
        // Reloads the active scene, but only if the limit list and build settings allow its name.
        SwitchScene(curSceneName);
    }

    public string GetCurSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }

    public bool SwitchScene(string SceneName)
    {
        // All four checks must pass. A false result means no coroutine started and Switching is
        // unchanged.
        if (Singleton2<VRX>.Instance.CheckLimitList(SceneName) && !fakeLockScene && IsSceneInBuildSetting(SceneName) && !Switching)
        {
            // The coroutine is started by method name with the scene name as its single argument.
            StartCoroutine("SwitchSceneByName", SceneName);
            return true;
        }

        return false;
    }

    public static bool IsSceneInBuildSetting(string SceneName)
    {
        // Null or empty names are rejected before the list lookup, which compares exact,
        // case-sensitive file names.
        return !string.IsNullOrEmpty(SceneName) && sceneNameInBuildSetting.Contains(SceneName);
    }

#endregion
}
