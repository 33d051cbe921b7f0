using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Vector2;

public partial class CameraMain_S : MonoBehaviour
{
    public void OnImagePBManualControlShowDown()
    {
        GameObject.Find("text_show_player_panel_bottom"
        ).GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, -100);

        GameObject pp = GameObject.Find("PanelBottom");
        RectTransform rect = pp.GetComponent<Image>().rectTransform;
#if UNITY_ANDROID && !UNITY_EDITOR
                        rect.anchoredPosition = new Vector2(0, 37);
#elif UNITY_IOS && !UNITY_EDITOR
                rect.anchoredPosition = new Vector2(0, 37);
#else
        rect.anchoredPosition = new Vector2(0, 37);

        isPanelBottomShowed = true;
        Debug.Log("Image2D_ManualControl_HideDown_Click");

#endif

        Lab3D.isMouseCtrlButton = true;
    }
    public void OnImagePBManualControlHideDown()
    {
        GameObject pp = GameObject.Find("PanelBottom");
        RectTransform rect = pp.GetComponent<Image>().rectTransform;
#if UNITY_ANDROID && !UNITY_EDITOR
                        rect.anchoredPosition = new Vector2(0, -110);
        GameObject.Find("text_show_player_panel_bottom").GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 37);
#elif UNITY_IOS && !UNITY_EDITOR
                rect.anchoredPosition = new Vector2(0, -110);   
        GameObject.Find("text_show_player_panel_bottom").GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 37);
#else
        rect.anchoredPosition = new Vector2(0, -100);
        GameObject.Find("text_show_player_panel_bottom").GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 37);
        isPanelBottomShowed = false;
