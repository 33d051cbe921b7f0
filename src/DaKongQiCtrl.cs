/*
 * Tracks in RightPos, through trigger callbacks, whether a collider named SLP_DKQ_8 is inside this
 * object's trigger. On request it also shows a warning through phy_zenvano_090, based on the
 * SLPwater object's vertical scale.
 */
using UnityEngine;
public class DaKongQiCtrl : MonoBehaviour
{
    public bool RightPos;
    public GameObject SLPwater;
    public phy_zenvano_090 _phy_zenvano_090;
    void Start()
    {
        RightPos = false;
    }

    public void WarnMess()
    {
        if (TiShiCtrl.instance._Message.gameObject.activeSelf)
            return;

        // The warning shows when the scale is exactly zero, or when it is under 1.92 while
        // IsAddWater is set; at 1.92 or above nothing is shown.
        if (SLPwater.transform.localScale.y == 0)
        {
            phy_zenvano_090.TiShiBuNengBaMuSai();
        }
        else if (SLPwater.transform.localScale.y < 1.92 && _phy_zenvano_090.IsAddWater)
        {
            phy_zenvano_090.TiShiBuNengBaMuSai();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "SLP_DKQ_8")
        {
            RightPos = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        RightPos = false;
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "SLP_DKQ_8")
        {
            RightPos = true;
        }
    }
}
