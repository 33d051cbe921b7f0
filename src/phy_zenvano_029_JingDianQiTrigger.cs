/*
 * Follows the electrometer's position every frame and passes its trigger enter and exit events to
 * that electrometer.
 */
using UnityEngine;

public class phy_zenvano_029_JingDianQiTrigger : MonoBehaviour
{
    public phy_zenvano_029_JingDianQi jingDianQi;

    private void Update()
    {
        transform.position = jingDianQi.transform.position;
    }

    private void OnTriggerEnter(Collider other)
    {
        jingDianQi.TriggerEnter(other);
    }

    private void OnTriggerExit(Collider other)
    {
        jingDianQi.TriggerExit(other);
    }
}
