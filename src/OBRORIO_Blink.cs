/*
 * Fades one UI Image on a shared component between OriginColor and TargetColor, then runs queued
 * callbacks. Static calls reach the instance, set the start colour, end colour and duration, queue
 * a callback and raise the run flag. Update then lerps the colour each frame and, once the timer
 * passes the duration, clears the flag and invokes the queue.
 */
#region Using Declarations
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#endregion

public class OBRORIO_Blink : MonoBehaviour
{
	#region Serialize Fields
	[SerializeField]
	protected Color TargetColor;
	[SerializeField]
	protected float EffectDuration;
	#endregion

	#region Private Fields
	private Image changeImage;
	private bool isRun = false; //特效结束判定
	#endregion

	#region Protected Fields
	protected Color OriginColor;
	protected List<Action> ActionList = new List<Action>();
	protected Color StartColor;
	protected Color EndColor;
	#endregion

	#region Static Field
	private static OBRORIO_Blink ins;
	/// <summary>
	/// Seconds into the running fade; it is reset to zero only when a fade completes.
	/// </summary>
	private float timer;
	#endregion

	#region Public Properties
	/// <summary>
	/// Finds the Image on this GameObject, or adds a transparent one that ignores raycasts so the
	/// overlay does not block clicks.
	/// </summary>
	public Image ChangeImage {
		get {
			if (changeImage == null) {
				changeImage = gameObject.GetComponent<Image>();
				if (changeImage == null) {
					changeImage = gameObject.AddComponent<Image>();
					changeImage.color = new Color(0f, 0f, 0f, 0f);
					changeImage.raycastTarget = false;
				}
			}
			return changeImage;
		}
		set {
			changeImage = value;
		}
	}
	public bool IsRun { get => isRun; }
	#endregion

	#region Protected Properties
	/// <summary>
	/// Returns the cached instance, or else the first one found in the scene, which is then cached.
	/// </summary>
	protected static OBRORIO_Blink Ins { get => ins ? ins : ins = FindObjectOfType<OBRORIO_Blink>(); }
	#endregion

	#region Unity Messages
	void Awake()
	{
		if( Ins != this ) { ins = this; }
		ChangeImage.color = OriginColor;
	}
	#endregion

	private void Update()
	{
		if (!IsRun) { return; }
		// Example: EffectDuration 0.5 and timer 0.25 give the halfway colour; the else branch
		// snaps to EndColor so the fade ends exactly there.
		if (timer <= EffectDuration)
		{
			ChangeImage.color = Color.Lerp(StartColor, EndColor, timer / EffectDuration);
			if (ChangeImage.material)
				ChangeImage.material.color = ChangeImage.color;
			timer += Time.deltaTime;
		}
		else
		{
			ChangeImage.color = EndColor;
			if (ChangeImage.material)
				ChangeImage.material.color = ChangeImage.color;
			isRun = false;
			timer = 0f;
			if (ActionList != null)
				InvokAction(); //过场结束执行委托
		}
	}

	#region Instance Method
	private void InvokAction()
	{
		// The queue is copied and cleared before invoking, so callbacks that queue new fades, as
		// CloseOpenEye does, land in the fresh list instead of running now.
		Action[] actions = ActionList.ToArray();
		ActionList.Clear();
		for (int i = 0; i < actions.Length; i++)
		{
			if (actions[i] != null)
				actions[i].Invoke();
		}
		actions = null;
	}
	private void AddAction(Action _action)
	{
		ActionList.Add(_action);
	}
	#endregion

	#region Static Method
	public static void OpenEye(float _duration, Action _action)
	{
		// Mid-fade, the open starts from the colour on screen; otherwise it starts from
		// TargetColor.
		if (!Ins.IsRun) { Ins.StartColor = Ins.TargetColor; }
		else { Ins.StartColor = Ins.ChangeImage.color;}
		Ins.EffectDuration = _duration;
		Ins.EndColor = Ins.OriginColor;
		// Every callback queued before the fade ends runs when it ends.
		Ins.AddAction(_action);
		Ins.isRun = true;
	}
	public static void CloseEye(float _duration, Action _action)
	{
		if (Ins.IsRun) { Ins.StartColor = Ins.ChangeImage.color; }
		else { Ins.StartColor = Ins.OriginColor; }
		Ins.EffectDuration = _duration;
		Ins.EndColor = Ins.TargetColor;
		Ins.AddAction(_action);
		Ins.isRun = true;
	}
	public static void OpenEye(Action _action)
	{
		OpenEye(Ins.EffectDuration, _action);
	}
	public static void CloseEye(Action _action)
	{
		CloseEye(Ins.EffectDuration, _action);
	}
	public static void CloseOpenEye(Action _close, Action _open)
	{
		// Chaining the open onto the close callback starts it only after the close fade finishes.
		_close += () => OpenEye(_open);
		CloseEye(_close);
	}
	public static void CloseOpenEye(float _duration, Action _close, Action _open)
	{
		_close += () => OpenEye(_duration, _open);
		CloseEye(_duration, _close);
	}
	public static void CloseOpenEye(float _closeDuration, Action _close, float _openDuration, Action _open)
	{
		_close += () => OpenEye(_openDuration, _open);
		CloseEye(_closeDuration, _close);
	}
	#endregion

	/// <summary>
	/// Coroutine form of the fade, with a local timer and one direct callback.
	/// </summary>
	IEnumerator ChangeColor(Action _CallBack, Color startCol, Color endCol, float duration)
	{
		isRun = true;
		float time = 0;
		while (time <= duration)
		{
			ChangeImage.color = Color.Lerp(startCol, endCol, time / duration);
			if (ChangeImage.material)
			{
				ChangeImage.material.color = ChangeImage.color;
				Debug.Log(ChangeImage.material.color);
			}
			time += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		ChangeImage.color = endCol;
		isRun = false;
		if (_CallBack != null) _CallBack();
	}

	#region Unity Callback
	void OnDestroy()
	{
		// Clears the static cache so the next static call searches the scene again.
		ins = null;
	}
	#endregion
}
