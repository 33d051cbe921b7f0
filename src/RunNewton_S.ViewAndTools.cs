/*
 * Switches the main camera between perspective and an orthographic view that keeps the world
 * origin at the same screen pixel. SetTo2DCoordinate saves the origin's screen position and the
 * starting orthographic size in Lab3D.labScene, and SetTo3DCoordinate reads them back, so the 2D
 * switch must run first. The remaining methods only set a control-mode string or log.
 */
using UnityEngine;

public partial class RunNewton_S : MonoBehaviour
{
	#region Transformation Functions To 2D Coordinate
	// Set 2D Screen Coordinate System      
	public void SetTo2DCoordinate()
	{
		// Already orthographic: returns before overwriting the saved scene values.
		if (Camera.main.orthographic)
		{
			return;
		}

		Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
		Lab3D.labScene.rotation = Camera.main.transform.rotation;
		Lab3D.labScene.sType = "2D Screen Coordinate";

		// _dist ends as the longest on-screen length of a one-unit step along any axis, used as
		// pixels per world unit.
		float _dist = 0;
		Vector2 _v1 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
		Vector2 _v2 = Camera.main.WorldToScreenPoint(new Vector3(1, 0, 0));
		if (Vector2.Distance(_v1, _v2) > _dist)
		{
			_dist = Vector2.Distance(_v1, _v2);
		}
		_v2 = Camera.main.WorldToScreenPoint(new Vector3(0, 1, 0));
		if (Vector2.Distance(_v1, _v2) > _dist)
		{
			_dist = Vector2.Distance(_v1, _v2);
		}
		_v2 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 1));
		if (Vector2.Distance(_v1, _v2) > _dist)
		{
			_dist = Vector2.Distance(_v1, _v2);
		}

		Camera.main.orthographic = true;
		// Half the screen height divided by pixels per unit gives half the view height in world
		// units, e.g. 1080 / 2 / 54 = 10.
		Camera.main.orthographicSize = (Screen.height / 2.0f / _dist);
		Lab3D.labScene.fSize = Camera.main.orthographicSize;
		// Shifts the camera so the origin stays on its former pixel.
		Camera.main.transform.position = new Vector3((Screen.width / 2.0f - _v1.x) / _dist, (Screen.height / 2.0f - _v1.y) / _dist, -100);
		Camera.main.transform.rotation = Quaternion.identity;
		Debug.Log(" Grid plane ");
	}
	#endregion

	#region Transformation Functions To 3D Coordinate
	// Set 3D Screen Coordinate System       
	public void SetTo3DCoordinate()
	{
		
		if (Camera.main.orthographic)
		{
			Lab3D.labScene.sType = "3D Screen Coordinate";
			Vector3 _v1 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
			float _fsize = Camera.main.orthographicSize;
			Camera.main.orthographic = false;
			Vector3 _v2 = Camera.main.ScreenToWorldPoint(new Vector3(_v1.x, _v1.y, 0));
			// Scales the saved origin depth by the zoom since the 2D switch.
			Camera.main.transform.position = new Vector3(_v2.x, _v2.y, -Lab3D.labScene.screenPosition.z * (_fsize / Lab3D.labScene.fSize));

			Vector3 _v3 = Camera.main.transform.position + new Vector3(0, 0, 10);
			Camera.main.transform.LookAt(_v3);
			Lab3D.labScene.lookAtPositionNow1 = _v3;
			Debug.Log("3D Not Orthographic Mode");
		}
	}
	#endregion

	#region RTF_UI Functions
	//Move ME
	public void SetToMove()
	{
		Debug.Log("SetTo ME Coordinate");
		Lab3D.strTransFormControlType = "MOVE";
	}
	//Rotate
	public void SetToRotate()
	{
		Debug.Log("SetTo Rotate Coordinate");
		Lab3D.strTransFormControlType = "ROTATE";
	}
	//Camera
	public void SetToHand()
	{
		Debug.Log("SetTo Camera Coordinate");
		Lab3D.strTransFormControlType = "CAMERA";
	}
	/// <summary>
	/// Undo and Redo only log.
	/// </summary>
	public void Undo()
	{
		Debug.Log("Undo to Coordinate");
	}
	public void Redo()
	{
		Debug.Log("Redo to Coordinate");
	}
	#endregion
}
