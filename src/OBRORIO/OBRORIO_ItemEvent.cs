/*
 * Forwards Unity EventSystem pointer callbacks on this GameObject to three UnityEvents that can be
 * set in the inspector: pointer enter raises OnRayEnter, pointer exit raises OnRayExit and a click
 * raises OnClick. Each event is created on first read, and the handlers do nothing while the
 * component is disabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace OBRORIO
{
    /// <summary>
    /// OBRORIO_Item组件的扩展,方便的事件使用
    /// </summary>
    [AddComponentMenu("OBRORIO/Item/OBRORIO_ItemEvent")]
    public class OBRORIO_ItemEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        /// <summary>
        /// 射线移入事件
        /// </summary>
        public UnityEvent OnRayEnter
        {
            // Creates an empty UnityEvent on first read, so code can add listeners without a null
            // check even when nothing was serialized.
            get
            {
                if (onRayEnter == null)
                    onRayEnter = new UnityEvent();

                return onRayEnter;
            }
            // Assigning null is allowed; the next read replaces it with a new, empty event.
            set { onRayEnter = value; }
        }
        /// <summary>
        /// Serialized so listeners set in the inspector are stored with the component.
        /// </summary>
        [SerializeField]
        UnityEvent onRayEnter;

        /// <summary>
        /// 点击事件
        /// </summary>
        public UnityEvent OnClick
        {
            get
            {
                if (onClick == null)
                    onClick = new UnityEvent();

                return onClick;
            }
            set { onClick = value; }
        }
        [SerializeField]
        UnityEvent onClick;

        /// <summary>
        /// 射线移出事件
        /// </summary>
        public UnityEvent OnRayExit
        {
            get
            {
                if (onRayExit == null)
                    onRayExit = new UnityEvent();

                return onRayExit;
            }
            set { onRayExit = value; }
        }
        [SerializeField]
        UnityEvent onRayExit;

        private void OnEnable()
        {
        }

        /// <summary>
        /// 鼠标移入
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData)
        {
            // A disabled component ignores the pointer; reading OnRayEnter goes through the
            // getter, so an unset event is created empty rather than skipped.
            if (!enabled || OnRayEnter == null)
                return;

            OnRayEnter.Invoke();
        }

        /// <summary>
        /// 鼠标移出
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            if (!enabled || OnRayExit == null)
                return;

            OnRayExit.Invoke();
        }

        /// <summary>
        /// 点击
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!enabled || OnClick == null)
                return;

            OnClick.Invoke();
        }
    }
}
