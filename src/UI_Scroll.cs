/*
 * Sends a scroll event up the hierarchy from every raycast hit whenever the pointer's scroll delta
 * is non-zero; all hits receive it, not just the first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
 
public class UI_Scroll :VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        foreach (RaycastResult caster in raycastResults)
        {
            if (pointerData.scrollDelta != Vector2.zero)
            {
                GameObject go = ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.scrollHandler);
            }
        }
    }
}
