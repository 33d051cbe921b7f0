/*
 * Wires GameObjects listed in the inspector to per-object UnityEvents through an OBRORIO_Item
 * component on each one. In Start, each of the three lists whose length is above zero is walked
 * once: the GameObject's OBRORIO_Item is fetched or added, and this component's private handlers
 * are subscribed to that item's C# events. When an item raises an event it passes a GameObject;
 * the matching handler scans its own list and invokes the UnityEvent of every entry whose
 * GameObject equals it. The lists never share handlers, so an object listed in two of them is
 * subscribed separately by each.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace OBRORIO
{
    /// <summary>
    /// 使用IEL_Item组件的事件系统
    /// </summary>
    [AddComponentMenu("OBRORIO/Item/OBRORIO_ItemEventSystem")]
    public class OBRORIO_ItemEventSystem : MonoBehaviour
    {
        /// <summary>
        /// Each member is its own bit, so with [Flags] values can be combined, for example Click |
        /// RayClick gives 6.
        /// </summary>
        [Flags]
        public enum EventTtpe
        {
            /// <summary>
            /// 为所有添加组件
            /// </summary>
            All = 1,
            /// <summary>
            /// 只添加带点击组件
            /// </summary>
            Click = 2,
            /// <summary>
            /// 只添加射线组件
            /// </summary>
            RayClick = 4
        }
        /// <summary>
        /// 事件类型
        /// </summary>
        public EventTtpe eventType;
        /// <summary>建议用作：功能面板所使用的移入移出和点击；
        /// 
        /// 普通事件，需要检查ui注册
        /// <para>处理ItemEvent组件的绑定事件；提供移入移出及点击事件</para>
        /// <para>和其他事件不相互绑定，可单独处理</para>
        /// </summary>
        public ItemEventSystem[] ItemEventSystems;

        /// <summary>
        /// Serializable so an array of these is shown and stored in the inspector; one entry pairs
        /// a GameObject with up to five UnityEvents.
        /// </summary>
        [Serializable]
        public struct ItemEventSystem
        {
            /// <summary>
            /// Gets an OBRORIO_Item during Start and is also the key each handler compares against
            /// the GameObject the item passes.
            /// </summary>
            public GameObject OBRORIO_Item;
            public UnityEvent OBRORIO_Click;
            public UnityEvent OBRORIO_Up;
            public UnityEvent OBRORIO_Down;
            public UnityEvent OBRORIO_RayEnter;
            public UnityEvent OBRORIO_RayExit;
        }

        /// <summary> 射线注册事件
        /// 
        /// <para>带 ItemEvent 组件的物体可自动识别为 【带射线】 模式</para>
        /// </summary>
        public Item[] ItemClick;

        /// <summary>
        /// Click-only entry; only the item's OnClick event is subscribed for it.
        /// </summary>
        [Serializable]
        public struct Item
        {
            public GameObject OBRORIO_Item;
            public UnityEvent OBRORIO_Click;
        }

        /// <summary>
        /// 射线模式事件
        /// </summary>
        public ItemRayClickEvent[] ItemRayClick;

        /// <summary>
        /// Entry for the ray mode: click, enter and exit are subscribed, but not up or down.
        /// </summary>
        [Serializable]
        public struct ItemRayClickEvent
        {
            public GameObject OBRORIO_Item;
            public UnityEvent OBRORIO_Click;
            public UnityEvent OBRORIO_RayEnter;
            public UnityEvent OBRORIO_RayExit;
        }


        /// <summary>
        /// Start runs once, so entries added to a list later are never subscribed, though the
        /// handlers do scan the current arrays. Each initializer is skipped when its list is empty.
        /// </summary>
        private void Start()
        {
            if (ItemClick.Length > 0)
                OBRORIO_OnInit();

            if (ItemEventSystems.Length > 0)
                OBRORIO_OnInitEventSystem();

            if (ItemRayClick.Length > 0)
                OBRORIO_OnInitRayClick();
        }

        /// <summary>
        /// 初始化IEL_Item，并绑定事件至事件管理器
        /// </summary>
        private void OBRORIO_OnInit()
        {
            OBRORIO_Item obrorio_Item = null;

            for (int i = 0; i < ItemClick.Length; i++)
            {
                // An existing OBRORIO_Item is reused and one is added only when absent, so several
                // event systems listing the same GameObject share one item.
                obrorio_Item = ItemClick[i].OBRORIO_Item.GetComponent<OBRORIO_Item>();

                if (obrorio_Item == null)
                {
                    obrorio_Item = ItemClick[i].OBRORIO_Item.AddComponent<OBRORIO_Item>();
                }

                if (obrorio_Item != null)
                {
                    // Subscribed once per entry: a GameObject listed twice in ItemClick gets
                    // On_Click twice, and each call invokes both entries, so each entry's Click
                    // runs twice per click.
                    obrorio_Item.OnClick += On_Click;
                }
            }
        }

        /// <summary>
        /// 点击
        /// </summary>
        private void On_Click(GameObject obj)
        {
            // While this component is disabled the subscriptions stay in place but are ignored, so
            // enabling it again resumes dispatch without re-initializing.
            if (!enabled)
                return;

            // The loop does not stop at the first match, so every entry referring to obj fires, in
            // array order.
            for (int i = 0; i < ItemClick.Length; i++)
            {
                if (ItemClick[i].OBRORIO_Item == obj)
                    ItemClick[i].OBRORIO_Click.Invoke();
            }
        }

        /// <summary>
        /// 初始化射线模式
        /// </summary>
        private void OBRORIO_OnInitRayClick()
        {
            OBRORIO_Item obrorio_Item = null;

            for (int i = 0; i < ItemRayClick.Length; i++)
            {
                // Same find-or-add step as in OBRORIO_OnInit; an object listed in both ItemClick
                // and ItemRayClick ends up with two OnClick subscribers, one invoking each list.
                obrorio_Item = ItemRayClick[i].OBRORIO_Item.GetComponent<OBRORIO_Item>();

                if (obrorio_Item == null)
                {
                    obrorio_Item = ItemRayClick[i].OBRORIO_Item.AddComponent<OBRORIO_Item>();
                }

                if (obrorio_Item != null)
                {
                    obrorio_Item.OnRayEnter += OnRayClick_Enter;
                    obrorio_Item.OnClick += OnRayClick_Click;
                    obrorio_Item.OnRayExit += OnRayClick_Exit;
                }
            }
        }

        /// <summary>
        /// 射线模式点击
        /// </summary>
        private void OnRayClick_Click(GameObject obj)
        {
            // Same disabled guard and full scan as On_Click, but over ItemRayClick.
            if (!enabled)
                return;

            for (int i = 0; i < ItemRayClick.Length; i++)
            {
                if (ItemRayClick[i].OBRORIO_Item == obj)
                    ItemRayClick[i].OBRORIO_Click.Invoke();
            }
        }

        /// <summary>
        /// 射线模式移入
        /// </summary>
        private void OnRayClick_Enter(GameObject obj)
        {
            if (!enabled)
                return;

            for (int i = 0; i < ItemRayClick.Length; i++)
            {
                if (ItemRayClick[i].OBRORIO_Item == obj)
                    ItemRayClick[i].OBRORIO_RayEnter.Invoke();
            }
        }

        /// <summary>
        /// 射线模式移出
        /// </summary>
        private void OnRayClick_Exit(GameObject obj)
        {
            if (!enabled)
                return;

            for (int i = 0; i < ItemRayClick.Length; i++)
            {
                if (ItemRayClick[i].OBRORIO_Item == obj)
                    ItemRayClick[i].OBRORIO_RayExit.Invoke();
            }
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void OBRORIO_OnInitEventSystem()
        {
            OBRORIO_Item obrorio_Item = null;

            for (int i = 0; i < ItemEventSystems.Length; i++)
            {
                // Same find-or-add step; the item is shared with any other list naming this
                // GameObject.
                obrorio_Item = ItemEventSystems[i].OBRORIO_Item.GetComponent<OBRORIO_Item>();

                if (obrorio_Item == null)
                {
                    obrorio_Item = ItemEventSystems[i].OBRORIO_Item.AddComponent<OBRORIO_Item>();
                }

                if (obrorio_Item != null)
                {
                    // All five item events are subscribed; each handler below looks up entries
                    // only in ItemEventSystems.
                    obrorio_Item.OnClick += EventSystem_Click;
                    obrorio_Item.OnUp += EventSystem_Up;
                    obrorio_Item.OnDown += EventSystem_Down;
                    obrorio_Item.OnRayEnter += EventSystem_RayEnter;
                    obrorio_Item.OnRayExit += EventSystem_RayExit;
                }
            }
        }

        /// <summary>
        /// 事件系统移入
        /// </summary>
        private void EventSystem_RayEnter(GameObject obj)
        {
            // Each of these handlers follows the same pattern: ignore while disabled, then invoke
            // the matching UnityEvent of every entry whose OBRORIO_Item is obj.
            if (!enabled)
                return;

            for (int i = 0; i < ItemEventSystems.Length; i++)
            {
                if (ItemEventSystems[i].OBRORIO_Item == obj)
                    ItemEventSystems[i].OBRORIO_RayEnter.Invoke();
            }
        }

        /// <summary>
        /// 事件系统移出
        /// </summary>
        private void EventSystem_RayExit(GameObject obj)
        {
            if (!enabled)
                return;

            for (int i = 0; i < ItemEventSystems.Length; i++)
            {
                if (ItemEventSystems[i].OBRORIO_Item == obj)
                    ItemEventSystems[i].OBRORIO_RayExit.Invoke();
            }
        }

        /// <summary>
        /// 事件系统点击
        /// </summary>
        private void EventSystem_Click(GameObject obj)
        {
            if (!enabled)
                return;

            for (int i = 0; i < ItemEventSystems.Length; i++)
            {
                if (ItemEventSystems[i].OBRORIO_Item == obj)
                    ItemEventSystems[i].OBRORIO_Click.Invoke();
            }
        }

        /// <summary>
        /// 事件系统弹起
        /// </summary>
        private void EventSystem_Up(GameObject obj)
        {
            if (!enabled)
                return;

            for (int i = 0; i < ItemEventSystems.Length; i++)
            {
                if (ItemEventSystems[i].OBRORIO_Item == obj)
                    ItemEventSystems[i].OBRORIO_Up.Invoke();
            }
        }

        /// <summary>
        /// 事件系统按下
        /// </summary>
        private void EventSystem_Down(GameObject obj)
        {
            // Runs on press; like the others it scans the whole array each time, so its cost grows
            // with the list length.
            if (!enabled)
                return;

            for (int i = 0; i < ItemEventSystems.Length; i++)
            {
                if (ItemEventSystems[i].OBRORIO_Item == obj)
                    ItemEventSystems[i].OBRORIO_Down.Invoke();
            }
        }
    }
}
