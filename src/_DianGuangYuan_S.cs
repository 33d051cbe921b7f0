/*
 * Drives a light-source lab object with two to five arrows that can be dragged. It registers a
 * LabObjectOptics record in Lab3D.labObjs, keeps that record and the scene transforms in step, and
 * rebuilds or re-aims the arrow children when settings or handles change. Awake builds the record
 * and fills its list slots in a fixed order that every later method reads by index. Start resets
 * the scene from the record and publishes position and rotation variables, and each Update copies
 * the transforms back. LateUpdate turns mouse or VR trigger presses on the Cubline handles or
 * Point into drags re-aimed through ChangeAngle, and the two panel methods move values between the
 * record and Lab3D.propertySets by position.
 */
using UnityEngine;
using UnityEngine.UI;
using static VRX;
using UnityEngine.EventSystems;
using LitJson;

public class _DianGuangYuan_S : MonoBehaviour
{
    /// <summary>
    /// Arrow count used by every loop over GuangXian. Only 2 to 5 makes SetGuangXianShuLiang build
    /// arrows, and PreparObjDatasForRun overwrites it from floatDates[3].
    /// </summary>
    public int GuangXianShuLiang = 0;
    /// <summary>
    /// One slot per Cubline handle. SetGuangXianShuLiang fills slots 0 to Num-1 with new instances,
    /// and slots above that keep whatever they held before.
    /// </summary>
    public GameObject[] GuangXian = new GameObject[5];

    /// <summary>
    /// Child that is dragged to move the emission point Guang; on release the root object is moved
    /// to where Point ends up.
    /// </summary>
    private GameObject Point;

    private GameObject Guang;

    /// <summary>
    /// Aim handles: arrow n and ForSelected_n are always turned from Guang toward CubLine_n.
    /// </summary>
    private GameObject CubLine_0;
    private GameObject CubLine_1;
    private GameObject CubLine_2;
    private GameObject CubLine_3;
    private GameObject CubLine_4;

    /// <summary>
    /// Selectors stretched along their local z axis so each spans from Guang to the matching
    /// handle.
    /// </summary>
    private GameObject ForSelected_0;
    private GameObject ForSelected_1;
    private GameObject ForSelected_2;
    private GameObject ForSelected_3;
    private GameObject ForSelected_4;

    /// <summary>
    /// Handle grabbed most recently; ChangeAngle picks which arrow to re-aim by its name.
    /// </summary>
    private GameObject Obj;

    Vector3[] CubLineV3 = new Vector3[6];

    /// <summary>
    /// True while a Cubline handle or Point is held. LateUpdate calls ChangeAngle every frame while
    /// either is set and clears them on release.
    /// </summary>
    private bool CubLine_bool = false;
    private bool Point_bool = false;

    int FuShu = 0;
    int oldNum = 1;
    float Dis = 0;
    bool IsFist = true;

    /// <summary>
    /// Record which limit types were last applied, so Update switches them only once per camera
    /// projection change. Is3D goes with an orthographic camera and limit type 0.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;

    /// <summary>
    /// Cached copies of boolDates[0..2] and optBoolDates[0..1]. SetGuangXianShuLiang compares them
    /// with the record to spot changes, and Awake seeds the record from their inspector values.
    /// </summary>
    public bool FZX;
    public bool Ang;
    public bool JT;
    public bool Zhe_Fan;
    public bool LDShuaiJian;

    /// <summary>
    /// Largest YCXNumber found among the arrows; it sizes the spacing dropdown in SetPropertyPanel.
    /// </summary>
    float YCXNum = 0;

    Ray ray;
    RaycastHit hit;
    LayerMask Mask;

    /// <summary>
    /// TCControler on the handle being held; it is enabled on press and disabled on release.
    /// </summary>
    TCControler TC;

    LabObjectOptics labObj;
    /// <summary>
    /// Runs before Start: finds the child parts, builds and registers the record, then makes a
    /// first call to SetGuangXianShuLiang.
    /// </summary>
    void Awake()
    {
        Point = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Point");
        Guang = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Guang");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Cubline_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Cubline_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Cubline_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Cubline_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Cubline_4");

        // Handles and selectors 3 and 4 start hidden, so a fresh object shows only 0 to 2 until
        // SetGuangXianShuLiang runs with a valid count.
        CubLine_3.SetActive(false);
        CubLine_4.SetActive(false);

