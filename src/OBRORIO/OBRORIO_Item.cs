/*
 * Receives pointer callbacks from Unity's EventSystem and forwards each one twice: first to a C#
 * event that passes this gameObject, then to a matching UnityEvent set in the Inspector. The enter
 * and exit callbacks also keep a flag, which Update reads to raise OnSustain on every frame while
 * the pointer stays over the object. Every callback except OnPointerExit and OnPointerStayDown
 * does nothing while the component is disabled.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;


namespace OBRORIO
{
    //整合所有物体相关的事件
    [AddComponentMenu("OBRORIO/Item/OBRORIO_Item")]
    public class OBRORIO_Item : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        //物体相关的委托
        public delegate void ItemAction(GameObject _obj);
        //当射线碰触物体时委托
        public event ItemAction OnRayEnter;
        //当射线退出物体时委托
        public event ItemAction OnRayExit;
        //当物体点击时委托
        public event ItemAction OnClick;
        //当物体抬起时委托
        public event ItemAction OnUp;
        //当物体按下时委托
        public event ItemAction OnDown;
        //当射线持续停留在物体上时委托
        public event ItemAction OnSustain;
        //物体相关的事件类型
        [Flags]
        public enum ItemEventType
        {
            /// <summary>
            /// Each value is a distinct power of two, so values can be combined; for example,
            /// Event_OnRayEnter | Event_OnClick gives 3.
            /// </summary>
            Event_OnRayEnter = 1,
            Event_OnClick = 2,
            Event_OnRayExit = 4,
            Event_OnDown = 8,
            Event_OnStayDown = 16,
            Event_OnUp = 32
        }

        [HideInInspector]
        public ItemEventType itemEventType;

        //当射线碰触物体时
        [HideInInspector]
        public UnityEvent Event_OnRayEnter;
        //当射线退出物体时
        [HideInInspector]
        public UnityEvent Event_OnRayExit;
        //当物体按下时
        [HideInInspector]
        public UnityEvent Event_OnDown;
        //当物体持续按下时
        [HideInInspector]
        public UnityEvent Event_OnStayDown;
        //当物体点击时
        [HideInInspector]
        public UnityEvent Event_OnClick;
        //当物体抬起时
        [HideInInspector]
        public UnityEvent Event_OnUp;
        
        //当射线碰上该物体时触发
        private void ItemEnter()
        {
            // The code-side event runs before the Inspector event, so code subscribers see the
            // enter first. Either may be null, and is then skipped.
            if (OnRayEnter != null)
                OnRayEnter(gameObject);

            if (Event_OnRayEnter != null)
                Event_OnRayEnter.Invoke();
        }
        //当射线离开物体时触发
        private void ItemExit()
        {
            if (OnRayExit != null)
                OnRayExit(gameObject);

            if (Event_OnRayExit != null)
                Event_OnRayExit.Invoke();
        }
        //当物体被射线点击时触发
        private void ItemClick()
        {
            if (OnClick != null)
                OnClick(gameObject);

            if (Event_OnClick != null)
                Event_OnClick.Invoke();
        }
        //当物体Up时触发
        private void ItemUp()
        {
            if (OnUp != null)
                OnUp(gameObject);

            if (Event_OnUp != null)
                Event_OnUp.Invoke();
        }
        //当物体Down时触发
        private void ItemDonw()
        {
            if (OnDown != null)
                OnDown(gameObject);

            if (Event_OnDown != null)
                Event_OnDown.Invoke();
        }

        //是否触发过进入物体
        private bool IsEnterObj = false;
        private void OnEnable()
        {
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (!enabled) return;
            // The flag is set before the events run, so OnSustain starts on the next Update even
            // if a handler disables the component.
            IsEnterObj = true;
            ItemEnter();
        }
        public void OnPointerExit(PointerEventData eventData)
        {
            // The flag is cleared before the enabled check, so an exit that arrives while disabled
            // still ends OnSustain.
            IsEnterObj = false;
            if (!enabled) return;
            ItemExit();
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!enabled) return;
            ItemDonw();
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!enabled) return;
            ItemUp();
        }
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!enabled) return;
            ItemClick();
        }
        /// <summary>
        /// Not one of the interfaces listed on the class, and it has no enabled check or C# event;
        /// the UnityEvent fires only when other code calls this method.
        /// </summary>
        public void OnPointerStayDown(PointerEventData eventData)
        {
            if (Event_OnStayDown != null)
                Event_OnStayDown.Invoke();
        }

        private void Update()
        {
            // Raised once per frame for as long as the pointer stays over the object, with no time
            // or count limit.
            if (IsEnterObj)
                if (OnSustain != null)
                    OnSustain(gameObject);
        }
    }
}
