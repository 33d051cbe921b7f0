/*
 * Rotates a lever handle about its local Z axis, driven by mouse messages flagged "Handle" or, in
 * VR mode, by a controller ray polled in Update. Each grab stores the gap between the pointer
 * angle and the handle angle in offset, and later moves keep that gap. Drags clamp to the
 * AdsorbAngles range, and releases may snap to the nearest listed angle. Each applied change
 * rotates the handle and passes the lever's name and a value derived from the new angle to the
 * parent ElectricsDevice through TrunLaGan. Lab3D.isFreeze is raised on grab and set back on
 * release.
 */
using UnityEngine;
using HighlightingSystem;
public class ElectricsDeviceLaGan_S : MonoBehaviour {                        

	public	Transform	rot;
	/// <summary>
	/// Reference direction in this transform's local XY plane; CalRotateAngle measures the pointer
	/// angle from it.
	/// </summary>
	public 	Vector3 	LaGanVector;
	/// <summary>
	/// When true, releasing snaps to the nearest AdsorbAngles entry; dragging only clamps.
	/// </summary>
	public 	bool 		IsAdsorb;
	/// <summary>
	/// Degrees, read as ascending: the first and last entries bound the range, and the snap search
	/// uses midpoints between neighbours.
	/// </summary>
	public  float[] 	AdsorbAngles;

	Transform 			handle;
	/// <summary>
	/// Only its camera-space depth is used, so the mouse point is placed at the lever's distance
	/// from the camera.
	/// </summary>
	public 	Transform 	AnJianTou; 
	
