using UnityEngine;

public class Water : MonoBehaviour
{
    //定义变量
    public GameObject Shui;
    public float R_Y = 0;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {

    }
    public void WaterActive()
    {
        // Each call flips the state, so two calls restore it. Shui must be assigned.
        Shui.SetActive(!Shui.activeSelf);
    }
}
