/*
 * Receives action messages from the socket client and turns each one into a queued task. A
 * per-frame coroutine runs those tasks one at a time and passes each to listeners as a VRXNotify
 * along with the task id. A queue task blocks the queue until it is marked finished. That happens
 * right after it is added, inside its handler, or later when a listener calls TaskFinished with
 * the id it was given; several actions wait for a listener only when the matching mFinish flag is
 * false. Handlers parse the JSON payload and keep the lesson state that the properties expose. The
 * limit-list checks decide scene and step visibility, and the Report methods send status or
 * results back over the socket.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Baidu.VR;
using LitJson;

/// <summary>
/// 基于原先的VRMission
/// 修改不载入xml和mission汇报的机制
/// 改为对接vrapp
/// </summary>
public class VRX : Singleton2<VRX> {
    /// <summary>
    /// When false, the StartPlay task stays unfinished after its action runs, and it holds back
    /// every later queued action until a listener calls TaskFinished with the id it was notified
    /// with.
    /// </summary>
    public bool mFinishStartPlay;
    /// <summary>
    /// Same rule for ExtraData actions; mFinishExecParam below does the same for ExecParam actions.
    /// </summary>
    public bool mFinishExtraData;
    public bool mFinishExecParam;


    /// <summary>
    /// Optional pause handler. When assigned, StartPlay, Pause, Resume and ExecParam consult it
    /// before or while notifying listeners.
    /// </summary>
    public IVRXPause mVRXPause;

    string mLessonName;
    string mStudentName;
    int mMode;
    /// <summary>
    /// Set by the Pause and Resume tasks and by StartPlay. OnStartPlay reads it to send a Resume
    /// before StartPlay.
    /// </summary>
    bool mPaused;

    VRXTarget mTarget;
    /// <summary>
    /// Null or empty means no restriction for both CheckLimitList overloads, but no match for
    /// InLimitList.
    /// </summary>
    VRXLimit[] mLimitList;
    float mVolume;
    VRXSyncData mSyncData;
    VRXHighlightComponent mHighlightComponent;

    string mExtraData;
    VRXExecParam mExecParam;

    VRXLoginData mLoginData;

    // Action
    Action<VRXNotify, uint> mActionNotify;


    //Task
    uint mTaskid;

    /// <summary>
    /// Tasks in arrival order, which TaskProc walks each frame. mTaskid counts up from zero, so the
    /// first id is 1. Id 0, used for notifications not tied to a task, never matches an entry.
    /// </summary>
    List<VRXTask> mTaskList
        = new List<VRXTask>();
    /// <summary>
    /// The same tasks keyed by id, so TaskFinished can flag one without a scan. Both collections
    /// are filled in AddTask and pruned together in TaskProc.
    /// </summary>
    Dictionary<uint, VRXTask> mTaskDic
        = new Dictionary<uint, VRXTask>();

    /// <summary>
    /// Tasks done in the current pass. They are removed only after the loop, so the list being
    /// indexed does not shift mid-iteration.
    /// </summary>
    List<VRXTask> mTaskRemoveList
        = new List<VRXTask>();

    void Awake() {
        VRX instance = VRX.Instance;
    }

	void Start () {
        
        // Only the instance the singleton returns subscribes and runs the task coroutine; any
        // other copy stays idle.
        if (VRX.Instance == this) {
            SocketClient.Instance.AddListener(
                OnActionNotify);

            // Started by name so OnDestroy can stop it with the same string.
            StartCoroutine("TaskProc");
        }
	}
	
    void OnDestroy() {
        if (VRX.IsInstanceValid && VRX.Instance == this) {

            StopCoroutine("TaskProc");

            // Skips unsubscribing when the SocketClient singleton is no longer valid.
            if (Singleton2<SocketClient>.IsInstanceValid) {
                SocketClient.Instance.RemoveListener(
                    OnActionNotify);
            }
            Destroy();
        }
    }

    /// <summary>
    /// Each recognised action becomes a Queue task, so actions are handled in arrival order. Most
    /// are flagged finished at once, which lets the next queued task run in the same pass.
    /// LessonClose is not flagged, so it blocks the queue until someone calls TaskFinished for it.
    /// Unrecognised actions are ignored.
    /// </summary>
    void OnActionNotify(
        string action,
        string json,
        string data) {

        if (action == VRXAction.SocketClientStarted) {
            uint socketClientStarted = AddTask(
                VRXTaskType.Queue,
                (id) => OnSocketClientStarted(id), null);

            // Flagging finished right after AddTask still lets TaskProc call the action once
            // before it removes the task.
            TaskFinished(socketClientStarted);
        }
        else if (action == VRXAction.LessonClose) {
            // LessonClose
            uint lessonClose = AddTask(
                VRXTaskType.Queue,
                (id) => OnLessonClose(id), null);
        }
        else if (action == VRXAction.SetLimitList) {
            uint slimitList = AddTask(
                VRXTaskType.Queue,
                (id) => OnSetLimitList(data, id), null);

            TaskFinished(slimitList);
        }
        else if (action == VRXAction.StartPlay) {
            //Set PlayMode and LimitList
            uint startPlay = AddTask(
                VRXTaskType.Queue,
                (id) => OnStartPlay(data, id), null);

            // With mFinishStartPlay false the task stays open after OnStartPlay runs, so later
            // actions wait until a listener finishes it.
            if (mFinishStartPlay) {
                TaskFinished(startPlay);
            }
        }
        else if (action == VRXAction.Pause) {
            //暂停
            uint taskid = AddTask(
                VRXTaskType.Queue,
                (id) => {
                    OnPause(id);
                    // mPaused changes only after OnPause has notified, so listeners still see the
                    // old value during their callback. The Resume branch below behaves the same
                    // way.
                    mPaused = true;
                },
                null);

            TaskFinished(taskid);
        }
        else if (action == VRXAction.Resume) {
            uint taskid = AddTask(
                VRXTaskType.Queue,
                (id) => {
                    OnResume(id);
                    mPaused = false;
                },
                null);

            TaskFinished(taskid);
        }
        else if (action == VRXAction.SetVolume) {
            // Not flagged here, because SetVolume calls TaskFinished itself on every path.
            uint taskid = AddTask(
                VRXTaskType.Queue,
                (id) => SetVolume(data, id), null);
        }
        else if (action == VRXAction.SyncData) {
            uint taskid = AddTask(
                VRXTaskType.Queue,
                (id) => OnSyncData(data, id), null);
            TaskFinished(taskid);
        }
        else if (action == VRXAction.HighlightComponent) {
            uint taskid = AddTask(
                VRXTaskType.Queue,
                (id) => OnHighlightComponent(data, id), null);
            TaskFinished(taskid);
        }
        else if (action == VRXAction.ResetAngle) {
            // queue
            // 直接重设
            uint resetAngle = AddTask(
                VRXTaskType.Queue,
                (id) => OnResetAngle(data, id), null);
            TaskFinished(resetAngle);
        }
        else if (action == VRXAction.ExtraData) {
            uint newExtraData = AddTask(
                VRXTaskType.Queue,
                (id) => OnExtradata(data, id), null);

            if (mFinishExtraData) {
                TaskFinished(newExtraData);
            }
        }
        else if (action == VRXAction.ExecParam) {
            uint execParam = AddTask(
                VRXTaskType.Queue,
                (id) => OnExecParam(data, id), null);

            if (mFinishExecParam) {
                TaskFinished(execParam);
            }
        }
        else if (action == VRXAction.LoginInfo) {
            // LoginInfo
            uint loginInfo = AddTask(
                VRXTaskType.Queue,
                (id) => OnLoginInfo(data, id), null);
            TaskFinished(loginInfo);
        }
        else if (action == VRXAction.Logout) {
            // Logout
            uint logout = AddTask(
                VRXTaskType.Queue,
                (id) => OnLogout(id), null);
            TaskFinished(logout);
        }
    }

    void OnSocketClientStarted(uint taskid) {
        NotifyAction(VRXNotify.SocketClientStarted, taskid);
    }

    void OnLessonClose(uint taskid) {
        NotifyAction(VRXNotify.LessonClose, taskid);
    }

    /// <summary>
    /// Stores student, lesson, mode and target from the payload, then replaces the limit list. The
    /// pause handler's verdict on the target decides what follows. Lock notifies Pause, then
    /// StartPlay. UnLock notifies Resume and sends StartPlay only to SceneSwitch rather than to all
    /// listeners. Keep notifies StartPlay and leaves the pause state alone. With no handler, or any
    /// other verdict, a paused state is resumed first.
    /// </summary>
    void OnStartPlay(string data, uint taskid) {

        VRXActionStartPlay startPlay
            = JsonMapper.ToObject<VRXActionStartPlay>(data);

        mStudentName = startPlay.studentName;
        mLessonName = startPlay.lessonName;
        mMode = startPlay.mode;
        mTarget = startPlay.target;
        // Task id 0 matches no task, so a listener finishing this SetLimitList notification leaves
        // the StartPlay task open.
        SetLimitList(startPlay.limitList,0);

        if (mVRXPause) {
            switch (mVRXPause.OnStartPlay(mTarget)) {
                case IVRXPause.SolveStartPlayerResult.Lock:
                    NotifyAction(VRXNotify.Pause, taskid);
                    mPaused = true;
                    NotifyAction(VRXNotify.StartPlay, taskid);
                    return;
                case IVRXPause.SolveStartPlayerResult.UnLock:
                    NotifyAction(VRXNotify.Resume, taskid);
                    mPaused = false;
                    Singleton2<SceneSwitch>.Instance.OnActionNotify(
                        VRXNotify.StartPlay, taskid);
                    return;
                case IVRXPause.SolveStartPlayerResult.Keep:
                    NotifyAction(VRXNotify.StartPlay, taskid);
                    return;
            }
        }

        if (mPaused) {
            // Id 0 again, so this Resume notification is not tied to the StartPlay task.
            OnResume(0);
            mPaused = false;
        }

        NotifyAction(VRXNotify.StartPlay, taskid);
    }

    /// <summary>
    /// The payload carries the mode plus the limit list; the notification goes out under this
    /// task's id.
    /// </summary>
    void OnSetLimitList(string data, uint taskid) {
        VRXActionSetLimit startPlay
            = JsonMapper.ToObject<VRXActionSetLimit>(data);

        mMode = startPlay.mode;
        SetLimitList(startPlay.limitList, taskid);
    }

    void OnPause(uint taskid) {
        if (mVRXPause) {
            mVRXPause.TryPause();
        }
        NotifyAction(VRXNotify.Pause, taskid);
    }

    void OnResume(uint taskid) {
        if (mVRXPause) {
            mVRXPause.TryResume();
        }
        NotifyAction(VRXNotify.Resume, taskid);
    }

    void OnSyncData(string data, uint taskid) {
        mSyncData
            = JsonMapper.ToObject<VRXSyncData>(data);
        NotifyAction(VRXNotify.SyncData, taskid);
    }

    void OnHighlightComponent(string data, uint taskid) {
        mHighlightComponent
            = JsonMapper.ToObject<VRXHighlightComponent>(data);
        NotifyAction(VRXNotify.HighlightComponent, taskid);
    }

    void OnResetAngle(string data, uint taskid) {
        NotifyAction(VRXNotify.ResetAngle, taskid);
    }

    void OnExtradata(string data, uint taskid) {
        mExtraData = data;
        NotifyAction(VRXNotify.ExtraData, taskid);
    }

    /// <summary>
    /// A non-empty type asks the pause handler to unlock. Resume is notified only when TryUnlock
    /// returns true, and mPaused is not changed. ExecParam is notified either way, then status 2 is
    /// reported with an empty module title.
    /// </summary>
    void OnExecParam(string data, uint taskid) {

        mExecParam
            = JsonMapper.ToObject<VRXExecParam>(data);

        if (mVRXPause) {
            if (!string.IsNullOrEmpty(mExecParam.type)) {
                if (mVRXPause.TryUnlock()) {
                    NotifyAction(VRXNotify.Resume, taskid);
                }
            }
        }
        NotifyAction(VRXNotify.ExecParam, taskid);
        ReportStatus(string.Empty, 2);

    }

    void OnLoginInfo(string data, uint taskid) {
        mLoginData
            = JsonMapper.ToObject<VRXLoginData>(data);
        NotifyAction(VRXNotify.LoginInfo, taskid);
    }

    /// <summary>
    /// Listeners get a LoginInfo notification with LoginData now null, which is how a logout shows
    /// up to them.
    /// </summary>
    void OnLogout(uint taskid) {
        mLoginData = null;
        NotifyAction(VRXNotify.LoginInfo, taskid);
    }

    void SetLimitList(VRXLimit[] limitList, uint taskid) {
        mLimitList = limitList;

        NotifyAction(VRXNotify.SetLimitList, taskid);
    }

    /// <summary>
    /// Only integer volumes are applied. {"volume":80} sets Volume to 80 and notifies.
    /// {"volume":0.5} or a null volume finishes the task with no notification.
    /// </summary>
    void SetVolume(string data, uint taskid) {
        // Get
        JsonData datainfo = JsonMapper.ToObject(data);
        if (datainfo["volume"] == null) {
            TaskFinished(taskid);
            return;
        }

        if (datainfo["volume"].IsInt) {
            mVolume = (int)datainfo["volume"];
        } else {
            TaskFinished(taskid);
            return; // float
        }
        NotifyAction(VRXNotify.SetVolume, taskid);
        TaskFinished(taskid);
    }

    /// <summary>
    /// Notify action with type and taskid
    /// </summary>
    protected void NotifyAction(VRXNotify type, uint taskid) {
        // Listeners run synchronously inside the task's action. One that calls
        // TaskFinished(taskid) finishes the task before TaskProc checks it later in the same pass.
        if (mActionNotify != null) {
            mActionNotify(type, taskid);
        }
    }

    /// <summary>
    /// Add task
    /// </summary>
    protected uint AddTask(VRXTaskType type, Action<uint> action,
        Action<uint> actionFinish, int timeout = -1) {
        // Pre-increment, so ids start at 1 and stay unique until the counter wraps.
        mTaskid++;

        VRXTask task = new VRXTask();
        task.id = mTaskid;
        task.type = type;

        task.action = action;
        task.actionCalled = false;

        task.actionFinish = actionFinish;
        task.actionFinishCalled = false;

        // Parallel tasks start finished and run whenever reached, even behind a blocked Queue
        // task. Every call in this class passes Queue.
        if (type == VRXTaskType.Parallel) {
            task.finished = true;
        }
        else {
            task.finished = false;
        }

        // -1 means no timeout. Any other value is milliseconds counted from the first call of the
        // action. All calls here keep the default.
        task.timeout = timeout;

        mTaskList.Add(task);
        mTaskDic.Add(mTaskid, task);

        return mTaskid;
    }

    /// <summary>
    /// Task procedure
    /// </summary>
    System.Collections.IEnumerator TaskProc() {
        while (true) {
            // Yields before working, so a task added now runs at the earliest on the next frame.
            yield return null;

            mTaskRemoveList.Clear();

            // Two Queue Task **Cannot** Be Paralleled
            bool queueOpen = true;

            // Walks tasks in order, keeping a single pass over Queue tasks until the first one
            // that is still unfinished.
            for (int i = 0; i < mTaskList.Count; i++) {
                VRXTask task = mTaskList[i];

                // Parallel task: invoke action and actionFinish, then move out
                if (task.type == VRXTaskType.Parallel) {
                    if (task.action != null) {
                        task.action(task.id);
                    }
                    if (task.actionFinish != null) {
                        task.actionFinish(task.id);
                    }
                    mTaskRemoveList.Add(task);
                    continue;
                }

                // Tasks of any other type are skipped and never removed.
                if (task.type != VRXTaskType.Queue) {
                    continue;
                }

                // An earlier Queue task is not finished yet
                if (!queueOpen) {
                    continue;
                }

                // Action
                if (!task.actionCalled) {
                    if (task.timeout != -1) {
                        // The relative timeout becomes an absolute TickCount deadline. For
                        // example, 3000 set at tick 10000 gives 13000, after which the task counts
                        // as finished even if nobody called TaskFinished.
                        task.timeout = Environment.TickCount + task.timeout;
                    }
                    if (task.action != null) {
                        task.action(task.id);
                    }
                    task.actionCalled = true;
                }

                // Time out
                if (task.actionCalled
                    && task.timeout != -1
                    && Environment.TickCount > task.timeout) {
                    task.finished = true;
                }

                // Action To Be Finished
                if (!task.finished) {
                    // An unfinished Queue task closes the queue for the rest of this pass, so
                    // later Queue tasks wait. Parallel tasks after it still run.
                    queueOpen = false;
                    continue;
                }

                // ActionFinish
                if (!task.actionFinishCalled) {
                    if (task.actionFinish != null) {
                        task.actionFinish(task.id);
                    }
                    task.actionFinishCalled = true;
                }

                // Removed in the same pass in which it is seen finished, after actionFinish has
                // run once.
                mTaskRemoveList.Add(task);
            }

            // Remove together
            for (int i = 0; i < mTaskRemoveList.Count; i++) {
                mTaskDic.Remove(mTaskRemoveList[i].id);
                mTaskList.Remove(mTaskRemoveList[i]);
            }
        }
    }

    /// <summary>
    /// LessonName
    /// </summary>
    public string LessonName {
        get { return mLessonName; }
    }

    /// <summary>
    /// StudentName
    /// </summary>
	public string StudentName {
		get { return mStudentName;}
	}

	/// <summary>
	/// Mode
	/// </summary>
	public VRXMode Mode {
		// The raw int comes from the payload; the cast does not check that it names a defined
		// VRXMode member.
		get { return (VRXMode)mMode; }
        set { mMode = (int)value; }
    }

    /// <summary>
    /// Target
    /// </summary>
    public VRXTarget Target {
        get { return mTarget; }
    }

    /// <summary>
    /// LimitList
    /// </summary>
    public VRXLimit[] LimitList {
        get { return mLimitList; }
        set { mLimitList = value; }
    }

    /// <summary>
    /// Volume
    /// </summary>
    public float Volume {
        get { return mVolume; }
    }
    public VRXSyncData SyncData {
        get { return mSyncData; }
    }
    public VRXHighlightComponent HighlightComponent {
        get { return mHighlightComponent; }
    }
    public string ExtraData {
        get { return mExtraData; }
    }

    public VRXExecParam ExecParam {
        get { return mExecParam; }
    }

    public VRXLoginData LoginData {
        get { return mLoginData; }
    }

    /// <summary>
    /// 当前场景数据是否可见
    /// </summary>
    public bool CheckLimitList(string scene) {

        // An absent or empty list shows every scene. Otherwise the scene must appear by exact
        // name, and steps are ignored.
        if (mLimitList == null)
            return true;
        if (mLimitList.Length == 0)
            return true;

        VRXLimit current;
        VRXLimit[] limitList = mLimitList;
        for (int i = 0; i < limitList.Length; i++) {
            current = limitList[i];
            if (current.sceneName == scene) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 是否在设定内
    /// </summary>
    public bool InLimitList(string scene, int step, int subStep) {

        // 没有设定列队
        if (mLimitList == null) return false;
        // Unlike both CheckLimitList overloads, an absent or empty list means no match here.
        // Entries with null steps are skipped. For example, with [{A, steps [{2,1}]}], ("A",2,1)
        // gives true and ("A",2,0) gives false.
        if (mLimitList.Length == 0) return false;

        VRXLimit current;
        VRXLimit[] limitList = mLimitList;
        for (int i = 0; i < limitList.Length; i++) {
            current = limitList[i];
            if (current.sceneName != scene) {
                continue;
            }
            if (current.steps == null) {
                continue;
            }
            VRXStep instep;
            VRXStep[] steps = current.steps;

            for (int j = 0; j < steps.Length; j++) {

                instep = steps[j];

                if (instep.currentStep != step) {
                    continue;
                }

                if (instep.subStep == subStep) {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Whether task is visible in current scene
    /// Check scene and step and subStep in limitList
    /// </summary>
    public bool CheckLimitList(string scene,int step, int subStep) {

        if (mLimitList == null)
            return true;
        if (mLimitList.Length == 0)
            return true;

        // Step -1 skips the step checks entirely. For example, with [{A, steps [{2,1}]}],
        // ("A",-1,5) gives true, ("A",2,1) true, ("A",2,0) false and ("B",2,1) false.
        if (step == -1) {
            return true;
        }

        // Scene
        VRXLimit current;
        VRXLimit[] limitList = mLimitList;
        for (int i = 0; i < limitList.Length; i++) {
            current = limitList[i];
            if (current.sceneName != scene) {
                continue;
            }

            // A scene listed without steps allows all of its steps here, whereas InLimitList skips
            // such an entry.
            if (current.steps == null) {
                return true;
            }

            VRXStep instep;
            VRXStep[] steps = current.steps;

            for (int j = 0; j < steps.Length; j++) {

                instep = steps[j];

                if (instep.currentStep != step) {
                    continue;
                }

                if (instep.subStep != subStep) {
                    continue;
                }

                return true;
            }
        }

        return false;
    }

    /*
     * Add action
     */
    public void AddListener(Action<VRXNotify, uint> action) {
        // Multicast delegate: adding the same handler twice makes it run twice per notification.
        mActionNotify += action;
    }
    /*
     * Remove action
     */
    public void RemoveListener(Action<VRXNotify, uint> action) {
        mActionNotify -= action;
    }

    /*
     * Task Finished
     */
    public void TaskFinished(uint taskid) {
        // Unknown or already removed ids, including 0, are ignored. Flagging a task before
        // TaskProc calls its action is allowed.
        if (mTaskDic.ContainsKey(taskid)) {
            mTaskDic[taskid].finished = true;
        }
    }

    /// <summary>
    /// Called by OnExecParam with status 2. Reads the lesson name and the current scene from their
    /// singletons at call time.
    /// </summary>
    public void ReportStatus(string title,int status) {
        JsonData data = new JsonData();
        data["REPORT_TYPE_KEY"] = "REPORT_TYPE_STATUS";
        data["lessonname"] = Singleton2<SocketClient>.Instance.lessonName;
        data["SCENE_KEY"] = Singleton2<SceneSwitch>.Instance.GetCurSceneName();
        data["module"] = title;
        data["status"] = status;

        string result = data.ToJson();

        Singleton<SocketClientSingleton>.Instance.reportStatus(result);
    }

    public void ReportResult(string result) {
        JsonData jsondata = new JsonData();
        jsondata["REPORT_TYPE_KEY"] = "REPORT_TYPE_RESULT";
        jsondata["lessonname"] = Singleton2<SocketClient>.Instance.lessonName;
        jsondata["SCENE_KEY"] = Singleton2<SceneSwitch>.Instance.GetCurSceneName();
        jsondata["result"] = result;

        string data = jsondata.ToJson();

        // Both reports go through reportStatus; REPORT_TYPE_KEY tells the receiver which kind it
        // is.
        Singleton<SocketClientSingleton>.Instance.reportStatus(data);
    }
}
