/*
 * Creates a red flashlight object in the lab scene and registers it in Lab3D.labObjs with its
 * default pose, colour, position limits and a two-item menu, and then exposes its pose as six
 * program variables. Each frame it stores the current transform as the default pose, freezes or
 * releases the rigidbody depending on layer and mouse state, switches position limits when the
 * camera projection changes, and casts a beam ray from dianTongRay. When the beam strikes a
 * mirror, FanSheLit follows the reflections and reuses or creates a spot light at each hit, each
 * one dimmer and wider than the last. Update then destroys spots left over from a longer chain.
 * SetPropertyPanel and ApplyPropertyPanel build and read back one property list, and both depend
 * on the same fixed index order.
 */
using UnityEngine;

public class _ShouDianTong_red_S : MonoBehaviour
{
    #region fields

    /// <summary>
    /// Its position is the beam origin, and its negative local X axis is the beam direction.
    /// </summary>
    public GameObject dianTongRay;
    /// <summary>
    /// Gets its colour and intensity from colorDates[0]; the first reflected spot takes its
    /// intensity and spot angle from this light.
    /// </summary>
    public Light beamLight;

    public static bool HitBool;
    GameObject DengPao;
    GameObject GuangZhu;
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Layers the raycasts skip; it is rebuilt each frame in Update.
    /// </summary>
    LayerMask mask;
    /// <summary>
    /// Spot-light objects in order along the reflection chain, one per mirror hit; the length of 20
    /// caps how many reflections FanSheLit follows.
    /// </summary>
    GameObject[] SportLit = new GameObject[20];

    /// <summary>
    /// Number of spots placed in the current chain, which is also the index of the next free slot
    /// in SportLit.
    /// </summary>
    int NamNumber;
    /// <summary>
    /// Highest spot count seen so far; Update destroys the slots between NamNumber and this value.
    /// </summary>
    int NamNymberEnd;
    /// <summary>
    /// Loop bound for FanSheLit, raised by one after each mirror hit so the loop goes on for
    /// another bounce.
    /// </summary>
    public int nReflections;          //反射次数
    float angle;
    Vector3 inDirection;               //反射向量方向
    Vector3 Hit_Point;  //多次折射重新确立的镜子初始位置
    Vector3 Ray_star;
    /// <summary>
    /// Starts as half the first leg and is then averaged with each later leg; each spot loses this
    /// much intensity.
    /// </summary>
    float Distance;
    /// <summary>
    /// Flags that make Update re-apply the limit types only once after each projection switch.
    /// </summary>
    bool Is2D = true;
    bool Is3D = true;
    private LabObjectOptics labObj; //本节所有物缺省初始参数内存中的值

    #endregion

    private void Awake()
    {
        #region objPrepar

        // Children are found by name prefix; PreparObjDatasForRun colours both, so they must
        // exist.
        DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "DengPao");
        GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangZhu");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // Post-increment: with the counter at 5, the object is named "ShouDianTong_red5" and the
        // counter becomes 6.
        gameObject.name = "ShouDianTong_red" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        // This loop has no condition and exits only when it finds a free display name; with the
        // counter at 6 it tries 手电筒6, then 手电筒7, and so on. labObj is not in the list yet, because
        // it is added at the end of Awake.
        for (int a = 0; ; a++)
        {
            labObj.showName = "手电筒" + (Lab3D.ObjNameNO + a); //显示给用户的名字
            bool isSame = false;
            for (int b = 0; b < Lab3D.labObjs.Count; b++)
            {
                if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
                {
                    isSame = true;
                    break;
                }
            }
            if (!isSame) break;
        }

        #region others
        labObj.parentName = string.Empty;//备用
        labObj.prefabName = "--点电筒提示你要Load的预制件名 -添加这里";//备用
        labObj.type = string.Empty; //备用
        #endregion

