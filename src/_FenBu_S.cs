/*
 * Drives one step-directory panel. Awake caches the panel's start position, hooks a click handler
 * onto each step button when the panel sits under one of two named parents, sizes or hides the
 * scrollbar, and finds the matching panel scripts and entry objects under the TC and VR parents. A
 * triangle click sets a slide state that Update plays out by moving the panel down or back to its
 * start, then flipping the triangle. A step click highlights the clicked step and mirrors it onto
 * the matching entry of the TC or VR directory, chosen by CameraMain_S.IsChange, by writing that
 * panel's nowStep.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

///_FenBu_S.cs
/// 在Tc_FenBu 和 VR_FenBu 绑定步骤目录树分布
/// 位置：在Tc_FenBu 或 VR_FenBu 的 Button 组件中调用方法
public class _FenBu_S : MonoBehaviour
{
    RectTransform rectTransform;
    /// <summary>
    /// One slot per child of Content, filled only when the parent name check in Awake passes;
    /// otherwise every slot stays null.
    /// </summary>
    GameObject[] Obj_BuZhou;

    public RectTransform Content;
    public RectTransform SanJiaoXing; //步骤树目录下的三角形Toggle,收起/展开时翻转它

    public Scrollbar gmeScrollbar; //步骤不超过3个时隐藏这个 Scrollbar

    /// <summary>
    /// Slide state read by Update: 0 idle, 1 moving up toward oldPos, 2 moving down toward oldPos
    /// minus MovePos.
    /// </summary>
    int UpOrDown;
    /// <summary>
    /// Start position captured in Awake; both slide directions clamp against it, so the panel never
    /// drifts beyond one MovePos step.
    /// </summary>
    Vector2 oldPos;
    public GameObject nowStep;
    int ChildNum;
    float MovePos; //移动幅度    

    _FenBu_S TcFenBu_S;
    GameObject TcFenBuOne;
    GameObject TcFenBuTwo;
    GameObject TcFenBuThree;

    _FenBu_S VRFenBu_S;
    GameObject VRFenBuOne;
    GameObject VRFenBuTwo;
    GameObject VRFenBuThree;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;

        // Each step button gets bzq, so a click on any step runs OnClick_Step.
        Obj_BuZhou = new GameObject[Content.childCount];
        if (transform.parent.name == "Tc_zuotu_tai(B)" || transform.parent.name == "VR_you_tai(B)")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                Button btn = Obj_BuZhou[i].GetComponent<Button>();
                btn.onClick.AddListener(bzq);
            }
        }

        // Three rows fit in view, so with 5 children the handle size is 3/5 = 0.6; with 3 or fewer
        // there is nothing to scroll and the bar is hidden.
        if (Content.childCount > 3)
            gmeScrollbar.size = 3f / Content.childCount;
        else
            gmeScrollbar.gameObject.SetActive(false);

        // The slide distance depends on how many children sit under the first grandchild: 2 gives
        // 72, 3 gives 92, and any other count leaves MovePos at 0.
        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        if (ChildNum == 2)
            MovePos = 72;
        else if (ChildNum == 3)
            MovePos = 92;
        // The first of those children starts as the highlighted step, so the first OnClick_Step
        // has a previous step to restore.
        nowStep = transform.GetChild(0).GetChild(0).transform.GetChild(0).gameObject;

        TcFenBu_S = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("Tc_tupu_fenBu").GetComponent<_FenBu_S>();
        VRFenBu_S = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_tupu_fenBu").GetComponent<_FenBu_S>();

        if (VRFenBuOne == null)
            VRFenBuOne = GameObject.Find("VR_you_tai(B)").transform.Find("ShuJiaoTextView_S").gameObject;
        if (VRFenBuTwo == null)
            VRFenBuTwo = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ShuJiaoTextView_S(Clone)").gameObject;

        // The clone entry may not exist yet at Awake, so it is only cached when found;
        // OnClick_Step looks it up again when still null.
        if (VRFenBuThree == null && GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ToggleFenBu(Clone)") != null)
        {
            VRFenBuThree = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ToggleFenBu(Clone)").gameObject;
        }
    }

    void Update()
    {
        // While the camera flag is set the slide pauses where it is and resumes when the flag
        // clears.
        if (CameraMain_S.IsChange)
            return;

        if (UpOrDown == 2)
        {
            // Speed is MovePos times 2 units per second, so a full slide takes about half a
            // second; with MovePos 72 that is 144 units per second.
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;
            Vector2 pos = rectTransform.anchoredPosition;
            if (pos.y < oldPos.y - MovePos)
            {
                // Snapping to the exact target removes the frame overshoot before the state
                // returns to idle.
                rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                UpOrDown = 0;
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 0);
            }
        }
        else if (UpOrDown == 1)
        {
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
            Vector2 pos = rectTransform.anchoredPosition;
            if (pos.y > oldPos.y)
            {
                rectTransform.anchoredPosition = oldPos;
                UpOrDown = 0;
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 180);
            }
        }
    }

    public void OnClick_UpOrDown()
    {
        // Rotation is a quaternion: a triangle turned 180 degrees about z has z component 1, one
        // at 0 degrees has 0, so these two checks pick the direction from the angle Update last
        // set.
        if (SanJiaoXing.rotation.z == 1)
        {
            UpOrDown = 2;
        }
        else if (SanJiaoXing.rotation.z == 0)
        {
            UpOrDown = 1;
        }
    }

    public void OnClick_Step() //思想：根据鼠标点击对象来定步骤树的选中状态，TC 或 VR 的目录跟着改变
    {
        // The clicked object is taken from the event system rather than a parameter, so the same
        // handler serves every step button.
        GameObject go = EventSystem.current.currentSelectedGameObject;

        if (go != null && go.name.StartsWith("BuZhou"))
        {
            if (nowStep != null) //恢复上一个步骤
            {
                // A step is shown as selected by enabling the image on its second child and
                // disabling the image on that child's first child; restoring reverses both.
                nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }
            nowStep = go;
            go.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
            go.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
            // Selecting a step also slides the panel back up to its start position.
            UpOrDown = 1;
        }

        if (CameraMain_S.IsChange)
        {
            //先把 TC 目录中之前选中的恢复
            if (TcFenBu_S.nowStep.name.Contains("Obj"))
            {
                if (TcFenBuOne == null)
                    TcFenBuOne = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("ShuJiaoTextView_S").gameObject;
                TcFenBuOne.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                TcFenBuOne.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }
            if (TcFenBu_S.nowStep.name.Contains("Tc"))
            {
                if (TcFenBuTwo == null)
                    TcFenBuTwo = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("Tc_ShuJiaoTextView_S(Clone)").gameObject;
                TcFenBuTwo.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                TcFenBuTwo.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }
            if (TcFenBu_S.nowStep.name.Contains("Clone"))
            {
                if (TcFenBuThree == null)
                    TcFenBuThree = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("Tc_ToggleFenBu(Clone)").gameObject;
                TcFenBuThree.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                TcFenBuThree.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }

            //再按点击的对象设置 TC 目录的当前步骤
            if (go.name.Contains("Obj"))
            {
                if (TcFenBuOne == null)
                    TcFenBuOne = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("ShuJiaoTextView_S").gameObject;
                TcFenBuOne.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                TcFenBuOne.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                TcFenBu_S.nowStep = TcFenBuOne;
            }
            // Name routing example: "Tc_ShuJiaoTextView_S(Clone)" passes here but fails the next
            // test because it contains "ShuJiao"; "Tc_ToggleFenBu(Clone)" is excluded here by
            // "Toggle" and passes the next test.
            if (go.name.Contains("Tc") && !go.name.Contains("Toggle"))
            {
                if (TcFenBuTwo == null)
                    TcFenBuTwo = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("Tc_ShuJiaoTextView_S(Clone)").gameObject;
                TcFenBuTwo.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                TcFenBuTwo.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                TcFenBu_S.nowStep = TcFenBuTwo;
            }
            if (go.name.Contains("Clone") && !go.name.Contains("ShuJiao"))
            {
                if (TcFenBuThree == null)
                    TcFenBuThree = GameObject.Find("Tc_zuotu_tai(B)").transform.Find("Tc_ToggleFenBu(Clone)").gameObject;
                TcFenBuThree.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                TcFenBuThree.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                // Writing the other script's nowStep lets its next restore pass clear this
                // highlight.
                TcFenBu_S.nowStep = TcFenBuThree;
            }
        }
        else
        {
            //先把 VR 目录中之前选中的恢复
            if (VRFenBu_S.nowStep.name.Contains("Obj"))
            {
                if (VRFenBuOne == null)
                    VRFenBuOne = GameObject.Find("VR_you_tai(B)").transform.Find("ShuJiaoTextView_S").gameObject;
                VRFenBuOne.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                VRFenBuOne.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }
            if (VRFenBu_S.nowStep.name.Contains("Tc"))
            {
                if (VRFenBuTwo == null)
                    VRFenBuTwo = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ShuJiaoTextView_S(Clone)").gameObject;
                VRFenBuTwo.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                VRFenBuTwo.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }
            if (VRFenBu_S.nowStep.name.Contains("Clone"))
            {
                if (VRFenBuThree == null)
                    VRFenBuThree = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ToggleFenBu(Clone)").gameObject;
                VRFenBuThree.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                VRFenBuThree.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            }

            //再按点击的对象设置 VR 目录的当前步骤
            if (go.name.Contains("Obj"))
            {
                if (VRFenBuOne == null)
                    VRFenBuOne = GameObject.Find("VR_you_tai(B)").transform.Find("ShuJiaoTextView_S").gameObject;
                VRFenBuOne.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                VRFenBuOne.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                VRFenBu_S.nowStep = VRFenBuOne;
            }
            if (go.name.Contains("Tc") && !go.name.Contains("Toggle"))
            {
                if (VRFenBuTwo == null)
                    VRFenBuTwo = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ShuJiaoTextView_S(Clone)").gameObject;
                VRFenBuTwo.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                VRFenBuTwo.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                VRFenBu_S.nowStep = VRFenBuTwo;
            }
            if (go.name.Contains("Clone") && !go.name.Contains("ShuJiao"))
            {
                if (VRFenBuThree == null)
                    VRFenBuThree = GameObject.Find("VR_you_tai(B)").transform.Find("Tc_ToggleFenBu(Clone)").gameObject;
                VRFenBuThree.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                VRFenBuThree.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                VRFenBu_S.nowStep = VRFenBuThree;
            }
        }
    }

    //可拖动的方法
    public void ScrollbarValueChange()
    {
        // Rows are 60 units and three are visible, so the travel is childCount*60-180; with 5
        // children a value of 1 moves Content to 120 and 0 to 0.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, (Content.childCount * 60 - 180) * gmeScrollbar.value);
    }

    public void OnPointDown()
    {
        // The flag stays true from pointer down until OnPointUp clears it.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }

    /// <summary>
    /// Parameterless wrapper added as the step buttons' listener in Awake.
    /// </summary>
    void bzq()
    {
        OnClick_Step();
    }
}
