/*
 * Moves this object to a fixed offset from each camera just before that camera culls, so it
 * follows whichever camera is rendering.
 */
using UnityEngine;

public partial class KeepPosRelativeToCam : MonoBehaviour {
    public Vector3 RelativePosition, RelativeRotation; // offset in the camera's space

    private void OnEnable(){
        Camera.onPreCull += SetPositionAndRotation;
    }

    private void OnDisable() {
        Camera.onPreCull -= SetPositionAndRotation;
    }

    void SetPositionAndRotation(Camera Cam)
    {
        transform.position = Cam.transform.TransformPoint(RelativePosition);
        // The camera's rotation comes first, so RelativeRotation is applied in camera space.
        transform.rotation = Cam.transform.rotation * Quaternion.Euler(RelativeRotation);
    }
}
