/*
 * Registers one lab object with the shared Lab3D framework and keeps it in step with its
 * transform. Awake builds a LabObjectOptics record with a unique display name, desktop-relative
 * position limits, one colour and a two-entry menu, then adds it to Lab3D.labObjs. Start pushes
 * the stored pose back onto the transform and publishes six LabProgram.BL variables for position
 * and angle. Each frame, Update copies the live transform into the x0..rz0 fields, swaps the
 * position-limit types when the main camera's projection changes, and calls Lab3D.FixPosition and
 * FixVelocity. SetPropertyPanel and ApplyPropertyPanel share a fixed row order in
 * Lab3D.propertySets, so a row added or removed in one must be matched in the other.
 */
using UnityEngine;
using UnityEngine.UI;


public class _QiuRed_S : MonoBehaviour
{

	//--- Variables ---
	GameObject SP;

	/// <summary>
	/// One-shot latches for Update: Is3D lets the perspective branch run once, and Is2D lets the
	/// orthographic branch run once, until the projection flips again.
	/// </summary>
	bool Is2D = true;
	bool Is3D = true;

	/// <summary>
	/// 设置物体的各项基础数值
	/// </summary>
	private LabObjectOptics labObj = null;

	#region -- Awake()

	/// <summary>
	/// 每个物体的基础数值赋值
	/// </summary>
	void Awake()
	{
		// SP is the child whose MeshRenderer takes the colour in PreparObjDatasForRun, so the
		// prefab must have this child and it must carry a MeshRenderer.
		SP = Lab3D.GetChildGameObjectByName(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28962));
		labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;
		// The post-increment puts the old counter value into the GameObject name, so the showName
		// built below from the incremented counter differs by one. For example, if the counter was
		// 4, the name ends in 4 and the first candidate showName ends in 5.
		gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29150) + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;

		#region Check Unique Property: showName
		// 通过比较名称，查找该物体的序列
		int j = 0;
		labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28998) + (Lab3D.ObjNameNO + j);
		// On a clash, j grows and i is reset to -1 so the scan restarts from the first entry. The
		// new candidate may match an entry already passed. With existing names ending in 5 and 6,
		// the candidates go 5, 6, 7, and the loop stops at 7 once a full pass finds no match.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			// labObj is only added to the list at the end of Awake, so this guard only matters if
			// the same record is already in the list.
			if (ReferenceEquals(Lab3D.labObjs[i], labObj))
				continue;
			if (labObj.showName == Lab3D.labObjs[i].showName)
			{
				j++;
				labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28998) + (Lab3D.ObjNameNO + j);
				i = -1;
			}
		}
		#endregion

		//--------------------
		labObj.parentName = string.Empty;
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29168);
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29202);
		labObj.iSelectOrder = 0;
		//--------------------
		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;
		//--------------------
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		//--------------------
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = Lab3D.LimitType.NONE;
			labObj.limitPYType = Lab3D.LimitType.NONE;
			labObj.limitPZType = Lab3D.LimitType.NONE;
		}
		else
		{
			labObj.limitPXType = Lab3D.LimitType.LIMITED;
			labObj.limitPYType = Lab3D.LimitType.LIMITED;
			labObj.limitPZType = Lab3D.LimitType.LIMITED;
		}
		// The limits are inset from the desktop bounds. With desktopMin (0,0,0) and desktopMax
		// (10,5,10), the box runs from (1, 2.025, 1.25) to (9, 4, 8.75).
		labObj.limitMinPosition = new Vector3(
			Lab3D.labScene.desktopMin.x + 1.0f,
			Lab3D.labScene.desktopMin.y + 2.025f,
			Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(
			Lab3D.labScene.desktopMax.x - 1.0f,
			Lab3D.labScene.desktopMax.y - 1f,
			Lab3D.labScene.desktopMax.z - 1.25f);
		//--------------------
		labObj.limitEXType = Lab3D.LimitType.NONE;
		labObj.limitEYType = Lab3D.LimitType.NONE;
		labObj.limitEZType = Lab3D.LimitType.NONE;
		//--------------------
		this.labObj.colorDates.Add(new Color(1, 0, 0));
		//--------------------
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		//--------------------
		this.labObj.dLength0 = this.gameObject.transform.localScale.x;
		this.labObj.dWidth0 = this.gameObject.transform.localScale.y;
		this.labObj.dHeight0 = this.gameObject.transform.localScale.z;
		//--------------------
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0, 0);
		// iCount matches the length of both arrays below. Both entries are given the QUIT state.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		//--------------------
		labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
		labObj.labMenu.iMenuState[0] = (int)LabMenu.MenusState.QUIT;
		labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState[1] = (int)LabMenu.MenusState.QUIT;
		//--------------------
		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);

		// The record becomes visible to later objects' name checks only from this point.
		Lab3D.labObjs.Add(labObj);
	}

	#endregion

	#region -- Start()

	/// <summary>
	/// 保存新创建的对象的配置信息
	/// </summary>
	void Start()
	{
		// 初始化（重新载入）所有对象的位置信息和角度信息，以第一次创建时为准
		PreparObjDatasForRun();

		// Start runs after every Awake, so showName is already final here. Each BL name is a
		// separate string, so renaming showName later through the panel does not rename these
		// variables.
		LabProgram.BL bL;

		#region -- --- 坐标
		// Each variable is named showName plus a looked-up suffix. Its initial value comes from
		// the runtime field that PreparObjDatasForRun has just set, and strValue starts equal to
		// that initial value.
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		#endregion

		#region -- --- 角度
		// The angle variables take rx, ry and rz, which were copied from eulerAngles, so Unity
		// reports them in the 0 to 360 range rather than as negatives.
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		#endregion

		//--------------------
		return;
	}

	#endregion

	#region -- Update()

	/// <summary>
	/// 同步对象参数，并在视图切换时调整坐标限制
	/// </summary>
	void Update()
	{
		// 更新各个对象的坐标信息。
		DealObjDatasInUpdate_RuningAndPause();

		// Is2D and Is3D both start true, so the branch for the current projection runs on the first
		// frame and then once per projection change.
		if (!Camera.main.orthographic)
		{
			if (Is3D)
			{
				// 设置各个对象的坐标系限制使用哪组约束。
				labObj.limitPXType = Lab3D.LimitType.LIMITED;
				labObj.limitPYType = Lab3D.LimitType.LIMITED;
				labObj.limitPZType = Lab3D.LimitType.LIMITED;
				Is3D = false;
				Is2D = true;
			}
		}
		else
		{
			if (Is2D)
			{
				// 设置各个对象的坐标系限制使用哪组约束。
				labObj.limitPXType = Lab3D.LimitType.NONE;
				labObj.limitPYType = Lab3D.LimitType.NONE;
				labObj.limitPZType = Lab3D.LimitType.NONE;
				Is3D = true;
				Is2D = false;
			}
		}
		// These calls run every frame after the limit types are chosen, so they always see the
		// types for the current projection.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	#endregion

	#region -- PreparObjDatasForRun()

	/// <summary>
	/// 初始化（重新载入）所有对象的位置信息和角度信息，以第一次创建时为准
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		// 再将位置信息赋值到运行参数中
		labObj.x = labObj.x0;
		// The runtime fields are reset from the x0..rz0 fields. Update overwrites those every
		// frame, so this restores the pose last recorded or set by ApplyPropertyPanel, not the
		// pose from creation.
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		// 再将角度信息赋值到运行参数中
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		// 将运行的变化赋值到物体
		this.gameObject.transform.position = new Vector3(
			(float)labObj.x,
			(float)labObj.y,
			(float)labObj.z);
		this.gameObject.transform.eulerAngles = new Vector3(
			(float)labObj.rx,
			(float)labObj.ry,
			(float)labObj.rz);
		// The scale is written as length, width, height, the way Awake read x into length, y into
		// width and z into height.
		this.gameObject.transform.localScale = new Vector3(
			(float)labObj.dLength,
			(float)labObj.dWidth,
			(float)labObj.dHeight);

		// 赋值颜色
		this.SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];

		return;
	}

	#endregion

	#region -- DealObjDatasInUpdate_RuningAndPause()

	/// <summary>
	/// 处理当前对象的参数变化
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// This overwrites the stored "initial" pose with the live transform every frame, so
		// anything that moves the object becomes its new reset point. Scale and colour are not
		// tracked here.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	#endregion


	#region -- SetPropertyPanel() && ApplyPropertyPanel()

	/// <summary>
	/// 设置属性面板的各项内容
	/// </summary>
	private void SetPropertyPanel()
	{
		PropertySet propertySet = default(PropertySet);
		// The shared list is cleared first, so the panel holds only this object's rows. Their
		// positions are what ApplyPropertyPanel counts on.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		//--------------------
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
		propertySet.strEnd = string.Empty;
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		//--------------------
		propertySet = new PropertySet();
		// Row 2 holds the colour, which ApplyPropertyPanel writes back to colorDates[0].
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29058);
		propertySet.strEnd = string.Empty;
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12482);
		propertySet.colProperty = this.labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);
		//--------------------
		propertySet = new PropertySet();
		// Rows 3 to 7 are five rows of one type with no value. ApplyPropertyPanel skips them along
		// with the header in row 8.
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);
		//--------------------
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		// Rows 9 to 11 hold position. Each value is formatted with Lab3D.strNumberRule and parsed
		// back, so the panel shows it rounded to that format. The inclusive ranges are [-1,1] for
		// x, [0,1] for y and [-0.75,0.75] for z.
		propertySet.dProperty = double.Parse(this.labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		//--------------------
		propertySet = new PropertySet();
		// Row 12 is a header, and rows 13 to 15 hold the three angles.
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// Each angle accepts -360 to 360 inclusive. eulerAngles only supplies 0 to 360, but a user
		// may enter negatives.
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		return;
	}

	/// <summary>
	/// 单击面板确认使用后，读取滑动条的数值，赋值到对象的物理参数
	/// </summary>
	private void ApplyPropertyPanel()
	{
		// The index walks the rows in the order SetPropertyPanel built them. Starting at 0, it
		// skips the header and reads the name at 1 and the colour at 2, which leaves it at 3.
		// Adding 6 skips rows 3 to 8 and brings it to 9. Position is read from 9 to 11, one header
		// is skipped, and angles are read from 13 to 15.
		int index = 0;
		#region -- 规格
		index++;
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		#endregion
		#region -- 颜色
		labObj.colorDates[0] = Lab3D.propertySets[index++].colProperty;
		#endregion
		index += 6;
		#region -- 位置
		labObj.x0 = Lab3D.propertySets[index++].dProperty;
		labObj.y0 = Lab3D.propertySets[index++].dProperty;
		labObj.z0 = Lab3D.propertySets[index++].dProperty;
		#endregion
		index++;
		#region -- 角度
		labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		labObj.rz0 = Lab3D.propertySets[index++].dProperty;
		#endregion
		// The new pose and colour only reach the transform and renderer through this call. The
		// next Update then reads the same values back into x0..rz0.
		PreparObjDatasForRun();
		//--------------------
		return;
	}
	#endregion
}
