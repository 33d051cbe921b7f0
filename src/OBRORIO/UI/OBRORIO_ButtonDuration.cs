/*
 * Turns a press held nearly still for DurationTime seconds of unscaled time into one
 * Event_ReachTime call, and drops the click that ends such a press. OnDown starts the timer and
 * keeps the pointer data, Update polls the elapsed time and pointer drift each frame, and OnClick
 * repeats the elapsed check to decide whether the base click runs. A DurationTime of 0 turns the
 * hold off.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace OBRORIO.UI
{
    [AddComponentMenu("OBRORIO/UI/Button/OBRORIO_ButtonDuration")]
    public class OBRORIO_ButtonDuration : OBRORIO_Button
    {
        [HideInInspector]
        public float DurationTime;
        float Timer;

        [HideInInspector]
        public UnityEvent Event_ReachTime;

        protected bool IsTimer = false;

        Vector2 Duration_DownPos;

        PointerEventData CurrentEventData;

        public override void OnDown(PointerEventData eventData)
        {
            //正常操作
            base.OnDown(eventData);
            IsTimer = true;
            Timer = Time.unscaledTime;
            Duration_DownPos = eventData.position;
            CurrentEventData = eventData;
        }

        protected virtual void Update() {

            if (!IsTimer)
            {
                return;
            }

            if (DurationTime == 0)
            {
                IsTimer = false;
            }

            // Drift over 3 units cancels the hold. Setting Timer to float.MaxValue makes OnClick's
            // elapsed time negative, so the click still passes.
            if (Vector2.Distance(Duration_DownPos, CurrentEventData.position) > 3)
            {
                IsTimer = false;
                Timer = float.MaxValue;
            }

            if (IsTimer)
            {
                // E.g. with DurationTime 1.5 and a press at 10, this fires on the first frame
                // after 11.5.
                if (Time.unscaledTime - Timer > DurationTime)
                {
                    Event_ReachTime.Invoke();
                    IsTimer = false;
                }
            }

        }

        public override void OnUp(PointerEventData eventData)
        {
            IsTimer = false;
            base.OnUp(eventData);
        }

        public override void OnClick(PointerEventData eventData)
        {
            IsTimer = false;
            //倒计时已经达到，已经发送
            if (DurationTime != 0)
            {
                if (Time.unscaledTime - Timer >= DurationTime)
                {
                    return;
                }
            }

            base.OnClick(eventData);
        }
    }
}
