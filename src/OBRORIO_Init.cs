/*
 * Runs a one-shot bootstrap of the tagged OBRORIO rig and notifies every callback queued through
 * Init once it finishes. Init queues the caller's callback in OnEnd and, unless a run is already
 * in progress, starts the chain BeforeInit, InitCamera, DA_CameraManager.Initiate, OnCameraReady,
 * AfterInit, AfterDInit. Along the way it registers a blank-screen check, builds a canvas under
 * the current camera with blink, screenshot and optional focus elements, and wraps a named child
 * of the rig in a new object carrying the OBRORIO_VRRotationSimulate, OBRORIO_Ray, OBRORIO_VRInput
 * and OBRORIO_Col components. All state is static, so a new run can start after each completion.
 */
#pragma warning disable 219
#pragma warning disable 162
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using OBRORIO;

public class OBRORIO_Init
{

	static List<GameObject> Items;
	/// <summary>
	/// Set by BeforeInit and read later by CreateOBRORIOCol, so the child search only works after
	/// BeforeInit has run in the same pass.
	/// </summary>
	static GameObject OBRORIO;
	static bool IsRunInit = false;
	/// <summary>
	/// Multicast queue of completion callbacks; every Init call adds to it, whether or not it
	/// starts a run.
	/// </summary>
	static System.Action OnEnd;
	/// <summary>
	/// These delegates are built once and reused, so each run hands the same instances to
	/// BeforeInit, DA_GL and DA_CameraManager.
	/// </summary>
	static System.Action initCameraAction;
	static System.Func<bool> IsBlankscreenCheck;
	static System.Action cameraReadyAction;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public OBRORIO_Init() {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Init( System.Action _end )
    {
		OnEnd += _end;
		// The callback is queued before this guard, so a caller arriving mid-run is notified at
		// the end of the current run: Init(a) then Init(b) before the camera is ready leaves OnEnd
		// = a + b, and both fire once.
		if(IsRunInit) {
			return;
		}
		IsRunInit = true;
		if(initCameraAction == null) {
			initCameraAction = InitCamera;
		}
		BeforeInit( initCameraAction );
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected static void BeforeInit( System.Action _ation )
	{
		OBRORIO = GameObject.FindGameObjectWithTag(OBRORIO_ID.Tag_OBRORIO);
		// GetChild needs the tagged object to have a first child that itself has a first child,
		// otherwise it throws before anything else happens.
		GameObject parentRay = OBRORIO.transform.GetChild(0).GetChild(0).gameObject;
		GameObject No_ItemsOBRORIO = OBRORIO.transform.GetChild(0).gameObject;
		if(No_ItemsOBRORIO == null) {
			GameObject child = new GameObject(("Scripts/Manager/AutoLo" + "C96") + "d/OBRORIO_Init.cs");
			child.transform.position = parentRay.transform.position;
			child.transform.SetParent(OBRORIO.transform);
			child.transform.SetAsFirstSibling();
			parentRay.transform.SetParent(child.transform);
		}
		// Here the action is InitCamera, so the camera setup always follows the child lookup.
		if(_ation != null) {
			_ation();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected static void AfterInit( System.Action _ation )
	{
		if(IsBlankscreenCheck == null) {
			IsBlankscreenCheck =
				delegate()
				{
					// Only the Client case consults ClientInfo.IsBlankScreen; Server, PlayerMode
					// and any other value report no blank screen.
					switch( global::OBRORIO.OBRORIO_Utility.L_UseType )
					{
					case global::OBRORIO.OBRORIO_Utility.UserType.Client:
						return global::OBRORIO.OBRORIO_Client.ClientInfo.IsBlankScreen;
					case global::OBRORIO.OBRORIO_Utility.UserType.Server:
						return false;
					case global::OBRORIO.OBRORIO_Utility.UserType.PlayerMode:
						return false;
					}
					return false;
				};
		}
		// Called on every run with the same cached delegate.
		DeviceAdaption.DA_GL.AddBlankscreenFunc( IsBlankscreenCheck );
		AfterDInit( _ation );
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void AfterDInit( System.Object _ation )
	{
		// The canvas and the collider wrapper are built before the callbacks fire, so callbacks
		// can rely on both.
		CreateDefaultCameraItem();
		CreateOBRORIOCol();
		// The guard and the queue are cleared before the callbacks run, so a callback may call Init
		// again and start a new run that notifies only the callbacks queued for it.
		IsRunInit = false;
		OnEnd = null;
		// _ation is the OnEnd value read in OnCameraReady; delegates are immutable, so clearing
		// the field above does not empty it.
		if(_ation != null) {
			((System.Action)_ation)();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void CreateDefaultCameraItem()
	{
		GameObject info_go = new GameObject(("Scripts/Manager/AutoLoa" + "C97") + "c/OBRORIO_Init.cs");
		Canvas info_canvas = info_go.AddComponent<Canvas>();
		info_go.AddComponent<UnityEngine.UI.CanvasScaler>();
		info_canvas.sortingOrder = 99;
		// Parenting with worldPositionStays false keeps the local values set below relative to the
		// current camera.
		info_go.transform.SetParent( DA_CameraManager.currentCamera.transform, false );
		info_go.transform.SetAsFirstSibling();
		info_canvas.worldCamera = DA_CameraManager.currentCamera.GetComponent<Camera>();
		RectTransform rt = info_canvas.GetComponent<RectTransform>();
		rt.anchoredPosition3D = new Vector3( 0, 0, 5 );
		rt.sizeDelta = new Vector2( 15, 15 );
		rt.anchorMin = Vector2.zero;
		rt.anchorMax = Vector2.zero;

		// The focus marker is optional and follows the manager's inspector setting, so a
		// OBRORIO_Manager must exist in the scene.
		if(OBRORIO_Manager.AutoCreate_VRVisualfocus) {
			GameObject mainVisualfocusManager_go = OBRORIO_Kit.Load_Gameobject( global::OBRORIO.OBRORIO_Path.R_VRVisualfocus );
			mainVisualfocusManager_go.name = ("Scripts/Manager/AutoLoad" + "T12") + "/OBRORIO_Init.cs";
			mainVisualfocusManager_go.transform.SetParent( info_canvas.transform, false );
			mainVisualfocusManager_go.AddComponent<global::OBRORIO.OBRORIO_VRVisualfocus>();
		}

		GameObject blink_go = new GameObject("");
		// The material is assigned right after AddComponent returns, so OBRORIO_Blink must already
		// expose a non-null ChangeImage by then.
		blink_go.AddComponent<OBRORIO_Blink>().ChangeImage.material = OBRORIO_Kit.Load_Material( global::OBRORIO.OBRORIO_Path.R_Eye );
		blink_go.transform.SetParent(info_canvas.transform, false);
		// The RectTransform lookup only works if adding OBRORIO_Blink brought one along; z sits
		// just past the near plane, e.g. nearClipPlane 0.3 gives 0.4.
		blink_go.GetComponent<RectTransform>().anchoredPosition3D = new Vector3( 0, 0, info_canvas.worldCamera.nearClipPlane+ 0.1f);

		GameObject pref = OBRORIO_Kit.Load_Gameobject( global::OBRORIO.OBRORIO_Path.R_ScreenshotTitle );
		pref.name = ("Scripts/Manager/AutoLoad" + "w98") + "/OBRORIO_Init.cs";
		pref.AddComponent<OBRORIO_UIScreenshot>();
		pref.transform.SetParent( info_canvas.transform, false );
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void CreateOBRORIOCol()
	{
		// If no child of the rig has this name the method returns quietly and none of the input
		// components are created.
		GameObject child_go = OBRORIO_Kit.FindChild( OBRORIO, ("Scripts/Manager/AutoL" + "n39") + "oad/OBRORIO_Init.cs");
		if(child_go == null) {
			return;
		}
		GameObject root_go = new GameObject(("Scripts/Manager/AutoL" + "A39") + "oad/OBRORIO_Init.cs");
		// The new object takes the child's old parent and the child moves under it, inserting one
		// level between them.
		root_go.transform.SetParent( child_go.transform.parent );
		child_go.transform.SetParent( root_go.transform );
		root_go.AddComponent<global::OBRORIO.OBRORIO_VRRotationSimulate>();
		root_go.AddComponent<global::OBRORIO.OBRORIO_Ray>();
		root_go.AddComponent<global::OBRORIO.OBRORIO_VRInput>();
		root_go.AddComponent<global::OBRORIO.OBRORIO_Col>();
		child_go.GetComponent<global::OBRORIO.UI.OBRORIO_VRInputModule>();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void InitCamera()
	{
		GameObject root = GameObject.FindWithTag(OBRORIO_ID.Tag_OBRORIO).gameObject;
		if(cameraReadyAction == null) {
			cameraReadyAction = OnCameraReady;
		}
		// Nothing else in this class calls OnCameraReady, so if Initiate never invokes
		// cameraReadyAction the run never finishes, IsRunInit stays true and later Init calls only
		// queue callbacks.
		DA_CameraManager.Initiate( root, cameraReadyAction );
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void OnCameraReady()
	{
		Debug.Log("");
		// OnEnd is read at this moment, so it carries every callback queued up to the point the
		// camera became ready.
		AfterInit( OnEnd );
	}

}
