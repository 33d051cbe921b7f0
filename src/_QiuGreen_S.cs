/*
 * Registers the attached GameObject as a lab object. Awake builds a LabObjectOptics record with a
 * unique display name, placement limits tied to the desktop bounds, a green color and a two-entry
 * menu, then adds it to Lab3D.labObjs. Start restores the transform from the stored starting
 * values and adds six named position and rotation values to LabProgram.BLs. Each frame, Update
 * copies the live transform back into the starting fields, switches the position limit types when
 * the main camera changes between orthographic and perspective, and then calls Lab3D's position
 * and velocity fixing. SetPropertyPanel fills Lab3D.propertySets with rows for name, color,
 * position and rotation, and ApplyPropertyPanel reads those rows back by fixed index before
 * reapplying them to the transform.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;

public class _QiuGreen_S : MonoBehaviour
{
	private GameObject SP;

	/// <summary>
	/// Is2D and Is3D mark which projection switch Update still has to apply. Both start true, so
	/// the first frame applies whichever mode is active, and each branch clears its own flag and
	/// sets the other.
	/// </summary>
	private bool Is2D = true;

	private bool Is3D = true;

	/// <summary>
	/// This record is shared with Lab3D.labObjs. Every method here reads or writes it, and the
	/// transform is synced from its fields.
	/// </summary>
	private LabObjectOptics labObj;

	private void Awake()
	{
		// Looks up a child of this GameObject by name. PreparObjDatasForRun later colors that
		// child's MeshRenderer, so the child must exist and carry one.
		SP = Lab3D.GetChildGameObjectByName(base.gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28962));
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// Post-increment: the GameObject name uses the counter's old value and the counter moves
		// on, so ObjNameNO 5 gives a name ending in 5 and leaves the counter at 6.
		base.gameObject.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29070) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;
		int nameOffset = 0;
		bool isNameTaken;
		// Tries display names from the new counter value upward until no other registered object
		// uses one. With counter 6 and a name ending in 6 already taken, the scan restarts with
		// offset 1 and tests 7, so the final name has been checked against every entry.
		do
		{
			labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28998) + (Lab3D.ObjNameNO + nameOffset);
			isNameTaken = false;
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
				{
					nameOffset++;
					isNameTaken = true;
					break;
				}
			}
		}
		while (isNameTaken);
		labObj.parentName = string.Empty;
		labObj.prefabName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29092);
		labObj.type = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29130);
		labObj.iSelectOrder = 0;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// Uses limit type 0 for an orthographic camera and 2 for perspective. Update keeps this in
		// step when the camera mode later changes.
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
		// Keeps a margin inside the desktop bounds. With desktopMin (-2,0,-2) and desktopMax
		// (2,4,2), the box runs x -1..1, y 2.025..3 and z -0.75..0.75.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.025f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.colorDates.Add(new Color(0f, 1f, 0f));
		// The x0..dHeight0 fields hold the starting pose. Scale x, y and z map to length, width
		// and height, and PreparObjDatasForRun writes them back in that same order.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = base.gameObject.transform.localScale.x;
		labObj.dWidth0 = base.gameObject.transform.localScale.y;
		labObj.dHeight0 = base.gameObject.transform.localScale.z;
		labObj.isMenuEnable = true;
		// Sets up two menu entries, both with state 2. iCount and both arrays must stay the same
		// length.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);
		// The record is added only after every field is set, so the name scan above compares only
		// against other objects.
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		// Runs first so x..rz hold the starting pose before they become the initial value strings
		// below.
		PreparObjDatasForRun();
		// Six entries follow, one each for x, y, z, rx, ry and rz. Each name is the display name
		// plus a suffix, and each current value starts equal to its initial one. The names use
		// showName as it is at Start, so a later rename through the property panel leaves them
		// unchanged.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	private void Update()
	{
		// Runs first so the starting fields follow the object wherever it was moved. The property
		// panel and a later reset read those fields.
		DealObjDatasInUpdate_RuningAndPause();
		// Each branch fires once per change of projection. The flags stop it from rewriting the
		// limit types every frame.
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
		// Called after the limit types are updated so both calls see this frame's projection mode.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	public virtual void PreparObjDatasForRun()
	{
		// Resets the working pose from the starting fields and pushes it to the transform. The
		// values are cast to float for Unity's Vector3.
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
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// Reading material gives this renderer its own material instance, so the color change
		// stays on this object.
		SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Captures only position and rotation. The scale fields keep the values set in Awake.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
	}

	private void SetPropertyPanel()
	{
		// The row order here is fixed because ApplyPropertyPanel reads by index: 0 header, 1 name,
		// 2 color, 3-7 five rows of one type, 8 header, 9-11 position, 12 header, 13-15 rotation.
		// Adding or moving a row means updating both methods.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
		propertySet.strEnd = string.Empty;
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29058);
		propertySet.strEnd = string.Empty;
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12482);
		propertySet.colProperty = labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		// Formatting with Lab3D.strNumberRule and then parsing rounds the shown value to that
		// rule's precision before editing.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// The position rows accept inclusive ranges: x -1..1, y 0..1 and z -0.75..0.75.
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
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
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// The rotation rows accept -360 to 360 inclusive, and their values start from eulerAngles,
		// which Unity reports in 0..360.
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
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
		// row walks the same order SetPropertyPanel built. The bare increments skip the headers
		// and the five rows that are not read here, so x0 comes from row 9 and rx0 from row 13.
		int row = 0;
		row++;
		labObj.showName = Lab3D.propertySets[row++].strProperty;
		labObj.colorDates[0] = Lab3D.propertySets[row++].colProperty;
		row++;
		row++;
		row++;
		row++;
		row++;
		row++;
		labObj.x0 = Lab3D.propertySets[row++].dProperty;
		labObj.y0 = Lab3D.propertySets[row++].dProperty;
		labObj.z0 = Lab3D.propertySets[row++].dProperty;
		row++;
		labObj.rx0 = Lab3D.propertySets[row++].dProperty;
		labObj.ry0 = Lab3D.propertySets[row++].dProperty;
		labObj.rz0 = Lab3D.propertySets[row++].dProperty;
		// Reapplies the edited starting pose and color to the transform and the child's material
		// right away.
		PreparObjDatasForRun();
	}
}
