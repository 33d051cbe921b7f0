/*
 * In LateUpdate, which runs after every Update, this pins the object to a fixed offset and
 * rotation relative to the main camera.
 */
using UnityEngine;

public partial class KeepPosToMainCam : MonoBehaviour
{
    public Vector3 Position, Rotation; // offset in the camera's space
    void LateUpdate()
    {
        Transform cam = Camera.main.transform;
        if(cam != null)
        {
            this.transform.position = cam.TransformPoint(Position);
            this.transform.rotation = cam.rotation * Quaternion.Euler(Rotation);
        }
    }
}
