/*
 * Drives a collapsible step-selection panel. It slides the panel between its resting position and
 * a spot MovePos lower, highlights the chosen step row, and scrolls the step list. Start caches
 * the resting position and wires the row buttons, and Update animates whatever direction UpOrDown
 * requests. OnClick_Step switches steps, pushes the choice into the shared phy_zenvano_032
 * instance and its two panels, then asks the panel to rise. SetNowStep lets another panel mirror a
 * selection by 1-based index.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_032_FenBu : MonoBehaviour
{
    public RectTransform rectTransform;
    GameObject[] Obj_BuZhou;
    public RectTransform Content;
    public RectTransform SanJiaoXing;
    public Scrollbar gmeScrollbar;
    /// <summary>
    /// 0 means idle, 1 means sliding up to oldPos and 2 means sliding down; Update sets it back to
    /// 0 once the target is reached.
    /// </summary>
    public int UpOrDown;
    /// <summary>
    /// True while the panel rests in its lowered position, which makes the next toggle raise it.
    /// </summary>
    bool isMove;
    /// <summary>
    /// Resting position captured in Start; both slide limits are measured from it.
    /// </summary>
    public Vector2 oldPos;
    public GameObject nowStep;
    int ChildNum;
    /// <summary>
    /// Slide distance in UI units. Start picks it from the step count, and for any count other than
    /// 2, 3 or 4 the inspector value is kept.
    /// </summary>
    public float MovePos;
    public Transform upDownText;

    // Use this for initialization
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;

        Obj_BuZhou = new GameObject[Content.childCount];
        // Row buttons are wired to OnClick_Step only under a parent with this name; otherwise the
        // array holds only nulls.
        if (transform.parent.name == "Impurity(Clone)")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                Button btn = Obj_BuZhou[i].GetComponent<Button>();
                btn.onClick.AddListener(() => { OnClick_Step(); });
            }
        }

        // Rows are 60 units tall and three fit in view, so the scrollbar is needed only beyond
        // three rows.
        if (Content.childCount > 3)
            gmeScrollbar.gameObject.SetActive(true);
        else
            gmeScrollbar.gameObject.SetActive(false);

        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        // The distance grows by 19 per extra step, e.g. 3 steps give 71.
        if (ChildNum == 2)
        {
            MovePos = 52f;
        }
        else
        if (ChildNum == 3)
        {
            MovePos = 71f;
        }
        else
        if (ChildNum == 4)
        {
            MovePos = 90f;
        }

        // The first row starts as the highlighted step, before any click.
        nowStep = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
        isMove = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (UpOrDown == 1)
        {
            // At MovePos times two per second the slide takes about half a second, and the check
            // below snaps any overshoot back to oldPos.
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;

            if (rectTransform.anchoredPosition.y > oldPos.y)
            {
                rectTransform.anchoredPosition = oldPos;
                UpOrDown = 0;
                // Flipping the arrow shows that the next click will lower the panel.
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 180);
                isMove = false;
            }
        }

        if (UpOrDown == 2)
        {
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;

            // The lower limit is oldPos minus MovePos, and reaching it marks the panel as lowered
            // so the next toggle raises it.
            if (rectTransform.anchoredPosition.y < oldPos.y - MovePos)
            {
                rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                UpOrDown = 0;
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 0);
                isMove = true;
            }
        }
    }

    public void OnClick_UpOrDown()
    {
        if (isMove)
        {
            UpOrDown = 1;
        }
        else
        {
            UpOrDown = 2;
        }
    }

    public void OnClick_Step()
    {
        // The clicked row is read from the event system, because every row listener calls this
        // method with no arguments.
        GameObject n = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        if (n == null)
            return;
        if (nowStep == null)
        {
            // Child 1 of a row holds the highlight image, and that child's own child holds the
            // normal-state image; a selected row shows the first and hides the second.
            n.transform.GetChild(1).GetComponent<Image>().enabled = (true);
            n.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = (false);
            nowStep = n.gameObject;
            return;
        }

        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = (false);

        // If the current row has no inner image, its highlight is restored and the click is
        // ignored.
        if (!(nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>() != null))
        {
            nowStep.transform.GetChild(1).GetComponent<Image>().enabled = (true);
            return;
        }

        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = (true);
        nowStep = n.gameObject;
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = (true);
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = (false);

        if (phy_zenvano_032.instance.change == 1)
        {
            phy_zenvano_032_Button.instance.OnChangeLine();
        }

        if (nowStep.name == "Step1")
        {
            // The PC and VR panels are both told the new step so their highlights match; fenbu
            // holds the zero-based step index.
            phy_zenvano_032.instance.fenbuPC.SetNowStep(1);
            phy_zenvano_032.instance.fenbuVR.SetNowStep(1);
            phy_zenvano_032.instance.fenbu = (0);

            phy_zenvano_032.instance.titleText.transform.parent.parent.gameObject.SetActive(true);

            phy_zenvano_032.instance.titleText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid22"]);
            phy_zenvano_032.instance.impurityText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid2"]);
            phy_zenvano_032.instance.buttonText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid16"]);
            phy_zenvano_032.instance.titleDText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid16"]);

            phy_zenvano_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition = new Vector3(0, phy_zenvano_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition.y);
            phy_zenvano_032.instance.buttonChange.SetActive(false);
            phy_zenvano_032_Button.instance.OnRefushScence();
        }
        else
        if (nowStep.name == "Step2")
        {
            phy_zenvano_032.instance.fenbuPC.SetNowStep(2);
            phy_zenvano_032.instance.fenbuVR.SetNowStep(2);
            phy_zenvano_032.instance.fenbu = (1);

            phy_zenvano_032.instance.titleText.transform.parent.parent.gameObject.SetActive(true);

            phy_zenvano_032.instance.titleText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid4"]);
            phy_zenvano_032.instance.impurityText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid2"]);
            phy_zenvano_032.instance.buttonText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid26"]);
            phy_zenvano_032.instance.titleDText.GetComponent<Text>().text = (Lab3D.languagesDic["fluid26"]);

            // Only step 2 shifts buttonNihe left by 30 and shows buttonChange. Steps 1 and 3
            // centre it at x 0 and hide buttonChange, and each keeps its y.
            phy_zenvano_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition = new Vector3(-30, phy_zenvano_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition.y);
            phy_zenvano_032.instance.buttonChange.SetActive(true);
            phy_zenvano_032_Button.instance.OnRefushScence();
        }
        else
        if (nowStep.name == "Step3")
        {
            phy_zenvano_032.instance.fenbuPC.SetNowStep(3);
            phy_zenvano_032.instance.fenbuVR.SetNowStep(3);
            phy_zenvano_032.instance.fenbu = (2);

            // Step 3 hides the title panel and writes the key names themselves into the texts,
            // rather than looked-up strings.
            phy_zenvano_032.instance.titleText.transform.parent.parent.gameObject.SetActive(false);

            phy_zenvano_032.instance.titleText.GetComponent<Text>().text = "fluid26";
            phy_zenvano_032.instance.impurityText.GetComponent<Text>().text = "fluid2";
            phy_zenvano_032.instance.buttonText.GetComponent<Text>().text = "fluid16";
            phy_zenvano_032.instance.titleDText.GetComponent<Text>().text = "fluid16";

            phy_zenvano_032_Button.instance.OnRefushScence();
            phy_zenvano_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition = new Vector3(0, phy_zenvano_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition.y);
            phy_zenvano_032.instance.buttonChange.SetActive(false);
        }

        // After a choice the panel slides back up unless the camera is mid-change.
        if (!CameraMain_S.IsChange)
        {
            UpOrDown = 1;
        }
        // Per-step progress on the shared instance restarts, with index set to -1 and the table
        // flagged for refresh.
        phy_zenvano_032.instance.stepNum = 0;
        phy_zenvano_032.instance.index = (-1);
        phy_zenvano_032.instance.isChange = false;
        phy_zenvano_032.instance.updateTable = true;
        phy_zenvano_032.instance.isTishiFour = true;
        phy_zenvano_032.instance.isTishiFive = true;
        phy_zenvano_032.instance.isShowTuBiao = false;
    }

    public void ScrollbarValueChange()
    {

        // The scroll range is the height of the rows beyond the three visible. For example, 5 rows
        // at value 0.5 give (300 - 180) * 0.5 = 60.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, (Content.transform.childCount * 60 - 180) * gmeScrollbar.value);
    }

    /// <summary>
    /// i is 1-based, and values outside 1 to the row count make GetChild throw. The old row's
    /// highlight is cleared before the new row is marked.
    /// </summary>
    public void SetNowStep(int i)
    {
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = (false);
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = (true);

        nowStep = transform.GetChild(0).GetChild(0).GetChild(i - 1).gameObject;
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = (true);
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = (false);
    }

    public void OnPointDown()
    {
        // Sets the shared flag while the pointer is pressed on this control, and OnPointUp clears
        // it.
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }
}
