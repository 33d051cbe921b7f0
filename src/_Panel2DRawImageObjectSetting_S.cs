/*
 * Drives a settings panel for one 2D raw-image lab object. Start finds the object named by
 * Lab3D.lastSelectedGmeObjName and copies its file name, texture, sizes, colors, lock toggles and
 * text link into the UI and private fields. It also fills the link dropdown with every other
 * object's showName. The user edits fields, picks colors through the main camera's color box, or
 * loads a PNG through a native file dialog, which starts GetImage to fit and hold a new texture.
 * OnApply validates the six size fields, writes everything back and sets isApplyOK, which
 * OnOkClick checks before closing the panel.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DRawImageObjectSetting_S : MonoBehaviour
{
	
	/// <summary>
	/// Null when the selected object is not a LabObject2DRawImage; Start then leaves the UI
	/// unsynced and OnApply succeeds without writing anything.
	/// </summary>
	private LabObject2DRawImage labObj2DRawImage;
	private GameObject gmeCanvasMain;

	public InputField inputFieldWidth_now;
	public InputField inputFieldHeight_now;

	public InputField inputFieldWidth1;
	public InputField inputFieldHeight1;

	public InputField inputFieldWidth2;
	public InputField inputFieldHeight2;

	public Image imageColor1;
	public Image imageBG1;

	public Image imageColor2;
	public Image imageBG2;

	public Toggle toggleLockScale1;
	public Toggle toggleLockScale2;

	public Dropdown dropDownRelativeType;

	public Toggle toggleIsTextPositionLock;

	public Button   buttonSelectFile;
	public Text     textFileName;

	/// <summary>
	/// Width divided by height of the image, used by the lock-scale handlers to derive one side
	/// from the other. This field and fWidth/fHeight are written to the object only in OnApply, so
	/// until then the object keeps its old values.
	/// </summary>
	float fSourceScale;

	/// <summary>
	/// Pixel size of the image, shrunk by GetImage when it would not fit the screen.
	/// </summary>
	float fWidth;
	float fHeight;

	bool isApplyOK;

	/// <summary>
	/// Texture waiting to be applied; it starts as the object's own texture and GetImage replaces
	/// it.
	/// </summary>
	Texture2D texture2D;
	
	void Start()
	{
		// Its localScale converts screen distances into canvas units in OnApply and GetImage.
		gmeCanvasMain = GameObject.Find("CanvasMain");
		if(gmeCanvasMain == null)
		{
			Debug.LogError("CanvasMain not found");
		}

		labObj2DRawImage = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DRawImage;
		if(labObj2DRawImage == null) return;

		//ファイル名の中身を状態に同期
		textFileName.text = labObj2DRawImage.strFileName;
		texture2D  = labObj2DRawImage.texture2D;

		//選択中のオブジェクト情報に状態を同期
		inputFieldWidth_now.text  = labObj2DRawImage.fWidth_now.ToString("0.0");
		inputFieldHeight_now.text = labObj2DRawImage.fHeight_now.ToString("0.0");

		inputFieldWidth1.text  = labObj2DRawImage.fWidth1.ToString("0.0");
		inputFieldHeight1.text = labObj2DRawImage.fHeight1.ToString("0.0");

		inputFieldWidth2.text  = labObj2DRawImage.fWidth2.ToString("0.0");
		inputFieldHeight2.text = labObj2DRawImage.fHeight2.ToString("0.0");

		fSourceScale  = labObj2DRawImage.fSourceScale;
		fWidth  = labObj2DRawImage.fWidth;
		fHeight = labObj2DRawImage.fHeight;

		imageColor1.color = labObj2DRawImage.colRawImage1;
		imageColor2.color = labObj2DRawImage.colRawImage2;

		imageBG1.color    = labObj2DRawImage.colBG1;
		imageBG2.color    = labObj2DRawImage.colBG2;

 		toggleLockScale1.isOn = labObj2DRawImage.isLockScale1;
 		toggleLockScale2.isOn = labObj2DRawImage.isLockScale2;

		//関連オブジェクトDDの選択肢設定
		Dropdown.OptionData optionData;
		// Index 0 is the "-----" entry, which OnApply treats as no link.
		dropDownRelativeType.options.Clear();
		optionData = new Dropdown.OptionData();
		optionData.text = "-----";
		dropDownRelativeType.options.Add(optionData);

		for(int i0=0; i0<Lab3D.labObjs.Count; i0++)
		{
			//自分自身は選択肢に入れない
			if(Lab3D.labObjs[i0] == labObj2DRawImage) continue;

			optionData = new Dropdown.OptionData();
			optionData.text = Lab3D.labObjs[i0].showName;
			dropDownRelativeType.options.Add(optionData);
		}

		//関連オブジェクトDDの現在値設定
		dropDownRelativeType.value = 0;
		if(labObj2DRawImage.labObjTextLink != null)
		{
			// Matching is by display text, so the first option with the linked showName wins; with
			// no match the value stays 0.
			for(int si0 = 0 ; si0 < dropDownRelativeType.options.Count; si0++)
			{
				if(dropDownRelativeType.options[si0].text == labObj2DRawImage.labObjTextLink.showName)
				{
					dropDownRelativeType.value = si0;
					break;
				}
			}
		}

 		toggleIsTextPositionLock.isOn = labObj2DRawImage.isTextPositionLock;
	}

	public void OnImageColor1Click()
	{
		// OnApply later copies whatever color imageColor1 holds into the object.
		CameraMain_S scriptCameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		scriptCameraMain.ShowColorBox(imageColor1.gameObject, imageColor1.color);
	}
	
	public void OnImageColor2Click()
	{
		CameraMain_S scriptCameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		scriptCameraMain.ShowColorBox(imageColor2.gameObject, imageColor2.color);
	}

	public void OnImageBG1Click()
	{
		CameraMain_S scriptCameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		scriptCameraMain.ShowColorBox(imageBG1.gameObject, imageBG1.color);
	}
	
	public void OnImageBG2Click()
	{
		CameraMain_S scriptCameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		scriptCameraMain.ShowColorBox(imageBG2.gameObject, imageBG2.color);
	}

	public void OnOkClick()
	{
		OnApply();
		// A failed validation shows a message and leaves the panel open.
		if(isApplyOK) Destroy(gameObject);
	}

	public void OnApply()
	{
		float value;

		// With no target there is nothing to save, so the panel may close.
		if(labObj2DRawImage == null)
		{
			isApplyOK = true;
			return;
		}
		isApplyOK = false;

		//ファイルが選択されていない場合、抜ける。
		if(textFileName.text == string.Empty || textFileName.text == "-----")
		{
			// An empty name or the "-----" placeholder means no image has been chosen.
			Lab3D.ShowMessageBox("エラー", "画像ファイルを選択してください。", 0, null);
			return;
		}

		// Each size is parsed and range-checked in turn. The first failure shows a message tied to
		// that field and returns with isApplyOK false before any value is written, so the object
		// is not left half updated.
		if(!float.TryParse(inputFieldWidth1.text, out value))
		{
			Lab3D.ShowMessageBox("エラー", "横幅1は数値で入力してください。", 0, inputFieldWidth1);
			return;
		}
		// Bounds are inclusive: 20 and 3000 pass, 19.9 fails.
		if(value < 20 || value > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "横幅1は20～3000の範囲で入力してください。", 0, inputFieldWidth1);
			return;
		}

		if(!float.TryParse(inputFieldHeight1.text, out value))
		{
			Lab3D.ShowMessageBox("エラー", "高さ1は数値で入力してください。", 0, inputFieldHeight1);
			return;
		}
		if(value < 20 || value > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "高さ1は20～3000の範囲で入力してください。", 0, inputFieldHeight1);
			return;
		}

		if(!float.TryParse(inputFieldWidth2.text, out value))
		{
			Lab3D.ShowMessageBox("エラー", "横幅2は数値で入力してください。", 0, inputFieldWidth2);
			return;
		}
		if(value < 20 || value > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "横幅2は20～3000の範囲で入力してください。", 0, inputFieldWidth2);
			return;
		}

		if(!float.TryParse(inputFieldHeight2.text, out value))
		{
			Lab3D.ShowMessageBox("エラー", "高さ2は数値で入力してください。", 0, inputFieldHeight2);
			return;
		}
		if(value < 20 || value > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "高さ2は20～3000の範囲で入力してください。", 0, inputFieldHeight2);
			return;
		}

		if(!float.TryParse(inputFieldWidth_now.text, out value))
		{
			Lab3D.ShowMessageBox("エラー", "現在の横幅は数値で入力してください。", 0, inputFieldWidth_now);
			return;
		}
		if(value < 20 || value > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "現在の横幅は20～3000の範囲で入力してください。", 0, inputFieldWidth_now);
			return;
		}

		if(!float.TryParse(inputFieldHeight_now.text, out value))
		{
			Lab3D.ShowMessageBox("エラー", "現在の高さは数値で入力してください。", 0, inputFieldHeight_now);
			return;
		}
		if(value < 20 || value > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "現在の高さは20～3000の範囲で入力してください。", 0, inputFieldHeight_now);
			return;
		}

		labObj2DRawImage.strFileName = textFileName.text;
		labObj2DRawImage.texture2D = texture2D;

		// Parse cannot throw here because each text already passed TryParse above.
		labObj2DRawImage.fWidth1 = float.Parse(inputFieldWidth1.text);
		labObj2DRawImage.fWidth2 = float.Parse(inputFieldWidth2.text);
		labObj2DRawImage.fWidth_now = float.Parse(inputFieldWidth_now.text);
		labObj2DRawImage.fHeight1 = float.Parse(inputFieldHeight1.text);
		labObj2DRawImage.fHeight2 = float.Parse(inputFieldHeight2.text);
		labObj2DRawImage.fHeight_now = float.Parse(inputFieldHeight_now.text);

		labObj2DRawImage.fSourceScale  = fSourceScale;
		labObj2DRawImage.fWidth  = fWidth;
		labObj2DRawImage.fHeight = fHeight;

		labObj2DRawImage.colRawImage1 = imageColor1.color;
		labObj2DRawImage.colRawImage2 = imageColor2.color;

		labObj2DRawImage.colBG1       = imageBG1.color;
		labObj2DRawImage.colBG2       = imageBG2.color;

		labObj2DRawImage.isLockScale1 = toggleLockScale1.isOn;
		labObj2DRawImage.isLockScale2 = toggleLockScale2.isOn;

		labObj2DRawImage.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
		if(labObj2DRawImage.strTextLinkOtherObjectShowName != "-----")
		{
			labObj2DRawImage.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImage.strTextLinkOtherObjectShowName);
			// If no object has that showName, the link becomes null and textPosition keeps its old
			// value.
			if(labObj2DRawImage.labObjTextLink != null)
			{
				string strLinkName = labObj2DRawImage.labObjTextLink.gmeObj.name;
				Vector3 linkPosition = labObj2DRawImage.labObjTextLink.gmeObj.transform.position;
				Vector3 ownPosition = labObj2DRawImage.gmeObj.transform.position;
				Vector3 canvasScale = gmeCanvasMain.transform.localScale;

				// These objects are placed in canvas space, so the offset is the position
				// difference divided by the canvas scale per axis. Example: link x 500, own x 300
				// and scale 0.5 give 400.
				if(strLinkName.StartsWith("LabObjectTable")
				|| strLinkName.StartsWith("LabObjectCurve")
				|| strLinkName.StartsWith("PrefixA")
				|| strLinkName.StartsWith("PrefixB"))
				{
					//「表」「曲面」等のオブジェクトが指定されている
					labObj2DRawImage.textPosition = new Vector2((linkPosition.x - ownPosition.x) / canvasScale.x, (linkPosition.y - ownPosition.y) / canvasScale.y);
				}else{
					//3D空間のオブジェクトが指定されている：スクリーン座標に変換
					Vector2 screenPosition = Camera.main.WorldToScreenPoint(linkPosition);
					// The Vector2 cast drops z, and both axes are divided by canvasScale.x.
					labObj2DRawImage.textPosition = (screenPosition - (Vector2)ownPosition) / canvasScale.x;
				}
			}
		}else{
			//オブジェクト固有の座標を指定
			labObj2DRawImage.textPosition = (Vector2)labObj2DRawImage.gmeObj.transform.position;
			// An unlinked object stores its own position and drops any earlier link.
			labObj2DRawImage.labObjTextLink = null;
		}

		labObj2DRawImage.isTextPositionLock = toggleIsTextPositionLock.isOn;

		labObj2DRawImage.isChanged = true;

		isApplyOK = true;
	}

	public void EndEditWidth()
	{
		// Only lock scale 1 couples the fields; toggleLockScale2 is just stored. Example: width
		// 400 with ratio 1.6 gives height 250.0.
		if(!toggleLockScale1.isOn) return;

		float newValue;
		if(!float.TryParse(inputFieldWidth1.text, out newValue))
		{
			Lab3D.ShowMessageBox("エラー", "横幅1は数値で入力してください。", 0, inputFieldWidth1);
			return;
		}
		//サイズが小さすぎる または 大きすぎる
		if(newValue < 20 || newValue > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "横幅1は20～3000の範囲で入力してください。", 0, inputFieldWidth1);
			return;
		}

		inputFieldHeight1.text = (newValue / fSourceScale).ToString("0.0");
	}

	public void EndEditHeight()
	{
		if(!toggleLockScale1.isOn) return;

		float newValue;
		if(!float.TryParse(inputFieldHeight1.text, out newValue))
		{
			Lab3D.ShowMessageBox("エラー", "高さ1は数値で入力してください。", 0, inputFieldHeight1);
			return;
		}
		//サイズが小さすぎる または 大きすぎる
		if(newValue < 20 || newValue > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "高さ1は20～3000の範囲で入力してください。", 0, inputFieldHeight1);
			return;
		}

		// Inverse of EndEditWidth: height 250 with ratio 1.6 gives width 400.0.
		inputFieldWidth1.text = (newValue * fSourceScale).ToString("0.0");
	}

	public void OnToggle1Changed()
	{
		// Turning the lock on snaps height1 to width1 and the ratio, so width wins; turning it off
		// changes nothing.
		if(!toggleLockScale1.isOn) return;

		float newValue;
		if(!float.TryParse(inputFieldWidth1.text, out newValue))
		{
			Lab3D.ShowMessageBox("エラー", "横幅1は数値で入力してください。", 0, inputFieldWidth1);
			return;
		}
		//サイズが小さすぎる または 大きすぎる
		if(newValue < 20 || newValue > 3000)
		{
			Lab3D.ShowMessageBox("エラー", "横幅1は20～3000の範囲で入力してください。", 0, inputFieldWidth1);
			return;
		}

		inputFieldHeight1.text = (newValue / fSourceScale).ToString("0.0");
	}

	public void OnSelectFileButtonClick()
	{
		string FileName;
		OpenFileName ofn;

		Lab3D.mouseX = -3000000;
		Lab3D.mouseY = -3000000;

		FileName = string.Empty;
		ofn = new OpenFileName();
		
		// The dialog needs the struct's byte size, and file and fileTitle are preallocated buffers
		// whose lengths bound what the dialog may write.
		ofn.structSize = Marshal.SizeOf(ofn);
		// Filter entries are a label and a pattern, separated by a null character.
		ofn.filter = "Dot file(*.png)\0*.png";
		ofn.file = new string(new char[1024]);
		ofn.maxFile = ofn.file.Length;
		ofn.fileTitle = new string(new char[256]);
		ofn.maxFileTitle = ofn.fileTitle.Length;
		ofn.initialDir = Application.dataPath;
		ofn.title = "Open Project";
		ofn.defExt = string.Empty;
		ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;

		if(WinDll.GetOpenFileName(ofn))
		{
			//参照先のファイル名を取得する。
			FileName = ofn.file;
		}

		// FileName stays empty when the dialog is cancelled or fails, so nothing is loaded.
		if(FileName != string.Empty)
		{
			StartCoroutine(GetImage(FileName));
		}
	}

	IEnumerator GetImage(string FileName)
	{
		WWW www;

		float displayAspect;

		// Taken before the load so the fit below compares the image ratio with the screen ratio.
		displayAspect = (float)Screen.width / Screen.height;

		www = new WWW("file://" + FileName);
		yield return www;
		if(www == null || !string.IsNullOrEmpty(www.error))
		{
			Debug.Log("erro=");
			Lab3D.ShowMessageBox("エラー", "ファイルはありません。", 0, null);
			yield break;
		}

		//テクスチャから画像サイズを取得
		//オリジナル画像のサイズをセット
		Texture2D loadedTexture = www.texture;
		fWidth  = loadedTexture.width;
		fHeight = loadedTexture.height;

		//「画像アスペクト比」をセット
		fSourceScale = fWidth / fHeight;
		// An image wider in ratio than the screen is capped at 70% of the screen width in canvas
		// units; otherwise the height is capped. Example: a 1920x1080 screen, canvas scale 1 and a
		// 3000x1000 image (ratio 3 > 1.78) give width 1344 and height 448. Smaller images keep
		// their size.
		if(fSourceScale > displayAspect)
		{
			//画面からはみ出る時は横幅調整
			if(fWidth > Screen.width / gmeCanvasMain.transform.localScale.x * 0.7f)
			{
				fWidth  = Screen.width / gmeCanvasMain.transform.localScale.x * 0.7f;
				fHeight = fWidth / fSourceScale;
			}
		}else{
			//画面からはみ出る時は縦幅調整
			if(fHeight > Screen.height / gmeCanvasMain.transform.localScale.x * 0.7f)
			{
				fHeight = Screen.height / gmeCanvasMain.transform.localScale.x * 0.7f;
				fWidth  = fHeight * fSourceScale;
			}
		}

		//テキストに反映
		inputFieldWidth1.text  = fWidth.ToString("0.0");
		inputFieldHeight1.text = fHeight.ToString("0.0");

		//ファイル名のテキストに反映
		textFileName.text = FileName;

		// The old pending texture is destroyed only if the object is not still using it, so the
		// object's current image survives until apply.
		if(texture2D != null && (labObj2DRawImage == null || texture2D != labObj2DRawImage.texture2D))
		{
			Destroy(texture2D);
		}
		// Pixels are copied into a new texture, Apply(true) also builds mipmaps, and the loaded
		// texture is then freed.
		texture2D = new Texture2D(loadedTexture.width, loadedTexture.height);
		texture2D.SetPixels(loadedTexture.GetPixels());
		texture2D.Apply(true);
		texture2D.filterMode = FilterMode.Bilinear;
		Destroy(loadedTexture);

		Debug.Log("loaded");
	}

}
