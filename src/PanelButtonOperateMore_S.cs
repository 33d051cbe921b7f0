using UnityEngine;
/// <summary>
///  操作界面，更多
/// </summary>
public class PanelButtonOperateMore_S : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Ignored entirely while a dialog is open.
	/// </summary>
	public void OnPointDown()
	{
		//点击时，先判断有没有对话框弹出，有，就不执行；
		if (Lab3D.isShowingDialog)
		{
			return;
		}
		Lab3D.isMouseCtrlButton = true;
		// Assumes a menu object is currently set.
		Lab3D.menuLabObject.labMenu.isShowing = false;
	}
}
