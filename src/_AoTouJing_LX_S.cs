/*
 * Sets up a lens lab object and keeps its saved data and its four markers in step with the scene.
 * Awake finds the child parts and measures the marker distance. It then registers a
 * LabObjectOptics record in Lab3D.labObjs with a unique display name, position limits, four
 * visibility flags and a two-item menu. Start applies the saved pose through PreparObjDatasForRun
 * and adds six property boxes. Each frame, Update writes the live transform back into the record,
 * switches limit types when the camera projection changes, and clamps. LateUpdate starts a marker
 * drag from a mouse click or controller trigger, moves the other three markers to match, and
 * stores the distance on release. SetPropertyPanel builds the edit rows, and ApplyPropertyPanel
 * reads them back by index in the same order.
 */
using UnityEngine;

/// <summary>
/// Lens lab object: it registers a LabObjectOptics, lays out four markers at ±f and ±2f along local
/// x, and keeps them mirrored while one is dragged.
/// </summary>
public class _AoTouJing_LX_S : MonoBehaviour
{
    /// <summary>
    /// Child parts are found by name prefix in Awake. LiXiangAoTouJing is the lens body, whose z
    /// scale follows the marker distance. GuangXin and ZhuZhou are shown or hidden by boolDates[0]
    /// and boolDates[1].
    /// </summary>
    GameObject LiXiangAoTouJing, ZhuZhou, GuangXin;
    /// <summary>
    /// The four draggable markers on local x. _0 and _1 sit at +f and -f, and _2_0 and _2_1 sit at
    /// +2f and -2f. boolDates[2] toggles the first pair and boolDates[3] the second.
    /// </summary>
    GameObject JiaoDianSphere_0, JiaoDianSphere_1, JiaoDianSphere_2_0, JiaoDianSphere_2_1;
    /// <summary>
    /// Measured in world units from the lens origin, so it is never negative. floatDates[0] stores
    /// a local x coordinate instead, and JiaoJu is used here only to rescale the lens body.
    /// </summary>
    float JiaoJu;
    /// <summary>
    /// Drag flags, one per marker. A press sets one and its release clears it. LateUpdate tests
    /// them in the order 0, 0_2, 1, 1_2, so only the first set flag drives the layout in a frame.
    /// </summary>
    bool HitSphere_0, HitSphere_0_2;//左边
    bool HitSphere_1, HitSphere_1_2;
    /// <summary>
    /// Edge flags, so the limit types are rewritten only on the frame the projection changes. Both
    /// start true, so the first Update applies whichever mode is active, orthographic or
    /// perspective.
    /// </summary>
    bool Is2D = true, Is3D = true;
    /// <summary>
    /// Record shared with Lab3D. Position, flags and the marker distance are all read back from it,
    /// so the fields of this class are not the saved state.
    /// </summary>
    LabObjectOptics labObj;
    ZheSheLv_S ZSL;
    RaycastHit hit;
    TCControler TC;
    /// <summary>
    /// Runs before Start, so the record and its four boolDates entries exist before
    /// PreparObjDatasForRun indexes them.
    /// </summary>
    void Awake()
    {
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "LX_WB_DianBlock_JiaoZhou");
        GuangXin = Lab3D.GetChildGameObjectStartsWith(gameObject, "LX_TG_GuangXin");

        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0");
        JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
        JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_0");
        JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_1");
        LiXiangAoTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "LX_ST_DieRBlock_AoTouJing");
        //焦距
        JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
        //——————
        labObj = new LabObjectOptics();
        //
        labObj.gmeObj = gameObject;
        // ObjNameNO is incremented here, so showName below starts one number above the suffix used
        // in name.
        gameObject.name = "大型凸透镜组" + Lab3D.ObjNameNO++;
        //
        labObj.name = gameObject.name;
        //显示名称不重复
        int nameOffset = 0;
        // Tries candidate numbers until no other registered record has the same showName. For
        // example, with ObjNameNO at 3 and "大型折射透镜组3" taken but 4 free, the loop passes twice and
        // settles on 4.
        bool isNameTaken = true;
        while (isNameTaken)
        {
            // ObjNameNO itself is not advanced by this loop, only the local offset, so the next
            // lens begins its search from the counter again.
            labObj.showName = "大型折射透镜组" + (Lab3D.ObjNameNO + nameOffset);
            isNameTaken = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;
                // Any clash restarts the scan from the first record with the next number, so the
                // result differs from every other record, not just the first one checked.
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameOffset++;
                    isNameTaken = true;
                    break;
                }
            }
        }
        //father
        labObj.parentName = string.Empty;
        //
        labObj.prefabName = "_AoTouJing_LX_S";//记录数据要用
        labObj.type = "大型折射透镜组";
        labObj.iSelectOrder = 1;
        //labObj for data
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        //labObj为实验对象
        labObj.isCastShadows = true;
        //
        labObj.isRigidbody = false;
        //
        if (UnityEngine.Camera.main.orthographic)
        {
            // Orthographic gives type 0 on all three axes and perspective gives type 2. Update
            // writes the same pairs again when the projection switches at run time.
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            // Camera支持Orthographic
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            // Camera不支持Orthographic
        }
        // Allowed positions are the desktop bounds pulled in by 1.0 on x, 1.25 on z, 2.1 at the
        // bottom and 1.0 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        // Example: with desktopMax.x at 3 and desktopMin.x at -3, x may range from -2 to 2.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        //
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        //——————
        labObj.floatDates.Add(JiaoJu);
        // boolDates order is fixed: 0 optical-centre line, 1 axis block, 2 focal pair, 3
        // double-focal pair. SetPropertyPanel and ApplyPropertyPanel use the same order.
        labObj.boolDates.Add(true);
        // Each flag starts true, so the optical-centre line, the axis block and both marker pairs
        // are visible on spawn.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        //
        labObj.x0 = gameObject.transform.position.x;
        //
        labObj.y0 = gameObject.transform.position.y;
        //
        labObj.z0 = gameObject.transform.position.z;
        //
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        //
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        //
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        //
        labObj.dLength0 = gameObject.transform.localScale.x;
        //
        labObj.dWidth0 = gameObject.transform.localScale.y;
        //
        labObj.dHeight0 = gameObject.transform.localScale.z;
        //
        labObj.isMenuEnable = true;
        // The menu starts hidden, and both entries get state 2.
        labObj.labMenu = new LabMenu();
        //
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);//调整
        // iCount has to match the length of strMenu and iMenuState.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "天平";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "调整";
        labObj.labMenu.iMenuState[1] = 2;
        //propertySet
        labObj.settingDialogName = "Abstract_3Tool_C_Bond_V_A";
        //--
        Lab3D.labObjs.Add(labObj);
    }
    // Start is called before the first frame update
    void Start()
    {
        // This runs first so that labObj.x..rz are copied from x0..rz0 before the property boxes
        // read them.
        PreparObjDatasForRun();
        //弹框
        LabProgram.BL PropertyBox;
        // Each box name begins with showName, which Awake made unique, so boxes from two lenses do
        // not share a name. strValue starts equal to strInitValue.
        PropertyBox = new LabProgram.BL();
        PropertyBox.name = labObj.showName + "X坐标";
        PropertyBox.strType = string.Empty;
        PropertyBox.strNote = "红线交点到凸透镜的水平距离";
        // labObj.x was just copied from x0 by PreparObjDatasForRun, so the box shows the spawn x.
        PropertyBox.strInitValue = labObj.x.ToString();
        PropertyBox.strValue = PropertyBox.strInitValue;
        LabProgram.BLs.Add(PropertyBox);


        PropertyBox = new LabProgram.BL();
        PropertyBox.name = labObj.showName + "Y坐标";
        PropertyBox.strType = string.Empty;
        PropertyBox.strNote = "红线交点到凸透镜的垂直高度";
        PropertyBox.strInitValue = labObj.y.ToString();
        PropertyBox.strValue = PropertyBox.strInitValue;
        LabProgram.BLs.Add(PropertyBox);


        PropertyBox = new LabProgram.BL();
        PropertyBox.name = labObj.showName + "Z坐标";
        PropertyBox.strType = string.Empty;
        PropertyBox.strNote = "默认不用设置";
        PropertyBox.strInitValue = labObj.z.ToString();
        PropertyBox.strValue = PropertyBox.strInitValue;
        LabProgram.BLs.Add(PropertyBox);


        PropertyBox = new LabProgram.BL();
        PropertyBox.name = labObj.showName + "X旋转";
        PropertyBox.strType = string.Empty;
        PropertyBox.strNote = "默认不用设置";
        PropertyBox.strInitValue = labObj.rx.ToString();
        PropertyBox.strValue = PropertyBox.strInitValue;
        LabProgram.BLs.Add(PropertyBox);


        PropertyBox = new LabProgram.BL();
        PropertyBox.name = labObj.showName + "Y旋转";
        PropertyBox.strType = string.Empty;
        PropertyBox.strNote = "默认不用设置";
        PropertyBox.strInitValue = labObj.ry.ToString();
        PropertyBox.strValue = PropertyBox.strInitValue;
        LabProgram.BLs.Add(PropertyBox);


        PropertyBox = new LabProgram.BL();
        PropertyBox.name = labObj.showName + "Z旋转";
        PropertyBox.strType = string.Empty;
        PropertyBox.strNote = "默认不用设置";
        PropertyBox.strInitValue = labObj.rz.ToString();
        PropertyBox.strValue = PropertyBox.strInitValue;
        LabProgram.BLs.Add(PropertyBox);
    }
    //--0
    public virtual void PreparObjDatasForRun()
    {
        // Copies the saved pose into the live fields. These are cast to float when written to the
        // transform, so any extra double precision is dropped.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        {
            //数据处理
            gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
            gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
            // The order length, width, height matches how Awake read the scale x, y, z.
            gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        }
        // boolDates needs all four entries from Awake, or these lines throw.
        GuangXin.SetActive(labObj.boolDates[0]);
        // The axis block and the optical-centre line each follow one flag, while each marker pair
        // shares one flag.
        ZhuZhou.SetActive(labObj.boolDates[1]);
        JiaoDianSphere_0.SetActive(labObj.boolDates[2]);
        JiaoDianSphere_1.SetActive(labObj.boolDates[2]);
        JiaoDianSphere_2_0.SetActive(labObj.boolDates[3]);
        JiaoDianSphere_2_1.SetActive(labObj.boolDates[3]);


        // Lens depth shrinks as the distance grows: 0.05 gives 1.31, 0.1 gives 1.16, 0.2 gives
        // 0.86. It reaches zero near 0.487, so the panel caps it at 0.2.
        LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - labObj.floatDates[0] * 3);
        // Markers sit on local x at +f, -f, +2f and -2f. With f = 0.1 that is 0.1, -0.1, 0.2 and
        // -0.2. LateUpdate keeps the same ratios while dragging.
        JiaoDianSphere_0.transform.localPosition = new Vector3(labObj.floatDates[0], 0, 0);
        JiaoDianSphere_1.transform.localPosition = new Vector3(-labObj.floatDates[0], 0, 0);
        JiaoDianSphere_2_0.transform.localPosition = new Vector3(labObj.floatDates[0] * 2, 0, 0);
        JiaoDianSphere_2_1.transform.localPosition = new Vector3(-labObj.floatDates[0] * 2, 0, 0);
    }
    //--1--防止一打开，在Update中图标跑位置
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //数据处理
        labObj.z0 = gameObject.transform.position.z;
        // The current transform is written back every frame, so a panel opened later and
        // PreparObjDatasForRun both start from where the lens is now, not from where it spawned.
        labObj.y0 = gameObject.transform.position.y;
        // eulerAngles come back in the 0 to 360 range, so the saved rotations stay inside the
        // panel's -360 to 360 bounds.
        labObj.x0 = gameObject.transform.position.x;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    // Update is called once per frame
    void Update()
    {
        // Runs before the clamp below, so any move made by FixPosition in this frame is written
        // into x0..z0 only on the next frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Checked every frame, so switching the main camera's projection at run time changes the
        // limit types on the next Update.
        if (!UnityEngine.Camera.main.orthographic)
        {
            if (Is3D)//2D - 3D
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
                // Camera不支持Orthographic
            }
        }
        else if (Is2D)//3D - 2D
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
            // Camera支持Orthographic
        }
        // Clamps to the limits after the limit types may have changed this frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);//vel
    }
    /// <summary>
    /// Runs after every Update of the frame. Starting a drag and mirroring the other markers happen
    /// here, in one pass.
    /// </summary>
    void LateUpdate()
    {
        //手柄按下
        if (ShowLine.TriggerPressedThisFrame)
        {
            // A trigger press with nothing pointed at starts no drag.
            if (ShowLine.UseObj != null)
            {
                // The controller path matches the marker by name only. Enabling its TCControler
                // starts the drag, and the flag picks the branch below.
                if (ShowLine.UseObj.name == "JiaoDianSphere_0")
                {
                    // Each branch assumes the marker carries a TCControler component.
                    ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
                    HitSphere_0 = true;
                }
                else if (ShowLine.UseObj.name == "JiaoDianSphere_2_0")
                {
                    ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
                    HitSphere_0_2 = true;
                }
                else if (ShowLine.UseObj.name == "JiaoDianSphere_1")
                {
                    ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
                    HitSphere_1 = true;
                }
                else if (ShowLine.UseObj.name == "JiaoDianSphere_2_1")
                {
                    ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
                    HitSphere_1_2 = true;
                }
            }
        }
        //鼠标按下
        if (Input.GetMouseButtonDown(0))
        {
            // The mouse path uses whatever object the player ray last reported, checked only while
            // the button goes down this frame.
            if (ForRay.Obj_ForPlayercontroller != null)
            {
                string rayName = ForRay.Obj_ForPlayercontroller.name;
                // Other objects under the ray fall through here without starting a drag.
                if (rayName == "JiaoDianSphere_0" || rayName == "JiaoDianSphere_2_0" || rayName == "JiaoDianSphere_1" || rayName == "JiaoDianSphere_2_1")
                {
                    // Names of all four markers repeat in every lens, so the parent name, made
                    // unique in Awake, keeps a click on another lens from driving this one.
                    if (ForRay.Obj_ForPlayercontroller.transform.parent.name == gameObject.name)
                    {
                        if (rayName == "JiaoDianSphere_0")
                        {
                            ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
                            HitSphere_0 = true;
                        }
                        else if (rayName == "JiaoDianSphere_2_0")
                        {
                            ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
                            HitSphere_0_2 = true;
                        }
                        else if (rayName == "JiaoDianSphere_1")
                        {
                            ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
                            HitSphere_1 = true;
                        }
                        else if (rayName == "JiaoDianSphere_2_1")
                        {
                            ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
                            HitSphere_1_2 = true;
                        }
                    }
                }
            }
        }

        // The branches form an else-if chain, so only one marker drives the others per frame. The
        // dragged marker is the source and the rest are derived from it.
        if (HitSphere_0)
        {
            // With the dragged marker at x = 0.1: 2_0 goes to 0.2, 1 to -0.1 and 2_1 to -0.2.
            JiaoDianSphere_2_0.transform.localPosition = 2f * JiaoDianSphere_0.transform.localPosition;
            JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_0.transform.localPosition;
            JiaoDianSphere_2_1.transform.localPosition = -2f * JiaoDianSphere_0.transform.localPosition;
            // Recomputed every dragging frame from the world positions, so the lens body thickness
            // follows the marker as it moves.
            JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
            LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - JiaoJu * 3);
            // Mouse release is checked before trigger release, so a frame with both runs only the
            // mouse branch.
            if (Input.GetMouseButtonUp(0))
            {
                // The mouse branch disables the component on the ray object. The trigger branch
                // disables it on the marker itself.
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                // Each release saves sphere 0's local x as the distance, so PreparObjDatasForRun
                // rebuilds the same layout.
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_0 = false;
            }
            else if (ShowLine.TriggerReleasedThisFrame)
            {
                JiaoDianSphere_0.GetComponent<TCControler>().enabled = false;
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_0 = false;
            }
        }
        else if (HitSphere_0_2)
        {
            // The double-focal marker drives: halving it gives the focal marker. With 0.3 the
            // markers go to 0.15, -0.15 and -0.3.
            JiaoDianSphere_0.transform.localPosition = JiaoDianSphere_2_0.transform.localPosition / 2f;
            JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition / 2f;
            JiaoDianSphere_2_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition;
            // Measured from marker 0 after it was set to half of marker 2_0. For example, with 2_0
            // at 0.3, JiaoJu is 0.15 when the lens scale is 1.
            JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
            LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - JiaoJu * 3);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                // Stores the local x of marker 0, which is half of 2_0, so the saved value is
                // still the focal distance.
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_0_2 = false;
            }
            else if (ShowLine.TriggerReleasedThisFrame)
            {
                JiaoDianSphere_2_0.GetComponent<TCControler>().enabled = false;
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_0_2 = false;
            }
        }
        else if (HitSphere_1)
        {
            // Same mirroring with the left focal marker as the source. With x = -0.1 the markers
            // go to -0.2, 0.1 and 0.2.
            JiaoDianSphere_2_1.transform.localPosition = 2f * JiaoDianSphere_1.transform.localPosition;
            JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_1.transform.localPosition;
            JiaoDianSphere_2_0.transform.localPosition = -2f * JiaoDianSphere_1.transform.localPosition;
            // Measured from marker 1, which mirrors marker 0, so the distance matches what marker
            // 0 would give.
            JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, gameObject.transform.position);
            LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - JiaoJu * 3);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                // Saves marker 0's x, which was just set to the negative of marker 1. Dragging
                // marker 1 to -0.12 therefore saves 0.12, a positive value.
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_1 = false;
            }
            else if (ShowLine.TriggerReleasedThisFrame)
            {
                JiaoDianSphere_1.GetComponent<TCControler>().enabled = false;
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_1 = false;
            }
        }
        else if (HitSphere_1_2)
        {
            // Left double-focal marker as the source. With -0.3 the markers go to -0.15, 0.15 and
            // 0.3.
            JiaoDianSphere_1.transform.localPosition = JiaoDianSphere_2_1.transform.localPosition / 2f;
            JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition / 2f;
            JiaoDianSphere_2_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition;
            // Marker 1 here is half of 2_1. With 2_1 at -0.3, JiaoJu is 0.15 when the lens scale
            // is 1.
            JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, gameObject.transform.position);
            LiXiangAoTouJing.transform.localScale = new Vector3(1, 1, 1.46f - JiaoJu * 3);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                // As in the other left-side branch, marker 0 carries the sign flip, so the
                // positive distance is stored.
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_1_2 = false;
            }
            else if (ShowLine.TriggerReleasedThisFrame)
            {
                JiaoDianSphere_2_1.GetComponent<TCControler>().enabled = false;
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_1_2 = false;
            }
        }
    }
    //--
    private void ApplyPropertyPanel()
    {
        // Rows are read purely by position, so this order must match SetPropertyPanel row for row.
        // Row 0 is the title, 1 the name, 2 the distance and 3 to 6 the flags. Row 7 is the line,
        // 8 the title, 9 to 11 the position, 12 the title and 13 to 15 the rotation.
        int i = 0;
        // Skips the title row.
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The panel holds a double, and it is narrowed to float for floatDates.
        labObj.floatDates[0] = (float)Lab3D.propertySets[i++].dProperty;

        // The flag rows come in boolDates index order: optical-centre line, axis block, focal
        // pair, double-focal pair.
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[3] = Lab3D.propertySets[i++].bProperty;
        // These two skip the separator and the position title, landing on row 9.
        i++;
        i++;

        // Writes x0..z0, not x..z. PreparObjDatasForRun then copies them onto the live fields and
        // the transform.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // Skips the rotation title.
        i++;

        // Row 12 is the rotation title, skipped just above, so these reads land on rows 13 to 15.
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Writes the new values to x0..rz0 and then re-applies them, so the edits show at once.
        PreparObjDatasForRun();
    }
    //-S
    private void SetPropertyPanel()
    {
        // Cleared first so rows left from another object's panel cannot shift the indices
        // ApplyPropertyPanel relies on.
        Lab3D.propertySets.Clear();
        // Panel height is 16 rows of 16 units, which is 256.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 16 * 16);
        Lab3D.PropertyContentHeight = 200f;
        // Both extra buttons are turned off, so the form shows only these rows.
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet PropertyPanel;
        {
            //标题
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = string.Empty;
            PropertyPanel.strCenter = "属性";
            PropertyPanel.strType = "title";
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "Name" + "" + " " + " ";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "string";
            PropertyPanel.strPlaceholder = string.Empty;
            // The row is seeded with the current showName and may not be left empty.
            // ApplyPropertyPanel copies it back without a duplicate check.
            PropertyPanel.strProperty = labObj.showName;
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isNameOrder = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            // Value row 2. Its bounds keep the lens depth positive: at 0.2 the z scale is 1.46 -
            // 0.6 = 0.86.
            PropertyPanel.strName = "物像分离距离" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";
            PropertyPanel.strPlaceholder = string.Empty;
            // Rounded to two decimals through a string, so 0.123 shows as 0.12.
            PropertyPanel.dProperty = double.Parse(labObj.floatDates[0].ToString("F2"));
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            // These are the float forms of 0.05 and 0.2. Both ends are inclusive.
            PropertyPanel.dmin = 0.05000000074505806f;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 0.20000000298023224f;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "光心线开关" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "bool";
            // The four bool rows follow boolDates order, which ApplyPropertyPanel expects at rows
            // 3 to 6.
            PropertyPanel.bProperty = labObj.boolDates[0];
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "天平开关" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "bool";
            PropertyPanel.bProperty = labObj.boolDates[1];
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "交点开关" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "bool";
            PropertyPanel.bProperty = labObj.boolDates[2];
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "像交点开关" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "bool";
            PropertyPanel.bProperty = labObj.boolDates[3];
            Lab3D.propertySets.Add(PropertyPanel);
            //分隔
            PropertyPanel = new PropertySet();
            // Row 7 carries no value, and ApplyPropertyPanel steps over it.
            PropertyPanel.strType = "line";
            Lab3D.propertySets.Add(PropertyPanel);
            //标题
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = string.Empty;
            // Row 8, the title that heads the three position rows.
            PropertyPanel.strCenter = "位置";
            PropertyPanel.strType = "title";
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "X坐标" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";// "double", "double2", "string", "int2", "int"
            PropertyPanel.strPlaceholder = string.Empty;
            // Numbers are formatted with strNumberRule and parsed back, which trims the shown
            // precision.
            PropertyPanel.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));//dProperty双精度浮点   数字才用；
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            // These bounds apply to the typed x0 only. Update still passes the lens through
            // Lab3D.FixPosition with the desktop limits set in Awake.
            PropertyPanel.dmin = -1.0;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 1.0;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "Y坐标" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";
            PropertyPanel.strPlaceholder = string.Empty;
            PropertyPanel.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            // Y accepts 0 to 1 inclusive, narrower than the signed X range.
            PropertyPanel.dmin = 0.0;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 1.0;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "Z坐标" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";
            PropertyPanel.strPlaceholder = string.Empty;
            PropertyPanel.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            // Z accepts -0.75 to 0.75, both ends inclusive.
            PropertyPanel.dmin = -0.75;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 0.75;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //标题
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = string.Empty;
            // Row 12, the rotation title, which ApplyPropertyPanel skips before reading rows 13 to
            // 15.
            PropertyPanel.strCenter = "旋转";
            PropertyPanel.strType = "title";
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "X旋转" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";
            PropertyPanel.strPlaceholder = string.Empty;
            // eulerAngles are saved in the 0 to 360 range, so the shown value is never negative
            // unless typed.
            PropertyPanel.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            // Inclusive range of -360 to 360, so both signed forms of an angle are accepted.
            PropertyPanel.dmin = -360.0;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 360.0;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "Y旋转" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";
            PropertyPanel.strPlaceholder = string.Empty;
            PropertyPanel.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            PropertyPanel.dmin = -360.0;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 360.0;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
            //
            PropertyPanel = new PropertySet();
            PropertyPanel.strName = "Z旋转" + "" + " " + "";
            PropertyPanel.strEnd = string.Empty;
            PropertyPanel.strType = "double2";
            PropertyPanel.strPlaceholder = string.Empty;
            // Last row, at index 15. Adding a row anywhere above it means shifting every index in
            // ApplyPropertyPanel as well.
            PropertyPanel.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
            PropertyPanel.isStrCannotEmpty = true;
            PropertyPanel.isdMinMax = true;
            PropertyPanel.dmin = -360.0;
            PropertyPanel.isdminInclude = true;
            PropertyPanel.dmax = 360.0;
            PropertyPanel.isdmaxInclude = true;
            Lab3D.propertySets.Add(PropertyPanel);
        }
    }
}
