using System;

/// <summary>
/// 关卡限制表
/// </summary>
public class VRXLimit : EventArgs
{
    /// <summary>
    /// 场景名称
    /// </summary>
    public string sceneName { get; set; }
    /// <summary>
    /// 大步骤限制表
    /// </summary>
    public VRXStep[] steps { get; set; }
}
