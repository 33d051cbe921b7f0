using UnityEngine;

public class SaltPerfabCtrl : MonoBehaviour {
    private float MoveSpeed = 0.3f;
    private float LiveTime = 3f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        LiveTime -= Time.deltaTime;
        // Moves in local space along the object's own down axis, 0.3 units per second, so 0.9
        // units over the 3-second life.
        this.transform.Translate(Vector3.down * MoveSpeed * Time.deltaTime);
        if (LiveTime <= 0f) {
            // Destroy waits until the end of this frame, so this frame's move still shows.
            Destroy(this.gameObject);
        }
	}
}
