using UnityEngine;
//挂载到按键按钮的身上

public class phy_zenvano_060_Button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //按健的响应
    public void OnSafeizifenClick()
    {
        // The hand only starts once scaleS is at least 1; below that a prompt is shown instead.
        if (phy_zenvano_060.instance.scaleS < 1)
        {
            // Neither the hand flag nor the powder object changes on this path, so pressing again
            // later retries cleanly.
            phy_zenvano_060.TiShiXianDaoShui();
        }
        else
        {
            //让手开始移动
            phy_zenvano_060.instance.isShouMove = true;
            //激活飞粉
            phy_zenvano_060.instance.feizifen.SetActive(true);
        }

    }
}
