/*
 * Drives a save dialog: Start caches a Text under the first child, and OK checks that text against
 * a list of substrings, then either shows a message box or passes the text plus a fixed suffix to
 * a RunOptics_S save call and destroys the dialog. Cancel only destroys the dialog. The input
 * handlers move the panel to y = 100 in its parent while editing and back to the origin
 * afterwards.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class WriteAsFile : MonoBehaviour
{
	private Text fileText;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Start must run before OK, because fileText is only set here; the lookup always starts
		// from the first child.
		fileText = base.transform.GetChild(0).Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570)).GetComponent<Text>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OK()
	{
		if (fileText.text == null)
		{
			return;
		}
		string text = fileText.text;
		// If any listed substring appears, the name is rejected with a message box, and nothing is
		// saved or destroyed, so the dialog stays open for another try.
		if (text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13826))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13832))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13838))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6964))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13844))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13850))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13856))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13862))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13868))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13874))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13880))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13886))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13892))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13898))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13904))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13698))
			|| text.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2262)))
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9610), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14758), 0, null);
			return;
		}
		GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8064)).GetComponent<RunOptics_S>().SaveToFileKernel(text + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14448));
		// The dialog is destroyed only after the save call returns, so an exception there leaves
		// it in place.
		Object.DestroyImmediate(base.gameObject);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Cancel()
	{
		Object.DestroyImmediate(base.gameObject);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputPointDown()
	{
		base.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0f, 100f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEndEdit()
	{
		base.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
	}
}
