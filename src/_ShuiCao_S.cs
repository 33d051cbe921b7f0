/*
 * Registers this object as a lab item in Awake by building a LabObject record and appending it to
 * Lab3D.labObjs. The record holds its initial transform, physics flags, position limits inside the
 * desktop bounds and a two-entry menu. Start applies the stored transform, picks limit types from
 * the camera projection, then clamps through FixPosition and FixVelocity. Update clamps again
 * every frame after adjusting any rigidbody, so Start relies on Awake having filled labObj first.
 */
using UnityEngine;

public class _ShuiCao_S : MonoBehaviour
{
	private bool Is2D = true;

	private bool Is3D = true;

	private GameObject gmeObjMain;

	private LabObject labObj;

	private void Awake()
	{
		gmeObjMain = base.gameObject;
		// Renames to a unique "_N" name from the shared counter, so several tanks can coexist.
		gmeObjMain.name = "_" + Lab3D.ObjNameNO++;
		labObj = new LabObject();
		labObj.gmeObj = gmeObjMain;
		labObj.name = gmeObjMain.name;
		labObj.parentName = string.Empty;
		labObj.prefabName = "PrefabName";
		labObj.type = "_ShuiCao_S";
		labObj.iSelectOrder = 2;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isUseGravity = false;
		labObj.isKinematic = true;
		// Orthographic cameras get limit type 0 on every axis and perspective cameras get 2; Start
		// makes the same choice again.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}
		// The limits are inset from the desktop bounds: x by 1 on both sides, y by 2 at the bottom
		// and 1 at the top, z by 1.25 on both sides; a desktopMin.x of -5 gives a minimum x of -4.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		Lab3D.AddTCBoxA(labObj, "_ShuiCao_S");
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		// iCount, strMenu and iMenuState must all have length 2, and the same index pairs a label
		// with its state.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.strMenu[0] = "设置";
		labObj.labMenu.strMenu[1] = "删除";
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = 1;
		labObj.labMenu.iMenuState[1] = 1;
		labObj.settingDialogName = "_ShuiCao_S";
		// The object joins the shared list only after every field is set.
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		labObj.gmeObj.transform.position = labObj.position0;
		// Resetting to identity first makes Rotate apply eulerAngles0 as an absolute rotation, not
		// one added to the prefab's rotation.
		labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;
		// With the Awake default of false, this block is skipped.
		if (labObj.isRigidbody)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
		}
		// Is2D and Is3D start true, so the branch for the current projection runs on the first call.
		if (!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if (Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	private void Update()
	{
		// While the object is on the IgnoreRaycast layer and mouseState is 1, its rigidbody is put
		// to sleep with zero velocity.
		if (gmeObjMain.layer == LayerMask.NameToLayer("IgnoreRaycast") && Lab3D.mouseState == 1)
		{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
				labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
			}
		}
		else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
			// Only horizontal velocity is cleared, so falling under gravity continues.
			labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
		}
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}
}
