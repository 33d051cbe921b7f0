/*
 * Lets a table row be picked by clicking it. The click puts the shared marker image over the row's
 * cell, turns the row's 1-based label into clearNum and turns off canClick, which Update turns
 * back on when Lab3D.mouseState is 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_033_MoveImage : MonoBehaviour
{
    /// <summary>
    /// 属性
    /// </summary>
    public static phy_zenvano_033_MoveImage instance = null;
    /// <summary>
    /// 保存选择的哪一列数组
    /// </summary>
    public static int num;
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            phy_zenvano_033.instance.canClick = true;
        }
    }
    /// <summary>
    /// 点击方框选择较为快捷的操作
    /// </summary>
    public void OnMoveImageClick()
    {
        phy_zenvano_033.instance.image.SetActive (true);
        phy_zenvano_033.instance.image.transform.position = transform.parent.GetChild(2).transform.position;
        int v = 0;
        int.TryParse(transform.GetChild(0).GetComponent<InputField>().text, out v);
        // For example, a label of 4 gives clearNum 3.
        phy_zenvano_033.instance.clearNum = v - 1;
        phy_zenvano_033.instance.canClick = false;
    }
}
