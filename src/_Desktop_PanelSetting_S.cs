/*
 * Settings panel whose one toggle mirrors and sets the scene flag isTCBoxA. Confirming adds or
 * removes the Skybox lab object to match, refreshes the player and every object's links, and then
 * destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class _Desktop_PanelSetting_S : MonoBehaviour 
{
	private GameObject gmeToggle1;
	private UnityEngine.UI.Toggle toggle1;
	// Use this for initialization
	void Awake () {
		gmeToggle1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Toggle1");
		toggle1 = gmeToggle1.GetComponent<UnityEngine.UI.Toggle>();
		if (Lab3D.labScene.isTCBoxA == true)
		{
			toggle1.isOn = true;
		}
		else
		{
			toggle1.isOn = false;
		}
	}
	
	// Update is called once per frame
	void Start () {

	}
	void Update () {

	}

	public void OnOk()
	{
		if (toggle1.isOn == false)
		{
			Lab3D.labScene.isTCBoxA = false;

			LabObject labObjTemp = Lab3D.FindLabObjectByNameSW("Skybox");
			if (labObjTemp != null)
			{
				Lab3D.RemoveAllLinkeds();
				labObjTemp.gmeObj.tag = "Untagged";
				GameObject.DestroyImmediate(labObjTemp.gmeObj);
				// The object leaves Lab3D.labObjs before the link refresh loop below, so that loop
				// no longer visits it.
				Lab3D.labObjs.Remove(labObjTemp);
				Lab3D.UpdatePlayerAndPlayerControl();

				foreach(LabObject labObj in Lab3D.labObjs)
				{
					Lab3D.UpdateLinkTos(labObj);
				}
			}
		}
		else
		{
			Lab3D.labScene.isTCBoxA = true;

			LabObject labObjSkybox = Lab3D.FindLabObjectByNameSW("Skybox");
			// The Skybox is only created when none is found, so confirming repeatedly with the
			// toggle on adds no duplicate.
			if (labObjSkybox == null)
			{
				Instantiate(Resources.Load("LabAsset/Skybox/ResourceSkyboxObject"), new Vector3(0,-0.0004f,0), Quaternion.identity);
				Lab3D.UpdatePlayerAndPlayerControl();

				foreach(LabObject labObj in Lab3D.labObjs)
				{
					Lab3D.UpdateLinkTos(labObj);
				}
			}
		}
		DestroyImmediate(this.gameObject);
	}
}
