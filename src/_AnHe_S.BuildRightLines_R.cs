/*
 * Builds five copies of one loaded prefab as a fan of lines on the right side, stacked downward
 * from the CubLine_6 marker and parented under Right_EMP_R. Each copy is placed, rotated and
 * parented, then has its TCControler endpoints set from the CubLine_6 and CubLine_4 markers and
 * redrawn through Refresh. Two children are then looked up by name prefix: one gets its own color
 * per copy, and the other has its mesh and collider switched off and is stored in RightLine_R_Star
 * under the same index as the line in RightLine_R.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// NoInlining keeps the JIT from inlining this method into its callers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreatRightLine_R()
	{
		// RightLine_R and RightLine_R_Star must each hold at least five slots, since indices 0 to
		// 4 are written directly.
		RightLine_R[0] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		// The object has no parent yet, so localPosition here is a world position: x and y of
		// CubLine_6, and z halfway between the CubLine_6 and CubLine_7 markers in world space.
		RightLine_R[0].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		// A 270 degree turn about y sets the line's facing; every copy uses the same rotation.
		RightLine_R[0].transform.localEulerAngles = new Vector3(0f, 270f, 0f);
		// SetParent runs after placement, and its default keeps the world position, so the point
		// worked out above stays where it is under Right_EMP_R.
		RightLine_R[0].transform.SetParent(Right_EMP_R.transform);
		// Unlike the placement above, the endpoints come from the markers' local positions, with z
		// fixed at 0.
		RightLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		// The end keeps CubLine_6's x but takes CubLine_4's y, so the line runs vertically from
		// CubLine_6's height to CubLine_4's.
		RightLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		// Refresh comes after both endpoints are set, so the line is redrawn from the new pair of
		// values.
		RightLine_R[0].GetComponent<TCControler>().Refresh();
		// JianTou is a shared field that each block overwrites, so after the method it points to
		// the child of RightLine_R[4].
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// Reading .material gives this instance its own material copy, so the color set here
		// affects only this line. This first copy is colored red.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(1f, 0f, 0f, 1f));
		// AnglPoint is also a shared field that each block reassigns; the per-line reference is
		// kept in RightLine_R_Star instead.
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		// Hiding the mesh and disabling the collider leaves the child in the scene, but it is
		// neither drawn nor hit by raycasts.
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[0] = AnglPoint;

		RightLine_R[1] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		// Each later copy sits 0.1 lower in world y than the one before it. For example, index 1
		// is at y minus 0.1 and index 4 at y minus 0.4, while x, z and the endpoints stay the
		// same.
		RightLine_R[1].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.1f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_R[1].transform.localEulerAngles = new Vector3(0f, 270f, 0f);
		RightLine_R[1].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[1].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// The second copy is colored magenta (red plus blue).
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[1] = AnglPoint;

		RightLine_R[2] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		RightLine_R[2].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.2f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_R[2].transform.localEulerAngles = new Vector3(0f, 270f, 0f);
		RightLine_R[2].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[2].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// The third copy is colored blue.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[2] = AnglPoint;

		RightLine_R[3] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		RightLine_R[3].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.3f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_R[3].transform.localEulerAngles = new Vector3(0f, 270f, 0f);
		RightLine_R[3].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[3].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// The fourth copy is colored green.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		RightLine_R_Star[3] = AnglPoint;

		RightLine_R[4] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		RightLine_R[4].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.4f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
		RightLine_R[4].transform.localEulerAngles = new Vector3(0f, 270f, 0f);
		RightLine_R[4].transform.SetParent(Right_EMP_R.transform);
		RightLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[4].GetComponent<TCControler>().Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// The fifth copy is colored white, which completes five distinct colors across the five
		// lines.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		// Index 4 is the last slot filled, so callers may read RightLine_R and RightLine_R_Star at
		// indices 0 to 4 once this method returns.
		RightLine_R_Star[4] = AnglPoint;
	}
}
