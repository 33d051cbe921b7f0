/*
 * Parses an external settings message into seven string fields and exposes them through static
 * read-only properties. Three inputs are accepted: one string of ';'-separated "Key:Value"
 * entries, an array of such entries, or a JSON object read by JsonUtility. Each parse fills a
 * fresh ExternalMes and replaces the shared static instance only when every entry succeeds. After
 * a successful replacement it raises OnExternalCall, and Log returns the current values as
 * indented JSON.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JDSystem.ExternalMes
{
    public class _JDExternalMesMgr_S
    {
        [System.Serializable]
        class ExternalMes
        {
            public string syName;
            public string syNumber;
            public string runtimeMode;
            public string userUnitName;
            public string userName;
            public string userType;
            public string userPassword;

            /// <summary>
            /// Static, so all instances share it; it is built on the first non-empty entry and maps
            /// each accepted key, matched case-sensitively, to a field index from 0 to 6.
            /// </summary>
            static Dictionary<string, int> orderDictionary;

            /// <summary>
            /// Applies one "Key:Value" entry to this instance and returns false for a null entry, a
            /// wrong number of ':' parts or an unknown key.
            /// </summary>
            public bool ParseOrder(string str)
            {
                if (null == str)
                {
                    Debug.Log("Argument is null");
                    return false;
                }

                // An empty entry, such as the one Split yields after a trailing ';', is skipped
                // and counts as success.
                if (str == string.Empty)
                    return true;

                // For example "UserType:admin" splits into ["UserType", "admin"] and sets userType
                // to "admin"; "UserType:" sets an empty value, while a value containing ':' gives
                // three parts and is rejected.
                string[] orderString = str.Split(':');
                if (orderString.Length != 2)
                {
                    Debug.Log("Invalid order format");
                    return false;
                }

                string key = orderString[0];
                if (null == key)
                {
                    Debug.Log("잘못된 Order 값이 전달되었습니다. : " + orderString[0]);
                    return false;
                }

                if (null == orderDictionary)
                {
                    orderDictionary = new Dictionary<string, int>(7);

                    orderDictionary.Add("SYName", 0);
                    orderDictionary.Add("SYNumber", 1);
                    orderDictionary.Add("RuntimeMode", 2);
                    orderDictionary.Add("UserUnitName", 3);
                    orderDictionary.Add("UserName", 4);
                    orderDictionary.Add("UserType", 5);
                    orderDictionary.Add("UserPassword", 6);
                }

                int order;
                if (!orderDictionary.TryGetValue(key, out order))
                {
                    Debug.Log("잘못된 Order 값이 전달되었습니다. : " + orderString[0]);
                    return false;
                }

                switch (order)
                {
                    case 0:
                        syName = orderString[1];
                        break;
                    case 1:
                        syNumber = orderString[1];
                        break;
                    case 2:
                        runtimeMode = orderString[1];
                        break;
                    case 3:
                        userUnitName = orderString[1];
                        break;
                    case 4:
                        userName = orderString[1];
                        break;
                    case 5:
                        userType = orderString[1];
                        break;
                    case 6:
                        userPassword = orderString[1];
                        break;
                }

                return true;
            }

            public override string ToString()
            {
                // JsonUtility writes the public fields, and true makes the output indented.
                return JsonUtility.ToJson(this, true);
            }
        }

        /// <summary>
        /// All fields stay null until a parse succeeds; the static properties below read through
        /// whichever instance is current.
        /// </summary>
        static ExternalMes _externalMes = new ExternalMes();

        public static string SyName { get { return _externalMes.syName; } }
        public static string SyNumber { get { return _externalMes.syNumber; } }
        public static string RuntimeMode { get { return _externalMes.runtimeMode; } }
        public static string UserUnitName { get { return _externalMes.userUnitName; } }
        public static string UserName { get { return _externalMes.userName; } }
        public static string UserType { get { return _externalMes.userType; } }
        public static string UserPassword { get { return _externalMes.userPassword; } }

        public delegate void GetExternalMes();
        /// <summary>
        /// Raised after each successful replacement by any of the three parse methods, once the new
        /// values are readable.
        /// </summary>
        public static event GetExternalMes OnExternalCall = null;

        public static void ParseExternalMes(string strMes)
        {
            if (null == strMes)
            {
                Debug.Log("Argument is null");
                return;
            }

            if (strMes == string.Empty)
            {
                Debug.Log("ExternalMes is empty");
                return;
            }

            // Parsing into a new instance means a failure partway through leaves the published
            // values untouched.
            ExternalMes externalMes = new ExternalMes();
            string[] strArray = strMes.Split(';');

            for (int index = 0; index < strArray.Length; ++index)
            {
                // The first bad entry aborts the whole message without publishing or raising the
                // event.
                if (!externalMes.ParseOrder(strArray[index]))
                    return;
            }

            // Keys missing from the message are null in the new instance, because earlier values
            // are not carried over.
            _externalMes = externalMes;

            if (OnExternalCall != null)
                OnExternalCall();
        }

        /// <summary>
        /// There is no empty check here: an empty array publishes an all-null instance and raises
        /// the event, while a null element fails ParseOrder and aborts.
        /// </summary>
        public static void ParseExternalMes(string[] strArray)
        {
            if (null == strArray)
            {
                Debug.Log("ParseExternalMes Failed");
                return;
            }

            ExternalMes externalMes = new ExternalMes();

            for (int index = 0; index < strArray.Length; ++index)
            {
                if (!externalMes.ParseOrder(strArray[index]))
                    return;
            }

            _externalMes = externalMes;

            if (OnExternalCall != null)
                OnExternalCall();
        }

        public static void ParseExternalMes_Json(string strMes)
        {
            try
            {
                // JSON keys must match the field names such as syName, not the keys ParseOrder
                // accepts; malformed JSON and exceptions thrown by event handlers are both caught
                // and logged.
                ExternalMes externalMes = JsonUtility.FromJson<ExternalMes>(strMes);
                if (null == externalMes)
                {
                    Debug.Log("ParseExternalMes Failed");
                    return;
                }

                _externalMes = externalMes;
                if (OnExternalCall != null)
                    OnExternalCall();
            }
            catch (System.Exception)
            {
                Debug.Log("ParseExternalMes Failed");
            }
        }

        public static string Log()
        {
            return _externalMes.ToString();
        }
    }
}
