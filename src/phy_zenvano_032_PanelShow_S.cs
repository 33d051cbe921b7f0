/*
 * Turns a UI panel into a resizable window tied to shared state in Lab3D: on start it records the
 * panel that was current and makes itself Lab3D.gmePanelControlDown, and OnDisable hands that role
 * back. Each frame, Update runs a one-shot check that sets Lab3D.isMouseCtrlButton when a press
 * lands inside the panel's screen rectangle, and it rescales the panel while Lab3D.isReSized is
 * set. Resizing runs in a fixed order. An Enter handler sets a cursor, then PanelSizeControlDown
 * snapshots the position, mouse point and size. Each drag handler rebuilds the size from the mouse
 * offset since that snapshot, clamps it and moves the centre by half the change. OnEndDrag then
 * clears the drag flag and the cursor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_032_PanelShow_S : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 v3MouseWhenDown;
	/// <summary>
	/// World position at the press. Each drag handler sets the position to this value plus an
	/// offset, so the shift never compounds across calls.
	/// </summary>
	Vector3 v3OldPosition;

	public GameObject gmePanelTitle;

	public GameObject gmeParent;

	public bool isCanFixedUpdate;        // 是否允许 FixedUpdate

	/// <summary>
	/// Rect size at the press. The drag handlers add the mouse offset to these values, or subtract
	/// it, after dividing by the lossy scale.
	/// </summary>
	public float fOldWidth;
	public float fOldHeight;

	/// <summary>
	/// Clamp bounds in rect units, compared against the rect read back after each resize; this file
	/// never assigns them.
	/// </summary>
	public float fMinWidth;
	public float fMinHeight;
	public float fMaxWidth;
	public float fMaxHeight;

	/// <summary>
	/// Cursor images for the resize handles, loaded in Awake and passed to Cursor.SetCursor by the
	/// Enter handlers.
	/// </summary>
	public Texture2D cursorTexture1;
	public Texture2D cursorTexture2;
	public Texture2D cursorTexture3;
	public Texture2D cursorTexture4;

	/// <summary>
	/// Set by every drag handler and cleared only by OnEndDrag. While it is set,
	/// PanelSizeControlCursorExit keeps the resize cursor, so the cursor does not flip back when
	/// the pointer slips off a handle in mid-drag.
	/// </summary>
	public bool isDraging = false;

	private void Awake()
	{
		// Resources.Load returns null when no asset exists at the path, and the as-cast also gives
		// null for a non-texture asset, so a missing file leaves the field null instead of
		// throwing.
		cursorTexture1 = Resources.Load("ViewU3D_010/Cursor/左上右下红圆弧") as Texture2D;
		cursorTexture2 = Resources.Load("ViewU3D_010/Cursor/上下双红箭头") as Texture2D;
		cursorTexture3 = Resources.Load("ViewU3D_010/Cursor/左上右下绿圆弧") as Texture2D;
		cursorTexture4 = Resources.Load("ViewU3D_010/Cursor/左右双红箭头") as Texture2D;
	}

	void Start()
	{
		gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ChildPanelControlDrag");

		// Saves the panel that was current before this one, then makes this one current. OnDisable
		// hands control back to the saved panel, so panels opened in turn form a chain.
		gmeParent = Lab3D.gmePanelControlDown;
		Lab3D.gmePanelControlDown = this.gameObject;
	}

	void FixedUpdate()
	{
		if (true)
		{
			// The flag lets the check run at most once between two Update calls, whether a physics
			// step or Update's own call reaches it first. Because it is cleared before the check,
			// a second physics step in the same frame skips it.
			if (isCanFixedUpdate)
			{
				isCanFixedUpdate = false;
				// GetMouseButtonDown is true only during the frame the button went down, so one
				// check per frame catches each press.
				if (Input.GetMouseButtonDown(0))
				{
					Vector3 mousePosition = Input.mousePosition;
					Vector3 mousePosLast = Input.mousePosition;
					Vector3 lossyScale = this.transform.lossyScale;
					float scaleX = lossyScale.x;
					RectTransform newRect = this.gameObject.GetComponent<RectTransform>();

					if (true)
					{
						// Treats transform.position as the panel centre in screen pixels and the
						// rect times lossyScale.x as its on-screen size. For example, centre x
						// 500, width 200 and scale 1 accept mouse x from 400 to 600. A press
						// inside sets the shared flag, and nothing here clears it.
						if (mousePosition.y <= this.transform.position.y + newRect.rect.height * scaleX / 2
						    && mousePosLast.x <= this.transform.position.x + newRect.rect.width * scaleX / 2
						    && mousePosition.y >= this.transform.position.y - newRect.rect.height * scaleX / 2
						    && mousePosition.x >= this.transform.position.x - newRect.rect.width * scaleX / 2)
						{
							//二维 鼠标按下后     是否处于  当前      的窗体上
							if (true)
							{
								Lab3D.isMouseCtrlButton = true;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Re-arms the one-shot mouse check in FixedUpdate every rendered frame, and runs it here in a
	/// frame without a physics step.
	/// </summary>
	void Update()
	{
		if (true)
		{
			{
				// Calling FixedUpdate before re-arming means the check here runs only if no
				// physics step used the flag this frame. Setting the flag afterwards arms the
				// first physics step of the next frame.
				FixedUpdate();
				isCanFixedUpdate = true;
			}

			// Applied on every frame while the flag is set, with base divided by current on all
			// three axes. For example, base 1 and PanelFormScale 2 give 0.5, so the panel shrinks
			// as the form scale grows. A PanelFormScale of zero gives an infinite scale.
			if (Lab3D.isReSized)
			{
				{
					this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
				}//为了适应FormScale的变化

			}
		}
	}

	void OnDisable()
	{
		// Restores the previous panel only if this one is still current, so disabling a panel that
		// a newer one has replaced leaves the newer one in place.
		if (Lab3D.gmePanelControlDown == this.gameObject)
			Lab3D.gmePanelControlDown = gmeParent;
	}

	public void OnMouseDown()
	{
		if (true)
		{
			// Clicking makes this panel current again even if it was not the last one opened,
			// while gmeParent keeps the panel recorded in Start.
			Lab3D.gmePanelControlDown = this.gameObject;
			Lab3D.isPanelControlDown = true;
			Lab3D.isMouseCtrlButton = true;
		}
	}

	public void OnMouseUp()
	{
		if (true)
		{
			// Only the pressed flag is cleared; the panel stays current and isMouseCtrlButton
			// stays set.
			Lab3D.isPanelControlDown = false;
		}
	}

	public void NoMove()
	{
		Lab3D.isMouseCtrlButton = true;
	}

	public void OnClose()
	{
		// Unity calls OnDisable on an active object being destroyed, so closing hands
		// Lab3D.gmePanelControlDown back to gmeParent. OnCancel behaves the same way.
		Destroy(this.gameObject);
	}

	public void OnCancel()
	{
		Destroy(this.gameObject);
	}


	public void OnEndDrag()
	{
		isDraging = false;
		// A null texture restores the default cursor.
		Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
	}


	public void PanelSizeControlLeftEnter()
	{
		// The hotspot is a pixel offset from the texture's top-left corner. The left and right
		// handles share one texture with different hotspots, and so do the top and bottom handles.
		Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
	}

	public void PanelSizeControlRightEnter()
	{
		Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
	}

	public void PanelSizeControlTopEnter()
	{
		Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
	}

	public void PanelSizeControlBottomEnter()
	{
		Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
	}

	public void PanelSizeControlLTEnter()
	{
		// Opposite corners share a texture: top-left and bottom-right use the first, top-right and
		// bottom-left the third.
		Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
	}

	public void PanelSizeControlRTEnter()
	{
		Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
	}

	public void PanelSizeControlLBEnter()
	{
		Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
	}

	public void PanelSizeControlRBEnter()
	{
		Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
	}

	public void PanelSizeControlCursorExit()
	{
		// Leaving a handle during a drag keeps the resize cursor; OnEndDrag resets it afterwards.
		if (!isDraging)
		{
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		}
	}

	/// <summary>
	/// Must run before any drag handler, because it snapshots the position, mouse point and rect
	/// size that every drag call measures from. Without it, the handlers work from the previous
	/// press or from default zeros.
	/// </summary>
	public void PanelSizeControlDown()
	{
		if (true)
		{
			{
				Lab3D.isMouseCtrlButton = true;
				if (true)
				{
					v3OldPosition = this.gameObject.transform.position;
				}
				v3MouseWhenDown = Input.mousePosition;

				{
					Rect newRect = this.gameObject.GetComponent<RectTransform>().rect;
					fOldWidth = newRect.width;
					fOldHeight = newRect.height;
				}
			}
		}

	}

	public void PanelSizeControlLeftDrag()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleX = lossyScale.x;
				// Left edge: moving the mouse right by dx narrows the width by dx/scale and shifts
				// the centre right by dx/2, so the right edge stays put, given the centre pivot
				// the hit test assumes. With width 400, scale 1 and dx 100, the width becomes 300,
				// the centre moves +50, and the right edge stays at old centre +200.
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / scaleX, this.gameObject.GetComponent<RectTransform>().rect.height); //宽度
				float newWidth;
				// Reads the rect back so the clamp checks the size that actually resulted.
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;
				float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;//加横向坐标
				// When the width is clamped, the offset is recomputed from the width change
				// instead of the mouse. With width 400, min 350 and dx 100, the width becomes 350
				// and the offset (400-350)/2 = 25, which keeps the right edge fixed.
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
					offsetX = (fOldWidth - newWidth) / 2 * scaleX;
				}
				else if (newWidth > fMaxWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMaxWidth;
					offsetX = (fOldWidth - newWidth) / 2 * scaleX;
				}
				this.gameObject.transform.position = v3OldPosition + new Vector3(offsetX, 0, 0);
			}
		}
	}

	public void PanelSizeControlRightDrag()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleX = lossyScale.x;
				// The right edge mirrors the left: the width grows by dx/scale and the centre
				// moves dx/2, so the left edge stays. Clamped offsets carry a minus sign; width
				// 400, min 350 and dx -100 give a width of 350 and an offset of -25.
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / scaleX, this.gameObject.GetComponent<RectTransform>().rect.height); //宽度
				float newWidth;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;
				float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;//加横向坐标
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
					offsetX = -(fOldWidth - newWidth) / 2 * scaleX;
				}
				else if (newWidth > fMaxWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMaxWidth;
					offsetX = -(fOldWidth - newWidth) / 2 * scaleX;
				}
				this.gameObject.transform.position = v3OldPosition + new Vector3(offsetX, 0, 0);
			}
		}
	}

	public void PanelSizeControlTopDrag()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleY = lossyScale.y;
				// Top edge: the height grows by dy/scaleY and the centre rises by dy/2, which
				// keeps the bottom edge in place. Clamping recomputes the offset from the height
				// change, with the same minus sign as the right edge.
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / scaleY);//加顶部
				float newHeight;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newHeight = oldRect.height;
				float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;//加纵向坐标
				if (newHeight < fMinHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
					newHeight = fMinHeight;
					offsetY = -(fOldHeight - newHeight) / 2 * scaleY;
				}
				else if (newHeight > fMaxHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
					newHeight = fMaxHeight;
					offsetY = -(fOldHeight - newHeight) / 2 * scaleY;
				}
				this.gameObject.transform.position = v3OldPosition + new Vector3(0, offsetY, 0);
			}
		}
	}

	public void PanelSizeControlBottomDrag()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleY = lossyScale.y;
				// Bottom edge: moving the mouse down (dy negative) adds height and lowers the
				// centre by half that amount, which keeps the top edge in place.
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / scaleY);//加底部
				float newWidth;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;
				float newHeight;
				Rect oldRect1 = this.gameObject.GetComponent<RectTransform>().rect;
				newHeight = oldRect1.height;
				// Only a width below fMinWidth is corrected here, and the panel is not moved for
				// it.
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
				}
				float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;//加纵向坐标
				if (newHeight < fMinHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
					newHeight = fMinHeight;
					offsetY = (fOldHeight - newHeight) / 2 * scaleY;
				}
				else if (newHeight > fMaxHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
					newHeight = fMaxHeight;
					offsetY = (fOldHeight - newHeight) / 2 * scaleY;
				}
				this.gameObject.transform.position = v3OldPosition + new Vector3(0, offsetY, 0);
			}
		}
	}

	public void PanelSizeControlLT()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleX = lossyScale.x;
				// Corner handles combine one horizontal and one vertical edge rule, and both axes
				// divide by lossyScale.x. Top-left keeps the bottom-right corner fixed. For
				// example, dx -40, dy 60 and scale 1 add 40 to the width and 60 to the height, and
				// move the centre by (-20, 30).
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / scaleX, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / scaleX);//宽度和高度

				float newWidth;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;

				float newHeight;
				Rect oldRect1 = this.gameObject.GetComponent<RectTransform>().rect;
				newHeight = oldRect1.height;

				float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;//加横向坐标
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
					offsetX = (fOldWidth - newWidth) / 2 * scaleX;
				}
				else if (newWidth > fMaxWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMaxWidth;
					offsetX = (fOldWidth - newWidth) / 2 * scaleX;
				}

				float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;//加纵向坐标
				if (newHeight < fMinHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
					newHeight = fMinHeight;
					offsetY = -(fOldHeight - newHeight) / 2 * scaleX;
				}
				else if (newHeight > fMaxHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
					newHeight = fMaxHeight;
					offsetY = -(fOldHeight - newHeight) / 2 * scaleX;
				}

				// Both offsets are applied together from the press position, and each axis was
				// clamped on its own above.
				this.gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
			}
		}
	}

	public void PanelSizeControlLB()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleX = lossyScale.x;
				// Bottom-left keeps the top-right corner fixed: the width shrinks with dx and the
				// height shrinks with dy, and neither clamped offset carries a minus sign.
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / scaleX, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / scaleX);//宽度和底部

				float newWidth;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;

				float newHeight;
				Rect oldRect1 = this.gameObject.GetComponent<RectTransform>().rect;
				newHeight = oldRect1.height;

				float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;//加横向坐标
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
					offsetX = (fOldWidth - newWidth) / 2 * scaleX;
				}
				else if (newWidth > fMaxWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMaxWidth;
					offsetX = (fOldWidth - newWidth) / 2 * scaleX;
				}

				float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;//加纵向坐标
				if (newHeight < fMinHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
					newHeight = fMinHeight;
					offsetY = (fOldHeight - newHeight) / 2 * scaleX;
				}
				else if (newHeight > fMaxHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
					newHeight = fMaxHeight;
					offsetY = (fOldHeight - newHeight) / 2 * scaleX;
				}

				this.gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
			}
		}
	}

	public void PanelSizeControlRT()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleX = lossyScale.x;
				// Top-right keeps the bottom-left corner fixed. Both clamped offsets are negated,
				// as in the right and top edge handlers.
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / scaleX, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / scaleX);//宽度和高度

				float newWidth;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;

				float newHeight;
				Rect oldRect1 = this.gameObject.GetComponent<RectTransform>().rect;
				newHeight = oldRect1.height;

				float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;//加横向坐标
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
					offsetX = -(fOldWidth - newWidth) / 2 * scaleX;
				}
				else if (newWidth > fMaxWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMaxWidth;
					offsetX = -(fOldWidth - newWidth) / 2 * scaleX;
				}

				float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;//加纵向坐标
				if (newHeight < fMinHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
					newHeight = fMinHeight;
					offsetY = -(fOldHeight - newHeight) / 2 * scaleX;
				}
				else if (newHeight > fMaxHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
					newHeight = fMaxHeight;
					offsetY = -(fOldHeight - newHeight) / 2 * scaleX;
				}

				this.gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
			}
		}
	}

	public void PanelSizeControlRB()
	{
		if (true)
		{
			{
				isDraging = true;
				Vector3 lossyScale = this.gameObject.transform.lossyScale;
				float scaleX = lossyScale.x;

				//宽度和底部
				this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / scaleX, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / scaleX);

				// Bottom-right keeps the top-left corner fixed. The width follows dx as on the
				// right edge and the height follows -dy as on the bottom edge, and each clamped
				// offset takes its sign from the matching edge handler.
				float newWidth;
				Rect oldRect = this.gameObject.GetComponent<RectTransform>().rect;
				newWidth = oldRect.width;

				float newHeight;
				Rect oldRect1 = this.gameObject.GetComponent<RectTransform>().rect;
				newHeight = oldRect1.height;

				float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;//加横向坐标
				if (newWidth < fMinWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMinWidth;
					offsetX = -(fOldWidth - newWidth) / 2 * scaleX;
				}
				else if (newWidth > fMaxWidth)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
					newWidth = fMaxWidth;
					offsetX = -(fOldWidth - newWidth) / 2 * scaleX;
				}

				//加纵向坐标
				float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
				if (newHeight < fMinHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
					newHeight = fMinHeight;
					offsetY = (fOldHeight - newHeight) / 2 * scaleX;
				}
				else if (newHeight > fMaxHeight)
				{
					this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
					newHeight = fMaxHeight;
					offsetY = (fOldHeight - newHeight) / 2 * scaleX;
				}

				// The position is set from the press snapshot, so calling this again with the same
				// mouse position gives the same result.
				this.gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
			}
		}
	}


}
