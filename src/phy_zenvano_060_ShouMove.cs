using UnityEngine;
/// <summary>
/// Drives the hand's up-and-down strokes while isShouMove is set; each top turnaround advances
/// strokeCount by one and with it the powder texture, so photoFeis needs at least seven entries
/// (indices 0 to 6).
/// </summary>
public class phy_zenvano_060_ShouMove : MonoBehaviour
{
    public GameObject shou;//手的位置
    /// <summary>
    /// lizi is shown only while strokes remain and hidden once strokeCount reaches 6.
    /// </summary>
    public GameObject lizi;//粒子的位置
    private float speed;//速度
    private int strokeCount;//密度增多的参数
    //挂载到手的身上
    void Start()
    {
        //初始化速度方向
        speed = +0.4f;
        //初始化strokeCount
        strokeCount = 0;
        //初始化粒子
        lizi.SetActive(false);
    }

    //挂载到手的身上
    void Update()
    {
        //判断按钮是否按下
        if (phy_zenvano_060.instance.isShouMove)
        {
            //如果次数没有超过6
            if (strokeCount < 6)
            {
                //激活粒子
                lizi.SetActive(true);
                //激活手
                shou.SetActive(true);
                //手开始移动
                shou.transform.Translate(new Vector3(0, speed * Time.deltaTime));
                //将手获取出来
                Vector3 pos = shou.transform.position;
                //如果手的位置大于0.28的话
                if (pos.y > 0.28f && speed > 0)
                {
                    //手往下走
                    speed = -0.2f;
                    //计算密度变化的次数(飞粉的颜色变化开始)
                    strokeCount++;
                }
                //如果手的位置小于0.22的话
                if (shou.transform.position.y < 0.22f)
                {
                    //手往上走
                    speed = +0.2f;
                }
                //切换粉的颜色
                phy_zenvano_060.instance.feizifen.GetComponent<MeshRenderer>().material.mainTexture = phy_zenvano_060.instance.photoFeis[strokeCount];
            }
            else
            {
                //否则的话
                //让粒子消失
                lizi.SetActive(false);
                //让手消失
                shou.SetActive(false);
                //让手停止移动
                phy_zenvano_060.instance.isShouMove = false;
            }
        }
    }
}
