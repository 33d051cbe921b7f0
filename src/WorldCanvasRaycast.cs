/*
 * Raycasts world-space canvas graphics with a 3D ray instead of a screen point. Raycast takes the
 * ray from pointerCurrentRaycast's position and normal, as seeded by VRPointer. It shortens the
 * ray at the first blocking physics hit, gathers the graphics it crosses, and appends them as
 * RaycastResults. It then makes the nearest one the pointer's current raycast and updates the
 * position and delta. Update fills in the canvas worldCamera from the VR head camera once that
 * camera exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class WorldCanvasRaycast : BaseRaycaster
{
    /// <summary>
    /// A shared scratch list, filled and emptied within each static Raycast call.
    /// </summary>
    protected static List<TGraphicRaycastResult> s_SortedGraphices = new List<TGraphicRaycastResult>();


    private Canvas m_canvas { get { return GetComponent<Canvas>(); } }

    private Camera _eventCamera;

    /// <summary>
    /// 每一帧前一帧的位置。
    /// </summary>
    private Vector2 m_lastPosition;

    /// <summary>
    /// The default value 1 means only layer 0 blocks UI hits.
    /// </summary>
    [SerializeField]
    protected LayerMask m_BlockingMask = 1;


    public override Camera eventCamera
    {
        // Falls back to the VR head camera when the canvas has none.
        get { return m_canvas.worldCamera != null ? m_canvas.worldCamera : ShowLine.VR_Head.GetComponent<Camera>(); }
    }


    public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
    {
        if (eventCamera == null)
            return;

        // If nothing blocks within 100 units, graphics out to the far clip plane can be hit.
        float hitDistance = eventCamera.farClipPlane;
        var ray = new Ray(eventData.pointerCurrentRaycast.worldPosition, eventData.pointerCurrentRaycast.worldNormal);

        if (Physics.Raycast(ray, out var hit, 100, m_BlockingMask.value))
            hitDistance = hit.distance;

        m_RaycastResults.Clear();

        Raycast(m_canvas, ray, hitDistance, eventCamera, m_RaycastResults);

        RaycastResult? firstResult = null;
        eventData.hovered.Clear();
        for (var i = 0; i < m_RaycastResults.Count; i++)
        {
            GameObject go = m_RaycastResults[i].graphic.gameObject;

            RaycastResult castResult = new RaycastResult
            {
                gameObject = go,
                module = this,
                distance = m_RaycastResults[i].distance,
                screenPosition = m_RaycastResults[i].pointerPosition,
                worldPosition = m_RaycastResults[i].position,
                index = resultAppendList.Count,
                depth = m_RaycastResults[i].graphic.depth,
                sortingLayer = m_canvas.sortingLayerID,
                sortingOrder = m_canvas.sortingOrder
            };

            resultAppendList.Add(castResult);

            // The nearest result is picked by distance, not by the depth order of the list.
            if (firstResult == null || castResult.distance < firstResult.Value.distance)
                firstResult = castResult;
            eventData.hovered.Add(castResult.gameObject);
        }

        if (firstResult != null)
        {
            eventData.pointerCurrentRaycast = firstResult.Value;
            eventData.position = firstResult.Value.screenPosition;
            // m_lastPosition starts at zero, so the first delta equals the whole position.
            eventData.delta = eventData.position - m_lastPosition;
            m_lastPosition = eventData.position;
        }
    }

    private static void Raycast(object canvas, Ray ray, float hitDis, object eventCamera, List<TGraphicRaycastResult> results)
    {
        IList<Graphic> canvasGraphics = GraphicRegistry.GetGraphicsForCanvas((Canvas)canvas);
        for (int i = 0; i < canvasGraphics.Count; ++i)
        {
            Graphic graphic = canvasGraphics[i];
            // -1 means it hasn't been processed by the canvas, which means it isn't actually drawn
            if (graphic.depth == -1 || !graphic.raycastTarget)
                continue;

            Transform graphicTs = graphic.transform;
            Vector3 normal = graphicTs.forward;
            // This is the ray-plane distance along the graphic's forward normal. For a graphic at
            // z = 5 facing +z and a ray from the origin along +z, dis = 5 / 1 = 5. A negative
            // value means the plane is behind the ray origin.
            float dis = Vector3.Dot(normal, graphicTs.position - ray.origin) / Vector3.Dot(normal, ray.direction);
            if (dis < 0)
                continue;
            if (dis >= hitDis)
                continue;

            Vector3 pos = ray.GetPoint(dis);
            // The rectangle test and graphic.Raycast both work in screen coordinates, so the world
            // point is projected first.
            Vector2 point = ((Camera)eventCamera).WorldToScreenPoint(pos);

            if (!RectTransformUtility.RectangleContainsScreenPoint(graphic.rectTransform, point, (Camera)eventCamera))
            {
                continue;
            }

            if (graphic.Raycast(point, (Camera)eventCamera))
            {
                s_SortedGraphices.Add(new TGraphicRaycastResult
                {
                    graphic = graphic,
                    distance = dis,
                    pointerPosition = point,
                    position = pos
                });
            }
        }

        // Sorts by descending depth, so the graphic drawn on top comes first.
        s_SortedGraphices.Sort((g1, g2) => g2.graphic.depth.CompareTo(g1.graphic.depth));

        for (int i = 0; i < s_SortedGraphices.Count; ++i)
            results.Add(s_SortedGraphices[i]);

        s_SortedGraphices.Clear();
    }

    void Update()
    {
        // Once assigned, the camera stays, so later frames skip the lookup.
        if (m_canvas.worldCamera == null)
            if (ShowLine.VR_Head != null && ShowLine.VR_Head.GetComponent<Camera>() != null)
                m_canvas.worldCamera = ShowLine.VR_Head.GetComponent<Camera>();
    }

}
