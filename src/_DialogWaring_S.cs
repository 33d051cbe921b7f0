using UnityEngine;

/// <summary>
/// Holds the size, type and text of a warning dialog; width and height are panel percentages.
/// </summary>
public class _DialogWaring_S : MonoBehaviour {
	// 画板宽度百分比
	public float width;

	// 画板高度百分比
	public float height;

	// 对话框类型：OK、YesAndNo
	public string dialogType;

	// 显示文本
	public string text;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
