/*
 * Receives drag and pointer-down events for a report panel and computes left, right, top and down
 * limits from the panel's size, its parent's size and two other RectTransforms.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 实验报告移动
/// </summary>
class ExamReportPanelMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler {

    /// <summary>
    /// myRect, parentRect, panelCommonButtons and _PanelPopMenu must all be assigned before
    /// GetValue runs, or it throws a NullReferenceException.
    /// </summary>
    RectTransform myRect;
    RectTransform parentRect;

    RectTransform panelCommonButtons;
    RectTransform _PanelPopMenu;
    public float left;
    public float right;
    public float top;
    public float down;
    public Vector2 offset;
    public Vector2 movePos;

    void Start() {

    }
    /// <summary>
    /// 获取当前大小
    /// </summary>
    void GetValue() {
        // Example: parent width 1920, panel 800, buttons 200 gives -(1920 - 400 - 100) = -1420.
        left = -(parentRect.sizeDelta.x - myRect.sizeDelta.x / 2 - panelCommonButtons.sizeDelta.x / 2);
        // The pop menu's scaled width counts here: panel 800, menu 300 at scale 0.5 gives -400 -
        // 150 = -550.
        right = -myRect.sizeDelta.x / 2 - _PanelPopMenu.sizeDelta.x * _PanelPopMenu.localScale.x;
        top = parentRect.sizeDelta.y / 2;
        // Example: parent height 1080, panel 600 gives top 540 and down -540 + 600 = 60.
        down = -parentRect.sizeDelta.y / 2 + myRect.sizeDelta.y;
    }
    /// <summary>
    /// 开始拖动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData) {

    }
    /// <summary>
    /// 拖动中
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData) {

    }
    /// <summary>
    /// 结束拖动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData) {

    }
    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData) {
    }

}
