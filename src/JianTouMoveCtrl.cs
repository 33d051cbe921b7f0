/*
 * Shows four arrow objects only in VR mode and turns presses on them into steps of 200 on a slider
 * in the 091 component. Entering VR retags the movable object and refreshes its controller.
 * Leaving VR hides the arrows, puts the other tag back and copies the object's current local
 * position into the controller before refreshing it. CloseLight toggles the main light, and the
 * lab-room light when it can be found, and switches both close-button captions.
 */
using UnityEngine;
using UnityEngine.UI;

public class JianTouMoveCtrl : MonoBehaviour
{
	private GameObject JianTou_Right;

	private GameObject JianTou_Left;

	private GameObject JianTou_RightBack;

	private GameObject JianTou_LeftBack;

	private GameObject LightMain;

	public GameObject LightForLabRoom;

	private Text CloseBtnText;

	private Text CloseVrBtnText;

	/// <summary>
	/// These flags allow one step per press: a press consumes them, and they are re-armed only when
	/// mouseState returns to 0.
	/// </summary>
	private bool IsFirstFrameDownLeft;

	private bool IsFirstFrameDownRight;

	private void Start()
	{
		this.JianTou_Right = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274996)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275246)).gameObject;
		this.JianTou_Left = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274996)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275264)).gameObject;
		this.JianTou_RightBack = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274996)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275280)).gameObject;
		this.JianTou_LeftBack = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(274996)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275306)).gameObject;
		this.LightMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273314));
		this.CloseBtnText = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275330)).GetComponent<Text>();
		this.CloseVrBtnText = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(275330)).GetComponent<Text>();
	}

	private void Update()
	{
		if (CameraMain_S.IsChange)
		{
			// The right arrow's active state stands for all four arrows, so this setup runs once
			// for each entry into VR.
			if (!this.JianTou_Right.activeSelf)
			{
				this.JianTou_Right.SetActive(true);
				this.JianTou_Left.SetActive(true);
				this.JianTou_LeftBack.SetActive(true);
				this.JianTou_RightBack.SetActive(true);
				Instance091.instance._phy_zenvano_091.MoveObj.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
				Instance091.instance._phy_zenvano_091.MoveObj.GetComponent<TCControler>().Refresh();
				Lab3D.UpdatePlayerAndPlayerControl();
			}
			if (Lab3D.mouseState == 1)
			{
				// The arrow must have layer 8 and an unconsumed press; setting the layer back to 0
				// afterwards means another step needs the layer to read 8 again.
				if (this.JianTou_Left.layer == 8 && this.IsFirstFrameDownLeft)
				{
					this.IsFirstFrameDownLeft = false;
					if (!Instance091.instance.IsStart)
					{
						// The first arrow press also runs the start-up reset.
						Instance091.instance.CheckIsStart();
					}
					// A left press adds 200, so a value of 0 becomes 200, and a right press below
					// takes it back down.
					Instance091.instance._phy_zenvano_091.Slider_Z.value += 200f;
					this.JianTou_Left.layer = 0;
					ShowLine.UseObj = null;
				}
				if (this.JianTou_Right.layer == 8 && this.IsFirstFrameDownRight)
				{
					this.IsFirstFrameDownRight = false;
					if (!Instance091.instance.IsStart)
					{
						Instance091.instance.CheckIsStart();
					}
					Instance091.instance._phy_zenvano_091.Slider_Z.value -= 200f;
					this.JianTou_Right.layer = 0;
					ShowLine.UseObj = null;
				}
			}
		}
		else if (this.JianTou_Right.activeSelf)
		{
			this.JianTou_Right.SetActive(false);
			this.JianTou_Left.SetActive(false);
			this.JianTou_LeftBack.SetActive(false);
			this.JianTou_RightBack.SetActive(false);
			Instance091.instance._phy_zenvano_091.MoveObj.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190510);
			// The controller gets the object's current local position before the refresh, so the
			// object keeps where it was moved while in VR.
			Instance091.instance._phy_zenvano_091.MoveObj.GetComponent<TCControler>().localPosition = Instance091.instance._phy_zenvano_091.MoveObj.transform.localPosition;
			Instance091.instance._phy_zenvano_091.MoveObj.GetComponent<TCControler>().Refresh();
		}
		// Checked after the press handling, so a release re-arms both arrows for the next press.
		if (Lab3D.mouseState == 0)
		{
			this.IsFirstFrameDownLeft = true;
			this.IsFirstFrameDownRight = true;
		}
	}

	public void CloseLight()
	{
		// The lab-room light is searched for on each call until it is found; a missing parent or
		// child leaves it null, and it is then skipped.
		if (this.LightForLabRoom == null)
		{
			GameObject labRoomParent = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(206900));
			Transform labRoomLight = (labRoomParent != null) ? labRoomParent.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273580)) : null;
			this.LightForLabRoom = (labRoomLight != null) ? labRoomLight.gameObject : null;
		}
		// The main light's state decides the direction of the toggle, and the lab-room light
		// follows it rather than being toggled on its own.
		if (this.LightMain.activeSelf)
		{
			// The screen caption and the VR caption always get the same localized text.
			this.CloseBtnText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255884)];
			this.CloseVrBtnText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255884)];
			this.LightMain.SetActive(false);
			if (this.LightForLabRoom != null)
			{
				this.LightForLabRoom.SetActive(false);
			}
		}
		else
		{
			this.CloseBtnText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255756)];
			this.CloseVrBtnText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255756)];
			this.LightMain.SetActive(true);
			if (this.LightForLabRoom != null)
			{
				this.LightForLabRoom.SetActive(true);
			}
		}
	}
}
