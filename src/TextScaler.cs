/*
 * Rescales this object whenever the camera's field of view changes.
 */
using UnityEngine;

public class TextScaler : MonoBehaviour 
{

	public Camera mMainCamera;
	public float  mCameraFov;
	public float  mScaler;

	// Use this for initialization
	void Start () 
	{
		if (mMainCamera == null)
		{
			mMainCamera = Camera.main;
		}
		mCameraFov = mMainCamera.fieldOfView;
		mScaler = transform.localScale.x;
	}

	void Update()
	{
		if (Mathf.Approximately(mMainCamera.fieldOfView,mCameraFov))
		{
			transform.localScale = new Vector3(mScaler,mScaler,mScaler);
		}
		else
		{
			// Ratio of half-angle tangents. For example, a change from 60 to 90 degrees gives tan
			// 45 / tan 30 ≈ 1.73, and that scale is applied the next frame.
			float d = (Mathf.Tan(mMainCamera.fieldOfView * Mathf.Deg2Rad / 2.0f)) / (Mathf.Tan(mCameraFov * Mathf.Deg2Rad / 2.0f));
			mCameraFov = mMainCamera.fieldOfView;
			mScaler = mScaler * d;
		}
	}
}
