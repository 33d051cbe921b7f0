/*
 * Toggles a clicked dot between black and red materials, keeps the red-dot count on the shared
 * instance, and checks index spacing between selected dots. Update acts only on layer 8 with mouse
 * state 1, then sets the layer to 0 so each click is handled once.
 */
using UnityEngine;

public class phy_zenvano_012_Dot : MonoBehaviour
{
	public Material blackMat;

	public Material redMat;

	private MeshRenderer mesh;

	public bool isRed;

	/// <summary>
	/// Static, so all dots share it, and each dot's Start resets it to 0.
	/// </summary>
	public static int offsetIndex;

	private void Start()
	{
		mesh = GetComponent<MeshRenderer>();
		isRed = false;
		offsetIndex = 0;
	}

	private void Update()
	{
		if (base.gameObject.layer != 8 || Lab3D.mouseState != 1)
		{
			return;
		}
		float x = base.transform.position.x;
		Vector3 position = base.transform.parent.GetChild(0).position;
		// Example: an x gap of 0.5 gives 0.1, which is under 0.15, so the dot is refused.
		if ((x - position.x) / 5f < 0.15f)
		{
			phy_zenvano_012.TiShiXuanQu15CMHouDeDian();
			base.gameObject.layer = 0;
			Lab3D.mouseState = 0;
			ShowLine.IsResUse = true;
			return;
		}
		if (phy_zenvano_012.instance.zhiDai.localScale != 5f * Vector3.one)
		{
			base.gameObject.layer = 0;
			ShowLine.UseObj = null;
			return;
		}
		if (phy_zenvano_012.instance.redDotNum == 2)
		{
			// Stores the index gap of the first two red dots, which a third dot must match.
			offsetIndex = phy_zenvano_012.instance.GetDotTraChild(2) - phy_zenvano_012.instance.GetDotTraChild(1);
		}
		if (isRed)
		{
			mesh.material = blackMat;
			phy_zenvano_012.instance.redDotNum--;
			isRed = false;
		}
		else
		{
			isRed = true;
			bool matched = phy_zenvano_012.instance.redDotNum == 2
				&& phy_zenvano_012.instance.GetDotTraChild(2) - phy_zenvano_012.instance.GetDotTraChild(1) == offsetIndex
				&& phy_zenvano_012.instance.GetDotTraChild(3) - phy_zenvano_012.instance.GetDotTraChild(2) == offsetIndex;
			// A third dot with a different gap is refused.
			if (!matched && phy_zenvano_012.instance.redDotNum >= 2)
			{
				isRed = false;
				if (phy_zenvano_012.instance.redDotNum == 2)
				{
					phy_zenvano_012.instance.OffsetIndexTiShi();
				}
			}
			else if (phy_zenvano_012.instance.redDotNum == 1 && phy_zenvano_012.instance.GetDotTraChild(2) - phy_zenvano_012.instance.GetDotTraChild(1) < 5)
			{
				phy_zenvano_012.WuChaTiShi();
				isRed = false;
				base.gameObject.layer = 0;
				Lab3D.mouseState = 0;
				ShowLine.IsResUse = true;
				return;
			}
			else
			{
				mesh.material = redMat;
				phy_zenvano_012.instance.redDotNum++;
			}
		}
		phy_zenvano_012.instance.isChangeGangChiPos = false;
		base.gameObject.layer = 0;
		ShowLine.UseObj = null;
	}
}
