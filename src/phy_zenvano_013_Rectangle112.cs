using UnityEngine;

public class phy_zenvano_013_Rectangle112 : MonoBehaviour {
	public Transform LRect;
	public Transform RRect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Contact with another object of the same name rejoins the pair and clears canSeparate, so
	/// dragging cannot split them again until it is set.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{

		//特殊仿真：检测的是上下两个矩形左右移动时候的情况，当左右移动时候松开上下矩形就自动下落（合并）
		if (other.gameObject.name == gameObject.name)
		{
			//如果上下两个矩形接触，则直接改变合并矩阵条件
			phy_zenvano_013_TanHuang.canSeparate = false;

			phy_zenvano_013.instance.isTogether = true;
		}
	}

}
