using System;
using UnityEngine;
using VNetwork;

namespace VRClient
{
    /// <summary>
    /// 客户端单元
    /// </summary>
    [Serializable]
    public class ClientUnit
    {
        /// <summary>
        /// 客户端类型
        /// </summary>
        public ClientType clientType;

        /// <summary>
        /// 客户端对应的网络userid
        /// </summary>
        private int clientNetUserId;
        /// <summary>
        /// 客户端对应的网络userid
        /// </summary>
        public int ClientNetUserId { get => clientNetUserId; set => clientNetUserId = value; }

        /// <summary>
        /// Root节点对应的节点
        /// </summary>
        private Transform root;
        /// <summary>
        /// Head节点对应的节点
        /// </summary>
        private Transform head;
        /// <summary>
        /// LeftHand节点对应的节点
        /// </summary>
        private Transform leftHand;
        /// <summary>
        /// RightHand节点对应的节点
        /// </summary>
        private Transform rightHand;

        /// <summary>
        /// Root节点对应的节点
        /// </summary>
        public Transform Root { get => root; internal set => root = value; }
        /// <summary>
        /// Head节点对应的节点
        /// </summary>
        public Transform Head { get => head; internal set => head = value; }
        /// <summary>
        /// LeftHand节点对应的节点
        /// </summary>
        public Transform LeftHand { get => leftHand; internal set => leftHand = value; }
        /// <summary>
        /// RightHand节点对应的节点
        /// </summary>
        public Transform RightHand { get => rightHand; internal set => rightHand = value; }

        /// <summary>
        /// 用于截屏的相机
        /// </summary>
        public Transform CaptureCamera;
    }
}
