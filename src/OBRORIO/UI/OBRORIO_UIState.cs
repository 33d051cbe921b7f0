/*
 * Builds and drives a panel that lists the class's clients. On init it creates one client entry
 * per student, stores them in the shared server info's client dictionary and refreshes the status
 * text, monitor toggle and thumbnails. Selecting a client pushes it to those child views and to
 * the photo panel. Setting IsUI_Monitor moves monitoring to the selected client, records it in the
 * server info, updates the title prompt and hides the panel. Several network callbacks from the
 * base panel end in RefreshAll, and child components are looked up on first access and then
 * cached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using OBRORIO;
using OBRORIO.NetWork;

namespace OBRORIO.UI
{
    public class OBRORIO_UIState : OBRORIO_UIPanel
    {
        /// <summary>
        /// Backing flag for IsUI_Monitor; assigning the property runs the enter or exit routine on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        bool isUI_Monitor = false;
        OBRORIO_MonitorToggle uiMonitor;
        public OBRORIO_ClientData curSelectClient;
        public GameObject ClientPrefab;
        public OBRORIO_ClientData CurMonitor;       //正在监控的终端
        OBRORIO_UIStateText uiStateText;
        OBRORIO_UIThumb uiThumb;
        OBRORIO_UIPhoto ui_Photo;

        public OBRORIO_MonitorToggle UIMonitor
        {
            get
            {
                // Unity's bool conversion treats a destroyed component as missing, so the lookup
                // runs again if the cached child was destroyed.
                if (!uiMonitor)
                {
                    uiMonitor = OBRORIO_Kit.FindChild<OBRORIO_MonitorToggle>(gameObject, OBRORIO_Path.UI_MonitorToggle);
                }
                return uiMonitor;
            }
        }

        public OBRORIO_ClientData CurSelectClient
        {
            get { return curSelectClient; }
            // Assigning null clears the selection without refreshing any view.
            set
            {
                curSelectClient = value;
                // CheckSelect is called on the new value only when one is set.
                if (curSelectClient)
                {
                    curSelectClient.CheckSelect();
                    OnSelectClient();
                }
            }
        }
        public bool IsUI_Monitor
        {
            get
            { return isUI_Monitor; }
            set
            {
                isUI_Monitor = value;
                if (isUI_Monitor)
                {
                    OnUIMonitorEnter();
                }
                else
                {
                    OnUIMonitorExit();
                }
            }
        }
        public OBRORIO_UIStateText UIStateText
        {
            get
            {
                if (!uiStateText)
                {
                    uiStateText = OBRORIO_Kit.FindChild<OBRORIO_UIStateText>(gameObject, OBRORIO_Path.UI_StateInfo);
                }
                return uiStateText;
            }

            set
            {
                uiStateText = value;

            }
        }
        public OBRORIO_UIThumb UIThumb
        {
            get
            {
                if (uiThumb == null)
                {
                    uiThumb = OBRORIO_Kit.FindChild<OBRORIO_UIThumb>(gameObject, OBRORIO_Path.UI_State_ThumbsRoot);
                }
                return uiThumb;
            }
        }
        public OBRORIO_UIPhoto UI_Photo
        {
            get
            {
                if (ui_Photo == null)
                {
                    // The photo panel is fetched from the manager by script id rather than from
                    // this panel's own children.
                    ui_Photo = (OBRORIO_UIPhoto)UIManager.FindScript(OBRORIO_UIScript.UI_Photo);
                }
                return ui_Photo;
            }
        }

        /// <summary>
        /// Runs each time the panel is shown, so reopening it after CloseState picks up the current
        /// monitor and counts.
        /// </summary>
        private void OnEnable()
        {
            RefreshAll();
        }
        public override void OnInit()
        {
            OnInitClients();
        }
        public void RefreshAll()
        {
            // CurMonitor is re-read from the shared server info so the panel follows monitoring
            // changes made elsewhere; counts are updated before the child views redraw.
            CurMonitor = UIManager.ServerInfo.CurrentMonitor;
            UIManager.ServerInfo.UpdateCount();
            UIStateText.Refresh(CurSelectClient);
            UIMonitor.Refresh();
            UIThumb.Refresh();
        }
        /// <summary>
        /// 关闭主界面状态
        /// </summary>
        public void CloseState()
        {
            if (UIManager == null)
                return;
            gameObject.SetActive(false);
        }

        public void OnSelectClient()
        {
            if (!UIManager)
                return;
            // The monitor toggle is shown as on only when the selected client is the same object
            // as the monitored one.
            if (CurMonitor == CurSelectClient)
            {
                UIMonitor.SetMonitorUI(true);
            }
            else
            {
                UIMonitor.SetMonitorUI(false);
            }
            UIStateText.Refresh(CurSelectClient);
            UIThumb.OnSelectClient();
            UI_Photo.OnSelectClient();
        }

        private void OnUIMonitorEnter()
        {
            if (!CurSelectClient)
                return;
            // The old monitor must be exited before CurMonitor is replaced, because the exit
            // routine acts on CurMonitor.
            OnUIMonitorExit();
            CurMonitor = CurSelectClient;
            CurMonitor.OnMonitorEnter();

            // The server info is written before the title update, since SetTitle_Prompt_Monitor
            // reads the client name from CurrentMonitor there.
            UIManager.ServerInfo.CurrentMonitor = CurMonitor;
            SetTitle_Prompt_Monitor(true);

            CloseState();
        }
        private void OnUIMonitorExit()
        {
            if (!CurSelectClient)
                return;
            if (!CurMonitor)
                return;
            // CurMonitor stays assigned after the exit call.
            CurMonitor.OnMonitorExit();

            if (CurMonitor == null)
                SetTitle_Prompt_Monitor(false);
            CloseState();

        }
        public override void OnClientLogin(OBRORIO_ClientInfo _info)
        {
            RefreshAll();
            if (!CurSelectClient)
                return;
            // The incoming info is matched to the selected client by ID.
            if (_info.ID == CurSelectClient.ClientInfo.ID)
            {
                UIThumb.Refresh();
            }
        }

        public override void OnClientOffLine(OBRORIO_ClientInfo _info)
        {
            if (CurMonitor)
            {
                // If the client going offline is the monitored one, monitoring is turned off in
                // the server info, its entry is refreshed and the monitor prompt is cleared before
                // the full refresh.
                if (_info.ID== CurMonitor.ClientInfo.ID)
                {
                    if (UIManager.ServerInfo.IsMonitor)
                    {
                        UIManager.ServerInfo.IsMonitor = false;
                        CurMonitor.Refresh();
                    }
                    SetTitle_Prompt_Monitor(false);
                }
            }
            RefreshAll();
            UIThumb.ClientOffLine(_info);
        }
        public override void OnOpenBlankScreen()
        {
            RefreshAll();
        }
        public override void OnCloseBlankScreen()
        {
            RefreshAll();
        }
        public override void OnCloseScreenshot()
        {
            UIThumb.OnCloseScreenshot();
        }
        public override void OnMonitorEnter()
        {
            SetTitle_Prompt_Monitor(true);
        }

        public override void OnMonitorExit()
        {
            SetTitle_Prompt_Monitor(false);
        }

        /// <summary>
        /// Opens the photo panel through the manager.
        /// </summary>
        public void OnSelectThumb()
        {
            UIManager.SetActiveUI(true, OBRORIO_UIScript.UI_Photo);
        }

        public void OnInitClients()
        {
            GameObject ClientsRoot = OBRORIO_Kit.FindChild(gameObject, OBRORIO_Path.UI_Clients);
            // A new dictionary replaces any earlier one in the shared server info.
            this.UIManager.ServerInfo.Cliens = new Dictionary<int, OBRORIO_ClientData>();
            Dictionary<int, OBRORIO_ClientInfo> students = this.UIManager.GetClassStudents();
            OBRORIO_ClientInfo _info = null;
            OBRORIO_ClientData client = null;
            // Reads keys 1 to Count, so student keys must run 1, 2, 3… without gaps; for example,
            // keys 1, 2, 4 make the third pass throw KeyNotFoundException. Each client starts
            // offline and reuses its student key in Cliens.
            for (int i = 1; i < students.Count + 1; i++)
            {
                _info = students[i];
                _info.IsOnLine = false;
                client = CreateClient(_info, ClientsRoot);
                client.UIState = this;
                this.UIManager.ServerInfo.Cliens.Add(i, client);
            }
            RefreshAll();
            // With no client selected yet, the status text shows client 1 if one exists.
            if (this.UIManager.ServerInfo.Cliens.ContainsKey(1))
                UIStateText.Refresh(this.UIManager.ServerInfo.Cliens[1]);
            // The thumbnails get their back-reference before their own init runs.
            UIThumb.UIState = this;
            UIThumb.OnInit();
        }

        private OBRORIO_ClientData CreateClient(OBRORIO_ClientInfo _info, GameObject _ClientRoot)
        {
            GameObject _client = GameObject.Instantiate(ClientPrefab);
            _client.name = _info.ClientName;
            _client.transform.SetParent(_ClientRoot.transform, false);
            // The scale is reset after parenting so the entry appears at unit scale inside the
            // root.
            _client.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            OBRORIO_ClientData client = _client.GetComponent<OBRORIO_ClientData>();
            client.ClientInfo = _info;
            return client;
        }

        /// <summary>
        /// 监控标识
        /// </summary>
        public void SetTitle_Prompt_Monitor(bool _active)
        {
            // Needs CurrentMonitor in the server info to be set; the prompt text is the monitor
            // prefix followed by that client's name.
            if (_active)
                this.UIManager.SetTitle_Prompt(_active, OBRORIO_Info.UI_TitlePrompt_Monitor + this.UIManager.ServerInfo.CurrentMonitor.ClientInfo.ClientName);
            else
            {
                // While the blank screen is on, the prompt stays visible but is given no text.
                if (this.UIManager.ServerInfo.IsBlankScreen)
                    _active = true;
                this.UIManager.SetTitle_Prompt(_active, null);
            }
        }

    }
}
