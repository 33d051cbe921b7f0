/*
 * Makes a UI panel take the shared "current panel" slot in Lab3D, flag mouse presses that land on
 * it, and resize from its edges and corners while the cursor changes over each handle. Start saves
 * whichever panel held the slot and takes it, and OnDisable gives it back, so the slot can return
 * to the earlier panel. Update rescales the panel whenever Lab3D reports a resize and arms a test
 * that runs once per frame. That test raises Lab3D.isMouseCtrlButton when the left button goes
 * down inside the panel's bounds. Resizing needs PanelSizeControlDown first to snapshot size,
 * position and mouse. Each drag handler then builds the new size from the total mouse offset,
 * clamps it to the min and max fields, and shifts the panel's center by half the change so the
 * opposite edge holds still.
 */
using UnityEngine;

public partial class phy_zenvano_003_PanelShow_S : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// Together with v3MouseWhenDown above, this is captured by PanelSizeControlDown; every drag
    /// handler sets the position as this value plus an offset, so offsets never pile up across
    /// frames.
    /// </summary>
    Vector3 v3OldPosition;
    public GameObject gmePanelTitle;
    /// <summary>
    /// The panel that held Lab3D.gmePanelControlDown when this one started (null if none did);
    /// OnDisable puts it back into the slot.
    /// </summary>
    public GameObject gmeParent;
    public bool isCanFixedUpdate = false; //用于Update写入然后Fixed判定 可以拖拽面板吗

    /// <summary>
    /// Rect size at the moment of the press; drag handlers compute size from these plus the total
    /// mouse offset, not from per-frame deltas.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;
    /// <summary>
    /// Limits in the rect's local units, before scaling; they must be set with min not above max,
    /// since at the default of zero every positive size would be clamped down to zero.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    public float fMaxWidth;
    public float fMaxHeight;

    /// <summary>
    /// Public, but Awake overwrites whatever is assigned in the Inspector.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    public bool isDraging; //光标飞变形没拖拽的时候关闭鼠标光标用
    
	void Awake(){　
        // Resources.Load gives null when no asset of that name is found, and "as Texture2D" also
        // gives null for a non-texture asset; Cursor.SetCursor with a null texture shows the
        // default cursor.
        cursorTexture1 = Resources.Load("中") as Texture2D;
        cursorTexture2 = Resources.Load("右") as Texture2D;
        cursorTexture3 = Resources.Load("上") as Texture2D;
        cursorTexture4 = Resources.Load("下") as Texture2D;
    }

	void Start () {

        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "标题");
        // Reading the slot before overwriting it is what lets gmeParent remember the previous
        // panel.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = gameObject;
    }
	
    void FixedUpdate()
    {
        // Update raises the flag at its end, and this clears it. Whichever call comes first in the
        // next frame, a physics step or Update's direct call, runs the test, and later calls that
        // frame do nothing. On the very first frame the flag is still false, so a press then goes
        // untested.
        if (isCanFixedUpdate)
        {
            isCanFixedUpdate = false;

            // True only during the frame the button went down, so one click is tested once.
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 iScale = gameObject.transform.lossyScale;
                float iScaleX = iScale.x;
                Vector3 v3MouseOnScreen = Input.mousePosition;
                // Treats transform.position as the panel's center in screen pixels, with half the
                // rect size times lossyScale.x as the extent on both axes; e.g. center (500,300),
                // rect 400×200, scale 0.5 gives x 400..600 and y 250..350.
                if (v3MouseOnScreen.x >= gameObject.transform.position.x - gameObject.GetComponent<RectTransform>().rect.width * iScaleX / 2 &&
                   v3MouseOnScreen.x <= gameObject.transform.position.x + gameObject.GetComponent<RectTransform>().rect.width * iScaleX / 2 &&
                   v3MouseOnScreen.y >= gameObject.transform.position.y - gameObject.GetComponent<RectTransform>().rect.height * iScaleX / 2 &&
                   v3MouseOnScreen.y <= gameObject.transform.position.y + gameObject.GetComponent<RectTransform>().rect.height * iScaleX / 2)
                {
                    // Only ever set to true here; nothing in this class lowers it.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    void Update()
    {
        if (Lab3D.isReSized)
        {
            // Uniform scale of base over current, e.g. base 1 and PanelFormScale 2 give 0.5 on
            // every axis; it is reapplied each frame while isReSized stays true.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                          Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                          Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
        // A frame without a physics step runs the press test here.
        FixedUpdate();
        // Raised after the direct call, so it arms the test for the next frame instead of being
        // used up now.
        isCanFixedUpdate = true;
    }

    /// <summary>
    /// Hands the active-panel slot, if this panel still holds it, back to whichever panel was
    /// active before this one started.
    /// </summary>
    void OnDisable()
    {
        // If a later panel has taken the slot, it keeps it, and this panel's saved holder is
        // dropped.
        if (Lab3D.gmePanelControlDown == gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    public void OnMouseDown()
    {

        //关一点掉鼠标就失效问题
        Lab3D.gmePanelControlDown = gameObject;
        // Besides taking the slot, this raises both shared flags; OnMouseUp lowers only
        // isPanelControlDown.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.isPanelControlDown = true;
    }

    public void OnMouseUp()
    {
        //主要是桌面上的变窗口 拉近一点就选不中
        Lab3D.isPanelControlDown = false;

    }

    /// <summary>
    /// Raises the press flag without taking the active-panel slot or touching isPanelControlDown.
    /// </summary>
    public void NoMove()
    {
        //桌面上的如果不可移动 拉近一点的话就选不中了

        Lab3D.isMouseCtrlButton = true;
    }
    public void OnClose()
    {
        // Destroy takes effect at the end of the frame; destroying an active object runs
        // OnDisable, which hands back the active-panel slot.
        Destroy(gameObject);
    }

    public void OnCancel()
    {
        // Same effect as OnClose.
        Destroy(gameObject);
    }

    public void OnEndDrag()
    {
        isDraging = false;
        // Clearing isDraging lets PanelSizeControlCursorExit reset the cursor again on later
        // exits.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void PanelSizeControlLeftEnter()
    {
        // The hotspot is the pixel offset from the texture's top-left corner that marks the click
        // point; left and right edges share one texture with different hotspots, and so do top and
        // bottom.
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
        // Diagonal corners share textures: LT and RB use cursorTexture1, RT and LB use
        // cursorTexture3.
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
        // Keeps the resize cursor while a drag carries the pointer off the handle; OnEndDrag
        // restores it afterwards.
        if (!isDraging)
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void PanelSizeControlDown()
    {

        // Must run at the start of each resize gesture, because every drag handler works from
        // these snapshots; without it a drag would reuse the previous gesture's baseline.
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;

        Lab3D.isMouseCtrlButton = true;

        v3OldPosition = gameObject.transform.position;
        v3MouseWhenDown = Input.mousePosition;

    }

    /// <summary>
    /// Width grows as the mouse moves left, and the center moves by half the screen offset so the
    /// right edge stays put; at scale 1, old width 400 and mouse 100 px left give width 500 and a
    /// center shift of −50, keeping the right edge at old center +200.
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        float iScaleX = gameObject.transform.lossyScale.x;

        // Dividing by lossyScale.x turns screen pixels into the rect's local units; the position
        // offset below stays in screen units, so it is only halved.
        float fMouseDeltaX = ((Input.mousePosition.x - v3MouseWhenDown.x) / iScaleX);
        // sizeDelta matches the rect size only when the anchors coincide, which is why the result
        // is read back from rect.width.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - fMouseDeltaX, gameObject.GetComponent<RectTransform>().rect.height);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fPositionDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        // When clamped, the center moves by half of what the width lost or gained, so the right
        // edge stays put; old 400, min 300, scale 1 gives offset 50, and the right edge stays at
        // +200.
        if (fDeltaWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
            fPositionDeltaX = (fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }
        else if (fDeltaWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMaxWidth;
            fPositionDeltaX = (fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPositionDeltaX, 0, 0);

        isDraging = true;
    }

    /// <summary>
    /// Mirror of the left edge: width grows as the mouse moves right and the left edge stays put.
    /// When clamped, old 400, max 600 and scale 2 give offset 200, and the left edge stays at old
    /// center −400.
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        float iScaleX = gameObject.transform.lossyScale.x;

        float fMouseDeltaX = ((Input.mousePosition.x - v3MouseWhenDown.x) / iScaleX);
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + fMouseDeltaX, gameObject.GetComponent<RectTransform>().rect.height);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fPositionDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fDeltaWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
            fPositionDeltaX = -(fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }
        else if (fDeltaWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMaxWidth;
            fPositionDeltaX = -(fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPositionDeltaX, 0, 0);

        isDraging = true; //光标飞变形没拖拽的时候关闭鼠标光标用
    }

    /// <summary>
    /// Screen y grows upward, so raising the mouse increases height; a clamped result shifts the
    /// center down by half the change so the bottom edge holds.
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        float iScaleY = gameObject.transform.lossyScale.y;
        float fMouseDeltaY = ((Input.mousePosition.y - v3MouseWhenDown.y) / iScaleY);
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + fMouseDeltaY);

        float fDeltaHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float fPositionDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fDeltaHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fDeltaHeight = fMinHeight;
            fPositionDeltaY = -(fOldHeight - fDeltaHeight) / 2 * iScaleY;
        }
        else if (fDeltaHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fDeltaHeight = fMaxHeight;
            fPositionDeltaY = -(fOldHeight - fDeltaHeight) / 2 * iScaleY;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(0, fPositionDeltaY, 0);

        isDraging = true;
    }

    /// <summary>
    /// Height grows as the mouse moves down; a clamped result shifts the center up so the top edge
    /// holds.
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        float iScaleY = gameObject.transform.lossyScale.y;
        float fMouseDeltaY = ((Input.mousePosition.y - v3MouseWhenDown.y) / iScaleY);
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - fMouseDeltaY);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fDeltaHeight = gameObject.GetComponent<RectTransform>().rect.height;

        // Raises a width below fMinWidth to it, with no max check and no position change.
        if (fDeltaWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
        }

        float fPositionDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fDeltaHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fDeltaHeight = fMinHeight;
            fPositionDeltaY = (fOldHeight - fDeltaHeight) / 2 * iScaleY;
        }
        else if (fDeltaHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fDeltaHeight = fMaxHeight;
            fPositionDeltaY = (fOldHeight - fDeltaHeight) / 2 * iScaleY;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(0, fPositionDeltaY, 0);

        isDraging = true;
    }

    /// <summary>
    /// Combines the left-edge and top-edge rules, scaling both axes by lossyScale.x; e.g. at scale
    /// 1 with old 400×300 and mouse moved (−50, +40), the size becomes 450×340 and the center moves
    /// (−25, +20).
    /// </summary>
    public void PanelSizeControlLT()
    {
        float iScaleX = gameObject.transform.lossyScale.x;

        float fMouseDeltaX = ((Input.mousePosition.x - v3MouseWhenDown.x) / iScaleX);
        float fMouseDeltaY = ((Input.mousePosition.y - v3MouseWhenDown.y) / iScaleX);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - fMouseDeltaX, fOldHeight + fMouseDeltaY);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fDeltaHeight = gameObject.GetComponent<RectTransform>().rect.height;

        float fPositionDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fDeltaWidth < fMinWidth)
        {
            // The width clamp keeps the current, still unclamped height; the height clamp then
            // reads the already clamped width, so both limits end up applied in every corner
            // handler.
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
            fPositionDeltaX = (fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }
        else if (fDeltaWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMaxWidth;
            fPositionDeltaX = (fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }

        float fPositionDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fDeltaHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fDeltaHeight = fMinHeight;
            fPositionDeltaY = -(fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }
        else if (fDeltaHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fDeltaHeight = fMaxHeight;
            fPositionDeltaY = -(fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }

        // Each axis offset is computed on its own and added to the snapshot, so a clamp on one
        // axis does not disturb the other.
        gameObject.transform.position = v3OldPosition + new Vector3(fPositionDeltaX, fPositionDeltaY, 0);

        isDraging = true;
    }

    /// <summary>
    /// Left and bottom rules together: width grows leftward and height downward; clamps keep the
    /// right and top edges fixed.
    /// </summary>
    public void PanelSizeControlLB()
    {
        float iScaleX = gameObject.transform.lossyScale.x;

        float fMouseDeltaX = ((Input.mousePosition.x - v3MouseWhenDown.x) / iScaleX);
        float fMouseDeltaY = ((Input.mousePosition.y - v3MouseWhenDown.y) / iScaleX);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - fMouseDeltaX, fOldHeight - fMouseDeltaY);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fDeltaHeight = gameObject.GetComponent<RectTransform>().rect.height;

        float fPositionDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fDeltaWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
            fPositionDeltaX = (fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }
        else if (fDeltaWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMaxWidth;
            fPositionDeltaX = (fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }

        float fPositionDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fDeltaHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fDeltaHeight = fMinHeight;
            fPositionDeltaY = (fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }
        else if (fDeltaHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fDeltaHeight = fMaxHeight;
            fPositionDeltaY = (fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPositionDeltaX, fPositionDeltaY, 0);

        isDraging = true;
    }

    /// <summary>
    /// Right and top rules together: width grows rightward and height upward; clamps keep the left
    /// and bottom edges fixed.
    /// </summary>
    public void PanelSizeControlRT()
    {
        float iScaleX = gameObject.transform.lossyScale.x;

        float fMouseDeltaX = ((Input.mousePosition.x - v3MouseWhenDown.x) / iScaleX);
        float fMouseDeltaY = ((Input.mousePosition.y - v3MouseWhenDown.y) / iScaleX);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + fMouseDeltaX, fOldHeight + fMouseDeltaY);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fDeltaHeight = gameObject.GetComponent<RectTransform>().rect.height;

        float fPositionDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fDeltaWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
            fPositionDeltaX = -(fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }
        else if (fDeltaWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMaxWidth;
            fPositionDeltaX = -(fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }

        float fPositionDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fDeltaHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fDeltaHeight = fMinHeight;
            fPositionDeltaY = -(fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }
        else if (fDeltaHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fDeltaHeight = fMaxHeight;
            fPositionDeltaY = -(fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPositionDeltaX, fPositionDeltaY, 0);

        isDraging = true;
    }

    /// <summary>
    /// Right and bottom rules together: width grows rightward and height downward; clamps keep the
    /// left and top edges fixed.
    /// </summary>
    public void PanelSizeControlRB()
    {
        float iScaleX = gameObject.transform.lossyScale.x;

        float fMouseDeltaX = ((Input.mousePosition.x - v3MouseWhenDown.x) / iScaleX);
        float fMouseDeltaY = ((Input.mousePosition.y - v3MouseWhenDown.y) / iScaleX);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + fMouseDeltaX, fOldHeight - fMouseDeltaY);

        float fDeltaWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fDeltaHeight = gameObject.GetComponent<RectTransform>().rect.height;

        float fPositionDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fDeltaWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMinWidth;
            fPositionDeltaX = -(fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }
        else if (fDeltaWidth > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fDeltaWidth = fMaxWidth;
            fPositionDeltaX = -(fOldWidth - fDeltaWidth) / 2 * iScaleX;
        }

        float fPositionDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fDeltaHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fDeltaHeight = fMinHeight;
            fPositionDeltaY = (fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }
        else if (fDeltaHeight > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fDeltaHeight = fMaxHeight;
            fPositionDeltaY = (fOldHeight - fDeltaHeight) / 2 * iScaleX;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPositionDeltaX, fPositionDeltaY, 0);

        isDraging = true;
    }
}
