/*
 * Runs a movable, resizable UI panel. In Start it takes the Lab3D.gmePanelControlDown slot and
 * keeps the previous holder, and when disabled it hands that slot back. Clicks inside it raise
 * Lab3D flags, and while Lab3D.isReSized is set it rescales itself every frame. A resize goes in a
 * fixed order: PanelSizeControlDown records the pointer, size and position as a baseline. Then one
 * edge or corner drag method rebuilds the size and position from that baseline on each call,
 * clamped to the min and max fields. Enter and exit methods swap the cursor texture, and OnEndDrag
 * restores the default.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
public partial class phy_zenvano_010_PanelShow_S : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// v3MouseWhenDown above and v3OldPosition are baselines set by PanelSizeControlDown. Each drag
    /// method measures the pointer offset from the first and places the panel relative to the
    /// second, so repeated drag calls never build up error.
    /// </summary>
    Vector3 v3OldPosition;
    public GameObject gmePanelTitle;
    /// <summary>
    /// Holds whatever Lab3D.gmePanelControlDown pointed at before Start gave this panel the slot;
    /// OnDisable writes it back.
    /// </summary>
    public GameObject gmeParent;
    public bool isCanFixedUpdate;

    /// <summary>
    /// Size of the RectTransform rect captured by PanelSizeControlDown; every drag computes the new
    /// size as these plus or minus the scaled pointer offset.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;
    /// <summary>
    /// Limits the drag methods clamp to, in the same local rect units as fOldWidth. They are public
    /// fields, so they can be set in the Inspector; left at the default of zero, the max clamp
    /// would force any positive size down to zero.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    public float fMaxWidth;
    public float fMaxHeight;

    /// <summary>
    /// Loaded in Awake. cursorTexture2 serves the top and bottom handles, cursorTexture4 the left
    /// and right, and cursorTexture1 and cursorTexture3 the corners.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;
    /// <summary>
    /// Set by every drag method and cleared only by OnEndDrag. While it is set,
    /// PanelSizeControlCursorExit leaves the resize cursor in place when the pointer slips off the
    /// handle mid-drag.
    /// </summary>
    public bool isDraging;

    void Awake()
    {
        // Resources.Load returns null when no asset has that name, and the as cast gives null for
        // a non-texture asset. Cursor.SetCursor with a null texture shows the default cursor, so a
        // missing texture shows the default arrow rather than an error.
        cursorTexture1 = Resources.Load("m5_cursor_rotation_lb_2") as Texture2D;
        cursorTexture2 = Resources.Load("m5_cursor_top_2") as Texture2D;
        cursorTexture3 = Resources.Load("m5_cursor_rotation_rb_2") as Texture2D;
        cursorTexture4 = Resources.Load("m5_cursor_right_2") as Texture2D;
    }
    // Use this for initialization
    void Start()
    {
        gmePanelTitle = 
                                         Lab3D.GetChildGameObjectStartsWith(
                                            this.gameObject, 
                                       "m5_panel_title_");
        // The previous holder must be saved before this panel takes the slot; swapping these two
        // lines would lose it and make gmeParent point at this panel itself.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    } 
   
    /// <summary>
    /// Update sets isCanFixedUpdate and this clears it, so the hit test runs at most once per
    /// rendered frame, even when several physics steps fall in one frame. GetMouseButtonDown is
    /// only true in the frame of the press, so Update runs the test in a frame without a physics step.
    /// </summary>
    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            isCanFixedUpdate = false;
            if (Input.GetMouseButtonDown(0))
            {
                RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();
                float fScale = transform.lossyScale.x;

                // The test treats transform.position as the panel centre in screen pixels, scaled
                // by lossyScale.x on both axes. For example, centre (500, 300), rect 200 by 100,
                // scale 1 counts x in 400..600 and y in 250..350 as a hit, edges included.
                if (Input.mousePosition.x >=
                    this.gameObject.transform.position.x - rectTransform.rect.width * fScale / 2f
                    && Input.mousePosition.x <=
                    this.gameObject.transform.position.x + rectTransform.rect.width * fScale / 2f
                    && Input.mousePosition.y >=
                    this.gameObject.transform.position.y - rectTransform.rect.height * fScale / 2f
                    && Input.mousePosition.y <=
                    this.gameObject.transform.position.y + rectTransform.rect.height * fScale / 2f)
                {
                    // This file only ever sets Lab3D.isMouseCtrlButton, here and in the click and
                    // drag handlers; it never clears it.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    void Update()
    {
        // The call runs the test only if no physics step cleared the flag since the last Update.
        // Setting the flag afterwards arms it for the next FixedUpdate or Update.
        FixedUpdate();
        isCanFixedUpdate = true;

        if (Lab3D.isReSized )
        {
            // Uniform scale of PanelFormScaleBase / PanelFormScale, applied again every frame
            // while Lab3D.isReSized is true; for example, base 1 and scale 2 give 0.5. This
            // changes lossyScale, which the hit test and every drag method read.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, 
                                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                   Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
          
                 
        }
    }

    void OnDisable()
    {
        // If this panel still holds gmePanelControlDown, gives back the panel that held it before
        // this one, saved in Start.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }
    /// <summary>
    /// Takes the slot again without touching gmeParent, so OnDisable still restores the panel saved
    /// in Start, not the one that held the slot just before this click.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;

    }
    /// <summary>
    /// Clears only isPanelControlDown; isMouseCtrlButton and gmePanelControlDown stay as
    /// OnMouseDown left them.
    /// </summary>
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }
    public void NoMove()
    {
        // Sets the same flag a click inside the panel sets, and nothing else.
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnClose()
    {

        // Destroy disables the object before removing it, so OnDisable hands gmePanelControlDown
        // back first; OnCancel below works the same way.
        Destroy(this.gameObject);
    }

    public void OnCancel( )
    {
        Destroy(this.gameObject);
    }


    public void OnEndDrag()
    {
        // The cursor is reset here as well, since the exit handler skipped its reset while
        // isDraging was set.
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    public void PanelSizeControlLeftEnter()
    {
        // The hotspot is the pixel of the texture, counted from its top-left corner, that tracks
        // the pointer. Left and right share cursorTexture4 with different hotspots, as top and
        // bottom share cursorTexture2.
        Cursor.SetCursor(cursorTexture4, new Vector2(64.0f, 12f), CursorMode.Auto);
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

        // Corner handlers pair cursorTexture1 with left-top and right-bottom and cursorTexture3
        // with the other two; the top corners use one hotspot and the bottom corners another.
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
    public void PanelSizeControlCursorExit()
    {
        if (!isDraging)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    public void NoRotation()
    {
    }
    /// <summary>
    /// Must run at the start of each resize, before any drag method. Every drag computes from the
    /// four baselines set here; without this call they hold the previous resize's values or zero.
    /// </summary>
    public void PanelSizeControlDown()
    {
        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;

        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = gameObject.transform.position;
    }
    /// <summary>
    /// 左边的控制器按下拖动事件
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        isDraging = true;
        float fScale = transform.lossyScale.x;
        // Dragging left gives a negative offset, so the width grows. The offset is divided by
        // fScale because sizeDelta is in local units while the pointer moves in screen pixels: an
        // offset of -100 at scale 2 adds 50.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, gameObject.GetComponent<RectTransform>().rect.height);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        // Shifting by half the offset keeps the right edge fixed for a centred pivot. For example,
        // width 400 at scale 1 dragged left by 100 becomes 500 with the centre 50 to the left, so
        // the right edge stays at old centre + 200.
        float fMinusWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            // When clamped, the shift is rebuilt from the width actually applied. With old 400,
            // min 300 and scale 1 the shift is +50, and the right edge again stays at old centre +
            // 200.
            fMinusWidth = (fOldWidth - fWidth) / 2f * fScale;
        }
        else if (fWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMaxWidth;
            fMinusWidth = (fOldWidth - fWidth) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(fMinusWidth, 0f, 0f);
    }
    /// <summary>
    /// 右边的控制器按下拖动事件
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        isDraging = true;
        float fScale = transform.lossyScale.x;
        // Mirrors the left handler: the width grows with a rightward offset and the left edge
        // stays fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, gameObject.GetComponent<RectTransform>().rect.height);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fMinusWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            // The sign is the reverse of the left handler because shrinking from the right must
            // move the centre left: old 400 and min 300 give -50.
            fMinusWidth = -(fOldWidth - fWidth) / 2f * fScale;
        }
        else if (fWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMaxWidth;
            fMinusWidth = -(fOldWidth - fWidth) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(fMinusWidth, 0f, 0f);
    }
        /// <summary>
        /// 上边的控制器按下拖动事件
        /// </summary>
    public void PanelSizeControlTopDrag()
    {
        isDraging = true;
        // Top and bottom read lossyScale.y, while the left, right and corner handlers read
        // lossyScale.x for both axes. The two agree only while the scale is uniform, as Update
        // sets it.
        float fScale = transform.lossyScale.y;
        // Input.mousePosition y grows upwards, so moving up adds height, and the half-offset shift
        // keeps the bottom edge fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width,
                                                            fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float fMinusHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

        if  (fHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeight = fMinHeight;
            // For example, with old 300, min 200 and scale 1, a pointer moved down 150 gives
            // height 200 and a shift of -50, leaving the bottom edge at old centre - 150.
            fMinusHeight = -(fOldHeight - fHeight) / 2f * fScale;
        }
        else if (fHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fMinusHeight = -(fOldHeight - fHeight) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(0f, fMinusHeight, 0f);
    }
        /// <summary>
        /// 下边边的控制器按下拖动事件
        /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        isDraging = true;
        float fScale = transform.lossyScale.y;
        // Moving up shrinks the height, the reverse of the top handler, and the shift keeps the
        // top edge fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width,
                                                            fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;

        // Width is not changed by this handler, so the earlier read is still current; only the
        // minimum width is checked here.
        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }

        float fMinusHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

        if (fHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeight = fMinHeight;
            // With old 300, min 200 and scale 1 the shift is +50, so the top edge stays at old
            // centre + 150.
            fMinusHeight = (fOldHeight - fHeight) / 2f * fScale;
        }
        else if (fHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fMinusHeight = (fOldHeight - fHeight) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(0f, fMinusHeight, 0f);
    }
        /// <summary>
        /// 左上边的控制器按下拖动事件
        /// </summary>
    public void PanelSizeControlLT()
    {
        isDraging = true;
        float fScale = transform.lossyScale.x;
        // Combines the left rule for x and the top rule for y, with both axes scaled by
        // lossyScale.x.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
                                                            fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float fMinusWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

        // The width clamp runs first and writes back the unclamped height. The height clamp below
        // then reads rect.width, which already holds the clamped width, so both limits stick.
        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            fMinusWidth = (fOldWidth - fWidth) / 2f * fScale;
        }
        else if (fWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMaxWidth;
            fMinusWidth = (fOldWidth - fWidth) / 2f * fScale;
        }

        float fMinusHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

        if (fHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeight = fMinHeight;
            fMinusHeight = -(fOldHeight - fHeight) / 2f * fScale;
        }
        else if (fHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fMinusHeight = -(fOldHeight - fHeight) / 2f * fScale;
        }

        // The x and y shifts are worked out separately, so one axis can sit at a limit while the
        // other still follows the pointer.
        gameObject.transform.position = v3OldPosition +
                                        new Vector3(fMinusWidth, fMinusHeight, 0f);
    }
    /// <summary>
    /// 左下边的控制器按下拖动事件
    /// </summary>
    public void PanelSizeControlLB()
    {
        isDraging = true;
        float fScale =transform.lossyScale.x;
        // Left rule for x and bottom rule for y: the right and top edges stay fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
                                                            fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float fMinusWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            fMinusWidth = (fOldWidth - fWidth) / 2f * fScale;
        }
        else if (fWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMaxWidth;
            fMinusWidth = (fOldWidth - fWidth) / 2f * fScale;
        }

        float fMinusHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

        if (fHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeight = fMinHeight;
            fMinusHeight = (fOldHeight - fHeight) / 2f * fScale;
        }
        else if (fHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fMinusHeight = (fOldHeight - fHeight) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(fMinusWidth, fMinusHeight, 0f);
    }
    /// <summary>
    /// 右上边的控制器按下拖动事件
    /// </summary>
    public void PanelSizeControlRT()
    {
        isDraging = true;
        float fScale = transform.lossyScale.x;
        // Right rule for x and top rule for y: the left and bottom edges stay fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
                                                            fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float fMinusWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            fMinusWidth = -(fOldWidth - fWidth) / 2f * fScale;
        }
        else if (fWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMaxWidth;
            fMinusWidth = -(fOldWidth - fWidth) / 2f * fScale;
        }

        float fMinusHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

        if (fHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeight = fMinHeight;
            fMinusHeight = -(fOldHeight - fHeight) / 2f * fScale;
        }
        else if (fHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fMinusHeight = -(fOldHeight - fHeight) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(fMinusWidth, fMinusHeight, 0f);
    }
    /// <summary>
    /// 右下边的控制器按下拖动事件
    /// </summary>
    public void PanelSizeControlRB()
    {
        isDraging = true;
        float fScale =transform.lossyScale.x;
        // Right rule for x and bottom rule for y. For example, at scale 1 a pointer moved 100
        // right and 50 down adds 100 to the width and 50 to the height and moves the centre by
        // (+50, -25).
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
                                                            fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float fMinusWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            fMinusWidth = -(fOldWidth - fWidth) / 2f * fScale;
        }
        else if (fWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMaxWidth;
            fMinusWidth = -(fOldWidth - fWidth) / 2f * fScale;
        }

        float fMinusHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

        if (fHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fHeight = fMinHeight;
            fMinusHeight = (fOldHeight - fHeight) / 2f * fScale;
        }
        else if (fHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fHeight = fMaxHeight;
            fMinusHeight = (fOldHeight - fHeight) / 2f * fScale;
        }

        gameObject.transform.position = v3OldPosition +
                                        new Vector3(fMinusWidth, fMinusHeight, 0f);
    }
}