	ElectricsDevice 	device;
	bool				saved;
	Vector3  			DownPos;
	/// <summary>
	/// Pointer angle minus handle angle at grab time.
	/// </summary>
	float				offset;
	/// <summary>
	/// Last applied Z angle; an equal new angle skips both the rotation and the TrunLaGan call.
	/// </summary>
	float				angleSaved;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake() {			  
		device = transform.GetComponentInParent<ElectricsDevice>();
		if(device == null)
		{
			Debug.Log(transform.parent.name + " : " + this.name + " : Handle 未找到！");
		}

		handle	= transform.Find ("Handle");		
		if (handle == null)				
		{
			Debug.Log("ElectricsDevice 组件未找到！");
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnMouseDownHandle(string flag)   //鼠标（手柄）点击了开关(OnMouseDown 、 OnTriggerEnter两种触发)
	{			  						
		if(Lab3D.iShowModalLevel > 0) return;

		if (Lab3D.isMouseCtrlButton)
			return;

		if(flag != "Handle")
			return;
		
		Lab3D.isFreeze	= true;

		// Example: handle at 30°, pointer at 100° gives offset 70; moving the pointer to 120°
		// yields 50°, so the handle does not jump to the pointer.
		angleSaved = handle.localRotation.eulerAngles.z;
		offset = CalRotateAngle () - angleSaved;
	} 

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnMouseUpHandle(string flag)  //鼠标（手柄）点击了开关(OnMouseDown 、 OnTriggerEnter两种触发)
	{	
		if(Lab3D.iShowModalLevel > 0) return;

		if (Lab3D.isMouseCtrlButton)
			return;

		if(flag != "Handle")
			return;

		Lab3D.isFreeze	= saved;

		float	angle = CalRotateAngle () - offset;		  

		// Snap example with {0, 30, 90}: 50 is not below midpoint 15 but is below 60, so it
		// becomes 30; 70 passes both midpoints and takes the last entry, 90.
		if(AdsorbAngles != null && AdsorbAngles.Length > 0 && IsAdsorb)
		{
			if(AdsorbAngles.Length == 1)
				angle = AdsorbAngles[0];
			else
			{
				bool	notFound = true;
				for(int i = 1; i < AdsorbAngles.Length; i++) 
				{
					if(angle < (AdsorbAngles[i] + AdsorbAngles[i-1])/2 )
					{
						angle = AdsorbAngles[i-1];	
						notFound = false;	
						break;
					}
				}

				if(notFound)
					angle = AdsorbAngles[AdsorbAngles.Length-1];
			}
		}

		if(angleSaved == angle)
			return;

		angleSaved = angle;
			
		var euler = handle.localRotation.eulerAngles;
		handle.localRotation = Quaternion.Euler(euler.x, euler.y, angle);

		// The device is given the z component of the lever's own Z-turn quaternion, not the degrees.
		angle = Quaternion.Euler(0, 0, angle).z;
		device.TrunLaGan( name, angle);	
	} 

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnMouseDragHandle(string flag)   //鼠标（手柄）拖动
	{	
		if(Lab3D.iShowModalLevel > 0) return;

		if (Lab3D.isMouseCtrlButton)
			return;

		if(flag != "Handle")
			return;

		float		angle = CalRotateAngle () - offset;		
		
		// Clamping keeps the angle inside the range without snapping, e.g. range {0, 90} and
		// pointer 120 gives 90.
		if(AdsorbAngles != null && AdsorbAngles.Length > 0)
		{
			if(angle < AdsorbAngles[0]) 
				angle = AdsorbAngles[0];
			else if(angle > AdsorbAngles[AdsorbAngles.Length-1]) 
				angle = AdsorbAngles[AdsorbAngles.Length-1];
		}
	
		if(angleSaved == angle)
			return;

		angleSaved = angle;
		
		var euler = handle.localRotation.eulerAngles;
		handle.localRotation = Quaternion.Euler(euler.x, euler.y, angle);

		angle = Quaternion.Euler(0, 0, angle).z;
		device.TrunLaGan( name, angle);	
	} 

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update () {

		float		angle;
		float		rayAngle;

		if(!CameraMain_S.IsVR)
			return;

		if(ShowLine.ShotObj==null || ShowLine.ShotObj != gameObject) return;

		// TriggerByVR 2 marks a grab owned by this lever and 0 means no grab; any other value
		// leaves this lever idle.
		if(ShowLine.TriggerByVR != 0 && ShowLine.TriggerByVR != 2)
			return;

		if(ShowLine.TriggerPressedThisFrame)
		{
			Lab3D.isFreeze	= true;
			angleSaved = handle.localRotation.eulerAngles.z;

			rayAngle = CalRotateAngleforRay();
			// Returning here leaves TriggerByVR unchanged, so the grab does not start.
			if(rayAngle > 180f)
				return;

			offset = rayAngle - angleSaved;
			ShowLine.TriggerByVR = 2;
		}

		if(ShowLine.isTriggerPressed && ShowLine.TriggerByVR == 2)
		{
			rayAngle = CalRotateAngleforRay();
			if(rayAngle > 180f)
				return;

			angle =  rayAngle - offset ;
			
			if(AdsorbAngles != null && AdsorbAngles.Length > 0)
			{
				if(angle < AdsorbAngles[0]) 
					angle = AdsorbAngles[0];
				else if(angle > AdsorbAngles[AdsorbAngles.Length-1]) 
					angle = AdsorbAngles[AdsorbAngles.Length-1];
			}

			if(angleSaved != angle)
			{
				angleSaved = angle;

				handle.localRotation = Quaternion.Euler(handle.localEulerAngles.x, handle.localEulerAngles.y, angle);

				angle = Quaternion.Euler(0, 0, angle).z;
				device.TrunLaGan( name, angle);
			}
		}

		if(!ShowLine.TriggerReleasedThisFrame)
			return;
		// Release handling only runs for a grab this lever started.
		if(ShowLine.TriggerByVR != 2)
			return;

		Lab3D.isFreeze	= saved;
		ShowLine.TriggerByVR = 0;

		rayAngle = CalRotateAngleforRay();
		if(rayAngle > 180f)
			return;

		angle = rayAngle - offset;

		// Same snapping as the mouse release path.
		if(AdsorbAngles != null && AdsorbAngles.Length > 0 && IsAdsorb)
		{
			if(AdsorbAngles.Length == 1)
				angle = AdsorbAngles[0];
			else
			{
				bool	notFound = true;
				for(int i = 1; i < AdsorbAngles.Length; i++) 
				{
					if(angle < (AdsorbAngles[i] + AdsorbAngles[i-1])/2 )
					{
						angle = AdsorbAngles[i-1];	
						notFound = false;	
						break;
					}
				}

				if(notFound)
					angle = AdsorbAngles[AdsorbAngles.Length-1];
			}
		}

		if(angleSaved != angle)
		{
			angleSaved = angle;

			handle.localRotation = Quaternion.Euler(handle.localEulerAngles.x, handle.localEulerAngles.y, angle);

			angle = Quaternion.Euler(0, 0, angle).z;
			device.TrunLaGan( name, angle);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	float	CalRotateAngle()
	{
		Vector3		anJianTouInCamera = Camera.main.transform.InverseTransformPoint( AnJianTou.transform.position );
		// Using the handle marker's camera-space z as depth makes ScreenToWorldPoint land in the
		// lever's depth plane.
		Vector3		MouseScreenPosZ = new Vector3(Input.mousePosition.x, Input.mousePosition.y, anJianTouInCamera.z) ;

		Vector3		mousePos   = Camera.main.ScreenToWorldPoint(MouseScreenPosZ);
		Vector3		mousePosLocal = transform.InverseTransformPoint( mousePos );

		Vector3		mouseInPlane = new Vector3( mousePosLocal.x, mousePosLocal.y, 0);

		Vector3		cross = Vector3.Cross(LaGanVector, mouseInPlane);

		// Example: LaGanVector (1,0,0) with the mouse at local (0,1,0) gives cross.z 1 and 90°; at
		// (0,-1,0) it gives 270°.
		if(cross.z > 0 )
			return	Vector3.Angle( LaGanVector, mouseInPlane );
		else
			return	360f - Vector3.Angle( LaGanVector, mouseInPlane );
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	float	CalRotateAngleforRay()
	{		
		// Intersects the controller ray with a plane of world normal +Z through this object, then
		// measures the hit point from rot.
		Vector3 hitPoint = RunElectrics_S.CalPlaneLineIntersectPoint(new Vector3(0,0,1), transform.position, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);

		Vector3 cross = Vector3.Cross(new Vector3(1,0,0), hitPoint - rot.position);		//按右手螺旋定则计算
		
		// Below rot, the angle collapses to an end: a point 60° below +X returns 0, one 120° away
		// returns 180.
		if(cross.z >= 0)
			return	 Vector3.Angle( new Vector3(1,0,0), hitPoint - rot.position );
		else
		{
			float angle = Vector3.Angle( new Vector3(1,0,0), hitPoint - rot.position );
			if(angle >= 0 && angle <= 90)
				return 0;
			else
				return	180f;
		}
		
	}

}
