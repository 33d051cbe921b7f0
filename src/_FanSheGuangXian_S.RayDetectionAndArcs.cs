/*
 * Traces one laser segment and draws its angle arcs. The ray is cast, the hit collider's name
 * decides whether the beam continues through ZheSheLine, continues through FanSheLine, or stops at
 * the hit, and the current beam clone's z-scale is set to the resulting length. The arc helpers
 * sample a quadratic Bezier from three control points into the line renderer selected by
 * FZXNumber.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _FanSheGuangXian_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FatherChangedRay()
	{
		// The ray must be set before this call. The cast reaches up to 1000 units and only hits
		// colliders on the layers in Mask.
		if (Physics.Raycast(ray, out hit, 1000f, Mask))
		{
			string hitName = hit.collider.name;
			// The three-character prefix test is evaluated only after every exact-name comparison
			// has failed.
			if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20430) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20446) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20462) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20478) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20494) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20510) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23560) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23580) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23600) || hitName.Substring(0, 3) == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20284))
			{
				ZheSheLine(Hit_Point);
			}
			else if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23042) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19022))
			{
				FanSheLine();
			}
			else
			{
				// The z-scale equals the distance to the hit, so a clone at the origin with a hit
				// at (0,0,5) gets z = 5.
				length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
			}
		}
		else
		{
			// With no hit, the beam takes the full 1000-unit cast range.
			JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RayDetection()
	{
		base.gameObject.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(JGColor.r, JGColor.g, JGColor.b));
		// The existing RGB is kept and only alpha is replaced with GuangXianTMD.
		base.gameObject.GetComponent<MeshRenderer>().material.color = new Color(base.gameObject.GetComponent<MeshRenderer>().material.color.r, base.gameObject.GetComponent<MeshRenderer>().material.color.g, base.gameObject.GetComponent<MeshRenderer>().material.color.b, GuangXianTMD);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Subline_R()
	{
		// This writes LineSize+1 positions, so the renderer needs at least that many.
		for (int i = 0; i <= LineSize; i++)
		{
			float t = (float)i / (float)LineSize;
			// The index stays 0, so only the first three control points are used.
			int index = 0;
			Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints_R[index], controlPoints_R[index + 1], controlPoints_R[index + 2]);
			AngleLineRenderer_R[FZXNumber].SetPosition(i, point);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Subline_F()
	{
		for (int i = 0; i <= LineSize; i++)
		{
			float t = (float)i / (float)LineSize;
			int index = 0;
			Vector3 point = CalculateQuadraticBezierPoint(t, controlPoints_F[index], controlPoints_F[index + 1], controlPoints_F[index + 2]);
			AngleLineRenderer_F[FZXNumber].SetPosition(i, point);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
	{
		// At t=0.5 the weights are 0.25, 0.5 and 0.25.
		float u = 1f - t;
		float tt = t * t;
		float uu = u * u;
		Vector3 result = uu * p0;
		result += 2f * u * t * p1;
		result += tt * p2;
		return result;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FZXOFF_ON()
	{
		FZXBool = !FZXBool;
	}
}
