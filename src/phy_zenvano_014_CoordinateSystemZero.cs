/*
 * Snaps the parent onto CoordinateSystem when this trigger touches it during a mouseState 1 drag.
 * The parent's origin itself is placed there, with no height offset.
 */
using UnityEngine;

public class phy_zenvano_014_CoordinateSystemZero : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == phy_zenvano_014.instance.CoordinateSystem.name)
        {
            if (transform.parent.gameObject.layer == LayerMask.NameToLayer("Glass"))
            {
                if (Lab3D.mouseState == 1)
                {
                    transform.parent.position = other.transform.position;
                    // Leaving the Glass layer blocks repeated snapping.
                    transform.parent.gameObject.layer = LayerMask.NameToLayer("Default");
                    // This clears ShowLine.UseObj, whereas the block variants set
                    // ShowLine.IsResUse.
                    ShowLine.UseObj = null;
                }
            }
        }
    }
}
