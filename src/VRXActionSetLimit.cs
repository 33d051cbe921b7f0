using System;

/// <summary>
/// 内容课程限制表
/// </summary>
public class VRXActionSetLimit : EventArgs
{
    /// <summary>
    /// 课程名称
    /// </summary>
    public string lessonName { get; set; }
    /// <summary>
    /// 模式 0 普通模式 1 高级模式
    /// </summary>
    public int mode { get; set; }
    /// <summary>
    /// 现场限制表
    /// </summary>
    public VRXLimit[] limitList { get; set; }
}
