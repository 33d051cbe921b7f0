/*
 * Each time Start runs, in edit mode as in play mode, sets local Z to 0 on this object and all its
 * active descendants, keeping their X and Y.
 */
using UnityEngine;

/// <summary>
/// for vr UI
/// 将所有子物体的本地坐标Z置0
/// </summary>
[ExecuteInEditMode]
public class Change_PosZ : MonoBehaviour
{
    private GameObject t;

    // Use this for initialization
    void Start()
    {
        t = gameObject;

        Transform[] sutRect = t.GetComponentsInChildren<Transform>();
        foreach (Transform item in sutRect)
        {
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0f);

        }
        print(this.gameObject.name + "上的物体POSZ置0了");
    }

}
