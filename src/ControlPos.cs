/*
 * Keeps an object from sinking below a floor height and toggles physics on it. Releasing the mouse
 * while it is above the floor adds a Rigidbody so it can fall, and reaching the floor or colliding
 * with anything removes that Rigidbody again. Nothing in Update or OnMouseUp acts while
 * _ChaiFen.isFen is true.
 */
using UnityEngine;

public class ControlPos : MonoBehaviour {
    public bool isAtOrigin;
    /// <summary>
    /// 最低地面
    /// </summary>
    private float MinGroundPlane;

	void Start ()
    {
        MinGroundPlane = 0;
    }
	
	void Update () {
        if(_ChaiFen.isFen)
        {
            return;
        }
        // The floor depends on distance from the world origin: at (0.3, 0, 0) it is 0, and at (1,
        // 0, 0) it is -0.94.
        if (Vector3.Distance(transform.position, Vector3.zero) > 0.5f)
        {
            MinGroundPlane = -0.94f;
        }
        else
        {
            MinGroundPlane = 0;
        }
        Vector3 nowpos = transform.position;
        // After clamping, y equals the floor, so the check below also matches and the Rigidbody is
        // dropped in the same frame.
        if(nowpos.y <= MinGroundPlane)
        {
            transform.position = new Vector3(transform.position.x, MinGroundPlane, transform.position.z);
        }
        Vector3 pos = transform.position;
        if (pos.y <= MinGroundPlane)
        {
            if(GetComponent<Rigidbody>()!= null)
            {
                Destroy(GetComponent<Rigidbody>());
            }
        }
    }

    private void OnMouseUp()
    {
        Vector3 pos = transform.position;
        if(pos.y > MinGroundPlane)
        {
            // Physics is not enabled while the left button is still held or while ShowLine.UseObj
            // is set.
            if(Input.GetMouseButton(0))
            {
                return;
            }
            if(ShowLine.UseObj != null)
            {
                return;
            }
            if (_ChaiFen.isFen)
            {
                return;
            }
            if (GetComponent<Rigidbody>() == null)
            {
                gameObject.AddComponent<Rigidbody>();
            }
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
        }
    }
    
    /// <summary>
    /// Any collision removes the Rigidbody, so the object stops where it lands.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (GetComponent<Rigidbody>() != null)
        {
            Destroy(GetComponent<Rigidbody>());
        }
    }
}
