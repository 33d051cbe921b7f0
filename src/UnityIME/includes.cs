/*
 * Enlarges keyboard buttons while the pointer hovers over them. It also provides helpers that list
 * an enum's values and pair a keyboard type with its GameObject.
 */
#region EventButton.cs
namespace UnityIME
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class EventButton: MonoBehaviour
                              , IPointerEnterHandler
                              , IPointerExitHandler
                              , IPointerClickHandler
    {
        /// <summary>
        /// Adds 0.2 to x and y on enter, and exit subtracts the same amount, so the size is
        /// restored only when enter and exit come in pairs.
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData)
        {
           transform.localScale += new Vector3(0.2f, 0.2f, 0f);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
        }

        /// <summary>
        /// Only objects with these two exact names undo the hover enlargement on click; every other
        /// button stays enlarged until the pointer exits.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (gameObject.name.Equals("Keyboard_EN_ENTER"))
                transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
            if (gameObject.name.Equals("Keyboard_KOR_ENTER"))
                transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
        }
    }
}
#endregion

#region KeyboardCommon.cs
namespace UnityIME
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public static class EnumUtil
    {
        /// <summary>
        /// Casts the array from Enum.GetValues to T, so T must be an enum type or the call throws.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return System.Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
    public class CKeyboard<T>
    {
        public T Type;
        public GameObject Keyboard;

        public CKeyboard(T type, GameObject go)
        {
            Type = type;
            Keyboard = go;
        }

        ~CKeyboard()
        {
            Keyboard = null;
        }

        /// <summary>
        /// Checks only the GameObject; with Unity's overloaded ==, a destroyed object also counts
        /// as null, and a null kb throws.
        /// </summary>
        public static bool ValidateKeyboard(CKeyboard<T> kb)
        {
            if (kb.Keyboard == null)
                return false;

            return true;
        }
    }
}
#endregion
