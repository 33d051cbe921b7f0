/*
 * Wraps custom messages as a type code plus string content, serializes them to JSON and hands them
 * to VRClientNetProxy for sending. On receipt it turns the raw JSON back into a CommonMsg and
 * calls the one listener registered for its type code. All listeners sit in one static map keyed
 * by the integer value of CommonMsgType, so a listener must be registered before a message of that
 * type arrives, or the message is logged and dropped.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace VRClient
{
    public class CommonMsgUtil
    {
        //监听自定义消息的listener map
        private static Dictionary<int, Action<string, int>> CommonMsgListenerMap = new Dictionary<int, Action<string, int>>();
        public CommonMsgUtil()
        {
            
        }
        /// <summary>
        /// 发送指定类型的自定义消息
        /// </summary>
        /// <param name="type">消息类型</param>
        /// <param name="content">消息内容</param>
        /// <param name="isBroadCastMsg">是否为广播信息</param>
        /// <param name="toTeacher">是否发送到教师端</param>
        public static void SendCommonMsg(CommonMsgType type, string content, bool isBroadCastMsg, bool toTeacher)
        {
            CommonMsg commonMsg = new CommonMsg();
            // The enum is stored as its integer value, which is also the key ParseCommonMsg looks
            // up on the receiving side.
            commonMsg.type = (int)type;
            commonMsg.content = content;
            SendCommonMsg(commonMsg, isBroadCastMsg, toTeacher);
        }

        /// <summary>
        /// 该方法将消息序列化为Json，并通过VRClientNetProxy的SendCommonMsg()方法发送自定义消息。
        /// </summary>
        /// <param name="comMsg">消息内容</param>
        /// <param name="isBroadCastMsg">是否为广播信息</param>
        /// <param name="toTeacher">是否发送到教师端</param>
        public static void SendCommonMsg(CommonMsg comMsg, bool isBroadCastMsg, bool toTeacher)
        {
            string json = JsonConvert.SerializeObject(comMsg);
            VRClientNetProxy.Instance.SendCommonMsg(json, isBroadCastMsg, toTeacher);
        }

        public static void RegisterCommonMsgListener(CommonMsgType type, Action<string,int> listener)
        {
            // A second registration for the same type only logs an error; the assignment below
            // still replaces the earlier listener.
            if(CommonMsgListenerMap.ContainsKey((int)type))
            {
                Debug.LogError("Error: 该消息类型已被注册监听" + type);
            }
            CommonMsgListenerMap[(int)type] = listener;
        }

        public static void ParseCommonMsg(string rawMsg, int senderId)
        {
            CommonMsg msg = JsonConvert.DeserializeObject<CommonMsg>(rawMsg);
            if(!CommonMsgListenerMap.ContainsKey(msg.type))
            {
                Debug.LogError("Error: 该消息类型没有对应的listener" + msg.type);
                return;
            }
            // Registration accepts a null listener, so a known type can still have nothing to
            // call.
            if (CommonMsgListenerMap[msg.type] != null)
                CommonMsgListenerMap[msg.type](msg.content, senderId);
        }

    }
}
