/*
 * Builds and scrolls a horizontal strip of prefab buttons for one of three sub-panels. The three
 * OnButton_ handlers each set Lab3D.labQJX.currentSubPanelQJX and an index into
 * scrollCurrentValueQJX, then call CreatButtons. CreatButtons rebuilds the strip from the matching
 * entries in Lab3D.labQJX.buttons and stores the strip's width in Lab3D.labQJX.width. It then
 * either centres the strip or turns on the scrollbar. While the scrollbar is held, between
 * OnScrollBarMouseDown and OnScrollBarMouseUp, Update eases the stored scroll value toward the
 * scrollbar and moves the strip. Awake must find the "Viewport" child, or Start builds nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;


public partial class _PanelQiJianXiang_S : MonoBehaviour
{
    GameObject gmePanelQJXButtons;      //板按钮
    GameObject gmeScrollbarQJX;         //滚动条

    /// <summary>
    /// One saved scroll value per sub-panel, indexed by currentPanelQJXIndex; the handlers use
    /// indices 0 to 2, so it needs at least three elements.
    /// </summary>
    public float[] scrollCurrentValueQJX;
    public int currentPanelQJXIndex = 0;

    bool isScrollBarDown = false;

    /// <summary>
    /// The scrollbar is looked up only when the Viewport child exists; otherwise both stay null and
    /// Start skips the first build.
    /// </summary>
    private void Awake()
    {
        //创建板按钮节点
        gmePanelQJXButtons = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Viewport");

        //创建滚动条
        if (gmePanelQJXButtons != null)
            gmeScrollbarQJX = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Scrollbar");
    }

    // Use this for initialization
    void Start()
    {
        if (gmePanelQJXButtons != null)
            OnButton_ElecDianYuan();
    }

    // Update is called once per frame
    void Update()
    {
        if (isScrollBarDown == true)        //按下滚动条
        {
            Scrollbar scrollbarQJX = gmeScrollbarQJX.GetComponent<Scrollbar>();

            // Only acts while the saved value and the scrollbar value differ beyond a tiny
            // tolerance, so a settled strip is left alone each frame.
            if (Mathf.Abs(scrollCurrentValueQJX[currentPanelQJXIndex] - scrollbarQJX.value) > 0.000001f)
            {
                //移动
                RectTransform rtfG = gmePanelQJXButtons.GetComponent<RectTransform>();

                float fAniPos = 0;
                float fCtrlPosX = 0;
                float fPanelWidth = 0;


                Rect rPanelRect = rtfG.rect;
                fPanelWidth = rPanelRect.width;

                // The strip offset is -(content width - visible width) * value; for example, width
                // 1000, panel 400 and value 0.5 give -300.
                fAniPos = -(Lab3D.labQJX.width - fPanelWidth) * scrollCurrentValueQJX[currentPanelQJXIndex];
                // Closes one third of the remaining gap per frame as an easing; from 0 toward 0.9
                // the value goes 0.3, 0.5, then about 0.633.
                scrollCurrentValueQJX[currentPanelQJXIndex] += (scrollbarQJX.value - scrollCurrentValueQJX[currentPanelQJXIndex]) / 3;

                fCtrlPosX = -(Lab3D.labQJX.width - fPanelWidth) * scrollCurrentValueQJX[currentPanelQJXIndex];
                rtfG.anchoredPosition = new Vector2(fCtrlPosX, 0);

                // Once a frame's step moves the strip by less than one unit, it snaps exactly to
                // the scrollbar value to end the easing.
                if (Mathf.Abs(fAniPos - fCtrlPosX) < 1)
                {
                    scrollCurrentValueQJX[currentPanelQJXIndex] = scrollbarQJX.value;
                    rtfG.anchoredPosition = new Vector2(-(Lab3D.labQJX.width - fPanelWidth) * scrollbarQJX.value, 0);
                }
            }
        }
    }

    void CreatButtons()
    {
        GameObject gmeChild = null;
        //清空所有按钮
        for (int i = 0; i < gmePanelQJXButtons.transform.childCount; i++)
        {
            // Destroy takes effect after the current update, so childCount does not shrink while
            // this loop runs.
            Destroy(gmePanelQJXButtons.transform.GetChild(i).gameObject);
        }

        //分类按钮颜色
        ColorBlock colorsBtn = new ColorBlock();

        // Resets the three category buttons to light grey with the orange highlight; ColorBlock is
        // a struct, so the copy must be assigned back.
        gmeChild = Lab3D.GetChildGameObjectByName(this.gameObject, "PanelQiJianXiang_Yuan");
        colorsBtn = gmeChild.GetComponent<Button>().colors;
        colorsBtn.normalColor = new Color(0.93333f, 0.93333f, 0.93333f);
        colorsBtn.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeChild.GetComponent<Button>().colors = colorsBtn;

        gmeChild = Lab3D.GetChildGameObjectByName(this.gameObject, "PanelQiJianXiang_Zu");
        colorsBtn = gmeChild.GetComponent<Button>().colors;
        colorsBtn.normalColor = new Color(0.93333f, 0.93333f, 0.93333f);
        colorsBtn.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeChild.GetComponent<Button>().colors = colorsBtn;

        gmeChild = Lab3D.GetChildGameObjectByName(this.gameObject, "PanelQiJianXiang_Jian");
        colorsBtn = gmeChild.GetComponent<Button>().colors;
        colorsBtn.normalColor = new Color(0.93333f, 0.93333f, 0.93333f);
        colorsBtn.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeChild.GetComponent<Button>().colors = colorsBtn;

        //移动
        RectTransform rtfG = gmePanelQJXButtons.GetComponent<RectTransform>();

        //
        Rect rPanelRect = rtfG.rect;
        float fPanelWidth = rPanelRect.width;

        //起始位置
        Lab3D.labQJX.left = -fPanelWidth / 2;

        //按钮
        foreach (LabQJX.QJXButton btn in Lab3D.labQJX.buttons)
        {
            if (btn.subPanelQJX != Lab3D.labQJX.currentSubPanelQJX)
                continue;

            // Each rebuild restores Count from Count0, and buttons with a zero count get no object
            // or space.
            btn.Count = btn.Count0;
            if (btn.Count == 0)
                continue;

            Lab3D.labQJX.left += 20;

            GameObject gmeButton;
            gmeButton = (GameObject)Instantiate(Resources.Load(btn.prefabBtnName), Vector3.zero, Quaternion.identity);

            //名字
            btn.gmeObjBtnName = btn.prefabBtnName.Substring(btn.prefabBtnName.LastIndexOf("/") + 1) + Lab3D.QJXBtnNO++;
            gmeButton.name = btn.gmeObjBtnName;

            //父亲
            gmeButton.transform.SetParent(gmePanelQJXButtons.transform);
            gmeButton.transform.localScale = new Vector3(1, 1, 1);
            gmeButton.transform.localPosition = new Vector3(gmeButton.transform.localPosition.x, gmeButton.transform.localPosition.y, 0);

            GameObject gmeIcon = Lab3D.GetChildGameObjectByName(gmeButton, "Button_Icon");
            if (gmeIcon != null)
            {
                if (btn.type == -1)
                    gmeIcon.GetComponent<Image>().enabled = true;
                else
                    gmeIcon.GetComponent<Image>().enabled = false;
            }

            //位置
            RectTransform rtfButton = gmeButton.GetComponent<RectTransform>();
            // Centres the button on the cursor at a fixed height of 53 and records that position
            // on the button entry.
            rtfButton.anchoredPosition = new Vector2(Lab3D.labQJX.left + rtfButton.rect.width / 2, 53);
            btn.anchoredPosition = rtfButton.anchoredPosition;

            Lab3D.labQJX.left += rtfButton.rect.width;
        }

        // Adds back the half panel width and a trailing gap; with a 400-wide panel and two
        // 100-wide buttons, left ends at 40, width becomes 260, and the centring offset is
        // (400-260)/2 = 70.
        Lab3D.labQJX.width = Lab3D.labQJX.left + fPanelWidth / 2 + 20;

        if (Lab3D.labQJX.width < fPanelWidth)
        {
            //整个菜单条按钮居中
            gmeScrollbarQJX.SetActive(false);
            rtfG.anchoredPosition = new Vector2((fPanelWidth - Lab3D.labQJX.width) / 2, 0);
        }
        else
        {
            //滚动条
            Scrollbar scrollbarQJX = gmeScrollbarQJX.GetComponent<Scrollbar>();
            // The handle size is the visible fraction, for example 400/2000 = 0.2, with a minimum
            // of 0.07.
            scrollbarQJX.size = fPanelWidth / Lab3D.labQJX.width;
            if (scrollbarQJX.size < 0.07f)
                scrollbarQJX.size = 0.07f;
            // Restores this sub-panel's saved scroll position.
            scrollbarQJX.value = scrollCurrentValueQJX[currentPanelQJXIndex];
            gmeScrollbarQJX.SetActive(true);

            rtfG.anchoredPosition = new Vector2(-(Lab3D.labQJX.width - rtfG.rect.width) * scrollbarQJX.value, 0);
        }
    }

    public void OnMouseDown()
    {
        // Marks this panel as the held control through Lab3D globals; OnMouseUp clears the held
        // state but leaves isMouseCtrlButton set.
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }

    public void OnClose()
    {
        // Saves the panel position in Lab3D.labQJX before hiding it.
        Lab3D.labQJX.AnchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        this.gameObject.SetActive(false);
    }

    public void OnPanelQJXButtonsMouseDown()
    {
        GameObject gmeMainCamera;
        gmeMainCamera = GameObject.Find("CameraMain");
        CameraMain_S sript;
        sript = gmeMainCamera.GetComponent<CameraMain_S>();
        // Forwards the press to the camera.
        sript.OnPanelQJXButtonsMouseDown();
    }

    public void OnScrollBarMouseDown()
    {
        // Update only animates while this flag is set.
        isScrollBarDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnScrollBarMouseUp()
    {
        isScrollBarDown = false;
        Lab3D.isMouseCtrlButton = false;
    }

    public void OnButton_ElecDianYuan()
    {
        Lab3D.labQJX.currentSubPanelQJX = "PanelQiJianXiang_Yuan";
        // The index selects this sub-panel's slot in scrollCurrentValueQJX and must be set before
        // CreatButtons reads it.
        currentPanelQJXIndex = 0;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }

    public void OnButton_ElecDianZu()
    {
        Lab3D.labQJX.currentSubPanelQJX = "PanelQiJianXiang_Zu";
        currentPanelQJXIndex = 1;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }

    public void OnButton_ElecDianJian()
    {
        Lab3D.labQJX.currentSubPanelQJX = "PanelQiJianXiang_Jian";
        currentPanelQJXIndex = 2;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }
}
