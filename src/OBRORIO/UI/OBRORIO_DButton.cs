/*
 * A button whose click bypasses the base click handling: it resets the state to Normal and raises
 * Event_Click directly. Down and up still go to the base class.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace OBRORIO.UI
{
    [AddComponentMenu("OBRORIO/UI/Button/OBRORIO_DButton")]
    public class OBRORIO_DButton : OBRORIO_Button
    {
        void Start() { }

        void Update() { }

        public override void OnDown(PointerEventData eventData)
        {
            base.OnDown(eventData);
        }

        public override void OnUp(PointerEventData eventData)
        {
            base.OnUp(eventData);
        }

        public override void OnClick(PointerEventData eventData)
        {
            CurrentState = ButtonState.Normal;
            Event_Click.Invoke();
        }
    }
}
