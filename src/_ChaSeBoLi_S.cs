/*
 * Wraps a lab object so it registers itself in the shared `Lab3D.labObjs` list and keeps its
 * Transform in step with that record. `Awake` captures the starting pose as baseline (`*0`)
 * fields, gives the object a unique display name, sets movement limits and adds it to the list.
 * `Start` copies the baseline into the live fields and publishes six initial values to
 * `LabProgram.BLs`. Each frame, `Update` copies the Transform back into the baseline and switches
 * the position-limit mode when the camera projection changes. `SetPropertyPanel` and
 * `ApplyPropertyPanel` share a fixed row order in `Lab3D.propertySets`.
 */
using UnityEngine;

public class _ChaSeBoLi_S : MonoBehaviour
{
	bool Is2D = false;
	bool Is3D = false;

	LabObjectOptics labObj;

	// Awake是此類別註冊後叫用之函式
	private void Awake()
	{
		labObj = new LabObjectOptics();

		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;

		labObj.gmeObj = base.gameObject;

		// Post-increment uses the counter before advancing it: with `ObjNameNO` at 5, the object
		// is named "OO自動指派_5" and the counter becomes 6, so the display name below starts from 6.
		base.gameObject.name = "OO自動指派_" + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;

		int a = 0;
		labObj.showName = "物件名稱" + (Lab3D.ObjNameNO + a);

		int i;
		// Whenever a clash bumps the suffix, `i = -1` restarts the scan, so the new name is
		// checked against every entry again. With entries "物件名稱6" and "物件名稱7", the name goes from
		// 6 to 7 to 8 before the loop ends.
		for (i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] == labObj) continue; // 依數列的特性此物件已在數列內，所以不用更改名稱
			if (labObj.showName == Lab3D.labObjs[i].showName) // 物件名稱重覆了，所以要重新編目，以保證不會重覆
			{
				a++;
				labObj.showName = "物件名稱" + (Lab3D.ObjNameNO + a);
				i = -1;
			}
		}

		// `iSelectOrder` 1 selects the move axis, as the existing comment notes.
		labObj.iSelectOrder = 1; // 移動軸

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20930);
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20890);
		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362); // 進入設定值編輯狀態
		labObj.parentName = string.Empty;

		labObj.isMenuEnable = true;

		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);
		labObj.labMenu.isShowing = false;
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
		labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iMenuState[1] = 2;

		//---
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;

		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;

		labObj.dLength0 = base.gameObject.transform.localScale.x;
		labObj.dHeight0 = base.gameObject.transform.localScale.y;
		labObj.dWidth0 = base.gameObject.transform.localScale.z;
		//---

		if (Camera.main.orthographic)
		{
			Is3D = true;
			labObj.limitPXType = 0; // 無制約
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;

			labObj.limitEXType = 0; // 無制約
			labObj.limitEYType = 0; // 無制約
			labObj.limitEZType = 0; // 無制約
		}
		else
		{
			Is2D = true;
			labObj.limitPXType = 2;
			labObj.limitPYType = 2; // y座標平行使用AxisRange
			labObj.limitPZType = 2; // z座標平行使用AxisRange

			labObj.limitEXType = 0; // 無制約
			labObj.limitEYType = 0; // 無制約
			labObj.limitEZType = 0; // 無制約
		}

		// The allowed box is the desktop bounds inset by 1 on x, 2 on y at the bottom but 1 at the
		// top, and 1.25 on z. For example, a desktopMin.x of -3 gives a minimum x of -2.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);

		// After this line the object is visible to the shared list that other objects' name checks
		// and `Lab3D` helpers scan.
		Lab3D.labObjs.Add(labObj); // 轉入工作數列
	}

	// Start is called before the first frame update
	private void Start()
	{
		// This must run first, because the entries below read the live `x`…`rz` fields that it
		// fills from the baseline.
		PreparObjDatasForRun();

		// 啟始說明文稿	
		LabProgram.BL bl = new LabProgram.BL();
		bl = new LabProgram.BL();
		// Six entries are added, for position and rotation only, each named from the display name
		// plus an axis label. Each `strValue` starts equal to its `strInitValue`.
		bl.name = labObj.showName + "-x位置";
		bl.strType = string.Empty;
		bl.strInitValue = (labObj.x).ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + "-y位置";
		bl.strType = string.Empty;
		bl.strInitValue = (labObj.y).ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + "-z位置";
		bl.strType = string.Empty;
		bl.strInitValue = (labObj.z).ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + "-x軸向";
		bl.strType = string.Empty;
		bl.strInitValue = (labObj.rx).ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + "-y軸向";
		bl.strType = string.Empty;
		bl.strInitValue = (labObj.ry).ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + "-z軸向";
		bl.strType = string.Empty;
		bl.strInitValue = (labObj.rz).ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
		LabProgram.BLs.Add(bl);
	}

	// Update is called once per frame
	private void Update()
	{
		// Copying the Transform into the baseline first means a later `PreparObjDatasForRun`
		// restores the pose the object was last moved to, not its spawn pose.
		DealObjDatasInUpdate_RuningAndPause();

		// The flag check writes the limit types only once per projection change, not every frame.
		// Only the position limits are switched here.
		if (Camera.main.orthographic)
		{
			if (Is2D)
			{
				labObj.limitPXType = 0; // 無制約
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

		// Runs after the limit types are updated, so `FixPosition` sees this frame's mode.
		Lab3D.FixPosition(labObj); // 確認物件是否在桌面上定義的移動範圍之內

		Lab3D.FixVelocity(labObj); // 確認物件是否超過定義的速率，若閃爍過多時，會再處理
	}

	// ITEM間傳送資訊的關鍵函式--------------------------------------------------------------

	// 按使用者需求准備要用的物件參數
	public virtual void PreparObjDatasForRun()
	{
		// The live values are reset from the baseline and then pushed to the Transform, with
		// doubles cast to float. Scale comes from `dLength0`/`dHeight0`/`dWidth0`, which are only
		// set in `Awake`.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		base.gameObject.transform.position = new Vector3((float)(labObj.x), (float)(labObj.y), (float)(labObj.z));
		base.gameObject.transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
		base.gameObject.transform.localScale = new Vector3((float)(labObj.dLength), (float)(labObj.dHeight), (float)(labObj.dWidth));
	}

	// 在進行中及暫停時要及時更新的參數庫
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Scale is not read back here, so the scale baseline keeps its `Awake` values.
		labObj.x0 = (double)(base.gameObject.transform.position.x);
		labObj.y0 = (double)(base.gameObject.transform.position.y);
		labObj.z0 = (double)(base.gameObject.transform.position.z);
		labObj.rx0 = (double)(base.gameObject.transform.eulerAngles.x);
		labObj.ry0 = (double)(base.gameObject.transform.eulerAngles.y);
		labObj.rz0 = (double)(base.gameObject.transform.eulerAngles.z);
	}

	// 物件參數更改視窗所需使用的資料結構新訂表頭，包括修改、下載及布林運算
	private void SetPropertyPanel()
	{
		// The list is rebuilt from scratch in a fixed order. Row 0 is a header, 1 is the name, 2
		// is a type-only row, 3 is a header, 4–6 are x/y/z position, 7 is a header and 8–10 are
		// x/y/z rotation. `ApplyPropertyPanel` reads by these indexes, so any change to the order
		// must be made in both methods.
		Lab3D.propertySets.Clear();

		// The panel rectangle is 450 by 356 and its content area is 300 high.
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);

		Lab3D.PropertyContentHeight = 300;

		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet = new PropertySet();

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
		propertySet.strProperty = labObj.showName;
		propertySet.strEnd = string.Empty;
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "中心　x位置" + "　";
		// Position rows carry inclusive ranges: x from -1 to 1, y from 0 to 1 and z from -0.75 to
		// 0.75. Rotation rows allow -360 to 360.
		propertySet.dmin = -1.0d;
		propertySet.dmax = 1.0d;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.isdMinMax = true;
		// The baseline is formatted with `Lab3D.strNumberRule` and then parsed back, so the field
		// starts with the value as that format renders it. The parse depends on the current
		// culture reading that text.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = "[ !=Null ]";
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "中心　y位置" + "　";
		propertySet.dmin = 0.0d;
		propertySet.dmax = 1.0d;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.isdMinMax = true;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = "[ !=Null ]";
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "中心　z位置" + "　";
		propertySet.dmin = -0.75d;
		propertySet.dmax = 0.75d;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.isdMinMax = true;
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = "[ !=Null ]";
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "中心　x軸向" + "　";
		propertySet.dmin = -360.0d;
		propertySet.dmax = 360.0d;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.isdMinMax = true;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = "[ !=Null ]";
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "中心　y軸向" + "　";
		propertySet.dmin = -360.0d;
		propertySet.dmax = 360.0d;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.isdMinMax = true;
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = "[ !=Null ]";
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "中心　z軸向" + "　";
		propertySet.dmin = -360.0d;
		propertySet.dmax = 360.0d;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.isdMinMax = true;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = "[ !=Null ]";
		propertySet.isStrCannotEmpty = true;
		propertySet.strPlaceholder = string.Empty;
		Lab3D.propertySets.Add(propertySet);
	}

	// 按使用者需求修改物件之參數項目
	private void ApplyPropertyPanel()
	{
		// Indexes are walked by hand. It skips 0, reads the name at 1, skips 2 and 3, reads 4–6,
		// skips 7 and reads 8–10, matching the row order built in `SetPropertyPanel`.
		int i = 0;
		i++;

		labObj.showName = Lab3D.propertySets[i++].strProperty;

		i++;
		i++;

		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;

		i++;

		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;

		// The edited baseline only reaches the Transform through this call.
		PreparObjDatasForRun();
	}

}
