/*
 * A hint panel whose confirm child is looked up on first use and cached. Showing the panel resets
 * that child to hidden through Refresh, then activates the panel and the child.
 */
using UnityEngine;
using OBRORIO.UI;

namespace OBRORIO.UI
{
    public  class OBRORIO_Hint : OBRORIO_UIPanel
    {
        private GameObject m_RMSConfirm;
        public GameObject RMSConfirm
        {
            get
            {
                // A failed lookup leaves the field null, so the search runs again on each later
                // access.
                if (m_RMSConfirm == null)
                {
                    m_RMSConfirm = OBRORIO.OBRORIO_Kit.FindChild(this.gameObject, OBRORIO.OBRORIO_Path.UI_Hint_Confirm);
                }
                return m_RMSConfirm;
            }
        }
        /// <summary>
        /// 普通提示
        /// </summary>
        public void ShowMBSConfirmUI()
        {
            Refresh();
            this.gameObject.SetActive(true);
            if (RMSConfirm)
            {
                RMSConfirm.SetActive(true);
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {

            if (RMSConfirm)
            {
                RMSConfirm.SetActive(false);
            }
        }
    }
}
