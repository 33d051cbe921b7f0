/*
 * Copies the values edited in the shared Lab3D.propertySets list back onto labObj. Entries are
 * read strictly in sequence, so each index must match the order in which the panel rows were
 * filled. iType picks one of two layouts: type 1 has one linked object, one vector and a start
 * position, and type 2 has two links and two vectors. Each value is written to both the initial
 * (…0) array and the live array, then DealObjDatasInUpdate_Stop runs.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// This is set before the branches, so it is set even when iType is neither 1 nor 2; such
		// types copy nothing but still reach Refresh.
		this.isNeedRefresh = true;
		if (this.iType == 1)
		{
			int i = 0;
			// Entry 0 is skipped, so reading starts at entry 1.
			i++;
			this.labObj.showName = Lab3D.propertySets[i++].strProperty;
			this.labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
			this.labObj.dNewtonDatas[0] = this.labObj.dNewtonDatas0[0];
			this.labObj.dNewtonDatas0[1] = Lab3D.propertySets[i++].dProperty;
			this.labObj.dNewtonDatas[1] = this.labObj.dNewtonDatas0[1];
			string optionText = Lab3D.propertySets[i++].strProperty;
			// Maps the option text to 0, 1 or 2; any other text leaves intDates[0] unchanged.
			if (optionText == "気銀イ住買割制添ていせ")
			{
				this.labObj.intDates[0] = 0;
			}
			else if (optionText == "気銀イ住買割制添におせ")
			{
				this.labObj.intDates[0] = 1;
			}
			else if (optionText == "気銀イ住買割制添その")
			{
				this.labObj.intDates[0] = 2;
			}
			this.labObj.dNewtonDatas0[3] = (double)Lab3D.propertySets[i++].fProperty;
			this.labObj.dNewtonDatas[3] = this.labObj.dNewtonDatas0[3];
			// A bare i++ steps past a row whose value is not copied here, keeping later indices
			// aligned.
			i++;
			this.labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
			this.labObj.colObject = Lab3D.propertySets[i++].colProperty;
			this.labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
			this.labObj.floatDates[2] = Lab3D.propertySets[i++].fProperty;
			// Stores the complement, so a panel value of 0.25 becomes 0.75.
			this.labObj.floatDates[1] = 1f - Lab3D.propertySets[i++].fProperty;
			i++;
			string linkShowName = Lab3D.propertySets[i++].strProperty;
			// Turns the display name into the object's internal name; an unknown name stores an
			// empty string.
			if (Lab3D.FindLabObjectByShowName(linkShowName) != null)
			{
				this.labObj.strDates[0] = Lab3D.FindLabObjectByShowName(linkShowName).name;
			}
			else
			{
				this.labObj.strDates[0] = string.Empty;
			}
			// The cast yields null when the found object is not a LabObjectNewton.
			this.labObjOther1 = (Lab3D.FindLabObjectByName(this.labObj.strDates[0]) as LabObjectNewton);
			double vectorX = Lab3D.propertySets[i++].dProperty;
			double vectorY = Lab3D.propertySets[i++].dProperty;
			double vectorZ = Lab3D.propertySets[i++].dProperty;
			// The double components are narrowed to float for Vector3.
			this.labObj.dNewtonVector0[0] = new Vector3((float)vectorX, (float)vectorY, (float)vectorZ);
			this.labObj.dNewtonVector[0] = this.labObj.dNewtonVector0[0];
			i++;
			i++;
			this.labObj.x0 = Lab3D.propertySets[i++].dProperty;
			this.labObj.y0 = Lab3D.propertySets[i++].dProperty;
			this.labObj.z0 = Lab3D.propertySets[i++].dProperty;
			// Divides by NewtonCommon.dScale, so x0 = 200 with dScale = 100 puts the object at x =
			// 2.
			base.gameObject.transform.position = new Vector3((float)(this.labObj.x0 / NewtonCommon.dScale), (float)(this.labObj.y0 / NewtonCommon.dScale), (float)(this.labObj.z0 / NewtonCommon.dScale));
			this.DealObjDatasInUpdate_Stop();
		}
		else if (this.iType == 2)
		{
			int i = 0;
			i++;
			this.labObj.showName = Lab3D.propertySets[i++].strProperty;
			this.labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
			this.labObj.dNewtonDatas[0] = this.labObj.dNewtonDatas0[0];
			this.labObj.dNewtonDatas0[1] = Lab3D.propertySets[i++].dProperty;
			this.labObj.dNewtonDatas[1] = this.labObj.dNewtonDatas0[1];
			string optionText = Lab3D.propertySets[i++].strProperty;
			if (optionText == "気銀イ住買割制添ていせ")
			{
				this.labObj.intDates[0] = 0;
			}
			else if (optionText == "気銀イ住買割制添におせ")
			{
				this.labObj.intDates[0] = 1;
			}
			else if (optionText == "気銀イ住買割制添その")
			{
				this.labObj.intDates[0] = 2;
			}
			this.labObj.dNewtonDatas0[3] = (double)Lab3D.propertySets[i++].fProperty;
			this.labObj.dNewtonDatas[3] = this.labObj.dNewtonDatas0[3];
			i++;
			// Type 2 has no colorDates[0] row, so its later indices run one behind type 1.
			this.labObj.colObject = Lab3D.propertySets[i++].colProperty;
			this.labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
			this.labObj.floatDates[2] = Lab3D.propertySets[i++].fProperty;
			this.labObj.floatDates[1] = 1f - Lab3D.propertySets[i++].fProperty;
			i++;
			string link1ShowName = Lab3D.propertySets[i++].strProperty;
			if (Lab3D.FindLabObjectByShowName(link1ShowName) != null)
			{
				this.labObj.strDates[0] = Lab3D.FindLabObjectByShowName(link1ShowName).name;
			}
			else
			{
				this.labObj.strDates[0] = string.Empty;
			}
			this.labObjOther1 = (Lab3D.FindLabObjectByName(this.labObj.strDates[0]) as LabObjectNewton);
			double vectorX = Lab3D.propertySets[i++].dProperty;
			double vectorY = Lab3D.propertySets[i++].dProperty;
			double vectorZ = Lab3D.propertySets[i++].dProperty;
			this.labObj.dNewtonVector0[0] = new Vector3((float)vectorX, (float)vectorY, (float)vectorZ);
			this.labObj.dNewtonVector[0] = this.labObj.dNewtonVector0[0];
			i++;
			i++;
			string link2ShowName = Lab3D.propertySets[i++].strProperty;
			if (Lab3D.FindLabObjectByShowName(link2ShowName) != null)
			{
				this.labObj.strDates[1] = Lab3D.FindLabObjectByShowName(link2ShowName).name;
			}
			else
			{
				this.labObj.strDates[1] = string.Empty;
			}
			this.labObjOther2 = (Lab3D.FindLabObjectByName(this.labObj.strDates[1]) as LabObjectNewton);
			// When both links resolve to the same object, or both are null, the second link is
			// cleared.
			if (object.ReferenceEquals(this.labObjOther1, this.labObjOther2))
			{
				this.labObj.strDates[1] = string.Empty;
				this.labObjOther2 = null;
			}
			vectorX = Lab3D.propertySets[i++].dProperty;
			vectorY = Lab3D.propertySets[i++].dProperty;
			vectorZ = Lab3D.propertySets[i++].dProperty;
			this.labObj.dNewtonVector0[1] = new Vector3((float)vectorX, (float)vectorY, (float)vectorZ);
			this.labObj.dNewtonVector[1] = this.labObj.dNewtonVector0[1];
			// Unlike type 1, this layout does not read a start position or move the transform.
			this.DealObjDatasInUpdate_Stop();
		}
		// Refresh runs for every iType, after any copying.
		this.Refresh();
	}
}
