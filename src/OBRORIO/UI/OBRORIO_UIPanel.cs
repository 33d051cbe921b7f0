/*
 * Base UI panel whose virtual hooks are all empty, covering client login and going offline,
 * entering and leaving monitor mode, blank screen, screenshots, scene loading and scene mode
 * changes. Subclasses override only the hooks they need. The UIManager is looked up lazily among
 * the parent objects and cached.
 */
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.Events;

namespace OBRORIO.UI
{
    public class OBRORIO_UIPanel : MonoBehaviour
    {
        private OBRORIO_UIManager uiManager;
        public OBRORIO_UIManager UIManager
        {
            get
            {
                // The lookup runs again on every access for as long as no parent manager has been
                // found.
                if (uiManager == null)
                {
                    uiManager = OBRORIO_Kit.FindParent<OBRORIO_UIManager>(gameObject);
                }
                return uiManager;
            }

            // Setting the property directly skips the parent lookup.
            set
            {
                uiManager = value;
            }
        }
        private void Start()
        {

        }
        private void Update()
        {
            
        }
        public virtual void OnClientLogin(OBRORIO_ClientInfo _info)
        {

        }
        public virtual void OnClientOffLine(OBRORIO_ClientInfo _info)
        {

        }
        public virtual void OnMonitorEnter()
        {

        }
        public virtual void OnMonitorExit()
        {

        }
        public virtual void OnOpenBlankScreen()
        {

        }
        public virtual void OnCloseBlankScreen()
        {

        }
        public virtual void OnOpenScreenshot()
        {

        }
        public virtual void OnCloseScreenshot()
        {

        }
        public virtual void OnInit()
        {

        }
        public virtual void OnLoadScene(string _loadTargetSceneName)
        {

        }
        public virtual void OnLevelWasLoaded()
        {

        }
        public virtual void Refresh()
        {

        }
        public virtual void OnChangeSceneMode(SceneMode _sceneMode)
        {

        }
    }
}
