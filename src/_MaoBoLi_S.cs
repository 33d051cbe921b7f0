/*
 * Builds and keeps a LabObjectOptics record for the attached game object and registers it in
 * Lab3D.labObjs during Awake, with a unique display name, desktop-based position limits and a
 * two-item menu. Start resets the transform from the stored initial values, then publishes six
 * program variables for position and Euler angles. Each Update copies the live transform back into
 * those initial values, rewrites the position limit types when the main camera switches between
 * orthographic and perspective, and then calls the Lab3D fix-ups. SetPropertyPanel fills
 * Lab3D.propertySets with a fixed row layout, and ApplyPropertyPanel reads it back by row index,
 * so the two must change together.
 */
using System;
using UnityEngine;

public class _MaoBoLi_S : MonoBehaviour
{
	private void Awake()
	{
		this.labObj = new LabObjectOptics();
		this.labObj.gmeObj = base.gameObject;
		// Post-increment: the scene name uses the old counter and the counter then advances, e.g.
		// ObjNameNO 5 gives "Objekt5" and leaves 6.
		base.gameObject.name = "Objekt" + Lab3D.ObjNameNO++;
		this.labObj.name = base.gameObject.name;
		int nameIndex = 0;
		// Uses the already advanced counter, so the display number is one above the scene-name
		// number (Objekt5 pairs with 6 here).
		this.labObj.showName = "物体" + (Lab3D.ObjNameNO + nameIndex);
		// Any clash bumps the suffix and restarts the scan at 0, so the final name is checked
		// against every entry, e.g. if 6 and 7 are taken the result ends at 8.
		int i = 0;
		while (i < Lab3D.labObjs.Count)
		{
			if (Lab3D.labObjs[i] != this.labObj && this.labObj.showName == Lab3D.labObjs[i].showName)
			{
				nameIndex++;
				this.labObj.showName = "物体" + (Lab3D.ObjNameNO + nameIndex);
				i = 0;
			}
			else
			{
				i++;
			}
		}
		this.labObj.parentName = string.Empty;
		this.labObj.prefabName = "_MaoBoLi_S";
		this.labObj.type = "LabObjectMaobolisi";
		this.labObj.iSelectOrder = 1;
		this.labObj.position0 = base.transform.position;
		this.labObj.eulerAngles0 = base.transform.eulerAngles;
		this.labObj.scale0 = base.transform.localScale;
		this.labObj.isCastShadows = true;
		this.labObj.isRigidbody = false;
		// Limit types are 0 under an orthographic main camera and 2 under a perspective one;
		// Update keeps this in step afterwards.
		if (Camera.main.orthographic)
		{
			this.labObj.limitPXType = 0;
			this.labObj.limitPYType = 0;
			this.labObj.limitPZType = 0;
		}
		else
		{
			this.labObj.limitPXType = 2;
			this.labObj.limitPYType = 2;
			this.labObj.limitPZType = 2;
		}
		// The allowed box is the desktop shrunk by 1 on x, 1.25 on z, 2 at the bottom and 1 at the
		// top, e.g. desktopMin (-5,0,-3) gives (-4,2,-1.75).
		this.labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		this.labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		this.labObj.limitEXType = 0;
		this.labObj.limitEYType = 0;
		this.labObj.limitEZType = 0;
		this.labObj.x0 = base.gameObject.transform.position.x;
		this.labObj.y0 = base.gameObject.transform.position.y;
		this.labObj.z0 = base.gameObject.transform.position.z;
		this.labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		this.labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		this.labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		// Scale axes map x to dLength, y to dWidth and z to dHeight; PreparObjDatasForRun relies
		// on the same mapping.
		this.labObj.dLength0 = base.gameObject.transform.localScale.x;
		this.labObj.dWidth0 = base.gameObject.transform.localScale.y;
		this.labObj.dHeight0 = base.gameObject.transform.localScale.z;
		this.labObj.isMenuEnable = true;
		this.labObj.labMenu = new LabMenu();
		this.labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		// iCount must equal the length of both menu arrays.
		this.labObj.labMenu.iCount = 2;
		this.labObj.labMenu.strMenu = new string[2];
		this.labObj.labMenu.iMenuState = new int[2];
		this.labObj.labMenu.isShowing = false;
		this.labObj.labMenu.strMenu[0] = "访问页面";
		this.labObj.labMenu.iMenuState[0] = 2;
		this.labObj.labMenu.strMenu[1] = "摆动设置";
		this.labObj.labMenu.iMenuState[1] = 2;
		this.labObj.settingDialogName = "SettingDialog";
		// Registered only after the name search, so the object never compares against itself in
		// the list.
		Lab3D.labObjs.Add(this.labObj);
	}

