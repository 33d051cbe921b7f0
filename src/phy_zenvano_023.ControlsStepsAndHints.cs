/*
 * Drives the experiment's UI toggles and prompts. One button shows or hides a group of scene
 * markers and relabels both the desktop and VR copies of itself. A slider handler keeps the
 * desktop and VR sliders equal. Small helpers send localized step instructions or pop-up hints
 * through TiShiCtrl.instance, and the hint helpers are static so other classes can raise them
 * without a reference to this component.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_023 : MonoBehaviour
{
    public void OnShowButtonClick() {

        // isShow holds the current state, so each click inverts it. From shown, both labels switch
        // to MODE_TITLE_2 and every listed marker is hidden; the else branch restores them with
        // MODE_TITLE_1. Each button's first child must carry a Text component, or the label lookup
        // fails before any marker is toggled.
        if (isShow)
        {
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[LanguagesStringDefine.MODE_TITLE_2];
            vr_showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[LanguagesStringDefine.MODE_TITLE_2];

            jieduanQudianqi.SetActive(false);
            jieduanQidianjiRight.SetActive(false);
            jieduanQidianjiLeft.SetActive(false);

            leftDL.SetActive(false);
            rightDL.SetActive(false);

            goldLeft01.SetActive(false);
            goldLeft02.SetActive(false);

            goldRight01.SetActive(false);
            goldRight02.SetActive(false);

            zhengfuhao.SetActive(false);
            isShow = false;
        }
        else
        {
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[LanguagesStringDefine.MODE_TITLE_1];
            vr_showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[LanguagesStringDefine.MODE_TITLE_1];

            jieduanQudianqi.SetActive(true);
            jieduanQidianjiRight.SetActive(true);
            jieduanQidianjiLeft.SetActive(true);

            leftDL.SetActive(true);
            rightDL.SetActive(true);

            goldLeft01.SetActive(true);
            goldLeft02.SetActive(true);

            goldRight01.SetActive(true);
            goldRight02.SetActive(true);

            zhengfuhao.SetActive(true);
            isShow = true;

        }

    }
    
    public void OnChangeValue(Slider slider)
    {
     
        // The checks compare references, so a slider that is neither m_slider nor vr_slider
        // changes nothing. Whichever one moved is copied onto the other, so both show the same
        // value.
        if (slider == m_slider)
        {
            vr_slider.value = m_slider.value;
        }

        if (slider == vr_slider)
        {
            m_slider.value = vr_slider.value;
        }

    }

    void BuZhouYi()
    {

        // Each BuZhou method shows one step's help as a title and body pair, taken from the
        // HELP_TITLE and HELP entries with the same number.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_TITLE_1], Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_1]);

    }

    void BuZhouEr()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_TITLE_2], Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_2]);

    }

    void BuZhouSan()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_TITLE_3], Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_3]);

    }

    void BuZhouSi()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_TITLE_4], Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_HELP_4]);

    }

    public static void TiShiYiJiaoHuan()
    {

        // Each static hint passes one pop-up string and an integer to TiShiMess. This one and
        // TiShiZuiDaDianHe pass 4, while TiShiZhengZaiChongDian passes 3.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_POP_1], 4);

    }

    public static void TiShiZhengZaiChongDian()
    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_POP_2], 3);

    }

    public static void TiShiZuiDaDianHe()
    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[LanguagesStringDefine.PHY_ZENVANO_023_POP_3], 4);

    }

    public void FixedUpdate()
    {
    }
    
    public void OnApplicationQuit()
    {

    }

}
