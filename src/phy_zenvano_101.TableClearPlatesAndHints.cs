/*
 * Clears result text in the table rows, shows as many plate objects under leftZhiLiang and
 * rightZhiLiang as the current counts, and maps those counts onto the m1 and m2 sliders. It also
 * reloads the scene with adjusted global physics settings and shows hint or step messages through
 * TiShiCtrl, with the step methods recording the current step in buZhouNum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_101 : MonoBehaviour {
    public void OnClickBiaoClearButton() {
        // Row 0 of each group is never cleared: group 5 clears rows 1 to 4, and groups 7, 9 and 11
        // clear rows 1 and 2, each through the Text at child path 0 then 1.
        for (int i = 1; i < 5; i++) {
            panelBody.GetChild(5).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int j = 1; j < 3; j++) {
            panelBody.GetChild(7).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int k = 1; k < 3; k++) {
            panelBody.GetChild(9).GetChild(k).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int l = 1; l < 3; l++) {
            panelBody.GetChild(11).GetChild(l).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
    }
    //更新左侧铁片测量值
    public void UpdataLeftTiePian() {
        //小于左侧铁片数的激活，其余停用
        for (int i = 0; i < leftZhiLiang.childCount; i++) {
            if (i < this.leftTiePianNum) {
                this.leftZhiLiang.GetChild(i).gameObject.SetActive(true);
            } else {
                this.leftZhiLiang.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Each plate adds 0.05 to a base of 0.1, so a count of 2 gives 0.2 and the loop above
        // shows children 0 and 1 and hides the rest.
        m1Slider.value = 0.1f + 0.05f * this.leftTiePianNum;
    }
    //更新右侧铁片测量值
    public void UpdataRightTiePian() {
        //小于右侧铁片数的激活，其余停用
        for (int i = 0; i < rightZhiLiang.childCount; i++) {
            if (i < this.rightTiePianNum) {
                this.rightZhiLiang.GetChild(i).gameObject.SetActive(true);
            } else {
                this.rightZhiLiang.GetChild(i).gameObject.SetActive(false);
            }
        }
        m2Slider.value = 0.1f + 0.05f * this.rightTiePianNum;
    }
    void RestartScene() {
        // Physics settings are global and persist across scene loads, so they are set before
        // LoadScene reloads this scene.
        Physics.bounceThreshold = 0;
        Physics.sleepThreshold = 0;
        Physics.defaultContactOffset = 0.00000000001f;
        Physics.defaultSolverIterations = 7;
        SceneManager.LoadScene("phy_zenvano_101");
    }
    public void OnDestroy () {
        // Time settings are global, so the fixed timestep goes back to 0.02 seconds when this
        // object is destroyed.
        Time.fixedDeltaTime = 0.02f;
    }
    //开关打开和有激光接受
    public void KaiGuanTurnOnTiShi() {
       TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[LanguageDic.LanguageId._21012], 5f);
    }
    //丢失数据所提示
    public void MissDataTiShi() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[LanguageDic.LanguageId._21013], 5f);
    }
    //停止所提示
    public void TiShiStop() {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[LanguageDic.LanguageId._21014], 4f);

    }
    public void BuZhouYi() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguageDic.LanguageId._21015], Lab3D.languagesDic[LanguageDic.LanguageId._21009]);
        buZhouNum = 1;
    }
    public void BuZhouEr() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguageDic.LanguageId._21016], Lab3D.languagesDic[LanguageDic.LanguageId._21010]);
        buZhouNum = 2;
    }
    public void OnApplicationQuit () {
    }
}
