/*
 * Passes a pointer-down on this row to the panel's _PanelTableObjectSetting_S, handing it the
 * row's own GameObject through SelectGme.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelTableObjectSettingLine_S : MonoBehaviour
{
	public GameObject gmePanelTableObjectSetting;
		
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void OnPointDown()
	{
		gmePanelTableObjectSetting.GetComponent<_PanelTableObjectSetting_S>().SelectGme(gameObject);
	}
}
