/*
 * Pointer watcher for hover: with no entered object it sends pointer-enter along the raycast hits
 * and keeps the first object that handles it. Otherwise it sends pointer-exit once the nearest hit
 * is no longer under that object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

class UI_EnterExit :VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        if (pointerData.pointerEnter == null)
        {
            foreach (RaycastResult caster in raycastResults)
            {
                GameObject leftGo = ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.pointerEnterHandler);
                if (leftGo != null)
                {
                    pointerData.pointerCurrentRaycast = caster;
                    pointerData.pointerEnter = leftGo;
                    break;
                }
            }
        }
        else
        {
            // Only the first hit is checked, so hovering a child of the entered object keeps it
            // entered.
            if (raycastResults.Count == 0 ||
               !(raycastResults[0].gameObject.transform.BeToHi(pointerData.pointerEnter.transform)))
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerEnter, pointerData, ExecuteEvents.pointerExitHandler);
                pointerData.pointerEnter = null;
            }
        }
    }
}
