/*
 * A two-state button that flips between Click (open) and Normal (closed) on each click. Setting
 * IsOpen updates CurrentState and raises Event_Open or Event_Close. Start applies StartToggle
 * through the field, so no event fires for the initial state. OnDown shows the Down state only
 * when Down is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace OBRORIO.UI
{
    [AddComponentMenu("OBRORIO/UI/Button/OBRORIO_Toggle")]
    public class OBRORIO_Toggle : OBRORIO_ButtonBase
    {
        /// <summary>
        /// 当按钮打开，即状态变为Click
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Open;

        /// <summary>
        /// 当按钮关闭，即状态变为Normal
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Close;

        protected bool isOpen = false;
        /// <summary>
        /// 初始是否开启
        /// </summary>
        [HideInInspector]
        public bool StartToggle = false;

        public bool IsOpen
        {
            get { return isOpen; }
            // Raises the event even when the value equals the current state.
            set
            {
                isOpen = value;
                //当按钮状态改变时，发送相应的事件
                if (isOpen)
                {
                    CurrentState = ButtonState.Click;
                    Event_Open.Invoke();
                }
                else
                {
                    CurrentState = ButtonState.Normal;
                    Event_Close.Invoke();
                }
            }
        }

        /// <summary>
        /// 绑定引用后，确认按钮无误后开始初始化状态
        /// </summary>
        void Start()
        {
            // With StartToggle false the field already matches, so CurrentState is not touched.
            if (isOpen != StartToggle)
            {
                isOpen = StartToggle;

                if (isOpen)
                {
                    CurrentState = ButtonState.Click;
                }
                else
                {
                    CurrentState = ButtonState.Normal;
                }
            }
        }

        void Update() { }

        public override void OnDown(PointerEventData eventData)
        {
            base.OnDown(eventData);

            if (Down != null)
            {
                CurrentState = ButtonState.Down;
            }
        }

        public override void OnClick(PointerEventData eventData)
        {
            base.OnClick(eventData);
            // Goes through the property, so each click flips the state and fires exactly one of
            // the two events.
            IsOpen = !IsOpen;
        }
    }
}
