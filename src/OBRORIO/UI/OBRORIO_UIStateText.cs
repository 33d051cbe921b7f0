/*
 * Fills a class status panel with two kinds of text: the server's class name and headcounts, and
 * one selected client's ID, name, student number and online state. Each Text reference comes from
 * the inspector or, if it is missing, is found by a child path under this object and cached.
 * Server info is read through the parent OBRORIO_UIState's UIManager. Refresh(target) redraws the
 * header first, then stores the target and redraws the client lines.
 */
namespace OBRORIO.UI
{
    using OBRORIO.Attribute;
    using UI;
    using UnityEngine;

    public class OBRORIO_UIStateText : MonoBehaviour
    {
        #region - Value -

        [OBRORIO_GetSet("UIState")]
        [SerializeField]
        private OBRORIO_UIState uiState;
        [OBRORIO_GetSet("ClassName")]
        [SerializeField]
        private UnityEngine.UI.Text className;
        [OBRORIO_GetSet("OnLineCount")]
        [SerializeField]
        private UnityEngine.UI.Text onLineCount;
        [OBRORIO_GetSet("OffLineCount")]
        [SerializeField]
        private UnityEngine.UI.Text offLineCount;
        [OBRORIO_GetSet("IDAndName")]
        [SerializeField]
        private UnityEngine.UI.Text idAndName;
        [OBRORIO_GetSet("StudentNo")]
        [SerializeField]
        private UnityEngine.UI.Text studentNo;
        [OBRORIO_GetSet("IsOnLine")]
        [SerializeField]
        private UnityEngine.UI.Text isOnLine;

        /// <summary>
        /// The client whose details the panel shows. Refresh does not change it when passed null,
        /// so a null call leaves the client lines as they were.
        /// </summary>
        private OBRORIO_ClientData Current;
        #endregion

        #region - Func -

        /// <summary>
        /// When the serialized reference is empty, this finds the nearest parent OBRORIO_UIState
        /// and caches it; it stays null if there is no such parent.
        /// </summary>
        public OBRORIO_UIState UIState
        {
            get
            {
                if (!uiState)
                    uiState = OBRORIO_Kit.FindParent<OBRORIO_UIState>(gameObject);

                return uiState;
            }
            set
            {
                uiState = value;
            }
        }

        /// <summary>
        /// Like the other Text properties, this getter looks up the child at its OBRORIO_Path entry
        /// and caches it when the reference is unset. Unity's object null check also treats a
        /// destroyed Text as missing and triggers a new lookup.
        /// </summary>
        public UnityEngine.UI.Text ClassName
        {
            get
            {
                if (!className)
                    className = OBRORIO_Kit.FindChild<UnityEngine.UI.Text>(gameObject, OBRORIO_Path.UI_State_ClassName);

                return className;
            }
            set
            {
                className = value;
            }
        }

        public UnityEngine.UI.Text OnLineCount
        {
            get
            {
                if (!onLineCount)
                    onLineCount = OBRORIO_Kit.FindChild<UnityEngine.UI.Text>(gameObject, OBRORIO_Path.UI_State_OnLineCount);

                return onLineCount;
            }
            set
            {
                onLineCount = value;
            }
        }

        public UnityEngine.UI.Text OffLineCount
        {
            get
            {
                if (!offLineCount)
                    offLineCount = OBRORIO_Kit.FindChild<UnityEngine.UI.Text>(gameObject, OBRORIO_Path.UI_State_OffLineCount);

                return offLineCount;
            }
            set
            {
                offLineCount = value;
            }
        }

        public UnityEngine.UI.Text IDAndName
        {
            get
            {
                if (!idAndName)
                    idAndName = OBRORIO_Kit.FindChild<UnityEngine.UI.Text>(gameObject, OBRORIO_Path.UI_State_ClientIDAndName);

                return idAndName;
            }
            set
            {
                idAndName = value;
            }
        }

        public UnityEngine.UI.Text StudentNo
        {
            get
            {
                if (!studentNo)
                    studentNo = OBRORIO_Kit.FindChild<UnityEngine.UI.Text>(gameObject, OBRORIO_Path.UI_State_StudentNo);

                return studentNo;
            }
            set
            {
                studentNo = value;
            }
        }

        public UnityEngine.UI.Text IsOnLine
        {
            get
            {
                if (!isOnLine)
                    isOnLine = OBRORIO_Kit.FindChild<UnityEngine.UI.Text>(gameObject, OBRORIO_Path.UI_State_IsOnline);

                return isOnLine;
            }
            set
            {
                isOnLine = value;
            }
        }

        /// <summary>
        /// The header lines depend only on the server, so they are redrawn before the null check.
        /// They stay current even when no client is given.
        /// </summary>
        public void Refresh(OBRORIO_ClientData _target)
        {
            RefreshState();

            if (_target == null)
            {
                return;
            }

            Current = _target;

            Refresh();
        }

        /// <summary>
        /// Rewrites the class label and both headcounts from the server info, and does nothing when
        /// no OBRORIO_UIState parent is found.
        /// </summary>
        private void RefreshState()
        {
            if (UIState)
            {
                // For example, GradeName "G1" and ClassName "3" give the label 班级 [G1 3].
                ClassName.text = "班级 [" + UIState.UIManager.ServerInfo.GradeName + " " + UIState.UIManager.ServerInfo.ClassName + "]";
                OnLineCount.text = "在线人数 [" + UIState.UIManager.ServerInfo.OnLineCount.ToString() + "]";
                OffLineCount.text  = "离线人数 [" + UIState.UIManager.ServerInfo.OffLineCount.ToString() + "]";
            }
        }

        /// <summary>
        /// Draws the client lines from Current. It leaves them untouched when there is no UIState
        /// parent or no current client.
        /// </summary>
        private void Refresh()
        {
            if (UIState)
            {
                if (Current)
                {
                    // ID 12 with ClientName "A" gives "12 A". The student number line below shows
                    // the same ID again.
                    IDAndName.text = Current.ClientInfo.ID.ToString() + " " + Current.ClientInfo.ClientName;
                    StudentNo.text = "学号 " + Current.ClientInfo.ID.ToString();
                    // IsOnLine chooses between the two fixed online and offline status texts.
                    if (Current.ClientInfo.IsOnLine)
                    {
                        IsOnLine.text = "状态 在线";
                    }
                    else
                    {
                        IsOnLine.text = "状态 离线";
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }
        #endregion
    }
}
