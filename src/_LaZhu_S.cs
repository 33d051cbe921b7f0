/*
 * Sets up a lab-scene object that has two child groups, S_1 and S_2, and registers it as a
 * LabObjectOptics record in the shared Lab3D.labObjs list. Each frame it builds prefab segments
 * between paired points that the two groups' S_1 components hold. Awake builds and registers the
 * record, and Start restores saved state through PreparObjDatasForRun and publishes six LabProgram
 * variables. Update copies the live pose and the four cube positions back into the record and
 * keeps the position-limit types matched to the camera's projection. LateUpdate rebuilds the
 * segments. SetPropertyPanel and ApplyPropertyPanel must write and read Lab3D.propertySets rows in
 * the same fixed order.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;

/// <summary>
/// Expects child objects whose names start with the looked-up prefixes, and S_1 and S_2 must each
/// carry an S_1 component, because LateUpdate and PreparObjDatasForRun call
/// GetComponent&lt;S_1&gt;() on both without null checks.
/// </summary>
public class _LaZhu_S : MonoBehaviour
{
    /// <summary>
    /// Both group roots carry an S_1 component; its S1_ array supplies the paired points that
    /// LateUpdate joins.
    /// </summary>
    GameObject S_1;
    GameObject S_2;
    GameObject FirePos;
    /// <summary>
    /// The four cube children are saved in labObj.vector3Dates at indices 0 to 3, in the order
    /// S1_Cub_0, S1_Cub_1, S2_Cub_0, S2_Cub_1.
    /// </summary>
    GameObject S1_Cub_0;
    GameObject S1_Cub_1;
    GameObject S2_Cub_0;
    GameObject S2_Cub_1;
    /// <summary>
    /// After LateUpdate's loop this holds one more than the number of segments placed that frame,
    /// because it starts at 1 and grows once per placed segment.
    /// </summary>
    int XunHuangNum = 0;    //缓存辐射生成时候循环赋值，辐射生成个数+1 
    /// <summary>
    /// Largest value XunHuangNum has reached. It only grows, and it bounds the destroy sweep at the
    /// end of LateUpdate.
    /// </summary>
    int XunHuangNumEnd;//缓存辐射生成时候循环赋值，辐射生成个数
    /// <summary>
    /// Slot i holds the segment object for point pair i. The array length is the hard upper limit
    /// on how many pairs can be joined.
    /// </summary>
    GameObject[] XuLaZhu = new GameObject[1500];    //需要辐射的预制件的个数尽量是1500个太少的话辐射的线会很短,总物体可能不需要设置这么大
    GameObject BangDingObj;
    GameObject BangDingPos;
    /// <summary>
    /// Edge flags that let Update reapply limit types only when the camera switches projection.
    /// Both start true, so the first Update applies whichever mode is active.
    /// </summary>
    bool Is2D = true;
    bool Is3D = true;

    /// <summary>
    /// The record shared with the Lab3D framework; every method here reads or writes it.
    /// </summary>
    LabObjectOptics labObj;     //光学透镜

    void Awake()
    {
        // Children are found by name prefix under this object. A missing child leaves the field
        // null and breaks later use.
        this.S_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_1");
        S_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21322));
        FirePos = Lab3D.GetChildGameObjectStartsWith(gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27004));

        // The field is static, so it holds the fire point of whichever instance ran Awake last.
        _XiaoKongBan_S.LaZhuFirePos = FirePos;//将激光发射点储存到预制件中，以便于控制各种屏障物体关闭或者开启

        // The same two prefixes are searched under S_1 and under S_2, which gives two cubes per
        // group.
        S1_Cub_0 = Lab3D.GetChildGameObjectStartsWith(this.S_1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17724));
        S1_Cub_1 = Lab3D.GetChildGameObjectStartsWith(this.S_1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17746));
        S2_Cub_0 = Lab3D.GetChildGameObjectStartsWith(S_2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17724));
        S2_Cub_1 = Lab3D.GetChildGameObjectStartsWith(S_2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17746));

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // The post-increment uses the current counter and then advances it, so each instance gets
        // a distinct internal name. LateUpdate's segment names and the binding lookups via
        // GameObject.Find rely on this name.
        gameObject.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27022) + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // Builds a display name unique among registered records. For example, if the counter is
        // now 5 and another record already shows the candidate ending in 5, nameNO becomes 1 and
        // the candidate ending in 6 is checked against the whole list again.
        int nameNO = 0;
        labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27040) + (Lab3D.ObjNameNO + nameNO);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameNO++;
                labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27040) + (Lab3D.ObjNameNO + nameNO);
                // Setting i to -1 makes the loop's i++ restart at 0, so the new candidate is
                // compared against every entry, including ones already passed.
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27048);
        labObj.type = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21234);
        labObj.iSelectOrder = 0;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;//开启阴影
        labObj.isRigidbody = false;//不是刚体

        // Position limits use type 0 under an orthographic main camera and type 2 otherwise.
        // Update repeats this choice whenever the projection changes.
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

        // The limits are the desktop bounds inset per axis. For example, desktopMin (-5, 0, -3)
        // gives a minimum of (-4, 2, -1.75), and desktopMax (5, 4, 3) gives a maximum of (4, 3,
        // 1.75).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        // Only the Y rotation gets type 2 with a 0 to 360 range; X and Z use type 1.
        labObj.limitEXType = 1;
        labObj.limitEYType = 2;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitMaxEulerAngles = new Vector3(0, 360, 0);

        // The index order here must match PreparObjDatasForRun,
        // DealObjDatasInUpdate_RuningAndPause and LateUpdate.
        labObj.vector3Dates.Add(S1_Cub_0.transform.position);
        labObj.vector3Dates.Add(S1_Cub_1.transform.position);
        labObj.vector3Dates.Add(S2_Cub_0.transform.position);
        labObj.vector3Dates.Add(S2_Cub_1.transform.position);
        // Index 0 controls S_1 and index 1 controls S_2. Both false means both groups start
        // inactive when PreparObjDatasForRun runs.
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(false);
        // All four binding slots start at the same value that PreparObjDatasForRun treats as
        // unbound and that SetPropertyPanel puts first in each dropdown.
        labObj.optStrDates.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        labObj.optStrDates.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        labObj.optStrDates.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        labObj.optStrDates.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));

        // The saved pose comes from the transform. Scale x, y and z go into dLength0, dWidth0 and
        // dHeight0, and PreparObjDatasForRun writes them back in that same order.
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
        // Two menu entries, with strMenu and iMenuState sized to match iCount.
        labObj.labMenu = new LabMenu
        {
            menuPosition = new Vector3(0, 0, 0),
            iCount = 2,
            strMenu = new string[2],
            iMenuState = new int[2],
            isShowing = false,
        };
        labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);

        // The record is added only after it is fully filled, so it is not in the list during the
        // name-uniqueness scan above.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Must run first: it copies x0 through rz0 into x through rz, which the six variables
        // below read as their initial values.
        PreparObjDatasForRun();

        // Each variable is named showName plus a fixed suffix. Its value is a string snapshot
        // taken at Start and is not refreshed by this class.
        LabProgram.BL bL = new LabProgram.BL();


        bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
        bL.strType = string.Empty;
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
        LabProgram.BLs.Add(bL);



        bL = new LabProgram.BL();
        bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
        bL.strType = string.Empty;
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
        LabProgram.BLs.Add(bL);


        bL = new LabProgram.BL();
        bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
        bL.strType = string.Empty;
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
        LabProgram.BLs.Add(bL);


        bL = new LabProgram.BL();
        bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
        bL.strType = string.Empty;
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
        LabProgram.BLs.Add(bL);


        bL = new LabProgram.BL();
        bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
        bL.strType = string.Empty;
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
        LabProgram.BLs.Add(bL);


        bL = new LabProgram.BL();
        bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
        bL.strType = string.Empty;
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
        LabProgram.BLs.Add(bL);


    }


    void Update()
    {
        // Runs every frame, so x0 through rz0 and vector3Dates always hold the live pose. A later
        // PreparObjDatasForRun therefore restores the current state rather than the pose from
        // Awake.
        DealObjDatasInUpdate_RuningAndPause();

        // Trace: under an orthographic camera with Is2D true, the types become 0 and the flags
        // flip. Later frames skip this until a perspective camera with Is3D true sets type 2 and
        // flips the flags back.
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
        else if (Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        // Runs after the limit types are updated, so both calls get this frame's types through
        // labObj.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void LateUpdate()
    {
        // When any of the four cubes is on the named layer and the left mouse button is released
        // this frame, their positions are stored into the record.
        if ((S1_Cub_0.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))
            || S1_Cub_1.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))
            || S2_Cub_0.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))
            || S2_Cub_1.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
            && Input.GetMouseButtonUp(0))
        {
            //剩余4个物体作为参数传递
            labObj.vector3Dates[0] = S1_Cub_0.transform.position;
            labObj.vector3Dates[1] = S1_Cub_1.transform.position;
            labObj.vector3Dates[2] = S2_Cub_0.transform.position;
            labObj.vector3Dates[3] = S2_Cub_1.transform.position;
        }

        // The loop bound grows by one per pass, so the loop walks both S1_ arrays in step until it
        // reaches the first null entry in either one.
        XunHuangNum = 1;    //缓存辐射生成时候循环赋值，辐射生成个数+1
        for (int i = 0; i < XunHuangNum; i++)
        {
            // Pair i is joined only when both groups have a point at index i. The first gap stops
            // the loop before XunHuangNum is incremented.
            if (this.S_1.GetComponent<S_1>().S1_[i] == null || S_2.GetComponent<S_1>().S1_[i] == null)
                break;

            // Distance between the two paired points; it sets the segment's size below.
            float zhandan = Vector3.Distance(this.S_1.GetComponent<S_1>().S1_[i].transform.position, S_2.GetComponent<S_1>().S1_[i].transform.position);

            // Looks the segment up by name each frame. The name is this object's unique name, a
            // fixed infix and the index, so existing segments are reused instead of duplicated.
            XuLaZhu[i] = GameObject.Find(gameObject.name + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27080) + i);
            if (XuLaZhu[i] == null)
            {
                // A missing segment is created from a Resources prefab and parented to this
                // object, so it moves with the object.
                XuLaZhu[i] = Instantiate(Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27100))) as GameObject;
                XuLaZhu[i].name = gameObject.name + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27080) + i;
                XuLaZhu[i].transform.SetParent(gameObject.transform);
            }
            // The segment sits at S_2's point and its forward axis is turned toward S_1's point.
            XuLaZhu[i].transform.position = S_2.GetComponent<S_1>().S1_[i].transform.position;
            XuLaZhu[i].transform.LookAt(this.S_1.GetComponent<S_1>().S1_[i].transform);
            // Scale is uniform at 18 times the distance; for example, a distance of 0.5 gives a
            // scale of 9 on every axis.
            XuLaZhu[i].transform.localScale = new Vector3(zhandan * 18, zhandan * 18, zhandan * 18);

            XunHuangNum++;
        }

        // Example: an earlier frame placed 5 segments (XunHuangNum 6) and this frame places 3
        // (XunHuangNum 4). XunHuangNumEnd stays 6, and the sweep destroys slots 5, 4 and 3, the
        // segments beyond the current count.
        if (XunHuangNumEnd < XunHuangNum)
            XunHuangNumEnd = XunHuangNum;    //缓存辐射生成时候循环赋值，辐射生成个数
        // When no earlier frame had more segments, the range covers only slot XunHuangNum - 1, the
        // index where the loop stopped.
        for (int j = XunHuangNumEnd - 1; j >= XunHuangNum - 1; j--)
        {
            Destroy(XuLaZhu[j]);
        }
    }


    /**
	 * 存储出来的数据会直接用到界面中需要保存的数据，比如显示名，位置等
	 * 主要处理对应labObj.optStrDates 中的数据形成相应的逻辑，或者进行界面显示
	 * 此处方法只会在开始时被系统调用一次。
	 */
    public virtual void PreparObjDatasForRun()
    {
        // Copies the saved values into the live fields, which Start's variables and the transform
        // below read.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // Applies the record to the transform. Scale is rebuilt as (dLength, dWidth, dHeight), the
        // reverse of how Awake captured it.
        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // Restores the four cubes from the order fixed in Awake.
        S1_Cub_0.transform.position = labObj.vector3Dates[0];
        S1_Cub_1.transform.position = labObj.vector3Dates[1];
        S2_Cub_0.transform.position = labObj.vector3Dates[2];
        S2_Cub_1.transform.position = labObj.vector3Dates[3];

        this.S_1.GetComponent<S_1>().SetGuangXianShuLiang(2);
        S_2.GetComponent<S_1>().SetGuangXianShuLiang(2);

        // Group visibility follows boolDates: index 0 for S_1 and index 1 for S_2.
        this.S_1.SetActive(labObj.boolDates[0]);
        S_2.SetActive(labObj.boolDates[1]);

        // A slot that is not unbound is matched against the registered records by showName, and
        // the first match wins. If no record matches, the flag keeps its previous value. An
        // unbound slot clears the flag.
        if (labObj.optStrDates[0] != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626))
        {
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj.optStrDates[0] == Lab3D.labObjs[i].showName)
                {
                    // The lookup uses the matched record's internal name, not its display name,
                    // because only the internal name was given to the GameObject.
                    this.S_1.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
                    this.S_1.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(this.S_1.GetComponent<S_1>().BangDingObj, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26720));
                    // This S1_Cub_1 is a field of the S_1 component, not this class's GameObject
                    // field of the same name.
                    this.S_1.GetComponent<S_1>().S1_Cub_1 = true;
                    break;
                }
            }
        }
        else
        {
            this.S_1.GetComponent<S_1>().S1_Cub_1 = false;
        }

        // Slots 0 and 1 both write the same BangDingObj and BangDingPos on S_1's component. When
        // both match, slot 1's object is the one left, and only the two flags tell the slots
        // apart.
        if (labObj.optStrDates[1] != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626))
        {
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj.optStrDates[1] == Lab3D.labObjs[i].showName)
                {
                    this.S_1.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
                    this.S_1.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(this.S_1.GetComponent<S_1>().BangDingObj, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26720));
                    this.S_1.GetComponent<S_1>().S1_Cub_2 = true;
                    break;
                }
            }
        }
        else
        {
            this.S_1.GetComponent<S_1>().S1_Cub_2 = false;
        }

        // Slots 2 and 3 do the same for S_2's component, setting S2_Cub_1 and S2_Cub_2.
        if (labObj.optStrDates[2] != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626))
        {
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj.optStrDates[2] == Lab3D.labObjs[i].showName)
                {
                    S_2.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
                    S_2.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(S_2.GetComponent<S_1>().BangDingObj, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26720));
                    S_2.GetComponent<S_1>().S2_Cub_1 = true;
                    break;
                }
            }
        }
        else
        {
            S_2.GetComponent<S_1>().S2_Cub_1 = false;
        }

        if (labObj.optStrDates[3] != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626))
        {
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj.optStrDates[3] == Lab3D.labObjs[i].showName)
                {
                    S_2.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
                    S_2.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(S_2.GetComponent<S_1>().BangDingObj, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26720));
                    S_2.GetComponent<S_1>().S2_Cub_2 = true;
                    break;
                }
            }
        }
        else
        {
            S_2.GetComponent<S_1>().S2_Cub_2 = false;
        }
    }


    /**
     * 当播放或者暂停时，物体的位置，旋转角度发生了改变，这需要存储到相应的labObj中
     */
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Called every Update, so the saved position and rotation always match the transform.
        // Scale is not written back here.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Keeps the cube positions current, so a later PreparObjDatasForRun puts the cubes back
        // where they are now.
        labObj.vector3Dates[0] = S1_Cub_0.transform.position;
        labObj.vector3Dates[1] = S1_Cub_1.transform.position;
        labObj.vector3Dates[2] = S2_Cub_0.transform.position;
        labObj.vector3Dates[3] = S2_Cub_1.transform.position;
    }
    /**
	 * 设置属性面板。 Init, Start,用于初始化属性面板的所有内容
	 * 
	 */
    void SetPropertyPanel()
    {
        // Rebuilds the shared panel from scratch, with a fixed 470 by 256 rectangle and content
        // height 200, and with the init and variable buttons turned off.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 470, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        // Row order: header, name, S_1 bool, slots 0 and 1, S_2 bool, slots 2 and 3, header, x, y,
        // z, header, rx, ry, rz. ApplyPropertyPanel reads the rows by this exact position.
        PropertySet ps;
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        // The name row must not be empty.
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27142);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        ps.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27156);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12392);
        ps.strPlaceholder = string.Empty;
        // Each binding dropdown lists the unbound value first, then the display names of every
        // registered record whose type is one of the four accepted types.
        ps.dropdownLists.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20232)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26770)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19752)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26798))
            {
                ps.dropdownLists.Add(Lab3D.labObjs[i].showName);
            }
        }
        // The current selection is the slot's stored display name, which PreparObjDatasForRun
        // later matches by showName.
        ps.strProperty = labObj.optStrDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27186);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12392);
        ps.strPlaceholder = string.Empty;
        ps.dropdownLists.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20232)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26770)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19752)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26798))
            {
                ps.dropdownLists.Add(Lab3D.labObjs[i].showName);
            }
        }
        ps.strProperty = labObj.optStrDates[1];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27216);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12380);
        ps.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27230);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12392);
        ps.strPlaceholder = string.Empty;
        ps.dropdownLists.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20232)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26770)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19752)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26798))
            {
                ps.dropdownLists.Add(Lab3D.labObjs[i].showName);
            }
        }
        ps.strProperty = labObj.optStrDates[2];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27260);
        ps.strEnd = string.Empty;
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12392);
        ps.strPlaceholder = string.Empty;
        ps.dropdownLists.Add(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26626));
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20232)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26770)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19752)
                || Lab3D.labObjs[i].type == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26798))
            {
                ps.dropdownLists.Add(Lab3D.labObjs[i].showName);
            }
        }
        ps.strProperty = labObj.optStrDates[3];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
        ps.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        ps.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // rounded to that format. Valid x is from -1 to 1, with both ends included.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
        ps.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Valid y is from 0 to 1, with both ends included.
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
        ps.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Valid z is from -0.75 to 0.75, with both ends included.
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
        ps.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        ps.strPlaceholder = string.Empty;
        // The three rotation rows each accept -360 to 360, with both ends included.
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
        ps.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
        ps.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
        ps.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }

    void ApplyPropertyPanel()
    {
        // Reads the rows by position. The three i++ steps skip the header rows at indices 0, 8 and
        // 12, so any row added to SetPropertyPanel must be matched here.
        int i = 0;

        i++;//空项目
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.optStrDates[0] = Lab3D.propertySets[i++].strProperty;
        labObj.optStrDates[1] = Lab3D.propertySets[i++].strProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.optStrDates[2] = Lab3D.propertySets[i++].strProperty;
        labObj.optStrDates[3] = Lab3D.propertySets[i++].strProperty;
        i++;//空项目
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;//空项目
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // Reapplies the edited values to the transform, the cubes, visibility and bindings at
        // once.
        PreparObjDatasForRun();
    }



    void OnDestory()
    {
        // print is MonoBehaviour's shortcut for Debug.Log.
        print(110);
    }




}
