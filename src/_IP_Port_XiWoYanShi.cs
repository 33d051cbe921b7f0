/*
 * Button handler that sets Phy_Zenvano_Labs.isPassNetFailed before loading a fixed scene by name.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


using UnityEngine.SceneManagement;
public class _IP_Port_XiWoYanShi : MonoBehaviour {
	public void OnClickYanShiBanButton()
	{

        Phy_Zenvano_Labs.isPassNetFailed = true;
        SceneManager.LoadScene("Main_2017_11_14_改版_网络_不带盾构_真实尺寸_JiaoNiZenvanoLou_2018_1_3_纠正质量");
    }

}
