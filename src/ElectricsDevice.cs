/*
 * Registers an electrical device as a movable lab object and ties it to the shared circuit run by
 * RunElectrics_S. In Awake the device takes its name and settings, removes rigidbodies, builds a
 * LabObject held to the desktop bounds, and adds it to Lab3D.labObjs. It then calls the
 * overridable InitCircuit to get nodes and cells, and binds one terminal info to each node. Each
 * frame Update runs the AfterCircuitUpdate hook, adjusts the rigidbody, and clamps the object
 * through Lab3D. Terminal presses go to RunElectrics, OnDestroy removes the cells from its
 * circuit, and a child label shows message text followed by parameter text.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class ElectricsDevice : MonoBehaviour
{
    /// <summary>
    /// 属性面板数据
    /// </summary>
    /// <value>The property panel view model.</value>
    public ElectricsDevicePropertyPanel PropertyPanelViewModel { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set; }
    /// <summary>
    /// x最小值
    /// </summary>
	private float minX;
    /// <summary>
    /// z最小值
    /// </summary>
    private float minZ;
    /// <summary>
    /// x最大值
    /// </summary>
    private float maxX;
    /// <summary>
    /// z最大值
    /// </summary>
    private float maxZ;
    /// <summary>
    /// 电子设备类型名
    /// </summary>
    public string TypeName;
    /// <summary>
    /// 电子元件脚本
    /// </summary>
    protected RunElectrics_S RunElectrics;
	/// <summary>
	/// 硬件电路组件
	/// </summary>
	public CircuitCell[] cells;
	/// <summary>
	/// 硬件电路组件接线柱
	/// </summary>
    public CircuitNode[] nodes;

    /// <summary>
    /// 物体对象
    /// </summary>
    public LabObject labObj;

    /// <summary>
    /// 接线柱信息
    /// </summary>
    public ElectricsDeviceJieXianZhuInfo[] jxzInfos;

    /// <summary>
    /// 复原设置
    /// </summary>
    private void Reset()
    {
        // Reset is the Unity editor callback for adding or resetting the component, and a TypeName
        // that is already set is kept.
        if (!string.IsNullOrEmpty(TypeName))
        {
            return;
        }
        string name = gameObject.name;
        // Each pass removes one leading character for as long as the name starts with
        // Lab3D.gameObjNameSubStr.
        while (name.StartsWith(Lab3D.gameObjNameSubStr))
        {
            name = name.Substring(1);
        }
        // Everything from the first Lab3D.pixelStr onward is cut off, and a name without it is
        // kept whole.
        int index = name.IndexOf(Lab3D.pixelStr);
        if (index >= 0)
        {
            name = name.Substring(0, index);
        }
        TypeName = name;
    }

    /// <summary>
    /// 初始化函数
    /// </summary>
    void Awake()
    {
        //场景引用
		GameObject go = GameObject.Find(Lab3D.sceneInfoObjName);
		if(go == null)
		{
			Debug.LogError("Scene info object not found");
		}
		// RunElectrics comes from the scene info object, and the delete action,
		// OnPressDownJieXianZhu and OnDestroy all depend on it.
		RunElectrics = go.GetComponent<RunElectrics_S>();

        // The delete item calls RunElectrics.DeleteSelecteElecDevOrElecWire and is the first entry
        // in a new property panel.
        ElecOperationItem itemDelete = new ElecOperationItem();
        itemDelete.Caption = "删除";
        itemDelete.IsEnable = true;
        itemDelete.OnAction += this.RunElectrics.DeleteSelecteElecDevOrElecWire;
        PropertyPanelViewModel = new ElectricsDevicePropertyPanel();
        PropertyPanelViewModel.OperationItems.Add(itemDelete);

		//设置游戏物体名称为类型名+编号
        gameObject.name = TypeName + Lab3D.gameObjNameSubStr + (Lab3D.ObjNameNO++);
		//设置刚体
		if (GetComponent<Rigidbody>() != null)
		{
            // DestroyImmediate removes the rigidbody at once, which matches the isRigidbody false
            // set on labObj below.
            DestroyImmediate(GetComponent<Rigidbody>());
		}
        //移除子物体刚体
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            // Only children whose name begins with "beijing" lose their rigidbody, and all other
            // children are skipped.
            if (!gameObject.transform.GetChild(i).gameObject.name.StartsWith("beijing"))
                continue;
            if (gameObject.transform.GetChild(i).GetComponent<Rigidbody>() != null)
            {
                DestroyImmediate(gameObject.transform.GetChild(i).GetComponent<Rigidbody>());
            }
        }

		//设置物体对象
        labObj = new LabObject();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        labObj.parentName = string.Empty;
        // The prefab path is the electrics resource path, then Lab3D.sStr, then the type name.
        labObj.prefabName = Lab3D.ResPath_ElectricsObjects + Lab3D.sStr + TypeName;
        labObj.type = TypeName;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        //设置投射阴影
        labObj.isCastShadows = false;
		labObj.isRigidbody = false;
		labObj.isUseGravity = false;
		labObj.isKinematic = false;
        TranslateControler tc = GetComponent<TranslateControler>();
        if (tc != null)
        {
            // The drag controller and the position limits share the desktop X and Z bounds, and
            // without a TranslateControler all four bounds are 0.
            tc.Min.x = minX = Lab3D.labScene.desktopMin.x;
            tc.Max.x = maxX = Lab3D.labScene.desktopMax.x;
            tc.Min.z = minZ = Lab3D.labScene.desktopMin.z;
            tc.Max.z = maxZ = Lab3D.labScene.desktopMax.z;
        }
        else
        {
            minZ = minX = maxX = maxZ = 0;
        }
        //放在某个平台上不会掉下来
		labObj.limitPXType = 2;
		labObj.limitPYType = 1;
		labObj.limitPZType = 2;
		// Y is limited to the desktop Y range, while X and Z use the bounds chosen above, and the
		// velocity and angular velocity minimums are zero.
		labObj.limitMinPosition = new Vector3(minX, Lab3D.labScene.desktopMin.y, minZ);
		labObj.limitMaxPosition = new Vector3(maxX, Lab3D.labScene.desktopMax.y, maxZ);
		labObj.limitEXType = 1;
		labObj.limitEYType = 0;
		labObj.limitEZType = 1;
		labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
		labObj.limitVXType = 1;
		labObj.limitVYType = 1;
		labObj.limitVZType = 1;
		labObj.limitMinVelocity = Vector3.zero;
		labObj.limitAVXType = 1;
        labObj.limitAVYType = 1;
        labObj.limitAVZType = 1;
		labObj.limitMinAngleVelocity = Vector3.zero;
		labObj.isSeparateXZ = true;

        //设置物体可操作
        Lab3D.labObjs.Add(labObj);

		// InitCircuit has to fill nodes before the terminal infos are built, and a null result
		// becomes an empty array, so no terminals are built.
		InitCircuit();
        if (nodes == null)
        {
            nodes = new CircuitNode[0];
        }

        jxzInfos = new ElectricsDeviceJieXianZhuInfo[nodes.Length];
        for (int i = 0; i < jxzInfos.Length; i++)
        {
            jxzInfos[i] = new ElectricsDeviceJieXianZhuInfo();
            jxzInfos[i].DeviceObjcet = this.gameObject;
            // Terminal i is bound to the child named "jiexianzhu" plus i, so node 2 uses
            // "jiexianzhu2", and Points starts with that child's position at Awake.
            jxzInfos[i].gmeJieXianZhu = Lab3D.GetChildGameObjectByName(this.gameObject, "jiexianzhu" + i);
            jxzInfos[i].iNumber = i;
            jxzInfos[i].Node = nodes[i];
            jxzInfos[i].Points.Add(jxzInfos[i].gmeJieXianZhu.transform.position);
        }

        // The "Label" child is optional, and if it is absent gmeObjParamText keeps its inspector
        // value, which is then used to find the TextMesh.
        Transform trans = this.transform.Find("Label");
        if (trans != null)
        {
            gmeObjParamText = trans.gameObject;
        }
        if (gmeObjParamText != null)
        {
            meshParamText = gmeObjParamText.GetComponent<TextMesh>();
        }
        // The virtual SetParamText fills the parameter text, then SetShowParam applies the
        // inspector isShowParam and sets the label's visibility.
        SetParamText();
        SetShowParam(isShowParam);
    }

    /// <summary>
    /// Walks the whole transform tree, halving _Smoothness on Standard-shader materials, for
    /// example 0.8 becomes 0.4.
    /// </summary>
    void SetSmoothnessForChildren(Transform sub_transform)
    {
        MeshRenderer ren = sub_transform.gameObject.GetComponent<MeshRenderer>();
        if (ren != null)
        {
            for (int i = 0; i < ren.materials.Length; i++)
            {
                if (ren.materials[i].shader.name == "Standard")
                {
                    ren.materials[i].SetFloat("_Smoothness", ren.materials[i].GetFloat("_Smoothness") * 0.5f);
                }
            }
        }
        for (int i = 0; i < sub_transform.childCount; i++)
        {
            SetSmoothnessForChildren(sub_transform.GetChild(i));
        }
    }

    /// <summary>
    /// 固定第一帧
    /// </summary>
    public virtual void Start()
    {
        // Rotation is set to identity and then rotated by the Euler angles recorded in Awake, so
        // the first frame matches the saved pose.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // The rigidbody settings apply only when isRigidbody is true, and Awake sets it to false.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Frees the drag controller from its limits and refreshes it, and it needs a
    /// TranslateControler on the object.
    /// </summary>
    public void TcChange()
    {
        TranslateControler tc = GetComponent<TranslateControler>();
        tc.enabled = true;
        tc.LimitType = TranslateLimitType.FREE;
        tc.Refresh();
    }

    /// <summary>
    /// 帧效果
    /// </summary>
    protected virtual void Update()
    {
        // The subclass hook runs before the physics adjustments and the clamping in each frame.
        AfterCircuitUpdate();
        // While the device is on the "Selected" layer and Lab3D.mouseState is 1, its rigidbody is
        // frozen with no gravity, zero velocity and kinematic on.
        if (gameObject.layer == LayerMask.NameToLayer("Selected") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        else if (this.labObj.gmeObj != null)
        {
            Rigidbody body = labObj.gmeObj.GetComponent<Rigidbody>();
            if (body != null)
            {
                body.isKinematic = false;
                body.useGravity = labObj.isUseGravity;
                // Outside dragging, horizontal velocity is cleared and vertical velocity is kept,
                // so for example (2, -1, 3) becomes (0, -1, 0).
                body.velocity = new Vector3(0, body.velocity.y, 0);
            }
        }
        // Clamping runs every frame whether or not the device is selected.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }


	/// <summary>
	/// 移除电路图行
	/// </summary>
	private void OnDestroy()
	{
		// Cells are removed from the circuit only when there are some, and a null or empty array
		// does nothing.
		if (cells == null)
			return;
		if (cells.Length != 0)
			RunElectrics.Circuit.RemoveCell(cells);
	}

	/// <summary>
	/// 校目线路模式
	/// </summary>
	protected virtual void InitCircuit()
	{
        // The base version yields no nodes or cells, and subclasses override it to add their parts
        // to the circuit.
        nodes = new CircuitNode[0];
		cells = new CircuitCell[0];
	}

	/// <summary>
	/// 更新后
	/// </summary>
	protected virtual void AfterCircuitUpdate()
	{

	}

	/// <summary>
	/// 设置属性面板
	/// </summary>
	protected virtual void SetPropertyPanel()
	{
		
	}

	/// <summary>
	/// 应用属性面板
	/// </summary>
	protected virtual void ApplyPropertyPanel()
	{

	}

	/// <summary>
	/// 接线柱按下
	/// </summary>
	/// <param name="number">编号</param>
	/// <param name="vts">信息</param>
    public void OnPressDownJieXianZhu(int number, System.Func<Vector3[]> vts)
    {
        // Numbers at or above the node count end the call, and a null nodes array counts as zero
        // nodes.
        if (number >= (nodes != null ? nodes.Length : 0))
        {
            Debug.Log(name + "+Electric Nodes is null");
            return;
        }
        if (vts == null)
        {
            Debug.Log(name + "+Electric Nodes onmousedown is null");
            return;
        }
		ElectricsDeviceJieXianZhuInfo jxzInfo = this.jxzInfos[number];
		// The first point is refreshed because the device may have moved since Awake.
		jxzInfo.Points[0] = jxzInfo.gmeJieXianZhu.transform.position;
		this.RunElectrics.OnMouseDownJieXianZhu(jxzInfo);
	}

	/// <summary>
	/// 旋转旋钮
	/// </summary>
	/// <param name="flag"></param>
	/// <param name="gear"></param>
	/// <param name="isLow"></param>
    public virtual void TrunXuanNiu(string flag, int gear, bool isLow) { }
	/// <summary>
	/// 旋转按钮
	/// </summary>
	/// <param name="flag"></param>
	/// <param name="isOn"></param>
    public virtual void TrunAnNiu(string flag, bool isOn)  {	}
	/// <summary>
	/// 旋转拉杆
	/// </summary>
	/// <param name="flag"></param>
	/// <param name="angle"></param>
    public virtual void TrunLaGan(string flag, float angle)  {	}

    /// <summary>
    /// 获取是否可以显示参数
    /// </summary>
    /// <returns></returns>
    public bool IsShowParam() {
        return isShowParam;
    }

    /// <summary>
    /// 获取是否可以显示消息
    /// </summary>
    /// <returns></returns>
    public bool IsShowMsg() {
        return isShowMsg;
    }

    /// <summary>
    /// 设置是否可以显示参数
    /// </summary>
    /// <param name="show"></param>
    public void SetShowParam(bool show) {
        // The text is rebuilt first, then the label object is shown if either the parameter or the
        // message flag is on.
        isShowParam = show;
        UpdateText();
        if (gmeObjParamText != null)
        {
            gmeObjParamText.SetActive(isShowParam || isShowMsg);
        }
    }

    /// <summary>
    /// 设置是否可以显示消息
    /// </summary>
    /// <param name="show"></param>
    public void SetShowMsg(bool show) {
        // Works like SetShowParam, but for the message flag.
        isShowMsg = show;
        UpdateText();
        if (gmeObjParamText != null)
        {
            gmeObjParamText.SetActive(isShowParam || isShowMsg);
        }
    }

    /// <summary>
    /// 设置参数显示文本
    /// </summary>
    /// <param name="text"></param>
    protected void SetParamText(string text)
    {
        // Null becomes empty so the label concatenation never takes a null.
        if (text == null)
        {
            text = string.Empty;
        }
        strParam = text;
        UpdateText();
    }

    /// <summary>
    /// 设置参数显示文本
    /// </summary>
    protected virtual void SetParamText()
    {
        // The default parameter text is empty, and subclasses override this to show their values.
        SetParamText(string.Empty);
    }

    /// <summary>
    /// 设置消息显示文本
    /// </summary>
    /// <param name="text"></param>
    protected void SetMsgText(string text)
    {
        // Null becomes empty, in the same way as in SetParamText.
        if(text == null)
        {
            text = string.Empty;
        }
        strMsg = text;
        UpdateText();
    }

    /// <summary>
    /// 设置文本颜色
    /// </summary>
    /// <param name="col"></param>
    protected void SetTextColor(Color col)
    {
        // Does nothing when there is no TextMesh.
        if (meshParamText == null)
            return;
        meshParamText.color = col;
    }

    /// <summary>
    /// 更新文本
    /// </summary>
    private void UpdateText()
    {
        // The message comes first and the parameter text after it, so with both flags on the label
        // reads strMsg followed by strParam, and with neither it is empty.
        if (meshParamText != null)
        {
            string labelText = string.Empty;
            if (isShowMsg)
            {
                labelText += strMsg;
            }
            if (isShowParam)
            {
                labelText += strParam;
            }
            meshParamText.text = labelText;
        }
    }

    /// <summary>
    /// 参数文本
    /// </summary>
    public bool isShowParam;

    /// <summary>
    /// 消息文本
    /// </summary>
    public bool isShowMsg;

    /// <summary>
    /// 参数显示文本
    /// </summary>
    public string strParam;

    /// <summary>
    /// 消息显示文本
    /// </summary>
    public string strMsg;

    /// <summary>
    /// 参数显示物体
    /// </summary>
    public GameObject gmeObjParamText;
    /// <summary>
    /// 显示文本组件
    /// </summary>
    public TextMesh meshParamText;
    /// <summary>
    /// 显示文本色彩
    /// </summary>
    public Color meshcolor;

    /// <summary>
    /// 获取元件块信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ElectricsDeviceJieXianZhuInfo GetJieXianZhuInfo(int index) {
        // Returns null for an index out of range or before Awake has built jxzInfos.
        if (jxzInfos == null || index < 0 || index >= jxzInfos.Length)
            return null;
        return jxzInfos[index];
    }
}
