/*
 * Runs a step-selection panel of buttons under Content that slides between two heights, can scroll
 * its list, and switches the experiment step on the shared phy_zenvano_001.instance. Start wires
 * every button to OnClick_Step, sizes the scrollbar and picks the slide distance. Update then
 * moves the panel each frame according to UpOrDown until it reaches a rest point. A step click
 * first clears dot colours, labels and recorded values on the shared instance. It then moves the
 * highlight and calls SetNowStep on fenBu and vrfenBu with the same step number, so both panels
 * show the same current step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
 
public class phy_zenvano_001_FenBu_S : MonoBehaviour
{
    public RectTransform rectTransform;
    /// <summary>
    /// Filled from Content's children only when the parent is named SCROLLOBJ; otherwise it stays
    /// an array of nulls.
    /// </summary>
    GameObject[] Obj_BuZhou;
    public RectTransform Content;
    public RectTransform SanJiaoXing;
    public Scrollbar gmeScrollbar;
    /// <summary>
    /// Slide state read by Update: 0 is idle, 1 moves the panel up toward oldPos, 2 moves it down
    /// toward oldPos.y - MovePos.
    /// </summary>
    public int UpOrDown = 0;
    /// <summary>
    /// Upper rest position, captured in Start; the lower rest position is derived from it and
    /// MovePos.
    /// </summary>
    public Vector2 oldPos;
    public GameObject nowStep;
    int ChildNum;
    /// <summary>
    /// Slide distance; set in Start for 2, 3 or 4 steps, otherwise the Inspector value is kept.
    /// </summary>
    public float MovePos;
    public Transform upDownText;
 
    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;
        Obj_BuZhou = new GameObject[Content.childCount];
        // Listeners are only added under a parent named SCROLLOBJ, so elsewhere the buttons do not
        // reach OnClick_Step from here.
        if (transform.parent.name == "SCROLLOBJ")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                UnityEngine.UI.Button btn = Obj_BuZhou[i].GetComponent<Button>();
                // Every button shares one handler, which finds the pressed button through the
                // EventSystem's selected object rather than an index.
                btn.onClick.AddListener(delegate ()
                {
                    OnClick_Step();
 
                });
            }
        }
        if (Content.childCount > 3)
        {
            // Three items are visible at once, so the handle shows the visible share: with 6 steps
            // the size is 3/6 = 0.5.
            gmeScrollbar.size = 3f / Content.childCount;
        }
        else
        {
            //不需要滚动条
            gmeScrollbar.gameObject.SetActive(false);
        }
 
        // Counts the step buttons under the first grandchild, the same object that nowStep and
        // SetNowStep index into.
        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        if (ChildNum == 2)
        {
            MovePos = 72f;
        }
        else if (ChildNum == 3)
        {
            MovePos = 92f;
        }
        else if (ChildNum == 4)
        {
            MovePos = 90f;
        }
 
        // The first step starts as current, so nowStep is set once Start has run.
        nowStep = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
    }
 
    private void Update()
    {
       
        if (UpOrDown == 1)
        {
            // The speed is MovePos * 2 units per second, so a full slide takes about half a
            // second; with MovePos 90 it is 180 units per second.
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
        }
        else if (UpOrDown == 2)
        {
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;
        }
        if (UpOrDown == 1)
        {
            Vector2 pos = rectTransform.anchoredPosition;
            // The frame step can overshoot, so the panel snaps to the exact rest point, stops, and
            // turns the triangle to 180, which makes the next arrow click move down.
            if (pos.y > oldPos.y)
            {
                rectTransform.anchoredPosition = oldPos;
                UpOrDown = 0;
                SanJiaoXing.localEulerAngles = new Vector3(0, 0, 180);
            }
        }
        else if (UpOrDown == 2) //下箭头
        {
            Vector2 v = rectTransform.anchoredPosition;
            if (v.y < oldPos.y - MovePos)
            {
                // Snaps to the lower rest point and turns the triangle to 0, so the next arrow
                // click moves up.
                rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                UpOrDown = 0;
                SanJiaoXing.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
    }
 
    /// <summary>
    /// The triangle's z angle records which way the next click goes. Since Euler angles are floats,
    /// 179 to 181 counts as 180 and below 1 counts as 0. Any other angle leaves UpOrDown unchanged.
    /// </summary>
    public void OnClick_UpOrDown() //控制上下箭头
    {
        Vector3 v = SanJiaoXing.localEulerAngles;
        if (v.z > 179f)
        {
            Vector3 v1 = SanJiaoXing.localEulerAngles;
            if (v1.z < 181f)
            {
                UpOrDown = 2;
                return;
            }
        }
        Vector3 v2 = SanJiaoXing.localEulerAngles;
        if (v2.z < 1f)
        {
            UpOrDown = 1;
        }
    }
 
    public void OnClick_Step()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        // Objects whose names do not start with BuZhou skip all step logic but still reach the
        // slide-up at the end.
        if (clickObj.name.StartsWith("BuZhou"))
        {
            // With no current step, the clicked button is only highlighted; none of the experiment
            // state is reset.
            if (nowStep == null)
            {
                clickObj.transform.GetChild(1).GetComponent<Image>().enabled = true;
                clickObj.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                nowStep = clickObj;
            }
            else
            {
                // Each dot under dotTra gets its green and red flags cleared and its material
                // reset to blackMat. If its label child is shown, the label text is turned red and
                // the label is hidden.
                for (int i = 0; i < phy_zenvano_001.instance.dotTra.childCount; i++)
                {
                    if (phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen == true)
                    {
                        phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                        phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
                    }
                    if (phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed == true)
                    {
                        phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed = false;
                        phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
                    }
                    if (phy_zenvano_001.instance.dotTra.GetChild(i).GetChild(0).gameObject.activeSelf == true)
                    {
                        phy_zenvano_001.instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(1, 0, 0);
                        phy_zenvano_001.instance.dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
                    }
                }
                // Static counters and stored positions are zeroed so the next step starts without
                // earlier selections.
                phy_zenvano_001_Dot.greenDotNum = 0;
                phy_zenvano_001_Dot.redDotNum = 0;
                phy_zenvano_001.instance.greenDotPosX[0] = 0;
                phy_zenvano_001.instance.greenDotPosX[1] = 0;
                phy_zenvano_001.instance.redDotPosX = 0;
                phy_zenvano_001.instance.weiZhiDianNum = 0;
                for (int i = 0; i < phy_zenvano_001.instance.redDotPosXStepFour.Length; i++)
                {
                    phy_zenvano_001.instance.redDotPosXStepFour[i] = 0;
                }
                //替换图片
                nowStep.transform.GetChild(1).GetComponent<Image>().enabled = false;
                nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
                nowStep = clickObj;
                clickObj.transform.GetChild(1).GetComponent<Image>().enabled = true;
                clickObj.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
 
                // Button names map to step numbers: BuZhou0 to 1, BuZhou01 to 2, BuZhou02 to 3,
                // BuZhou03 to 4. For any other name the highlight moves but no step logic runs.
                if (nowStep.name == "BuZhou0")
                {
                    phy_zenvano_001.instance.fenBu.SetNowStep(1);
                    phy_zenvano_001.instance.vrfenBu.SetNowStep(1);
                    phy_zenvano_001.instance.stepNum = 1;
                    phy_zenvano_001.instance.BuZhouYi();
                    phy_zenvano_001.instance.biao1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.biao2.localScale = Vector3.zero;
                    phy_zenvano_001.instance.tu1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_zenvano_001.instance.detalX.gameObject.SetActive(false);
                }
                else if (nowStep.name == "BuZhou01")
                {
                    phy_zenvano_001.instance.fenBu.SetNowStep(2);
                    phy_zenvano_001.instance.vrfenBu.SetNowStep(2);
                    phy_zenvano_001.instance.stepNum = 2;
                    phy_zenvano_001.instance.BuZhouSan();
                    phy_zenvano_001.instance.ResetDotColorAndText();
                    phy_zenvano_001.instance.biao1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.biao2.localScale = Vector3.zero;
                    phy_zenvano_001.instance.tu1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_zenvano_001.instance.detalX.gameObject.SetActive(false);
                }
                else if (nowStep.name == "BuZhou02")
                {
                    phy_zenvano_001.instance.fenBu.SetNowStep(3);
                    phy_zenvano_001.instance.vrfenBu.SetNowStep(3);
                    phy_zenvano_001.instance.stepNum = 3;
                    phy_zenvano_001.instance.BuZhouSi();
                    phy_zenvano_001.instance.ResetDotColorAndText();
                    phy_zenvano_001.instance.biao1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.biao2.localScale = Vector3.zero;
                    phy_zenvano_001.instance.tu1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_zenvano_001.instance.detalX.gameObject.SetActive(false);
                }
                else if (nowStep.name == "BuZhou03")
                {
                    phy_zenvano_001.instance.fenBu.SetNowStep(4);
                    phy_zenvano_001.instance.vrfenBu.SetNowStep(4);
                    // Step 4 clears the table and switches to unknown-point selection. It shows
                    // biao1 and gives distance, time and velocity six new slots each, plus a new
                    // two-slot ceLiangDianOffset.
                    phy_zenvano_001.instance.BiaoGe1Clear();
                    phy_zenvano_001.instance.stepNum = 4;
                    phy_zenvano_001.instance.BuZhouWu();
                    phy_zenvano_001.instance.isChooseWeiZhiDian = true;
                    phy_zenvano_001.instance.isChooseCeLiangDian = false;
                    phy_zenvano_001.instance.biao1.localScale = Vector3.one;
                    phy_zenvano_001.instance.biao2.localScale = Vector3.zero;
                    phy_zenvano_001.instance.tu1.localScale = Vector3.zero;
                    phy_zenvano_001.instance.distance = new float[6];
                    phy_zenvano_001.instance.time = new float[6];
                    phy_zenvano_001.instance.velocity = new float[6];
                    phy_zenvano_001.instance.ceLiangDianOffset = new int[2];
                    phy_zenvano_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_zenvano_001.instance.detalX.gameObject.SetActive(false);
                }
            }
        }
        // Reached on every click, so choosing a step also slides the panel back up to oldPos.
        UpOrDown = 1;
    }
    /// <summary>
    /// 滚动条滚动
    /// </summary>
    public void ScrollbarValueChange()
    {
        // Each item is taken as 60 units tall and the view as 180 (three items). With 6 steps, a
        // value of 1 moves Content to (360 - 180) * 1 = 180.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, (Content.childCount * 60 - 180) * gmeScrollbar.value);
    }
 
    /// <summary>
    /// i is 1-based: i = 1 selects the first step button. The old step is dimmed before nowStep is
    /// replaced, so i must be between 1 and the number of step buttons.
    /// </summary>
    public void SetNowStep(int i)
    {
        //先将前一步按钮变暗，再将此步按钮高亮
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = false;
        nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
        nowStep = transform.GetChild(0).GetChild(0).GetChild(i - 1).gameObject;
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = true;
        nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
    }

    public void OnPointDown()
    {
        // Sets the static Lab3D flag while the pointer is held on this control; OnPointUp clears
        // it.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }

}
