/*
 * Lets a UI panel take a shared active-panel slot, be closed, and be resized from its four edges
 * and four corners, with the cursor image switched to match the handle under the mouse. Start
 * pushes this panel into the static Lab3D.gmePanelControlDown slot and OnDisable pops it back, so
 * panels opened one after another restore their predecessor when closed. A resize gesture is one
 * call to PanelSizeControlDown, which snapshots size, position and mouse, then any number of drag
 * calls, then OnEndDrag. Each drag call rebuilds the size and position from that snapshot rather
 * than from the last frame. Position and mouse are treated as the same screen-pixel units while
 * sizes are local units, hence the division and multiplication by lossyScale.
 */
using UnityEngine;

public partial class phy_zenvano_009_PanelShow_S : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// This field and v3MouseWhenDown are the gesture snapshots written by PanelSizeControlDown;
    /// every drag method measures mouse travel from v3MouseWhenDown and offsets the panel from
    /// v3OldPosition, so a drag before any Down call works from zero vectors.
    /// </summary>
    Vector3 v3OldPosition;


    public GameObject gmePanelTitle;
    public GameObject gmeParent;                            //被控制父窗口
    public bool isCanFixedUpdate;                           //更新结束后才让FixedUpdate执行

    /// <summary>
    /// Despite the names, these are overwritten by PanelSizeControlDown at each press, so they hold
    /// the rect size at press time rather than any Inspector value.
    /// </summary>
    public float fOldWidth;                          //原始宽度
    public float fOldHeight;                         //原始高度
    /// <summary>
    /// Limits in local rect units that the drag methods apply; nothing here assigns them, so with
    /// fMaxWidth left at its default 0 every positive width is clamped to 0.
    /// </summary>
    public float fMinWidth;                          //最小宽度
    public float fMinHeight;                         //最小高度
    public float fMaxWidth;                          //最大宽度
    public float fMaxHeight;                         //最大高度
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    /// <summary>
    /// Set by every drag method and cleared only by OnEndDrag; while true,
    /// PanelSizeControlCursorExit keeps the resize cursor even after the pointer leaves the handle.
    /// </summary>
    public  bool isDraging;   //窗体拖动

    // Use this for initialization
    void Awake()
    {
        // Loaded in Awake, before any handle event can call the Enter methods, and replacing any
        // Inspector value; a missing asset makes the as-cast yield null, and SetCursor with null
        // shows the system cursor.
        cursorTexture1 = Resources.Load("Images/Cursor/cursor1") as Texture2D;
        cursorTexture2 = Resources.Load("Images/Cursor/cursor2") as Texture2D;
        cursorTexture3 = Resources.Load("Images/Cursor/cursor3") as Texture2D;
        cursorTexture4 = Resources.Load("Images/Cursor/cursor4") as Texture2D;
    }
    // Use this for initialization
    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "phy_zenvano_040_PanelShow_");
        // The previous holder of the slot is saved before this panel takes it, so OnDisable can
        // hand it back; with these two lines swapped gmeParent would point at this panel itself.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            // Cleared at once so the test below runs at most once between two Update calls, which
            // set it again.
            isCanFixedUpdate = false;
            // Builds the panel's screen rectangle from its world position, taken as its centre,
            // and half its rect size times the x scale, which is used for both axes. Example:
            // position (500, 300), rect 400 by 200, scale 1 gives x in [300, 700] and y in [200,
            // 400].
            Vector3 v3Parent = this.transform.lossyScale;
            float fScaleX = v3Parent.x;

            if (Input.mousePosition.x >= this.transform.position.x - this.GetComponent<RectTransform>().rect.width * fScaleX / 2)
            {
                if (Input.mousePosition.x <= this.transform.position.x + this.GetComponent<RectTransform>().rect.width * fScaleX / 2)
                {
                    if (Input.mousePosition.y <= this.transform.position.y + this.GetComponent<RectTransform>().rect.height * fScaleX / 2)
                    {
                        if (Input.mousePosition.y >= this.transform.position.y - this.GetComponent<RectTransform>().rect.height * fScaleX / 2)
                        {
                            // Only a left-button press in this very frame counts; holding the
                            // button does not, so a click inside the panel raises the global flag
                            // once.
                            if (Input.GetMouseButtonDown(0))
                            {
                                Lab3D.isMouseCtrlButton = true;
                            }
                        }
                    }
                }
            }
        }
    }




    // Update is called once per frame
    void Update()
    {
        // A frame without a physics step runs the click test here; then this lets FixedUpdate run
        // it at most once per rendered frame, even when several physics steps fall inside one frame.
        FixedUpdate();
        isCanFixedUpdate = true;
        // While the global resize flag is raised, the local scale is reset every frame to base
        // divided by current scale on all three axes; base 1 and PanelFormScale 2 give 0.5.
        if (Lab3D.isReSized == true)
        {
            this.gameObject.transform.localScale = new Vector3((Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale), (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale), (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale)); ;
        }
    }

    /// <summary>
    /// Destroy in OnClose and OnCancel also passes through here, so closing the panel releases the
    /// slot.
    /// </summary>
    void OnDisable()
    {
        // If this panel still holds the active-panel slot, gives it back to the panel that held it
        // before this one started.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    /// <summary>
    /// 窗体控制(鼠标按下)
    /// </summary>
    public void OnMouseDown()
    {
        #region 将最后一次点击的对象，赋值给全局值
        // Unlike Start, the previous holder is not saved here, so gmeParent still names the panel
        // that was active when this one started.
        Lab3D.gmePanelControlDown = this.gameObject;
        #endregion

        // isPanelControlDown stays true until OnMouseUp; isMouseCtrlButton is only ever set to
        // true in this file, and nothing here resets it.
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 窗体控制(鼠标抬起)
    /// </summary>
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    /// <summary>
    /// Raises the same global flag as a click, without claiming the active-panel slot or setting
    /// the pressed state.
    /// </summary>
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 窗体控制(关闭窗体)
    /// </summary>
    public void OnClose()
    {
        // Destroying the object runs OnDisable, which returns the active-panel slot if this panel
        // still held it.
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// 窗体控制(取消)
    /// </summary>
    public void OnCancel()
    {
        // Does exactly what OnClose does.
        GameObject.Destroy(this.gameObject);
    }

    public void OnEndDrag()
    {
        isDraging = false;
        // Passing null restores the system cursor; clearing isDraging lets later exit events reset
        // the cursor again.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    /// <summary>
    /// Each Enter method shows the texture for its direction, and the Vector2 is the hotspot, the
    /// texture pixel that marks the click point. Left and right share one texture with different
    /// hotspots, as do top and bottom; the diagonal pairs LT/RB and RT/LB share one texture each.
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

    public void PanelSizeControlCursorExit()
    {
        // Skipped during a drag so the resize cursor survives the pointer slipping off the handle;
        // OnEndDrag resets it instead.
        if (isDraging == false)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }
    //鼠标按下
    public void PanelSizeControlDown()
    {
        // Must run at the start of each resize gesture: every drag method recomputes from these
        // snapshot values rather than adding to the previous frame's size.
        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;
        v3OldPosition = this.gameObject.transform.position;
    }
    /// <summary>
    /// 窗体控制(大小控制_左_移动)
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        float fWidthNow;
        float fScaleX;
        float fPosX;
        // Mouse travel is in screen pixels; dividing by lossyScale.x turns it into local rect
        // units. The height is written back from rect.height so it stays as it is.
        fScaleX = this.gameObject.transform.lossyScale.x;
        //原始尺寸减去鼠标移动产生的尺寸
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleX, this.gameObject.GetComponent<RectTransform>().rect.height);
        // Reading rect.width back gives the size just written when the anchors coincide, since
        // rect size is sizeDelta plus the anchor span.
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        // Shifting the centre by half the mouse travel keeps the right edge fixed: width 400,
        // scale 1 and the mouse moved 50 right give width 350 and a centre moved 25 right, so the
        // right edge stays put.
        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
            // When clamped, the shift comes from the actual width change in world units instead of
            // the mouse. Example: width 400, fMinWidth 200, scale 1, mouse 300 right: raw width
            // 100 becomes 200 and the centre moves (400 - 200) / 2 = 100, again leaving the right
            // edge in place.
            fPosX = (fOldWidth - fWidthNow) / 2 * fScaleX;
        }
        else
        {
            // Checked only when the minimum did not apply, so if fMinWidth exceeds fMaxWidth the
            // minimum wins.
            if (fWidthNow > fMaxWidth)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
                fWidthNow = fMaxWidth;
                fPosX = (fOldWidth - fWidthNow) / 2 * fScaleX;
            }
        }

        //因为减去的是一半的大小，所以除2，size锚点是中间
        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, 0, 0);
        // Marks a drag in progress so PanelSizeControlCursorExit keeps the cursor.
        isDraging = true;
    }

    /// <summary>
    /// 窗体控制(大小控制_右_移动)
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        float fWidthNow;
        float fScaleX;
        float fPosX;
        fScaleX = this.gameObject.transform.lossyScale.x;
        //原始尺寸加上鼠标移动产生的尺寸
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleX, this.gameObject.GetComponent<RectTransform>().rect.height);
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        // Mirror of the left drag: width grows with rightward travel and the centre follows by
        // half, so the left edge stays fixed.
        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
            // The sign is flipped relative to the left drag. Example: width 400, fMaxWidth 600,
            // scale 1, mouse 300 right: raw 700 is cut to 600 and the shift is -(400 - 600) / 2 =
            // 100, so the left edge stays at the old centre minus 200.
            fPosX = -(fOldWidth - fWidthNow) / 2 * fScaleX;
        }
        else
        {
            if (fWidthNow > fMaxWidth)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
                fWidthNow = fMaxWidth;
                fPosX = -(fOldWidth - fWidthNow) / 2 * fScaleX;
            }
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, 0, 0);
        isDraging = true;
    }
    /// <summary>
    /// 窗体控制(大小控制_上_移动)
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        float fHeightNow;
        float fScaleY;
        float fPosY;
        fScaleY = this.gameObject.transform.lossyScale.y;
        //原始尺寸加上鼠标移动产生的尺寸
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleY);
        fHeightNow = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Mouse y grows upward, so moving up by dy adds dy / scale to the height and lifts the
        // centre by dy / 2, leaving the bottom edge fixed.
        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeightNow < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeightNow = fMinHeight;
            // Example: height 300, fMinHeight 100, scale 1, mouse 250 down: raw 50 becomes 100 and
            // the centre moves -(300 - 100) / 2 = -100, so the bottom stays at the old centre
            // minus 150.
            fPosY = -(fOldHeight - fHeightNow) / 2 * fScaleY;
        }
        else
        {
            if (fHeightNow > fMaxHeight)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                fHeightNow = fMaxHeight;
                fPosY = -(fOldHeight - fHeightNow) / 2 * fScaleY;
            }
        }

       this.gameObject.transform.position = v3OldPosition + new Vector3(0, fPosY, 0);
        isDraging = true;
    }
    /// <summary>
    /// 窗体控制(大小控制_下_移动)
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        float fWidthNow;
        float fHeightNow;
        float fScaleY;
        float fPosY;
        fScaleY = this.gameObject.transform.lossyScale.y;
        //原始尺寸减去鼠标移动产生的尺寸
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleY);
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeightNow = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Besides the height, this handle raises the width to fMinWidth when it is below it; no
        // maximum width is applied here.
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
        }
        // Height shrinks as the mouse moves up and the centre follows by half the travel, so the
        // top edge stays fixed.
        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeightNow < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeightNow = fMinHeight;
            // Example: height 300, fMinHeight 100, scale 1, mouse 250 up: raw 50 becomes 100 and
            // the shift is (300 - 100) / 2 = 100, keeping the top at the old centre plus 150.
            fPosY = (fOldHeight - fHeightNow) / 2 * fScaleY;
        }
        else
        {
            if (fHeightNow > fMaxHeight)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                fHeightNow = fMaxHeight;
                fPosY = (fOldHeight - fHeightNow) / 2 * fScaleY;
            }
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fPosY, 0);
        isDraging = true;
    }
    /// <summary>
    /// 窗体控制(大小控制_左上_移动)
    /// </summary>
    public void PanelSizeControlLT()
    {
        float fPosX;
        float fPosY;
        float fWidthNow;
        float fHeightNow;
        float fScale;

        // Only the x scale is read and used for both axes, as in FixedUpdate.
        fScale = this.gameObject.transform.lossyScale.x;
        // Width follows the left-handle rule and height the top-handle rule, so the bottom-right
        // corner stays fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeightNow = this.gameObject.GetComponent<RectTransform>().rect.height;

        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
            fPosX = (fOldWidth - fWidthNow) / 2 * fScale;
        }
        else
        {
            if (fWidthNow > fMaxWidth)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
                fWidthNow = fMaxWidth;
                fPosX = (fOldWidth - fWidthNow) / 2 * fScale;
            }
        }

        // Each axis is clamped on its own, so one can stop at a limit while the other still
        // follows the mouse.
        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeightNow < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeightNow = fMinHeight;
            fPosY = -(fOldHeight - fHeightNow) / 2 * fScale;
        }
        else
        {
            if (fHeightNow > fMaxHeight)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                fHeightNow = fMaxHeight;
                fPosY = -(fOldHeight - fHeightNow) / 2 * fScale;
            }
        }

        // Both offsets are applied together to the position snapshot, so the corner moves
        // diagonally in one step.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
        isDraging = true;
    }

    /// <summary>
    /// 窗体控制(大小控制_左下_移动)
    /// </summary>
    public void PanelSizeControlLB()
    {
        float fPosX;
        float fPosY;
        float fWidthNow;
        float fHeightNow;
        float fScale;

        fScale = this.gameObject.transform.lossyScale.x;
        // Width follows the left-handle rule and height the bottom-handle rule, so the top-right
        // corner stays fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeightNow = this.gameObject.GetComponent<RectTransform>().rect.height;

        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
            fPosX = (fOldWidth - fWidthNow) / 2 * fScale;
        }
        else
        {
            if (fWidthNow > fMaxWidth)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
                fWidthNow = fMaxWidth;
                fPosX = (fOldWidth - fWidthNow) / 2 * fScale;
            }
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeightNow < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeightNow = fMinHeight;
            // Same sign as the bottom edge handle, so a clamped height still keeps the top edge in
            // place.
            fPosY = (fOldHeight - fHeightNow) / 2 * fScale;
        }
        else
        {
            if (fHeightNow > fMaxHeight)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                fHeightNow = fMaxHeight;
                fPosY = (fOldHeight - fHeightNow) / 2 * fScale;
            }
        }

        // Both offsets are added to the press-time position in one assignment.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
        isDraging = true;
    }
    /// <summary>
    /// 窗体控制(大小控制_右上_移动)
    /// </summary>
    public void PanelSizeControlRT()
    {
        float fPosX;
        float fPosY;
        float fWidthNow;
        float fHeightNow;
        float fScale;

        fScale = this.gameObject.transform.lossyScale.x;
        // Width follows the right-handle rule and height the top-handle rule, so the bottom-left
        // corner stays fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeightNow = this.gameObject.GetComponent<RectTransform>().rect.height;

        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
            fPosX = -(fOldWidth - fWidthNow) / 2 * fScale;
        }
        else
        {
            if (fWidthNow > fMaxWidth)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
                fWidthNow = fMaxWidth;
                fPosX = -(fOldWidth - fWidthNow) / 2 * fScale;
            }
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeightNow < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeightNow = fMinHeight;
            // Same sign as the top edge handle, keeping the bottom edge in place when the height
            // is clamped.
            fPosY = -(fOldHeight - fHeightNow) / 2 * fScale;
        }
        else
        {
            if (fHeightNow > fMaxHeight)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                fHeightNow = fMaxHeight;
                fPosY = -(fOldHeight - fHeightNow) / 2 * fScale;
            }
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
        isDraging = true;
    }
    /// <summary>
    /// 窗体控制(大小控制_右下_移动)
    /// </summary>
    public void PanelSizeControlRB()
    {
        float fPosX;
        float fPosY;
        float fWidthNow;
        float fHeightNow;
        float fScale;

        fScale = this.gameObject.transform.lossyScale.x;
        // Width follows the right-handle rule and height the bottom-handle rule, so the top-left
        // corner stays fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidthNow = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeightNow = this.gameObject.GetComponent<RectTransform>().rect.height;

        fPosX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidthNow < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fWidthNow = fMinWidth;
            // Same sign as the right edge handle, keeping the left edge in place when the width is
            // clamped.
            fPosX = -(fOldWidth - fWidthNow) / 2 * fScale;
        }
        else
        {
            if (fWidthNow > fMaxWidth)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
                fWidthNow = fMaxWidth;
                fPosX = -(fOldWidth - fWidthNow) / 2 * fScale;
            }
        }

        fPosY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeightNow < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeightNow = fMinHeight;
            // Same sign as the bottom edge handle, keeping the top edge in place when the height
            // is clamped.
            fPosY = (fOldHeight - fHeightNow) / 2 * fScale;
        }
        else
        {
            if (fHeightNow > fMaxHeight)
            {
                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                fHeightNow = fMaxHeight;
                fPosY = (fOldHeight - fHeightNow) / 2 * fScale;
            }
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fPosX, fPosY, 0);
        // Unlike the bottom edge handle, the corner handles apply both a minimum and a maximum on
        // each axis.
        isDraging = true;
    }
}
