/*
 * Reads the input flags a client sent under NW_Input and replays them here, so a set OnClick bit
 * clicks the current VR visual focus.
 */
using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_S_Input : MonoBehaviour
    {
        private static OBRORIO_S_Input ins;
        private void Awake()
        {
            ins = this;
        }
        /// <summary>
        /// Static entry point: it does nothing until an instance has run Awake, and it ignores data
        /// without the NW_Input key.
        /// </summary>
        public static void OnMonitorInputData(OBRORIO_Data _data)
        {
            if (ins)
            {
                if (_data.CheckData(OBRORIO_Protocol.NW_Input))
                {
                    ins.OnInputData((InputEventType)_data.GetInt(OBRORIO_Protocol.NW_Input));
                }
            }
        }
        private void OnInputData(InputEventType _inputData)
        {
            if ((_inputData & InputEventType.OnClick) != 0)
            {
                OBRORIO_Col.VRVisualfocus.OnClick();
            }
        }
    }
}
