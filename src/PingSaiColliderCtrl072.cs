/*
 * Reacts when a collider named BuZi07 enters the trigger: it moves this object to the 可抓取物 layer,
 * clears ShowLine.UseObj, sets CP001's TCControler position and stops WaterNotHotPS.
 */
using UnityEngine;

public class PingSaiColliderCtrl072 : MonoBehaviour
{
    phy_zenvano_072 _phy_zenvano_072;
    // Start is called before the first frame update
    void Start()
    {
        // Found by name, so the scene must hold an object called phy_zenvano_072 with this
        // component.
        _phy_zenvano_072 = GameObject.Find("phy_zenvano_072").GetComponent<phy_zenvano_072>();
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.name == "BuZi07")
        {
            gameObject.layer = LayerMask.NameToLayer("可抓取物");
            ShowLine.UseObj = null;
            _phy_zenvano_072.CP001.GetComponent<TCControler>().localPosition = new Vector3(-63.4f, 80.1f, 0);
            _phy_zenvano_072.WaterNotHotPS.Stop();
        }
    }
}
