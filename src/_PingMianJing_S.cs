/*
 * Turns a child camera into a live picture on a child screen mesh and registers the object in the
 * lab's shared lists. Awake clones a render texture and a material, routes camera to texture to
 * material to screen, then builds a LabObjectOptics record with a unique display name, baseline
 * transform values, position limits and a two-entry menu, and adds it to Lab3D.labObjs. Start
 * needs that record: it applies the baseline to the transform and publishes six position and
 * rotation entries to LabProgram.BLs. Each frame Update copies the transform back into the
 * baseline and sets the position limit types from the main camera's projection. SetPropertyPanel
 * and ApplyPropertyPanel write and read Lab3D.propertySets in one fixed row order.
 */
using System.Runtime.CompilerServices;
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;


public class _PingMianJing_S: MonoBehaviour
{
	/// <summary>
	/// Child whose name starts with "M_Screen_S"; its MeshRenderer shows the camera image and is
	/// switched on and off by optBoolDates[0].
	/// </summary>
	GameObject Plan;
	RenderTexture RenderText;
	/// <summary>
	/// Cam and Jin_Cam come from the same "_Cam_S" lookup: Cam is the Camera component and Jin_Cam
	/// is its GameObject, which is deactivated together with the screen.
	/// </summary>
	Camera Cam;
	Material Mat;

	GameObject Jin_Cam;

	bool Is2D = true;
	bool Is3D = true;

	/// <summary>
	/// Record kept in Lab3D.labObjs; its fields ending in 0 hold the baseline that
	/// PreparObjDatasForRun copies into the live fields and onto the transform.
	/// </summary>
	LabObjectOptics labObj;

	GarnozoMirrorPlane ChiMiPlan;

	GarnozoMirror ChiMi;

	/// <summary>
	/// Awake 此函数每个物体在初始化时只能调用一次
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		Cam = Lab3D.GetChildGameObjectStartsWith(
		this.gameObject,
		"_Cam_S"
		).GetComponent<Camera>();

		Jin_Cam = Lab3D.GetChildGameObjectStartsWith(
		this.gameObject,
		"_Cam_S"
		);

		Plan = Lab3D.GetChildGameObjectStartsWith(
			this.gameObject,
			"M_Screen_S"
		);

		//创建一个RendreTexture的物体实体化RenderText
		RenderText = Instantiate(Resources.Load("_PingMianJing_S/_PingMianJing_S"))as RenderTexture;

		//新添变量材质
		Mat = Instantiate(Resources.Load("_PingMianJing_S/Mat0")) as Material;

		// Wiring order: the camera renders into RenderText, Mat shows RenderText, and the screen
		// mesh draws Mat.
		Plan.GetComponent<MeshRenderer>().material = Mat;
		Mat.mainTexture = RenderText;

		Cam.targetTexture = RenderText;

		//是拥用该自改gmes成品组件
		ChiMiPlan = this.gameObject.GetComponent<GarnozoMirrorPlane>();
		ChiMi = this.gameObject.GetComponent<GarnozoMirror>();

		//这是公共都有的
		labObj = new LabObjectOptics();

		labObj.gmeObj = gameObject;

		// Post-increment: the object name uses the old counter and the display name below uses the
		// new one. With ObjNameNO at 5 the object becomes "O_S5", the counter becomes 6, and the
		// display name ends in 6.
		this.gameObject.name = "O_S" + Lab3D.ObjNameNO++; //这是公共都有的
		labObj.name = this.gameObject.name; //这是公共都有的

		int iRepeat = 0;
		labObj.showName = "频谱分析仪显示屏" + (Lab3D.ObjNameNO + iRepeat); //这是公共都有的

		// On a clash, iRepeat grows and i = -1 restarts the scan, so the new name is checked
		// against every entry again. If suffixes 6 and 7 are taken, the name goes 6, 7, 8 and
		// stops at 8.
		for (int i = 0; i < Lab3D.labObjs.Count; i++) //这是公共都有的
		{
			if (Lab3D.labObjs[i] == labObj)
			{
				continue;
			}
			if (labObj.showName == Lab3D.labObjs[i].showName) //这是公共都有的
			{
				iRepeat++;
				labObj.showName = "频谱分析仪显示屏" + (Lab3D.ObjNameNO + iRepeat); //这是公共都有的
				i = -1; //这是公共都有的
			}
		}//这是公共都有的

		labObj.parentName = "";

		labObj.prefabName = "_PingMianJing_S";  //源码母物品名

		labObj.type = "_PingMianJing_S"; //这是公共都有的

		labObj.iSelectOrder = 1;

