/*
 * Holds the ruler still by resetting its rotation and zeroing its velocity every frame. It hides
 * its desktop and VR image objects once it is pressed while on layer 8, and nothing here shows
 * them again.
 */
using UnityEngine;

public class phy_zenvano_008_GangChi : MonoBehaviour
{
    private Rigidbody gangchiRigid;
    public Transform gangchiImage;
    public Transform vrgangchiImage;
    public TCControler gangchiTc;
    public Transform rightMirror;
    // Start is called before the first frame update
    void Start()
    {
        gangchiRigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(180, 0, 90);
        gangchiRigid.velocity = Vector3.zero;
        if (Lab3D.mouseState == 1)
        {
            if (gameObject.layer == 8)
            {
                gangchiImage.gameObject.SetActive(false);
                vrgangchiImage.gameObject.SetActive(false);
            }
        }
    }
}
