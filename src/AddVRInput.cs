using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// for vr UI
/// 批量对子物体中的InputField自动添加InputFieldMagnger脚本
/// </summary>
[ExecuteInEditMode]
public class AddVRInput : MonoBehaviour
{
    private GameObject t;

    // Use this for initialization
    void Start()
    {
        t = gameObject;

        // Only active fields are found; inactive children get no handler.
        InputField[] sutRect = t.GetComponentsInChildren<InputField>();
        foreach (InputField item in sutRect)
        {
            // Runs each time Start runs in the editor, adding a handler only where
            // none is already there.
            if (item.GetComponent<InputFieldMagnger>() == null)
                item.gameObject.AddComponent<InputFieldMagnger>();
        }
        print(this.gameObject.name + "上的物体被添加脚本了");
    }

}
