/*
 * Publishes itself as the static instance that other scripts use to reach phy_zenvano_037 and
 * related components. CheckIsStart returns the moveable objects to their reset poses. Awake caches
 * phy_zenvano_037 and phy_zenvano_DianXueVRMove from the same GameObject, so callers such as
 * DaoXianObjColliderCtrl depend on Awake having run first.
 */
using UnityEngine;
using DG.Tweening;

public class Instance037 : MonoBehaviour
{
    public static Instance037 instance;

    public phy_zenvano_037 _phy_zenvano_037;
    public DaoXianObjColliderCtrl DaoXianObjColliderCtrl;
    public JieXianZhuColliderCtrl _JieXianZhuColliderCtrl;

    public bool BuZhouTwo;
    public bool BuZhouThree;
    public bool BuZhouFour;
    public bool BuZhouFive;
    public bool BuZhouSix;

    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    public bool IsStart;

    /*
	 * Monobevior
	 * */
    void Awake()
    {
        instance = this;
        _phy_zenvano_037 = this.gameObject.GetComponent<phy_zenvano_037>();

        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();
    }

    /*
    * Tool
    * */
    public void CheckIsStart()
    {
        this.IsStart = true;
        _DianXueVRMove.enabled = false;

        // The first entry's tag alone decides whether the reset runs. Each moveObjs index needs
        // entries in resetPosList and resetRotList, and each moveFollow array must be at least as
        // long as its moveCp array.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == Instance.Get(101267))
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                //恢复状态  
                _DianXueVRMove.moveObjs[i].moveTra.tag = Instance.Get(97479);

                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].position
                        = _DianXueVRMove.moveObjs[i].moveFollow[j].position;

                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
