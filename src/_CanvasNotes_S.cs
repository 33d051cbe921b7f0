/*
 * Drives a world-space notes panel made of a top canvas and a sub canvas, opening and closing each
 * with a quarter-sine scale animation that Update steps once per frame. The public entry points
 * (Show, Hide, BackToIntroduce and the ShowSY* methods) only set flags, radStep and iState. Update
 * then advances whichever animation flag has priority. When radStep reaches PI/2 or 0, Update
 * settles the final layout and sets iState to 3, so later frames do nothing. Each ShowSY* method
 * also fills the sub panel's article from a section of a Resources text asset plus a fixed lead
 * paragraph, and sizes a scrollbar that Srollbar1Changed uses to slide the text. References
 * resolved in Start must exist before init, Show or any ShowSY* call.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Valve.VR;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Attached to the CanvasNotes object itself; every child lookup below searches under it by name
/// prefix through Lab3D.GetChildGameObjectStartsWith.
/// </summary>
public class _CanvasNotes_S : MonoBehaviour
{
    private GameObject gmeCanvasNotes;                  // CanvasNotes
    private GameObject gmeCanvasNotesTop;
    private GameObject gmeCanvasNotesSub1;
    private GameObject gmeRawImageBackGround;
    private GameObject gmeRawImageBackGroundSub;
    private GameObject gmeTextExperimentName;
    private GameObject gmeTextExperimentNameSub;
    private RectTransform rectTransformCanvasNotes;
    private RectTransform rectTransformCanvasNotesTop;
    private RectTransform rectTransformCanvasNotesSub1;
    private RectTransform rTRawImageBackGround;
    private RectTransform rTRawImageBackGroundSub;
    private RectTransform rTTextExperimentName;
    private float width0;                               // width of Rect of CanvasNotes
    private float height0;                              // height of Rect of CanvasNotes
    private float fStep;
    /// <summary>
    /// Each animating frame moves this by littleStep, so a full open or close between 0 and PI/2
    /// takes about 18 frames; Mathf.Sin(radStep) serves both as the scale and as the interpolation
    /// fraction of the move.
    /// </summary>
    private float radStep;                              // start from 0, to PI / 2 (show all);
                                                        // or reverse from PI / 2 to 0 (close all)
    private float littleStep;                           // 5 degrees in radians
    private Vector3 scale0;

    private float x0, y0;                               // start position of the sub notes animation
    /// <summary>
    /// End point of the sub panel's move: the world x and y of CanvasNotes, captured when a ShowSY*
    /// method starts.
    /// </summary>
    private float x1, y1;

    /// <summary>
    /// Article text, filled by the ShowSY* methods and shifted through its localPosition to scroll.
    /// </summary>
    private GameObject gmeTextNote;
    private RectTransform rectTransformTextNote;
    private GameObject gmeScrollbar1;
    /// <summary>
    /// The height of this object's RectTransform is the visible area the article is measured
    /// against.
    /// </summary>
    private GameObject gmeRawImageMask;
    private GameObject gmeButtonBack;

    private float speed;
    private Vector3 initPosition0;                      // the current position of CanvasNotes
    private Vector3 initPositionTop;                    // the current position of CanvasNotesTop
    /// <summary>
    /// Update checks these flags in the order isSubClosing, isSubShowing, isClosing, isShowing;
    /// only the first true one advances in a frame, and each is cleared when its animation ends or
    /// by init.
    /// </summary>
    public bool isClosing;
    public bool isShowing;
    public bool isSubShowing;
    public bool isSubClosing;
    public bool out0;
    public bool in0;
    public int iState;                                  // -1: animating; 0, 1, 2: finishing an animation; 3: idle
    /// <summary>
    /// Lead paragraph placed before the resource section; BackToIntroduce clears it.
    /// </summary>
    private string strSub;
    private string notesFileName;
    /// <summary>
    /// Last value read from Scrollbar1; the text offset uses (1 - value), so 1 shows the top of the
    /// article and 0 the bottom.
    /// </summary>
    private float scrollVValue1;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // Cached first because Start, Update and the Show/Hide methods all search children of this
        // object.
        gmeCanvasNotes = this.gameObject;
        gameObject.name = "CanvasNotes";

        // The back button stays hidden until a sub panel finishes opening in Update.
        gmeButtonBack = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Btn-Introduce");
        gmeButtonBack.SetActive(false);

        // Starting in state 2 makes the first Update, which runs after Start, disable the top
        // canvas and go idle, so the panel begins hidden.
        iState = 2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // All child lookups happen once here, so init, Show and the ShowSY* methods depend on
        // Start having run.
        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        gmeCanvasNotesSub1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesSub1");
        gmeRawImageBackGround = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageBackGround");
        gmeRawImageBackGroundSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageBackGroundSub");
        gmeTextExperimentName = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentName");
        gmeTextExperimentNameSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentNameSub");
        gmeTextNote = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextArticle");
        gmeScrollbar1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "Scrollbar1");
        gmeRawImageMask = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageMask");

        rectTransformCanvasNotes = gmeCanvasNotes.GetComponent<RectTransform>();
        width0 = rectTransformCanvasNotes.rect.width;
        height0 = rectTransformCanvasNotes.rect.height;
        rectTransformCanvasNotesTop = gmeCanvasNotesTop.GetComponent<RectTransform>();
        rectTransformCanvasNotesSub1 = gmeCanvasNotesSub1.GetComponent<RectTransform>();
        rTRawImageBackGround = gmeRawImageBackGround.GetComponent<RectTransform>();
        rTRawImageBackGroundSub = gmeRawImageBackGroundSub.GetComponent<RectTransform>();
        rTTextExperimentName = gmeTextExperimentName.GetComponent<RectTransform>();
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();

        scale0 = rectTransformCanvasNotes.localScale;
        // 5 degrees converted to radians, about 0.0873; PI/2 divided by this gives 18 steps per
        // animation.
        littleStep = 5.0f * Mathf.PI / 180;

        //
        initPosition0 = rectTransformCanvasNotes.position;
        // Update refreshes these cached positions on every animating frame; the ShowSY* methods
        // place the sub panel at initPosition0 before the first frame of its animation.
        initPositionTop = rectTransformCanvasNotesTop.position;

        // Seeds the cached scroll value from the scrollbar's initial state, so the first text
        // layout in a ShowSY* call uses it.
        scrollVValue1 = gmeScrollbar1.GetComponent<Scrollbar>().value;
    }

    /// <summary>
    /// Resets the panel to its resting state: all animation flags off, the top canvas enabled at
    /// full scale and the sub canvas disabled. Update calls this whenever iState becomes 0, which
    /// also snaps away any scale left short by the sine steps.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void init()
    {
        isShowing = false;
        isClosing = false;
        isSubClosing = false;
        isSubShowing = false;

        //
        rectTransformCanvasNotesTop.localScale = new Vector3(1.0f, 1.0f, 1);

        //
        iState = 0;

        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;

        // Sub1  <=== the right pose
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;
    }

    //
    //
    //
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Each frame runs at most one animation step, then checks iState to finish; the
        // while(true) exists only so break can exit early, and the body runs once per call.
        float xStep, yStep;
        GameObject gmeCanvas;

        while (true)
        {
            if (iState == 3)                                        // idle
            {
                break;
            }

            //
            width0 = rectTransformCanvasNotes.rect.width;               // width of Rect of CanvasNotes
            // Sizes and positions are re-read on every frame the panel is not idle, so a panel
            // that moves while animating is tracked.
            height0 = rectTransformCanvasNotes.rect.height;              // height of Rect of CanvasNotes
            scale0 = rectTransformCanvasNotes.localScale;
            initPosition0 = rectTransformCanvasNotes.position;
            initPositionTop = rectTransformCanvasNotesTop.position;

            // Sub close: radStep falls from PI/2, scaling the sub panel down and moving it from
            // (x1, y1) back toward (x0, y0); z stays at the panel's own z.
            if (isSubClosing)
            {
                radStep -= littleStep;

                // back to start place
                xStep = x0 + (x1 - x0) * Mathf.Sin(radStep);
                // Example: x0 = 0, x1 = 10 and radStep = PI/6 give sin 0.5, so xStep = 5 and the
                // scale is 0.5.
                yStep = y0 + (y1 - y0) * Mathf.Sin(radStep);

                rectTransformCanvasNotesSub1.localScale = new Vector3(Mathf.Sin(radStep),
                                                                    Mathf.Sin(radStep),
                                                                    1.0f);

                rectTransformCanvasNotesSub1.position = new Vector3(xStep,
                                                                    yStep,
                                                                    initPosition0.z);

                gmeButtonBack.SetActive(false);

                // Reaching 0 sets iState 0, so the code below calls init in this same frame, which
                // disables the sub canvas and clears the flags.
                if (radStep <= 0)
                {
                    isSubClosing = false;
                    iState = 0;
                }
            }
            else if (isSubShowing)
            {
                // Copies the experiment title into the sub panel's title on each step of the
                // opening.
                gmeTextExperimentNameSub.GetComponent<Text>().text = gmeTextExperimentName.GetComponent<Text>().text;

                radStep += littleStep;

                xStep = x0 + (x1 - x0) * Mathf.Sin(radStep);
                yStep = y0 + (y1 - y0) * Mathf.Sin(radStep);

                rectTransformCanvasNotesSub1.localScale = new Vector3(Mathf.Sin(radStep),
                                                                    Mathf.Sin(radStep),
                                                                    1.0f);

                rectTransformCanvasNotesSub1.position = new Vector3(xStep,
                                                                    yStep,
                                                                    initPosition0.z);

                // On arrival the scale is forced to exactly 1 and the back button appears; iState
                // 1 then snaps the position below in the same frame.
                if (radStep >= Mathf.PI / 2)
                {
                    // stop
                    isSubShowing = false;
                    iState = 1;
                    rectTransformCanvasNotesSub1.localScale = new Vector3(1.0f, 1.0f, 1);
                    gmeButtonBack.SetActive(true);
                }
            }
            else if (isClosing)
            {
                // Top close: radStep falls from PI/2, and the top canvas shrinks by sin(radStep).
                radStep -= littleStep;
                rectTransformCanvasNotesTop.localScale = new Vector3(Mathf.Sin(radStep),
                                                                    Mathf.Sin(radStep),
                                                                    1.0f);

                // When the close finishes, this object's Canvas is disabled, and a scene-wide
                // search by the name CanvasNotesTop sets that canvas to enabled, pixel-perfect and
                // unit scale. iState 2 then disables gmeCanvasNotesTop's canvas in the same frame
                // and goes idle.
                if (radStep <= 0)
                {
                    isClosing = false;

                    //
                    iState = 2;
                    gameObject.GetComponent<Canvas>().enabled = false;

                    gmeCanvas = GameObject.Find("CanvasNotesTop");
                    gmeCanvas.GetComponent<Canvas>().enabled = true;
                    gmeCanvas.GetComponent<Canvas>().pixelPerfect = true;
                    gmeCanvas.transform.localScale = new Vector3(1, 1, 1);

                    // Releases the Lab3D freeze flag when the close finishes, as Hide also does
                    // when the close starts.
                    Lab3D.isFreeze = false;
                }
            }
            else if (isShowing)
            {
                // Top open: radStep rises from 0, and the top canvas grows by sin(radStep) while
                // being kept at its local origin on every step.
                radStep += littleStep;
                rectTransformCanvasNotesTop.localScale = new Vector3(Mathf.Sin(radStep),
                                                                    Mathf.Sin(radStep),
                                                                    1.0f);
                rectTransformCanvasNotesTop.localPosition = new Vector3(0, 0, 0);

                // Ends with iState 0, so init below sets the scale to exactly 1.
                if (radStep >= Mathf.PI / 2)
                {
                    isShowing = false;
                    iState = 0;
                }
            }

            //
            if (iState == 0)                                        // show normal
            {
                // iState 0 comes from a finished show, a finished sub close or ShowImmediately;
                // init restores the resting layout.
                init();
                iState = 3;
                break;
            }

            if (iState == 1)
            {
                // The sub panel has finished opening and is snapped to the CanvasNotes position
                // read this frame, which is the same world point as (x1, y1) if CanvasNotes has
                // not moved since the ShowSY* call.
                rectTransformCanvasNotesSub1.position = initPosition0;
                iState = 3;
                break;
            }

            // iState 2 comes from a finished close, HideImmediately or Awake, and leads to
            // disabling the top canvas; the final break below ends the pass.
            if (iState == 2)                                        // hide
            {
                gmeCanvasNotesTop.GetComponent<Canvas>().enabled = false;
                iState = 3;
            }

            break;
        }
    }

    //
    //
    //sythesis electronic
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSYQC()
    {
        // Opens the sub panel for one experiment: it sets up the grow-and-move animation that
        // Update runs, then fills and lays out the article text. ShowSYYL, ShowSYBZ, ShowSYJL and
        // ShowSYMD follow the same steps with a different marker and lead paragraph.
        int i, n;
        GameObject gme1;
        Text t1;
        Rect rect;
        float heightRect, heightText;

        while (true)
        {
            // The sub panel starts its move at this title's world position (x0, y0) and ends at
            // the CanvasNotes position (x1, y1).
            gme1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextTitleSub11");
            y0 = gme1.transform.position.y;
            x0 = gme1.transform.position.x;
            // iState -1 keeps Update active; isSubShowing below selects the sub-open branch.
            iState = -1;

            y1 = gmeCanvasNotes.transform.position.y;
            x1 = gmeCanvasNotes.transform.position.x;

            //
            radStep = 0;
            // Scale 0 keeps the panel invisible until the first Update step scales it to sin(5
            // degrees), about 0.087.
            rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
            rectTransformCanvasNotesSub1.position = initPosition0;

            //
            gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
            isSubShowing = true;
            // The main experiment name is hidden while the sub panel is shown; BackToIntroduce
            // turns it back on.
            gmeTextExperimentName.SetActive(false);

            //
            string s1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            // The notes asset named by Lab3D.currentSceneNotesName is turned into its text by
            // ToString. Each '<!--' then loses its '<', so 'a<!--X-->' becomes 'a!--X-->', and
            // markers can be matched as '!--...'. The loop repeats until no '<!--' remains.
            if ((i = s1.IndexOf("<!--")) != -1)
            {
                while ((i = s1.IndexOf("<!--")) != -1)
                {
                    s1 = s1.Substring(0, i) + s1.Substring(i + 1, s1.Length - i - 1);
                }
            }

            //
            t1 = gmeTextNote.GetComponent<Text>();
            // Fixed lead paragraph, shown whether or not the asset has a matching section.
            strSub = "电子综合实验系统，配备全息投影、激光测距、红外发射及接收、编码器等模块，可开展\n"
                                    + "物性检测技术、信息获取与传输技術、传感器及信号耦合实验，增强了学生对前沿技术的\n"
                                    + "了解。\n\n";

            // The marker is 16 characters long, so i + 16 is the first character after it, and the
            // section runs up to the next '!--'. Example: a marker at 100 and the next '!--' at
            // 180 give the 64 characters from 116 to 179. If no '!--' follows, n is -1, Substring
            // gets a negative length and throws.
            if ((i = s1.IndexOf("!--SYQC-START-->")) != -1)
            {
                n = s1.IndexOf("!--", i + 16);
                t1.text = strSub + s1.Substring(i + 16, n - i - 16);
            }
            else
            {
                // Without a marker, only the lead paragraph is shown.
                t1.text = strSub;
            }

            rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);        // reset
            rect = gmeRawImageMask.GetComponent<RectTransform>().rect;

            heightRect = rect.height;
            heightText = t1.preferredHeight;
            // The text needs scrolling when its preferred height plus 40 exceeds the mask height;
            // for example, a mask of 300 and a text of 261 give 301 > 300.
            if (heightText + 40 > heightRect)       // text height + half white line + full mask height > mask height
            {
                // The handle size is the visible fraction: a mask of 300 over a text of 600 gives
                // 0.5.
                gmeScrollbar1.GetComponent<Scrollbar>().size = heightRect / (t1.preferredHeight);

                // dynamic move the text
                rectTransformTextNote.localPosition = new Vector3(0, heightRect / 2 - 20
                                                                        + (1 - scrollVValue1) * (heightText - heightRect / 3 * 2),
                                                                    0);

                // The offset above uses the cached scrollVValue1. With a mask of 300 and a text of
                // 600, y is 130 at value 1, 130 + (1 - v) * 400 in general, and 530 at value 0.
                // The scrollbar value is set to 1 only after this position has been computed.
                gmeScrollbar1.SetActive(true);
                gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
                break;
            }

            // scrollbar1 with full height, because no need to scroll
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            // Text that fits gets a full-size handle and no scrollbar, and stays at the reset
            // anchoredPosition.
            gmeScrollbar1.SetActive(false);

            break;
        }
    }

    //
    //
    //synthesis of  protein
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSYYL()
    {
        // Same sequence as ShowSYQC with the SYYL marker and lead paragraph; it also logs when the
        // text needs scrolling.
        int i, n;
        GameObject gme1;
        Text t1;
        Rect rect;
        float heightRect, heightText;

        while (true)
        {
            gme1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextTitleSub11");
            y0 = gme1.transform.position.y;
            x0 = gme1.transform.position.x;
            iState = -1;

            y1 = gmeCanvasNotes.transform.position.y;
            x1 = gmeCanvasNotes.transform.position.x;

            radStep = 0;
            rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
            rectTransformCanvasNotesSub1.position = initPosition0;

            gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
            isSubShowing = true;
            gmeTextExperimentName.SetActive(false);

            //
            string s1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            if ((i = s1.IndexOf("<!--")) != -1)
            {
                while ((i = s1.IndexOf("<!--")) != -1)
                {
                    s1 = s1.Substring(0, i) + s1.Substring(i + 1, s1.Length - i - 1);
                }
            }

            t1 = gmeTextNote.GetComponent<Text>();
            // Unlike the SYQC and SYBZ leads, this one ends with a single newline rather than a
            // blank line, so the section text starts on the next line.
            strSub = "蛋白质合成实验装置另配有荧光光度计、移液器、蛋白电泳、离心机等设备，由上下位机组成，可运行\n" +
                                    "设定程序，可实时显示、控制设备运行状态等功能。\n";

            // Same 16-character marker arithmetic as in ShowSYQC; a section with no later '!--'
            // makes Substring throw.
            if ((i = s1.IndexOf("!--SYYL-START-->")) != -1)
            {
                n = s1.IndexOf("!--", i + 16);
                t1.text = strSub + s1.Substring(i + 16, n - i - 16);
            }
            else
            {
                t1.text = strSub;
            }

            rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);        // reset
            rect = gmeRawImageMask.GetComponent<RectTransform>().rect;

            heightRect = rect.height;
            heightText = t1.preferredHeight;
            if (heightText + 40 > heightRect)       // text height + half white line + full mask height > mask height
            {
                gmeScrollbar1.GetComponent<Scrollbar>().size = heightRect / (t1.preferredHeight);

                // dynamic move the text
                rectTransformTextNote.localPosition = new Vector3(0, heightRect / 2 - 20
                                                                        + (1 - scrollVValue1) * (heightText - heightRect / 3 * 2),
                                                                    0);

                gmeScrollbar1.SetActive(true);
                gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
                Debug.Log("ShowSYYL");
                break;
            }

            // scrollbar1 with full height, because no need to scroll
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);

            break;
        }
    }

    // 
    //  synthesis of  instrument for Laboratory Bio-safety
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSYBZ()
    {
        // Same sequence as ShowSYQC with the SYBZ marker and lead paragraph.
        int i, n;
        GameObject gme1;
        Text t1;
        Rect rect;
        float heightRect, heightText;


        while (true)
        {
            gme1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextTitleSub11");
            y0 = gme1.transform.position.y;
            x0 = gme1.transform.position.x;
            iState = -1;

            y1 = gmeCanvasNotes.transform.position.y;
            x1 = gmeCanvasNotes.transform.position.x;

            radStep = 0;
            rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
            rectTransformCanvasNotesSub1.position = initPosition0;

            gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
            isSubShowing = true;
            gmeTextExperimentName.SetActive(false);

            //
            string s1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            if ((i = s1.IndexOf("<!--")) != -1)
            {
                while ((i = s1.IndexOf("<!--")) != -1)
                {
                    s1 = s1.Substring(0, i) + s1.Substring(i + 1, s1.Length - i - 1);
                }
            }

            //
            t1 = gmeTextNote.GetComponent<Text>();
            strSub = "生物安全与人类健康实验装置主主要由超光谱测量仪、液相色谱、光谱扫描仪、生物反应器、\n"
                                    + "气味采集仪等设备组成。\n\n";

            // The marker is again 16 characters, so the section starts at i + 16 and ends before
            // the next '!--'.
            if ((i = s1.IndexOf("!--SYBZ-START-->")) != -1)
            {
                n = s1.IndexOf("!--", i + 16);
                t1.text = strSub + s1.Substring(i + 16, n - i - 16);
            }
            else
            {
                t1.text = strSub;
            }

            rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);        // reset
            rect = gmeRawImageMask.GetComponent<RectTransform>().rect;

            heightRect = rect.height;
            heightText = t1.preferredHeight;
            if (heightText + 40 > heightRect)       // text height + half white line + full mask height > mask height
            {
                gmeScrollbar1.GetComponent<Scrollbar>().size = heightRect / (t1.preferredHeight);

                // dynamic move the text
                rectTransformTextNote.localPosition = new Vector3(0, heightRect / 2 - 20
                                                                        + (1 - scrollVValue1) * (heightText - heightRect / 3 * 2),
                                                                    0);

                gmeScrollbar1.SetActive(true);
                gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
                break;
            }

            // scrollbar1 with full height, because no need to scroll
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);

            break;
        }
    }

    // 
    //  synthesis of  human consuousness
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSYJL()
    {
        // Same sequence as ShowSYQC with the SYJL marker and lead paragraph.
        int i, n;
        GameObject gme1;
        Text t1;
        Rect rect;
        float heightRect, heightText;

        while (true)
        {
            gme1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextTitleSub11");
            y0 = gme1.transform.position.y;
            x0 = gme1.transform.position.x;
            iState = -1;

            y1 = gmeCanvasNotes.transform.position.y;
            x1 = gmeCanvasNotes.transform.position.x;

            radStep = 0;
            rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
            rectTransformCanvasNotesSub1.position = initPosition0;

            gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
            isSubShowing = true;
            gmeTextExperimentName.SetActive(false);

            //
            string s1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            if ((i = s1.IndexOf("<!--")) != -1)
            {
                while ((i = s1.IndexOf("<!--")) != -1)
                {
                    s1 = s1.Substring(0, i) + s1.Substring(i + 1, s1.Length - i - 1);
                }
            }

            //
            t1 = gmeTextNote.GetComponent<Text>();
            // This lead has no trailing newline, so a matched section continues on the same line.
            strSub = "人类意识实验装置用于开展“意识起源之谜”的研究实验，其包括了人脑实验管理系统、TPA实验、tDCS实验、NIRS实验等。";

            if ((i = s1.IndexOf("!--SYJL-START-->")) != -1)
            {
                n = s1.IndexOf("!--", i + 16);
                t1.text = strSub + s1.Substring(i + 16, n - i - 16);
            }
            else
            {
                t1.text = strSub;
            }

            rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);        // reset
            rect = gmeRawImageMask.GetComponent<RectTransform>().rect;

            heightRect = rect.height;
            heightText = t1.preferredHeight;
            if (heightText + 40 > heightRect)       // text height + half white line + full mask height > mask height
            {
                gmeScrollbar1.GetComponent<Scrollbar>().size = heightRect / (t1.preferredHeight);

                // dynamic move the text
                rectTransformTextNote.localPosition = new Vector3(0, heightRect / 2 - 20
                                                                        + (1 - scrollVValue1) * (heightText - heightRect / 3 * 2),
                                                                    0);

                gmeScrollbar1.SetActive(true);
                gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
                break;
            }

            // scrollbar1 with full height, because no need to scroll
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);

            break;
        }
    }

    // 
    //  synthesis of  materialologic
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSYMD()
    {
        // Same sequence as ShowSYQC with the SYMD marker and lead paragraph.
        int i, n;
        GameObject gme1;
        Text t1;
        Rect rect;
        float heightRect, heightText;

        while (true)
        {
            gme1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextTitleSub11");
            y0 = gme1.transform.position.y;
            x0 = gme1.transform.position.x;
            iState = -1;

            y1 = gmeCanvasNotes.transform.position.y;
            x1 = gmeCanvasNotes.transform.position.x;

            radStep = 0;
            rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
            rectTransformCanvasNotesSub1.position = initPosition0;

            gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
            isSubShowing = true;
            gmeTextExperimentName.SetActive(false);

            //
            string s1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            if ((i = s1.IndexOf("<!--")) != -1)
            {
                while ((i = s1.IndexOf("<!--")) != -1)
                {
                    s1 = s1.Substring(0, i) + s1.Substring(i + 1, s1.Length - i - 1);
                }
            }

            //
            t1 = gmeTextNote.GetComponent<Text>();
            // This lead also has no trailing newline, so the section text is appended directly
            // after it.
            strSub = "材料化学微流体系统，配合全景显示技术、BIM虚拟显示系统，面向高分子材料、复合材料";

            if ((i = s1.IndexOf("!--SYMD-START-->")) != -1)
            {
                n = s1.IndexOf("!--", i + 16);
                t1.text = strSub + s1.Substring(i + 16, n - i - 16);
            }
            else
            {
                t1.text = strSub;
            }

            rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);        // reset
            rect = gmeRawImageMask.GetComponent<RectTransform>().rect;

            heightRect = rect.height;
            heightText = t1.preferredHeight;
            if (heightText + 40 > heightRect)       // text height + half white line + full mask height > mask height
            {
                gmeScrollbar1.GetComponent<Scrollbar>().size = heightRect / (t1.preferredHeight);

                // dynamic move the text
                rectTransformTextNote.localPosition = new Vector3(0, heightRect / 2 - 20
                                                                        + (1 - scrollVValue1) * (heightText - heightRect / 3 * 2),
                                                                    0);

                gmeScrollbar1.SetActive(true);
                gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
                break;
            }

            // scrollbar1 with full height, because no need to scroll
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);

            break;
        }
    }

    // close the sub notes and show the experiment name again
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BackToIntroduce()
    {
        // <<<=== close the notes
        iState = -1;
        // Starting at PI/2 makes Update's sub-close branch shrink the panel from full size back
        // toward the title position; when radStep reaches 0, Update calls init.
        radStep = Mathf.PI / 2;

        // sub: if notes is sub --- off
        isSubClosing = true;

        // === next step
        gmeTextExperimentName.SetActive(true);

        // clear some strings
        strSub = string.Empty;
    }

    /// <summary>
    /// Starts the top-panel close: Update shrinks the top canvas from full size and, when done,
    /// disables this Canvas. The sub canvas is switched off at once rather than animated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Hide()
    {
        radStep = Mathf.PI / 2;
        iState = -1;
        //<<<===
        isClosing = true;
        //
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;
        // The freeze is released at the start of the close as well as at its end in Update.
        Lab3D.isFreeze = false;
    }

    /// <summary>
    /// Disables all three canvases without animation. The two child lookups are repeated here, so
    /// this does not depend on references set in Start; iState 2 lets the next Update go idle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HideImmediately()
    {
        gmeCanvasNotes.GetComponent<Canvas>().enabled = false;

        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        gmeCanvasNotesSub1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesSub1");
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = false;
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;

        iState = 2;
    }

    /// <summary>
    /// Starts the top-panel open from radStep 0; the top canvas keeps its current scale until the
    /// first Update step sets it to sin(5 degrees).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Show()
    {
        iState = -1;
        gmeCanvasNotes.GetComponent<Canvas>().enabled = true;
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;

        // <<<===
        isShowing = true;
        radStep = 0;
    }

    /// <summary>
    /// Enables the panel with no animation; iState 0 makes the next Update call init, which sets
    /// the top canvas to full scale and disables the sub canvas.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowImmediately()
    {
        gmeCanvasNotes.GetComponent<Canvas>().enabled = true;

        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;
        iState = 0;
    }

    //
    //
    //

    // 
    //
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Srollbar1Changed()
    {
        // Recomputes the article offset from the scrollbar's current value with the same formula
        // as the ShowSY* methods; when the text fits, only the cached value changes.
        Rect rect;
        float heightRect, heightText;
        Text t1;

        t1 = gmeTextNote.GetComponent<Text>();

        // Also cached for the next ShowSY* call, which lays out its text at this scroll position
        // before resetting the value to 1.
        scrollVValue1 = gmeScrollbar1.GetComponent<Scrollbar>().value;

        while (true)
        {
            rect = gmeRawImageMask.GetComponent<RectTransform>().rect;

            heightRect = rect.height;
            heightText = t1.preferredHeight;

            if (heightText + 40 > heightRect)       // text height + half white line + full mask height > mask height
            {
                gmeScrollbar1.GetComponent<Scrollbar>().size = heightRect / (t1.preferredHeight);

                // dynamic move the text
                rectTransformTextNote.localPosition = new Vector3(0, heightRect / 2 - 20
                                                                        + (1 - scrollVValue1) * (heightText - heightRect / 3 * 2),
                                                                    0);

                break;
            }

            break;
        }
    }

    //
    //
    //
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Load3DScene()
    {
        // LoadSceneMode.Single unloads every loaded scene, this panel's included, and loads the
        // scene named by Lab3D.currentSceneName.
        SceneManager.LoadScene(Lab3D.currentSceneName, LoadSceneMode.Single);
    }
}
