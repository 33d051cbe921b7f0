/*
 * Looks up a refraction setup in the scene when the mouse enters, stores its parts in fields, and
 * lets UI toggles show or hide each part. OnMouseEnter must run before any toggle handler, or the
 * fields are still null.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ZheFanYanshiqi_Setting_S : MonoBehaviour
{
    GameObject ZheSheFanSheYanShiQi;
    GameObject BanYuanBoLi, PinMianJing, AoTuJing;
    public Toggle PMJ_toggle;
    public Toggle ATJ_toggle;
    // Start is called before the first frame update
    void Awake()
    {
        
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnMouseEnter()//触发折射器设置
    {
        ZheSheFanSheYanShiQi = GameObject.Find("star");//折射镜
        // If no object by this name is found, the earlier reference is kept.
        BanYuanBoLi = GameObject.Find("SbandballPrefab") ?? BanYuanBoLi;//半圆玻璃      
        PinMianJing = Lab3D.GetChildGameObjectStartsWith(ZheSheFanSheYanShiQi, "7 PinMian");//频面镜
        AoTuJing = Lab3D.GetChildGameObjectStartsWith(ZheSheFanSheYanShiQi, "6 ao");//凹透镜
        
    }

    //折射设备物体开关
    public void YBLToggle(bool OnOff_0)
    {
        
        BanYuanBoLi.SetActive(OnOff_0);
    }
    public void PMJToggle(bool OnOff_1)
    {
       
        PinMianJing.SetActive(OnOff_1);
    }
    public void AUJToggle(bool OnOff_2)
    {
        
        AoTuJing.SetActive(OnOff_2);
    }
    public void OnClickClose()
    {
        // Moves this object to a fixed distant position instead of deactivating it.
        this.gameObject.transform.position = new Vector2(1000, 1000);
    }
}
