/*
 * Draws a summed k·q/r potential onto a 512×512 texture shown on a front and a back quad,
 * colouring each texel by where its potential falls inside a repeating interval, so bands of equal
 * potential appear. Awake registers the object with Lab3D, and Start publishes its values as
 * program variables. Each frame, Update copies the transform into the object's initial values
 * while iPlayStation is 0, or into its current values while it is 1 or 2, then pushes those values
 * back to the variables. When position, rotation, quad scale or colour change, Update raises the
 * shared NewtonCommon.isNeedRefreshDSM flag, and LateUpdate answers with a coarse redraw followed
 * by seven refining passes, one per frame. WriteBLToObj and the property-panel pair feed edited
 * values back in.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// gmeBody, used throughout, comes from the base class; Awake and Start call their base versions
/// first, while Update calls base.Update only after its change check.
/// </summary>
public class _DengShiMian_S : _CubeArea2D_S
{
	/// <summary>
	/// Front quad that shows the texture; Refresh uses its transform to turn texel coordinates into
	/// world points, and Update watches its local scale.
	/// </summary>
	public GameObject gmeQuad;

	/// <summary>
	/// Gets the same texture as gmeQuad, so both faces always show the same image.
	/// </summary>
	public GameObject gmeQuadBack;

	/// <summary>
	/// Created once in Start and rewritten in place by every Refresh.
	/// </summary>
	private Texture2D texture2D;

	/// <summary>
	/// Record registered in Lab3D.labObjs; it holds both the initial values (x0, dLength0, …) and
	/// the current ones (x, dLength, …).
	/// </summary>
	public LabObjectNewton labObj;

	/// <summary>
	/// Last-seen position; together with the next three fields it lets Update detect any change
	/// since the previous frame.
	/// </summary>
	private Vector3 vctOldPosition;

	private Vector3 vctOldEulerAngles;

	private Vector3 vctOldLocalScale;

	private Color vctOldColor;

	/// <summary>
	/// Which of the eight sampling patterns Refresh uses next; 0 means the coarse pass, and
	/// LateUpdate stops refining once it returns to 0.
	/// </summary>
	private int iStep;

	/// <summary>
	/// Maps RefreshBL's variable suffixes to switch cases; built on first use and, being static,
	/// shared by every instance.
	/// </summary>
	private static Dictionary<string, int> ep;

	/// <summary>
	/// Same idea for WriteBLToObj, but with its own numbering, so case numbers differ from those in
	/// ep.
	/// </summary>
	private static Dictionary<string, int> eq;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Awake()
	{
		base.Awake();
		labObj = new LabObjectNewton();
		labObj.gmeObj = base.gameObject;
		// The counter is read and then incremented: if ObjNameNO was 3, the object becomes "E53"
		// and ObjNameNO becomes 4.
		base.gameObject.name = "E5" + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;
		int clashCount = 0;
		// ObjNameNO - 1 recovers the number just used, so the first candidate for that example is
		// "Distribution3".
		labObj.showName = "Distribution" + (Lab3D.ObjNameNO - 1 + clashCount);
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				clashCount++;
				labObj.showName = "Distribution" + (Lab3D.ObjNameNO - 1 + clashCount);
				// Setting i to -1 restarts the scan after the loop's i++, so each new candidate is
				// checked against every object again; with "Distribution3" and "Distribution4"
				// both taken, the loop settles on "Distribution5".
				i = -1;
			}
		}
		labObj.parentName = string.Empty;
		labObj.prefabName = "E5";
		labObj.type = "E5";
		// Refresh only sums sources of type 1100 or 100 to 130, so an object of this type never
		// adds to the potential it draws.
		labObj.iNewtonType = 1190;
		labObj.iSelectOrder = 1;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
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
		labObj.colObject = new Color(1f, 1f, 1f, 1f);
		labObj.fMetallic = 0f;
		labObj.fSmoothness = 0f;
		labObj.strAlbedo = "";
		labObj.strNormalMap = string.Empty;
		labObj.strHeightMap = string.Empty;
		labObj.fHeightMapLevel = 0f;
		labObj.colEmission = new Color(0f, 0f, 0f);
		labObj.fEmissionLevel = 0f;
		labObj.InitNewtonObject(base.gameObject);
		// Lab-unit length and width are the body's x and y scale multiplied by
		// NewtonCommon.dScale.
		labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dWidth0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		// Entry 0 is the band interval i, default 5: dNewtonDatas0 holds the value restored while
		// stopped, and dNewtonDatas holds the working copy that Refresh divides by.
		labObj.dNewtonDatas0.Add(5.0);
		labObj.dNewtonDatas.Add(5.0);
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "Lock position and rotate";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "Lock position and rotate";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = "DengShiMianSetting";
		// Registration comes last, after the display name has been settled.
		Lab3D.labObjs.Add(labObj);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		// Copying initial values into current ones first makes every variable below start from the
		// values the object will run with.
		PreparObjDatasForRun();
		LabProgram.BL item = new LabProgram.BL();
		// Each variable is named showName plus an underscore and a suffix; RefreshBL and
		// WriteBLToObj key on these same suffixes.
		item.name = labObj.showName + "_i";
		item.strType = string.Empty;
		item.strNote = "i";
		item.strInitValue = labObj.dNewtonDatas[0].ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_X";
		item.strType = string.Empty;
		item.strNote = "X";
		item.strInitValue = labObj.x.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Y";
		item.strType = string.Empty;
		item.strNote = "Y";
		item.strInitValue = labObj.y.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Z";
		item.strType = string.Empty;
		item.strNote = "Z";
		item.strInitValue = labObj.z.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Rx";
		item.strType = string.Empty;
		item.strNote = "Rotation around X axis";
		item.strInitValue = labObj.rx.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Ry";
		item.strType = string.Empty;
		item.strNote = "Rotation around Y axis";
		item.strInitValue = labObj.ry.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Rz";
		item.strType = string.Empty;
		item.strNote = "Rotation around Z axis";
		item.strInitValue = labObj.rz.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Length";
		item.strType = string.Empty;
		item.strNote = "Length";
		item.strInitValue = labObj.dLength.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Width";
		item.strType = string.Empty;
		item.strNote = "Width";
		item.strInitValue = labObj.dWidth.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Enable";
		item.strType = string.Empty;
		item.strNote = "Enable";
		// Booleans are published as the strings TRUE or NOTRUE.
		item.strInitValue = ((!labObj.isEnable) ? "NOTRUE" : "TRUE");
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + "_Visible";
		item.strType = string.Empty;
		item.strNote = "Visible";
		item.strInitValue = ((!labObj.isVisible) ? "NOTRUE" : "TRUE");
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		// 512 texels per side, matching the 128 blocks of 4 texels that Refresh walks.
		texture2D = new Texture2D(512, 512);
		texture2D.filterMode = FilterMode.Trilinear;
		// Both materials receive the same texture object, so one Apply in Refresh updates both
		// faces.
		gmeQuad.GetComponent<MeshRenderer>().material.SetTexture("_UnlitColorMap", texture2D);
		gmeQuadBack.GetComponent<MeshRenderer>().material.SetTexture("_UnlitColorMap", texture2D);
		if (labObj.isVisible)
		{
			gmeBody.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeBody.GetComponent<MeshRenderer>().enabled = false;
		}
		// Runs the coarse pass now, then leaves iStep at 1 so LateUpdate refines the image over
		// the next seven frames.
		iStep = 0;
		Refresh();
		iStep++;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Update()
	{
		// The scale compared is gmeQuad's, not gmeBody's, because Refresh maps texels through
		// gmeQuad's transform.
		if (vctOldPosition != base.gameObject.transform.position || vctOldLocalScale != gmeQuad.transform.localScale || vctOldEulerAngles != base.gameObject.transform.eulerAngles || vctOldColor != labObj.colObject)
		{
			// Static flag read by LateUpdate, so a change here restarts the redraw from the coarse
			// pass.
			NewtonCommon.isNeedRefreshDSM = true;
			vctOldPosition = base.gameObject.transform.position;
			vctOldLocalScale = gmeQuad.transform.localScale;
			vctOldEulerAngles = base.gameObject.transform.eulerAngles;
			vctOldColor = labObj.colObject;
		}
		base.Update();
		// Play state 0 writes the initial values; 1 and 2 write the current ones; any other value
		// writes neither.
		if (Lab3D.iPlayStation == 0)
		{
			DealObjDatasInUpdate_Stop();
		}
		else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
		{
			DealObjDatasInUpdate_RuningAndPause();
		}
		if (Lab3D.iPlayStation == 0)
		{
			// While stopped, the values just captured are copied to the current ones and written
			// back to the transform, so both sets stay equal during editing.
			PreparObjDatasForRun();
		}
		// Runs every frame, so program variables always reflect the latest values.
		RefreshBL();
		if (labObj.isVisible)
		{
			gmeBody.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeBody.GetComponent<MeshRenderer>().enabled = false;
		}
		// A disabled object keeps its collider as a trigger instead of a solid collider.
		if (labObj.isEnable)
		{
			gmeBody.GetComponent<BoxCollider>().isTrigger = false;
		}
		else
		{
			gmeBody.GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_Stop()
	{
		// Scene units become lab units by multiplying by dScale; rotations are copied in degrees
		// unchanged.
		labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
		labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
		labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dWidth0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Same conversion as DealObjDatasInUpdate_Stop, but into the current values, leaving the
		// initial ones untouched.
		labObj.x = base.transform.position.x * NewtonCommon.dScale;
		labObj.y = base.transform.position.y * NewtonCommon.dScale;
		labObj.z = base.transform.position.z * NewtonCommon.dScale;
		labObj.rx = base.gameObject.transform.eulerAngles.x;
		labObj.ry = base.gameObject.transform.eulerAngles.y;
		labObj.rz = base.gameObject.transform.eulerAngles.z;
		labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dWidth = gmeBody.transform.localScale.y * NewtonCommon.dScale;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		// Resets the band interval to its initial value as well, so a change made while running is
		// undone on the next stop.
		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
		labObj.dLength = labObj.dLength0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dHeight = labObj.dHeight0;
		// Dividing by dScale converts lab units back into scene units before writing the
		// transform.
		base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
		base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// The body keeps a near-zero z thickness of 0.0001.
		gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale), 0.0001f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void RefreshBL()
	{
		foreach (LabProgram.BL item in LabProgram.BLs)
		{
			// Variables without an underscore cannot belong to any object and are skipped.
			if (!item.name.Contains("_"))
			{
				continue;
			}
			// Names are split at the first underscore: for "Distribution3_Rx" the prefix is
			// "Distribution3" and must equal this object's show name.
			if (item.name.Substring(0, item.name.IndexOf("_")) != labObj.showName)
			{
				continue;
			}
			int underscoreIndex = item.name.IndexOf("_");
			// The suffix keeps its underscore ("_Rx"), matching the keys in ep.
			string suffix = item.name.Substring(item.name.IndexOf("_"), item.name.Length - underscoreIndex);
			// The time stamp is set on every matched item, even one whose suffix is not in the
			// table.
			item.dLabTime = NewtonCommon.dNewtonTimeNow;
			if (ep == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
				dictionary.Add("_i", 0);
				dictionary.Add("_X", 1);
				dictionary.Add("_Y", 2);
				dictionary.Add("_Z", 3);
				dictionary.Add("_Rx", 4);
				dictionary.Add("_Ry", 5);
				dictionary.Add("_Rz", 6);
				dictionary.Add("_Length", 7);
				dictionary.Add("_Width", 8);
				dictionary.Add("_Enable", 9);
				dictionary.Add("_Visible", 10);
				ep = dictionary;
			}
			int value;
			// Unknown suffixes leave strValue unchanged.
			if (!ep.TryGetValue(suffix, out value))
			{
				continue;
			}
			switch (value)
			{
			case 0:
				item.strValue = labObj.dNewtonDatas[0].ToString();
				break;
			case 1:
				item.strValue = labObj.x.ToString();
				break;
			case 2:
				item.strValue = labObj.y.ToString();
				break;
			case 3:
				item.strValue = labObj.z.ToString();
				break;
			case 4:
				item.strValue = labObj.rx.ToString();
				break;
			case 5:
				item.strValue = labObj.ry.ToString();
				break;
			case 6:
				item.strValue = labObj.rz.ToString();
				break;
			case 7:
				item.strValue = labObj.dLength.ToString();
				break;
			case 8:
				item.strValue = labObj.dWidth.ToString();
				break;
			case 9:
				item.strValue = ((!labObj.isEnable) ? "NOTRUE" : "TRUE");
				break;
			case 10:
				item.strValue = ((!labObj.isVisible) ? "NOTRUE" : "TRUE");
				break;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		// The caller passes the bare suffix ("Rx"); adding the underscore matches the keys in eq.
		strSubBL = "_" + strSubBL;
		// Forces Update's scale comparison to fail on the next frame, which raises the refresh
		// flag.
		vctOldLocalScale = Vector3.zero;
		if (eq == null)
		{
			Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
			dictionary.Add("_Enable", 0);
			dictionary.Add("_Visible", 1);
			dictionary.Add("_i", 2);
			dictionary.Add("_X", 3);
			dictionary.Add("_Y", 4);
			dictionary.Add("_Z", 5);
			dictionary.Add("_Rx", 6);
			dictionary.Add("_Ry", 7);
			dictionary.Add("_Rz", 8);
			dictionary.Add("_Length", 9);
			dictionary.Add("_Width", 10);
			eq = dictionary;
		}
		int value;
		if (!eq.TryGetValue(strSubBL, out value))
		{
			return;
		}
		switch (value)
		{
		case 0:
			// float.Parse throws on text that is not a number; at or above 0.5 counts as true, so
			// "1" enables and "0.4" disables.
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
			{
				labObj.isEnable = true;
			}
			else
			{
				labObj.isEnable = false;
			}
			break;
		case 1:
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
			{
				labObj.isVisible = true;
			}
			else
			{
				labObj.isVisible = false;
			}
			break;
		case 2:
			labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp);
			// While running or paused only the current value changes and the texture is redrawn;
			// while stopped the value also becomes the initial value and is applied to the
			// transform.
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
				PreparObjDatasForRun();
			}
			break;
		case 3:
			labObj.x = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.x0 = labObj.x;
				PreparObjDatasForRun();
			}
			break;
		case 4:
			labObj.y = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.y0 = labObj.y;
				PreparObjDatasForRun();
			}
			break;
		case 5:
			labObj.z = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.z0 = labObj.z;
				PreparObjDatasForRun();
			}
			break;
		case 6:
			labObj.rx = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.rx0 = labObj.rx;
				PreparObjDatasForRun();
			}
			break;
		case 7:
			labObj.ry = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.ry0 = labObj.ry;
				PreparObjDatasForRun();
			}
			break;
		case 8:
			labObj.rz = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.rz0 = labObj.rz;
				PreparObjDatasForRun();
			}
			break;
		case 9:
			labObj.dLength = float.Parse(LabProgram.strValue_tmp);
			// Negative sizes are clamped to zero: "-3" gives a length of 0.
			if (labObj.dLength < 0.0)
			{
				labObj.dLength = 0.0;
			}
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.dLength0 = labObj.dLength;
				PreparObjDatasForRun();
			}
			break;
		case 10:
			labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
			if (labObj.dWidth < 0.0)
			{
				labObj.dWidth = 0.0;
			}
			if (Lab3D.iPlayStation != 0)
			{
				Refresh();
			}
			else
			{
				labObj.dWidth0 = labObj.dWidth;
				PreparObjDatasForRun();
			}
			break;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// While the flag is set, every frame restarts at the coarse pass and then leaves iStep at
		// 1.
		if (NewtonCommon.isNeedRefreshDSM)
		{
			iStep = 0;
			Refresh();
			iStep++;
		}
		else if (iStep != 0)
		{
			// Refinement continues only while a cycle is in progress; iStep 0 means the image is
			// already complete.
			Refresh();
			iStep++;
			// After pattern 7 has run, iStep reaches 8 and is reset to 0, which ends refinement
			// until the flag is set again.
			if (iStep == 8)
			{
				iStep = 0;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Refresh()
	{
		// 0.001953125 is 1/512, one texel's width in quad-local units.
		float texelSize = 0.001953125f;
		// Walks 128×128 blocks of 4×4 texels; each call evaluates exactly two texels per block,
		// 32768 potentials in all.
		for (int i = 0; i < 128; i++)
		{
			for (int j = 0; j < 128; j++)
			{
				int x1 = 0;
				int y1 = 0;
				int x2 = 0;
				int y2 = 0;
				// Across iStep 0 to 7 the two offsets cover all 16 positions of a block exactly
				// once, for example (0,0) and (2,2) at step 0 and (1,0) and (3,2) at step 7.
				switch (iStep)
				{
				case 0:
					x1 = i * 4;
					y1 = j * 4;
					x2 = i * 4 + 2;
					y2 = j * 4 + 2;
					break;
				case 1:
					x1 = i * 4;
					y1 = j * 4 + 2;
					x2 = i * 4 + 2;
					y2 = j * 4;
					break;
				case 2:
					x1 = i * 4 + 1;
					y1 = j * 4 + 1;
					x2 = i * 4 + 3;
					y2 = j * 4 + 3;
					break;
				case 3:
					x1 = i * 4 + 1;
					y1 = j * 4 + 3;
					x2 = i * 4 + 3;
					y2 = j * 4 + 1;
					break;
				case 4:
					x1 = i * 4;
					y1 = j * 4 + 1;
					x2 = i * 4 + 2;
					y2 = j * 4 + 3;
					break;
				case 5:
					x1 = i * 4;
					y1 = j * 4 + 3;
					x2 = i * 4 + 2;
					y2 = j * 4 + 1;
					break;
				case 6:
					x1 = i * 4 + 1;
					y1 = j * 4 + 2;
					x2 = i * 4 + 3;
					y2 = j * 4;
					break;
				case 7:
					x1 = i * 4 + 1;
					y1 = j * 4;
					x2 = i * 4 + 3;
					y2 = j * 4 + 2;
					break;
				}
				// Texel 0 maps to -0.5, texel 256 to 0 and texel 511 to about 0.498, a unit square
				// centred on the quad's origin, before conversion to a world point.
				Vector3 point = gmeQuad.transform.TransformPoint(new Vector3((x1 - 256f) * texelSize, (y1 - 256f) * texelSize, 0f));
				double potential = 0.0;
				foreach (LabObjectNewton newtonObject in NewtonCommon.labObjNewtons)
				{
					// Type 1100 objects contribute through dNewtonDatas[0] and types 100 to 130
					// through dE; a zero value is skipped, as is any other type.
					if (newtonObject.iNewtonType == 1100 && newtonObject.dNewtonDatas[0] != 0.0)
					{
						potential += NewtonCommon.dK * newtonObject.dNewtonDatas[0] / Vector3.Distance(point, newtonObject.gmeObj.transform.position);
					}
					else if (newtonObject.iNewtonType >= 100 && newtonObject.iNewtonType <= 130 && newtonObject.dE != 0.0)
					{
						potential += NewtonCommon.dK * newtonObject.dE / Vector3.Distance(point, newtonObject.gmeObj.transform.position);
					}
				}
				// Keeps only the position inside one interval: with i = 5, a potential of 12 gives
				// 12 % 5 = 2, so 0.4; -12 gives -2, so again 0.4; the property panel gives i an
				// exclusive minimum of 0.
				potential = System.Math.Abs(potential % labObj.dNewtonDatas[0] / labObj.dNewtonDatas[0]);
				// The band position scales both the object's colour and the alpha, so texels near
				// a multiple of i fade to transparent.
				Color color = new Color((float)potential * labObj.colObject.r, (float)potential * labObj.colObject.g, (float)potential * labObj.colObject.b, (float)potential);
				texture2D.SetPixel(x1, y1, color);
				// The coarse pass copies the (0,0) sample onto the block's two lower rows, so the
				// whole texture is filled after one call.
				if (iStep == 0)
				{
					texture2D.SetPixel(i * 4, j * 4 + 1, color);
					texture2D.SetPixel(i * 4 + 1, j * 4 + 1, color);
					texture2D.SetPixel(i * 4 + 1, j * 4, color);
					texture2D.SetPixel(i * 4 + 2, j * 4, color);
					texture2D.SetPixel(i * 4 + 3, j * 4, color);
					texture2D.SetPixel(i * 4 + 2, j * 4 + 1, color);
					texture2D.SetPixel(i * 4 + 3, j * 4 + 1, color);
				}
				point = gmeQuad.transform.TransformPoint(new Vector3((x2 - 256f) * texelSize, (y2 - 256f) * texelSize, 0f));
				potential = 0.0;
				foreach (LabObjectNewton newtonObject2 in NewtonCommon.labObjNewtons)
				{
					if (newtonObject2.iNewtonType == 1100 && newtonObject2.dNewtonDatas[0] != 0.0)
					{
						potential += NewtonCommon.dK * newtonObject2.dNewtonDatas[0] / Vector3.Distance(point, newtonObject2.gmeObj.transform.position);
					}
					else if (newtonObject2.iNewtonType >= 100 && newtonObject2.iNewtonType <= 130 && newtonObject2.dE != 0.0)
					{
						potential += NewtonCommon.dK * newtonObject2.dE / Vector3.Distance(point, newtonObject2.gmeObj.transform.position);
					}
				}
				potential = System.Math.Abs(potential % labObj.dNewtonDatas[0] / labObj.dNewtonDatas[0]);
				color = new Color((float)potential * labObj.colObject.r, (float)potential * labObj.colObject.g, (float)potential * labObj.colObject.b, (float)potential);
				texture2D.SetPixel(x2, y2, color);
				// The (2,2) sample fills the block's two upper rows, completing all 16 texels of
				// the block.
				if (iStep == 0)
				{
					texture2D.SetPixel(i * 4 + 2, j * 4 + 3, color);
					texture2D.SetPixel(i * 4 + 3, j * 4 + 2, color);
					texture2D.SetPixel(i * 4 + 3, j * 4 + 3, color);
					texture2D.SetPixel(i * 4, j * 4 + 2, color);
					texture2D.SetPixel(i * 4, j * 4 + 3, color);
					texture2D.SetPixel(i * 4 + 1, j * 4 + 2, color);
					texture2D.SetPixel(i * 4 + 1, j * 4 + 3, color);
				}
			}
		}
		// Pixels set above only appear on the quads after Apply uploads them.
		texture2D.Apply();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()
	{
		// Rows are added in a fixed order that ApplyPropertyPanel reads back by index; NB rows are
		// section headers.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 430f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasEnable = true;
		Lab3D.isPropertySetsFormHasVisible = true;
		Lab3D.isPropertySetsFormHasLockPosition = true;
		PropertySet item = new PropertySet();
		item.strName = string.Empty;
		item.strCenter = "Name";
		item.strType = "NB";
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Obj's name:";
		item.strEnd = string.Empty;
		item.strType = "S";
		item.strPlaceholder = string.Empty;
		item.strProperty = labObj.showName;
		item.isStrCannotEmpty = true;
		item.isNameOrder = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "i";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		// Formatting with strNumberRule and parsing back shows the value rounded to that rule.
		item.dProperty = double.Parse(labObj.dNewtonDatas0[0].ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		// The interval must be strictly greater than 0, since isdminInclude is false.
		item.isdMinMax = true;
		item.dmin = 0.0;
		item.isdminInclude = false;
		item.dmax = float.MaxValue;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = string.Empty;
		item.strCenter = "Color";
		item.strType = "NB";
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Color";
		item.strEnd = string.Empty;
		item.strType = "B";
		item.colProperty = labObj.colObject;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = string.Empty;
		item.strCenter = "Size";
		item.strType = "NB";
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Length";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -float.MaxValue;
		item.isdminInclude = true;
		item.dmax = float.MaxValue;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Width";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -float.MaxValue;
		item.isdminInclude = true;
		item.dmax = float.MaxValue;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = string.Empty;
		item.strCenter = "Lock position and rotate";
		item.strType = "NB";
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "X";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -float.MaxValue;
		item.isdminInclude = true;
		item.dmax = float.MaxValue;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Y";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -float.MaxValue;
		item.isdminInclude = true;
		item.dmax = float.MaxValue;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Z";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -float.MaxValue;
		item.isdminInclude = true;
		item.dmax = float.MaxValue;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = string.Empty;
		item.strCenter = "Rotation";
		item.strType = "NB";
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Rx";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		// Rotations are limited to -360 to 360 degrees, both ends included.
		item.dmin = -360.0;
		item.isdminInclude = true;
		item.dmax = 360.0;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Ry";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -360.0;
		item.isdminInclude = true;
		item.dmax = 360.0;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
		item = new PropertySet();
		item.strName = "Rz";
		item.strEnd = string.Empty;
		item.strType = "N";
		item.strPlaceholder = string.Empty;
		item.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		item.isStrCannotEmpty = true;
		item.isdMinMax = true;
		item.dmin = -360.0;
		item.isdminInclude = true;
		item.dmax = 360.0;
		item.isdmaxInclude = true;
		Lab3D.propertySets.Add(item);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// Each bare index++ skips a header row ("NB") that SetPropertyPanel inserted, so the index
		// stays aligned with the data rows.
		int index = 0;
		index++;
		// Row 1 is the name, row 2 the interval, row 4 the colour, rows 6 and 7 the size, rows 9
		// to 11 the position and rows 13 to 15 the rotation.
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		labObj.dNewtonDatas0[0] = Lab3D.propertySets[index++].dProperty;
		index++;
		labObj.colObject = Lab3D.propertySets[index++].colProperty;
		index++;
		labObj.dLength0 = Lab3D.propertySets[index++].dProperty;
		labObj.dWidth0 = Lab3D.propertySets[index++].dProperty;
		index++;
		labObj.x0 = Lab3D.propertySets[index++].dProperty;
		labObj.y0 = Lab3D.propertySets[index++].dProperty;
		labObj.z0 = Lab3D.propertySets[index++].dProperty;
		index++;
		labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		labObj.rz0 = Lab3D.propertySets[index++].dProperty;
		// Only the initial values are written here; while stopped, the next Update's
		// PreparObjDatasForRun copies them into the current ones.
		base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
		// This path sets the body's z scale to 0, while PreparObjDatasForRun uses 0.0001.
		gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale), 0f);
		// Forces Update to see a scale change on the next frame and raise the refresh flag, so the
		// texture is redrawn with the new colour and layout.
		vctOldLocalScale = Vector3.zero;
	}
}
