/*
 * Applies the server side of the blank-screen state. The open event, the close event, and loading
 * the _TobeContinue scene while the state is on all notify the OBRORIO_Server.OnBlankScreen
 * listeners and then set Time.timeScale from ServerInfo.IsBlankScreen. The time scale follows the
 * flag rather than which event fired, so the flag must be updated before either event is raised.
 */
using Assets.MessageLib;
using OBRORIO.Effect;
using System;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace OBRORIO.NetWork
{
    /// <summary>
    /// 监听Server客户端是否鼠标,设置黑幕
    /// </summary>
    public class OBRORIO_S_BlankScreen : OBRORIO_OBRORIO
    {
        [Header("默认:自动查找游戏对象自身,若找不到全局查找!")]
        public OBRORIO_Effect_GLEye Effect_Eye;

        public void Start( )
        {
            GameObject eyeObject = GameObject.FindGameObjectWithTag(OBRORIO_ID.Tag_IEM);
            Effect_Eye = eyeObject ? eyeObject.GetComponent<OBRORIO_Effect_GLEye>( ) : null;
            //代码级事件注册
            OBRORIO_CSBase.OnOpen_BlankScreen += OnOpen_BlankScreen;
            OBRORIO_CSBase.OnClose_BlankScreen += OnClose_BlankScreen;
        }

        private void Update( )
        {
        }

        /// <summary>
        /// Unity calls this after each scene load; the level index is ignored and the active
        /// scene's name decides.
        /// </summary>
        public void OnLevelWasLoaded(int level)
        {
            var _scene = SceneManager.GetActiveScene();

            //如果是到接续页面,则设置透明帘
            if (OBRORIO_Server.ServerInfo.IsBlankScreen && _scene.name.Equals(OBRORIO_ID._TobeContinue))
            {
                OnOpen_BlankScreen();
            }
        }
        /// <summary>
        /// 关帘 绑定
        /// </summary>
        public void OnOpen_BlankScreen( )
        {
            // Open and close raise the same OnBlankScreen event, so listeners must read
            // IsBlankScreen to tell them apart.
            if (OBRORIO_Server.OnBlankScreen != null)
            {
                OBRORIO_Server.OnBlankScreen( );
            }
            BlankScreen( );
        }

        public void OnClose_BlankScreen( )
        {
            if (OBRORIO_Server.OnBlankScreen != null)
            {
                OBRORIO_Server.OnBlankScreen( );
            }
            BlankScreen( );
        }

        public void BlankScreen( )
        {
            //黑幕状态
            if (Application.isPlaying)
            {
                // When IsBlankScreen is true, timeScale is set to 0 and time-scaled updates pause;
                // when it is false, it is set back to 1.
                if (OBRORIO_Server.ServerInfo.IsBlankScreen) Time.timeScale = 0;
                else Time.timeScale = 1; //恢复黑幕
            }
        }
    }
}
