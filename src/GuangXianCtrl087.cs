/*
 * Traces a laser beam from this object's position along its forward axis through refracting
 * objects, and draws it as a chain of stretched beam segments with curved angle arcs, angle labels
 * and a normal line at each traced surface. While the laser is switched on, Update calls
 * RayDetection every frame. RayDetection casts the first ray, reads the index N from the hit
 * object's parent and hands off to ZheSheLine, which walks the beam surface by surface, bending it
 * or totally reflecting it. Scene objects are found again by name on later frames, and those
 * beyond the current counts are destroyed using high-water marks. When the laser is switched off,
 * one cleanup pass runs and the object deactivates itself.
 */
using UnityEngine;
using System;

public partial class GuangXianCtrl087 : MonoBehaviour
{
    // Declarations the script uses and no file held (the three points of each curved angle mark).
    Vector3 AngleRay_F;
    Vector3 AngleRay_R;
    Vector3 Hit_Point;
    Vector3 OldNormal;
    Vector3 Ray_star;
    Vector3 inDirection;
    Vector3 Pos0_R, Pos1_R, Pos2_R;
    Vector3 Pos0_F, Pos1_F, Pos2_F;
    /// <summary>
    /// Filled by CreateAngleLine_R and read by Subline_R as the start, pull and end points of a
    /// quadratic Bezier arc.
    /// </summary>
    Vector3[] controlPoints_R = new Vector3[3];
    Vector3[] controlPoints_F = new Vector3[3];
    /// <summary>
    /// Collider names that count as refracting surfaces, together with any name starting with
    /// "JiA".
    /// </summary>
    private static readonly string ObjName_1 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203812);
    private static readonly string ObjName_2 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203828);
    private static readonly string ObjName_3 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203844);
    private static readonly string ObjName_4 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203860);
    private static readonly string ObjName_5 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203876);
    private static readonly string ObjName_6 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(203892);
    /// <summary>
    /// Format string for every angle label; a degree sign is appended after it.
    /// </summary>
    private static readonly string AngleFormat = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204028);
    /// <summary>
    /// Inserted between this object's name and the index when naming normal-line objects, so they
    /// can be found again with GameObject.Find.
    /// </summary>
    private static readonly string NormalLineSuffix = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204156);

    private GameObject ParentGamobj;
    public float scale = 0.1f;
    private ZheSheLv_S ObjZheSheLv_S;

    [Header("----射线发射物体----")]
    //激光预设
    private GameObject[] JiGuangClone = new GameObject[201];
    //射线发射的长度
    private float length;

    //入射光线和镜面的夹角
    private float angle;

    //所有预设折射模式折射光的线条(反射光线和法线折射线)--针对创建的所有线条
    public float Angle_R;//反射光和镜面的夹角--针对最后一次测量的参数
    public float Angle_Z;//折射光和镜面的夹角--针对最后一次测量的参数
    public float N;//(镜面折射率--设置)

    //光线反射次数
    [Header("----反射次数----可知全反射判断----")]
    public int nReflections = 1;//默认第一次允许循环

    //激光编号
    private int JiGuangNumber = 0;//激光对象，目前计算反射角和折射角最多循环 200次
    //反射光线 和 法线夹角  折射光线 和 法线夹角对象  的编号
    private int FZXNumber = 0;//反射角和折射角最大循环  200次

    //激光编号
    private int JiGuangNumberEnd = 0;//射线碰撞反射点到预期点循环终点
    //反射光线 和 法线夹角  折射光线 和 法线夹角对象  的编号
    private int FZXNumberEnd = 0;//射线碰撞反射点到预期点循环终点

    private string Hit_name;
    private string Hit_father;

    /// <summary>
    /// Flipped by FZXOFF_ON. When false, the arcs and labels are still built during tracing, but
    /// the clearing step at the end of RayDetection then destroys all of them.
    /// </summary>
    public bool FZXBool = true;//角度显示开启or关闭
    /// <summary>
    /// Assigned only for surfaces after the first, and it keeps its value between surfaces and
    /// frames.
    /// </summary>
    private bool IsQuanFanShe = false;//激光是否全反射
    //射线发射
    private Ray ray;
    private Ray Normal_Ray;//法线所用射线
    private Ray R_Half_Ray;
    private Ray R_Ray;
    private Ray F_Half_Ray;
    private Ray F_Ray;

    /// <summary>
    /// Subline_R and Subline_F write LineSize + 1 points, which matches the fixed vertex count of
    /// 21 only when LineSize is 20.
    /// </summary>
    [SerializeField]
    private int LineSize = 20;
    //按照一半射线 计算 对应的 两条线条

    private GameObject[] AngleLine_R = new GameObject[200];//反射两条线条
    private GameObject[] AngleLine_F = new GameObject[200];//折射两条线条
    private GameObject[] NormalLine = new GameObject[200];//法线


    [Header("----所有角度对象专属----(文本-反射和折射上之后对应上设置该角度的为变量)")]
    private GameObject[] R_Text = new GameObject[200];
    private GameObject[] F_Text = new GameObject[200];
    private TextMesh[] R_text = new TextMesh[200];
    private TextMesh[] F_text = new TextMesh[200];

    //创建各个折射角度线条
    private LineRenderer[] AngleLineRenderer_R = new LineRenderer[200];
    private LineRenderer[] AngleLineRenderer_F = new LineRenderer[200];

    public float rusheangle = 0;//入射线的角度

    private RaycastHit hit;

    //射线忽略信息
    private LayerMask Mask;
    [Header("----指向对象----")]
    private GameObject gmeObjMain;//当前对象

    //是否结束判断，不然执行过多
    private bool CanClear = false;
    private Ray Newray;
    public float Angle;

    void Awake()
    {
        // Slot 0 of JiGuangClone is this emitter itself, so the first beam segment is made by
        // scaling this object's own transform.
        nReflections = 1;//允许一次循环
        gmeObjMain = this.gameObject;
        // The global counter suffix gives each emitter a unique name, and that name prefixes every
        // object it creates; that is what lets GameObject.Find reuse them on later frames.
        gmeObjMain.name = this.gameObject.name + Lab3D.ObjNameNO++;//创建一个名字对象
        JiGuangClone[JiGuangNumber] = gmeObjMain;
    }
    void Start()
    {
        //设置父物体
        ParentGamobj = Lab3D.GetRootGameObjectFormChild(this.gameObject, 1);
    }
    void Update()
    {
        // While the laser is on, the beam is retraced every frame and CanClear is armed. On the
        // first frame after it turns off, the cleanup runs once and the object deactivates, which
        // also stops further Update calls.
        if (Instance087.instance.phygao087.JgbIsOpen)
        {
            RayDetection();
            CanClear = true;
            return;
        }

        if (!CanClear)
        {
            return;
        }
        // Passing 0 destroys every segment above slot 0 and every angle object down to index 1;
        // slot 0 is the emitter and is kept.
        CleanGuangXian(0);//清除发射
        CanClear = false;//只能进行一次消除
        if (JiGuangClone[200] != null)
        {
            JiGuangClone[200].SetActive(false);
        }
        this.gameObject.SetActive(false);
    }

    //缩短射线发射
    public void ZheSheLine(float ZSL, Vector3 StarPos)
    {
        // The loop bound grows as the loop runs: each traced surface increments nReflections, so
        // iteration k runs only if surface k-1 was traced. Any continue leaves the bound at k+1
        // and ends the loop.
        nReflections = 1;//允许一次循环

        for (int k = 0; k < nReflections; k++)
        {
            if (k == 0)
            {
                //射线检测
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask) || !IsZheSheObject(hit.collider.name))
                {
                    continue;
                }
                // In this one scene, a hit on ObjName_2 uses a fixed point in place of the raycast
                // point; hit.normal still comes from the real hit.
                if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_088" && hit.collider.name == ObjName_2)
                {
                    hit.point = new Vector3(0, 0.0138f, 0);
                }
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                // The segment is stretched along z to the hit distance, with x and y fixed at
                // scale.
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                Vector3 toStart = StarPos - hit.point;
                // The angle between toStart and the outward normal is the incidence angle i.
                // Snell's law gives sin r = sin i / n. For example, i = 45° and n = 1.5 give
                // 0.7071 / 1.5 = 0.4714, so r = 28.13°.
                float sinIn = Mathf.Sin(Vector3.Angle(toStart, hit.normal) * Mathf.Deg2Rad);
                float refractAngle = Mathf.Asin(sinIn / ZSL) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(toStart, hit.normal);
                Angle_Z = refractAngle;
                // This is the deviation, i - r. In the example it is 30 - 19.47 = 10.53°, and the
                // incoming direction -toStart is turned by that much toward -normal.
                this.angle = Vector3.Angle(toStart, hit.normal) - refractAngle;// 折射的角度
                // Turning the incoming direction toward the inward normal by i - r leaves it r
                // degrees from -normal. With the numbers above it turns by 16.87°.
                inDirection = Vector3.RotateTowards(-toStart, -hit.normal, this.angle * Mathf.Deg2Rad, 0);
                //初始点
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                Hit_name = hit.collider.name;
                JiGuangNumber++;
                //计算反射角度和折射角度的预设的存储
                FZXNumber++;
                // Objects whose names start with "JiA" let the beam go on straight along -toStart,
                // without bending it.
                if (hit.collider.name.Substring(0, 3) == "JiA")
                {
                    ray = new Ray(Ray_star, -toStart);
                }
                else
                {
                    ray = new Ray(Ray_star, inDirection);//射线轨迹
                }
                // Half of the incidence angle: the bisector between the reversed incoming ray and
                // the normal, used as the arc's middle control point.
                AngleRay_R = Vector3.RotateTowards(toStart, OldNormal, Vector3.Angle(toStart, OldNormal) * Mathf.Deg2Rad / 2f, 0);
                // The bisector of the refraction angle between the refracted ray and the inward
                // normal.
                AngleRay_F = Vector3.RotateTowards(inDirection, -OldNormal, refractAngle / 2f * Mathf.Deg2Rad, 0);

                Normal_Ray = new Ray(Hit_Point, OldNormal);
                R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                R_Ray = new Ray(Hit_Point, toStart);
                F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                F_Ray = new Ray(Hit_Point, inDirection);
                // Hit_Point was set to hit.point above, so e is 0 here. The F arc clamps therefore
                // fall to their lower bounds of 0.04, 0.042 and 0.04, with the first point on the
                // inward side of the normal.
                float e = Vector3.Distance(Hit_Point, hit.point);

                // The arc radius follows the segment length within the clamp. For example, length
                // 0.4 gives 0.05 along the normal and the incoming ray, and 0.057 along the
                // bisector.
                Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
                Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f));
                Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
                Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(e * 100, 0.04f, 0.1f));
                Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(e * 120, 0.042f, 0.11f));
                Pos2_F = F_Ray.GetPoint(Mathf.Clamp(e * 100, 0.04f, 0.1f));

                //创建反射射线线条创建生成
                CreateAngleLine_R();

                FindText_R();
                // The label sits on the bisector, 0.02 beyond the arc's middle control point.
                R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.02f);
                if (R_Text[FZXNumber].transform.parent == null)
                {
                    R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                // For the entry surface, labels on ObjName_1 face away from the hit point.
                TurnText(R_Text[FZXNumber], ObjName_1);
                R_text[FZXNumber].text = Angle_R.ToString(AngleFormat) + "°";

                //实例化同上
                CreateAngleLine_F();

                FindText_F();
                // With e equal to 0 the clamp gives 0.022, so the label sits 0.072 out along the
                // refraction bisector.
                F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(e * 120, 0.022f, 0.11f) + 0.05f);
                if (F_Text[FZXNumber].transform.parent == null)
                {
                    F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                TurnText(F_Text[FZXNumber], ObjName_1);
                F_text[FZXNumber].text = Angle_Z.ToString(AngleFormat) + "°";

                CreateNormalLine();
                //添加激光物体
                CreateJiGuang();
                nReflections++;
            }
            else
            {
                // Inside the object, a miss leaves the last segment at length 1000 and stops
                // tracing.
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
                {
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                    continue;
                }
                // A non-refracting hit only trims the last segment to that hit and stops.
                if (!IsZheSheObject(hit.collider.name))
                {
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    continue;
                }
                // A hit on a collider with the same name as the previous surface stops tracing
                // without adding a segment.
                if (Hit_name == hit.collider.name)
                {
                    continue;
                }
                length = Vector3.Distance(Hit_Point, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                // f is the sine of the incidence angle i at this surface, measured between the
                // reversed travel direction and hit.normal.
                float f = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                if (k == 1)
                {
                    // Angle stores this sine, not degrees, and only for the first surface reached
                    // from inside.
                    Angle = f;
                }
                // Leaving the medium, sin g = n · sin i. For example, f = 0.4714 and n = 1.5 give
                // 0.7071, so g = 45° and the turn g - i = 16.87°. Mathf.Asin returns NaN when f *
                // ZSL is above 1, and the next branch handles that case.
                float g = Mathf.Asin(f * ZSL) * Mathf.Rad2Deg;
                this.angle = g - Mathf.Asin(f) * Mathf.Rad2Deg;
                R_Ray = new Ray(hit.point, -inDirection);

                // When n · sin i exceeds 1, the ray is totally reflected. For n = 1.5 the critical
                // angle is asin(1/1.5) = 41.81°, so i = 50° gives 1.149 and reflects.
                if (f * ZSL > 1)
                {
                    IsQuanFanShe = true;
                    // inDirection starts 180 - i degrees from the normal; turning it by 180 - 2i
                    // leaves it i degrees away, which is the mirror reflection. For i = 50° it
                    // turns by 80°.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
                    // The reversed reflected ray is 180 - i from the normal. Turning it by 180 -
                    // 2i + i/2 leaves it i/2 from the normal, on the incoming ray's side: the
                    // bisector of the incidence angle.
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2 * (90 - Mathf.Asin(f) * Mathf.Rad2Deg) + Mathf.Asin(f) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0);
                    // The bisector between the reflected ray and the normal, for the reflection
                    // arc.
                    AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, (Mathf.Asin(f) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0);
                }
                else if (f * ZSL != 1)
                {
                    IsQuanFanShe = false;
                    // Turning by g - i moves the ray from 180 - i to 180 - g degrees off
                    // hit.normal, which leaves it g degrees from -hit.normal. With the numbers
                    // above it goes from 151.87° to 135°.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, this.angle * Mathf.Deg2Rad, 0);
                    // The reversed refracted ray is g from the normal. Turning it by g - i/2
                    // leaves i/2: the incidence bisector.
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(f) * Mathf.Rad2Deg / 2 + this.angle) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, g / 2 * Mathf.Deg2Rad, 0);
                }

                if (IsQuanFanShe)
                {
                    // A reflected ray stays inside, so it restarts exactly at the hit point. A
                    // refracted ray is nudged 0.0001 past the surface along the old ray, whose
                    // length is still Hit_Point to hit.point because Hit_Point is updated only
                    // afterwards.
                    Ray_star = hit.point;
                }
                else
                {
                    Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                }
                Hit_name = hit.collider.name;
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                JiGuangNumber++;
                FZXNumber++;
                ray = new Ray(Ray_star, inDirection);//射线轨迹

                Normal_Ray = new Ray(Hit_Point, OldNormal);
                R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                F_Ray = new Ray(Hit_Point, inDirection);
                // Hit_Point was just set to hit.point, so h is 0 and is replaced by 0.5. That
                // gives h/8 = 0.0625 and h/7 = 0.0714, both inside their clamps.
                float h = Vector3.Distance(Hit_Point, hit.point);
                if (h == 0)
                {
                    h = 0.5f;
                }

                Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
                Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.032f, 0.1f));
                Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
                // A reflected ray lies on the normal's own side, so the F arc starts on +normal; a
                // refracted ray starts it on -normal.
                if (IsQuanFanShe)
                {
                    Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(h / 8, 0.04f, 0.1f));
                }
                else
                {
                    Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(h / 8, 0.04f, 0.1f));
                }
                Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(h / 7, 0.042f, 0.11f));
                Pos2_F = F_Ray.GetPoint(Mathf.Clamp(h / 8, 0.04f, 0.1f));

                CreateAngleLine_R();

                FindText_R();
                R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.03f);
                if (R_Text[FZXNumber].transform.parent == null)
                {
                    R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                // For surfaces reached from inside, labels on ObjName_2 face away from the hit
                // point.
                TurnText(R_Text[FZXNumber], ObjName_2);
                // The R label shows the internal incidence angle asin(f) in degrees.
                R_text[FZXNumber].text = (Mathf.Asin(f) * Mathf.Rad2Deg).ToString(AngleFormat) + "°";

                CreateAngleLine_F();

                FindText_F();
                // With h at 0.5, h * 120 is 60, so the clamp gives 0.11.
                F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(h * 120, 0.022f, 0.11f));
                if (F_Text[FZXNumber].transform.parent == null)
                {
                    F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                TurnText(F_Text[FZXNumber], ObjName_2);
                if (IsQuanFanShe)
                {
                    // Under total reflection the reflection angle equals the incidence angle, so
                    // both labels show asin(f).
                    F_text[FZXNumber].text = (Mathf.Asin(f) * Mathf.Rad2Deg).ToString(AngleFormat) + "°";
                }
                else
                {
                    F_text[FZXNumber].text = g.ToString(AngleFormat) + "°";
                }

                CreateNormalLine();
                CreateJiGuang();
                nReflections++;
            }
        }
    }

    //是否为折射物体
    private bool IsZheSheObject(string objName)
    {
        // The "||" chain returns early on a name match, so Substring(0, 3) runs only for other
        // names and throws for names shorter than three characters.
        return objName == ObjName_1 || objName == ObjName_2 || objName == ObjName_3 || objName == ObjName_4 || objName == ObjName_5 || objName == ObjName_6 || objName.Substring(0, 3) == "JiA";
    }

    //文本朝向
    private void TurnText(GameObject text, string awayName)
    {
        // Uses the hit from the most recent raycast. Colliders matching neither branch leave the
        // label's orientation unchanged.
        string objName = hit.collider.name;
        if (objName == awayName)
        {
            text.transform.forward = text.transform.position - hit.point;
        }
        else if (objName == ObjName_1 || objName == ObjName_2 || objName == ObjName_3 || objName == ObjName_4)
        {
            text.transform.forward = hit.point - text.transform.position;
        }
    }

    private void CreateAngleLine_R()
    {
        // GameObject.Find sees only active objects, so an inactive arc with this name is not
        // reused and a new one is instantiated.
        AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
        if (AngleLine_R[FZXNumber] == null)
        {
            AngleLine_R[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("Prefabs" + "/" + "Line_R")) as GameObject;
            AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
            AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
        }
        AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
        // 21 vertices hold the LineSize + 1 points that Subline_R writes when LineSize is 20.
        AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
        controlPoints_R[0] = Pos0_R;
        controlPoints_R[1] = Pos1_R;
        controlPoints_R[2] = Pos2_R;
        Subline_R();
    }

    private void CreateAngleLine_F()
    {
        AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
        if (AngleLine_F[FZXNumber] == null)
        {
            AngleLine_F[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("Prefabs" + "/" + "Line_F")) as GameObject;
            AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
            AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
        }
        AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
        AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
        controlPoints_F[0] = Pos0_F;
        controlPoints_F[1] = Pos1_F;
        controlPoints_F[2] = Pos2_F;
        Subline_F();
    }

    private void FindText_R()
    {
        R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
        if (R_Text[FZXNumber] == null)
        {
            R_Text[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("Prefabs" + "/" + "屏幕投影文本")) as GameObject;
            R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
            // The TextMesh is fetched only when the prefab is created. When an existing label is
            // found by name, the TextMesh cached at creation stays in use.
            R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Cube").GetComponent<TextMesh>();
        }
    }

    private void FindText_F()
    {
        F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
        if (F_Text[FZXNumber] == null)
        {
            F_Text[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("Prefabs" + "/" + "屏幕投影文本")) as GameObject;
            F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
            F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Cube").GetComponent<TextMesh>();
        }
    }

    private void CreateNormalLine()
    {
        NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + NormalLineSuffix + FZXNumber);
        if (NormalLine[FZXNumber] == null)
        {
            NormalLine[FZXNumber] = UnityEngine.Object.Instantiate(Resources.Load("Prefabs" + "/" + "射线实例预设")) as GameObject;
            NormalLine[FZXNumber].name = gmeObjMain.name + NormalLineSuffix + FZXNumber;
            NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
        }
        NormalLine[FZXNumber].transform.position = Hit_Point;
        // Pos0_R lies on the outward normal, so looking at it aligns the marker with the normal
        // through the hit point.
        NormalLine[FZXNumber].transform.LookAt(Pos0_R);
        NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10f);
    }

    private void CreateJiGuang()
    {
        // JiGuangNumber has already been incremented, so this is the next segment, starting at the
        // surface just traced.
        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_ZSL_" + JiGuangNumber);
        if (JiGuangClone[JiGuangNumber] == null)
        {
            JiGuangClone[JiGuangNumber] = UnityEngine.Object.Instantiate(Resources.Load("Prefabs" + "/" + "JiGuangStar")) as GameObject;
            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_ZSL_" + JiGuangNumber;
            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        }
        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
        // It points along the new ray and starts 1000 long; the next loop iteration trims it to
        // the next hit or leaves it at 1000.
        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
    }

    //计算角度的偏差
    public float ReturnColor_a(float angle, float n)//传入射线的入射角
    {
        // In scene 088, the first time the laser pen's local y rotation differs from the stored
        // Angle, the third step runs once and the table is shown; BuZhou3 keeps it from running
        // again.
        if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_088")
        {
            Vector3 euler = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles;
            if (euler.y != Instance088.instance.Angle && !Instance088.instance.BuZhou3)
            {
                phy_zenvano_088.BuZhouSan();
                Instance088.instance._DataCtrl088.Table.SetActive(true);
                Instance088.instance.BuZhou3 = true;
            }
        }
        // Up to 30° the result is twice the angle, so 30° gives 60.
        if (angle <= 30f)//入射角小于30
        {
            return angle * 2;
        }
        float Critical_angle = Mathf.Asin(1 / n) * Mathf.Rad2Deg;//临界角
        // Above 30°, the result runs linearly from 60 at 30° to 255 at the critical angle. For n =
        // 1.5 the critical angle is 41.81°, so 36° gives 60 + 6 · 195 / 11.81 = 159.07.
        return 60 + ((angle - 30) * (195f / (Critical_angle - 30)));
    }

    //射线发射生成预设
    public void RayDetection()
    {
        // The second step's panel, button and arrow are enabled once, on the first traced frame.
        if (!Instance087.instance.BuZhou_two)
        {
            Instance087.instance.phygao087._PanelCurveObject.gameObject.SetActive(true);
            Instance087.instance.phygao087.Btn.gameObject.SetActive(true);
            Instance087.instance.phygao087.huxingjiantou.SetActive(true);
            phy_zenvano_087.BuZhouEr();
            Instance087.instance.BuZhou_two = true;
        }

        ray = new Ray(this.gameObject.transform.position, this.gameObject.transform.forward);
        // The raycasts use ~Mask, so these five layers are skipped and every other layer can be
        // hit.
        Mask = 1 << LayerMask.NameToLayer("ExtractAssets") | 1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Deviation") | 1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("phy_zenvano/IgnoreCast");
        // The counts restart at 0 each frame and grow as ZheSheLine traces; the cleanup below
        // compares them with the previous maxima.
        JiGuangNumber = 0;
        FZXNumber = 0;

        if (Physics.Raycast(ray, out hit, 1000, ~Mask))
        {
            string objName = hit.collider.name;
            // This list omits ObjName_6, which IsZheSheObject accepts, so a first hit on ObjName_6
            // only trims the beam.
            if (objName == ObjName_1 || objName == ObjName_2 || objName == ObjName_3 || objName == ObjName_4 || objName == ObjName_5 || objName.Substring(0, 3) == "JiA")
            {
                // The refractive index is read from the ZheSheLv_S component on the hit collider's
                // parent object.
                GameObject parentObj = hit.collider.gameObject.transform.parent.gameObject;
                ObjZheSheLv_S = parentObj.GetComponent<ZheSheLv_S>();
                N = ObjZheSheLv_S.N;
                ZheSheLine(N, this.gameObject.transform.position);
            }
            else
            {
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }

        //清除射线发射生成预设
        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }
        for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
        {
            UnityEngine.Object.Destroy(JiGuangClone[i]);
        }
        // With no traced surface, slot 200 is destroyed as well.
        if (JiGuangNumber == 0)
        {
            UnityEngine.Object.Destroy(JiGuangClone[200]);
        }
        if (FZXBool)
        {
            ClearAngleObjects(FZXNumber);
        }
        else
        {
            ClearAngleObjects(0);
        }
    }

    //清楚反射光线 和 法线夹角  折射光线 和 法线夹角对象
    private void ClearAngleObjects(int end)
    {
        // Index 0 is never destroyed; FZXNumber is incremented before the first arc is made, so
        // arcs and labels start at index 1.
        for (int i = FZXNumberEnd; i > end; i--)
        {
            UnityEngine.Object.Destroy(AngleLine_R[i]);
            UnityEngine.Object.Destroy(AngleLine_F[i]);
            UnityEngine.Object.Destroy(NormalLine[i]);
            UnityEngine.Object.Destroy(R_Text[i]);
            UnityEngine.Object.Destroy(F_Text[i]);
        }
    }

    /// <summary>
    /// Samples the arc at evenly spaced t values, with t = i / LineSize. For LineSize 20 that gives
    /// 0, 0.05, …, 1, so the line runs from controlPoints_R[0] to controlPoints_R[2].
    /// </summary>
    private void Subline_R()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = (float)i / (float)LineSize;
            Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints_R[0], controlPoints_R[1], controlPoints_R[2]);

            AngleLineRenderer_R[FZXNumber].SetPosition(i, point);
        }
    }

    private void Subline_F()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = (float)i / (float)LineSize;
            Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints_F[0], controlPoints_F[1], controlPoints_F[2]);

            AngleLineRenderer_F[FZXNumber].SetPosition(i, point);
        }
    }

    //起始位置  结束位置
    private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // B(t) = (1-t)²·p0 + 2(1-t)t·p1 + t²·p2. The curve passes through p0 and p2 but only bends
        // toward p1; at t = 0.5 it is 0.25·p0 + 0.5·p1 + 0.25·p2.
        float oneMinusT = 1 - t;
        float tSquared = t * t;
        Vector3 p = oneMinusT * oneMinusT * p0;
        p += 2 * oneMinusT * t * p1;
        p += tSquared * p2;
        return p;
    }

    //FZX 按钮
    public void FZXOFF_ON()
    {
        FZXBool = !FZXBool;
    }

    //清楚光线...给特定值是无限激光，给非特定值是清楚光线
    public void CleanGuangXian(int Num)
    {
        //循环终止长度调整
        if (FZXNumberEnd < Num)
        {
            FZXNumberEnd = Num;
        }
        //清楚激光
        for (int i = JiGuangNumberEnd; i > Num; i--)
        {
            UnityEngine.Object.Destroy(JiGuangClone[i]);
        }
        //清楚反射光线 和 法线夹角  折射光线 和 法线夹角对象
        if (FZXBool)
        {
            ClearAngleObjects(Num);
        }
        else
        {
            ClearAngleObjects(0);
        }
    }

    public float ReturnZheSheLv()//返回折射率
    {
        // Snell's ratio sin i / sin r from the last first-surface trace, the only place Angle_R
        // and Angle_Z are set. For 45° and 28.13° it gives 0.7071 / 0.4714 = 1.5. It returns 0
        // while either angle is 0.
        if (Angle_R != 0f && Angle_Z != 0f)
        {
            return Mathf.Sin(Angle_R * Mathf.PI / 180) / Mathf.Sin(Angle_Z * Mathf.PI / 180);
        }
        return 0;
    }
}
