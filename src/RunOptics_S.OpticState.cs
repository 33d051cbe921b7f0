/*
 * Applies LightState to the scene lights and mirrors it on the canvas light toggle.
 */
using UnityEngine;

public partial class RunOptics_S : MonoBehaviour
{
	public void SetOpticState()
	{
        LightSwittch(LightState);

	    gmeCanvasMain = GameObject.Find("_CanvasMain");
        gmeCanvasMain.GetComponent<_CanvasMain_S>().gmeButtonLight.GetComponent<UnityEngine.UI.Toggle>().isOn = LightState;
	}
}
