/*
 * Registers this object as a lab item, keeps its start position and rotation in step with a
 * LabObjectOptics record, and every frame casts a ray from dianTongRay that is chained into spot
 * lights at mirror-style bounces. Awake builds the record and adds it to Lab3D.labObjs. Start
 * copies the start values into live values and the transform through PreparObjDatasForRun, then
 * publishes six LabProgram.BL entries. Update writes the transform back into the start values,
 * switches position limits with the camera mode, casts the ray, lets FanSheLit place beams in
 * SportLit, and destroys beams left over from earlier frames. SetPropertyPanel and
 * ApplyPropertyPanel rely on the same fixed index layout in Lab3D.propertySets.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public class _ShouDianTong_FuSe_S : MonoBehaviour
{
    /// <summary>
    /// Origin of the primary ray; the ray points along this transform's negative right axis.
    /// </summary>
    public GameObject dianTongRay;
    /// <summary>
    /// The first reflected beam takes its color, intensity and spot angle from this light, whose
    /// color and intensity PreparObjDatasForRun sets from colorDates[0].
    /// </summary>
    public Light beamLight;
    // 整个场景中只有一个光线照到了Hit即真
    public static bool HitBool;
    /// <summary>
    /// DengPao and GuangZhu are child objects found in Awake; their material color follows
    /// colorDates[0].
    /// </summary>
    private GameObject DengPao;
    private GameObject GuangZhu;
    private Ray ray;
    /// <summary>
    /// Shared by Update and FanSheLit: FanSheLit reads the first hit from Update, then overwrites
    /// it with each later hit.
    /// </summary>
    private RaycastHit hit;
    // 射线检测时忽略的层
    private LayerMask mask;
    // 反射后的光线
    private GameObject[] SportLit = new GameObject[20];
    // 反射了多少次
    private int NamNumber;
    // 上一次生成的光束数量
    private int NamNymberEnd;
    // 允许算法反射光线的最大次数
    public int nReflections;

    // 入射光线与法线的夹角减去90度，用来旋转出反射光线方向
    private float angle;

    // 反射光线的方向
    private Vector3 inDirection;
    // 射线打到某个物体上面的坐标，此坐标可用来绘制出第二次的射线位置
    private Vector3 Hit_Point;
    // 反射光线的起点
    private Vector3 Ray_star;
    // 反射光线的长度
    private float Distance;
    /// <summary>
    /// Both flags start true, so the first Update applies the limits for whichever camera mode is
    /// active; after that each branch runs once per mode change.
    /// </summary>
    private bool Is2D = true;
    private bool Is3D = true;
    private LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // 取得预设体中的某个子对象
        DengPao = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29756));
        GuangZhu = Lab3D.GetChildGameObjectStartsWith(this.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29772));

        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        // ObjNameNO is post-incremented, so the object name uses the old counter. If the counter
        // was 5, the name ends in 5 and the counter becomes 6.
        gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30024) + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int _num = 0;
        // The display name starts from the already incremented counter plus _num, so in the
        // example above the first try ends in 6.
        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30066) + (Lab3D.ObjNameNO + _num);
        int i = 0;
        // Scans every registered object for the same showName while skipping this record itself;
        // the scan ends only after one full pass finds no clash.
        while (i < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                // 名字重复时换一个编号，重新检查
                _num++;
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30066) + (Lab3D.ObjNameNO + _num);
                // After a clash the number goes up by one and the scan starts over from index 0,
                // so the new name is checked against every entry again.
                i = 0;
            }
            else
            {
                i++;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30080);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30136);
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // An orthographic camera gets limit type 0 on all three axes and a perspective camera gets
        // type 2; Update keeps this in step when the mode later changes.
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
        // The allowed box is the desktop shrunk by 1 on x at both ends, by 2 at the bottom and 1
        // at the top on y, and by 1.25 at both ends of z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // White with alpha 1, so PreparObjDatasForRun later gives beamLight an intensity of 1 × 3
        // = 3.
        labObj.colorDates.Add(new Color(1, 1, 1));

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
        labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);
        // Two menu entries, both with state 2; iCount, strMenu and iMenuState must stay the same
        // length.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18184);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18274);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18362);
        // The record is added only after the name scan, so it is not yet in the list while the
        // scan runs.
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        LabProgram.BL inVar;
        // Must run first, because it copies x0..rz0 into x..rz, and those are the initial values
        // read below.
        PreparObjDatasForRun();

        // Six variables are published in the order x, y, z, rx, ry, rz. Each is named showName
        // plus a fixed suffix, and its current value starts equal to its initial value.
        inVar = new LabProgram.BL();
        inVar.name = labObj.showName +  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18492);
        inVar.strType = string.Empty;
        inVar.strNote =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18500);
        inVar.strInitValue = labObj.x.ToString();
        inVar.strValue = inVar.strInitValue;
        LabProgram.BLs.Add(inVar);

        inVar = new LabProgram.BL();
        inVar.name = labObj.showName +  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18514);
        inVar.strType = string.Empty;
        inVar.strNote =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18522);
        inVar.strInitValue = labObj.y.ToString();
        inVar.strValue = inVar.strInitValue;
        LabProgram.BLs.Add(inVar);

        inVar = new LabProgram.BL();
        inVar.name = labObj.showName +  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18536);
        inVar.strType = string.Empty;
        inVar.strNote =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18544);
        inVar.strInitValue = labObj.z.ToString();
        inVar.strValue = inVar.strInitValue;
        LabProgram.BLs.Add(inVar);

        inVar = new LabProgram.BL();
        inVar.name = labObj.showName +  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18558);
        inVar.strType = string.Empty;
        inVar.strNote =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18574);
        inVar.strInitValue = labObj.rx.ToString();
        inVar.strValue = inVar.strInitValue;
        LabProgram.BLs.Add(inVar);

        inVar = new LabProgram.BL();
        inVar.name = labObj.showName +  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18590);
        inVar.strType = string.Empty;
        inVar.strNote =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18606);
        inVar.strInitValue = labObj.ry.ToString();
        inVar.strValue = inVar.strInitValue;
        LabProgram.BLs.Add(inVar);

        inVar = new LabProgram.BL();
        inVar.name = labObj.showName +  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18622);
        inVar.strType = string.Empty;
        inVar.strNote =  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  18638);
        inVar.strInitValue = labObj.rz.ToString();
        inVar.strValue = inVar.strInitValue;
        LabProgram.BLs.Add(inVar);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Runs before the ray is cast, so a transform moved last frame becomes the new start
        // values.
        DealObjDatasInUpdate_RuningAndPause();

        // 切换相机模式时调整位置限制
        if (Camera.main.orthographic == false && Is3D)
        {
            // Perspective mode was entered, so limit type 2 is applied and Is3D is cleared until
            // an orthographic frame sets it again.
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic == true && Is2D)
        {
            // Orthographic mode was entered; this mirrors the branch above with limit type 0.
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        // Runs after the limit types for this frame are settled.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // 初始射线信息
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);

        // 忽略 Ignore Raycast 层以及指定的层
        mask = 4 | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29956)));

        // 射线发出
        if (Physics.Raycast(ray, out hit, 1000.0f, ~mask))
        {
            // The beam count is reset only when the first raycast hits something. On a miss
            // NamNumber keeps last frame's value, so the cleanup below removes nothing.
            NamNumber = 0;
            // Only these two collider names start a chain. FanSheLit places beams only for the
            // first name, so a hit on the second name leaves NamNumber at 0.
            if (hit.collider.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026) ||
                hit.collider.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23042))
            {
                FanSheLit();
            }
        }

        // 删除本次没有用到的旧光束
        if (NamNymberEnd < NamNumber)
        {
            // NamNymberEnd only rises, so it holds the largest beam count reached so far.
            NamNymberEnd = NamNumber;
        }
        // Destroys slots from NamNumber up to NamNymberEnd − 1. With a high mark of 5 and 2 beams
        // placed this frame, SportLit[4], [3] and [2] are destroyed, highest index first.
        for (int i = NamNymberEnd; i > NamNumber; i--)
        {
            Destroy(SportLit[i - 1]);
        }
    }


    // 分段反射光线
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FanSheLit()
    {
        // The loop bound grows by one after each beam that is placed, so the chain keeps going
        // until a raycast misses or hits a non-matching collider, or all 20 slots in SportLit are
        // filled.
        nReflections = 1;
        // NamNumber < SportLit.Length stops the chain before it writes past the 20 slots.
        for (int i = 0; i < nReflections && NamNumber < SportLit.Length; i++)
        {
            // Step 0 uses the hit from Update's raycast, and every later step casts its own ray
            // from the previous hit point.
            if (i == 0)
            {
                if (hit.collider.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  23026))
                {
                    // Half the distance from the emitter to the first hit. An emitter 2 units from
                    // the surface gives 1.
                    Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2.0f;
                    Vector3 rayDirection = hit.point - dianTongRay.transform.position;
                    // The angle between the incoming direction and the surface normal, minus 90. A
                    // front-face hit at 135° gives 45.
                    angle = Vector3.Angle(rayDirection, hit.normal) - 90.0f;
                    // Rotating toward the normal by twice that angle mirrors the direction: 135°
                    // from the normal becomes 45°. A head-on hit at 180° is turned a full 180° and
                    // goes straight back. A max magnitude change of 0 keeps the vector's length.
                    inDirection = Vector3.RotateTowards(rayDirection, hit.normal, angle * Mathf.Deg2Rad * 2.0f, 0.0f);
                    Ray_star = hit.point;
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    // 已有同名光束时直接复用，否则新建
                    SportLit[NamNumber] = GameObject.Find(gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  29974) + NamNumber);
                    // Beams are looked up by owner name, a fixed part and slot index, so a beam
                    // from an earlier frame is reused and not duplicated.
                    if (SportLit[NamNumber] == null)
                    {
                        // A new beam is loaded from Resources and given the same name, so the
                        // lookup above finds it next frame.
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  29992)));
                        SportLit[NamNumber].name = gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  29974) + NamNumber;
                    }
                    SportLit[NamNumber].transform.position = Ray_star;
                    // Aims the beam one unit along the reflected ray, so it points along the new
                    // direction from the hit point.
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // Intensity drops by Distance. With beamLight intensity 3 and Distance 1, the
                    // first beam gets 2.
                    SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                    // The spot angle grows by 31 × Distance: Distance 1 turns 30 into 61.
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30f;
                    NamNumber += 1;
                    // Lets the loop run one more step, which tries the next bounce.
                    nReflections++;
                }
            }
            else
            {
                // 以后的光线都是从上一个光线的终点开始
                if (Physics.Raycast(ray, out hit, 1000f, ~mask) && hit.collider.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  23026))
                {
                    // Averages the running Distance with the new segment length. A previous value
                    // of 1 and a 3-unit segment give 2.
                    Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2.0f;
                    // Writes the averaged Distance to the Unity console on every later bounce.
                    print(Distance);
                    // Uses the stored reflected direction and not the emitter position, because
                    // this ray starts at the previous hit point.
                    angle = Vector3.Angle(inDirection, hit.normal) - 90.0f;
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad * 2.0f, 0.0f);
                    Ray_star = hit.point;
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    SportLit[NamNumber] = GameObject.Find(gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  29974) + NamNumber);
                    if (SportLit[NamNumber] == null)
                    {
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  29992)));
                        // 给每次反射光束赋予不同的名字
                        SportLit[NamNumber].name = gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(  29974) + NamNumber;
                    }
                    SportLit[NamNumber].transform.position = Ray_star;
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // Chains from the previous beam. NamNumber − 1 is valid because this branch is
                    // reached only after at least one beam was placed this call.
                    SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;

                    // spotAngle是光锥的角度，随距离增大
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30f;
                    // With the previous beam at intensity 2 and spot angle 61, a Distance of 2
                    // gives intensity 0 and spot angle 121.
                    NamNumber += 1;
                    nReflections++;
                }
            }
        }
    }

    // 把labObj中的数据应用到物体上，比如位置、角度和颜色
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Live values are reset from the start values. Only position and rotation are updated each
        // frame; the size start values change only in Awake.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // Doubles in the record are narrowed to floats for the transform.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale vector is (length, width, height), as Awake fills dWidth0 from scale y and
        // dHeight0 from scale z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // Both child meshes and the beam light share colorDates[0].
        DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        beamLight.color = labObj.colorDates[0];
        Color colorTemp = labObj.colorDates[0];
        // Intensity is the color's alpha times 3, so an alpha of 0.5 gives 1.5.
        beamLight.intensity = colorTemp.a * 3.0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Copies the current position and rotation into the start values every frame. Scale is not
        // copied back here.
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
        PropertySet p;
        // The list is rebuilt from scratch, and its order is the index layout ApplyPropertyPanel
        // reads.
        Lab3D.propertySets.Clear();
        // The panel is 450 wide and 256 high, with a content height of 200.
        Lab3D.rectPropertyRect = new Rect(0, 0, 400 + 50, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        p = new PropertySet();
        p.strName = string.Empty;
        // Index 0: a centered header row.
        p.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        // Index 1: the display name, which may not be empty.
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
        p.strEnd = string.Empty;
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
        p.strPlaceholder = string.Empty;
        p.strProperty = labObj.showName;
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        // Index 2: the color editor, seeded from colorDates[0].
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22722);
        p.strEnd = string.Empty;
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12482);
        p.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        // Indexes 3 to 7 are five entries of this type; ApplyPropertyPanel skips all five with j
        // += 6.
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = string.Empty;
        // Index 8: a header before the position rows.
        p.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
        p.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        p.strPlaceholder = string.Empty;
        // Index 9: x0 is formatted with Lab3D.strNumberRule and parsed back, so the panel shows
        // the value in that format.
        p.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        // x accepts −1 to 1 inclusive, y accepts 0 to 1, and z accepts −0.75 to 0.75.
        p.dmin = -1d;
        p.isdminInclude = true;
        p.dmax = 1d;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
        p.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0d;
        p.isdminInclude = true;
        p.dmax = 1d;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
        p.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -0.75d;
        p.isdminInclude = true;
        p.dmax = 0.75d;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = string.Empty;
        // Index 12: a header before the rotation rows at 13 to 15.
        p.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
        p.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        // Each rotation accepts −360 to 360 inclusive.
        p.dmin = -360d;
        p.isdminInclude = true;
        p.dmax = 360d;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
        p.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360d;
        p.isdminInclude = true;
        p.dmax = 360d;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
        p.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360d;
        p.isdminInclude = true;
        p.dmax = 360d;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        // Index 16 is one more entry of the type used at 3 to 7, and index 17 below is a closing
        // header.
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = string.Empty;
        p.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22840);
        p.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(p);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        int j;
        // Index trace: j skips header 0, reads name at 1 and color at 2, jumps from 3 to 9, reads
        // x, y, z at 9 to 11, skips 12, and reads rx, ry, rz at 13 to 15.
        j = 0;
        j++;
        labObj.showName = Lab3D.propertySets[j++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[j++].colProperty;
        // Rows 3 to 7 plus header 8 make six entries, so an added or removed panel row shifts
        // every index after it.
        j += 6;
        labObj.x0 = Lab3D.propertySets[j++].dProperty;
        labObj.y0 = Lab3D.propertySets[j++].dProperty;
        labObj.z0 = Lab3D.propertySets[j++].dProperty;
        j++;
        labObj.rx0 = Lab3D.propertySets[j++].dProperty;
        labObj.ry0 = Lab3D.propertySets[j++].dProperty;
        labObj.rz0 = Lab3D.propertySets[j++].dProperty;
        // Applies the edited start values at once to the live values, the transform and the
        // colors.
        PreparObjDatasForRun();
    }
}
