/*
 * Pointer watcher for dragging: a drag counts only while a ShowLine button flag is set and the
 * pointer moved since the last update. With no drag target, it walks the raycast hits in order,
 * sending initialize, begin-drag and drag to each until one returns a drag handler. With a target,
 * it keeps dragging while a hovered object lies under the target; otherwise it ends the drag and
 * sends drop to every hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Drag :VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        pointerData.dragging = (ShowLine.isTriggerPressed || ShowLine.isAxisPressed) && (pointerData.delta != Vector2.zero);

        if (pointerData.pointerDrag == null)
        {
            if (pointerData.dragging)
            {
                foreach (RaycastResult caster in raycastResults)
                {
                    // Hits before the one that accepts the drag still receive initialize and
                    // begin-drag.
                    pointerData.pointerPressRaycast = caster;
                    ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.initializePotentialDrag);
                    ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.beginDragHandler);

                    GameObject dragRst = ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.dragHandler);
                    if (dragRst != null)
                    {
                        pointerData.pointerDrag = dragRst;
                        break;
                    }
                }
            }
        }
        else
        {
            if (pointerData.dragging)
            {
                // Continuing needs some hovered object under the drag target. A pointer that did
                // not move (delta zero) also ends the drag, because dragging is already false on
                // entry.
                pointerData.dragging = false;
                foreach (GameObject hoverObj in pointerData.hovered)
                {
                    if (hoverObj.transform.BeToHi(pointerData.pointerDrag.transform))
                    {
                        pointerData.dragging = true;
                    }
                }
            }
            if (!pointerData.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerDrag, pointerData, ExecuteEvents.endDragHandler);

                foreach (RaycastResult caster in raycastResults)
                {
                    ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.dropHandler);
                }

                pointerData.pointerDrag = null;
            }
            else
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerDrag, pointerData, ExecuteEvents.dragHandler);
            }
        }
    }
}
