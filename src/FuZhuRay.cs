/*
 * Measures, each frame, how far the object's forward ray travels before it hits the platform
 * collider.
 */
using UnityEngine;

public class FuZhuRay : MonoBehaviour {
    public float Dis;

    Ray ray;//射线
    RaycastHit Hit;//射线碰撞点
    LayerMask Mask;

    void Awake()
    {
        Mask = 1 << LayerMask.NameToLayer("ZhuYanShi");
    }

    void LateUpdate()
    {
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);

        // A miss, or a hit on any other collider, leaves Dis unchanged.
        if (Physics.Raycast(ray, out Hit, 1000, Mask))
        {
            if (Hit.collider.name == "TYBase_Platform")
            {
                Dis = Vector3.Distance(gameObject.transform.position, Hit.point);
            }
        }
    }
}
