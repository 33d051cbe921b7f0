/*
 * Snaps the parent object onto CoordinateSystem when this child's trigger touches it during a
 * mouseState 1 drag. It then lifts the parent so that this child, not the parent's origin, lines
 * up with the coordinate origin's height. The logic matches phy_zenvano_014_Block.OnTriggerEnter.
 */
using UnityEngine;

public class phy_zenvano_014_BlockMove : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// This fires only for a collider whose name equals CoordinateSystem's name, and only while the
    /// parent is still on the Glass layer.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {

        float disZ = 0;
        Vector3 otherpos = new Vector3();
        if (other.name == phy_zenvano_014.instance.CoordinateSystem.name)
        {
            if (transform.parent.gameObject.layer == LayerMask.NameToLayer("Glass"))
            {
                if (Lab3D.mouseState == 1)
                {
                    transform.parent.position = other.transform.position;
                    otherpos = transform.parent.position;
                    // The parent is raised by this gap: a child 0.3 below its parent gives
                    // disZ=0.3, which brings the child to the origin's y.
                    disZ = otherpos.y - transform.position.y;
                    transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y +disZ, transform.parent.position.z);
                    // Switching to Default prevents a second snap and ends dragging eligibility.
                    transform.parent.gameObject.layer = LayerMask.NameToLayer("Default");
                    ShowLine.IsResUse = true;
                }
            }
        }
    }
}
