using UnityEngine;

public partial class Canvas_S
{
    /// <summary>Shows the lab's running time (NewtonCommon's clock, in seconds) on the time button.</summary>
    public void RefreshButtonTime()
    {
        if (textTime != null)
        {
            textTime.text = NewtonCommon.dNewtonTimeNow.ToString("0.00") + " s";
        }
    }
}
