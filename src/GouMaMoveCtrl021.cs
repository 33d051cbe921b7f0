/*
 * Drops the object on mouse release once it has been on the RedArea layer. Within 0.1 of
 * GouMaEndPos it snaps there and GouMaInTheCar is set; otherwise it returns to MoveAwakePos. It
 * then has the shared phy_zenvano_021 recompute car mass and may call TiShiQingChuShuJu.
 */
using UnityEngine;

public partial class GouMaMoveCtrl021 : MonoBehaviour
{
	public Vector3 MoveAwakePos, MoveStaPos; // its start
	private Ray ray;

	private RaycastHit hit;

	public Transform GouMaEndPos;

	public bool GouMaInTheCar;

	private bool GouMaMove;

	private bool IsFirstFrameUp;

	private void Start()
	{
		this.MoveAwakePos = base.transform.position;
		this.MoveStaPos = base.transform.position;
	}

	private void Update()
	{
		if (Lab3D.mouseState == 1)
		{
			// A press (state 1) arms this flag, so only a release (state 0) that follows a press
			// is handled, and only once.
			this.IsFirstFrameUp = true;
		}
		if (base.gameObject.layer == LayerMask.NameToLayer("RedArea") && !this.GouMaMove)
		{
			this.GouMaMove = true;
		}
		if (!this.GouMaMove)
		{
			return;
		}
		if (Lab3D.mouseState != 0 || !this.IsFirstFrameUp)
		{
			return;
		}
		this.IsFirstFrameUp = false;
		if (!CameraMain_S.IsChange && base.gameObject.layer == LayerMask.NameToLayer("Deng_L"))
		{
			return;
		}
		// GouMaMove stays true here, so the next release tries the drop again.
		if (Instance021.instance._phy_zenvano_021.TheCarMove)
		{
			base.transform.position = this.MoveAwakePos;
			return;
		}
		if (Vector3.Distance(base.transform.position, this.GouMaEndPos.transform.position) <= 0.1f)
		{
			this.GouMaInTheCar = true;
			base.transform.position = this.GouMaEndPos.transform.position;
		}
		else
		{
			this.GouMaInTheCar = false;
			base.transform.position = this.MoveAwakePos;
		}
		Instance021.instance._phy_zenvano_021.ForTheCarMessChange();
		// A RecordCarMass of zero skips this check; otherwise it is compared with TheCarMass plus
		// AddCarMass.
		if (Instance021.instance.RecordCarMass != 0f && !Instance021.instance._phy_zenvano_021.MethordIsChange && !Mathf.Approximately(Instance021.instance.RecordCarMass, Instance021.instance._phy_zenvano_021.TheCarMass + Instance021.instance._phy_zenvano_021.AddCarMass))
		{
			phy_zenvano_021.TiShiQingChuShuJu();
		}
		this.GouMaMove = false;
	}

	/// <summary>
	/// Also detaches the object from any parent and retags it as Terrain.
	/// </summary>
	public void RefreshGouMa()
	{
		base.transform.position = this.MoveAwakePos;
		base.transform.parent = null;
		base.tag = "Terrain";
	}
}
