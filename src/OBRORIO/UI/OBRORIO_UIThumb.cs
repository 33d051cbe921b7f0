using System.Collections.Generic;
using OBRORIO.NetWork;
using UnityEngine;

namespace OBRORIO.UI
{
    /// <summary>The thumbnails of the selected student's screenshots, listed from that student.</summary>
    public class OBRORIO_UIThumb : MonoBehaviour
    {
        public OBRORIO_UIState UIState;
        public List<string> Thumbs = new List<string>();

        public void OnInit()
        {
            Thumbs.Clear();
        }

        /// <summary>Asks the selected student, when online, for the names of its screenshots.</summary>
        public void Refresh()
        {
            if (UIState == null || !UIState.CurSelectClient) return;
            OBRORIO_ClientInfo _info = UIState.CurSelectClient.ClientInfo;
            if (!_info.IsOnLine) return;
            OBRORIO_Server.StartLoadThumbs(_info.IP, (OBRORIO_Data _data) =>
            {
                Thumbs.Clear();
                if (_data.CheckData("File.Names"))
                {
                    foreach (JSONObject _name in _data.Get_JS("File.Names").list) Thumbs.Add(_name.str);
                }
            });
        }

        public void OnSelectClient()
        {
            Thumbs.Clear();
            Refresh();
        }

        public void ClientOffLine(OBRORIO_ClientInfo _info)
        {
            if (UIState != null && UIState.CurSelectClient && UIState.CurSelectClient.ClientInfo.ID == _info.ID) Thumbs.Clear();
        }

        public void OnCloseScreenshot()
        {
            Thumbs.Clear();
        }
    }
}
