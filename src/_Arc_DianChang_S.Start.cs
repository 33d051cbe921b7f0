/*
 * Registers one lab object's parameters in the shared LabProgram.BLs list when the component
 * starts, and matches its edge line renderers to the object's visibility. Start first runs the
 * component's own preparation and refresh calls, then caches scale and visibility state. It then
 * appends sixteen name/value entries read from labObj and finally switches all twelve edge
 * renderers on or off together.
 */
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Unity calls Start once, before this component's first Update. These four calls run
		// before anything below, so every cached value and registered entry reflects the state
		// they leave behind.
		this.PreparObjDatasForRun();
		this.DealObjDatasInUpdate_Stop();
		this.Refresh();
		this.ReFreshArrow();
		// Both fields get the negated scale. For example, a localScale of (1, 2, 3) stores (-1,
		// -2, -3), while a zero component stays zero.
		this.VecOldScale = -this.gmeBody.transform.localScale;
		this._VecOldScale = -this.gmeBody.transform.localScale;
		// Caches the visibility flag as it stands after the calls above.
		this.bOldVisible = this.labObj.isVisible;
		// Every entry follows one pattern: a note string from AiVF0Wc6T, an empty type, a name
		// built from showName plus a per-entry suffix, and an initial value in string form that is
		// also copied into strValue. Entries are appended to the static list with no check for an
		// existing name, so each run of Start adds sixteen more.
		LabProgram.BL bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28542);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28532);
		// This reads element 0 of dNewtonVector, so that collection needs at least one element. If
		// the indexer throws here, none of the later entries or renderer updates happen.
		bl.strInitValue = this.labObj.dNewtonVector[0].x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28570);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28560);
		bl.strInitValue = this.labObj.dNewtonVector[0].y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28598);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28588);
		bl.strInitValue = this.labObj.dNewtonVector[0].z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27406);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398);
		// The next six entries record position x, y, z and then rx, ry, rz. Each value is turned
		// to text with a plain ToString call.
		bl.strInitValue = this.labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27428);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27420);
		bl.strInitValue = this.labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27450);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442);
		bl.strInitValue = this.labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27480);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27464);
		bl.strInitValue = this.labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27512);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27496);
		bl.strInitValue = this.labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27544);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27528);
		bl.strInitValue = this.labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27568);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27560);
		// These five entries record dLength, dR, dWidth, dLeftDeg and dRightDeg in that order.
		bl.strInitValue = this.labObj.dLength.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27584);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27576);
		bl.strInitValue = this.labObj.dR.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27608);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27592);
		bl.strInitValue = this.labObj.dWidth.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27644);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27620);
		bl.strInitValue = this.labObj.dLeftDeg.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27676);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27656);
		bl.strInitValue = this.labObj.dRightDeg.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27706);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688);
		// The flag is stored as one of two fixed strings, chosen by 3638 for true and 4198 for
		// false. The isVisible entry below uses the same pair, so both boolean entries share one
		// text form.
		if (this.labObj.isEnable)
		{
			bl.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
		}
		else
		{
			bl.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
		}
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27736);
		bl.strType = string.Empty;
		bl.name = this.labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716);
		// This reads the live isVisible value. It matches bOldVisible because nothing in between
		// changes it.
		if (this.labObj.isVisible)
		{
			bl.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
		}
		else
		{
			bl.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
		}
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		// Visibility drives all twelve edge renderers together. True enables each one and returns
		// early; false falls through and disables the same twelve, so every renderer starts in a
		// state that matches the flag.
		if (this.labObj.isVisible)
		{
			this.lineRenderEdgeArc_Front_R.enabled = true;
			this.lineRenderEdgeArc_Back_R.enabled = true;
			this.lineRenderEdgeArc_Front_r.enabled = true;
			this.lineRenderEdgeArc_Back_r.enabled = true;
			this.lineRenderEdgeStartXY_Front.enabled = true;
			this.lineRenderEdgeStartXY_Back.enabled = true;
			this.lineRenderEdgeEndXY_Front.enabled = true;
			this.lineRenderEdgeEndXY_Back.enabled = true;
			this.lineRenderEdgeStartZ_R.enabled = true;
			this.lineRenderEdgeStartZ_r.enabled = true;
			this.lineRenderEdgeEndZ_R.enabled = true;
			this.lineRenderEdgeEndZ_r.enabled = true;
			return;
		}
		// This branch is reached only when isVisible is false.
		this.lineRenderEdgeArc_Front_R.enabled = false;
		this.lineRenderEdgeArc_Back_R.enabled = false;
		this.lineRenderEdgeArc_Front_r.enabled = false;
		this.lineRenderEdgeArc_Back_r.enabled = false;
		this.lineRenderEdgeStartXY_Front.enabled = false;
		this.lineRenderEdgeStartXY_Back.enabled = false;
		this.lineRenderEdgeEndXY_Front.enabled = false;
		this.lineRenderEdgeEndXY_Back.enabled = false;
		this.lineRenderEdgeStartZ_R.enabled = false;
		this.lineRenderEdgeStartZ_r.enabled = false;
		this.lineRenderEdgeEndZ_R.enabled = false;
		this.lineRenderEdgeEndZ_r.enabled = false;
	}
}
