/*
 * Lets a UI panel be clicked, closed and resized by dragging its edges and corners, and tracks
 * which panel holds the mouse through shared static state in Lab3D. Start remembers the previous
 * Lab3D.gmePanelControlDown and puts this panel in its place, and OnDisable hands that slot back
 * if this panel still holds it. Each frame the panel tests a fresh left click against its own
 * rectangle, sets Lab3D.isMouseCtrlButton on a hit, and rescales itself when Lab3D reports a zoom
 * change. Resizing starts from a snapshot taken by PanelSizeControlDown. Each drag handler
 * recomputes size and position from that snapshot and the current mouse, clamps to the limits, and
 * shifts the centre so the edge opposite the handle stays put.
 */
using UnityEngine;

public partial class phy_zenvano_033_PanelShow_S : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// Together with v3MouseWhenDown, this is filled by PanelSizeControlDown and read by the drag
    /// handlers, so each drag frame is measured from the press and not from the previous frame.
    /// </summary>
    Vector3 v3OldPosition;
    public GameObject gmePanelTitle;

    /// <summary>
    /// The panel that held Lab3D.gmePanelControlDown before this one started; OnDisable gives the
    /// slot back to it, so closing the newest panel returns control to the one opened before it.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Set at the end of each Update and cleared by the first FixedUpdate that runs after it, so
    /// the click test runs once per frame whether or not a physics step happens.
    /// </summary>
    public bool isCanFixedUpdate = false;

    // 控制窗体大小
    public float fOldWidth;
    /// <summary>
    /// Rect width and height at the press of a resize handle, in local units; the drags add the
    /// scaled mouse movement to these.
    /// </summary>
    public float fOldHeight;
    /// <summary>
    /// The clamp limits, in the same local units as rect. The max values need setting, because left
    /// at zero the max branch pulls every positive size down to zero.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    public float fMaxWidth;
    public float fMaxHeight;

    /// <summary>
    /// Cursor images for the resize handles, loaded in Awake; the LT and RB handles share one
    /// corner image and the RT and LB handles the other.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    /// <summary>
    /// True from the first drag frame until OnEndDrag, and keeps PanelSizeControlCursorExit from
    /// restoring the default cursor when the mouse leaves the handle mid-drag.
    /// </summary>
    public bool isDraging = false;

    void Awake()
    {
        // Resources.Load returns null when no asset exists at the path, and the as cast gives null
        // for another asset type; Cursor.SetCursor with a null texture shows the default cursor.
        cursorTexture1 = Resources.Load("qian/LT") as Texture2D;
        cursorTexture2 = Resources.Load("qian/T") as Texture2D;
        cursorTexture3 = Resources.Load("qian/LB") as Texture2D;
        cursorTexture4 = Resources.Load("qian/L") as Texture2D;
    }

    // Use this for initialization
    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PanelTitle");
        // The previous holder must be saved before this panel overwrites the slot, or OnDisable
        // would have nothing to restore.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = gameObject;
    }

    void FixedUpdate()
    {
        // The first physics step after an Update consumes the flag; later steps in that frame, and
        // the direct call from the next Update, return here until Update sets it again.
        if (!isCanFixedUpdate)
            return;
        isCanFixedUpdate = false;
        // GetMouseButtonDown is true only in the frame the button went down, so one press is
        // tested once.
        if (Input.GetMouseButtonDown(0)) // 鼠标1按下
        {
            RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
            Rect rect = rtControl.rect;

            // The x component of the world scale sizes both width and height, and
            // transform.position is treated as the centre, in the same units as
            // Input.mousePosition.
            Vector3 localScale = this.transform.lossyScale;
            float fxBash = localScale.x;

            Vector3 v3MousePosition = Input.mousePosition;
            Vector3 v3Position = this.transform.position;

            // Example: position (500, 300), rect 400 by 200, scale 1: a click counts when x is in
            // 300..700 and y in 200..400, edges included.
            if (v3MousePosition.x >= (v3Position.x - rect.width * fxBash / 2))
                if (v3MousePosition.x <= (v3Position.x + rect.width * fxBash / 2))
                    if (v3MousePosition.y >= (v3Position.y - rect.height * fxBash / 2))
                        if (v3MousePosition.y <= (v3Position.y + rect.height * fxBash / 2))
                        {
                            // Sets the flag only on a hit; a miss leaves the value Lab3D already
                            // holds.
                            Lab3D.isMouseCtrlButton = true;
                        }
        }
    }


    void Update()
    {
        // A frame without a physics step runs the click test here.
        FixedUpdate();
        // Set after the direct call, so that call only does work when no physics step has consumed
        // the previous frame's flag.
        isCanFixedUpdate = true;
        // 随镜头缩放改变大小，
        if (Lab3D.isReSized)
        {
            // Uniform scale that shrinks as PanelFormScale grows: base 1 and PanelFormScale 2 give
            // 0.5 on every axis.
            this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Hands the slot back only while this panel still holds it; a newer panel that took it is
        // left in place.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    // 面板被点击
    public void OnMouseDown()
    {
        // Clicking makes this panel the holder whatever the order set in Start; gmeParent is not
        // changed.
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnMouseUp()
    {
        // Clears only isPanelControlDown; isMouseCtrlButton stays as the press left it.
        Lab3D.isPanelControlDown = false;
    }

    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    // 当面板被删除
    public void OnClose()
    {
        // Destroying the object runs OnDisable, which returns the control slot to gmeParent.
        Destroy(this.gameObject);
    }

    // 当面板被取消
    public void OnCancel()
    {
        // Behaves exactly like OnClose.
        Destroy(this.gameObject);
    }

    public void OnEndDrag()
    {
        isDraging = false;
        // The drag flag is cleared so later cursor exits can reset too; a null texture with a zero
        // hotspot restores the default cursor.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    // 缩放面板开始
    public void PanelSizeControlLeftEnter()
    {
        // The hotspot is the pixel of the image that marks the click point; the left and right
        // handles share one image, as do top and bottom, and differ only in hotspot.
        Cursor.SetCursor(cursorTexture4, new Vector2(64f, 12f), CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45f, 12f), CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12f, 64f), CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12f, 45f), CursorMode.Auto);
    }

    public void PanelSizeControlLTEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(50f, 50f), CursorMode.Auto);
    }

    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50f, 50f), CursorMode.Auto);
    }

    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32f, 32f), CursorMode.Auto);
    }

    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32f, 32f), CursorMode.Auto);
    }

    // 缩放面板结束
    public void PanelSizeControlCursorExit()
    {
        // A resize cursor stays while dragging; OnEndDrag resets it when the drag ends.
        if (!isDraging)
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    // 缩放面板大小保存原始数据
    public void PanelSizeControlDown()
    {
        // Must run at the press before any drag handler; otherwise the drags compute from the
        // previous press or, the first time, from zeros, which moves the panel to near the origin.
        Lab3D.isMouseCtrlButton = true;
        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Rect rect = rtControl.rect;
        fOldWidth = rect.width;
        fOldHeight = rect.height;

        v3OldPosition = this.gameObject.transform.position;
        v3MouseWhenDown = Input.mousePosition;
    }

    // 由左向右缩放
    public void PanelSizeControlLeftDrag()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fxBash = localScale.x;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Mouse movement is in screen units, so it is divided by the world scale to get local
        // width; moving left (negative dx) widens the panel. Writing sizeDelta sets the size
        // directly only when the anchors coincide.
        rtControl.sizeDelta = new Vector2((fOldWidth - (v3MousePosition.x - v3MouseWhenDown.x) / fxBash), rtControl.rect.height);

        Rect rect = rtControl.rect;
        float fWidth = rect.width;

        // Moving the centre by half the mouse movement keeps the right edge fixed: old width 400,
        // scale 1 and dx -100 give width 500 and fx -50, so the right edge stays at centre + 200.
        float fx = (v3MousePosition.x - v3MouseWhenDown.x) / 2;

        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
            // On a clamp the shift is rebuilt from the clamped width in world units: old 400, min
            // 300, scale 1 give fx 50, and the right edge again stays at centre + 200.
            fx = (fOldWidth - fWidth) / 2 * fxBash;
        }
        else if (fWidth > fMaxWidth)
        {
            rtControl.sizeDelta = new Vector2(fMaxWidth, rtControl.rect.height);
            fWidth = fMaxWidth;
            fx = (fOldWidth - fWidth) / 2 * fxBash;
        }
        // Position comes from the snapshot, not accumulated, so repeated calls for the same mouse
        // position give the same result.
        this.transform.position = v3OldPosition + new Vector3(fx, 0, 0);
    }

    // 由右向左缩放
    public void PanelSizeControlRightDrag()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fxBash = localScale.x;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Moving right widens the panel and keeps the left edge fixed.
        rtControl.sizeDelta = new Vector2((fOldWidth + (v3MousePosition.x - v3MouseWhenDown.x) / fxBash), rtControl.rect.height);

        Rect rect = rtControl.rect;
        float fWidth = rect.width;

        float fx = (v3MousePosition.x - v3MouseWhenDown.x) / 2;

        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
            // The sign is flipped because the centre must move towards the fixed left edge: old
            // 400, min 300 give fx -50.
            fx = -(fOldWidth - fWidth) / 2 * fxBash;
        }
        else if (fWidth > fMaxWidth)
        {
            rtControl.sizeDelta = new Vector2(fMaxWidth, rtControl.rect.height);
            fWidth = fMaxWidth;
            fx = -(fOldWidth - fWidth) / 2 * fxBash;
        }
        this.transform.position = v3OldPosition + new Vector3(fx, 0, 0);
    }

    // 由下向上缩放
    public void PanelSizeControlTopDrag()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        // This handler converts with the y component of the scale.
        float fyBash = localScale.y;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        rtControl.sizeDelta = new Vector2(rtControl.rect.width, (fOldHeight + (v3MousePosition.y - v3MouseWhenDown.y) / fyBash));

        Rect rect = rtControl.rect;
        float fHeight = rect.height;

        // Half the movement keeps the bottom edge fixed: old height 200, dy 40 at scale 1 give
        // height 240 and fy 20.
        float fy = (v3MousePosition.y - v3MouseWhenDown.y) / 2;

        if (fHeight < fMinHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMinHeight);
            fHeight = fMinHeight;
            fy = -(fOldHeight - fHeight) / 2 * fyBash;
        }
        else if (fHeight > fMaxHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fy = -(fOldHeight - fHeight) / 2 * fyBash;
        }
        this.transform.position = v3OldPosition + new Vector3(0, fy, 0);
    }

    // 由上向下缩放
    public void PanelSizeControlBottomDrag()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fyBash = localScale.y;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Moving down (negative dy) increases the height while the top edge stays fixed.
        rtControl.sizeDelta = new Vector2(rtControl.rect.width, (fOldHeight - (v3MousePosition.y - v3MouseWhenDown.y) / fyBash));

        Rect rect = rtControl.rect;
        float fWidth = rect.width;
        float fHeight = rect.height;

        // Enforces the minimum width too, with no horizontal position change.
        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
        }

        float fy = (v3MousePosition.y - v3MouseWhenDown.y) / 2;

        if (fHeight < fMinHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMinHeight);
            fHeight = fMinHeight;
            // Old 200, min 150 give fy 25, so the top stays at centre + 100.
            fy = (fOldHeight - fHeight) / 2 * fyBash;
        }
        else if (fHeight > fMaxHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fy = (fOldHeight - fHeight) / 2 * fyBash;
        }
        this.transform.position = v3OldPosition + new Vector3(0, fy, 0);
    }

    // 左上角缩放
    public void PanelSizeControlLT()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fxBash = localScale.x;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Width grows as the mouse moves left and height as it moves up, both converted with the x
        // component of the scale, so the right and bottom edges stay put.
        rtControl.sizeDelta = new Vector2((fOldWidth - (v3MousePosition.x - v3MouseWhenDown.x) / fxBash), (fOldHeight + (v3MousePosition.y - v3MouseWhenDown.y) / fxBash));

        Rect rect = rtControl.rect;
        float fWidth = rect.width;
        float fHeight = rect.height;

        float fx, fy;

        fx = (v3MousePosition.x - v3MouseWhenDown.x) / 2;
        // Width is clamped first and the height clamp then reads rect.width back, so both clamps
        // survive in sizeDelta.
        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
            fx = (fOldWidth - fWidth) / 2 * fxBash;
        }
        else if (fWidth > fMaxWidth)
        {
            rtControl.sizeDelta = new Vector2(fMaxWidth, rtControl.rect.height);
            fWidth = fMaxWidth;
            fx = (fOldWidth - fWidth) / 2 * fxBash;
        }

        fy = (v3MousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeight < fMinHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMinHeight);
            fHeight = fMinHeight;
            fy = -(fOldHeight - fHeight) / 2 * fxBash;
        }
        else if (fHeight > fMaxHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fy = -(fOldHeight - fHeight) / 2 * fxBash;
        }

        // fx and fy are chosen independently, so one axis can clamp while the other follows the
        // mouse.
        this.transform.position = v3OldPosition + new Vector3(fx, fy, 0);
    }

    // 左下角缩放
    public void PanelSizeControlLB()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fxBash = localScale.x;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Width grows moving left and height moving down; the right and top edges stay fixed, so
        // both clamp shifts are positive.
        rtControl.sizeDelta = new Vector2((fOldWidth - (v3MousePosition.x - v3MouseWhenDown.x) / fxBash), (fOldHeight - (v3MousePosition.y - v3MouseWhenDown.y) / fxBash));

        Rect rect = rtControl.rect;
        float fWidth = rect.width;
        float fHeight = rect.height;

        float fx, fy;

        fx = (v3MousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
            fx = (fOldWidth - fWidth) / 2 * fxBash;
        }
        else if (fWidth > fMaxWidth)
        {
            rtControl.sizeDelta = new Vector2(fMaxWidth, rtControl.rect.height);
            fWidth = fMaxWidth;
            fx = (fOldWidth - fWidth) / 2 * fxBash;
        }

        fy = (v3MousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeight < fMinHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMinHeight);
            fHeight = fMinHeight;
            fy = (fOldHeight - fHeight) / 2 * fxBash;
        }
        else if (fHeight > fMaxHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fy = (fOldHeight - fHeight) / 2 * fxBash;
        }

        this.transform.position = v3OldPosition + new Vector3(fx, fy, 0);
    }

    // 右上角缩放
    public void PanelSizeControlRT()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fxBash = localScale.x;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Grows moving right and up; the left and bottom edges stay fixed, hence the negative
        // clamp shifts on both axes.
        rtControl.sizeDelta = new Vector2((fOldWidth + (v3MousePosition.x - v3MouseWhenDown.x) / fxBash), (fOldHeight + (v3MousePosition.y - v3MouseWhenDown.y) / fxBash));

        Rect rect = rtControl.rect;
        float fWidth = rect.width;
        float fHeight = rect.height;

        float fx, fy;

        fx = (v3MousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
            fx = -(fOldWidth - fWidth) / 2 * fxBash;
        }
        else if (fWidth > fMaxWidth)
        {
            rtControl.sizeDelta = new Vector2(fMaxWidth, rtControl.rect.height);
            fWidth = fMaxWidth;
            fx = -(fOldWidth - fWidth) / 2 * fxBash;
        }

        fy = (v3MousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeight < fMinHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMinHeight);
            fHeight = fMinHeight;
            fy = -(fOldHeight - fHeight) / 2 * fxBash;
        }
        else if (fHeight > fMaxHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fy = -(fOldHeight - fHeight) / 2 * fxBash;
        }

        this.transform.position = v3OldPosition + new Vector3(fx, fy, 0);
    }

    // 右下角缩放
    public void PanelSizeControlRB()
    {
        isDraging = true;

        Vector3 localScale = this.transform.lossyScale;
        float fxBash = localScale.x;

        RectTransform rtControl = this.gameObject.GetComponent<RectTransform>();
        Vector3 v3MousePosition = Input.mousePosition;
        // Grows moving right and down; the left and top edges stay fixed, so the x clamp shift is
        // negative and the y clamp shift positive.
        rtControl.sizeDelta = new Vector2((fOldWidth + (v3MousePosition.x - v3MouseWhenDown.x) / fxBash), (fOldHeight - (v3MousePosition.y - v3MouseWhenDown.y) / fxBash));

        Rect rect = rtControl.rect;
        float fWidth = rect.width;
        float fHeight = rect.height;

        float fx, fy;

        fx = (v3MousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidth < fMinWidth)
        {
            rtControl.sizeDelta = new Vector2(fMinWidth, rtControl.rect.height);
            fWidth = fMinWidth;
            fx = -(fOldWidth - fWidth) / 2 * fxBash;
        }
        else if (fWidth > fMaxWidth)
        {
            rtControl.sizeDelta = new Vector2(fMaxWidth, rtControl.rect.height);
            fWidth = fMaxWidth;
            fx = -(fOldWidth - fWidth) / 2 * fxBash;
        }

        fy = (v3MousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeight < fMinHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMinHeight);
            fHeight = fMinHeight;
            fy = (fOldHeight - fHeight) / 2 * fxBash;
        }
        else if (fHeight > fMaxHeight)
        {
            rtControl.sizeDelta = new Vector2(rtControl.rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fy = (fOldHeight - fHeight) / 2 * fxBash;
        }

        this.transform.position = v3OldPosition + new Vector3(fx, fy, 0);
    }
}
