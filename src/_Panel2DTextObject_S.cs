/*
 * Implements an on-screen text label for the lab scene. Awake registers a shared LabObject with
 * default text settings and a unique display name in Lab3D.labObjs. Each LateUpdate calls Refresh,
 * which redraws only when a text property or the isChanged flag differs, and turns every <name>
 * placeholder into an input field child placed over those characters. Refresh also swaps any
 * <TextBL_name/> tokens for the values in LabProgram.BLs on every call. LateUpdate either records
 * or follows the label's offset from a linked object, and a long touch or the right mouse state
 * opens the shared popup menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DTextObject_S : MonoBehaviour
{
	/// <summary>
	/// Shared record read and written by Refresh, LateUpdate and the popup menu; setting its
	/// isChanged flag is what forces Refresh to reapply text, colours and size.
	/// </summary>
	public LabObject labObj;

	public GameObject gmeText;
	public Text uiText;
	public Shadow shadow;
	public Outline outLine;

	public GameObject gmeCenter;

	public GameObject gmeInputFieldSource;// 由编辑器检视面板中赋值

	public GameObject gmeCameraMain;
	public CameraMain_S cameraMain_S;
	GameObject gmeCanvasMain;

	public GameObject text_Arial;
	public GameObject text_simhei;
	public GameObject text_simkai;

	/// <summary>
	/// Cached in Awake from three scene Text objects found by name; Refresh chooses one by the
	/// exact textFont string.
	/// </summary>
	Font font_Arial;
	Font font_simhei;
	Font font_simkai;

	/// <summary>
	/// A long press is timed from fTouchTime, which Update resets on every frame without exactly
	/// one touch, so it marks when the current single touch began.
	/// </summary>
	private float fTouchTime;
	private bool isTouchMoved;
	private Vector2 vctTouchPosition;

	/// <summary>
	/// Last screen size seen by LateUpdate; both start at 0, so the first LateUpdate always takes
	/// the resize path.
	/// </summary>
	float fScreenWidth;
	float fScreenHeight;

	/// <summary>
	/// Snapshot of the last applied text properties; Refresh compares labObj against these to
	/// detect edits.
	/// </summary>
	string oldTextString;

	string oldFontName;
	string oldFontStyle;

	float oldTextSize;

	float oldTextLineSpace;

	/// <summary>
	/// Placeholder-processed copy of the text, kept between calls so the value substitution in
	/// Refresh can run every frame without rebuilding the input fields.
	/// </summary>
	string strExchange;

	void Awake()
	{
		gmeCameraMain = GameObject.Find("CameraMain");
		if (gmeCameraMain == null)
		{
			Debug.Log("Panel2DText: gmeCameraMain == null");
		}

		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

		gmeCanvasMain = GameObject.Find("Canvas_Main");
		if (gmeCanvasMain == null)
		{
			Debug.LogError("Panel2DText: gmeCanvasMain == null");
		}

		// Replaces whatever Shadow was assigned in the inspector with the one on gmeText.
		shadow = gmeText.GetComponent<Shadow>();

		text_Arial = GameObject.Find("Text_Arial");
		text_simhei = GameObject.Find("Text_simhei");
		text_simkai = GameObject.Find("Text_simkai");

		font_Arial = text_Arial.GetComponent<Text>().font;
		font_simhei = text_simhei.GetComponent<Text>().font;
		font_simkai= text_simkai.GetComponent<Text>().font;

		labObj = new LabObject();

		labObj.gmeObj = this.gameObject;

		// ObjNameNO is read and then incremented, so if it was 5 the object is named Panel2DText_5
		// and the counter becomes 6.
		this.gameObject.name = "Panel2DText_" + Lab3D.ObjNameNO++;
		labObj.name = this.gameObject.name;

		// 显示名称不能与其他物体重复
		int iNameNO = 0;
		labObj.showName = "文字" + (Lab3D.ObjNameNO - 1 + iNameNO);
		// Whenever a clash bumps iNameNO, i is set to -1 so the scan restarts and the new name is
		// checked against every entry again; with existing names ending in 5 and 6, the result
		// ends in 7.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] == labObj)
			{
				continue;
			}

			if (labObj.showName == Lab3D.labObjs[i].showName)
			{
				iNameNO++;
				labObj.showName = "文字" + (Lab3D.ObjNameNO - 1 + iNameNO);
				i = -1;
			}
		}

		labObj.parentName = "";

		labObj.prefabName = "Panel2DText";

		labObj.type = "文字";

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;

		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;

		labObj.textString = "输入文字";
		labObj.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		labObj.textSize = 15;
		labObj.isTextActive = true;
		labObj.isTextShadow = true;
		labObj.isText3D = false;
		labObj.textEulerAngles = Vector3.zero;
		labObj.textShadowColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		labObj.textFont = "SimHei";
		// Refresh compares against this exact spelling, so the two must stay in step or the style
		// is left unchanged.
		labObj.textFontStyle = "Norma";
		labObj.textBGColor = new Color(1.0f, 1.0f, 1.0f, 0.125f);
		labObj.iTextLookAtType = 0;

		// Sentinel meaning no linked object; Start only looks up a link when the name differs from
		// it.
		labObj.strTextLinkOtherObjectShowName = "isNone";

		labObj.isMenuEnable = true;

		labObj.labMenu = new LabMenu();

		labObj.labMenu.menuPosition = new Vector3(30.0f, 30.0f, 0);

		// Must match the length of the two arrays below.
		labObj.labMenu.iCount = 2;

		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;

		labObj.labMenu.strMenu[0] = "编    辑";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu[1] = "属    性";
		labObj.labMenu.iMenuState [1] = 2;

		labObj.settingDialogName = "Panel2DText_PropertyPanel";

		Lab3D.labObjs.Add(labObj);
	}

	void Start()
	{
		if (labObj.strTextLinkOtherObjectShowName != "isNone")
		{
			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
		}

		// Forces the first Refresh to apply every property even though the cached old values
		// already differ.
		labObj.isChanged = true;
		Refresh();
	}

	void Update()
	{
		// 切换激活状态、选中状态
		if (gameObject.layer != LayerMask.NameToLayer("PhysicsInteractivity"))
		{
			outLine.enabled = false;
		}
		else if (Lab3D.lastSelectedGmeObjName == gameObject.name)
		{
			outLine.enabled = true;
		}
		else
		{
			outLine.enabled = false;
		}

		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				vctTouchPosition = Input.GetTouch(0).position;
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// 长按后松开弹出菜单
				if ((Time.realtimeSinceStartup - fTouchTime > 0.5f) && !isTouchMoved)
				{
					fTouchTime = Time.realtimeSinceStartup;

					if (gameObject.layer == LayerMask.NameToLayer("PhysicsInteractivity"))
					{
						PopMenu();
					}
				}
			}

			// On the Began frame the start position was just stored, so the distance is 0; a later
			// drift past 10 px marks the touch as moved and restarts the timer.
			if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10.0f)
			{
				fTouchTime = Time.realtimeSinceStartup;
				isTouchMoved = true;
			}
		}
		else
		{
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = false;
		}
	}

	void ReSetPosition()
	{
		// Stores in textPosition either the offset from this panel to its linked object, scaled
		// into canvas units, or, with no link, the panel's own screen position; LateUpdate applies
		// the inverse.
		if (labObj.labObjTextLink != null)
		{
			// A destroyed linked object clears the link, so the panel stops following it.
			if (labObj.labObjTextLink.gmeObj == null)
			{
				labObj.labObjTextLink = null;
				return;
			}

			string strLinkName = labObj.labObjTextLink.gmeObj.name;

			// Objects with these name prefixes are treated as canvas elements whose positions are
			// already in screen space, so no camera projection is needed.
			if (strLinkName.StartsWith("LabObjectTable")
				|| strLinkName.StartsWith("LabObjectCurve")
				|| strLinkName.StartsWith("Panel2DText")
				|| strLinkName.StartsWith("Panel2DImage"))
			{
				// 以标签物体所链的实验物中心为 0, 0, 从左向右，从下向上
				labObj.textPosition = new Vector2(
					(labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
					(labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
			}
			else
			{
				// Other linked objects are 3D, so their world position is projected to screen
				// pixels first.
				Vector2 vct = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);

				labObj.textPosition = (vct - (Vector2)labObj.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
			}
		}
		else
		{
			labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
		}
	}

	public void LateUpdate()
	{
		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
		{
			// A resize forces a full redraw and recomputes the offset for the new layout.
			labObj.isChanged = true;

			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;

			// 缩放
			gameObject.transform.localScale = new Vector3(1, 1, 1);

			ReSetPosition();
		}

		Refresh();

		// While selected and unlocked, the current position is taken as the truth and the offset
		// is recaptured, so dragging moves the label relative to its link.
		if (gameObject.layer == LayerMask.NameToLayer("PhysicsInteractivity") && !labObj.isTextPositionLock)
		{
			ReSetPosition();
		}
		else if (labObj.labObjTextLink != null)
		{
			if (labObj.labObjTextLink.gmeObj != null)
			{
				string strLinkName = labObj.labObjTextLink.gmeObj.name;

				if (strLinkName.StartsWith("LabObjectTable")
					|| strLinkName.StartsWith("LabObjectCurve")
					|| strLinkName.StartsWith("Panel2DText")
					|| strLinkName.StartsWith("Panel2DImage"))
				{
					// With the link at (400, 300), offset (50, 20) and canvas scale 1, the panel
					// is placed at (350, 280).
					transform.position = (Vector2)(labObj.labObjTextLink.gmeObj.transform.position - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
				}
				else
				{
					transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position) - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
				}
			}
			else
			{
				labObj.labObjTextLink = null;
			}
		}
		else if (gameObject.layer == LayerMask.NameToLayer("PhysicsInteractivity"))
		{
			// Without a link, a locked selected label is pinned to its stored screen position.
			transform.position = labObj.textPosition;
		}
	}

	public void Refresh()
	{
		// The rebuild block runs only on a change here; isChanged alone also triggers it.
		if (oldTextString != labObj.textString
			|| oldTextSize != labObj.textSize
			|| oldFontName != labObj.textFont
			|| oldFontStyle != labObj.textFontStyle
			|| oldTextLineSpace != labObj.textLineSpace
			|| labObj.isChanged)
		{
			labObj.isChanged = true;

			oldTextString = labObj.textString;
			strExchange = oldTextString;
			oldTextSize = labObj.textSize;
			oldFontName = labObj.textFont;
			oldFontStyle = labObj.textFontStyle;
			oldTextLineSpace = labObj.textLineSpace;

			uiText.fontSize = (int)oldTextSize;

			uiText.lineSpacing = oldTextLineSpace;

			// An unknown font or style name leaves the current font or style in place.
			if (labObj.textFont == "Arial")
			{
				uiText.font = font_Arial;
			}
			else if (labObj.textFont == "SimHei")
			{
				uiText.font = font_simhei;
			}
			else if (labObj.textFont == "SimKai")
			{
				uiText.font = font_simkai;
			}

			if (labObj.textFontStyle == "Norma")
			{
				uiText.fontStyle = FontStyle.Normal;
			}
			else if (labObj.textFontStyle == "Bold")
			{
				uiText.fontStyle = FontStyle.Bold;
			}
			else if (labObj.textFontStyle == "Italic")
			{
				uiText.fontStyle = FontStyle.Italic;
			}
			else if (labObj.textFontStyle == "Blod_Italic")
			{
				uiText.fontStyle = FontStyle.BoldAndItalic;
			}

			uiText.text = oldTextString;

			// 删除旧的输入框
			for (int j = 0; j < gmeText.transform.childCount; j++)
			{
				GameObject gmeChild = gmeText.transform.GetChild(j).gameObject;
				if (gmeChild.name.StartsWith("TextBL_") && gmeChild.activeSelf)
				{
					DestroyImmediate(gmeChild);
					j--;
				}
			}

			// 为 <> 中的参数创建输入框
			while (true)
			{
				// Only the first < and first > are used, so a > before the first < ends
				// placeholder processing.
				int c = strExchange.IndexOf("<");
				int d = strExchange.IndexOf(">");

				if (c < 0 || d < 0 || d <= c)
				{
					break;
				}

				// <>中的文本为参数BL的名称
				string strInput = strExchange.Substring(c + 1, d - c - 1).Replace("/", "");

				// The placeholder is replaced by three spaces plus one / for each / it contained,
				// e.g. "a<x>b" becomes "a<   >b" for layout, then "a/   /b" after the brackets are
				// swapped.
				string strSpace = "   ";
				for (int k = c + 1; k < d; k++)
				{
					if (strExchange.Substring(k, 1) == "/")
					{
						strSpace += "/";
					}
				}

				string strLeft0 = strExchange.Substring(0, c);
				string strRight0 = strExchange.Substring(d + 1, strExchange.Length - d - 1);

				strExchange = strLeft0 + "<" + strSpace + ">" + strRight0;

				// The layout text must hold the bracketed form so that the character positions
				// measured below refer to the < at c and the > at d.
				uiText.text = strExchange;

				// 删除左右 <> 符号
				strExchange = strExchange.Remove(c, 1);
				// Turning both brackets into / lets the next loop pass find the following
				// placeholder, and ensures the continue below cannot loop forever.
				strExchange = strExchange.Insert(c, "/");
				d = strExchange.IndexOf(">");
				strExchange = strExchange.Remove(d, 1);
				strExchange = strExchange.Insert(d, "/");

				Canvas canvas = transform.parent.GetComponent<Canvas>();

				Vector3 vctTemp = CalculateCharPos(canvas, uiText, c);
				Vector3 vctTemp1 = CalculateCharPos(canvas, uiText, d);

				// 参数不在同一行时不创建输入框
				if (vctTemp.y != vctTemp1.y)
				{
					// A placeholder whose brackets wrap onto different lines gets no input field.
					continue;
				}

				float fFontHeight = CalculateCharHeight(canvas, uiText, c);

				float fFontWidth = CalculateCharWidth(canvas, uiText, c);

				GameObject gmeInputField = Instantiate(gmeInputFieldSource);
				gmeInputField.SetActive(true);
				gmeInputField.transform.SetParent(gmeText.transform);
				gmeInputField.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

				// 设置输入框大小和位置
				gmeInputField.transform.localPosition = (vctTemp + vctTemp1) / 2 * gmeCanvasMain.transform.localScale.x * 0.418f / 15f * oldTextSize;

				RectTransform rectTransform = gmeInputField.GetComponent<RectTransform>();
				// Width spans the two bracket centres plus two character widths, and height is
				// twice the character height; at text size 15 with canvas scale 1, the multipliers
				// reduce to 0.4 and 0.32.
				rectTransform.sizeDelta = new Vector2(
					((vctTemp1.x - vctTemp.x) + fFontWidth * 2) * gmeCanvasMain.transform.localScale.x * 0.4f / 15f * oldTextSize,
					fFontHeight * 2 * gmeCanvasMain.transform.localScale.y * 0.32f / 15f * oldTextSize);

				gmeInputField.GetComponent<InputField>().textComponent.fontSize = (int)labObj.textSize;

				// The placeholder text without any / is handed to the field as its variable name.
				gmeInputField.GetComponent<_Panel2DText_InputFieldSource_S>().strBLName = strInput;
			}
		}

		// 替换变量名为参数值
		string strShow = strExchange;

		// For each variable whose token is present, a value that parses as a float is reformatted
		// with Lab3D.strNumberRule; otherwise its raw text is shown.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (strShow.Contains("<TextBL_" + LabProgram.BLs[i].name + "/>"))
			{
				// strValue is formatted as a float when it parses; otherwise the raw text is shown.
				float fValue;
				string strValue = float.TryParse(LabProgram.BLs[i].strValue, out fValue) ? fValue.ToString(Lab3D.strNumberRule) : LabProgram.BLs[i].strValue;

				strShow = strShow.Replace("<TextBL_" + LabProgram.BLs[i].name + "/>", strValue);
			}
		}

		// A changed variable value alone is enough to trigger the redraw below.
		if (strShow != uiText.text)
		{
			labObj.isChanged = true;
		}

		if (labObj.isChanged)
		{
			labObj.isChanged = false;

			uiText.text = strShow;

			uiText.color = labObj.textColor;

			shadow.effectColor = labObj.textShadowColor;

			// Equal positive x and negative y offsets put the shadow to the right and below by
			// fShadowDeep.
			shadow.effectDistance = new Vector2(labObj.fShadowDeep, -labObj.fShadowDeep);

			gameObject.GetComponent<Image>().color = labObj.textBGColor;

			// 计算文本框大小
			if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2)
			{
				// In iPlayStation 0 or 2, the box fits the text plus 8 units of padding, e.g. a
				// preferred width of 100 gives 108; in other modes it only grows when the text
				// gets wider.
				gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(uiText.preferredWidth + 8, uiText.preferredHeight + 8);
			}
			else if (uiText.preferredWidth + 8 > gameObject.GetComponent<RectTransform>().sizeDelta.x)
			{
				gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(uiText.preferredWidth + 8, uiText.preferredHeight + 8);
			}
		}
	}

	// 计算字符的中心位置
	Vector3 CalculateCharPos(Canvas targetCanvas, Text targetText, int targetCharIndex) 
	{
		// 获取最新处理过的文本
		string textAfterProcessed = targetText.text;

		// 生成文本渲染实例
		TextGenerator textGenerator = new TextGenerator(textAfterProcessed.Length);
		// Lays out the current uiText.text again with the rect's own settings, so indices refer to
		// that string rather than the substituted one.
		Rect thisRect = targetText.GetComponent<RectTransform>().rect;
		Vector2 thisSize = thisRect.size;
		TextGenerationSettings textSetting = targetText.GetGenerationSettings(thisSize);
		textGenerator.Populate(textAfterProcessed, textSetting);
				
		// 每个字符有4个顶点
		int targetIndex = targetCharIndex * 4;

		// 确定targeChar的4个顶点位置
		UIVertex vert_LeftTop = textGenerator.verts[targetIndex];
		// Dividing by the canvas scaleFactor converts vertex positions from pixels to canvas
		// units.
		Vector3 pos_LeftTop = vert_LeftTop.position / targetCanvas.scaleFactor;
		UIVertex vert_LeftDown = textGenerator.verts[targetIndex + 1];
		Vector3 pos_LeftDown = vert_LeftDown.position / targetCanvas.scaleFactor;
		UIVertex vert_RightTop = textGenerator.verts[targetIndex + 2];
		Vector3 pos_RightTop = vert_RightTop.position / targetCanvas.scaleFactor;
		UIVertex vert_RightDown = textGenerator.verts[targetIndex + 3];
		Vector3 pos_RightDown = vert_RightDown.position / targetCanvas.scaleFactor;

		// The centre is the mean of the character's four corners.
		return (pos_LeftTop + pos_LeftDown + pos_RightTop + pos_RightDown) / 4;
	}

	/// <summary>
	/// Returns the y difference between the first and third generated vertices of the character, in
	/// canvas units.
	/// </summary>
	float CalculateCharHeight(Canvas targetCanvas, Text targetText, int targetCharIndex)
	{
		// 获取最新处理过的文本
		string textAfterProcessed = targetText.text;

		// 生成文本渲染实例
		TextGenerator textGenerator = new TextGenerator(textAfterProcessed.Length);
		Rect thisRect = targetText.GetComponent<RectTransform>().rect;
		Vector2 thisSize = thisRect.size;
		TextGenerationSettings textSetting = targetText.GetGenerationSettings(thisSize);
		textGenerator.Populate(textAfterProcessed, textSetting);

		// 每个字符有4个顶点
		int targetIndex = targetCharIndex * 4;

		UIVertex vert_LeftTop = textGenerator.verts[targetIndex];
		Vector3 pos_LeftTop = vert_LeftTop.position / targetCanvas.scaleFactor;
		UIVertex vert_LeftDown = textGenerator.verts[targetIndex + 2];
		Vector3 pos_LeftDown = vert_LeftDown.position / targetCanvas.scaleFactor;

		return pos_LeftTop.y - pos_LeftDown.y;
	}

	/// <summary>
	/// Returns the x difference between the third and first generated vertices of the character, in
	/// canvas units.
	/// </summary>
	float CalculateCharWidth(Canvas targetCanvas, Text targetText, int targetCharIndex)
	{
		// 获取最新处理过的文本
		string textAfterProcessed = targetText.text;

		// 生成文本渲染实例
		TextGenerator textGenerator = new TextGenerator(textAfterProcessed.Length);
		Rect thisRect = targetText.GetComponent<RectTransform>().rect;
		Vector2 thisSize = thisRect.size;
		TextGenerationSettings textSetting = targetText.GetGenerationSettings(thisSize);
		textGenerator.Populate(textAfterProcessed, textSetting);

		// 每个字符有4个顶点
		int targetIndex = targetCharIndex * 4;

		UIVertex vert_LeftTop = textGenerator.verts[targetIndex];
		Vector3 pos_LeftTop = vert_LeftTop.position / targetCanvas.scaleFactor;
		UIVertex vert_RightTop = textGenerator.verts[targetIndex + 2];
		Vector3 pos_RightTop = vert_RightTop.position / targetCanvas.scaleFactor;

		return pos_RightTop.x - pos_LeftTop.x;
	}

	/// <summary>
	/// Marks this label as selected and puts it on the layer that LateUpdate and Update treat as
	/// interactive.
	/// </summary>
	public void OnMouseDown()
	{
		Lab3D.lastSelectedGmeObjName = gameObject.name;
		outLine.enabled = true;

		gameObject.layer = LayerMask.NameToLayer("PhysicsInteractivity");

		Lab3D.strDebug = "";
	}

	public void OnMouseUp()
	{
		// The menu opens only for mouse state 2 and when no modal level is showing.
		if (Lab3D.mouseState == 2)
		{
			if (Lab3D.iShowModalLevel == 0)
			{
				PopMenu();
			}
		}
	}

	public void PopMenu()
	{
		// Shows the shared popup menu, binds it to this object, and makes Lab3D.menuLabObject
		// point to it.
		cameraMain_S.gmePanelPopMenu.SetActive(true);

		labObj.labMenu.iShowType = 2;

		_PanelPopMenu_S panelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();

		panelPopMenu_S.labObj = labObj;

		panelPopMenu_S.ReSetRect();

		Lab3D.menuLabObject = labObj;

		// Placed 15 px to the right of the pointer.
		cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15.0f, 0, 0);

		int iSiblingIndex = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
		// Moving it to the last sibling index draws the menu above its sibling UI.
		cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iSiblingIndex - 1);

		Lab3D.isMouseCtrlButton = false;
	}

	public void SetPropertyPanel()
	{
	}
}
