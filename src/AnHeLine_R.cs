/*
 * Keeps a line drawn between the StarPoint and EndPoint children, with a GuangXian prefab, a
 * ForSelect volume and a JianTou marker lined up along it. Awake finds the children, spawns
 * GuangXian from Resources, parents it here and sets its _GuangXian_S flags. In LateUpdate, a
 * trigger press or mouse click on the start point sets SetGuangXian, so SetGuangXianAndCollid
 * realigns every frame while dragging. A mouse or VR trigger release realigns once more and clears
 * the flag.
 */
using UnityEngine;

public class AnHeLine_R : MonoBehaviour
{
	public Color JTColor;
	private GameObject GuangXian;
	private GameObject StarPoint;
	private GameObject EndPoint;
	private GameObject ForSelect;
	private GameObject JianTou;
	private GameObject Obj;
	private float ForSelectScall;
	private bool SetGuangXian;
	private bool ChongZhi;
	private Ray ray;
	private RaycastHit hit;
	private LayerMask Mask;
	private bool Is2D;
	private bool Is3D;
	private LabObjectOptics labObj;
	private _GuangXian_S GuangXianScript;
	private TCControler TC;

	private void Awake()
	{
		StarPoint = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "StarPoint");
		EndPoint = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "EndPoint");
		ForSelect = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "ForSelect");
		JianTou = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "JianTou");
		GuangXian = Object.Instantiate(Resources.Load("GuangXian")) as GameObject;
		GuangXian.transform.position = EndPoint.transform.position;
		// Turns GuangXian so that EndPoint's negative right axis maps onto this object's forward.
		GuangXian.transform.rotation = Quaternion.FromToRotation(-EndPoint.transform.right, base.transform.forward);
		GuangXian.transform.SetParent(base.gameObject.transform);
		GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
		GuangXianScript.IsAnHe = true;
		GuangXianScript.AngBool = false;
		GuangXianScript.FZXBool = false;
		GuangXianScript.ShuaiJian = false;
		GuangXianScript.ZheShe_FanShe = false;
		// The ForSelect z scale grows with the point distance: 0.2 units apart gives 0.2 × 50 =
		// 10.
		ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50f;
		ForSelect.transform.localScale = new Vector3(1f, 1f, ForSelectScall);
	}

	private void LateUpdate()
	{
		// The VR path also turns on the start point's TCControler before dragging begins.
		if (ShowLine.TriggerPressedThisFrame && (bool)ShowLine.UseObj && ShowLine.UseObj == StarPoint && ShowLine.UseObj.tag == "光学设备")
		{
			Obj = ShowLine.UseObj;
			TC = ShowLine.UseObj.GetComponent<TCControler>();
			TC.enabled = true;
			SetGuangXian = true;
		}
		// StarPoint's renderer and collider show while this object is on MoveModule; otherwise
		// they hide, unless StarPoint itself is on that layer.
		if (base.gameObject.layer == LayerMask.NameToLayer("MoveModule"))
		{
			if (!StarPoint.GetComponent<MeshRenderer>().enabled)
			{
				StarPoint.GetComponent<MeshRenderer>().enabled = true;
				StarPoint.GetComponent<SphereCollider>().enabled = true;
			}
		}
		else if (StarPoint.layer != LayerMask.NameToLayer("MoveModule"))
		{
			StarPoint.GetComponent<MeshRenderer>().enabled = false;
			StarPoint.GetComponent<SphereCollider>().enabled = false;
		}
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Shifting 1 by the layer index gives a mask holding only MoveModule; for example,
			// layer 8 gives 256.
			Mask = 1 << LayerMask.NameToLayer("MoveModule");
			if (Physics.Raycast(ray, out hit, 1000f, Mask.value) && (hit.collider.gameObject == StarPoint || ForSelect.layer == LayerMask.NameToLayer("MoveModule")) && hit.collider.gameObject.transform.tag == "光学设备")
			{
				SetGuangXian = true;
			}
		}
		else if (Input.GetMouseButtonUp(0) && (StarPoint.layer == LayerMask.NameToLayer("MoveModule") || ForSelect.layer == LayerMask.NameToLayer("MoveModule")))
		{
			SetGuangXianAndCollid();
			SetGuangXian = false;
		}
		else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && (StarPoint.layer == LayerMask.NameToLayer("MoveModule") || ForSelect.layer == LayerMask.NameToLayer("MoveModule")))
		{
			SetGuangXianAndCollid();
			SetGuangXian = false;
		}
		// While the flag stays set, realignment runs every frame and so follows the moving start
		// point.
		if (SetGuangXian)
		{
			SetGuangXianAndCollid();
		}
	}

	public void SetGuangXianAndCollid()
	{
		ForSelect.transform.position = StarPoint.transform.position;
		ForSelect.transform.LookAt(EndPoint.transform);
		ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50f;
		ForSelect.transform.localScale = new Vector3(1f, 1f, ForSelectScall);
		// GuangXian copies ForSelect's local rotation, so it points the same way as the
		// StarPoint-to-EndPoint look.
		GuangXian.transform.localEulerAngles = ForSelect.transform.localEulerAngles;
		// JianTou sits halfway between the two points and faces EndPoint.
		JianTou.transform.position = (StarPoint.transform.position + EndPoint.transform.position) / 2f;
		JianTou.transform.LookAt(EndPoint.transform);
	}
}
