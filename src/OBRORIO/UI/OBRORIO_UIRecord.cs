/*
 * Exit panel that records the lesson before the application quits. Awake checks the user's
 * permission once. On enable, the panel shows the class rating, or a quit prompt when the
 * permission is missing, and it flags the server info as blank screen while enabled. Each quit
 * action stores the chosen QuitType. Save then writes the rating data from QuitData and a separate
 * quit-type record to files, and the action calls Application.Quit.
 */
using UnityEngine;
using OBRORIO;
using OBRORIO.UI;
using DALMEVIA.Jurisdiction;
using DALMEVIA.Files;
namespace OBRORIO.UI
{
    public class OBRORIO_UIRecord : OBRORIO_UIPanel
    {
        /// <summary>
        /// Saved as its int value (QuitList 0, QuitLogin 1, ImmediatelyQuit 2), so reordering the
        /// members changes what is written.
        /// </summary>
        public enum QuitType
        {
            /// <summary>
            /// 退出列表
            /// </summary>
            QuitList,
            /// <summary>
            /// 退出登录
            /// </summary>
            QuitLogin,
            /// <summary>
            /// 立即退出
            /// </summary>
            ImmediatelyQuit
        }

        private GameObject quitTarget;
        /// <summary>
        /// 退课
        /// </summary>
        public GameObject QuitTarget
        {
            get
            {
                if (quitTarget == null)
                {
                    quitTarget = OBRORIO_Kit.FindChild(this.gameObject, OBRORIO_Path.UI_Record_Quit);
                }
                return quitTarget;
            }
        }

        private GameObject msbQuit;
        /// <summary>
        /// 权限不足 退出
        /// </summary>
        public GameObject MBSQuit
        {
            get
            {
                if (msbQuit == null)
                {
                    msbQuit = OBRORIO_Kit.FindChild(this.gameObject, OBRORIO_Path.UI_Record_MBSQuit);
                }
                return msbQuit;
            }
        }

        private OBRORIO_UIClassRegister uiClassRegister;
        /// <summary>
        /// 课堂评级
        /// </summary>
        public OBRORIO_UIClassRegister UIClassRegister
        {
            get
            {
                if (uiClassRegister == null)
                {
                    // Found by path under this panel. It stays null and is searched again if the
                    // lookup fails.
                    uiClassRegister = OBRORIO_Kit.FindChild<OBRORIO_UIClassRegister>(this.gameObject, OBRORIO_Path.UI_Record_ClassRegister);
                }
                return uiClassRegister;
            }
        }

        private OBRORIO_Data classRegister;
        /// <summary>
        /// 退出数据
        /// </summary>
        public OBRORIO_Data QuitData
        {
            get
            {
                // Every read rebuilds the data from the current Quit value and UI state, so the
                // result reflects the latest choice.
                RefreshClassRegister();
                return classRegister;
            }
        }

        private QuitType Quit;
        private bool IsMBS;
        private void Awake()
        {
            // Unity runs Awake before the first OnEnable, so the permission is known when the
            // panel is shown. It is not checked again later.
            IsMBS = JurisdictionManage.instans.IsJurisdiction(JurisdictionData.KeTangJiLu);
        }
        private void OnEnable()
        {
            if (!IsMBS)
            {
                // Without permission, the rating is hidden and only the quit prompt is offered.
                UIClassRegister.gameObject.SetActive(false);
                MBSQuit.SetActive(true);
            }
            else
            {
                Refresh();
            }
            // Raised while the panel is active and cleared in OnDisable.
            this.UIManager.ServerInfo.IsBlankScreen = true;
        }
        private void OnDisable()
        {
            this.UIManager.ServerInfo.IsBlankScreen = false;
        }
        public override void Refresh()
        {
            if (MBSQuit)
            {
                MBSQuit.SetActive(false);
            }
            UIClassRegister.Refresh();
        }
        private void RefreshClassRegister()
        {
            if (classRegister == null)
            {
                classRegister = new OBRORIO_Data();
            }
            // An immediate quit records only the quit type into the shared data object and skips
            // the lesson details.
            if (Quit == QuitType.ImmediatelyQuit)
            {
                classRegister.SetInt(OBRORIO_Path.Save_QuitType, (int)Quit);
                return;
            }
            classRegister.SetString(OBRORIO_Path.Save_Appraise_BundleIdentifier, OBRORIO_Utility.L_ProjectName);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_LessonName, this.UIManager.ServerInfo.LessonName);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_Teacher, this.UIManager.ServerInfo.TeacherName);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_GradeName, this.UIManager.ServerInfo.GradeName);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_ClassName, this.UIManager.ServerInfo.ClassName);
            // The star count and the chosen and custom appraisal texts are read from the rating
            // panel at save time.
            classRegister.SetInt(OBRORIO_Path.Save_Appraise_StarCount, UIClassRegister.StarCount);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_Title, UIClassRegister.UIAppraise.Appraise);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_AppraiseInfo, UIClassRegister.CustomAppraise.text);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_StartTime, OBRORIO_Utility.L_StartTime);
            classRegister.SetString(OBRORIO_Path.Save_Appraise_EndTime, OBRORIO_Utility.L_CurrentTime);
            classRegister.SetInt(OBRORIO_Path.Save_Appraise_TeacherID, -1);
        }

        /// <summary>
        /// 显示退出课堂
        /// </summary>
        public void ShowQuit()
        {
            if (QuitTarget)
            {
                QuitTarget.SetActive(true);
            }
        }

        /// <summary>
        /// 返回励学助手
        /// </summary>
        public void ReturnToMain()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// 退出列表
        /// </summary>
        public void QuitList()
        {
            // Quit must be set before Save, because QuitData uses it to decide what to record.
            Quit = QuitType.QuitList;
            Save();
            Application.Quit();
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public void QuitLogin()
        {
            Quit = QuitType.QuitLogin;
            Save();
            Application.Quit();
        }

        /// <summary>
        /// 立即退出
        /// </summary>
        public void ImmediatelyQuit()
        {
            ApplictionQuit(QuitType.ImmediatelyQuit);
        }
        /// <summary>
        /// 应用程序退出
        /// </summary>
        /// <param name="_quit"></param>
        public void ApplictionQuit(QuitType _quit)
        {
            Quit = _quit;
            Save();
            Application.Quit();
            // Application.Quit does not end this method, so the log still runs. In the Unity
            // editor, the quit call is ignored.
            Debug.Log("退出程序");
        }
        private void Save()
        {
            // Reading QuitData refreshes the record, which is written under a current-time prefix.
            // The quit type then goes into its own small record at the quit-info path.
            DALMEVIA.Files.MyFileSystem.WriteFile(OBRORIO_Path.Save_EstimatePath, OBRORIO_Utility.L_CurrentTime + "-->", this.QuitData.GetData().ToString(), false);
            OBRORIO_Data data = new OBRORIO_Data();
            data.SetInt(OBRORIO_Path.Save_QuitType, (int)Quit);
            DALMEVIA.Files.MyFileSystem.WriteFile(OBRORIO_Path.Save_QuitInfoPath, "QuitInfo", data.GetData().ToString(), false);
        }
    }
}
