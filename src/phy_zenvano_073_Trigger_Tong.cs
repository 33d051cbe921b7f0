/*
 * Two public flags record whether the objects named phy_zenvano_074_huoseikongqiu_1 and
 * phy_zenvano_074_mianhua_qiu_1_1 are currently inside this trigger.
 */
using UnityEngine;

public class phy_zenvano_073_Trigger_Tong : MonoBehaviour
{
    public bool isMianHuaEnter = false;
    public bool isHuoSaiEnter = false;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "phy_zenvano_074_huoseikongqiu_1")
        {
            isHuoSaiEnter = true;
        }
        else if (other.gameObject.name == "phy_zenvano_074_mianhua_qiu_1_1")
        {
            isMianHuaEnter = true;
        }
    }

    /// <summary>
    /// Names must match exactly, so an instantiated copy whose name gains the "(Clone)" suffix
    /// never sets or clears a flag.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "phy_zenvano_074_mianhua_qiu_1_1")
        {
            isMianHuaEnter = false;
        }
        else if (other.gameObject.name == "phy_zenvano_074_huoseikongqiu_1")
        {
            isHuoSaiEnter = false;
        }
    }
}
