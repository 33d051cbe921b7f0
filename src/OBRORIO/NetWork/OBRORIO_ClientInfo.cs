/*
 * Holds one device's network record (addresses, ID, name and online flag) together with its
 * blank-screen, screenshot and monitoring states. Through Data it converts that record to and from
 * an OBRORIO_Data key/value bag, and an incoming bag updates only the keys it carries. Each state
 * change goes through an override that applies scene and Mac rules and skips unchanged values. The
 * overrides for blank screen, screenshot and monitoring fire their OBRORIO_CSBase callback only
 * when the local user type is Client. Monitoring is never read from data; it follows whether the
 * monitored Mac is this device's own Mac.
 */
using System;
using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_ClientInfo : OBRORIO_CSInfo
    {
        public string Mac;
        public string IP;
        public int ID;
        public string GradeName;
        public string ClassName;
        public int StudentNo;
        public string ClientName;
        public bool IsOnLine;

        /// <summary>
        /// Written only through CurMMac, so that monitoring is recomputed each time it changes.
        /// </summary>
        private string curMMac;//当前监控的设备Mac地址

        public string CurMMac {
            get {
                return curMMac;
            }
            set
            {
                SetCurMac(value);
            }
        }

        /// <summary>
        /// The getter builds a new bag on every read. GradeName, ClassName, StudentNo and CurMMac
        /// are left out, and IsMonitor is sent even though the setter never reads it back.
        /// </summary>
        public override OBRORIO_Data Data {
            get
            {
                OBRORIO_Data data= new OBRORIO_Data();
                data.SetString("Mac", Mac);
                data.SetString("IP", IP);
                data.SetInt("ID", ID);
                data.SetString("ClientName", ClientName);
                data.SetBool("IsBlankScreen", IsBlankScreen);
                data.SetBool("IsMonitor", IsMonitor);
                data.SetBool("IsOnLine", IsOnLine);
                data.SetInt(OBRORIO_Protocol.Sync_SceneMode, (int)CurrentSceneMode);
                return data;
            }

            // Keys missing from the bag leave the matching fields as they were.
            set
            {
                OBRORIO_Data data= value;

                if (data.CheckData("Mac"))
                    Mac = data.GetString("Mac", false);

                if (data.CheckData("IP"))
                    IP = data.GetString("IP", false);

                if (data.CheckData("ID"))
                    ID = data.GetInt("ID");

                if (data.CheckData("ClientName"))
                    ClientName = data.GetString("ClientName", false);

                if (data.CheckData(OBRORIO_Protocol.Sync_SceneMode))
                    CurrentSceneMode = (SceneMode)data.GetInt(OBRORIO_Protocol.Sync_SceneMode);

                if (data.CheckData(OBRORIO_Protocol.Sync_IsBlankScreen))
                    IsBlankScreen = data.GetBool(OBRORIO_Protocol.Sync_IsBlankScreen, true);

                // With no monitored Mac in the bag, monitoring is switched off; otherwise
                // SetCurMac decides. This step comes after the blank-screen step, so the Mac
                // comparison is applied last.
                if (data.CheckData(OBRORIO_Protocol.Sync_CurMMac))
                    CurMMac = data.GetString(OBRORIO_Protocol.Sync_CurMMac, false);
                else
                    IsMonitor = false;

                if (data.CheckData("IsOnLine"))
                    IsOnLine = data.GetBool("IsOnLine", true);
            }
        }

        /// <summary>
        /// When CheckScene fails, any request becomes false. Turning blank screen on also turns off
        /// monitoring and screenshot. The stored value changes on every role, but callbacks fire
        /// only on Client. For example, on a server a true request is stored and clears monitoring,
        /// but no callback fires.
        /// </summary>
        protected override void SetIsBlankScreen(bool _value)
        {
            if (!OBRORIO_Kit.CheckScene())
                _value = false;

            if (_value == isBlankScreen)
                return;

            isBlankScreen = _value;

            if (_value)
            {
                if (IsMonitor)
                    IsMonitor = false;

                if (IsScreenshot)
                    IsScreenshot = false;
            }

            if (OBRORIO_Utility.L_UseType != OBRORIO_Utility.UserType.Client)
                return;

            if (_value)
            {
                if (OBRORIO_CSBase.OnOpen_BlankScreen != null)
                    OBRORIO_CSBase.OnOpen_BlankScreen();
            }
            else
            {
                if (OBRORIO_CSBase.OnClose_BlankScreen != null)
                    OBRORIO_CSBase.OnClose_BlankScreen();
            }
        }
        /// <summary>
        /// Follows the same scene and role rules as blank screen, but changes no other state.
        /// </summary>
        protected override void SetIsScreenshot(bool _value)
        {
            if (!OBRORIO_Kit.CheckScene())
                _value = false;

            if (_value == isScreenshot)
                return;

            isScreenshot = _value;

            if (OBRORIO_Utility.L_UseType != OBRORIO_Utility.UserType.Client)
                return;

            if (_value)
            {
                if (OBRORIO_CSBase.OnOpen_Screenshot != null)
                    OBRORIO_CSBase.OnOpen_Screenshot();
            }
            else
            {
                if (OBRORIO_CSBase.OnClose_Screenshot != null)
                    OBRORIO_CSBase.OnClose_Screenshot();
            }
        }
        protected override void SetIsMonitor(bool _value)
        {
            // Monitoring can be on only when this device's Mac equals the monitored Mac. For
            // example, with Mac "A" and curMMac "B", a true request becomes false.
            if (!Mac.Equals(curMMac))
                _value = false;

            if (_value == isMonitor)
                return;

            isMonitor = _value;

            if (OBRORIO_Utility.L_UseType != OBRORIO_Utility.UserType.Client)
                return;

            if (_value)
            {
                if (OBRORIO_CSBase.OnOpen_Monitor != null)
                    OBRORIO_CSBase.OnOpen_Monitor();
                Debug.Log("监控设备是空的");
            }
            else
            {
                if (OBRORIO_CSBase.OnClose_Monitor != null)
                    OBRORIO_CSBase.OnClose_Monitor();
                Debug.Log("监控设备是空的");
            }
        }
        protected override void SetCurrentSceneMode(SceneMode _value)
        {
            // The callback runs before currentSceneMode is assigned, so handlers still see the
            // previous mode in the field. Unlike the other setters, it fires on every role.
            if (currentSceneMode == _value)
                return;

            if (OBRORIO_CSBase.OnChangeSceneMode != null)
                OBRORIO_CSBase.OnChangeSceneMode(_value);

            currentSceneMode =  _value;
        }
        /// <summary>
        /// Stores the Mac even when it is unchanged, then sets monitoring to true only if it
        /// matches this device's Mac.
        /// </summary>
        private void SetCurMac(string _mac)
        {
            curMMac = _mac;

            if (Mac.Equals(curMMac)) //设备自己受监控
                IsMonitor = true;
            else
                IsMonitor = false;
        }
        /// <summary>
        /// Writes the main fields to the Unity console, one per line; Mac and scene mode are not
        /// included.
        /// </summary>
        public void Log() {
            Debug.Log("IP:" + IP);
            Debug.Log("ID:" + ID);
            Debug.Log("ClientName:" + ClientName);
            Debug.Log("IsBlankScreen:" + IsBlankScreen);
            Debug.Log("IsMonitor:" + IsMonitor);
        }

    }
}
