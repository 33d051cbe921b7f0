/*
 * At start it limits the VR camera's culling mask to HitLayer, and each frame it turns the marker
 * and tip text, when active, to this object's facing on the ground plane.
 */
using UnityEngine;

public partial class VReye : MonoBehaviour
{
    Vector3 Dir; // the view direction on the ground plane
    public GameObject Vrcamera;
    public GameObject BiaoDian;
    public GameObject TipText;
    public LayerMask HitLayer;
     
    void Start()
    {
        FindEye();
    }

    void Update()
    {
        // Dropping y keeps only yaw, so forward (0,0.6,0.8) gives (0,0,0.8).
        Dir = new Vector3(transform.forward.x, 0.0f, transform.forward.z);

        if (BiaoDian.activeSelf)
        {
            BiaoDian.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Dir);
        }

        if (TipText.activeSelf)
        {
            TipText.transform.rotation = Quaternion.FromToRotation(Vector3.forward,Dir);
        }

    }

    private void FindEye()//找到眼睛 遮罩
    {
        Vrcamera.GetComponent<Camera>().cullingMask = HitLayer;
    }
}
