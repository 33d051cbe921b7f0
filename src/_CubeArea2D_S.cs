/*
 * Shows four corner handles on a box-shaped area while it is selected, and resizes the area's Body
 * in local X and Y when a corner is moved. Awake finds the Body and the four corner children by
 * name. Start sizes the corners, then hides them. Each Update reads the selection from the layers
 * and either shows and re-sizes the corners or hides them. Set_Corner_XY_Size is the shared step
 * that puts each corner on a Body corner and scales it with camera distance, and every
 * CornerAdjust method ends by calling it. IsInArea and IsInArea_Vector3 test world points against
 * the Body's extent.
 */
using UnityEngine;

public class _CubeArea2D_S : MonoBehaviour {
	/// <summary>
	/// Found on the first Update; its isVisible and isMouseOperateEnable flags decide, together
	/// with the selection, whether the corners are shown.
	/// </summary>
	private LabObject	labObj;
	public GameObject	gmeBody;
	/// <summary>
	/// Corner handles: the first pair sits on the front face (negative local Z) and the OtherSide
	/// pair on the back face (positive Z). Awake overwrites any inspector values with the named
	/// children.
	/// </summary>
	public GameObject	gme_Corner_LBB_XY;
	public GameObject	gme_Corner_RTB_XY;
	public GameObject	gme_Corner_LBB_XY_OtherSide;
	public GameObject	gme_Corner_RTB_XY_OtherSide;
	/// <summary>
	/// Lower bounds on the target width and height that the CornerAdjust methods compute from a
	/// corner's position.
	/// </summary>
	public float		fMin_Scale_X;
	public float		fMin_Scale_Y;
	public float		fMin_Scale_Z;
	/// <summary>
	/// Extra Z gap between each Body face and its corners, applied outward on both sides.
	/// </summary>
	public float		fPanel;
	private bool		isFirstUpdate = true;
	

	/// <summary>
	/// Looks up each child by its exact name; later code dereferences all five, so each must be
	/// found.
	/// </summary>
	public virtual void Awake () {
		gmeBody					= Lab3D.GetChildGameObjectByName (gameObject, "Body");
		gme_Corner_LBB_XY		= Lab3D.GetChildGameObjectByName (gameObject, "Corner_LBB_XY");
		gme_Corner_RTB_XY		= Lab3D.GetChildGameObjectByName (gameObject, "Corner_RTB_XY");
		gme_Corner_LBB_XY_OtherSide = Lab3D.GetChildGameObjectByName (gameObject, "Corner_LBB_XY_OtherSide");
		gme_Corner_RTB_XY_OtherSide = Lab3D.GetChildGameObjectByName (gameObject, "Corner_RTB_XY_OtherSide");
	}
	
	public virtual void Start () {
		// Sizes the corners once before hiding them and parking them far away; Update places them
		// again the next time they are shown.
		Set_Corner_XY_Size ();
		
		gme_Corner_LBB_XY.SetActive (false);
		gme_Corner_RTB_XY.SetActive (false);
		gme_Corner_LBB_XY_OtherSide.SetActive (false);
		gme_Corner_RTB_XY_OtherSide.SetActive (false);
		
		gme_Corner_LBB_XY.transform.position = new Vector3( 1e+08f, 1e+08f, 1e+08f);
		gme_Corner_RTB_XY.transform.position = new Vector3( 1e+08f, 1e+08f, 1e+08f);
		gme_Corner_LBB_XY_OtherSide.transform.position = new Vector3( 1e+08f, 1e+08f, 1e+08f);
		gme_Corner_RTB_XY_OtherSide.transform.position = new Vector3( 1e+08f, 1e+08f, 1e+08f);
	}
	
