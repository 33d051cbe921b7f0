/*
 * Runs a floating panel on a UI canvas that can be resized by its edges and corners, and tracks
 * which panel has input focus through static fields on Lab3D. Start saves the panel that had focus
 * as its parent before taking focus, and OnDisable hands focus back to that parent. Each frame a
 * left click inside the panel's bounds sets Lab3D.isMouseCtrlButton so the click does not pass
 * through, and Update applies a global display scale while Lab3D.isReSized is set. A resize has
 * two steps: PanelSizeControlDown records the size, mouse position and panel position, then an
 * edge or corner handler rebuilds the size from the mouse delta, clamps it and moves the panel by
 * half the change. OnEndDrag and the Enter and Exit handlers switch the cursor image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class phy_zenvano_079_PanelShow_S : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// Together with v3MouseWhenDown, this is set once in PanelSizeControlDown; every drag handler
    /// measures from these two snapshots rather than from the current state, so repeated drag calls
    /// during one press do not add up.
    /// </summary>
    Vector3 v3OldPosition;
    public GameObject gmePanelTitle;    // 标题栏
    public GameObject gmeParent;    //  父节点

    /// <summary>
    /// Update sets this to true and the first FixedUpdate call in the next frame clears it, so the
    /// click test runs once per frame.
    /// </summary>
    public bool isCanFixedUpdate;

    /// <summary>
    /// The rect width and height at PanelSizeControlDown, in local rect units; each drag handler
    /// builds the new size from these values, so PanelSizeControlDown has to run at the start of
    /// each drag or the new size begins at 0 or at a stale value.
    /// </summary>
    public float fOldWidth; // 调整大小前的宽度
    public float fOldHeight; // 调整大小前的高度
    /// <summary>
    /// Clamp bounds in the same local units as the rect; a drag that would go past a bound is
    /// pinned to it, and the position shift is then worked out from the bound instead of from the
    /// mouse.
    /// </summary>
    public float fMinWidth; // 最小宽度
    public float fMinHeight; // 最小高度
    public float fMaxWidth; // 最大宽度
    public float fMaxHeight; // 最大高度

    /// <summary>
    /// Left and Right use texture 4, Top and Bottom use texture 2, the top-left and bottom-right
    /// corners use texture 1, and the other two corners use texture 3.
    /// </summary>
    public Texture2D cursorTexture1;    //  鼠标指针样式1
    public Texture2D cursorTexture2;    //  鼠标指针样式2
    public Texture2D cursorTexture3;    //  鼠标指针样式3
    public Texture2D cursorTexture4;    //  鼠标指针样式4

    /// <summary>
    /// Every drag handler sets this and only OnEndDrag clears it; while it is set,
    /// PanelSizeControlCursorExit leaves the resize cursor in place when the pointer slips off the
    /// handle in the middle of a drag.
    /// </summary>
    public bool isDraging;  //  是否正在拖拽大小
        
    // Use this for initialization
    void Awake()
    {
        // The "as" cast yields null when the asset is missing or is not a Texture2D, and SetCursor
        // with a null texture shows the default cursor, so a missing file goes unnoticed.
        cursorTexture1 = Resources.Load("Textures/CursorTexture1") as Texture2D;
        cursorTexture2 = Resources.Load("Textures/CursorTexture2") as Texture2D;
        cursorTexture3 = Resources.Load("Textures/CursorTexture3") as Texture2D;
        cursorTexture4 = Resources.Load("Textures/CursorTexture4") as Texture2D;
    }

	// Use this for initialization
	void Start () {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "PanelTitle"); // 标题栏
        gmeParent = Lab3D.gmePanelControlDown;  //  父节点
        Lab3D.gmePanelControlDown = gameObject;
    }
	
	/// <summary>
	/// The hit box is centred on transform.position and extends half the rect size times
	/// lossyScale.x on each side, on both axes, and is compared with Input.mousePosition; for
	/// example, a position of (500,300), a rect of 200x100 and a scale of 1 accept x from 400 to
	/// 600 and y from 250 to 350.
	/// </summary>
	void FixedUpdate () {
        //  检查鼠标是否在窗体范围内按下
		if (isCanFixedUpdate) {
            // The flag is cleared before the button test, so later physics steps in the same frame
            // and the call from Update skip the test.
            isCanFixedUpdate = false;
            if (Input.GetMouseButtonDown(0))    //  鼠标左键被按下
            {
                RectTransform pRectTransform = gameObject.GetComponent<RectTransform>();
                float fScale = transform.lossyScale.x;
                if (Input.mousePosition.x >= transform.position.x - pRectTransform.rect.width * fScale / 2
                    && Input.mousePosition.x <= transform.position.x + pRectTransform.rect.width * fScale / 2
                    && Input.mousePosition.y >= transform.position.y - pRectTransform.rect.height * fScale / 2
                    && Input.mousePosition.y <= transform.position.y + pRectTransform.rect.height * fScale / 2)
                {
                    Lab3D.isMouseCtrlButton = true; // 避免被单击穿透
                }
            }
        }
	}

    void Update()
    {
        // Runs the press check in a frame without a physics step, then re-arms the once-per-frame
        // press check in FixedUpdate.
        FixedUpdate();
        isCanFixedUpdate = true;
        //  显示大小自动变化
        if (Lab3D.isReSized)
        {
            // The same factor goes on all three axes, and it is set again every frame while
            // Lab3D.isReSized stays true; for example, a base of 1 and a scale of 2 give a
            // localScale of 0.5.
            transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Hands focus back to the panel that was active when this one started, including on
        // Destroy from OnClose or OnCancel, if this panel still holds it.
        if (Lab3D.gmePanelControlDown == gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    /// <summary>
    /// Takes focus and marks the panel as pressed; OnMouseUp clears only the pressed flag, so the
    /// panel keeps focus after release.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = gameObject; //鼠标按下确认点的是这个Object
        Lab3D.isPanelControlDown = true;    //  拖拽窗体被选中
        Lab3D.isMouseCtrlButton = true; // 避免被单击穿透
    }

    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;    //  拖拽窗体被一松开
    }
    #region 按钮响应
    /// <summary>
    /// 防止变换界面
    /// </summary>
    public void NoMove()
    {
        // Only marks the click as used, so that it does not reach whatever lies under the panel.
        Lab3D.isMouseCtrlButton = true; // 避免被单击穿透
    }

    /// <summary>
    /// 按下X，也就是关闭
    /// </summary>
    public void OnClose()
    {
        // Destroy disables the object first, so OnDisable runs and passes focus back to gmeParent.
        Destroy(gameObject);
    }

    /// <summary>
    /// 按下最小化
    /// </summary>
    public void OnCancel()
    {
        // Does the same as OnClose, so the focus handoff in OnDisable also runs here.
        Destroy(gameObject);
    }

    /// <summary>
    /// 结束拖拽
    /// </summary>
    public void OnEndDrag()
    {
        // Clearing the flag lets PanelSizeControlCursorExit restore the default cursor again after
        // this.
        isDraging = false;
        Cursor.SetCursor(null, new Vector2(0, 0), CursorMode.Auto);
    }
    #endregion
    #region 改变光标样式
    /// <summary>
    /// The Vector2 is the cursor hotspot, a pixel offset from the texture's top-left corner; the
    /// left and right handles share a texture and differ only in this offset.
    /// </summary>
    public void PanelSizeControlLeftEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
    }

    public void PanelSizeControlLTEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
    }

    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
    }

    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
    }

    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
    }

    /// <summary>
    /// During a drag the resize cursor stays, because OnEndDrag resets the cursor once the drag is
    /// over.
    /// </summary>
    public void PanelSizeControlCursorExit()
    {
        if (!isDraging)
            Cursor.SetCursor(null, new Vector2(0, 0), CursorMode.Auto);
    }
    #endregion
    #region 调整窗体大小
    /// <summary>
    /// Must be called on the press before any drag handler; it takes the snapshots that all the
    /// drag math is relative to.
    /// </summary>
    public void PanelSizeControlDown()
    {
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;    //  保存大小改变前的宽度
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;  //  保存大小改变前的高度
        Lab3D.isMouseCtrlButton = true;	// 避免被单击穿透	
        v3MouseWhenDown = Input.mousePosition;  //  记录鼠标按下时的位置
        v3OldPosition = gameObject.transform.position;  //  记录当前位置
    }

    /// <summary>
    /// Mouse movement in screen pixels is divided by lossyScale to give local rect units; for
    /// example, at a scale of 0.5, moving the mouse 100 px left adds 200 units of width, which is
    /// 100 px on screen.
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusWidth;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.x;
        pRectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, pRectTransform.rect.height);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        v3MouseWhenNull = Input.mousePosition;
        // The panel moves by half the mouse movement in screen space; in the example above, dx =
        // -100 gives a shift of -50, so the centre moves left 50 px while the width grows 100 px,
        // and the right edge stays still if the pivot is centred.
        fMinusWidth = (v3MouseWhenNull.x - v3MouseWhenDown.x) / 2;
        // Example of a clamp: with an old width of 400, a minimum of 200 and a scale of 1, moving
        // the mouse 300 px right gives a width of 100, which is pinned to 200; the shift becomes
        // (400-200)/2 = +100 instead of +150.
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
            fNewWidth = fMinWidth;
            fMinusWidth = (fOldWidth - fNewWidth) / 2 * fScale;
        }
        else if (fNewWidth > fMaxWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMaxWidth, pRectTransform.rect.height);
            fNewWidth = fMaxWidth;
            fMinusWidth = (fOldWidth - fNewWidth) / 2 * fScale;
        }
        // The offset is added to the snapshot v3OldPosition, not to the current position, so each
        // call sets an absolute position for the drag.
        gameObject.transform.position = v3OldPosition + new Vector3(fMinusWidth, 0, 0);
    }

    /// <summary>
    /// Mirror of the left handler: the width grows as the mouse moves right, and the clamp shift
    /// has the opposite sign; with an old width of 400, a minimum of 200 and the mouse moved 300 px
    /// left, the width is pinned to 200 and the shift is -100.
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusWidth;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.x;
        pRectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, pRectTransform.rect.height);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        v3MouseWhenNull = Input.mousePosition;
        fMinusWidth = (v3MouseWhenNull.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
            fNewWidth = fMinWidth;
            fMinusWidth = -(fOldWidth - fNewWidth) / 2 * fScale;
        }
        else if (fNewWidth > fMaxWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMaxWidth, pRectTransform.rect.height);
            fNewWidth = fMaxWidth;
            fMinusWidth = -(fOldWidth - fNewWidth) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fMinusWidth, 0, 0);
    }

    /// <summary>
    /// Uses the y scale; screen y grows upward, so moving the mouse up makes the panel taller, and
    /// the clamp shift is negated as in the right handler.
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewHeight;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusHeight;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.y;
        pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewHeight = rcRect.height;
        v3MouseWhenNull = Input.mousePosition;
        fMinusHeight = (v3MouseWhenNull.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            fMinusHeight = -(fOldHeight - fNewHeight) / 2 * fScale;
        }
        else if (fNewHeight > fMaxHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            fMinusHeight = -(fOldHeight - fNewHeight) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fMinusHeight, 0);
    }

    /// <summary>
    /// The height shrinks as the mouse moves up; the clamp shift keeps the positive sign of the
    /// left handler, as the bottom edge mirrors the top.
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        float fNewHeight;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusHeight;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.y;
        pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        fNewHeight = rcRect.height;
        // The width is not changed by this drag; it is only raised to fMinWidth if the current
        // rect is already narrower than that.
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
        }
        v3MouseWhenNull = Input.mousePosition;
        fMinusHeight = (v3MouseWhenNull.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            fMinusHeight = (fOldHeight - fNewHeight) / 2 * fScale;
        }
        else if (fNewHeight > fMaxHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            fMinusHeight = (fOldHeight - fNewHeight) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fMinusHeight, 0);
    }

    /// <summary>
    /// Combines the left width rule with the top height rule, and divides both mouse deltas by the
    /// x component of lossyScale.
    /// </summary>
    public void PanelSizeControlLT()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        float fNewHeight;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusWidth;    //  长度增加了多少
        float fMinusHeight;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.x;
        pRectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        fNewHeight = rcRect.height;
        v3MouseWhenNull = Input.mousePosition;
        fMinusWidth = (v3MouseWhenNull.x - v3MouseWhenDown.x) / 2;
        // The width clamp keeps rect.height, which still holds the unclamped height; the height
        // clamp that follows keeps rect.width, which already holds any width clamp, so doing width
        // first and then height leaves both clamps in place.
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
            fNewWidth = fMinWidth;
            fMinusWidth = (fOldWidth - fNewWidth) / 2 * fScale;
        }
        else if (fNewWidth > fMaxWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMaxWidth, pRectTransform.rect.height);
            fNewWidth = fMaxWidth;
            fMinusWidth = (fOldWidth - fNewWidth) / 2 * fScale;
        }
        // The height shift is worked out on its own from the same mouse sample, so each axis moves
        // the panel independently in the final position.
        fMinusHeight = (v3MouseWhenNull.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            fMinusHeight = -(fOldHeight - fNewHeight) / 2 * fScale;
        }
        else if (fNewHeight > fMaxHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            fMinusHeight = -(fOldHeight - fNewHeight) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fMinusWidth, fMinusHeight, 0);
    }

    /// <summary>
    /// Combines the left width rule with the bottom height rule; both clamp shifts keep the
    /// positive sign.
    /// </summary>
    public void PanelSizeControlLB()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        float fNewHeight;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusWidth;    //  长度增加了多少
        float fMinusHeight;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.x;
        // Both size terms subtract the mouse delta: moving left widens the panel and moving down
        // makes it taller.
        pRectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        fNewHeight = rcRect.height;
        v3MouseWhenNull = Input.mousePosition;
        fMinusWidth = (v3MouseWhenNull.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
            fNewWidth = fMinWidth;
            fMinusWidth = (fOldWidth - fNewWidth) / 2 * fScale;
        }
        else if (fNewWidth > fMaxWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMaxWidth, pRectTransform.rect.height);
            fNewWidth = fMaxWidth;
            fMinusWidth = (fOldWidth - fNewWidth) / 2 * fScale;
        }
        fMinusHeight = (v3MouseWhenNull.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            fMinusHeight = (fOldHeight - fNewHeight) / 2 * fScale;
        }
        else if (fNewHeight > fMaxHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            fMinusHeight = (fOldHeight - fNewHeight) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fMinusWidth, fMinusHeight, 0);
    }

    /// <summary>
    /// Combines the right width rule with the top height rule; both clamp shifts are negated.
    /// </summary>
    public void PanelSizeControlRT()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        float fNewHeight;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusWidth;    //  长度增加了多少
        float fMinusHeight;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.x;
        pRectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        fNewHeight = rcRect.height;
        v3MouseWhenNull = Input.mousePosition;
        fMinusWidth = (v3MouseWhenNull.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
            fNewWidth = fMinWidth;
            fMinusWidth = -(fOldWidth - fNewWidth) / 2 * fScale;
        }
        else if (fNewWidth > fMaxWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMaxWidth, pRectTransform.rect.height);
            fNewWidth = fMaxWidth;
            fMinusWidth = -(fOldWidth - fNewWidth) / 2 * fScale;
        }
        fMinusHeight = (v3MouseWhenNull.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            fMinusHeight = -(fOldHeight - fNewHeight) / 2 * fScale;
        }
        else if (fNewHeight > fMaxHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            fMinusHeight = -(fOldHeight - fNewHeight) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fMinusWidth, fMinusHeight, 0);
    }

    /// <summary>
    /// Combines the right width rule with the bottom height rule: the width clamp shift is negated
    /// and the height clamp shift is not.
    /// </summary>
    public void PanelSizeControlRB()
    {
        Vector3 v3Scale;
        RectTransform pRectTransform;
        float fNewWidth;
        float fNewHeight;
        Rect rcRect;
        float fScale;
        Vector3 v3MouseWhenNull;
        float fMinusWidth;    //  长度增加了多少
        float fMinusHeight;    //  长度增加了多少

        isDraging = true;
        v3Scale = gameObject.transform.lossyScale;
        pRectTransform = gameObject.GetComponent<RectTransform>();
        fScale = v3Scale.x;
        pRectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        rcRect = gameObject.GetComponent<RectTransform>().rect;
        fNewWidth = rcRect.width;
        fNewHeight = rcRect.height;
        v3MouseWhenNull = Input.mousePosition;
        fMinusWidth = (v3MouseWhenNull.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMinWidth, pRectTransform.rect.height);
            fNewWidth = fMinWidth;
            fMinusWidth = -(fOldWidth - fNewWidth) / 2 * fScale;
        }
        else if (fNewWidth > fMaxWidth)
        {
            pRectTransform.sizeDelta = new Vector2(fMaxWidth, pRectTransform.rect.height);
            fNewWidth = fMaxWidth;
            fMinusWidth = -(fOldWidth - fNewWidth) / 2 * fScale;
        }
        fMinusHeight = (v3MouseWhenNull.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            fMinusHeight = (fOldHeight - fNewHeight) / 2 * fScale;
        }
        else if (fNewHeight > fMaxHeight)
        {
            pRectTransform.sizeDelta = new Vector2(pRectTransform.rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            fMinusHeight = (fOldHeight - fNewHeight) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fMinusWidth, fMinusHeight, 0);
    }
    #endregion
}
