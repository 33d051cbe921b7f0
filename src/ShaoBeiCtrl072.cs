/*
 * Returns an object to its starting position when the mouse state goes from 1 to 0 or when a
 * trigger fires. If BuZi07 enters while the water mesh is active, the object hides itself, shows
 * ShaoBeiDaoShuiAni and sets IsAddWater on the shared phy_zenvano_072. Start also places a copy of
 * ShaoBeiNeiDan under that animation object.
 */
using System;
using UnityEngine;

public partial class ShaoBeiCtrl072 : MonoBehaviour
{
	public phy_zenvano_072 _phy_zenvano_072;

	public GameObject ShaoBeiDaoShuiAni;

	public GameObject WaterMesh;

	public GameObject HotWaterGasObj;

	public GameObject ShaoBeiNeiDan;

	private GameObject CopyNeiDan;

	private MegaFFD2x2x2 ffd2X2X2;

	private bool IsFirstFrameUp;

	private Vector3 CurrPos;

	private void Start()
	{
		_phy_zenvano_072 = GameObject.Find("phy_zenvano_072").GetComponent<phy_zenvano_072>();
		// Home position used by every reset below.
		CurrPos = base.transform.position;
		// WaterMesh's active state picks the trigger branch.
		WaterMesh = base.transform.Find("F_Cylinder").gameObject;
		HotWaterGasObj = base.transform.Find("Main_Fog").gameObject;
		// The copy gets a fixed local pose and shaobeileidandaoshui speeds of 0.2 on each axis.
		CopyNeiDan = UnityEngine.Object.Instantiate(ShaoBeiNeiDan);
		CopyNeiDan.transform.SetParent(ShaoBeiDaoShuiAni.transform);
		CopyNeiDan.transform.localEulerAngles = new Vector3(0f, 90f, 270f);
		CopyNeiDan.transform.localScale = new Vector3(0.6432f, 0.71999997f, 0.869f);
		CopyNeiDan.transform.localPosition = new Vector3(-1.063f, -0.63f, 0f);
		CopyNeiDan.transform.GetComponent<shaobeileidandaoshui>().speedx = 0.2f;
		CopyNeiDan.transform.GetComponent<shaobeileidandaoshui>().speedy = 0.2f;
		CopyNeiDan.transform.GetComponent<shaobeileidandaoshui>().speedz = 0.2f;
	}

	private void Update()
	{
		// The flag makes the reset at state 0 run once per change from 1 to 0, not every frame.
		if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
		{
			IsFirstFrameUp = true;
		}
		if (Lab3D.mouseState == 0 && IsFirstFrameUp)
		{
			IsFirstFrameUp = false;
			base.transform.position = CurrPos;
			ShowLine.UseObj = null;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (WaterMesh.activeSelf)
		{
			if (other.name == "BuZi07")
			{
				// Deactivating stops this object's Update and trigger events until something
				// re-enables it.
				base.gameObject.SetActive(false);
				base.gameObject.layer = LayerMask.NameToLayer("可抓取物");
				ShaoBeiDaoShuiAni.SetActive(true);
				_phy_zenvano_072.IsAddWater = true;
				base.transform.position = CurrPos;
				ShowLine.UseObj = null;
			}
		}
		else
		{
			// Without water, any trigger contact resets the layer and position, not only BuZi07.
			base.gameObject.layer = LayerMask.NameToLayer("可抓取物");
			base.transform.position = CurrPos;
			if (other.name == "BuZi07")
			{
				ShowLine.UseObj = null;
			}
		}
	}
}
