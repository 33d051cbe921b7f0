/*
 * Connects a VR client to a session server and then follows the server's choice of scene. Awake
 * publishes the singleton and survives scene loads. Update runs a small state machine in
 * mNetProxyStatus, and only while Lab3D.isUnlocked and Lab3D.isNetPassed hold. From Init it wakes
 * the network proxy once, with handlers set for connect and fast login. A connect result either
 * starts login or retries, and a fast-login result applies per-scene physics and loads the scene
 * the server named. Once logging in, Update ticks the network proxy every frame.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using Msg;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace VRClient
{
	public class VRClientProxy : MonoBehaviour
	{
		/// <summary>
		/// Stages of the connection; Update reads this and the callbacks advance it.
		/// </summary>
		public enum NetProxyStatus
		{
			Init,
			Connecting,
			Logining,
			FastLogining,
			Connected,
			GameOver
		}

		private class ServerConfig
		{
			public string server_url;
		}

		[Header("客户端配置")]
		public ClientUnit mClient;
		private float preSyncPosTime;
		private string devicePath;
		private string mDeviceId;
		private bool wakeupSucess;
		private float delayTimer;
		private bool needWakeup;
		[HideInInspector]
		public bool tcpOwnerIsConnecting;
		[HideInInspector]
		public NetProxyStatus mNetProxyStatus;
		/// <summary>
		/// Seconds gathered while in FastLogining, checked against a one-second retry interval.
		/// </summary>
		private float LoginTimer;
		public static VRClientProxy Instance {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Awake()
		{
			Instance = this;
			QuestionUtil.Init();
			VRContentUtil.Init();
			// Keeps this object and its connection alive when loadSceneAsync replaces the active
			// scene.
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterBody(Transform root, Transform head, Transform lHand = null, Transform rHand = null)
		{
			mClient.Root = root;
			mClient.Head = head;
			mClient.LeftHand = lHand;
			mClient.RightHand = rHand;
			mClient.CaptureCamera.position = head.position;
			mClient.CaptureCamera.rotation = head.rotation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Start()
		{
			// Only client type 0 sets devicePath; for the others it stays null, File.Exists then
			// returns false, and the fallback device id is used.
			if (mClient.clientType != 0)
			{
				return;
			}
			devicePath = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163424);
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				devicePath = Application.streamingAssetsPath + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163506);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDestroy()
		{
			// Set before closing, so a failed connect reported afterwards is only logged by
			// OnConnectCallback rather than reconnecting.
			mNetProxyStatus = NetProxyStatus.GameOver;
			VRClientNetProxy.Instance.Close();
		}

		public string ServerIp {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WakeUpClientNetProxy()
		{
			string deviceId = string.Empty;
			if (File.Exists(devicePath))
			{
				deviceId = File.ReadAllText(devicePath).Trim();
			}
			else
			{
				deviceId = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163494);
			}
			string serverIp = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163540);
			// Default port, kept whenever the Android config is missing or its port part cannot be
			// read.
			int port = 3070;
			// Handlers are attached before Wakeup so that no result from the connection can arrive
			// unhandled.
			VRClientNetProxy.Instance.ConnectedCallback = OnConnectCallback;
			VRClientNetProxy.Instance.FastLoginCallback = OnFastLoginCallback;
			VRClientNetProxy.Instance.GetClientPosInfoListCallback = OnGetClientPosListOver;
			if (Application.platform == RuntimePlatform.Android)
			{
				string configPath = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163566);
				if (File.Exists(configPath))
				{
					try
					{
						string json = File.ReadAllText(configPath);
						ServerConfig serverConfig = JsonUtility.FromJson<ServerConfig>(json);
						// server_url is "host:port", so "myhost:4000" gives serverIp "myhost" and
						// port 4000. Without a colon, indexing [1] throws after serverIp has
						// already taken the whole string, and port stays 3070.
						serverIp = serverConfig.server_url.Split(new char[1] { ':' })[0];
						port = int.Parse(serverConfig.server_url.Split(new char[1] { ':' })[1]);
					}
					catch (Exception ex)
					{
						Debug.LogError((object)(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163642) + ex.Message + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163678) + ex.StackTrace));
					}
				}
				else
				{
					Debug.LogError((object)JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163710));
					serverIp = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163540);
				}
			}
			else
			{
				serverIp = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49446);
			}
			mDeviceId = deviceId;
			ServerIp = serverIp;
			VRClientNetProxy.Instance.Wakeup(false, deviceId, serverIp, port);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void TryFastLogin()
		{
			Debug.Log((object)JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163744));
			// The answer comes back through OnFastLoginCallback.
			VRClientNetProxy.Instance.SendCheckUserStateReq(mDeviceId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFastLoginCallback(NetUserInfo netUserInfo, string targetScene)
		{
			if (netUserInfo == null)
			{
				// A null user means the check failed, so the timer restarts and Update retries a
				// full second later.
				LoginTimer = 0f;
				return;
			}
			mClient.ClientNetUserId = (int)netUserInfo.UserId;
			Debug.Log((object)(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163794) + netUserInfo.UserId + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163854) + targetScene));
			ChangeScene(targetScene);
			mNetProxyStatus = NetProxyStatus.Connected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeScene(string targetScene)
		{
			// Physics settings are global and persist across scene loads, so each branch below
			// sets only what its scenes need. The last branch restores the common values for every
			// other name, including an empty one.
			if (!Lab3D.isUnlocked || !Lab3D.isNetPassed)
			{
				return;
			}
			if (targetScene == "phy_zenvano_098" || targetScene == "phy_zenvano_100" || targetScene == "phy_zenvano_101")
			{
				Physics.bounceThreshold = 0f;
				Physics.sleepThreshold = 0f;
				Physics.defaultContactOffset = 0.0001f;
				Physics.defaultSolverIterations = 7;
			}
			else if (targetScene == "phy_zenvano_078" || targetScene == "phy_zenvano_079")
			{
				Physics.sleepThreshold = 0f;
			}
			else if (targetScene == "phy_zenvano_017" || targetScene == "phy_zenvano_107")
			{
				Physics.defaultContactOffset = 0.0001f;
			}
			else
			{
				Physics.bounceThreshold = 0.0001f;
				Physics.sleepThreshold = 0.005f;
				Physics.defaultContactOffset = 0.01f;
				Physics.defaultSolverIterations = 3;
			}
			// The empty check comes after the physics settings, so an empty target still resets
			// physics but loads nothing.
			if (string.IsNullOrEmpty(targetScene))
			{
				Debug.Log((object)JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163876));
				return;
			}
			StartCoroutine(loadSceneAsync(targetScene));
		}

		private IEnumerator loadSceneAsync(string sceneName)
		{
			// A null operation means Unity could not start the load, and the coroutine simply
			// ends.
			AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
			if (operation == null)
			{
				yield break;
			}
			while (!operation.isDone)
			{
				// Progress stops near 0.9 until activation is allowed, so at 0.9 the loading is
				// done and only activation remains.
				if (operation.progress < 0.9f)
				{
					Debug.Log((object)(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163926) + sceneName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163942) + operation.progress));
				}
				else
				{
					Debug.Log((object)(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163926) + sceneName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163954)));
					operation.allowSceneActivation = true;
				}
				// Polls once per frame until the new scene is active.
				yield return null;
			}
		}

		/// <summary>
		/// Same flow as the name overload, but loads by build index.
		/// </summary>
		private IEnumerator loadSceneAsync(int sceneIndex)
		{
			AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);
			if (operation == null)
			{
				yield break;
			}
			while (!operation.isDone)
			{
				if (operation.progress < 0.9f)
				{
					Debug.Log((object)(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163926) + sceneIndex + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163942) + operation.progress));
				}
				else
				{
					Debug.Log((object)(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163926) + sceneIndex + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163954)));
					operation.allowSceneActivation = true;
				}
				yield return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGetClientPosListOver(SdkClientPosInfo[] clientPosList)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnConnectCallback(bool success)
		{
			// On success, login starts at once, and Update ticks the proxy while in Logining.
			if (success)
			{
				tcpOwnerIsConnecting = false;
				Instance.mNetProxyStatus = NetProxyStatus.Logining;
				VRClientNetProxy.Instance.Login();
			}
			else if (mNetProxyStatus == NetProxyStatus.GameOver)
			{
				Debug.Log((object)JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163904));
			}
			else
			{
				// Any other failure retries straight away by waking the proxy again with freshly
				// read settings.
				tcpOwnerIsConnecting = true;
				WakeUpClientNetProxy();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Update()
		{
			if (!Lab3D.isUnlocked || !Lab3D.isNetPassed)
			{
				return;
			}
			switch (mNetProxyStatus)
			{
			case NetProxyStatus.Init:
				// Moving to Connecting first makes this wakeup run only once, and further connects
				// come only from the callback retry.
				mNetProxyStatus = NetProxyStatus.Connecting;
				WakeUpClientNetProxy();
				break;
			case NetProxyStatus.Connecting:
				break;
			case NetProxyStatus.Logining:
				VRClientNetProxy.Instance.Tick();
				break;
			case NetProxyStatus.FastLogining:
				VRClientNetProxy.Instance.Tick();
				// Unscaled time keeps the one-second retry going even when Time.timeScale is 0. At
				// 90 frames per second, about 91 frames pass before a new fast-login request is
				// sent.
				LoginTimer += Time.unscaledDeltaTime;
				if (LoginTimer > 1f)
				{
					LoginTimer = 0f;
					TryFastLogin();
				}
				break;
			case NetProxyStatus.Connected:
				VRClientNetProxy.Instance.Tick();
				break;
			}
		}
	}
}
