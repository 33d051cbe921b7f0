using System;

/// <summary>
/// 切课目标地址
/// </summary>
public class VRXTarget : EventArgs
{
    /// <summary>
    /// 目标场景名称
    /// </summary>
    public string sceneName { get; set; }
    /// <summary>
    /// 目标步骤
    /// </summary>
    public VRXStep step { get; set; }
}
