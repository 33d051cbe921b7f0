/*
 * Drives a photo view's save controls, save-result message, button-blocking mask, "current/count"
 * label and loading icon. Each child object is found by path on first access and then cached in a
 * field. Enabling the component hides the save controls. ShowSaveCancel shows them along with the
 * mask. ShowSaveReminder hides them and shows a message, then a coroutine hides the message and
 * mask after WaitTimeCloseReminder seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.UI
{
    /// <summary>
    /// OBRORIO.OBRORIO_UIPhotoButtons
    /// 展示照片模块的全景模块的保存模块
    /// </summary>
    public class OBRORIO_UIPhotoButtons : MonoBehaviour
    {
        #region UI

        //UI上侧按钮们 保存
        private GameObject ui_SaveCancel;
        /// <summary>
        /// Unity's overloaded == treats a destroyed object as null, so the lookup also reruns if
        /// the cached child has been destroyed; the other properties follow the same pattern.
        /// </summary>
        public GameObject UI_SaveCancel
        {
            get
            {
                if (ui_SaveCancel == null)
                {
                    ui_SaveCancel = this.gameObject.FindChild(OBRORIO_Path.UI_Photo_Buttons_SaveCancel);
                }
                return ui_SaveCancel;
            }
        }

        //UI上部消息框 保存
        private Text ui_SaveReminderInfo;
        public Text UI_SaveReminderInfo
        {
            get
            {
                if (ui_SaveReminderInfo == null)
                {
                    // The text is searched under the reminder object, so the first access also
                    // resolves UI_SaveReminder.
                    ui_SaveReminderInfo = UI_SaveReminder.FindChild<Text>("Info");
                }
                return ui_SaveReminderInfo;
            }
        }

        //UI上部消息框 保存
        private GameObject ui_SaveReminder;
        public GameObject UI_SaveReminder
        {
            get
            {
                if (ui_SaveReminder == null)
                {
                    ui_SaveReminder = this.gameObject.FindChild(OBRORIO_Path.UI_Photo_Buttons_SaveReminder);
                }
                return ui_SaveReminder;
            }
        }

        //UI按钮失效遮罩
        private GameObject ui_DisabledBtn;
        public GameObject UI_DisabledBtn
        {
            get
            {
                if (ui_DisabledBtn == null)
                {
                    ui_DisabledBtn = this.gameObject.FindChild(OBRORIO_Path.UI_Photo_Buttons_DisabledBtn);
                }
                return ui_DisabledBtn;
            }
        }

        //UI上部消息 图片指针,即:X/N
        private Text ui_ImageReminder;
        public Text UI_ImageReminder
        {
            get
            {
                if (ui_ImageReminder == null)
                {
                    ui_ImageReminder = this.gameObject.FindChild<Text>(OBRORIO_Path.UI_Photo_Buttons_ImageReminder);
                }
                return ui_ImageReminder;
            }
        }

        //UI加载图标
        private Image ui_LoadIAnimaton;
        public Image UI_LoadIAnimaton
        {
            get
            {
                if (ui_LoadIAnimaton == null)
                {
                    ui_LoadIAnimaton = this.gameObject.FindChild<Image>(OBRORIO_Path.UI_Photo_LoadIAnimaton);
                }
                return ui_LoadIAnimaton;
            }
        }

        #endregion UI

        /// <summary>
        /// Runs every time the object is enabled, so the panel always reopens with save controls,
        /// message and mask hidden.
        /// </summary>
        private void OnEnable()
        {
            CloseButtons();
        }

        //保存图片成功
        //保存图片成功,并关闭上部消息
        public void ShowSaveReminder(string _info)
        {
            // The reminder itself is only made visible in the coroutine's first step.
            UI_SaveCancel.SetActive(false);
            UI_SaveReminderInfo.text = _info;
            StartCoroutine(CloseSaveReminder());
        }

        //关闭保存消息
        public float WaitTimeCloseReminder = 3;
        float timer = 0;

        IEnumerator CloseSaveReminder()
        {
            UI_SaveReminder.SetActive(true);
            // The timer is a field shared by every running CloseSaveReminder, and each start
            // resets it to zero.
            timer = 0;
            while (true)
            {
                timer += Time.unscaledDeltaTime;
                if (timer >= WaitTimeCloseReminder)
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }

            UI_SaveReminder.SetActive(false);
            // The mask shown by ShowSaveCancel is only cleared here, so the buttons stay blocked
            // until the message closes.
            UI_DisabledBtn.SetActive(false);
        }

        //显示保存取消按钮
        public void ShowSaveCancel()
        {
            UI_SaveCancel.SetActive(true);
            UI_SaveReminder.SetActive(false);
            UI_DisabledBtn.SetActive(true);
        }

        //关闭所有关于保存的信息
        public void CloseButtons()
        {
            UI_SaveCancel.SetActive(false);
            UI_SaveReminder.SetActive(false);
            UI_DisabledBtn.SetActive(false);
        }

        //更新当前观看情况
        public void UpdataCurret(int _current,int _count)
        {
            // For example, 2 and 10 give "2/10"; the values are not range-checked.
            UI_ImageReminder.text = string.Concat(_current, "/", _count);
        }

        //激活加载图标
        public void ActiveLoadImageAnimaton(bool _active, Sprite _thumb)
        {
            // The sprite is replaced on every call, including calls that hide the icon.
            UI_LoadIAnimaton.sprite = _thumb;
            UI_LoadIAnimaton.gameObject.SetActive(_active);
        }
    }
}
