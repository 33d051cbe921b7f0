/*
 * Traces a laser beam from its emitter through transparent objects each frame and draws it as a
 * chain of stretched segment objects. While the switch in Instance088 is on, Update calls
 * RayDetection. RayDetection casts from the emitter, reads the refractive index N from the hit
 * object's parent and hands off to ZheSheLine. ZheSheLine bends the ray by Snell's law at entry
 * and exit, handles total internal reflection, and places or reuses one segment per hit.
 * RayDetection then uses high-water marks to destroy segments and angle-marker objects left over
 * from longer chains of earlier frames. When the switch goes off, Update clears the chain once and
 * deactivates the emitter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Runtime.CompilerServices;

public partial class GuangXianCtrl088 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 AngleRay_F;
    Vector3 AngleRay_R;
    Vector3 Hit_Point;
    Vector3 OldNormal;
    Vector3 Ray_star;
    public Vector3[] controlPoints_F;
    public Vector3[] controlPoints_R;
    Vector3 inDirection;
    Vector3 indirection;
    private GameObject ParentGamobj;
    public float scale;
    ZheSheLv_S ObjZheSheLv_S;
    /// <summary>
    /// Beam segments by step: slot 0 is this emitter object (set in Awake), slots from 1 upward are
    /// segments made per hit, and slot 200 is kept apart for the reflected beam, so the array needs
    /// at least 201 entries and a chain must stay below 200 segments.
    /// </summary>
    GameObject[] JiGuangClone;
    float length = 1000;
    float angle = 0;
    public float Angle_R;
    public float Angle_Z;
    public float N;
    public int nReflections;
    /// <summary>
    /// Counts of hits traced in the current frame; RayDetection resets them to 0 before each trace.
    /// </summary>
    int JiGuangNumber;
    int FZXNumber = 0;
    /// <summary>
    /// Largest counts ever reached, so cleanup knows how high stale objects may sit.
    /// </summary>
    int JiGuangNumberEnd = 0;
    int FZXNumberEnd = 0;
    string Hit_name;
    string Hit_father;
    public bool FZXBool = false;
    /// <summary>
    /// True after an exit hit handled as total internal reflection; it decides where the next ray
    /// starts.
    /// </summary>
    private bool IsQuanFanShe = false;
    Ray Normal_Ray, R_Half_Ray, R_Ray, F_Half_Ray, F_Ray;
    int LineSize = 100;
    GameObject[] AngleLine_R;
    GameObject[] AngleLine_F;
    GameObject[] NormalLine;
    GameObject[] R_Text, F_Text;
    TextMesh[] R_text, F_text;
    LineRenderer[] AngleLineRenderer_R;
    LineRenderer[] AngleLineRenderer_F;
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Every cast passes ~Mask, so objects on these layers are never hit.
    /// </summary>
    LayerMask Mask;
    private GameObject gmeObjMain;
    bool CanClear = false;
    public float rusheangle;
    Ray Newray;
    public float Angle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        nReflections = 1;
        gmeObjMain = gameObject;
        // The running counter gives each emitter a unique name, and every segment name is built
        // from it, so GameObject.Find in ZheSheLine only picks up this emitter's own segments.
        gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
        // JiGuangNumber is still 0 here, so the emitter itself becomes segment 0 and its z scale
        // later carries the first beam length.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // Aims at the same point that a "Mi1" entry hit is pinned to in ZheSheLine.
        transform.LookAt(new Vector3(0, 0.0138f, 0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Parent for newly created segments; ZheSheLine needs it set before it instantiates any.
        this.ParentGamobj = Lab3D.GetRootGameObjectFormChild(this.gameObject, 1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // CanClear makes the teardown branch run only once after the switch goes off.
        if (Instance088.instance.phygao088.JgbIsOpen)
        {
            RayDetection();
            CanClear = true;
        }
        else if (CanClear)
        {
            // Passing 0 keeps slot 0, the emitter, and removes every created segment.
            CleanGuangXian(0);
            CanClear = false;
            if (JiGuangClone[200] != null)
            {
                JiGuangClone[200].SetActive(false);
            }
            this.gameObject.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ZheSheLine(float ZSL, Vector3 StarPos)
    {
        // The loop bound grows: each step that places a new segment increments nReflections, and a
        // step that ends with continue without incrementing stops the loop, so tracing goes on
        // only while each cast lands on an accepted object.
        nReflections = 1;
        for (int i = 0; i < nReflections; i++)
        {
            if (i == 0)
            {
                // The first step re-casts the ray set in RayDetection; a miss, or a hit on
                // anything but the three accepted names, ends the trace.
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
                {
                    continue;
                }
                string hitName = hit.collider.name;
                if (hitName != "驼峰" && hitName != "Mi1" && !hitName.StartsWith("标准线", StringComparison.Ordinal))
                {
                    continue;
                }
                if (TiShiCtrl.instance.ThisSceneName == "phy_zenvano_088" && hit.collider.name == "Mi1")
                {
                    // In this scene the entry point on "Mi1" is pinned to the point the emitter
                    // looks at, whatever the mesh reports.
                    hit.point = new Vector3(0, 0.0138f, 0);
                }
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                // VInDirection points from the hit back toward the source, so its angle to the
                // normal is the incidence angle.
                Vector3 VInDirection = StarPos - hit.point;
                float sinR = Mathf.Sin(Vector3.Angle(VInDirection, hit.normal) * Mathf.Deg2Rad);
                // Snell's law from air into index ZSL: for 30° incidence and ZSL 1.5, sin 30° /
                // 1.5 = 0.333, giving a refraction angle of 19.47°.
                float angleZ = Mathf.Asin(sinR / ZSL) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(VInDirection, hit.normal);
                Angle_Z = angleZ;
                this.angle = Vector3.Angle(VInDirection, hit.normal) - angleZ;
                // Rotating the travel direction toward the inward normal by incidence minus
                // refraction (10.53° in that example) leaves it at the refraction angle.
                inDirection = Vector3.RotateTowards(-VInDirection, -hit.normal, this.angle * Mathf.Deg2Rad, 0);
                // The start is pushed 0.0001 past the hit so the next cast begins beyond the
                // surface just struck.
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                Hit_name = hit.collider.name;
                JiGuangNumber++;
                FZXNumber++;
                // Objects whose name starts with "标准线" pass the beam on unbent.
                if (hit.collider.name.StartsWith("标准线", StringComparison.Ordinal))
                {
                    ray = new Ray(Ray_star, -VInDirection);
                }
                else
                {
                    ray = new Ray(Ray_star, inDirection);
                }
                // Segments are reused by name across frames and only instantiated from Resources
                // when absent.
                JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_GuangXian" + JiGuangNumber);
                if (JiGuangClone[JiGuangNumber] == null)
                {
                    JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("SetGuangXian/GuangXian")) as GameObject;
                    JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_GuangXian" + JiGuangNumber;
                    JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                }
                JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
                // Length 1000 is provisional; the next step trims it at the next hit or leaves it
                // if nothing is hit.
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                nReflections++;
                continue;
            }

            // A miss leaves the last segment at full length; an object outside the accepted names
            // trims it there; either way the chain ends.
            if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
            {
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                continue;
            }
            string s = hit.collider.name;
            if (s != "驼峰" && s != "Mi1" && !s.StartsWith("标准线", StringComparison.Ordinal))
            {
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                continue;
            }
            // A hit on an object named like the previous hit ends the chain, leaving the segment
            // at 1000.
            if (this.Hit_name == hit.collider.name)
            {
                continue;
            }
            length = Vector3.Distance(this.Hit_Point, hit.point);
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            // e is the sine of the incidence angle at the exit surface; Angle receives this sine
            // on the first exit step, not degrees.
            float e = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
            if (i == 1)
            {
                Angle = e;
            }
            // Leaving index ZSL, the exit sine is e·ZSL: 30° inside at 1.5 gives 0.75, so f is
            // 48.59° and angle 18.59°. Above 1 Asin yields NaN, but the reflection branch reads
            // neither f nor angle.
            float f = Mathf.Asin(e * ZSL) * Mathf.Rad2Deg;
            this.angle = f - Mathf.Asin(e) * Mathf.Rad2Deg;
            R_Ray = new Ray(hit.point, -inDirection);
            // When e·ZSL is exactly 1 neither branch runs, so inDirection and IsQuanFanShe keep
            // their earlier values.
            if (e * ZSL != 1)
            {
                if (e * ZSL > 1)
                {
                    IsQuanFanShe = true;
                    // inDirection sits at 180° minus incidence from the normal; rotating by 180
                    // minus twice the incidence leaves it at the incidence angle, a mirror
                    // reflection. For 50° at index 1.5, e·ZSL is 1.149 and the rotation is 80°.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, ((2 * (90 - (Mathf.Asin(e) * Mathf.Rad2Deg))) + (Mathf.Asin(e) * Mathf.Rad2Deg / 2)) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(e) * Mathf.Rad2Deg / 2 * Mathf.Deg2Rad, 0);
                }
                else
                {
                    IsQuanFanShe = false;
                    // Rotating by f minus incidence moves the beam away from the reversed normal
                    // to the exit angle f.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, this.angle * Mathf.Deg2Rad, 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, ((Mathf.Asin(e) * Mathf.Rad2Deg / 2f) + this.angle) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, f / 2 * Mathf.Deg2Rad, 0);
                    Scene sceneByName = SceneManager.GetActiveScene();
                    if (sceneByName.name == "phy_zenvano_088")
                    {
                        // Slot 200 draws the part reflected at the exit surface, created once and
                        // reactivated afterwards.
                        if (JiGuangClone[200] == null)
                        {
                            JiGuangClone[200] = Instantiate(Resources.Load("SetGuangXian/GuangXian")) as GameObject;
                            JiGuangClone[200].name = gmeObjMain.name + "_GuangXian";
                            JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
                        }
                        else
                        {
                            JiGuangClone[200].SetActive(true);
                        }
                        JiGuangClone[200].transform.position = hit.point;
                        // The segment's forward is the old travel direction, 180° minus incidence
                        // from the normal, so rusheangle is 90° minus incidence; rotating by twice
                        // that mirrors the beam, and 90 - rusheangle below is the incidence angle.
                        rusheangle = Vector3.Angle(JiGuangClone[JiGuangNumber].transform.forward, hit.normal) - 90;
                        indirection = Vector3.RotateTowards(JiGuangClone[JiGuangNumber].transform.forward, hit.normal, rusheangle * 2 * Mathf.Deg2Rad, 0);
                        Newray = new Ray(hit.point, indirection);
                        JiGuangClone[200].transform.LookAt(Newray.GetPoint(1));
                        JiGuangClone[200].transform.localScale = new Vector3(scale, scale, 1000);
                        JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0, ReturnColor_a(90 - rusheangle, N) / 255f);
                    }
                }
            }

            // After a total reflection the next cast starts exactly at the hit; otherwise 0.0001
            // past it along the old ray.
            if (IsQuanFanShe)
            {
                Ray_star = hit.point;
            }
            else
            {
                Ray_star = ray.GetPoint(Vector3.Distance(this.Hit_Point, hit.point) + 0.0001f);
            }
            Hit_name = hit.collider.name;
            Hit_Point = hit.point;
            OldNormal = hit.normal;
            JiGuangNumber++;
            FZXNumber++;
            ray = new Ray(Ray_star, inDirection);
            JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_GuangXian" + JiGuangNumber);
            if (JiGuangClone[JiGuangNumber] == null)
            {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("SetGuangXian/GuangXian")) as GameObject;
                JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_GuangXian" + JiGuangNumber;
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
            // Slot 200 must exist before its colour is read below.
            if (JiGuangClone[200] == null)
            {
                JiGuangClone[200] = Instantiate(Resources.Load("SetGuangXian/GuangXian")) as GameObject;
                JiGuangClone[200].name = gmeObjMain.name + "_GuangXian";
                JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
            }
            // The new segment's alpha complements the reflected beam's: slot 200 at 0.4 leaves
            // 0.6.
            Material mate = this.JiGuangClone[JiGuangNumber].transform.GetComponent<MeshRenderer>().material;
            float n255 = 255f;
            Color cor = this.JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color;
            mate.color = new Color(1, 0, 0, (n255 - cor.a * 255f) / 255f);
            nReflections++;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RayDetection()
    {
        // On the first traced frame, records JiGuangBi's y rotation, which ReturnColor_a later
        // compares to detect the next step.
        if (!Instance088.instance.BuZhou2)
        {
            Instance088.instance.Angle = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles.y;
            Instance088.instance.BuZhou2 = true;
            Instance088.instance.phygao088.huxinjiantou.SetActive(true);
            phy_zenvano_088.BuZhouEr();
        }
        // Each frame rebuilds the chain from the emitter's current position and facing.
        ray = new Ray(this.gameObject.transform.position, this.gameObject.transform.forward);
        Mask = (1 << LayerMask.NameToLayer("Ignore Raycast_特殊"))
                    | (1 << LayerMask.NameToLayer("触发"))
                    | (1 << LayerMask.NameToLayer("Double-Selected"))
                    | (1 << LayerMask.NameToLayer("Selected"))
                    | (1 << LayerMask.NameToLayer("future"));
        JiGuangNumber = 0;
        FZXNumber = 0;
        if (Physics.Raycast(ray, out hit, 1000, ~Mask))
        {
            string s = hit.collider.name;
            if (s == "驼峰" || s == "Mi1" || s.StartsWith("标准线", StringComparison.Ordinal))
            {
                GameObject parentObj = hit.collider.gameObject.transform.parent.gameObject;
                // An accepted object's parent must carry a ZheSheLv_S, the source of the index.
                ObjZheSheLv_S = parentObj.GetComponent<ZheSheLv_S>();
                this.N = ObjZheSheLv_S.N;
                this.ZheSheLine(N, this.gameObject.transform.position);
            }
            else
            {
                // Any other object stops the emitter's own segment at the hit.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }

        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }
        // Destroys from the highest index ever used down to one above this frame's count: a chain
        // of 3 after one of 5 destroys slots 5 and 4.
        for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
        {
            Destroy(JiGuangClone[i]);
        }
        // With no hit traced, the reflected beam in slot 200 is removed too.
        if (JiGuangNumber == 0)
        {
            Destroy(JiGuangClone[200]);
        }
        // With FZXBool on, markers up to this frame's count are kept; off, every marker from index
        // 1 up is destroyed.
        if (FZXBool)
        {
            for (int i = FZXNumberEnd; i > FZXNumber; i--) Destroy(AngleLine_R[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--) Destroy(AngleLine_F[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--) Destroy(NormalLine[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--) Destroy(R_Text[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--) Destroy(F_Text[i]);
        }
        else
        {
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(AngleLine_R[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(AngleLine_F[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(NormalLine[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(R_Text[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(F_Text[i]);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Subline_R()
    {
        // Samples LineSize + 1 = 101 points, t from 0 to 1 in steps of 0.01, into the renderer at
        // slot FZXNumber, which needs at least 101 positions; only the first three control points
        // are read.
        for (int i = 0; i <= LineSize; i++)
        {
            float t = i / (float)LineSize;
            int index = 0;
            Vector3 pointOnCurve = CalculateQuadraticBezierPoint(t, controlPoints_R[index], controlPoints_R[index + 1], controlPoints_R[index + 2]);
            this.AngleLineRenderer_R[FZXNumber].SetPosition(i, pointOnCurve);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Subline_F()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = i / (float)LineSize;
            int index = 0;
            Vector3 pointOnCurve = CalculateQuadraticBezierPoint(t, controlPoints_F[index], controlPoints_F[index + 1], controlPoints_F[index + 2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(i, pointOnCurve);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // B(t) = (1−t)²p0 + 2(1−t)t·p1 + t²p2; at t = 0.5 the weights are 0.25, 0.5 and 0.25.
        float uValue = 1 - t;
        Vector3 pointOnCurve = uValue * uValue * p0;
        pointOnCurve += 2 * uValue * t * p1;
        pointOnCurve += t * t * p2;
        return pointOnCurve;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FZXOFF_ON()
    {
        // The flag decides whether cleanup keeps the angle markers of the current chain.
        FZXBool = !FZXBool;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CleanGuangXian(int Num)
    {
        // Works like RayDetection's cleanup with Num in place of the current counts.
        if (FZXNumberEnd < Num)
        {
            FZXNumberEnd = Num;
        }
        for (int i = JiGuangNumberEnd; i > Num; i--)
        {
            Destroy(JiGuangClone[i]);
        }
        if (FZXBool)
        {
            for (int i = FZXNumberEnd; i > Num; i--) Destroy(AngleLine_R[i]);
            for (int i = FZXNumberEnd; i > Num; i--) Destroy(AngleLine_F[i]);
            for (int i = FZXNumberEnd; i > Num; i--) Destroy(NormalLine[i]);
            for (int i = FZXNumberEnd; i > Num; i--) Destroy(R_Text[i]);
            for (int i = FZXNumberEnd; i > Num; i--) Destroy(F_Text[i]);
        }
        else
        {
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(AngleLine_R[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(AngleLine_F[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(NormalLine[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(R_Text[i]);
            for (int i = FZXNumberEnd; i > 0; i--) Destroy(F_Text[i]);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float ReturnZheSheLv()
    {
        // Recovers the index from the entry angles: 30° and 19.47° give 1.5; returns 0 until both
        // angles are nonzero.
        float Zzhonxuan = Mathf.Sin(Angle_R * Mathf.Deg2Rad) / Mathf.Sin(Angle_Z * Mathf.Deg2Rad);
        if (this.Angle_R != 0 && this.Angle_Z != 0) return Zzhonxuan;
        else return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float ReturnColor_a(float angle, float n)
    {
        Vector3 a = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles;
        // The first time JiGuangBi's y rotation differs from the value stored at step 2, step 3
        // runs and the table is shown, once.
        if (a.y != Instance088.instance.Angle && !Instance088.instance.BuZhou3)
        {
            phy_zenvano_088.BuZhouSan();
            Instance088.instance._DataCtrl088.Table.SetActive(true);
            Instance088.instance.BuZhou3 = true;
        }
        // Alpha on a 0–255 scale: up to 30° it rises linearly to 60.
        if (angle <= 30)
        {
            return angle * 2;
        }
        // c is the critical angle asin(1/n); past 30°, alpha climbs linearly from 60 to 255 at c.
        // For n = 1.5, c is 41.81°, and 35° gives 60 + 5 × 195 / 11.81 ≈ 142.6.
        float c = Mathf.Asin(1 / n) * Mathf.Rad2Deg;
        return 60f + (angle - 30f) * (195f / (c - 30f));
    }
}
