/*
 * Pointer watcher that turns the ShowLine trigger or axis flags into press, click and release
 * events. With nothing pressed, a held button sends pointer-down along the raycast hits until one
 * handler takes it. Once an object is pressed, the press is kept while some hovered object sits
 * under it, and released otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_DownUpClick:VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        // eligibleForClick first holds the current button state; further down it is narrowed to
        // whether the pointer still hovers the pressed object.
        pointerData.eligibleForClick = (ShowLine.isTriggerPressed || ShowLine.isAxisPressed);

        if (pointerData.pointerPress == null)
        {
            if (pointerData.eligibleForClick)
            {
                pointerData.rawPointerPress = raycastResults.Count > 0 ? raycastResults[0].gameObject : null;

                foreach (RaycastResult caster in raycastResults)
                {
                    GameObject downRst = ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.pointerDownHandler);
                    if (downRst != null)
                    {
                        pointerData.pointerPressRaycast = caster;
                        pointerData.pointerPress = downRst;
                        pointerData.pressPosition = pointerData.position;
                        break;
                    }
                }
            }
        }
        
        else 
        {
            // The button was let go while a press was held, so the click reaches the pressed
            // object before pointer-up.
            if (!(pointerData.eligibleForClick))
            {
                // Send click event.
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerClickHandler);
            }
            else
            {
                // While the button stays held, the press survives only if a hovered object is the
                // pressed object or one of its descendants. Otherwise it ends below without a
                // click.
                pointerData.eligibleForClick = false;
                foreach (GameObject hoverObj in pointerData.hovered)
                {
                    if (hoverObj.transform.BeToHi(pointerData.pointerPress.transform))
                    {
                        pointerData.eligibleForClick = true;
                    }
                }
            }
            if (!(pointerData.eligibleForClick))
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);

                // Clear references.
                pointerData.pointerPress = null;
                pointerData.rawPointerPress = null;
                pointerData.rawPointerPress = null;
            }
        }
    }
}
