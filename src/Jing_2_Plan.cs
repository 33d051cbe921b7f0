/*
 * Each frame, places this object's camera at the active viewer camera's position mirrored through
 * the mirror plane's local XZ plane, switching to the VR head or the "Camera" object to match the
 * current display mode.
 */
using UnityEngine;

//镜子
public class Jing_2_Plan : MonoBehaviour
{
	public GameObject mirrorPlane;
	public Camera mainCamera;
	Camera mirrorCamera;
	GameObject ThisGam;
	private Vector3 ForRayAngle;
	void Start ()
	{
		mainCamera = GameObject.Find("Camera").GetComponent<Camera>();
		mirrorCamera =  GetComponent<Camera>();
		ThisGam = Lab3D.GetRootGameObjectFormChild (this.gameObject, 1);
	}

	void Update ()
	{
		if(CameraMain_S.IsVR && mainCamera.name != "Camera2084(Clone)")
		{
			mainCamera = ShowLine.VR_Head.GetComponent<Camera>();
		}
		else if(CameraMain_S.Is3D && mainCamera.name != "Camera")
		{
			mainCamera = GameObject.Find("Camera").GetComponent<Camera>();
		}
		if(null == mainCamera)
		{
			return;
		}
		if (null == mirrorPlane) 
		{
			return;
		} 

		if (null == mirrorCamera) 
		{
			return;
		}
		Vector3 mirrorCameraView = mirrorPlane.transform.InverseTransformPoint (mainCamera.transform.position);

		// Negating local y reflects the point across the plane: a viewer 2 units above appears 2
		// units below.
		mirrorCameraView.y = -mirrorCameraView.y;

		// Only position is set here.
		mirrorCamera.transform.position = mirrorPlane.transform.TransformPoint (mirrorCameraView);
		ForRayAngle = mainCamera.transform.position - mirrorPlane.transform.position;
	}
}
