/*
 * Switches three finger transforms between two poses: the rotations they have when the scene
 * starts, and a fixed set of click rotations. Start records the starting rotations and then
 * applies the click pose, so the hand begins in its clicked position. Other scripts call
 * ReleaseHandRotation and ClickHandRotation to swap between the two stored poses.
 */
using UnityEngine;

public partial class HandCtrl : MonoBehaviour {					
	public Transform finger0, finger1, finger11;

	private Quaternion finger0OriginalRotation;
	private Quaternion finger1OriginalRotation;
	private Quaternion finger11OriginalRotation;  
    private Quaternion shouOriginalRotation;

	private Quaternion finger0ClickRotation;
	private Quaternion finger1ClickRotation;
	private Quaternion finger11ClickRotation; 
    private Quaternion shouClickRotation;
    private Vector3 HandlocalPosition;

    private Ray ray;
    private RaycastHit hit;
    void Start () {
        // These rotations must be read before the click pose is applied below. If the order were
        // reversed, release would restore the click pose instead of the starting one.
        finger0OriginalRotation = finger0.localRotation;                                
        finger1OriginalRotation = finger1.localRotation;
        finger11OriginalRotation = finger11.localRotation;
        finger0ClickRotation = Quaternion.Euler(-12.8f, 184.4f, -124.6f);
        finger1ClickRotation = Quaternion.Euler(-5.6f,34.5f,-50.3f);
        finger11ClickRotation = Quaternion.Euler(12.1f, 4.4f, -37f);
        finger0.localRotation = finger0ClickRotation;
        finger1.localRotation = finger1ClickRotation;
        finger11.localRotation = finger11ClickRotation;
        HandlocalPosition = this.transform.localPosition;
    }

	void Update () {
	}

    public void ReleaseHandRotation()
    {
        // Restores the rotations captured in Start. It needs Start to have run first, or the
        // stored values are still default quaternions.
        finger0.localRotation = finger0OriginalRotation;
        finger1.localRotation = finger1OriginalRotation;
        finger11.localRotation = finger11OriginalRotation;
    }

    public void ClickHandRotation()
    {
        finger0.localRotation = finger0ClickRotation;
        finger1.localRotation = finger1ClickRotation;
        finger11.localRotation = finger11ClickRotation;
    }
}
