/*
 * Passes pointer click, enter and exit signals on to UnityEvents set in the Inspector: callers
 * invoke the OnClick, OnEnter or OnExit delegates, and Start links each one to the matching
 * UnityEvent call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Pvr_Item : MonoBehaviour
{
    public System.Action OnClick = null;
    public System.Action OnEnter = null;
    public System.Action OnExit = null;

    public UnityEvent PointerClick;
    public UnityEvent PointerEnter;
    public UnityEvent PointerExit;


    /// <summary>
    /// Until Start runs, the three delegates are still null and not yet linked to the UnityEvents.
    /// </summary>
    private void Start()
    {
        OnEnter += Enter;
        OnExit += Exit;
        OnClick += Click;
    }

    private void Update()
    {
    }

    public void Click()
    {
        if (PointerClick != null)
        {
            PointerClick.Invoke();
        }
    }
    public void Enter()
    {
        if (PointerEnter != null)
        {
            PointerEnter.Invoke();
        }
    }
    public void Exit()
    {
        if (PointerExit != null)
        {
            PointerExit.Invoke();
        }
    }

}
