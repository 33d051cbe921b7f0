/*
 * Freezes the client's scene behind a closing-eye curtain while the client is in the blank-screen
 * state, and reopens it afterwards. Start finds the eye effect by tag and subscribes to the shared
 * open and close events. Update also reapplies the close every frame, so the curtain and the
 * paused time scale are forced back on for as long as the state holds.
 */
using Assets.MessageLib;
using DeviceAdaption;
using OBRORIO.Effect;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace OBRORIO.NetWork
{
    /// <summary>
    /// 监听客户端是否鼠标,设置黑幕
    /// </summary>
    public class OBRORIO_C_BlankScreen : OBRORIO_OBRORIO
    {
        [Header("默认:自动查找游戏对象自身,若找不到全局查找!")]
        public OBRORIO_Effect_GLEye Effect_Eye;

        public void Start( )
        {
            GameObject eyeObject = GameObject.FindGameObjectWithTag(OBRORIO_ID.Tag_IEM);
            // Start always replaces Effect_Eye, even one set in the inspector; it becomes null
            // when no object carries the tag, and the eye animation is then skipped.
            Effect_Eye = eyeObject ? eyeObject.GetComponent<OBRORIO_Effect_GLEye>( ) : null;

            OBRORIO_CSBase.OnOpen_BlankScreen += ConstraintEyeClose;
            OBRORIO_CSBase.OnClose_BlankScreen += EyeOpen;
        }

        private void Update( )
        {
            // Polling here reapplies the close even when no open event fires, and the guards below
            // stop a repeat call once the eye reports close or run.
            ConstraintEyeClose( );
        }
        /// <summary>
        /// 所有场景,设置黑幕,关闭眼睛
        /// </summary>
        void ConstraintEyeClose( )
        {
            //检查是否是客户端黑幕状态
            if (!OBRORIO_Client.ClientInfo.IsBlankScreen)
                return;
            if (DA_GL.eyeType == EyeType.close)
                return;
            if (!OBRORIO_Kit.CheckScene( ))
                return;
            if (!Effect_Eye)
                return;
            if (DA_GL.eyeType == EyeType.run)
                return;
            //强制设置黑幕动画
            Effect_Eye.Eye_Close(null, 2f);
            Time.timeScale = 0;
        }

        /// <summary>
        /// Returns while the client is still blank, so a close event with the flag still set
        /// changes nothing.
        /// </summary>
        void EyeOpen( )
        {
            //通讯终止
            if (OBRORIO_Client.ClientInfo.IsBlankScreen)
                return;
            //设置退出黑幕动画
            if (Effect_Eye && DA_GL.eyeType != EyeType.open)
                Effect_Eye.Eye_Open(null, 2f);
            // The time scale is restored even when there is no eye effect to animate.
            Time.timeScale = 1;
        }
    }
}
