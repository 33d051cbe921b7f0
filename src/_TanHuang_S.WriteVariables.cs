/*
 * Applies one named property change to the object described by labObj. The new value is read from
 * the shared static LabProgram.strValue_tmp, so it must be set before WriteBLToObj is called.
 * WriteBLToObj prefixes the property name, looks it up in a static table chosen by iType, and
 * writes the parsed value into labObj. When Lab3D.iPlayStation is 0, it also copies the value into
 * the matching "0" field and reruns PreparObjDatasForRun and DealObjDatasInUpdate_Stop. Most
 * branches then call Refresh.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
	/// <summary>
	/// The JIT is told not to inline this method.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		// Receives the case index from whichever lookup table matches iType.
		int keyIndex;
		// Incoming names are stored in the tables with a fixed string-table prefix, so the prefix
		// is added before any lookup.
		strSubBL = StringTable.Get(9514) + strSubBL;
		// Only iType 1 and 2 have tables; for any other value the method returns without changing
		// anything.
		if (this.iType == 1)
		{
			if (strSubBL == null)
			{
				return;
			}
			// The table is built once on first use and shared by every instance with iType 1.
			if (_TanHuang_S.fg == null)
			{
				_TanHuang_S.fg = new Dictionary<string, int>(10)
				{
					{ StringTable.Get(27688), 0 },
					{ StringTable.Get(27716), 1 },
					{ StringTable.Get(32090), 2 },
					{ StringTable.Get(28992), 3 },
					{ StringTable.Get(27398), 4 },
					{ StringTable.Get(27420), 5 },
					{ StringTable.Get(27442), 6 },
					{ StringTable.Get(30728), 7 },
					{ StringTable.Get(30756), 8 },
					{ StringTable.Get(30784), 9 }
				};
			}
			// A name not in the table is ignored and nothing is written.
			if (!_TanHuang_S.fg.TryGetValue(strSubBL, out keyIndex))
			{
				return;
			}
			switch (keyIndex)
			{
			case 0:
				// Treats the text as a flag with a 0.5 threshold: "1" gives true and "0.3" gives
				// false. Text that float.Parse cannot read, under the current culture, throws
				// before any field changes.
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					this.labObj.isEnable = true;
				}
				else
				{
					this.labObj.isEnable = false;
				}
				break;
			case 1:
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					this.labObj.isVisible = true;
				}
				else
				{
					this.labObj.isVisible = false;
				}
				break;
			case 2:
				// Only the live value and its "0" copy are set here. PreparObjDatasForRun and
				// Refresh are not called, unlike in index 1 of this array.
				this.labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
				// With iPlayStation at 0, the edit also becomes the stored "0" value alongside the
				// live one.
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonDatas0[0] = this.labObj.dNewtonDatas[0];
				}
				break;
			case 3:
				this.labObj.dNewtonDatas[1] = double.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonDatas0[1] = this.labObj.dNewtonDatas[1];
					// PreparObjDatasForRun runs before DealObjDatasInUpdate_Stop, so the stopped
					// state is rebuilt from the new data.
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				// isNeedRefresh is raised first, so it is already set when Refresh runs.
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 4:
				// The position component is parsed as a float even though x, y and z feed a double
				// division below.
				this.labObj.x = float.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.x0 = this.labObj.x;
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				else
				{
					// When iPlayStation is not 0, the stored "0" position is left alone and only
					// the transform moves. Each component is divided by NewtonCommon.dScale, so
					// with dScale 100 an x of 250 places the object at 2.5.
					base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 5:
				this.labObj.y = float.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.y0 = this.labObj.y;
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				else
				{
					base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 6:
				this.labObj.z = float.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.z0 = this.labObj.z;
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				else
				{
					base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 7:
				// The first vector is rebuilt with only x replaced; y and z keep their current
				// values. Cases 8 and 9 do the same for y and z.
				this.labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), this.labObj.dNewtonVector[0].y, this.labObj.dNewtonVector[0].z);
				if (Lab3D.iPlayStation == 0)
				{
					// The whole rebuilt vector is copied into the "0" array, not just the edited
					// component.
					this.labObj.dNewtonVector0[0] = this.labObj.dNewtonVector[0];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 8:
				this.labObj.dNewtonVector[0] = new Vector3(this.labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), this.labObj.dNewtonVector[0].z);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[0] = this.labObj.dNewtonVector[0];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 9:
				this.labObj.dNewtonVector[0] = new Vector3(this.labObj.dNewtonVector[0].x, this.labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[0] = this.labObj.dNewtonVector[0];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			}
		}
		else if (this.iType == 2)
		{
			if (strSubBL == null)
			{
				return;
			}
			// Uses a separate lazily built table for iType 2. Its first four names match the iType
			// 1 table, and the rest address components of two vectors instead of a position.
			if (_TanHuang_S.fh == null)
			{
				_TanHuang_S.fh = new Dictionary<string, int>(10)
				{
					{ StringTable.Get(27688), 0 },
					{ StringTable.Get(27716), 1 },
					{ StringTable.Get(32090), 2 },
					{ StringTable.Get(28992), 3 },
					{ StringTable.Get(37048), 4 },
					{ StringTable.Get(37084), 5 },
					{ StringTable.Get(37120), 6 },
					{ StringTable.Get(37156), 7 },
					{ StringTable.Get(37192), 8 },
					{ StringTable.Get(37228), 9 }
				};
			}
			// A name missing from this table leaves the object unchanged.
			if (!_TanHuang_S.fh.TryGetValue(strSubBL, out keyIndex))
			{
				return;
			}
			switch (keyIndex)
			{
			case 0:
				// Uses the same 0.5 flag rule as in the iType 1 branch.
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					this.labObj.isEnable = true;
				}
				else
				{
					this.labObj.isEnable = false;
				}
				break;
			case 1:
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					this.labObj.isVisible = true;
				}
				else
				{
					this.labObj.isVisible = false;
				}
				break;
			case 2:
				// As with iType 1, this value skips the rerun and refresh steps.
				this.labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonDatas0[0] = this.labObj.dNewtonDatas[0];
				}
				break;
			case 3:
				this.labObj.dNewtonDatas[1] = double.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonDatas0[1] = this.labObj.dNewtonDatas[1];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 4:
				// Indexes 4 to 6 edit x, y and z of vector 0 and keep the other two components.
				this.labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), this.labObj.dNewtonVector[0].y, this.labObj.dNewtonVector[0].z);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[0] = this.labObj.dNewtonVector[0];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 5:
				this.labObj.dNewtonVector[0] = new Vector3(this.labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), this.labObj.dNewtonVector[0].z);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[0] = this.labObj.dNewtonVector[0];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 6:
				this.labObj.dNewtonVector[0] = new Vector3(this.labObj.dNewtonVector[0].x, this.labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[0] = this.labObj.dNewtonVector[0];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 7:
				// Indexes 7 to 9 edit x, y and z of vector 1 in the same way.
				this.labObj.dNewtonVector[1] = new Vector3(float.Parse(LabProgram.strValue_tmp), this.labObj.dNewtonVector[1].y, this.labObj.dNewtonVector[1].z);
				if (Lab3D.iPlayStation == 0)
				{
					// Keeps the "0" copy of vector 1 in step with the live vector while
					// iPlayStation is 0.
					this.labObj.dNewtonVector0[1] = this.labObj.dNewtonVector[1];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 8:
				this.labObj.dNewtonVector[1] = new Vector3(this.labObj.dNewtonVector[1].x, float.Parse(LabProgram.strValue_tmp), this.labObj.dNewtonVector[1].z);
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[1] = this.labObj.dNewtonVector[1];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			case 9:
				this.labObj.dNewtonVector[1] = new Vector3(this.labObj.dNewtonVector[1].x, this.labObj.dNewtonVector[1].y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
				{
					this.labObj.dNewtonVector0[1] = this.labObj.dNewtonVector[1];
					this.PreparObjDatasForRun();
					this.DealObjDatasInUpdate_Stop();
				}
				// Each vector edit marks the object for refresh and refreshes it immediately.
				this.isNeedRefresh = true;
				this.Refresh();
				break;
			}
		}
	}
}
