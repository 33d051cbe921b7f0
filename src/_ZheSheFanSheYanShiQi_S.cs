/*
 * Builds and drives a lab apparatus with a laser pointer that turns on a pivot. Awake creates the
 * beam object and a LabObjectOptics record, which it adds to Lab3D.labObjs; Start restores the
 * transform and beam settings from that record and adds six run variables to LabProgram.BLs. Each
 * Update writes the current position and rotation back into the record's x0..rz0 fields and
 * switches the position limit types when the camera projection changes. LateUpdate lets a click or
 * VR trigger on the BiPanColl layer grab the pointer and turns it toward where a ray meets the
 * optical table. SetPropertyPanel and ApplyPropertyPanel write and read one property list by fixed
 * index, then PreparObjDatasForRun applies the record again.
 */
using UnityEngine;

public class _ZheSheFanSheYanShiQi_S : MonoBehaviour {
	
	/// <summary>
	/// Beam object loaded from Resources in Awake and parented under the pointer, so it turns with
	/// the pointer.
	/// </summary>
	private GameObject GuangXian;
	/// <summary>
	/// Shared by all instances; each Awake overwrites it, so it holds the pointer of the instance
	/// that woke most recently. VRRotateJiGuangBi acts only on this one.
	/// </summary>
	public static GameObject jiGuangBi;
	private GameObject myJiGuangBi;
	public GameObject BanYuanBoLiZhuan;

	private GameObject xin; 

	/// <summary>
	/// Reference frame for dragging: its up axis decides which hits count, and its right axis is
	/// where the angle is measured from.
	/// </summary>
	private GameObject JGB_Angle;  
	private float Bi_angle;
	/// <summary>
	/// Signed distance of the table hit along JGB_Angle's up axis; the pointer is turned only when
	/// this is zero or more.
	/// </summary>
	private float AngleControl;
	private Ray  Bi_ray; // 激光笔发射光线
	private RaycastHit Bi_hit;  //碰到激光光靶的碰钝信息
	public bool isSelect;

	/// <summary>
	/// Copy of the beam script's YCXNumber, taken each time the panel is built, that sets how many
	/// entries the dropdown gets.
	/// </summary>
	private float YCXNum;
	public static float Rot_Z;
	private bool Is2D = true;
	private bool Is3D = true;


	/// <summary>
	/// Persistent record of this object; its data lists are filled in a fixed index order that
	/// PreparObjDatasForRun and both panel methods depend on.
	/// </summary>
	private LabObjectOptics labObj;
	
	private _GuangXian_S GuangXianScript;
	
	void Awake(){
		
		// Children are found by name prefix, so the prefab must contain children whose names start
		// with these strings, or later calls fail on null.
		myJiGuangBi = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_JiGuangBi_1");
		jiGuangBi = myJiGuangBi;
		xin = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_JiGuangBiXiDingPoint");
		JGB_Angle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_JGB_Angle");
		BanYuanBoLiZhuan = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_BanYuanBoLiZhuan");

		GuangXian = Instantiate(Resources.Load("General_GuangXian")) as GameObject;
		
		GuangXian.transform.position = xin.transform.position;
		GuangXian.transform.rotation  =Quaternion.FromToRotation(-xin.transform.forward,this.transform.forward);
		GuangXian.transform.SetParent(myJiGuangBi.transform);
		// LookAt runs after SetParent and aims the beam's forward axis at the pointer's origin.
		GuangXian.transform.LookAt(myJiGuangBi.transform.position);

		GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();

		GuangXianScript.Scale_JT = 0.008f;

		// 设置激光笔的各种状态
		labObj = new LabObjectOptics();

		labObj.gmeObj=this.gameObject;

		// Post-increment: if ObjNameNO is 4, the object is named with 4 and the counter moves to
		// 5, so showName below starts from 5.
		gameObject.name = "_ZheSheFanSheYanShiQi_" + Lab3D.ObjNameNO++;
		myJiGuangBi.name = gameObject.name + "_JiGuangBi";
		labObj.name = gameObject.name;

		int nameIndex = 0;
		// showName is the label users see and the prefix of the run variable names, so it must be
		// unique among registered objects.
		labObj.showName= "_ZheSheFanSheYanShiQi_S_" + (Lab3D.ObjNameNO + nameIndex);
		
		// Setting i to -1 restarts the scan after each rename, so the final name clashes with no
		// entry; e.g. if suffix 5 and 6 both exist, the name ends at 7.
		for(int i=0;i<Lab3D.labObjs.Count;i++){  
			if(labObj==Lab3D.labObjs[i]){
				continue;
			}else if(labObj.showName==Lab3D.labObjs[i].showName){
				nameIndex++;
				labObj.showName= "_ZheSheFanSheYanShiQi_S_" + (Lab3D.ObjNameNO + nameIndex);
				i = -1;
			}
		}
		
		labObj.parentName = string.Empty;// 父物体的节点名: parentName

		labObj.prefabName="_ZheSheFanSheYanShiQi_S";

		labObj.type="ExperimentSame";
		
		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0=this.transform.localScale;

		labObj.isCastShadows=true;
		
		labObj.isRigidbody=false;
		
		// Limit types follow the projection at creation; Update keeps them in step when the
		// projection changes later.
		if (Camera.main.orthographic) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}

