/*
 * Finds the Text under each state object of the button and writes captions into them. OnInit fills
 * only the references that are still null, so Text fields assigned in the Inspector are kept. Both
 * SetText overloads treat a set NormalText as a sign that lookup already succeeded. Otherwise they
 * rerun OnInit, which returns false when no OBRORIO_Button is on the GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.UI
{
    /// <summary>
    /// Sets one caption across the Text in each state object of the OBRORIO_Button on the same
    /// GameObject.
    /// </summary>
    public class OBRORIO_ButtonText : MonoBehaviour
    {
        /// <summary>
        /// OnInit overwrites this with GetComponent, so a value set in the Inspector is replaced by
        /// this GameObject's button, or by null.
        /// </summary>
        public OBRORIO_Button       button;
        public Text             NormalText;
        public Text             DownText;
        public Text             UpText;
        public Text             ClickText;
        public Text             DisabledText;

        /// <summary>
        /// Lookup runs at Awake. If the button only appears later, SetText retries it.
        /// </summary>
        void Awake() { OnInit(); }
		#region 初始化

		/// <summary>
		/// 初始化
		/// </summary>
		bool OnInit()
        {
            button = GetComponent<OBRORIO_Button>();
            if (button)
            {
                if (NormalText == null && button.Normal)
                {
                    // Requires at least one child. GetComponentInChildren also checks the state
                    // object itself, so a Text on it is found only when it has children.
                    if (button.Normal.transform.childCount > 0)
                    {
                        NormalText = button.Normal.GetComponentInChildren<Text>();
                    }
                }
                if (DownText == null && button.Down)
                {
                    if (button.Down.transform.childCount > 0)
                    {
                        DownText = button.Down.GetComponentInChildren<Text>();
                    }
                }
                if (UpText == null && button.Up)
                {
                    if (button.Up.transform.childCount > 0)
                    {
                        UpText = button.Up.GetComponentInChildren<Text>();
                    }
                }
                if (ClickText == null && button.Click)
                {
                    if (button.Click.transform.childCount > 0)
                    {
                        ClickText = button.Click.GetComponentInChildren<Text>();
                    }
                }
                if (DisabledText == null && button.Disabled)
                {
                    if (button.Disabled.transform.childCount > 0)
                    {
                        DisabledText = button.Disabled.GetComponentInChildren<Text>();
                    }
                }
                // True means the button was found, even if no Text was found.
                return true;
            }
            return false;
        }

        #endregion

        public bool SetText(string _text)
        {
            // While NormalText stays null, OnInit runs on every call and also retries any other
            // state whose Text is still null.
            if (NormalText || OnInit())
            {
                if (NormalText)
                {
                    NormalText.text = _text;
                }
                if (DownText)
                {
                    DownText.text = _text;
                }
                if (UpText)
                {
                    UpText.text = _text;
                }
                if (ClickText)
                {
                    ClickText.text = _text;
                }
                if (DisabledText)
                {
                    DisabledText.text = _text;
                }
                // Reports true even if only some, or none, of the Text fields exist.
                return true;
            }
            return false;
        }

        public bool SetText(ButtonState _state,string _text)
        {
            if (NormalText || OnInit())
            {
                // A missing Text for the requested state reports false. Monitor has no Text and
                // reports true without writing anything.
                switch (_state)
                {
                    case ButtonState.Normal:
                        if (NormalText)
                        {
                            NormalText.text = _text;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case ButtonState.Down:
                        if (DownText)
                        {
                            DownText.text = _text;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case ButtonState.Up:
                        if (UpText)
                        {
                            UpText.text = _text;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case ButtonState.Click:
                        if (ClickText)
                        {
                            ClickText.text = _text;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case ButtonState.Disabled:
                        if (DisabledText)
                        {
                            DisabledText.text = _text;
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case ButtonState.Monitor:
                        break;
                    default:
                        // Any value outside the listed states, such as an integer cast to
                        // ButtonState, throws.
                        throw new ArgumentOutOfRangeException("_state", _state, null);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
