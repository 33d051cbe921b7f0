/*
 * Publishes one static instance that, on Awake, fetches four components from its own GameObject so
 * other scripts can reach them through it.
 */
using UnityEngine;

public class Instance089 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null before that runs; if several objects carry this script, the last
    /// to wake wins.
    /// </summary>
    public static Instance089 instance;
    public phy_zenvano_089 _phy_zenvano_089;
    public LineCtrl _LineCtrl;
    public CPCtrl _CPCtrl;
    public _YiDong_S _YiDong;
    public bool BuZhou_Two;


    //以下是关于VR重构中增加设置手柄的初始角度的设计，由于在仿真器上只有摄像机的角度，没有手柄，所以该设计只能针对VR
    public float VROperatorAngleX;
    public float VROperatorAngleY;
    public float VROperatorAngleZ;


	void Awake()
	{
		instance = this;

		// Each lookup yields null when this GameObject lacks that component.
		_phy_zenvano_089 = this.gameObject.GetComponent<phy_zenvano_089>();
        _LineCtrl = this.gameObject.gameObject.GetComponent<LineCtrl>();
		_CPCtrl = this.gameObject.GetComponent<CPCtrl>();
		_YiDong = this.gameObject.GetComponent<_YiDong_S>();
	}

	void Update()
	{

	}





	bool IsFirstFrameDown =false;

	public void OnApplicationQuit()
    {
    }
}
