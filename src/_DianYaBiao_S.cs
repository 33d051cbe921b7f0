/*
 * Registers this object with Lab3D's shared lists, then keeps its transform and Rigidbody in line
 * every frame. Awake renames the object, records its spawn transform and movement limits in a
 * LabObject, and adds a TranslateControl for it. Start puts the recorded transform back, and
 * Update then sets gravity and velocity before handing off to Lab3D's fix-up helpers.
 */
using UnityEngine;

public class _DianYaBiao_S : MonoBehaviour {
	private GameObject gmeObjMain;
	private LabObject labObj;

	// Use this for initialization
	void Awake () {
		gmeObjMain = GameObject.Find (name);
		// Post-increment: the name takes the current counter value and the shared counter then
		// advances, so later instances get later numbers.
		gmeObjMain.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x320e0 ) + (Lab3D.ObjNameNO++);
		labObj = new LabObject ();
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x32138 );
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x320fa );
		labObj.parentName = string.Empty;
		labObj.gmeObj = gmeObjMain;
		labObj.name = gmeObjMain.name;
		// These values are captured in Awake so that Start can put the transform back to them.
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isRigidbody = false;
		labObj.isKinematic = false;
		labObj.isUseGravity = true;
		labObj.isCastShadows = true;

		labObj.limitMinPosition = new Vector3 (-0.75f, 0, -0.4f);
		labObj.limitMaxPosition = new Vector3 (0.75f, 0, 0.4f);
		labObj.limitMinEulerAngles = new Vector3 (0, 0f, 0);
		labObj.limitPXType = 2;
		labObj.limitPYType = 1;
		labObj.limitPZType = 2;
		labObj.limitEXType = 1;
		labObj.limitEYType = 0;
		labObj.limitEZType = 1;
		Lab3D.labObjs.Add(labObj);
		Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = gameObject;
		tranCtrl.type = 1;
		tranCtrl.isCheckMinMax = false;
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (0f, 0f, 0f);
		Lab3D.tranCtrls.Add (tranCtrl);

	}

	// Use this for initialization
	void Start () {
		labObj.gmeObj.transform.position = labObj.position0;
		// Resetting to identity before Rotate makes the final rotation equal eulerAngles0 rather
		// than adding to the current one.
		labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate (labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;
		// isRigidbody is set to false in Awake, so this branch is skipped unless another caller
		// changes it.
		if (labObj.isRigidbody){
			labObj.gmeObj.GetComponent<Rigidbody> ().isKinematic = labObj.isKinematic;
			labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
			Lab3D.FixVelocity (labObj);
		}
		Lab3D.FixPosition (labObj);
	}

	// Update is called once per frame
	void Update () {
		// This test checks whether the component exists, not isRigidbody.
		if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
			if (gmeObjMain.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x2e7e4 ))) {
				// Gravity is switched off only while the object is on the named layer and
				// mouseState is 1; otherwise the configured setting is restored.
				if (Lab3D.mouseState == 1) {
					labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = false;
				} else {
					labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
				}
			}
			// With gravity on, all motion is cleared; with it off, only the vertical speed is
			// kept.
			if (labObj.gmeObj.GetComponent<Rigidbody> ().useGravity) {
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			} else {
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
			}
			Lab3D.FixVelocity (labObj);
		}
		Lab3D.FixPosition (labObj);
	}
		
}
