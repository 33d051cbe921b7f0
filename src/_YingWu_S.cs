/*
 * Registers one scene object with the lab's shared registry and keeps its stored pose in step with
 * its transform. Awake builds a LabObjectOptics from the transform, names the GameObject from the
 * shared counter, picks a showName no other registered object has, sets movement limits and a
 * two-entry menu, then adds it to Lab3D.labObjs. Start pushes the stored pose onto the transform
 * and publishes six variables under the showName to LabProgram.BLs. SetPropertyPanel fills
 * Lab3D.propertySets in a fixed row order that ApplyPropertyPanel reads back by index, so the two
 * must change together. Update copies the transform into the stored fields each frame and switches
 * limit types when the camera projection changes.
 */
using UnityEngine;
public class _YingWu_S : MonoBehaviour
{
	private bool Is2D = true;
	private bool Is3D = true;
	private LabObjectOptics labObj;
	void Awake()
	{
		labObj = new LabObjectOptics();
		labObj.type = "光学设备";
		
	
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		// Scale x, z and y go to length, height and width; PreparObjDatasForRun rebuilds
		// localScale as (length, width, height), so the original scale comes back unchanged.
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.scale0 = this.transform.localScale;
		labObj.position0 = this.transform.position;
		labObj.gmeObj = this.gameObject;
		// Post-increment: with ObjNameNO at 5 the object is named "_yingwu_s5" and the counter
		// becomes 6, so showName below starts from 6, not 5.
		this.gameObject.name = "_yingwu_s" + Lab3D.ObjNameNO++;
		int k = 0;
		labObj.showName = "光学设备NO." + (Lab3D.ObjNameNO + k);
		// On any clash k grows and i is reset to -1, so the whole list is rescanned from index 0
		// with the new number; the loop ends only once a full pass finds no equal showName.
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i] == labObj)
			continue;
			if(labObj.showName == Lab3D.labObjs[i].showName)
			{
				k++;
				labObj.showName = "光学设备NO." + (Lab3D.ObjNameNO + k);
				i = -1;
			}
		}
		
		
		labObj.prefabName = "_YingWu_S";
		labObj.name = this.gameObject.name;
		labObj.parentName = string.Empty;
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0,0,0);
		labObj.isCastShadows = true;
		labObj.settingDialogName = "_SettingDialog_SkiingDoor";
		labObj.labMenu.isShowing = false;
		labObj.isRigidbody = false;
		labObj.iSelectOrder = 0;
		labObj.limitEZType = 0;
		// Limits sit inside the desktop bounds: 1 in from x on both sides, 1.25 in z on both
		// sides, 1 below the top in y and 2 above the bottom, e.g. desktopMin.y of 0 gives a
		// minimum y of 2.
		labObj.limitMaxPosition
	=new Vector3(Lab3D.labScene.desktopMax.x - 1f,
		Lab3D.labScene.desktopMax.y-1f,
		Lab3D.labScene.desktopMax.z - 1.25f);
