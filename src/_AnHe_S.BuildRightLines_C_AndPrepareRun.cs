/*
 * Builds the five right-hand _C guide lines and returns the object to its stored starting state
 * before a run. CreatRightLine_C instantiates the RightLine prefab five times and stacks the
 * copies below CubLine_6, a tenth of a unit apart. It tints each arrow differently and keeps each
 * hidden AnglPoint child in RightLine_C_End. PreparObjDatasForRun copies labObj's saved values
 * into its working fields and applies them to this transform and to the eight CubLine markers. It
 * then passes the eight stored counts to the Set*Line methods before the mesh and line rebuild
 * calls.
 */
using System;
using UnityEngine;

public partial class _AnHe_S :MonoBehaviour
{
	/// <summary>
	/// Fills RightLine_C[0..4] and RightLine_C_End[0..4], so both arrays need at least five slots.
	/// Each call instantiates five new objects and does not remove any made by an earlier call.
	/// </summary>
	public void CreatRightLine_C()
	{
		// The position is set while the new instance still has no parent, so localPosition here is
		// a world position.
		RightLine_C[0] = UnityEngine.Object.Instantiate(Resources.Load("RightLine")) as GameObject;
		// The y offset shrinks by 0.1 per index: -0.4, -0.3, -0.2, -0.1 and then 0 for index 4. z
		// is the midpoint of CubLine_6 and CubLine_7, so if they sit at z = 2 and z = 4, every
		// copy lands at z = 3.
		RightLine_C[0].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.4f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[0].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		// SetParent with its default worldPositionStays keeps the world position and rotation set
		// above, so the parent's transform does not move the line.
		RightLine_C[0].transform.SetParent(Right_EMP_C.transform);
		// The Vector3(x, y) constructor leaves z at 0. Begin and end share CubLine_6's local x, so
		// the segment is vertical, running from CubLine_6's height to CubLine_4's height.
		RightLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y);
		RightLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y);
		// Refresh runs after both endpoints are assigned.
		RightLine_C[0].GetComponent<TCControler>().Refresh();
		// JianTou and AnglPoint are shared fields that each block overwrites. After the method
		// returns, they refer to the children of RightLine_C[4].
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[0], "JianTou");
		// Index 0 gets red. The other blocks use magenta, blue, green and white in that order.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1f, 0f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[0], "AnglPoint");
		// The AnglPoint marker is hidden and its collider disabled. It is still recorded as this
		// line's end object below.
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[0] = AnglPoint;
		RightLine_C[1] = UnityEngine.Object.Instantiate(Resources.Load("RightLine")) as GameObject;
		RightLine_C[1].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.3f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[1].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[1].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y);
		RightLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y);
		RightLine_C[1].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[1], "JianTou");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[1], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[1] = AnglPoint;
		RightLine_C[2] = UnityEngine.Object.Instantiate(Resources.Load("RightLine")) as GameObject;
		RightLine_C[2].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.2f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[2].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[2].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y);
		RightLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y);
		RightLine_C[2].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[2], "JianTou");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[2], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[2] = AnglPoint;
		RightLine_C[3] = UnityEngine.Object.Instantiate(Resources.Load("RightLine")) as GameObject;
		RightLine_C[3].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.1f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[3].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[3].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y);
		RightLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y);
		RightLine_C[3].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[3], "JianTou");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[3], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[3] = AnglPoint;
		RightLine_C[4] = UnityEngine.Object.Instantiate(Resources.Load("RightLine")) as GameObject;
		// Index 4 uses CubLine_6's exact height with no offset, making it the top copy of the
		// stack.
		RightLine_C[4].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_C[4].transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		RightLine_C[4].transform.SetParent(Right_EMP_C.transform);
		RightLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y);
		RightLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y);
		RightLine_C[4].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[4], "JianTou");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[4], "AnglPoint");
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_C_End[4] = AnglPoint;
	}

	/// <summary>
	/// Virtual, so a subclass can replace this reset. labObj.vector3Dates and labObj.intDates must
	/// each hold at least eight entries, or the indexing below fails.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		// Working values are restored from their *0 counterparts, so changes made during an
		// earlier run are discarded.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		// Values are cast to float for Unity's Vector3.
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// The axis order is length on x, width on y and height on z. Width and height are not in
		// field order.
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// Markers 0 to 7 take positions 0 to 7 of vector3Dates in the same order.
		CubLine_0.transform.position = labObj.vector3Dates[0];
		CubLine_1.transform.position = labObj.vector3Dates[1];
		CubLine_2.transform.position = labObj.vector3Dates[2];
		CubLine_3.transform.position = labObj.vector3Dates[3];
		CubLine_4.transform.position = labObj.vector3Dates[4];
		CubLine_5.transform.position = labObj.vector3Dates[5];
		CubLine_6.transform.position = labObj.vector3Dates[6];
		CubLine_7.transform.position = labObj.vector3Dates[7];
		// Each count is stored in its field and also passed to its matching Set*Line call below,
		// so both get the same value from intDates.
		Top_R = labObj.intDates[0];
		Down_R = labObj.intDates[1];
		Lift_R = labObj.intDates[2];
		Right_R = labObj.intDates[3];
		Top_C = labObj.intDates[4];
		Down_C = labObj.intDates[5];
		Lift_C = labObj.intDates[6];
		Right_C = labObj.intDates[7];
		SetTopLine_R(labObj.intDates[0]);
		SetDownLine_R(labObj.intDates[1]);
		SetLiftLine_R(labObj.intDates[2]);
		SetRightLine_R(labObj.intDates[3]);
		SetTopLine_C(labObj.intDates[4]);
		SetDownLine_C(labObj.intDates[5]);
		SetLiftLine_C(labObj.intDates[6]);
		SetRightLine_C(labObj.intDates[7]);
		// These four calls come after the markers and counts are set, and they run in this fixed
		// sequence.
		CreatMesh();
		ResetGuangXianTC();
		SetLine();
		ResetGuangXianPos();
	}
}