        labObj.iSelectOrder = 1; //选择或增加物体的顺序，在选择和增加物体时增加，在选择和增加其它物体时恢复1

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        #region position
        // The starting limit type follows the projection at creation; Update switches it later
        // when the projection changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;//-- 0：自由，1限值，2限周围物体,3限值加限周围物体
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }
        // Keeps the object inside the desktop bounds with margins of 1 on X, 2 at the bottom and 1
        // at the top on Y, and 1.25 on Z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        #endregion
        #region rotation
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        #endregion
        #region color
        // The only colour entry; PreparObjDatasForRun and the property panel both read index 0,
        // and its alpha of 1 gives a beam intensity of 3.
        labObj.colorDates.Add(new Color(1f, 0f, 0f));
        #endregion
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        #region scale dLength //dHeight //dWidth
        // Scale X maps to length, Y to width and Z to height; PreparObjDatasForRun applies the
        // same mapping in reverse.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        #endregion
        labObj.isMenuEnable = true;

        #region menu

        // The string and state arrays are sized to match iCount, which is 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "程序或程序库";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = 2;//0：隐藏，1可见，2激煽
        #endregion

        labObj.settingDialogName = "TV5"; //设置对话框名
        #endregion

        // Registered only after the name and all defaults are set, so other objects' unique-name
        // checks see the final showName.
        Lab3D.labObjs.Add(labObj);//把本物体信息加入列表
    }

    #region 每物必备方法

    void Start()
    {
        #region run PreparObjDatasForRun

        // Must run before the variables below, because it fills labObj.x through labObj.rz from
        // the stored defaults.
        PreparObjDatasForRun();
        #endregion run PreparObjDatasForRun

        #region  程序
        LabProgram.BL BL;

        // Six variables follow, named showName plus "|X", "|Y", "|Z", "|RX", "|RY" and "|RZ", each
        // starting at the current pose value as a string.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "|X";
        BL.strType = string.Empty;
        BL.strNote = "C-0";
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "|Y";
        BL.strType = string.Empty;
        BL.strNote = "C-0";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "|Z";
        BL.strType = string.Empty;
        BL.strNote = "C-0";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "|RX";
        BL.strType = string.Empty;
        BL.strNote = "C-0";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "|RY";
        BL.strType = string.Empty;
        BL.strNote = "C-0";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "|RZ";
        BL.strType = string.Empty;
        BL.strNote = "C-0";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        #endregion  程序
    }

    void Update()
    {
        #region 程序指令
        // Runs first, so the defaults hold this frame's transform before anything below moves the
        // object.
        DealObjDatasInUpdate_RuningAndPause();
        #endregion 程序指令

        // While the object is on the Settour layer with mouseState 1, the rigidbody is frozen;
        // otherwise gravity comes back from isUseGravity and horizontal velocity is cleared,
        // leaving only the vertical speed.
        if (gameObject.layer == LayerMask.NameToLayer("Settour") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        // Is2D and Is3D both start true, so these limits are set on the first frame and then once
        // per projection change.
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

        // Runs after the limit types above are updated, so a projection change takes effect in the
        // same frame.
        Lab3D.FixPosition(labObj);//每物必备方法
        Lab3D.FixVelocity(labObj);

        // The beam points along negative local X of dianTongRay, and the raycast reaches up to
        // 1000 units.
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
        // Shift binds tighter than |, so this is bit 2 (value 4, Unity's Ignore Raycast layer)
        // plus the LightSpot layer; ~mask lets the ray hit every other layer.
        mask = 4 | 1 << LayerMask.NameToLayer("LightSpot");
        if (Physics.Raycast(ray, out hit, 1000, ~mask))
        {
            // The count is reset only when the beam hits something; if it hits nothing, last
            // frame's count stays and those spots are kept.
            NamNumber = 0;
            // Only these two collider names start a chain, but FanSheLit places spots only for
            // "Mirror".
            if (hit.collider.name == "Mirror" || hit.collider.name == "Mirror2")
            {
                FanSheLit();
            }
        }

        // Raises the high-water mark so the destroy loop below covers every slot that a longer
        // chain filled.
        if (NamNymberEnd < NamNumber)
        {
            NamNymberEnd = NamNumber;
        } //超过上一个末端
        // Example: NamNymberEnd 3 and NamNumber 1 destroys SportLit[2] and SportLit[1], and keeps
        // spot 0.
        for (int b = NamNymberEnd; b > NamNumber; b--)
        {
            Destroy(SportLit[b - 1]);
        }
    }

    /// <summary>
    /// Uses the hit and mask that Update leaves in the fields, and continues from NamNumber as set
    /// there. Each mirror hit places one spot and raises nReflections, so the loop ends at the
    /// first leg that misses or hits something other than "Mirror".
    /// </summary>
    public void FanSheLit()
    {
        nReflections = 1;
        int a = 0;
        // The second condition stops the loop before NamNumber indexes past the 20 slots of
        // SportLit.
        for (; a < nReflections && NamNumber < SportLit.Length; a++)
        {
            if (a == 0)
            {
                // For "Mirror2", continue skips the increment of nReflections, so the loop ends
                // and no spot is placed.
                if (hit.collider.name != "Mirror")
                {
                    continue;
                }
                // Example: a mirror 4 units away gives Distance 2.
                Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;
                Vector3 v3 = hit.point - dianTongRay.transform.position;
                // The angle from the normal is over 90° for an incoming ray; at 45° incidence,
                // Angle is 135 and angle is 45.
                angle = Vector3.Angle(v3, hit.normal) - 90; //反射角，
                // Rotating by 2×45 = 90° toward the normal leaves the ray 45° on the other side,
                // which is the mirror reflection. A maxMagnitudeDelta of 0 keeps the vector's
                // length, and Ray normalizes it.
                inDirection = Vector3.RotateTowards(v3, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);
                Ray_star = hit.point;
                Hit_Point = hit.point;
                ray = new Ray(Ray_star, inDirection);

                // Reuses a spot by its name and instantiates the TSLight resource only when none
                // exists, so spots persist from frame to frame.
                SportLit[NamNumber] = GameObject.Find(gameObject.name + "Child" + NamNumber);
                if (SportLit[NamNumber] == null)
                {
                    SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("TSLight"));
                    SportLit[NamNumber].name = gameObject.name + "Child" + NamNumber;
                }
                SportLit[NamNumber].transform.position = Ray_star;
                // Aims the spot one unit along the reflected ray.
                SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));

                #region 光斑
                SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                // Example: a beam intensity of 3 and Distance 2 give 1.
                SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                // The spot angle grows by 31 × Distance; with Distance 2 it is the beam angle plus
                // 62.
                SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;
                #endregion
                NamNumber++;
                // Raising the bound lets the loop cast the reflected ray on the next pass.
                nReflections++;
            }
            else if (Physics.Raycast(ray, out hit, 1000, ~mask))//射线 L起c,方向vl射到物体的表面
            {
                // A miss fails the else-if and a non-"Mirror" hit continues, and in both cases
                // nReflections stays put, so the chain ends here.
                if (hit.collider.name != "Mirror")
                {
                    continue;
                }
                // Example: Distance 2 and a new leg of 4 give (2 + 4) / 2 = 3.
                Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;
                print(Distance);
                angle = Vector3.Angle(inDirection, hit.normal) - 90; //反射角，
                inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);

                #region 开始设置下条射线的参数， 起点，方向
                Ray_star = hit.point;
                Hit_Point = hit.point;
                ray = new Ray(Ray_star, inDirection);
                #endregion

                SportLit[NamNumber] = GameObject.Find(gameObject.name + "Child" + NamNumber);
                if (SportLit[NamNumber] == null)
                {
                    SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("TSLight"));
                    SportLit[NamNumber].name = gameObject.name + "Child" + NamNumber;
                }
                SportLit[NamNumber].transform.position = Ray_star;
                SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));

                #region 光斑
                SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                // NamNumber is at least 1 here, so the previous slot was filled earlier in this
                // chain and each spot dims from the one before it.
                SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;
                #endregion
                NamNumber++;
                nReflections++;
            }
        }
    }

    /// 物创建，物属性或物所在场景加载，场景准备，（编辑状态程序时用，加载完场景运行时也用）
    public virtual void PreparObjDatasForRun()
    {
        // Copies the stored defaults into the live values, then moves the transform to match.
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
        // Uses the same length, width and height mapping as Awake, so the scale survives the round
        // trip.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        beamLight.color = labObj.colorDates[0];
        // Beam intensity is the colour's alpha times 3, so lowering alpha in the panel dims the
        // flashlight.
        beamLight.intensity = labObj.colorDates[0].a * 3f;
    }

    /// 物理创建完毕，更新Is中为真，物属性或物所在场景加载前，场景停机或保存物的动态参数到缺省初始中
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Runs every frame, so the defaults follow wherever the object is dragged; scale is not
        // saved here.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// 属性框内容准备
    private void SetPropertyPanel()
    {
        PropertySet propertySet;

        // Clears the shared list before rebuilding it, and sets the panel size and the buttons it
        // shows.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        #region 分镜
        // The list order is fixed: 0 title, 1 name, 2 colour, 3–7 blanks, 8 title, 9–11 X/Y/Z, 12
        // title, 13–15 rotations. ApplyPropertyPanel reads back by these indices.
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "固有属性";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 名称
        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 颜色
        propertySet = new PropertySet();
        propertySet.strName = "颜色";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "color";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 备用
        propertySet = new PropertySet();
        propertySet.strType = "blank";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "blank";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "blank";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "blank";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "blank";
        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region 分镜
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "运动属性";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 坐标
        propertySet = new PropertySet();
        propertySet.strName = "X坐标";
        propertySet.strEnd = "米";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed again to round it for
        // display; X is limited to between -1 and 1 inclusive.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 坐标
        propertySet = new PropertySet();
        propertySet.strName = "Y坐标";
        propertySet.strEnd = "米";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        // Y is limited to between 0 and 1 inclusive.
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 坐标
        propertySet = new PropertySet();
        propertySet.strName = "Z坐标";
        propertySet.strEnd = "米";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        // Z is limited to between -0.75 and 0.75 inclusive.
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region 分镜
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "其它属性";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 角度
        propertySet = new PropertySet();
        propertySet.strName = "X角度";
        propertySet.strEnd = "度";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        // Rotation fields allow any value from -360 to 360 inclusive.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 角度
        propertySet = new PropertySet();
        propertySet.strName = "Y角度";
        propertySet.strEnd = "度";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion
        #region 角度
        propertySet = new PropertySet();
        propertySet.strName = "Z角度";
        propertySet.strEnd = "度";
        propertySet.strType = "double";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        #endregion
    }

    /// 属性框OK后动作+
    private void ApplyPropertyPanel()
    {
        // Walks the same indices that SetPropertyPanel built: the name at 1, the colour at 2,
        // X/Y/Z at 9–11 and the rotations at 13–15. Each bare nTmp++ skips a title or blank row,
        // so adding a row to one method needs a matching step here.
        int nTmp = 0;

        nTmp++;
        labObj.showName = Lab3D.propertySets[nTmp++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[nTmp++].colProperty;
        nTmp++;
        nTmp++;
        nTmp++;
        nTmp++;
        nTmp++;

        nTmp++;
        labObj.x0 = Lab3D.propertySets[nTmp++].dProperty;
        labObj.y0 = Lab3D.propertySets[nTmp++].dProperty;
        labObj.z0 = Lab3D.propertySets[nTmp++].dProperty;

        nTmp++;
        labObj.rx0 = Lab3D.propertySets[nTmp++].dProperty;
        labObj.ry0 = Lab3D.propertySets[nTmp++].dProperty;
        labObj.rz0 = Lab3D.propertySets[nTmp++].dProperty;

        // Applies the edited defaults right away: position, rotation, colours and beam intensity.
        PreparObjDatasForRun();
    }
    #endregion 每物必备方法
}
