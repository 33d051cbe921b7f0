/*
 * Handles a Unity scene where a click or a pointer selection picks one of three lengths (10, 20 or
 * 50), enables the matching objects and advances a step count kept in Instance046.instance.Index.
 * Update sends both mouse raycast hits and ShowLine.NormalTr selections to the same handlers,
 * keyed on the selected object's name. BothUV5 turns Ybkc to a vertical pose and sets IsVertical.
 * From then on, Update keeps Object002's parent above a floor computed from the gap between the
 * spheres, and on release it rewrites the TCControler limits. Start must run first, so the three
 * tip objects exist before any selection hides them.
 */
using UnityEngine;

public partial class YbkcSelect : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	public Vector3 Obj002Pos;
	public Vector3 Obj002partPos;
	public GameObject Ybkc;

	/// <summary>
	/// Ybkc010, Ybkc020 and Ybkc050 are hidden together by BothUV1 when Ybkc is shown.
	/// </summary>
	public GameObject Ybkc010;

	public GameObject Ybkc020;

	public GameObject Ybkc050;

	/// <summary>
	/// The Object_YBC_ and Object_JD_ objects are enabled in pairs, by the selection whose length
	/// matches their suffix.
	/// </summary>
	public GameObject Object_YBC_010;

	public GameObject Object_YBC_020;

	public GameObject Object_YBC_050;

	public GameObject Object_JD_010;

	public GameObject Object_JD_020;

	public GameObject Object_JD_050;

	public phy_zenvano_046 phygao046;

	public ReadData readData;

	/// <summary>
	/// BothUV5 sets this to true. It chooses BothUV6's placement offset and enables the clamping
	/// block in Update.
	/// </summary>
	public bool IsVertical = false;

	/// <summary>
	/// Found in Start. Every length selection hides all three tips.
	/// </summary>
	private GameObject JingDuTip10;

	private GameObject JingDuTip20;

	private GameObject JingDuTip50;

	public float Object002MinX;

	private bool IsFirstFrameUp = false;

	/// <summary>
	/// Edge latch. Update sets it while Lab3D.mouseState is 0 and clears it on the first frame
	/// mouseState is 1, so the pointer branch runs once per press instead of every held frame.
	/// </summary>
	private bool IsFirstFrameDown = false;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Each tip is a child, under one shared child name, of the object whose name is also the
		// click target for that length. GameObject.Find returns null when no active object has the
		// name, so these objects must be active at Start or the .transform access throws.
		JingDuTip10 = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256010)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256050)).gameObject;
		JingDuTip20 = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256072)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256050)).gameObject;
		JingDuTip50 = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256112)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256050)).gameObject;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Clicks are ignored while Lab3D.isMouseCtrlButton is set, and the ray only reaches 100
		// units.
		if (Input.GetMouseButtonDown(0) && !Lab3D.isMouseCtrlButton)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			if (Physics.Raycast(ray, out hitInfo, 100f))
			{
				string hitName = hitInfo.collider.name;
				// The three length targets share one outer test, so BothUV1 runs once for
				// whichever of them was hit.
				if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256010) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256072) || hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256112))
				{
					if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256010))
					{
						Instance046.instance.YBKC_YBC_Length = 10;
						Object_JD_010.SetActive(true);
						Object_YBC_010.SetActive(true);
						JingDuTip10.SetActive(false);
						JingDuTip20.SetActive(false);
						JingDuTip50.SetActive(false);
					}
					if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256072))
					{
						Instance046.instance.YBKC_YBC_Length = 20;
						Object_JD_020.SetActive(true);
						Object_YBC_020.SetActive(true);
						JingDuTip10.SetActive(false);
						JingDuTip20.SetActive(false);
						JingDuTip50.SetActive(false);
					}
					if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256112))
					{
						Instance046.instance.YBKC_YBC_Length = 50;
						Object_JD_050.SetActive(true);
						Object_YBC_050.SetActive(true);
						JingDuTip10.SetActive(false);
						JingDuTip20.SetActive(false);
						JingDuTip50.SetActive(false);
					}
					BothUV1();
				}
				// These are separate ifs on distinct names, so at most one of the three handlers
				// runs per hit.
				if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257448))
				{
					BothUV4();
				}
				if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257472))
				{
					BothUV5();
				}
				if (hitName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257500))
				{
					BothUV6();
				}
			}
		}
		// The pointer path mirrors the click path, but the BothUV5 name is handled by the check
		// that follows this block, on every frame.
		if (Lab3D.mouseState == 1 && IsFirstFrameDown)
		{
			IsFirstFrameDown = false;
			// Returning skips the clamping below for this frame. The latch is already cleared, so
			// nothing retries until mouseState returns to 0.
			if (ShowLine.NormalTr == null)
			{
				return;
			}
			string normalName = ShowLine.NormalTr.name;
			if (normalName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256010) || normalName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256072) || normalName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256112))
			{
				if (normalName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256010))
				{
					Instance046.instance.YBKC_YBC_Length = 10;
					Object_JD_010.SetActive(true);
					Object_YBC_010.SetActive(true);
					JingDuTip10.SetActive(false);
					JingDuTip20.SetActive(false);
					JingDuTip50.SetActive(false);
				}
				if (normalName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256072))
				{
					Instance046.instance.YBKC_YBC_Length = 20;
					Object_JD_020.SetActive(true);
					Object_YBC_020.SetActive(true);
					JingDuTip10.SetActive(false);
					JingDuTip20.SetActive(false);
					JingDuTip50.SetActive(false);
				}
				if (normalName == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(256112))
				{
					Instance046.instance.YBKC_YBC_Length = 50;
					Object_JD_050.SetActive(true);
					Object_YBC_050.SetActive(true);
					JingDuTip10.SetActive(false);
					JingDuTip20.SetActive(false);
					JingDuTip50.SetActive(false);
				}
				BothUV1();
			}
			if (ShowLine.NormalTr.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257500))
			{
				BothUV6();
			}
			if (ShowLine.NormalTr.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257448))
			{
				BothUV4();
			}
		}
		// This runs every frame while UseObj has this name. BothUV5's own !IsVertical guard makes
		// only the first call act.
		if (ShowLine.UseObj != null && ShowLine.UseObj.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(257472))
		{
			BothUV5();
		}
		if (IsVertical && Instance046.instance.phygao046.Object002.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190436)))
		{
			Vector3 parentTCPos = Instance046.instance.phygao046.Object002ParentTC.transform.position;
			// The floor is 0.338 plus the sphere distance. For example, a distance of 0.02 gives a
			// floor of 0.358, so a parent at y 0.35 is moved up to 0.358 with z forced to 0.
			if (parentTCPos.y <= 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position))
			{
				Transform parentTCTransform = Instance046.instance.phygao046.Object002ParentTC.transform;
				parentTCTransform.position = new Vector3(Instance046.instance.phygao046.Object002ParentTC.transform.position.x, 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position), 0f);
			}
			// The limits are rewritten only on the release frame, from the mouse or from ShowLine.
			if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
			{
				Vector3 position = Instance046.instance.phygao046.Object002.transform.parent.position;
				Vector3 liangTongPos = Instance046.instance.phygao046.LiangTong1.transform.position;
				Vector3 localPos = Instance046.instance.phygao046.Object002.transform.localPosition;
				// The first branch is taken when the parent's x lies outside [LiangTong1.x −
				// 0.004, LiangTong1.x + 0.01], or when the local x is at or below the threshold.
				// The threshold is −6.242 when LiangTongIndex is 3 and −7.382 when it is 5. That
				// branch only raises the parent's min y to the floor.
				if (position.x < liangTongPos.x - 0.004f || position.x > liangTongPos.x + 0.01f || localPos.x <= -6.242f - 0.57f * (Instance046.instance.LiangTongIndex - 3f))
				{
					Instance046.instance.phygao046.Object002ParentTC.min = new Vector3(Instance046.instance.phygao046.Object002ParentTC.min.x, 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position), 0f);
					Instance046.instance.phygao046.Object002ParentTC.Refresh();
				}
				else
				{
					// Here the min x is pinned to the same threshold. The parent's min y becomes
					// 0.554 + (LiangTongIndex − 3) × 0.0171, which is 0.5882 when LiangTongIndex
					// is 5. Each min change is followed by Refresh.
					Instance046.instance.phygao046.Object002TC.min = new Vector3(-6.242f - 0.57f * (Instance046.instance.LiangTongIndex - 3f), -0.37f, 0f);
					Instance046.instance.phygao046.Object002TC.Refresh();
					Instance046.instance.phygao046.Object002ParentTC.min = new Vector3(Instance046.instance.phygao046.Object002ParentTC.min.x, 0.554f + (Instance046.instance.LiangTongIndex - 3f) * 0.0171f, 0f);
					Instance046.instance.phygao046.Object002ParentTC.Refresh();
				}
			}
		}
		// Re-arms the latch once the pointer state returns to 0.
		if (Lab3D.mouseState == 0 && !IsFirstFrameDown)
		{
			IsFirstFrameDown = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void BothUV1()
	{
		// Every length selection goes through here: both raw images and Ybkc are shown, the three
		// alternatives are hidden, and Index is incremented.
		phygao046.Rawimage.gameObject.SetActive(true);
		phygao046.RawimageVR.gameObject.SetActive(true);
		Ybkc.SetActive(true);
		Ybkc010.SetActive(false);
		Ybkc020.SetActive(false);
		Ybkc050.SetActive(false);
		phy_zenvano_046.BuZhouEr();
		Instance046.instance.Index++;
		phygao046.Btn.transform.parent.gameObject.SetActive(true);
		// Refresh runs after the visibility changes above.
		phygao046.Object002.transform.GetComponent<TCControler>().Refresh();
		Lab3D.UpdatePlayerAndPlayerControl();
		// A prompt fires only when the increment lands exactly on 1, 4 or 7. Other values advance
		// Index silently.
		if (Instance046.instance.Index == 1)
		{
			phy_zenvano_046.TiShiCeLiangWaiJing();
		}
		if (Instance046.instance.Index == 4)
		{
			phy_zenvano_046.TiShiCeLiangNeiJing();
		}
		if (Instance046.instance.Index == 7)
		{
			phy_zenvano_046.TiShiCeLiangShenDu();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void BothUV4()
	{
		// Index 3 or below takes the first branch and 4 to 6 the second. Above 6 this method does
		// nothing. Every branch also requires Right_Index to be 6.
		if (Instance046.instance.Index <= 3)
		{
			Vector3 rightPos = phygao046.SphereRight.transform.position;
			// The right sphere must be at least 0.0087845 × (JSG_Scale + 2) past the left one.
			// With JSG_Scale 3 that is 0.0439225.
			if (rightPos.x >= phygao046.SphereLeft.transform.position.x + 0.0087845f * (Instance046.instance.JSG_Scale + 2f) && phygao046.Right_Index == 6f)
			{
				phygao046.JinShuGuan.SetActive(false);
				phygao046.JinShuGuan1.SetActive(true);
				phygao046.JinShuGuan1.transform.localScale = new Vector3(Instance046.instance.JSG_Scale, Instance046.instance.JSG_Scale, 1f);
				// The x offset is 0.0087845 × (JSG_Scale − 1) from the left sphere, which is
				// 0.017569 when JSG_Scale is 3.
				phygao046.JinShuGuan1.transform.position = new Vector3(phygao046.SphereLeft.transform.position.x + 0.0087845f * (Instance046.instance.JSG_Scale - 1f), Instance046.instance.JSG_PosY, -0.077f);
				TCControler jsgTC = phygao046.JinShuGuan1.transform.GetComponent<TCControler>();
				// Min and max share x and y, so the only range left open is along z, from
				// −0.145936 to −0.00414.
				jsgTC.min = new Vector3(phygao046.JinShuGuan1.transform.localPosition.x, Instance046.instance.JSG_PosY, -0.145936f);
				jsgTC.max = new Vector3(phygao046.JinShuGuan1.transform.localPosition.x, Instance046.instance.JSG_PosY, -0.00414f);
				jsgTC.Refresh();
				Lab3D.UpdatePlayerAndPlayerControl();
				phy_zenvano_046.BuZhouWu_1();
				// Saves Object002's local position and its parent's position at the moment
				// JinShuGuan1 is placed.
				Obj002Pos = phygao046.Object002.transform.localPosition;
				Obj002partPos = phygao046.Object002.transform.parent.position;
			}
			else if (phygao046.Right_Index == 6f)
			{
				phy_zenvano_046.TiShiDaKaiHeShiKuanDu();
			}
		}
		else if (Instance046.instance.Index <= 6)
		{
			// This range gates on the IsAllowJSG2 flag instead of on the sphere distance.
			if (phygao046.IsAllowJSG2 && phygao046.Right_Index == 6f)
			{
				phygao046.JinShuGuan.SetActive(false);
				phygao046.JinShuGuan2.SetActive(true);
				// x and y scale as 100 + (JSG_Scale − 3) × 33.3, giving 100 for a JSG_Scale of 3
				// and 133.3 for 4. z stays at 33.3.
				phygao046.JinShuGuan2.transform.localScale = new Vector3(100f + (Instance046.instance.JSG_Scale - 3f) * 33.3f, 100f + (Instance046.instance.JSG_Scale - 3f) * 33.3f, 33.3f);
				// The swap happens for Index 4 to 6, but BuZhouWu_2 is called only at 4.
				if (Instance046.instance.Index == 4)
				{
					phy_zenvano_046.BuZhouWu_2();
				}
			}
			else if (phygao046.Right_Index == 6f)
			{
				phy_zenvano_046.TiShiYouBiaoChiBiHe();
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void BothUV5()
	{
		// The !IsVertical guard makes repeated per-frame calls from Update return without effect
		// after the first one.
		if (Instance046.instance.Index > 6 && phygao046.Right_Index == 6f && !IsVertical)
		{
			Ybkc.transform.localEulerAngles = new Vector3(0f, 180f, 90f);
			// Uses the same floor formula as Update's clamp, with x fixed at −0.032.
			Ybkc.transform.position = new Vector3(-0.032f, 0.338f + Vector3.Distance(phygao046.SphereLeft.position, phygao046.SphereRight.position), 0f);
			Ybkc.transform.GetComponent<TCControler>().min = new Vector3(-1f, 0.338f + Vector3.Distance(phygao046.SphereLeft.position, phygao046.SphereRight.position), 0f);
			Ybkc.transform.GetComponent<TCControler>().Refresh();
			IsVertical = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void BothUV6()
	{
		phygao046.LiangTong01.SetActive(false);
		phygao046.LiangTong1.SetActive(true);
		Vector3 parentPos = phygao046.Object002.transform.parent.position;
		if (IsVertical)
		{
			// LiangTong1 keeps LiangTong01's y and is placed right of Object002's parent, by 0.046
			// when vertical and by 0.34 otherwise.
			phygao046.LiangTong1.transform.position = new Vector3(parentPos.x + 0.046f, phygao046.LiangTong01.transform.position.y, 0f);
		}
		else
		{
			phygao046.LiangTong1.transform.position = new Vector3(parentPos.x + 0.34f, phygao046.LiangTong01.transform.position.y, 0f);
		}
		phygao046.LiangTong1.transform.localScale = phygao046.LiangTong01.transform.localScale;
		TCControler liangTongTC = phygao046.LiangTong1.transform.GetComponent<TCControler>();
		// Min is set at the placed position and max at x 1, both with the same y.
		liangTongTC.min = new Vector3(phygao046.LiangTong1.transform.position.x, phygao046.LiangTong1.transform.position.y, 0f);
		liangTongTC.max = new Vector3(1f, phygao046.LiangTong1.transform.position.y, 0f);
		liangTongTC.Refresh();
		Lab3D.UpdatePlayerAndPlayerControl();
		// BuZhouWu_3 is called only when Index is 1, 4 or 7.
		if (Instance046.instance.Index == 1 || Instance046.instance.Index == 4 || Instance046.instance.Index == 7)
		{
			phy_zenvano_046.BuZhouWu_3();
		}
	}
}
