using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace OBRORIO.UI
{
    /// <summary>
    /// 버튼 방향 기능을 포함한 클래스.
    /// </summary>
    [AddComponentMenu("OBRORIO/UI/Button/OBRORIO_ButtonDirection")]
    public class OBRORIO_ButtonDirection : OBRORIO_ButtonDuration
    {
        /// <summary>
        /// 스와이프 수치.
        /// </summary>
        [HideInInspector]
        public float SwipeWidth = 150.0f;

        /// <summary>
        /// Positions are screen pixels from PointerEventData, so SwipeWidth is measured in pixels
        /// too.
        /// </summary>
        private Vector2 StartPoint;
        private Vector2 EndPoint;

        /// <summary>
        /// 위쪽 방향으로 travel시 이벤트
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Up;

        /// <summary>
        /// 아래쪽 방향으로 travel시 이벤트
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Down;

        /// <summary>
        /// 왼쪽 방향으로 travel시 이벤트
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Left;

        /// <summary>
        /// 오른쪽 방향으로 travel시 이벤트
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Right;

        /// <summary>
        /// A bit-flag set of features. Nothing in the code shown reads eventType.
        /// </summary>
        [Flags]
        public enum EventType
        {
            Click = 1,
            Up = 2,
            Down = 4,
            Left = 8,
            Right = 16,
            Reach = 32,
        }

        /// <summary>
        /// 기능에 대한 enum 값 정의.
        /// </summary>
        [HideInInspector]
        public EventType eventType;

        [HideInInspector]
        public bool IsCheckDirection = false;

        /// <summary>
        /// 방향 함수.
        /// </summary>
        private BMDirection direction;

        private void Start()
        {
        }

        /// <summary>
        /// 방향 확인을 위한 mouse down 함수.
        /// </summary>
        public override void OnDown(PointerEventData eventData)
        {
            base.OnDown(eventData);
                StartPoint = Vector2.zero;
                StartPoint = eventData.position;
                // Clears the previous gesture's direction so a stale swipe cannot suppress this
                // press's click.
                direction = BMDirection.NONE;
        }

        /// <summary>
        /// 방향 확인을 위한 mouse up 함수.
        /// </summary>
        public override void OnUp(PointerEventData eventData)
        {
            base.OnUp(eventData);
            EndPoint = eventData.position;
            // With direction checking off, direction stays NONE from OnDown, so the later click
            // still fires.
            if (IsCheckDirection == false)
            {
                return;
            }
            // Unity raises pointer up before pointer click, so the direction decided here is what
            // OnClick sees.
            direction = CheckDirection(StartPoint, EndPoint, SwipeWidth);
            if (BMDirection.NONE == direction)
            {
                return;
            }
                OnDirection(direction);

        }

        /// <summary>
        /// 방향을 확인하기 위한 click 함수.
        /// Checks for direction, and does a click if none was found.
        /// </summary>
        public override void OnClick(PointerEventData eventData)
        {
            // A recognized swipe replaces the click. Event_Click does not fire, but LastTime is
            // still updated by the base handler.
            if (BMDirection.NONE != direction)
                return;
            base.OnClick(eventData);
        }

        public void OnDirection(BMDirection _direction)
        {
            // NONE and any other value raise no event.
            switch (_direction)
            {
                case BMDirection.Up:
                    {
                        Event_Up.Invoke();
                    }
                    break;
                case BMDirection.Down:
                    {
                        Event_Down.Invoke();
                    }
                    break;
                case BMDirection.Left:
                    {
                        Event_Left.Invoke();                        
                    }
                    break;
                case BMDirection.Right:
                    {
                        Event_Right.Invoke();
                    }
                    break;
            }
        }
    }
}
