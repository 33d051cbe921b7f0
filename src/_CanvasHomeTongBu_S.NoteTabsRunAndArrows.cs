/*
 * Drives the lab-page controls: four note tabs, a run button, two arrows that step through labs,
 * and a close button. The tabs share strCurrentNoteType. A Down handler stores its tab's string,
 * calls RefreshNotes and AllNoteTypeInitColor, then pins its own button to Lab3D.colorOrange.
 * Enter whitens the label, and Exit greys it again only when that tab is not the stored one. Run
 * checks the scene and its demo flag, writes the global Physics settings for that scene, then
 * starts StartLoading. The arrows move Phy_Zenvano_Labs.currentScene through labs of the current
 * node.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public partial class _CanvasHomeTongBu_S : MonoBehaviour {

    /// <summary>
    /// The label stays white on exit while this tab is the selected one; otherwise it drops back to
    /// the fixed grey used by every tab's Exit handler.
    /// </summary>
    public void OnQiCaiExit()
    {
        if (strCurrentNoteType != "qiCaiButton")
        {
            GameObject gmeTextShuoMing = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, "Text_B");
            gmeTextShuoMing.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
           
        }
        
    }

    //布周按钮鼠标按下事件
    public void OnBuZhouDown()
    {
        // The Exit handler compares against this exact string, so both spellings must match or the
        // selected tab's label greys out on exit.
        strCurrentNoteType = "buzhou";

        //传值给气场和节论，使它们设置成notype状态
        RefreshNotes();
        // Runs before the orange tint below, so the tint is the last write to this button's colors
        // in this handler.
        AllNoteTypeInitColor();

        //取得布周按钮初始颜色值
        ColorBlock c = gmeButtonBuZhou.GetComponent<Button>().colors;

        //使布周按钮颜色不变
         c.normalColor=Lab3D.colorOrange;
         // Setting the highlighted color as well keeps the selected tab orange while the pointer
         // is over it.
         c.highlightedColor=Lab3D.colorOrange;
        
        // ColorBlock is a struct, so the edited copy only takes effect once it is assigned back to
        // the Button.
        gmeButtonBuZhou.GetComponent<Button>().colors = c;
    }

    //布周按钮鼠标进入事件
    public void OnBuZhouEnter()
    {
        // Enter whitens the label whether or not the tab is selected; Exit decides whether to
        // revert it.
        GameObject gmeText = Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, "Text_B");
        gmeText.GetComponent<Text>().color = Color.white;
    }

    public void OnBuZhouExit()
    {
        
             if (strCurrentNoteType != "buzhou")
        {
            GameObject gmeText = Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, "Text_B");
            gmeText.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
        
    }

    //节轮按钮鼠标浇下事件
    public void OnJieLunDown()
    {
        // Same role as the string in OnBuZhouDown, checked by OnJieLunExit.
        strCurrentNoteType = "jielun";

        //传值给布周和节论，使它们设置成notype状态
        RefreshNotes();
        AllNoteTypeInitColor();

        //取得节轮按钮初始颜色值
        ColorBlock c = gmeButtonJieLun.GetComponent<Button>().colors;

        //使节轮按钮颜色不变
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor=Lab3D.colorOrange ;
       
        gmeButtonJieLun.GetComponent<Button>().colors = c;
    }

    //节轮按钮选中事件
    public void  OnJieLunEnter()
    {
        GameObject gmeText = Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, "Text_B");
        gmeText.GetComponent<Text>().color = Color.white;
    }

    public void OnJieLunExit()
    {
        if (strCurrentNoteType != "jielun")
        {
            GameObject gmeText = Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, "Text_B");
            gmeText.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    //原理按钮鼠标浇下事件
    public void OnYuanLiDown()
    {
        // Checked by OnYuanLiExit to keep this tab's label white while it is selected.
        strCurrentNoteType = "yuanli";

        //传值给布周和节论，使它们设置成notype状态
        RefreshNotes();
        AllNoteTypeInitColor();

        //取得原理按钮初始颜色值
        ColorBlock c = gmeButtonYuanLi.GetComponent<Button>().colors;

        //使原理按钮颜色不变
        c.normalColor = Lab3D.colorOrange;
        c.highlightedColor=Lab3D.colorOrange ;
        gmeButtonYuanLi.GetComponent<Button>().colors = c;
    }

    

    //原理按钮鼠标进入事件
    public void OnYuanLiEnter()
    {
        GameObject gmeText = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, "Text_B");
        gmeText.GetComponent<Text>().color = Color.white;
    }

    public void OnYuanLiExit()
    {
        if (strCurrentNoteType != "yuanli")
        {
            GameObject gmeText = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, "Text_B");
            gmeText.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }


    public void OnButtonRunDown()
    {
        // With no scene chosen there is nothing to run.
        if (Phy_Zenvano_Labs.currentScene == string.Empty)
        {
            return;
        }

        // Once set, the flag makes every later call return here; nothing in this handler clears
        // it.
        if (isClickRunButton)
        {
            return;
        }
        isClickRunButton = true;

        // strUnityNO and isDemo are parallel arrays indexed by lab. A matching lab not marked as
        // demo ends the handler before any physics change or loading; if no lab matches, the
        // handler continues.
        for (int j = 0; j < Phy_Zenvano_Labs.labCount; j++)
        {
            if (Phy_Zenvano_Labs.strUnityNO[j] == Phy_Zenvano_Labs.currentScene)
            {
                if (!Phy_Zenvano_Labs.isDemo[j])
                {
                    return;
                }
            }
        }

        // Physics settings are global statics that persist between runs. Scenes 078/079 and
        // 017/107 change one value only and keep the rest from whatever ran before.
        if ((Phy_Zenvano_Labs.currentScene == "phy_zenvano_098") || (Phy_Zenvano_Labs.currentScene == "phy_zenvano_100") || (Phy_Zenvano_Labs.currentScene == "phy_zenvano_101"))
        {
            Physics.bounceThreshold = 0f;
            Physics.sleepThreshold = 0;
            Physics.defaultContactOffset = 0.0001f;
            Physics.defaultSolverIterations = 7;
        }
        else if ((Phy_Zenvano_Labs.currentScene == "phy_zenvano_078") || (Phy_Zenvano_Labs.currentScene == "phy_zenvano_079"))
        {
            Physics.sleepThreshold = 0;
        }
        else if ((Phy_Zenvano_Labs.currentScene == "phy_zenvano_017") || (Phy_Zenvano_Labs.currentScene == "phy_zenvano_107"))
        {
            Physics.defaultContactOffset = 0.0001f;
        }
        else
        {
            // Profile for every scene not named in the branches above.
            Physics.bounceThreshold = 0.0001f;
            Physics.sleepThreshold = 0.005f;
            Physics.defaultContactOffset = 0.01f;
            Physics.defaultSolverIterations = 3;
        }

        // The slider is shown before the loading coroutine starts.
        slidrValue.gameObject.SetActive(true);
        StartCoroutine(StartLoading());
    }

    /// <summary>
    /// Finds the current lab. Demo labs disable the camera controller and show the slider's parent.
    /// Other labs wait for the controller instance and reset it.
    /// </summary>
    System.Collections.IEnumerator Lab3DInit()
    {
        for (int j = 0; j < Phy_Zenvano_Labs.labCount; j++)
        {
            if (Phy_Zenvano_Labs.strUnityNO[j] == Phy_Zenvano_Labs.currentScene)
            {
                CasualCustomCameraController.enable = !Phy_Zenvano_Labs.isDemo[j];

                if (Phy_Zenvano_Labs.isDemo[j])
                {
                    slidrValue.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    // Yields one frame per pass until the controller has registered its instance;
                    // the loop has no timeout.
                    while (CasualCustomCameraController.Instance == null)
                    {
                        yield return null;
                    }
                    CasualCustomCameraController.Instance.Reset();
                }
                break;
            }
        }
        // If no lab matched, enable keeps whatever value it had before this coroutine.
        if (CasualCustomCameraController.enable)
        {
            while(CasualCustomCameraController.Instance == null)
            {
                yield return null;
            }
            // The cursor lock is held for 0.4 seconds, then released.
            CasualCustomCameraController.lockCursor.Set(true);
            yield return new WaitForSeconds(0.4f);
            CasualCustomCameraController.lockCursor.Set(false);
        }
    }

    public void OnArrowLeftDown()
    {
        //场景的加载信息的说明节
        OnJianJieEnter();
        // Enter followed by Down reproduces a hover and a click on the introduction tab.
        OnJianJieDown();

        //目前景名对应物理第几节
        int p = Phy_Zenvano_Labs.SceneNameToIndex(Phy_Zenvano_Labs.currentScene);

        // Stepping left always leaves a lab to the right, so the right arrow is re-enabled before
        // the search.
        gmeArrowRight.GetComponent<Button>().interactable = true;

        // -1 means the current scene is not in the lab list, so nothing moves.
        if (p == -1)
        {
            Debug.LogError("点击切换出现了问题");
            return;
        }

        // Scans backwards for the nearest earlier lab in the same node. Example: p = 5 and
        // currentNode "3" checks j = 4, 3, … and takes the first lab whose node starts with
        // "phy_3", leaving the left arrow enabled.
        for (int j = p - 1; j >= 0; j--)
        {
            if (Phy_Zenvano_Labs.strLabNode[j].StartsWith("phy_" + Phy_Zenvano_Labs.currentNode))
            {
                Phy_Zenvano_Labs.currentScene = Phy_Zenvano_Labs.strUnityNO[j];

                //场景加载后将几个状态设置成初始状态以免引用的前一个的值
                RefreshNotes();
                return;
            }
        }

        //将left置为不可点击不显示
        gmeArrowLeft.GetComponent<Button>().interactable = false;
    }

    //按钮移动时变色

    public void OnArrowLeftEnter()
    {
        ColorBlock c = gmeArrowLeft.GetComponent<Button>().colors;

        // The hover tint is only ever orange. Exit copies normalColor back so the highlight
        // disappears when the pointer leaves.
        c.highlightedColor = Lab3D.colorOrange;
        gmeArrowLeft.GetComponent<Button>().colors = c;
    }

    public void OnArrowLeftExit()
    {
        ColorBlock c = gmeArrowLeft.GetComponent<Button>().colors;
        
            c.highlightedColor = c.normalColor;
         
        gmeArrowLeft.GetComponent<Button>().colors = c;
    }

    public void OnArrowRightDown()
    {
        //场景的加载信息的说明节
        OnJianJieEnter();
        OnJianJieDown();

        //目前景名对应物理第几节
        int p = Phy_Zenvano_Labs.SceneNameToIndex(Phy_Zenvano_Labs.currentScene);

        gmeArrowLeft.GetComponent<Button>().interactable = true;

        if (p == -1)
        {
            Debug.LogError("点击切换出现了问题");
            return;
        }

        // Mirror of the left scan, bounded by labCount. The first later lab in the same node
        // becomes current.
        for (int j = p + 1; j < Phy_Zenvano_Labs.labCount; j++)
        {
            if (Phy_Zenvano_Labs.strLabNode[j].StartsWith("phy_" + Phy_Zenvano_Labs.currentNode))
            {
                Phy_Zenvano_Labs.currentScene = Phy_Zenvano_Labs.strUnityNO[j];

                //场景加载后将几个状态设置成初始状态以免引用的前一个的值
                RefreshNotes();
                return;
            }
        }

        // No later lab exists in this node, so the right arrow is disabled until a left step
        // re-enables it.
        gmeArrowRight.GetComponent<Button>().interactable = false;
    }

    public void OnArrowRightEnter()
    {
        ColorBlock c = gmeArrowRight.GetComponent<Button>().colors;

        // Same hover tint as the left arrow, undone in OnArrowRightExit.
        c.highlightedColor = Lab3D.colorOrange;
        gmeArrowRight.GetComponent<Button>().colors = c;
    }

    public void OnArrowRightExit()
    {
        ColorBlock c = gmeArrowRight.GetComponent<Button>().colors;
 
            c.highlightedColor = c.normalColor;
 
        gmeArrowRight.GetComponent<Button>().colors = c;
    }

    public void OnButtonCloseDown()
    {
        // Each key is rewritten only if it already exists; absent keys stay absent.
        if (PlayerPrefs.HasKey("isClose"))
        {
            PlayerPrefs.DeleteKey("isClose");
            PlayerPrefs.SetInt("isClose", 900);
        }
        if (PlayerPrefs.HasKey("isResult"))
        {
            PlayerPrefs.DeleteKey("isResult");
            PlayerPrefs.SetInt("isResult", 1600);
        }
        if (PlayerPrefs.HasKey("UNKNOWN_PREF_KEY"))
        {
            PlayerPrefs.DeleteKey("UNKNOWN_PREF_KEY");
            PlayerPrefs.SetInt("UNKNOWN_PREF_KEY", 0);
        }
        // Application.Quit has no effect inside the Unity editor, so only a built player closes
        // here.
        Application.Quit();
    }
}
