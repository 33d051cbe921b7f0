/*
 * Unity component for trying the permission flow by hand. Save stores the inspector-set value
 * array, Load reads it back into JurisdictionManage, and SetId logs the check for one permission.
 */
using UnityEngine;
using DALMEVIA.Jurisdiction;

public class TestJurisdictionManager : MonoBehaviour
{
    public long[] value;
	
	// Update is called once per frame
	void Update () {
		
	}

    public bool isOk;

    void Start()
    {
        
    }

    /// <summary>
    /// 保存权限
    /// </summary>
    public void Save()
    {
        JurisdictionOBRORIOTxT.SaveJurisdiction(value);
    }

    /// <summary>
    /// 加载数据到内存
    /// </summary>
    public void Load()
    {
        // Load must run before SetId, otherwise checks log False.
        JurisdictionManage.instans.Init(JurisdictionOBRORIOTxT.LoadJurisdiction());
    }

    public void SetId(int id)
    {
        // Only ids 1 to 4 are handled, and any other id logs nothing.
        switch (id)
        {
            case 1:
                Debug.Log(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.XueShengZhuangTai));
                break;
            case 2:
                Debug.Log(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.HeiPing));
                break;
            case 3:
                Debug.Log(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.XiaKe));
                break;
            case 4:
                Debug.Log(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JianKong));
                break;
        }
    }
}
