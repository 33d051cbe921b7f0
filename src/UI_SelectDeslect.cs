/*
 * Pointer watcher for selection that stores the selected object through the getter and setter
 * callbacks given to the constructor. While the trigger flag is set, it selects the first raycast
 * hit whose hierarchy handles select.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

class UI_SelectDeslect :VRPointer.IWatcher
{
    Func<GameObject> m_onGetSelectObject = null;
    Action<GameObject> m_onSetSelectObject = null;
    public UI_SelectDeslect(Func<GameObject> onGetSelectObject, Action<GameObject> onSetSelectObject)
    {
        m_onGetSelectObject = onGetSelectObject;
        m_onSetSelectObject = onSetSelectObject;
    }
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        if (ShowLine.isTriggerPressed)
        {
            GameObject newSelectObj = null;
            foreach (RaycastResult caster in raycastResults)
            {
                newSelectObj = ExecuteEvents.ExecuteHierarchy(caster.gameObject, pointerData, ExecuteEvents.selectHandler);
                if (newSelectObj != null)
                {
                    break;
                }
            }
            // Deselect goes to the old object only when nothing new took selection, and the stored
            // selection is then set to null. A new selection replaces the old one without a
            // deselect event.
            if (newSelectObj == null)
            {
                GameObject oldSelectObj = m_onGetSelectObject();
                if (oldSelectObj != null)
                {
                    ExecuteEvents.ExecuteHierarchy(oldSelectObj, pointerData, ExecuteEvents.deselectHandler);
                }
            }
            m_onSetSelectObject(newSelectObj);
        }
    }
}
