/*
 * Keeps pairs of mass and speed sliders in step: each handler copies its value into its partner
 * slider, so either slider of a pair drives the same setting. While isStart is set, a handler
 * instead snaps its slider back to the partner's value and calls TiShiStop, so the values stay
 * locked once a run has begun. Mass handlers also refresh the labels and set rightRigid.mass.
 * Speed handlers only round the value and mirror it.
 */
using System.Runtime.CompilerServices;
using DG.Tweening;
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_101 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void M2SliderChange(float f)
	{
		if (isStart)
		{
			m2Slider.value = vrm2Slider.value;
			TiShiStop();
			return;
		}
		m2Text.text = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281264), f);
		rightMNum.text = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281236), f);
		// Rows 1 to 4 under panelBody's fourth child alternate: odd rows show m1Slider's value and
		// even rows show m2Slider's, so both masses are shown again whenever m2 changes.
		for (int i = 1; i < 5; i++)
		{
			if (i % 2 == 1)
			{
				panelBody.GetChild(3).GetChild(i).GetChild(0)
					.GetChild(1)
					.GetComponent<Text>()
					.text = m1Slider.value.ToString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281256));
			}
			else
			{
				panelBody.GetChild(3).GetChild(i).GetChild(0)
					.GetChild(1)
					.GetComponent<Text>()
					.text = m2Slider.value.ToString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281256));
			}
		}
		rightRigid.mass = f;
		// Mirroring into the partner fires its handler, which writes the same value back here; the
		// exchange ends there because the value no longer changes.
		vrm2Slider.value = f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void VRM2SliderChange(float f)
	{
		if (isStart)
		{
			vrm2Slider.value = m2Slider.value;
			TiShiStop();
			return;
		}
		vrm2Text.text = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281264), f);
		rightMNum.text = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281236), f);
		for (int i = 1; i < 5; i++)
		{
			if (i % 2 == 1)
			{
				panelBody.GetChild(3).GetChild(i).GetChild(0)
					.GetChild(1)
					.GetComponent<Text>()
					.text = m1Slider.value.ToString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281256));
			}
			else
			{
				panelBody.GetChild(3).GetChild(i).GetChild(0)
					.GetChild(1)
					.GetComponent<Text>()
					.text = m2Slider.value.ToString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(281256));
			}
		}
		rightRigid.mass = f;
		m2Slider.value = f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void V1SliderChange(float f)
	{
		if (isStart)
		{
			v1Slider.value = vrv1Slider.value;
			TiShiStop();
			return;
		}
		// Rounds to hundredths: 1.236 gives RoundToInt(123.6) = 124, which becomes 1.24. Writing
		// it back to this slider keeps the slider on that grid.
		v1Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
		vrv1Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void VRV1SliderChange(float f)
	{
		if (isStart)
		{
			vrv1Slider.value = v1Slider.value;
			TiShiStop();
			return;
		}
		vrv1Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
		v1Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void V2SliderChange(float f)
	{
		if (isStart)
		{
			v2Slider.value = vrv2Slider.value;
			TiShiStop();
			return;
		}
		v2Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
		vrv2Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void VRV2SliderChange(float f)
	{
		if (isStart)
		{
			vrv2Slider.value = v2Slider.value;
			TiShiStop();
			return;
		}
		vrv2Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
		v2Slider.value = Mathf.RoundToInt(f * 100f) / 100f;
	}
}
