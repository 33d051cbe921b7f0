/*
 * Each frame turns CP000 and CP002 so their forward axes face CP001's position.
 */
using UnityEngine;

public class CPCtrl069 : MonoBehaviour
{
	public GameObject CP000;

	public GameObject CP001;

	public GameObject CP002;

	private void Start()
	{
	}

	private void Update()
	{
		CP000.transform.LookAt(CP001.transform);
		CP002.transform.LookAt(CP001.transform);
	}
}
