/*
 * Turns this object's material red when any collider enters its trigger and white when one exits.
 */
using UnityEngine;

public class BiaoChi : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // Reading .material gives this renderer its own material copy, so objects sharing the
        // material keep their colour.
        Material material = gameObject.GetComponent<MeshRenderer>().material;
        //设置材质属性 这里的颜色用的是RGBA，值的范围是0-1   
        material.color = new Color(1, 0, 0, 1);
    }
    void OnTriggerExit(Collider other)
    {
        Material material = gameObject.GetComponent<MeshRenderer>().material;
        //设置材质属性 这里的颜色用的是RGBA，值的范围是0-1   
        material.color = new Color(1, 1, 1, 1);
    }
}
