/*
 * Supplies a cached ExecuteEvents delegate that sends pointer-hover events to IPointerHoverHandler
 * components, validating the event data as PointerEventData first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public static class WaveVR_ExecuteEvents
{
    static void HoverExecutor (object handler, object eventData)
    {
        ((IPointerHoverHandler)handler).OnPointerHover (ExecuteEvents.ValidateEventData<PointerEventData> ((BaseEventData)eventData));
    }

    static ExecuteEvents.EventFunction<IPointerHoverHandler> pex;
    public static ExecuteEvents.EventFunction<IPointerHoverHandler> pointerHoverHandler
    {
        get {
            // Created on first access and then reused, so later calls return the same delegate.
            if (pex == null) {
                pex = HoverExecutor;
            }
            return pex;
        }
    }
}