	public virtual void Update () {
		
		if (isFirstUpdate) {
			isFirstUpdate = false;
			// The lab object is looked up once, on the first frame, and kept for every later
			// frame.
			labObj = Lab3D.FindLabObjectByGameObject (gameObject);
		}
		
		// Selection is read from layers: the area counts as selected when it or any of its corners
		// is on the Ignore Raycast layer.
		bool	isSelected =
			gameObject.layer == LayerMask.NameToLayer ("Ignore Raycast")
			|| gme_Corner_LBB_XY.layer == LayerMask.NameToLayer ("Ignore Raycast")
			|| gme_Corner_RTB_XY.layer == LayerMask.NameToLayer ("Ignore Raycast")
			|| gme_Corner_LBB_XY_OtherSide.layer == LayerMask.NameToLayer ("Ignore Raycast")
			|| gme_Corner_RTB_XY_OtherSide.layer == LayerMask.NameToLayer ("Ignore Raycast");
		
		// While shown, the corners are re-sized every frame, so they follow changes to the Body
		// and to the camera.
		if (isSelected && labObj.isVisible && labObj.isMouseOperateEnable) {
			gme_Corner_LBB_XY.SetActive (true);
			gme_Corner_RTB_XY.SetActive(true);
			gme_Corner_LBB_XY_OtherSide.SetActive (true);
			gme_Corner_RTB_XY_OtherSide.SetActive (true);
			Set_Corner_XY_Size ();
		}else{
			gme_Corner_LBB_XY.SetActive (false);
			gme_Corner_RTB_XY.SetActive(false);
			gme_Corner_LBB_XY_OtherSide.SetActive (false);
			gme_Corner_RTB_XY_OtherSide.SetActive (false);
		}
	}

	


