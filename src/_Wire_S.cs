/*
 * Maintains a wire in a 3D circuit lab, running from one device terminal to another through
 * optional across points, along with the spline that shapes its mesh and a resistor cell in the
 * shared circuit. A wire is built in one of two ways. Interactively, LinkFrom comes first,
 * AddAcrossPoint and RemoveLastAcrossPoint adjust the path, and LinkTo adds the circuit cell and
 * the saved LabObject record. When loading, Awake creates the record and Start rebuilds terminals,
 * handles, spline and cell from its lists. Every LateUpdate then refits the spline, reacts to
 * selection, writes positions back into the record and animates current arrows, and OnDestroy
 * removes the cell.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _Wire_S : MonoBehaviour
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ElectricsDevicePropertyPanel propertyPanelViewModel;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ElectricsDeviceJieXianZhuInfo jieXianZhuFrom;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ElectricsDeviceJieXianZhuInfo jieXianZhuTo;

    /// <summary>
    /// Intermediate points in order from the From terminal to the To terminal. An index here
    /// matches the same index in acrossPtObjs and the handle's name, which OnMouseDragHandle parses
    /// back into this index.
    /// </summary>
    public List<Vector3> AcrossPts;

    public Color wireColor;

    public Color WireSelectedColor;

    /// <summary>
    /// One handle object per across point, parented to this wire and shown only while the wire is
    /// selected.
    /// </summary>
    public List<GameObject> acrossPtObjs;

    /// <summary>
    /// Arrow instances parented to segment children of CurvyClonePath; destroyed and recreated
    /// whenever the segment count changes.
    /// </summary>
    public List<GameObject> gmeArrows;

    /// <summary>
    /// Each child is a path segment whose first child carries a BoxCollider. Child names must start
    /// with four digits, because the arrow code parses them as segment indices.
    /// </summary>
    public GameObject CurvyClonePath;

    /// <summary>
    /// Set by LinkTo so that the next LateUpdate, not LinkTo itself, clears
    /// ElectricsCommon.isOperateWire.
    /// </summary>
    private bool isCanEndOperateWire;

    private float resistance;

    public string TypeName;

    public CurvySpline Spline;

    public GameObject ControlPt;

    public GameObject MeshObject;

    public bool isSelected;

    /// <summary>
    /// Creation counter: set to 1 after creation. LateUpdate then steps it 1→2→3, where it resets
    /// to 0, so the segment collider pattern is applied on two consecutive frames.
    /// </summary>
    private int iFirstCreated;

    private LabObject labObj;

    private RunElectrics_S RunElectrics;

    private CircuitCell cell;

    /// <summary>
    /// Segment count the arrows were last built for. Setting it to 0 forces a rebuild on the next
    /// arrow pass whenever segments exist.
    /// </summary>
    private int iOldCurvyClonePath_ChildCount;

    /// <summary>
    /// Cycles 1..4 and then back to 0. Each time it wraps to 0, arrows hop one segment along the
    /// wire.
    /// </summary>
    private int iArrowStep;

    /// <summary>
    /// Real time of the last arrow tick; ticks are at most one per 0.025 s unless the arrows were
    /// just rebuilt.
    /// </summary>
    private float fLastRefreshArrowTime;

    private bool saved;

    public ElectricsDevicePropertyPanel PropertyPanelViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return propertyPanelViewModel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            propertyPanelViewModel = value;
        }
    }

    public ElectricsDeviceJieXianZhuInfo JieXianZhuFrom
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return jieXianZhuFrom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            jieXianZhuFrom = value;
        }
    }

    public ElectricsDeviceJieXianZhuInfo JieXianZhuTo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return jieXianZhuTo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            jieXianZhuTo = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // A record is made here only while a scene is loading; interactively drawn wires get
        // theirs in LinkTo. Start returns early without it, so Start's rebuild runs only for
        // loaded wires.
        if (Lab3D.isLoading)
        {
            labObj = new LabObject();
            Lab3D.labObjs.Add(labObj);
        }
        GameObject lab3DSystem = GameObject.Find("Lab3DSystem");
        if (lab3DSystem == null)
        {
            UnityEngine.Debug.LogError("ERROR_NEW_LAB_OBJ_WIRE");
        }
        RunElectrics = lab3DSystem.GetComponent<RunElectrics_S>();
        // Looked up by child path, so the mesh reference always comes from the hierarchy.
        MeshObject = base.transform.Find("Mesh_Obj/MeshObject").gameObject;
        MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
        // Segment colliders stay hidden until the wire has both ends; Start or LinkTo turn them
        // on.
        SetWireCollider(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        if (labObj == null)
        {
            return;
        }
        labObj.gmeObj = base.gameObject;
        labObj.name = base.gameObject.name;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "删除关联线";
        labObj.labMenu.iMenuState[1] = 1;

        // Record layout, shared with LinkTo and LateUpdate: strDates[0..1] hold device names,
        // intDates[0..1] terminal numbers, intDates[2] the across-point count, vector3Dates[0..1]
        // terminal points, vector3Dates[2..] across points, and colorDates[0] the color.
        JieXianZhuFrom = new ElectricsDeviceJieXianZhuInfo();
        JieXianZhuFrom.DeviceObjcet = Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj;
        JieXianZhuFrom.iNumber = labObj.intDates[0];
        // The terminal number selects both the child named "jiexianzhu" plus that number and the
        // matching entry of the device's nodes array.
        JieXianZhuFrom.gmeJieXianZhu = Lab3D.GetChildGameObjectByName(JieXianZhuFrom.DeviceObjcet, "jiexianzhu" + JieXianZhuFrom.iNumber);
        JieXianZhuFrom.Node = JieXianZhuFrom.DeviceObjcet.GetComponent<ElectricsDevice>().nodes[JieXianZhuFrom.iNumber];
        JieXianZhuFrom.Points.Add(labObj.vector3Dates[0]);

        JieXianZhuTo = new ElectricsDeviceJieXianZhuInfo();
        JieXianZhuTo.DeviceObjcet = Lab3D.FindLabObjectByName(labObj.strDates[1]).gmeObj;
        JieXianZhuTo.iNumber = labObj.intDates[1];
        JieXianZhuTo.gmeJieXianZhu = Lab3D.GetChildGameObjectByName(JieXianZhuTo.DeviceObjcet, "jiexianzhu" + JieXianZhuTo.iNumber);
        JieXianZhuTo.Node = JieXianZhuTo.DeviceObjcet.GetComponent<ElectricsDevice>().nodes[JieXianZhuTo.iNumber];
        JieXianZhuTo.Points.Add(labObj.vector3Dates[1]);

        // Cleared first so handles and points come only from the record, each handle named by its
        // index.
        acrossPtObjs.Clear();
        AcrossPts.Clear();
        int count = labObj.intDates[2];
        for (int i = 0; i < count; i++)
        {
            GameObject handle = UnityEngine.Object.Instantiate(ControlPt, labObj.vector3Dates[i + 2], Quaternion.identity);
            handle.transform.parent = base.gameObject.transform;
            handle.name = string.Empty + i;
            handle.SetActive(false);
            acrossPtObjs.Add(handle);
            AcrossPts.Add(labObj.vector3Dates[i + 2]);
        }

        CurvySpline spline = Spline;
        // Seeds the spline as From, then the across points, then To; for example, 2 across points
        // give 4 control points. LateUpdate later adds or removes control points to match its own
        // path.
        Vector3[] splinePoints = new Vector3[count + 2];
        splinePoints[0] = labObj.vector3Dates[0];
        for (int j = 0; j < count; j++)
        {
            splinePoints[j + 1] = labObj.vector3Dates[j + 2];
        }
        splinePoints[count + 1] = labObj.vector3Dates[1];
        for (int k = 0; k < splinePoints.Length; k++)
        {
            spline.Add(splinePoints[k]);
        }

        wireColor = labObj.colorDates[0];
        GetComponent<_Wire_S>().wireColor = wireColor;
        GetComponent<_Wire_S>().MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
        // Connects the two terminal nodes as an R cell with resistance as its value; OnDestroy
        // removes it again.
        cell = new CircuitCell(JieXianZhuFrom.Node, JieXianZhuTo.Node, CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(cell);
        SetWireCollider(true);
        iFirstCreated = 1;
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // Ends the operate-wire state one frame after LinkTo set the flag.
        if (isCanEndOperateWire)
        {
            ElectricsCommon.isOperateWire = false;
            isCanEndOperateWire = false;
        }
        if (JieXianZhuFrom == null)
        {
            return;
        }
        // While a new wire is being drawn, To is still null, yet once an across point exists the
        // path is drawn from From through the across points.
        if (JieXianZhuTo == null && AcrossPts.Count == 0)
        {
            return;
        }
        if (JieXianZhuFrom.DeviceObjcet == null || JieXianZhuFrom.DeviceObjcet.tag == "Device")
        {
            UnityEngine.Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(40312));
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }

        List<Vector3> fromPoints = (JieXianZhuFrom != null) ? JieXianZhuFrom.Points : new List<Vector3>(0);
        // To can be null here during drawing, so an empty list stands in for its points.
        List<Vector3> toPoints = (JieXianZhuTo != null) ? JieXianZhuTo.Points : new List<Vector3>(0);
        List<Vector3> pathPoints = new List<Vector3>();
        pathPoints.Clear();
        pathPoints.AddRange(fromPoints);
        pathPoints.AddRange(AcrossPts);
        pathPoints.AddRange(toPoints);

        // With only two points, a midpoint is inserted at the higher of the two heights so the
        // wire arcs. For example, (0,0,0) and (2,1,0) gain (1,1,0) between them.
        if (pathPoints.Count == 2)
        {
            Vector3 start = pathPoints[0];
            Vector3 end = pathPoints[pathPoints.Count - 1];
            float y = (start.y > end.y) ? start.y : end.y;
            Vector3 middle = new Vector3((start.x + end.x) / 2f, y, (start.z + end.z) / 2f);
            pathPoints.Clear();
            pathPoints.Add(start);
            pathPoints.Add(middle);
            pathPoints.Add(end);
        }
        else if (pathPoints.Count > 2)
        {
            List<Vector3> endBend = new List<Vector3>();
            List<Vector3> startBend = new List<Vector3>();
            // Both heights are read before any start bend is inserted, so the end test uses the
            // original path.
            float lastY = pathPoints[pathPoints.Count - 1].y;
            float secondLastY = pathPoints[pathPoints.Count - 2].y;
            if (pathPoints[0].y > pathPoints[1].y)
            {
                Vector3 first = pathPoints[0];
                Vector3 second = pathPoints[1];
                float y = (first.y > second.y) ? first.y : second.y;
                startBend.Add(new Vector3((first.x + second.x) / 2f, y, (first.z + second.z) / 2f));
                pathPoints.Clear();
                pathPoints.AddRange(fromPoints);
                pathPoints.AddRange(startBend);
                pathPoints.AddRange(AcrossPts);
                pathPoints.AddRange(toPoints);
            }
            if (lastY > secondLastY)
            {
                // The list may have been rebuilt with the start bend, but toPoints is still
                // appended last, so these are still the end point and its neighbour.
                Vector3 last = pathPoints[pathPoints.Count - 1];
                Vector3 secondLast = pathPoints[pathPoints.Count - 2];
                float y = (last.y > secondLast.y) ? last.y : secondLast.y;
                Vector3 bend = new Vector3((last.x + secondLast.x) / 2f, y, (last.z + secondLast.z) / 2f);
                endBend.Clear();
                endBend.Add(bend);
                pathPoints.Clear();
                pathPoints.AddRange(fromPoints);
                pathPoints.AddRange(startBend);
                pathPoints.AddRange(AcrossPts);
                // The end bend is skipped for names starting with this prefix. LinkTo names wires
                // TypeName + prefix + number, so that holds only when TypeName is empty.
                if (!base.gameObject.name.StartsWith("导线"))
                {
                    pathPoints.AddRange(endBend);
                }
                pathPoints.AddRange(toPoints);
            }
        }

        // Reconciles the spline with the path: existing control points are moved in place, extra
        // path points are appended, and surplus control points are deleted. For example, 3 path
        // points on a 5-point spline move the first 3 and delete indices 4 and then 3.
        CurvySpline spline = Spline;
        int n = 0;
        for (; n < pathPoints.Count && n < spline.ControlPointCount; n++)
        {
            spline.ControlPoints[n].Position = pathPoints[n];
        }
        if (pathPoints.Count > spline.ControlPointCount)
        {
            for (; n < pathPoints.Count; n++)
            {
                spline.Add(pathPoints[n]);
            }
        }
        else
        {
            // Deletes from the end backwards so the remaining indices stay valid.
            for (int id = spline.ControlPointCount - 1; id >= pathPoints.Count; id--)
            {
                spline.Delete(spline.ControlPoints[id]);
            }
        }

        // Selection is inferred from the object being on the LabObject layer. The isSelected flag
        // makes each transition run once rather than every frame.
        if (base.gameObject.layer == LayerMask.NameToLayer("LabObject"))
        {
            if (!isSelected)
            {
                isSelected = true;
                foreach (GameObject acrossPtObj in acrossPtObjs)
                {
                    acrossPtObj.SetActive(true);
                }
                // While selected, every segment collider is off and the handles are shown.
                foreach (Transform item in CurvyClonePath.transform)
                {
                    item.GetChild(0).GetComponent<BoxCollider>().enabled = false;
                }
                MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
            }
        }
        else if (isSelected)
        {
            isSelected = false;
            foreach (GameObject acrossPtObj in acrossPtObjs)
            {
                acrossPtObj.SetActive(false);
            }
            // On deselection, segment colliders come back on except for the first and last
            // segments.
            for (int j = 0; j < CurvyClonePath.transform.childCount; j++)
            {
                bool isEnd = j == 0 || j == CurvyClonePath.transform.childCount - 1;
                CurvyClonePath.transform.GetChild(j).GetChild(0).GetComponent<BoxCollider>().enabled = !isEnd;
            }
            MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
        }

        // Reapplies the end-excluded collider pattern on the two frames after creation: the
        // counter goes 1→2 on the first frame and 2→3→0 on the second.
        if (iFirstCreated == 1 || iFirstCreated == 2)
        {
            iFirstCreated++;
            if (iFirstCreated == 3)
            {
                iFirstCreated = 0;
            }
            for (int j = 0; j < CurvyClonePath.transform.childCount; j++)
            {
                bool isEnd = j == 0 || j == CurvyClonePath.transform.childCount - 1;
                CurvyClonePath.transform.GetChild(j).GetChild(0).GetComponent<BoxCollider>().enabled = !isEnd;
            }
        }

        // Everything below needs the record and both terminals, so wires that are neither loaded
        // nor linked stop here.
        if (labObj == null)
        {
            return;
        }

        Vector3 fromPoint = JieXianZhuFrom.Points[0];
        Vector3 fromPosition = JieXianZhuFrom.gmeJieXianZhu.transform.position;
        Vector3 toPoint = JieXianZhuTo.Points[0];
        Vector3 toPosition = JieXianZhuTo.gmeJieXianZhu.transform.position;
        // A terminal that moved in x or y forces an arrow rebuild; movement in z alone does not.
        if (fromPoint.x != fromPosition.x || fromPoint.y != fromPosition.y || toPoint.x != toPosition.x || toPoint.y != toPosition.y)
        {
            iOldCurvyClonePath_ChildCount = 0;
        }
        // Copies the terminals' current world positions so the wire follows moving devices. The
        // record is then refreshed so saving captures the current state.
        JieXianZhuFrom.Points[0] = JieXianZhuFrom.gmeJieXianZhu.transform.position;
        JieXianZhuTo.Points[0] = JieXianZhuTo.gmeJieXianZhu.transform.position;
        labObj.strDates[0] = JieXianZhuFrom.DeviceObjcet.name;
        labObj.strDates[1] = JieXianZhuTo.DeviceObjcet.name;
        labObj.vector3Dates[0] = JieXianZhuFrom.Points[0];
        labObj.vector3Dates[1] = JieXianZhuTo.Points[0];
        labObj.intDates[0] = JieXianZhuFrom.iNumber;
        labObj.intDates[1] = JieXianZhuTo.iNumber;
        labObj.intDates[2] = acrossPtObjs.Count;
        // Writes into existing slots at j + 2, so the record must already hold one slot per
        // handle, as both Start and LinkTo ensure.
        for (int j = 0; j < acrossPtObjs.Count; j++)
        {
            labObj.vector3Dates[j + 2] = acrossPtObjs[j].transform.position;
        }
        labObj.colorDates[0] = wireColor;
        // Wire width is fWidthWire / 1000; for example, 5 gives a CapWidth of 0.005. The mesh is
        // refreshed only when the difference exceeds 1e-5, not every frame.
        if (Mathf.Abs(MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth - ElectricsCommon.fWidthWire * 0.001f) > 1e-05f)
        {
            MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth = ElectricsCommon.fWidthWire * 0.001f;
            MeshObject.GetComponent<SplinePathMeshBuilder>().Refresh();
        }

        bool isRebuilt = false;
        // Arrows exist only when iDirectIShowType is 1. Otherwise any arrows are destroyed and the
        // count is reset so they are rebuilt once shown again.
        if (ElectricsCommon.iDirectIShowType != 1)
        {
            if (gmeArrows.Count > 0)
            {
                foreach (GameObject arrow in gmeArrows)
                {
                    UnityEngine.Object.DestroyImmediate(arrow);
                }
                gmeArrows.Clear();
                iOldCurvyClonePath_ChildCount = 0;
            }
            return;
        }

        if (CurvyClonePath.transform.childCount != iOldCurvyClonePath_ChildCount)
        {
            isRebuilt = true;
            iOldCurvyClonePath_ChildCount = CurvyClonePath.transform.childCount;
            foreach (GameObject arrow in gmeArrows)
            {
                UnityEngine.Object.DestroyImmediate(arrow);
            }
            gmeArrows.Clear();
            // One arrow on every fourth segment, leaving out the last two segments. For example,
            // 10 segments get arrows at 0 and 4; 8 is excluded because the test requires j < 8.
            for (int j = 0; j < iOldCurvyClonePath_ChildCount; j++)
            {
                if (j % 4 == 0 && j < iOldCurvyClonePath_ChildCount - 2)
                {
                    GameObject arrow = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Lab3DPrefabs/ElectircsPrefabs/ElectircsArrow"), CurvyClonePath.transform.GetChild(j).position, Quaternion.identity) as GameObject;
                    arrow.transform.SetParent(CurvyClonePath.transform.GetChild(j));
                    arrow.transform.eulerAngles = CurvyClonePath.transform.GetChild(j).eulerAngles;
                    gmeArrows.Add(arrow);
                }
            }
        }

        // Runs a tick only after more than 0.025 s has passed, or straight after a rebuild.
        if (!(Time.realtimeSinceStartup - fLastRefreshArrowTime > 0.025f) && !isRebuilt)
        {
            return;
        }
        fLastRefreshArrowTime = Time.realtimeSinceStartup;
        float scale = 1f;
        bool isStep = false;
        iArrowStep++;
        if (iArrowStep == 5)
        {
            iArrowStep = 0;
            isStep = true;
        }
        // Arrow scale follows the cell current i. Above fMaxDirectI in magnitude it is ±1, below
        // fMinDirectI it is 0, which hides the arrows, and otherwise it is i / fMaxDirectI. For
        // example, a max of 2 and i = −0.5 give −0.25, and the negative scale flips the arrow.
        if (Mathf.Abs(cell.i) > ElectricsCommon.fMaxDirectI)
        {
            scale = (cell.i > 0f) ? 1f : -1f;
        }
        else if (Mathf.Abs(cell.i) < ElectricsCommon.fMinDirectI)
        {
            scale = 0f;
        }
        else
        {
            scale = cell.i / ElectricsCommon.fMaxDirectI;
        }

        Vector3 lift = new Vector3(0f, 0.01f, 0f);
        for (int j = 0; j < gmeArrows.Count; j++)
        {
            if (scale == 0f)
            {
                gmeArrows[j].SetActive(false);
                // Hidden arrows are also moved far away as well as deactivated.
                gmeArrows[j].transform.position = new Vector3(10000f, 10000f, 10000f);
                continue;
            }
            gmeArrows[j].SetActive(true);
            gmeArrows[j].transform.localScale = new Vector3(scale, scale, scale);
            // Reads the segment index from the first four characters of the parent's name; for
            // example, "0007…" gives 7.
            int index = int.Parse(gmeArrows[j].transform.parent.name.Substring(0, 4));
            if (isStep)
            {
                if (cell.i > 0f)
                {
                    index++;
                }
                else
                {
                    index--;
                }
            }
            int childCount = CurvyClonePath.transform.childCount;
            // Wraps past either end so arrows keep circulating: past the last segment goes to 0,
            // and −1 goes to the last segment.
            if (index >= childCount)
            {
                index = 0;
            }
            else if (index == -1)
            {
                index = childCount - 1;
            }
            gmeArrows[j].transform.SetParent(CurvyClonePath.transform.GetChild(index));
            // Places the arrow iArrowStep × 0.2 of the way toward the next segment in the
            // current's direction; iArrowStep = 3 puts it 60% along. At the path ends the
            // neighbouring step is extrapolated backwards, and the lift raises the arrow 0.01
            // above the mesh.
            if (index < childCount - 1 && cell.i > 0f)
            {
                gmeArrows[j].transform.position = CurvyClonePath.transform.GetChild(index).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index + 1).position - CurvyClonePath.transform.GetChild(index).position) + lift;
            }
            else if (index == childCount - 1 && cell.i > 0f)
            {
                gmeArrows[j].transform.position = CurvyClonePath.transform.GetChild(index).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index).position - CurvyClonePath.transform.GetChild(index - 1).position) + lift;
            }
            else if (index >= 1 && cell.i < 0f)
            {
                gmeArrows[j].transform.position = CurvyClonePath.transform.GetChild(index).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index - 1).position - CurvyClonePath.transform.GetChild(index).position) + lift;
            }
            else if (index == 0 && cell.i < 0f)
            {
                gmeArrows[j].transform.position = CurvyClonePath.transform.GetChild(index).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index).position - CurvyClonePath.transform.GetChild(index + 1).position) + lift;
            }
            gmeArrows[j].transform.eulerAngles = CurvyClonePath.transform.GetChild(index).eulerAngles;
            gmeArrows[j].SendMessage(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(40422));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDestroy()
    {
        // Takes this wire's cell out of the shared circuit and clears the global operate-wire
        // flag.
        RunElectrics.Circuit.RemoveCell(cell);
        ElectricsCommon.isOperateWire = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LinkFrom(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        // Sets only the start terminal and applies the current global wire color and width;
        // LateUpdate then draws from it through any across points.
        JieXianZhuFrom = jie_xian_zhu;
        GetComponent<_Wire_S>().wireColor = ElectricsCommon.colWire;
        GetComponent<_Wire_S>().MeshObject.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colWire;
        MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth = ElectricsCommon.fWidthWire * 0.001f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LinkTo(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        UnityEngine.Debug.Log("new combinField(LabObjWire)");
        JieXianZhuTo = jie_xian_zhu;
        isCanEndOperateWire = true;
        if (ControlPt != null)
        {
            // Every across point collected so far becomes a hidden handle named by its index and
            // tagged with this object's tag plus "_Across".
            for (int i = 0; i < AcrossPts.Count; i++)
            {
                GameObject handle = UnityEngine.Object.Instantiate(ControlPt, AcrossPts[i], Quaternion.identity);
                handle.transform.parent = base.gameObject.transform;
                handle.name = string.Empty + i;
                handle.tag = tag + "_Across";
                handle.AddComponent<VRGameObject>();
                handle.SetActive(false);
                acrossPtObjs.Add(handle);
            }
        }
        else
        {
            UnityEngine.Debug.Log("new combinField(LabObjWire)");
        }
        // Same cell arguments as Start, so linked and loaded wires enter the circuit the same way.
        cell = new CircuitCell(JieXianZhuFrom.Node, JieXianZhuTo.Node, CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(cell);
        // The name combines TypeName, a literal and the global counter, and the counter is
        // incremented after use, so each wire name is distinct.
        base.gameObject.name = TypeName + "导线" + Lab3D.ObjNameNO++;

        labObj = new LabObject();
        labObj.gmeObj = base.gameObject;
        labObj.name = base.gameObject.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = Lab3D.ResPath_ElectricsObjects + "Electricswire/Prefabs/" + TypeName;
        labObj.type = TypeName;
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = false;
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = true;
        Lab3D.labObjs.Add(labObj);
        // Fills the record in the layout Start reads back: two names, two terminal points, two
        // terminal numbers, the across count, then one position per handle and the color.
        labObj.strDates.Add(JieXianZhuFrom.DeviceObjcet.name);
        labObj.strDates.Add(JieXianZhuTo.DeviceObjcet.name);
        labObj.vector3Dates.Add(JieXianZhuFrom.Points[0]);
        labObj.vector3Dates.Add(JieXianZhuTo.Points[0]);
        labObj.intDates.Add(JieXianZhuFrom.iNumber);
        labObj.intDates.Add(JieXianZhuTo.iNumber);
        labObj.intDates.Add(acrossPtObjs.Count);
        for (int j = 0; j < acrossPtObjs.Count; j++)
        {
            labObj.vector3Dates.Add(acrossPtObjs[j].transform.position);
        }
        labObj.colorDates.Add(wireColor);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "删除关联线";
        labObj.labMenu.iMenuState[1] = 1;
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        // Turns segment colliders on, starts the two-frame collider pass and refreshes the clone
        // builder so segments exist for the arrows.
        SetWireCollider(true);
        iFirstCreated = 1;
        CurvyClonePath.GetComponent<SplinePathCloneBuilder>().Refresh(true);
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAcrossPoint(Vector3 point)
    {
        // Points added before LinkTo become handles there; the path in LateUpdate includes every
        // point in this list.
        AcrossPts.Add(point);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveLastAcrossPoint()
    {
        // Does nothing on an empty list.
        if (AcrossPts.Count > 0)
        {
            AcrossPts.RemoveAt(AcrossPts.Count - 1);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseDownHandle(string flag)
    {
        // The flag argument is ignored. Pressing a handle sets the global operate flag and
        // activates RunElectrics' gmeObjLayerForCreateElecWire object, and OnMouseUpHandle
        // reverses both.
        ElectricsCommon.isOperateWire = true;
        RunElectrics.gmeObjLayerForCreateElecWire.SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseUpHandle(string flag)
    {
        ElectricsCommon.isOperateWire = false;
        RunElectrics.gmeObjLayerForCreateElecWire.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseDragHandle(string flag)
    {
        // The flag is the handle's name, which is its index; a name that does not parse stops the
        // drag here.
        int index = -1;
        if (!int.TryParse(flag, out index))
        {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        // Casts at most 100 units and hits only the LabObject layer; on a miss the point stays
        // where it was.
        if (!Physics.Raycast(ray, out hitInfo, 100f, LayerMask.GetMask("LabObject")))
        {
            return;
        }
        Vector3 old = AcrossPts[index];
        // A change in x or y forces an arrow rebuild.
        if (old.x != hitInfo.point.x || old.y != hitInfo.point.y)
        {
            iOldCurvyClonePath_ChildCount = 0;
        }
        // Updates both the stored point and its handle so the next LateUpdate path follows the
        // drag.
        AcrossPts[index] = hitInfo.point;
        acrossPtObjs[index].transform.position = hitInfo.point;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetWireCollider(bool open)
    {
        // Shows or hides the whole segment container, and with it every segment collider.
        if (open)
        {
            CurvyClonePath.SetActive(true);
        }
        else
        {
            CurvyClonePath.SetActive(false);
        }
    }
}
