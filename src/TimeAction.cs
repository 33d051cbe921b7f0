/*
 * Pairs a time value with a callback to run for it.
 */
using System;
using UnityEngine;

public class TimeAction {
    public float Time;
    public Action Call;

    public TimeAction(float _time, Action _call)
    {
        Time = _time;
        Call = _call;
    }
}
