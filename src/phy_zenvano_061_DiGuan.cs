/*
 * Once the named collider enters while isHuiFa is false, this object sets diGuanEnter on the
 * shared instance and snaps to a fixed position.
 */
using UnityEngine;

public class phy_zenvano_061_DiGuan : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "phy_zenvano_061_RuanGuanChaKou_002")
        {
            if (!phy_zenvano_061.instance.isHuiFa)
            {
                if (gameObject.layer == 8)
                {
                    phy_zenvano_061.instance.diGuanEnter = true;
                    transform.position = new Vector3(0.03f, 0.35f, 0);
                    // Leaving layer 8 makes later entries fail the check above, so the snap
                    // happens only once.
                    gameObject.layer = 0;
                }
            }
        }
    }
}
