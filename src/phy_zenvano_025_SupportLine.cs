/*
 * Draws angle marker lines from xuanguaqiu toward this object and keeps one snapshot per drawn
 * line, so later frames can tell whether the setup has changed. Each frame, Update reads the
 * angles held by the phy_zenvano_025_Xiaoqiu component. Once a gandian or qudianbang state reaches
 * Finsh with a nonzero max_angle, it takes the x offset between xuanguaqiu and tiejiatai as a key.
 * For a new key it draws a first line; for a known key it compares the stored snapshot with the
 * current angle, positions and charges. CreatLine spawns a segment, a Bezier arc and a text label
 * under tiejiatai and appends the snapshot, and ClearLines destroys them and empties every list
 * together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_025_SupportLine : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3[] controlPoints = new Vector3[3];
    /// <summary>
    /// Per-line snapshot of daqiu's world position; entry i belongs to the line whose offset key is
    /// lines[i].
    /// </summary>
    List<Vector3> daqiuPositions = new List<Vector3>();
    List<Vector3> tiejiataiPositions = new List<Vector3>();
    [HideInInspector]
    public phy_zenvano_025_Xiaoqiu xiaoqiu;//小球
    public GameObject LabCtrl;//控制系统 
    public GameObject Line, daqiu;//线Line,大球
    /// <summary>
    /// Offset keys (xuanguaqiu.x minus tiejiatai.x), one per drawn line. Callers add the key right
    /// after CreatLine, so index i lines up with the snapshot lists.
    /// </summary>
    public List<float> lines;//绳子long
    /// <summary>
    /// Index into lines and the snapshot lists, chosen in Update as the last entry whose key equals
    /// the current offset.
    /// </summary>
    private int lineNum = 0;//大球的线
    [HideInInspector]
    public Transform xuanguaqiu;
    [HideInInspector]
    public List<GameObject> line_objs;
    public List<GameObject> line_Ren;
    public List<GameObject> line_renderers;
    public Transform tiejiatai;
    public GameObject lineRend, lineRenderer;//线lineRdend
    private LineRenderer lineRen, line;
    private int LineSize;
    /// <summary>
    /// Set while the mouse state is 1; the first frame back at state 0 uses it to take one snapshot
    /// of the angle into currentangleBall.
    /// </summary>
    private bool canDraw = false;//可以画线


    public GameObject textPre;

    private TextMesh text;
    public List<GameObject> textPrefeb;
    public Material material1; //默认材质

    public List<Material> material; //随机材质
    /// <summary>
    /// Material slot for the next line. It cycles 0, 1, 2, 0, so material needs at least three
    /// entries once lines are stacked.
    /// </summary>
    int index;

    public string current_Angle;
    public string current_angleBall;
    public string currentangleBall;
    public float current_angleBang;
    public List<string> max_angleBalls;
    public List<float> xiaoqiuDian;
    public List<float> daqiuDian;

    public bool isDraw = false;
    /// <summary>
    /// True once a Xiyin or Xinyin state has been seen, and forced back to false while more than
    /// one line object exists.
    /// </summary>
    bool isXiyin = false;
    private bool isTrue;
    void Start()
    {
        // xuanguaqiu is the grandparent transform. Both LineRenderers are template components:
        // they are set up first, then cloned in CreatLine.
        xiaoqiu = GetComponent<phy_zenvano_025_Xiaoqiu>();
        lines = new List<float>(); //绳子
        line_objs = new List<GameObject>();
        line_Ren = new List<GameObject>();
        line_renderers = new List<GameObject>();
        index = 0;

        xuanguaqiu = transform.parent.parent;
        lineRen = lineRend.GetComponent<LineRenderer>();
        line = lineRenderer.GetComponent<LineRenderer>();
        textIndex = 0;
        textPrefeb = new List<GameObject>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame: max_angleBall with one decimal, for comparison with the stored angle
        // text.
        current_angleBall = gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBall.ToString("f1");
        current_angleBang = gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBang;
        // Runs on the first frame the mouse state is 0 after a frame at state 1. It keeps the
        // unformatted angle so a later frame can check that it has not changed since release.
        if (Lab3D.mouseState == 0 && canDraw)
        {
            currentangleBall = gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBall.ToString("");
            canDraw = false;
        }

        if (Lab3D.mouseState == 0)
        {
            if (xiaoqiu.gandianState == GanDianState.Xiyin || xiaoqiu.qudianbangState == QuDianBangState.Xinyin)
            {
                isXiyin = true;
            }
            // Placed after the Xiyin check, so with two or more line objects isXiyin ends the
            // frame false whatever the state.
            if (line_objs.Count > 1)
            {
                isXiyin = false;
            }

            // Drawing only happens after a charging step has finished with a nonzero angle and
            // max_angleBang is exactly 0.
            if (xiaoqiu.max_angle != 0 && (xiaoqiu.gandianState == GanDianState.Finsh || xiaoqiu.qudianbangState == QuDianBangState.Finsh))
            {
                if (current_angleBang == 0f)
                {
                    // The match uses exact float equality, so a stand moved by any amount counts
                    // as a new setup.
                    if (!lines.Contains(xuanguaqiu.position.x - tiejiatai.position.x))
                    {
                        // An earlier stacked comparison is pending or drawn, so it is wiped, its
                        // prompt and tiaojiao marker are removed, and both counters restart at 0.
                        if (transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag || isDraw)
                        {
                            ClearLines();
                            TiShiCtrl.instance.JingZenvanoMess("", 2f);
                            Destroy(GameObject.Find("tiaojiao"));
                            xiaoqiu.isFlag = false;
                            isDraw = false;
                        }
                        index = 0;
                        textIndex = 0;
                        CreatLine();
                        lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                    }
                    else
                    {
                        // The loop does not break, so if the same key appears more than once the
                        // last index wins.
                        for (int i = 0; i < lines.Count; i++)
                        {
                            if (lines[i] == xuanguaqiu.position.x - tiejiatai.position.x)
                            {
                                lineNum = i;
                            }
                        }
                        // string.Compare returns 0 only when both formatted angle texts are equal.
                        int compare = string.Compare(current_angleBall, max_angleBalls[lineNum]);
                        // Same setup means daqiu x within 0.0001, both charges equal to the
                        // snapshot, and tiejiatai at exactly the stored position.
                        bool sameSetup = Mathf.Abs(daqiu.transform.position.x - daqiuPositions[lineNum].x) <= 0.0001f
                            && daqiu.GetComponentInChildren<phy_zenvano_025_Qiuti>().current_daidian == daqiuDian[lineNum]
                            && xiaoqiu.current_daidian == xiaoqiuDian[lineNum]
                            && tiejiatai.position == tiejiataiPositions[lineNum];

                        bool checkDraw;
                        if ((sameSetup && compare == 0) || transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag || isDraw)
                        {
                            // True only when daqiu has not moved but both charge values differ
                            // from the snapshot.
                            bool chargeChanged = Mathf.Abs(daqiu.transform.position.x - daqiuPositions[lineNum].x) <= 0.0001f
                                && daqiu.GetComponentInChildren<phy_zenvano_025_Qiuti>().current_daidian != daqiuDian[lineNum]
                                && xiaoqiu.current_daidian != xiaoqiuDian[lineNum];
                            if (!chargeChanged && !transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag && !isDraw && isXiyin)
                            {
                                if (compare != 0)
                                {
                                    ClearLines();
                                    CreatLine();
                                    lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                                }
                            }
                            else if (compare != 0 && !transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag && isDraw && phy_zenvano_025.instance.speedT == 0f)
                            {
                                ClearLines();
                                isDraw = false;
                                TiShiCtrl.instance.JingZenvanoMess("", 2f);
                                index = 0;
                                textIndex = 0;
                            }
                            // From here, a stacked line is only considered while isFlag is set and
                            // the angle text differs.
                            checkDraw = compare != 0 && transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag;
                        }
                        else
                        {
                            // A setup that differs with no comparison pending always lets the
                            // tiaojiao check run.
                            checkDraw = true;
                        }

                        // GameObject.Find returns null when no object named tiaojiao exists, which
                        // skips the stacking step.
                        GameObject tiaojiaoObj = checkDraw ? GameObject.Find("tiaojiao") : null;
                        if (tiaojiaoObj != null)
                        {
                            float offset = xiaoqiu.gameObject.transform.position.x - tiaojiaoObj.transform.position.x;
                            string angle = gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angleBall.ToString("");
                            // Stacks a new line only when the small ball's x is within ±0.0007 of
                            // tiaojiao and the angle has not changed since the mouse was released.
                            if (string.Compare(currentangleBall, angle) == 0 && offset >= -0.0007f && offset <= 0.0007f)
                            {
                                // The stack step: the next material, and textIndex up by 0.01.
                                // This pushes the arc start 0.01 lower and its end 0.02 further
                                // along the lerp than the previous line.
                                index++;
                                if (index >= 3)
                                {
                                    index = 0;
                                }
                                textIndex += 0.01f;
                                CreatLine();
                                LabCtrl.GetComponent<phy_zenvano_025>().num02 = 0;
                                LabCtrl.GetComponent<phy_zenvano_025>().num07 = 0;
                                Destroy(GameObject.Find("tiaojiao"));
                                xiaoqiu.isFlag = false;
                                isDraw = true;
                                lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                                LabCtrl.GetComponent<phy_zenvano_025>().isMoveT = false;
                            }
                        }

                        // Moving daqiu more than 0.0001 from the snapshot ends any pending or
                        // drawn comparison and resets all counters.
                        if ((transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag || isDraw) && Mathf.Abs(daqiu.transform.position.x - daqiuPositions[lineNum].x) > 0.0001f)
                        {
                            ClearLines();
                            TiShiCtrl.instance.JingZenvanoMess("", 2f);
                            Destroy(GameObject.Find("tiaojiao"));
                            xiaoqiu.isFlag = false;
                            isDraw = false;
                            index = 0;
                            textIndex = 0;
                            LabCtrl.GetComponent<phy_zenvano_025>().num02 = 0;
                            LabCtrl.GetComponent<phy_zenvano_025>().num07 = 0;
                        }
                    }
                }

                if (transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag)
                {
                    // This assumes tiaojiao exists while isFlag is set; Find returning null would
                    // throw here.
                    float offset = xiaoqiu.gameObject.transform.position.x - GameObject.Find("tiaojiao").transform.position.x;
                    // The tiejiatai collider is turned off while the ball is aligned with tiaojiao
                    // and a counter is 0. It is turned back on once a counter reaches 1.
                    if (offset >= -0.0007f && offset <= 0.0007f && (LabCtrl.GetComponent<phy_zenvano_025>().num02 == 0 || LabCtrl.GetComponent<phy_zenvano_025>().num07 == 0))
                    {
                        tiejiatai.gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                    else if (LabCtrl.GetComponent<phy_zenvano_025>().num02 == 1 || LabCtrl.GetComponent<phy_zenvano_025>().num07 == 1)
                    {
                        tiejiatai.gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }

            // A finished step with zero angle leaves nothing to show.
            if (xiaoqiu.max_angle == 0 && (xiaoqiu.gandianState == GanDianState.Finsh || xiaoqiu.qudianbangState == QuDianBangState.Finsh))
            {
                ClearLines();
            }

            if (!transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag && current_angleBall == "" && (xiaoqiu.gandianState == GanDianState.Finsh || xiaoqiu.qudianbangState == QuDianBangState.Finsh))
            {
                ClearLines();
            }

            // Child 1 of daqiu having zero charge ends the comparison: lines are cleared, the
            // great-grandparent collider is turned back on, and a prompt is shown.
            if (transform.GetComponent<phy_zenvano_025_Xiaoqiu>().isFlag && daqiu.transform.GetChild(1).GetComponent<phy_zenvano_025_Qiuti>().current_daidian == 0f)
            {
                ClearLines();
                transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = true;
                phy_zenvano_025.TiShiDaQiuDianLiang();
                Destroy(GameObject.Find("tiaojiao"));
                xiaoqiu.isFlag = false;
                isDraw = false;
                index = 0;
                textIndex = 0;
                LabCtrl.GetComponent<phy_zenvano_025>().num02 = 0;
                LabCtrl.GetComponent<phy_zenvano_025>().num07 = 0;
            }
        }

        if (Lab3D.mouseState == 1)
        {
            canDraw = true;
        }

        // After a camera change with isMoveT set, the line is stacked only if the angle text
        // differs from the snapshot at lineNum; either way isMoveT ends false.
        if (CameraMain_S.IsChange && LabCtrl.GetComponent<phy_zenvano_025>().isMoveT)
        {
            if (string.Compare(current_angleBall, max_angleBalls[lineNum]) == 0)
            {
                LabCtrl.GetComponent<phy_zenvano_025>().isMoveT = false;
            }
            else
            {
                index++;
                if (index >= 3)
                {
                    index = 0;
                }
                textIndex += 0.01f;
                CreatLine();
                LabCtrl.GetComponent<phy_zenvano_025>().num02 = 0;
                LabCtrl.GetComponent<phy_zenvano_025>().num07 = 0;
                Destroy(GameObject.Find("tiaojiao"));
                xiaoqiu.isFlag = false;
                isDraw = true;
                lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                LabCtrl.GetComponent<phy_zenvano_025>().isMoveT = false;
            }
        }
    }

    /// <summary>
    /// 静态画线
    /// </summary>
    public void CreatLine()
    {
        // The Line clone is placed at the grandparent's position, which is xuanguaqiu, and
        // parented to tiejiatai so it moves with the stand.
        GameObject lineObj = Instantiate(Line);
        lineObj.transform.position = transform.parent.parent.position;
        line_objs.Add(lineObj);
        lineObj.transform.SetParent(tiejiatai);

        lineRen.material = material[index];
        lineRen.SetPosition(0, xuanguaqiu.transform.position);
        // The straight segment runs from xuanguaqiu to 40% of the way toward this object. The
        // template is edited first, and Instantiate copies those positions into the clone.
        Vector3 middle = Vector3.Lerp(xuanguaqiu.transform.position, transform.position, 0.4f);
        lineRen.SetPosition(1, middle);
        GameObject lineRenObj = Instantiate(lineRend);
        lineRenObj.transform.SetParent(tiejiatai);
        line_Ren.Add(lineRenObj);

        // For the first line (textIndex 0) the end is 5% along the segment; after one stack (0.01)
        // it is 7%.
        Vector3 end = Vector3.Lerp(xuanguaqiu.position, transform.position, 0.05f + textIndex * 2f);
        // The arc starts 0.02 + textIndex below the line object. The control point is the midpoint
        // with a further 0.02 drop in y, so the arc bows downward.
        controlPoints[0] = new Vector3(lineObj.transform.position.x, lineObj.transform.position.y - 0.02f - textIndex, lineObj.transform.position.z);
        controlPoints[1] = new Vector3((lineObj.transform.position.x + end.x) / 2f, (lineObj.transform.position.y - 0.04f - textIndex + end.y) / 2f, (lineObj.transform.position.z + end.z) / 2f);
        controlPoints[2] = new Vector3(end.x, end.y, end.z);

        // Subline writes positions 0 through LineSize, so LineSize must stay below the 21 vertices
        // set here.
        line.SetVertexCount(21);
        line.material = material[index];
        Subline();
        GameObject lineRendererObj = Instantiate(lineRenderer);
        lineRendererObj.transform.SetParent(tiejiatai);
        line_renderers.Add(lineRendererObj);

        //文字
        GameObject textObj = Instantiate(textPre, new Vector3(controlPoints[0].x, controlPoints[0].y, controlPoints[0].z), this.transform.rotation);
        text = textObj.GetComponent<TextMesh>();
        text.color = material[index].color;
        // The label shows max_angle rounded to whole degrees, while the snapshot below stores it
        // with one decimal.
        text.text = gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angle.ToString("f0");
        textObj.transform.localEulerAngles = new Vector3(0, 0, 0);
        text.transform.SetParent(tiejiatai);
        textPrefeb.Add(textObj);

        // These appends must stay in step with lines, and ClearLines must empty each of them, or
        // lineNum will index mismatched entries.
        max_angleBalls.Add(gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().max_angle.ToString("f1"));
        daqiuPositions.Add(daqiu.transform.position);
        xiaoqiuDian.Add(this.gameObject.GetComponent<phy_zenvano_025_Xiaoqiu>().current_daidian);
        daqiuDian.Add(daqiu.GetComponentInChildren<phy_zenvano_025_Qiuti>().current_daidian);
        tiejiataiPositions.Add(tiejiatai.position);
    }

    //画线计算方式                       
    private void Subline()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            // t runs evenly from 0 to 1. For example, with LineSize 20 the step is 0.05, giving 21
            // points.
            float t = i / (float)LineSize;

            Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints[0], controlPoints[1], controlPoints[2]);
            line.SetPosition(i, point);
        }
    }

    //画线计算方式                       
    private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // B(t) = (1−t)²p0 + 2(1−t)t·p1 + t²p2. At t = 0.5 this is 0.25·p0 + 0.5·p1 + 0.25·p2, and
        // the curve passes through p0 at t = 0 and p2 at t = 1.
        Vector3 p = new Vector3();
        //参数法表达式

        float u = 1.0f - t;

        float tt = t * t;

        float uu = u * u;

        p = uu * p0;

        p += 2 * u * t * p1;

        p += tt * p2;

        return p;
    }

    /// <summary>
    /// Offset step for stacked lines. It lowers the arc start and lengthens its end by textIndex
    /// each time, so repeated lines do not overlap. Update resets it to 0.
    /// </summary>
    float textIndex = 0;

    //批量删除线
    public void ClearLines()
    {
        // Destroys every spawned object, then empties lines and all snapshot lists, so lineNum
        // cannot point at stale entries. index and textIndex are left for callers to reset.
        foreach (GameObject obj in line_objs)
        {
            Destroy(obj);
        }
        line_objs.Clear();
        lines.Clear();

        foreach (GameObject obj in line_Ren)
        {
            Destroy(obj);
        }
        line_Ren.Clear();

        foreach (GameObject obj in line_renderers)
        {
            Destroy(obj);
        }
        line_renderers.Clear();

        foreach (GameObject obj in textPrefeb)
        {
            Destroy(obj);
        }

        textPrefeb.Clear();
        max_angleBalls.Clear();
        daqiuPositions.Clear();
        xiaoqiuDian.Clear();
        daqiuDian.Clear();
        tiejiataiPositions.Clear();
        isDraw = false;
    }


    /// <summary>
    /// Waits 0.02 s, then stacks a line in the same way as Update if the current angle text differs
    /// from the one stored at lineNum. The bound check guards against the lists having been cleared
    /// in the meantime.
    /// </summary>
    IEnumerator RefushAngle()
    {
        yield return new WaitForSeconds(0.02f);

        if (lineNum < max_angleBalls.Count)
        {
            if (string.Compare(current_angleBall, max_angleBalls[lineNum]) != 0)
            {
                index++;
                if (index >= 3)
                {
                    index = 0;
                }
                textIndex += 0.01f;
                CreatLine();
                LabCtrl.GetComponent<phy_zenvano_025>().num02 = 0;
                LabCtrl.GetComponent<phy_zenvano_025>().num07 = 0;
                Destroy(GameObject.Find("tiaojiao"));
                xiaoqiu.isFlag = false;
                isDraw = true;
                lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                LabCtrl.GetComponent<phy_zenvano_025>().isMoveT = false;
            }
        }
    }

    /// <summary>
    /// Turns off the great-grandparent BoxCollider for three seconds, then turns it back on.
    /// </summary>
    IEnumerator StopTiejiatai()
    {
        transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(3f);
        transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = true;
    }
}
