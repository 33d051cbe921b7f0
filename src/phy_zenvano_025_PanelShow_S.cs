/*
 * Lets a UI panel be focused, closed and resized by dragging its edges or corners, and reports
 * clicks on it through shared flags on Lab3D. Start saves the panel that held focus on Lab3D and
 * puts this one in its place, and OnDisable hands focus back. Each frame a hit test checks whether
 * the left button went down over the panel's screen rectangle. A resize gesture needs
 * PanelSizeControlDown first, to snapshot the mouse, size and position; every later edge or corner
 * drag works out the new size and position from that snapshot, not from the previous frame. While
 * a drag runs, isDraging keeps the resize cursor on screen until OnEndDrag clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_025_PanelShow_S : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// World position taken by PanelSizeControlDown; each drag sets the position to this plus a
    /// shift, so the shifts never add up over frames.
    /// </summary>
    Vector3 v3OldPosition;

    public GameObject gmePanelTitle;
    /// <summary>
    /// Panel that held Lab3D.gmePanelControlDown before this one, handed back by OnDisable.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Set by Update after its own hit-test call and cleared by the first FixedUpdate that runs, so
    /// the test runs once per frame, inside a physics step if one comes first.
    /// </summary>
    public bool isCanFixedUpdate;

    /// <summary>
    /// Rect size taken by PanelSizeControlDown, in the panel's local units; the drag formulas add
    /// the scaled mouse offset to these.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;

    /// <summary>
    /// Size limits in local units, checked against the rect after each drag sets a new size.
    /// </summary>
    public float fMinWidth    = 160.0f;
    public float fMinHeight   = 48.0f;
    public float fMaxWidth    = 1800.0f;
    public float fMaxHeight   = 1600.0f;

    /// <summary>
    /// Cursor images loaded by Awake; each edge or corner enter method picks one of them.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    /// <summary>
    /// True from the first drag call until OnEndDrag, so PanelSizeControlCursorExit keeps the
    /// resize cursor while the pointer leaves the handle mid-drag.
    /// </summary>
    public bool isDraging;


    // Use this for initialization
    void Awake () {

        cursorTexture1 = Resources.Load("LS_L") as Texture2D;
        cursorTexture2 = Resources.Load("LS_V") as Texture2D;
        cursorTexture3 = Resources.Load("LS_R1") as Texture2D;
        cursorTexture4 = Resources.Load("LS_H") as Texture2D;
    }

    // Use this for initialization
    void Start () {

        // Child found by its name prefix; nothing else in this class reads it.
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PanelTitle_Close");

        // Stack-like handoff: remember the current focus owner, then take focus; OnDisable undoes
        // this only if focus was not moved since.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    void FixedUpdate()
    {
        if (!isCanFixedUpdate)
            return;

        isCanFixedUpdate = false;

        Vector3 v3MousePosition;

        RectTransform rect;
        float w, h;

        Vector3 v3Scale;

        // lossyScale turns local rect units into screen pixels for the bounds below.
        v3Scale = this.transform.lossyScale;
        v3MousePosition = Input.mousePosition;

        rect = this.gameObject.GetComponent<RectTransform>();
        // Half extents in screen pixels, measured from transform.position, which the test treats
        // as the panel's centre. Example: width 400 at scale 0.5 gives w = 100, so a panel at x =
        // 500 covers x 400 to 600.
        w = rect.rect.width * v3Scale.x / 2.0f;
        h = rect.rect.height * v3Scale.y / 2.0f;

        // A cursor outside the rectangle leaves the flag alone, so a press elsewhere is not
        // claimed by this panel.
        if (v3MousePosition.x < this.transform.position.x - w  ||
            v3MousePosition.x > this.transform.position.x + w  ||
            v3MousePosition.y < this.transform.position.y - h  ||
            v3MousePosition.y > this.transform.position.y + h)
        {
            return;
        }

        // Only the frame in which the left button goes down counts, not a held button.
        if (!Input.GetMouseButtonDown(0))
            return;

        Lab3D.isMouseCtrlButton = true;
    }


    void Update ()
    {
        // A frame without a physics step runs the check here, so its press is not missed.
        FixedUpdate();
        // Re-arms the check for the next frame after this frame's call has run or been skipped.
        isCanFixedUpdate = true;

        // While Lab3D reports a resize, the scale is set equal on all three axes. Example: base 1
        // and PanelFormScale 2 give a local scale of 0.5.
        if (Lab3D.isReSized)
            this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
    }

    void OnDisable()
    {
        // Restores the panel that held focus before this one, if this one still holds it.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    /// <summary>
    /// Marks this panel as pressed and as the focus owner on the shared Lab3D state; OnMouseUp
    /// clears only the pressed flag, so focus stays.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.isPanelControlDown = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnMouseUp() 
    {
        Lab3D.isPanelControlDown = false;
    }

    /// <summary>
    /// Sets the shared click flag without taking focus or starting a resize.
    /// </summary>
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Destroying the object also disables it, so OnDisable runs and focus goes back to gmeParent.
    /// </summary>
    public void OnClose()
    {
        Destroy(this.gameObject);
    }

    public void OnCancel()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Ends a resize: lets PanelSizeControlCursorExit reset the cursor again and puts the default
    /// cursor back now.
    /// </summary>
    public void OnEndDrag()
    {
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// Edge and corner enter handlers: each sets its cursor image with its own hotspot; LT and RB
    /// share one image, and RT and LB share another.
    /// </summary>
    public void PanelSizeControlLeftEnter()     { Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto); }
    public void PanelSizeControlRightEnter()    { Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto); }
    public void PanelSizeControlTopEnter()      { Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto); }
    public void PanelSizeControlBottomEnter()   { Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto); }
    public void PanelSizeControlLTEnter()       { Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto); }
    public void PanelSizeControlRTEnter()       { Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto); }
    public void PanelSizeControlLBEnter()       { Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto); }
    public void PanelSizeControlRBEnter()       { Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto); }

    public void PanelSizeControlCursorExit()
    {
        if (isDraging)
            return;

        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }



    /// <summary>
    /// Must run before any drag method, because each drag reads the mouse, size and position saved
    /// here; a drag without it uses stale or zero values.
    /// </summary>
    public void PanelSizeControlDown()
    {
        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;

        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        v3OldPosition = this.gameObject.transform.position;
    }

    public void PanelSizeControlLeftDrag()
    {
        float fScale;

        Vector3 v3;
     
        float fW;       
        float fH;
        float fPos;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        fScale = v3.x;

        // New width is the old width minus the horizontal mouse offset converted to local units.
        // Example: old width 400, scale 1, mouse moved 100 left gives width 500.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale), this.gameObject.GetComponent<RectTransform>().rect.height);

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        // Moving the centre by half the mouse offset keeps the right edge still: in the example
        // above the centre moves 50 left while the half width grows by 50.
        fPos = ((Input.mousePosition.x - v3MouseWhenDown.x)) / 2;

        // When clamped, the shift is worked out from the clamped width instead, again keeping the
        // right edge still. Example: old width 400, scale 1, clamped to 160: the centre moves 120
        // right and the right edge stays at old centre plus 200.
        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;

            fPos = (fOldWidth - fW) / 2 * fScale;
        }
        else if (fW > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMaxWidth;

            fPos = (fOldWidth - fW) / 2 * fScale;
        }

        // Only x changes; the vertical position stays as it was at PanelSizeControlDown.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fPos, 0, 0);
    }

    public void PanelSizeControlRightDrag()
    {
        float fScale;

        Vector3 v3;
        
        float fW;
        float fH;
        float fPos;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        fScale = v3.x;

        // Mirror of the left edge: dragging right widens, and the centre moves half the offset so
        // the left edge stays still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale), this.gameObject.GetComponent<RectTransform>().rect.height);

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        fPos = ((Input.mousePosition.x - v3MouseWhenDown.x)) / 2;

        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;

            // Negative shift, because after clamping the left edge has to stay still. Example: old
            // width 400 clamped to 160 at scale 1 moves the centre 120 left.
            fPos = -(fOldWidth - fW) / 2 * fScale;
        }
        else if (fW > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMaxWidth;

            fPos = -(fOldWidth - fW) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fPos, 0, 0);

    }

    public void PanelSizeControlTopDrag()
    {
        float fScale;

        Vector3 v3;
       
        float fW;
        float fH;
        float fPos;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        fScale = v3.y;

        // Dragging up makes the panel taller; the height takes lossyScale.y to convert the offset
        // into local units.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale));

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        // Half the vertical offset keeps the bottom edge still.
        fPos = ((Input.mousePosition.y - v3MouseWhenDown.y)) / 2;

        if (fH < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;

            // Clamped shift keeps the bottom edge still. Example: old height 200 clamped to 48 at
            // scale 1 moves the centre 76 down.
            fPos = -(fOldHeight - fH) / 2 * fScale;
        }
        else if (fH > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fH = fMaxHeight;

            fPos = -(fOldHeight - fH) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fPos, 0);
    }

    public void PanelSizeControlBottomDrag()
    {
        float fScale;
        
        float fW;
        float fH;
        float fPos;

        RectTransform rect;

        isDraging = true;

        fScale = this.transform.lossyScale.y;

        // Dragging down makes the panel taller, so the vertical offset is subtracted.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale));

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        // Unlike the other edge drags, the bottom drag also raises the width to the minimum if it
        // is below it.
        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        fPos = ((Input.mousePosition.y - v3MouseWhenDown.y)) / 2;

        if (fH < fMinHeight)
        {
            // The height clamp keeps the width from the step above rather than reading it back
            // from the rect.
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fW, fMinHeight);
            fH = fMinHeight;
            // Positive shift keeps the top edge still. Example: old height 200 clamped to 48 at
            // scale 1 moves the centre 76 up.
            fPos = (fOldHeight - fH) / 2 * fScale;
        }
        else if (fH > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fW, fMaxHeight);
            fH = fMaxHeight;
            fPos = (fOldHeight - fH) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fPos, 0);
    }

    public void PanelSizeControlLT()
    {
        float fScale;
        Vector3 v3;

        float fW;
        float fH;
        float fPosX;
        float fPosY;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        // Corner drags take lossyScale.x to convert both the x and y offsets.
        fScale = v3.x;

        // Top-left corner: the left-edge width rule and the top-edge height rule applied together.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale), (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale));

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        // Each axis is clamped and shifted separately, so one axis at its limit does not stop the
        // other.
        fPosX = ((Input.mousePosition.x - v3MouseWhenDown.x)) / 2;

        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
            fPosX = (fOldWidth - fW) / 2 * fScale;
        }
        else if (fW > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMaxWidth;
            fPosX = (fOldWidth - fW) / 2 * fScale;
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fH < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
            // Same negative shift as the top edge, keeping the bottom edge still once the height
            // is clamped.
            fPosY = -(fOldHeight - fH) / 2 * fScale;
        }
        else if (fH > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fH = fMaxHeight;
            fPosY = -(fOldHeight - fH) / 2 * fScale;
        }


        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
    }

    public void PanelSizeControlLB()
    {
        float fScale;
        Vector3 v3;

        float fW;
        float fH;
        float fPosX;
        float fPosY;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        fScale = v3.x;

        // Bottom-left corner: moving left or down both make the panel bigger, so both offsets are
        // subtracted.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale), (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale));

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        fPosX = ((Input.mousePosition.x - v3MouseWhenDown.x)) / 2;

        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
            fPosX = (fOldWidth - fW) / 2 * fScale;
        }
        else if (fW > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMaxWidth;
            fPosX = (fOldWidth - fW) / 2 * fScale;
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fH < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
            // Positive shift keeps the top edge still, as in the bottom-edge drag.
            fPosY = (fOldHeight - fH) / 2 * fScale;
        }
        else if (fH > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fH = fMaxHeight;
            fPosY = (fOldHeight - fH) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
    }

    public void PanelSizeControlRT()
    {
        float fScale;
        Vector3 v3;

        float fW;
        float fH;
        float fPosX;
        float fPosY;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        fScale = v3.x;

        // Top-right corner: moving right or up both make the panel bigger, so both offsets are
        // added.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale));

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        fPosX = ((Input.mousePosition.x - v3MouseWhenDown.x)) / 2;

        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
            // Negative shifts on both axes keep the left and bottom edges still once clamped.
            fPosX = -(fOldWidth - fW) / 2 * fScale;
        }
        else if (fW > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMaxWidth;
            fPosX = -(fOldWidth - fW) / 2 * fScale;
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fH < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
            fPosY = -(fOldHeight - fH) / 2 * fScale;
        }
        else if (fH > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fH = fMaxHeight;
            fPosY = -(fOldHeight - fH) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
    }

    public void PanelSizeControlRB()
    {
        float fScale;
        Vector3 v3;

        float fW;
        float fH;
        float fPosX;
        float fPosY;

        RectTransform rect;

        isDraging = true;

        v3 = this.gameObject.transform.lossyScale;
        fScale = v3.x;

        // Bottom-right corner: width grows with rightward motion, height with downward motion, so
        // the top-left corner stays put.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2((fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale), (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale));

        rect = this.gameObject.GetComponent<RectTransform>();
        fW = rect.rect.width;
        fH = rect.rect.height;

        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fW < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);

            fW = fMinWidth;

            // Negative x shift keeps the left edge still; the positive y shift below keeps the top
            // edge still.
            fPosX = -(fOldWidth - fW) / 2 * fScale;
        }
        else if (fW > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);

            fW = fMaxWidth;

            fPosX = -(fOldWidth - fW) / 2 * fScale;
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fH < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);

            fH = fMinHeight;

            fPosY = (fOldHeight - fH) / 2 * fScale;
        }
        else if (fH > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);

            fH = fMaxHeight;

            fPosY = (fOldHeight - fH) / 2 * fScale;
        }

        // The final position is always set from the saved snapshot, so repeated calls during one
        // drag stay consistent.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
    }
}
