/*
 * One row of the file dialog: pressing it passes its name to the owning dialog, which clears all
 * row tints, and then this row tints itself as selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _Panel_File_Line_S : MonoBehaviour {
	public Transform	parent;		// 整个 OpenFileDialog 的 Panel 唯一节点
	public Text			textName;	// 本文件的文件名部分 文本框

	public void OnPointDown()
	{
		parent.gameObject.GetComponent<_OpenFileDialog_Android_S>().SetFileName(textName.text);
		this.gameObject.GetComponent<Image>().color = new Color(0.5f, 1f, 1f, 0.25f);
	}

	public void SetColorNull()
	{
		this.gameObject.GetComponent<Image>().color = Color.clear;
	}
}
