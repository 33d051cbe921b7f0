/*
 * An SDK client that only logs the payload handed to OnLoginSync; its other methods are empty.
 */
using UnityEngine;

public class ClientTestService : OBRORIO_SDKClient
{
    void Start()
    {
    }
    void Update()
    {
    }

    private void SendCall(OBRORIO.OBRORIO_Data _data)
    {
    }
    protected override void OnLoginSync(OBRORIO.OBRORIO_Data _data)
    {
        //同步首次登录时的服务器数据
        Debug.Log(_data.GetData());
    }
}
