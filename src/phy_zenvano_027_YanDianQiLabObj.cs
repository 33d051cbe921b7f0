using UnityEngine;

/// <summary>
/// Label that follows the electroscope ball; registers one menu entry with Lab3D.labObjs when
/// loaded.
/// </summary>
public class phy_zenvano_027_YanDianQiLabObj : MonoBehaviour	
{
	private LabObject labObj;

	// Use this for initialization
	void Awake () 
	{
		// Registration happens in Awake, so the entry is listed before any Start runs.
		labObj = new LabObject ();

		//メニュー要素の追加
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.strMenu = new string[1];
		
		//メニューのデフォルトテキスト
		labObj.labMenu.strMenu [0] = "";
		
		//メニューを表示。クリックは出来ない。
		labObj.isMenuEnable = true;
		
		//個数
		labObj.labMenu.iCount = 1;
		
		//メニューの位置.ここでは0,0,0に設定。
		labObj.labMenu.menuPosition = new Vector3 (0, 0, 0);
		
		//メニューの状態を設定.ここでは表示に設定。
		labObj.labMenu.iMenuState = new int[1];
		labObj.labMenu.iMenuState [0] = 1;
		
		//オブジェクト名 
		labObj.name = this.gameObject.name;
		
		//目的のオブジェクト
		labObj.gmeObj = this.gameObject;
		
		//メニュークラスの追加
		Lab3D.labObjs.Add (labObj);
	}

	void Start () 
	{
	}
	
	void Update()
	{
		// Reads the ball's position each frame; phy_zenvano_027.instance must already exist.
		this.transform.position = phy_zenvano_027.instance.yanDianQiBall.position;
	}
}
