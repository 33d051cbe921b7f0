/*
 * Copies the values edited in the shared property list Lab3D.propertySets back onto this object's
 * labObj, reading the entries in a fixed order with a running index. The layout depends on iType,
 * and types 1 and 2 read different slots. Each linked object is entered by its show name, turned
 * into its internal name in strDates, then looked up again by that name as a LabObjectNewton.
 * Either branch calls DealObjDatasInUpdate_Stop, and Refresh runs afterwards.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
	void ApplyPropertyPanel()
	{
		int i = 0;
		string sNewton1 = string.Empty;
		string sNewton2 = string.Empty;
		string chl1 = string.Empty;
		string chl2 = string.Empty;

		// Set before the type check, so it is set for any iType.
		isNeedRefresh = true;

		if(iType == 1)
		{
			i = 0;
			// Slot 0 is skipped and the rest are read by position, so adding or removing one entry
			// moves every later read.
			i++;
			labObj.showName = Lab3D.propertySets[i++].strProperty;

			chl1 = Lab3D.propertySets[i++].strProperty;
			if (Lab3D.FindLabObjectByShowName(chl1) != null)
				labObj.strDates[1] = Lab3D.FindLabObjectByShowName(chl1).name;
			else
				labObj.strDates[1] = string.Empty;
			// The as cast leaves the reference null when the object found is not a
			// LabObjectNewton.
			labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
			labObj.labObjHuaLun1 = labObjHuaLun1;

			chl2 = Lab3D.propertySets[i++].strProperty;
			if (Lab3D.FindLabObjectByShowName(chl2) != null)
				labObj.strDates[2] = Lab3D.FindLabObjectByShowName(chl2).name;
			else
				labObj.strDates[2] = string.Empty;
			labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
			labObj.labObjHuaLun2 = labObjHuaLun2;

			sNewton1 = Lab3D.propertySets[i++].strProperty;
			if(Lab3D.FindLabObjectByShowName(sNewton1) != null)
			{
				labObj.strDates[0] = Lab3D.FindLabObjectByShowName(sNewton1).name;
			}
			else
			{
				labObj.strDates[0] = string.Empty;
			}
			labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

			labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
			// The edited start value goes into both arrays, so the current value restarts from it.
			labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
			// Skips one slot that this branch does not read.
			i++;

			labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
			labObj.colObject = Lab3D.propertySets[i++].colProperty;
			labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
			i++;

			labObj.x0 = Lab3D.propertySets[i++].dProperty;
			labObj.y0 = Lab3D.propertySets[i++].dProperty;
			labObj.z0 = Lab3D.propertySets[i++].dProperty;

			// Stored coordinates are divided by NewtonCommon.dScale for the scene: x0 = 200 with
			// dScale = 100 gives x = 2.
			transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
			DealObjDatasInUpdate_Stop();
		}
		else if (iType == 2)
		{
			i = 0;
			i++;
			labObj.showName = Lab3D.propertySets[i++].strProperty;

			sNewton1 = Lab3D.propertySets[i++].strProperty;
			if(Lab3D.FindLabObjectByShowName(sNewton1) != null)
			{
				labObj.strDates[0] = Lab3D.FindLabObjectByShowName(sNewton1).name;
			}
			else
			{
				labObj.strDates[0] = string.Empty;
			}
			labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

			// Type 2 keeps its two HuaLun names in strDates[2] and [3], and its two other objects
			// in [0] and [1].
			chl1 = Lab3D.propertySets [i++].strProperty;
			if (Lab3D.FindLabObjectByShowName (chl1) != null) {
				labObj.strDates [2] = Lab3D.FindLabObjectByShowName (chl1).name;
			} else {
				labObj.strDates [2] = string.Empty;
			}
			labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
			labObj.labObjHuaLun1 = labObjHuaLun1;

			chl2 = Lab3D.propertySets [i++].strProperty;
			if (Lab3D.FindLabObjectByShowName (chl2) != null) {
				labObj.strDates [3] = Lab3D.FindLabObjectByShowName (chl2).name;
			} else {
				labObj.strDates [3] = string.Empty;
			}
			labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[3]) as LabObjectNewton;
			labObj.labObjHuaLun2 = labObjHuaLun2;

			sNewton2 = Lab3D.propertySets[i++].strProperty;
			if(Lab3D.FindLabObjectByShowName(sNewton2) != null)
			{
				labObj.strDates[1] = Lab3D.FindLabObjectByShowName(sNewton2).name;
			}
			else
			{
				labObj.strDates[1] = string.Empty;
			}
			labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;

			// When both lookups give the same reference, including both null, the second link is
			// cleared so only one is kept.
			if(labObjOther1 == labObjOther2)
			{
				labObj.strDates[1] = string.Empty;
				labObjOther2 = null;
			}
			i++;

			labObj.colObject = Lab3D.propertySets[i++].colProperty;
			labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
			DealObjDatasInUpdate_Stop();
		}

		Refresh();
	}
}
