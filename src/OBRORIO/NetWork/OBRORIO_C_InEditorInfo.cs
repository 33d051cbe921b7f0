using UnityEngine;

namespace OBRORIO.NetWork {
    /// <summary>
    /// Editor-side view of the shared client record. Every property reads and writes
    /// OBRORIO_Client.ClientInfo directly, so values set here change the live client state.
    /// </summary>
    public class OBRORIO_C_InEditorInfo : OBRORIO_CS_InEditor {
        private OBRORIO_ClientInfo clientInfo;
        private OBRORIO_ClientInfo ClientInfo
        {
            get
            {
                if (clientInfo == null)
                {
                    // Cached on first access; later reassignment of OBRORIO_Client.ClientInfo is
                    // not picked up through this property.
                    clientInfo = OBRORIO_Client.ClientInfo;
                }
                return clientInfo;
            }
        }
        public int ID {
            get {
                return OBRORIO_Client.ClientInfo.ID;
            }
            set {
                OBRORIO_Client.ClientInfo.ID = value;
            }
        }
        public string IP {
            get {
                return OBRORIO_Client.ClientInfo.IP;
            }
            set {
                OBRORIO_Client.ClientInfo.IP = value;
            }
        }

        public string Name
        {
            get
            {
                return OBRORIO_Client.ClientInfo.ClientName;
            }
            set
            {
                OBRORIO_Client.ClientInfo.ClientName = value;
            }
        }
        public SceneMode _SceneMode
        {
            get
            {
                return OBRORIO_Client.ClientInfo.CurrentSceneMode;
            }

            set
            {
                OBRORIO_Client.ClientInfo.CurrentSceneMode = value;
            }
        }
        /// <summary>
        /// The component removes itself on its first frame, so it only lives while the scene is not
        /// playing.
        /// </summary>
        private void Start() {
            Destroy(this);
        }

    }
}
