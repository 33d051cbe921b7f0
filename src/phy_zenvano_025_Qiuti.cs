/*
 * Simulates a ball picking up charge. While its trigger touches an object named "zheng" or "fu",
 * Update shares charge each frame with the left or right capacitor value held on the referenced
 * phy_zenvano_025_Qidianji component. When that component's speed gives a nonzero rate, the ball
 * also gains charge over time, clamped at ±100. Prompts are shown through static phy_zenvano_025
 * calls. The trigger callbacks set the contact flags that Update reads. ShouMove starts a hand
 * animation that Update then runs.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public enum Pro
{
	None,
	Zheng,
	Fu
}
public class phy_zenvano_025_Qiuti : MonoBehaviour
{

	//单个电荷量的大小
	public float current_daidian;
	[HideInInspector]
	public const float max_dianliang = 100.0f;
	//是否接触到充电的地方
	public bool isChongdian;
	//正电荷还是负电荷
	public Pro chongdian_dianhe;
	//切电极片
	public Transform qidianji;
	//半径
	public float num;
	//小球
	public GameObject xiaoqiu;
    //手
    public GameObject shou;

	/// <summary>
	/// Set to 1 while the hand moves toward the ball.
	/// </summary>
	int isTrue;
	bool isDisappear;
	// Start is called before the first frame update
	void Start()
	{
        shou.SetActive(false);
        isDisappear = false;
	}

	// Update is called once per frame
	void Update()
	{
		// Charging rate per second: speed1 / 36 × beilv × 10. For example, speed1 72 and beilv 1
		// give 20 per second.
		num = qidianji.GetComponent<phy_zenvano_025_Qidianji>().speed1 / (36 * 1.0f) * qidianji.GetComponent<phy_zenvano_025_Qidianji>().beilv *10;

		if (isChongdian)
		{
            if (num != 0)
            {
				ExchangeDianhe(this, qidianji.GetComponent<phy_zenvano_025_Qidianji>(), chongdian_dianhe);
				// The magnitude is checked after the exchange, so a value pushed past the limit is
				// clamped here. For example, 101.3 becomes 100 and -104 becomes -100.
				if (Mathf.Abs(current_daidian) >= max_dianliang)
				{
					current_daidian = current_daidian > 0 ? max_dianliang : -max_dianliang;
					phy_zenvano_025.TiShiZuiDaDianHe();
				}
				else
				{
					phy_zenvano_025.TiShiZhengZaiChongDian();
					// Adds positive charge on the "zheng" pad and negative charge on the "fu" pad.
					// This is scaled by frame time so the rate does not depend on frame rate.
					current_daidian += num * (chongdian_dianhe == Pro.Zheng ? 1 : -1) * Time.deltaTime;
				}
			}
			else
			{
				ExchangeDianhe(this, qidianji.GetComponent<phy_zenvano_025_Qidianji>(), chongdian_dianhe);
				// With no generation, a prompt is shown only if either capacitor value is nonzero.
				if (qidianji.GetComponent<phy_zenvano_025_Qidianji>().left_dianrong_dianliang != 0 || qidianji.GetComponent<phy_zenvano_025_Qidianji>().right_dianrong_dianliang != 0)
				{
					if (Mathf.Abs(current_daidian) >= max_dianliang)
					{
						phy_zenvano_025.TiShiZuiDaDianHe();
					}
					else
					{
						phy_zenvano_025.TiShiYiJiaoHuan();
					}
				}
			}
        }
		if (isTrue == 1)
		{
			shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
			// The hand stops approaching once it is within 0.1 of the ball's x position. It then
			// retreats until it is 0.2 away, and is hidden.
			if (gameObject.transform.position.x - shou.transform.position.x <= 0.1f)
			{
				isTrue = 0;
				isDisappear = true;
			}
		}
		if (isDisappear)
		{
			shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
			if (gameObject.transform.position.x - shou.transform.position.x >= 0.2f)
			{
				shou.SetActive(false);
				isDisappear = false;
			}
		}
    }

	/// <summary>
	/// Splits the combined charge of the ball and the chosen capacitor evenly. If the share exceeds
	/// 100 in magnitude, the ball keeps 100 and the capacitor takes the rest, so the total is
	/// preserved. For example, ball 80 and left 160 average to 120, leaving ball 100 and left 140.
	/// </summary>
	void ExchangeDianhe(phy_zenvano_025_Qiuti qiu, phy_zenvano_025_Qidianji qidianji, Pro pro)
	{
		if (pro == Pro.Zheng)
		{
			if (current_daidian >= 0)
			{
				float average = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
				if (average > max_dianliang)
				{
					float temp = average - max_dianliang;
					current_daidian = average - temp;
					qidianji.left_dianrong_dianliang = average + temp;
				}
				else
				{
					current_daidian = average;
					qidianji.left_dianrong_dianliang = average;
				}
			}
			else
			{
				float average = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
				if (Mathf.Abs(average) > max_dianliang)
				{
					float temp = average - max_dianliang;
					current_daidian = average > 0 ? average - temp : -(average - temp);
					// Gives the capacitor whatever the ball did not keep. For example, ball -150
					// and left -90 average to -120, leaving ball -100 and left -140.
					qidianji.left_dianrong_dianliang = average * 2 - current_daidian;
				}
				else
				{
					current_daidian = average;
					qidianji.left_dianrong_dianliang = average;
				}
			}
		}
		else if (pro == Pro.Fu)
		{
			if (current_daidian < 0)
			{
				// The absolute value is negated afterward, so both sides end with the same
				// non-positive share. For example, ball -40 and right -60 both become -50.
				float average = Mathf.Abs(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
				if (average > max_dianliang)
				{
					float temp = average - max_dianliang;
					current_daidian = -(average - temp);
					qidianji.right_dianrong_dianliang = -(average + temp);
				}
				else
				{
					current_daidian = -average;
					qidianji.right_dianrong_dianliang = -average;
				}
			}
			else
			{
				float average = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
				if (Mathf.Abs(average) > max_dianliang)
				{
					float temp = average - max_dianliang;
					current_daidian = average > 0 ? average - temp : -(average - temp);
					qidianji.right_dianrong_dianliang = average * 2 - current_daidian;
				}
				else
				{
					current_daidian = average;
					qidianji.right_dianrong_dianliang = average;
				}
			}
		}
	}

	/// <summary>
	/// Resets only the ball's charge; the capacitor values are left unchanged.
	/// </summary>
	public void Qingchudianhe()
	{
		current_daidian = 0;
	}

    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = 1;
        // Places the hand at a fixed offset to the left of and above the ball before it moves.
        shou.transform.position = new Vector3(gameObject.transform.position.x - 0.237f, gameObject.transform.position.y + 0.141f, gameObject.transform.position.z);
	}

	private void OnTriggerEnter(Collider other)
	{
		switch (other.gameObject.name)
		{
			case ("zheng"):
				chongdian_dianhe = Pro.Zheng;
				isChongdian = true;
				break;
			case ("fu"):
				chongdian_dianhe = Pro.Fu;
				isChongdian = true;
				break;
		}
	}

	/// <summary>
	/// Leaving either pad stops both charging and exchange on the next frame.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		switch (other.gameObject.name)
		{
			case ("zheng"):
				isChongdian = false;
				chongdian_dianhe = Pro.None;
				break;
			case ("fu"):
				isChongdian = false;
				chongdian_dianhe = Pro.None;
				break;
		}
	}
}
