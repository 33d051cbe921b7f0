/*
 * Subclasses the SDK client base and overrides each event hook with a log line. Awake and
 * OnDestroy forward to the base class. Hooks that get a ref payload (monitor update, sync,
 * received data) write a fixed key/value pair into it, and the caller sees that pair once the hook
 * returns.
 */
using UnityEngine;

public class ClientTest : OBRORIO_SDKClient
{
    protected override void Awake()
    {
        // Without this call, the base class's Awake logic would be skipped.
        base.Awake();
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    protected override void OnOpen_BlankScreen()
    {
        Debug.Log("打开空白显示页");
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
    protected override void OnMonitorUpdate(ref OBRORIO.OBRORIO_Data _setData)
    {
        _setData.SetString("Test1", "Test2");
        Debug.Log("实时点位监控");
    }
    protected override void OnMonitorExit()
    {
        Debug.Log("停止实时点位监控");
    }
    protected override void OnLogin()
    {
        Debug.Log("已联机");
    }
    protected override void OnOffLine()
    {
        Debug.Log("已断线");
    }
    protected override void OnSync(OBRORIO.OBRORIO_Data _getData, ref OBRORIO.OBRORIO_Data _setData)
    {
        Debug.Log("收到数据同步" + _getData.GetData());
        // _getData is only logged; the reply pair does not depend on what arrived.
        _setData.SetString("Sync1", "Sync2");
    }
    protected override void OnChangeSceneMode(OBRORIO.SceneMode _newSceneMode)
    {
        Debug.Log("场景模式变更为" + _newSceneMode.ToString());
    }
    protected override void OnReceiveData(OBRORIO.OBRORIO_Data _getData, ref OBRORIO.OBRORIO_Data _setData)
    {
        Debug.Log(_getData.GetData());
        _setData.SetString("Test3", "Test4");
    }
    protected override void OnLoadScene(string _loadTargetSceneName)
    {
        Debug.Log("@异步加载场景");
    }
}