	private void Start()
	{
		// Runs first so x, y, z and rx, ry, rz hold values before they are written out as variable
		// initial values.
		this.PreparObjDatasForRun();
		LabProgram.BL bl = new LabProgram.BL();
		// Variable names are the display name plus an axis suffix and a trailing dot; they are
		// fixed here and ApplyPropertyPanel does not rename them.
		bl.name = this.labObj.showName + ".X.";
		bl.strType = string.Empty;
		bl.strNote = "初始摇摆起始位置";
		bl.strInitValue = this.labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".Y.";
		bl.strType = string.Empty;
		bl.strNote = "初始摇摆高度";
		bl.strInitValue = this.labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".Z.";
		bl.strType = string.Empty;
		bl.strNote = "初始摇摆距离";
		bl.strInitValue = this.labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".rx.";
		bl.strType = string.Empty;
		bl.strNote = "摇摆状态初始X轴整周旋转欧拉角";
		bl.strInitValue = this.labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".ry.";
		bl.strType = string.Empty;
		bl.strNote = "摇摆状态初始Y轴整周旋转欧拉角";
		bl.strInitValue = this.labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".rz.";
		bl.strType = string.Empty;
		bl.strNote = "摇摆状态初始Z轴整周旋转欧拉角";
		bl.strInitValue = this.labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

	private void Update()
	{
		this.DealObjDatasInUpdate_RuningAndPause();
		// Is2D and Is3D act as edge triggers: both start true, so the first frame sets the types
		// for the current camera, and afterwards a branch runs only when the camera mode changes.
		if (Camera.main.orthographic)
		{
			if (this.Is2D)
			{
				this.labObj.limitPXType = 0;
				this.labObj.limitPYType = 0;
				this.labObj.limitPZType = 0;
				this.Is3D = true;
				this.Is2D = false;
			}
		}
		else if (this.Is3D)
		{
			this.labObj.limitPXType = 2;
			this.labObj.limitPYType = 2;
			this.labObj.limitPZType = 2;
			this.Is3D = false;
			this.Is2D = true;
		}
		// Called every frame after the limit types are settled.
		Lab3D.FixPosition(this.labObj);
		Lab3D.FixVelocity(this.labObj);
	}

	/// <summary>
	/// Restores rotation, then scale, then position from the stored doubles, casting each to float
	/// for the transform.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
		base.gameObject.transform.eulerAngles = new Vector3((float)this.labObj.rx, (float)this.labObj.ry, (float)this.labObj.rz);
		this.labObj.dLength = this.labObj.dLength0;
		this.labObj.dWidth = this.labObj.dWidth0;
		this.labObj.dHeight = this.labObj.dHeight0;
		base.gameObject.transform.localScale = new Vector3((float)this.labObj.dLength, (float)this.labObj.dWidth, (float)this.labObj.dHeight);
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		base.gameObject.transform.position = new Vector3((float)this.labObj.x, (float)this.labObj.y, (float)this.labObj.z);
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Copies the live pose into the initial values each frame, so moving the object in the
		// scene changes what PreparObjDatasForRun and the property panel use; scale is not copied
		// back.
		this.labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		this.labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		this.labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		this.labObj.x0 = base.gameObject.transform.position.x;
		this.labObj.y0 = base.gameObject.transform.position.y;
		this.labObj.z0 = base.gameObject.transform.position.z;
	}

	private void SetPropertyPanel()
	{
		// Rows built here are, in order: 0 heading, 1 name, 2 divider, 3 heading, 4-6 x0/y0/z0, 7
		// heading, 8-10 rx0/ry0/rz0.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "基本属性";
		propertySet.strType = "label";
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "名称";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "s";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = this.labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = "line";
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "位置";
		propertySet.strType = "label";
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "初始摇摆起始位置";
		propertySet.strEnd = "m";
		propertySet.strType = "d";
		propertySet.strPlaceholder = string.Empty;
		// The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
		// already rounded to that format.
		propertySet.dProperty = double.Parse(this.labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		// Inclusive bounds: x in [-1, 1], y in [0, 1], z in [-0.75, 0.75], each angle in [-360,
		// 360].
		propertySet.isdMinMax = true;
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "初始摇摆高度";
		propertySet.strEnd = "m";
		propertySet.strType = "d";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "初始摇摆距离";
		propertySet.strEnd = "m";
		propertySet.strType = "d";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.z0.ToString(Lab3D.strNumberRule));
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
		propertySet.strType = "label";
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "摇摆状态初始X轴整周旋转欧拉角";
		propertySet.strEnd = "°";
		propertySet.strType = "d";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "摇摆状态初始Y轴整周旋转欧拉角";
		propertySet.strEnd = "°";
		propertySet.strType = "d";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "摇摆状态初始Z轴整周旋转欧拉角";
		propertySet.strEnd = "°";
		propertySet.strType = "d";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}

	private void ApplyPropertyPanel()
	{
		// Index walk matching SetPropertyPanel: skip 0, read name at 1, skip 2 and 3, read 4 to 6,
		// skip 7, read 8 to 10.
		int row = 0;
		row++;
		this.labObj.showName = Lab3D.propertySets[row++].strProperty;
		row++;
		row++;
		this.labObj.x0 = Lab3D.propertySets[row++].dProperty;
		this.labObj.y0 = Lab3D.propertySets[row++].dProperty;
		this.labObj.z0 = Lab3D.propertySets[row++].dProperty;
		row++;
		this.labObj.rx0 = Lab3D.propertySets[row++].dProperty;
		this.labObj.ry0 = Lab3D.propertySets[row++].dProperty;
		this.labObj.rz0 = Lab3D.propertySets[row++].dProperty;
		// Pushes the edited values onto the transform straight away.
		this.PreparObjDatasForRun();
	}

	/// <summary>
	/// Together with Is3D, starts true so that the first Update applies limits for whichever camera
	/// mode is active.
	/// </summary>
	private bool Is2D = true;

	private bool Is3D = true;

	/// <summary>
	/// Created in Awake; every other method assumes it exists.
	/// </summary>
	private LabObjectOptics labObj;
}
