/*
 * Each frame, turns this object toward the VR head or the MainCamera object, using the target's
 * right axis as up.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {
	Transform cameraMain;

	// Use this for initialization
	void Start () {

	}

	void Update () {
		if (CameraMain_S.IsVR)
			cameraMain = ShowLine.VR_Head.transform;
		else
			cameraMain = GameObject.Find("MainCamera").transform;


		transform.LookAt (cameraMain,cameraMain.right);
	}
}
