/*
 * Cycles the highlighter's constant color over time by advancing a counter at speed and wrapping
 * it at the period of 1020.
 */
using UnityEngine;

using HighlightingSystem;

///<summary>SpectrumController for color spectrum change</summary>
public class SpectrumController : HighlighterController
{
	public float speed;
	private readonly int period = 1020;
	private float counter = 0;

	///<summary>Update spectrum by time</summary>
	private void Update()
	{
		base.Update();

		int x = (int)counter;
		Color color = new Color(GetColorValue(4 * 255, x), GetColorValue(0, x), GetColorValue(2 * 255, x), 1f);
		h.ConstantOnImmediate(color);
		counter += Time.deltaTime * speed;
		counter %= period;
	}

	///<summary>To get the value of certain color</summary>
	private float GetColorValue(int offset, int x)
	{
		x = (x - offset) % period;
		if (x < 0)
			x += period;
		// Each channel is a trapezoid over the period: it ramps up across 255 steps, holds 1 until
		// 765, then ramps down, e.g. x=100 gives 100/255.
		if (x >= 255 && x < 1020 - 255)
			return 1;
		int k;
		if (x < 255)
			k = x;
		else if (x < 1020)
			k = 1020 - x;
		else
			k = 0;

		return k / 255f;
	}
}
