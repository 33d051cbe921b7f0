/*
 * Shared pause overlay with a 3D text label. Show and Hide keep a counter, so several callers can
 * pause at the same time. The overlay stays active until every Show has been matched by a Hide.
 */
using UnityEngine;

public class PauseCanvas : Baidu.VR.Singleton2<PauseCanvas>
{
	public TextMesh  mText;
	private int      showFlag;

	public void Awake()
	{
		var inst = Baidu.VR.Singleton2<PauseCanvas>.Instance;
	}

	public void Start()
	{
		SetFontTexture();
		// Show may have run before Start, so the object is hidden only when no Show is still
		// outstanding.
		if (showFlag <= 0)
		{
			gameObject.SetActive(false);
		}
	}

	public void Show()
	{
		showFlag++;
		if (showFlag == 1)
		{
			gameObject.SetActive(true);
		}
	}

	public void Hide()
	{
		showFlag--;
		if (showFlag == 0)
		{
			gameObject.SetActive(false);
		}
	}

	public void SetFontTexture()
	{
		// Copies the font's texture onto the renderer's own material. It returns early if any link
		// in that chain is missing.
		if (mText == null) return;
		if (mText.font == null) return;

		var material = mText.font.material;
		if (material == null) return;

		if (material.mainTexture == null) return;

		var renderer = mText.GetComponent<MeshRenderer>();
		if (renderer == null) return;

		var newMat = renderer.material;
		if (newMat == null) return;

		newMat.mainTexture = material.mainTexture;
	}

	public void SetText(string text)
	{
		if (mText != null)
		{
			mText.text = text;
		}
	}
}