	/// <summary>
	/// Converts the world point into this object's local space and tests it against a box centred
	/// on the local origin, with the Body's localScale as its full size; points on a face count as
	/// inside. Example: Body scale (4,2,1) accepts local (2,-1,0.5) but not (2.01,0,0).
	/// </summary>
	public bool IsInArea( float x ,float y , float z ) {
		Vector3 pos = new Vector3 (x, y, z);
		Vector3 vec3 = transform.InverseTransformPoint (pos);
		if (Mathf.Abs (vec3.x) <= gmeBody.transform.localScale.x * 0.5f) {
			if (Mathf.Abs (vec3.y) <= gmeBody.transform.localScale.y * 0.5f) {
				if (Mathf.Abs (vec3.z) <= gmeBody.transform.localScale.z * 0.5f) {
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same test as IsInArea, taking the point as one Vector3.
	/// </summary>
	public bool IsInArea_Vector3( Vector3 worldPosition ){
		Vector3 vec3 = transform.InverseTransformPoint (worldPosition);
		if (Mathf.Abs (vec3.x) <= gmeBody.transform.localScale.x * 0.5f) {
			if (Mathf.Abs (vec3.y) <= gmeBody.transform.localScale.y * 0.5f) {
				if (Mathf.Abs (vec3.z) <= gmeBody.transform.localScale.z * 0.5f) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Runs the same steps for each corner: set its local position on a Body corner, measure its
	/// world distance to the main camera, derive a scale, clamp it and apply it.
	/// </summary>
	void Set_Corner_XY_Size () {
		float	dis;
		
		float	fScaleX;
		float	fScaleY;
		float	fScaleZ;
		
		Vector3	bodyScale = gmeBody.transform.localScale;
		
		//left bottom corner, front side
		gme_Corner_LBB_XY.transform.localPosition = new Vector3 ( -bodyScale.x/2.0f , -bodyScale.y/2.0f , -bodyScale.z/2.0f - fPanel );
		// Distance is measured after the corner has been moved, so it reflects the new position.
		dis = Vector3.Distance( gme_Corner_LBB_XY.transform.position , Camera.main.transform.position );
		if (Camera.main.orthographic) {
			// Orthographic views ignore distance and use orthographicSize instead. Each axis is
			// divided by this object's own scale on that axis, so a non-uniform scale on this
			// object is divided out.
			fScaleX = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.x;
			fScaleY = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.y;
			fScaleZ = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.z;
		} else {
			// Perspective: the scale grows linearly with distance, so the handle keeps roughly the
			// same on-screen size. Example: with f_Corner_BiLi 0.02, dis 10 and localScale.x 2,
			// fScaleX = 0.1.
			fScaleX = Lab3D.f_Corner_BiLi * dis / transform.localScale.x;
			fScaleY = Lab3D.f_Corner_BiLi * dis / transform.localScale.y;
			fScaleZ = Lab3D.f_Corner_BiLi * dis / transform.localScale.z;
		}
		// X and Y are capped at the Body size so a handle is never wider or taller than the box; Z
		// is not capped.
		if ( fScaleX > bodyScale.x ) {
			fScaleX = bodyScale.x;
		}
		if ( fScaleY > bodyScale.y ) {
			fScaleY = bodyScale.y;
		}
		gme_Corner_LBB_XY.transform.localScale = new Vector3 ( fScaleX , fScaleY , fScaleZ );
		
		//right top corner, front side
		gme_Corner_RTB_XY.transform.localPosition = new Vector3 ( bodyScale.x/2.0f , bodyScale.y/2.0f , -bodyScale.z/2.0f - fPanel );
		dis = Vector3.Distance( gme_Corner_RTB_XY.transform.position , Camera.main.transform.position );
		if (Camera.main.orthographic) {
			fScaleX = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.x;
			fScaleY = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.y;
			fScaleZ = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.z;
		} else {
			fScaleX = Lab3D.f_Corner_BiLi * dis / transform.localScale.x;
			fScaleY = Lab3D.f_Corner_BiLi * dis / transform.localScale.y;
			fScaleZ = Lab3D.f_Corner_BiLi * dis / transform.localScale.z;
		}
		if ( fScaleX > bodyScale.x ) {
			fScaleX = bodyScale.x;
		}
		if ( fScaleY > bodyScale.y ) {
			fScaleY = bodyScale.y;
		}
		gme_Corner_RTB_XY.transform.localScale = new Vector3 ( fScaleX , fScaleY , fScaleZ );
		
		//left bottom corner, other side
		gme_Corner_LBB_XY_OtherSide.transform.localPosition = new Vector3 ( bodyScale.x/2.0f , -bodyScale.y/2.0f , bodyScale.z/2.0f + fPanel );
		dis = Vector3.Distance( gme_Corner_LBB_XY_OtherSide.transform.position , Camera.main.transform.position );
		if (Camera.main.orthographic) {
			fScaleX = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.x;
			fScaleY = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.y;
			fScaleZ = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.z;
		} else {
			fScaleX = Lab3D.f_Corner_BiLi * dis / transform.localScale.x;
			fScaleY = Lab3D.f_Corner_BiLi * dis / transform.localScale.y;
			fScaleZ = Lab3D.f_Corner_BiLi * dis / transform.localScale.z;
		}
		if ( fScaleX > bodyScale.x ) {
			fScaleX = bodyScale.x;
		}
		if ( fScaleY > bodyScale.y ) {
			fScaleY = bodyScale.y;
		}
		gme_Corner_LBB_XY_OtherSide.transform.localScale = new Vector3 ( fScaleX , fScaleY , fScaleZ );
		
		//right top corner, other side
		gme_Corner_RTB_XY_OtherSide.transform.localPosition = new Vector3 ( -bodyScale.x/2.0f , bodyScale.y/2.0f , bodyScale.z/2.0f + fPanel );
		dis = Vector3.Distance( gme_Corner_RTB_XY_OtherSide.transform.position , Camera.main.transform.position );
		if (Camera.main.orthographic) {
			fScaleX = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.x;
			fScaleY = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.y;
			fScaleZ = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f / transform.localScale.z;
		} else {
			fScaleX = Lab3D.f_Corner_BiLi * dis / transform.localScale.x;
			fScaleY = Lab3D.f_Corner_BiLi * dis / transform.localScale.y;
			fScaleZ = Lab3D.f_Corner_BiLi * dis / transform.localScale.z;
		}
		if ( fScaleX > bodyScale.x ) {
			fScaleX = bodyScale.x;
		}
		if ( fScaleY > bodyScale.y ) {
			fScaleY = bodyScale.y;
		}
		gme_Corner_RTB_XY_OtherSide.transform.localScale = new Vector3 ( fScaleX , fScaleY , fScaleZ );
	}
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Resizes the Body so its left and bottom edges move to this corner while the right and top
	/// edges stay put. maxWidth is the width a box centred on the origin would need to reach the
	/// corner; averaging it with the old width gives the width from the fixed edge to the corner.
	/// Example: old width 4, corner at x = -3: maxWidth 6, new width 5, deltWidth -0.5, so the
	/// centre moves to -0.5 and the edges land at -3 and +2.
	/// </summary>
	void CornerAdjust_LBB_XY () {
		float	maxWidth,maxHeight;
		
		float	oldWidth;
		float	oldHeight;
		
		float	deltWidth;
		float	deltHeight;
		
		Vector3	worldCenterPosition;
		
		oldWidth	= gmeBody.transform.localScale.x;
		maxWidth	= -gme_Corner_LBB_XY.transform.localPosition.x * 2.0f;
		// The clamp bounds only the target; the applied width is still halfway between it and the
		// old width.
		if ( maxWidth < fMin_Scale_X ) {
			maxWidth	= fMin_Scale_X;
		}
		
		oldHeight	= gmeBody.transform.localScale.y;
		maxHeight	= -gme_Corner_LBB_XY.transform.localPosition.y * 2.0f;
		if ( maxHeight < fMin_Scale_Y ) {
			maxHeight	= fMin_Scale_Y;
		}
		
		//move box
		gmeBody.transform.localScale = new Vector3( (maxWidth+oldWidth)/2.0f , (maxHeight+oldHeight)/2.0f , gmeBody.transform.localScale.z );
		
		deltWidth	= (oldWidth-maxWidth) / 4.0f;
		deltHeight	= (oldHeight-maxHeight) / 4.0f;
		
		// The shift is in local units, so TransformPoint applies this object's rotation and scale
		// when turning it into the new world centre; Z is left unchanged.
		worldCenterPosition = gameObject.transform.TransformPoint ( deltWidth , deltHeight , 0);
		
		//how to fix positin
		gameObject.transform.position = worldCenterPosition;
		
		// Places the corners back onto the resized Body, which also moves the dragged corner onto
		// the new box edge.
		Set_Corner_XY_Size ();
	}
	
	/// <summary>
	/// Mirror of CornerAdjust_LBB_XY for the right-top corner: positive corner coordinates give the
	/// targets, and the centre moves toward +X and +Y by (max - old) / 4, keeping the left and
	/// bottom edges fixed.
	/// </summary>
	void CornerAdjust_RTB_XY () {
		float	maxWidth,maxHeight;
		
		float	oldWidth;
		float	oldHeight;
		
		float	deltWidth;
		float	deltHeight;
		
		Vector3	worldCenterPosition;
		
		oldWidth	= gmeBody.transform.localScale.x;
		maxWidth	= gme_Corner_RTB_XY.transform.localPosition.x * 2.0f;
		if ( maxWidth < fMin_Scale_X ) {
			maxWidth	= fMin_Scale_X;
		}
		
		oldHeight	= gmeBody.transform.localScale.y;
		maxHeight	= gme_Corner_RTB_XY.transform.localPosition.y * 2.0f;
		if ( maxHeight < fMin_Scale_Y ) {
			maxHeight	= fMin_Scale_Y;
		}
		
		//move box
		gmeBody.transform.localScale = new Vector3( (maxWidth+oldWidth)/2.0f , (maxHeight+oldHeight)/2.0f , gmeBody.transform.localScale.z );
		
		deltWidth	= (maxWidth-oldWidth) / 4.0f;
		deltHeight	= -(oldHeight-maxHeight) / 4.0f;
		
		worldCenterPosition = gameObject.transform.TransformPoint ( deltWidth , deltHeight , 0);
		
		//how to fix positin
		gameObject.transform.position = worldCenterPosition;
		
		Set_Corner_XY_Size ();
	}
	
	
	
	
	
	
	/// <summary>
	/// Back-face corner at +X, -Y: the centre moves by (max - old) / 4 in X and by (old - max) / 4
	/// in Y, keeping the -X and +Y edges fixed.
	/// </summary>
	void CornerAdjust_LBB_XY_OtherSide () {
		float	maxWidth,maxHeight;
		
		float	oldWidth;
		float	oldHeight;
		
		float	deltWidth;
		float	deltHeight;
		
		Vector3	worldCenterPosition;
		
		oldWidth	= gmeBody.transform.localScale.x;
		maxWidth	= gme_Corner_LBB_XY_OtherSide.transform.localPosition.x * 2.0f;
		if ( maxWidth < fMin_Scale_X ) {
			maxWidth	= fMin_Scale_X;
		}
		
		oldHeight	= gmeBody.transform.localScale.y;
		maxHeight	= -gme_Corner_LBB_XY_OtherSide.transform.localPosition.y * 2.0f;
		if ( maxHeight < fMin_Scale_Y ) {
			maxHeight	= fMin_Scale_Y;
		}
		
		//move box
		gmeBody.transform.localScale = new Vector3( (maxWidth+oldWidth)/2.0f , (maxHeight+oldHeight)/2.0f , gmeBody.transform.localScale.z );
		
		deltWidth	= -(oldWidth-maxWidth) / 4.0f;
		deltHeight	= (oldHeight-maxHeight) / 4.0f;
		
		worldCenterPosition = gameObject.transform.TransformPoint ( deltWidth , deltHeight , 0);
		
		//how to fix positin
		gameObject.transform.position = worldCenterPosition;
		
		Set_Corner_XY_Size ();
	}
	
	/// <summary>
	/// Back-face corner at -X, +Y: the centre moves by (old - max) / 4 in X and by (max - old) / 4
	/// in Y, keeping the +X and -Y edges fixed.
	/// </summary>
	void CornerAdjust_RTB_XY_OtherSide () {
		float	maxWidth,maxHeight;
		
		float	oldWidth;
		float	oldHeight;
		
		float	deltWidth;
		float	deltHeight;
		
		Vector3	worldCenterPosition;
		
		
		oldWidth	= gmeBody.transform.localScale.x;
		maxWidth	= -gme_Corner_RTB_XY_OtherSide.transform.localPosition.x * 2.0f;
		if ( maxWidth < fMin_Scale_X ) {
			maxWidth	= fMin_Scale_X;
		}
		
		oldHeight	= gmeBody.transform.localScale.y;
		maxHeight	= gme_Corner_RTB_XY_OtherSide.transform.localPosition.y * 2.0f;
		if ( maxHeight < fMin_Scale_Y ) {
			maxHeight	= fMin_Scale_Y;
		}
		
		//move box
		gmeBody.transform.localScale = new Vector3( (maxWidth+oldWidth)/2.0f , (maxHeight+oldHeight)/2.0f , gmeBody.transform.localScale.z );
		
		// As in the other adjusters, the Body's Z scale and the centre's local Z stay unchanged.
		deltWidth	= (oldWidth-maxWidth) / 4.0f;
		deltHeight	= -(oldHeight-maxHeight) / 4.0f;
		
		worldCenterPosition = gameObject.transform.TransformPoint ( deltWidth , deltHeight , 0);
		
		//how to fix positin
		gameObject.transform.position = worldCenterPosition;
		
		Set_Corner_XY_Size ();
	}
}
