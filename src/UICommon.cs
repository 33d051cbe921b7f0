// Written for the build: phy_zenvano_010 asks which UI elements are under the mouse
// (UICommon.getRayCastList) and whether the pointer is over one (UIEventArray), which no file
// held. Both ask the current EventSystem, as Unity's UI does.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class UICommon
{
    // The UI elements under the mouse, in the order the raycasters give them.
    public static List<RaycastResult> getRayCastList()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return results;
    }
}

public static class UIEventArray
{
    public static bool CheckIsPointerOverGameObject()
    {
        return EventSystem.current.IsPointerOverGameObject();
    }
}
