using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work handed over from other threads on the main thread: QueueOnMainThread only queues the
/// action, and the Loom component in the scene runs the queue in its Update, in order.
/// </summary>
public class Loom : MonoBehaviour
{
    static readonly List<Action> queued = new List<Action>();
    readonly List<Action> running = new List<Action>();

    public static void QueueOnMainThread(Action action)
    {
        lock (queued)
        {
            queued.Add(action);
        }
    }

    void Update()
    {
        lock (queued)
        {
            running.AddRange(queued);
            queued.Clear();
        }
        foreach (Action action in running)
        {
            action();
        }
        running.Clear();
    }
}
