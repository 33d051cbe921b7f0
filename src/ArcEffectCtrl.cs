/*
 * Reveals a staged on-screen drawing sequence and keeps two shadow objects turned toward the
 * active camera. Each frame, while the background image is shown, one countdown timer turns on the
 * left-list items one by one. A second timer, which starts once the seventh-from-last left item is
 * on, turns on the up and down images in pairs. When the last up image appears, the left wall
 * image is shown. Every step is mirrored on the VR copies of the same objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArcEffectCtrl : MonoBehaviour
{
	/// <summary>
	/// Revealed in order by z; ListLeftListVR is indexed the same way, so it needs at least as many
	/// items.
	/// </summary>
	public List<GameObject> ListLeftList;

	public List<GameObject> ListUpImage;

	public List<GameObject> ListDownImage;

	private GameObject BackImage;

	private RectTransform WallImageLeftRect;

	private GameObject WallImageLeft;

	private float Value;

	private float PerTime;

	private float P_PerTime;

	/// <summary>
	/// Next up/down pair to reveal; it indexes all four up/down lists, so each needs at least as
	/// many items as ListUpImage.
	/// </summary>
	public int i;

	/// <summary>
	/// Next left-list item to reveal; it advances by one per timer expiry.
	/// </summary>
	public int z;

	private int MaxListImageTrue;

	public List<GameObject> ListLeftListVR;

	public List<GameObject> ListUpImageVR;

	public List<GameObject> ListDownImageVR;

	private GameObject BackImageVR;

	private RectTransform WallImageLeftRectVR;

	private GameObject WallImageLeftVR;

	private Transform GuangXian002Shadow;

	private Transform GuangXian002Shodow2;

	private Transform CameraMain;

	private Transform vrCamera;

	private void Start()
	{
		// The screen root and the VR root hold children with the same names, so each lookup pair
		// finds matching screen and VR objects; a missing object throws here.
		this.BackImage = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274924)).gameObject;
		this.WallImageLeft = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274946)).gameObject;
		this.WallImageLeftRect = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274946)).GetComponent<RectTransform>();
		this.BackImageVR = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274924)).gameObject;
		this.WallImageLeftVR = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274946)).gameObject;
		this.WallImageLeftRectVR = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274946)).GetComponent<RectTransform>();
		// Both countdowns start full, so the first item of each sequence appears only after one
		// whole interval.
		this.PerTime = this.Value;
		this.P_PerTime = this.Value;
		this.GuangXian002Shadow = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274996)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275032));
		this.GuangXian002Shodow2 = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274996)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275152));
		this.CameraMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190060)).transform;
	}

	private void Update()
	{
		// The sequence stops as soon as the last item is active, which keeps z from running past
		// the end of the list.
		if (this.BackImage.activeSelf && !this.ListLeftList[this.ListLeftList.Count - 1].activeSelf)
		{
			this.P_PerTime -= Time.deltaTime;
			if (this.P_PerTime <= 0f)
			{
				this.ListLeftList[this.z].SetActive(true);
				this.ListLeftListVR[this.z].SetActive(true);
				this.z++;
				this.P_PerTime = this.Value;
			}
		}
		// Needs at least seven left items; with ten of them, the up/down pairs begin once index 3
		// is on, so the two sequences overlap for the rest of the run.
		if (this.BackImage.activeSelf && !this.ListUpImage[this.ListUpImage.Count - 1].activeSelf && this.ListLeftList[this.ListLeftList.Count - 7].activeSelf)
		{
			this.PerTime -= Time.deltaTime;
			if (this.PerTime <= 0f)
			{
				this.ListUpImage[this.i].SetActive(true);
				this.ListDownImage[this.i].SetActive(true);
				this.ListUpImageVR[this.i].SetActive(true);
				this.ListDownImageVR[this.i].SetActive(true);
				this.i++;
				this.PerTime = this.Value;
			}
		}
		// The activeSelf check makes this fire only once, on the first frame after the final up
		// image appears.
		if (this.BackImage.activeSelf && this.ListUpImage[this.ListUpImage.Count - 1].activeSelf && !this.WallImageLeft.activeSelf)
		{
			this.WallImageLeft.SetActive(true);
			this.WallImageLeftVR.SetActive(true);
		}
		if (CameraMain_S.IsChange)
		{
			// The VR head transform is fetched the first time VR mode is seen and then reused.
			if (this.vrCamera == null)
			{
				this.vrCamera = ShowLine.VR_Head.transform;
			}
			// The camera's yaw drives the first shadow's roll, and its pitch plus 90 drives the
			// second's; a pitch of 10 gives a roll of 100.
			this.GuangXian002Shadow.localEulerAngles = new Vector3(0f, 0f, this.vrCamera.localEulerAngles.y);
			this.GuangXian002Shodow2.localEulerAngles = new Vector3(0f, 0f, this.vrCamera.localEulerAngles.x + 90f);
		}
		else
		{
			this.GuangXian002Shadow.localEulerAngles = new Vector3(0f, 0f, this.CameraMain.localEulerAngles.y);
			this.GuangXian002Shodow2.localEulerAngles = new Vector3(0f, 0f, this.CameraMain.localEulerAngles.x + 90f);
		}
	}
}