		// Allowed movement box is the desktop bounds pulled in by 1 on x, 2 up and 1 down on y,
		// and 1.25 on z.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x+1, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z
			                   + 1.25f); 
		
		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x-1, Lab3D.labScene.desktopMax.y -1, Lab3D.labScene.desktopMax.z
		                                       -1.25f);
		
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		
		// Data layout: boolDates[0] glass piece shown, colorDates[0] beam colour, floatDates[0]
		// and [1] slider values, boolDates[1..3] beam display flags, optBoolDates[0..1] mode
		// flags, optFloatDates[0] dropdown choice, vector3Dates[0] pointer angles.
		labObj.boolDates.Add (BanYuanBoLiZhuan.activeSelf);

		labObj.colorDates.Add(new Color (1.0f, 0.0f, 0.0f, 1.0f));
		labObj.floatDates.Add(1f);
		labObj.floatDates.Add(0.972f);

		labObj.boolDates.Add (false);
		labObj.boolDates.Add (false);
		labObj.boolDates.Add (false);
		
		labObj.optBoolDates.Add(false);
		labObj.optBoolDates.Add(false);
		labObj.optFloatDates.Add(0.0f);

		// World euler angles of the pointer; LateUpdate writes them again on each release and
		// PreparObjDatasForRun sets them back.
		labObj.vector3Dates.Add(myJiGuangBi.transform.eulerAngles);
		
		// 实物操作相关数据
		labObj.x0 =  this.gameObject.transform.position.x;
		labObj.y0 =  this.gameObject.transform.position.y;
		labObj.z0 =  this.gameObject.transform.position.z;
		
		labObj.rx0 =  this.gameObject.transform.eulerAngles.x;
		labObj.ry0 =  this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;

		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 =  this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;

		// Context menu with two entries, both given state 2, which the existing comment marks as
		// shown.
		labObj.isMenuEnable=true;
	    labObj.labMenu  =  new LabMenu();
		
		labObj.labMenu.menuPosition = new Vector3 (0,0,0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu=new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing=false;

		labObj.labMenu.strMenu[0] = "Initialize";
		labObj.labMenu.iMenuState[0] = 2;// 显示
	    labObj.labMenu.strMenu[1] = "Adjust_Transparency";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName="_DialogConsole_Pos";

		// Registered last, after every field is set, so the name scan above does not compare the
		// record with itself.
		Lab3D.labObjs.Add(labObj);
	}
	
	// Use this for initialization
	void Start () {
		
		// Must run before the variables below are built, since it copies x0..rz0 into the x..rz
		// values they read.
		PreparObjDatasForRun();

		//默认的运行数据设置
		LabProgram.BL bl=new LabProgram.BL();
		// Each variable is named after showName plus a suffix and starts at the object's current
		// value as text.
		bl.name= labObj.showName + "_PosX";
		bl.strType=string.Empty;
		bl.strNote="运动的X方向的坐标";
		bl.strInitValue=labObj.x.ToString();
		bl.strValue=bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl=new LabProgram.BL();
		bl.name= labObj.showName + "_PosY";
		bl.strType=string.Empty;
		bl.strNote="运动的Y方向的坐标";
		bl.strInitValue=labObj.y.ToString();
		bl.strValue=bl.strInitValue;
		LabProgram.BLs.Add(bl);
		
		bl=new LabProgram.BL();
		bl.name= labObj.showName + "_PosZ";
		bl.strType=string.Empty;
		bl.strNote="运动的Z方向的坐标";
		bl.strInitValue=labObj.z.ToString();
		bl.strValue=bl.strInitValue;
		LabProgram.BLs.Add(bl);

		// 调角度
		bl=new LabProgram.BL();
		bl.name= labObj.showName + "_RotX";
		bl.strType=string.Empty;
		bl.strNote="旋转的X方向的角度";
		bl.strInitValue=labObj.rx.ToString();
		bl.strValue=bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl=new LabProgram.BL();
		bl.name= labObj.showName + "_RotY";
		bl.strType=string.Empty;
		bl.strNote="旋转的Y方向的角度";
		bl.strInitValue=labObj.ry.ToString();
		bl.strValue=bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl=new LabProgram.BL();
		bl.name= labObj.showName + "_RotZ";
		bl.strType=string.Empty;
		bl.strNote="旋转的Z方向的角度";
		bl.strInitValue=labObj.rz.ToString();
		bl.strValue=bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}
	
	// Update is called once per frame
	void Update(){
		
		// Runs first each frame so x0..rz0 follow any move done since the last frame.
		DealObjDatasInUpdate_RuningAndPause ();

		// 做 物体的 限制设置
		if (!Camera.main.orthographic) {
			// Is2D and Is3D both start true, so the first frame applies the current projection's types.
			// After that each branch runs once per change.
			if (Is3D){
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}
		} else if (Is2D){
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		
		// Position and velocity are fixed after the limit types are updated, so a projection
		// change takes effect in the same frame.
		Lab3D.FixPosition (labObj);

		Lab3D.FixVelocity(labObj);
	}
	
	void LateUpdate(){
		// Grabbing by VR: the trigger must go down this frame while the controller points at an
		// object on the BiPanColl layer.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null) {
			if (ShowLine.UseObj.layer == LayerMask.NameToLayer ("BiPanColl")) {
				isSelect = true;
			}
		}

		// Grabbing by mouse: a left click whose ray first hits a BiPanColl collider within 1000
		// units.
		if (Input.GetMouseButtonDown(0))
		{
			Bi_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(Bi_ray, out Bi_hit, 1000.0f) && Bi_hit.collider.gameObject.layer == LayerMask.NameToLayer("BiPanColl"))
			{
				isSelect = true;
			}
		}

		// While not grabbed nothing below runs; once grabbed, the pointer follows the ray every
		// frame, starting in the frame it is grabbed.
		if (!isSelect) return;

		if (CameraMain_S.IsVR) {
			// 手柄射线
			Bi_ray = new Ray (ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
			// Shifting 1 by the layer index gives a mask, so the ray sees only the OpticalTable
			// layer and the pointer's own colliders cannot block it.
			int Table_Layer = 1 << LayerMask.NameToLayer ("OpticalTable");
			if (Physics.Raycast (Bi_ray, out Bi_hit, 1000.0f, Table_Layer)) {
				// Hits below the pivot's up axis give a negative value and are ignored, which
				// keeps the pointer on one side.
				AngleControl = Vector3.Dot (JGB_Angle.transform.up, Bi_hit.point - JGB_Angle.transform.position);
				if (AngleControl >= 0) {
					// Vector3.Angle has no sign and lies in 0..180; a hit straight along up from
					// the pivot gives 90, one along right gives 0.
					Bi_angle = Vector3.Angle (JGB_Angle.transform.right,Bi_hit.point - JGB_Angle.transform.position);
					myJiGuangBi.transform.localEulerAngles = new Vector3(0,0,Bi_angle);
				}
			}
		} else {
			Bi_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			int Table_Layer = 1 << LayerMask.NameToLayer ("OpticalTable");
			if (Physics.Raycast (Bi_ray, out Bi_hit, 1000.0f,Table_Layer))
			{
				AngleControl = Vector3.Dot (JGB_Angle.transform.up, Bi_hit.point - JGB_Angle.transform.position);
				if (AngleControl >= 0) 
				{
					Bi_angle = Vector3.Angle(JGB_Angle.transform.right, Bi_hit.point - JGB_Angle.transform.position);
					myJiGuangBi.transform.localEulerAngles = new Vector3(0,0,Bi_angle);
				}
			}
		}

		if (Input.GetMouseButtonUp(0)) {
			// Stores the final world angles on release so the next PreparObjDatasForRun, or a
			// saved record, restores this aim.
			labObj.vector3Dates[0] = myJiGuangBi.transform.eulerAngles;
			isSelect = false;
		}

		// VR release mirrors the mouse release above; either input ends the grab.
		if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame) {
			labObj.vector3Dates[0] = myJiGuangBi.transform.eulerAngles;
			isSelect = false;
		}
	}
	
	/// <summary>
	/// Copies the stored start values into the live fields and applies them to the transform, the
	/// glass piece and the beam script; Start and ApplyPropertyPanel both call it.
	/// </summary>
	public virtual void PreparObjDatasForRun(){
		
		// 红色 x 设置位置
		labObj.x = labObj.x0;

		labObj.y = labObj.y0;
		
		labObj.z = labObj.z0;
		
		// 蓝色 Z 设置方向
		labObj.rx = labObj.rx0;
		
		labObj.ry = labObj.ry0;
		
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		
		// 做空间变量操作
		this.gameObject.transform.position  =new Vector3(
			(float)labObj.x,
			(float)labObj.y,
			(float)labObj.z); 
		
		this.gameObject.transform.eulerAngles  =new Vector3(
			(float)labObj.rx,
			(float)labObj.ry,
			(float)labObj.rz); 
		
		this.gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, 
		                                                    (float)labObj.dHeight, 
		                                                    (float)labObj.dWidth);

		// Each index read here must match the order the lists were filled in Awake; a missing
		// entry throws.
		BanYuanBoLiZhuan.SetActive (labObj.boolDates[0]);
		
		GuangXianScript.JGColor = labObj.colorDates[0];
		
		// floatDates[1] drives the beam script, and floatDates[0] is not applied here.
		GuangXianScript.Value_ = labObj.floatDates[1];
		
		GuangXianScript.FZXBool = labObj.boolDates[1];
		GuangXianScript.AngBool = labObj.boolDates[2];
		GuangXianScript.JTBool = labObj.boolDates[3];
		
		GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
		GuangXianScript.ShuaiJian = labObj.optBoolDates[1];

		// The same colour goes both to the script and straight to the beam material's _Color.
		GuangXian.GetComponent<MeshRenderer>().material.SetColor("_Color", labObj.colorDates[0]);
		
		GuangXianScript.YCXInt = labObj.optFloatDates[0];
		
		// -1 marks the last dropdown choice; any other value is a chosen count, e.g. 2 keeps
		// YCXSetBool false with YCXInt 2.
		if(labObj.optFloatDates[0] == -1.0f) {
			GuangXianScript.YCXSetBool = true;
		}else {
			GuangXianScript.YCXSetBool = false;
		}

		myJiGuangBi.transform.eulerAngles=labObj.vector3Dates[0];
	}
	
	// 欲 操作的数据 放到 这里
	public virtual void DealObjDatasInUpdate_RuningAndPause(){
		// 将当前 归位的操作相关数据赋给对象

		// 白色是物体的 空间状态设置 
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;

	}
	
	/// <summary>
	/// Fills the shared Lab3D.propertySets with entries at fixed indexes: 0 header, 1 name, 2 to 8
	/// beam settings, 9 dropdown, 10 header, 11 to 13 position, 14 header, 15 to 17 angles.
	/// ApplyPropertyPanel reads these same indexes.
	/// </summary>
	void SetPropertyPanel(){
		
		YCXNum = GuangXianScript.YCXNumber;

		// Cleared first so the list holds only this object's entries and the indexes start at 0.
		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect=new Rect(0,0,228+222,123+180+3);
		Lab3D.PropertyContentHeight = 250f;
		
		Lab3D.isPropertySetsFormHasInitButton =false;
		Lab3D.isPropertySetsFormHasBLButton=false;
		
		PropertySet property;

		// 基本属性
		property = new PropertySet();
		property.strName = string.Empty;
		property.strCenter = "基本属性";
		property.strType = "CenterProperty";
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "名称";
		property.strEnd = string.Empty;
		property.strType = "NameProperty";
		property.strPlaceholder = string.Empty;
		property.strProperty = labObj.showName;
		property.isStrCannotEmpty = true;
		property.isNameOrder = true;
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_BanYuanBoLiZhuan";
		property.strEnd = string.Empty;
		property.strType = "BoolProperty";
		property.bProperty = labObj.boolDates[0];
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_GuangQiang";
		property.strEnd = string.Empty;
		property.strType = "RightNameDoubleSlider";
		// The slider shows floatDates[0] in 0..1; ApplyPropertyPanel reads it back into
		// floatDates[0] and floatDates[1].
		property.fProperty = labObj.floatDates[0];
		property.dmin = 0.0;
		property.dmax = 1.0;
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_FaXian";
		property.strEnd = string.Empty;
		property.strType = "BoolProperty";
		property.bProperty = labObj.boolDates[1];
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_JiaoDu";
		property.strEnd = string.Empty;
		property.strType = "BoolProperty";
		property.bProperty = labObj.boolDates[2];
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_JianTou";
		property.strEnd = string.Empty;
		property.strType = "BoolProperty";
		property.bProperty = labObj.boolDates[3];
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_ZheShe_FanShe";
		property.strEnd = string.Empty;
		property.strType = "BoolProperty";
		property.bProperty = labObj.optBoolDates[0];
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "_ShuaiJian";
		property.strEnd = string.Empty;
		property.strType = "BoolProperty";
		property.bProperty = labObj.optBoolDates[1];
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "6_Optics_18";
		property.strEnd = string.Empty;
		property.strType = "DropDownPropertyName"; 
		property.strPlaceholder = string.Empty;
		
		// Lists the numbers 0..YCXNum with the last slot replaced by "_YCX_YC"; with YCXNum 3 the
		// entries are "0","1","2","3","_YCX_YC".
		for (int i = 0; i <= YCXNum + 1.0f; i++)
		{
			string CurrentYCX = i.ToString();
			if (i == YCXNum + 1.0f)
			{
				CurrentYCX = "_YCX_YC";
			}
			property.dropdownLists.Add(CurrentYCX);
		}
		// A stored 2 becomes "2", which matches a dropdown entry; -1 selects the "_YCX_YC" entry.
		if (labObj.optFloatDates[0] != -1f)
		{
			property.strProperty = labObj.optFloatDates[0].ToString();
		}
		else
		{
			property.strProperty = "_YCX_YC";
		}
		Lab3D.propertySets.Add(property);
		
		// 位置信息
		property = new PropertySet();
		property.strName = string.Empty;
		property.strCenter = "位置";
		property.strType = "CenterProperty";
		Lab3D.propertySets.Add(property);

		property = new PropertySet();
		property.strName = "1_OtherPos_7";
		property.strEnd = "m";
		property.strType = "LeftPropertyRightName";
		property.strPlaceholder=string.Empty;
		// Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
		// number format.
		property.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		property.isStrCannotEmpty=true;
		property.isdMinMax=true;
		// Position ranges are inclusive: x from -1 to 1, y from 0 to 1, z from -0.75 to 0.75; all
		// angles below run from -360 to 360.
		property.dmin = -1;
		property.isdminInclude=true;
		property.dmax = 1;
		property.isdmaxInclude=true;
		Lab3D.propertySets.Add(property);
		
		property = new PropertySet();
		property.strName = "1_OtherPos_8";
		property.strEnd = "m";
		property.strType = "LeftPropertyRightName";
		property.strPlaceholder=string.Empty;
		property.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		property.isStrCannotEmpty=true;
		property.isdMinMax=true;
		property.dmin = 0;
		property.isdminInclude=true;
		property.dmax = 1;
		property.isdmaxInclude=true;
		Lab3D.propertySets.Add(property);
		
		property = new PropertySet();
		property.strName = "1_OtherPos_9";
		property.strEnd = "m";
		property.strType = "LeftPropertyRightName";
		property.strPlaceholder= string.Empty;
		property.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		property.isStrCannotEmpty=true;
		property.isdMinMax=true;
		property.dmin = -0.75;
		property.isdminInclude=true;
		property.dmax = 0.75;
		property.isdmaxInclude=true;
		Lab3D.propertySets.Add(property);

		// 角度信息
		property = new PropertySet();
		property.strName = string.Empty;
		property.strCenter = "角度";
		property.strType = "CenterProperty";
		Lab3D.propertySets.Add(property);
		
		property = new PropertySet();
		property.strName = "6_Optics_19";
		property.strEnd = "°";
		property.strType = "LeftPropertyRightName";
		property.strPlaceholder=string.Empty;
		property.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		property.isStrCannotEmpty=true;
		property.isdMinMax=true;
		property.dmin = -360;
		property.isdminInclude=true;
		property.dmax = 360;
		property.isdmaxInclude=true;
		Lab3D.propertySets.Add(property);
		
		property = new PropertySet();
		property.strName = "6_Optics_20";
		property.strEnd = "°";
		property.strType = "LeftPropertyRightName";
		property.strPlaceholder=string.Empty;
		property.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		property.isStrCannotEmpty=true;
		property.isdMinMax=true;
		property.dmin = -360;
		property.isdminInclude=true;
		property.dmax = 360;
		property.isdmaxInclude=true;
		Lab3D.propertySets.Add(property);
		
		property = new PropertySet();
		property.strName = "6_Optics_21";
		property.strEnd = "°";
		property.strType = "LeftPropertyRightName";
		property.strPlaceholder=string.Empty;
		property.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		property.isStrCannotEmpty=true;
		property.isdMinMax=true;
		property.dmin = -360;
		property.isdminInclude=true;
		property.dmax = 360;
		property.isdmaxInclude=true;
		Lab3D.propertySets.Add(property);

	}
	
	
	/// <summary>
	/// Reads the panel back by the same fixed indexes SetPropertyPanel used, skipping the three
	/// header rows, then calls PreparObjDatasForRun to apply the result.
	/// </summary>
	void ApplyPropertyPanel(){
		
		int i=0;
		
		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
		// The slider entry at index 3 is read twice: fProperty goes to floatDates[0], and
		// dProperty to floatDates[1].
		labObj.floatDates[0] = Lab3D.propertySets[i].fProperty;
		labObj.floatDates[1] = (float)Lab3D.propertySets[i].dProperty;
		i++;
		
		labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
		labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
		labObj.boolDates[3] = Lab3D.propertySets[i++].bProperty;
		labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
		labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;

		// "_YCX_YC" is stored as -1 and any other entry is parsed as a whole number; the list only
		// offers digits and that entry.
		if (Lab3D.propertySets[i].strProperty == "_YCX_YC")
		{
			labObj.optFloatDates[0] = -1f;
		}
		else
		{
			labObj.optFloatDates[0] = (float)int.Parse(Lab3D.propertySets[i].strProperty);
		}
		i++;
		
		// 绿 数据
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		
		// 红数据
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;

		// The new x0..rz0 reach the transform here; the next Update copies them back unchanged.
		PreparObjDatasForRun();
	}


	// 角度值代理函数
	public static void VRRotateJiGuangBi(float Nub)
	{
			Vector3 BiRot=jiGuangBi.transform.localEulerAngles;
			// Adds the step and limits the result to 0..180; e.g. z 170 with a step of 20 gives
			// 180, and z 10 with a step of -30 gives 0.
			Rot_Z = Mathf.Clamp(BiRot.z + Nub, 0, 180);
			jiGuangBi.transform.localEulerAngles = new Vector3(0, 0, Rot_Z);
	}
	
}
