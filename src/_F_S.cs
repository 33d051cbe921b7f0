/*
 * Registers a lab object in a shared scene registry and keeps its stored start pose in step with
 * its Unity transform. Awake fills a LabObjectOptics record with a unique display name, limits
 * taken from the desktop bounds and a two-entry menu, then adds it to Lab3D.labObjs. Start copies
 * the start pose into the current pose and adds six pose entries to LabProgram.BLs. Each frame,
 * Update copies the transform back into the start pose, switches the position limit types when the
 * camera projection changes, and passes the record to Lab3D. SetPropertyPanel and
 * ApplyPropertyPanel share Lab3D.propertySets by position, so the row order built by one is the
 * index order read by the other.
 */
using UnityEngine;

public class _F_S : MonoBehaviour
{
	/// <summary>
	/// Is2D and Is3D work as a pair of edge flags that Update checks and flips.
	/// </summary>
	private bool Is2D = true;

	private bool Is3D = true;

	/// <summary>
	/// The record shared with Lab3D.labObjs; every method here reads or writes it, so Awake must
	/// run first because it creates it.
	/// </summary>
	private LabObjectOptics labObj;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Awake()
	{
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// ObjNameNO is read and then incremented, so the game object name carries the old counter
		// and the display name below uses the new one; with the counter at 5, the name ends in 5
		// and the display name in 6.
		base.gameObject.name = StringTable.AiVF0Wc6T(22910) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;

		int suffix = 0;
		// The parentheses add suffix to the counter before string concatenation, so a suffix of 1
		// on counter 6 gives 7, not 61.
		labObj.showName = StringTable.AiVF0Wc6T(22920) + (Lab3D.ObjNameNO + suffix);
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				suffix++;
				labObj.showName = StringTable.AiVF0Wc6T(22920) + (Lab3D.ObjNameNO + suffix);
				// Setting i to -1 restarts the scan at 0 after the loop increment, so each new
				// candidate is checked against the whole list again; the loop ends only when no
				// other object shares the display name.
				i = -1;
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = StringTable.AiVF0Wc6T(22932);
		labObj.type = StringTable.AiVF0Wc6T(22956);
		labObj.iSelectOrder = 0;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		// This sets the starting limit types from the camera. Update changes them again on each
		// projection change, by the Is2D/Is3D flags.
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

		// The limits are the desktop box shrunk inward: 1 on each x side, 2 above the minimum y
		// and 1 below the maximum y, and 1.25 on each z side; a desktopMin.x of -5 gives a limit
		// of -4.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		Vector3 position = base.gameObject.transform.position;
		labObj.x0 = position.x;
		labObj.y0 = position.y;
		labObj.z0 = position.z;

		Vector3 eulerAngles = base.gameObject.transform.eulerAngles;
		labObj.rx0 = eulerAngles.x;
		labObj.ry0 = eulerAngles.y;
		labObj.rz0 = eulerAngles.z;

		Vector3 localScale = base.gameObject.transform.localScale;
		// Scale x is stored as length, z as width and y as height; PreparObjDatasForRun writes
		// them back in the order length, height, width, so the axes stay matched.
		labObj.dLength0 = localScale.x;
		labObj.dWidth0 = localScale.z;
		labObj.dHeight0 = localScale.y;

		labObj.isMenuEnable = true;
		// Both menu arrays are sized to iCount, which is 2, and both entries start with state 2.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = StringTable.AiVF0Wc6T(18184);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = StringTable.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = StringTable.AiVF0Wc6T(18362);

		// The record is added last, after all its fields are set, so other users of the list see
		// it complete.
		Lab3D.labObjs.Add(labObj);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		// This must run before the entries below, because it fills x through rz from the start
		// pose, and the entries read those values as their initial values.
		PreparObjDatasForRun();

		// Six entries follow, one for each position and rotation component. Each is named by the
		// display name plus a suffix, and its strValue starts equal to strInitValue; ToString uses
		// the current culture.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + StringTable.AiVF0Wc6T(18492);
		bL.strType = string.Empty;
		bL.strNote = StringTable.AiVF0Wc6T(18500);
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + StringTable.AiVF0Wc6T(18514);
		bL.strType = string.Empty;
		bL.strNote = StringTable.AiVF0Wc6T(18522);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + StringTable.AiVF0Wc6T(18536);
		bL.strType = string.Empty;
		bL.strNote = StringTable.AiVF0Wc6T(18544);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + StringTable.AiVF0Wc6T(18558);
		bL.strType = string.Empty;
		bL.strNote = StringTable.AiVF0Wc6T(18574);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + StringTable.AiVF0Wc6T(18590);
		bL.strType = string.Empty;
		bL.strNote = StringTable.AiVF0Wc6T(18606);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + StringTable.AiVF0Wc6T(18622);
		bL.strType = string.Empty;
		bL.strNote = StringTable.AiVF0Wc6T(18638);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
	{
		// This runs first so the start pose matches the transform, including any move made this
		// frame, before the limit types and the Lab3D calls act on the record.
		DealObjDatasInUpdate_RuningAndPause();

		// Is2D and Is3D both start true, so the branch for the current projection runs on the first
		// frame. Each branch flips the pair, making the next
		// switch of projection the only one handled.
		if (!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if (Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}

		// Called every frame, after the pose sync and the limit switch, with the updated record.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		// Resets the current pose and size from the stored start values, then pushes them to the
		// transform. The doubles are narrowed to float, so precision beyond float is lost on the
		// transform. ApplyPropertyPanel also calls this so that edited values take effect at once.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Only position and rotation are copied; scale is not synced, so dLength0 through dWidth0
		// keep their Awake values. Unity reports Euler angles in the range 0 to 360, so rx0
		// through rz0 fall in that range.
		Vector3 position = base.gameObject.transform.position;
		labObj.x0 = position.x;
		labObj.y0 = position.y;
		labObj.z0 = position.z;

		Vector3 eulerAngles = base.gameObject.transform.eulerAngles;
		labObj.rx0 = eulerAngles.x;
		labObj.ry0 = eulerAngles.y;
		labObj.rz0 = eulerAngles.z;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()
	{
		// Clears the shared list and rebuilds it in a fixed order of 11 rows: a header, the name,
		// a row with only a type, a header, x, y, z, another header, then rx, ry, rz.
		// ApplyPropertyPanel reads by these positions, so adding or moving a row here means
		// changing its index steps too.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.AiVF0Wc6T(18766);
		propertySet.strType = StringTable.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(18786);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.AiVF0Wc6T(12324);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = StringTable.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.AiVF0Wc6T(18880);
		propertySet.strType = StringTable.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(18900);
		propertySet.strEnd = StringTable.AiVF0Wc6T(18916);
		propertySet.strType = StringTable.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		// Formatting with Lab3D.strNumberRule and parsing back passes the value through that
		// format. double.Parse uses the current culture, so the formatted text must parse under it
		// or this throws FormatException.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// The position rows accept x from -1 to 1, y from 0 to 1 and z from -0.75 to 0.75, with
		// both ends included.
		propertySet.dmin = -1d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1d;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(18922);
		propertySet.strEnd = StringTable.AiVF0Wc6T(18916);
		propertySet.strType = StringTable.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1d;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(18938);
		propertySet.strEnd = StringTable.AiVF0Wc6T(18916);
		propertySet.strType = StringTable.AiVF0Wc6T(12354);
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
		propertySet.strCenter = StringTable.AiVF0Wc6T(18954);
		propertySet.strType = StringTable.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(18974);
		propertySet.strEnd = StringTable.AiVF0Wc6T(18988);
		propertySet.strType = StringTable.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// The rotation rows accept -360 to 360 inclusive, which covers the 0 to 360 values that
		// DealObjDatasInUpdate_RuningAndPause stores from the transform.
		propertySet.dmin = -360d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360d;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(18994);
		propertySet.strEnd = StringTable.AiVF0Wc6T(18988);
		propertySet.strType = StringTable.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360d;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.AiVF0Wc6T(19008);
		propertySet.strEnd = StringTable.AiVF0Wc6T(18988);
		propertySet.strType = StringTable.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360d;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360d;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// Trace of index: row 0 is skipped; the name is read from row 1 and index becomes 2; rows
		// 2 and 3 are skipped; x, y, z come from rows 4, 5, 6; row 7 is skipped; rx, ry, rz come
		// from rows 8, 9, 10.
		int index = 0;
		index++;
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		index++;
		index++;
		labObj.x0 = Lab3D.propertySets[index++].dProperty;
		labObj.y0 = Lab3D.propertySets[index++].dProperty;
		labObj.z0 = Lab3D.propertySets[index++].dProperty;
		index++;
		labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		labObj.rz0 = Lab3D.propertySets[index++].dProperty;
		// Pushes the edited start pose into the current pose and onto the transform, so the object
		// moves as soon as the panel is applied.
		PreparObjDatasForRun();
	}
}
