/*
 * Marks three assembly steps done on the phy_zenvano_043 singleton when named colliders touch this
 * trigger. PeiYangMing must come first, and PeiYangMingRunTest and MiddleZhuZi each need
 * peiYangMingOn already set. Each step is set at most once because its flag is checked first. When
 * a step completes, its object goes to layer 0 and ShowLine.UseObj is cleared.
 */
using UnityEngine;

/// <summary>
/// Trigger on the assembly zone; flags progress on the phy_zenvano_043 singleton and sets each placed
/// part's layer to 0.
/// </summary>
public class phy_zenvano_043_PeiYangMing : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		// The height test uses this trigger's parent, not the touching collider. The return stops
		// one contact from completing two steps in a single call.
		if (other.name == "PeiYangMing" && !phy_zenvano_043.instance.peiYangMingOn && base.transform.parent.position.y < 0.06f)
		{
			phy_zenvano_043.instance.peiYangMingOn = true;
			base.transform.parent.gameObject.layer = 0;
			ShowLine.UseObj = null;
			return;
		}
		if (other.name == "PeiYangMingRunTest" && !phy_zenvano_043.instance.yuanHuanOn && phy_zenvano_043.instance.peiYangMingOn && phy_zenvano_043.instance.yuanHuan.position.y < 0.0675f)
		{
			phy_zenvano_043.instance.yuanHuanOn = true;
			phy_zenvano_043.instance.yuanHuan.gameObject.layer = 0;
			ShowLine.UseObj = null;
			return;
		}
		// This position is read on every entry that reaches here, whatever the collider's name.
		Vector3 middlePosition = phy_zenvano_043.instance.middleZhuZi.position;
		// Passes if y is below 0.105, or if x differs from exactly -0.1 while Lab3D.mouseState is
		// not 1. For example, y 0.12, x -0.09 and mouseState 0 passes.
		if (other.name == "MiddleZhuZi" && !phy_zenvano_043.instance.middleOn && phy_zenvano_043.instance.peiYangMingOn && (middlePosition.y < 0.105f || (middlePosition.x != -0.1f && Lab3D.mouseState != 1)))
		{
			phy_zenvano_043.instance.middleOn = true;
			phy_zenvano_043.instance.middleZhuZi.gameObject.layer = 0;
			ShowLine.UseObj = null;
		}
	}

	/// <summary>
	/// Re-runs the checks each physics step while overlapping, so a part that entered above its
	/// threshold still registers once lowered.
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
		if (other.name == "PeiYangMing" && !phy_zenvano_043.instance.peiYangMingOn)
		{
			if (base.transform.parent.position.y < 0.06f)
			{
				phy_zenvano_043.instance.peiYangMingOn = true;
				base.transform.parent.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
			// Returns even when the height test fails, so a matching name never falls through to
			// the later checks.
			return;
		}
		if (other.name == "PeiYangMingRunTest" && !phy_zenvano_043.instance.yuanHuanOn && phy_zenvano_043.instance.peiYangMingOn)
		{
			if (phy_zenvano_043.instance.yuanHuan.position.y < 0.0675f)
			{
				phy_zenvano_043.instance.yuanHuanOn = true;
				phy_zenvano_043.instance.yuanHuan.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
			return;
		}
		if (other.name == "MiddleZhuZi" && !phy_zenvano_043.instance.middleOn && phy_zenvano_043.instance.peiYangMingOn)
		{
			Vector3 middlePosition = phy_zenvano_043.instance.middleZhuZi.position;
			if (middlePosition.y < 0.105f || (middlePosition.x != -0.1f && Lab3D.mouseState != 1))
			{
				phy_zenvano_043.instance.middleOn = true;
				phy_zenvano_043.instance.middleZhuZi.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
		}
	}
}
