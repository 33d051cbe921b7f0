/*
 * Builds five copies of one Resources prefab as TCControler lines under Down_EMP_R, each stored in
 * DownLine_R[0..4], with its marker object in DownLine_R_Star at the same index. The copies share
 * a rotation, y and z, and differ only in a 0.1 step along x and in their JianTou color. All five
 * share one set of line endpoints taken from CubLine_2 and CubLine_4. Both arrays need at least
 * five slots, and every CubLine object must already exist when this runs.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public partial class _AnHe_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreatDownLine_R()
	{
		// Reused for each of the five lines; it only holds the component of the copy being set up.
		TCControler controler;

		// Resources.Load with the same key is used for every copy. If the asset is not a
		// GameObject, the as-cast gives null and the next line throws.
		DownLine_R[0] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		// Still unparented here, so localPosition equals world position. z is the midpoint of
		// CubLine_2 and CubLine_3; for example, z values 1 and 3 give 2.
		DownLine_R[0].transform.localPosition = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[0].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		// Parenting comes after positioning. SetParent keeps world pose by default, so the
		// world-space values above survive. Reversing the order would read them as offsets from
		// Down_EMP_R.
		DownLine_R[0].transform.SetParent(Down_EMP_R.transform);
		controler = DownLine_R[0].GetComponent<TCControler>();
		// The endpoints come from local, not world, positions and have z zeroed. lineEnd reuses
		// CubLine_2's y, so each line stays level from CubLine_2's x to CubLine_4's x.
		controler.lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		// Called only after both endpoints are assigned, so the line is rebuilt from the final
		// values.
		controler.Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// Reading .material gives this renderer its own material instance, so this color does not
		// spread to the other copies. This copy is set to opaque red.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(1f, 0f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		// Both the marker's renderer and its collider are turned off, so it is invisible and does
		// not take part in collisions or raycasts.
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		// JianTou and AnglPoint are overwritten by every block, so the arrays are the only place
		// the earlier markers stay reachable.
		DownLine_R_Star[0] = AnglPoint;

		DownLine_R[1] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		// Identical to the first block except for a +0.1 x offset and, below, a magenta color.
		DownLine_R[1].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.1f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[1].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[1].transform.SetParent(Down_EMP_R.transform);
		controler = DownLine_R[1].GetComponent<TCControler>();
		controler.lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(1f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		DownLine_R_Star[1] = AnglPoint;

		DownLine_R[2] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		DownLine_R[2].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.2f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[2].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[2].transform.SetParent(Down_EMP_R.transform);
		controler = DownLine_R[2].GetComponent<TCControler>();
		controler.lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// This copy at +0.2 is blue. The next copy at +0.3 is green.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(0f, 0f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		DownLine_R_Star[2] = AnglPoint;

		DownLine_R[3] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		DownLine_R[3].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.3f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[3].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[3].transform.SetParent(Down_EMP_R.transform);
		controler = DownLine_R[3].GetComponent<TCControler>();
		controler.lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(0f, 1f, 0f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		DownLine_R_Star[3] = AnglPoint;

		DownLine_R[4] = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18654))) as GameObject;
		DownLine_R[4].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.4f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
		DownLine_R[4].transform.localEulerAngles = new Vector3(270f, 90f, 0f);
		DownLine_R[4].transform.SetParent(Down_EMP_R.transform);
		controler = DownLine_R[4].GetComponent<TCControler>();
		controler.lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
		controler.Refresh();
		JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17632));
		// The last copy, at +0.4, is white. After the method returns, JianTou and AnglPoint refer
		// to this copy's children.
		JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694), new Color(1f, 1f, 1f, 1f));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17568));
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;
		AnglPoint.GetComponent<SphereCollider>().enabled = false;
		// Index 4 is the highest slot written, which is why both arrays need a length of at least
		// five.
		DownLine_R_Star[4] = AnglPoint;
	}
}
