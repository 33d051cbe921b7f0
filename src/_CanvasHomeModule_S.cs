/*
 * Drives a home menu of five panels, each made of a background, an icon, a title and a subtitle.
 * Pointer enter and exit handlers switch each panel between a highlighted look and a resting look.
 * The TongBu panel's press handler stores a scene name and a flag in static members of other
 * classes, then loads that scene. Two more handlers quit the application or open an external web
 * page. Apart from inspector-assigned references and those static members, the handlers share no
 * state and need no call order between them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class _CanvasHomeModule_S : MonoBehaviour
{
    /// <summary>
    /// Each panel object must carry an Image component, or GetComponent returns null and setting
    /// its color throws; only its alpha differs between the hover and resting looks.
    /// </summary>
    public GameObject gmePanelTongBu;
    public GameObject gmePanelLiXue;
    public GameObject gmePanelDianXue;
    public GameObject gmePanelGuangXue;
    public GameObject gmePanelQiCaiGui;
    /// <summary>
    /// Icon objects likewise need an Image component.
    /// </summary>
    public GameObject gmeImageTongBu;
    public GameObject gmeImageLiXue;
    public GameObject gmeImageDianXue;
    public GameObject gmeImageGuangXue;
    public GameObject gmeImageQiCaiGui;
    /// <summary>
    /// Title and subtitle objects need a Text component rather than an Image.
    /// </summary>
    public GameObject gmeTextTongBu;
    public GameObject gmeTextLiXue;
    public GameObject gmeTextDianXue;
    public GameObject gmeTextGuangXue;
    public GameObject gmeTextQiCaiGui;
    public GameObject gmeSubTongBu;
    public GameObject gmeSubLiXue;
    public GameObject gmeSubDianXue;
    public GameObject gmeSubGuangXue;
    public GameObject gmeSubQiCaiGui;
    public GameObject gmeTextTitle;
    public GameObject gmeTextSellaVia;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Order matters: currentScene is assigned first because LoadScene reads it. Init runs before
    /// the flag is set, so the flag is true when the scene loads whatever Init does.
    /// LoadSceneMode.Single unloads this menu scene, so static members are how these values reach
    /// the new scene.
    /// </summary>
    public void OnPanelTongBuDown()
    {
        Phy_Zenvano_Labs.currentScene = Phy_Zenvano_Labs.JiangShuYe;
        Lab3D.Init();
        Lab3D.isCanvasHomeTongBu = true;
        SceneManager.LoadScene(Phy_Zenvano_Labs.currentScene, LoadSceneMode.Single);
    }
    public void OnPanelTongBuEnter()
    {
        // A three-argument Color gets alpha 1, so the background becomes opaque dark gray (48/255
        // ≈ 0.188 per channel) while the icon, title and subtitle turn pure white.
        gmePanelTongBu.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f);
        gmeImageTongBu.GetComponent<Image>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeTextTongBu.GetComponent<Text>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeSubTongBu.GetComponent<Text>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
    }
    public void OnPanelTongBuExit()
    {
        // The fourth argument 0 makes the background fully transparent, hiding it without changing
        // its RGB. The icon dims to 0.75 gray, the title to 157/255 ≈ 0.616 and the subtitle to
        // 203/255 ≈ 0.796, so at rest the subtitle stays lighter than the title.
        gmePanelTongBu.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f, 0/255.0f);
        gmeImageTongBu.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextTongBu.GetComponent<Text>().color = new Color(157 / 255.0f, 157 / 255.0f, 157 / 255.0f);
        gmeSubTongBu.GetComponent<Text>().color = new Color(203 / 255.0f, 203 / 255.0f, 203 / 255.0f);
    }
    /// <summary>
    /// The other panels repeat the TongBu values exactly and differ only in which references they
    /// touch, so a change to either look must be copied into every enter or exit pair to keep the
    /// panels matching.
    /// </summary>
    public void OnPanelLiXueEnter()
    {
        gmePanelLiXue.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f);
        gmeImageLiXue.GetComponent<Image>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeTextLiXue.GetComponent<Text>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeSubLiXue.GetComponent<Text>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
    }
    public void OnPanelLiXueExit()
    {
        gmePanelLiXue.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f, 0/255.0f);
        gmeImageLiXue.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextLiXue.GetComponent<Text>().color = new Color(157/255.0f, 157/255.0f, 157/255.0f);
        gmeSubLiXue.GetComponent<Text>().color = new Color(203 / 255.0f, 203 / 255.0f, 203 / 255.0f);
    }
    public void OnPanelDianXueEnter()
    {
        gmePanelDianXue.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f);
        gmeImageDianXue.GetComponent<Image>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeTextDianXue.GetComponent<Text>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeSubDianXue.GetComponent<Text>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
    }
    public void OnPanelDianXueExit()
    {
        gmePanelDianXue.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f, 0/255.0f);
        gmeImageDianXue.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextDianXue.GetComponent<Text>().color = new Color(157/255.0f, 157/255.0f, 157/255.0f);
        gmeSubDianXue.GetComponent<Text>().color = new Color(203 / 255.0f, 203 / 255.0f, 203 / 255.0f);
    }
    public void OnPanelGuangXueEnter()
    {
        gmePanelGuangXue.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f);
        gmeImageGuangXue.GetComponent<Image>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeTextGuangXue.GetComponent<Text>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeSubGuangXue.GetComponent<Text>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
    }
    public void OnPanelGuangXueExit()
    {
        gmePanelGuangXue.GetComponent<Image>().color = new Color(48 / 255.0f, 48 / 255.0f, 48 / 255.0f, 0 / 255.0f);
        gmeImageGuangXue.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextGuangXue.GetComponent<Text>().color = new Color(157/255.0f, 157/255.0f, 157/255.0f);
        gmeSubGuangXue.GetComponent<Text>().color = new Color(203 / 255.0f, 203 / 255.0f, 203 / 255.0f);
    }
    public void OnPanelQiCaiGuiEnter()
    {
        gmePanelQiCaiGui.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f);
        gmeImageQiCaiGui.GetComponent<Image>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeTextQiCaiGui.GetComponent<Text>().color = new Color(255/255.0f, 255/255.0f, 255/255.0f);
        gmeSubQiCaiGui.GetComponent<Text>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
    }
    public void OnPanelQiCaiGuiExit()
    {
        gmePanelQiCaiGui.GetComponent<Image>().color = new Color(48/255.0f, 48/255.0f, 48/255.0f, 0/255.0f);
        gmeImageQiCaiGui.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextQiCaiGui.GetComponent<Text>().color = new Color(157/255.0f, 157/255.0f, 157/255.0f);
        gmeSubQiCaiGui.GetComponent<Text>().color = new Color(203 / 255.0f, 203 / 255.0f, 203 / 255.0f);
    }
    /// <summary>
    /// Application.Quit is ignored while running in the Unity editor and only closes a built
    /// player.
    /// </summary>
    public void OnClose()
    {
        Application.Quit();
    }
    public void OnShell()
    {
        // The address is handed to the operating system to open, usually in the default browser,
        // outside Unity's control.
        System.Diagnostics.Process.Start("https://lab-portal.example/teach/3");
    }
}
