/*
 * A toggle that opens or closes the monitor view by setting UIState.IsUI_Monitor. Whether it can
 * be used depends on a permission read once in Awake, the selected client's online status, the
 * server's blank-screen flag and a scene check. Refresh picks the on or off look from whether the
 * selected client is the monitored one while the server is monitoring, then applies it through
 * SetMonitorUI.
 */
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.UI;
using DALMEVIA.Jurisdiction;

namespace OBRORIO.UI
{
    public class OBRORIO_MonitorToggle : OBRORIO_Toggle
    {
        private OBRORIO_UIState uIState;
        private bool IsRMS;
        public OBRORIO_UIState UIState
        {
            get
            {
                if (uIState == null)
                {
                    uIState = OBRORIO_Kit.FindParent<OBRORIO_UIState>(gameObject);
                }
                return uIState;
            }
        }

        void OnEnable()
        {
        }
        void Awake()
        {
            // The permission is read only once, so later changes are not seen by this toggle.
            IsRMS = JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JianKong);
        }
        public void OnOpenMonitor()
        {
            UIState.IsUI_Monitor = true;
        }
        public void OnCloseMonitor()
        {
            UIState.IsUI_Monitor = false;
        }
        public void SetMonitorUI(bool _isMonitor)
        {
            // The checks run in order, and each failed one makes the toggle non-interactive and
            // returns. A failed scene check is the exception: it returns and leaves Interactable
            // as it was.
            if (!IsRMS)
            {
                Interactable = false;
                return;
            }
            if (UIState.CurSelectClient && !UIState.CurSelectClient.ClientInfo.IsOnLine)
            {
                Interactable = false;
                return;
            }
            if (UIState.UIManager.ServerInfo.IsBlankScreen)
            {
                Interactable = false;
                return;
            }
            if (!OBRORIO_Kit.CheckScene())
            {
                return;
            }
            Interactable = true;
            isOpen = _isMonitor;
            // Open shows Click and closed shows Normal.
            if (isOpen)
            {
                CurrentState = ButtonState.Click;
            }
            else
            {
                CurrentState = ButtonState.Normal;
            }
        }
        public void Refresh()
        {
            if (!IsRMS)
            {
                Interactable = false;
                return;
            }

            if (UIState.UIManager.ServerInfo.IsBlankScreen)
            {
                Interactable = false;
                return;
            }

            if (!OBRORIO_Kit.CheckScene())
            {
                Interactable = false;
            }
            else if (UIState.CurSelectClient)
            {
                Interactable = true;
            }

            // With no selection and no monitor, both references are null and compare equal, so
            // SetMonitorUI(true) can run and enable the toggle; the null check below then turns it
            // off again.
            if (UIState.CurMonitor == UIState.CurSelectClient && UIState.UIManager.ServerInfo.IsMonitor)
            {
                SetMonitorUI(true);
            }
            else
            {
                SetMonitorUI(false);
            }

            if (UIState.CurSelectClient == null)
            {
                Interactable = false;
            }
        }
    }
}
