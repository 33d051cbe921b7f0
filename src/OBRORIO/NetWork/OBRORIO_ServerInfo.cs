/*
 * Holds session state that is synchronised to students, along with the roster of known clients.
 * The Data getter packs the blank-screen, scene, load-count, scene-mode, screenshot and
 * monitored-client fields into an OBRORIO_Data, and the setter unpacks only the keys that are
 * present. The Set overrides keep the display modes consistent: none of them can turn on outside a
 * valid scene, blank screen forces monitoring and screenshot off, and each real change fires the
 * matching OBRORIO_CSBase callback. The client helpers look up, count and update entries of
 * Cliens.
 */
using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_ServerInfo : OBRORIO_CSInfo
    {
        public OBRORIO_ServerInfo() { }
        /// <summary>The teacher's state as a student receives it; null leaves the defaults.</summary>
        public OBRORIO_ServerInfo(OBRORIO_Data _data) { if (_data != null) Data = _data; }

        private string className;
        private string gradeName;
        private string teacherName;
        private string lessonName;

        private OBRORIO.UI.OBRORIO_ClientData currentMonitor;
        public int OnLineCount;
        public int OffLineCount;
        /// <summary>
        /// Client roster. The indexed loops below read keys 1 through Count, so entries are
        /// expected to be numbered from 1 without gaps.
        /// </summary>
        public System.Collections.Generic.Dictionary<int,OBRORIO.UI.OBRORIO_ClientData> Cliens;

        #region GetSet
        /// <summary>
        /// Each name below is fetched from OBRORIO_Server on first read and then cached. An empty
        /// result is not cached, so the next read asks again.
        /// </summary>
        public string ClassName
        {
            get
            {
                if (string.IsNullOrEmpty(className)) className = OBRORIO_Server.GetClassName();
                return className;
            }
        }
        public string GradeName
        {
            get
            {
                if (string.IsNullOrEmpty(gradeName)) gradeName = OBRORIO_Server.GetGridName();
                return gradeName;
            }
        }
        public string TeacherName
        {
            get
            {
                if (string.IsNullOrEmpty(teacherName)) teacherName = OBRORIO_Server.GetTeacherName();
                return teacherName;
            }
        }
        public string LessonName
        {
            get
            {
                if (string.IsNullOrEmpty(lessonName)) lessonName = OBRORIO_Server.GetLessonName();
                return lessonName;
            }
        }

        public OBRORIO.UI.OBRORIO_ClientData CurrentMonitor
        {
            get { return currentMonitor; }
            set
            {
                // A new monitored client is accepted only when the screen is not blanked and
                // OBRORIO_Kit.CheckScene passes; otherwise the assignment is dropped silently.
                // Assigning null turns monitoring off.
                if (currentMonitor != value)
                {
                    if (!IsBlankScreen && OBRORIO_Kit.CheckScene())
                    {
                        currentMonitor = value;
                        if (currentMonitor) IsMonitor = true;
                        else IsMonitor = false;
                    }
                }
            }
        }
        #endregion

        public override OBRORIO_Data Data
        {
            get
            {
                OBRORIO_Data data = new OBRORIO_Data();
                data.SetBool(OBRORIO_Protocol.Sync_IsBlankScreen, IsBlankScreen);
                data.SetString(OBRORIO_Protocol.Sync_Scene, CurrentScene);
                data.SetInt(OBRORIO_Protocol.Sync_SameSceneLoadCount, SameSceneLoadCount);
                data.SetInt(OBRORIO_Protocol.Sync_SceneMode, (int)CurrentSceneMode);
                data.SetBool(OBRORIO_Protocol.Sync_IsScreenshot, IsScreenshot);
                // The Mac of the monitored client is sent only while monitoring is on, so
                // otherwise the receiver gets no Sync_CurMMac key.
                if (CurrentMonitor != null && IsMonitor) data.SetString(OBRORIO_Protocol.Sync_CurMMac, CurrentMonitor.ClientInfo.Mac);
                return data;
            }
            set
            {
                // Each field changes only when its key is present, so a partial packet leaves the
                // other fields as they were.
                var data = value;
                if (data.CheckData(OBRORIO_Protocol.Sync_IsBlankScreen))
                    IsBlankScreen = data.GetBool(OBRORIO_Protocol.Sync_IsBlankScreen, true);
                if (data.CheckData(OBRORIO_Protocol.Sync_IsScreenshot))
                    IsScreenshot = data.GetBool(OBRORIO_Protocol.Sync_IsScreenshot, true);
                if (data.CheckData(OBRORIO_Protocol.Sync_Scene))
                    CurrentScene = data.GetString(OBRORIO_Protocol.Sync_Scene, false);
                if (data.CheckData(OBRORIO_Protocol.Sync_SceneMode))
                    CurrentSceneMode = (SceneMode)data.GetInt(OBRORIO_Protocol.Sync_SceneMode);
                if (data.CheckData(OBRORIO_Protocol.Sync_CurMMac))
                {
                    // A receiver with no monitored client creates an empty one to carry the Mac.
                    // The setter may refuse it, so the reference check guards the write.
                    if (CurrentMonitor == null) CurrentMonitor = new OBRORIO.UI.OBRORIO_ClientData();
                    if ((object)CurrentMonitor != null) CurrentMonitor.ClientInfo.Mac = data.GetString(OBRORIO_Protocol.Sync_CurMMac, false);
                }
            }
        }

        protected override void SetIsScreenshot(bool _value)
        {
            // Outside a valid scene or while the screen is blanked, a request to start screenshots
            // becomes false. The callbacks fire only on an actual change.
            if (!OBRORIO_Kit.CheckScene()) _value = false;
            if (IsBlankScreen) _value = false;
            if (isScreenshot == _value) return;
            isScreenshot = _value;
            if (_value)
            {
                if (OBRORIO_CSBase.OnOpen_Screenshot != null) OBRORIO_CSBase.OnOpen_Screenshot();
            }
            else if (OBRORIO_CSBase.OnClose_Screenshot != null) OBRORIO_CSBase.OnClose_Screenshot();
        }
        protected override void SetIsMonitor(bool _value)
        {
            if (!OBRORIO_Kit.CheckScene()) _value = false;
            if (IsBlankScreen) _value = false;
            if (isMonitor == _value) return;
            isMonitor = _value;
            if (_value)
            {
                if (OBRORIO_CSBase.OnOpen_Monitor != null) OBRORIO_CSBase.OnOpen_Monitor();
            }
            else if(OBRORIO_CSBase.OnClose_Monitor != null) OBRORIO_CSBase.OnClose_Monitor();
            // The field is cleared rather than the property, so the CurrentMonitor setter is not
            // entered again.
            if (!_value) currentMonitor = null;
        }
        protected override void SetIsBlankScreen(bool _value)
        {
            if (!OBRORIO_Kit.CheckScene()) _value = false;
            if (_value == isBlankScreen) return;
            isBlankScreen = _value;
            if (_value)
            {
                // Blanking takes precedence: monitoring and screenshot are switched off, with
                // their close callbacks, before OnOpen_BlankScreen runs.
                if (IsMonitor) IsMonitor = false;
                if (IsScreenshot) IsScreenshot = false;
            }
            if (_value)
            {
                if (OBRORIO_CSBase.OnOpen_BlankScreen != null) OBRORIO_CSBase.OnOpen_BlankScreen();
            }
            else if (OBRORIO_CSBase.OnClose_BlankScreen != null) OBRORIO_CSBase.OnClose_BlankScreen();

        }
        protected override void SetCurrentSceneMode(SceneMode _value)
        {
            if (currentSceneMode == _value) return;
            // The callback runs before the field is updated, so handlers that read
            // currentSceneMode still see the previous mode.
            if (OBRORIO_CSBase.OnChangeSceneMode != null) OBRORIO_CSBase.OnChangeSceneMode(_value);
            currentSceneMode = _value;
        }
        public void ReSetInfo()
        {
            IsBlankScreen = false;
            IsMonitor = false;
            IsScreenshot = false;
        }
        public void UpdateCount()
        {
            // Example: three clients with two online give OnLineCount 2 and OffLineCount 1. A null
            // roster leaves both counts at 0.
            OnLineCount = 0; OffLineCount = 0;
            if (Cliens != null)
            {
                for (int i = 1; i <= Cliens.Count; i++)
                {
                    if (Cliens[i].ClientInfo.IsOnLine) OnLineCount++;
                    else OffLineCount++;
                }
            }
        }
        /// <summary>
        /// Finds the client by Mac, copies its online state and IP, recounts, and refreshes its UI.
        /// Returns null when no Mac matches.
        /// </summary>
        public OBRORIO_ClientInfo UpdateTargetClient(OBRORIO_ClientInfo _info)
        {
            for (int i = 1; i <= Cliens.Count; i++)
            {
                if (Cliens[i].ClientInfo.Mac.Equals(_info.Mac))
                {
                    Cliens[i].ClientInfo.IsOnLine = _info.IsOnLine;
                    Cliens[i].ClientInfo.IP = _info.IP;
                    // Placeholder names follow the online state: a client coming online named 离线
                    // becomes unknown, and one going offline named unknown becomes 离线. Any other
                    // name is kept.
                    if (Cliens[i].ClientInfo.IsOnLine)
                    {
                        if (Cliens[i].ClientInfo.ClientName.Equals("离线"))
                            Cliens[i].ClientInfo.ClientName = "unknown";
                    }
                    else if (Cliens[i].ClientInfo.ClientName.Equals("unknown"))
                    {
                        Cliens[i].ClientInfo.ClientName = "离线";
                    }
                    // The counts are rebuilt from the whole roster after the online flag changes,
                    // so they stay consistent with every entry.
                    UpdateCount();
                    Cliens[i].Refresh();
                    Cliens[i].UpdateClientNameUI();
                    return Cliens[i].ClientInfo;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first client whose name matches exactly, or null if none does.
        /// </summary>
        public OBRORIO_ClientInfo FindClient(string _clientName)
        {
            for (int i = 1; i <= Cliens.Count; i++)
            {
                if (Cliens[i].ClientInfo.ClientName.Equals(_clientName))
                {
                    return Cliens[i].ClientInfo;
                }
            }
            return null;
        }
        public OBRORIO_ClientInfo FindClient_Mac(string _mac)
        {
            // Unlike the indexed lookups, this walks every entry whatever its key.
            foreach (var c in Cliens)
            {
                if (c.Value.ClientInfo.Mac.Equals(_mac))
                {
                    return c.Value.ClientInfo;
                }
            }
            return null;
        }
        /// <summary>
        /// Same keyed walk as the name lookup, matching on ID; returns null when no client has that
        /// ID.
        /// </summary>
        public OBRORIO_ClientInfo FindClient(int _clientID)
        {
            for (int i = 1; i <= Cliens.Count; i++)
            {
                if (Cliens[i].ClientInfo.ID.Equals(_clientID))
                {
                    return Cliens[i].ClientInfo;
                }
            }
            return null;
        }
    }
}
