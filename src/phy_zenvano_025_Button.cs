/*
 * Each public handler finds a scene object by its exact name and calls methods on its components:
 * Qingchudianhe, then ShouMove. OnSmallBallClick also sets both Xiaoqiu state fields to None and
 * clears its SupportLine lines, while OnSmallBallClicks only calls SetPosition.
 */
using UnityEngine;

public class phy_zenvano_025_Button : MonoBehaviour
{
    public void OnDaqiuClick()
    {
        // GameObject.Find runs again on every call and returns null if no active object has this
        // exact name, so a renamed or inactive object makes the handler throw.
        GameObject.Find("1-插槽-大球-25").GetComponent<phy_zenvano_025_Qiuti>().Qingchudianhe();
        GameObject.Find("1-插槽-大球-25").GetComponent<phy_zenvano_025_Qiuti>().ShouMove();
    }

    public void OnQudianqiClick()
    {
        GameObject.Find("Drop_probe_25_Model").GetComponent<phy_zenvano_025_Qudianqi>().Qingchudianhe();
        GameObject.Find("Drop_probe_25_Model").GetComponent<phy_zenvano_025_Qudianqi>().ShouMove();
    }

    public void OnSmallBallClick()
    {
        GameObject.Find("单孔岩芯取样器-25").GetComponent<phy_zenvano_025_Xiaoqiu>().Qingchudianhe();
        GameObject.Find("单孔岩芯取样器-25").GetComponent<phy_zenvano_025_Xiaoqiu>().ShouMove();
        GameObject.Find("单孔岩芯取样器-25").GetComponent<phy_zenvano_025_Xiaoqiu>().gandianState = GanDianState.None;
        GameObject.Find("单孔岩芯取样器-25").GetComponent<phy_zenvano_025_Xiaoqiu>().qudianbangState = QuDianBangState.None;
        GameObject.Find("单孔岩芯取样器-25").GetComponent<phy_zenvano_025_SupportLine>().ClearLines();
    }
    public void OnSmallBallClicks()
    {
        GameObject.Find("单孔岩芯取样器-25").GetComponent<phy_zenvano_025_Xiaoqiu>().SetPosition();
    }
}
