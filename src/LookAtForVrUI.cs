/*
 * Each frame turns this object to face directly away from a camera object, taking ShowLine.VR_Head
 * as that camera while none is assigned.
 */
using UnityEngine;

public class LookAtForVrUI : MonoBehaviour
{
    public GameObject gamCamera;

    private Vector3 targetPos;
    private Vector3 dirvalue;
    private void Awake()
    {      
    }

    void Update()
    {
        if (gamCamera == null)
        {
            if (ShowLine.VR_Head)
                gamCamera = ShowLine.VR_Head;
            return;
        }

        targetPos = new Vector3(gamCamera.transform.position.x, gamCamera.transform.position.y, gamCamera.transform.position.z);
        // The look target is the camera position reflected through this object, so the forward
        // axis points away from the camera.
        this.transform.LookAt(this.transform.position + this.transform.position - targetPos);
    }
}
