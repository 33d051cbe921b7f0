/*
 * On each left-click press, casts two main-camera rays through the mouse and publishes the results
 * in static fields. One ray reaches 1000 units, checks only the "Fence" layer and keeps hits
 * tagged "DX". The other has no limit and records any collider clicked.
 */
using UnityEngine;

public class ForRay : MonoBehaviour
{

	public static GameObject Obj_ForPlayercontroller;
	public static Vector3 V3_ForPlayercontroller;//world
	private Ray ray_ForPlayercontroller;
	private RaycastHit hit_ForPlayercontroller;
	private LayerMask Mask_ForPlayercontroller;

	public static GameObject ClickObj;
	public static Vector3 ClickPoint;
	private Ray ray_ForClick;
	private RaycastHit hit_ForClick;


	private void Awake()
	{
		Mask_ForPlayercontroller = 1 << LayerMask.NameToLayer("Fence");
	}
	private void LateUpdate()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray_ForPlayercontroller = Camera.main.ScreenPointToRay(Input.mousePosition);
			ray_ForClick = Camera.main.ScreenPointToRay(Input.mousePosition);
			#region Role控制，拉近
			if (Physics.Raycast(ray_ForPlayercontroller, out hit_ForPlayercontroller, 1000, Mask_ForPlayercontroller.value))
			{
				// A Fence hit without the tag keeps the previous object and point; only a complete
				// miss clears the object.
				if (hit_ForPlayercontroller.transform.tag == "DX")
				{
					Obj_ForPlayercontroller = hit_ForPlayercontroller.collider.gameObject;
					V3_ForPlayercontroller = hit_ForPlayercontroller.point;
				}
			}
			else
			{
				Obj_ForPlayercontroller = null;
			}
			#endregion
			#region  Click
			if (Physics.Raycast(ray_ForClick, out hit_ForClick))
			{
					ClickObj = hit_ForClick.collider.gameObject;
					ClickPoint = hit_ForClick.point;
			}
			#endregion
		}
	}
}
