/*
 * Runs a collapsible step-picker panel for the lab scene. A click on a step button highlights that
 * button and reconfigures the shared scene singleton phy_zenvano_048.instance for that step.
 * UpOrDown is set by OnClick_UpOrDown and OnClick_Step, and Update reads it each frame to slide
 * the panel between its resting position and MovePos below it. The rotation of the triangle icon
 * records which end the panel last reached: 180 means up and 0 means down. nowStep holds the
 * highlighted button, which is shown by enabling the Image on its child 1 and disabling the Image
 * on that child's child 0. After a step change, coroutines wait briefly and then rebuild the
 * spline meshes of the trail objects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class phy_zenvano_048_FenBu_S : MonoBehaviour
{
    public RectTransform rectTransform;
    /// <summary>
    /// Sized to the number of Content children but filled only when the parent name matches below,
    /// so otherwise every entry stays null.
    /// </summary>
    GameObject[] Obj_BuZhou;

    public RectTransform Content;
    public RectTransform SanJiaoXing;
    public Scrollbar gmeScrollbar;    // 滚动条
    public int UpOrDown; // 0否 1上收 2下拉
    /// <summary>
    /// Resting, upper anchored position captured in Start; the panel travels between oldPos and
    /// oldPos.y minus MovePos.
    /// </summary>
    public Vector2 oldPos;
    /// <summary>
    /// Currently highlighted step button, swapped by OnClick_Step and SetNowStep, both of which
    /// expect it to hold a button with the child layout described above.
    /// </summary>
    public GameObject nowStep = null;

    /// <summary>
    /// Number of step buttons under the panel's first grandchild container, used only to choose
    /// MovePos.
    /// </summary>
    int ChildNum;
    // Use this for initialization
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        // Captured before any sliding happens, so the starting position counts as the "up" end.
        oldPos = rectTransform.anchoredPosition;
        Obj_BuZhou = new GameObject[Content.childCount];
        // Only the panel under this parent wires click listeners here; any other instance of this
        // component gets no step listeners from Start.
        if (transform.parent.name == "keguanDaya_1_back")
        {
            for (int i = 0; i < Content.childCount; ++i)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;

                Button button = Obj_BuZhou[i].GetComponent<Button>();
                // The lambda ignores i; OnClick_Step finds the clicked button through
                // EventSystem.currentSelectedGameObject instead.
                button.onClick.AddListener(() => { OnClick_Step(); });
            }
        }

        // 如果步骤少的话就不需要滚动条
        if (Content.childCount <= 3)
        {
            gmeScrollbar.gameObject.SetActive(false);
        }
        else
        {
            // Three rows are visible at once, so the handle shows the visible fraction: for
            // example, 6 steps gives a size of 0.5.
            gmeScrollbar.size = 3.0f / Content.childCount;
        }

        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        // Step counts other than 2, 3 or 4 leave MovePos at its serialized value, which defaults
        // to 80.
        if (ChildNum == 2)
        {
            MovePos = 60.0f;
        }
        else if (ChildNum == 3)
        {
            MovePos = 68.0f;
        }
        else if (ChildNum == 4)
        {
            MovePos = 90.0f;
        }

        // The first step button starts as the highlighted one, so SetNowStep and OnClick_Step
        // never see a null nowStep after Start.
        nowStep = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (UpOrDown == 1)
        {
            // Moves at 2 × MovePos units per second, so a full travel takes about half a second;
            // for example, MovePos 60 moves 120 units per second.
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
            Vector2 temp = rectTransform.anchoredPosition;
            // Overshoot is clamped back to oldPos, the motion stops, and the triangle is set to
            // 180 to mark the panel as up.
            if (temp.y > oldPos.y)
            {
                rectTransform.anchoredPosition = oldPos;
                UpOrDown = 0;
                SanJiaoXing.localEulerAngles = new Vector3(0, 0, 180);
            }
        }
        else if (UpOrDown == 2)
        {
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;
            // The lower limit is oldPos.y − MovePos; for example, with oldPos.y 0 and MovePos 68
            // the panel stops at −68 and the triangle is set to 0.
            if (rectTransform.anchoredPosition.y < oldPos.y - MovePos)
            {
                rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                UpOrDown = 0;
                SanJiaoXing.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
    }

    public void OnClick_UpOrDown()
    {
        // Float Euler angles are compared with a ±1 degree window; near 180 (up) it starts pulling
        // down, near 0 (down) it starts retracting.
        if (SanJiaoXing.localEulerAngles.z > 179 && SanJiaoXing.localEulerAngles.z < 181)
        {
            UpOrDown = 2;
        }
        else
        {
            // Any other angle leaves UpOrDown unchanged, so a click does nothing until the icon is
            // at one of the two ends.
            if (SanJiaoXing.localEulerAngles.z < 1)
            {
                UpOrDown = 1;
            }
        }
    }
    /// <summary>
    /// Serves as both the travel distance and the speed factor in Update; Start overwrites it for 2
    /// to 4 steps.
    /// </summary>
    public float MovePos = 80;//向上或向下的幅度，不一样的界面设置不同的幅度
    public Transform upDownText;

    public void OnClick_Step()
    {
        // Relies on the click having made the button the selected object, which is how the shared
        // listener tells the buttons apart.
        GameObject btn = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;//获取当前点击的按钮是哪个的方法
        // Selections not named BuZhou… skip both the highlight and the scene change, but the panel
        // still retracts at the end.
        if (btn.name.StartsWith("BuZhou"))
        {
            // With no current step, only the highlight moves and the scene is left as it is.
            if (nowStep == null)
            {
                btn.transform.GetChild(1).GetComponent<Image>().enabled = true;
                btn.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                nowStep = btn.gameObject;
            }
            else
            {
                nowStep.transform.GetChild(1).GetComponent<Image>().enabled = false;
                nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
                nowStep = btn.gameObject;
                btn.transform.GetChild(1).GetComponent<Image>().enabled = true;
                btn.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;

                // Names map to steps: BuZhouYi → 1, BuZhouSan → 2, BuZhouSi → 3. Both fenBu and
                // vrfenBu are updated so the desktop and VR panels show the same step. Clicking
                // the step that is already current runs its setup again. Other BuZhou names only
                // move the highlight.
                if (nowStep.name == "BuZhouYi")
                {
                    phy_zenvano_048.instance.fenBu.SetNowStep(1);
                    phy_zenvano_048.instance.vrfenBu.SetNowStep(1);
                    phy_zenvano_048.instance.one.gameObject.SetActive(true);
                    phy_zenvano_048.instance.two.gameObject.SetActive(false);
                    phy_zenvano_048.instance.three.gameObject.SetActive(false);
                    phy_zenvano_048.instance.isNUp = true;
                    phy_zenvano_048.instance.ciTieI.gameObject.SetActive(false);
                    phy_zenvano_048.instance.ciTieC.gameObject.SetActive(true);
                    phy_zenvano_048.instance.table1.localScale = Vector3.one;
                    phy_zenvano_048.instance.table2.localScale = Vector3.zero;
                    phy_zenvano_048.instance.table3.localScale = Vector3.zero;
                    phy_zenvano_048.instance.kaiguan.gameObject.SetActive(true);
                    phy_zenvano_048.instance.kaiguanDiZuo.gameObject.SetActive(true);
                    phy_zenvano_048.instance.dir.gameObject.SetActive(true);
                    phy_zenvano_048.instance.anNiu.gameObject.SetActive(false);
                    phy_zenvano_048.instance.kaiguanTc.min = new Vector3(0.0126f, 0.0308f, 0.0306f);
                    phy_zenvano_048.instance.kaiguanTc.max = new Vector3(0.0286f, 0.09922944f, 0.0306f);
                    // Refresh is called only after both min and max have been assigned; step three
                    // repeats this order with its own coordinates.
                    phy_zenvano_048.instance.kaiguanTc.Refresh();
                    phy_zenvano_048.instance.kaiguan.localEulerAngles = new Vector3(300, 90, 270);
                    phy_zenvano_048.instance.startSlider.value = 0;
                    phy_zenvano_048.instance.kaiguanDiZuo.position = new Vector3(0.005f, 0, 0.016f);
                    phy_zenvano_048.instance.kaiguan.position = new Vector3(-0.027f, 0.0308f, 0.03f);
                    // Started by name, so the coroutine method names must stay as they are. The
                    // 0.05 s wait lets the mesh rebuild run after this frame's activations and
                    // moves.
                    StartCoroutine("RefreshOneTra");
                    phy_zenvano_048.instance.upDownSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.vrupDownSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.dianYuanSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrdianYuanSlider.gameObject.SetActive(false);
                    Transform startTra = phy_zenvano_048.instance.startSlider.transform;
                    // In step one the start sliders for both desktop and VR sit at local y 75,
                    // keeping their x and z.
                    startTra.localPosition = new Vector3(startTra.localPosition.x, 75, startTra.localPosition.z);
                    Transform vrStartTra = phy_zenvano_048.instance.vrstartSlider.transform;
                    vrStartTra.localPosition = new Vector3(vrStartTra.localPosition.x, 75, vrStartTra.localPosition.z);
                    phy_zenvano_048.instance.leftRightSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.vrleftRightSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.forwardBackSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.vrforwardBackSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.BuZhouYi();
                    phy_zenvano_048.instance.changeButton.gameObject.SetActive(true);
                    phy_zenvano_048.instance.vrchangeButton.gameObject.SetActive(true);
                }
                else if (nowStep.name == "BuZhouSan")
                {
                    phy_zenvano_048.instance.fenBu.SetNowStep(2);
                    phy_zenvano_048.instance.vrfenBu.SetNowStep(2);
                    phy_zenvano_048.instance.one.gameObject.SetActive(false);
                    phy_zenvano_048.instance.two.gameObject.SetActive(true);
                    phy_zenvano_048.instance.three.gameObject.SetActive(false);
                    phy_zenvano_048.instance.isNUp = true;
                    phy_zenvano_048.instance.ciTieI.gameObject.SetActive(true);
                    phy_zenvano_048.instance.ciTieC.gameObject.SetActive(false);
                    phy_zenvano_048.instance.table2.localScale = Vector3.one;
                    phy_zenvano_048.instance.table1.localScale = Vector3.zero;
                    phy_zenvano_048.instance.table3.localScale = Vector3.zero;
                    phy_zenvano_048.instance.kaiguan.gameObject.SetActive(false);
                    phy_zenvano_048.instance.kaiguanDiZuo.gameObject.SetActive(false);
                    phy_zenvano_048.instance.dir.gameObject.SetActive(false);
                    phy_zenvano_048.instance.anNiu.gameObject.SetActive(false);
                    phy_zenvano_048.instance.startSlider.value = 0;
                    StartCoroutine("RefreshTwoTra");
                    phy_zenvano_048.instance.upDownSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrupDownSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.dianYuanSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrdianYuanSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.leftRightSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.forwardBackSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrdianYuanSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrleftRightSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrforwardBackSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.changeButton.gameObject.SetActive(true);
                    phy_zenvano_048.instance.vrchangeButton.gameObject.SetActive(true);
                    // BuZhouSan is called last, after every object for step two has been switched
                    // and reset.
                    phy_zenvano_048.instance.BuZhouSan();
                }
                else if (nowStep.name == "BuZhouSi")
                {
                    phy_zenvano_048.instance.fenBu.SetNowStep(3);
                    phy_zenvano_048.instance.vrfenBu.SetNowStep(3);
                    phy_zenvano_048.instance.one.gameObject.SetActive(false);
                    phy_zenvano_048.instance.two.gameObject.SetActive(true);
                    phy_zenvano_048.instance.three.gameObject.SetActive(true);
                    phy_zenvano_048.instance.ciTieI.gameObject.SetActive(false);
                    phy_zenvano_048.instance.ciTieC.gameObject.SetActive(false);
                    // Step three turns the power flag off and sets lightMat's emission to dim
                    // green before the switch parts are placed.
                    phy_zenvano_048.instance.isDianYuanOn = false;
                    phy_zenvano_048.instance.isNUp = true;
                    phy_zenvano_048.instance.lightMat.EnableKeyword("_EMISSION");
                    phy_zenvano_048.instance.lightMat.SetColor("_EmissionColor", new Color(0, 0.6f, 0));
                    phy_zenvano_048.instance.table3.localScale = Vector3.one;
                    phy_zenvano_048.instance.table1.localScale = Vector3.zero;
                    phy_zenvano_048.instance.table2.localScale = Vector3.zero;
                    phy_zenvano_048.instance.kaiguan.gameObject.SetActive(true);
                    phy_zenvano_048.instance.kaiguanDiZuo.gameObject.SetActive(true);
                    phy_zenvano_048.instance.dir.gameObject.SetActive(true);
                    phy_zenvano_048.instance.anNiu.gameObject.SetActive(true);
                    phy_zenvano_048.instance.kaiguanTc.min = new Vector3(-0.378f, 0.0308f, -0.2245f);
                    phy_zenvano_048.instance.kaiguanTc.max = new Vector3(-0.3391952f, 0.09922944f, -0.2245f);
                    phy_zenvano_048.instance.kaiguanTc.Refresh();
                    phy_zenvano_048.instance.kaiguan.localEulerAngles = new Vector3(300, 90, 270);
                    phy_zenvano_048.instance.startSlider.value = 0;
                    phy_zenvano_048.instance.kaiguanDiZuo.position = new Vector3(-0.386f, 0, -0.2385f);
                    phy_zenvano_048.instance.kaiguan.position = new Vector3(-0.418f, 0.0308f, -0.2245f);
                    // Objects two and three are both active in step three, so the meshes of both
                    // are rebuilt.
                    StartCoroutine("RefreshTwoTra");
                    StartCoroutine("RefreshThreeTra");
                    phy_zenvano_048.instance.upDownSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrupDownSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.dianYuanSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.vrdianYuanSlider.gameObject.SetActive(true);
                    phy_zenvano_048.instance.dianYuanSlider.value = 0;
                    Vector3 startPos = phy_zenvano_048.instance.startSlider.transform.localPosition;
                    // The power sliders take the start slider's x and z but a fixed y of −40,
                    // separately for desktop and VR.
                    phy_zenvano_048.instance.dianYuanSlider.transform.localPosition = new Vector3(startPos.x, -40, startPos.z);
                    phy_zenvano_048.instance.leftRightSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.forwardBackSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrdianYuanSlider.gameObject.SetActive(true);
                    Vector3 vrStartPos = phy_zenvano_048.instance.vrstartSlider.transform.localPosition;
                    phy_zenvano_048.instance.vrdianYuanSlider.transform.localPosition = new Vector3(vrStartPos.x, -40, vrStartPos.z);
                    phy_zenvano_048.instance.vrleftRightSlider.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrforwardBackSlider.gameObject.SetActive(false);
                    // Step three is the only step that hides the change buttons.
                    phy_zenvano_048.instance.changeButton.gameObject.SetActive(false);
                    phy_zenvano_048.instance.vrchangeButton.gameObject.SetActive(false);
                    phy_zenvano_048.instance.BuZhouSi();
                }

                // Closes any expanded dropdown, which Unity's Dropdown shows as an extra child at
                // index 2 plus a "Blocker" object on the canvas; both are destroyed right away.
                // dropdowns2 is indexed with the count of dropdowns1, so it needs at least as many
                // entries.
                for (int j = 0; j < phy_zenvano_048.instance.dropdowns1.Count; ++j)
                {
                    if (phy_zenvano_048.instance.dropdowns1[j].transform.childCount > 2)
                    {
                        DestroyImmediate(phy_zenvano_048.instance.dropdowns1[j].transform.GetChild(2).gameObject);
                        DestroyImmediate(phy_zenvano_048.instance.canvasTB.transform.Find("Blocker").gameObject);
                    }
                    if (phy_zenvano_048.instance.dropdowns2[j].transform.childCount > 2)
                    {
                        DestroyImmediate(phy_zenvano_048.instance.dropdowns2[j].transform.GetChild(2).gameObject);
                        DestroyImmediate(phy_zenvano_048.instance.canvasTB.transform.Find("Blocker").gameObject);
                    }
                }
                for (int k = 0; k < phy_zenvano_048.instance.dropdowns3.Count; ++k)
                {
                    if (phy_zenvano_048.instance.dropdowns3[k].transform.childCount > 2)
                    {
                        DestroyImmediate(phy_zenvano_048.instance.dropdowns3[k].transform.GetChild(2).gameObject);
                        DestroyImmediate(phy_zenvano_048.instance.canvasTB.transform.Find("Blocker").gameObject);
                    }
                }
            }
        }

        // Every click, step button or not, retracts the panel, and Update then carries it up to
        // oldPos.
        UpOrDown = 1;
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    public void ScrollbarValueChange()
    {
        // Scroll offset runs from 0 to childCount × 60 − 180, which is 60 per row with three rows
        // visible; for example, 5 steps at value 1 gives 120.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, (Content.childCount * 60 - 180) * gmeScrollbar.value);
    }
    /// <summary>
    /// i is 1-based: i = 3 highlights child index 2. Only the highlight changes here; the scene is
    /// not reconfigured. Lets one panel mirror a step chosen on another.
    /// </summary>
    public void SetNowStep(int i)
    {
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = false;
        nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
        nowStep = transform.GetChild(0).GetChild(0).GetChild(i - 1).gameObject;
        nowStep.transform.GetChild(1).GetComponent<Image>().enabled = true;
        nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
    }


    /// <summary>
    /// Sets the shared Lab3D flag for the length of a press on this panel; OnPointUp clears it.
    /// </summary>
    public void OnPointDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }

    /// <summary>
    /// Rebuilds the spline meshes on the first three children of object one.
    /// </summary>
    IEnumerator RefreshOneTra()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < 3; ++i)
        {
            phy_zenvano_048.instance.one.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
    /// <summary>
    /// For object two, the mesh builder sits on child 0 of each of its first two children, one
    /// level deeper than for objects one and three.
    /// </summary>
    IEnumerator RefreshTwoTra()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < 2; ++i)
        {
            phy_zenvano_048.instance.two.GetChild(i).GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
    /// <summary>
    /// Rebuilds the spline meshes on the first four children of object three.
    /// </summary>
    IEnumerator RefreshThreeTra()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < 4; ++i)
        {
            phy_zenvano_048.instance.three.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
}
