/*
 * Lets a UI panel be clicked into the active slot and resized from any of its four edges or four
 * corners, and changes the mouse cursor while a resize handle is hovered or dragged. Start records
 * the panel that held Lab3D.gmePanelControlDown before this one and then takes that slot.
 * OnDisable hands the slot back, so closing the top panel returns control to the one beneath it. A
 * resize starts with PanelSizeControlDown, which records size, position and mouse. Each drag
 * method rebuilds size and position from that record rather than from the last frame, so it must
 * run first. Update keeps a once-per-frame mouse-hit check running and applies the global panel
 * scale.
 */
using UnityEngine;

public partial class phy_zenvano_097_PanelShow_S : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 v3MouseWhenDown;
    /// <summary>
    /// Together with v3MouseWhenDown, this is the start point recorded by PanelSizeControlDown.
    /// Every drag adds its offset to this fixed position, so repeated drag calls in one gesture
    /// never add up error.
    /// </summary>
    Vector3 v3OldPosition;

    public GameObject gmePanelTitle;
    public GameObject gmeParent;

    /// <summary>
    /// Gate for the mouse-hit check in FixedUpdate: Update sets it and the first FixedUpdate run
    /// after that clears it. The check therefore happens at most once per frame, however many
    /// physics steps the frame has.
    /// </summary>
    public bool isCanFixedUpdate;
    /// <summary>
    /// Size in rect units recorded when a resize starts; drags compute the new size as this plus or
    /// minus the mouse travel divided by lossyScale.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;

    /// <summary>
    /// Bounds each drag clamps to. When a bound is hit, the panel moves by the clamped size change
    /// instead of following the mouse, so the opposite edge still stays put.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;

    public float fMaxWidth;
    public float fMaxHeight;

    //把光标换成自定义的贴图
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    /// <summary>
    /// True from the first drag call until OnEndDrag, so leaving a handle mid-drag does not reset
    /// the resize cursor.
    /// </summary>
    public bool isDraging;

    void Awake()
    {
        // Loads the four cursor textures from Resources for the Enter methods; a missing asset
        // leaves the field null, and SetCursor treats null as the default cursor.
        cursorTexture1 = Resources.Load("Images/ui_SuiZhiMoShi_JianTou1") as Texture2D;
        cursorTexture2 = Resources.Load("Images/ui_SuiZhiMoShi_JianTou2") as Texture2D;
        cursorTexture3 = Resources.Load("Images/ui_SuiZhiMoShi_JianTou3") as Texture2D;
        cursorTexture4 = Resources.Load("Images/ui_SuiZhiMoShi_JianTou4") as Texture2D;
    }

    void Start()
    {
        // Remembers whichever panel was active before this one, then claims the active slot;
        // OnDisable reverses this.
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "ImagePanelTitle");
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = gameObject;
    }

    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            isCanFixedUpdate = false;
            // GetMouseButtonDown stays true for the whole frame of the press, so one check per
            // frame is enough to catch each press.
            if (Input.GetMouseButtonDown(0))
            {
                RectTransform recttf = gameObject.GetComponent<RectTransform>();
                float fThisScale = gameObject.transform.lossyScale.x;
                Vector3 temp = Input.mousePosition;
                // Hit test in screen space: the half-extents are the rect size times lossyScale.x,
                // centred on transform.position, and the height uses the x scale as well. Example:
                // centre x 500, width 400, scale 0.5 gives a span of 400 to 600.
                if ((temp.x >= transform.position.x - recttf.rect.width * fThisScale / 2) && (temp.x <= transform.position.x + recttf.rect.width * fThisScale / 2)
                    && (temp.y >= transform.position.y - recttf.rect.height * fThisScale / 2) && (temp.y <= transform.position.y + recttf.rect.height * fThisScale / 2))
                {
                    // Set only when the press lands inside the rect; nothing in this file lowers
                    // it.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    void Update()
    {
        // A frame without a physics step runs the mouse check here.
        FixedUpdate();
        // Set after the direct call. This frame's check has then already run or been skipped, and
        // the next frame's first call runs it.
        isCanFixedUpdate = true;
        if (Lab3D.isReSized)
        {
            // While Lab3D.isReSized is set, all axes get PanelFormScaleBase / PanelFormScale. For
            // example, base 1 and scale 2 give 0.5, which halves the lossyScale that the hit test
            // and the drags divide by.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Restores the panel that was active before this one opened, if this one is still active.
        if (Lab3D.gmePanelControlDown == gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    //点击状态栏时执行的方法
    public void OnMouseDown()
    {
        // gmeParent is left alone, so OnDisable still returns control to the panel recorded in
        // Start.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.isPanelControlDown = true;
    }

    //松开左键时执行的方法
    public void OnMouseUp()
    {
        // Only isPanelControlDown is cleared; isMouseCtrlButton and the active panel stay as set.
        Lab3D.isPanelControlDown = false;
    }

    //什么都不干是为了防止与音量滑条互相干扰所设，去除则拖动滑条时会拖动窗体
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    //关闭按钮执行的方法
    public void OnClose()
    {
        // Destroy disables the object first, so OnDisable runs and hands the active slot back to
        // gmeParent.
        Destroy(gameObject);
    }

    //取消按钮执行的方法
    public void OnCancel()
    {
        Destroy(gameObject);
    }

    //停止拖曳时执行的方法
    public void OnEndDrag()
    {
        isDraging = false;
        // A null texture restores the system cursor, ending the resize look set by the Enter
        // methods.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    //左侧放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlLeftEnter()
    {
        //把光标换成自定义的贴图
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }

    //右侧放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlRightEnter()
    {
        // Same texture as the left handle but with a different hotspot, the texture pixel placed
        // at the mouse position.
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
    }

    //顶部放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }

    //底部放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
    }

    //左上角放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlLTEnter()
    {
        // Diagonal corners share textures: top-left and bottom-right use cursorTexture1, top-right
        // and bottom-left use cursorTexture3. The top corners use hotspot 50,50 and the bottom
        // corners use 32,32.
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
    }

    //右上角放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
    }

    //左下角放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
    }

    //右下角放大缩小拉伸条划入时执行的方法
    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
    }

    //划出窗体边框区域时执行的方法
    public void PanelSizeControlCursorExit()
    {
        // The resize cursor stays while isDraging, because the pointer can leave the handle while
        // a drag is still running.
        if (!isDraging)
        {
            //把光标换成系统自带贴图
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    //点击窗体边框区域时执行的方法
    public void PanelSizeControlDown()
    {
        // Record for the drag methods, which all measure from these values. A drag run without
        // this first uses the zero defaults or the previous gesture's values.
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;

        v3OldPosition = gameObject.transform.position;

        v3MouseWhenDown = Input.mousePosition;
        Lab3D.isMouseCtrlButton = true;
    }

    //左侧拖曳放大缩小时执行的方法
    public void PanelSizeControlLeftDrag()
    {
        // Mouse travel is in screen pixels, and dividing by lossyScale turns it into rect units.
        // Moving left gives a negative dx and a wider panel: old width 400, scale 1, mouse 100 px
        // left gives tp 500.
        float fThisScale = gameObject.transform.lossyScale.x;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        float tp = fOldWidth - dis.x / fThisScale;


        // tp is clamped to fMinWidth..fMaxWidth and keeps the clamped value below, because the
        // move step depends on it; the height is left as it is.
        if (tp < fMinWidth)
        {
            tp = fMinWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }
        else if (tp > fMaxWidth)
        {
            tp = fMaxWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition - v3MouseWhenDown).x / fThisScale, gameObject.GetComponent<RectTransform>().rect.height);
        }
        // Unclamped, the centre moves by half the mouse travel so the right edge stays where it
        // was. In the example the centre shifts by -50, and the right edge sits at centre-50+250,
        // the old centre+200.
        float fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;


        // fTemp equals dx/2 while unclamped, and at a bound it uses the clamped width. Example:
        // min 300, mouse 200 px right: tp clamps to 300 and fTemp = (400-300)/2 = 50, so the right
        // edge stays at centre+50+150.
        float fTemp = (fOldWidth - tp) / 2 * fThisScale;

        if ((tp <= fMinWidth))
        {
            fDeltaX = fTemp;
        }
        else if (tp >= fMaxWidth)
        {
            fDeltaX = fTemp;
        }


        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, 0, 0);
    }

    //右侧拖曳放大缩小时执行的方法
    public void PanelSizeControlRightDrag()
    {
        float fThisScale = gameObject.transform.lossyScale.x;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        // Mirror of the left drag: moving right grows the width, and the centre moves by half the
        // growth so the left edge stays fixed.
        float tp = fOldWidth + dis.x / fThisScale;


        if (tp < fMinWidth)
        {
            tp = fMinWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }
        else if (tp > fMaxWidth)
        {
            tp = fMaxWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition - v3MouseWhenDown).x / fThisScale, gameObject.GetComponent<RectTransform>().rect.height);
        }

        float fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;


        // The sign is flipped relative to the left drag because the fixed edge is on the other
        // side. Width 400 grown to 500 gives +50.
        float fTemp = -(fOldWidth - tp) / 2 * fThisScale;


        if ((tp <= fMinWidth))
        {
            fDeltaX = fTemp;
        }
        else if (tp >= fMaxWidth)
        {
            fDeltaX = fTemp;
        }

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, 0, 0);

    }

    //顶部拖曳放大缩小时执行的方法
    public void PanelSizeControlTopDrag()
    {
        // Vertical handles use lossyScale.y. Input.mousePosition y grows upward, so dragging the
        // top handle up enlarges the panel and the bottom edge stays fixed.
        float fThisScale = gameObject.transform.lossyScale.y;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        float tp = fOldHeight + dis.y / fThisScale;

        if (tp < fMinHeight)
        {
            tp = fMinHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
        }
        else if (tp > fMaxHeight)
        {
            tp = fMaxHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition - v3MouseWhenDown).y / fThisScale);
        }
        float fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        float fTemp = -(fOldHeight - tp) / 2 * fThisScale;

        if ((tp <= fMinHeight))
        {
            fDeltaY = fTemp;

        }
        else if ((tp >= fMaxHeight))
        {
            fDeltaY = fTemp;
        }

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(0, fDeltaY, 0);

    }

    //底部拖曳放大缩小时执行的方法
    public void PanelSizeControlBottomDrag()
    {
        float fThisScale = gameObject.transform.lossyScale.y;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        // Dragging the bottom handle down (negative dy) enlarges the panel, and the centre moves
        // down by half that amount, keeping the top edge fixed.
        float tp = fOldHeight - dis.y / fThisScale;

        if (tp < fMinHeight)
        {
            tp = fMinHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
        }
        else if (tp > fMaxHeight)
        {
            tp = fMaxHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition - v3MouseWhenDown).y / fThisScale);
        }
        float fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        float fTemp = (fOldHeight - tp) / 2 * fThisScale;

        if ((tp <= fMinHeight))
        {
            fDeltaY = fTemp;

        }
        else if ((tp >= fMaxHeight))
        {
            fDeltaY = fTemp;
        }

        // Only the bottom drag also raises the width back to fMinWidth when it is below it.
        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(0, fDeltaY, 0);

    }

    //左上角拖曳放大缩小时执行的方法
    public void PanelSizeControlLT()
    {
        // Corner drags use lossyScale.x for both axes and clamp width and height separately.
        float fThisScale = gameObject.transform.lossyScale.x;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        float tp = fOldWidth - dis.x / fThisScale;


        // th is the raw height. The first sizeDelta write pairs the clamped width with it, and the
        // height block below writes again with both values clamped; that second write is the size
        // that remains.
        float th = fOldHeight + (Input.mousePosition - v3MouseWhenDown).y / fThisScale;

        if (tp < fMinWidth)
        {
            tp = fMinWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, th);
        }
        else if (tp > fMaxWidth)
        {
            tp = fMaxWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, th);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition - v3MouseWhenDown).x / fThisScale, th);
        }

        if (th < fMinHeight)
        {
            th = fMinHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMinHeight);
        }
        else if (th > fMaxHeight)
        {
            th = fMaxHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMaxHeight);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fOldHeight + (Input.mousePosition - v3MouseWhenDown).y / fThisScale);
        }


        // Each axis offset follows its edge drag: half the mouse travel, or the clamped change at
        // a bound. Together they keep the bottom-right corner fixed.
        float fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        float fTemp = (fOldWidth - tp) / 2 * fThisScale;
        if ((tp <= fMinWidth))
        {
            fDeltaX = fTemp;
        }
        else if ((tp >= fMaxWidth))
        {
            fDeltaX = fTemp;
        }

        float fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        float fTemp2 = -(fOldHeight - th) / 2 * fThisScale;
        if ((th <= fMinHeight))
        {
            fDeltaY = fTemp2;

        }
        else if ((th >= fMaxHeight))
        {
            fDeltaY = fTemp2;
        }

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);

    }

    //左下角拖曳放大缩小时执行的方法
    public void PanelSizeControlLB()
    {
        float fThisScale = gameObject.transform.lossyScale.x;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        // Width grows leftward and height grows downward, so the top-right corner stays fixed.
        float tp = fOldWidth - dis.x / fThisScale;


        float th = fOldHeight - (Input.mousePosition - v3MouseWhenDown).y / fThisScale;

        if (tp < fMinWidth)
        {
            tp = fMinWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, th);
        }
        else if (tp > fMaxWidth)
        {
            tp = fMaxWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, th);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition - v3MouseWhenDown).x / fThisScale, th);
        }

        if (th < fMinHeight)
        {
            th = fMinHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMinHeight);
        }
        else if (th > fMaxHeight)
        {
            th = fMaxHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMaxHeight);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fOldHeight - (Input.mousePosition - v3MouseWhenDown).y / fThisScale);
        }


        float fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        float fTemp = (fOldWidth - tp) / 2 * fThisScale;
        if ((tp <= fMinWidth))
        {
            fDeltaX = fTemp;
        }
        else if ((tp >= fMaxWidth))
        {
            fDeltaX = fTemp;
        }

        float fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        float fTemp2 = (fOldHeight - th) / 2 * fThisScale;
        if ((th <= fMinHeight))
        {
            fDeltaY = fTemp2;

        }
        else if ((th >= fMaxHeight))
        {
            fDeltaY = fTemp2;
        }

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);
    }

    //右上角拖曳放大缩小时执行的方法
    public void PanelSizeControlRT()
    {
        float fThisScale = gameObject.transform.lossyScale.x;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        float tp = fOldWidth + dis.x / fThisScale;


        float th = fOldHeight + (Input.mousePosition - v3MouseWhenDown).y / fThisScale;


        if (tp < fMinWidth)
        {
            tp = fMinWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, th);
        }
        else if (tp > fMaxWidth)
        {
            tp = fMaxWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, th);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition - v3MouseWhenDown).x / fThisScale, th);
        }
        if (th < fMinHeight)
        {
            th = fMinHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMinHeight);
        }
        else if (th > fMaxHeight)
        {
            th = fMaxHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMaxHeight);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fOldHeight + (Input.mousePosition - v3MouseWhenDown).y / fThisScale);
        }

        // Both offsets come from the clamped sizes in one step, which equals half the mouse travel
        // when no bound is hit. The bottom-left corner stays fixed.
        float fDeltaX = -(fOldWidth - tp) / 2 * fThisScale;
        float fDeltaY = -(fOldHeight - th) / 2 * fThisScale;

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);

    }

    //右下角拖曳放大缩小时执行的方法
    public void PanelSizeControlRB()
    {
        float fThisScale = gameObject.transform.lossyScale.x;
        Vector3 dis = (Input.mousePosition - v3MouseWhenDown);
        float tp = fOldWidth + dis.x / fThisScale;


        float th = fOldHeight - (Input.mousePosition - v3MouseWhenDown).y / fThisScale;


        if (tp < fMinWidth)
        {
            tp = fMinWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, th);
        }
        else if (tp > fMaxWidth)
        {
            tp = fMaxWidth;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, th);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition - v3MouseWhenDown).x / fThisScale, th);
        }
        if (th < fMinHeight)
        {
            th = fMinHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMinHeight);
        }
        else if (th > fMaxHeight)
        {
            th = fMaxHeight;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fMaxHeight);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(tp, fOldHeight - (Input.mousePosition - v3MouseWhenDown).y / fThisScale);
        }

        // The top-left corner stays fixed. Example: old size 400x300, scale 1, mouse +60 x and -40
        // y gives size 460x340, and the centre moves +30 in x and -20 in y.
        float fDeltaX = -(fOldWidth - tp) / 2 * fThisScale;
        float fDeltaY = (fOldHeight - th) / 2 * fThisScale;

        isDraging = true;
        //移动窗体
        //初始时从屏幕中心开始放大，所以Y变化量要除以2
        gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);

    }


}
