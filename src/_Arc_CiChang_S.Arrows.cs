/*
 * Rebuilds a set of arrow objects that show the direction of the object's vector, laid out in a
 * grid of points tested by IsInArc_Vector3 and IsInArc_OnlyWith_Z_R_Vector3. ReFreshArrow first
 * recolors the edge line renderers. It then compares cached copies of the lab object's settings
 * with the current ones and stops early when nothing changed. Otherwise it tells other matching
 * objects to reset their arrows, refreshes the cache and destroys the arrows it built last time.
 * From each grid point it casts rays both ways along the vector to find where each arrow starts
 * and ends.
 */
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
	#region//設定箭頭
	void ReFreshArrow()
	{
		#region//設定邊線顏色
		// Edge colors are set on every call, before the change test, so they follow colorDates[0]
		// even when the arrows are left as they are.
		lineRenderEdgeArc_Front_R.material.color = labObj.colorDates[0];
		lineRenderEdgeArc_Back_R.material.color = labObj.colorDates[0];
		lineRenderEdgeArc_Front_r.material.color = labObj.colorDates[0];
		lineRenderEdgeArc_Back_r.material.color = labObj.colorDates[0];
		lineRenderEdgeStartXY_Front.material.color = labObj.colorDates[0];
		lineRenderEdgeStartXY_Back.material.color = labObj.colorDates[0];
		lineRenderEdgeEndXY_Front.material.color = labObj.colorDates[0];
		lineRenderEdgeEndXY_Back.material.color = labObj.colorDates[0];
		lineRenderEdgeStartZ_R.material.color = labObj.colorDates[0];
		lineRenderEdgeStartZ_r.material.color = labObj.colorDates[0];
		lineRenderEdgeEndZ_R.material.color = labObj.colorDates[0];
		lineRenderEdgeEndZ_r.material.color = labObj.colorDates[0];
		#endregion

		#region//判斷是否需更新  
		// A rebuild happens only when a vector, spacing, flag, color, size, angle or the body's
		// local scale differs from the values cached at the last rebuild.
		if (fOldFloatDates0 == labObj.floatDates[0]
			&& bOldboolDates0 == labObj.boolDates[0]
			&& bOldboolDates1 == labObj.boolDates[1]
			&& bOldboolDates2 == labObj.boolDates[2]
			&& VecdNewtonVector == labObj.dNewtonVector[0]
			&& colOld == labObj.colorDates[0]
			&& _fOldLength == labObj.dLength
			&& _fOldR == labObj.dR
			&& _fOldWidth == labObj.dWidth
			&& _fOldDegLeft == labObj.dLeftDeg
			&& _fOldDegRight == labObj.dRightDeg
			&& _VecOldScale == gmeBody.transform.localScale)
			return;
		#endregion

		SetLayerToTestPaper();

		#region//重設其他物件的箭頭
		// Other objects whose iNewtonType is in 801–803 or 901–903 get ArrowReSet through
		// SendMessage; this object itself is skipped.
		foreach (LabObjectNewton i in NewtonCommon.labObjNewtons)
		{
			if (((801 <= i.iNewtonType && i.iNewtonType <= 803) || (901 <= i.iNewtonType && i.iNewtonType <= 903))
				&& i != labObj)
				i.gmeObj.SendMessage("ArrowReSet");
		}
		#endregion

		#region//取得原本的值
		// The cache is refreshed before the early returns below. Disabling, hiding or zeroing the
		// vector therefore clears the arrows once, and later identical calls return at the change
		// test.
		colOld = labObj.colorDates[0];
		_VecOldScale = gmeBody.transform.localScale;
		VecdNewtonVector = labObj.dNewtonVector[0];
		fOldFloatDates0 = labObj.floatDates[0];
		bOldboolDates0 = labObj.boolDates[0];
		bOldboolDates1 = labObj.boolDates[1];
		bOldboolDates2 = labObj.boolDates[2];
		_fOldLength = labObj.dLength;
		_fOldR = labObj.dR;
		_fOldWidth = labObj.dWidth;
		_fOldDegLeft = labObj.dLeftDeg;
		_fOldDegRight = labObj.dRightDeg;
		#endregion

		// vecNone marks an endpoint that no ray reached; an arrow is built only when both
		// endpoints differ from it.
		Vector3 vecNone = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
		// The vector is treated as local and converted to world space, so it follows the object's
		// rotation and scale. The origin is the object's pivot moved 0.001 along that direction.
		Vector3 direction = base.transform.TransformVector(labObj.dNewtonVector[0]);
		Vector3 origin = base.transform.TransformPoint(0, 0, 0) + direction.normalized * 0.001f;
		Vector3 vecStartPosition = vecNone;
		Vector3 vecEndPosition = vecNone;
		RaycastHit r_RaycastHit;
		// The rays see only the one named layer and reach at most 10000 units.
		int layerMask = 1 << LayerMask.NameToLayer("RAYCAST_LAYER");

		//射線打到最遠物體
		if (Physics.Raycast(origin, direction, out r_RaycastHit, 10000, layerMask))
			vecEndPosition = r_RaycastHit.point;
		if (Physics.Raycast(origin, -direction, out r_RaycastHit, 10000, layerMask))
			vecStartPosition = r_RaycastHit.point;

		#region//刪除上次的箭頭
		// Old arrows are destroyed whenever the cache changes, even when the checks below then
		// return without drawing anything.
		foreach (GameObject gme_temp in gmeArrows)
		{
			DestroyImmediate(gme_temp);
		}
		gmeArrows.Clear();
		#endregion

		if (labObj.boolDates[0] == false) return;
		if (labObj.isVisible == false) return;

		Vector3 vecNewton = labObj.dNewtonVector[0];
		if (vecNewton.magnitude == 0) return;

		#region//中心的箭頭
		// Inside the region the centre gets one arrow spanning the two hits; outside it,
		// Creat_Sub_Arrow is used instead.
		if (IsInArc_Vector3(origin))
		{
			if (vecStartPosition != vecNone && vecEndPosition != vecNone)
			{
				GameObject gme = Instantiate(Resources.Load("ARROW_PREFAB_PATH"), vecStartPosition, Quaternion.identity) as GameObject;
				//設定作為子物件
				gme.transform.SetParent(base.gameObject.transform);
				gme.transform.LookAt(vecEndPosition);
				float fLength = Vector3.Distance(vecStartPosition, vecEndPosition);
				gme.GetComponent<_NewtonVector_S>().SetLength(fLength);
				gme.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
				gmeArrows.Add(gme);
			}
		}
		else
			Creat_Sub_Arrow(origin, direction);
		#endregion

		#region//判斷排列的軸向
		// Axis 2 is chosen when the vector lies within 45 degrees of the Y axis in either sense.
		// Rows are then offset by rotating around X instead of Y. Columns make the same choice
		// against Z, where the cross product with Z would shrink toward zero.
		int iRowAxis = 1;
		float fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 1, 0));
		if (fAngle < 45 || fAngle > 135) iRowAxis = 2;

		int iColAxis = 1;
		fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 0, 1));
		if (fAngle < 45 || fAngle > 135) iColAxis = 2;
		#endregion

		#region//逐排產生箭頭
		Vector3 vecNewPosition;
		float fRowStep = labObj.floatDates[0];
		float fRowLength = 0;
		// With floatDates[0] = 0.5, rows sit at offsets 0, 0.5, 1.0 and so on until a point leaves
		// the region. The step then flips to -0.5 and the length resets, giving -0.5, -1.0 and so
		// on, and the next point outside ends the loop. A spacing of 0 skips the loop.
		while (fRowStep != 0)
		{
			if (iRowAxis == 1)
				vecNewPosition = fRowLength * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0, 1, 0), 90);
			else
				vecNewPosition = fRowLength * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1, 0, 0), 90);

			origin = vecNewPosition + base.gameObject.transform.position;

			if (IsInArc_OnlyWith_Z_R_Vector3(origin))
			{
				// Offset 0 is the centre arrow already built above, so it is not drawn again.
				if (fRowLength != 0 && labObj.boolDates[1])
				{
					vecStartPosition = vecNone;
					vecEndPosition = vecNone;

					//射線打到最遠物體
					if (Physics.Raycast(origin, direction, out r_RaycastHit, 10000, layerMask))
						vecEndPosition = r_RaycastHit.point;
					if (Physics.Raycast(origin, -direction, out r_RaycastHit, 10000, layerMask))
						vecStartPosition = r_RaycastHit.point;

					if (IsInArc_Vector3(origin))
					{
						if (vecStartPosition != vecNone && vecEndPosition != vecNone)
						{
							GameObject gme = Instantiate(Resources.Load("ARROW_PREFAB_PATH"), vecStartPosition, Quaternion.identity) as GameObject;
							//設定作為子物件
							gme.transform.SetParent(base.gameObject.transform);
							gme.transform.LookAt(vecEndPosition);
							float fLength = Vector3.Distance(vecStartPosition, vecEndPosition);
							gme.GetComponent<_NewtonVector_S>().SetLength(fLength);
							gme.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
							gmeArrows.Add(gme);
						}
					}
					else
						Creat_Sub_Arrow(origin, direction);
				}

				#region//逐列產生箭頭
				if (labObj.boolDates[2])
				{
					float fColStep = labObj.floatDates[0];
					float fColLength = fColStep;
					// Columns start one step away, not at zero, so the row point is not repeated.
					// After the flip the length is set to 0 and at once reduced by the step,
					// giving -step, -2·step and so on.
					while (fColStep != 0)
					{
						Vector3 vecColPosition;
						if (iColAxis == 1)
							vecColPosition = vecNewPosition + fColLength * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0, 0, 1));
						else
							vecColPosition = vecNewPosition + fColLength * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1, 0, 0));

						origin = vecColPosition + base.gameObject.transform.position;

						if (IsInArc_OnlyWith_Z_R_Vector3(origin))
						{
							vecStartPosition = vecNone;
							vecEndPosition = vecNone;

							//射線打到最遠物體
							if (Physics.Raycast(origin, direction, out r_RaycastHit, 10000, layerMask))
								vecEndPosition = r_RaycastHit.point;
							if (Physics.Raycast(origin, -direction, out r_RaycastHit, 10000, layerMask))
								vecStartPosition = r_RaycastHit.point;

							if (IsInArc_Vector3(origin))
							{
								if (vecStartPosition != vecNone && vecEndPosition != vecNone)
								{
									GameObject gme = Instantiate(Resources.Load("ARROW_PREFAB_PATH"), vecStartPosition, Quaternion.identity) as GameObject;
									//設定作為子物件
									gme.transform.SetParent(base.gameObject.transform);
									gme.transform.LookAt(vecEndPosition);
									float fLength = Vector3.Distance(vecStartPosition, vecEndPosition);
									gme.GetComponent<_NewtonVector_S>().SetLength(fLength);
									gme.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
									gmeArrows.Add(gme);
								}
							}
							else
								Creat_Sub_Arrow(origin, direction);
						}
						else if (fColStep > 0)
						{
							//換另一邊，長度歸零
							fColStep = -labObj.floatDates[0];
							fColLength = 0;
						}
						else if (fColStep < 0)
							break;

						fColLength += fColStep;
					}
				}
				#endregion
			}
			else if (fRowStep > 0)
			{
				//換另一邊，長度歸零
				fRowStep = -labObj.floatDates[0];
				fRowLength = 0;
			}
			else if (fRowStep < 0)
				break;

			// Without boolDates[1], the loop stops after its first pass, leaving at most the
			// centre arrow and its column.
			if (labObj.boolDates[1] == false)
				break;

			fRowLength += fRowStep;
		}
		#endregion
	}
	#endregion
}
