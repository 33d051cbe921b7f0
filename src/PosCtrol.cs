/*
 * Holds an object at or above a floor height, and lowers it while it is above that floor, the left
 * mouse button is up and ShowLine.UseObj is null: with tempNum 0 a Rigidbody with frozen rotation
 * drops it, and with tempNum 1 it is moved down at a fixed speed.
 */
using UnityEngine;
using UnityEngine.VR;
using UnityEngine.SceneManagement;

public class PosCtrol : MonoBehaviour
{
    public int tempNum;

    private void Start()
    {
    }
    float MinGroundPlane;
    float h;

    void Update()
    {
        // Beyond 0.5 units from the world origin the floor is -0.94; within that radius the floor
        // is 0.
        if (Vector3.Distance(transform.position, Vector3.zero) > 0.5f)
        {
            MinGroundPlane = -0.94f;
        }
        else
        {
            MinGroundPlane = 0;
        }
        // After this clamp y equals the floor, which sends a resting mode-0 object to the
        // Rigidbody removal at the end.
        if (transform.position.y <= MinGroundPlane)
        {
            transform.position = new Vector3(transform.position.x, MinGroundPlane, transform.position.z);
        }

        if (transform.position.y > MinGroundPlane && !Input.GetMouseButton(0) && ShowLine.UseObj == null)
        {
            if (tempNum == 0)
            {
                if (GetComponent<Rigidbody>() == null)
                {
                    gameObject.AddComponent<Rigidbody>();
                }
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                transform.localEulerAngles = new Vector3(0, 90, 0);
            }
            else if (tempNum == 1)
            {
                // Drops 1.96 units per second, scaled by frame time; at 60 fps one step is about
                // 0.033.
                h = 1.96f * Time.deltaTime;
                if (gameObject.transform.position.y - h > MinGroundPlane)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - h, gameObject.transform.position.z);
                }
                else
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, MinGroundPlane, gameObject.transform.position.z);
                }
            }
        }
        else if (transform.position.y <= MinGroundPlane && tempNum == 0 && GetComponent<Rigidbody>() != null)
        {
            DestroyImmediate(GetComponent<Rigidbody>());
        }
    }
}
