/*
 * Event arguments naming a step, with its current and sub step numbers.
 */
using System;

/// <summary>
/// 大步骤
/// </summary>
public class VRXStep : EventArgs
{
    public string stepName { get; set; }

    public int currentStep { get; set; }

    public int subStep { get; set; }

}