#endif

        Lab3D.isMouseCtrlButton = true;
    }

    public void OnButtonTestClick()
    {
        LabObject loChangeVisi_zjd_0 = Lab3D.FindLabObjectByNameSW("wall005_099");

        if (loChangeVisi_zjd_0 != null)
        {
            Lab3D.RemoveAllLinkeds();

            loChangeVisi_zjd_0.gmeObj.tag = "Untagged";
            UnityEngine.Object.Destroy(loChangeVisi_zjd_0.gmeObj);
            Lab3D.labObjs.Remove(loChangeVisi_zjd_0);

            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            Instantiate(Resources.Load("prebs/csnf066/java_1/13gao_t_1/0"),
                new Vector3(0f, -4e-04f, 0f), Quaternion.identity);

            Lab3D.UpdatePlayerAndPlayerControl();
        }

        foreach (var o in Lab3D.labObjs)
        {
            Lab3D.UpdateLinkTos(o);
        }
    }

    public void OnPanelControlDown()
    {
        Lab3D.gmePanelControlDown = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "PanelControl");

        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;

        NoMove();
    }
    public void OnPanelControlUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }

    public void OnPanelControlMove()
    {
        if (Lab3D.gmePanelControlDown == null)
        {
            return;
        }

        _PanelShowModal_S script_Bottom_down = Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>();

        if (script_Bottom_down != null && script_Bottom_down.iShowModalLevel < Lab3D.iShowModalLevel)
        {
            return;
        }

        RectTransform PanelControl = Lab3D.gmePanelControlDown.GetComponent<RectTransform>();
        RectTransform Canvas = gmeCanvas.GetComponent<RectTransform>();

        Rect rctPanel = PanelControl.rect;
        float panelWidth = rctPanel.width * PanelControl.localScale.x;
        float panelHeight = rctPanel.height * PanelControl.localScale.y;

        float gapX = Input.mousePosition.x - Lab3D.mouseX;
        float gapY = Input.mousePosition.y - Lab3D.mouseY;

        if (Mathf.Abs(gapX) > 1f || Mathf.Abs(gapY) > 1f)
        {
            Vector3 gap;
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                float dpX = UnityEngine.Screen.width / Canvas.rect.width;
                float dpY = UnityEngine.Screen.height / Canvas.rect.height;

                gap = new Vector3(gapX / (dpX / 0.0035f), gapY / (dpY / 0.0035f), 0f);
            }
            else
            {
                gap = new Vector3(gapX, gapY, 0f);
            }

            PanelControl.Translate(gap);
        }

        Rect rctCanvas = Canvas.rect;

        //cc
        if (PanelControl.anchoredPosition.x > -panelWidth / 2f - 1f)
        {
            var y = PanelControl.anchoredPosition;
            PanelControl.anchoredPosition = new Vector2(-panelWidth / 2f - 1f, y.y);
        }
        else if (PanelControl.anchoredPosition.x < -rctCanvas.width + panelWidth / 2f + 1f)
        {
            var y = PanelControl.anchoredPosition;
            PanelControl.anchoredPosition = new Vector2(-rctCanvas.width + panelWidth / 2f + 1f, y.y);
        }

        //row
        if (PanelControl.anchoredPosition.y > (rctCanvas.height - panelHeight) / 2f)
        {
            var y = PanelControl.anchoredPosition;
            PanelControl.anchoredPosition = new Vector2(y.x, (rctCanvas.height - panelHeight) / 2f);
        }
        else if (PanelControl.anchoredPosition.y < (-rctCanvas.height + panelHeight) / 2f)
        {
            var y = PanelControl.anchoredPosition;
            PanelControl.anchoredPosition = new Vector2(y.x, (-rctCanvas.height + panelHeight) / 2f);
        }
    }


    public void WindowsActivate(string parameter)
    {
        Lab3D.FunAW(parameter, cameraMain);
    }
    public void WindowsLoadName(string parameter)
    {
        Lab3D.FunLoadScene("Lab_" + parameter);
    }
    public void WindowsLoadResource(string parameter)
    {
        Lab3D.strTitleNameDatas = parameter;
    }


    public void AndroidLoadName(string parameter)
    {
        Lab3D.FunLoadScene("Lab_" + parameter);
    }
    public void AndroidLoadResource(string parameter)
    {
        Lab3D.strTitleNameDatas = parameter;
    }
    public void AndroidActivate(string parameter)
    {
        Lab3D.FunAA(parameter);
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }

    public static event ChangeFrame OnFrameChanged;
    public static event ChangeQuality OnQualityChanged;

    public void LoadLabScence(string t)
    {
        var scene = SceneManager.GetActiveScene();
        if (scene.name != t)//not enter_lab
        {
            Lab3D.Init();

            if (t == "phy_zenvano_098" || t == "phy_zenvano_100" || t == "phy_zenvano_101")
            {
                Physics.bounceThreshold = 0;
                Physics.sleepThreshold = 0;
                Physics.defaultContactOffset = 0.00000000001f;
                Physics.defaultSolverIterations = 7;
            }
            else if (t == "phy_zenvano_078" || t == "phy_zenvano_079")
            {
                Physics.sleepThreshold = 0;
            }
            else if (t == "phy_zenvano_017" || t == "phy_zenvano_107")
            {
                Physics.defaultContactOffset = 0.0001f;
            }
            else
            {
                Physics.bounceThreshold = 0.0001f;
                Physics.sleepThreshold = 0.005f;
                Physics.defaultContactOffset = 0.01f;
                Physics.defaultSolverIterations = 3;
            }

            SceneManager.LoadScene(t);
        }
    }

    private void Init_Frame()
    {
        isCheck_Frame = true;

        curState_Frame = 0;

        UnityEngine.QualitySettings.SetQualityLevel(3);

        UnityEngine.QualitySettings.antiAliasing = initAntiAliasing_OS_WINDOWS;

        UnityEngine.Application.targetFrameRate = 120;
    }

    private void Update_Frame()
    {
        frames++;

        if (Time.realtimeSinceStartup > lastInterval + updateInterval)
        {
            fps = (float)(frames / (Time.realtimeSinceStartup - lastInterval));

            frames = 0;
            lastInterval = Time.realtimeSinceStartup;

            if (OnFrameChanged != null)
            {
                OnFrameChanged(this.fps);
            }

            if (isCheck_Frame)
            {
                Check_Frame(fps);
            }
        }
    }
}
