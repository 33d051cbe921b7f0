/*
 * Casts the object's forward ray against two named layers and sorts what it hits by collider name:
 * one set of names leads to ZheSheLine, another to FanSheLine, and any other hit ends the first
 * beam segment at the hit point. RayDetection resets the per-pass counters first. It then raises
 * each matching …End field to the highest count seen and destroys pooled objects above the current
 * counts. FatherChangedRay repeats the name test using the ray, hit and Mask fields as they
 * already stand, without resetting anything.
 */
using JLSGUbWRWlHBPFk832;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FatherChangedRay()
	{
		// The ray, Mask and hit fields are read here, not rebuilt, so they must already hold the
		// wanted values before this call.
		if (Physics.Raycast(ray, out hit, 1000f, Mask.value))
		{
			if (hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20430) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20446) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20462) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20478) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20494) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20510) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23560) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23580) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23600) || hit.collider.name.Substring(0, 3) == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20284))
			{
				ZheSheLine(Hit_Point);
			}
			else if (hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23042) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19022))
			{
				FanSheLine();
			}
			else
			{
				// The length is measured from the current segment's own position, so a segment
				// that does not start at the ray origin still ends exactly at the hit point.
				length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
			}
		}
		else
		{
			// A miss stretches the segment to 1000, the same maximum distance given to the
			// raycast.
			JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RayDetection()
	{
		ray = new Ray(base.gameObject.transform.position, base.gameObject.transform.forward);
		// Mask takes a bit for each of the two layers, so the raycast only reports colliders on
		// either of them.
		Mask = 1 << LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26338)) | 1 << LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26366));
		JiGuangNumber = 0;
		YCXNumber = 0;
		FZXNumber = 0;
		HJPointNum = 0;
		FSJiGuangNum = 0;
		GuangXianTMD = 1f;
		if (Physics.Raycast(ray, out hit, 1000f, Mask.value))
		{
			if (hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20430) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20446) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20462) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20478) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20494) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20510) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23560) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23580) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23600) || hit.collider.name.Substring(0, 3) == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20284))
			{
				// The probe at index HJPointNum is queried from its own position and right axis,
				// and its ZSL value is kept in N_Pie before ZheSheLine runs.
				HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
				N_Pie = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL;
				if (IsAnHe)
				{
					// When IsAnHe is set, the material is opaque black for hits that lead on to
					// another line and fully transparent otherwise.
					base.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
				}
				ZheSheLine(base.gameObject.transform.position);
			}
			else if (hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23042) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19022))
			{
				if (IsAnHe)
				{
					base.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
				}
				FanSheLine();
			}
			else
			{
				length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
				JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
				if (JTBool)
				{
					if (!JianTou[JiGuangNumber].activeSelf)
					{
						JianTou[JiGuangNumber].SetActive(value: true);
					}
					// Very short beams put the arrow at a quarter of the length, for example 0.05
					// gives 0.0125 along the ray. Longer ones put it 0.1 before the hit, for
					// example 2 gives 1.9.
					if (length < 0.1f)
					{
						JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4f);
					}
					else
					{
						JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
					}
					// The arrow grows with the beam but stays within the bounds: length 0.25 gives
					// 0.01, length 2 gives 0.08 clamped to 0.016, and length 0.1 gives 0.004
					// raised to 0.006.
					float d = Mathf.Clamp(length / 25f, 0.006f, 0.016f);
					JianTou[JiGuangNumber].transform.localScale = new Vector3(d, d, d);
					JianTou[JiGuangNumber].transform.LookAt(hit.point);
					((Renderer)JianTou[JiGuangNumber].GetComponent<MeshRenderer>()).material.SetColor(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), JTColor);
				}
				if (IsAnHe)
				{
					base.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 0f);
				}
			}
		}
		else
		{
			JianTou[0].SetActive(value: false);
			JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
			if (IsAnHe)
			{
				base.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 0f);
			}
		}
		// Each …End field is a high-water mark, so the loops below also reach objects left over
		// from longer earlier passes.
		if (JiGuangNumberEnd < JiGuangNumber)
		{
			JiGuangNumberEnd = JiGuangNumber;
		}
		if (YCXNumberEnd < YCXNumber)
		{
			YCXNumberEnd = YCXNumber;
		}
		if (FZXNumberEnd < FZXNumber)
		{
			FZXNumberEnd = FZXNumber;
		}
		if (HJPointNumEnd < HJPointNum)
		{
			HJPointNumEnd = HJPointNum;
		}
		if (FSJiGuangend < FSJiGuangNum)
		{
			FSJiGuangend = FSJiGuangNum;
		}
		// Index 0 is never destroyed by these loops; at most it is hidden or rescaled, so the
		// first segment survives every pass.
		for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
		{
			Object.Destroy(JiGuangClone[i]);
		}
		if (JTBool)
		{
			for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
			{
				Object.Destroy(JianTou[i]);
			}
		}
		else
		{
			JianTou[0].SetActive(value: false);
			for (int i = JiGuangNumberEnd; i > 0; i--)
			{
				Object.Destroy(JianTou[i]);
			}
		}
		if (YCXInt == -1f)
		{
			for (int i = YCXNumberEnd; i > YCXNumber; i--)
			{
				Object.Destroy(JiGuangFanXiang[i]);
			}
			if (LaZhu_Bool)
			{
				// Names are cleared one index below the segment counts, from JiGuangNumberEnd−1
				// down to JiGuangNumber.
				for (int i = JiGuangNumberEnd - 1; i > JiGuangNumber - 1; i--)
				{
					LaZhu_HitName[i] = string.Empty;
				}
			}
		}
		else
		{
			// With a set YCXInt, index YCXInt is spared only once YCXNumber has reached it. For
			// example, YCXInt 2, YCXNumber 3 and End 4 destroys 4, 3 and 1; if YCXNumber is 1, all
			// of 4 to 1 go.
			for (int i = YCXNumberEnd; i > 0; i--)
			{
				if (YCXNumber < YCXInt || i != YCXInt)
				{
					Object.Destroy(JiGuangFanXiang[i]);
				}
			}
			if (LaZhu_Bool)
			{
				for (int i = JiGuangNumberEnd - 1; i > -1; i--)
				{
					LaZhu_HitName[i] = string.Empty;
				}
			}
		}
		if (FZXBool)
		{
			for (int i = FZXNumberEnd; i > FZXNumber; i--)
			{
				Object.Destroy(NormalLine[i]);
			}
		}
		else
		{
			// Without FZXBool every normal line except index 0 is removed, whatever FZXNumber is.
			for (int i = FZXNumberEnd; i > 0; i--)
			{
				Object.Destroy(NormalLine[i]);
			}
		}
		if (AngBool)
		{
			for (int i = FZXNumberEnd; i > FZXNumber; i--)
			{
				Object.Destroy(AngleLine_R[i]);
			}
			for (int i = FZXNumberEnd; i > FZXNumber; i--)
			{
				Object.Destroy(AngleLine_F[i]);
			}
			for (int i = FZXNumberEnd; i > FZXNumber; i--)
			{
				Object.Destroy(R_Text[i]);
			}
			for (int i = FZXNumberEnd; i > FZXNumber; i--)
			{
				Object.Destroy(F_Text[i]);
			}
		}
		else
		{
			for (int i = FZXNumberEnd; i > 0; i--)
			{
				Object.Destroy(AngleLine_R[i]);
			}
			for (int i = FZXNumberEnd; i > 0; i--)
			{
				Object.Destroy(AngleLine_F[i]);
			}
			for (int i = FZXNumberEnd; i > 0; i--)
			{
				Object.Destroy(R_Text[i]);
			}
			for (int i = FZXNumberEnd; i > 0; i--)
			{
				Object.Destroy(F_Text[i]);
			}
		}
		for (int i = HJPointNumEnd; i > HJPointNum; i--)
		{
			Object.Destroy(HuanJingPoint[i]);
		}
		// FanSheObj and NewObj share one counter, so they are destroyed as pairs at each index.
		for (int i = FSJiGuangend; i > FSJiGuangNum; i--)
		{
			Object.Destroy(FanSheObj[i]);
			Object.Destroy(NewObj[i]);
		}
	}
}