labObj.limitMinPosition
		=new Vector3(Lab3D.labScene.desktopMin.x + 1f,
		Lab3D.labScene.desktopMin.y + 2f,
		Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		// Position limit type is 2 under a perspective camera and 0 under an orthographic one;
		// Update applies the same rule again whenever the projection changes.
		labObj.limitPXType = 2;
		if(Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
		}
		labObj.limitPYType = 2;
		if(Camera.main.orthographic)
		{
			labObj.limitPYType = 0;
		}
	
		labObj.limitPZType = 2;
		if(Camera.main.orthographic)
		{
			labObj.limitPZType = 0;
		}
	
		
		
		// strMenu, iCount and iMenuState are all sized 2, one state per menu entry.
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu[0] = "设置属性";
		labObj.labMenu.strMenu[1] = "隐藏";
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iMenuState[1] = 2;

		// Added only after every field is set, so the object is complete whenever it appears in
		// the list.
		Lab3D.labObjs.Add(labObj);
	}
	
	void Start()
	{
		// Runs first so that x, y, z, rx, ry and rz hold the stored values before they are read
		// below as each variable's initial value.
		PreparObjDatasForRun();
		#region	
		LabProgram.BL bLbase;	
		bLbase = new LabProgram.BL();
		bLbase.name = labObj.showName + "的X坐标";
		bLbase.strInitValue = labObj.x.ToString();
		bLbase.strValue = bLbase.strInitValue;
		bLbase.strNote = "测百分比";
		bLbase.strType = string.Empty;
		LabProgram.BLs.Add(bLbase);
	
		bLbase = new LabProgram.BL();
		bLbase.name = labObj.showName + "的Y坐标";
		bLbase.strInitValue = labObj.y.ToString();
		bLbase.strValue = bLbase.strInitValue;
		bLbase.strNote = "测百分比";
		bLbase.strType = string.Empty;
		LabProgram.BLs.Add(bLbase);
	
	
		bLbase = new LabProgram.BL();
		bLbase.name = labObj.showName + "的Z坐标";
		bLbase.strInitValue = labObj.z.ToString();
		bLbase.strValue = bLbase.strInitValue;
		bLbase.strNote = "测百分比";
		bLbase.strType = string.Empty;
		LabProgram.BLs.Add(bLbase);
	
		bLbase = new LabProgram.BL();
		bLbase.name = labObj.showName + "水平轴角度";
		bLbase.strInitValue = labObj.rx.ToString();
		bLbase.strValue = bLbase.strInitValue;
		bLbase.strNote = "测百分比";
		bLbase.strType = string.Empty;
		LabProgram.BLs.Add(bLbase);
	
	
		bLbase = new LabProgram.BL();
		bLbase.name = labObj.showName + "垂直轴角度";
		bLbase.strInitValue = labObj.ry.ToString();
		bLbase.strValue = bLbase.strInitValue;
		bLbase.strNote = "测百分比";
		bLbase.strType = string.Empty;
		LabProgram.BLs.Add(bLbase);
	
	
		bLbase = new LabProgram.BL();
		bLbase.name = labObj.showName + "z轴角度";
		bLbase.strInitValue = labObj.rz.ToString();
		bLbase.strValue = bLbase.strInitValue;
		bLbase.strNote = "测百分比";
		bLbase.strType = string.Empty;
		LabProgram.BLs.Add(bLbase);
		#endregion
	}
	
	void ApplyPropertyPanel()//when update lab object
	{
		int k = 0;
		k++;
		// Row indices follow SetPropertyPanel: k skips row 0, reads the name at 1, skips rows 2
		// and 3, reads positions at 4 to 6, skips 7 and reads angles at 8 to 10.
		labObj.showName = Lab3D.propertySets[k++].strProperty;
		k++;
		k++;
		labObj.x0 = Lab3D.propertySets[k++].dProperty;
		labObj.y0 = Lab3D.propertySets[k++].dProperty;
		labObj.z0 = Lab3D.propertySets[k++].dProperty;
		k++;
		labObj.rx0 = Lab3D.propertySets[k++].dProperty;
		labObj.ry0 = Lab3D.propertySets[k++].dProperty;
		labObj.rz0 = Lab3D.propertySets[k++].dProperty;
		// The new values must reach the transform here, because Update overwrites x0 through rz0
		// from the transform on the next frame.
		PreparObjDatasForRun();
	}
	
	void SetPropertyPanel()
	{
		PropertySet propertySet;
		// Cleared first so the rows added below start at index 0, matching the fixed indices in
		// ApplyPropertyPanel.
		Lab3D.propertySets.Clear ();
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "物ͼ";
		propertySet.strType = "图像";
		Lab3D.propertySets.Add(propertySet);
	
	
		propertySet = new PropertySet();
		propertySet.strName = "物体名";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
	
		propertySet = new PropertySet();
		propertySet.strType = "日期";
		Lab3D.propertySets.Add(propertySet);
	
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "坐标";
		propertySet.strType = "图像";
		Lab3D.propertySets.Add(propertySet);
	
	
	
		propertySet = new PropertySet();
		propertySet.strName = "X坐标ƫ";
		propertySet.strEnd = "m";
		propertySet.strType = "数值";
		propertySet.strPlaceholder = string.Empty;
		// Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
		// format's precision; x is limited to -1 to 1 inclusive, y to 0 to 1 and z to -0.75 to
		// 0.75.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	
	
		propertySet = new PropertySet();
		propertySet.strName = "Y坐标ƫ";
		propertySet.strEnd = "m";
		propertySet.strType = "数值";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	
		propertySet = new PropertySet();
		propertySet.strName = "Z坐标ƫ";
		propertySet.strEnd = "m";
		propertySet.strType = "数值";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "角度";
		propertySet.strType = "图像";
		Lab3D.propertySets.Add(propertySet);
	
	
		propertySet = new PropertySet();
		propertySet.strName = "X轴角度";
		propertySet.strEnd = "°";
		propertySet.strType = "数值";
		propertySet.strPlaceholder = string.Empty;
		// Angles are limited to -360 to 360 inclusive; Unity's eulerAngles read back values from 0
		// up to 360, so stored angles are in that range.
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	
		propertySet = new PropertySet();
		propertySet.strName = "Y轴角度";
		propertySet.strEnd = "°";
		propertySet.strType = "数值";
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
		propertySet.strName = "Z轴角度";
		propertySet.strEnd = "°";
		propertySet.strType = "数值";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	
		// Sets the property form's content height and window size for these eleven rows.
		Lab3D.PropertyContentHeight = 300;
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
	
	
		// Both form buttons are turned off for this object.
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
	}
	
	
	
	/// <summary>
	/// Resets the live pose and size from the stored values and pushes them onto the transform.
	/// localScale is rebuilt as (length, width, height), i.e. (x, y, z) from Awake.
	/// </summary>
	public virtual void PreparObjDatasForRun()//when start prog
	{
		// Live values are reset from the stored values so that position, rotation and size start
		// from the saved pose.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
	
		labObj.dLength = labObj.dLength0;
	
		labObj.dHeight = labObj.dHeight0;
	
		labObj.dWidth = labObj.dWidth0;
	
		this.gameObject.transform.position = 
			new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
	
		this.gameObject.transform.eulerAngles =
			new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
	
		this.gameObject.transform.localScale =
			new Vector3((float)labObj.dLength,(float)labObj.dWidth,(float)labObj.dHeight);
	}
	
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Runs every frame, so any move of the transform becomes the new stored pose, and a later
		// PreparObjDatasForRun restores that pose rather than the one captured in Awake.
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
	}
	void Update()
	{
		DealObjDatasInUpdate_RuningAndPause();
		// Is2D and Is3D both start true, so the branch for the current projection runs on the first
		// frame, and each branch then runs once per projection change.
		if(!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if(Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		
		// Called after this frame's limit types are set, so both calls see the limits for the
		// current projection.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}
}
