/*
 * Implements a pointer-driven UI button. It forwards Unity EventSystem pointer callbacks to
 * overridable hooks, but only while the component is enabled and interactable. It blocks presses
 * that come too soon after the last accepted click, timed in unscaled seconds, and sets which
 * state child object is shown through CurrentState. Assigning the Click state also records this
 * button as the selected one in a static table keyed by runtime type and ID, and calls OnReset on
 * the button it replaces. Also offers swipe-direction classification and a static lookup of the
 * selected button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace OBRORIO.UI
{
    public class OBRORIO_ButtonBase : OBRORIO_OBRORIO, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IPointerDownHandler, IPointerClickHandler
    {
        private ButtonState currentState;
        /// <summary>
        /// Holds the state to restore when the button becomes interactable again; only the
        /// Interactable setter reads or writes it.
        /// </summary>
        private ButtonState tempState;
        private bool interactable = true;
        /// <summary>
        /// 일반 상태 Object
        /// </summary>
        [HideInInspector]
        public GameObject Normal;

        /// <summary>
        /// 클릭 상태 Object
        /// </summary>
        [HideInInspector]
        public GameObject Down;

        /// <summary>
        /// 클릭 해제 상테 Object
        /// </summary>
        [HideInInspector]
        public GameObject Up;

        /// <summary>
        /// 클릭 확인용 Object
        /// </summary>
        [HideInInspector]
        public GameObject Click;

        /// <summary>
        /// 비활성화 상태 Object
        /// </summary>
        [HideInInspector]
        public GameObject Disabled;

        /// <summary>
        /// 버튼을 가리키기 위한 Object
        /// </summary>
        [HideInInspector]
        public GameObject Monitor;

        /// <summary>
        /// 버튼을 눌렀을시 이벤트
        /// </summary>
        [HideInInspector]
        public UnityEvent Event_Click;

        /// <summary>
        /// Buttons of the same runtime type that share this ID form one selection group in
        /// AllTypeSelect.
        /// </summary>
        [HideInInspector]
        public int ID;

        /// <summary>
        /// 버튼 그룹을 나타내는 Dictionary
        /// </summary>
        private static Dictionary<Type, Dictionary<int, OBRORIO_ButtonBase>> AllTypeSelect = new Dictionary<Type, Dictionary<int, OBRORIO_ButtonBase>>();

        /// <summary>
        /// Unscaled time of the last accepted click; it starts at zero, so the first press is
        /// allowed once Interval seconds of unscaled time have passed.
        /// </summary>
        protected float LastTime;

        /// <summary>
        /// 버튼을 연속으로 눌렀을 경우 막는 시간 값
        /// </summary>
        [HideInInspector]
        public float Interval;

        /// <summary>
        /// Seconds between the current press and LastTime, recomputed on every press.
        /// </summary>
        protected float IntervalTime;

        protected bool IsCanClick;

        /// <summary>
        /// This class only ever clears this flag, so by default IsCanClick alone decides whether
        /// Down, Up and Click pass.
        /// </summary>
        protected bool StartClick;

        /// <summary>
        /// 버튼이 활성화가 가능한지 확인하는 변수
        /// </summary>
        public virtual bool Interactable
        {
            get
            {
                return interactable;
            }

            set
            {
                // Saves the state only on a true-to-false change, so assigning false twice does
                // not overwrite the saved state with Disabled.
                if (!value && interactable)
                {
                    tempState = CurrentState;
                    // Runs while interactable is still true, so the setter's override branch does
                    // not fire and the Disabled object is shown by the switch.
                    CurrentState = ButtonState.Disabled;
                }
                interactable = value;
                if (interactable)
                {
                    // Runs on every assignment of true, even when already interactable, and
                    // re-applies whatever tempState holds.
                    CurrentState = tempState;
                }
            }
        }

        /// <summary>
        /// 버튼의 상태 값
        /// </summary>
        public ButtonState CurrentState
        {
            get
            {
                return currentState;
            }
            set
            {
                currentState = value;

                // Hides every state object first, so at most one stays active after the switch.
                ResetState();

                switch (currentState)
                {
                    case ButtonState.Normal:
                        if (Normal)
                        {
                            Normal.SetActive(true);
                        }
                        break;
                    case ButtonState.Down:
                        if (Down)
                        {
                            Down.SetActive(true);
                        }
                        break;
                    case ButtonState.Up:
                        if (Up)
                        {
                            Up.SetActive(true);
                        }
                        break;
                    case ButtonState.Click:
                        if (Click)
                        {
                            Click.SetActive(true);
                        }
                        // Entering the Click state also makes this button its group's selected
                        // one.
                        SetSelect();
                        break;
                    case ButtonState.Disabled:
                        if (Disabled)
                        {
                            Disabled.SetActive(true);
                        }
                        break;
                    case ButtonState.Monitor:
                        if (Monitor)
                        {
                            Monitor.SetActive(true);
                        }
                        break;
                }

                // While not interactable, any requested state is replaced by Disabled. For
                // example, assigning Normal to a disabled button still shows the Disabled object.
                if (!Interactable)
                {
                    currentState = ButtonState.Disabled;
                    ResetState();
                    if (Disabled)
                    {
                        Disabled.SetActive(true);
                    }
                }
            }
        }

        private void OnEnable()
        {
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (enabled == false || !Interactable)
                return;

            OnEnter(eventData);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (enabled == false || !Interactable)
                return;

            OnExit(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (enabled == false || !Interactable)
                return;

            if (IsCanClick == false && StartClick == false)
                return;

            OnUp(eventData);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // The delay check runs before the enabled and interactable gate, so it is updated on
            // every press; Up and Click then reuse the flag set at that press.
            CheckCanClick();

            if (enabled == false || !Interactable)
                return;

            if (IsCanClick == false && StartClick == false)
                return;

            OnDown(eventData);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled == false || !Interactable)
                return;

            if (IsCanClick == false && StartClick == false)
                return;

            OnClick(eventData);
            // The delay is measured from the accepted click, not from the press.
            LastTime = Time.unscaledTime;
            StartClick = false;
        }

        private void CheckCanClick()
        {
            IntervalTime = Time.unscaledTime - LastTime;
            // Strict comparison. With Interval 0.5 and LastTime 10.0, a press at 10.3 gives 0.3
            // and is blocked, while a press at 10.6 gives 0.6 and is allowed.
            if (IntervalTime > Interval)
            {
                IsCanClick = true;
            }
            else
            {
                IsCanClick = false;
            }
        }

        /// <summary>
        /// 포인트 들어왔을때 호출 오버라이드 해서 사용가능
        /// </summary>
        public virtual void OnEnter(PointerEventData eventData)
        {
        }

        /// <summary>
        /// 포인터가 나갔을때 호출 오버라이드 해서 사용가능
        /// </summary>
        public virtual void OnExit(PointerEventData eventData)
        {
        }

        /// <summary>
        /// 포인터 다운일때 호출 오버라이드 해서 사용가능
        /// </summary>
        public virtual void OnDown(PointerEventData eventData)
        {
        }

        /// <summary>
        /// 포인터 업일때 호출 오버라이드 해서 사용가능
        /// </summary>
        public virtual void OnUp(PointerEventData eventData)
        {
        }

        /// <summary>
        /// 포인터 클릭일때 호출 오버라이드 해서 사용가능
        /// </summary>
        public virtual void OnClick(PointerEventData eventData)
        {
            Event_Click.Invoke();
        }

        /// <summary>
        /// 같은 형식의 버튼끼리는 하나만 선택할수 있게 만드는 함수
        /// </summary>
        private void SetSelect()
        {
            Type type;
            Dictionary<int, OBRORIO_ButtonBase> SelectButtons;
            OBRORIO_ButtonBase selectButton;
            // Groups use the runtime type, so each subclass keeps its own selection table,
            // separate from its base.
            type = this.GetType();
            if (AllTypeSelect.ContainsKey(type))
            {
                SelectButtons = AllTypeSelect[type];
            }
            else
            {
                SelectButtons = new Dictionary<int, OBRORIO_ButtonBase>();
                AllTypeSelect.Add(type, SelectButtons);
            }
            if (!SelectButtons.ContainsKey(ID))
            {
                // Creates an empty slot so the indexer reads below cannot throw.
                SelectButtons.Add(ID, null);
            }
            // Reselecting the button that is already selected does nothing, so OnReset is not
            // called on itself.
            if (SelectButtons[ID] != this)
            {
                selectButton = SelectButtons[ID];
                // The Unity object check skips an empty slot or a destroyed previous button; a
                // disabled one is replaced without being reset.
                if (selectButton)
                {
                    if (selectButton.Interactable)
                    {
                        selectButton.OnReset();
                    }
                }
                SelectButtons[ID] = this;
            }
        }

        /// <summary>
        /// 버튼을 리셋 시키는 함수
        /// </summary>
        public virtual void OnReset()
        {
        }
        /// <summary>
        /// 버튼들 초기화
        /// </summary>
        public void ResetState()
        {
            if (Normal)
            {
                Normal.SetActive(false);
            }
            if (Down)
            {
                Down.SetActive(false);
            }
            if (Up)
            {
                Up.SetActive(false);
            }
            if (Click)
            {
                Click.SetActive(false);
            }
            if (Monitor)
            {
                Monitor.SetActive(false);
            }
            if (Disabled)
            {
                Disabled.SetActive(false);
            }
            if (Monitor)
            {
                Monitor.SetActive(false);
            }
        }

        /// <summary>
        /// 시작 위치와 끝 위치를 판단하여 방향 값을 나타내는 함수
        /// </summary>
        public BMDirection CheckDirection(Vector2 _Start, Vector2 _End, float _SwipeWidth)
        {
            Vector2 v = _End - _Start;

            // Moves shorter than the threshold count as no swipe. With width 150, a move from
            // (0,0) to (100,100) covers about 141 and gives NONE.
            if (Vector2.Distance(_Start, _End) < _SwipeWidth)
                return BMDirection.NONE;

            // Exact ties fall to the vertical branch. For example, a move of (200,200) with width
            // 150 returns Up.
            if (Mathf.Abs(v.x) > Mathf.Abs(v.y))
            {
                // 좌 우
                if (v.x > 0)
                {
                    return BMDirection.Right;
                }
                return BMDirection.Left;
            }
            else
            {
                // 위 아래
                if (v.y > 0)
                {
                    return BMDirection.Up;
                }
                return BMDirection.Down;
            }
        }

        /// <summary>
        /// 선택된 버튼들중에서 특정 타입과 인덱스 값으로 검색하여 버튼을 찾아내는 함수
        /// </summary>
        public static OBRORIO_ButtonBase FindSelectButton(Type _type, int _id)
        {
            // Returns null when the type has no group, the ID has no slot, or the slot is empty.
            OBRORIO_ButtonBase button = null;
            Dictionary<int, OBRORIO_ButtonBase> selectButtons;
            if (AllTypeSelect.TryGetValue(_type, out selectButtons) && selectButtons != null)
            {
                OBRORIO_ButtonBase found;
                if (selectButtons.TryGetValue(_id, out found) && found != null)
                {
                    button = found;
                }
            }

            return button;
        }
    }
}
