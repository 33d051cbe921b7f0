/*
 * Makes a button on the same GameObject non-interactive while a blank-screen mask is shown, then
 * restores it. Awake subscribes to the static open and close events on OBRORIO_CSBase for the
 * server and client roles only, and OnDestroy removes those same subscriptions. Opening saves the
 * custom button's state before disabling both button kinds. Closing restores that saved state
 * unless it was Disabled.
 */
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.Mask
{
    /// <summary>
    /// 遮罩
    /// </summary>
    public class OBRORIO_BlankScreenMask : OBRORIO_NoSerialize
    {
        /// <summary>
        /// Either button component may be absent, and each handler checks each one before using it.
        /// </summary>
        private Button UnityButton;
        private UI.OBRORIO_ButtonBase OBRORIOButton;
        /// <summary>
        /// The custom button's state captured when the mask opens and read back when it closes.
        /// </summary>
        private UI.ButtonState TempState;

        private void Awake()
        {
            OBRORIO_Utility.UserType L_UseType = OBRORIO_Utility.L_UseType;
            switch (L_UseType)
            {
                // Server and client register in the same way; any other role never subscribes, so
                // the mask has no effect for it.
                case OBRORIO_Utility.UserType.Server: // 服务端 注册 打开遮罩 关闭遮罩
                    {
                        OBRORIO_CSBase.OnOpen_BlankScreen += OnOpen_BlankScreen;
                        OBRORIO_CSBase.OnClose_BlankScreen += OnClose_BlankScreen;
                    }
                    break;
                case OBRORIO_Utility.UserType.Client: // 客户端 注册 打开遮罩 关闭遮罩
                    {
                        OBRORIO_CSBase.OnOpen_BlankScreen += OnOpen_BlankScreen;
                        OBRORIO_CSBase.OnClose_BlankScreen += OnClose_BlankScreen;
                    }
                    break;
                default:
                    break;
            }

            if (UnityButton == null)
            {
                UnityButton = GetComponent<Button>();
            }

            if (OBRORIOButton == null)
            {
                OBRORIOButton = GetComponent<UI.OBRORIO_ButtonBase>();
            }
        }

        // 打开遮罩
        private void OnOpen_BlankScreen()
        {
            if (OBRORIOButton)
            {
                // Saving the state before disabling lets a button that was already Disabled stay
                // disabled when the mask closes.
                TempState = OBRORIOButton.CurrentState;
                OBRORIOButton.Interactable = false;
            }

            if (UnityButton)
            {
                UnityButton.interactable = false;
            }
        }

        // 关闭遮罩
        private void OnClose_BlankScreen()
        {
            if (OBRORIOButton)
            {
                if (TempState != UI.ButtonState.Disabled)
                {
                    OBRORIOButton.Interactable = true;
                    OBRORIOButton.CurrentState = TempState;
                }
                else
                {
                    OBRORIOButton.Interactable = false;
                }
            }

            if (UnityButton)
            {
                // The Unity button has no saved state, so it is re-enabled whenever it exists,
                // even if it was not interactable before the mask opened.
                UnityButton.interactable = true;
            }
        }

        private void OnDestroy()
        {
            // This must mirror the role switch in Awake so that exactly the handlers added there
            // are removed; otherwise the static events would keep invoking this destroyed
            // component.
            OBRORIO_Utility.UserType L_UseType = OBRORIO_Utility.L_UseType;
            switch (L_UseType)
            {
                case OBRORIO_Utility.UserType.Server: // 服务端 移除注册
                    {
                        OBRORIO_CSBase.OnOpen_BlankScreen -= OnOpen_BlankScreen;
                        OBRORIO_CSBase.OnClose_BlankScreen -= OnClose_BlankScreen;
                    }
                    break;
                case OBRORIO_Utility.UserType.Client: // 客户端 移除注册
                    {
                        OBRORIO_CSBase.OnOpen_BlankScreen -= OnOpen_BlankScreen;
                        OBRORIO_CSBase.OnClose_BlankScreen -= OnClose_BlankScreen;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
