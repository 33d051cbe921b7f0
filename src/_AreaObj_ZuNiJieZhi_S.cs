/*
 * Keeps a scene object made of a scaled body, twelve outline line renderers and a highlight mesh
 * in step with its LabObjectNewton record, the program variables in LabProgram.BLs and the shared
 * property panel. Awake builds and registers the record, and Start publishes thirteen named
 * variables. Each Update moves numbers between the transform and the record, then copies the
 * record back into those variables. Most values are kept twice: fields ending in 0 hold the stored
 * starting setup and the plain fields hold the live state. While Lab3D.iPlayStation is 0, the live
 * values are reset from the starting ones every frame. WriteBLToObj applies one variable written
 * by a program, and SetPropertyPanel and ApplyPropertyPanel fill and read back Lab3D.propertySets
 * in one fixed order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds on _CubeArea_S, which supplies gmeBody (whose local scale is the object's size) and the
/// fMin_Scale fields. Unity calls Awake, then Start, then Update once per frame; Start relies on
/// the record that Awake has already built.
/// </summary>
public class _AreaObj_ZuNiJieZhi_S : _CubeArea_S
{
	/// <summary>
	/// This object's entry in Lab3D.labObjs, created in Awake. Every other method reads or writes
	/// its fields, so it must exist before Start or Update runs.
	/// </summary>
	public LabObjectNewton labObj;

	/// <summary>
	/// Body scale seen in the previous Update. A change on any axis triggers ReFreshArrow.
	/// </summary>
	Vector3 oldGmeBodyScale;

	/// <summary>
	/// The twelve edge objects each need a LineRenderer component. Start, Update and ReFreshArrow
	/// call GetComponent on them without a null check, so an edge that is not assigned makes those
	/// calls throw.
	/// </summary>
	public GameObject gmeEdgeXY1;

	public GameObject gmeEdgeXY2;

	public GameObject gmeEdgeXY3;

	public GameObject gmeEdgeXY4;

	public GameObject gmeEdgeXY_1;

	public GameObject gmeEdgeXY_2;

	public GameObject gmeEdgeXY_3;

	public GameObject gmeEdgeXY_4;

	public GameObject gmeEdgeYZ1;

	public GameObject gmeEdgeYZ2;

	public GameObject gmeEdgeYZ3;

	public GameObject gmeEdgeYZ4;

	/// <summary>
	/// Needs a MeshRenderer. Its enabled state follows labObj.isVisible together with the twelve
	/// edges.
	/// </summary>
	public GameObject gmeCubeHighLight;

	/// <summary>
	/// One-shot flag. Update clears it and then calls ReFreshArrow. Start sets it so the first
	/// Update recolours the edges.
	/// </summary>
	public bool isNeedRefreshArrow = false;

	public override void Awake()
	{
		base.Awake();
		// All three axes get a minimum of 0.1, written after base.Awake.
		fMin_Scale_X = 0.1f;
		fMin_Scale_Y = 0.1f;
		fMin_Scale_Z = 0.1f;

		labObj = new LabObjectNewton();
		labObj.gmeObj = gameObject;
		// The post-increment means the GameObject takes the current counter value and the counter
		// moves on. For example, a counter of 5 gives the GameObject name suffix 5 and leaves the
		// counter at 6.
		gameObject.name = "区域" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;

		int iNameAdd = 0;
		// ObjNameNO - 1 rebuilds the number the GameObject name just used. In the example above, 6
		// - 1 + 0 = 5, so showName starts with the same number.
		labObj.showName = "区域" + (Lab3D.ObjNameNO - 1 + iNameAdd).ToString();
		for (int ii = 0; ii < Lab3D.labObjs.Count; ii++)
		{
			if (Lab3D.labObjs[ii] != labObj)
			{
				if (labObj.showName == Lab3D.labObjs[ii].showName)
				{
					iNameAdd++;
					labObj.showName = "区域" + (Lab3D.ObjNameNO - 1 + iNameAdd).ToString();
					// After a clash, iNameAdd grows by one and the loop restarts at index 0 (ii
					// becomes 0 after the increment). The new candidate is therefore checked
					// against every entry again. If suffixes 5 and 6 are both taken, the scan
					// settles on 7.
					ii = -1;
				}
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = "coreunits/GroundPlane";
		labObj.type = "AreaObj_ZuNiJieZhi";

		labObj.iNewtonType = (Int32)NewtonType.树;

		labObj.iSelectOrder = 2;

		// Snapshot of the transform as placed when the object was created.
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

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

		labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);

		labObj.fMetallic = 0.0f;
		labObj.fSmoothness = 0.5f;
		labObj.strAlbedo = string.Empty;
		labObj.strNormalMap = string.Empty;
		labObj.strHeightMap = string.Empty;
		labObj.fHeightMapLevel = 0.0f;
		labObj.colEmission = new Color(0f, 0f, 0f);
		labObj.fEmissionLevel = 0.0f;

		// InitNewtonObject runs after the appearance and limit fields are set and before the size
		// and data lists are filled.
		labObj.InitNewtonObject(gameObject);

		// Sizes go from scene units to record units by multiplying by NewtonCommon.dScale, and
		// later methods divide to go back. With a dScale of 10, for example, a body scale x of 0.3
		// gives dLength0 = 3. Length maps to scale x, height to y, and width to z.
		labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;

		// Index 0 holds the first coefficient (starting at 0.1) and index 1 the second (starting
		// at 2). Start, RefreshBL, WriteBLToObj, PreparObjDatasForRun and both panel methods
		// address these lists by those indexes, so the order of these Adds must stay the same.
		labObj.dNewtonDatas0.Add(0.1);
		labObj.dNewtonDatas0.Add(2);

		// The live list starts as a copy of the stored one.
		labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
		labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);

		// strDates[0] is the group value that the property panel's dropdown shows and writes back.
		// It starts at the dropdown's first entry.
		labObj.strDates.Add("_ZuNiJieZhi");

		// colorDates[0] is the single colour that ReFreshArrow applies to all twelve edges. The
		// property panel edits it.
		labObj.colorDates.Add(new Color(1, 0.92156863f, 0.64705884f, 1));

		// A two-item menu. Both item states are set to 2, and iCount matches the array lengths.
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2] { "属性", "积木块" };
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "设置程序框";

		// The record joins the shared list only after all of its fields and lists are filled.
		Lab3D.labObjs.Add(labObj);
	}

	public override void Start()
	{
		base.Start();

		isNeedRefreshArrow = true;
		// The first scale snapshot is taken here, so the Update scale check compares against the
		// size at start.
		oldGmeBodyScale = gmeBody.transform.localScale;
		// Copies the stored starting values into the live fields and the transform first. The
		// variables registered below then start from those values.
		PreparObjDatasForRun();

		// Each variable is named showName plus a suffix. RefreshBL and WriteBLToObj find entries
		// by that suffix, so a suffix changed here must be changed in both methods too. The
		// numbers are stored as strings made with ToString.
		LabProgram.BL bl = new LabProgram.BL();
		bl.strInitValue = labObj.dNewtonDatas[0].ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "分枝系数";
		bl.name = labObj.showName + "_分枝系数";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.dNewtonDatas[1].ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "收缩系数:";
		bl.name = labObj.showName + "_收缩系数";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "位置x:";
		bl.name = labObj.showName + "_位置x";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "位置y:";
		bl.name = labObj.showName + "_位置y";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "位置z:";
		bl.name = labObj.showName + "_位置z";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "转角x:";
		bl.name = labObj.showName + "_转角x";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "转角y:";
		bl.name = labObj.showName + "_转角y";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "转角z:";
		bl.name = labObj.showName + "_转角z";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.dLength.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "长度:";
		bl.name = labObj.showName + "_长度";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.dWidth.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "宽度:";
		bl.name = labObj.showName + "_宽度";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strInitValue = labObj.dHeight.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "高度:";
		bl.name = labObj.showName + "_高度";
		LabProgram.BLs.Add(bl);

		// Switches are stored as "1" or "0", the numbers WriteBLToObj reads back (0.5 or more is on).
		bl = new LabProgram.BL();
		if (labObj.isEnable == true)
		{
			bl.strInitValue = "1";
		}
		else
		{
			bl.strInitValue = "0";
		}
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "是否启用程序:";
		bl.name = labObj.showName + "_是否启用程序";
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		if (labObj.isVisible == true)
		{
			bl.strInitValue = "1";
		}
		else
		{
			bl.strInitValue = "0";
		}
		bl.strValue = bl.strInitValue;
		bl.strType = string.Empty;
		bl.strNote = "是否可见:";
		bl.name = labObj.showName + "_是否可见";
		LabProgram.BLs.Add(bl);

		#region 边框显示
		// Sets the edges and highlight from isVisible once here. Update does the same on every
		// frame after this.
		if (labObj.isVisible == true)
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = true;

			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = true;

			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = true;

			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = false;

			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = false;

			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = false;

			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
		}
		#endregion
	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();

		// Transform-to-record copying happens only for the object that was selected last. Others
		// keep the values already in their record.
		if (Lab3D.lastSelectedGmeObjName == gameObject.name)
		{
			// In edit mode the transform is saved into the starting fields. This step must run
			// before PreparObjDatasForRun below, or a drag made this frame would be overwritten by
			// the stale starting values. In states 1 and 2 the transform goes into the live fields
			// instead.
			switch (Lab3D.iPlayStation)
			{
				case 0://编辑状态。
					DealObjDatasInUpdate_Stop();
					break;
				case 1://播放与暂停。
				case 2://停止。
					DealObjDatasInUpdate_RuningAndPause();
					break;
			}
		}

		#region 判断是否需要重绘箭头
		// Each axis is compared exactly, with no tolerance, so any float change counts. Several
		// axes changing in one frame still lead to a single ReFreshArrow call.
		if (oldGmeBodyScale.x != gmeBody.transform.localScale.x)
		{
			oldGmeBodyScale = gmeBody.transform.localScale;
			isNeedRefreshArrow = true;
		}
		if (oldGmeBodyScale.y != gmeBody.transform.localScale.y)
		{
			oldGmeBodyScale = gmeBody.transform.localScale;
			isNeedRefreshArrow = true;
		}
		if (oldGmeBodyScale.z != gmeBody.transform.localScale.z)
		{
			oldGmeBodyScale = gmeBody.transform.localScale;
			isNeedRefreshArrow = true;
		}
		if (isNeedRefreshArrow == true)
		{
			isNeedRefreshArrow = false;
			ReFreshArrow();
		}
		#endregion

		// In edit mode the live fields and the transform are forced back to the starting values
		// each frame. For an object that is not selected, this pins it to its stored setup.
		if (Lab3D.iPlayStation == 0)
			PreparObjDatasForRun();
		// Runs after the transform sync so the variables show this frame's values.
		RefreshBL();

		// Applied every frame, so a visibility change made by WriteBLToObj or the panel shows on
		// the next Update.
		if (labObj.isVisible)
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = true;

			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = true;

			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = true;
			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = false;

			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = false;

			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = false;
			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
		}
	}
	/// <summary>
	/// Copies the current record values into each of this object's variables, as strings. Booleans
	/// become "1" or "0". The index numbers here belong to this method alone and do not match the
	/// numbering in WriteBLToObj.
	/// </summary>
	private void RefreshBL()
	{
		int index = -999;

		for (int ii = 0; ii < LabProgram.BLs.Count; ii++)
		{
			// Entries whose name has no underscore are skipped.
			if (LabProgram.BLs[ii].name.Contains("_"))
			{
				Dictionary<string, Int32> dictNameIndexs;

				int indexSplit = LabProgram.BLs[ii].name.IndexOf("_");
				// The suffix keeps the leading underscore, so a name ending in the length suffix
				// yields that suffix with its underscore still attached. The prefix is cut at the
				// first underscore, so it equals showName only when showName itself has no
				// underscore.
				string strNameIndexSplit = LabProgram.BLs[ii].name.Substring(indexSplit, LabProgram.BLs[ii].name.Length - indexSplit);
				if (LabProgram.BLs[ii].name.Substring(0, LabProgram.BLs[ii].name.IndexOf("_")) == labObj.showName)
				{
					// Every variable owned by this object gets the current simulation time,
					// including ones whose suffix is not in the table below.
					LabProgram.BLs[ii].dLabTime = NewtonCommon.dNewtonTimeNow;

					//分枝系数
					dictNameIndexs = new Dictionary<string, int>(13);
					dictNameIndexs.Add("_分枝系数", 0);
					//收缩系数:
					dictNameIndexs.Add("_收缩系数", 1);
					//位置x:
					dictNameIndexs.Add("_位置x", 2);
					//位置y:
					dictNameIndexs.Add("_位置y", 3);
					//位置z:
					dictNameIndexs.Add("_位置z", 4);
					//转角x:
					dictNameIndexs.Add("_转角x", 5);
					//转角y:
					dictNameIndexs.Add("_转角y", 6);
					//转角z:
					dictNameIndexs.Add("_转角z", 7);
					//长度:
					dictNameIndexs.Add("_长度", 8);
					//宽度:
					dictNameIndexs.Add("_宽度", 9);
					//高度:
					dictNameIndexs.Add("_高度", 10);
					//是否启用程序:
					dictNameIndexs.Add("_是否启用程序", 11);
					//是否可见:
					dictNameIndexs.Add("_是否可见", 12);

					// A suffix missing from the table leaves strValue untouched.
					if (dictNameIndexs.TryGetValue(strNameIndexSplit, out index))
					{
						switch (index)
						{
							case 0:
								LabProgram.BLs[ii].strValue = labObj.dNewtonDatas[0].ToString();
								break;
							case 1:
								LabProgram.BLs[ii].strValue = labObj.dNewtonDatas[1].ToString();
								break;
							case 2:
								LabProgram.BLs[ii].strValue = labObj.x.ToString();
								break;
							case 3:
								LabProgram.BLs[ii].strValue = labObj.y.ToString();
								break;
							case 4:
								LabProgram.BLs[ii].strValue = labObj.z.ToString();
								break;
							case 5:
								LabProgram.BLs[ii].strValue = labObj.rx.ToString();
								break;
							case 6:
								LabProgram.BLs[ii].strValue = labObj.ry.ToString();
								break;
							case 7:
								LabProgram.BLs[ii].strValue = labObj.rz.ToString();
								break;
							case 8:
								LabProgram.BLs[ii].strValue = labObj.dLength.ToString();
								break;
							case 9:
								LabProgram.BLs[ii].strValue = labObj.dWidth.ToString();
								break;
							case 10:
								LabProgram.BLs[ii].strValue = labObj.dHeight.ToString();
								break;
							case 11:
								if (labObj.isEnable)
									LabProgram.BLs[ii].strValue = "1";
								else
									LabProgram.BLs[ii].strValue = "0";
								break;
							case 12:
								if (labObj.isVisible)
									LabProgram.BLs[ii].strValue = "1";
								else
									LabProgram.BLs[ii].strValue = "0";
								break;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Applies one program write. strSubBL is the suffix without its underscore, and the new value
	/// comes from LabProgram.strValue_tmp. float.Parse reads it with the current culture and throws
	/// if it is not a number. In edit mode both the live field and its starting copy change. In
	/// other states only the live field changes, so a later PreparObjDatasForRun restores the
	/// starting value.
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
		Dictionary<string, int> dictNameIndexs = null;
		int index;

		//是否启用程序:
		dictNameIndexs = new System.Collections.Generic.Dictionary<string, int>(14);
		dictNameIndexs.Add("_是否启用程序", 0);
		//是否可见:
		dictNameIndexs.Add("_是否可见", 1);
		//分枝系数
		dictNameIndexs.Add("_分枝系数", 2);
		//收缩系数:
		dictNameIndexs.Add("_收缩系数", 3);
		//阻尼系数:
		dictNameIndexs.Add("_阻尼系数", 4);
		//位置x:
		dictNameIndexs.Add("_位置x", 5);
		//位置y:
		dictNameIndexs.Add("_位置y", 6);
		//位置z:
		dictNameIndexs.Add("_位置z", 7);
		//转角x:
		dictNameIndexs.Add("_转角x", 8);
		//转角y:
		dictNameIndexs.Add("_转角y", 9);
		//转角z:
		dictNameIndexs.Add("_转角z", 10);
		//长度:
		dictNameIndexs.Add("_长度", 11);
		//宽度:
		dictNameIndexs.Add("_宽度", 12);
		//高度:
		dictNameIndexs.Add("_高度", 13);

		// A null name does nothing. A suffix that is not in the table also does nothing.
		if (strSubBL == null) return;
		// Adds the underscore so the name matches the dictionary keys. For example, the length
		// suffix becomes "_长度", which gives index 11.
		strSubBL = "_" + strSubBL;
		if (dictNameIndexs.TryGetValue(strSubBL, out index))
		{
			switch (index)
			{
				case 0:
					// Any value of 0.5 or more switches the flag on. Both "1" and "0.7" enable it,
					// and "0.4" disables it.
					if (float.Parse(LabProgram.strValue_tmp.ToString()) >= 0.5f)
					{
						labObj.isEnable = true;
					}
					else
					{
						labObj.isEnable = false;
					}
					break;
				case 1:
					if (float.Parse(LabProgram.strValue_tmp.ToString()) >= 0.5f)
					{
						labObj.isVisible = true;
					}
					else
					{
						labObj.isVisible = false;
					}
					break;
				case 2:
					labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp.ToString());
					// In edit mode the starting copy is updated too. PreparObjDatasForRun copies
					// the starting copy back into the live list, so without this step the write
					// would be lost on the next frame.
					if (Lab3D.iPlayStation == 0)
						labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
					ReFreshArrow();
					break;
				case 3:
					labObj.dNewtonDatas[1] = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
						labObj.dNewtonDatas0[1] = labObj.dNewtonDatas[1];
					ReFreshArrow();
					break;
				case 4:
					// Replaces only the z component of dNewtonVector[0] and keeps its x and y.
					labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp.ToString()));
					if (Lab3D.iPlayStation == 0)
						labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					ReFreshArrow();
					break;
				case 5:
					labObj.x = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
					{
						labObj.x0 = labObj.x;
						// PreparObjDatasForRun moves the object at once. In the other states,
						// Refresh pushes the live values to the transform.
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 6:
					labObj.y = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
					{
						labObj.y0 = labObj.y;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 7:
					labObj.z = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
					{
						labObj.z0 = labObj.z;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 8:
					labObj.rx = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
					{
						labObj.rx0 = labObj.rx;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 9:
					labObj.ry = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
					{
						labObj.ry0 = labObj.ry;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 10:
					labObj.rz = float.Parse(LabProgram.strValue_tmp.ToString());
					if (Lab3D.iPlayStation == 0)
					{
						labObj.rz0 = labObj.rz;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 11:
					labObj.dLength = float.Parse(LabProgram.strValue_tmp.ToString());
					// Negative sizes are raised to 0 here. This clamp applies only to writes from
					// a program.
					if (labObj.dLength < 0)
						labObj.dLength = 0;
					if (Lab3D.iPlayStation == 0)
					{
						labObj.dLength0 = labObj.dLength;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 12:
					labObj.dWidth = float.Parse(LabProgram.strValue_tmp.ToString());
					if (labObj.dWidth < 0)
						labObj.dWidth = 0;
					if (Lab3D.iPlayStation == 0)
					{
						labObj.dWidth0 = labObj.dWidth;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
				case 13:
					labObj.dHeight = float.Parse(LabProgram.strValue_tmp.ToString());
					if (labObj.dHeight < 0)
						labObj.dHeight = 0;
					if (Lab3D.iPlayStation == 0)
					{
						labObj.dHeight0 = labObj.dHeight;
						PreparObjDatasForRun();
					}
					else
						this.Refresh();
					break;
			}
		}
	}

	/// <summary>
	/// Places the object from the live fields, dividing positions and sizes by dScale. It does not
	/// read or write the starting copies.
	/// </summary>
	public void Refresh()
	{
		gameObject.transform.position = new Vector3
			((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
		gameObject.transform.eulerAngles = new Vector3
			((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// The body receives the size and the root transform receives the rotation. Length, height
		// and width go to x, y and z in that order.
		gmeBody.transform.localScale = new Vector3
			((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
	}
	/// <summary>
	/// Gives all twelve edge renderers the colour in colorDates[0]. Reading .material gives each
	/// renderer its own material instance, and the highlight mesh is left unchanged.
	/// </summary>
	private void ReFreshArrow()
	{
		#region XY_1
		gmeEdgeXY_1.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region XY_2
		gmeEdgeXY_2.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region XY_3
		gmeEdgeXY_3.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region XY_4
		gmeEdgeXY_4.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion

		#region YZ_1
		gmeEdgeYZ1.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region YZ_2
		gmeEdgeYZ2.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region YZ_3
		gmeEdgeYZ3.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region YZ_4
		gmeEdgeYZ4.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion

		#region XY1
		gmeEdgeXY1.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region XY2
		gmeEdgeXY2.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region XY3
		gmeEdgeXY3.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
		#region XY4
		gmeEdgeXY4.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		#endregion
	}

	/// <summary>
	/// Resets the live fields and both coefficients from their starting copies, then moves the
	/// transform and body scale to match. Update calls it on every edit-mode frame, Start calls it
	/// once, and WriteBLToObj calls it after edit-mode writes.
	/// </summary>
	public void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
		labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
		// Positions are divided by dScale, and rotations are used as degrees with no scaling.
		base.transform.position = new Vector3
			((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
		base.transform.eulerAngles = new Vector3
			((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gmeBody.transform.localScale = new Vector3
			((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
	}

	/// <summary>
	/// Reads the transform back into the starting fields, multiplying by dScale.
	/// </summary>
	public void DealObjDatasInUpdate_Stop()
	{
		labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
		labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
		labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
		// Unity returns Euler angles normalized to the range 0 to 360, so a rotation entered as
		// -90 is stored back as 270.
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
	}

	/// <summary>
	/// Same conversion as DealObjDatasInUpdate_Stop, but it fills the live fields and leaves the
	/// starting setup alone.
	/// </summary>
	public void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x = base.transform.position.x * NewtonCommon.dScale;
		labObj.y = base.transform.position.y * NewtonCommon.dScale;
		labObj.z = base.transform.position.z * NewtonCommon.dScale;
		labObj.rx = base.gameObject.transform.eulerAngles.x;
		labObj.ry = base.gameObject.transform.eulerAngles.y;
		labObj.rz = base.gameObject.transform.eulerAngles.z;
		labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
	}

	/// <summary>
	/// Rebuilds Lab3D.propertySets with 20 entries: labels, lines and editable values. It shows the
	/// starting values, not the live ones. ApplyPropertyPanel reads the list back by position, so
	/// adding, removing or reordering any entry here also requires the same change there.
	/// </summary>
	private void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		// The panel size and content height are fixed numbers chosen for this set of entries.
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 331f);
		Lab3D.PropertyContentHeight = 275f;
		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasEnable = true;
		Lab3D.isPropertySetsFormHasVisible = true;
		Lab3D.isPropertySetsFormHasLockPosition = true;
		PropertySet propertySet;

		//物体属性标题。
		propertySet = new PropertySet();
		propertySet.strType = "label";
		propertySet.strName = string.Empty;
		propertySet.strCenter = "物体属性";
		Lab3D.propertySets.Add(propertySet);

		//显示对象名称。
		propertySet = new PropertySet();
		propertySet.strType = "string";
		propertySet.strName = "对象名称:";
		propertySet.strProperty = labObj.showName;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = string.Empty;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "分枝系数:";
		propertySet.dProperty = labObj.dNewtonDatas0[0];
		// The coefficient fields accept any finite float value.
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = string.Empty;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "收缩系数:";
		propertySet.dProperty = labObj.dNewtonDatas0[1];
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = string.Empty;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		//所属分组。
		propertySet = new PropertySet();
		propertySet.strType = "dropdown";
		propertySet.strName = "所属分组:";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = string.Empty;
		// The first dropdown entry is the value that Awake stores in strDates[0].
		propertySet.dropdownLists.Add("_ZuNiJieZhi");
		propertySet.dropdownLists.Add("未分组");
		propertySet.dropdownLists.Add("其他");
		propertySet.strProperty = labObj.strDates[0];
		Lab3D.propertySets.Add(propertySet);

		//边框颜色。
		propertySet = new PropertySet();
		propertySet.strType = "color";
		propertySet.strName = "边框颜色:";
		propertySet.strEnd = string.Empty;
		propertySet.colProperty = labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);

		//分隔线。
		propertySet = new PropertySet();
		propertySet.strType = "line";
		Lab3D.propertySets.Add(propertySet);

		//尺寸属性标题。
		propertySet = new PropertySet();
		propertySet.strType = "label";
		propertySet.strName = string.Empty;
		propertySet.strCenter = "尺寸属性";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "长度:";
		// Formatting with Lab3D.strNumberRule and parsing again rounds the shown number to that
		// format. For example, a rule of "0.00" would turn 1.23456 into 1.23.
		propertySet.dProperty = Double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "米";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "宽度:";
		propertySet.dProperty = Double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "米";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "高度:";
		propertySet.dProperty = Double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "米";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		//位置属性标题。
		propertySet = new PropertySet();
		propertySet.strType = "label";
		propertySet.strName = string.Empty;
		propertySet.strCenter = "位置属性";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "位置x:";
		propertySet.dProperty = Double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "米";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "位置y:";
		propertySet.dProperty = Double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "米";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "位置z:";
		propertySet.dProperty = Double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -Single.MaxValue;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "米";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		//分隔线。
		propertySet = new PropertySet();
		propertySet.strType = "line";
		Lab3D.propertySets.Add(propertySet);

		//转角属性标题。
		propertySet = new PropertySet();
		propertySet.strType = "label";
		propertySet.strName = string.Empty;
		propertySet.strCenter = "转角属性";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "转角x:";
		propertySet.dProperty = Double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		// Rotation inputs are limited to the range -360 to 360 degrees.
		propertySet.dmin = -360;
		propertySet.dmax = 360;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "度";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "转角y:";
		propertySet.dProperty = Double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -360;
		propertySet.dmax = 360;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "度";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = "float";
		propertySet.strName = "转角z:";
		propertySet.dProperty = Double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.dmin = -360;
		propertySet.dmax = 360;
		propertySet.isdminInclude = true;
		propertySet.isdmaxInclude = true;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = "度";
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add(propertySet);
	}
	/// <summary>
	/// Reads the panel entries back by their index from SetPropertyPanel. index is incremented past
	/// each label and line so that indexes 1 to 5, 8 to 10, 12 to 14 and 17 to 19 land on the
	/// editable fields. It writes only the starting values, then moves the object.
	/// </summary>
	private void ApplyPropertyPanel()
	{
		int index = 0;
		index++;//物体属性标题。
		// Changing showName here does not rename the variables registered in Start. RefreshBL then
		// matches only entries whose prefix equals the new name.
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		labObj.dNewtonDatas0[0] = Lab3D.propertySets[index++].dProperty;
		labObj.dNewtonDatas0[1] = Lab3D.propertySets[index++].dProperty;
		labObj.strDates[0] = Lab3D.propertySets[index++].strProperty;
		labObj.colorDates[0] = Lab3D.propertySets[index++].colProperty;
		index++;//分隔线。
		index++;//尺寸属性标题。
		labObj.dLength0 = Lab3D.propertySets[index++].dProperty;
		labObj.dWidth0 = Lab3D.propertySets[index++].dProperty;
		labObj.dHeight0 = Lab3D.propertySets[index++].dProperty;
		index++;//位置属性标题。
		labObj.x0 = Lab3D.propertySets[index++].dProperty;
		labObj.y0 = Lab3D.propertySets[index++].dProperty;
		labObj.z0 = Lab3D.propertySets[index++].dProperty;
		index++;//分隔线。
		index++;//转角属性标题。
		labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		labObj.rz0 = Lab3D.propertySets[index++].dProperty;

		// The starting values are pushed straight to the transform. In edit mode, the next Update
		// copies them into the live fields.
		base.gameObject.transform.position = new Vector3
			((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
		base.gameObject.transform.eulerAngles = new Vector3
			((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
		gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));
		// The live coefficients are copied at once, and ReFreshArrow then applies the edge colour
		// chosen in the panel.
		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
		labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
		ReFreshArrow();
	}
}
