/*
 * Turns this object into a lab item whose two meshes, Jing_q and Bei, bend into a spherical shape
 * around the draggable QLZX child. Awake finds the child objects, builds a LabObjectOptics record
 * with the starting transform, three visibility toggles, the QLZX position and a distance, and
 * adds it to Lab3D.labObjs. Start and PreparObjDatasForRun write that record back onto the scene,
 * and Update copies the live transform back into the record every frame. While QLZX is dragged,
 * LateUpdate calls SetMesh each frame to reshape both meshes and stores the result when the drag
 * ends. SetPropertyPanel and ApplyPropertyPanel must keep the same row order, because
 * ApplyPropertyPanel reads rows by position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using static VRX;
using System.Runtime.CompilerServices;
public class _TuMianJing_S : MonoBehaviour
{
    public GameObject Gam;

    /// <summary>
    /// Per-instance meshes taken from the MeshFilters in Awake; SetMesh edits their vertices in
    /// place.
    /// </summary>
    private Mesh mesh_QuMian;
    private Mesh mesh_Bei;
    /// <summary>
    /// Working copies of the mesh vertices in local space. SetMesh changes these arrays and then
    /// assigns them back to the meshes, because editing the arrays alone does not change the
    /// meshes.
    /// </summary>
    private Vector3[] vertices_QuMian;
    private Vector3[] vertices_Bei;
    /// <summary>
    /// Reference points: only vertices whose local x is smaller than the point's local x, in the
    /// same mesh's space, are moved by SetMesh.
    /// </summary>
    private GameObject point_QuMian;
    private GameObject point_Bei;
    /// <summary>
    /// World distance from QLZX to vertex 0 of the Jing_q mesh, used as the sphere radius.
    /// labObj.floatDates[0] saves it multiplied by 100.
    /// </summary>
    public float dis_QuMian;
    private float dis_Bei;
    /// <summary>
    /// Scratch vectors for SetMesh, each pointing from QLZX to the vertex being moved.
    /// </summary>
    private Vector3 XL_QuMian;
    private Vector3 XL_Bei;
    public GameObject QLZX;
    private GameObject F;
    private GameObject ZhuZhou;
    private GameObject Jing_q;
    private GameObject Bei;
    private GameObject BeiCollider;
    private GameObject Side;
    private GameObject Side_2D;

    /// <summary>
    /// True from the frame the trigger picks QLZX until the mouse or trigger is released; while it
    /// is true, SetMesh runs every LateUpdate.
    /// </summary>
    private bool ScaleBool;

    /// <summary>
    /// Latches that let Update apply the 2D or 3D setup once per camera-mode change. Both start
    /// true, so the first Update applies whichever mode the camera is in.
    /// </summary>
    private bool Is2D = true;
    private bool Is3D = true;

    /// <summary>
    /// Record shared with Lab3D, the property panel and LabProgram; every method here reads or
    /// writes through it.
    /// </summary>
    private LabObjectOptics labObj;
    private TCControler TC;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Each child is found through Lab3D.GetChildGameObjectStartsWith using a looked-up prefix.
        // Jing_q and Bei must be found and carry a MeshFilter, or the lines below throw.
        Jing_q = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19022));
        Bei = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19038));
        BeiCollider = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31620));
        Side = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19048));
        Side_2D = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19060));
        point_QuMian = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19078));
        point_Bei = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19106));
        QLZX = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19128));
        F = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19140));
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19146));
        // MeshFilter.mesh gives this instance its own mesh, so reshaping one copy of the item does
        // not change other copies.
        mesh_QuMian = Jing_q.GetComponent<MeshFilter>().mesh;
        vertices_QuMian = mesh_QuMian.vertices;
        mesh_Bei = Bei.GetComponent<MeshFilter>().mesh;
        vertices_Bei = mesh_Bei.vertices;
        // The starting radius is how far QLZX is from the world position of vertex 0. SetMesh
        // measures the radius the same way.
        dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));

        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        this.gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31646) + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        int i = 0;
        // ObjNameNO was already incremented when the GameObject was named above, so the number in
        // showName is one higher than the one in the GameObject name. A counter of 3 gives a name
        // ending 3 and a showName ending 4.
        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31674) + (Lab3D.ObjNameNO + i);
        // The scan restarts at j = -1 after each clash, so each new candidate is checked against
        // the whole list again. If the suffixes 4 and 5 are both taken, the name ends at 6. labObj
        // is only added at the end of Awake, so during this loop it is not yet in the list.
        for (int j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
            {
                i++;
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31674) + (Lab3D.ObjNameNO + i);
                j = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31684);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23536);
        labObj.iSelectOrder = 1;

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic main camera selects the 2D setup. Update repeats the same two setups
        // whenever the camera mode changes, so keep both places in step.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Side.SetActive(false);
            Side_2D.SetActive(true);
            // In 2D the Bei material is dimmed gray with alpha 100/255, about 0.39. The 3D branch
            // uses 150/255 gray and makes it fully opaque.
            Bei.GetComponent<MeshRenderer>().material.color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 100f / 255f);
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Side.SetActive(true);
            Side_2D.SetActive(false);
            Bei.GetComponent<MeshRenderer>().material.color = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1f);
        }

        // The position limits are the Lab3D desktop bounds shrunk by fixed margins on each axis.
        // Lab3D.FixPosition applies them every Update.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.1058f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.optVector3Dates.Add(QLZX.transform.localPosition);//0 球位置
        // The distance is saved times 100 and divided by 100 in Start, so a radius of 0.35 is
        // stored as 35.
        labObj.floatDates.Add(dis_QuMian * 100);//0 距离
        // The three toggles, in order, set whether QLZX, F and ZhuZhou are active in
        // PreparObjDatasForRun. They map to rows 2, 4 and 6 of the property panel.
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        // The *0 fields hold the pose that PreparObjDatasForRun applies. localScale x, y and z go
        // into dLength0, dWidth0 and dHeight0, and they are read back in that same order.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        // Two menu entries, both with state 2. iCount and the two array lengths must agree.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);

        // The record is registered only after all its fields are filled.
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Start reads the distance and the QLZX position back from labObj, so whatever those lists
        // hold at this point overrides the values measured in Awake.
        dis_QuMian = labObj.floatDates[0] / 100f;
        QLZX.transform.localPosition = labObj.optVector3Dates[0];

        // This must run before the entries below, because they read labObj.x through labObj.rz,
        // and PreparObjDatasForRun is what fills those fields from the *0 values.
        PreparObjDatasForRun();

        // Six entries are added to LabProgram.BLs for x, y, z, rx, ry and rz. Each name is
        // showName plus a suffix, and each starting value is the current live value as text.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies the saved *0 pose into the live fields, then applies the live fields to the
        // transform and the three child toggles. Start and ApplyPropertyPanel both call it.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // optBoolDates must already hold three entries, which Awake adds; a shorter list throws
        // here.
        QLZX.SetActive(labObj.optBoolDates[0]);

        F.SetActive(labObj.optBoolDates[1]);

        ZhuZhou.SetActive(labObj.optBoolDates[2]);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Runs every Update, so the *0 fields always match the current transform. The panel
        // therefore shows live values, and PreparObjDatasForRun applies the current pose rather
        // than the first one.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // Rebuilds the shared Lab3D.propertySets list from scratch. The order is: 0 header, 1
        // name, 2–6 the three toggles each after a header row, 7 a row with only a type, 8 header,
        // 9–11 x y z, 12 header, 13–15 rx ry rz.
        List<PropertySet> propertySets = Lab3D.propertySets;
        propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
        propertySet.strEnd = string.Empty;
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        // The name row cannot be left empty.
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19268);
        propertySet.strEnd = string.Empty;
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        propertySet.bProperty = labObj.optBoolDates[0];
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19288);
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19302);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19314);
        propertySet.strEnd = string.Empty;
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        propertySet.bProperty = labObj.optBoolDates[1];
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19330);
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19340);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19352);
        propertySet.strEnd = string.Empty;
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        propertySet.bProperty = labObj.optBoolDates[2];
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        propertySet.strPlaceholder = string.Empty;
        // Each value is formatted with Lab3D.strNumberRule and parsed back, so the panel starts
        // with the number as that format renders it.
        propertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        // Inclusive bounds for entry: x from -1 to 1, y from 0 to 1, z from -0.75 to 0.75, and
        // each rotation from -360 to 360.
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = +1;
        propertySet.isdmaxInclude = true;
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = +1;
        propertySet.isdmaxInclude = true;
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = +0.75;
        propertySet.isdmaxInclude = true;
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = +360;
        propertySet.isdmaxInclude = true;
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = +360;
        propertySet.isdmaxInclude = true;
        propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = +360;
        propertySet.isdmaxInclude = true;
        propertySets.Add(propertySet);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // The index walk skips the header and blank rows. Traced out, it reads the name from row
        // 1, the toggles from rows 2, 4 and 6, the position from rows 9–11 and the rotation from
        // rows 13–15. Adding or removing a row in SetPropertyPanel shifts every read after it.
        int i = 0;
        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
        i++;
        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
        i++;
        labObj.optBoolDates[2] = Lab3D.propertySets[i++].bProperty;
        i++;
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // The edited values take effect at once by reapplying the *0 pose and the toggles.
        PreparObjDatasForRun();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();

        // Only one branch can run for a given camera state, and each branch clears its own latch
        // and re-arms the other. The setup therefore runs once per switch, not every frame.
        if (Camera.main.orthographic == false && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
            Side.SetActive(true);
            Side_2D.SetActive(false);
            Bei.GetComponent<MeshRenderer>().material.color = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1f);
        }
        else if (Camera.main.orthographic == true && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
            Side.SetActive(false);
            Side_2D.SetActive(true);
            Bei.GetComponent<MeshRenderer>().material.color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 100f / 255f);
        }
        // Clamps the object to the limits set in Awake and on each mode switch, every frame after
        // the transform is copied back.
        Lab3D.FixPosition(labObj);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        if (ShowLine.TriggerPressedThisFrame)//交互控制器点击球进入拖拽
        {
            if (ShowLine.UseObj == QLZX)
            {
                ScaleBool = true;
            }
        }
        // While dragging, the meshes follow QLZX every frame. SetMesh runs before the release
        // check, so the frame of release still reshapes once more.
        if (ScaleBool)
        {
            SetMesh();
            // A mouse release ends the drag on any platform. The trigger release is checked only
            // when CameraMain_S.IsVR is set.
            if (Input.GetMouseButtonUp(0))
            {
                QLZX.GetComponent<TCControler>().enabled = false;
                // Saving the local QLZX position is what lets Start put the ball back where the
                // drag left it.
                labObj.optVector3Dates[0] = QLZX.transform.localPosition;
                ScaleBool = false;
            }
            else if (CameraMain_S.IsVR)
            {
                if (ShowLine.TriggerReleasedThisFrame)
                {
                    QLZX.GetComponent<TCControler>().enabled = false;
                    labObj.optVector3Dates[0] = QLZX.transform.localPosition;
                    ScaleBool = false;
                }
            }
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void SetMesh()
    {
        // The radius is measured fresh each call from vertex 0's current world position, so moving
        // QLZX closer to or farther from that vertex shrinks or grows the sphere. The value is
        // also written back to floatDates[0], times 100.
        dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));
        labObj.floatDates[0] = dis_QuMian * 100;
        for (int i = 0; i < vertices_QuMian.Length; i++)
        {
            // Vertices at or past the reference point's local x are left unchanged; only those
            // with a smaller x are projected.
            if (vertices_QuMian[i].x < Jing_q.transform.InverseTransformPoint(point_QuMian.transform.position).x)
            {
                XL_QuMian = Jing_q.transform.TransformPoint(vertices_QuMian[i]) - QLZX.transform.position;
                // Each chosen vertex is moved along the line from QLZX through it until it is
                // exactly the radius away, then turned back to local space. With QLZX at the
                // origin and a radius of 0.5, a vertex at (0.6, 0, 0) moves to (0.5, 0, 0). A
                // vertex already at that distance does not move.
                vertices_QuMian[i] = Jing_q.transform.InverseTransformPoint(QLZX.transform.position + ((XL_QuMian).normalized * dis_QuMian));
            }
        }
        mesh_QuMian.vertices = vertices_QuMian;
        // The edited mesh is assigned to the collider, then the collider is switched off and on so
        // that it is enabled again with the new shape.
        Jing_q.GetComponent<MeshCollider>().sharedMesh = mesh_QuMian;
        Jing_q.GetComponent<MeshCollider>().enabled = false;
        Jing_q.GetComponent<MeshCollider>().enabled = true;

        // Bei is reshaped the same way with its own radius from its vertex 0 and its own reference
        // point. This radius is not stored in labObj.
        dis_Bei = Vector3.Distance(QLZX.transform.position, Bei.transform.TransformPoint(vertices_Bei[0]));
        for (int j = 0; j < vertices_Bei.Length; j++)
        {
            if (vertices_Bei[j].x < Bei.transform.InverseTransformPoint(point_Bei.transform.position).x)
            {
                XL_Bei = Bei.transform.TransformPoint(vertices_Bei[j]) - QLZX.transform.position;
                vertices_Bei[j] = Bei.transform.InverseTransformPoint(QLZX.transform.position + ((XL_Bei).normalized * dis_Bei));
            }
        }
        mesh_Bei.vertices = vertices_Bei;
        // The Bei shape goes to the collider on the separate BeiCollider child, not on Bei itself.
        BeiCollider.GetComponent<MeshCollider>().sharedMesh = mesh_Bei;
        // F is placed half a radius from QLZX along QLZX's negative right axis, so a radius of 0.5
        // puts it 0.25 away.
        F.transform.position = QLZX.transform.position - (QLZX.transform.right.normalized * (dis_QuMian / 2));
    }
}
