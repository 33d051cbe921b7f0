/*
 * Drives the main menu's screenshot and blank-screen toggles, its visibility and a quit timer.
 * Child widgets are looked up on first property access with OBRORIO_Kit.FindChild and cached in
 * fields. The public Open and Close methods only write flags on UIManager.ServerInfo. The
 * overridden On callbacks update the toggles, the scene menu buttons and the title prompt. After a
 * scene load that passes CheckScene, a coroutine sums unscaled time up to UIManager.QuitTimer and
 * then sets IsQuitNormal, which ShowRecord reads to choose between opening the record panel and
 * quitting at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DALMEVIA.Jurisdiction;
namespace OBRORIO.UI
{
	public class OBRORIO_UIMain : OBRORIO_UIPanel
	{
        /// <summary>
        /// Set true only by StartQuitTimer once its summed time reaches UIManager.QuitTimer;
        /// ShowRecord branches on it.
        /// </summary>
        [HideInInspector]public bool IsQuitNormal;

        #region 字段
        private OBRORIO_UITweener menu;
        private OBRORIO_UITweener menu_Main;
        private OBRORIO_DButton uiClientState;
        private OBRORIO_Toggle ui_Screenshot;
        private OBRORIO_Toggle ui_BlankScreen;
        private GameObject ui_ProjectBG;
        private OBRORIO_UIMenu_Scene uiMenu_Scene;
        /// <summary>
        /// Backing value for IsShowMain; the setter also pushes it to the menu objects and the
        /// scene title.
        /// </summary>
        private bool isShowMain = false;
        /// <summary>
        /// Keeps StartQuitTimer to one run; the coroutine sets it on its first step, before its
        /// first yield.
        /// </summary>
        private bool IsStartTimer;
        private OBRORIO_UIRecord uiRecord;
        /// <summary>
        /// Seconds of unscaled time summed by StartQuitTimer and compared with UIManager.QuitTimer.
        /// </summary>
        private float timer;
        #endregion

        #region 属性
        //主菜单
        public OBRORIO_UITweener Menu
        {
            get
            {
                // While the cached field is null each access searches this panel's children again,
                // so a lookup that finds nothing is retried later.
                if (menu==null)
                {
                    menu = OBRORIO_Kit.FindChild<OBRORIO_UITweener>(gameObject,OBRORIO_Path.UI_Main_Menu);
                }
                return menu;
            }
        }        /// <summary>
                 /// 主菜单_主菜单
                 /// </summary>
        public OBRORIO_UITweener Menu_Main
        {
            get
            {
                if (menu_Main == null)
                {
                    menu_Main = OBRORIO_Kit.FindChild<OBRORIO_UITweener>(gameObject,OBRORIO_Path.UI_Main_Menu_Main);
                }
                return menu_Main;
            }
        }

        public OBRORIO_DButton ClientState
        {
            get
            {
                if (uiClientState == null)
                {
                    // Searched under Menu_Main rather than this panel, so Menu_Main has to resolve
                    // first; the two toggle properties below depend on it the same way.
                    uiClientState = OBRORIO_Kit.FindChild<OBRORIO_DButton>(Menu_Main.gameObject,OBRORIO_Path.UI_Main_Menu_Main_ClientState);
                }
                return uiClientState;
            }
        }        /// <summary>
                 /// 【UI按钮】截屏
                 /// </summary>
        public OBRORIO_Toggle UI_Screenshot
        {
            get
            {
                if (ui_Screenshot == null)
                {
                    ui_Screenshot = OBRORIO_Kit.FindChild<OBRORIO_Toggle>(Menu_Main.gameObject, OBRORIO_Path.UI_Main_Menu_Main_Screenshot);
                }
                return ui_Screenshot;
            }
        }        /// <summary>
                 /// 【UI按钮】黑屏
                 /// </summary>
        public OBRORIO_Toggle UI_BlankScreen
        {
            get
            {
                if (ui_BlankScreen == null)
                {
                    ui_BlankScreen = OBRORIO_Kit.FindChild<OBRORIO_Toggle>(Menu_Main.gameObject, OBRORIO_Path.UI_Main_Menu_Main_BlankScreen);
                }
                return ui_BlankScreen;
            }
        }


        public OBRORIO_UIRecord UIRecord
        {
            get
            {
                if (uiRecord == null)
                {
                    // Taken from UIManager's script registry rather than the child hierarchy, and
                    // cast directly to OBRORIO_UIRecord.
                    uiRecord = (OBRORIO_UIRecord)UIManager.FindScript(OBRORIO_UIScript.UI_Record);
                }
                return uiRecord;
            }
        }

        public OBRORIO_UIMenu_Scene UIMenu_Scene
        {
            get
            {
                if (uiMenu_Scene == null)
                {
                    uiMenu_Scene = OBRORIO_Kit.FindChild<OBRORIO_UIMenu_Scene>(gameObject, OBRORIO_Path.UI_Main_Scene);
                }
                return uiMenu_Scene;
            }
        }

        public bool IsShowMain
        {
            get { return isShowMain; }
            set
            {
                isShowMain = value;
                // Each target is tested before use, so a missing one is skipped while isShowMain
                // still takes the new value.
                if (Menu_Main)
                {
                    Menu_Main.SetActive(isShowMain);
                }
                if (Menu)
                {
                    Menu.SetActive(isShowMain);
                }
                if (UIMenu_Scene)
                {
                    UIMenu_Scene.SetTitleActive(isShowMain);
                }

            }
        }
        #endregion

        #region UI面板
        public override void OnInit()
        {
            // Outside a scene accepted by CheckScene both toggles start locked; OnLevelWasLoaded
            // unlocks them according to permission.
            if (!OBRORIO_Kit.CheckScene())
            {
                UI_BlankScreen.Interactable = false;
                UI_Screenshot.Interactable = false;
            }
        }

        public override void OnLevelWasLoaded()
        {
            if (OBRORIO_Kit.CheckScene())
            {

                // Each toggle is unlocked only when its own permission is held; without that
                // permission the toggle keeps whatever state it had, rather than being set to
                // false.
                if (JurisdictionManage.instans.IsJurisdiction(JurisdictionData.HeiPing))
                {
                    UI_BlankScreen.Interactable = true;
                }

                if (JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JieTu))
                {
                    UI_Screenshot.Interactable = true;
                }
            }
            if (OBRORIO_Kit.CheckScene())
            {
                // IsStartTimer is already true after the first start, so every later scene load
                // returns here and the timer is never restarted.
                if (IsStartTimer)
                {
                    return;
                }

                StartCoroutine(StartQuitTimer());
            }
        }

        IEnumerator StartQuitTimer()
        {
            IsStartTimer = true;
            // The current frame is counted before the first wait. For example, with QuitTimer at 3
            // and frames of about 0.0167 s, the loop ends after roughly 180 frames. Unscaled time
            // keeps counting when Time.timeScale is 0.
            timer += Time.unscaledDeltaTime;//此处的Time.unscaledDeltaTime是UI程序自使用计时器
            while (timer < UIManager.QuitTimer)
            {
                yield return new WaitForEndOfFrame();
                timer += Time.unscaledDeltaTime;//此处的Time.unscaledDeltaTime是UI程序自使用计时器
            }
            IsQuitNormal = true;
        }

        public override void OnLoadScene(string _loadTargetSceneName)
        {
            // A scene switch turns the screenshot toggle off if it is on; only the toggle is
            // written, not ServerInfo.IsScreenshot.
            if (UI_Screenshot.IsOpen)
            {
                UI_Screenshot.IsOpen = false;
            }
        }
        #endregion

        #region UI事件
        /// <summary>
        /// 【UI事件】显示视窗状态
        /// </summary>
        public void ShowState()
        {
            // Returns quietly when no UIManager is set.
            if (UIManager == null)
            {
                return;
            }
            UIManager.SetActiveUI(true, OBRORIO_UIScript.UI_State);
        }
        public void ShowRecord()
        {
            if (UIManager == null)
            {
                return;
            }
            OBRORIO_UIRecord record;
            // Until the quit timer has run out, the record panel is not opened; its script is
            // fetched and told to quit immediately instead.
            if (IsQuitNormal)
            {
                UIManager.SetActiveUI(true, OBRORIO_UIScript.UI_Record);
            }
            else
            {
                record = (OBRORIO_UIRecord)UIManager.FindScript(OBRORIO_UIScript.UI_Record);

                record.ApplictionQuit(OBRORIO_UIRecord.QuitType.ImmediatelyQuit);
                Debug.Log("输入源无效 检查是不是在独立程序环境下启动此App");
            }
        }
        /// <summary>
        /// 【UI事件】打开黑屏
        /// </summary>
        public override void OnOpenBlankScreen()
        {
            if (UI_Screenshot)
            {
                // The screenshot button stays locked for as long as the blank screen is on;
                // OnCloseBlankScreen unlocks it again by scene and permission.
                UI_Screenshot.Interactable = false;
            }
            // The IsOpen guard means the toggle is written only when its state actually changes.
            if (UI_BlankScreen)
            {
                if (!UI_BlankScreen.IsOpen)
                {
                    UI_BlankScreen.IsOpen = true;
                }
            }
            if (UIMenu_Scene)
            {
                UIMenu_Scene.Interactable_AllButton = false;
            }
            // The prompt is shown while the record panel is inactive and hidden while it is
            // active; both checks read activeSelf at call time.
            if (!UIRecord.gameObject.activeSelf)
            {
                SetTitle_Prompt_BlankScreen(true);
            }
            if (UIRecord.gameObject.activeSelf)
            {
                SetTitle_Prompt_BlankScreen(false);
            }
        }
        /// <summary>
        /// 【UI事件】关闭黑屏
        /// </summary>
        public override void OnCloseBlankScreen()
        {
            if (UI_Screenshot)
            {
                // Recomputed from scene and permission instead of restored, so closing the blank
                // screen leaves screenshot locked where CheckScene fails or the
                // JurisdictionData.JieTu permission is missing.
                UI_Screenshot.Interactable = OBRORIO_Kit.CheckScene() && JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JieTu);
            }
            if (UI_BlankScreen)
            {
                if (UI_BlankScreen.IsOpen)
                {
                    UI_BlankScreen.IsOpen = false;
                }
            }
            if (UIMenu_Scene)
            {
                UIMenu_Scene.Interactable_AllButton = true;
            }
            // When the record panel is active, the prompt is left as it is.
            if (!UIRecord.gameObject.activeSelf)
            {
                SetTitle_Prompt_BlankScreen(false);
            }

        }
        /// <summary>
        /// 【UI事件】开启黑屏
        /// </summary>
        public void OpenBlankScreen()
        {
            // Records the request on UIManager.ServerInfo only; the toggle, buttons and prompt are
            // changed in OnOpenBlankScreen.
            UIManager.ServerInfo.IsBlankScreen = true;
        }
        /// <summary>
        /// 【UI事件】关闭黑屏
        /// </summary>
        public void CloseBlankScreen()
        {
            UIManager.ServerInfo.IsBlankScreen = false;
        }
        public override void OnOpenScreenshot()
        {
            // Mirrors the open state onto the toggle, writing only when it changes; unlike the
            // blank screen, no buttons or prompt are touched.
            if (UI_Screenshot)
            {
                if (!UI_Screenshot.IsOpen)
                {
                    UI_Screenshot.IsOpen = true;
                }
            }
        }

        public override void OnCloseScreenshot()
        {
            if (UI_Screenshot)
            {
                if (UI_Screenshot.IsOpen)
                {
                    UI_Screenshot.IsOpen = false;
                }
            }

        }
        /// <summary>
        /// 【UI事件】开启截屏
        /// </summary>
        public void OpenScreenshot()
        {
            // Like OpenBlankScreen, this writes only the request flag on ServerInfo.
            UIManager.ServerInfo.IsScreenshot = true;

        }
        /// <summary>
        /// 【UI事件】关闭截屏
        /// </summary>
        public void CloseScreenshot()
        {
            UIManager.ServerInfo.IsScreenshot = false;
        }
        #endregion


        #region UI方法
        public void SetTitle_Prompt(bool _active,string _info)
        {
            // Forwards to the scene menu and does nothing when UIMenu_Scene cannot be found.
            if (UIMenu_Scene)
            {
                UIMenu_Scene.SetTitle_Prompt(_active,_info);
            }
        }
        public void SetTitle_Prompt_BlankScreen(bool _active)
        {
            // The text comes from OBRORIO_Info; this wrapper and the screenshot one differ only in
            // which message they pass.
            SetTitle_Prompt(_active, OBRORIO_Info.UI_TitlePrompt_BlankScreen);
        }
        public void SetTitle_Prompt_Screenshot(bool _active)
        {
            SetTitle_Prompt(_active, OBRORIO_Info.UI_TitlePrompt_Screenshot);
        }
        #endregion
    }
}
