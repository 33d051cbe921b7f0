/*
 * Runs the subscribers of OnAction when ExecuteAction is called, but only while IsEnable is true.
 */
using System;

public class ElecOperationItem
{
    public string Caption { get; set; }
    public bool IsEnable { get; set; }

    public event Action OnAction;

    public ElecOperationItem()
    {
    }

    public void ExecuteAction()
    {
        if (IsEnable && OnAction != null)
            OnAction();
    }
}
