using UnityEngine;

using HighlightingSystem;


///<summary>Controller for highlighter component</summary>
public class CSHighlighterController : MonoBehaviour
{
	protected global::HighlightingSystem.Highlighter h;

	///<summary>Init value for highlighter</summary>
	void Awake()
	{
		h = GetComponent<global::HighlightingSystem.Highlighter>();
		// Adds one when missing, so Start can use h without a null check.
		if (h == null)
			h = gameObject.AddComponent<Highlighter>();
	}

	///<summary>Start Function for init highlighter state</summary>
	void Start()
	{
		// Flashes red between zero and full alpha.
		h.FlashingOn(new Color(1f, 0.0f, 0f, 0f), new Color(1f, 0.0f, 0f, 1f), 3f);
	}
}
