/*
 * Renders a beam that bounces off Water-layer colliders as a chain of stretched copies of
 * GuangXian, with a small marker sphere at each bounce. JgbCtrl toggles it: switching on resets
 * both ray chains and builds the first segments with isneedreflect and drawreflectline. It then
 * fills hitpointlist through LineReflect and AddHitPoint while isdakai is still false, so each hit
 * also raises hitcountrecord. While the beam is on, Update reruns that chain every frame and
 * grows, shrinks or realigns linelist and SpherePerfabList to the new hit count, then clips the
 * last segment with a raycast on a second layer. Switching off destroys the segments and markers
 * and hides the beam.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public partial class LineCtrl : MonoBehaviour
{
    // Declarations the script uses and no file held: the beam's hit points and its two rays.
    private List<Vector3> hitpointlist = new List<Vector3>();
    /// <summary>
    /// vecA to vecB is the current step of the drawing chain and indirection its direction;
    /// Vector3.zero in vecB means no hit yet.
    /// </summary>
    private Vector3 vecA, vecB, indirection;
    /// <summary>
    /// The same roles for the per-frame chain that fills hitpointlist.
    /// </summary>
    private Vector3 vecM, vecN, indirectionNew;
    public static LineCtrl Instance;
    public Transform jgb;
    public GameObject GuangXian;
    private GameObject SpherePerfab;

    private Ray ray;
    private Ray rayNew;
    private Ray ray2;

    private RaycastHit hit;
    private RaycastHit hitNew;
    private RaycastHit hit2;

    public bool isdakai;
    private float lineangle;
    private float linescale;
    private List<GameObject> linelist = new List<GameObject>();
    private List<GameObject> SpherePerfabList = new List<GameObject>();
    /// <summary>
    /// Segment count from the previous frame, which Update compares with hitpointlist.Count.
    /// </summary>
    private int hitcountrecord;
    /// <summary>
    /// Caps hitpointlist in AddHitPoint; the drawreflectline recursion has no such cap.
    /// </summary>
    private const int MaxHitPoints = 100;

    private void Awake()
    {
        Instance = this;
        jgb = GameObject.Find(StringC.decode(StringConst.phy_zenvano_068)).transform;
        // GuangXian is both the source beam and the template every segment is cloned from.
        GuangXian = GameObject.Find(StringC.decode(StringConst.phy_zenvano_068)).transform.Find(StringC.decode(StringConst.phy_zenvano_098)).gameObject;
        // Queue 3500 comes after the default Transparent queue (3000), so the beam draws over
        // transparent geometry.
        GuangXian.transform.GetComponent<MeshRenderer>().material.renderQueue = 3500;
        SpherePerfab = GameObject.Find(StringC.decode(StringConst.phy_zenvano_088));
    }
    private void Start()
    {
        isdakai = false;
        // Both chains start at the beam's origin along its forward axis.
        vecA = GuangXian.transform.position;
        vecB = Vector3.zero;
        indirection = GuangXian.transform.forward;
        vecM = GuangXian.transform.position;
        vecN = Vector3.zero;
        indirectionNew = GuangXian.transform.forward;
        // Thickness of every segment on x and y; the z scale carries the length.
        linescale = 0.1f;
    }
    private void Update()
    {
        if (isdakai == true)
        {
            // Rebuilds hitpointlist from the beam's current pose; with isdakai true, LineReflect
            // leaves hitcountrecord at last frame's count.
            JgbDaKai();
            // With no hit, the source beam keeps a default length of 20; otherwise it ends at the
            // first hit.
            if (hitpointlist.Count == 0)
            {
                GuangXian.transform.localScale = new Vector3(linescale, linescale, 20f);
            }
            else
            {
                GuangXian.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(GuangXian.transform.position, hitpointlist[0]));
            }

            // Three cases compare last frame's count with this frame's hits, e.g. 3 and 3 realign,
            // 3 and 5 create two, 5 and 3 destroy two; each assumes both lists hold hitcountrecord
            // entries.
            if (hitcountrecord == hitpointlist.Count)
            {
                for (int a = 0; a < hitcountrecord; a++)
                {
                    // The last segment has no next hit, so it faces one unit along rayNew, the
                    // outgoing ray from the final hit, with length 20.
                    if (a >= hitcountrecord - 1)
                    {
                        linelist[a].transform.position = hitpointlist[a];
                        linelist[a].transform.LookAt(rayNew.GetPoint(1f));
                        linelist[a].transform.localScale = new Vector3(linescale, linescale, 20f);
                    }
                    else
                    {
                        // An inner segment spans from its hit to the next: forward is the
                        // difference, z scale the distance.
                        linelist[a].transform.position = hitpointlist[a];
                        linelist[a].transform.forward = hitpointlist[a + 1] - hitpointlist[a];
                        linelist[a].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[a + 1], hitpointlist[a]));
                    }
                }
                for (int b = 0; b < hitpointlist.Count; b++){SpherePerfabList[b].transform.position = hitpointlist[b];}
            }
            else if (hitcountrecord < hitpointlist.Count)
            {
                // Existing segments are realigned first; the condition skips the last of them.
                for (int c = 0; c < hitcountrecord; c++)
                {
                    if (c < hitcountrecord - 1)
                    {
                        linelist[c].transform.position = hitpointlist[c];
                        linelist[c].transform.forward = hitpointlist[c + 1] - hitpointlist[c];
                        linelist[c].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[c + 1], hitpointlist[c]));
                    }
                }
                // One new segment and marker per extra hit at index hitcountrecord + d; with 2 old
                // and 5 hits, d = 0..2 covers indices 2 to 4, and d = 2 is the final one.
                for (int d = 0; d < hitpointlist.Count - hitcountrecord; d++)
                {
                    GameObject guangxian1 = Instantiate(GuangXian);
                    if (d >= hitpointlist.Count - hitcountrecord - 1)
                    {
                        guangxian1.transform.position = hitpointlist[hitcountrecord + d];
                        guangxian1.transform.forward = rayNew.GetPoint(1f);
                        guangxian1.transform.localScale = new Vector3(linescale, linescale, 20f);
                    }
                    else if (hitcountrecord <= 0)
                    {
                        guangxian1.transform.position = hitpointlist[hitcountrecord + d];
                        guangxian1.transform.forward = hitpointlist[1] - hitpointlist[0];
                        guangxian1.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[1], hitpointlist[0]));
                    }
                    else
                    {
                        // Otherwise a new segment faces along the step from the previous hit to
                        // its own and takes that step's length.
                        guangxian1.transform.position = hitpointlist[hitcountrecord + d];
                        guangxian1.transform.forward = hitpointlist[hitcountrecord + d] - hitpointlist[hitcountrecord + d - 1];
                        guangxian1.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[hitcountrecord + d], hitpointlist[hitcountrecord + d - 1]));
                    }
                    // Segments and markers live under jgb, so they move with it.
                    guangxian1.transform.SetParent(jgb);
                    linelist.Add(guangxian1);

                    // Each segment carries a child from the UI_Sphere resource at its origin,
                    // which is destroyed along with the segment.
                    GameObject shiti = Instantiate(Resources.Load<GameObject>(StringC.decode(StringConst.UI_Sphere)));
                    shiti.transform.SetParent(guangxian1.transform);
                    shiti.transform.localScale = Vector3.one;
                    shiti.transform.localPosition = Vector3.zero;

                    // Placed at vecB first; the loop below moves it to its hit.
                    GameObject temp = Instantiate(SpherePerfab);
                    temp.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
                    temp.transform.parent = jgb.transform;
                    temp.transform.position = vecB;
                    SpherePerfabList.Add(temp);
                }
                // Stores the new count for next frame's comparison.
                hitcountrecord = hitpointlist.Count;
                for (int h = 0; h < hitpointlist.Count; h++)
                {
                    SpherePerfabList[h].transform.position = hitpointlist[h];
                }
            }
            else
            {
                // Destroys the surplus tail; RemoveRange then drops those entries so indices stay
                // aligned with hitpointlist. With 5 segments and 3 hits, indices 3 and 4 go.
                for (int i = 0; i < hitcountrecord - hitpointlist.Count; i++)
                {
                    Destroy(linelist[hitpointlist.Count + i]);
                    Destroy(SpherePerfabList[hitpointlist.Count + i]);
                }
                linelist.RemoveRange(hitpointlist.Count, hitcountrecord - hitpointlist.Count);
                SpherePerfabList.RemoveRange(hitpointlist.Count, hitcountrecord - hitpointlist.Count);

                for (int j = 0; j < hitpointlist.Count; j++)
                {
                    // The final segment starts at the last hit with length 20.
                    if (j >= hitpointlist.Count - 1)
                    {
                        linelist[j].transform.position = hitpointlist[j];
                        linelist[j].transform.forward = rayNew.GetPoint(0f);
                        linelist[j].transform.localScale = new Vector3(linescale, linescale, 20f);
                    }
                    else
                    {
                        linelist[j].transform.position = hitpointlist[j];
                        linelist[j].transform.forward = hitpointlist[j + 1] - hitpointlist[j];
                        linelist[j].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[j + 1], hitpointlist[j]));
                    }
                }
                hitcountrecord = hitpointlist.Count;
                for (int k = 0; k < hitpointlist.Count; k++){SpherePerfabList[k].transform.position = hitpointlist[k];}
            }

            // Clips the far end: the last segment, or the source beam when there are none, is cast
            // up to 1000 units on a second layer and, on a hit, shortened to end there at a fixed
            // 0.1 thickness.
            if (linelist.Count == 0)
            {
                ray2 = new Ray(GuangXian.transform.position, GuangXian.transform.forward);
                if (Physics.Raycast(ray2, out hit2, 1000f, 1 << LayerMask.NameToLayer(StringC.decode(StringConst.phy_zenvano_100))))
                {
                    if (hit2.collider != null)
                    {
                        GuangXian.transform.localScale = new Vector3(0.1f, 0.1f, Vector3.Distance(GuangXian.transform.position, hit2.point));
                    }
                }
            }
            else
            {
                ray2 = new Ray(linelist[linelist.Count - 1].transform.position, linelist[linelist.Count - 1].transform.forward);
                if (Physics.Raycast(ray2, out hit2, 1000f, 1 << LayerMask.NameToLayer(StringC.decode(StringConst.phy_zenvano_100))))
                {
                    if (hit2.collider != null)
                    {
                        linelist[linelist.Count - 1].transform.localScale = new Vector3(0.1f, 0.1f, Vector3.Distance(linelist[linelist.Count - 1].transform.position, hit2.point));
                    }
                }
            }
        }
    }
    public void JgbCtrl()
    {
        // isdakai is the on/off state Update checks.
        if (isdakai == true)
        {
            isdakai = false;
            // Markers are destroyed by the same index, so SpherePerfabList must hold at least
            // linelist.Count entries.
            for (int i = 0; i < linelist.Count; i++)
            {
                Destroy(linelist[i]);
                Destroy(SpherePerfabList[i]);
            }
            linelist.Clear();
            SpherePerfabList.Clear();
            // Lets the next switch-on count hits from zero.
            hitcountrecord = 0;
            GuangXian.SetActive(false);
            Vector3 guanglanPos = Instance089.instance._CPCtrl.GuangLan.transform.position;
            // Cone and Cylinder are hidden only when GuangLan's z is exactly 0.003.
            if (guanglanPos.z == 0.003f)
            {
                Instance089.instance._CPCtrl.Cone.SetActive(false);
                Instance089.instance._CPCtrl.Cylinder.SetActive(false);
            }
            Instance089.instance._phy_zenvano_089.Sphere.SetActive(false);
        }
        else
        {
            // Resets both chains to the beam's origin and direction.
            hitpointlist.Clear();
            vecA = GuangXian.transform.position;
            vecB = Vector3.zero;
            indirection = GuangXian.transform.forward;
            vecM = GuangXian.transform.position;
            vecN = Vector3.zero;
            indirectionNew = GuangXian.transform.forward;
            // isneedreflect leaves vecA at the origin on the first cast, so the source beam spans
            // origin to first Water hit before drawreflectline recurses.
            if (isneedreflect())
            {
                GuangXian.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(vecA, vecB));
                drawreflectline();
            }
            else
            {
                GuangXian.transform.localScale = new Vector3(linescale, linescale, 20f);
            }
            GuangXian.SetActive(true);
            // Runs before isdakai is set, so each hit also raises hitcountrecord; setting isdakai
            // first would leave it at zero while linelist already holds segments.
            if (LineReflect() == true)
            {
                AddHitPoint();
            }
            isdakai = true;
            Instance089.instance._phy_zenvano_089.Sphere.SetActive(true);
        }
    }
    public void JgbDaKai()
    {
        // vecA, vecB and indirection are reset too, though only the per-frame chain is traced;
        // segments are left for Update to reconcile.
        hitpointlist.Clear();
        vecA = GuangXian.transform.position;
        vecB = Vector3.zero;
        indirection = GuangXian.transform.forward;
        vecM = GuangXian.transform.position;
        vecN = Vector3.zero;
        indirectionNew = GuangXian.transform.forward;

        if (LineReflect() == true)
        {
            AddHitPoint();
        }
    }
    public void drawreflectline()
    {
        // Incoming step from the previous point to this hit; RotateTowards keeps its length
        // because the magnitude delta is 0.
        Vector3 vecOld = (vecB - vecA);
        // The angle to the normal exceeds 90 degrees for an incoming ray; at 45 degrees incidence
        // on a floor this gives 135 − 90 = 45, and rotating by 90 degrees toward the normal yields
        // the upward mirror ray.
        float angle = Vector3.Angle(vecOld, hit.normal) - 90f;
        // In JgbCtrl this runs before GuangXian is activated, so the clone is activated
        // explicitly.
        GameObject guangxian1 = Instantiate(GuangXian);
        guangxian1.transform.SetParent(jgb);
        guangxian1.transform.position = vecB;
        guangxian1.SetActive(true);
        indirection = Vector3.RotateTowards(vecOld, hit.normal, angle * 2f * Mathf.Deg2Rad, 0f);
        ray = new Ray(hit.point, indirection);
        guangxian1.transform.LookAt(ray.GetPoint(1f));

        // Added before the recursion, so SpherePerfabList grows in hit order.
        GameObject spherePerfab = Instantiate(SpherePerfab);
        spherePerfab.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
        spherePerfab.transform.parent = jgb.transform;
        spherePerfab.transform.position = vecB;
        SpherePerfabList.Add(spherePerfab);

        // isneedreflect moves vecA to this hit and vecB to the next, so the length below is this
        // segment's span.
        if (isneedreflect())
        {
            guangxian1.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(vecA, vecB));
            guangxian1.transform.LookAt(ray.GetPoint(1f));
            drawreflectline();
        }
        else
        {
            // Final segment: length to the first hit within 100 units on the second layer, else
            // 20.
            Ray rayLast = new Ray(guangxian1.transform.position, guangxian1.transform.forward);
            RaycastHit hitLast;
            if (Physics.Raycast(rayLast, out hitLast, 100f, 1 << LayerMask.NameToLayer(StringC.decode(StringConst.phy_zenvano_100))))
            {
                guangxian1.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(guangxian1.transform.position, hitLast.point));
            }
            else
            {
                guangxian1.transform.localScale = new Vector3(linescale, linescale, 20f);
            }
        }
        // Added after the recursive call returns, so linelist fills in reverse hit order; Update
        // later reassigns poses by index.
        linelist.Add(guangxian1);

        GameObject shiti = Instantiate(Resources.Load<GameObject>(StringC.decode(StringConst.UI_Sphere)));
        shiti.transform.SetParent(guangxian1.transform);
        shiti.transform.localScale = Vector3.one;
        shiti.transform.localPosition = Vector3.zero;
    }
    public bool isneedreflect()
    {
        // After a hit, the next cast starts where the last ended.
        if (vecB != Vector3.zero)
        {
            vecA = vecB;
        }
        ray = new Ray(vecA, indirection);
        // Only Water-layer colliders within 100 units reflect; hit keeps the normal
        // drawreflectline needs.
        if (Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("Water")))
        {
            vecB = hit.point;
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool LineReflect()
    {
        if (vecN != Vector3.zero)
        {
            vecM = vecN;
        }
        rayNew = new Ray(vecM, indirectionNew);
        if (Physics.Raycast(rayNew.origin, rayNew.direction, out hitNew, 100f, 1 << LayerMask.NameToLayer("Water")))
        {
            // hitcountrecord grows here only during the switch-on pass; Update sets it from
            // hitpointlist otherwise.
            if (isdakai == false)
            {
                hitcountrecord += 1;
            }
            // Hits are appended in travel order.
            hitpointlist.Add(hitNew.point);
            vecN = hitNew.point;
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Recurses once per reflection, up to MaxHitPoints hit points. The 100-unit raycasts and the
    /// water geometry otherwise end the chain.
    /// </summary>
    public void AddHitPoint()
    {
        // vecN is the new hit and vecM the cast's origin, so this is the incoming step, reflected
        // by the same rule as drawreflectline.
        Vector3 vecOld2 = (vecN - vecM);
        float angle = Vector3.Angle(vecOld2, hitNew.normal) - 90f;
        indirectionNew = Vector3.RotateTowards(vecOld2, hitNew.normal, angle * 2f * Mathf.Deg2Rad, 0f);
        // Leaves rayNew on the outgoing ray from the latest hit, which Update uses to aim the
        // final segment when the next cast misses.
        rayNew = new Ray(hitNew.point, indirectionNew);
        // The cap is checked first, so LineReflect is not called once 100 points exist.
        if (hitpointlist.Count < MaxHitPoints && LineReflect() == true)
        {
            AddHitPoint();
        }
    }
}
