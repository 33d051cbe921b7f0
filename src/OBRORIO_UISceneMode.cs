using UnityEngine;
using System.Collections.Generic;
using OBRORIO;
using OBRORIO.UI;
using OBRORIO.Attribute;

// 场景模式
public class OBRORIO_UISceneMode : MonoBehaviour
{
	public OBRORIO_Button Freedom;
	public OBRORIO_Button Guidance;
	public OBRORIO_Button Click;

	private OBRORIO_UIMenu_Scene uiMenu_Scene;
	public OBRORIO_UIMenu_Scene UIMenu_Scene
	{
		get
		{
			if (uiMenu_Scene == null)
			{
				// Looked up from the parent chain once, then cached until the setter replaces it.
				uiMenu_Scene = OBRORIO_Kit.FindParent<OBRORIO_UIMenu_Scene>(gameObject);
			}

			return uiMenu_Scene;
		}

		set
		{
			uiMenu_Scene = value;
		}
	}

	[SerializeField, OBRORIO_GetSet("allReSceneMode")]
	private List<OBRORIO_ReSceneMode> _allReSceneMode;
	public List<OBRORIO_ReSceneMode> allReSceneMode
	{
		get
		{
			// The list is rebuilt when it is null or its size differs from the child count. Only
			// children carrying OBRORIO_ReSceneMode are added, so if any child lacks one the sizes
			// never match and the list is rebuilt on every read.
			if (_allReSceneMode == null || _allReSceneMode.Count != transform.childCount)
			{
				_allReSceneMode = new List<OBRORIO_ReSceneMode>();
				for (int index = 0; index < transform.childCount; index++)
				{
					Transform trans_Child = transform.GetChild(index);

					if (trans_Child)
					{
						OBRORIO_ReSceneMode reSceneMode = trans_Child.GetComponent<OBRORIO_ReSceneMode>();
						if (reSceneMode)
						{
							_allReSceneMode.Add(reSceneMode);
						}
					}
				}
			}

			return _allReSceneMode;
		}

		set
		{
			_allReSceneMode = value;
		}
	}

	public void OnLevelWasLoaded()
	{
		InitButton();
	}

	// 调用场景加载 销毁按钮事件 并重置所有场景模式对象
	public void OnLoadScene(string _loadTargetSceneName)
	{
		// 销毁Button点击事件
		DestroyButtonAction();
		// 场景 重置模式
		InvokAllReSceneMode(_loadTargetSceneName);
	}

	// 查找 SceneMode 根物体 
	private GameObject FindSceneMode()
	{
		if (OBRORIO_Kit.CheckScene())
		{
			UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
			string CurrentSceneName = scene.name;

			// The buttons live under a child named after the active scene. Nothing is found when
			// CheckScene fails.
			return OBRORIO_Kit.FindChild(gameObject, CurrentSceneName);
		}
		else
		{
			return null;
		}
	}

	// 初始化 Btn 注册菜单点击切换模式事件
	private void InitButton()
	{
		// 1. 首先寻找到Scene 根物体
		GameObject SceneModeRoot = FindSceneMode();
		// With no scene root, the button fields keep their earlier references, and UpdateModeUI
		// below still runs on them.
		if (SceneModeRoot)
		{
			// 自由
			Freedom = OBRORIO_Kit.FindChild<OBRORIO_Button>(SceneModeRoot, OBRORIO_Path.UI_SceneMode_Freedom);
			// 指引
			Guidance = OBRORIO_Kit.FindChild<OBRORIO_Button>(SceneModeRoot, OBRORIO_Path.UI_SceneMode_Guidance);
			// 点击
			Click = OBRORIO_Kit.FindChild<OBRORIO_Button>(SceneModeRoot, OBRORIO_Path.UI_SceneMode_Click);

			// 2. 判断 Freedom 是否被赋值
			if (Freedom)
			{
				// DestroyButtonAction removes these listeners. Keep both in step so a scene reload
				// does not stack duplicate handlers.
				Freedom.Event_Click.AddListener(OnFreedom);
			}

			// 3. 判断 Guidance 是否被赋值
			if (Guidance)
			{
				Guidance.Event_Click.AddListener(OnGuidance);
			}

			// 4. 判断 Click 是否被赋值
			if (Click)
			{
				Click.Event_Click.AddListener(OnClick);
			}
		}

		UpdateModeUI();
	}

	// 销毁所有Btn上绑定的事件
	private void DestroyButtonAction()
	{
		// 自由模式
		if (Freedom)
		{
			Freedom.Event_Click.RemoveListener(OnFreedom);
		}

		// 指引模式
		if (Guidance)
		{
			Guidance.Event_Click.RemoveListener(OnGuidance);
		}

		// 点击模式
		if (Click)
		{
			Click.Event_Click.RemoveListener(OnClick);
		}
	}

	// 调用重置场景
	private void InvokAllReSceneMode(string _loadTargetSceneName)
	{
		foreach (OBRORIO_ReSceneMode reSceneMode in allReSceneMode)
		{
			reSceneMode.LoadScene(_loadTargetSceneName);
		}
	}

	// 自由模式 Btn 事件
	private void OnFreedom()
	{
		UIMenu_Scene.UIManager.ServerInfo.CurrentSceneMode = OBRORIO.SceneMode.Freedom;
	}

	// 指引模式 Btn 事件
	private void OnGuidance()
	{
		UIMenu_Scene.UIManager.ServerInfo.CurrentSceneMode = OBRORIO.SceneMode.Guidance;
	}

	// 点击模式 Btn 事件
	private void OnClick()
	{
		UIMenu_Scene.UIManager.ServerInfo.CurrentSceneMode = OBRORIO.SceneMode.Click;
	}

	// 更新模式UI
	public void UpdateModeUI()
	{
		// Only the active mode's button is put into the Click state. The other buttons are not
		// changed here.
		switch (OBRORIO_Utility.L_SceneMode)
		{
			case SceneMode.Freedom:
				{
					// Freedom 进程
					if (Freedom && Freedom.CurrentState != ButtonState.Click)
					{
						Freedom.CurrentState = ButtonState.Click;
					}
				}
				break;
			case SceneMode.Guidance:
				{
					// Guidance 进程
					if (Guidance && Guidance.CurrentState != ButtonState.Click)
					{
						Guidance.CurrentState = ButtonState.Click;
					}
				}
				break;
			case SceneMode.Click:
				{
					// Click 进程
					if (Click && Click.CurrentState != ButtonState.Click)
					{
						Click.CurrentState = ButtonState.Click;
					}
				}
				break;
			default:
				break;
		}
	}

	// 改变场景模式 传入一个场景模式;
	public void OnChangeSceneMode(SceneMode _sceneMode)
	{
		// 1. 更新本地 Btn 
		Invoke("UpdateModeUI", Time.unscaledDeltaTime);

		// 2. 关闭服务端监听
		OBRORIO_Server.ServerInfo.IsMonitor = false;
	}
}
