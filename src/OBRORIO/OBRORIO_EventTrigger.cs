/*
 * Extends Unity's EventTrigger so that pointer enter, exit and click run their configured entries
 * only while the component is enabled. A disabled instance drops these three events instead of
 * forwarding them to the base handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace OBRORIO {
    public class OBRORIO_EventTrigger : EventTrigger {

        private void OnEnable()
        {

        }

        public  override void OnPointerEnter(PointerEventData eventData)
        {
            if (enabled)
            {
                base.OnPointerEnter(eventData);
            }
        }

        public  override void OnPointerExit(PointerEventData eventData)
        {
            if (enabled)
            {
                base.OnPointerExit(eventData);
            }
        }

        public  override void OnPointerClick(PointerEventData eventData)
        {
            if (enabled)
            {
                base.OnPointerClick(eventData);
            }
        }
    }

}
