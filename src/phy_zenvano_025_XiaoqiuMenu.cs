using UnityEngine;

public class phy_zenvano_025_XiaoqiuMenu : MonoBehaviour
{
    public Transform xiaoqiu;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame, so the menu stays on the ball; needs xiaoqiu assigned.
        transform.position = xiaoqiu.transform.position;
        if (Lab3D.mouseState == 1)
        {

        }
    }
}
