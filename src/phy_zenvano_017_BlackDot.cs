/*
 * Drives one dot's highlight state and readouts. A pick arrives as the dot's layer being 8 while
 * Lab3D.mouseState is 1, and it toggles the highlight. The static counter
 * phy_zenvano_017_VirtualBall.gaoliangNum, shared by all dots, is kept in step with the toggle. A
 * 0.5 s coroutine blocks the next toggle. A highlighted dot shows its offset from zeroZero in cm,
 * stretches two guide children and writes a computed speed into both info panels. When the shared
 * counter is zero, the panels fall back to a blank template.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_017_BlackDot : MonoBehaviour
{
	public Material gaoliang;
	public Material black;
	private TextMesh text;
	public Transform zeroZero;
	public Transform InfoPanel;
	public Transform vrInfoPanel;
	private Transform VirtualX;
	private Transform VirtualY;
	public bool isgaoliang;
	public bool canChangeZenvanoLiang;
	private void Start()
	{
		// Replaces any assigned black material with the renderer's current one, so un-highlighting
		// restores the starting look. Children are read by index: 0 is the mesh, 1 holds the text,
		// 2 and 3 are the guides.
		black = base.transform.GetChild(0).GetComponent<MeshRenderer>().material;
		text = base.transform.GetChild(1).GetChild(0).GetComponent<TextMesh>();
		VirtualX = base.transform.GetChild(2);
		VirtualY = base.transform.GetChild(3);
		canChangeZenvanoLiang = true;
		isgaoliang = false;
	}
	private void Update()
	{
		// When the shared count reaches 2, a highlighted dot that is not being picked this frame
		// drops its own highlight and decrements the count.
		if (isgaoliang && phy_zenvano_017_VirtualBall.gaoliangNum == 2 && base.gameObject.layer != 8)
		{
			isgaoliang = false;
			phy_zenvano_017_VirtualBall.gaoliangNum--;
		}
		if (canChangeZenvanoLiang)
		{
			if (base.gameObject.layer == 8 && Lab3D.mouseState == 1)
			{
				if (!isgaoliang)
				{
					phy_zenvano_017_VirtualBall.gaoliangNum++;
					isgaoliang = true;
				}
				else
				{
					isgaoliang = false;
					phy_zenvano_017_VirtualBall.gaoliangNum--;
				}
				// Clearing the layer and ShowLine.UseObj consumes the pick so it is not toggled
				// again next frame.
				base.gameObject.layer = 0;
				ShowLine.UseObj = null;
				canChangeZenvanoLiang = false;
				base.StartCoroutine(SetCanChangeZenvanoLiangTrue());
			}
		}
		else if (base.gameObject.layer == 8)
		{
			// During the lock, picks are still consumed but are ignored.
			base.gameObject.layer = 0;
			ShowLine.UseObj = null;
		}
		if (isgaoliang)
		{
			base.transform.GetChild(0).GetComponent<MeshRenderer>().material = gaoliang;
			this.text.transform.gameObject.SetActive(value: true);
			VirtualX.gameObject.SetActive(value: true);
			VirtualY.gameObject.SetActive(value: true);
			InfoPanel.gameObject.SetActive(value: true);
			// A dot 0.25 right of and 0.2 below zeroZero shows "x = 25.0cm" and "y = 20.0cm".
			this.text.text = $"x = {(base.transform.position.x - zeroZero.position.x) * 100f:0.0}cm\ny = {(zeroZero.position.y - base.transform.position.y) * 100f:0.0}cm";
			Transform transform = VirtualX;
			Vector3 localScale = VirtualX.localScale;
			float x = localScale.x;
			Vector3 position = base.transform.position;
			float x2 = position.x;
			Vector3 position2 = zeroZero.position;
			// Guide length is the x offset times 10 on the local y scale; the y guide below uses
			// the vertical drop the same way.
			float x3 = (x2 - position2.x) * 10f;
			position = VirtualX.localScale;
			transform.localScale = new Vector3(x, x3, position.z);
			transform = VirtualY;
			Vector3 localScale2 = VirtualY.localScale;
			float x4 = localScale2.x;
			position2 = zeroZero.position;
			float y = position2.y;
			position = base.transform.position;
			float y2 = (y - position.y) * 10f;
			position2 = VirtualY.localScale;
			transform.localScale = new Vector3(x4, y2, position2.z);
			// Horizontal speed is x divided by the fall time √(2y/9.81). For x = 0.25 and y = 0.2,
			// that is 0.25 / 0.202 ≈ 1.24, shown as 1.2m/s.
			InfoPanel.GetChild(0).GetComponent<Text>().text = $"v<sub>x,y</sub>={(base.transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2f * (zeroZero.position.y - base.transform.position.y) / 9.81f):0.0}m/s";
			vrInfoPanel.GetChild(0).GetComponent<Text>().text = $"v<sub>x,y</sub>={(base.transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2f * (zeroZero.position.y - base.transform.position.y) / 9.81f):0.0}m/s";
		}
		else
		{
			this.text.transform.gameObject.SetActive(value: false);
			VirtualX.gameObject.SetActive(value: false);
			VirtualY.gameObject.SetActive(value: false);
			base.transform.GetChild(0).GetComponent<MeshRenderer>().material = black;
		}
		// Every dot runs this check, so any dot can reset the panels once no dot is highlighted.
		if (phy_zenvano_017_VirtualBall.gaoliangNum == 0)
		{
			InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format("x = cm\ny = cm\nv<sub>x</sub>=m/s\nv<sub>y</sub>=m/s", new object[0]);
			vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format("x = cm\ny = cm\nv<sub>x</sub>=m/s\nv<sub>y</sub>=m/s", new object[0]);
		}
	}

	private IEnumerator SetCanChangeZenvanoLiangTrue()
	{
		// This delay sets the debounce window between toggles.
		yield return new WaitForSeconds(0.5f);
		canChangeZenvanoLiang = true;
	}
}
