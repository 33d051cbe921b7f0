/*
 * Exposes six values of labObj as program variables and keeps the object's position limits and
 * pointer handles in step with the camera and input. Start adds the variables once, snapshotting
 * x, y, z, rx, ry and rz as strings. Update runs the per-frame data step, switches the position
 * limit types when the main camera changes between orthographic and perspective, then fixes
 * position and velocity. LateUpdate uses either ShowLine's trigger state or the mouse with ForRay
 * to set ParentObj and DrawMash. While DrawMash is set, the handles follow and the mesh is rebuilt
 * each frame; on release a final rebuild runs, and the eight CubLine objects are shown only while
 * ParentObj is this object.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		PreparObjDatasForRun();
		// Each of the six blocks adds one BL named showName plus a string-table suffix. Its
		// strValue starts equal to strInitValue, a string snapshot taken here, so later changes to
		// labObj do not reach these entries.
		LabProgram.BL item = new LabProgram.BL();
		item.name = labObj.showName + StringTable.Get(18492);
		item.strType = string.Empty;
		item.strNote = StringTable.Get(18500);
		item.strInitValue = labObj.x.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + StringTable.Get(18514);
		item.strType = string.Empty;
		item.strNote = StringTable.Get(18522);
		item.strInitValue = labObj.y.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + StringTable.Get(18536);
		item.strType = string.Empty;
		item.strNote = StringTable.Get(18544);
		item.strInitValue = labObj.z.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + StringTable.Get(18558);
		item.strType = string.Empty;
		item.strNote = StringTable.Get(18574);
		item.strInitValue = labObj.rx.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + StringTable.Get(18590);
		item.strType = string.Empty;
		item.strNote = StringTable.Get(18606);
		item.strInitValue = labObj.ry.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
		item = new LabProgram.BL();
		item.name = labObj.showName + StringTable.Get(18622);
		item.strType = string.Empty;
		item.strNote = StringTable.Get(18638);
		item.strInitValue = labObj.rz.ToString();
		item.strValue = item.strInitValue;
		LabProgram.BLs.Add(item);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		DealObjDatasInUpdate_RuningAndPause();
		// The Is2D/Is3D pair makes each switch one-shot: an orthographic camera with Is2D set puts
		// all limit types to 0 and flips the flags, so the block won't run again until the camera
		// turns perspective with Is3D set, which puts them to 2.
		if (Camera.main.orthographic)
		{
			if (Is2D)
			{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			}
		}
		else if (Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		// Runs after any limit-type change above, so the new limits apply in the same frame.
		Lab3D.FixPosition(this.labObj);
		Lab3D.FixVelocity(this.labObj);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LateUpdate()
	{
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
		{
			if (ShowLine.UseObj == CubLine_0 || ShowLine.UseObj == CubLine_1 
			    || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 
			    || ShowLine.UseObj == CubLine_4 || ShowLine.UseObj == CubLine_5 
			    || ShowLine.UseObj == CubLine_6 || ShowLine.UseObj == CubLine_7)
			{
				this.obj = ShowLine.UseObj;
				// Only a handle on this layer starts dragging. On any other layer obj is still
				// replaced, but ParentObj keeps its previous value in this VR branch.
				if (this.obj.layer == LayerMask.NameToLayer(StringTable.Get(306)))
				{
					this.ParentObj = Lab3D.GetRootGameObjectFormChild(this.obj, 1);
					DrawMash = true;
				}
			}
			else if (ShowLine.UseObj.name == base.gameObject.name)
			{
				this.ParentObj = base.gameObject;
			}
			else
			{
				this.ParentObj = null;
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			if (ForRay.Obj_ForPlayercontroller == CubLine_0 || ForRay.Obj_ForPlayercontroller == CubLine_1 
			    || ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 
			    || ForRay.Obj_ForPlayercontroller == CubLine_4 || ForRay.Obj_ForPlayercontroller == CubLine_5 
			    || ForRay.Obj_ForPlayercontroller == CubLine_6 || ForRay.Obj_ForPlayercontroller == CubLine_7)
			{
				this.obj = ForRay.Obj_ForPlayercontroller;
				// Unlike the VR branch, ParentObj is set to the handle's root before the layer
				// check, and TCControler is enabled only when the layer matches.
				this.ParentObj = Lab3D.GetRootGameObjectFormChild(this.obj, 1);
				if (this.obj.layer == LayerMask.NameToLayer(StringTable.Get(306)))
				{
					this.obj.GetComponent<TCControler>().enabled = true;
					DrawMash = true;
				}
			}
			else if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
			{
				this.ParentObj = base.gameObject;
			}
			else
			{
				this.ParentObj = null;
			}
		}
		else if (Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
		{
			// DrawMash is cleared first, so the closing steps run once per drag.
			if (DrawMash)
			{
				DrawMash = false;
				this.obj.GetComponent<TCControler>().enabled = false;
				ResetZhongXin();
				CreatMesh();
				ResetGuangXianTC();
			}
		}
		// Each frame of a drag, the handles follow and the mesh is rebuilt.
		if (DrawMash)
		{
			CubFollow();
			CreatMesh();
		}
		if (this.ParentObj == null)
		{
			// CubLine_1's active state stands for all eight, so SetActive is called only when the
			// visibility has to change.
			if (this.CubLine_1.activeSelf)
			{
				this.CubLine_0.SetActive(false);
				this.CubLine_1.SetActive(false);
				this.CubLine_2.SetActive(false);
				this.CubLine_3.SetActive(false);
				this.CubLine_4.SetActive(false);
				this.CubLine_5.SetActive(false);
				this.CubLine_6.SetActive(false);
				this.CubLine_7.SetActive(false);
			}
		}
		else if (this.ParentObj.name == base.gameObject.name)
		{
			if (!this.CubLine_1.activeSelf)
			{
				this.CubLine_0.SetActive(true);
				this.CubLine_1.SetActive(true);
				this.CubLine_2.SetActive(true);
				this.CubLine_3.SetActive(true);
				this.CubLine_4.SetActive(true);
				this.CubLine_5.SetActive(true);
				this.CubLine_6.SetActive(true);
				this.CubLine_7.SetActive(true);
			}
		}
		else if (Lab3D.iShowModalLevel != 1 && this.CubLine_1.activeSelf)
		{
			this.CubLine_0.SetActive(false);
			this.CubLine_1.SetActive(false);
			this.CubLine_2.SetActive(false);
			this.CubLine_3.SetActive(false);
			this.CubLine_4.SetActive(false);
			this.CubLine_5.SetActive(false);
			this.CubLine_6.SetActive(false);
			this.CubLine_7.SetActive(false);
		}
	}
}
