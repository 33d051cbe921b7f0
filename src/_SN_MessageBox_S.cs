/*
 * Keeps references to a message box's parts, and on destruction refocuses its input field and sets
 * unlock and module-opened flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class _SN_MessageBox_S : MonoBehaviour
{
	public GameObject gmeTitle;
	public GameObject gmeMessage;
	public GameObject gmeImageTiShi;
	public GameObject gmeImageJingZenvano;
	public InputField inputField;
	public int iType;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnDestroy()
	{
		// The null check lets a box without an input field still reset both flags.
		if (inputField != null)
		{
			inputField.ActivateInputField();
		}
		Lab3D.isUnlocked = true;
		GameObject.Find("Canvas_Main").GetComponent<_CanvasMain_S>().isModuleOpened = true;
	}
}
