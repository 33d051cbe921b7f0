/*
 * Matches Animator state callbacks to configured entries by hashed StateName and fires each
 * entry's enter, update and exit events. On enter it also schedules ClipEnd after that state's
 * length in seconds.
 */
using System;
using System.Collections;
using OBRORIO;
using UnityEngine;

[AddComponentMenu("OBRORIO/Action/OBRORIO_ClipEvent")]
public class OBRORIO_ClipEvent : OBRORIO_ClipBase
{
    public OBRORIO_Clip[] Clip_Event;
    public AnimatorStateInfo CurrentStateInfo;

    public void Awake()
    {
        // Only a missing reference is filled, taken from this GameObject.
        if (Ator == null) Ator = GetComponent<Animator>();
        CurrentStateInfo = new AnimatorStateInfo();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Returns the first entry whose hashed name matches shortNameHash, or -1 when none match. It
    /// also stores the state info on the matched entry.
    /// </summary>
    private int CheckClip(AnimatorStateInfo _stateInFo)
    {
        int i = 0;
        while (i < Clip_Event.Length)
        {
            if (ToHash(Clip_Event[i].StateName) == _stateInFo.shortNameHash)
            {
                Clip_Event[i].StateInfo = _stateInFo;
                return i;
            }

            i++;
        }

        return -1;
    }

    public override void OnClipEnter(AnimatorStateInfo _stateInFo)
    {
        CurrentStateInfo = _stateInFo;
        int index = CheckClip(_stateInFo);

        if (index != -1)
        {
            Clip_Event[index].ClipEnter.Invoke();
            // ClipEnd reads the StateInfo that CheckClip just stored, so the delay is this state's
            // length.
            StartCoroutine(ClipEnd(index));
        }
    }


    IEnumerator ClipEnd(int _ClipEventIndex)
    {
        // Each state entry starts its own coroutine, so each entry fires ClipEnd once.
        yield return new WaitForSeconds(Clip_Event[_ClipEventIndex].StateInfo.length);
        Clip_Event[_ClipEventIndex].ClipEnd.Invoke();
    }

    public override void OnAlipUpdate(AnimatorStateInfo _stateInFo)
    {
        int index = CheckClip(_stateInFo);

        if (index == -1) return;

        Clip_Event[index].ClipOnUpdate.Invoke();
    }

    public override void OnAlipExit(AnimatorStateInfo _stateInFo)
    {
        int index = CheckClip(_stateInFo);

        if (index == -1) return;

        Clip_Event[index].ClipExit.Invoke();
    }
}
