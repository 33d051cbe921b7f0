/*
 * Turns a UI panel into a movable, resizable window that rescales itself when the shared Lab3D
 * scale changes. On Start it takes over the Lab3D.gmePanelControlDown slot and keeps the previous
 * occupant so that OnDisable can hand the slot back. Clicks inside its bounds set
 * Lab3D.isMouseCtrlButton. Each edge or corner handle calls PanelSizeControlDown once at press
 * time to snapshot the mouse, size and position. It then calls its drag method on every move,
 * which rebuilds size and position from that snapshot and clamps them to the min/max fields.
 * Cursor enter, exit and end-drag handlers swap the cursor image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public partial class _PanelShow_S : MonoBehaviour {
	public GameObject gmePanelTitle;

	// Use this for initialization
	void Awake () {
		// The four textures are loaded here rather than in Start so that they are ready before any
		// handle's enter event can call Cursor.SetCursor; a missing resource leaves the field
		// null, which SetCursor treats as the default cursor.
		cursorTexture1 = Resources.Load("Cursor1") as Texture2D;
		cursorTexture2 = Resources.Load("Cursor2") as Texture2D;
		cursorTexture3 = Resources.Load("Cursor3") as Texture2D;
		cursorTexture4 = Resources.Load("Cursor4") as Texture2D;


	}
	public GameObject gmeParent;
	// Use this for initialization
	void Start () {
		// Looks up the first child whose name begins with "PanelTitle" and keeps it in
		// gmePanelTitle.
		gmePanelTitle = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "PanelTitle");
		// The panel that was in front before this one is kept in gmeParent, so panels opened on
		// top of each other form a chain that OnDisable unwinds one link at a time.
		gmeParent = Lab3D.gmePanelControlDown;
		Lab3D.gmePanelControlDown = this.gameObject;
	
	}

	/// <summary>
	/// The hit test runs only once for each frame. Update sets this flag, and the next call to
	/// FixedUpdate, whether from Unity or from Update itself, consumes it.
	/// </summary>
	public bool isCanFixedUpdate = false;

	void FixedUpdate() {

		// Without this gate, Unity's physics step could run the test several times in one frame,
		// or not at all.
		if (!isCanFixedUpdate) {
			return;
		}
		// Clears the flag before the early returns so that the test cannot repeat before the next
		// Update.
		isCanFixedUpdate = false;

		// Only the frame in which the left button goes down counts; holding the button does
		// nothing.
		if (Input.GetMouseButtonDown (0) == false) {
			return;
		}

		Vector3 maMousePosition;

		RectTransform rt = this.gameObject.GetComponent<RectTransform> ();
		Vector3 v3 = this.gameObject.transform.lossyScale;

		maMousePosition = Input.mousePosition;

		// Compares the mouse with the panel's world-space bounds, which are its centre plus or
		// minus half the rect size times the lossy scale. Example: a centre x of 400, a width of
		// 200 and a scale of 1 accept x from 300 to 500.
		if (maMousePosition.x < this.gameObject.transform.position.x - rt.rect.width*v3.x/2) {
			return;
		}
		if (maMousePosition.x > this.gameObject.transform.position.x + rt.rect.width*v3.x/2) {
			return;
		}
		if (maMousePosition.y < this.gameObject.transform.position.y - rt.rect.height*v3.x/2) {
			return;
		}
		if (maMousePosition.y > this.gameObject.transform.position.y + rt.rect.height*v3.x/2) {
			return;
		}

		// Reached only for a fresh left click inside the panel.
		Lab3D.isMouseCtrlButton = true;

	}

	/// <summary>
	/// Size when the handle was pressed; PanelSizeControlDown writes this, and every drag method
	/// measures from it, so PanelSizeControlDown must run first.
	/// </summary>
	public float fOldWidth;
	public float fOldHeight;
	/// <summary>
	/// Resize limits in rect units. The lower bound is tested first, so if a minimum exceeds its
	/// maximum, the minimum is used.
	/// </summary>
	public float fMinWidth;
	public float fMinHeight;
	public float fMaxWidth;
	public float fMaxHeight;
	/// <summary>
	/// Loaded in Awake. 1 and 3 are the two diagonal cursors, 2 is the vertical one and 4 is the
	/// horizontal one, going by which handles use them.
	/// </summary>
	public Texture2D cursorTexture1;
	public Texture2D cursorTexture2;
	public Texture2D cursorTexture3;
	public Texture2D cursorTexture4;



	// Update is called once per frame
	void Update () {
	
		// While Lab3D.isReSized holds, the panel's scale is reset every frame to the ratio of the
		// base scale to the current scale. Example: a base of 1 and a scale of 2 give a local
		// scale of 0.5 on all three axes.
		if (Lab3D.isReSized) {
			

			this.gameObject.transform.localScale = new Vector3 (
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		} 

		// Runs the hit test first and only then re-arms the flag, so the test uses the flag left
		// by the previous Update.
		FixedUpdate ();
		isCanFixedUpdate = true;
	}

	void OnDisable(){
		// When this panel is disabled or destroyed, the panel that was in front before it becomes
		// the front one again, if this panel is still the front one.
		if (Lab3D.gmePanelControlDown == this.gameObject)
			Lab3D.gmePanelControlDown = gmeParent;
	}

	/// <summary>
	/// A press on the panel body brings it to the front by putting it in the shared slot, and also
	/// marks the click as handled by a control.
	/// </summary>
	public void OnMouseDown() {

		Lab3D.isPanelControlDown = true;
		Lab3D.gmePanelControlDown = this.gameObject;

		Lab3D.isMouseCtrlButton = true;
	}

	/// <summary>
	/// Only isPanelControlDown is cleared; the panel keeps its front position.
	/// </summary>
	public void OnMouseUp() {

		Lab3D.isPanelControlDown = false;
	}
	/// <summary>
	/// When hooked to an element's press event, this marks the click as taken by a control, just as
	/// the hit test does.
	/// </summary>
	public void NoMove() {
		Lab3D.isMouseCtrlButton = true;
	}
	/// <summary>
	/// Destroying the object also runs OnDisable, which hands the front slot back to gmeParent.
	/// </summary>
	public void OnClose() {
		Destroy (this.gameObject);
	}
	public void OnCancel() {
		Destroy (this.gameObject);
	}
	/// <summary>
	/// True from the first drag call until OnEndDrag; while it is set, PanelSizeControlCursorExit
	/// leaves the resize cursor in place even when the pointer slips off the handle.
	/// </summary>
	public bool isDraging;
	public void OnEndDrag() {
		isDraging = false;
		UnityEngine.Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);

	}
	/// <summary>
	/// Each handle's enter method picks a texture and a hotspot, the pixel of the image that acts
	/// as the pointer tip; the left and right handles share a texture but place its hotspot at
	/// different pixels.
	/// </summary>
	public void PanelSizeControlLeftEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture4, new Vector2 (64, 12), CursorMode.Auto);
	}
	public void PanelSizeControlRightEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture4, new Vector2 (45, 12), CursorMode.Auto);
	}
	public void PanelSizeControlTopEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture2, new Vector2 (12, 64), CursorMode.Auto);
	}
	public void PanelSizeControlBottomEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture2, new Vector2 (12, 45), CursorMode.Auto);
	}
	public void PanelSizeControlLTEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture1, new Vector2 (50, 50), CursorMode.Auto);
	}
	public void PanelSizeControlRTEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture3, new Vector2 (50, 50), CursorMode.Auto);
	}
	public void PanelSizeControlLBEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture3, new Vector2 (32, 32), CursorMode.Auto);
	}
	public void PanelSizeControlRBEnter() {
		UnityEngine.Cursor.SetCursor (cursorTexture1, new Vector2 (32, 32), CursorMode.Auto);
	}
	/// <summary>
	/// Restores the default cursor only when no resize is in progress.
	/// </summary>
	public void PanelSizeControlCursorExit() {
		if (!isDraging) {
			UnityEngine.Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);
		}
	}



	/// <summary>
	/// Must be called on the press of every handle before its drag method. The snapshot stays fixed
	/// for the whole drag, so each drag frame gives an absolute result rather than adding to the
	/// last frame's result.
	/// </summary>
	public void PanelSizeControlDown() {
		Lab3D.isMouseCtrlButton = true;

		v3MouseWhenDown = Input.mousePosition;

		fOldWidth = gameObject.GetComponent<RectTransform> ().rect.width;
		v3OldPosition = gameObject.transform.position;
		fOldHeight =  gameObject.GetComponent<RectTransform> ().rect.height;
	}

	/// <summary>
	/// Left edge: the width grows as the mouse moves left, and the centre moves by half the mouse
	/// delta so that the right edge stays put. Example: with an old width of 300, a scale of 1 and
	/// dx of -40, the width is 340 and the centre moves by -20. The old right edge was c+150, and
	/// the new one is c-20+170, which is also c+150.
	/// </summary>
	public void PanelSizeControlLeftDrag() {
		Vector3 v3;
		float fX;
		float fW;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		// The mouse delta is divided by the lossy scale to turn screen movement into rect units;
		// the height is written back unchanged.
		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / v3.x, gameObject.GetComponent<RectTransform> ().rect.height);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;

		// Half the world-space delta, because the width changes by the whole delta while only the
		// centre moves.
		fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMinWidth;

			// When clamped, the shift comes from the size change actually applied. Example: an old
			// width of 300 and a minimum of 200 give a shift of +50, so the right edge stays at
			// c+150.
			fX = (fOldWidth - fW) / 2 * v3.x;
		} else if (fW > fMaxWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMaxWidth;

			fX = (fOldWidth - fW) / 2 * v3.x;
		}

		// Position is always old position plus offset, never the current position plus offset,
		// which would add up drift across drag frames.
		gameObject.transform.position = v3OldPosition + new Vector3 (fX, 0, 0);
	}
	/// <summary>
	/// Mirrors the left-edge method: the width grows as the mouse moves right, and the centre moves
	/// by half the delta so that the left edge stays fixed; the clamped offsets flip sign for the
	/// same reason.
	/// </summary>
	public void PanelSizeControlRightDrag() {
		Vector3 v3;
		float fX;
		float fW;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / v3.x, gameObject.GetComponent<RectTransform> ().rect.height);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;

		fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMinWidth;

			fX = -(fOldWidth - fW) / 2 * v3.x;
		} else if (fW > fMaxWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMaxWidth;

			fX = -(fOldWidth - fW) / 2 * v3.x;
		}

		gameObject.transform.position = v3OldPosition + new Vector3 (fX, 0, 0);
	}
	/// <summary>
	/// Top edge: the height grows as the mouse moves up, and the centre rises by half the delta,
	/// which keeps the bottom edge fixed. On clamping, the centre moves back by half of the size
	/// change that did not take place.
	/// </summary>
	public void PanelSizeControlTopDrag() {
		Vector3 v3;
		float fH;
		float fY;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / v3.y);

		fH = gameObject.GetComponent<RectTransform> ().rect.height;

		fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

		if (fH < fMinHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
			fH = fMinHeight;

			fY = -(fOldHeight - fH) / 2 * v3.y;
		} else if (fH > fMaxHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
			fH = fMaxHeight;

			fY = -(fOldHeight - fH) / 2 * v3.y;
		}

		gameObject.transform.position = v3OldPosition + new Vector3 (0, fY, 0);
		
	}
	/// <summary>
	/// Bottom edge: the height grows as the mouse moves down, and the centre follows by half the
	/// delta so that the top edge stays fixed.
	/// </summary>
	public void PanelSizeControlBottomDrag() {
		Vector3 v3;
		float fW;
		float fH;
		float fY;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / v3.y);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;
		fH = gameObject.GetComponent<RectTransform> ().rect.height;

		// This method also raises the width to fMinWidth when it is below that value, but it has
		// no width maximum and does not move the panel sideways.
		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
		}

		fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

		if (fH < fMinHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
			fH = fMinHeight;

			// With an old height of 300 and a minimum of 200, the centre moves up 50 at a scale of
			// 1, so the top edge stays at c+150.
			fY = (fOldHeight - fH) / 2 * v3.y;
		} else if (fH > fMaxHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
			fH = fMaxHeight;

			fY = (fOldHeight - fH) / 2 * v3.y;
		}

		gameObject.transform.position = v3OldPosition + new Vector3 (0, fY, 0);
	}
	/// <summary>
	/// Combines the left-edge rule for width and x with the top-edge rule for height and y. The two
	/// axes are clamped independently, so one can stop at a limit while the other still follows the
	/// mouse.
	/// </summary>
	public void PanelSizeControlLT() {
		Vector3 v3;
		float fX;
		float fW;
		float fH;
		float fY;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / v3.x, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / v3.x);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;
		fH = gameObject.GetComponent<RectTransform> ().rect.height;

		fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMinWidth;

			fX = (fOldWidth - fW) / 2 * v3.x;
		} else if (fW > fMaxWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMaxWidth;

			fX = (fOldWidth - fW) / 2 * v3.x;
		}

		fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

		if (fH < fMinHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
			fH = fMinHeight;

			fY = -(fOldHeight - fH) / 2 * v3.x;
		} else if (fH > fMaxHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
			fH = fMaxHeight;

			fY = -(fOldHeight - fH) / 2 * v3.x;
		}

		gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);


	}
	/// <summary>
	/// Combines the left-edge rule with the bottom-edge rule, keeping the top-right corner in place
	/// while both axes stay within their limits.
	/// </summary>
	public void PanelSizeControlLB() {
		Vector3 v3;
		float fX;
		float fW;
		float fH;
		float fY;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / v3.x, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / v3.x);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;
		fH = gameObject.GetComponent<RectTransform> ().rect.height;

		fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMinWidth;

			fX = (fOldWidth - fW) / 2 * v3.x;
		} else if (fW > fMaxWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMaxWidth;

			fX = (fOldWidth - fW) / 2 * v3.x;
		}

		fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

		if (fH < fMinHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform> ().rect.width, fMinHeight);
			fH = fMinHeight;

			fY = (fOldHeight - fH) / 2 * v3.x;
		} else if (fH > fMaxHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			fH = fMaxHeight;

			fY = (fOldHeight - fH) / 2 * v3.x;
		}

		gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);




	}
	/// <summary>
	/// Combines the right-edge rule with the top-edge rule, keeping the bottom-left corner fixed.
	/// </summary>
	public void PanelSizeControlRT() {
		Vector3 v3;
		float fX;
		float fW;
		float fH;
		float fY;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / v3.x, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / v3.x);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;
		fH = gameObject.GetComponent<RectTransform> ().rect.height;

		fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMinWidth;

			fX = -(fOldWidth - fW) / 2 * v3.x;
		} else if (fW > fMaxWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMaxWidth;

			fX = -(fOldWidth - fW) / 2 * v3.x;
		}

		fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

		if (fH < fMinHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
			fH = fMinHeight;

			fY = -(fOldHeight - fH) / 2 * v3.x;
		} else if (fH > fMaxHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
			fH = fMaxHeight;

			fY = -(fOldHeight - fH) / 2 * v3.x;
		}

		gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);


	}
	/// <summary>
	/// Combines the right-edge rule with the bottom-edge rule, keeping the top-left corner fixed;
	/// like every other handle, it depends on the snapshot taken by PanelSizeControlDown.
	/// </summary>
	public void PanelSizeControlRB() {

		Vector3 v3;
		float fX;
		float fW;
		float fH;
		float fY;

		isDraging = true;

		v3 = gameObject.transform.lossyScale;

		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / v3.x, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / v3.x);

		fW = gameObject.GetComponent<RectTransform> ().rect.width;
		fH = gameObject.GetComponent<RectTransform> ().rect.height;

		fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

		if (fW < fMinWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMinWidth;

			fX = -(fOldWidth - fW) / 2 * v3.x;
		} else if (fW > fMaxWidth) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, gameObject.GetComponent<RectTransform> ().rect.height);
			fW = fMaxWidth;

			fX = -(fOldWidth - fW) / 2 * v3.x;
		}

		fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

		if (fH < fMinHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
			fH = fMinHeight;

			fY = (fOldHeight - fH) / 2 * v3.x;
		} else if (fH > fMaxHeight) {
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
			fH = fMaxHeight;

			fY = (fOldHeight - fH) / 2 * v3.x;
		}

		gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);

	}




}
