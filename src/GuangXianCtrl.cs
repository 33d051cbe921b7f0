/*
 * Traces a laser beam from this object through lenses and draws it as a chain of stretched segment
 * objects. At each surface it can also draw angle arcs, a normal line and degree labels.
 * RayDetection is the entry point: it builds the ray from this object's forward axis, reads the
 * ZheSheLv_S value from the first lens it hits and passes that value to ZheSheLine. ZheSheLine
 * then raycasts hit after hit, bending the ray where it enters and leaves the lens or reflecting
 * it inside. Both methods share the ray, the hit, the counters and the object arrays as fields, so
 * ZheSheLine depends on RayDetection having set ray and Mask and reset the counters first. Objects
 * are found or created by a name with a per-instance suffix so repeat calls reuse them, and
 * RayDetection and CleanGuangXian destroy the ones indexed above the current count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GuangXianCtrl : MonoBehaviour {
    // Declarations the script uses and no file held (the three points of each curved angle mark).
    Vector3 AngleRay_F;
    Vector3 AngleRay_R;
    /// <summary>
    /// Point and normal of the surface handled last; the next pass measures segment length from
    /// Hit_Point and places its marks there.
    /// </summary>
    Vector3 Hit_Point;
    Vector3 OldNormal;
    /// <summary>
    /// Origin of the next ray. It is nudged just past the surface unless the beam reflected
    /// internally.
    /// </summary>
    Vector3 Ray_star;
    /// <summary>
    /// Current beam direction carried from one surface to the next inside ZheSheLine. The lowercase
    /// indirection below is only used for the extra reflected line.
    /// </summary>
    Vector3 inDirection;
    Vector3 indirection;
    Vector3 Pos0_R, Pos1_R, Pos2_R;
    Vector3 Pos0_F, Pos1_F, Pos2_F;
    /// <summary>
    /// Three control points for the quadratic Bezier arcs. ZheSheLine fills them just before it
    /// calls Subline_R or Subline_F.
    /// </summary>
    Vector3[] controlPoints_R = new Vector3[3];
    Vector3[] controlPoints_F = new Vector3[3];
    private GameObject ParentGamobj;
    public float scale;//设置光的宽度;
    private ZheSheLv_S ObjZheSheLv_S;
    //克隆生成的光，会改变
    private GameObject[] JiGuangClone;
 
    /// <summary>
    /// Distance to the current hit. It stretches the current segment and also sizes the angle
    /// marks.
    /// </summary>
    private float length;//计算光的长度
    private float angle;//折射光对应的角度
    public float Angle_R, Angle_Z,N;//(float)反射角，折射角，折射率.
    public int nReflections;
   
    /// <summary>
    /// JiGuangNumber counts beam segments and FZXNumber counts surfaces with marks; both restart at
    /// 0 on each RayDetection call. The two End fields keep the highest counts reached, so leftover
    /// objects above the current count can be destroyed.
    /// </summary>
    private int JiGuangNumber, FZXNumber, JiGuangNumberEnd, FZXNumberEnd;
    private string Hit_name,Hit_father;
    public bool FZXBool;
    private bool IsQuanFanShe;
    /// <summary>
    /// Rays out of Hit_Point along the normal, along the incoming beam, along the outgoing beam and
    /// along the two half-angle directions. Points taken along them place the arc control points
    /// and the labels.
    /// </summary>
    private Ray Normal_Ray,R_Half_Ray, R_Ray, F_Half_Ray, F_Ray;//光线构造 
    /// <summary>
    /// Number of Bezier steps. Subline_R and Subline_F write LineSize+1 vertices into a renderer
    /// sized to 21.
    /// </summary>
    private int LineSize;  //贝塞尔曲线取点个数
    //角度指示线 
    private GameObject[] AngleLine_R, AngleLine_F;
    //法线
    private GameObject[] NormalLine;
    //角度指示文字
    private GameObject[] R_Text, F_Text;
    private TextMesh[] R_text, F_text;
    private LineRenderer[] AngleLineRenderer_R, AngleLineRenderer_F; //贝塞尔曲线；
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Layers the raycasts exclude, because every raycast passes ~Mask.
    /// </summary>
    private LayerMask Mask;
    private GameObject gmeObjMain;
    private bool CanClear;
    /// <summary>
    /// Angle between the beam and the surface normal minus 90, used only for the extra reflected
    /// line.
    /// </summary>
    public float rusheangle;
    private Ray Newray;
    public float Angle;

    /// <summary>
    /// Index 0 of JiGuangClone is this object itself, so the first segment is the emitter.
    /// </summary>
    private void Awake()
    {
        Scene scene = SceneManager.GetActiveScene();
        nReflections = 1; 
        gmeObjMain = gameObject;
        // Appends a global running number to this object's name. Every segment, arc and label name
        // starts with this name, which keeps GameObject.Find lookups separate for each emitter.
        gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        if (scene.name == "phy_zenvano_088")
        {
            // In that scene the emitter is aimed at the same point ZheSheLine forces for hits on
            // M_JiaoDu_R.
            transform.LookAt(new Vector3(0f, 0.0138f, 0f));
        }
    }

    // Use this for initialization
    void Start()
    {
        // Parent for every object created later; Lab3D.GetRootGameObjectFormChild picks it from
        // this object's hierarchy.
        ParentGamobj = Lab3D.GetRootGameObjectFormChild(gameObject, 1);
    }

    // Update is called once per frame
    void Update()
    {
    }

    //绘制折射线
    public void ZheSheLine(float ZSL, Vector3 StarPos)
    {
        // Loop control: each successful pass adds 1 to nReflections at its end, and continue skips
        // that step. So tracing stops at the first pass that misses, hits a collider outside the
        // accepted names, or hits the same collider twice in a row.
        nReflections = 1;
        for (int reflection = 0; reflection < nReflections; reflection++)
        {
            // Pass 0 is the entry into the lens; every later pass treats the hit as a face the
            // beam leaves or reflects from inside.
            if (reflection == 0)
            {
                if (!Physics.Raycast(ray, out hit, 1000f, ~Mask))
                {
                    continue;
                }
                string hitName = hit.collider.name;
                // Only lens colliders listed here are traced. Any other hit ends tracing at once
                // on pass 0.
                if (!(hitName == "J_BanJing" || hitName == "M_JiaoDu_R" || hitName == "M_BanJing_R"
                    || hitName == "" || hitName == "" || hitName == "" || hitName.Substring(0, 3) == ""))
                {
                    continue;
                }
                if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_088" && hit.collider.name == "M_JiaoDu_R")
                {
                    // For this scene and collider, the hit is snapped to the fixed point the
                    // emitter aims at in Awake.
                    hit.point = new Vector3(0f, 0.0138f, 0f);
                }
                // Stretches the current segment along its z axis so it ends exactly at the hit.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                //方向向量->入射线方向向量
                Vector3 toStart = StarPos - hit.point;
                // Entry bending by Snell's law: sin(refracted) = sin(incident) / ZSL. Example: 30°
                // incidence with ZSL 1.5 gives 0.5/1.5 = 0.333, so the refracted angle is 19.47°.
                float sinIn = Mathf.Sin(Vector3.Angle(toStart, hit.normal) * Mathf.Deg2Rad);
                float refractAngle = Mathf.Asin(sinIn / ZSL) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(toStart, hit.normal);
                Angle_Z = refractAngle;
                // In the example, angle = 30 − 19.47 = 10.53°. RotateTowards turns the incoming
                // direction that far toward the inward normal, which gives the refracted
                // direction.
                angle = Vector3.Angle(toStart, hit.normal) - refractAngle;
                inDirection = Vector3.RotateTowards(-toStart, -hit.normal, angle * Mathf.Deg2Rad, 0f);
                // Starts the next ray 0.0001 beyond the hit along the old ray, so the next raycast
                // begins past the surface it just crossed.
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                Hit_name = hit.collider.name;
                // Both counters advance before the new objects are created, so marks for the first
                // surface use index 1 and segment index 1 starts here.
                JiGuangNumber++;
                FZXNumber++;
                // For colliders whose first three characters match this prefix the beam goes on
                // unbent along its original direction.
                if (hit.collider.name.Substring(0, 3) == "")
                {
                    ray = new Ray(Ray_star, -toStart);
                }
                else
                {
                    ray = new Ray(Ray_star, inDirection);
                }

                // Only this scene draws the angle arcs, normal line and labels.
                if (SceneManager.GetActiveScene().name == "phy_zenvano_087")
                {
                    // AngleRay_R lies halfway between the incoming beam and the normal; AngleRay_F
                    // lies halfway between the refracted beam and the inward normal.
                    AngleRay_R = Vector3.RotateTowards(toStart, OldNormal, Vector3.Angle(toStart, OldNormal) * Mathf.Deg2Rad / 2f, 0f);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -OldNormal, refractAngle / 2f * Mathf.Deg2Rad, 0f);
                    Normal_Ray = new Ray(Hit_Point, OldNormal);
                    R_Half_Ray = new Ray(Hit_Point, AngleRay_R);//生成一条新的射线
                    R_Ray = new Ray(Hit_Point, toStart);
                    F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                    F_Ray = new Ray(Hit_Point, inDirection);
                    // Hit_Point was set to hit.point just above, so this distance is 0 here and
                    // the clamps below fall to their minimums, for example 0.04 for Pos0_F.
                    float textDistance = Vector3.Distance(Hit_Point, hit.point);
                    // The reflected-side arc goes from a point on the normal, through a point on
                    // the bisector, to a point on the incoming beam. Its radius is length/8 kept
                    // within 0.01–0.1, so a 0.4 beam gives 0.05.
                    Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
                    Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f));
                    Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
                    // A negative distance puts the refracted-side arc's start on the inward side
                    // of the normal.
                    Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(textDistance * 100, 0.04f, 0.1f));
                    Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(textDistance * 120, 0.042f, 0.11f));
                    Pos2_F = F_Ray.GetPoint(Mathf.Clamp(textDistance * 100, 0.04f, 0.1f));

                    // Reuses an arc with the same per-instance name if one exists, so repeat
                    // traces do not stack duplicates.
                    AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                    if (AngleLine_R[FZXNumber] == null)
                    {
                        AngleLine_R[FZXNumber] = Instantiate(Resources.Load("prefab/BezierLineS")) as GameObject;
                        AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                        AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                    // 21 vertices match the LineSize+1 points that Subline_R writes.
                    AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                    controlPoints_R[0] = Pos0_R;
                    controlPoints_R[1] = Pos1_R;
                    controlPoints_R[2] = Pos2_R;
                    Subline_R();

                    R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "R_Text" + FZXNumber);
                    if (R_Text[FZXNumber] == null)
                    {
                        R_Text[FZXNumber] = Instantiate(Resources.Load("prefab/AngleTxtTM")) as GameObject;
                        R_Text[FZXNumber].name = gmeObjMain.name + "R_Text" + FZXNumber;
                        // The TextMesh reference is only picked up when the label is created, so
                        // the array entry must stay set while the label is being reused.
                        R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "fushu_").GetComponent<TextMesh>();
                    }
                    // The label sits 0.02 beyond the arc's middle control point along the
                    // bisector.
                    R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.02f);
                    if (R_Text[FZXNumber].transform.parent == null)
                    {
                        R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    // Labels face toward the hit point for most accepted colliders and away from
                    // it for J_BanJing.
                    if (hit.collider.name == "M_JiaoDu_R")
                    {
                        R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "J_BanJing")
                    {
                        R_Text[FZXNumber].transform.forward = R_Text[FZXNumber].transform.position - hit.point;
                    }
                    if (hit.collider.name == "M_BanJing_R")
                    {
                        R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "")
                    {
                        R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                    }
                    R_text[FZXNumber].text = Angle_R.ToString("f1") + "°";

                    // The refracted-side arc follows the same find-or-create steps as the
                    // reflected-side arc, under its own name prefix.
                    AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                    if (AngleLine_F[FZXNumber] == null)
                    {
                        AngleLine_F[FZXNumber] = Instantiate(Resources.Load("prefab/BezierLineF")) as GameObject;
                        AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                        AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                    AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                    controlPoints_F[0] = Pos0_F;
                    controlPoints_F[1] = Pos1_F;
                    controlPoints_F[2] = Pos2_F;
                    Subline_F();

                    F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                    if (F_Text[FZXNumber] == null)
                    {
                        F_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                        F_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                        F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "fushu_").GetComponent<TextMesh>();
                    }
                    F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(textDistance * 120, 0.022f, 0.11f) + 0.05f);
                    if (F_Text[FZXNumber].transform.parent == null)
                    {
                        F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    if (hit.collider.name == "M_JiaoDu_R")
                    {
                        F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "J_BanJing")
                    {
                        F_Text[FZXNumber].transform.forward = F_Text[FZXNumber].transform.position - hit.point;
                    }
                    if (hit.collider.name == "M_BanJing_R")
                    {
                        F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "")
                    {
                        F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                    }
                    // Shows the entry refraction angle, for example 19.5° in the 30°/1.5 case.
                    F_text[FZXNumber].text = Angle_Z.ToString("f1") + "°";

                    NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine" + FZXNumber);
                    if (NormalLine[FZXNumber] == null)
                    {
                        NormalLine[FZXNumber] = Instantiate(Resources.Load("prefab/AngleBZ1")) as GameObject;
                        NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine" + FZXNumber;
                        NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    // The normal marker is placed at the hit and turned toward Pos0_R, which lies
                    // on the normal, then stretched along z.
                    NormalLine[FZXNumber].transform.position = hit.point;
                    NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                    NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10);
                }
            }
            else
            {
                // A miss after the first pass means the beam has left the lens into empty space,
                // so the current segment is set to the full raycast range of 1000.
                if (!Physics.Raycast(ray, out hit, 1000f, ~Mask))
                {
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                    continue;
                }
                string hitName = hit.collider.name;
                if (!(hitName == "J_BanJing" || hitName == "M_JiaoDu_R" || hitName == "M_BanJing_R"
                    || hitName == "" || hitName == "" || hitName == "" || hitName.Substring(0, 3) == ""))
                {
                    // A collider outside the accepted names stops the beam there: the segment is
                    // cut to the hit and tracing ends.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    continue;
                }
                // Hitting the same collider as on the last pass ends tracing.
                if (Hit_name == hit.collider.name)
                {
                    continue;
                }
                // Segment length runs from the previous surface point to this hit.
                length = Vector3.Distance(Hit_Point, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                // sinIn is the sine of the internal incidence angle. Angle keeps that sine (not
                // degrees) from the first exit face only.
                float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                if (reflection == 1)
                {
                    Angle = sinIn;
                }
                // Leaving the lens multiplies by ZSL: 19.47° inside with 1.5 gives sin 0.5, so h =
                // 30° and angle = 10.53°. When sinIn*ZSL exceeds 1, h and angle are NaN, but only
                // the total-reflection branch runs then, and it does not use them.
                float h = Mathf.Asin(sinIn * ZSL) * Mathf.Rad2Deg;
                angle = h - Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                R_Ray = new Ray(hit.point, -inDirection);
                // Total internal reflection: with ZSL 1.5, a 45° internal angle gives 0.707*1.5 =
                // 1.06, which is above 1.
                if (sinIn * ZSL > 1f)
                {
                    //全反射
                    IsQuanFanShe = true;
                    // The direction starts 180−θ from the normal. Turning it 180−2θ toward the
                    // normal leaves it θ from the normal on the other side, which mirrors it back
                    // into the lens.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0f);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2 * (90 - Mathf.Asin(sinIn) * Mathf.Rad2Deg) + Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0f);
                    AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 * Mathf.Deg2Rad, 0f);
                }
                else if (sinIn * ZSL != 1f)
                {
                    IsQuanFanShe = false;
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0f);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 + angle) * Mathf.Deg2Rad, 0f);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, h / 2 * Mathf.Deg2Rad, 0f);
                    if (SceneManager.GetActiveScene().name == "phy_zenvano_088")
                    {
                        //克隆折射线
                        if (JiGuangClone[200] == null)
                        {
                            JiGuangClone[200] = Instantiate(Resources.Load("")) as GameObject;
                            JiGuangClone[200].name = gmeObjMain.name + "_ZhesheLine";
                            JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
                        }
                        else
                        {
                            JiGuangClone[200].SetActive(true);
                        }
                        JiGuangClone[200].transform.position = hit.point;
                        // Example: a beam at 150° from the normal gives rusheangle 60. Turning it
                        // 120° toward the normal leaves it 30° from the normal, which is the
                        // mirror image across the surface.
                        rusheangle = Vector3.Angle(JiGuangClone[JiGuangNumber].transform.forward, hit.normal) - 90f;
                        indirection = Vector3.RotateTowards(JiGuangClone[JiGuangNumber].transform.forward, hit.normal, rusheangle * 2 * Mathf.Deg2Rad, 0f);
                        Newray = new Ray(hit.point, indirection);
                        JiGuangClone[200].transform.LookAt(Newray.GetPoint(1));
                        JiGuangClone[200].transform.localScale = new Vector3(scale, scale, 1000);
                        // The alpha comes from ReturnColor_a on a 0–255 scale: 90−60 = 30 in the
                        // example returns 60, which gives alpha 60/255.
                        JiGuangClone[200].GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f, ReturnColor_a(90 - rusheangle, N) / 255f);
                    }
                }
                // An internally reflected ray starts from the hit itself because it heads back
                // into the lens; a ray that leaves is nudged 0.0001 past the surface.
                if (IsQuanFanShe)
                {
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
                // The next pass raycasts along the new direction.
                ray = new Ray(Ray_star, inDirection);

                if (SceneManager.GetActiveScene().name == "phy_zenvano_087")
                {
                    Normal_Ray = new Ray(Hit_Point, OldNormal);
                    R_Half_Ray = new Ray(Hit_Point, AngleRay_R);//生成一条新的射线
                    F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                    F_Ray = new Ray(Hit_Point, inDirection);
                    // Hit_Point was just set to hit.point, so k is 0 and becomes 0.5. That makes
                    // k/8 = 0.0625, k/7 ≈ 0.071, and k*120 = 60, which is clamped to 0.11.
                    float k = Vector3.Distance(Hit_Point, hit.point);
                    if (k == 0)
                    {
                        k = 0.5f;
                    }
                    Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
                    Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.032f, 0.1f));
                    // R_Ray here points back along the beam as it arrived, set a few lines above.
                    Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
                    // For total reflection the refracted-side arc starts on the outward normal,
                    // because the outgoing beam stays on the same side as the incoming one.
                    if (IsQuanFanShe)
                    {
                        Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(k / 8, 0.04f, 0.1f));
                    }
                    else
                    {
                        Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(k / 8, 0.04f, 0.1f));
                    }
                    Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(k / 7, 0.042f, 0.11f));
                    Pos2_F = F_Ray.GetPoint(Mathf.Clamp(k / 8, 0.04f, 0.1f));

                    AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                    if (AngleLine_R[FZXNumber] == null)
                    {
                        AngleLine_R[FZXNumber] = Instantiate(Resources.Load("prefab/BezierLineS")) as GameObject;
                        AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                        AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                    AngleLineRenderer_R[FZXNumber].SetVertexCount(21);
                    controlPoints_R[0] = Pos0_R;
                    controlPoints_R[1] = Pos1_R;
                    controlPoints_R[2] = Pos2_R;
                    Subline_R();

                    R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "R_Text" + FZXNumber);
                    if (R_Text[FZXNumber] == null)
                    {
                        R_Text[FZXNumber] = Instantiate(Resources.Load("prefab/AngleTxtTM")) as GameObject;
                        R_Text[FZXNumber].name = gmeObjMain.name + "R_Text" + FZXNumber;
                        R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "fushu_").GetComponent<TextMesh>();
                    }
                    R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.03f);
                    if (R_Text[FZXNumber].transform.parent == null)
                    {
                        R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    // At exit faces the label direction for J_BanJing and M_JiaoDu_R is the
                    // reverse of the entry case.
                    if (hit.collider.name == "J_BanJing")
                    {
                        R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "M_JiaoDu_R")
                    {
                        R_Text[FZXNumber].transform.forward = R_Text[FZXNumber].transform.position - hit.point;
                    }
                    if (hit.collider.name == "M_BanJing_R")
                    {
                        R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "")
                    {
                        R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                    }
                    // Label text in degrees for the internal incidence angle.
                    R_text[FZXNumber].text = (Mathf.Asin(sinIn) * Mathf.Rad2Deg).ToString("f1") + "°";

                    AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                    if (AngleLine_F[FZXNumber] == null)
                    {
                        AngleLine_F[FZXNumber] = Instantiate(Resources.Load("prefab/BezierLineF")) as GameObject;
                        AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                        AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                    AngleLineRenderer_F[FZXNumber].SetVertexCount(21);
                    controlPoints_F[0] = Pos0_F;
                    controlPoints_F[1] = Pos1_F;
                    controlPoints_F[2] = Pos2_F;
                    Subline_F();

                    F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "" + FZXNumber);
                    if (F_Text[FZXNumber] == null)
                    {
                        F_Text[FZXNumber] = Instantiate(Resources.Load("")) as GameObject;
                        F_Text[FZXNumber].name = gmeObjMain.name + "" + FZXNumber;
                        F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "fushu_").GetComponent<TextMesh>();
                    }
                    F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(k * 120, 0.022f, 0.11f));
                    if (F_Text[FZXNumber].transform.parent == null)
                    {
                        F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    if (hit.collider.name == "J_BanJing")
                    {
                        F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "M_JiaoDu_R")
                    {
                        F_Text[FZXNumber].transform.forward = F_Text[FZXNumber].transform.position - hit.point;
                    }
                    if (hit.collider.name == "M_BanJing_R")
                    {
                        F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                    }
                    if (hit.collider.name == "")
                    {
                        F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                    }
                    // Total reflection labels the outgoing side with the same angle as the
                    // incoming one; otherwise it shows the exit refraction angle h.
                    if (IsQuanFanShe)
                    {
                        F_text[FZXNumber].text = (Mathf.Asin(sinIn) * Mathf.Rad2Deg).ToString("f1") + "°";
                    }
                    else
                    {
                        F_text[FZXNumber].text = h.ToString("f1") + "°";
                    }

                    NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine" + FZXNumber);
                    if (NormalLine[FZXNumber] == null)
                    {
                        NormalLine[FZXNumber] = Instantiate(Resources.Load("prefab/AngleBZ1")) as GameObject;
                        NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine" + FZXNumber;
                        NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    NormalLine[FZXNumber].transform.position = Hit_Point;
                    NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                    NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10);
                }
            }

            // Each pass ends by finding or creating the next numbered segment at the surface
            // point, aimed along the new ray. It starts 1000 long, and the next pass cuts it to
            // its hit.
            JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "" + JiGuangNumber);
            if (JiGuangClone[JiGuangNumber] == null)
            {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("prefab/Lizi")) as GameObject;
                JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "" + JiGuangNumber;
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
            if (reflection > 0 && SceneManager.GetActiveScene().name == "phy_zenvano_088")
            {
                if (JiGuangClone[200] == null)
                {
                    JiGuangClone[200] = Instantiate(Resources.Load("")) as GameObject;
                    JiGuangClone[200].name = gmeObjMain.name + "_ZhesheLine";
                    JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
                }
                // In that scene, segments after the first get the complement of slot 200's alpha:
                // 60/255 there gives 195/255 here.
                JiGuangClone[JiGuangNumber].GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f, (255f - JiGuangClone[200].GetComponent<MeshRenderer>().material.color.a * 255f) / 255f);
            }
            nReflections++;
        }
    }

    //"矢量射线"碰撞检测
    public void RayDetection()
    {
        // One-time step change, guarded by the flag it sets, that reveals the scene's curve panel,
        // button and arrow.
        if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_087" && !Instance087.instance.BuZhou_two)
        {
            Instance087.instance.phygao087._PanelCurveObject.gameObject.SetActive(true);
            Instance087.instance.phygao087.Btn.gameObject.SetActive(true);
            Instance087.instance.phygao087.huxingjiantou.SetActive(true);
            TiShiCtrl.instance.BuZhouMess("", "");
            Instance087.instance.BuZhou_two = true;
        }
        if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_088" && !Instance088.instance.BuZhou2)
        {
            // Records the laser pen's current yaw; ReturnColor_a later compares against it to
            // detect the first rotation.
            Instance088.instance.Angle = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles.y;
            Instance088.instance.BuZhou2 = true;
            Instance088.instance.phygao088.huxinjiantou.SetActive(true);
            TiShiCtrl.instance.BuZhouMess("", "");
        }
        //"模拟条-对象射线"
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
        // Collects the layers that every raycast in this component skips.
        Mask = 1 << LayerMask.NameToLayer("") | 1 << LayerMask.NameToLayer("") | 1 << LayerMask.NameToLayer("")
            | 1 << LayerMask.NameToLayer("") | 1 << LayerMask.NameToLayer("");
        JiGuangNumber = 0;
        FZXNumber = 0;
        // Only the first hit decides whether tracing runs at all. The lens component is read from
        // the hit collider's parent.
        if (Physics.Raycast(ray, out hit, 1000f, ~Mask))
        {
            string hitName = hit.collider.name;
            if (hitName == "J_BanJing" || hitName == "M_JiaoDu_R" || hitName == "M_BanJing_R"
                || hitName == "" || hitName == "" || hitName.Substring(0, 3) == "")
            {
                GameObject lens = hit.collider.gameObject.transform.parent.gameObject;
                ObjZheSheLv_S = lens.GetComponent<ZheSheLv_S>();
                N = ObjZheSheLv_S.N;
                ZheSheLine(N, gameObject.transform.position);//绘制折射线
            }
            else
            {
                // A non-lens hit cuts the emitter's own segment at the hit point, and a miss
                // stretches it to 1000.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }

        // The End counters only grow, so after a long trace a shorter one still reaches back to
        // destroy the extra objects.
        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }
        // Destroys segments above the current count; index JiGuangNumber itself is the live last
        // segment.
        for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
        {
            Destroy(JiGuangClone[i]);
        }
        // No segment beyond the emitter means no lens was traced, so slot 200 is removed.
        if (JiGuangNumber == 0)
        {
            Destroy(JiGuangClone[200]);
        }
        // FZXBool keeps marks 1..FZXNumber; when it is false, all marks from FZXNumberEnd down to
        // 1 are destroyed. Index 0 is never used for marks.
        if (FZXBool)
        {
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
            {
                Destroy(AngleLine_R[i]);
            }
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
            {
                Destroy(AngleLine_F[i]);
            }
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
            {
                Destroy(NormalLine[i]);
            }
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
            {
                Destroy(R_Text[i]);
            }
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
            {
                Destroy(F_Text[i]);
            }
        }
        else
        {
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(AngleLine_R[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(AngleLine_F[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(NormalLine[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(R_Text[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(F_Text[i]);
            }
        }
    }

    //绘制二次贝塞尔曲线("初始线-控制点1-目的线")
    void Subline_R()
    {
        // Samples t from 0 to 1 in LineSize steps; vertex j goes at t = j/LineSize. Writes go into
        // the renderer at the current FZXNumber.
        for (int j = 0; j <= LineSize; j++)
        {
            float t = (float)j / LineSize;
            Vector3 BesPos = CalculateQuadraticBezierPoint(t, controlPoints_R[0], controlPoints_R[1], controlPoints_R[2]);
            AngleLineRenderer_R[FZXNumber].SetPosition(j, BesPos);
        }
    }
    //绘制折射光的贝塞尔曲线
    void Subline_F()
    {
        for (int j = 0; j <= LineSize; j++)
        {
            float t = (float)j / LineSize;
            Vector3 BesPos = CalculateQuadraticBezierPoint(t, controlPoints_F[0], controlPoints_F[1], controlPoints_F[2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(j, BesPos);
        }
    }
    //二次贝塞尔曲线上的点
    private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // B(t) = (1−t)²p0 + 2(1−t)t·p1 + t²p2. At t = 0.5 that is 0.25p0 + 0.5p1 + 0.25p2; the
        // curve passes through p0 and p2 but only bends toward p1.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        Vector3 p = uu * p0;
        p += 2 * u * t * p1;
        p += tt * p2;
        return p;
    }
    //折射光的开关
    public void FZXOFF_ON()
    {
        // Takes effect at the next RayDetection or CleanGuangXian call, which choose what to
        // destroy by this flag.
        FZXBool = !FZXBool;
    }
    public void CleanGuangXian(int Num)
    {
        // Raises FZXNumberEnd to at least Num before the clean-up loops, so marks up to Num are
        // covered.
        if (FZXNumberEnd < Num)
        {
            FZXNumberEnd = Num;
        }
        // Segments and, when FZXBool is set, marks above Num are destroyed; Num and below stay.
        for (int i = JiGuangNumberEnd; i > Num; i--)
        {
            Destroy(JiGuangClone[i]);
        }
        if (FZXBool)
        {
            //清理所有反射光线上的物体
            for (int i = FZXNumberEnd; i > Num; i--)
            {
                Destroy(AngleLine_R[i]);
            }
            for (int i = FZXNumberEnd; i > Num; i--)
            {
                Destroy(AngleLine_F[i]);
            }
            for (int i = FZXNumberEnd; i > Num; i--)
            {
                Destroy(NormalLine[i]);
            }
            for (int i = FZXNumberEnd; i > Num; i--)
            {
                Destroy(R_Text[i]);
            }
            for (int i = FZXNumberEnd; i > Num; i--)
            {
                Destroy(F_Text[i]);
            }
        }
        else
        {
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(AngleLine_R[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(AngleLine_F[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(NormalLine[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(R_Text[i]);
            }
            for (int i = FZXNumberEnd; i > 0; i--)
            {
                Destroy(F_Text[i]);
            }
        }
    }

    /// <summary>
    /// 根据 入射角和折射角 算出 折射率
    /// </summary>
    public float ReturnZheSheLv()
    {
        // Snell ratio from the stored angles: sin 30° / sin 19.47° = 0.5/0.333 = 1.5. Returns 0
        // when either angle is 0, which avoids dividing by sin 0.
        if (Angle_R != 0 && Angle_Z != 0)
        {
            return Mathf.Sin(Angle_R * Mathf.Deg2Rad) / Mathf.Sin(Angle_Z * Mathf.Deg2Rad);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 根据 折射角 生成出 A值
    /// 传入 P-N的入射角
    /// return A值
    /// </summary>
    public float ReturnColor_a(float angle,float n) {
        if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_088")
        {
            Vector3 angle89 = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles;
            // Fires once, when the laser pen's yaw first differs from the value recorded in
            // RayDetection; BuZhou3 blocks repeats.
            if (angle89.y != Instance088.instance.Angle && !Instance088.instance.BuZhou3)
            {
                TiShiCtrl.instance.BuZhouMess("步骤1", "旋转激光笔，调整光的入射角为30度");
                Instance088.instance._DataCtrl088.Table.SetActive(true);
                Instance088.instance.BuZhou3 = true;
            }
        }
        // Maps an angle to 0–255: up to 30° it is doubled, so 30 gives 60. Above that it rises
        // linearly from 60 and reaches 255 at asin(1/n).
        if (angle <= 30)
        {
            return angle * 2;
        }
        // Example with n = 1.5: asin(1/1.5) = 41.81°. Then 35° gives 60 + 5 × 195/11.81 ≈ 142.6.
        float shineJiaoMax = Mathf.Asin(1/n) * Mathf.Rad2Deg;
        return 60+(angle-30) *(195f /(shineJiaoMax-30f));
    }
}
