/*
 * Opens the optics settings through RunOptics_S on CameraOptics, then clears mouse selection.
 */
using UnityEngine;
/// <summary>
/// 操作界面，液路参数的图形化显示设置
/// </summary>
public class PanelButtonSetting_S : MonoBehaviour
{
	public void OnButtonSettingDown()
	{
		GameObject Camer = GameObject.Find("CameraOptics");
		Camer.GetComponent<RunOptics_S>().SettingOptics();
		Lab3D.isMouseSelected = false;
		Lab3D.isMouseCtrlButton = true;
	}
}
