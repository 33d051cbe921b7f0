/*
 * Registers this object in the shared Lab3D registry, keeps its stored start pose in step with its
 * transform, and drives two mirror surfaces from render cameras. Awake finds the named children,
 * makes private copies of two render-texture assets and builds a LabObjectOptics record. Start
 * resets the transform from that record and publishes six position and direction variables. Each
 * frame, Update copies the transform back into the x0..rz0 fields and switches the position limits
 * between orthographic and perspective views, while LateUpdate picks which camera pair feeds the
 * mirrors from the main camera's facing. SetPropertyPanel and ApplyPropertyPanel depend on one
 * fixed entry order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Runtime.CompilerServices;//NoInlining

/// <summary>
/// Every child this component uses is looked up by name prefix in Awake, and all other methods
/// assume those lookups found their objects.
/// </summary>
public class _QianWangJing_S : MonoBehaviour
{
    GameObject A_Mirror;
    GameObject B_Mirror;
    /// <summary>
    /// The two _Y children and JingTong_Y are shown or hidden as a group by boolDates[0] in
    /// PreparObjDatasForRun.
    /// </summary>
    GameObject JingTou_A, JingTou_A_Y;
    GameObject JingTou_B, JingTou_B_Y;
    GameObject JingTong_Y;

    GameObject CamMain;

    /// <summary>
    /// After the first LateUpdate, one camera of A's pair and one of B's pair is active, each
    /// rendering into the texture of the same suffix.
    /// </summary>
    GameObject A_camera_m, A_camera_t, B_camera_m, B_camera_t;
    RenderTexture A_mirror_m, A_mirror_t, B_mirror_m, B_mirror_t;

    /// <summary>
    /// Both start true, so whichever branch LateUpdate's angle test selects runs on the first
    /// frame. After that, each flag marks which branch may fire next, so textures are reassigned
    /// only when the sign of the dot product changes.
    /// </summary>
    bool Look_A = true, Look_B = true;
    float Dot_A;
    /// <summary>
    /// Both start true, so the first Update applies the limit types for the current projection.
    /// After that, only a projection change makes Update write them again.
    /// </summary>
    bool Is2D = true, Is3D = true;

    /// <summary>
    /// Record added to Lab3D.labObjs; the start values x0 to rz0 and the boolDates flag that the
    /// other methods read live here.
    /// </summary>
    LabObjectOptics labObj;

    //Mirror
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        CamMain = GameObject.Find("CamMain");

        A_Mirror = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜子_A");
        B_Mirror = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜子_B");

        JingTou_A = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜头_A");
        JingTou_A_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜头_A_Y");
        JingTou_B = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜头_B");
        JingTou_B_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜头_B_Y");
        JingTong_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "镜筒_Y");

        A_camera_m = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "A_camera_m");
        A_camera_t = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "A_camera_t");
        B_camera_m = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "B_camera_m");
        B_camera_t = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "B_camera_t");

        // Instantiate makes a separate copy of each loaded asset, so mirror A, mirror B and every
        // instance of this object render into their own textures instead of sharing one asset;
        // each of the two templates is copied twice.
        A_mirror_m = MonoBehaviour.Instantiate(Resources.Load("Lab3D/SuCai/扫查用物体/镜子_m") as RenderTexture);
        A_mirror_t = MonoBehaviour.Instantiate(Resources.Load("Lab3D/SuCai/扫查用物体/镜子_t") as RenderTexture);
        B_mirror_m = MonoBehaviour.Instantiate(Resources.Load("Lab3D/SuCai/扫查用物体/镜子_m") as RenderTexture);
        B_mirror_t = MonoBehaviour.Instantiate(Resources.Load("Lab3D/SuCai/扫查用物体/镜子_t") as RenderTexture);

        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;

        // ObjNameNO is read before it is incremented. With ObjNameNO at 2, the object is named
        // QianWangJing2 and the counter becomes 3, which the display name below then starts from.
        this.gameObject.name = "QianWangJing" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;//用于存取

        int iNameNO = 0;
        labObj.showName = "潜望镜" + (Lab3D.ObjNameNO + iNameNO);
        // Setting i to -1 restarts the scan from the first entry after each bump, so the loop ends
        // only once no other record has the same display name. With the counter at 3 and records
        // already named "潜望镜3" and "潜望镜4", the name ends as "潜望镜5".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNO++;
                labObj.showName = "潜望镜" + (Lab3D.ObjNameNO + iNameNO);
                i = -1;
            }

        labObj.parentName = string.Empty;
        labObj.prefabName = "QianWangJing_S";
        labObj.type = "QianWangJing_S";

        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic main camera gets limit type 0 on all axes and a perspective one gets
        // type 2; Update repeats this choice whenever the projection changes.
        if (Camera.main.orthographic == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }

        // The allowed range is the desktop bounds pulled in by 1 on x, by 2 at the bottom and 1 at
        // the top of y, and by 1.25 on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // boolDates holds a single flag at index 0: the panel toggle that hides the _Y children
        // when true.
        labObj.boolDates.Add(false);

        // These are the start values; x0 to rz0 are overwritten from the transform on every
        // Update, while the three sizes keep the values set here.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale x, y and z map to length, width and height, and PreparObjDatasForRun writes them
        // back in the same order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState must agree in length; there are two entries here.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "显示/隐藏";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "专用界面";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "QianWangJing@S";

        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        LabProgram.BL bl;

        // Called first so that labObj.x to rz hold the start pose before the variables below copy
        // them as initial values.
        PreparObjDatasForRun();

        bl = new LabProgram.BL();
        // Creates six variables named from the current display name plus one symbol each, three
        // for position and three for the Euler angles. Each starts with its value equal to its
        // initial value.
        bl.name = labObj.showName + " - χ";//✔，√
        bl.strNote = "位置"; bl.strType = string.Empty; bl.strInitValue = labObj.x.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + " - δ";
        bl.strNote = "位置"; bl.strType = string.Empty; bl.strInitValue = labObj.y.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + " - φ";
        bl.strNote = "位置"; bl.strType = string.Empty; bl.strInitValue = labObj.z.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + " - Φ";
        bl.strNote = "方向"; bl.strType = string.Empty; bl.strInitValue = labObj.rx.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + " - Θ";
        bl.strNote = "方向"; bl.strType = string.Empty; bl.strInitValue = labObj.ry.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + " - Ψ";
        bl.strNote = "方向"; bl.strType = string.Empty; bl.strInitValue = labObj.rz.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Copying the transform into x0..rz0 every frame means a later PreparObjDatasForRun
        // restores wherever the object was last moved, not where it spawned.
        DealObjDatasInUpdate_RuningAndPause();

        if (Camera.main.orthographic != true)
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }

        // Runs after the limit types for this frame's projection are set.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        // The dot product is positive when the main camera looks along JingTou_A's up axis. For
        // example, a forward of (0,0,1) and an up of (0,0,1) give 1 and select the first branch,
        // while a forward of (0,0,-1) gives -1 and selects the second. A result of exactly 0 goes
        // to the first branch.
        Dot_A = Vector3.Dot(CamMain.transform.forward, JingTou_A.transform.up);

        // In the first branch, A shows its _m texture and B its _t texture; the second branch
        // swaps both.
        if ((Dot_A >= 0) && Look_B)
        {
            Look_B = false;
            Look_A = true;

            // Checking activeSelf avoids calling SetActive when the state already matches.
            if (!A_camera_m.activeSelf)
                A_camera_m.SetActive(true);
            if (A_camera_t.activeSelf)
                A_camera_t.SetActive(false);
            if (B_camera_m.activeSelf)
                B_camera_m.SetActive(false);
            if (!B_camera_t.activeSelf)
                B_camera_t.SetActive(true);

            A_camera_m.GetComponent<Camera>().targetTexture = A_mirror_m;
            B_camera_t.GetComponent<Camera>().targetTexture = B_mirror_t;
            // Reading .material gives this renderer its own material instance in Unity, so setting
            // mainTexture leaves the shared material asset unchanged.
            A_Mirror.GetComponent<MeshRenderer>().material.mainTexture = A_mirror_m;
            B_Mirror.GetComponent<MeshRenderer>().material.mainTexture = B_mirror_t;
        }
        else if ((Dot_A < 0) && Look_A)
        {
            Look_B = true;
            Look_A = false;

            if (A_camera_m.activeSelf)
                A_camera_m.SetActive(false);
            if (!A_camera_t.activeSelf)
                A_camera_t.SetActive(true);
            if (!B_camera_m.activeSelf)
                B_camera_m.SetActive(true);
            if (B_camera_t.activeSelf)
                B_camera_t.SetActive(false);

            A_camera_t.GetComponent<Camera>().targetTexture = A_mirror_t;
            B_camera_m.GetComponent<Camera>().targetTexture = B_mirror_m;
            A_Mirror.GetComponent<MeshRenderer>().material.mainTexture = A_mirror_t;
            B_Mirror.GetComponent<MeshRenderer>().material.mainTexture = B_mirror_m;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Running values are reset from the stored start values and then applied to the transform,
        // so earlier changes to the running values are discarded.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        // The vector order is length, width, height, matching how Awake read scale x, y and z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // When the flag is true, all three _Y objects are hidden; when false, they are shown.
        JingTou_A_Y.SetActive(!labObj.boolDates[0]);
        JingTou_B_Y.SetActive(!labObj.boolDates[0]);
        JingTong_Y.SetActive(!labObj.boolDates[0]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are synced here; scale is not.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        PropertySet ps;

        // The list is rebuilt from scratch, and ApplyPropertyPanel reads it by position. The entry
        // order fixes these indices: 0 header, 1 name, 2 toggle, 3 to 7 spacers, 8 header, 9 to 11
        // position, 12 header, 13 to 15 direction.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        #region Name
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "基本信息";
        ps.strType = Lab3D.propertyLay;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = Lab3D.propertyText; ps.strPlaceholder = string.Empty; ps.strProperty = labObj.showName; ps.isStrCannotEmpty = true; ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "切换显示";
        ps.strEnd = string.Empty;
        ps.strType = Lab3D.propertyToggle; ps.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(ps);

        // ApplyPropertyPanel skips exactly five spacers, so changing this count needs the same
        // change there.
        for (int i = 0; i < 5; i++)
        {
            ps = new PropertySet();
            ps.strType = Lab3D.propertySpace;
            Lab3D.propertySets.Add(ps);
        }
        #endregion

        #region Position
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "位置";
        ps.strType = Lab3D.propertyLay;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "χ轴坐标";
        ps.strEnd = "m";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel holds it
        // in that number format. This entry carries inclusive bounds of -1 to 1, y uses 0 to 1 and
        // z uses -0.75 to 0.75.
        ps.strType = Lab3D.propertyNum; ps.strPlaceholder = string.Empty; ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)); ps.isStrCannotEmpty = true; ps.isdMinMax = true; ps.dmin = -1; ps.isdminInclude = true; ps.dmax = 1; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "δ轴坐标";
        ps.strEnd = "m";
        ps.strType = Lab3D.propertyNum; ps.strPlaceholder = string.Empty; ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)); ps.isStrCannotEmpty = true; ps.isdMinMax = true; ps.dmin = 0; ps.isdminInclude = true; ps.dmax = 1; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "φ轴坐标";
        ps.strEnd = "m";
        ps.strType = Lab3D.propertyNum; ps.strPlaceholder = string.Empty; ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)); ps.isStrCannotEmpty = true; ps.isdMinMax = true; ps.dmin = -0.75; ps.isdminInclude = true; ps.dmax = 0.75; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion


        #region Direction
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "方向";
        ps.strType = Lab3D.propertyLay;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Φ轴方向";
        ps.strEnd = "°";
        // All three angles carry inclusive bounds of -360 to 360.
        ps.strType = Lab3D.propertyNum; ps.strPlaceholder = string.Empty; ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)); ps.isStrCannotEmpty = true; ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Θ轴方向";
        ps.strEnd = "°";
        ps.strType = Lab3D.propertyNum; ps.strPlaceholder = string.Empty; ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)); ps.isStrCannotEmpty = true; ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Ψ轴方向";
        ps.strEnd = "°";
        ps.strType = Lab3D.propertyNum; ps.strPlaceholder = string.Empty; ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)); ps.isStrCannotEmpty = true; ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        int i;

        i = 0;

        #region Name
        // Skips the header at 0; the name is read from 1 and the toggle from 2, leaving i at 3.
        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;

        // Skips the spacers at 3 to 7; the next increment passes the header at 8, so x0 to z0 come
        // from entries 9 to 11.
        i += 5;
        #endregion

        #region Position
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        #endregion

        #region Direction
        // Skips the header at 12, so the three angles come from entries 13 to 15.
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        #endregion

        // Pushes the edited start pose to the transform and the toggle to the visibility of the _Y
        // objects.
        PreparObjDatasForRun();
    }
}
