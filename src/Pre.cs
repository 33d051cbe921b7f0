using ShadowKit;
using UnityEngine;

public class Pre : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Find matches the exact name among active objects only. Enabling AnyClick here lets its
        // Start and Update begin running.
        GameObject.Find("Controller (right)").GetComponent<AnyClick>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
