/*
 * Maps real time onto a repeating 20-second cycle and, in four two-second windows, sends one
 * message looked up in Lab3D.languagesDic to TiShiCtrl.instance.TiShiMess, so each message is
 * resent on every frame of its window.
 */
using UnityEngine;

public class TestTiShi : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Unaffected by timeScale; for example, 47.5 seconds gives 7.5, which falls in a gap.
        float cycleTime = Time.realtimeSinceStartup % 20;

        // Windows are 0–2, 4–6, 8–10 and 12–14; all other times send nothing.
        if (cycleTime <= 2)
        {
            TiShiYiTiaoPing();
        }
        else if (cycleTime > 4 && cycleTime <= 6)
        {
            NoBalanceTiShi();
        }
        else if (cycleTime > 8 && cycleTime <= 10)
        {
            TiShiFangShangCiTie();
        }
        else if (cycleTime > 12 && cycleTime <= 14)
        {
            ResetTiShi();
        }
    }

    static void TiShiYiTiaoPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["98装置被取下了"], 3.0f);
    }

    public void NoBalanceTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["97装置重量，未达到平衡"], 3.0f);
    }

    static void TiShiFangShangCiTie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["96已在试管上方放置磁铁"], 5f);
    }

    public void ResetTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["95装置被安装完成"], 7f);
    }
}
