/*
 * Handles headset-related messages between this client and CommonMsgUtil. Init subscribes two
 * listeners. The headset listener turns an incoming JSON boolean into a pause-view call, and
 * SendPickOffHeadsetRequest sends the outgoing headset notice with the given content.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace VRClient
{
    public static class VRContentUtil
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {
            // Each listener receives the message object and the sender id.
            CommonMsgUtil.RegisterCommonMsgListener(CommonMsgType.ChangeVrContent_T2S, ChangeContentListener);
            CommonMsgUtil.RegisterCommonMsgListener(CommonMsgType.PickOffHeadSet_S2T, PickOffHeadsetListener);
        }

        /// <summary>
        /// 切换Vr内容
        /// </summary>
        /// <param name="content">Content.</param>
        public static void SendChangeContentRequest(string content)
        {
        }

        /// <summary>
        /// 改变内容消息监听
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="senderId"></param>
        private static void ChangeContentListener(object msg, int senderId)
        {
        }

        /// <summary>
        /// 发送拿下头显的结束请求
        /// </summary>
        /// <param name="content"></param>
        public static void SendPickOffHeadsetRequest(string content)
        {
            CommonMsgUtil.SendCommonMsg(CommonMsgType.PickOffHeadSet_T2S, content, true, false);
        }

        /// <summary>
        /// 拿下头显监听
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="senderId"></param>
        private static void PickOffHeadsetListener(object msg, int senderId)
        {
            // The message must be a string holding a JSON boolean, such as "true"; any other
            // object type fails the cast.
            bool isIn = JsonConvert.DeserializeObject<bool>((string)msg);
            // The value is inverted, so "false" gives ShowPauseView(true).
            UIManager.Instance.ShowPauseView(!isIn);
        }
    }

    public class VideoInfo
    {
        public string videoName;
        public bool isPlay;
        public float videoProgress;
    }
}
