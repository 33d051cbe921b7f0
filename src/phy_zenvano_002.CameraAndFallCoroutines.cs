/*
 * Coroutines that move the camera and animate go_HuaKuai. The two camera coroutines call
 * JD_Tools.CameraMove every frame until its callback sets a flag. CN_HuaKuaiBack lifts go_HuaKuai,
 * then lowers it to waitPos_HuaKuai. CN_HuaKuaiFall lowers it onto go_PosMid, then either leaves
 * it there or slides it with constant acceleration while a timer reading follows its passage
 * through a gate position. Both go_HuaKuai coroutines set state_HuaKuai at start and end and clear
 * ct_HuaKuai when they finish.
 */
using System.Collections;
using UnityEngine;

public partial class phy_zenvano_002 : MonoBehaviour
{
	private IEnumerator CN_CameraToFront()
	{
		bool finish = false;
		Vector3 pos_Camera = new Vector3(0.22f, 0.74f, -1.58f);
		Vector3 target_Camera = new Vector3(0.2f, 0.5f, 0f);
		while (true)
		{
			// The same targets are passed every frame, and the loop only ends once the callback
			// has set finish.
			JD_Tools.CameraMove(pos_Camera, target_Camera, delegate()
			{
				finish = true;
			}, 5f, 5f);
			if (finish)
			{
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator CN_CameraToSide()
	{
		bool finish = false;
		Vector3 pos_Camera = new Vector3(0.54f, 0.66f, -1.32f);
		Vector3 target_Camera = new Vector3(0.51f, 0.45f, 0f);
		while (true)
		{
			JD_Tools.CameraMove(pos_Camera, target_Camera, delegate()
			{
				finish = true;
			}, 5f, 5f);
			if (finish)
			{
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator CN_HuaKuaiBack()
	{
		this.state_HuaKuai = phy_zenvano_002.HuaKuaiState.Hand;
		// The object first rises 0.15 above the wait position at 1 unit/s, then descends at 0.3
		// units/s.
		Vector3 v3_HuaKuai_Up = this.waitPos_HuaKuai + new Vector3(0f, 0.15f, 0f);
		Transform t_HuaKuai = this.go_HuaKuai.transform;
		do
		{
			yield return new WaitForEndOfFrame();
			// Each loop ends within 0.02 units of its target, because 0.02 squared is 0.0004.
			t_HuaKuai.position = Vector3.MoveTowards(t_HuaKuai.position, v3_HuaKuai_Up, Time.deltaTime * 1f);
		}
		while ((t_HuaKuai.position - v3_HuaKuai_Up).sqrMagnitude > 0.0004f);
		yield return new WaitForSeconds(0.2f);
		do
		{
			yield return new WaitForEndOfFrame();
			t_HuaKuai.position = Vector3.MoveTowards(t_HuaKuai.position, this.waitPos_HuaKuai, Time.deltaTime * 0.3f);
		}
		while ((t_HuaKuai.position - this.waitPos_HuaKuai).sqrMagnitude > 0.0004f);
		// Snaps exactly into place, since the loop can stop up to 0.02 away.
		t_HuaKuai.position = this.waitPos_HuaKuai;
		this.go_HandStay.SetActive(true);
		this.go_HandStay.transform.position = this.waitPos_HuaKuai;
		Lab3D.UpdatePlayerAndPlayerControl();
		this.state_HuaKuai = phy_zenvano_002.HuaKuaiState.Wait;
		this.ct_HuaKuai = null;
	}

	private IEnumerator CN_HuaKuaiFall()
	{
		this.state_HuaKuai = phy_zenvano_002.HuaKuaiState.Moving;
		Transform t_HuaKuai = this.go_HuaKuai.transform;
		Vector3 v3_HuaKuai = this.go_HuaKuai.transform.position;
		do
		{
			yield return new WaitForEndOfFrame();
			// It descends 0.1 units/s until world y is 0.2 or below.
			v3_HuaKuai.y -= Time.deltaTime * 0.1f;
			t_HuaKuai.position = v3_HuaKuai;
			this.go_HandStay.transform.position = t_HuaKuai.position;
		}
		while (v3_HuaKuai.y > 0.2f);
		// From here, localPosition is measured from go_PosMid, so the slide runs along its local x
		// axis.
		t_HuaKuai.SetParent(this.go_PosMid);
		t_HuaKuai.localPosition = Vector3.zero;
		t_HuaKuai.localEulerAngles = Vector3.zero;
		this.go_HandStay.SetActive(false);
		// A track angle within 0.1 degrees counts as level, so nothing slides.
		if (Mathf.Abs(this.curDeg_DaoGui) <= 0.1f)
		{
			this.doesCuTiao = true;
			phy_zenvano_002.TiShiKeDongTaiTiaoJie();
		}
		else
		{
			// The slide goes against the sign of the angle.
			float dir_HuaKuai = -Mathf.Sign(this.curDeg_DaoGui);
			float a_HuaKuai = this.g * Mathf.Sin(Mathf.Abs(this.curDeg_DaoGui) * Mathf.Deg2Rad);
			float t_Slip = 0f;
			float s_HuaKuai = 0f;
			float maxX_HuaKuai = 0.705f;
			float noise_JiShiQi = 0.1f;
			float x_GuangDian = 0.2523f;
			// Time from rest to the gate's near edge, in ms, from t = sqrt(2s/a). For example,
			// with a = 1 and length 0.02, s = 0.2423 gives about 696 ms. The ±0.1 noise is added
			// next.
			float tEnter_GuangDian = Mathf.Sqrt(2f * (x_GuangDian - 0.5f * this.length_ZheGuangPian) / Mathf.Abs(a_HuaKuai)) * 1000f;
			tEnter_GuangDian += UnityEngine.Random.Range(-noise_JiShiQi, noise_JiShiQi);
			float tLeave_GuangDian = Mathf.Sqrt(2f * (x_GuangDian + 0.5f * this.length_ZheGuangPian) / Mathf.Abs(a_HuaKuai)) * 1000f;
			tLeave_GuangDian += UnityEngine.Random.Range(-noise_JiShiQi, noise_JiShiQi);
			float number_JiShiQi = 0f;
			bool passed_GuangDian = false;
			v3_HuaKuai = Vector3.zero;
			while (true)
			{
				yield return new WaitForEndOfFrame();
				t_Slip += Time.deltaTime;
				s_HuaKuai = 0.5f * a_HuaKuai * t_Slip * t_Slip;
				v3_HuaKuai.x = dir_HuaKuai * s_HuaKuai;
				t_HuaKuai.localPosition = v3_HuaKuai;
				// While the shutter overlaps the gate, the reading is the time elapsed since
				// entry. Once past the gate, it fixes leave minus enter and stops updating.
				if (!passed_GuangDian && s_HuaKuai >= x_GuangDian - 0.5f * this.length_ZheGuangPian)
				{
					if (s_HuaKuai >= x_GuangDian + 0.5f * this.length_ZheGuangPian)
					{
						passed_GuangDian = true;
						number_JiShiQi = tLeave_GuangDian - tEnter_GuangDian;
					}
					else
					{
						number_JiShiQi = Mathf.Sqrt(2f * s_HuaKuai / Mathf.Abs(a_HuaKuai)) * 1000f - tEnter_GuangDian;
						number_JiShiQi += UnityEngine.Random.Range(-noise_JiShiQi, noise_JiShiQi);
					}
					this.SetNumber_JiShiQi(number_JiShiQi);
				}
				// The slide ends at 0.705 local units, and the final position is clamped to that
				// value.
				if (s_HuaKuai >= maxX_HuaKuai)
				{
					v3_HuaKuai.x = dir_HuaKuai * maxX_HuaKuai;
					t_HuaKuai.localPosition = v3_HuaKuai;
					break;
				}
			}
		}
		this.state_HuaKuai = phy_zenvano_002.HuaKuaiState.Stop;
		this.cd_HuaKuai.enabled = true;
		t_HuaKuai.SetParent(null);
		this.ct_HuaKuai = null;
	}
}
