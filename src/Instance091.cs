/*
 * Acts as a single shared access point that the arrow controller uses to reach this object's
 * sibling components. CheckIsStart marks the experiment as started and, only when the first
 * movable object carries a given tag, retags every movable object and restores its saved position
 * and rotation.
 */
using UnityEngine;

public class Instance091 : MonoBehaviour
{
	private void Awake()
	{
		// Whichever instance wakes last is the one that callers reach.
		Instance091.instance = this;
		this._phy_zenvano_091 = base.gameObject.GetComponent<phy_zenvano_091>();
		this._LightSpotCtrl = base.gameObject.GetComponent<LightSpotCtrl>();
		this._ArcEffectCtrl = base.gameObject.GetComponent<ArcEffectCtrl>();
		this._DianXueVRMove = base.GetComponent<phy_zenvano_DianXueVRMove>();
	}

	public void CheckIsStart()
	{
		this.IsStart = true;
		this._DianXueVRMove.enabled = false;
		// Only the first object's tag is tested, and the result decides the reset for all of them.
		if (this._DianXueVRMove.moveObjs[0].moveTra.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494))
		{
			for (int moveIndex = 0; moveIndex < this._DianXueVRMove.moveObjs.Length; moveIndex++)
			{
				this._DianXueVRMove.moveObjs[moveIndex].moveTra.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
				// Reads the reset lists by the same index, so they must be at least as long as
				// moveObjs.
				this._DianXueVRMove.moveObjs[moveIndex].moveTra.position = this._DianXueVRMove.resetPosList[moveIndex];
				this._DianXueVRMove.moveObjs[moveIndex].moveTra.rotation = this._DianXueVRMove.resetRotList[moveIndex];
				for (int pointIndex = 0; pointIndex < this._DianXueVRMove.moveObjs[moveIndex].moveCp.Length; pointIndex++)
				{
					// Moves each control point onto its follow target at the same index, so
					// moveFollow needs at least as many entries as moveCp.
					this._DianXueVRMove.moveObjs[moveIndex].moveCp[pointIndex].position = this._DianXueVRMove.moveObjs[moveIndex].moveFollow[pointIndex].position;
				}
			}
			Lab3D.UpdatePlayerAndPlayerControl();
		}
	}

	public static Instance091 instance;

	public bool BuZhouTwo;

	public bool BuZhouThree;

	public phy_zenvano_091 _phy_zenvano_091;

	public LightSpotCtrl _LightSpotCtrl;

	public ArcEffectCtrl _ArcEffectCtrl;

	public phy_zenvano_DianXueVRMove _DianXueVRMove;

	public bool IsStart;
}
