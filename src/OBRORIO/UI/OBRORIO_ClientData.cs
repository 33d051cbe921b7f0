/*
 * A list-entry button that shows one client's ID and name and turns shared UI state into one of
 * four button states: Normal, Click, Monitor or Disabled. That shared state is the selected
 * client, the monitored client, the server's current monitor and the client's online flag. The
 * parent OBRORIO_UIState is found lazily and is shared by every entry. Clicking or entering
 * monitor writes into it, and Refresh, run from Start and OnEnable, reads it back to choose the
 * state. Refresh does nothing until ClientInfo, UIState and UIState.UIManager are all present.
 */
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace OBRORIO.UI
{
    public class OBRORIO_ClientData : OBRORIO_Button
    {
        private OBRORIO_ClientInfo clientInfo;
        private OBRORIO_UIState uIState;

        public OBRORIO_ClientInfo ClientInfo
        {
            get { return clientInfo; }
            // Setting writes both labels at once and reads the value's fields, so a null value
            // throws here.
            set
            {
                clientInfo = value;
                Text_ID.text = clientInfo.ID.ToString();
                Text_Name.text = clientInfo.ClientName;
            }
        }
        public OBRORIO_UIState UIState
        {
            get
            {
                // Searches the parents once and caches the result; if none is found it stays null
                // and the search repeats on the next read.
                if (uIState == null)
                {
                    uIState = OBRORIO_Kit.FindParent<OBRORIO_UIState>(gameObject);
                }
                return uIState;
            }
            set { uIState = value; }
        }
        private Text Text_ID
        {
            get
            {
                // Unity's object bool test is false for a null or destroyed component, so a
                // destroyed label is looked up again by child name.
                if (!Text_id)
                {
                    Text_id = OBRORIO_Kit.FindChild<Text>(gameObject, "Text_ID");

                }
                return Text_id;
            }
            set { Text_id = value; }
        }
        private Text Text_Name
        {
            get
            {
                if (!Text_name)
                {
                    Text_name = OBRORIO_Kit.FindChild<Text>(gameObject, "Text_Name");

                }
                return Text_name;
            }
            set { Text_name = value; }
        }
        private Text Text_id;
        private Text Text_name;

        void Start()
        {
            Refresh();
        }
        void OnEnable()
        {
            Refresh();
        }
        public override void OnDown(PointerEventData eventData)
        {
            base.OnDown(eventData);
            // After the base press handling, an offline client is forced to Disabled so it cannot
            // show as pressed.
            if (ClientInfo == null)
            {
                return;
            }
            if (!ClientInfo.IsOnLine)
            {
                CurrentState = ButtonState.Disabled;
            }
        }
        public override void OnClick(PointerEventData eventData)
        {
            base.OnClick(eventData);
            // A click always makes this entry the selected one; if it is also the monitored entry,
            // Monitor replaces whatever state the base click set.
            UIState.CurSelectClient = this;
            if (UIState.CurMonitor == this)
            {
                CurrentState = ButtonState.Monitor;
            }
        }


        /// <summary>
        /// Makes this entry both selected and monitored in the shared state, then shows Monitor.
        /// </summary>
        public void OnMonitorEnter()
        {
            if (UIState.CurSelectClient != this)
            {
                UIState.CurSelectClient = this;
            }
            if (UIState.CurMonitor != this)
            {
                UIState.CurMonitor = this;
            }
            CurrentState = ButtonState.Monitor;
        }
        public void OnMonitorExit()
        {
            // Leaving monitor while still selected clears both the UI-side and the server-side
            // monitor references but keeps the selection, so the entry drops back to Click; an
            // unselected entry falls back to Normal or Disabled by online status.
            if (UIState.CurSelectClient == this)
            {
                UIState.CurMonitor = null;
                UIState.CurSelectClient = this;
                UIState.UIManager.ServerInfo.CurrentMonitor = null;
                CurrentState = ButtonState.Click;
            }
            else if (ClientInfo.IsOnLine)
            {
                CurrentState = ButtonState.Normal;
            }
            else
            {
                CurrentState = ButtonState.Disabled;
            }
        }



        public void Refresh()
        {
            if (ClientInfo == null)
            {
                return;
            }
            if (UIState == null)
            {
                return;
            }
            if (UIState.UIManager == null)
            {
                return;
            }
            // Precedence is monitored first, then selected, then online or offline. For example, a
            // selected entry showing Normal goes through CheckSelect and OnClick; one left showing
            // Monitor with no CurMonitor is demoted to Click.
            if (CheckThisIsMonitor())
            {
                if (UIState.UIManager.ServerInfo.CurrentMonitor == this)
                {
                    CurrentState = ButtonState.Monitor;
                }
                // A monitored entry that is offline stays Click if selected, else Disabled; one
                // that is online but not the server's current monitor keeps its current state.
                if (!ClientInfo.IsOnLine)
                {
                    if (UIState.CurSelectClient == this)
                    {
                        CurrentState = ButtonState.Click;
                    }
                    else
                    {
                        CurrentState = ButtonState.Disabled;
                    }
                }
            }
            else if (UIState.CurSelectClient == this)
            {
                CheckSelect();
                if (CurrentState == ButtonState.Monitor && UIState.CurMonitor == null)
                {
                    CurrentState = ButtonState.Click;
                }
            }
            else if (ClientInfo.IsOnLine)
            {
                CurrentState = ButtonState.Normal;
            }
            else
            {
                CurrentState = ButtonState.Disabled;
            }
        }
        public void CheckSelect()
        {
            // Simulates a click only when the entry is not already showing Click or Monitor,
            // passing null as the event data.
            if (CurrentState != ButtonState.Monitor && CurrentState != ButtonState.Click)
            {
                OnClick(null);
            }
        }


        public void SetOffLineUI()
        {
            CurrentState = ButtonState.Disabled;
        }


        public override void OnReset()
        {
            // The monitored entry ignores resets so its Monitor state survives; any other entry
            // resets, then shows Normal or Disabled, with a missing ClientInfo treated as
            // Disabled.
            if (UIState.CurMonitor == this)
            {
                return;
            }
            base.OnReset();
            if (ClientInfo != null)
            {
                if (ClientInfo.IsOnLine)
                {
                    CurrentState = ButtonState.Normal;
                }
                else
                {
                    CurrentState = ButtonState.Disabled;
                }
            }
            else
            {
                CurrentState = ButtonState.Disabled;
            }
        }

        private bool CheckThisIsMonitor()
        {
            // True only when both monitor references are set and the UI-side one is this entry.
            if (UIState.UIManager.ServerInfo.CurrentMonitor == null
                || UIState.CurMonitor == null)
            {
                return false;
            }
            else if (UIState.CurMonitor == this)
            {
                return true;
            }
            return false;
        }
        private bool CheckThisIsSelect()
        {
            if (UIState.CurSelectClient && UIState.CurSelectClient == this)
            {
                return true;
            }
            return false;
        }

        private bool CheckThisIsMonitorAndSelect()
        {
            // True only when this entry is both selected and monitored and the server also has a
            // current monitor.
            if (UIState.CurSelectClient && UIState.CurSelectClient == this)
            {
                if (UIState.CurMonitor && UIState.CurMonitor == this)
                {
                    if (UIState.UIManager.ServerInfo.CurrentMonitor != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        public void UpdateClientNameUI()
        {
            // Updates only the name; the ID label keeps what the ClientInfo setter wrote.
            Text_Name.text = ClientInfo.ClientName;
        }
    }
}
