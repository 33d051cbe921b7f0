/*
 * Sets up and starts a shared socket connection from its one active Unity instance, then passes
 * socket notifications on to registered listeners. Start keeps the object across scene loads and
 * runs DelayStart a frame later. DelayStart loads the package config, prefers its socket address
 * over the inspector fields, and starts SocketClientSingleton with the lesson name and
 * ActionNotify as callback. Update polls SocketClientSingleton.exitFlag and, outside debug mode,
 * closes the socket, calls the process hook and quits. Subclasses override IsDebug,
 * destroyCurrentProcess and getPackageName.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Baidu.VR
{
    public class SocketClient : Singleton2<SocketClient>
    {
        public bool debug;

        [Space]
        public string TargetIP;

        public int TargetPort = 9999;

        [Space]
        public int SocketConnectingTryTime = 0;
        public int SocketConnectingTimeout_milliseconds = 2500;

        string _lessonName = string.Empty;
        public string lessonName
        {
            get
            {
                // The name is looked up on the first read; a lookup that returns empty is
                // repeated on every read.
                if (_lessonName == string.Empty)
                {
                    _lessonName = getPackageName();
                }
                return _lessonName;
            }
        }

        private Action<string, string, string> mActionNotify;
        private bool isStarted;

        public bool IsStarted
        {
            get { return isStarted; }
        }

        #region unity api
        void Awake() {
            // Instance is read only for its side effect; the value is discarded.
            var inst = SocketClient.Instance;
        }

        void Start()
        {
            // Only the instance Singleton2 reports does setup; duplicate copies skip it.
            if (Singleton2<SocketClient>.Instance != this) return;
            DontDestroyOnLoad(gameObject);
            StartCoroutine(DelayStart());
        }

        void Update()
        {
            if(Singleton2<SocketClient>.Instance != this) return;
            if(IsDebug()) return;
            if (SocketClientSingleton.exitFlag == false) return;
            SocketClientSingleton.Instance.closeSocket();
            destroyCurrentProcess();
            Application.Quit();
        }

        void OnDestroy()
        {
            // IsInstanceValid is checked before Instance is read during teardown.
            if(!Singleton2<SocketClient>.IsInstanceValid) return;
            if(Singleton2<SocketClient>.Instance != this) return;
            if(Singleton<SocketClientSingleton>.IsInstanceValid) {
                SocketClientSingleton.Instance.closeSocket();
            }
        }
        #endregion unity api

        IEnumerator DelayStart()
        {
            // Config loading and connecting wait one frame after Start.
            yield return null;

            // load zpackageconfig.json
            if (ConfigLoader.ConfigLoaded == false)
            {
                ConfigLoader.LoadConfig();
            }

            // socket settings
            string socketIP = TargetIP;
            int socketPort = TargetPort;
            var configData = ConfigLoader.GlobalData;
            // When config data exists, both its IP and port replace TargetIP and TargetPort, even
            // if one of them is empty.
            if (configData != null)
            {
                socketIP = configData.SocketIp;
                socketPort = configData.SocketPort;
            }

            // set socket
            SocketClientSingleton.Instance.SetTarget(socketIP, socketPort);

            // start socket
            SocketClientSingleton.Instance.Start(lessonName, ActionNotify, SocketConnectingTryTime, SocketConnectingTimeout_milliseconds);
            // The code-push notification reaches only listeners added before this point.
            isStarted = true;
            ActionNotify(GlobalDefine.SOCKETCLIENT_CODEPUSH, string.Empty, string.Empty);

            yield break;
        }
        public void AddListener(Action<string, string, string> action)
        {
            // Adding the same action twice makes it run twice per notification; each
            // RemoveListener drops one copy.
            mActionNotify += action;
        }

        public void RemoveListener(Action<string, string, string> action)
        {
            mActionNotify -= action;
        }

        public void ActionNotify(string action, string json, string data)
        {
            // With no listeners, notifications are silently dropped.
            if (mActionNotify != null)
                mActionNotify(action, json, data);
        }

        #region 宽泛概念
        #region Program
        public virtual bool IsDebug() {
            return debug;
        }

        /// <summary>
        /// The base does nothing, and Update still calls Application.Quit afterwards.
        /// </summary>
        public virtual void destroyCurrentProcess() {
        }
        #endregion Program

        #region getter/setter
        public virtual string getPackageName() {
            // Subclasses supply the lesson name passed to SocketClientSingleton.Start.
            return string.Empty;
        }
        #endregion
        #endregion
    }
}
