/*
 * Widens the main camera's field of view to 120 and finds the OutSide object.
 */
using UnityEngine;

public class _SolarSystem_S : MonoBehaviour
{
	private GameObject OutSide;

	private Camera MainCam;

	private void Awake()
	{
		MainCam = Camera.main;
		MainCam.fieldOfView = 120f;
		OutSide = GameObject.Find("OutSide");
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
