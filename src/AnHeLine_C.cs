/*
 * Keeps a selectable connector between the StarPoint and EndPoint children. The transparent
 * ForSelect cylinder sits at StarPoint, faces EndPoint and is stretched in z by their distance
 * times 50, while the JianTou arrow sits at their midpoint facing EndPoint. LateUpdate sets
 * SetGuangXian when a VR trigger press or a mouse click picks a GuangXian-tagged end. While the
 * flag is set it realigns both pieces through SetGuangXianAndCollid every frame, and on release it
 * realigns once more and clears the flag.
 */
using UnityEngine;
/// <summary>
/// 优化连线算法的连线
/// </summary>
public class AnHeLine_C : MonoBehaviour
{
	private GameObject StarPoint;
	private GameObject EndPoint;
	private GameObject ForSelect;
	private GameObject JianTou;
	private GameObject Obj;

	private float ForSelectScall;
	//是否在发光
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
	void Awake()
	{
		ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");//一个透明的圆柱也就是侧边框
		JianTou = Lab3D.GetChildGameObjectStartsWith(gameObject, "JianTou");//另外的旋转体，也就是箭头
		StarPoint = Lab3D.GetChildGameObjectStartsWith(gameObject, "StarPoint");//开始点
		EndPoint = Lab3D.GetChildGameObjectStartsWith(gameObject, "EndPoint");//结束点
		// For example, points 0.2 units apart give a z scale of 10.
		ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50;//侧边框的缩放比例为距离每次先把他乘上一个比例，不然本来距离就短的话不好点，容易找不到
		ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
	}
	void LateUpdate()
	{
		if (ShowLine.TriggerPressedThisFrame)
		{
			// The press must be on this line's own EndPoint. Enabling its TCControler and setting
			// the flag makes the connector follow it from this frame on.
			if (ShowLine.UseObj != null && ShowLine.UseObj == EndPoint && ShowLine.UseObj.tag == "GuangXian")
			{
				Obj = ShowLine.UseObj;
				TC = ShowLine.UseObj.GetComponent<TCControler>();
				((TC).enabled) = true;
				SetGuangXian = true;
			}
		}
		// If this object is on the IgnoreCollider layer, EndPoint is shown and clickable. If
		// neither this object nor EndPoint is on that layer, it is hidden. If only EndPoint is on
		// it, nothing changes.
		if (base.gameObject.layer == LayerMask.NameToLayer("IgnoreCollider"))
		{
			if (((EndPoint.GetComponent<MeshRenderer>())).enabled != true)
			{
				(((EndPoint.GetComponent<MeshRenderer>())).enabled) = true;
				((EndPoint.GetComponent<SphereCollider>()).enabled) = true;
			}
		}
		else if (EndPoint.layer != LayerMask.NameToLayer("IgnoreCollider"))
		{
			(((EndPoint.GetComponent<MeshRenderer>())).enabled) = false;
			((EndPoint.GetComponent<SphereCollider>()).enabled) = false;
		}
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			//射线碰撞到看不见的平面
			Mask = 1 << LayerMask.NameToLayer("IgnoreCollider");
			if (Physics.Raycast(ray, out hit, 1000, Mask.value))
			{
				if (hit.collider.gameObject == EndPoint || ForSelect.layer == LayerMask.NameToLayer("IgnoreCollider"))
				{
					if (hit.collider.gameObject.transform.tag == "GuangXian")
					{
						SetGuangXian = true;
					}
				}
			}
		}
		else if (Input.GetMouseButtonUp(0) && (EndPoint.layer == LayerMask.NameToLayer("IgnoreCollider") || ForSelect.layer == LayerMask.NameToLayer("IgnoreCollider")))
		{
			// The connector is realigned once before the flag is cleared, so it matches EndPoint's
			// final position.
			SetGuangXianAndCollid();
			SetGuangXian = false;
		}
		else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
		{
			if (EndPoint.layer == LayerMask.NameToLayer("IgnoreCollider") || ForSelect.layer == LayerMask.NameToLayer("IgnoreCollider"))
			{
				SetGuangXianAndCollid();
				SetGuangXian = false;
			}
		}
		if (SetGuangXian)
		{
			SetGuangXianAndCollid();
		}
	}
	public void SetGuangXianAndCollid()
	{
		//设置碰撞和光
		ForSelect.transform.position = StarPoint.transform.position;
		ForSelect.transform.LookAt(EndPoint.transform);//设置他始终朝向结束点
		ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50;
		ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
		JianTou.transform.position = (StarPoint.transform.position + EndPoint.transform.position) / 2;//设置始终位于两个点中心
		JianTou.transform.LookAt(EndPoint.transform);//箭头一直朝向结束点
	}
}
