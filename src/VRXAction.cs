using System;
using UnityEngine;
/// <summary>
/// Event data for starting play: lesson and student names, an integer mode, a target and an array
/// of limits.
/// </summary>
public class VRXActionStartPlay : EventArgs
{
    public string lessonName { get; set; }

    public string studentName { get; set; }

    public int mode { get; set; }

    public VRXTarget target { get; set; }

    public VRXLimit[] limitList { get; set; }
}
public class VRXSyncData : EventArgs
{
    /// <summary>
    /// Quaternion components stored as doubles; the array length is not checked here.
    /// </summary>
    public double[] quaternion { get; set; }
}
public class VRXHighlightComponent : EventArgs
{
    public VRXHighlightComponentType[] index { get; set; }
}
public class VRXTask
{
    public uint id;
    public VRXTaskType type;
    public Action<uint> action;
    public Action<uint> actionFinish;
    /// <summary>
    /// These flags record whether action and actionFinish were invoked and whether the task has
    /// finished.
    /// </summary>
    public bool actionCalled;
    public bool actionFinishCalled;
    public bool finished;
    public int timeout;
}
public class VRXLoginData
{
    public string studentNumber;
    public string studentName;
}
