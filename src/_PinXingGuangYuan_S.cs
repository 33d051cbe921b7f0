/*
 * Runs one light-source object in the lab scene. It registers a LabObjectOptics record with Lab3D,
 * spawns two to four ray prefabs under a holder child, places them on anchor children and copies
 * the record's settings into every ray. Awake fills the record and the global lists. Start calls
 * PreparObjDatasForRun, which applies the record to the transform and rebuilds the rays from
 * floatDates[3], and then publishes nine program variables. Update copies the live transform back
 * into the record every frame, and LateUpdate lets the mouse scale the object while the CubLine
 * handle is on layer Cub_7. SetPropertyPanel and ApplyPropertyPanel map the record to and from the
 * ordered Lab3D.propertySets list, and the static ThisGam and Speed are shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects children that Awake finds through Lab3D.GetChildGameObjectStartsWith by the strings
/// PinXingLight, Point, Ray_0, Ray_1, Ray_3, Ray_4 and the handle name, so renaming those children
/// changes what the lookups return.
/// </summary>
public class _PinXingGuangYuan_S : MonoBehaviour
{
    #region 声明变量

    // 输入的光线数量
    public int GuangXianShuLiang = 0;

    // 光线组成物体
    GameObject Ray_0;
    /// <summary>
    /// Anchor objects whose world positions become ray positions: two rays sit on Ray_0 and Ray_4,
    /// three add Ray_2, and four add Ray_1 and Ray_3 instead of Ray_2.
    /// </summary>
    GameObject Ray_1;
    GameObject Ray_2;
    GameObject Ray_3;
    GameObject Ray_4;
    /// <summary>
    /// Holder that parents every spawned ray; on a rebuild all its children except one named s are
    /// destroyed.
    /// </summary>
    GameObject PinXingLight;

    // 光线物体
    public GameObject[] GuangXian;


    // 操纵物体
    public GameObject CubLine;

    // 此物体
    public static GameObject ThisGam;

    // 上次生成的光线数量
    private int oldNum = 0;

    //放大缩小的速度
    public static float Speed = 0.3f;


    //判断的布尔值
    bool IsFist = false;//是否初始化
    /// <summary>
    /// Is2D and Is3D both start true, so the first Update writes the limit types for whichever
    /// camera mode is active; after that, flipping the pair means the limits are rewritten only
    /// when Camera.main switches between perspective and orthographic.
    /// </summary>
    bool Is2D = true;//是否2D
    bool Is3D = true;//是否3D

    /// <summary>
    /// FZX, Ang and JT are cached copies of labObj.boolDates[0], [1] and [2]; SetGuangXianShuLiang
    /// compares them with the record to detect a change and then refreshes the cache.
    /// </summary>
    private bool FZX = false;//聚焦线（布尔值）
    private bool Ang = false;//夹角（布尔值）
    private bool JT = false; //颜色渐变（布尔值）

    /// <summary>
    /// Cached copies of labObj.optBoolDates[0] and [1], also used by Awake to seed those record
    /// entries.
    /// </summary>
    public bool Zhe_Fan = false;//折射与反射属性（布尔值）
    public bool LDShuaiJian = false;//亮度衰减（布尔值）


    /// <summary>
    /// Largest YCXNumber found across the current rays; SetPropertyPanel uses it to size the
    /// ray-type dropdown.
    /// </summary>
    private float YCXNum = 0;

    //获取组件
    Lab3D.TranslateControl TC = null;
    _GuangXian_S GuangXianScript;

    // 物体数据
    private LabObjectOptics labObj;
    #endregion


    #region Awake
    /// <summary>
    /// Runs before Start, so the record, its data lists and the handle's TranslateControl exist
    /// before PreparObjDatasForRun reads floatDates[3] and spawns rays.
    /// </summary>
    void Awake()
    {
        // 此物体
        ThisGam = this.gameObject;

        // 以下内容必须做。
        this.labObj = new LabObjectOptics();
        this.labObj.gmeObj = this.gameObject;

        //根据点击资源，自动生成名字
        this.gameObject.name = "Guang_Xian_" + Lab3D.ObjNameNO++;
        // The internal name uses the global counter and then increments it, so each instance gets
        // a distinct Guang_Xian_N, and the display name below starts from the counter's new value.
        this.labObj.name = this.gameObject.name;

        // 显示名字，不能与其它物体重复
        int a = 0;
        // Searches for a display name that no other record uses. Example: with the counter now at
        // 6 it tries PinXingGuangYuan6; if another record already has that name, a becomes 1 and
        // the scan restarts from the first record with PinXingGuangYuan7, until a full pass finds
        // no match.
        bool isRepeat = true;
        while (isRepeat == true)
        {
            isRepeat = false;
            this.labObj.showName = "PinXingGuangYuan" + (Lab3D.ObjNameNO + a);
            for (int b = 0; b < Lab3D.labObjs.Count; b++)
            {
                // Compares only against other records; this record itself is added to labObjs at
                // the end of Awake.
                if (Lab3D.labObjs[b] != this.labObj && this.labObj.showName == Lab3D.labObjs[b].showName)
                {
                    a++;
                    isRepeat = true;
                    break;
                }
            }
        }

        //父节点物体名字
        this.labObj.parentName = string.Empty;

        // 物体列表
        this.labObj.prefabName = "PinXingGuangYuan";
        this.labObj.type = "PinXingGuangYuan_S";
        this.labObj.iSelectOrder = 0;

        //获取物体
        PinXingLight = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PinXingLight");

        // 操纵物体
        CubLine = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "<1-使用面板改变改变");

        // Ray_2 is taken from the child named Point and is used only for the third ray when the
        // count is three.
        Ray_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_0");
        Ray_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_1");
        Ray_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Point");
        Ray_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_3");
        Ray_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_4");

        // Registers a movement control for the CubLine handle in Lab3D.tranCtrls. It starts at the
        // handle's current world position, with min and max both set to the zero vector and
        // isCheckMinMax on.
        TC = new Lab3D.TranslateControl();
        TC.gameObject = CubLine;
        TC.type = 2;
        TC.isCheckMinMax = true;
        TC.position = CubLine.transform.position;
        TC.rotate = new Vector3(0, 0, 0);
        TC.min = new Vector3(0, 0, 0);
        TC.max = new Vector3(0, 0, 0);
        Lab3D.tranCtrls.Add(TC);

        // Snapshot of the starting transform kept on the record, alongside the x0, rx0 and
        // dLength0 fields set further down.
        this.labObj.position0 = this.transform.position;
        this.labObj.eulerAngles0 = this.transform.eulerAngles;
        this.labObj.scale0 = this.transform.localScale;

        //本物体有投影
        this.labObj.isCastShadows = true;

        // 物体不会受到力的影响而进行纯物理运动
        this.labObj.isRigidbody = false;

        // 外部可以控制的位置范围
        if (Camera.main.orthographic == false)
        {
            // 透视相机
            this.labObj.limitPXType = 2;
            this.labObj.limitPYType = 2;
            this.labObj.limitPZType = 2;
        }
        else
        {
            // With an orthographic camera all three position limit types are 0; Update repeats
            // this choice whenever the camera mode changes.
            this.labObj.limitPXType = 0;
            this.labObj.limitPYType = 0;
            this.labObj.limitPZType = 0;
        }

        // 最大最小变动范围。
        this.labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.05f, Lab3D.labScene.desktopMin.z + 1.25f);
        // Position bounds are the desktop box shrunk inward: 1 on each side in x, 2.05 up from the
        // minimum and 1 down from the maximum in y, and 1.25 on each side in z. Example: a desktop
        // x range of -3 to 3 leaves -2 to 2.
        this.labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        this.labObj.limitEXType = 0;
        this.labObj.limitEYType = 0;
        this.labObj.limitEZType = 0;

        //光线颜色
        this.labObj.colorDates.Add(new Color(1f, 0f, 0f, 1f));

        //初始化
        this.labObj.floatDates.Add(0.300f);//尺寸
        // The floatDates indices matter: 0 is size, 1 is length, 2 is half-length and 3 is ray
        // count. The panel methods, SetGuangXianShuLiang and PreparObjDatasForRun all read these
        // entries by position.
        this.labObj.floatDates.Add(0.972f);//长度
        this.labObj.floatDates.Add(1f);//半长 n*
        // The ray count is seeded from the inspector value of GuangXianShuLiang;
        // PreparObjDatasForRun reads it back from floatDates[3], and only 2, 3 or 4 produce rays.
        this.labObj.floatDates.Add(GuangXianShuLiang);//光线数量

        // boolDates order is 0 focus line, 1 angle, 2 colour gradient, matching FZX, Ang and JT.
        this.labObj.boolDates.Add(FZX);
        this.labObj.boolDates.Add(Ang);
        this.labObj.boolDates.Add(JT);

        // optBoolDates order is 0 refraction/reflection, 1 brightness falloff.
        this.labObj.optBoolDates.Add(Zhe_Fan);
        this.labObj.optBoolDates.Add(LDShuaiJian);

        // optFloatDates[0] holds the ray-type index. The value -1 means none, which
        // SetGuangXianShuXing turns into YCXSetBool true and the panel shows as 无.
        this.labObj.optFloatDates.Add(-1f);//预设角度

        // PreparObjDatasForRun restores from these snapshot fields, and every Update keeps them
        // equal to the live transform.
        this.labObj.x0 = this.transform.position.x;
        this.labObj.y0 = this.transform.position.y;
        this.labObj.z0 = this.transform.position.z;

        this.labObj.rx0 = this.transform.eulerAngles.x;
        this.labObj.ry0 = this.transform.eulerAngles.y;
        this.labObj.rz0 = this.transform.eulerAngles.z;

        this.labObj.dLength0 = this.gameObject.transform.localScale.x;
        this.labObj.dWidth0 = this.gameObject.transform.localScale.y;
        this.labObj.dHeight0 = this.gameObject.transform.localScale.z;

        // 当前部分的菜单。0是复制，1是删除。
        this.labObj.isMenuEnable = true;
        // The menu has two entries, Copy at index 0 and Delete at index 1, both with state 2;
        // iCount and the two arrays must all agree on the size 2.
        this.labObj.labMenu = new LabMenu();

        // 菜单在此物体上的位置，0是默认，不偏移。20厘米为单位，比如(0,0,2)是偏移40厘米。
        this.labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        this.labObj.labMenu.iCount = 2;
        this.labObj.labMenu.strMenu = new string[2];
        this.labObj.labMenu.iMenuState = new int[2];

        // 菜单是否可见？开始是要隐藏。
        this.labObj.labMenu.isShowing = false;

        this.labObj.labMenu.strMenu[0] = "Copy";
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.strMenu[1] = "Delete";
        this.labObj.labMenu.iMenuState[1] = 2;

        //点击弹出对话框的名字
        this.labObj.settingDialogName = "Dialog_Default_Object";

        // 物体列表存储：这是最重要的部分，请务必做
        Lab3D.labObjs.Add(labObj);
    }
    #endregion


    #region Start
    /// <summary>
    /// Calls PreparObjDatasForRun first so labObj.x, rx, dLength and the rest hold values before
    /// they are converted to strings for the program variables.
    /// </summary>
    void Start()
    {
        this.PreparObjDatasForRun();

        LabProgram.BL oneBL;

        // Each BL is a program variable named showName|field, for example PinXingGuangYuan6|x,
        // with its initial and current strings both set to the record's value. Nine are added: x,
        // y, z, rx, ry, rz, Length, Width and Height.
        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "x:物体的x坐标位置。单位是\"厘米\"。不能为空。";
        oneBL.strInitValue = this.labObj.x.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|x";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "y:物体的y坐标位置。单位是\"厘米\"。不能为空。";
        oneBL.strInitValue = this.labObj.y.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|y";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "z:物体的z坐标位置。单位是\"厘米\"。不能为空。";
        oneBL.strInitValue = this.labObj.z.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|z";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "rx:物体x轴旋转角度。0到360度。不能为空。";
        oneBL.strInitValue = this.labObj.rx.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|rx";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "ry:物体y轴旋转角度。0到360度。不能为空。";
        oneBL.strInitValue = this.labObj.ry.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|ry";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "rz:物体z轴旋转角度。0到360度。不能为空。";
        oneBL.strInitValue = this.labObj.rz.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|rz";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "Length:物体的沿着x轴的长度。单位是\"厘米\"。不能为空。";
        oneBL.strInitValue = this.labObj.dLength.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|Length";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "Width:物体的沿着y轴的宽度。单位是\"厘米\"。不能为空。";
        oneBL.strInitValue = this.labObj.dWidth.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|Width";
        LabProgram.BLs.Add(oneBL);

        oneBL = new LabProgram.BL();
        oneBL.strType = string.Empty;
        oneBL.strNote = "Height:物体的沿着z轴的高度。单位是\"厘米\"。不能为空。";
        oneBL.strInitValue = this.labObj.dHeight.ToString();
        oneBL.strValue = oneBL.strInitValue;
        oneBL.name = this.labObj.showName + "|Height";
        LabProgram.BLs.Add(oneBL);

    }
    #endregion


    #region Update
    /// <summary>
    /// Order matters here: the live transform is copied into the record first, then the camera-mode
    /// check runs, and Lab3D's position and velocity fix-ups run last on the updated record.
    /// </summary>
    void Update()
    {
        this.DealObjDatasInUpdate_RuningAndPause();

        if (Camera.main.orthographic == false)
        {
            if (Is3D == true)
            {
                this.labObj.limitPXType = 2;
                this.labObj.limitPYType = 2;
                this.labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else
        {
            if (Is2D == true)
            {
                this.labObj.limitPXType = 0;
                this.labObj.limitPYType = 0;
                this.labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }

        Lab3D.FixPosition(this.labObj);
        Lab3D.FixVelocity(this.labObj);
    }
    #endregion


    #region LateUpdate
    /// <summary>
    /// Mouse scaling runs only while the CubLine handle is on layer Cub_7 and Lab3D.mouseState is
    /// 1. The null check covers an object whose handle child was not found.
    /// </summary>
    void LateUpdate()
    {
        if (CubLine != null)
        {
            // 放大缩小
            if (CubLine.layer == LayerMask.NameToLayer("Cub_7") && Lab3D.mouseState == 1)
            {
                // The ray holder is unparented before scaling, so the rays keep their size while
                // the root grows or shrinks. The anchor children still move with the root, which
                // is why ChangePosition re-snaps the rays afterwards.
                PinXingLight.transform.SetParent(null);
                // ThisGam is static and shared by all instances, so it must point at this object
                // before the static SetGamScale uses it.
                ThisGam = this.gameObject;
                // Scroll and horizontal mouse movement are added together: a scroll of 0.1 plus a
                // Mouse X of 0.5 gives 0.6, which SetGamScale multiplies by Speed.
                SetGamScale(Input.GetAxis("Mouse ScrollWheel") + Input.GetAxis("Mouse X"));

                // The clamp checks only the x component but resets all three axes. An x of 2.1
                // becomes (2,2,2), an x of 0.15 becomes (0.2,0.2,0.2), and values between 0.2 and
                // 2 are left unchanged.
                Vector3 xiao = this.gameObject.transform.localScale;
                if (xiao.x >= 2)
                {
                    this.gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
                }
                else if (xiao.x < 0.2f)
                {
                    this.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                }

                //调节角度
                ChangePosition(this.GuangXianShuLiang);
            }

            // Once the mouse state is back to 0, the holder is parented under this object again,
            // so later moves and scales of the root carry the rays with it.
            if (CubLine.layer == LayerMask.NameToLayer("Cub_7") && Lab3D.mouseState == 0)
            {
                PinXingLight.transform.SetParent(this.gameObject.transform);
            }
        }
    }
    #endregion


    #region SetGamScale
    /// <summary>
    /// 放大缩小
    /// </summary>
    /// <param name="Num"></param>
    public static void SetGamScale(float Num)
    {
        // Adds the same amount to each axis of ThisGam's local scale. Num 0.6 with Speed 0.3 adds
        // 0.18, turning (1,1,1) into (1.18,1.18,1.18); a negative Num shrinks it, and LateUpdate
        // then applies the 0.2 to 2 clamp. Speed is static, so changing it affects every instance.
        ThisGam.transform.localScale += new Vector3(Num * Speed, Num * Speed, Num * Speed);
    }
    #endregion


    #region SetGuangXianShuLiang
    /// <summary>
    /// Rebuilds the rays when the requested count differs from oldNum, then pushes the record's
    /// flags, size, length and colour into every ray. oldNum starts at 0, so the first call with 2,
    /// 3 or 4 always rebuilds. GuangXian must have at least as many slots as the count.
    /// </summary>
    public void SetGuangXianShuLiang(int Num)
    {
        //改变描述
        if (oldNum != Num || IsFist == true)
        {
            IsFist = false;

            // Only 2, 3 and 4 trigger a rebuild; any other count leaves the existing rays alone
            // but is still stored in oldNum.
            if (Num == 2 || Num == 3 || Num == 4)
            {
                // 销毁全部。
                foreach (Transform TransChild in PinXingLight.transform)
                {
                    if (TransChild.gameObject.name == "s")
                    {
                        continue;
                    }
                    Destroy(TransChild.gameObject);
                }

                //光线总条数
                for (int i = 0; i < Num; i++)
                {
                    //实例化
                    GuangXian[i] = Instantiate(Resources.Load("BoKeLight_S")) as GameObject;
                    // Each new ray is created from the BoKeLight_S resource at the holder's
                    // position and then parented to the holder; its position is overwritten just
                    // below.
                    GuangXian[i].transform.position = PinXingLight.transform.position;
                    GuangXian[i].transform.SetParent(PinXingLight.transform);
                }

                //排开光线
                GuangXian[0].transform.position = Ray_0.transform.position;
                // Every ray gets local Euler angles (0, 90, -90) relative to the holder. The first
                // two rays always sit on Ray_0 and Ray_4, whatever the count.
                GuangXian[0].transform.localEulerAngles = new Vector3(0, 90, -90);

                GuangXian[1].transform.position = Ray_4.transform.position;
                GuangXian[1].transform.localEulerAngles = new Vector3(0, 90, -90);

                // With three rays, the extra one goes on the Point anchor. With four, the extra
                // two go on Ray_1 and Ray_3, so Ray_2 is never used in that case.
                if (Num == 3)
                {
                    GuangXian[2].transform.position = Ray_2.transform.position;
                    GuangXian[2].transform.localEulerAngles = new Vector3(0, 90, -90);
                }
                else if (Num == 4)
                {
                    GuangXian[2].transform.position = Ray_1.transform.position;
                    GuangXian[2].transform.localEulerAngles = new Vector3(0, 90, -90);

                    GuangXian[3].transform.position = Ray_3.transform.position;
                    GuangXian[3].transform.localEulerAngles = new Vector3(0, 90, -90);
                }
            }

            // Recorded after the rebuild, so later calls with the same count skip the
            // destroy-and-spawn step.
            oldNum = Num;
        }

        //-----------------批量修改下 ->光线
        if (FZX != labObj.boolDates[0])
        {
            // When a flag has changed, all properties are pushed to every ray and then the cache
            // is updated, so toggling any one of the five record flags reaches all rays.
            SetGuangXianShuXing();
            FZX = labObj.boolDates[0];
        }

        SetGuangXianShuXing();

        if (Ang != labObj.boolDates[1])
        {
            SetGuangXianShuXing();
            Ang = labObj.boolDates[1];
        }

        if (JT != labObj.boolDates[2])
        {
            SetGuangXianShuXing();
            JT = labObj.boolDates[2];
        }

        if (Zhe_Fan != labObj.optBoolDates[0])
        {
            SetGuangXianShuXing();
            Zhe_Fan = labObj.optBoolDates[0];
        }

        // 是否衰减
        if (LDShuaiJian != labObj.optBoolDates[1])
        {
            SetGuangXianShuXing();
            LDShuaiJian = labObj.optBoolDates[1];
        }

        //-----------------颜色批量修改
        for (int w = 0; w < GuangXianShuLiang; w++)
        {
            //光线大小长度
            GuangXian[w].GetComponent<_GuangXian_S>().scale = labObj.floatDates[0] * 0.3f;
            // Ray size was set just above as floatDates[0] times 0.3, so the default 0.3 gives
            // 0.09. Colour comes from colorDates[0] and length from floatDates[1], whose default
            // is 0.972.
            GuangXian[w].GetComponent<_GuangXian_S>().JGColor = labObj.colorDates[0];
            GuangXian[w].GetComponent<_GuangXian_S>().Value_ = labObj.floatDates[1];
            // In Unity, reading Renderer.material gives this renderer its own material instance,
            // so the colour set on _MainColor changes only this ray.
            GuangXian[w].GetComponent<MeshRenderer>().material.SetColor("_MainColor", labObj.colorDates[0]);
        }
    }
    #endregion


    #region SetGuangXianShuXing
    /// <summary>
    /// 把属性批量写入每一条光线
    /// </summary>
    private void SetGuangXianShuXing()
    {
        // Copies all five record flags and the ray type into each of the first GuangXianShuLiang
        // rays, no matter which flag changed.
        for (int i = 0; i < GuangXianShuLiang; i++)
        {
            _GuangXian_S guangXian = GuangXian[i].GetComponent<_GuangXian_S>();
            guangXian.FZXBool = labObj.boolDates[0];
            guangXian.AngBool = labObj.boolDates[1];
            guangXian.JTBool = labObj.boolDates[2];
            guangXian.ZheShe_FanShe = labObj.optBoolDates[0];
            guangXian.ShuaiJian = labObj.optBoolDates[1];
            //虚实线
            guangXian.YCXInt = labObj.optFloatDates[0];
            //判断
            if (labObj.optFloatDates[0] != -1)
            {
                // YCXSetBool is true only for the -1 value meaning none; any other value, such as
                // 2, gives false with YCXInt set to 2.
                guangXian.YCXSetBool = false;
            }
            else
            {
                guangXian.YCXSetBool = true;
            }
        }
    }
    #endregion


    #region ChangePosition
    /// <summary>
    /// Re-snaps the rays to their anchors using the same layout as SetGuangXianShuLiang, but leaves
    /// rotation untouched; counts other than 2, 3 and 4 do nothing. The integer count passed from
    /// LateUpdate converts exactly to the float parameter.
    /// </summary>
    public void ChangePosition(float Num)
    {
        if (Num == 2)
        {
            //排开光线
            GuangXian[0].transform.position = Ray_0.transform.position;
            GuangXian[1].transform.position = Ray_4.transform.position;
        }

        if (Num == 3)
        {
            GuangXian[0].transform.position = Ray_0.transform.position;
            GuangXian[1].transform.position = Ray_4.transform.position;
            GuangXian[2].transform.position = Ray_2.transform.position;
        }

        if (Num == 4)
        {
            GuangXian[0].transform.position = Ray_0.transform.position;
            GuangXian[1].transform.position = Ray_4.transform.position;
            GuangXian[2].transform.position = Ray_1.transform.position;
            GuangXian[3].transform.position = Ray_3.transform.position;
        }
    }
    #endregion


    #region PreparObjDatasForRun
    /// <summary>
    /// Restores each working value from its snapshot and applies them to the transform as position,
    /// Euler angles and local scale (length, width, height), then rebuilds the rays from
    /// floatDates[3]. Start and ApplyPropertyPanel both rely on this sequence.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        //生成步骤
        this.labObj.guangXianNum = this.labObj.guangXianNum0;

        // 恢复位置
        this.labObj.x = this.labObj.x0;

        // 恢复位置
        this.labObj.y = this.labObj.y0;

        // 恢复位置
        this.labObj.z = this.labObj.z0;

        // 恢复角度
        this.labObj.rx = this.labObj.rx0;

        // 恢复角度
        this.labObj.ry = this.labObj.ry0;

        // 恢复角度
        this.labObj.rz = this.labObj.rz0;

        // 恢复长度
        this.labObj.dLength = this.labObj.dLength0;

        // 恢复高度
        this.labObj.dHeight = this.labObj.dHeight0;

        // 恢复宽度
        this.labObj.dWidth = this.labObj.dWidth0;

        // 给物体的x,y,z坐标赋值
        this.gameObject.transform.position = new Vector3((float)this.labObj.x, (float)this.labObj.y, (float)this.labObj.z);

        // 按照欧拉角给物体赋值
        this.gameObject.transform.eulerAngles = new Vector3((float)this.labObj.rx, (float)this.labObj.ry, (float)this.labObj.rz);

        // 按照长宽高改变物体的大小
        this.gameObject.transform.localScale = new Vector3((float)this.labObj.dLength, (float)this.labObj.dWidth, (float)this.labObj.dHeight);

        //光线束状态
        GuangXianShuLiang = (int)this.labObj.floatDates[3];

        // The count is floatDates[3] cast to int; ApplyPropertyPanel fills that entry from
        // int.Parse of the dropdown text.
        SetGuangXianShuLiang(GuangXianShuLiang);
    }
    #endregion


    #region DealObjDatasInUpdate_RuningAndPause
    /// <summary>
    /// Called every Update, it overwrites the snapshots with the live transform, so a later
    /// PreparObjDatasForRun restores the object to where the user last left it, not to where it was
    /// spawned.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        this.labObj.x0 = this.gameObject.transform.position.x;
        this.labObj.y0 = this.gameObject.transform.position.y;
        this.labObj.z0 = this.gameObject.transform.position.z;

        this.labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        this.labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        this.labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        // Length is stored from x, width from y and height from z here, and PreparObjDatasForRun
        // builds the scale as (length, width, height) from them.
        this.labObj.dLength0 = this.gameObject.transform.localScale.x;
        this.labObj.dWidth0 = this.gameObject.transform.localScale.y;
        this.labObj.dHeight0 = this.gameObject.transform.localScale.z;
    }
    #endregion


    #region SetPropertyPanel
    /// <summary>
    /// Rebuilds the shared Lab3D.propertySets list for this object. The item order is a contract
    /// with ApplyPropertyPanel, which reads items back by position: 0 title, 1 name, 2 count, 3
    /// size, 4 focus range, 5 to 9 flags, 10 ray type, 11 title, 12 to 14 position, 15 title, 16 to
    /// 18 angles, 19 line, 20 title.
    /// </summary>
    private void SetPropertyPanel()
    {
        // 找出光线中最大的虚实线编号
        YCXNum = 0;
        // Finds the maximum starting from 0: ray values 1, 3 and 2 give 3. If there are no rays,
        // or every value is negative, the result stays 0.
        for (int i = 0; i < GuangXianShuLiang; i++)
        {
            if (YCXNum > GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber)
            {
                continue;
            }
            YCXNum = GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber;
        }

        // The list is shared, so it is cleared before this object's items are added.
        Lab3D.propertySets.Clear();

        // 自动完成。
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 331);
        Lab3D.PropertyContentHeight = 275;

        // 恢复。
        Lab3D.isPropertySetsFormHasInitButton = false;//数据
        Lab3D.isPropertySetsFormHasBLButton = false; //显示

        PropertySet propertySet;

        ///标题 -> 光源属性
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "光源属性";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        /// 标准属性类型 -> 序号
        propertySet = new PropertySet();
        propertySet.strName = "i:序号";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "String";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = this.labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        ///光线数量
        propertySet = new PropertySet();
        propertySet.strName = "光线数量";
        propertySet.strEnd = string.Empty;
        // The count dropdown offers 2, 3 and 4, the only counts SetGuangXianShuLiang builds; the
        // current choice is shown as the text of floatDates[3].
        propertySet.strType = "Dropdown";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dropdownLists.Add("2");
        propertySet.dropdownLists.Add("3");
        propertySet.dropdownLists.Add("4");
        propertySet.strProperty = labObj.floatDates[3].ToString();
        Lab3D.propertySets.Add(propertySet);

        ///光线大小
        propertySet = new PropertySet();
        propertySet.strName = "光线大小";
        propertySet.strEnd = "倍";
        propertySet.strType = "Slider";
        propertySet.fProperty = labObj.floatDates[0];
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        Lab3D.propertySets.Add(propertySet);

        ///公有属性 -> 光源聚焦
        propertySet = new PropertySet();
        propertySet.strName = "光源聚焦";
        propertySet.strEnd = string.Empty;
        // This one Range item carries three values: fProperty is the half-length floatDates[2],
        // dProperty is the length floatDates[1] and colProperty is the ray colour.
        // ApplyPropertyPanel reads all three from this single item.
        propertySet.strType = "Range";
        propertySet.fProperty = labObj.floatDates[2];
        propertySet.dProperty = labObj.floatDates[1];
        propertySet.colProperty = labObj.colorDates[0];
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        Lab3D.propertySets.Add(propertySet);

        ///聚焦线
        propertySet = new PropertySet();
        propertySet.strName = "聚焦线";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Boolean";
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        ///夹角现象
        propertySet = new PropertySet();
        propertySet.strName = "夹角现象";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Boolean";
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        ///颜色渐变
        propertySet = new PropertySet();
        propertySet.strName = "颜色渐变";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Boolean";
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        ///公有属性 -> 折射、反射属性。
        propertySet = new PropertySet();
        propertySet.strName = "折射/反射";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Boolean";
        propertySet.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(propertySet);

        ///亮度衰减
        propertySet = new PropertySet();
        propertySet.strName = "亮度衰减";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Boolean";
        propertySet.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(propertySet);

        ///光线类型 -> 虚实线
        propertySet = new PropertySet();
        propertySet.strName = "光线类型";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Dropdown";
        propertySet.strPlaceholder = string.Empty;

        string ss = "";
        // The ray-type choices are 0 through YCXNum followed by 无. With YCXNum 2 the list is 0, 1,
        // 2, 无, and 无 stands for the stored value -1.
        for (int j = 0; j <= YCXNum + 1; j++)
        {
            if (j == YCXNum + 1)
            {
                ss = "无";
            }
            else
            {
                ss = j.ToString();
            }

            propertySet.dropdownLists.Add(ss);
        }

        if (labObj.optFloatDates[0] != -1f)
        {
            propertySet.strProperty = labObj.optFloatDates[0].ToString();
        }
        else
        {
            propertySet.strProperty = "无";
        }
        Lab3D.propertySets.Add(propertySet);

        ///标题 -> 位置
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        /// X托盘
        propertySet = new PropertySet();
        propertySet.strName = "X托盘";
        propertySet.strEnd = "m";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        // The shown position is the snapshot formatted with Lab3D.strNumberRule and parsed back,
        // so it keeps only the precision that format allows. The inclusive bounds are -1 to 1 for
        // x, 0 to 1 for y and -0.75 to 0.75 for z.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        /// Y托盘
        propertySet = new PropertySet();
        propertySet.strName = "Y托盘";
        propertySet.strEnd = "m";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        /// Z托盘
        propertySet = new PropertySet();
        propertySet.strName = "Z托盘";
        propertySet.strEnd = "m";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        ///标题 -> 角度
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "角度";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        ///X轴旋转角度
        propertySet = new PropertySet();
        propertySet.strName = "X轴旋转角度";
        propertySet.strEnd = "°";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Angles accept -360 to 360 inclusive. The snapshot values come from Unity eulerAngles,
        // which lie in 0 to 360.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        ///Y轴旋转角度
        propertySet = new PropertySet();
        propertySet.strName = "Y轴旋转角度";
        propertySet.strEnd = "°";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        ///Z轴旋转角度
        propertySet = new PropertySet();
        propertySet.strName = "Z轴旋转角度";
        propertySet.strEnd = "°";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        ///分隔线
        propertySet = new PropertySet();
        propertySet.strType = "Line";
        Lab3D.propertySets.Add(propertySet);

        ///尾部
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "其它";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);
    }
    #endregion


    #region ApplyPropertyPanel
    /// <summary>
    /// 应用显示面板中修改的属性。顺序必须与SetPropertyPanel中的一致。
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // Walks the list by position in the order SetPropertyPanel built it; a bare i++ steps over
        // each title item.
        int i = 0;
        i++;                                                                            //标题
        labObj.showName = Lab3D.propertySets[i++].strProperty;                          //序号
        // int.Parse throws if the count text is not a whole number.
        labObj.floatDates[3] = int.Parse(Lab3D.propertySets[i++].strProperty);          //光线数量
        labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;                       //光线大小
        // The colour is read at index 4 and i moves to 5. The next line sets i back to 4 so the
        // half-length and length come from the same Range item, and the following i++ returns i to
        // 5 for the flags.
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;                     //光线颜色
        labObj.floatDates[2] = Lab3D.propertySets[i = i - 1].fProperty;                 //光源聚焦
        labObj.floatDates[1] = (float)Lab3D.propertySets[i].dProperty;                  //光线长度
        i++;

        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;                        //聚焦线
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;                        //夹角现象
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;                        //颜色渐变
        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;                     //折射反射属性
        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;                     //亮度衰减

        //光线类型
        if (Lab3D.propertySets[i].strProperty == "无")
        {
            // 无 maps back to -1; any other choice is parsed as an integer ray-type index.
            labObj.optFloatDates[0] = -1;
        }
        else
        {
            labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[i].strProperty);
        }
        // These two steps move past the ray-type item at 10 and the position title at 11, landing
        // on the x item at 12.
        i++;
        i++;                                                                            //标题

        labObj.x0 = Lab3D.propertySets[i++].dProperty;      //x坐标
        labObj.y0 = Lab3D.propertySets[i++].dProperty;      //y坐标
        labObj.z0 = Lab3D.propertySets[i++].dProperty;      //z坐标
        i++;                                                //标题
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;     //x角度
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;     //y角度
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;     //z角度

        // Applies the new snapshots to the transform and reconfigures the rays; a changed count
        // differs from oldNum, so the rays are rebuilt there.
        PreparObjDatasForRun();
    }
    #endregion
}
