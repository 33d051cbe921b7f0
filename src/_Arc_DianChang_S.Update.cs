/*
 * Each frame, compares the lab object's dimensions, angles, first Newton vector entry and this
 * object's transform against cached copies, and sets the shared NewtonCommon.isNeedRefreshDCX flag
 * when any differ. Only while this object is Lab3D's last selected one does it route data handling
 * by Lab3D.iPlayStation, with 0 and with 1 or 2 taking separate paths. Every object in state 0
 * also prepares its data for a run, then calls RefreshBL and switches all twelve edge line
 * renderers with labObj.isVisible.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _Arc_DianChang_S : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update()
	{
		if (fOldLength != labObj.dLength
			|| fOldR != labObj.dR
			|| fOldWidth != labObj.dWidth
			|| fOldDegLeft != labObj.dLeftDeg
			|| fOldDegRight != labObj.dRightDeg
			|| vctOldPosition != gameObject.transform.position
			|| vctOldEulerAngles != gameObject.transform.eulerAngles
			|| dOldNewtonVector != labObj.dNewtonVector[0])
		{
			// Caching every value at once means the flag is raised once per change rather than on
			// every later frame.
			fOldLength = labObj.dLength;
			fOldR = labObj.dR;
			fOldWidth = labObj.dWidth;
			fOldDegLeft = labObj.dLeftDeg;
			fOldDegRight = labObj.dRightDeg;
			vctOldPosition = gameObject.transform.position;
			vctOldEulerAngles = gmeBody.transform.eulerAngles;

			dOldNewtonVector = labObj.dNewtonVector[0];
			NewtonCommon.isNeedRefreshDCX = true;
		}
		if (Lab3D.lastSelectedGmeObjName == gameObject.name)
		{
			if (Lab3D.iPlayStation == 0)
			{
				DealObjDatasInUpdate_Stop();
			}
			else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
			{
				DealObjDatasInUpdate_RuningAndPause();
			}
		}
		if (Lab3D.iPlayStation == 0)
		{
			PreparObjDatasForRun();
		}
		RefreshBL();
		if (labObj.isVisible)
		{
			lineRenderEdgeArc_Front_R.enabled = true;
			lineRenderEdgeArc_Back_R.enabled = true;
			lineRenderEdgeArc_Front_r.enabled = true;
			lineRenderEdgeArc_Back_r.enabled = true;
			lineRenderEdgeStartXY_Front.enabled = true;
			lineRenderEdgeStartXY_Back.enabled = true;
			lineRenderEdgeEndXY_Front.enabled = true;
			lineRenderEdgeEndXY_Back.enabled = true;
			lineRenderEdgeStartZ_R.enabled = true;
			lineRenderEdgeStartZ_r.enabled = true;
			lineRenderEdgeEndZ_R.enabled = true;
			lineRenderEdgeEndZ_r.enabled = true;
		}
		else
		{
			lineRenderEdgeArc_Front_R.enabled = false;
			lineRenderEdgeArc_Back_R.enabled = false;
			lineRenderEdgeArc_Front_r.enabled = false;
			lineRenderEdgeArc_Back_r.enabled = false;
			lineRenderEdgeStartXY_Front.enabled = false;
			lineRenderEdgeStartXY_Back.enabled = false;
			lineRenderEdgeEndXY_Front.enabled = false;
			lineRenderEdgeEndXY_Back.enabled = false;
			lineRenderEdgeStartZ_R.enabled = false;
			lineRenderEdgeStartZ_r.enabled = false;
			lineRenderEdgeEndZ_R.enabled = false;
			lineRenderEdgeEndZ_r.enabled = false;
		}
		if (bOldVisible != labObj.isVisible
			|| VecOldScale != gmeBody.transform.localScale
			|| oldNewtonScale != NewtonCommon.dScale)
		{
			// Through Refresh and ReFreshArrow both stored scales hold the negated current scale,
			// so any comparison they make against the current scale sees a difference unless the
			// scale is zero; the real values are stored afterward.
			VecOldScale = -gmeBody.transform.localScale;
			_VecOldScale = -gmeBody.transform.localScale;
			Refresh();
			ReFreshArrow();
			bOldVisible = labObj.isVisible;
			VecOldScale = gmeBody.transform.localScale;
			_VecOldScale = gmeBody.transform.localScale;
			oldNewtonScale = NewtonCommon.dScale;
		}
	}
}
