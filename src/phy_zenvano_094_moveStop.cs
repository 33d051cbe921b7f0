/*
 * Switches the phy_zenvano_094 scene between moving and interactive states through its shared
 * instance. StopMove halts the Animator by setting its Speed float to 0, then enables the min,
 * middle and max colliders, shows text, unlocks the openButton slider and sets isfull. SetActive
 * locks those colliders and the slider again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class phy_zenvano_094_moveStop : MonoBehaviour
{
    //动画参数名
    private const string MoveParameter = "Speed";

    #region Unity事件函数

    void Start()
    {

    }

    void Update()
    {

    }
    #endregion

    public void StopMove() {
        phy_zenvano_094.instance.move.GetComponent<Animator>().SetFloat(MoveParameter, 0f);
        phy_zenvano_094.instance.min.GetComponent<BoxCollider>().enabled = true;
        phy_zenvano_094.instance.middle.GetComponent<BoxCollider>().enabled = true;
        phy_zenvano_094.instance.max.GetComponent<BoxCollider>().enabled = true;
        phy_zenvano_094.instance.text.SetActive(true);
        phy_zenvano_094.instance.openButton.GetComponent<Slider>().interactable = true;
        phy_zenvano_094.instance.isfull = true;
    }

    public void SetActive()
    {
        phy_zenvano_094.instance.min.GetComponent<BoxCollider>().enabled = false;
        phy_zenvano_094.instance.middle.GetComponent<BoxCollider>().enabled = false;
        phy_zenvano_094.instance.max.GetComponent<BoxCollider>().enabled = false;
        phy_zenvano_094.instance.openButton.GetComponent<Slider>().interactable = false;
    }

}
