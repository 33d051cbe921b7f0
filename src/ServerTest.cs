/*
 * Subclasses the SDK server base and logs each event hook. Opening the blank screen builds a
 * one-pair payload and sends it to clients through the static SendClients. OnSend_Call is the
 * callback that logs whatever data it is given. OnSync fills the ref payload with a fixed pair,
 * while OnSync_Call and OnReceiveData are left empty.
 */
using UnityEngine;

public class ServerTest : OBRORIO_SDKServer
{
    protected override void Awake()
    {
        base.Awake();
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    protected override void OnOpen_BlankScreen()
    {
        OBRORIO.OBRORIO_Data data = new OBRORIO.OBRORIO_Data();
        data.SetString("Test", "Hello");

        // SendClients takes OnSend_Call as a delegate, so any data it hands back is logged there
        // rather than here.
        OBRORIO_SDKServer.SendClients(data, OnSend_Call);

        Debug.Log("打开空白显示页");
    }
    void OnSend_Call(OBRORIO.OBRORIO_Data _data)
    {
        Debug.Log(_data.GetData());
    }
    protected override void OnClose_BlankScreen()
    {
        Debug.Log("关闭空白显示页");
    }
    protected override void OnOpen_Screenshot()
    {
        Debug.Log("开始截图");

    }
    protected override void OnClose_Screenshot()
    {
        Debug.Log("停止截图");
    }
    protected override void OnMonitorEnter()
    {
        Debug.Log("开始实时点位监控");
    }
    protected override void OnMonitorUpdate(OBRORIO.OBRORIO_Data _getData)//服务器监控自动更新
    {
        // The null check keeps GetData from being called on a missing payload.
        if (_getData != null)
            Debug.Log("实时点位监控" + _getData.GetData());
    }
    protected override void OnMonitorExit()
    {
        Debug.Log("停止实时点位监控");
    }
    protected override void OnLogin(OBRORIO.NetWork.OBRORIO_ClientInfo _info)
    {
        Debug.Log(_info.ClientName + "已联机");
    }
    protected override void OnOffLine(OBRORIO.NetWork.OBRORIO_ClientInfo _info)
    {
        Debug.Log(_info.ClientName + "已断线");
    }
    protected override void OnSync(ref OBRORIO.OBRORIO_Data _setData)
    {
        _setData.SetString("Sync1", "Sync2"); 
    }
    protected override void OnSync_Call(OBRORIO.OBRORIO_Data _data)
    {

    }
    protected override void OnReceiveData(OBRORIO.OBRORIO_Data _getData, ref OBRORIO.OBRORIO_Data _setData)
    {

    }
    protected override void OnChangeSceneMode(OBRORIO.SceneMode _newSceneMode)
    {
        Debug.Log("场景模式变更为" + _newSceneMode.ToString());
    }
    protected override void OnLoadScene(string _loadTargetSceneName)
    {
        Debug.Log("@异步加载场景");
    }
}
