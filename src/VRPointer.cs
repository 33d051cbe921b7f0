/*
 * Feeds Unity UI events from a VR controller ray instead of the mouse. Process is called from
 * outside and does nothing while ShowLine reports an object in use or a drop in progress. It
 * reuses one PointerEventData, collects EventSystem raycast hits, and hands them to each watcher
 * in array order. It then publishes the current hit point and object to ShowLine's static fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VRPointer : MonoBehaviour
{
    

    PointerEventData m_pointerData;

    /// <summary>
    /// This looks up the EventSystem with GetComponent on every access, so one must sit on the same
    /// GameObject.
    /// </summary>
    EventSystem m_eventSystem { get { return GetComponent<EventSystem>(); } }

    IWatcher[] m_watchers
    {
        get
        {
            if (__watchers == null)
            {
                // The watchers are built once, on first access, and run in this order every frame.
                // The select/deselect watcher gets delegates that read and set the EventSystem's
                // selection.
                __watchers = new IWatcher[] {
                    new UI_EnterExit(), 
                    new UI_SelectDeslect(GetSelectedObject, NewObjectSelected), 
                    new UI_DownUpClick(), 
                    new UI_Drag(),
                    new UI_Scroll(),
                };
            }
            return __watchers;
        }
    }
    IWatcher[] __watchers;


    public void Process()
    {
        if (ShowLine.UseObj != null || ShowLine.Droping)
            return;

        if (m_pointerData == null)
            m_pointerData = new PointerEventData(m_eventSystem);

        List<RaycastResult> raycastResults = RaycastAll(ref m_pointerData);

        foreach (var watcher in m_watchers)
            watcher.Process(m_pointerData, raycastResults);

        if (raycastResults.Count > 0)
        {
            if (ShowLine.UseObj == null)
                ShowLine.IsVRUI = true;
            // After the raycast, pointerCurrentRaycast holds the nearest UI hit written by the
            // raycaster.
            var target = m_pointerData.pointerCurrentRaycast;
            ShowLine.UIPoint = target.worldPosition;
            ShowLine.UIHitObj = target.gameObject;
        }
        else if (ShowLine.UseObj == null)
        {
            ShowLine.IsVRUI = false;
        }
    }



    private List<RaycastResult> RaycastAll(ref PointerEventData pointData)
    {
        // This seeds pointerCurrentRaycast with the controller ray's origin and direction.
        // WorldCanvasRaycast reads them as its ray and overwrites the field with the nearest hit.
        pointData.pointerCurrentRaycast = new RaycastResult() { worldPosition = ShowLine.RayOrigin.transform.position, worldNormal = ShowLine.VRcontroller_dir };

        var newList = new List<RaycastResult>();
        m_eventSystem.RaycastAll(pointData, newList);
        return newList;
    }

    GameObject GetSelectedObject()
    {
        return m_eventSystem.currentSelectedGameObject;
    }
    void NewObjectSelected(GameObject obj)
    {
        m_eventSystem.SetSelectedGameObject(obj);
    }

    public interface IWatcher
    {
        void Process(PointerEventData pointData, List<RaycastResult> raycastResults);
    }
}
