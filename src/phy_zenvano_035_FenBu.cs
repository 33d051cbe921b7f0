/*
 * Runs a sliding step-selection panel that highlights the chosen step. Start saves the panel's
 * resting position and, only when the parent is named "FenBu", wires every button under Content to
 * OnClick_Step. It also picks a slide distance from the step count. OnClick_UpOrDown sets a
 * direction that Update animates until the panel snaps to its resting or lowered position.
 * Choosing a step swaps highlights, mirrors the choice into the fenbuPC and fenbuVR panels through
 * SetNowStep, stores a zero-based index in fenbu and refreshes the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class phy_zenvano_035_FenBu : MonoBehaviour 
{
    public RectTransform rectTransform;
    GameObject[] Obj_BuZhou;
    public RectTransform Content;
    public RectTransform SanJiaoXing;
    public Scrollbar gmeScrollbar;
    public int UpOrDown = 0;//0正常状态 1向上 2向下
    /// <summary>
    /// True while the panel sits in its lowered position, so OnClick_UpOrDown knows to send it back
    /// up.
    /// </summary>
    bool isMove;
    public Vector2 oldPos;
    public GameObject nowStep;
    int ChildNum;
    public float MovePos;
    public Transform upDownText;

    void Start ()
    {
        rectTransform = GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;
        Obj_BuZhou = new GameObject[Content.childCount];
        if(transform.parent.name == "FenBu")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                var button = Obj_BuZhou[i].GetComponent<Button>();
                button.onClick.AddListener(delegate () { OnClick_Step(); });
            }
        }
        // The scrollbar appears only when there are more than four steps.
        if (Content.childCount > 4)
        {
            gmeScrollbar.gameObject.SetActive(true);
        }
        else
        {
            gmeScrollbar.gameObject.SetActive(false);
        }
        // Counts steps in the same container that SetNowStep indexes. For any count other than 2,
        // 3 or 4, MovePos keeps its inspector value.
        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        if (ChildNum == 2)
        {
            MovePos = 72f;
        }
        else if(ChildNum ==3)
            MovePos = 71f;
        else if(ChildNum ==4)
            MovePos = 90f;
        // The first step starts out as the current one.
        nowStep=transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
        isMove = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (UpOrDown == 1)
        {
            // Speed is twice MovePos per second, so a full slide takes about half a second.
            // Overshoot is clamped back to oldPos.
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
            Vector2 a = rectTransform.anchoredPosition;
            if (a.y > oldPos.y)
            {
                rectTransform.anchoredPosition = oldPos;
                UpOrDown = 0;
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 180);
                isMove = false;
            }
        }

        if (UpOrDown == 2)
        {
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime*2;
            Vector2 b = rectTransform.anchoredPosition;
            // For example, with oldPos.y 0 and MovePos 72, the panel stops at -72 and isMove
            // becomes true, so the next click raises it.
            if (b.y < oldPos.y - MovePos)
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
            UpOrDown = 1;
        else
            UpOrDown = 2;
    }

    public void OnClick_Step()
    {
        var gos = EventSystem.current.currentSelectedGameObject;
        if (gos == null)
        {
            return;
        }
        if (nowStep == null)
        {
            gos.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
            gos.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
            nowStep = gos.gameObject;
            return;
        }
        // Restores the old step's look: hides child 1's image and shows the image on its child. If
        // that inner child has no Image, child 1 is shown again and the selection stays unchanged.
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
        if (nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>() != null)
        {
            nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
            return;
        }
        nowStep = gos.gameObject;
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
        if (nowStep.name == "FengGeZenvano")
        {
            phy_zenvano_035.instance.fenbuPC.SetNowStep(1);
            phy_zenvano_035.instance.fenbuVR.SetNowStep(1);
            phy_zenvano_035.instance.fenbu = 0;
        }
        else if (nowStep.name == "LiCheng")
        {
            phy_zenvano_035.instance.fenbuPC.SetNowStep(2);
            phy_zenvano_035.instance.fenbuVR.SetNowStep(2);
            phy_zenvano_035.instance.fenbu = 1;
        }
        else if (nowStep.name == "MiYa")
        {
            phy_zenvano_035.instance.fenbuPC.SetNowStep(3);
            phy_zenvano_035.instance.fenbuVR.SetNowStep(3);
            phy_zenvano_035.instance.fenbu = 2;
        }
        else if(nowStep.name == "DYL")
        {
            phy_zenvano_035.instance.fenbuPC.SetNowStep(4);
            phy_zenvano_035.instance.fenbuVR.SetNowStep(4);
            phy_zenvano_035.instance.fenbu = 3;
        }

        // When CameraMain_S.IsChange is false, choosing a step also slides the panel back up.
        if (!CameraMain_S.IsChange)
        {
            UpOrDown = 1;
        }
        phy_zenvano_035_RefushScence.instance.OnRefushScence();
        phy_zenvano_035.instance.ChosePosition(phy_zenvano_035.instance.fenbu);
    }

    public void ScrollbarValueChange()
    {
        // Content's y offset is (childCount × 60 − 180) × scrollbar value. For example, 6 steps at
        // value 0.5 give 90.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x,(Content.childCount * 60 - 180) * gmeScrollbar.value);
    }

    /// <summary>
    /// i is one-based, so step 3 selects child index 2. This method touches only this panel's
    /// highlights and does not notify the other panels.
    /// </summary>
    public void SetNowStep(int i)
    {
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
        nowStep=transform.GetChild(0).GetChild(0).GetChild(i-1).gameObject;
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
    }

    public void OnPointDown()
    {
        // Sets the shared static flag while the pointer is held on this control. OnPointUp clears
        // it.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }

}
