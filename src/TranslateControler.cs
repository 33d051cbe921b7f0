/*
 * Registers this object's movement constraint settings as one Lab3D.TranslateControl in
 * Lab3D.tranCtrls at Start. Refresh copies the current inspector values onto the registered entry
 * found by game object. For objects tagged "Wire", Update pins the local position except while in
 * the "Other" layer.
 */
using UnityEngine;

[SetPropertyAttribute("姿态")]
public class TranslateControler : MonoBehaviour
{
	//锁定限制类型
	public TranslateLimitType LimitType;

	public bool IsLocal;

	//检测最大最小值
	public bool IsCheckMinMax;

	public Vector3 Position;

	public Vector3 Rotate;
	//最小值
	public Vector3 Min;
	//最大值
	public Vector3 Max;

	//线的起点
	public Vector3 Begin;
	//线的终点
	public Vector3 End;

	//私有成员
	private Vector3 localPosition;

	/// <summary>
	/// 不能在awake方法里调用初始化方法 原因是awake只会调用一次 而且是在start之前 脚本还会调用一次start方法 导致重复执行了初始化方法 现将初始化方法放在start里
	/// </summary>
	private void Awake()
	{
	}

	/// <summary>
	/// 初始化
	/// </summary>
	private void Start()
	{
		// Each Start adds one entry; later changes go through Refresh instead of adding again.
		Lab3D.TranslateControl tc = new Lab3D.TranslateControl();

		tc.type = (int)LimitType;
		tc.isLocal = IsLocal;

		tc.gameObject = gameObject;
		tc.position = Position;
		tc.rotate = Rotate;

		tc.isCheckMinMax = IsCheckMinMax;
		tc.max = Max;
		tc.min = Min;

		tc.lineBegin = Begin;
		tc.lineEnd = End;

		Lab3D.tranCtrls.Add(tc);


		localPosition = gameObject.transform.localPosition;
	}

	void Update()
	{
		if (!gameObject.tag.Equals("Wire"))
			return;

		// In the "Other" layer movement is accepted and remembered; in any other layer the object
		// snaps back to the last remembered local position.
		if (gameObject.layer == LayerMask.NameToLayer("Other"))
		{
			localPosition = gameObject.transform.localPosition;
		}
		else
		{
			gameObject.transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// 热刷新
	/// </summary>
	public void Refresh()
	{
		var tc = Lab3D.FindTCByGameObject(gameObject);
		// If no entry is found, for example before Start has run, only the name is printed and
		// nothing is updated.
		if(tc == null)
		{
			print("Refresh " + gameObject.name);
			return;
		}

		tc.type = (int)LimitType;
		tc.isLocal = IsLocal;

		tc.position = Position;
		tc.rotate = Rotate;

		tc.isCheckMinMax = IsCheckMinMax;
		tc.max = Max;
		tc.min = Min;

		tc.lineBegin = Begin;
		tc.lineEnd = End;

		return;
	}
}