		labObj.position0 = gameObject.transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = gameObject.transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		// Limit types are 0 under an orthographic main camera and 2 otherwise; Update applies the
		// same rule when the projection changes.
		if (Camera.main.orthographic == true)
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

		// Position limits are inset from the desktop bounds: 1 on each side in x, 2 at the bottom
		// and 1 at the top in y, and 1.25 on each side in z.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// Element 0 is the screen-on flag. It starts true, is read by PreparObjDatasForRun and the
		// panel checkbox, and is written by ApplyPropertyPanel.
		labObj.optBoolDates.Add(true);

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		// Height and width are stored as scale times 30, and PreparObjDatasForRun divides by 30. A
		// y scale of 0.5 is stored as 15 and restored as 0.5. Length is stored unscaled.
		labObj.dHeight0 = gameObject.transform.localScale.y * 30f;
		labObj.dWidth0 = gameObject.transform.localScale.z * 30f;

		labObj.isMenuEnable = true; //是否可以显示Menu

		//label的menu都有的初始化
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
		// iCount matches the length of both arrays below; both items start in state 2.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2]; //这是公共都有的
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "复制件"; //这是公共都有的
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "系统保留"; //这是公共都有的
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "SettingDialog";

		// Registration comes last, so other code that reads labObjs sees a fully filled record.
		Lab3D.labObjs.Add(labObj); //添加自己的labObj类
	}

	/// <summary>
	/// Resets the live fields from the baseline and writes them to the transform. It needs
	/// optBoolDates to hold at least one element, which Awake provides.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
	
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight / 30f, (float)labObj.dWidth / 30f);

		Plan.GetComponent<MeshRenderer>().enabled = labObj.optBoolDates[0];
 
		// Deactivating the camera object with the screen also stops the camera from rendering
		// while the screen is hidden.
		Jin_Cam.SetActive(labObj.optBoolDates[0]);

	}



	/// <summary>
	/// Lets dragging or other movement update the baseline every frame. Scale is not copied back,
	/// so size changes only through the baseline fields.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
	

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

	}
	
	



	/// <summary>
	/// Start为场景开始状态
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		// The baseline is applied first, so the entries below start from the values the transform
		// actually has.
		PreparObjDatasForRun();
	
		LabProgram.BL BL;

		// Each entry's name is showName plus a suffix (X, Y, Z, RX, RY, RZ), and its initial and
		// current value are the same default number text. A later rename through
		// ApplyPropertyPanel does not rename these entries.
		BL=new LabProgram.BL();
		BL.strInitValue = labObj.x.ToString();//这是公共都有的
		BL.strValue = BL.strInitValue;//这是公共都有的
		BL.name = labObj.showName + "X";//这是公共都有的
		BL.strType="";//这是公共都有的
		BL.strNote="MsPaint平面的X度：";//这是公共都有的
		LabProgram.BLs.Add(BL); //这是公共都有的

		BL=new LabProgram.BL();
		BL.strInitValue = labObj.y.ToString();//这是公共都有的
		BL.strValue = BL.strInitValue;//这是公共都有的
		BL.name = labObj.showName + "Y";//这是公共都有的
		BL.strType="";//这是公共都有的
		BL.strNote="MsPaint平面的Y度：";//这是公共都有的
		LabProgram.BLs.Add(BL); //这是公共都有的

		BL=new LabProgram.BL();
		BL.strInitValue = labObj.z.ToString();//这是公共都有的
		BL.strValue = BL.strInitValue;//这是公共都有的
		BL.name = labObj.showName + "Z";//这是公共都有的
		BL.strType="";//这是公共都有的
		BL.strNote="MsPaint平面的Z度：";//这是公共都有的
		LabProgram.BLs.Add(BL); //这是公共都有的

		BL=new LabProgram.BL();
		BL.strInitValue = labObj.rx.ToString();//这是公共都有的
		BL.strValue = BL.strInitValue;//这是公共都有的
		BL.name = labObj.showName + "RX";//这是公共都有的
		BL.strType="";//这是公共都有的
		BL.strNote="MsPaint平面的RX：";//这是公共都有的
		LabProgram.BLs.Add(BL); //这是公共都有的

		BL=new LabProgram.BL();
		BL.strInitValue = labObj.ry.ToString();//这是公共都有的
		BL.strValue = BL.strInitValue;//这是公共都有的
		BL.name = labObj.showName + "RY";//这是公共都有的
		BL.strType="";//这是公共都有的
		BL.strNote="MsPaint平面的RY：";//这是公共都有的
		LabProgram.BLs.Add(BL); //这是公共都有的

		BL=new LabProgram.BL();
		BL.strInitValue = labObj.rz.ToString();//这是公共都有的
		BL.strValue = BL.strInitValue;//这是公共都有的
		BL.name = labObj.showName + "RZ";//这是公共都有的
		BL.strType="";//这是公共都有的
		BL.strNote="MsPaint平面的RZ：";//这是公共都有的
		LabProgram.BLs.Add(BL); //这是公共都有的
	}

	/// <summary>
	/// Update为运行状态
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		DealObjDatasInUpdate_RuningAndPause();

		// Is2D and Is3D both start true, so the branch for the current projection runs on the
		// first frame. After that, each branch rewrites the limit types only on a
		// switch of projection, then flips the flags so it does not fire again every frame.
		if ((Camera.main.orthographic == false) && (Is3D == true))
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if ((Camera.main.orthographic == true) && (Is2D == true))
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}

		// These calls come after the limit-type switch, so they see this frame's limit types.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	/// <summary>
	///自己的SetPropertyPanel+若需更改的写在下面
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()
	{
		PropertySet propertySet;

		// The list is cleared, then rows are appended. Row order is a contract with
		// ApplyPropertyPanel: 0 header, 1 name, 2 width, 3 height, 4 checkbox, 5 to 7 spacers, 8
		// header, 9 to 11 position, 12 header, 13 to 15 rotation.
		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
		Lab3D.PropertyContentHeight = 200;

		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = "基本属性:";
		propertySet.strType = "";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "名称";
		propertySet.strEnd = "";
		propertySet.strType = "text";
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "宽";
		propertySet.strEnd = "cm";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		// Formatting with strNumberRule and parsing back rounds the value to the display format.
		// Width 1 to 100 covers a z scale from about 0.033 to 3.33.
		propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 1;
		propertySet.isdminInclude = true;
		propertySet.dmax = 100;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "高";
		propertySet.strEnd = "cm";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 1;
		propertySet.isdminInclude = true;
		propertySet.dmax = 100;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "是否为显示屏开启的状态";
		propertySet.strEnd = "";
		propertySet.strType = "checkbox";
		propertySet.bProperty = labObj.optBoolDates[0];
		Lab3D.propertySets.Add(propertySet);

		// These three empty rows are spacers that ApplyPropertyPanel steps over with three
		// increments.
		propertySet = new PropertySet();
		propertySet.strType = "";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = "世界坐标:";
		propertySet.strType = "";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "世界坐标:X:";
		propertySet.strEnd = "m";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		// The position ranges are fixed numbers (X from -1 to 1, Y from 0 to 1, Z from -0.75 to
		// 0.75) and are not taken from limitMinPosition or limitMaxPosition.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "世界坐标:Y:";
		propertySet.strEnd = "m";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "世界坐标:Z:";
		propertySet.strEnd = "m";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = "旋转角度:";
		propertySet.strType = "";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "rx(人认：正视的左右旋转)";
		propertySet.strEnd = "°";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		// Baselines come from eulerAngles, which Unity reports in 0 to 360, so they fall inside
		// this -360 to 360 range.
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "ry(人认：正视的水平旋转)";
		propertySet.strEnd = "°";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "rz(人认：默认无)";
		propertySet.strEnd = "°";
		propertySet.strType = "number";
		propertySet.strPlaceholder = "";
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
	/// 按SetPropertyPanel中各项的顺序读回属性页的值
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// j walks the rows in SetPropertyPanel's order, and each bare increment skips a header or
		// spacer. Adding or moving a row there without changing the matching step here makes the
		// fields read the wrong rows.
		int j = 0;

		j++; labObj.showName = Lab3D.propertySets[j++].strProperty;

		// Width and height are read back in the stored times-30 units. A width of 30 becomes a z
		// scale of 1 once PreparObjDatasForRun divides by 30.
		labObj.dWidth0 = Lab3D.propertySets[j++].dProperty;
		labObj.dHeight0 = Lab3D.propertySets[j++].dProperty;
		labObj.optBoolDates[0] = Lab3D.propertySets[j++].bProperty;

		j++; j++; j++;

		j++;
		labObj.x0 = Lab3D.propertySets[j++].dProperty;
		labObj.y0 = Lab3D.propertySets[j++].dProperty;
		labObj.z0 = Lab3D.propertySets[j++].dProperty;

		j++;
		labObj.rx0 = Lab3D.propertySets[j++].dProperty;
		labObj.ry0 = Lab3D.propertySets[j++].dProperty;
		labObj.rz0 = Lab3D.propertySets[j++].dProperty;

		// Applies the new baseline to the transform at once. The next Update then copies the same
		// position back, so the edit holds.
		PreparObjDatasForRun();
		
	}
}
