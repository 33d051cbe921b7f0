/*
 * Drives a blackboard panel that shows one section of the current scene's notes at a time, with a
 * scrollbar that moves the text by hand. Start sets the title, caches the note Text, its
 * RectTransform and the scrollbar, and hooks pointer down and up on each object in
 * list_AddMouseCtrl to set and clear Lab3D.isMouseCtrlButton. It then shows the first section
 * through Btn_blackboard. Btn_blackboard cuts a marked section out of the notes resource and
 * highlights the matching label, and Update keeps the text offset in step with the scrollbar each
 * frame. Update and Btn_blackboard both use fields that Start caches.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _CanvasBlackboard_S : MonoBehaviour
{
	public Text gmeNameOfShiYan;

	public GameObject gmeSYMD;

	public GameObject gmeSYYL;

	public GameObject gmeSYQC;

	public GameObject gmeSYBZ;

	public GameObject gmeSYJL;

	public GameObject gmeRawImageMask;

	public GameObject gmeTextNote;

	public GameObject gmeScrollBar;

	/// <summary>
	/// Cached in Start from gmeTextNote and shares its RectTransform with rectTransformTextNote.
	/// </summary>
	private Text noteText;

	private float scrollVValue1;

	private RectTransform rectTransformTextNote;

	/// <summary>
	/// Start gives each object here press and release triggers.
	/// </summary>
	public List<GameObject> list_AddMouseCtrl;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
		noteText = gmeTextNote.GetComponent<Text>();
		scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
		rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
		for (int i = 0; i < list_AddMouseCtrl.Count; i++)
		{
			AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
			AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
		}
		Btn_blackboard(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192272));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// For example, height 200 and preferredHeight 400 give ratio 0.5, so the scrollbar size is
		// 0.5; a value of 0.25 then shifts the text up by (400-200)*0.75 = 150.
		float height = noteText.GetComponent<RectTransform>().sizeDelta.y;
		float preferredHeight = noteText.preferredHeight;
		// The offset goes back to zero, so text that fits stays at the top; the branch below
		// overwrites it when scrolling is needed.
		rectTransformTextNote.anchoredPosition = new Vector3(0f, 0f, 0f);
		// A preferredHeight of 0 makes the ratio infinite or NaN, and both fail the test and take
		// the else branch.
		float ratio = height / preferredHeight;
		if (ratio <= 1f)
		{
			gmeScrollBar.SetActive(true);
			gmeScrollBar.GetComponent<Scrollbar>().size = ratio;
			noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (preferredHeight - height) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value));
		}
		else
		{
			// The text fits, so the scrollbar is filled, set to the top value and hidden.
			gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
			gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
			gmeScrollBar.SetActive(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Btn_blackboard(string strCurrent)
	{
		string startMark = null;
		string endMark = null;
		string title = null;
		// Each known key picks a start marker, end marker and title. Any other string leaves title
		// null, so the text keeps its content, but the layout refresh and label colours below
		// still run.
		if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192272))
		{
			startMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192298);
			endMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192326);
			title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192350);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192370))
		{
			startMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192382);
			endMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192410);
			title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192434);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192454))
		{
			startMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192466);
			endMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192494);
			title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192518);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192538))
		{
			startMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192550);
			endMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192578);
			title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192602);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192622))
		{
			startMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192634);
			endMark = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192662);
			title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192686);
		}
		if (title != null)
		{
			// Loads the resource named by Lab3D.currentSceneNotesName and turns it into a string
			// with ToString.
			string notes = Resources.Load(Lab3D.currentSceneNotesName).ToString();
			string firstSeparator = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192284);
			// Deletes the single character at each place the separator is found, and searches
			// again until none is left.
			int index = notes.IndexOf(firstSeparator);
			while (index != -1)
			{
				notes = string.Concat(notes.Substring(0, index), notes.Substring(index + 1, notes.Length - index - 1));
				index = notes.IndexOf(firstSeparator);
			}
			string secondSeparator = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192290);
			index = notes.IndexOf(secondSeparator);
			while (index != -1)
			{
				notes = string.Concat(notes.Substring(0, index), notes.Substring(index + 1, notes.Length - index - 1));
				index = notes.IndexOf(secondSeparator);
			}
			// Only the first match of each marker is used.
			int start = notes.IndexOf(startMark);
			int end = notes.IndexOf(endMark);
			if (start != -1)
			{
				// With start 20 and end 100, this takes 66 characters from index 33. It skips 13
				// characters after the start marker and stops one character before the end marker.
				noteText.text = string.Concat(title, notes.Substring(start + 13, end - start - 14));
			}
			else
			{
				// If the start marker is missing, only the title is shown.
				noteText.text = title;
			}
		}
		float height = noteText.GetComponent<RectTransform>().sizeDelta.y;
		float preferredHeight = noteText.preferredHeight;
		rectTransformTextNote.anchoredPosition = new Vector3(0f, 0f, 0f);
		float ratio = height / preferredHeight;
		if (ratio <= 1f)
		{
			gmeScrollBar.SetActive(true);
			gmeScrollBar.GetComponent<Scrollbar>().size = ratio;
			// Same layout step as Update, but here the offset is multiplied by 10; the next Update
			// recomputes it without that factor.
			noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (preferredHeight - height) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value) * 10f);
		}
		else
		{
			gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
			gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
			gmeScrollBar.SetActive(false);
		}
		// All five labels are dimmed to grey first, so only the one matching a known key is
		// brightened; an unknown key leaves all five dim.
		gmeSYMD.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
		gmeSYYL.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
		gmeSYQC.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
		gmeSYBZ.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
		gmeSYJL.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
		if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192272))
		{
			gmeSYMD.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192370))
		{
			gmeSYYL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192454))
		{
			gmeSYQC.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192538))
		{
			gmeSYBZ.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
		}
		else if (strCurrent == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192622))
		{
			gmeSYJL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void unfree()
	{
		Lab3D.mouseState = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnClick_CloseButton()
	{
		// Hides the whole panel, and Unity stops calling Update on it while it is inactive.
		base.gameObject.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
	{
		// Reuses an existing EventTrigger or adds one.
		EventTrigger eventTrigger = obj.GetComponent<EventTrigger>();
		if (eventTrigger == null)
		{
			eventTrigger = obj.AddComponent<EventTrigger>();
		}
		// An empty trigger list is swapped for a fresh one, and existing entries are kept, so
		// calling this again for the same object adds a second entry.
		if (eventTrigger.triggers.Count == 0)
		{
			eventTrigger.triggers = new List<EventTrigger.Entry>();
		}
		// Wraps the given action in a new delegate before registering it.
		UnityAction<BaseEventData> unityAction = action.Invoke;
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = eventID;
		entry.callback.AddListener(unityAction);
		eventTrigger.triggers.Add(entry);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
	{
		Lab3D.isMouseCtrlButton = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
	{
		Lab3D.isMouseCtrlButton = false;
	}
}
