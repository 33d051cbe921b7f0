/*
 * Registers a scene object with the shared Lab3D registry and keeps that record in step with the
 * object's transform. Awake builds a LabObjectOptics record from the transform and the N value of
 * the TuTouJin child's ZheSheLv_S, then adds it to Lab3D.labObjs. Start applies the stored "0"
 * values to the transform and publishes six LabProgram.BL entries. Each Update copies the live
 * position and rotation back into the "0" fields, switches the position limits and the SiDe child
 * when the camera projection changes, then calls Lab3D.FixPosition and FixVelocity.
 * SetPropertyPanel and ApplyPropertyPanel share one row layout in Lab3D.propertySets.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _TuTouJing_DM_S : MonoBehaviour
{
    /// <summary>
    /// Child found in Awake by name prefix; its ZheSheLv_S component supplies and receives the N
    /// value kept in labObj.zheSheLv0 and labObj.zheSheLv.
    /// </summary>
    private GameObject TuTouJin;

    /// <summary>
    /// Child found in Awake by name prefix; it is shown only while the main camera is perspective
    /// and hidden while it is orthographic.
    /// </summary>
    private GameObject SiDe;

    private float Cam_Plan;

    private GameObject Cubline;

    private GameObject DinDian;

    private GameObject AMJ_Pos;

    private GameObject AoMianJing;

    public float F;

    private float Ratio;

    private float Ratio_Cubline;

    private float ScaleSpeed;

    private bool ScaleBool;

    private bool Is2D = true;

    private bool Is3D = true;

    private GameObject CublinePos;

    /// <summary>
    /// Record shared with Lab3D through Lab3D.labObjs. Fields ending in 0 hold the values to
    /// restore, and the plain fields hold the values applied by PreparObjDatasForRun.
    /// </summary>
    private LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        TuTouJin = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31726));
        SiDe = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19048));
        labObj = new LabObjectOptics();
        labObj.gmeObj = base.gameObject;
        // The post-increment advances the shared counter for the next object. If ObjNameNO is 4,
        // this object's name ends in 4 and the counter becomes 5.
        base.gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31750) + Lab3D.ObjNameNO++;
        labObj.name = base.gameObject.name;
        int nameOffset = 0;
        // Reads the counter after that increment, so in the example above the show name starts
        // with suffix 5 while the GameObject name ends in 4.
        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31782) + (Lab3D.ObjNameNO + nameOffset);
        // Makes showName unique among registered objects. On a clash the offset rises and the scan
        // restarts from the first entry, because the new candidate could match an entry already
        // passed.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameOffset++;
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31782) + (Lab3D.ObjNameNO + nameOffset);
                // Set to -1 so the loop's i++ resumes the scan at index 0.
                i = -1;
            }
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31796);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31842);
        labObj.iSelectOrder = 1;
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // The limit types and the SiDe visibility depend on the projection at creation time;
        // Update switches them again whenever the projection later changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            SiDe.SetActive(false);
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            SiDe.SetActive(true);
        }
        // Shrinks the desktop bounds on every side. If desktopMin.x is -3, the lowest allowed x is
        // -2. The y margin is 2.1 at the bottom but only 1 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // Passes N through a formatted string and back through double.Parse, so the stored value
        // is whatever that text reads back as, not the raw float.
        labObj.zheSheLv0 = double.Parse(TuTouJin.GetComponent<ZheSheLv_S>().N.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14038)));
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
        // Scale x, y and z are stored as length, width and height, and PreparObjDatasForRun reads
        // them back in the same order.
        labObj.dLength0 = base.gameObject.transform.localScale.x;
        labObj.dWidth0 = base.gameObject.transform.localScale.y;
        labObj.dHeight0 = base.gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        // Both arrays are sized to match iCount, and both entries start in state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);
        // The record joins the registry only here, after its show name has been made unique.
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Must run first: it fills labObj.x through labObj.rz from the 0 fields, and the BL
        // entries below read those working fields.
        PreparObjDatasForRun();
        LabProgram.BL a = new LabProgram.BL();
        // Each entry is named from the show name at Start time. Nothing in this component renames
        // the entries if the show name is edited later in the property panel.
        a.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
        a.strType = string.Empty;
        a.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
        a.strInitValue = labObj.x.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();
        a.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
        a.strType = string.Empty;
        a.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
        a.strInitValue = labObj.y.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();
        a.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
        a.strType = string.Empty;
        a.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
        a.strInitValue = labObj.z.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();
        a.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
        a.strType = string.Empty;
        a.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
        a.strInitValue = labObj.rx.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();
        a.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
        a.strType = string.Empty;
        a.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
        a.strInitValue = labObj.ry.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();
        a.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
        a.strType = string.Empty;
        a.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
        a.strInitValue = labObj.rz.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Runs every frame, so x0 through rz0 always follow the object's current transform. A
        // later PreparObjDatasForRun therefore restores the latest pose, not the one from Awake.
        DealObjDatasInUpdate_RuningAndPause();
        // Is2D and Is3D both start true, so the branch for the current projection runs on the first frame.
        // Each branch flips the pair, so a switch is applied once per change of projection, not
        // every frame.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
            SiDe.SetActive(true);
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
            SiDe.SetActive(false);
        }
        // Called after this frame's limit types have been switched, so both calls see the types
        // that match the current projection.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies every 0 field into its working field and then pushes the values to the transform
        // and to the child's N. The double values are narrowed to float on the way.
        labObj.zheSheLv = labObj.zheSheLv0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Length, width and height are fed in that order as x, y, z, matching how Awake stored x as
        // length, y as width and z as height.
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // Written back last, so the child's N matches the stored zheSheLv after each reset or
        // panel apply.
        TuTouJin.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are captured. Scale and N keep their Awake values unless
        // ApplyPropertyPanel or other code changes the 0 fields.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        // Rebuilds the list from empty and adds 12 rows, indices 0 to 11. ApplyPropertyPanel reads
        // rows by those fixed indices, so adding, removing or reordering a row here also needs a
        // change there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        // Row 0 is a header with no value. Rows 4 and 8 are built the same way.
        PropertySet a = new PropertySet();
        a.strName = string.Empty;
        a.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(a);

        // Row 1 holds the editable show name and may not be empty.
        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
        a.strEnd = string.Empty;
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
        a.strPlaceholder = string.Empty;
        a.strProperty = labObj.showName;
        a.isStrCannotEmpty = true;
        a.isNameOrder = true;
        Lab3D.propertySets.Add(a);

        // Row 2 holds N, limited to an inclusive range of about 1.3 to 2.1. The bounds are the
        // float values 1.3 and 2.1 widened to double.
        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20268);
        a.strEnd = string.Empty;
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.zheSheLv0.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14038)));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = 1.2999999523162842;
        a.isdminInclude = true;
        a.dmax = 2.0999999046325684;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);

        // Row 3 carries only a type, with no name or value.
        a = new PropertySet();
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = string.Empty;
        a.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(a);

        // Rows 5 to 7 hold the stored position, with inclusive limits of -1 to 1 for x, 0 to 1 for
        // y and -0.75 to 0.75 for z. Each value is formatted with Lab3D.strNumberRule and parsed
        // back before it is shown.
        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
        a.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = -1.0;
        a.isdminInclude = true;
        a.dmax = 1.0;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
        a.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = 0.0;
        a.isdminInclude = true;
        a.dmax = 1.0;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
        a.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = -0.75;
        a.isdminInclude = true;
        a.dmax = 0.75;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = string.Empty;
        a.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(a);

        // Rows 9 to 11 hold the stored rotation, limited to -360 to 360. Update fills rx0 through
        // rz0 from eulerAngles, which Unity reports as 0 to 360, so those values fall inside this
        // range.
        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
        a.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = -360.0;
        a.isdminInclude = true;
        a.dmax = 360.0;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
        a.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = -360.0;
        a.isdminInclude = true;
        a.dmax = 360.0;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
        a.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        a.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        a.strPlaceholder = string.Empty;
        a.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        a.isStrCannotEmpty = true;
        a.isdMinMax = true;
        a.dmin = -360.0;
        a.isdminInclude = true;
        a.dmax = 360.0;
        a.isdmaxInclude = true;
        Lab3D.propertySets.Add(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // Walks the rows in the order SetPropertyPanel built them. The bare increments skip rows
        // 0, 3, 4 and 8, which hold no value, so the reads land on rows 1, 2, 5 to 7 and 9 to 11.
        int row = 0;
        row++;
        labObj.showName = Lab3D.propertySets[row++].strProperty;
        labObj.zheSheLv0 = Lab3D.propertySets[row++].dProperty;
        row++;
        row++;
        labObj.x0 = Lab3D.propertySets[row++].dProperty;
        labObj.y0 = Lab3D.propertySets[row++].dProperty;
        labObj.z0 = Lab3D.propertySets[row++].dProperty;
        row++;
        labObj.rx0 = Lab3D.propertySets[row++].dProperty;
        labObj.ry0 = Lab3D.propertySets[row++].dProperty;
        labObj.rz0 = Lab3D.propertySets[row++].dProperty;
        // Applies the edits at once. Without this call, the next Update would copy the unchanged
        // transform back into x0 through rz0 and the edited position and rotation would be lost.
        PreparObjDatasForRun();
    }
}