        ForSelected_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelected_0");
        ForSelected_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelected_1");
        ForSelected_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelected_2");
        ForSelected_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelected_3");
        ForSelected_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelected_4");

        ForSelected_3.SetActive(false);
        ForSelected_4.SetActive(false);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // gameObject.name uses ObjNameNO before the increment, while showName below uses it after.
        // With ObjNameNO at 3 the object is named "电光源3" and its showName starts as "电光源4".
        this.gameObject.name = "电光源" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        //若重名则序号递增
        int iNO = 0;
        labObj.showName = "电光源" + (Lab3D.ObjNameNO + iNO);
        // On any clash iNO grows and i = -1 restarts the scan at index 0 after i++, so every new
        // candidate is checked against all records again. If "电光源4" and "电光源5" are both taken, the
        // loop ends at "电光源6". This record joins labObjs only after the loop.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != this.labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj.showName = "电光源" + (Lab3D.ObjNameNO + iNO);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "电光源";
        labObj.type = "电光/透镜类";

        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera sets limit type 0 on all axes and raises Is3D; a perspective
        // camera sets 2 and raises Is2D. Update keeps this mapping when the projection changes
        // later.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is2D = true;
        }

        // The allowed box is the desktop bounds shrunk by 1 on x, by 2.05 at the bottom and 1 at
        // the top on y, and by 1.25 on each side on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.05f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        //定点参数
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        // vector3Dates[0..4] hold the world positions of Cubline handles 0 to 4, hidden ones
        // included. DealObjDatasInUpdate_RuningAndPause refreshes them each frame and
        // PreparObjDatasForRun writes them back.
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);

        labObj.colorDates.Add(new Color(1f, 0f, 0f, 1f));

        // floatDates slots in order: [0] is the scale factor and the 像方焦距 field (0.3), [1] is
        // Value_ and the dProperty of the 空间电荷修正参数 entry (0.972), [2] is that entry's fProperty
        // (1), [3] is the arrow count, and [4] is the 虚像间距 choice. Slot [4] is appended after the
        // bools as -1, which means the close option.
        labObj.floatDates.Add(0.3f);
        labObj.floatDates.Add(0.972f);
        labObj.floatDates.Add(1f);
        labObj.floatDates.Add((float)GuangXianShuLiang);

        // These three and the two optBoolDates slots are copied into each arrow as FZXBool,
        // AngBool, JTBool, ZheShe_FanShe and ShuaiJian.
        labObj.boolDates.Add(FZX);
        labObj.boolDates.Add(Ang);
        labObj.boolDates.Add(JT);

        labObj.optBoolDates.Add(Zhe_Fan);
        labObj.optBoolDates.Add(LDShuaiJian);

        labObj.floatDates.Add(-1);

        // x0..z0, rx0..rz0 and dLength0..dWidth0 are the stored state that PreparObjDatasForRun
        // copies into the live values and the transform.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        //面向用户的菜单操作参数
        labObj.labMenu = new LabMenu();
        // Two menu entries, each set to state 2.
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "初始状态";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "调整状态";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "电光源属性设置窗口";

        Lab3D.labObjs.Add((LabObject)labObj);

        // GuangXianShuLiang is 0 unless set in the inspector, in which case this call builds no
        // arrows. floatDates[3] holds the same value, so Start's reset gives the same result.
        SetGuangXianShuLiang(GuangXianShuLiang);
    }

    void Start()
    {
        // Resetting first makes labObj.x..rz hold the stored values, which the variables below
        // take as their initial values.
        PreparObjDatasForRun();

        //1位置参数
        LabProgram.BL aBL;
        // Each BL name is showName plus a suffix, built once from the name chosen in Awake;
        // renaming later through the panel does not change these strings.
        aBL = new LabProgram.BL();
            aBL.name = labObj.showName + "--x";
            aBL.strNote = "实验对象x方向坐标";
            aBL.strInitValue = labObj.x.ToString();
            aBL.strValue = aBL.strInitValue;
            aBL.strType = string.Empty;
            LabProgram.BLs.Add(aBL);

        aBL = new LabProgram.BL();
            aBL.name = labObj.showName + "--y";
            aBL.strNote = "电光源y方向坐标";
            aBL.strInitValue = labObj.y.ToString();
            aBL.strValue = aBL.strInitValue;
            aBL.strType = string.Empty;
            LabProgram.BLs.Add(aBL);

        aBL = new LabProgram.BL();
            aBL.name = labObj.showName + "--z";
            aBL.strNote = "电光源z方向坐标";
            aBL.strInitValue = labObj.z.ToString();
            aBL.strValue = aBL.strInitValue;
            aBL.strType = string.Empty;
            LabProgram.BLs.Add(aBL);


        //2角度参数
        aBL = new LabProgram.BL();
            aBL.name = labObj.showName + "--Rotate_x";
            aBL.strNote = "电光源旋转X";
            aBL.strInitValue = labObj.rx.ToString();
            aBL.strValue = aBL.strInitValue;
            aBL.strType = string.Empty;
            LabProgram.BLs.Add(aBL);

        aBL = new LabProgram.BL();
            aBL.name = labObj.showName + "--Rotate_y";
            aBL.strNote = "电光源旋转Y";
            aBL.strInitValue = labObj.ry.ToString();
            aBL.strValue = aBL.strInitValue;
            aBL.strType = string.Empty;
            LabProgram.BLs.Add(aBL);

        aBL = new LabProgram.BL();
            aBL.name = labObj.showName + "--Rotate_z";
            aBL.strNote = "电光源旋转Z";
            aBL.strInitValue = labObj.rz.ToString();
            aBL.strValue = aBL.strInitValue;
            aBL.strType = string.Empty;
            LabProgram.BLs.Add(aBL);
    }

    void Update()
    {
        // Copies the transform and handle positions into the record before anything else, so the
        // stored state follows whatever moved the object last frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Rewrites the limit types only on a projection change; the Is flags stop this from
        // running every frame.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        // Runs after the limit types are settled, so both Lab3D calls see this frame's types.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void LateUpdate()
    {
        // VR path: a trigger press on a handle grabs it. Only objects tagged Zhijia_Cube are
        // taken, and grabbing means keeping the object in Obj, enabling its TCControler and
        // raising the matching flag.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj == CubLine_0 || ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2
                || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4)
            {
                if (ShowLine.UseObj.transform.tag == "Zhijia_Cube")
                {
                    Obj = ShowLine.UseObj;

                    TC = ShowLine.UseObj.GetComponent<TCControler>();

                    TC.enabled = true;

                    CubLine_bool = true;
                }
            }
            else if (ShowLine.UseObj == Point)
            {
                if (ShowLine.UseObj.transform.tag == "Zhijia_Cube")
                {
                    Obj = ShowLine.UseObj;

                    TC = ShowLine.UseObj.GetComponent<TCControler>();

                    TC.enabled = true;

                    Point_bool = true;
                }
            }
        }

        // The mouse path does the same from a ray cast up to 1000 units against the Default layer
        // only, so handles on other layers cannot be clicked.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //限制ray只发射模型Layer
            Mask = 1 << LayerMask.NameToLayer("Default");

            if (Physics.Raycast(ray, out hit, 1000, Mask.value))
            {
                GameObject hitObj = hit.collider.gameObject;

                if (hitObj == CubLine_0 || hitObj == CubLine_1 || hitObj == CubLine_2
                    || hitObj == CubLine_3 || hitObj == CubLine_4)
                {
                    if (hitObj.transform.tag == "Zhijia_Cube")
                    {
                        Obj = hitObj;

                        TC = hitObj.GetComponent<TCControler>();

                        TC.enabled = true;

                        CubLine_bool = true;
                    }
                }
                else if (hitObj == Point)
                {
                    if (hitObj.transform.tag == "Zhijia_Cube")
                    {
                        Obj = hitObj;

                        TC = hitObj.GetComponent<TCControler>();

                        TC.enabled = true;

                        Point_bool = true;
                    }
                }
            }
        }

        // Release comes from the mouse, or from the trigger when CameraMain_S.IsVR is set. Both
        // flags are checked because either kind of handle may be held.
        if (Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
        {
            if (CubLine_bool)
            {
                TC.enabled = false;

                CubLine_bool = false;
            }

            // After a Point drag, all children are detached, the root is moved to Point's
            // position, and the children are reattached. SetParent keeps world positions by
            // default, so nothing moves on screen, but the root's origin now sits at Point. The
            // flag is cleared here, so ChangeAngle does not run on the release frame.
            if (Point_bool)
            {
                TC.enabled = false;

                Point.transform.SetParent(null);

                Guang.transform.SetParent(null);

                CubLine_0.transform.SetParent(null);
                CubLine_1.transform.SetParent(null);
                CubLine_2.transform.SetParent(null);
                CubLine_3.transform.SetParent(null);
                CubLine_4.transform.SetParent(null);

                ForSelected_0.transform.SetParent(null);
                ForSelected_1.transform.SetParent(null);
                ForSelected_2.transform.SetParent(null);
                ForSelected_3.transform.SetParent(null);
                ForSelected_4.transform.SetParent(null);

                this.gameObject.transform.position = Point.transform.position;

                Point.transform.SetParent(this.gameObject.transform);

                Guang.transform.SetParent(this.gameObject.transform);

                CubLine_0.transform.SetParent(this.gameObject.transform);
                CubLine_1.transform.SetParent(this.gameObject.transform);
                CubLine_2.transform.SetParent(this.gameObject.transform);
                CubLine_3.transform.SetParent(this.gameObject.transform);
                CubLine_4.transform.SetParent(this.gameObject.transform);

                ForSelected_0.transform.SetParent(this.gameObject.transform);
                ForSelected_1.transform.SetParent(this.gameObject.transform);
                ForSelected_2.transform.SetParent(this.gameObject.transform);
                ForSelected_3.transform.SetParent(this.gameObject.transform);
                ForSelected_4.transform.SetParent(this.gameObject.transform);

                Point_bool = false;
            }
        }

        // Re-aims arrows every frame while something is held, using Obj and the flags set above.
        if (CubLine_bool || Point_bool)
        {
            ChangeAngle();
        }
    }

    /// <summary>
    /// Rebuilds arrows for a Num of 2 to 5, then pushes the record's settings into arrows 0 to
    /// GuangXianShuLiang-1. Callers pass GuangXianShuLiang, and the later loops use the field, not
    /// Num.
    /// </summary>
    public void SetGuangXianShuLiang(int Num)
    {
        GameObject[] cubLines = { CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4 };
        GameObject[] forSelecteds = { ForSelected_0, ForSelected_1, ForSelected_2, ForSelected_3, ForSelected_4 };

        // Outside 2 to 5 nothing is shown, hidden, destroyed or created, but the pushes below
        // still run on the existing arrows.
        if (Num >= 2 && Num <= 5)
        {
            for (int i = 0; i < 5; ++i)
            {
                cubLines[i].SetActive(i < Num);
            }

            for (int i = 0; i < 5; ++i)
            {
                forSelecteds[i].SetActive(i < Num);
            }

            // Old arrows are destroyed, except a child named _FZX. Destroy takes effect at the end
            // of the frame. After that, stale slots above Num compare equal to null under Unity's
            // == operator, so ChangeAngle skips them.
            foreach (Transform child in Guang.transform)
            {
                if (child.gameObject.name != "_FZX")
                {
                    Destroy(child.gameObject);
                }
            }

            //创建光箭头
            for (int i = 0; i < Num; ++i)
            {
                // Each arrow is instantiated from the Resources prefab, placed at Guang, parented
                // to it and turned toward its handle.
                GuangXian[i] = Instantiate(Resources.Load("GuangXianPrefabs")) as GameObject;
                GuangXian[i].transform.position = Guang.transform.position;
                GuangXian[i].transform.SetParent(Guang.transform);

                // The selector's z scale equals the distance between the local positions of Guang
                // and the handle. A handle 2 units from Guang gives a scale of (0.5, 0.5, 2).
                float dis = Vector3.Distance(Guang.transform.localPosition, cubLines[i].transform.localPosition);

                forSelecteds[i].transform.position = Guang.transform.position;
                forSelecteds[i].transform.localScale = new Vector3(0.5f, 0.5f, dis);
                forSelecteds[i].transform.LookAt(cubLines[i].transform);

                GuangXian[i].transform.LookAt(cubLines[i].transform);
            }
        }

        // Each of these blocks compares a cached bool with the record. On a change it pushes all
        // six settings to every arrow, then refreshes the cache. The unconditional loop after this
        // block also pushes them on every call.
        if (FZX != labObj.boolDates[0])
        {
            for (int i = 0; i < GuangXianShuLiang; ++i)
            {
                _GuangXian_S guangXianS = GuangXian[i].GetComponent<_GuangXian_S>();
                guangXianS.FZXBool = labObj.boolDates[0];
                guangXianS.AngBool = labObj.boolDates[1];
                guangXianS.JTBool = labObj.boolDates[2];
                guangXianS.ZheShe_FanShe = labObj.optBoolDates[0];
                guangXianS.ShuaiJian = labObj.optBoolDates[1];
                guangXianS.YCXInt = labObj.floatDates[4];
                // YCXSetBool is true only when floatDates[4] is -1, the value stored for the close
                // option.
                guangXianS.YCXSetBool = labObj.floatDates[4] == -1;
            }

            FZX = labObj.boolDates[0];
        }

        for (int i = 0; i < GuangXianShuLiang; ++i)
        {
            _GuangXian_S guangXianS = GuangXian[i].GetComponent<_GuangXian_S>();
            guangXianS.FZXBool = labObj.boolDates[0];
            guangXianS.AngBool = labObj.boolDates[1];
            guangXianS.JTBool = labObj.boolDates[2];
            guangXianS.ZheShe_FanShe = labObj.optBoolDates[0];
            guangXianS.ShuaiJian = labObj.optBoolDates[1];
            guangXianS.YCXInt = labObj.floatDates[4];
            guangXianS.YCXSetBool = labObj.floatDates[4] == -1;
        }

        if (Ang != labObj.boolDates[1])
        {
            for (int i = 0; i < GuangXianShuLiang; ++i)
            {
                _GuangXian_S guangXianS = GuangXian[i].GetComponent<_GuangXian_S>();
                guangXianS.FZXBool = labObj.boolDates[0];
                guangXianS.AngBool = labObj.boolDates[1];
                guangXianS.JTBool = labObj.boolDates[2];
                guangXianS.ZheShe_FanShe = labObj.optBoolDates[0];
                guangXianS.ShuaiJian = labObj.optBoolDates[1];
                guangXianS.YCXInt = labObj.floatDates[4];
                guangXianS.YCXSetBool = labObj.floatDates[4] == -1;
            }

            Ang = labObj.boolDates[1];
        }

        if (JT != labObj.boolDates[2])
        {
            for (int i = 0; i < GuangXianShuLiang; ++i)
            {
                _GuangXian_S guangXianS = GuangXian[i].GetComponent<_GuangXian_S>();
                guangXianS.FZXBool = labObj.boolDates[0];
                guangXianS.AngBool = labObj.boolDates[1];
                guangXianS.JTBool = labObj.boolDates[2];
                guangXianS.ZheShe_FanShe = labObj.optBoolDates[0];
                guangXianS.ShuaiJian = labObj.optBoolDates[1];
                guangXianS.YCXInt = labObj.floatDates[4];
                guangXianS.YCXSetBool = labObj.floatDates[4] == -1;
            }

            JT = labObj.boolDates[2];
        }

        if (Zhe_Fan != labObj.optBoolDates[0])
        {
            for (int i = 0; i < GuangXianShuLiang; ++i)
            {
                _GuangXian_S guangXianS = GuangXian[i].GetComponent<_GuangXian_S>();
                guangXianS.FZXBool = labObj.boolDates[0];
                guangXianS.AngBool = labObj.boolDates[1];
                guangXianS.JTBool = labObj.boolDates[2];
                guangXianS.ZheShe_FanShe = labObj.optBoolDates[0];
                guangXianS.ShuaiJian = labObj.optBoolDates[1];
                guangXianS.YCXInt = labObj.floatDates[4];
                guangXianS.YCXSetBool = labObj.floatDates[4] == -1;
            }

            Zhe_Fan = labObj.optBoolDates[0];
        }

        if (LDShuaiJian != labObj.optBoolDates[1])
        {
            for (int i = 0; i < GuangXianShuLiang; ++i)
            {
                _GuangXian_S guangXianS = GuangXian[i].GetComponent<_GuangXian_S>();
                guangXianS.FZXBool = labObj.boolDates[0];
                guangXianS.AngBool = labObj.boolDates[1];
                guangXianS.JTBool = labObj.boolDates[2];
                guangXianS.ZheShe_FanShe = labObj.optBoolDates[0];
                guangXianS.ShuaiJian = labObj.optBoolDates[1];
                guangXianS.YCXInt = labObj.floatDates[4];
                guangXianS.YCXSetBool = labObj.floatDates[4] == -1;
            }

            LDShuaiJian = labObj.optBoolDates[1];
        }

        //公共 光箭头外观设置
        for (int i = 0; i < GuangXianShuLiang; ++i)
        {
            // Scale is floatDates[0] times 0.3, so the default 0.3 gives 0.09. The colour from
            // colorDates[0] is set both as JGColor and as the material's _Color.
            GuangXian[i].GetComponent<_GuangXian_S>().scale = labObj.floatDates[0] * 0.3f;
            GuangXian[i].GetComponent<_GuangXian_S>().JGColor = labObj.colorDates[0];
            GuangXian[i].GetComponent<_GuangXian_S>().Value_ = labObj.floatDates[1];
            GuangXian[i].GetComponent<MeshRenderer>().material.SetColor("_Color", labObj.colorDates[0]);
        }
    }

    /// <summary>
    /// Re-aims arrows from world positions. With a Cubline handle held, only the arrow and selector
    /// whose case label equals Obj.name exactly are updated, and any other name changes nothing.
    /// With Point held, Guang moves to Point, and every non-null arrow and its selector are moved
    /// and re-aimed.
    /// </summary>
    public void ChangeAngle()
    {
        float dis;

        if (CubLine_bool)
        {
            switch (Obj.name)
            {
                case "Cubline_0":
                    dis = Vector3.Distance(Guang.transform.position, CubLine_0.transform.position);
                    ForSelected_0.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                    ForSelected_0.transform.LookAt(CubLine_0.transform);
                    GuangXian[0].transform.LookAt(CubLine_0.transform);
                    break;

                case "Cubline_1":
                    dis = Vector3.Distance(Guang.transform.position, CubLine_1.transform.position);
                    ForSelected_1.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                    ForSelected_1.transform.LookAt(CubLine_1.transform);
                    GuangXian[1].transform.LookAt(CubLine_1.transform);
                    break;

                case "Cubline_2":
                    dis = Vector3.Distance(Guang.transform.position, CubLine_2.transform.position);
                    ForSelected_2.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                    ForSelected_2.transform.LookAt(CubLine_2.transform);
                    GuangXian[2].transform.LookAt(CubLine_2.transform);
                    break;

                case "Cubline_3":
                    dis = Vector3.Distance(Guang.transform.position, CubLine_3.transform.position);
                    ForSelected_3.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                    ForSelected_3.transform.LookAt(CubLine_3.transform);
                    GuangXian[3].transform.LookAt(CubLine_3.transform);
                    break;

                case "Cubline_4":
                    dis = Vector3.Distance(Guang.transform.position, CubLine_4.transform.position);
                    ForSelected_4.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                    ForSelected_4.transform.LookAt(CubLine_4.transform);
                    GuangXian[4].transform.LookAt(CubLine_4.transform);
                    break;
            }
        }
        else if (Point_bool)
        {
            // Guang follows Point every frame during the drag; the root itself moves only on
            // release, in LateUpdate.
            Guang.transform.position = Point.transform.position;

            if (GuangXian[0] != null)
            {
                dis = Vector3.Distance(Guang.transform.position, CubLine_0.transform.position);
                ForSelected_0.transform.position = Guang.transform.position;
                ForSelected_0.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                ForSelected_0.transform.LookAt(CubLine_0.transform);
                GuangXian[0].transform.LookAt(CubLine_0.transform);
            }

            if (GuangXian[1] != null)
            {
                dis = Vector3.Distance(Guang.transform.position, CubLine_1.transform.position);
                ForSelected_1.transform.position = Guang.transform.position;
                ForSelected_1.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                ForSelected_1.transform.LookAt(CubLine_1.transform);
                GuangXian[1].transform.LookAt(CubLine_1.transform);
            }

            if (GuangXian[2] != null)
            {
                dis = Vector3.Distance(Guang.transform.position, CubLine_2.transform.position);
                ForSelected_2.transform.position = Guang.transform.position;
                ForSelected_2.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                ForSelected_2.transform.LookAt(CubLine_2.transform);
                GuangXian[2].transform.LookAt(CubLine_2.transform);
            }

            if (GuangXian[3] != null)
            {
                dis = Vector3.Distance(Guang.transform.position, CubLine_3.transform.position);
                ForSelected_3.transform.position = Guang.transform.position;
                ForSelected_3.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                ForSelected_3.transform.LookAt(CubLine_3.transform);
                GuangXian[3].transform.LookAt(CubLine_3.transform);
            }

            if (GuangXian[4] != null)
            {
                dis = Vector3.Distance(Guang.transform.position, CubLine_4.transform.position);
                ForSelected_4.transform.position = Guang.transform.position;
                ForSelected_4.transform.localScale = new Vector3(0.5f, 0.5f, dis);
                ForSelected_4.transform.LookAt(CubLine_4.transform);
                GuangXian[4].transform.LookAt(CubLine_4.transform);
            }
        }
    }

    //定义运行前数据准备程序
    public virtual void PreparObjDatasForRun()
    {
        // Resets the scene from the stored state. The x0 values become live values, the transform
        // takes them, handles return to their recorded positions, and arrows are rebuilt from
        // floatDates[3]. Called from Start and at the end of ApplyPropertyPanel.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;


        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);


        //定点参数
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];

        //输入参数
        GuangXianShuLiang = (int)labObj.floatDates[3];

        // The cast from float truncates, so 3.0 gives 3; the count must land in 2 to 5 for arrows
        // to be rebuilt.
        SetGuangXianShuLiang(GuangXianShuLiang);

        // ChangeAngle changes nothing here unless a drag flag is still set.
        ChangeAngle();
    }

    //定义实验(运行)阶段的数据处理程序
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //1位置参数
        labObj.x0 = gameObject.transform.position.x;
        // Every frame the current position and rotation become the stored state, so the panel and
        // later resets see where the object is now. Scale and the float and bool slots are not
        // touched here.
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        //2角度参数
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        //3定点参数
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        // Handle world positions go back into vector3Dates[0..4], hidden handles included.
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
    }

    /// <summary>
    /// Fills Lab3D.propertySets in an order that ApplyPropertyPanel reads by index: 0 title, 1
    /// name, 2 count, 3 and 4 floats, 5 to 9 bools, 10 spacing, 11 label, 12 to 14 position, 15
    /// label, 16 to 18 rotation, 19 line, 20 label.
    /// </summary>
    void SetPropertyPanel()
    {
        YCXNum = 0;
        // YCXNum becomes the largest YCXNumber among the current arrows, starting from 0.
        for (int i = 0; i < GuangXianShuLiang; ++i)
        {
            if (YCXNum <= GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber)
            {
                YCXNum = GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber;
            }
        }

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 331);
        Lab3D.PropertyContentHeight = 275;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet aBL;

        aBL = new PropertySet();
        aBL.strName = string.Empty;
        aBL.strCenter = "电光源属性";
        aBL.strType = "label";
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "名称";
        aBL.strEnd = string.Empty;
        aBL.strType = "string";
        aBL.strPlaceholder = string.Empty;
        aBL.strProperty = labObj.showName;
        aBL.isStrCannotEmpty = true;
        aBL.isNameOrder = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        // The dropdown offers only 2 to 5, the range SetGuangXianShuLiang accepts.
        aBL.strName = "箭头数量";
        aBL.strEnd = string.Empty;
        aBL.strType = "int";
        aBL.strPlaceholder = string.Empty;
        aBL.dropdownLists.Add("2");
        aBL.dropdownLists.Add("3");
        aBL.dropdownLists.Add("4");
        aBL.dropdownLists.Add("5");
        aBL.strProperty = labObj.floatDates[3].ToString();
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "像方焦距";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.fProperty = labObj.floatDates[0];
        aBL.dmin = 0;
        aBL.dmax = 1;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "空间电荷修正参数";
        aBL.strEnd = string.Empty;
        aBL.strType = "float";
        aBL.fProperty = labObj.floatDates[2];
        // This one entry carries two slots: fProperty holds floatDates[2] and dProperty holds
        // floatDates[1].
        aBL.dProperty = labObj.floatDates[1];
        aBL.dmin = 0;
        aBL.dmax = 1;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "显示记忆点";
        aBL.strEnd = string.Empty;
        aBL.strType = "bool";
        aBL.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "显示折射光线箭头";
        aBL.strEnd = string.Empty;
        aBL.strType = "bool";
        aBL.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "显示假想像";
        aBL.strEnd = string.Empty;
        aBL.strType = "bool";
        aBL.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "发散透镜";
        aBL.strEnd = string.Empty;
        aBL.strType = "bool";
        aBL.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "发射光束类型";
        aBL.strEnd = string.Empty;
        aBL.strType = "bool";
        aBL.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "虚像间距";
        aBL.strEnd = string.Empty;
        aBL.strType = "int";
        aBL.strPlaceholder = string.Empty;
        // Options run from 0 up to YCXNum, followed by the close label at YCXNum + 1. With YCXNum
        // at 2 the list is "0", "1", "2" and then the close label. Because d is an int, the close
        // label appears only when YCXNum is a whole number.
        for (int d = 0; d <= YCXNum + 1; ++d)
        {
            string item = d.ToString();
            if (d == YCXNum + 1)
            {
                item = "关闭灯箭头";
            }
            aBL.dropdownLists.Add(item);
        }
        // A stored -1 shows as the close label; any other value shows as its number.
        if (labObj.floatDates[4] != -1)
        {
            aBL.strProperty = labObj.floatDates[4].ToString();
        }
        else
        {
            aBL.strProperty = "关闭灯箭头";
        }
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = string.Empty;
        aBL.strCenter = "电光源的外态";
        aBL.strType = "label";
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "X坐标";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.strPlaceholder = string.Empty;
        // Values are formatted with Lab3D.strNumberRule and parsed back, so the panel shows them
        // as that format writes them.
        aBL.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        aBL.isStrCannotEmpty = true;
        aBL.isdMinMax = true;
        // All bounds are inclusive: x runs from -1 to 1, y from 0 to 1, and z from -0.75 to 0.75.
        // The rotations below allow -360 to 360.
        aBL.dmin = -1;
        aBL.isdminInclude = true;
        aBL.dmax = 1;
        aBL.isdmaxInclude = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "Y坐标";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.strPlaceholder = string.Empty;
        aBL.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        aBL.isStrCannotEmpty = true;
        aBL.isdMinMax = true;
        aBL.dmin = 0.0f;
        aBL.isdminInclude = true;
        aBL.dmax = 1;
        aBL.isdmaxInclude = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "Z坐标";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.strPlaceholder = string.Empty;
        aBL.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        aBL.isStrCannotEmpty = true;
        aBL.isdMinMax = true;
        aBL.dmin = -0.75f;
        aBL.isdminInclude = true;
        aBL.dmax = 0.75f;
        aBL.isdmaxInclude = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = string.Empty;
        aBL.strCenter = "电光源的现态";
        aBL.strType = "label";
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "旋转X";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.strPlaceholder = string.Empty;
        aBL.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        aBL.isStrCannotEmpty = true;
        aBL.isdMinMax = true;
        aBL.dmin = -360.0f;
        aBL.isdminInclude = true;
        aBL.dmax = 360.0f;
        aBL.isdmaxInclude = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "旋转Y";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.strPlaceholder = string.Empty;
        aBL.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        aBL.isStrCannotEmpty = true;
        aBL.isdMinMax = true;
        aBL.dmin = -360.0f;
        aBL.isdminInclude = true;
        aBL.dmax = 360.0f;
        aBL.isdmaxInclude = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = "旋转Z";
        aBL.strEnd = "";
        aBL.strType = "float";
        aBL.strPlaceholder = string.Empty;
        aBL.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        aBL.isStrCannotEmpty = true;
        aBL.isdMinMax = true;
        aBL.dmin = -360.0f;
        aBL.isdminInclude = true;
        aBL.dmax = 360.0f;
        aBL.isdmaxInclude = true;
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strType = "line";
        Lab3D.propertySets.Add(aBL);

        aBL = new PropertySet();
        aBL.strName = string.Empty;
        aBL.strCenter = "说明";
        aBL.strType = "label";
        Lab3D.propertySets.Add(aBL);
    }

    //定义当属性窗口的确认按钮被点击后GmeObj响应的动作
    void ApplyPropertyPanel()
    {
        // Reads entries by position to match SetPropertyPanel: skips the title at 0, then reads
        // the name at 1, the count at 2 and the first float at 3, and steps to 5.
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The count is parsed as an int; the panel limits it to the dropdown list of 2 to 5.
        labObj.floatDates[3] = (float)int.Parse(Lab3D.propertySets[i++].strProperty);
        labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
        i++;
        // i = i - 1 steps back from 5 to 4, so both slots of the two-value entry come from that
        // same entry. The i++ after it returns to 5 for the five bools.
        labObj.floatDates[2] = Lab3D.propertySets[i = i - 1].fProperty;
        labObj.floatDates[1] = (float)Lab3D.propertySets[i].dProperty;
        i++;

        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;

        // Entry 10 maps the close label back to -1 and passes any other text through int.Parse.
        if (Lab3D.propertySets[i].strProperty == "关闭灯箭头")
        {
            labObj.floatDates[4] = -1;
        }
        else
        {
            labObj.floatDates[4] = (float)int.Parse(Lab3D.propertySets[i].strProperty);
        }
        // These two steps skip the label at 11 and land on x at 12; the step after z skips the
        // label at 15.
        i++;
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Ends with a full reset, so the new position, rotation, count and arrow settings take
        // effect at once.
        PreparObjDatasForRun();
    }
}
