/*
 * Registers a cardboard box with the shared Lab3D lists when it is created and keeps its pose,
 * rigidbody and link data in step every frame. Awake builds a LabObject holding the start pose and
 * movement limits, adds a line-style TranslateControl and one LinkByProperty entry, and appends
 * them to Lab3D's static lists. Start restores the saved pose and applies Lab3D's position and
 * velocity clamps. Update then switches the rigidbody between held and free, and refreshes the
 * link data around Lab3D's link update and the clamps.
 */
using UnityEngine;
using UnityEngine.Events;

// 纸箱
public class _TCBoxA_S : MonoBehaviour {
	GameObject  gmeObjMain;	
	LabObject   labObj;       

    void Awake() 	{		
		gmeObjMain = gameObject;
		// A shared counter is appended and then incremented, so each box gets a distinct name: a
		// counter of 5 gives "TCBoxA5" and leaves the counter at 6.
		gmeObjMain.name = "TCBoxA" + Lab3D.ObjNameNO++;

		labObj                                          = new LabObject();		
		labObj.gmeObj                                   = gmeObjMain;						
		labObj.name                                     = gmeObjMain.name;
		labObj.prefabName                               = TypeLab.prefabPTC;
		labObj.position0                                = transform.position;        
		labObj.eulerAngles0                             = transform.eulerAngles;		
		labObj.scale0                                   = transform.localScale;			
		labObj.parentName                               = string.Empty;
		labObj.type                                     = TypeLab.LABB;
		// The allowed z range is pulled 0.075 in from both desktop edges; a desktop spanning z -1
		// to 1 gives -0.925 to 0.925.
		labObj.limitMinPosition                         = new Vector3( 0, -0.0004f,                     Lab3D.labScene.desktopMin.z +0.075f );
		labObj.limitMaxPosition                         = new Vector3( 0, -0.0004f,                 Lab3D.labScene.desktopMax.z - 0.075f );		
		labObj.limitMinEulerAngles                      = new Vector3( 0, 0, 0 );
		labObj.limitPXType	                            = 1;
		labObj.limitEXType	                            = 1;
		labObj.limitPYType	                            = 1;
		labObj.limitEYType	                            = 1;
		labObj.limitPZType	                            = 2;
		labObj.limitEZType	                            = 1;
		labObj.isRigidbody                              = false;
        labObj.isUseGravity                             = false;
        labObj.isKinematic                              = false;
        labObj.isCastShadows                            = false;
        labObj.isSeparateXZ                             = false;

		Lab3D.TranslateControl transCtrl        = new Lab3D.TranslateControl();		
		transCtrl.gameObject                    = gameObject;
		transCtrl.position                      = new Vector3( 0, -0.0004f, 0 );
		transCtrl.rotate                        = new Vector3( 0, 0, 0 );
		transCtrl.type                          = 3;
		// The drag line uses the same z range as the position limits above.
		transCtrl.lineBegin                     = new Vector3( 0, -0.0004f,                 Lab3D.labScene.desktopMin.z +0.075f);
		transCtrl.lineEnd                       = new Vector3( 0, -0.0004f,                 Lab3D.labScene.desktopMax.z  -0.075f);		
		transCtrl.isCheckMinMax                 = false;
		Lab3D.tranCtrls.Add( transCtrl );

		Lab3D.LinkByProperty linkByProperty     = new Lab3D.LinkByProperty();		
		linkByProperty.linkType                 = TypeLab.LABB;
		// The link window is ±0.075 in z, spans the full desktop width in x, and covers ±3 in y.
		linkByProperty.rangeMin.z               = -0.075f;
		linkByProperty.rangeMax.z               = 0.075f;
		linkByProperty.rangeMin.x               = Lab3D.labScene.desktopMin.x;
		linkByProperty.rangeMax.x               = Lab3D.labScene.desktopMax.x;
		linkByProperty.rangeMin.y               = -3f;
		linkByProperty.rangeMax.y               = 3.0f;
		linkByProperty.linkNameSW               = TypeLab.LABB;
		linkByProperty.maxLinkCount             = 10000;
		labObj.linkByPropertys.Add( linkByProperty );

		Lab3D.labObjs.Add( labObj );

	}

	void Start() 	{				
        // Rotation is reset to identity before Rotate, so the stored Euler angles are applied from
        // zero instead of stacking on the current rotation.
        labObj.gmeObj.transform.position        = labObj.position0;
        labObj.gmeObj.transform.rotation        = Quaternion.identity;			
        labObj.gmeObj.transform.localScale      = labObj.scale0;
        labObj.gmeObj.transform.Rotate( labObj.eulerAngles0 );
        // Awake sets isRigidbody to false, so this block runs only if something else sets it.
        if ( labObj.isRigidbody)
        {
            Rigidbody rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
            rigidbody.useGravity = labObj.isUseGravity;		
            rigidbody.isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition( labObj );
        Lab3D.FixVelocity( labObj );
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
		
	}
	void Update () 	{		
        Rigidbody rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
		// While the box is on the "PR" layer and mouseState is 1, any rigidbody is held still:
		// gravity off, asleep, zero velocity.
		if ( (gmeObjMain.layer == LayerMask.NameToLayer("PR")) && (Lab3D.mouseState == 1) )
		{
			if ( rigidbody != null )
			{
				rigidbody.useGravity = false;
				rigidbody.isKinematic = false;
				rigidbody.Sleep();
				rigidbody.velocity = new Vector3(0, 0, 0);
			}
		}
		else if ( rigidbody != null )
		{
			rigidbody.useGravity = labObj.isUseGravity;
			rigidbody.WakeUp();
			Vector3 v0 = rigidbody.velocity;
			// Only vertical motion is kept; a velocity of (0.2, -1, 0.3) becomes (0, -1, 0).
			rigidbody.velocity = new Vector3(0, v0.y, 0);
		}
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
		Lab3D.UpdateLinkTos(labObj);	
		UpdateTransFormForLink();
		// Link data is refreshed again after the clamps, so the stored position matches where the
		// box ends up this frame.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
	}
	//-----------------
	public void UpdateLinkByPropertys()	{		
		// This relies on the single entry that Awake adds at index 0.
		labObj.linkByPropertys[0].position = gmeObjMain.transform.position;            		
	}
	public void UpdateLinkToPropertys()	{				        
	}
	public void UpdateTransFormForLink()	{		
	}
}
