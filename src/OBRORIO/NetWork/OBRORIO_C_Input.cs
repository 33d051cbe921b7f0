/*
 * Gathers local input flags and hands them to outgoing monitor data. A confirm click from the
 * camera manager sets the OnClick bit, and the next update writes the flags under NW_Input.
 */
using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_C_Input : OBRORIO_SDKClient
    {
        public InputEventType InputType;
        private static OBRORIO_C_Input ins;

        private void Awake()
        {
            ins = this;
            DA_CameraManager.Inl.ConfirmClick += OnClick;
        }
        private void OnClick()
        {
            InputType |= InputEventType.OnClick;
        }
        public static void On_MonitorUpdate(ref OBRORIO_Data _data)
        {
            if (ins) ins.OnMonitorUpdate(ref _data);
        }
        private void OnMonitorUpdate(ref OBRORIO_Data _data)
        {
            _data.SetInt(OBRORIO_Protocol.NW_Input, (int)InputType);
            // Clearing after the write means each click is sent once, and several clicks between
            // two updates merge into one OnClick bit.
            InputType = InputEventType.None;
        }
    }
}
