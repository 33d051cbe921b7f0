/*
 * Drives a box-shaped lab object made of a stretchable cube (gmeCube), two end handles (gmeEdge_L,
 * gmeEdge_R) and two further parts (gmeBi1, gmeBi2). Awake creates and registers a LabObjectNewton
 * with a unique display name and two parallel value lists: dNewtonDatas0 holds the initial setup
 * and dNewtonDatas the live values. Start publishes named variables to LabProgram.BLs. Each Update
 * rebuilds the cube from the handles, syncs the transform and lists according to
 * Lab3D.iPlayStation, then copies live values back into those variables. WriteBLToObj applies
 * variable writes, and the property panel methods read and write the initial values.
 */
using System.Collections.Generic;
using UnityEngine;

public class _GuiDaoZhiXian_S : MonoBehaviour {

    /// <summary>
    /// Created fresh in Awake, replacing anything assigned in the Inspector, and added to
    /// Lab3D.labObjs; every other method reads and writes its pose, value lists and flags.
    /// </summary>
    public LabObjectNewton labObj = null;

    /// <summary>
    /// Its localScale holds length in x, height in y and width in z; Awake reads the starting
    /// dimensions from it and Refresh rescales it from fLength, fHeight and fWidth.
    /// </summary>
    public GameObject gmeCube = null;

    /// <summary>
    /// Refresh places this handle at minus half the cube length on the local x axis and its partner
    /// at plus half; Update re-stretches the cube from their positions while a handle is on the
    /// EditorScene layer and Lab3D.mouseState is 1.
    /// </summary>
    public GameObject gmeEdge_L = null;

    public GameObject gmeEdge_R = null;

    /// <summary>
    /// Refresh sets the y scale of both gmeBi parts from dNewtonDatas0[3] and colors both with
    /// colorDates[0]; their colliders follow isEnable like the cube's.
    /// </summary>
    public GameObject gmeBi1 = null;

    public GameObject gmeBi2 = null;

    /// <summary>
    /// Dimensions in scene units; multiplied by NewtonCommon.dScale they become dNewtonDatas[0]
    /// (length), [1] (width) and [2] (height), and dividing by dScale turns list values back into
    /// these fields.
    /// </summary>
    private float fLength = 0;

    private float fWidth = 0;

    private float fHeight = 0;

    //记录最初的NewtonCommon.dScale
    private double dOldScale;

    /// <summary>
    /// Update sets this when a handle or this object is on the EditorScene layer; Refresh gives the
    /// handles a visible scale only while it is true.
    /// </summary>
    private bool isShowEdge;

    //BL名称与刷新索引
    static Dictionary<string, int> dicRefreshBLIndex;

    //BL名称与写入索引
    static Dictionary<string, int> dicWriteBLIndex;

    /// <summary>
    /// Builds the LabObjectNewton before any Start runs, so the name, defaults and value lists
    /// already exist when Start and other objects read them.
    /// </summary>
    private void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;

