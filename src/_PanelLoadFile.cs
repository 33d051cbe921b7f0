/*
 * Panel that lists filesName as rows 20 units apart, each shown without its extension. OK loads
 * the first row whose toggle is on through RunOptics_S and closes; Cancel just closes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class _PanelLoadFile : MonoBehaviour {
	public GameObject gmeContentFileName;
	public List<string> filesName = new List<string>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Refresh()
	{
		for (int i = 0; i < gmeContentFileName.transform.childCount; i++)
		{
			DestroyImmediate(gmeContentFileName.transform.GetChild(i).gameObject);
			// DestroyImmediate shrinks childCount at once, so index 0 is destroyed until no
			// children remain.
			i--;
		}

		GameObject gmeNew;
		for (int i = 0; i < filesName.Count; i++)
		{
			gmeNew = Instantiate(Resources.Load("LabAsset/Sys/PrefabLine")) as GameObject;
			gmeNew.transform.SetParent(gmeContentFileName.transform);
			gmeNew.transform.localScale = new Vector3(1,1,1);
			gmeNew.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20 * i);

			// The text is cut at the last dot, so "setup.sli" becomes "setup".
			gmeNew.transform.Find("TabItemButton").Find("Text1").GetComponent<Text>().text = 
				filesName[i].Substring(0, filesName[i].LastIndexOf('.'));
		}

		// The content height is only enlarged past seven rows; with seven or fewer the existing
		// size is kept.
		if (filesName.Count > 7)
		{
			gmeContentFileName.GetComponent<RectTransform>().sizeDelta = new Vector2(286, filesName.Count * 20);
		}
	}

	/// <summary>
	/// 确定按钮之后
	/// </summary>
	public void OK()
	{
		for (int i = 0; i < gmeContentFileName.transform.childCount; i++)
		{
			// Row i corresponds to filesName[i] because Refresh creates rows in list order.
			if (gmeContentFileName.transform.GetChild(i).GetComponent<TableLineFile>().toggle.isOn == true)
			{
				GameObject.Find("_RootInvisible").GetComponent<RunOptics_S>().LoadFromFileKernel(filesName[i]);
				DestroyImmediate(this.gameObject);
				return;
			}
		}
	}

	/// <summary>
	/// 取消按钮之后
	/// </summary>
	public void Cancel()
	{
		DestroyImmediate(this.gameObject);
	}
}
