/*
 * Drives a repeating fill sweep over a UI Image and over an overlay child Image named Light. Each
 * frame, Update advances Value, maps it to a fill amount and applies it to both images, then
 * copies the base label's text onto the overlay's label. The property getters find the images and
 * labels lazily.
 */
using UnityEngine;
using UnityEngine.UI;
using OBRORIO;

public class OBRORIO_UITitleAnim : MonoBehaviour
{
	private Image ui_Animaton;
	public Image UI_Animaton
	{
		get
		{
			if (ui_Animaton == null)
			{
				ui_Animaton = GetComponent<Image>();
			}

			return ui_Animaton;
		}

		set
		{
			ui_Animaton = value;
		}
	}

	private Text ui_AnimatonText;
	public Text UI_AnimatonText
	{
		get
		{
			if (ui_AnimatonText == null)
			{
				ui_AnimatonText = OBRORIO_Kit.FindChild<Text>(gameObject, "Text");
			}

			return ui_AnimatonText;
		}

		set
		{
			ui_AnimatonText = value;
		}
	}

	private Image ui_Mask;
	public Image UI_Mask
	{
		get
		{
			if (ui_Mask == null)
			{
				ui_Mask = OBRORIO_Kit.FindChild<Image>(gameObject, "Light");
			}

			return ui_Mask;
		}

		set
		{
			ui_Mask = value;
		}
	}

	private Text ui_MaskText;
	public Text UI_MaskText
	{
		get
		{
			if (ui_MaskText == null)
			{
				ui_MaskText = OBRORIO_Kit.FindChild<Text>(UI_Mask.gameObject, "Text");
			}

			return ui_MaskText;
		}

		set
		{
			ui_MaskText = value;
		}
	}


	[Range(1f, 10f)]
	public float Speed;
	// 百分比
	[Range(0f, 1f)]
	public float Value;
	// 方向
	private float direction;
	// 偏移量
	private float offset;

	private float StartPos;
	private float EndPos = 1f;

	// Use this for initialization
	void Start()
	{

	}

	void OnEnable()
	{
		// Each enable restarts the sweep from an empty fill.
		Value = 0;
	}

	// Update is called once per frame
	void Update()
	{
		ReStartPingPong();
	}

	public void ReStartPingPong()
	{
		if (Value >= 1)
		{
			Value = 0;
		}

		// The sweep always moves forward here. Once Value reaches 1 it wraps back to 0, so this
		// gives a one-way sweep that restarts.
		direction = 0.1f;
		// Unscaled time keeps the sweep running while Time.timeScale is 0. With Speed 5 and a 0.02
		// s frame, Value grows by 0.01 per frame, so one sweep takes about 100 frames.
		Value += Speed * Time.unscaledDeltaTime * direction;

		// StartPos is never assigned and stays 0. Lerp clamps Value, so a Value that overshoots 1
		// for one frame still gives a fill of 1.
		offset = Mathf.Lerp(StartPos, EndPos, Value);

		SetValue(offset);
	}

	public void PingPong()
	{
		if (Value <= 0)
		{
			direction = 0.1f;
		}

		if (Value >= 1)
		{
			direction = -0.1f;
		}

		Value += Speed * Time.unscaledDeltaTime * direction;

		offset = Mathf.Lerp(StartPos, EndPos, Value);

		SetValue(offset);
	}

	/// <summary>
	/// 设置图片和Text的图片数值
	/// </summary>
	public void SetValue(float _value)
	{
		UI_Animaton.fillAmount = _value;

		UI_Mask.fillAmount = _value;

		UpdateText();
	}

	// 更新文本
	public void UpdateText()
	{
		UI_MaskText.text = UI_AnimatonText.text;
	}
}