        //name
        gameObject.name = "9.NeonDXR___" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        //显示名称不能与其他对象重复
        int iSuffix = 0;
        // Tries the suffixes 0, 1, 2 and so on until no other registered object shows the same
        // name. Example: if Lab3D.ObjNameNO was 5, the object is named '9.NeonDXR___5', the
        // counter becomes 6 and the first candidate is '9.NeonDXR_5'. If another object already
        // shows that name, '9.NeonDXR_6' is tried next, and the whole list is rescanned each time.
        bool isDuplicated = true;
        while (isDuplicated)
        {
            isDuplicated = false;
            labObj.showName = "9.NeonDXR_" + (Lab3D.ObjNameNO - 1 + iSuffix);
            for (int b = 0; b < Lab3D.labObjs.Count; b++)
            {
                // The reference comparison excludes this object from the duplicate check; it is
                // not yet in labObjs in any case, because the Add runs at the end of Awake.
                if ((object)Lab3D.labObjs[b] != (object)labObj && labObj.showName == Lab3D.labObjs[b].showName)
                {
                    iSuffix++;
                    isDuplicated = true;
                    break;
                }
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "GuiDaoZhiXian";
        //类别
        labObj.type = "9.NeonDXR";
        labObj.iNewtonType = 1300;

        //默认对象
        labObj.iSelectOrder = 1;

        // Initial pose snapshot taken from the transform the object was created with.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        labObj.colObject = new Color(0.7372549f, 0.7372549f, 0.7372549f);

        labObj.fMetallic = 0;

        labObj.fSmoothness = 0.5f;

        //资源加载变量
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;

        labObj.strHeightMap = string.Empty;

        labObj.fHeightMapLevel = 0;

        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);

        labObj.fEmissionLevel = 0;

        labObj.InitNewtonObject(gameObject);

        //length, width, height,
        //-, bouncy, static friction, dynamic friction
        fLength = gmeCube.transform.localScale.x;
        fHeight = gmeCube.transform.localScale.y;
        fWidth = gmeCube.transform.localScale.z;
        labObj.dNewtonDatas0.Add(fLength * NewtonCommon.dScale);
        // Each live entry copies the initial entry just added, so the two lists start out equal.
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas0.Add(fWidth * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);
        labObj.dNewtonDatas0.Add(fHeight * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[2]);
        labObj.dNewtonDatas0.Add(0 * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[3]);
        labObj.dNewtonDatas0.Add(0.5);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[4]);
        labObj.dNewtonDatas0.Add(0);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[5]);
        labObj.dNewtonDatas0.Add(0);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[6]);

        // colorDates[0] colors both gmeBi parts in Refresh and is edited as the second color in
        // the property panel.
        labObj.colorDates.Add(new Color(0.5019608f, 0.5019608f, 0.5019608f, 0.5019608f));

        //状态菜单
        labObj.isMenuEnable = true;
        // Two menu entries, both with state 2; iCount must match the lengths of the strMenu and
        // iMenuState arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "取消选中";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "置灰该菜单";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "DialogBL1000_GuiDaoZX";

        // From here other code can find this object through Lab3D.labObjs; the BL variables are
        // added later, in Start.
        Lab3D.labObjs.Add(labObj);
    }

    //设置对象以及所有子对象的smoothness
    private void SetSmoothnessForChildren(Transform sub_transform)
    {
        var mesh = sub_transform.GetComponent<MeshRenderer>();
        if (mesh != null)
        {
            for (int i = 0; i < mesh.materials.Length; i++)
            {
                if (mesh.materials[i].shader.name != "Standard")
                    continue;

                mesh.materials[i].SetFloat("_Glossiness", mesh.materials[i].GetFloat("_Glossiness") * 0.5f);
            }
        }

        for (int j = 0; j < sub_transform.childCount; j++)
        {
            SetSmoothnessForChildren(sub_transform.GetChild(j));
        }
    }

    /// <summary>
    /// Runs after every Awake. It first aligns the live values and the transform with the initial
    /// values, then Refresh lays out the cube and handles, then one BL is registered per exposed
    /// property, and finally the renderer visibility is set.
    /// </summary>
    private void Start()
    {
        dOldScale = NewtonCommon.dScale;

        // Copies dNewtonDatas0 into dNewtonDatas and moves the transform to x0, y0 and z0 divided
        // by dScale, so the BL initial values below come from the initial setup.
        PreparObjDatasForRun();

        //menu
        Refresh();

        //初始化[默认存在]物体的BL列表
        {
            //物体的BL列表
            LabProgram.BL labBL;

            //对象的弹性
            labBL = new LabProgram.BL();
            // Every BL name is showName, the separator '„' and a key. RefreshBL and WriteBLToObj
            // find their table entry by that exact key text, separator included, and the prefix is
            // the showName at the time Start runs.
            labBL.name = labObj.showName + "„对象弹性";
            labBL.strType = string.Empty;
            labBL.strNote = "对象的弹性：";
            // Bounciness and the two friction values are read from live indices 4, 5 and 6 and
            // stored as strings through ToString().
            labBL.strInitValue = (labObj.dNewtonDatas[4]).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象的静摩擦系数
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象静摩擦系数";
            labBL.strType = string.Empty;
            labBL.strNote = "对象的静摩擦系数：";
            labBL.strInitValue = (labObj.dNewtonDatas[5]).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象的动摩擦系数
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象动摩擦系数";
            labBL.strType = string.Empty;
            labBL.strNote = "对象的动摩擦系数：";
            labBL.strInitValue = (labObj.dNewtonDatas[6]).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象的X坐标
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象X坐标";
            labBL.strType = string.Empty;
            labBL.strNote = "对象X坐标：";
            labBL.strInitValue = (labObj.x).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象的Y坐标
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象Y坐标";
            labBL.strType = string.Empty;
            labBL.strNote = "对象Y坐标：";
            labBL.strInitValue = (labObj.y).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象的Z坐标
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象Z坐标";
            labBL.strType = string.Empty;
            labBL.strNote = "对象Z坐标：";
            labBL.strInitValue = (labObj.z).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象绕X轴的角度
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象绕X轴的角度";
            labBL.strType = string.Empty;
            labBL.strNote = "对象绕X轴的角度：";
            labBL.strInitValue = labObj.rx.ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象绕Y轴的角度
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象绕Y轴的角度";
            labBL.strType = string.Empty;
            labBL.strNote = "对象绕Y轴的角度：";
            labBL.strInitValue = (labObj.ry).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象绕Z轴的角度
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象绕Z轴的角度";
            labBL.strType = string.Empty;
            labBL.strNote = "对象绕Z轴的角度：";
            labBL.strInitValue = (labObj.rz).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象的长度
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象长度";
            labBL.strType = string.Empty;
            labBL.strNote = "对象的长度：";
            labBL.strInitValue = (labObj.dNewtonDatas[0]).ToString();
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象是否启用
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象是否启用";
            labBL.strType = string.Empty;
            labBL.strNote = "对象是否启用：";
            // Booleans are published as '是' or '否' rather than as numbers, and RefreshBL keeps
            // writing the same two strings.
            if (labObj.isEnable)
                labBL.strInitValue = "是";
            else
                labBL.strInitValue = "否";
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);

            //对象是否显示
            labBL = new LabProgram.BL();
            labBL.name = labObj.showName + "„对象是否显示";
            labBL.strType = string.Empty;
            labBL.strNote = "对象是否显示：";
            if (labObj.isVisible)
                labBL.strInitValue = "是";
            else
                labBL.strInitValue = "否";
            labBL.strValue = labBL.strInitValue;
            LabProgram.BLs.Add(labBL);
        }

        // This only toggles the renderers; Update sets the colliders separately from isEnable.
        if (labObj.isVisible)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeBi1.GetComponent<MeshRenderer>().enabled = true;
            gmeBi2.GetComponent<MeshRenderer>().enabled = true;
            gmeEdge_L.GetComponent<MeshRenderer>().enabled = true;
            gmeEdge_R.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeBi1.GetComponent<MeshRenderer>().enabled = false;
            gmeBi2.GetComponent<MeshRenderer>().enabled = false;
            gmeEdge_L.GetComponent<MeshRenderer>().enabled = false;
            gmeEdge_R.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// The order within a frame matters: handle visibility, then either stretching the cube from
    /// the handles or Refresh, then syncing the lists for the play state, then reapplying initial
    /// values when iPlayStation is 0, then publishing BL values, then the renderer, collider and
    /// handle toggles.
    /// </summary>
    private void Update()
    {
        // The layer index is looked up by name each frame; either handle or the root being on the
        // EditorScene layer counts.
        if (gmeEdge_L.layer == LayerMask.NameToLayer("EditorScene")
            || gmeEdge_R.layer == LayerMask.NameToLayer("EditorScene")
            || gameObject.layer == LayerMask.NameToLayer("EditorScene"))
        {
            isShowEdge = true;
            gmeEdge_L.SetActive(true);
            gmeEdge_R.SetActive(true);
        }
        else
        {
            isShowEdge = false;
            // Outside that layer the handles are shrunk to zero scale rather than deactivated;
            // Refresh restores their scale only while isShowEdge is true.
            gmeEdge_L.transform.localScale = Vector3.zero;
            gmeEdge_R.transform.localScale = Vector3.zero;
        }

        //拖动端点时，根据两个端点调整中间的立方体
        if ((gmeEdge_L.layer == LayerMask.NameToLayer("EditorScene") || gmeEdge_R.layer == LayerMask.NameToLayer("EditorScene"))
            && Lab3D.mouseState == 1)
        {
            // The cube is centred between the handles and stretched to their distance, keeping its
            // height and width. Example: handles at (0,0,0) and (3,4,0) give fLength 5 and a cube
            // centre of (1.5,2,0).
            fLength = Vector3.Distance(gmeEdge_L.transform.localPosition, gmeEdge_R.transform.localPosition);
            gmeCube.transform.localPosition = (gmeEdge_L.transform.localPosition + gmeEdge_R.transform.localPosition) / 2.0f;
            gmeCube.transform.localScale = new Vector3(fLength, fHeight, fWidth);

            // fX is the handle offset along local x and fZ is taken from the local y component;
            // together they give the z rotation applied below.
            float fX = gmeEdge_R.transform.localPosition.x - gmeEdge_L.transform.localPosition.x;
            float fZ = gmeEdge_R.transform.localPosition.y - gmeEdge_L.transform.localPosition.y;

            float fAngleZ = 0;

            // Acos is used when the x part is at least as large as the other part, and Asin
            // otherwise; the sign then comes from the other component. Example: an offset of (3,4)
            // takes the Asin branch, giving asin(4/5) ≈ 53.13°, which stays positive because fX ≥
            // 0. An offset of (4,3) gives acos(4/5) ≈ 36.87°, which stays positive because fZ ≥ 0.
            if (Mathf.Abs(fX) >= Mathf.Abs(fZ))
            {
                fAngleZ = Mathf.Acos(fX / fLength) * Mathf.Rad2Deg;
                if (fZ < 0)
                    fAngleZ = -fAngleZ;
            }
            else
            {
                fAngleZ = Mathf.Asin(fZ / fLength) * Mathf.Rad2Deg;
                if (fX < 0)
                    fAngleZ = -fAngleZ;
            }

            // The handles get the same z rotation so they stay in line with the stretched cube;
            // once dragging stops, Refresh moves this rotation onto the root.
            gmeCube.transform.localEulerAngles = new Vector3(0, 0, fAngleZ);
            gmeEdge_L.transform.localEulerAngles = new Vector3(0, 0, fAngleZ);
            gmeEdge_R.transform.localEulerAngles = new Vector3(0, 0, fAngleZ);

            // With iPlayStation 0 the new length also becomes the initial length. Otherwise only
            // the live length changes, and dNewtonDatas0[0] remains for PreparObjDatasForRun to
            // restore.
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dNewtonDatas0[0] = fLength * NewtonCommon.dScale;
                labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
            }
            else
            {
                labObj.dNewtonDatas[0] = fLength * NewtonCommon.dScale;
            }
        }
        else
        {
            // When no handle is being dragged, Refresh runs every frame, moving the root onto the
            // cube and laying out the cube and handles again from fLength, fHeight and fWidth.
            Refresh();
        }

        // With iPlayStation 0 the transform is read into the initial values; with 1 or 2 it is
        // read into the live values and the cube's physic material is updated. Any other value
        // does neither.
        if (Lab3D.iPlayStation == 0)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        // This runs after DealObjDatasInUpdate_Stop in the same frame, so the initial values just
        // read from the transform are copied into the live list and written back to the transform,
        // keeping both lists equal in this state.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Publishing comes after the sync above, so the BL values show this frame's pose and
        // sizes.
        RefreshBL();

        if (labObj.isVisible)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeBi1.GetComponent<MeshRenderer>().enabled = true;
            gmeBi2.GetComponent<MeshRenderer>().enabled = true;
            gmeEdge_L.GetComponent<MeshRenderer>().enabled = true;
            gmeEdge_R.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeBi1.GetComponent<MeshRenderer>().enabled = false;
            gmeBi2.GetComponent<MeshRenderer>().enabled = false;
            gmeEdge_L.GetComponent<MeshRenderer>().enabled = false;
            gmeEdge_R.GetComponent<MeshRenderer>().enabled = false;
        }

        // A disabled object keeps its colliders but turns them into triggers, so other bodies pass
        // through the cube and the gmeBi parts; the handles' colliders are not changed here.
        if (labObj.isEnable)
        {
            gmeCube.GetComponent<BoxCollider>().isTrigger = false;
            gmeBi1.GetComponent<BoxCollider>().isTrigger = false;
            gmeBi2.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeCube.GetComponent<BoxCollider>().isTrigger = true;
            gmeBi1.GetComponent<BoxCollider>().isTrigger = true;
            gmeBi2.GetComponent<BoxCollider>().isTrigger = true;
        }

        // This runs last, so it overrides the SetActive(true) at the top of Update: without
        // isMouseOperateEnable the handles stay inactive even on the EditorScene layer.
        if (labObj.isMouseOperateEnable)
        {
            gmeEdge_L.SetActive(true);
            gmeEdge_R.SetActive(true);
        }
        else
        {
            gmeEdge_L.SetActive(false);
            gmeEdge_R.SetActive(false);
        }
    }

    //刷新BL数据
    private void RefreshBL()
    {
        // Scans every global BL each frame. Only names that contain '„' and whose text before the
        // first '„' equals this object's current showName are handled, so entries are tied to the
        // name the object shows now.
        for (int a = 0; a < LabProgram.BLs.Count; a++)
        {
            if (!LabProgram.BLs[a].name.Contains("„"))
                continue;

            if (LabProgram.BLs[a].name.Substring(0, LabProgram.BLs[a].name.IndexOf("„")) != labObj.showName)
                continue;

            int separatorIndex = LabProgram.BLs[a].name.IndexOf("„");
            // The key keeps the separator. For '9.NeonDXR_5„对象长度' the separator index is 11, the
            // substring length is the name length minus 11, and the key is '„对象长度', which is why
            // every table key starts with '„'.
            string key = LabProgram.BLs[a].name.Substring(LabProgram.BLs[a].name.IndexOf("„"), LabProgram.BLs[a].name.Length - separatorIndex);

            // Every BL owned by this object is stamped with the current Newton time, including one
            // whose key is not in the table.
            LabProgram.BLs[a].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (key == null)
                continue;

            //将BL的key写入至字典，便于快速匹配
            if (dicRefreshBLIndex == null)
            {
                // Built once, on first use, and kept in a static field shared by all instances.
                // Its numbering differs from dicWriteBLIndex, so each switch must follow its own
                // table.
                Dictionary<string, int> keyTable = new Dictionary<string, int>(12);
                keyTable.Add("„对象弹性", 0);
                keyTable.Add("„对象静摩擦系数", 1);
                keyTable.Add("„对象动摩擦系数", 2);
                keyTable.Add("„对象X坐标", 3);
                keyTable.Add("„对象Y坐标", 4);
                keyTable.Add("„对象Z坐标", 5);
                keyTable.Add("„对象绕X轴的角度", 6);
                keyTable.Add("„对象绕Y轴的角度", 7);
                keyTable.Add("„对象绕Z轴的角度", 8);
                keyTable.Add("„对象长度", 9);
                keyTable.Add("„对象是否启用", 10);
                keyTable.Add("„对象是否显示", 11);
                dicRefreshBLIndex = keyTable;
            }

            int keyIndex;
            if (!dicRefreshBLIndex.TryGetValue(key, out keyIndex))
                continue;

            // Each case formats the matching live value with ToString(); the enable and visible
            // flags become '是' or '否', as in Start.
            switch (keyIndex)
            {
                case 0:
                    LabProgram.BLs[a].strValue = labObj.dNewtonDatas[4].ToString();
                    break;
                case 1:
                    LabProgram.BLs[a].strValue = labObj.dNewtonDatas[5].ToString();
                    break;
                case 2:
                    LabProgram.BLs[a].strValue = labObj.dNewtonDatas[6].ToString();
                    break;
                case 3:
                    LabProgram.BLs[a].strValue = labObj.x.ToString();
                    break;
                case 4:
                    LabProgram.BLs[a].strValue = labObj.y.ToString();
                    break;
                case 5:
                    LabProgram.BLs[a].strValue = labObj.z.ToString();
                    break;
                case 6:
                    LabProgram.BLs[a].strValue = labObj.rx.ToString();
                    break;
                case 7:
                    LabProgram.BLs[a].strValue = labObj.ry.ToString();
                    break;
                case 8:
                    LabProgram.BLs[a].strValue = labObj.rz.ToString();
                    break;
                case 9:
                    LabProgram.BLs[a].strValue = labObj.dNewtonDatas[0].ToString();
                    break;
                case 10:
                    if (labObj.isEnable)
                        LabProgram.BLs[a].strValue = "是";
                    else
                        LabProgram.BLs[a].strValue = "否";
                    break;
                case 11:
                    if (labObj.isVisible)
                        LabProgram.BLs[a].strValue = "是";
                    else
                        LabProgram.BLs[a].strValue = "否";
                    break;
            }
        }
    }

    //写入BL数据
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the key without the separator, and prepending '„' makes it match the
        // table. The new value is not a parameter: it is read from LabProgram.strValue_tmp, which
        // must be set before the call. An unknown key returns with nothing changed.
        strSubBL = "„" + strSubBL;

        //将BL的key写入至字典，便于快速匹配
        if (dicWriteBLIndex == null)
        {
            // Built lazily and shared like the refresh table, but numbered differently: here the
            // enable flag is 0 and the length is 11.
            Dictionary<string, int> keyTable = new Dictionary<string, int>(12);
            keyTable.Add("„对象是否启用", 0);
            keyTable.Add("„对象是否显示", 1);
            keyTable.Add("„对象弹性", 2);
            keyTable.Add("„对象静摩擦系数", 3);
            keyTable.Add("„对象动摩擦系数", 4);
            keyTable.Add("„对象X坐标", 5);
            keyTable.Add("„对象Y坐标", 6);
            keyTable.Add("„对象Z坐标", 7);
            keyTable.Add("„对象绕X轴的角度", 8);
            keyTable.Add("„对象绕Y轴的角度", 9);
            keyTable.Add("„对象绕Z轴的角度", 10);
            keyTable.Add("„对象长度", 11);
            dicWriteBLIndex = keyTable;
        }

        int keyIndex;
        if (!dicWriteBLIndex.TryGetValue(strSubBL, out keyIndex))
            return;

        switch (keyIndex)
        {
            case 0:
                // Any number of 0.5 or more counts as true, so '1' or '0.7' enables and '0' or
                // '0.49' disables. float.Parse throws a FormatException on non-numeric text, and
                // the flag is then left unchanged.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isEnable = true;
                else
                    labObj.isEnable = false;
                break;
            case 1:
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isVisible = true;
                else
                    labObj.isVisible = false;
                break;
            case 2:
                // The live value always changes, but the initial value follows only when
                // iPlayStation is 0, so a change made while iPlayStation is 1 or 2 lasts until
                // PreparObjDatasForRun next copies dNewtonDatas0[4] back.
                labObj.dNewtonDatas[4] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonDatas0[4] = labObj.dNewtonDatas[4];
                break;
            case 3:
                labObj.dNewtonDatas[5] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonDatas0[5] = labObj.dNewtonDatas[5];
                break;
            case 4:
                labObj.dNewtonDatas[6] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonDatas0[6] = labObj.dNewtonDatas[6];
                break;
            case 5:
                // With iPlayStation 0 the value becomes the start position and
                // PreparObjDatasForRun moves the object there. Otherwise the transform is set
                // directly from the live pose divided by dScale; for example, x 25 with dScale 10
                // puts the root at 2.5. This case also reapplies the rotation, which the y and z
                // cases do not.
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                    Refresh();
                }
                break;
            case 6:
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    Refresh();
                }
                break;
            case 7:
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    Refresh();
                }
                break;
            case 8:
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                    // The cube's local rotation is zeroed first because Refresh copies the cube's
                    // world rotation onto the root; a leftover drag tilt would otherwise be added
                    // on top of the new angles.
                    gmeCube.transform.localEulerAngles = Vector3.zero;
                    Refresh();
                }
                break;
            case 9:
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                    gmeCube.transform.localEulerAngles = Vector3.zero;
                    Refresh();
                }
                break;
            case 10:
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                    gmeCube.transform.localEulerAngles = Vector3.zero;
                    Refresh();
                }
                break;
            case 11:
                // The length is parsed with float.Parse, and a negative value is clamped to 0.
                // Outside iPlayStation 0 the cube is rescaled at once; for example, 20 with dScale
                // 10 gives a local x scale of 2.
                labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dNewtonDatas[0] < 0)
                    labObj.dNewtonDatas[0] = 0;
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                    PreparObjDatasForRun();
                }
                else
                {
                    fLength = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
                    gmeCube.transform.localScale = new Vector3(fLength, fHeight, fWidth);
                    Refresh();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reads the world position and rotation and the cube dimensions into the initial values,
    /// scaling positions and sizes by dScale but keeping angles in degrees, then mirrors the three
    /// sizes into the live list. Example: a root at x 1.5 with dScale 10 gives x0 15. Bounciness
    /// and friction are not read here.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;


        labObj.dNewtonDatas0[0] = fLength * NewtonCommon.dScale;
        labObj.dNewtonDatas0[1] = fWidth * NewtonCommon.dScale;
        labObj.dNewtonDatas0[2] = fHeight * NewtonCommon.dScale;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
    }

    /// <summary>
    /// Does the same readout into the live values, then applies bounciness and friction to
    /// gmeCube's collider material; a bounciness of 0 or below is replaced by
    /// NewtonCommon.fTXXS_Min. Only the cube's collider gets these values.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;
        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;

        labObj.dNewtonDatas[0] = fLength * NewtonCommon.dScale;
        labObj.dNewtonDatas[1] = fWidth * NewtonCommon.dScale;
        labObj.dNewtonDatas[2] = fHeight * NewtonCommon.dScale;

        gmeCube.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
        if (gmeCube.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeCube.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        gmeCube.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
        gmeCube.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];
    }

    /// <summary>
    /// Resets every live value from its initial counterpart, converts the sizes back to scene
    /// units, moves the root to the initial pose and applies the physic material. It does not call
    /// Refresh, so the cube's scale takes the new dimensions the next time Refresh runs.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];

        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];

        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];

        // Dividing reverses the scaling from Awake: 20 with dScale 10 gives 2.
        fLength = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas[1] / NewtonCommon.dScale);
        fHeight = (float)(labObj.dNewtonDatas[2] / NewtonCommon.dScale);

        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        // Same minimum-bounciness rule as in DealObjDatasInUpdate_RuningAndPause, here using the
        // initial values just copied into the live list.
        gmeCube.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
        if (gmeCube.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeCube.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        gmeCube.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
        gmeCube.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];
    }

    /// <summary>
    /// Moves this object to the cube's world position and rotation, then zeroes the cube's local
    /// position and rotation and rescales it from the stored dimensions. When the cube is a child
    /// of this object, the piece stays where it was while any drag offset and rotation pass to the
    /// root.
    /// </summary>
    private void Refresh()
    {
        base.gameObject.transform.position = gmeCube.transform.position;
        base.gameObject.transform.eulerAngles = new Vector3(gmeCube.transform.eulerAngles.x, gmeCube.transform.eulerAngles.y, gmeCube.transform.eulerAngles.z);

        gmeCube.transform.localPosition = Vector3.zero;
        gmeCube.transform.localScale = new Vector3(fLength, fHeight, fWidth);
        gmeCube.transform.localEulerAngles = Vector3.zero;

        // The handles sit at the cube's two ends: a length of 2 puts them at x −1 and +1.
        gmeEdge_L.transform.localPosition = new Vector3(-gmeCube.transform.localScale.x / 2f, 0, 0);
        gmeEdge_R.transform.localPosition = new Vector3(gmeCube.transform.localScale.x / 2f, 0, 0);

        if (isShowEdge)
        {
            // Handle scale is fixed in x and y and 3% larger than the cube width in z; while
            // isShowEdge is false, the zero scale set in Update is kept.
            gmeEdge_L.transform.localScale = new Vector3(0.303f, 0.303f, fWidth * 1.03f);
            gmeEdge_R.transform.localScale = new Vector3(0.303f, 0.303f, fWidth * 1.03f);
        }

        gmeEdge_L.transform.localEulerAngles = Vector3.zero;
        gmeEdge_R.transform.localEulerAngles = Vector3.zero;

        // The height of each gmeBi part is dNewtonDatas0[3] divided by the cube's scaled height,
        // taken from the initial list even while running. Example: dNewtonDatas0[3] of 0.2, a cube
        // y scale of 0.1 and dScale 10 give 0.2 / 1 = 0.2; a value of 0 flattens both parts.
        gmeBi1.transform.localScale = new Vector3(gmeBi1.transform.localScale.x, (float)labObj.dNewtonDatas0[3] / (gmeCube.transform.localScale.y * (float)NewtonCommon.dScale), gmeBi1.transform.localScale.z);
        gmeBi2.transform.localScale = new Vector3(gmeBi1.transform.localScale.x, (float)labObj.dNewtonDatas0[3] / (gmeCube.transform.localScale.y * (float)NewtonCommon.dScale), gmeBi1.transform.localScale.z);

        // Renderer.material gives each renderer its own material instance, so the color applies
        // only to this object.
        gmeCube.GetComponent<MeshRenderer>().material.color = labObj.colObject;

        gmeBi1.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        gmeBi2.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
    }

    /// <summary>
    /// Fills Lab3D.propertySets with 22 entries in a fixed order: title, name, static friction,
    /// dynamic friction, bounciness, title, two colors, title, length, width, thickness, the gmeBi
    /// value, title, x, y, z, space, title, three angles. ApplyPropertyPanel reads them back by
    /// position only, so adding or moving an entry here needs the same change to its index steps.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 381);
        Lab3D.PropertyContentHeight = 325f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "基本属性";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "text";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象静摩力";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        // Panel fields show the initial values (dNewtonDatas0, x0 and so on), not the live ones;
        // friction may range from 0 inclusive to float.MaxValue.
        propertySet.dProperty = labObj.dNewtonDatas0[5];
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象动摩力";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonDatas0[6];
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象弹力";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonDatas0[4];
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        // Bounciness is limited to 0 through 1, both inclusive.
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "颜色";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象绑定或限制颜色2";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "colorMapping";
        propertySet.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象绑定或限制颜色";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "colorMapping";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "尺寸";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象原始长度";
        propertySet.strEnd = "米";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value, so an
        // untouched field written back by ApplyPropertyPanel stores the rounded number. The three
        // sizes exclude 0 as a minimum, while the gmeBi value allows it.
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[0].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象原始宽度";
        propertySet.strEnd = "米";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[1].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象原始厚度";
        propertySet.strEnd = "米";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[2].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "拖动点初始Y长度";
        propertySet.strEnd = "米";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[3].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象X轴坐标";
        propertySet.strEnd = "m";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象Y轴坐标";
        propertySet.strEnd = "m";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象Z轴坐标";
        propertySet.strEnd = "m";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "space";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "角度";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象绕X轴的夹角";
        propertySet.strEnd = "°";
        propertySet.strType = "file";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Angles are limited to −360 through 360, both inclusive.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "对象绕Y轴的夹角";
        propertySet.strEnd = "°";
        propertySet.strType = "file";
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
        propertySet.strName = "对象绕Z轴的夹角";
        propertySet.strEnd = "°";
        propertySet.strType = "file";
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

    /// <summary>
    /// Walks the list with a running index a, and each bare a++ skips a title or the space entry.
    /// Trace: 1 name, 2 static friction, 3 dynamic friction, 4 bounciness, skip 5, 6–7 colors, skip
    /// 8, 9–12 sizes, skip 13, 14–16 position, skip 17 and 18, 19–21 angles.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int a = 0;

        a++;

        labObj.showName = Lab3D.propertySets[a++].strProperty;

        labObj.dNewtonDatas0[5] = Lab3D.propertySets[a++].dProperty;
        labObj.dNewtonDatas0[6] = Lab3D.propertySets[a++].dProperty;
        labObj.dNewtonDatas0[4] = Lab3D.propertySets[a++].dProperty;
        a++;

        labObj.colObject = Lab3D.propertySets[a++].colProperty;
        labObj.colorDates[0] = Lab3D.propertySets[a++].colProperty;
        a++;

        labObj.dNewtonDatas0[0] = Lab3D.propertySets[a++].dProperty;
        labObj.dNewtonDatas0[1] = Lab3D.propertySets[a++].dProperty;
        labObj.dNewtonDatas0[2] = Lab3D.propertySets[a++].dProperty;
        labObj.dNewtonDatas0[3] = Lab3D.propertySets[a++].dProperty;
        a++;

        labObj.x0 = Lab3D.propertySets[a++].dProperty;
        labObj.y0 = Lab3D.propertySets[a++].dProperty;
        labObj.z0 = Lab3D.propertySets[a++].dProperty;
        a++;
        a++;

        labObj.rx0 = Lab3D.propertySets[a++].dProperty;
        labObj.ry0 = Lab3D.propertySets[a++].dProperty;
        labObj.rz0 = Lab3D.propertySets[a++].dProperty;

        // The new initial values are copied straight into the live ones, so applying the panel
        // also resets the pose and values of a running object.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];

        // The dimensions and transform are rebuilt from the new initial values before Refresh lays
        // out the cube, handles and gmeBi parts. Bounciness and friction reach the collider on a
        // later Update, through PreparObjDatasForRun or the running-state handler.
        fLength = (float)(labObj.dNewtonDatas0[0] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas0[1] / NewtonCommon.dScale);
        fHeight = (float)(labObj.dNewtonDatas0[2] / NewtonCommon.dScale);

        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        Refresh();
    }
}
