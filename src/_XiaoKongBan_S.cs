/*
 * Turns this object into a registered lab object: Awake fills a LabObjectOptics record and adds it
 * to Lab3D.labObjs, and Start publishes its pose as six program variables in LabProgram.BLs. Each
 * Update copies the transform back into the record's stored pose and reapplies the position limit
 * types when the main camera switches between orthographic and perspective. Each LateUpdate casts
 * a ray from the child Kong directly away from the shared LaZhuFirePos to find an object named
 * "MaoBoLi". On a hit it moves, shows and tints one of that object's planes and narrows the
 * matching camera; on a miss it hides the planes. SetPropertyPanel and ApplyPropertyPanel write
 * and read the same fixed-index form layout, so the two must change together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Runtime.CompilerServices;

public class _XiaoKongBan_S : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; LateUpdate does nothing until it is assigned from
    /// outside this class.
    /// </summary>
    public static GameObject LaZhuFirePos;
    /// <summary>
    /// Only one of the two hole cameras is active at a time, chosen each frame by the sign of
    /// DotDir.
    /// </summary>
    private GameObject KongCam_R;
    private GameObject KongCam_L;
    private GameObject Kong;
    /// <summary>
    /// Plane_R and Plane_L are looked up once, from the first MaoBoLi the ray hits, and are reused
    /// after that. A null parent marks a plane as currently lit.
    /// </summary>
    private GameObject Plane_R;
    private GameObject Plane_L;
    private GameObject FuZhu_0;
    private GameObject FuZhu_1;
    private GameObject MaoBoLi;
    private GameObject Pos_0;
    private GameObject Pos_1;

    private Vector3 Vec_L;
    private Vector3 Vec_R;
    /// <summary>
    /// Dot product of the hole-to-source vector with Kong's forward axis. Its sign picks the left
    /// or right camera and plane.
    /// </summary>
    private float DotDir;

    private Material PlaneMat;
    private RenderTexture PlaneTexture;

    private string LabObjNam;

    private Ray Ray;
    private Ray Ray_R;
    private RaycastHit Hit;
    private RaycastHit Hit_R;
    private LayerMask mask;
    /// <summary>
    /// Distance from the MaoBoLi pivot to Kong's pivot. It sets both the spot brightness and the
    /// camera field of view.
    /// </summary>
    private float Kong_Ping;

    private float Dis_0;
    private float Dis_1;

    private bool lightDate = false;
    private bool Ray_L_b = false;
    private bool Ray_R_b = false;
    /// <summary>
    /// Is2D and Is3D are latches, so the limit types are rewritten only on the first frame after a
    /// camera-mode change.
    /// </summary>
    private bool Is2D = true;
    private bool Is3D = true;
    private bool IsBanDing = false;

    /// <summary>
    /// Created in Awake and used by every later method, so Awake must run before any of them.
    /// </summary>
    private LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Children are found by name prefix under this object.
        KongCam_R = Lab3D.GetChildGameObjectStartsWith(gameObject, "KongCam_R");
        KongCam_L = Lab3D.GetChildGameObjectStartsWith(gameObject, "KongCam_L");
        FuZhu_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "FuZhu_0");
        FuZhu_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "FuZhu_1");
        Kong = Lab3D.GetChildGameObjectStartsWith(gameObject, "Kong");

        // Instantiate makes private copies of the loaded assets, so setting mainTexture below
        // changes only this instance's material.
        PlaneMat = (Material)Instantiate(Resources.Load("Expendables/RendererTex/RenderTexture_Altas/Vrs_Texture_3"));
        PlaneTexture = (RenderTexture)Instantiate(Resources.Load("Expendables/RendererTex/RenderTexture_Altas/Vrs_RenderTexture_3"));

        PlaneMat.mainTexture = PlaneTexture;

        // Both helper objects start hidden.
        FuZhu_0.SetActive(false);
        FuZhu_1.SetActive(false);

        ////////////////////////////////////////////////////////////////////////////////
        //////////////产生物块配置变量
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // Post-increment: the internal name uses the old counter value and the counter then
        // advances. With ObjNameNO at 5, the name is "Lab_5" and the display number starts from 6.
        gameObject.name = "Lab_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int nameNo = 0;
        labObj.showName = "小孔板" + (Lab3D.ObjNameNO + nameNo);
        // On any clash the suffix goes up and the scan restarts from index 0 (i = -1, then i++).
        // The final showName therefore differs from every other registered one. If the numbers 6
        // and 7 are taken, the result ends in 8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameNo++;
                labObj.showName = "小孔板" + (Lab3D.ObjNameNO + nameNo);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "小孔板";
        labObj.type = "小孔板";

        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gets limit type 0 on all axes and a perspective camera gets type
        // 2. Update reapplies the same values whenever the mode changes.
        if (Camera.main.orthographic)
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

        // The allowed box is the desktop bounds inset by 1 on x at both ends, by 2 at the bottom
        // and 1 at the top on y, and by 1.25 at both ends on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // These *0 fields hold the pose that PreparObjDatasForRun restores. Scale x, y and z map
        // to length, width and height, the same order that PreparObjDatasForRun writes back.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // Two menu entries; both arrays are sized to match iCount.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "消除";
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.strMenu[1] = "1:1";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "XiaoKongBanSetting";

        // Added only after every field is set, so other code reading labObjs sees a complete
        // record.
        Lab3D.labObjs.Add(labObj);

        // Both cameras stay off until LateUpdate enables one for the side the light comes from.
        KongCam_L.SetActive(false);
        KongCam_R.SetActive(false);
    }

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // This must run first so labObj.x through rz are copied from the *0 values before they are
        // turned into strings below.
        PreparObjDatasForRun();

        LabProgram.BL bl;

        bl = new LabProgram.BL();
        // Each variable is named after the display name at Start plus a suffix, and its current
        // value starts equal to its initial value.
        bl.name = labObj.showName + ".x";
        bl.strType = string.Empty;
        bl.strNote = "X坐标";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".y";
        bl.strType = string.Empty;
        bl.strNote = "Y坐标";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".z";
        bl.strType = string.Empty;
        bl.strNote = "Z坐标";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rx";
        bl.strType = string.Empty;
        bl.strNote = "X角度";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".ry";
        bl.strType = string.Empty;
        bl.strNote = "Y角度";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rz";
        bl.strType = string.Empty;
        bl.strNote = "Z角度";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // The transform is synced into the record first; the limit types are applied next; the
        // record is then passed to Lab3D.FixPosition and FixVelocity.
        DealObjDatasInUpdate_RuningAndPause();

        // Both latches start true, so the first frame always writes the limit types for the
        // current mode.
        if (Camera.main.orthographic)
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
        else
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

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        if (LaZhuFirePos == null)
        {
            return;
        }

        // Only colliders on the layer named EnvToolObject can be hit.
        mask = 1 << LayerMask.NameToLayer("EnvToolObject");

        // 从小孔反向射向光源的射线
        Vec_L = LaZhuFirePos.transform.position - Kong.transform.position;
        // The ray starts at the hole and points away from the source, continuing the line from the
        // source through the hole.
        Ray = new Ray(Kong.transform.position, -Vec_L);
        // If forward is (0,0,1) and the source sits 2 units ahead along z, DotDir is 2 and the
        // right side is used. Zero or a negative value selects the left side.
        DotDir = Vector3.Dot(Vec_L, Kong.transform.forward);

        // 判定启用哪一侧的小孔相机
        if (DotDir <= 0)
        {
            // SetActive is called only when the side changes, not every frame.
            if (!KongCam_L.activeSelf)
            {
                KongCam_L.SetActive(true);
                KongCam_R.SetActive(false);
            }
        }
        else
        {
            if (!KongCam_R.activeSelf)
            {
                KongCam_R.SetActive(true);
                KongCam_L.SetActive(false);
            }
        }

        // Only the first masked collider within 1000 units counts. If it is not named exactly
        // "MaoBoLi", this frame is treated as a miss.
        if (Physics.Raycast(Ray, out Hit, 1000.0f, mask) && Hit.collider.name == "MaoBoLi")
        {
            MaoBoLi = Hit.collider.gameObject;

            // Cached after the first hit, so a later hit on a different MaoBoLi still moves these
            // same planes.
            if (Plane_R == null)
            {
                Plane_R = Lab3D.GetChildGameObjectStartsWith(MaoBoLi, "Plane_R");
            }

            if (Plane_L == null)
            {
                Plane_L = Lab3D.GetChildGameObjectStartsWith(MaoBoLi, "Plane_L");
            }

            if (DotDir <= 0)
            {
                if (!Plane_L.activeSelf)
                {
                    Plane_L.SetActive(true);
                }

                if (Plane_R.activeSelf)
                {
                    Plane_R.SetActive(false);
                }

                // The spot is the plane's child whose name starts with "Q"; it is looked up again
                // each frame.
                GameObject lightSpot = Lab3D.GetChildGameObjectStartsWith(Plane_L, "Q");

                // Detaching lets the plane be placed in world space. The miss branch reattaches
                // it, and that change of parent is what it uses to detect a lit plane.
                if (Plane_L.transform.parent != null)
                {
                    Plane_L.transform.SetParent(null);
                }

                // x is pinned to the MaoBoLi pivot minus 0.002, not to the hit x. y and z follow
                // the hit point.
                Plane_L.transform.position = new Vector3(Hit.collider.gameObject.transform.position.x - 0.002f, Hit.point.y, Hit.point.z);

                // 小孔相机计算
                Kong_Ping = Vector3.Distance(Hit.collider.gameObject.transform.position, Kong.transform.position);

                // 这里是底板刺激灯光效果展示
                if (Plane_L.transform.position.y > MaoBoLi.transform.position.y + 0.03f)
                {
                    lightSpot.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 0f, 0f, 0f));
                }
                else
                {
                    lightSpot.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(15f / (Kong_Ping * 255f), 15f / (Kong_Ping * 255f), 15f / (Kong_Ping * 255f), 0f));
                }

                // Field of view shrinks as distance grows: 0.5 gives 12 degrees and 2 gives 3
                // degrees.
                KongCam_L.GetComponent<Camera>().fieldOfView = 6f / Kong_Ping;
            }
            else
            {
                // The right side repeats the left side's steps with the planes and cameras
                // swapped.
                if (Plane_L.activeSelf)
                {
                    Plane_L.SetActive(false);
                }

                if (!Plane_R.activeSelf)
                {
                    Plane_R.SetActive(true);
                }

                GameObject lightSpot = Lab3D.GetChildGameObjectStartsWith(Plane_R, "Q");

                if (Plane_R.transform.parent != null)
                {
                    Plane_R.transform.SetParent(null);
                }

                Plane_R.transform.position = new Vector3(Hit.collider.gameObject.transform.position.x - 0.002f, Hit.point.y, Hit.point.z);

                // 小孔相机计算
                Kong_Ping = Vector3.Distance(Hit.collider.gameObject.transform.position, Kong.transform.position);

                // 这里是底板刺激灯光效果展示
                if (Plane_R.transform.position.y > MaoBoLi.transform.position.y + 0.03f)
                {
                    lightSpot.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 0f, 0f, 0f));
                }
                else
                {
                    lightSpot.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(15f / (Kong_Ping * 255f), 15f / (Kong_Ping * 255f), 15f / (Kong_Ping * 255f), 0f));
                }

                KongCam_R.GetComponent<Camera>().fieldOfView = 6f / Kong_Ping;
            }
        }
        else
        {
            // =>> 光线没有射到光屏上时关闭光斑
            if (Plane_L != null && Plane_L.transform.parent == null)
            {
                Plane_L.transform.SetParent(MaoBoLi.transform);
                Lab3D.GetChildGameObjectStartsWith(Plane_L, "Q").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 0f, 0f, 0f));
                Plane_L.SetActive(false);
            }

            if (Plane_R != null && Plane_R.transform.parent == null)
            {
                Plane_R.transform.SetParent(MaoBoLi.transform);
                Lab3D.GetChildGameObjectStartsWith(Plane_R, "Q").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 0f, 0f, 0f));
                Plane_R.SetActive(false);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies the stored pose into the working values and applies them to the transform,
        // discarding any movement since the *0 fields were last written.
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
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are synced; the stored scale keeps its Awake values.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        ////////////////////////////////////////////////////////////////////////////////
        //////////////弹出框配置变量
        PropertySet propertySet;

        // The shared list is cleared and rebuilt in this order: 0 title, 1 name, 2–7 six spaces, 8
        // position title, 9–11 x/y/z, 12 angle title, 13–15 rotations. ApplyPropertyPanel reads
        // entries by these indexes.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "小孔板属性";
        propertySet.strType = "Title";

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板Name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Text";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        for (int i = 0; i < 6; i++)
        {
            propertySet = new PropertySet();
            propertySet.strType = "Space";

            Lab3D.propertySets.Add(propertySet);
        }

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "Title";

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板X";
        propertySet.strEnd = "毫米";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the form shows it
        // rounded to that format. x accepts -1 to 1 inclusive.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1d;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板Y";
        propertySet.strEnd = "毫米";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        // y accepts 0 to 1 inclusive.
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1d;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板Z";
        propertySet.strEnd = "毫米";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        // z accepts -0.75 to 0.75 inclusive.
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75d;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "角度";
        propertySet.strType = "Title";

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板RotX";
        propertySet.strEnd = "度";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        // Each rotation accepts -360 to 360 degrees inclusive.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板RotY";
        propertySet.strEnd = "度";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "小孔板RotZ";
        propertySet.strEnd = "度";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // Index walk: skipping the title moves from 0 to 1; the name is read at 1; adding 7 lands
        // on 9; x, y and z are read at 9–11; skipping the angle title moves to 13; rotations are
        // read at 13–15.
        int index = 0;

        // 跳过标题
        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;

        // 跳过空行和位置标题
        index += 7;
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;

        // 跳过角度标题
        index++;
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        // The edited pose goes into the *0 fields, and this call pushes it onto the transform at
        // once.
        PreparObjDatasForRun();
    }
}
