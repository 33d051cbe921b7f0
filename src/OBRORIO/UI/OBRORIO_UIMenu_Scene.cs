/*
 * Runs a menu panel that lists scene buttons and shows one mode panel at a time, chosen because
 * its GameObject name matches the active scene's name. Child objects are found lazily by path
 * through OBRORIO_Kit, then cached in fields, and any of them can be replaced through its setter.
 * Start fills SceneButtons and SceneModes from child order, so it must run before IsShowMode is
 * set to true or HideAllMode is called, because both read SceneModes. The panel lifecycle
 * overrides pass level-load, scene-load and mode-change events on to UI_SceneMode. The three
 * interactable flags push a new value to the buttons only when it differs from the stored one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace OBRORIO.UI
{
    public class OBRORIO_UIMenu_Scene : OBRORIO_UIPanel
    {
        private OBRORIO_UITweener uiTweener;
        /// <summary>
        /// Looks up the tweener on this same GameObject the first time it is read, and returns the
        /// cached reference after that.
        /// </summary>
        public OBRORIO_UITweener UITweener
        {
            get
            {
                if (uiTweener == null) uiTweener = gameObject.GetComponent<OBRORIO_UITweener>();
                return uiTweener;
            }
            set
            {
                uiTweener = value;
            }
        }

        private GameObject ui_Menu_Title;
        public GameObject Menu_Title
        {
            get
            {
                if (ui_Menu_Title == null) ui_Menu_Title = OBRORIO_Kit.FindChild(this.gameObject, "Monitor_Menu/Menu_Title");
                return ui_Menu_Title;
            }
            set
            {
                ui_Menu_Title = value;
            }
        }

        private OBRORIO_UITweener ui_Title_Prompt;
        private Text ui_Title_Prompt_Info;
        private GameObject ui_Scenes;
        private GameObject ui_Title_SceneModes;

        private OBRORIO_Button ui_Title_Prompt_Button;
        private OBRORIO_UISceneMode ui_sceneMode;
        /// <summary>
        /// The back reference UIMenu_Scene is set only when this getter finds the component itself,
        /// so an object assigned through the setter does not get it.
        /// </summary>
        public OBRORIO_UISceneMode UI_SceneMode
        {
            get
            {
                if (ui_sceneMode == null)
                {
                    ui_sceneMode = OBRORIO_Kit.FindChild<OBRORIO_UISceneMode>(this.gameObject, OBRORIO_Path.UI_SceneMode);
                    ui_sceneMode.UIMenu_Scene = this;
                }

                return ui_sceneMode;
            }
            set
            {
                ui_sceneMode = value;
            }
        }

        public GameObject Scenes
        {
            get
            {
                if (ui_Scenes == null) ui_Scenes = OBRORIO_Kit.FindTargetChild(this.gameObject, "ScrollView/Viewport/Canvas/Scenes");
                return ui_Scenes;
            }
            set
            {
                ui_Scenes = value;
            }
        }

        /// <summary>
        /// Reading this resolves Menu_Title first, because the search starts under that object.
        /// </summary>
        public GameObject Title_SceneModes
        {
            get
            {
                if (ui_Title_SceneModes == null) ui_Title_SceneModes = ui_Title_SceneModes = OBRORIO_Kit.FindChild(Menu_Title, "Title_SceneModes");
                return ui_Title_SceneModes;
            }
            set
            {
                ui_Title_SceneModes = value;
            }
        }

        public OBRORIO_UITweener Title_Prompt
        {
            get
            {
                if (ui_Title_Prompt == null) ui_Title_Prompt = OBRORIO_Kit.FindChild<OBRORIO_UITweener>(Menu_Title, "Title_Prompt");
                return ui_Title_Prompt;
            }
            set
            {
                ui_Title_Prompt = value;
            }
        }

        public OBRORIO_Button Title_Prompt_Button
        {
            get
            {
                // Depends on Title_Prompt having been found, since the search starts at the
                // prompt's GameObject.
                if (ui_Title_Prompt_Button == null) ui_Title_Prompt_Button = OBRORIO_Kit.FindChild<OBRORIO_Button>(Title_Prompt.gameObject, "Title_Prompt_Button");
                return ui_Title_Prompt_Button;
            }
            set
            {
                ui_Title_Prompt_Button = value;
            }
        }

        public Text Title_Prompt_Info
        {
            get
            {
                if (ui_Title_Prompt_Info == null) ui_Title_Prompt_Info = OBRORIO_Kit.FindChild<Text>(Title_Prompt.gameObject, OBRORIO_Path.UI_Main_Title_Prompt_Info);
                return ui_Title_Prompt_Info;
            }
            set
            {
                ui_Title_Prompt_Info = value;
            }
        }

        public OBRORIO_Button[] SceneButtons;
        public GameObject[] SceneModes;

        /// <summary>
        /// Mode panel picked by CheckInSceneModes for the active scene, or null when no child name
        /// matches.
        /// </summary>
        public GameObject CurrentMode;

        #region InteractableButton	
        /// <summary>
        /// Starts true, so the first assignment of false applies to all buttons. This setter calls
        /// the two methods directly, so the stored values of Interactable_UIScenes and
        /// Interactable_UIModes stay as they were.
        /// </summary>
        private bool interactableAllButton = true;
        public bool Interactable_AllButton
        {
            set
            {
                if (interactableAllButton != value)
                {
                    OnInteractable_AllButton(value);
                    interactableAllButton = value;
                }
            }
            get
            {
                return interactableAllButton;
            }
        }

        /// <summary>
        /// Starts false, so assigning false first does nothing and the buttons keep their own
        /// state; assigning true calls OnInteractable_UIScenes(true) and then stores true.
        /// </summary>
        private bool interactable_UIScenes = false;
        public bool Interactable_UIScenes
        {
            set
            {
                if (value != interactable_UIScenes)
                {
                    OnInteractable_UIScenes(value);
                    interactable_UIScenes = value;
                }
            }
            get
            {
                return interactable_UIScenes;
            }
        }

        private bool interactable_UIModes = false;
        public bool Interactable_UIModes
        {
            set
            {
                if (interactable_UIModes != value)
                {
                    OnInteractable_Modes(value);
                    interactable_UIModes = value;
                }
            }
            get
            {
                return interactable_UIModes;
            }
        }
        #endregion

        private bool isShowMode = false;

        public bool IsShowMode
        {
            set
            {
                isShowMode = value;
                // Showing is refused when OBRORIO_Kit.CheckScene() is false, so reading
                // IsShowMode afterwards can return false even right after setting true.
                if (isShowMode && !OBRORIO_Kit.CheckScene()) isShowMode = false;

                if (isShowMode) ShowMode();
                else HideMode();
            }
            get
            {
                return isShowMode;
            }
        }

        /// <summary>
        /// SceneButtons and SceneModes are filled here from the child order, one entry per child. A
        /// child without OBRORIO_Button leaves a null slot, which the loops below skip.
        /// </summary>
        private void Start()
        {
            // This uses Unity's bool conversion, so a missing or destroyed object skips the fill
            // and the array keeps its previous value.
            if (Scenes)
            {
                SceneButtons = new OBRORIO_Button[Scenes.transform.childCount];

                for (int i = 0; i < Scenes.transform.childCount; i++)
                {
                    SceneButtons[i] = Scenes.transform.GetChild(i).GetComponent<OBRORIO_Button>();
                }
            }

            if (Title_SceneModes)
            {
                SceneModes = new GameObject[Title_SceneModes.transform.childCount];
                for (int i = 0; i < Title_SceneModes.transform.childCount; i++)
                {
                    SceneModes[i] = Title_SceneModes.transform.GetChild(i).gameObject;
                }
            }

            // Clicking the prompt button runs Close_Monitor.
            if (Title_Prompt_Button) Title_Prompt_Button.Event_Click.AddListener(Close_Monitor);
        }

        public override void OnInit()
        {
            // Outside a scene accepted by CheckScene, the mode panels start hidden.
            if (!OBRORIO_Kit.CheckScene()) HideMode();
        }

        public override void OnLevelWasLoaded()
        {
            // The setter has no change check, so assigning true runs ShowMode again after every
            // level load and reselects the mode for the new scene.
            IsShowMode = true;

            UI_SceneMode.OnLevelWasLoaded();
        }

        public override void OnLoadScene(string _loadTargetSceneName)
        {
            UI_SceneMode.OnLoadScene(_loadTargetSceneName);

            Title_Prompt.ReStatUnActive();
        }

        private void ShowMode()
        {
            // All modes are switched off first so that only the match stays visible. For example,
            // with mode children "A" and "B" and active scene "B", only SceneModes[1] is turned
            // on.
            HideAllMode();
            CurrentMode = CheckInSceneModes();

            if (CurrentMode && !CurrentMode.activeSelf) CurrentMode.SetActive(true);

            if (Title_SceneModes) Title_SceneModes.gameObject.SetActive(true);
        }

        private void HideMode()
        {
            // The matching mode is looked up and hidden only when CheckScene passes. The
            // Title_SceneModes container is hidden in every case.
            if (OBRORIO_Kit.CheckScene())
            {
                CurrentMode = CheckInSceneModes();

                if (CurrentMode && CurrentMode.activeSelf)
                {
                    CurrentMode.SetActive(false);
                }
            }

            if (Title_SceneModes) Title_SceneModes.gameObject.SetActive(false);
        }

        public void HideAllMode()
        {
            for (int i = 0; i < SceneModes.Length; i++)
            {
                if (!SceneModes[i]) continue;
                SceneModes[i].SetActive(false);
            }
        }

        public void OnInteractable_AllButton(bool _Interactable)
        {
            OnInteractable_UIScenes(_Interactable);
            OnInteractable_Modes(_Interactable);
        }

        public void OnInteractable_UIScenes(bool _Interactable)
        {
            for (int i = 0; i < SceneButtons.Length; i++)
            {
                if (!SceneButtons[i]) continue;
                SceneButtons[i].Interactable = _Interactable;
            }
        }

        /// <summary>
        /// Affects only the direct children of the button container under the current mode. It
        /// returns without change when there is no current mode or no container.
        /// </summary>
        public void OnInteractable_Modes(bool _Interactable)
        {
            if (!CurrentMode) return;
            GameObject _parent = OBRORIO_Kit.FindChild(CurrentMode, OBRORIO_Path.UI_Main_Title_SceneMode_Buttons);
            if (_parent == null) return;

            for (int i = 0; i < _parent.transform.childCount; i++)
            {
                OBRORIO_Button btn = _parent.transform.GetChild(i).GetComponent<OBRORIO_Button>();
                if (!btn) continue;
                btn.Interactable = _Interactable;
            }
        }

        private GameObject CheckInSceneModes()
        {
            // Returns the cached CurrentMode when its name still equals the scene name. Otherwise
            // it scans SceneModes in order and returns the first exact, case-sensitive name match,
            // or null when none matches.
            string currentSceneName = null;
            Scene scene = SceneManager.GetActiveScene();

            currentSceneName = scene.name;
            if (currentSceneName == null) return null;

            if (this.CurrentMode)
            {
                if (this.CurrentMode.name.Equals(currentSceneName)) return this.CurrentMode;
            }

            for (int i = 0; i < SceneModes.Length; i++)
            {
                if (SceneModes[i].name.Equals(currentSceneName)) return SceneModes[i];
            }

            return null;
        }

        public void SetTitleActive(bool _active)
        {
            if (UITweener) UITweener.SetActive(_active);
        }

        /// <summary>
        /// Visibility is toggled only while the prompt tweener component is enabled. A null or
        /// empty _info writes the current text back, so the message stays unchanged.
        /// </summary>
        public void SetTitle_Prompt(bool _active, string _info)
        {
            if (Title_Prompt.enabled)
            {
                if (Title_Prompt) Title_Prompt.SetActive(_active);
            }

            if (string.IsNullOrEmpty(_info)) _info = Title_Prompt_Info.text;

            if (Title_Prompt_Info) Title_Prompt_Info.text = _info;
        }

        public override void OnChangeSceneMode(SceneMode _sceneMode)
        {
            UI_SceneMode.OnChangeSceneMode(_sceneMode);
        }

        private void Close_Monitor()
        {
            // Acts only while the server info flag IsMonitor is set. It clears the flag and hides
            // the prompt but keeps its text.
            if (UIManager.ServerInfo.IsMonitor)
            {
                UIManager.ServerInfo.IsMonitor = false;
                SetTitle_Prompt(false, null);
            }
        }
    }
}
