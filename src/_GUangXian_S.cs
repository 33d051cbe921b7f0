/*
 * Traces a beam from this object along its forward axis through objects whose colliders carry
 * specific names, bending it on entry and bending or totally reflecting it on exit. The refractive
 * index comes from a ZheSheLv_S component on the hit collider's parent. Each frame Update calls
 * RayDetection, which resets the segment counters and hands the first hit to ZheSheLine.
 * ZheSheLine walks the path segment by segment, stretching beam objects, drawing angle arcs,
 * labels and normal lines, and building the next ray. The counters index parallel arrays that
 * GrowArrays enlarges before use, and RayDetection then destroys objects past the counts reached
 * this frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class _GUangXian_S : MonoBehaviour {

    /// <summary>
    /// Parent for every beam, arc, label and normal object created here; it is assigned in Start.
    /// </summary>
    GameObject ParentGamobj;

    /// <summary>
    /// X and Y scale of each beam segment; the Z scale carries the segment length.
    /// </summary>
    public float scale;

    ZheSheLv_S ObjZheSheLv_S;
    /// <summary>
    /// Beam segment objects indexed by JiGuangNumber; slot 0 is this object itself, later slots are
    /// instantiated clones.
    /// </summary>
    GameObject[] JiGuangClone;
    float length;
    /// <summary>
    /// Deviation in degrees by which the travel direction is turned at a refraction.
    /// </summary>
    float angle;
    /// <summary>
    /// Incidence angle at the entry surface, in degrees.
    /// </summary>
    float Angle_R;
    /// <summary>
    /// Refraction angle at the entry surface, in degrees.
    /// </summary>
    float Angle_Z;
    float N;
    /// <summary>
    /// Loop bound for ZheSheLine; it grows by one after each completed segment.
    /// </summary>
    public int nReflections;
    int JiGuangNumber,FZXNumber;//射线的编号
    /// <summary>
    /// Highest counts ever reached; they never decrease, so cleanup always scans from the top down.
    /// </summary>
    int JiGuangNumberEnd, FZXNumberEnd;//射线的编号，射线 结束 或 目标物本身的编号
    /// <summary>
    /// Name of the collider hit by the previous segment; hitting the same name again ends the
    /// trace.
    /// </summary>
    string Hit_name;
    string Hit_father;
    public bool FZXBool;
    /// <summary>
    /// Only assigned in the exit-surface branch, so when neither branch there runs it keeps its
    /// last value.
    /// </summary>
    bool IsQuanFanShe = true;//全反射 默认 true
    Ray Normal_Ray;
    Ray R_Half_Ray;//入射线 半根射线
    Ray R_Ray;//入射线 反射线
    Ray F_Half_Ray;//反射线 半根
    Ray F_Ray;//反射线
    /// <summary>
    /// Number of Bezier intervals per arc; each arc therefore has LineSize + 1 vertices.
    /// </summary>
    int LineSize = 20;
    GameObject[] AngleLine_R;
    GameObject[] AngleLine_F;
    GameObject[] NormalLine;
    GameObject[] R_Text;
    GameObject[] F_Text;
    /// <summary>
    /// Cached text components, assigned only when the label object is first instantiated.
    /// </summary>
    TextMesh[] R_text;
    TextMesh[] F_text;

    LineRenderer[] AngleLineRenderer_R;
    LineRenderer[] AngleLineRenderer_F;

#pragma warning disable CS0649
    /// <summary>
    /// Current ray shared by RayDetection and ZheSheLine; each iteration casts the ray built at the
    /// end of the previous one.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Layers to skip; the raycasts pass ~Mask, so these layers are ignored.
    /// </summary>
    LayerMask Mask;
#pragma warning restore CS0649

    GameObject gmeObjMain; 
    void Awake()
    {
        nReflections = 1;
        gmeObjMain = this.gameObject;
        // Appends an incrementing static counter so every instance gets a distinct name, which
        // keeps the name-based helper lookups from colliding.
        gmeObjMain.name = base.gameObject.name + Lab3D.ObjNameNO++;
        // With both counters at 0 this sizes every array to 1, so slot 0 exists for this object.
        GrowArrays();
        JiGuangClone[JiGuangNumber] = gmeObjMain;
    }

    void Start()
    {
        ParentGamobj= Lab3D.GetRootGameObjectFormChild(this.gameObject, 1);
    }

    void Update () {
        RayDetection();
    }

    public void ZheSheLine(float ZSL, Vector3 StarPos)
    {
        nReflections = 1;
        // Every continue skips the increment at the bottom, so i reaches nReflections and the loop
        // ends; a full pass adds one more iteration.
        for (int i = 0; i < nReflections; i++)
        {
            float ShowAngle_R;
            float ShowAngle_F;
            if (i == 0)
            {
                // The first segment casts the ray RayDetection built from this object's transform.
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
                {
                    continue;
                }
                if (!(hit.collider.name == "Shujuchuan_H" || hit.collider.name == "Shujuchuan_M" ||
                    hit.collider.name == "Shujuchuan_D" || hit.collider.name == "Shujuchuan_Tsj_a" ||
                    hit.collider.name == "Shujuchuan_Tsj_T" || hit.collider.name == "Shujuchuan_D_a"))
                {
                    continue;
                }
                // Beam 0 is stretched from its origin to the entry point.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                // Points from the hit back toward the source, so the angle to the outward normal
                // is the incidence angle.
                Vector3 StarRay = StarPos - hit.point;
                float sinI = Mathf.Sin(Vector3.Angle(StarRay, hit.normal) * Mathf.Deg2Rad);
                // Snell's law entering from index 1, e.g. incidence 30° with ZSL 1.5 gives sinR
                // 0.333, a refraction angle of about 19.47° and a deviation of about 10.53°.
                float sinR = sinI / ZSL;
                float Angle_R_1 = Mathf.Asin(sinR) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(StarRay, hit.normal);
                Angle_Z = Angle_R_1;
                angle = Vector3.Angle(StarRay, hit.normal) - Angle_R_1;
                // Turns the travel direction toward the inward normal by that deviation.
                inDirection = Vector3.RotateTowards(-StarRay, -hit.normal, angle * Mathf.Deg2Rad, 0);
                // Starts the next cast a hair past the entry point along the incoming ray, so it
                // begins beyond the entry surface.
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                Hit_Point = hit.point;
                Hit_name = hit.collider.name;
                // Counters advance before GrowArrays so the new indices are valid.
                JiGuangNumber++;
                FZXNumber++;
                GrowArrays();

                // Half the incidence angle gives the bisector between the incoming ray and the
                // normal, which becomes the arc's middle control point.
                AngleRay_R = Vector3.RotateTowards(StarRay, hit.normal, (Vector3.Angle(StarRay, hit.normal) * Mathf.Deg2Rad) / 2, 0);
                AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, Angle_R_1 / 2 * Mathf.Deg2Rad, 0);
                Normal_Ray = new Ray(hit.point, hit.normal);
                R_Half_Ray = new Ray(hit.point, AngleRay_R);//为了获得两条射线 指向的 辅助射线
                R_Ray = new Ray(hit.point, StarRay);//入射线
                F_Half_Ray = new Ray(hit.point, AngleRay_F);//为了获得两条射线 指向的 辅助射线
                F_Ray = new Ray(hit.point, inDirection);
                // Ends sit 0.05 out along the normal and the ray, and the middle sits 0.06 out
                // along the bisector, so the arc bulges away from the hit point.
                Pos0_R = Normal_Ray.GetPoint(+0.05F);
                Pos1_R = R_Half_Ray.GetPoint(0.06f);
                Pos2_R = R_Ray.GetPoint(0.05F);
                Pos0_F = Normal_Ray.GetPoint(-0.05F);
                Pos1_F = F_Half_Ray.GetPoint(0.06f);
                Pos2_F = F_Ray.GetPoint(0.05F);

                ShowAngle_R = Angle_R;
                ShowAngle_F = Angle_Z;
            }
            else
            {
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
                {
                    // Nothing was hit, so the current segment keeps a length of 1000.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                    continue;
                }
                if (!(hit.collider.name == "Shujuchuan_H" || hit.collider.name == "Shujuchuan_M" ||
                    hit.collider.name == "Shujuchuan_D" || hit.collider.name == "Shujuchuan_Tsj_a" ||
                    hit.collider.name == "Shujuchuan_Tsj_T" || hit.collider.name == "Shujuchuan_D_a"))
                {
                    // The beam ends on an object that is not one of the listed media.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    continue;
                }
                if (Hit_name == hit.collider.name)
                {
                    // The segment keeps the 1000 length set at the end of the previous pass.
                    continue;
                }
                // Segment length is measured from the previous hit point rather than the slightly
                // offset cast start.
                length = Vector3.Distance(Hit_Point, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                float sinI_2 = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                // Snell's law leaving into index 1, e.g. sinI_2 0.5 with ZSL 1.5 gives 0.75, yy
                // about 48.59° and a deviation of about 18.59°; sinI_2 0.8 gives 1.2, which has no
                // arcsine.
                float sinR_2 = sinI_2 * ZSL;

                float yy = Mathf.Asin(sinR_2) * Mathf.Rad2Deg;
                angle = yy - Mathf.Asin(sinI_2) * Mathf.Rad2Deg;
                R_Ray = new Ray(hit.point, -inDirection);//入射线

                if (sinR_2 > 1)//发生全反射
                {
                    IsQuanFanShe = true;
                    // Total reflection turns the direction by 180 minus twice the incidence angle,
                    // so it leaves at the arrival angle on the same side of the normal.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, ((180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad), 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, ((2 * (90 - Mathf.Asin(sinI_2) * Mathf.Rad2Deg)) + Mathf.Asin(sinI_2) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, (Mathf.Asin(sinI_2) * Mathf.Rad2Deg) / 2 * Mathf.Deg2Rad, 0);
                }
                else if (sinR_2 != 1)
                {
                    IsQuanFanShe = false;
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinI_2) * Mathf.Rad2Deg / 2 + angle) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, yy / 2 * Mathf.Deg2Rad, 0);
                }

                if (IsQuanFanShe)
                {
                    // A reflected ray restarts at the hit point; a refracted one restarts just
                    // past it along the old ray.
                    Ray_star = hit.point;
                }
                else
                {
                    Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                }
                Hit_name = hit.collider.name;
                Hit_Point = hit.point;
                JiGuangNumber++;
                FZXNumber++;
                GrowArrays();

                Normal_Ray = new Ray(hit.point, hit.normal);
                R_Half_Ray = new Ray(hit.point, AngleRay_R);//为了获得两条射线 指向的 辅助射线
                F_Half_Ray = new Ray(hit.point, AngleRay_F);//为了获得两条射线 指向的 辅助射线
                F_Ray = new Ray(hit.point, inDirection);
                Pos0_R = Normal_Ray.GetPoint(+0.05F);
                Pos1_R = R_Half_Ray.GetPoint(0.06f);
                Pos2_R = R_Ray.GetPoint(0.05F);
                // A reflected ray stays on the incoming side of the normal, so its arc starts on
                // the same side; a refracted one crosses to the opposite side.
                Pos0_F = Normal_Ray.GetPoint(IsQuanFanShe ? 0.05F : -0.05F);
                Pos1_F = F_Half_Ray.GetPoint(0.06f);
                Pos2_F = F_Ray.GetPoint(0.05F);

                ShowAngle_R = Mathf.Asin(sinI_2) * Mathf.Rad2Deg;
                // For a reflection the shown outgoing angle equals the incidence angle, because yy
                // is undefined there.
                ShowAngle_F = IsQuanFanShe ? ShowAngle_R : yy;
            }

            // Looks helpers up by instance name plus index, so an object left from an earlier
            // frame is reused instead of instantiated again.
            AngleLine_R[FZXNumber] = GameObject.Find(this.gameObject.name + "AngleLine_R" + FZXNumber);
            if (AngleLine_R[FZXNumber] == null)
            {
                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("TELRINIA/GuangXian/AngleLine_R")) as GameObject;
                AngleLine_R[FZXNumber].name = this.gameObject.name + "AngleLine_R" + FZXNumber;
                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
            AngleLineRenderer_R[FZXNumber].SetVertexCount(LineSize + 1);
            controlPoints_R[0]=Pos0_R;
            controlPoints_R[1]=Pos1_R;
            controlPoints_R[2]=Pos2_R;
            // The arc is drawn at index FZXNumber, which Subline_R reads.
            Subline_R();

            R_Text[FZXNumber] = GameObject.Find(this.gameObject.name + "R_Text" + FZXNumber);
            if (R_Text[FZXNumber] == null)
            {
                R_Text[FZXNumber] = Instantiate(Resources.Load("TELRINIA/GuangXian/R_Text")) as GameObject;
                R_Text[FZXNumber].name = this.gameObject.name + "R_Text" + FZXNumber;

                // Both label prefabs are searched for a child whose name starts with "F_Text".
                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "F_Text").GetComponent<TextMesh>();
            }
            // The label sits at the arc's middle control point and is turned toward the main
            // camera.
            R_Text[FZXNumber].transform.position = controlPoints_R[1];
            if (R_Text[FZXNumber].transform.parent == null)
            {
                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
            R_text[FZXNumber].text = (ShowAngle_R + "");

            AngleLine_F[FZXNumber] = GameObject.Find(this.gameObject.name + "AngleLine_F" + FZXNumber);
            if (AngleLine_F[FZXNumber] == null)
            {       
                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("TELRINIA/GuangXian/AngleLine_F")) as GameObject;
                AngleLine_F[FZXNumber].name = this.gameObject.name + "AngleLine_F" + FZXNumber;
                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
            AngleLineRenderer_F[FZXNumber].SetVertexCount(LineSize + 1);
            controlPoints_F[0] = Pos0_F;
            controlPoints_F[1]=Pos1_F;
            controlPoints_F[2]=Pos2_F;
            Subline_F();

            F_Text[FZXNumber] = GameObject.Find(this.gameObject.name + "F_Text" + FZXNumber);
            if (F_Text[FZXNumber] == null)
            {
                F_Text[FZXNumber] = Instantiate(Resources.Load("TELRINIA/GuangXian/F_Text")) as GameObject;
                F_Text[FZXNumber].name = this.gameObject.name + "F_Text" + FZXNumber;

                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "F_Text").GetComponent<TextMesh>();
            }
            F_Text[FZXNumber].transform.position = controlPoints_F[1];
            if (F_Text[FZXNumber].transform.parent == null)
            {
                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
            F_text[FZXNumber].text = (ShowAngle_F + "");

            NormalLine[FZXNumber] = GameObject.Find(this.gameObject.name + "NormalLine" + FZXNumber);
            if (NormalLine[FZXNumber] == null)
            {
                NormalLine[FZXNumber] = Instantiate(Resources.Load("TELRINIA/GuangXian/NormalLine")) as GameObject;
                NormalLine[FZXNumber].name = this.gameObject.name + "NormalLine" + FZXNumber;
                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            // Aims the normal line from the hit point outward through Pos0_R and stretches it
            // along Z.
            NormalLine[FZXNumber].transform.position = hit.point;
            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
            NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 15);

            // Becomes the ray cast by the next iteration.
            ray = new Ray(Ray_star, inDirection);//射线

            JiGuangClone[JiGuangNumber] = GameObject.Find(this.gameObject.name + "JiGuangClone" + JiGuangNumber);
            if (JiGuangClone[JiGuangNumber] == null)
            {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("TELRINIA/GuangXian/JiGuangClone")) as GameObject;
                JiGuangClone[JiGuangNumber].name = this.gameObject.name + "JiGuangClone" + JiGuangNumber;
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
            // Each new segment starts at length 1000 and is shortened only if the next iteration
            // finds a hit.
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

            nReflections++;
        }
    }

    public void RayDetection()
    {
        // The trace restarts from this object every frame.
        ray = new Ray(this.gameObject.transform.position, this.gameObject.transform.forward);
        Mask = (1 << (LayerMask.NameToLayer("Inventory"))) |
            (1 << (LayerMask.NameToLayer("UI"))) | (1 << (LayerMask.NameToLayer("zSpaceScreenPlane")));

        // Counters restart at 0 so cleanup below sees only what this frame built.
        JiGuangNumber = 0;
        FZXNumber = 0;

        if (Physics.Raycast(ray, out hit, 1000, ~Mask))
        {   
            if (hit.collider.name == "Shujuchuan_H" || hit.collider.name == "Shujuchuan_M" ||
                hit.collider.name == "Shujuchuan_D" || hit.collider.name == "Shujuchuan_Tsj_a" ||
                hit.collider.name == "Shujuchuan_Tsj_T")
            {
                // The refractive index is read from the parent of the hit collider.
                ObjZheSheLv_S = hit.collider.gameObject.transform.parent.gameObject.GetComponent< ZheSheLv_S>();               
                N = ObjZheSheLv_S.N;

                ZheSheLine(N, this.gameObject.transform.position);              
            }
            else
            {
                // For anything else, beam 0 simply stops at the hit.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position,hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length );
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }

        // Keeps the peak counts so segments from longer earlier paths can be found and removed.
        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }

        // Removes beam clones past this frame's count, leaving indices 0 to JiGuangNumber.
        for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
        {
            Destroy(JiGuangClone[i]);
        }

        if (FZXBool)
        {
            // With helpers on, only helpers past this frame's count are removed.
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
            // With helpers off, every helper from index 1 up is destroyed, so those built by
            // ZheSheLine this frame do not persist.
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
    /// 计算贝塞尔曲线上的点
    /// </summary>
    /// <param name="t">t值[0,1]</param>
    /// <param name="p0">起始点</param>
    /// <param name="p1">实际控制点</param>
    /// <param name="p2">终止点</param>
    /// <returns>t对应的贝塞尔曲线上点</returns>
    private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // Standard quadratic Bezier weights, e.g. t 0.5 gives 0.25·p0 + 0.5·p1 + 0.25·p2, while t
        // 0 and t 1 return the end points.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        Vector3 p = uu * p0; //(1-t)^2 * P0
        p += 2 * u * t * p1; //2 * (1-t) * t * P1
        p += tt * p2;        //t^2 * P2
        return p;
    }
    private void Subline_R()
    {
        // Samples t = 0, 0.05, … 1, writing exactly the LineSize + 1 vertices set on the renderer.
        for (int t = 0; t <= LineSize; t++)
        {
            float rt = (float)t / (float)LineSize;
            // Always 0, so the same three control points are used for every sample.
            int i = 0;
            Vector3 point = CalculateQuadraticBezierPoint(rt, controlPoints_R[i], controlPoints_R[i + 1], controlPoints_R[i + 2]);
            AngleLineRenderer_R[FZXNumber].SetPosition(t, point);
        }
    }
    private void Subline_F()
    {
        for (int t = 0; t <= LineSize; t++)
        {
            float rt = (float)t / (float)LineSize;
            int i = 0;
            Vector3 point = CalculateQuadraticBezierPoint(rt, controlPoints_F[i], controlPoints_F[i + 1], controlPoints_F[i + 2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(t, point);
        }
    }
    public void FZXOFF_ON()
    {
        // Flipping this switches RayDetection's cleanup between keeping current helpers and
        // removing them all.
        FZXBool = !FZXBool;
    }

    private static void Grow<T>(ref T[] arr, int size)
    {
        // Only enlarges; it never shrinks, so indices written earlier stay valid.
        if (arr == null || arr.Length < size) System.Array.Resize(ref arr, size);
    }

    private void GrowArrays()
    {
        // One more than the larger counter, so the current index of either counter is in range.
        int size = Mathf.Max(JiGuangNumber, FZXNumber) + 1;
        Grow(ref JiGuangClone, size);
        Grow(ref AngleLine_R, size);
        Grow(ref AngleLine_F, size);
        Grow(ref NormalLine, size);
        Grow(ref R_Text, size);
        Grow(ref F_Text, size);
        Grow(ref R_text, size);
        Grow(ref F_text, size);
        Grow(ref AngleLineRenderer_R, size);
        Grow(ref AngleLineRenderer_F, size);
    }

}
