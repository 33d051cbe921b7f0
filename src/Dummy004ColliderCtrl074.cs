/*
 * Watches this trigger for the collider named phy_zenvano_074_D004Box. It calls ResetDummy004State
 * on the linked _phy_zenvano_074 when Dummy004TC.min.x is not exactly -0.5 or when
 * Dummy004Parent's local x is at most -0.02.
 */
using UnityEngine;

public class Dummy004ColliderCtrl074 : MonoBehaviour
{
    public phy_zenvano_074 _phy_zenvano_074;

    void Start()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "phy_zenvano_074_D004Box")
        {
            // The two checks are independent, so one callback can call the reset twice.
            if (_phy_zenvano_074.Dummy004TC.min.x != -0.5f)
                _phy_zenvano_074.ResetDummy004State();
            Vector3 temp = _phy_zenvano_074.Dummy004Parent.transform.localPosition;
            if (temp.x <= -0.02f)
            {
                _phy_zenvano_074.ResetDummy004State();
            }
        }
    }

    /// <summary>
    /// Repeats the enter checks on every physics step while the box stays inside.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.name == "phy_zenvano_074_D004Box")
        {
            if (_phy_zenvano_074.Dummy004TC.min.x != -0.5f)
                _phy_zenvano_074.ResetDummy004State();
            Vector3 temp = _phy_zenvano_074.Dummy004Parent.transform.localPosition;
            if (temp.x <= -0.02f)
            {
                _phy_zenvano_074.ResetDummy004State();
            }
        }
    }
}
