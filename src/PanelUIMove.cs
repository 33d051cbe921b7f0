/*
 * Lets the pointer drag this object's parent panel across the grandparent's local space. On press,
 * the panel's offset from the pointer is stored, so during the drag the panel keeps the same grab
 * point and each axis is clamped to the shared min and max. While pressing or dragging,
 * Lab3D.isMouseCtrlButton is raised, and it is cleared when the drag ends. The two RectTransforms
 * are cached lazily on press or drag start, so OnDrag relies on one of those having run first.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//改变UI元素的位置挪动（移动的是UI元素）
class PanelUIMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
	/// <summary>
	/// Parent anchoredPosition minus the pointer's local point, so anchoredPosition = pointer +
	/// offset keeps the grab point.
	/// </summary>
	public Vector2 offset;
	public Vector2 movePos;
    /// <summary>
    /// Static, so one clamp range is shared by every instance.
    /// </summary>
    public static Vector2 min;
    public static Vector2 max;
	private RectTransform traPrtPrtRect; //鼠标操作可移动UI的 父物体 的 父物体rect
	private RectTransform traPrtRect; //鼠标操作可移动UI的 父物体 的 rect

    //鼠标按下拖动开始
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBeginDrag(PointerEventData eventData)
	{
		if (traPrtPrtRect == null)
            traPrtPrtRect = transform.parent.parent.GetComponent<RectTransform>();
        if (traPrtRect == null)
            traPrtRect = transform.parent.GetComponent<RectTransform>();
        // The offset is recomputed only when it lies outside half the parent's size on some axis;
        // an offset already set by OnPointerDown is kept.
        if (offset.x <= -traPrtRect.sizeDelta.x / 2 || offset.x >= traPrtRect.sizeDelta.x / 2
            || offset.y <= -traPrtRect.sizeDelta.y / 2 || offset.y >= traPrtRect.sizeDelta.y / 2)
        {
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(traPrtPrtRect, eventData.position, eventData.pressEventCamera, out offset))
                offset = traPrtRect.anchoredPosition - offset;
        }
	}

    //鼠标按下拖动中
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDrag(PointerEventData eventData)
	{
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(traPrtPrtRect, eventData.position, eventData.pressEventCamera, out movePos))
            traPrtRect.anchoredPosition = movePos + offset;
        Lab3D.isMouseCtrlButton = true;

		// Each axis is clamped on its own, after the move and even when the projection failed.
		Vector2 tmp = traPrtRect.anchoredPosition;
        if (tmp.x <= min.x)
            traPrtRect.anchoredPosition = new Vector2(min.x, traPrtRect.anchoredPosition.y);
        else if (tmp.x >= max.x)
            traPrtRect.anchoredPosition = new Vector2(max.x, traPrtRect.anchoredPosition.y);

        tmp = traPrtRect.anchoredPosition;
        if (tmp.y <= min.y)
            traPrtRect.anchoredPosition = new Vector2(traPrtRect.anchoredPosition.x, min.y);
        else if (tmp.y >= max.y)
            traPrtRect.anchoredPosition = new Vector2(traPrtRect.anchoredPosition.x, max.y);
	}

    //鼠标按下拖动停止
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEndDrag(PointerEventData eventData)
	{
		// Releases the flag raised on press and during the drag.
		Lab3D.isMouseCtrlButton = false;
	}

    //鼠标按下
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData eventData)
	{
        if (traPrtPrtRect == null)
            traPrtPrtRect = transform.parent.parent.GetComponent<RectTransform>();
        if (traPrtRect == null)
            traPrtRect = transform.parent.GetComponent<RectTransform>();
        // Records the grab offset at press time, ahead of any drag.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(traPrtPrtRect, eventData.position, eventData.pressEventCamera, out offset))
            offset = traPrtRect.anchoredPosition - offset;
        Lab3D.isMouseCtrlButton = true;
    }
}
