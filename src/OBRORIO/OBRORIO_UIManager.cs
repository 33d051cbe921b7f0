/*
 * Keeps one manager that finds every OBRORIO_UIPanel under its GameObject, including inactive
 * ones, and passes server and control events on to each of them. Awake subscribes handlers to
 * static events on OBRORIO_CSBase and OBRORIO_Server, hides all UI, and starts a coroutine. That
 * coroutine waits for OBRORIO_StartIEM.IsInit, then initialises the panels and shows the start UI.
 * Panels are found by GameObject name, compared with OBRORIO_UIScript constants, so showing,
 * hiding and lookups all depend on those names. Thumbnail and image loads go straight through to
 * OBRORIO_Server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using OBRORIO;
using OBRORIO.NetWork;

namespace OBRORIO
{
    namespace UI
    {
        public class OBRORIO_UIManager : MonoBehaviour
        {
            /// <summary>
            /// Set in Awake to whichever instance woke most recently; there is no check for an
            /// earlier instance, so a second manager replaces the first as Ins.
            /// </summary>
            static OBRORIO_UIManager ins;
            /// <summary>
            /// 获取IEL_UIManager
            /// </summary>
            public static OBRORIO_UIManager Ins
            {
                get
                {
                    return ins;
                }
            }

            /// <summary>
            /// 获取服务器信息
            /// </summary>
            public OBRORIO_ServerInfo ServerInfo
            {
                get
                {
                    // Read from the static server info on every access, so it already reflects the
                    // ReSetInfo call made in OnLevelWasLoaded.
                    return OBRORIO_Server.ServerInfo;
                }
            }

            /// <summary>
            /// 退出界面总计时器
            /// </summary>
            public float QuitTimer = 100;

            /// <summary>
            /// UI_Base
            /// </summary>
            [HideInInspector] public GameObject UIBase = null;
            /// <summary>
            /// UI面板数组
            /// </summary>
            private OBRORIO_UIPanel[] UIPanels = { };

            /// <summary>
            /// 获取所有连接并且登录成功的学生信息
            /// </summary>
            /// <returns></returns>
            public Dictionary<int, OBRORIO_ClientInfo> GetClassStudents()
            {
                // The dictionary comes straight from OBRORIO_Server.GetAllClient, keyed by int;
                // the manager keeps no copy of its own.
                return OBRORIO_Server.GetAllClient();
            }

            #region Unity周期函数
            void Awake()
            {
                ins = this;
                // Passing true also collects panels on inactive children. This matters because
                // CloseAllUI deactivates them right afterwards and later name lookups must still
                // find them. The array is filled only here, so panels added later are never
                // reached.
                UIPanels = GetComponentsInChildren<OBRORIO_UIPanel>(true);
                // The null checks in CloseAllUI and ShowStartUI allow UIBase to be missing.
                UIBase = OBRORIO_Kit.FindChild(gameObject, OBRORIO_Path.UI_Base);

                // These are static events, so they outlive this component; each handler below
                // forwards the call to every panel in UIPanels order.
                OBRORIO_CSBase.OnLoadScene += OnLoadScene;

                OBRORIO_Server.OnClientLogin += OnClientLogin;
                OBRORIO_Server.OnClientOffLine += OnClientOffLine;
                OBRORIO_CSBase.OnOpen_Monitor += OnMonitorEnter;
                OBRORIO_CSBase.OnClose_Monitor += OnMonitorExit;

                OBRORIO_CSBase.OnOpen_BlankScreen += OnOpenBlankScreen;
                OBRORIO_CSBase.OnClose_BlankScreen += OnCloseBlankScreen;
                OBRORIO_CSBase.OnOpen_Screenshot += OnOpenScreenshot;
                OBRORIO_CSBase.OnClose_Screenshot += OnCloseScreenshot;

                OBRORIO_CSBase.OnChangeSceneMode += OnChangeSceneMode;

                // Everything starts hidden, so no panel shows while OnInit is still waiting for
                // IsInit.
                CloseAllUI();
                StartCoroutine(OnInit());
            }

            /// <summary>
            /// Waits one frame at a time until OBRORIO_StartIEM.IsInit is true, then gives each
            /// panel its manager reference before calling its OnInit. If IsInit never becomes true,
            /// no panel is initialised and the start UI never shows.
            /// </summary>
            public IEnumerator OnInit()
            {
                while (!OBRORIO_StartIEM.IsInit)
                {
                    yield return new WaitForEndOfFrame();
                }

                for (int i = 0; i < UIPanels.Length; i++)
                {
                    // UIManager is assigned before OnInit, so a panel's own OnInit can already use
                    // its manager.
                    UIPanels[i].UIManager = this;
                    UIPanels[i].OnInit();
                }
                // Shows UI_Base together with the UI_Main and UI_Menu_Scene panels.
                ShowStartUI();
            }

            /// <summary>
            /// Does nothing unless OBRORIO_Kit.CheckScene passes. Otherwise the start UI is shown
            /// again and server info is reset before panels get their own scene-load call.
            /// </summary>
            public void OnLevelWasLoaded(int level)
            {
                if (!OBRORIO_Kit.CheckScene())
                {
                    return;
                }

                ShowStartUI();
                // The reset happens before the loop, so each panel's OnLevelWasLoaded sees the
                // server info already reset.
                OBRORIO_Server.ServerInfo.ReSetInfo();

                for (int i = 0; i < UIPanels.Length; i++)
                {
                    UIPanels[i].OnLevelWasLoaded();
                }
            }
            #endregion

            #region IEM事件
            /// <summary>
            /// 有人登录的时候调用
            /// </summary>
            /// <param name="_info"></param>
            private void OnClientLogin(OBRORIO_ClientInfo _info)
            {
                for (int i = 0; i < UIPanels.Length; i++)
                {
                    UIPanels[i].OnClientLogin(_info);
                }
            }

            /// <summary>
            /// 有人掉线的时候调用
            /// </summary>
            /// <param name="_info"></param>
            private void OnClientOffLine(OBRORIO_ClientInfo _info)
            {
                for (int i = 0; i < UIPanels.Length; i++)
                {
                    UIPanels[i].OnClientOffLine(_info);
                }
            }

            /// <summary>
            /// 进入监控界面时调用
            /// </summary>
            private void OnMonitorEnter()
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnMonitorEnter();
                }
            }

            /// <summary>
            /// 退出监控界面时调用
            /// </summary>
            private void OnMonitorExit()
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnMonitorExit();
                }
            }

            /// <summary>
            /// 开启黑屏
            /// </summary>
            private void OnOpenBlankScreen()
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnOpenBlankScreen();
                }
            }

            /// <summary>
            /// 关闭黑屏
            /// </summary>
            private void OnCloseBlankScreen()
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnCloseBlankScreen();
                }
            }

            /// <summary>
            /// 打开截屏
            /// </summary>
            private void OnOpenScreenshot()
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnOpenScreenshot();
                }
            }

            /// <summary>
            /// 关闭截屏
            /// </summary>
            private void OnCloseScreenshot()
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnCloseScreenshot();
                }
            }

            /// <summary>
            /// 切换模式
            /// </summary>
            /// <param name="_mode"></param>
            private void OnChangeSceneMode(SceneMode _mode)
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    UIPanels[j].OnChangeSceneMode(_mode);
                }
            }

            /// <summary>
            /// 加载场景时调用，通知所有面板后关闭所有UI
            /// </summary>
            private void OnLoadScene(string _loadTargetSceneName)
            {
                for (int j = 0; j < UIPanels.Length; j++)
                {
                    // Unity's overloaded bool test skips panels whose objects have been destroyed,
                    // for example during a scene change.
                    if (UIPanels[j])
                    {
                        UIPanels[j].OnLoadScene(_loadTargetSceneName);
                    }
                }

                // Panels are notified before they are hidden, so each OnLoadScene runs while its
                // panel is still in its current state.
                CloseAllUI();
            }
            #endregion

            #region 公共函数
            /// <summary>
            /// 关闭所有UI
            /// </summary>
            public void CloseAllUI()
            {
                // Panels are hidden first, then UIBase, whose active state is separate from the
                // panels'.
                SetActiveAllUI(false);
                if (UIBase)
                {
                    UIBase.SetActive(false);
                }
            }

            /// <summary>
            /// 显示初始化需要的UI，根据不同的需求显示不同的应用
            /// </summary>
            public void ShowStartUI()
            {
                if (UIBase)
                {
                    UIBase.SetActive(true);
                }

                // A panel shows only if its GameObject name exactly matches the constant, case
                // included; a renamed panel stays hidden without any error.
                SetActiveUI(true, OBRORIO_UIScript.UI_Main);
                SetActiveUI(true, OBRORIO_UIScript.UI_Menu_Scene);
            }

            /// <summary>
            /// 设置所有UI按钮的状态
            /// </summary>
            /// <param name="_active"></param>
            public void SetActiveAllUI(bool _active)
            {
                for (int i = 0; i < UIPanels.Length; i++)
                {
                    if (!UIPanels[i])
                        continue;

                    UIPanels[i].gameObject.SetActive(_active);
                }
            }

            /// <summary>
            /// 设置某个UI的状态
            /// </summary>
            public void SetActiveUI(bool _active, string _name)
            {
                for (int i = 0; i < UIPanels.Length; i++)
                {
                    if (!UIPanels[i])
                        continue;

                    // Every panel with a matching name is changed, not only the first; FindScript,
                    // by contrast, returns only the first match.
                    if (UIPanels[i].name.Equals(_name))
                    {
                        UIPanels[i].gameObject.SetActive(_active);
                    }
                }
            }

            /// <summary>
            /// 设置问题提示
            /// 失去连接 / 正在连接服务器...
            /// </summary>
            public void SetTitle_Prompt(bool _active, string _info)
            {
                // A direct cast: an exception is thrown if the UI_Main panel is not a
                // OBRORIO_UIMain. A missing panel just leaves the prompt unchanged.
                OBRORIO_UIMain _main = (OBRORIO_UIMain)FindScript(OBRORIO_UIScript.UI_Main);

                // FindScript returns null when no panel has that name, and the Unity bool test
                // then skips the call.
                if (_main)
                {
                    _main.SetTitle_Prompt(_active, _info);
                }
            }

            /// <summary>
            /// 查找面板
            /// </summary>
            /// <param name="_script"></param>
            /// <returns></returns>
            public OBRORIO_UIPanel FindScript(string _script)
            {
                for (int i = 0; i < UIPanels.Length; i++)
                {
                    if (!UIPanels[i])
                        continue;

                    if (UIPanels[i].name.Equals(_script))
                    {
                        return UIPanels[i];
                    }
                }

                return null;
            }

            /// <summary>
            /// 启动一个线程不停的连接发送请求是否有图片
            /// </summary>
            /// <param name="_ip"></param>
            public void StartLoadThumbs(string _ip, System.Action<OBRORIO_Data> _callback)
            {
                // The manager keeps no state for this request; the callback is passed to
                // OBRORIO_Server unchanged.
                OBRORIO_Server.StartLoadThumbs(_ip, _callback);
            }

            /// <summary>
            /// 发送一个图片链接请求
            /// </summary>
            /// <param name="_ip"></param>
            /// <param name="_name">图片名称</param>
            public void StartLoadImage(string _ip, string _name, System.Action<string, string, bool> _callback)
            {
                // The manager tracks nothing here either; OBRORIO_Server receives the ip, image
                // name and callback as given.
                OBRORIO_Server.StartLoadImage(_ip, _name, _callback);
            }
            #endregion
        }
    }
}
