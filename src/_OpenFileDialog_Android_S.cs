/*
 * File picker panel that lists the .sli entries of strFiles as rows and uses the title text to
 * decide whether the action button opens or saves. Awake empties the table, and Start builds one
 * row per .sli file and sizes the content at 25 units per row. Clicking a row calls SetFileName
 * through _Panel_File_Line_S. OnOpenFileClick passes persistentDataPath plus the name and ".sli"
 * to RunOptics_S on _RootInvisible, and destroys the panel on success.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _OpenFileDialog_Android_S : MonoBehaviour {
	public Text				textTitle;				// 文本框 标题
	public GameObject		gmeTableContent;
	public string[]			strFiles;				// 当前打开的目录
	public string			strFileName;			// 预先指定的文件名
	public Text				textButtonOpen;			// 文件打开按钮的文本部分
	public InputField		inputFieldFileName;		// 文件编辑框

	void Awake()
	{
		for (int i = 0; (i < gmeTableContent.transform.childCount); i++)
		{
			DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
			// DestroyImmediate removes the child at once, so the decrement keeps the index at 0
			// and the loop ends when childCount reaches zero.
			i--;
		}
	}

	// 在"Awake"之后把表格情况输出
	void Start()
	{
		// OnOpenFileClick compares the button label, so it must become "打开" (open) or "保存" (save);
		// any other title leaves it unchanged and logs an error.
		if (textTitle.text == "打开一个文件")
		{
			textButtonOpen.text = "打开";
		}else if (textTitle.text == "保存到一个文件")
		{
			textButtonOpen.text = "保存";
		}else
		{
			Debug.LogError("未知的标题");
		}

		GameObject gmeLine = null;
		int intLineCount = 0;
		for (int i = 0; (i < strFiles.Length); i++)
		{
			if (strFiles[i].ToLower().EndsWith(".sli") == false)
			{
				continue;
			}

			gmeLine = GameObject.Instantiate(Resources.Load("LabAsset/Sys/_PrefabFile_Line"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			gmeLine.transform.SetParent(gmeTableContent.transform);
			gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x,
				gmeLine.transform.localPosition.y, 0);
			gmeLine.transform.localScale = new Vector3(1, 1, 1);
			gmeLine.GetComponent<_Panel_File_Line_S>().parent = this.transform;
			gmeLine.GetComponent<Image>().color = new Color(0.5f, 1f, 1f, 0f);

			strFiles[i] = strFiles[i].Replace("/", "\\");

			// The shown name is the part after the last backslash, minus four characters for
			// ".sli"; for example "C:\data\lens.sli" gives "lens".
			Lab3D.GetChildGameObjectByName(gmeLine, "Text1")
				.GetComponent<Text>().text = strFiles[i].Substring(strFiles[i].LastIndexOf("\\") + 1,
				strFiles[i].Length - strFiles[i].LastIndexOf("\\") - 1 - 4);

			intLineCount += 1;
		}

		if (gmeLine != null)
		{
			// Only the last row created gets this highlight.
			Lab3D.GetChildGameObjectByName(gmeLine, "Image1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
		}

		gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2(
			gmeTableContent.GetComponent<RectTransform>().rect.width, 25 * intLineCount);
	}

	public void SetFileName(string strFileName)
	{
		inputFieldFileName.text = strFileName;

		foreach(Transform child in gmeTableContent.transform)
		{
			child.gameObject.GetComponent<Image>().color = new Color(0.5f, 1f, 1f, 0f);
		}
	}

	public void OnOpenFileClick()
	{
		GameObject gmeRootInvisible = GameObject.Find("_RootInvisible");
		if (gmeRootInvisible == null)
		{
			return;
		}

		if (inputFieldFileName.text.ToLower().EndsWith(".sli"))
		{
			// A typed ".sli" is stripped so that the extension is appended exactly once below.
			inputFieldFileName.text = inputFieldFileName.text.Substring(0, inputFieldFileName.text.Length - 4);
		}

		if (inputFieldFileName.text == string.Empty)
		{
			Lab3D.ShowMessageBox("Información", "Seleccione un archivo", 0, null);
			return;
		}

		if (textButtonOpen.text == "打开")
		{
			if (gmeRootInvisible.GetComponent<RunOptics_S>().LoadFromFileKernel(Application.persistentDataPath + "\\" + inputFieldFileName.text + ".sli"))
			{
				DestroyImmediate(this.gameObject);
			}
		}
		else if (textButtonOpen.text == "保存")
		{
			if (gmeRootInvisible.GetComponent<RunOptics_S>().SaveToFileKernel(Application.persistentDataPath + "\\" + inputFieldFileName.text + ".sli"))
			{
				Lab3D.strCurrentFileName = Application.persistentDataPath + "\\" + inputFieldFileName.text + ".sli";
				DestroyImmediate(this.gameObject);
			}
		}
	}
}
