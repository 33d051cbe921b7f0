/*
 * Holds settings and counters for an FPS display component.
 */
using UnityEngine;

public class ShowFPSSelf : MonoBehaviour
{
	public bool showFPS;

	public int frequencyFPS;

	private int frameCounter;

	private float fps;

	private float frameTimeAccumulator;

	private float frameTime;
}
